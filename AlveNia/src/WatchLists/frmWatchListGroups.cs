/*
 * Shows a modal dialog that lists the watch lists of one group in an Xceed grid and returns the
 * one the user clicks. Toolbar buttons set m_groupSelected and call FillTable. FillTable asks
 * GetTableForGroup for a DataTable whose columns depend on the group, binds it, and wires click
 * handlers for the name and icon cells. Clicking a name stores the list in m_SelectedWL and sets
 * DialogResult to OK, which ends ShowDialog in the static Choose methods that read the result
 * back. Icon cells edit, delete or favorite a list through WatchListContainer. In the Industry
 * group, rows are grouped under parent names, and the header rows are painted and hit-tested by
 * hand using the shared groupRowPlusInretval offset.
 */
using System;
using System.Data;
using System.Drawing;

namespace AlveNia.WatchLists
{
	using Xceed.Grid;

	using static AlveNia.CommonTypes.Forms;
	using AlveNia.WatchLists.UI;
	using AlveNia.Symbols;
	using System.Collections.Generic;

	/// <summary>
	/// Summary description for frmWatchListGroups.
	/// </summary>
	public partial class frmWatchListGroups : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btSystem;
        private System.Windows.Forms.ToolStripButton btPesonal;
        private System.Windows.Forms.ToolStripButton btQuery;
        private System.Windows.Forms.ToolStripButton btIndustry;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btNewQuery;
        private System.Windows.Forms.ToolStripButton btNewWatchList;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripButton btShowSubindustry;
        private System.Windows.Forms.ToolStripButton btFavorite;

        /// <summary>
        /// Horizontal offset in pixels where group header painting starts. groupRow_Paint and
        /// groupRow_MouseDown both add it to column widths, so painted positions and click zones
        /// only line up while both use this one value.
        /// </summary>
        private const int groupRowPlusInretval = 15;
        /// <summary>
        /// Сллбок з інтерфейсом
        /// </summary>
        private Xceed.Grid.GridControl m_Grid;
        private Xceed.Grid.DataRow m_dataRowTemplate;
		private Xceed.Grid.ColumnManagerRow m_ColumnManagerRow;


        /// <summary>
        /// Opens a fresh dialog with the Query and Favorite buttons hidden, so it starts on the
        /// System group. It returns the chosen list, or null when the dialog is closed without a
        /// name click, for example by Escape through the cancel button.
        /// </summary>
        public static WatchList ChooseWatchListOnlyStatic()
        {
            frmWatchListGroups frm = new frmWatchListGroups();
            frm.m_SelectedWL = null;
            frm.btQuery.Visible = false;
            frm.btFavorite.Visible = false;
            frm.ShowDialog();
            return frm.m_SelectedWL;
        }

        /// <summary>
        /// One instance is kept across calls to ChooseWatchList, so the group picked last time and
        /// the Show Industries toggle are still set on the next call. A form closed after
        /// ShowDialog is hidden rather than disposed, so it can be shown again.
        /// </summary>
        private static frmWatchListGroups m_frm = null;
        public static WatchListDescriptor ChooseWatchList()
        {
            if (m_frm == null) m_frm = new frmWatchListGroups();
            m_frm.m_SelectedWL = null;
            // Refilled on every call because lists may have been added, edited or removed in the
            // container since the dialog was last shown.
            m_frm.FillTable();
            m_frm.ShowDialog();
            // The descriptor always carries the active group; its watch list is null when the user
            // left without choosing.
            WatchListDescriptor wld = new WatchListDescriptor();
            wld.m_WatchList = m_frm.m_SelectedWL;
            wld.m_Group = m_frm.m_groupSelected;
            return wld;
        }

        /// <summary>
        /// Starts at System, matching the button the designer marks as checked.
        /// </summary>
        private WatchListGrop m_groupSelected = WatchListGrop.System;
        private WatchList m_SelectedWL = null;

        /// <summary>
        /// Builds the table once here for the default group; ChooseWatchList refills it again
        /// before each showing.
        /// </summary>
        public frmWatchListGroups()
		{
			InitializeComponent();
            FillTable();
		}

