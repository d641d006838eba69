/*
 * A modal dialog for a tab's name and exchange. AddNew and Edit fill the fields and show it. The
 * OK handler closes it only when the trimmed name is non-empty and the controller does not report
 * it as used. Callers then read TabName and Exchange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.CommonTypes;

namespace AlveNia.Lamps.UI
{
    /// <summary>
    /// Asks for the name and the exchange of a Beacon Panel tab.
    /// </summary>
    public class frmAddGlobalPanelTab : Form
    {
        GlobalPanelTabsController m_Controller;
        /// <summary>
        /// This is null when adding; in Edit it holds the controller's active tab, which is passed
        /// with the name to IsNameUsed.
        /// </summary>
        GlobalPanelTab m_EditedTab;
        TextBox edName;
        ctrlSelectExchange cbExchange;

        public frmAddGlobalPanelTab(GlobalPanelTabsController controller)
        {
            m_Controller = controller;

            Text = "Beacon Panel Tab";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 110);

            Label lblName = new Label();
            lblName.Text = "Name";
            lblName.SetBounds(12, 15, 70, 20);
            edName = new TextBox();
            edName.SetBounds(90, 12, 178, 20);

            Label lblExchange = new Label();
            lblExchange.Text = "Exchange";
            lblExchange.SetBounds(12, 45, 70, 20);
            cbExchange = new ctrlSelectExchange();
            cbExchange.SetBounds(90, 42, 178, 21);
            // The list is filled here, before either show method reads or sets the selected
            // exchange.
            cbExchange.InitItems();

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.SetBounds(112, 76, 75, 23);
            // OK has no DialogResult of its own, so the dialog stays open until btOk_Click sets
            // one after its checks.
            btOk.Click += new EventHandler(btOk_Click);
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.SetBounds(193, 76, 75, 23);

            Controls.AddRange(new Control[] { lblName, edName, lblExchange, cbExchange, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        public string TabName
        {
            // The name is trimmed, so a name made only of spaces counts as empty and btOk_Click
            // refuses it.
            get { return edName.Text.Trim(); }
        }

        public ExchangeType Exchange
        {
            get { return cbExchange.Exchange; }
        }

        public DialogResult AddNew()
        {
            m_EditedTab = null;
            // A new tab's default name is the text of the exchange selected in the list.
            edName.Text = cbExchange.Exchange.ToString();
            return ShowDialog();
        }

        public DialogResult Edit(ExchangeType exchange, string name)
        {
            m_EditedTab = m_Controller.ActiveTab;
            cbExchange.SelectedItem = exchange;
            edName.Text = name;
            return ShowDialog();
        }

        void btOk_Click(object sender, EventArgs e)
        {
            if (TabName.Length == 0)
            {
                Messenger.Warning(LampsDescr.TabNameEmpty);
                return;
            }
            if (m_Controller.IsNameUsed(TabName, m_EditedTab))
            {
                Messenger.Warning(String.Format(LampsDescr.TabNameUsed, TabName));
                return;
            }
            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to AddNew
            // or Edit.
            DialogResult = DialogResult.OK;
        }
    }
}
