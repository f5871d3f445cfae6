// Stand-in for Windows Media Player's ActiveX control (AxWMPLib); there is no COM or renderer
// here. Setting URL to an existing file reads it through, then raises Playing, MediaEnded and
// Stopped on the UI thread after the caller has returned; a missing file never reaches Stopped.
namespace AxWMPLib
{
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using WMPLib;

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private string url;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public AxHost.State OcxState { get; set; }

        public WMPPlayState playState { get; private set; }

        public string URL
        {
            get { return this.url; }
            set
            {
                this.url = value;
                if (!WindowsMediaPlayerClass.ReadThrough(value))
                {
                    return;
                }
                SynchronizationContext context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
                context.Post(delegate
                {
                    this.Change(WMPPlayState.wmppsPlaying);
                    this.Change(WMPPlayState.wmppsMediaEnded);
                    this.Change(WMPPlayState.wmppsStopped);
                }, null);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Change(WMPPlayState state)
        {
            this.playState = state;
            if (this.PlayStateChange != null)
            {
                this.PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)state));
            }
        }
    }
}
