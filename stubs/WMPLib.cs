// Stand-in for Windows Media Player's object (WMPLib); there is no COM or renderer here. A file
// "plays" by being read through; a missing file plays nothing.
namespace WMPLib
{
    using System.IO;

    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8
    }

    public interface IWMPControls
    {
        void play();
    }

    public interface WindowsMediaPlayer
    {
        string URL { get; set; }
        IWMPControls controls { get; }
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer, IWMPControls
    {
        public string URL { get; set; }

        public IWMPControls controls
        {
            get { return this; }
        }

        public void play()
        {
            ReadThrough(this.URL);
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
