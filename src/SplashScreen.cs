using System.Windows.Forms;

namespace PelleNix
{
    /// <summary>
    /// Window shown while MainForm_Load reads the lists, with one line telling what is being
    /// read.
    /// </summary>
    class SplashScreen : Form
    {
        private Label messageLabel;

        public SplashScreen()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.messageLabel);
        }

        public void SetLabel(string text)
        {
            messageLabel.Text = text;
        }

        /// <summary>
        /// Mono paints a window only after reading its mapping from the message queue, which
        /// MainForm_Load does not pump, so the queue is read before painting.
        /// </summary>
        public override void Refresh()
        {
            Application.DoEvents();
            base.Refresh();
        }
    }
}