        private void FillTable()
        {
            DataTable dt = GetTableForGroup(m_groupSelected);

            // Columns and group templates are cleared before rebinding, since the new table may
            // have a different column set and only the Industry group uses grouping.
            m_Grid.Columns.Clear();
            m_Grid.GroupTemplates.Clear();
            m_Grid.DataSource = dt;
            m_Grid.Columns["Name"].SortDirection = SortDirection.Ascending;
            // Industry rows are grouped by the hidden Root column. The header title format joins
            // the key and the row count with ';', for example "Parent;12", which groupRow_Paint
            // and groupRow_MouseDown split back apart.
            if (m_groupSelected == WatchListGrop.Industry)
            {
                Group g = new Group();
                g.GroupBy = "Root";
                GroupManagerRow gr = new GroupManagerRow();
                gr.TitleFormat = "%GROUPKEY%;%DATAROWCOUNT%";
                gr.Height = 34;
                gr.Paint += new Xceed.Grid.GridPaintEventHandler(groupRow_Paint);
                gr.MouseDown += new System.Windows.Forms.MouseEventHandler(groupRow_MouseDown);
                g.HeaderRows.Add(gr);
                m_Grid.GroupTemplates.Add(g);
                m_Grid.UpdateGrouping();

                m_Grid.Columns["Root"].Visible = false;
                // Groups start collapsed unless the Show Industries toggle is on, so the toggle
                // state survives a refill.
                if (!btShowSubindustry.Checked)
                {
                    foreach (GroupBase grp in m_Grid.Groups)
                        grp.Collapse();
                }
            }

            m_Grid.Columns["Name"].Width = 300;

            // Handlers are attached after binding, once the grid has built its data rows from the
            // table. Each name cell click selects that row's list.
            foreach (DataRow row in m_Grid.DataRows)
            {
                ((CellRow)row).Cells["Name"].Click += new EventHandler(CellName_Click);
            }
            // Icon columns exist only for some groups (see GetTableForGroup), so each column is
            // checked before its handler is wired.
            if (m_Grid.Columns.IndexOf("E") >= 0)
            {
                foreach (DataRow row in m_Grid.DataRows)
                {
                    ((CellRow)row).Cells["E"].Click += new EventHandler(CellE_Click);
                }
            }
            if (m_Grid.Columns.IndexOf("D") >= 0)
            {
                foreach (DataRow row in m_Grid.DataRows)
                {
                    ((CellRow)row).Cells["D"].Click += new EventHandler(CellD_Click);
                }
            }
            if (m_Grid.Columns.IndexOf("F") >= 0)
			{
				foreach(DataRow row in m_Grid.DataRows)
				{
					((CellRow)row).Cells["F"].Click += new EventHandler(CellF_Click);
				}
			}
			if (m_Grid.Columns.IndexOf("FR") >= 0)
			{
				foreach(DataRow row in m_Grid.DataRows)
				{
					((CellRow)row).Cells["FR"].Click += new EventHandler(CellFR_Click);
				}
			}


			// Icon columns get no header text and a narrow width suited to a small icon.
			foreach(string s in new string[] {"E", "D", "F", "FR"})
				if (m_Grid.Columns.IndexOf(s) >= 0)
				{
					m_Grid.Columns[s].Title = "";
					m_Grid.Columns[s].Width = 17;
					m_Grid.Columns[s].MinWidth = 18;
					m_Grid.Columns[s].MaxWidth = 19;
				}
		}

