/*
 * Loads every IndexerRecord of IndexMap into an editable grid, one row per record, and on OK
 * checks the rows, rebuilds the map from them and saves it. The grid is the only working copy:
 * nothing reaches the map until every row passes, and Cancel just closes the form. The map is
 * cleared and refilled, so its records are replaced by new IndexerRecord objects rather than
 * changed in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.CommonTypes;

namespace AlveNia.Symbols.UI
{
    /// <summary>
    /// Edits the index map behind the index beacons: the name, short name, symbol and group of
    /// each index. OK writes the rows back to the map and saves it.
    /// </summary>
    public class frmIndexNames : Form
    {
        DataGridView m_Grid;

        public frmIndexNames()
        {
            Text = "Index Names";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(600, 360);

            m_Grid = new DataGridView();
            m_Grid.SetBounds(8, 8, 584, 310);
            m_Grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_Grid.AllowUserToAddRows = true;
            m_Grid.AllowUserToDeleteRows = true;
            m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_Grid.Columns.Add("Name", "Name");
            m_Grid.Columns.Add("ShortName", "Short Name");
            m_Grid.Columns.Add("Symbol", "Symbol");
            DataGridViewComboBoxColumn group = new DataGridViewComboBoxColumn();
            group.Name = "Group";
            group.HeaderText = "Group";
            // With ValueType and the enum values as items, each combo cell holds an IndexGroup
            // value itself, which btOk_Click tests with "is IndexGroup".
            group.ValueType = typeof(IndexGroup);
            foreach (IndexGroup g in Enum.GetValues(typeof(IndexGroup)))
                group.Items.Add(g);
            m_Grid.Columns.Add(group);

            foreach (IndexerRecord rec in IndexMap.Instance)
                m_Grid.Rows.Add(rec.MnemoName, rec.ShortMnemoName, rec.Symbol == null ? "" : rec.Symbol.Name, rec.Group);

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.SetBounds(436, 328, 75, 23);
            btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // OK uses a Click handler rather than a DialogResult so the form stays open when a row
            // fails; the handler sets DialogResult itself on success.
            btOk.Click += new EventHandler(btOk_Click);
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.SetBounds(517, 328, 75, 23);
            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { m_Grid, btOk, btCancel });
            CancelButton = btCancel;
        }

        /// <summary>
        /// Every row needs a unique name and a known symbol; rows are kept in group order so the
        /// beacon menus show each group once.
        /// </summary>
        void btOk_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its value is seen below.
            m_Grid.EndEdit();
            List<IndexerRecord> records = new List<IndexerRecord>();
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in m_Grid.Rows)
            {
                // The blank add-row at the bottom never becomes a record.
                if (row.IsNewRow)
                    continue;
                // Convert.ToString turns a null cell value into an empty string, so Trim needs no
                // null check and an empty cell counts as a blank name.
                string name = Convert.ToString(row.Cells["Name"].Value).Trim();
                string symbolName = Convert.ToString(row.Cells["Symbol"].Value).Trim();
                // Names compare after trimming and with case: "SPX" and " SPX " clash, "spx" and
                // "SPX" do not.
                if (name.Length == 0 || names.Contains(name))
                {
                    // The first bad row stops the whole save and moves the cursor to the offending
                    // cell; rows already checked are dropped.
                    m_Grid.CurrentCell = row.Cells["Name"];
                    Messenger.Warning("Each index needs a name of its own.");
                    return;
                }
                Symbol symbol = SymbolProvider.Instance.GetSymbol(symbolName);
                if (symbol == null)
                {
                    m_Grid.CurrentCell = row.Cells["Symbol"];
                    Messenger.Warning(String.Format("Symbol '{0}' is not known.", symbolName));
                    return;
                }
                IndexerRecord rec = new IndexerRecord();
                rec.MnemoName = name;
                rec.ShortMnemoName = Convert.ToString(row.Cells["ShortName"].Value).Trim();
                rec.Symbol = symbol;
                // A row whose group was never picked gets Major_Stocks_Markets_Indexes.
                rec.Group = row.Cells["Group"].Value is IndexGroup ? (IndexGroup)row.Cells["Group"].Value : IndexGroup.Major_Stocks_Markets_Indexes;
                names.Add(name);
                records.Add(rec);
            }

            // Records go in group by group in enum order, and in grid order within a group; rows A
            // and C of a later group and B of an earlier one go in as B, A, C.
            IndexMap.Instance.Clear();
            foreach (IndexGroup g in Enum.GetValues(typeof(IndexGroup)))
                foreach (IndexerRecord rec in records)
                    if (rec.Group == g)
                        IndexMap.Instance.Add(rec);
            IndexMap.Instance.Save();
            // Setting DialogResult closes the modal form with OK after the save.
            DialogResult = DialogResult.OK;
        }
    }
}
