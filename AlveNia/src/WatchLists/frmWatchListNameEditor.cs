/*
 * Runs a small modal dialog that asks for a personal watch list's name and ticker and, when the
 * caller offers it, whether to fill the list with the marked symbols. An empty starting name marks
 * a new list; that choice sets the title and whether a usage counter is bumped. OK checks the
 * trimmed name for being non-empty and unique and checks a non-empty ticker for uniqueness, and
 * stays open on any failure. The static DoEditWLName shows the dialog and copies the trimmed
 * values into a result object, or returns null on Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.UsageStatistics;
using AlveNia.WatchLists.UI;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// Asks for the name and ticker of a personal watch list, and whether to fill a new one with
    /// the marked symbols.
    /// </summary>
    public class frmWatchListNameEditor : Form
    {
        /// <summary>
        /// Used to let an unchanged name pass the uniqueness check, and an empty value marks a new
        /// list.
        /// </summary>
        string m_OldName;
        /// <summary>
        /// An unchanged ticker skips the ticker uniqueness check.
        /// </summary>
        string m_OldTicker;
        TextBox edName;
        TextBox edTicker;
        CheckBox chbFill;

        frmWatchListNameEditor(string name, string ticker, bool isFillOffered)
        {
            m_OldName = name;
            m_OldTicker = ticker;

            // An empty starting name means a new list, which sets the title here and the
            // statistics counter on OK.
            Text = name == "" ? WatchListDescr.NewWatchList : WatchListDescr.EditWatchList;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 135);

            Label lblName = new Label();
            lblName.Text = "Name";
            lblName.SetBounds(12, 15, 80, 20);
            edName = new TextBox();
            edName.Text = name;
            edName.SetBounds(100, 12, 188, 20);

            Label lblTicker = new Label();
            lblTicker.Text = "Ticker";
            lblTicker.SetBounds(12, 45, 80, 20);
            edTicker = new TextBox();
            edTicker.Text = ticker;
            edTicker.SetBounds(100, 42, 188, 20);

            chbFill = new CheckBox();
            chbFill.Text = "Fill with the marked symbols";
            chbFill.SetBounds(12, 70, 276, 20);
            // When fill isn't offered the box stays hidden and unchecked, so the result reports no
            // fill.
            chbFill.Visible = isFillOffered;
            // Checked by default only when fill is offered and at least one symbol is marked.
            chbFill.Checked = isFillOffered && WatchListContainer.Instance.MarkedSymbolsList.Count > 0;

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.SetBounds(132, 100, 75, 23);
            btOk.Click += new EventHandler(btOk_Click);
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            // Cancel closes with DialogResult.Cancel through the button itself and runs no checks.
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.SetBounds(213, 100, 75, 23);

            Controls.AddRange(new Control[] { lblName, edName, lblTicker, edTicker, chbFill, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        /// <summary>
        /// Returns the entered values, or null on Cancel.
        /// </summary>
        public static WatchListNameEditorResult DoEditWLName(string name, string ticker, bool isFillOffered)
        {
            // The result is read from the controls after ShowDialog returns and before the using
            // block disposes the form.
            using (frmWatchListNameEditor frm = new frmWatchListNameEditor(name, ticker, isFillOffered))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return null;
                WatchListNameEditorResult result = new WatchListNameEditorResult();
                // Names are trimmed here just as in btOk_Click, so the value returned is the one
                // that was validated.
                result.m_Name = frm.edName.Text.Trim();
                result.m_TickerName = frm.edTicker.Text.Trim();
                result.m_IsFill = frm.chbFill.Checked;
                return result;
            }
        }

        void btOk_Click(object sender, EventArgs e)
        {
            string name = edName.Text.Trim();
            string ticker = edTicker.Text.Trim();
            if (name.Length == 0)
            {
                Messenger.Warning(WatchListDescr.NameCanNotBeEmpty);
                edName.Focus();
                return;
            }
            // Keeping the old name passes without a lookup; any other name must be unused.
            if (name != m_OldName && WatchListContainer.Instance.IsNameExist(name))
            {
                Messenger.Warning(WatchListDescr.NameUsed);
                edName.Focus();
                return;
            }
            // An empty ticker is allowed and never checked; a changed, non-empty ticker must not
            // already exist.
            if (ticker.Length > 0 && ticker != m_OldTicker && WatchListContainer.Instance.IsTickerExist(ticker))
            {
                Messenger.Warning(String.Format(WatchListDescr.TickerExists, ticker));
                edTicker.Focus();
                return;
            }
            // Only new lists are counted; renaming a list adds nothing.
            if (m_OldName == "")
                Stats.Instance.IncCounter("WatchlistManage").IncCounter("NewPersonal");
            // Setting DialogResult closes the modal form, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