		/// <summary>
		/// Name holds the WatchList object itself, so handlers can cast cell values straight back.
		/// Count is added for all groups but Query and Favorite, Root only for Industry, E for
		/// Query and Personal, D for Query, Personal and Favorite, and F for all groups but
		/// Favorite. For example, Personal gets Name, Count, E, D and F, while Favorite gets only
		/// Name and D.
		/// </summary>
		private DataTable GetTableForGroup(WatchListGrop group)
		{
			DataTable dataTable = new DataTable("MyTable");
			DataColumn col = new DataColumn("Name", typeof(WatchList));
			dataTable.Columns.Add(col);

			if (group != WatchListGrop.Query && group != WatchListGrop.Favorite)
			{
				col = new DataColumn("Count", typeof(Int32));
				dataTable.Columns.Add(col);
			}
            if (group == WatchListGrop.Industry)
            {
                col = new DataColumn("Root", typeof(String));
                dataTable.Columns.Add(col);
            }

            if (group == WatchListGrop.Query || group == WatchListGrop.Personal)
            {
                col = new DataColumn("E", typeof(System.Drawing.Bitmap));
                dataTable.Columns.Add(col);
            }
			if (group == WatchListGrop.Query || group == WatchListGrop.Personal || group == WatchListGrop.Favorite)
			{
				col = new DataColumn("D", typeof(System.Drawing.Bitmap));
				dataTable.Columns.Add(col);
			}
			if (group != WatchListGrop.Favorite)
			{
				col = new DataColumn("F", typeof(System.Drawing.Bitmap));
				dataTable.Columns.Add(col);
			}


			// Получим таблицу
			foreach (WatchList wl in WatchListContainer.Instance.GetByGroup(group))
            {
                // The list with this exact name is left out of every group.
                if (wl.Name == "Marked Symbols")
                    continue;
				System.Data.DataRow dr = dataTable.NewRow();
				dr["Name"] = wl;
                if (group == WatchListGrop.Industry)
                {
                    // Industry lists with no Parent are skipped. The others get the parent's name
                    // as Root, which becomes the grouping key shown in the header row. The cast
                    // assumes every list in this group is a StaticWatchList.
                    if (((StaticWatchList)wl).Parent == null)
                        continue;
                        dr["Root"] = ((StaticWatchList)wl).Parent.Name;
                }
                // Each value is set only if its column was created above, so row filling follows
                // the schema chosen for the group.
                if (dataTable.Columns.Contains("Count"))
					dr["Count"] = wl.Count;
                if (dataTable.Columns.Contains("E"))
                    dr["E"] = AlveNia.Icons._3_list;
                if (dataTable.Columns.Contains("D"))
					dr["D"] = AlveNia.Icons._15_3_clipboard;
				if (dataTable.Columns.Contains("F"))
					dr["F"] = AlveNia.Icons.favorite_add_16;
				if (dataTable.Columns.Contains("FR"))
					dr["FR"] = AlveNia.Icons._15_3_clipboard;


				dataTable.Rows.Add(dr);
			}

			return dataTable;
		}




