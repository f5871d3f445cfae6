// Stand-in for Windows Media Player's object (WMPLib); there is no COM or renderer here. A file
// "plays" by being read through; a missing file never reaches the stopped state.
namespace WMPLib
{
    using System.IO;

    public enum WMPPlayState
    {
        wmppsUndefined, wmppsStopped, wmppsPaused, wmppsPlaying, wmppsScanForward, wmppsScanReverse,
        wmppsBuffering, wmppsWaiting, wmppsMediaEnded, wmppsTransitioning, wmppsReady, wmppsReconnecting
    }

    public interface IWMPControls
    {
        void play();
    }

    public interface WindowsMediaPlayer
    {
        string URL { get; set; }
        IWMPControls controls { get; }
        WMPPlayState playState { get; }
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer, IWMPControls
    {
        public string URL { get; set; }

        public IWMPControls controls
        {
            get { return this; }
        }

        public WMPPlayState playState { get; private set; }

        public void play()
        {
            if (ReadThrough(this.URL))
            {
                this.playState = WMPPlayState.wmppsStopped;
            }
        }

        /// <summary>
        /// Reads the whole file, as playing it would; false when there is no such file.
        /// </summary>
        internal static bool ReadThrough(string url)
        {
            if (string.IsNullOrEmpty(url) || !File.Exists(url))
            {
                return false;
            }
            using (FileStream stream = File.OpenRead(url))
            {
                stream.CopyTo(Stream.Null);
            }
            return true;
        }
    }
}
