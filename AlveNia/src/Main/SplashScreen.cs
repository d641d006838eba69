using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.Main;

namespace AlveNia.ProgressBarClass
{
    /// <summary>
    /// The window shown while the program loads. Program.Main shows it modally on a pool thread;
    /// the Initializer closes it through CloseSplash when the start-up is done. If start-up ends
    /// before the window is up, the window closes as soon as it is shown.
    /// </summary>
    public class SplashScreen : Form
    {
        static readonly object s_Lock = new object();
        static SplashScreen s_Current = null;
        static bool s_Done = false;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 110);
            Text = MainDescr.ApplicationTitle;

            Label lblTitle = new Label();
            lblTitle.Text = MainDescr.ApplicationTitle;
            lblTitle.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(12, 12, 336, 30);

            Label lblLoading = new Label();
            lblLoading.Text = "Loading...";
            lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            lblLoading.SetBounds(12, 46, 336, 20);

            ProgressBar progress = new ProgressBar();
            progress.Style = ProgressBarStyle.Marquee;
            progress.SetBounds(12, 74, 336, 20);

            Controls.AddRange(new Control[] { lblTitle, lblLoading, progress });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lock (s_Lock)
            {
                if (s_Done)
                {
                    Close();
                    return;
                }
                s_Current = this;
            }
        }

        /// <summary>
        /// Closes the splash screen from any thread. Called once the start-up is over.
        /// </summary>
        public static void CloseSplash()
        {
            lock (s_Lock)
            {
                s_Done = true;
                if (s_Current != null && s_Current.IsHandleCreated)
                    s_Current.BeginInvoke(new MethodInvoker(s_Current.Close));
                s_Current = null;
            }
        }
    }
}