		/// <summary>
		/// F1 in the dialog opens the watch lists help page through the main form.
		/// </summary>
		private void frm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AlveNia.CommonTypes.Forms.Main.ShowHelp("watchlists.htm");
		}



        /// <summary>
        /// Paints the whole header row itself: the background from x = offset, the class sign found
        /// by group title, the key text at x 64, the count right-aligned under the Count column,
        /// and a favorite icon right after it. For instance, with a Name width of 300 the count box
        /// starts at 315, and the icon at 315 plus the Count width.
        /// </summary>
        private void groupRow_Paint(object sender, GridPaintEventArgs e)
        {
            GroupManagerRow groupRow = sender as GroupManagerRow;
            if (groupRow == null) return;
            Color colText = groupRow.ForeColor;
            e.Graphics.FillRectangle(new SolidBrush(groupRow.BackColor), groupRowPlusInretval, 0
                , e.DisplayRectangle.Width - groupRowPlusInretval, e.DisplayRectangle.Height);
            // When a class sign matches the group title, its colour replaces the row's fore colour
            // and its bitmap is drawn in a 32 by 32 box at x 20.
            ClassSign cs = ClassSignContainer.Instance.FindSighnByName(groupRow.ParentGroup.Title);
            if (cs != null)
            {
                colText = cs.Color;
                if (cs.Bitmap != null)
                    e.Graphics.DrawImage(cs.Bitmap, new System.Drawing.Rectangle(20, 0, 32, 32));
            }
            SolidBrush sb = new SolidBrush(colText);
            // The title has the form key;count from the TitleFormat set in FillTable.
            string[] str = groupRow.Title.Split(';');
            e.Graphics.DrawString(str[0], groupRow.Font, sb, 64f, 10f);
            RectangleF rect = new RectangleF((float)(m_Grid.Columns["Name"].Width + groupRowPlusInretval), 10f, (float)m_Grid.Columns["Count"].Width, 15f);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(str[1], groupRow.Font, sb, rect, format);
            // The icon is centred vertically: for a row height of 34, y = 34 / 2 - 8 = 9 with
            // integer division.
            e.Graphics.DrawImage(AlveNia.Icons.favorite_add_16, rect.Left + rect.Width, (float)(groupRow.Height / 2 - 8));
        }


 
        private void m_Grid_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (m_groupSelected == WatchListGrop.Industry)
            {
                if ((Boolean)m_Grid.DataRows[e.RowIndex].Cells["Root"].Value)
                    e.CellStyle.BackColor = System.Drawing.Color.LightGray;
                else
                    if (e.ColumnIndex == 0)
                    e.Value = "--" + e.Value;
            }
            // Selection colours are copied from the normal colours so a selected cell looks the
            // same as an unselected one.
            e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;

        }

        /// <summary>
        /// Each button's position in the array is cast to WatchListGrop. The order System,
        /// Personal, Query, Industry, Favorite therefore has to match the enum values 0 to 4;
        /// btQuery, for instance, becomes value 2. All buttons are unchecked first, and then only
        /// the sender is checked.
        /// </summary>
        private void btGroup_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripButton[] buttons = new System.Windows.Forms.ToolStripButton[] { btSystem, btPesonal, btQuery, btIndustry, btFavorite };
            foreach (System.Windows.Forms.ToolStripButton b in buttons) b.CheckState = System.Windows.Forms.CheckState.Unchecked;
            int num = 0;
            foreach (System.Windows.Forms.ToolStripButton b in buttons)
            {
                if (sender == b)
                {
                    m_groupSelected = (WatchListGrop)num;
                    b.CheckState = System.Windows.Forms.CheckState.Checked;
                }
                num++;
            }
            // The table is refilled before the extra buttons are set. Each is shown only for its
            // group: New Query for Query, New WatchList for Personal, Show Industries for
            // Industry.
            FillTable();
            btNewQuery.Visible = m_groupSelected == WatchListGrop.Query;
            btNewWatchList.Visible = m_groupSelected == WatchListGrop.Personal;
            btShowSubindustry.Visible = m_groupSelected == WatchListGrop.Industry;
        }
        private void btNewQuery_Click(object sender, EventArgs e)
        {
            // The table is rebuilt only when a new list comes back; a null result leaves the grid
            // as it is.
            WatchList wl = WatchListContainer.Instance.NewWatchList(WatchListGrop.Query);
            if (wl != null) {
                FillTable();
            }
        }

        private void btWatchList_Click(object sender, EventArgs e)
        {
            WatchList wl = WatchListContainer.Instance.NewWatchList(WatchListGrop.Personal);
            if (wl != null) {
                FillTable();
            }
        }
        /// <summary>
        /// Hit test that mirrors groupRow_Paint. A left click between x 15 and the Name width
        /// selects the list named by the group key and closes the dialog with OK. A click within
        /// the 16 pixels after Name width + Count width + 15, where the favorite icon is painted,
        /// adds that list to Favorite and saves. For example, with Name 300 and Count 60, the icon
        /// zone runs from 375 to 391, both ends excluded.
        /// </summary>
        private void groupRow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                GroupManagerRow groupRow = sender as GroupManagerRow;
                if ((e.X > groupRowPlusInretval) && (e.X < m_Grid.Columns["Name"].Width))
                {
                    m_SelectedWL = WatchListContainer.Instance.GetByName(groupRow.Title.Split(';')[0]);
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                int iX = m_Grid.Columns["Name"].Width + m_Grid.Columns["Count"].Width + groupRowPlusInretval;
                if ((e.X > iX) && (e.X < iX + 16))
                {
                    WatchList wl = WatchListContainer.Instance.GetByName(groupRow.Title.Split(';')[0]);
                    WatchListContainer.Instance.AddToGroup(WatchListGrop.Favorite, wl);
                    WatchListContainer.Instance.Save();
                }
            }
        }

        /// <summary>
        /// The Name cell holds the WatchList itself, so its value is the result; setting
        /// DialogResult ends ShowDialog.
        /// </summary>
        private void CellName_Click(object sender, EventArgs e)
        {
            var cell = (Cell)sender;
            m_SelectedWL = (WatchList)cell.Value;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// For Personal, the list is edited through the ref argument and the return value is
        /// ignored. For Query, the possibly replaced list is written back to the Name cell only
        /// when the edit returns true. Invalidate then redraws the grid so changed names show.
        /// </summary>
        private void CellE_Click(object sender, EventArgs e)
        {
            var cell = (Cell)sender;
			WatchList wl;
			if (m_groupSelected == WatchListGrop.Personal)
			{
				wl = (WatchList)cell.ParentRow.Cells["Name"].Value;
				WatchListContainer.Instance.EditWatchList(ref wl);
			} 
			if (m_groupSelected == WatchListGrop.Query)	
			{
				wl = (WatchList)cell.ParentRow.Cells["Name"].Value;
				if (WatchListContainer.Instance.EditWatchList(ref wl))
					cell.ParentRow.Cells["Name"].Value = wl;
			}
			m_Grid.Invalidate();
        }

		private void CellD_Click(object sender, EventArgs e)
		{
			var cell = (Cell)sender;
            WatchList wl = (WatchList)cell.ParentRow.Cells["Name"].Value;
			// Favorite entries are removed without asking; other groups first ask for
			// confirmation, showing the list's name. The list is taken out of the current group in
			// the container, and then its grid row is dropped.
			if (m_groupSelected == WatchListGrop.Favorite || AlveNia.CommonTypes.Messenger.Confirmation(String.Format(WatchListDescr.DeleteConfirm, wl.Name)))
			{
				WatchListContainer.Instance.Remove(m_groupSelected, wl);
				m_Grid.DataRows.Remove((DataRow)cell.ParentRow);
			}
		}

		private void CellF_Click(object sender, EventArgs e)
		{
			var cell = (Cell)sender;
            WatchList wl = (WatchList)cell.ParentRow.Cells["Name"].Value;
			// Adds the row's list to Favorite and saves the container at once.
			WatchListContainer.Instance.AddToGroup(WatchListGrop.Favorite, wl);
			WatchListContainer.Instance.Save();
		}

       
		private void CellFR_Click(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Performs the same actions as the per-cell handlers, dispatched by the clicked column's
        /// FieldName and addressed by row index.
        /// </summary>
        private void m_Grid_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (m_Grid.Columns[e.ColumnIndex].FieldName == "E")
            {
                WatchList wl;
                if (m_groupSelected == WatchListGrop.Personal)
                {
                    wl = (WatchList)m_Grid.DataRows[e.RowIndex].Cells["Name"].Value;
                    WatchListContainer.Instance.EditWatchList(ref wl);
                }
                if (m_groupSelected == WatchListGrop.Query)
                {
                    wl = (WatchList)m_Grid.DataRows[e.RowIndex].Cells["Name"].Value;
                    if (WatchListContainer.Instance.EditWatchList(ref wl))
                        m_Grid.DataRows[e.RowIndex].Cells["Name"].Value = wl;
                }
                m_Grid.Invalidate();
            }

            if (m_Grid.Columns[e.ColumnIndex].FieldName == "D")
            {
                WatchList wl = (WatchList)m_Grid.DataRows[e.RowIndex].Cells["Name"].Value;
                if (m_groupSelected == WatchListGrop.Favorite || AlveNia.CommonTypes.Messenger.Confirmation(String.Format(WatchListDescr.DeleteConfirm, wl.Name)))
                {
                    WatchListContainer.Instance.Remove(m_groupSelected, wl);
                    m_Grid.DataRows.RemoveAt(e.RowIndex);
                }
            }

            if (m_Grid.Columns[e.ColumnIndex].FieldName == "F")
            {

                WatchList wl = (WatchList)m_Grid.DataRows[e.RowIndex].Cells["Name"].Value;
                WatchListContainer.Instance.AddToGroup(WatchListGrop.Favorite, wl);
                WatchListContainer.Instance.Save();
            }
            if (m_Grid.Columns[e.ColumnIndex].FieldName == "Name")
            {
                m_SelectedWL = (WatchList)m_Grid.DataRows[e.RowIndex].Cells["Name"].Value;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void btShowSubindustry_Click(object sender, EventArgs e)
        {
            // Flips the toggle, then expands or collapses every group to match; FillTable reads
            // the same flag when rebuilding.
            btShowSubindustry.Checked = !btShowSubindustry.Checked;
            if (!btShowSubindustry.Checked)
            {
                foreach (GroupBase grp in m_Grid.Groups)
                    grp.Collapse();
            }
            else
            {
                foreach (GroupBase grp in m_Grid.Groups)
                    grp.Expand();
            }
        }
	}


    /// <summary>
    /// Result of ChooseWatchList: the chosen list, or null, together with the group that was active
    /// when the dialog closed.
    /// </summary>
    public class WatchListDescriptor
    {
        public WatchList m_WatchList;
        public WatchListGrop m_Group;
    }
}
