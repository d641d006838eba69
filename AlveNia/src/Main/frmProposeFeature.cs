using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.CommonTypes;

namespace AlveNia.Main
{
    /// <summary>
    /// Help > Propose Feature, and the propose buttons of several dialogs: the user picks a kind
    /// of feature and describes it; the proposal goes out as an e-mail in the user's mail program.
    /// </summary>
    public class frmProposeFeature : Form
    {
        const string ProposalAddress = "support@vendor.example";

        ComboBox cbType;
        TextBox edText;

        public frmProposeFeature()
        {
            Text = "Propose Feature";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 250);

            Label lblType = new Label();
            lblType.Text = "Feature type";
            lblType.SetBounds(12, 15, 80, 20);
            cbType = new ComboBox();
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbType.SetBounds(100, 12, 288, 21);
            foreach (FeatureType type in Enum.GetValues(typeof(FeatureType)))
                cbType.Items.Add(type);
            cbType.SelectedItem = FeatureType.Other;

            edText = new TextBox();
            edText.Multiline = true;
            edText.ScrollBars = ScrollBars.Vertical;
            edText.AcceptsReturn = true;
            edText.SetBounds(12, 42, 376, 165);

            Button btSend = new Button();
            btSend.Text = "Send";
            btSend.SetBounds(232, 217, 75, 23);
            btSend.Click += new EventHandler(btSend_Click);
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.SetBounds(313, 217, 75, 23);

            Controls.AddRange(new Control[] { lblType, cbType, edText, btSend, btCancel });
            CancelButton = btCancel;
        }

        public static void Propose()
        {
            Propose(FeatureType.Other);
        }

        public static void Propose(FeatureType type)
        {
            using (frmProposeFeature f = new frmProposeFeature())
            {
                f.cbType.SelectedItem = type;
                f.ShowDialog();
            }
        }

        void btSend_Click(object sender, EventArgs e)
        {
            string subject = MainDescr.EmailFeatureProposalSubject + ": " + cbType.SelectedItem.ToString();
            string body = MainDescr.EMailFeatureProposalBody + "\r\n\r\n" + edText.Text;
            string query = String.Format("mailto:{0}?subject={1}&body={2}", ProposalAddress,
                Uri.EscapeDataString(subject), Uri.EscapeDataString(body.Replace("\r", "")));
            try
            {
                System.Diagnostics.Process.Start(query);
            }
            catch (Exception ex)
            {
                Messenger.Error(ex.Message);
                return;
            }
            Messenger.Notice(MainDescr.Thankforsending);
            DialogResult = DialogResult.OK;
        }
    }
}
