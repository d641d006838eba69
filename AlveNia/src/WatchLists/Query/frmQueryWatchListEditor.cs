/*
 * Runs a modal dialog that edits a clone of a query watch list, so Cancel leaves the caller's
 * query untouched and OK hands back the changed clone. The constructor lays out the controls by
 * hand and loads the clone's parent name and conditions. Selecting a condition puts the editor its
 * checker supplies into the side panel. Add and Remove change the clone's condition list and the
 * list box together, keeping the two aligned. OK first validates the child controls, then checks
 * that the name is non-empty and unique before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;
using AlveNia.WatchLists.UI;

namespace AlveNia.WatchLists.Query
{
    /// <summary>
    /// Edits a copy of a query watch list: its name, the watch list it filters and its
    /// conditions. The copy is returned on OK.
    /// </summary>
    public class frmQueryWatchListEditor : Form
    {
        QueryWatchList m_Query;
        /// <summary>
        /// Decides the dialog title, the statistics counter and whether the name is always checked
        /// for uniqueness.
        /// </summary>
        bool m_IsNew;
        /// <summary>
        /// The name the query had on entry; keeping it unchanged skips the uniqueness lookup.
        /// </summary>
        string m_OldName;
        TextBox edName;
        Label lblParent;
        ListBox lbConditions;
        Panel pnlEditor;

        frmQueryWatchListEditor(QueryWatchList query, bool isNew)
        {
            m_Query = query;
            m_IsNew = isNew;
            m_OldName = query.Name;

            Text = isNew ? WatchListDescr.NewQuery : WatchListDescr.EditQuery;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 330);

            Label lblName = new Label();
            lblName.Text = "Name";
            lblName.SetBounds(12, 15, 80, 20);
            edName = new TextBox();
            edName.Text = query.Name;
            edName.SetBounds(100, 12, 448, 20);

            Label lblFrom = new Label();
            lblFrom.Text = "Symbols from";
            lblFrom.SetBounds(12, 45, 80, 20);
            lblParent = new Label();
            lblParent.BorderStyle = BorderStyle.Fixed3D;
            lblParent.SetBounds(100, 42, 367, 21);
            Button btParent = new Button();
            btParent.Text = "Choose...";
            btParent.SetBounds(473, 41, 75, 23);
            btParent.Click += new EventHandler(btParent_Click);

            lbConditions = new ListBox();
            lbConditions.SetBounds(12, 75, 250, 210);
            lbConditions.SelectedIndexChanged += new EventHandler(lbConditions_SelectedIndexChanged);
            pnlEditor = new Panel();
            pnlEditor.SetBounds(270, 75, 278, 210);

            Button btAdd = new Button();
            btAdd.Text = "Add...";
            btAdd.SetBounds(12, 295, 75, 23);
            btAdd.Click += new EventHandler(btAdd_Click);
            Button btRemove = new Button();
            btRemove.Text = "Remove";
            btRemove.SetBounds(93, 295, 75, 23);
            btRemove.Click += new EventHandler(btRemove_Click);

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.SetBounds(392, 295, 75, 23);
            btOk.Click += new EventHandler(btOk_Click);
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            // Lets Cancel close the dialog even when a condition editor fails validation.
            btCancel.CausesValidation = false;
            btCancel.SetBounds(473, 295, 75, 23);

            Controls.AddRange(new Control[] { lblName, edName, lblFrom, lblParent, btParent, lbConditions, pnlEditor, btAdd, btRemove, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;

            // A query without a parent shows an empty label instead of throwing.
            lblParent.Text = m_Query.Parent == null ? "" : m_Query.Parent.Name;
            foreach (QueryCondition condition in m_Query.Conditions)
                lbConditions.Items.Add(condition);
            // Selecting the first condition raises SelectedIndexChanged, so its editor is already
            // showing when the dialog opens.
            if (lbConditions.Items.Count > 0)
                lbConditions.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the edited copy of the query, or null on Cancel.
        /// </summary>
        public static QueryWatchList DoEditQuery(QueryWatchList query, bool isNew)
        {
            // The form edits the clone directly; the result is read back before the using block
            // disposes the form.
            using (frmQueryWatchListEditor frm = new frmQueryWatchListEditor((QueryWatchList)query.Clone(), isNew))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return null;
                return frm.m_Query;
            }
        }

        /// <summary>
        /// Only plain lists can be filtered: the query reads the symbols of a StaticWatchList.
        /// </summary>
        void btParent_Click(object sender, EventArgs e)
        {
            // The cast yields null both when the chooser is cancelled and when the chosen list is
            // not a StaticWatchList, and in either case the parent stays as it was.
            StaticWatchList wl = frmWatchListGroups.ChooseWatchListOnlyStatic() as StaticWatchList;
            if (wl == null)
                return;
            m_Query.Parent = wl;
            lblParent.Text = wl.Name;
        }

        void lbConditions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous editor is removed before any early return, so a cleared selection
            // leaves the panel empty.
            pnlEditor.Controls.Clear();
            QueryCondition condition = lbConditions.SelectedItem as QueryCondition;
            if (condition == null)
                return;
            // Each checker supplies its own editor control and is given the field to build it.
            Control editor = condition.Condition.GetEditor(condition.Field);
            editor.Dock = DockStyle.Fill;
            // The list text is refreshed on both Validated and Leave, so edits show in the list
            // once focus moves away.
            editor.Validated += delegate { RefreshSelectedText(); };
            editor.Leave += delegate { RefreshSelectedText(); };
            pnlEditor.Controls.Add(editor);
        }

        void RefreshSelectedText()
        {
            int i = lbConditions.SelectedIndex;
            if (i >= 0)
                lbConditions.Items[i] = lbConditions.Items[i];
        }

        /// <summary>
        /// Indicator columns and numeric symbol properties get a range condition, the other
        /// properties a list of allowed values.
        /// </summary>
        void btAdd_Click(object sender, EventArgs e)
        {
            // The field editor is given a blank WLField; a null result means the user cancelled,
            // so no condition is added.
            WLField field = frmWLFieldEditor.DoEdit(new WLField());
            if (field == null)
                return;
            QueryCondition condition = new QueryCondition();
            condition.Field = field;
            object sample = null;
            // Only static fields are looked up in a SymbolProperties sample to learn their value
            // type; a name that isn't found leaves sample null.
            if (field.Type == WLField.ColumnType.Static)
                new SymbolProperties().TryGetValue(field.StaicField, out sample);
            // A static field whose sample is a double, int or float gets a BetweenCondition, as
            // does every dynamic field. A static field whose sample is a string, or that wasn't
            // found, gets a OneOfCondition.
            if (field.Type == WLField.ColumnType.Dynamic || sample is double || sample is int || sample is float)
                condition.Condition = new BetweenCondition();
            else
                condition.Condition = new OneOfCondition();
            // The condition goes into the query and the list box together so both stay in step,
            // and selecting it opens its editor.
            m_Query.Conditions.Add(condition);
            lbConditions.Items.Add(condition);
            lbConditions.SelectedItem = condition;
        }

        void btRemove_Click(object sender, EventArgs e)
        {
            QueryCondition condition = lbConditions.SelectedItem as QueryCondition;
            if (condition == null)
                return;
            m_Query.Conditions.Remove(condition);
            lbConditions.Items.Remove(condition);
            // The editor of the removed condition is cleared here so it can no longer change the
            // removed object.
            pnlEditor.Controls.Clear();
        }

        void btOk_Click(object sender, EventArgs e)
        {
            // The condition editors store their values while validating.
            if (!ValidateChildren())
                return;
            string name = edName.Text.Trim();
            if (name.Length == 0)
            {
                Messenger.Warning(WatchListDescr.NameCanNotBeEmpty);
                edName.Focus();
                return;
            }
            // Example: editing query "Tech" and keeping the name "Tech" skips the lookup, while a
            // new query named "Tech" is rejected if that name already exists.
            if ((m_IsNew || name != m_OldName) && WatchListContainer.Instance.IsNameExist(name))
            {
                Messenger.Warning(WatchListDescr.NameUsed);
                edName.Focus();
                return;
            }
            m_Query.Name = name;
            Stats.Instance.IncCounter("WatchlistManage").IncCounter(m_IsNew ? "NewQuery" : "EditQuery");
            // Setting DialogResult closes the modal form, and ShowDialog returns OK to
            // DoEditQuery.
            DialogResult = DialogResult.OK;
        }
    }
}
