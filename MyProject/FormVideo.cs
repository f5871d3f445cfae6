/*
 * A borderless form that hosts a Windows Media Player ActiveX control. Ini gives the player a file
 * path, and the form closes itself once the player reports the stopped state.
 */
namespace MyProject
{
    using AxWMPLib;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormVideo : Form
    {
        public AxWindowsMediaPlayer axwmp;
        private IContainer components;

        public FormVideo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Every play-state change is checked, but only wmppsStopped closes the form.
        /// </summary>
        private void axwmp_PlayStateChange(object sender, _WMPOCXEvents_PlayStateChangeEvent e)
        {
            if (this.axwmp.playState == WMPLib.WMPPlayState.wmppsStopped)
            {
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormVideo));
            this.axwmp = new AxWindowsMediaPlayer();
            this.axwmp.BeginInit();
            base.SuspendLayout();
            this.axwmp.Enabled = true;
            this.axwmp.Location = new Point(-3, 2);
            this.axwmp.Name = "axwmp";
            this.axwmp.OcxState = (AxHost.State) resources.GetObject("axwmp.OcxState");
            this.axwmp.Size = new Size(284, 247);
            this.axwmp.TabIndex = 0;
            this.axwmp.PlayStateChange += new _WMPOCXEvents_PlayStateChangeEventHandler(this.axwmp_PlayStateChange);
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 261);
            base.Controls.Add(this.axwmp);
            base.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormVideo";
            this.Text = "FormVideo";
            this.axwmp.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Only assigns the player's URL; closing relies on the PlayStateChange handler.
        /// </summary>
        public void Ini(string filepath)
        {
            this.axwmp.URL = filepath;
        }
    }
}
