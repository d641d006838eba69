/*
 * A fixed About dialog showing the title, the version and a licence line. The title and version
 * are set once in the constructor, while the licence line is written in OnVisibleChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LicenseLib;

namespace AlveNia.Main
{
    /// <summary>
    /// Help > About: the program's title, its version and the state of the licence or the trial.
    /// </summary>
    public class AboutBox : Form
    {
        /// <summary>
        /// This label is kept as a field because its text is rewritten on every showing, unlike the
        /// other labels.
        /// </summary>
        Label lblLicense;

        public AboutBox()
        {
            Text = "About " + MainDescr.ApplicationTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);

            Label lblTitle = new Label();
            lblTitle.Text = MainDescr.ApplicationTitle;
            lblTitle.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
            lblTitle.SetBounds(12, 12, 296, 24);

            Label lblVersion = new Label();
            lblVersion.Text = "Version " + Program.AppVersion;
            lblVersion.SetBounds(12, 42, 296, 20);

            lblLicense = new Label();
            lblLicense.SetBounds(12, 66, 296, 20);

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.DialogResult = DialogResult.OK;
            btOk.SetBounds(233, 97, 75, 23);

            Controls.AddRange(new Control[] { lblTitle, lblVersion, lblLicense, btOk });
            AcceptButton = btOk;
            // OK is both the accept and the cancel button, so Enter and Esc each close the box.
            CancelButton = btOk;
        }

        /// <summary>
        /// The box is kept by Forms.AboutBox, so the licence line is refreshed at every showing.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // VisibleChanged also fires on hiding, and then nothing is updated.
            if (!Visible)
                return;
            // A valid licence shows its holder's name; otherwise the trial days left are shown,
            // with a negative count shown as 0, so DaysRemain -3 gives "0 days left".
            if (LicenseInfo.Instance.IsValid)
                lblLicense.Text = "Licensed to " + LicenseInfo.Instance.Name;
            else
                lblLicense.Text = String.Format("Trial version, {0} days left", Math.Max(0, Program.DaysRemain));
        }
    }
}
