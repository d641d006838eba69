using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using LicenseLib;

namespace AlveNia.Main
{
    /// <summary>
    /// Help > License Key: shows the state of the licence and takes a name, an e-mail and a key.
    /// No key can be checked here, so an entered key is reported not valid and is kept nowhere;
    /// the licence stays as it is.
    /// </summary>
    public class KeyReader : Form
    {
        TextBox edName;
        TextBox edEmail;
        TextBox edKey;

        public KeyReader()
        {
            Text = "License Key";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);

            Label lblState = new Label();
            lblState.Text = LicenseInfo.Instance.IsValid ? MainDescr.LicenseOk : MainDescr.InvalidLicense;
            lblState.SetBounds(12, 12, 336, 20);

            Label lblName = new Label();
            lblName.Text = "Name";
            lblName.SetBounds(12, 43, 70, 20);
            edName = new TextBox();
            edName.SetBounds(90, 40, 258, 20);
            edName.Text = LicenseInfo.Instance.Name;

            Label lblEmail = new Label();
            lblEmail.Text = "E-mail";
            lblEmail.SetBounds(12, 73, 70, 20);
            edEmail = new TextBox();
            edEmail.SetBounds(90, 70, 258, 20);
            edEmail.Text = LicenseInfo.Instance.Email;

            Label lblKey = new Label();
            lblKey.Text = "Key";
            lblKey.SetBounds(12, 103, 70, 20);
            edKey = new TextBox();
            edKey.SetBounds(90, 100, 258, 20);

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.SetBounds(192, 135, 75, 23);
            btOk.Click += new EventHandler(btOk_Click);
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.SetBounds(273, 135, 75, 23);

            Controls.AddRange(new Control[] { lblState, lblName, edName, lblEmail, edEmail, lblKey, edKey, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        /// <summary>
        /// The key is not valid here; the user may enter it again or leave.
        /// </summary>
        void btOk_Click(object sender, EventArgs e)
        {
            if (edName.Text.Trim().Length == 0 || edEmail.Text.Trim().Length == 0 || edKey.Text.Trim().Length == 0)
            {
                Messenger.Warning(MainDescr.LicenseError);
                return;
            }
            if (Messenger.Confirmation(MainDescr.NotvalidLicConfirm))
            {
                edKey.SelectAll();
                edKey.Focus();
                return;
            }
            DialogResult = DialogResult.Cancel;
        }
    }
}
