using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using AlveNia.Charts;
using AlveNia.CommonTypes;
using AlveNia.CommonTypes.Controls;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.UsageStatistics;
using AlveNia.WatchLists;
using AlveNia.WatchLists.UI;

namespace AlveNia.Main
{
    /// <summary>
    /// The Watch List panel: the table of the selected watch list with its columns. Its commands
    /// sit in MainMenu, which the main window merges into its WatchList menu.
    /// </summary>
    public class frmWatchListView : DockingWindow, IHelpProvided
    {
        WatchListViewControl m_View;
        WatchList m_Selected;
        WLFieldsList m_Fields = new WLFieldsList();
        MenuStrip m_MainMenu;
        ToolStripMenuItem miRecent;
        ToolStripMenuItem miAddColumn;
        ToolStripMenuItem miSynchronize;
        ToolStripMenuItem miSlideShow;
        Timer m_SlideShowTimer;

        public frmWatchListView()
        {
            Text = TabText = "Watch List";
            ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            m_DefaultWidth = 250;

            m_View = new WatchListViewControl();
            m_View.Dock = DockStyle.Fill;
            m_View.Grid.CurrentCellChanged += new EventHandler(Grid_CurrentCellChanged);
            m_View.Grid.Sorted += delegate { Count("Sort"); };
            Controls.Add(m_View);

            m_SlideShowTimer = new Timer();
            m_SlideShowTimer.Tick += delegate { m_View.MoveCurrent(1); };

            ToolStripMenuItem miWatchList = new ToolStripMenuItem("&WatchList");
            miWatchList.MergeAction = MergeAction.MatchOnly;
            miRecent = new ToolStripMenuItem("Recent Watch Lists");
            miRecent.DropDownItems.Add(new ToolStripSeparator());
            miRecent.DropDownOpening += new EventHandler(miRecent_DropDownOpening);
            miAddColumn = new ToolStripMenuItem("Add Column");
            miAddColumn.DropDownItems.Add(new ToolStripSeparator());
            miAddColumn.DropDownOpening += new EventHandler(miAddColumn_DropDownOpening);
            miSynchronize = new ToolStripMenuItem("Synchronize with Active Chart", null, delegate { Count("SymcronizeOnOf"); });
            miSynchronize.CheckOnClick = true;
            miSlideShow = new ToolStripMenuItem(WatchListDescr.StartSlideShow, null, miSlideShow_Click);
            miWatchList.DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("Select Watch List...", null, miSelect_Click),
                miRecent,
                new ToolStripMenuItem(WatchListDescr.NewWatchList + "...", null, delegate { SelectIfAny(WatchListContainer.Instance.NewWatchList(WatchListGrop.Personal)); }),
                new ToolStripMenuItem(WatchListDescr.NewQuery + "...", null, delegate { SelectIfAny(WatchListContainer.Instance.NewWatchList(WatchListGrop.Query)); }),
                new ToolStripMenuItem("Edit Watch List...", null, miEdit_Click),
                new ToolStripMenuItem("Add to Favorites", null, delegate { WatchListContainer.Instance.AddToGroup(WatchListGrop.Favorite, m_Selected); }),
                new ToolStripSeparator(),
                miAddColumn,
                new ToolStripMenuItem("Remove Column", null, miRemoveColumn_Click),
                new ToolStripSeparator(),
                miSynchronize,
                miSlideShow,
                new ToolStripMenuItem("Next Symbol", null, delegate { m_View.MoveCurrent(1); Count("Next"); }),
                new ToolStripMenuItem("Previous Symbol", null, delegate { m_View.MoveCurrent(-1); Count("Prev"); }),
                new ToolStripMenuItem("Mark/Unmark Symbol", null, delegate { FlagUnflagCurrent(); })});
            m_MainMenu = new MenuStrip();
            m_MainMenu.Visible = false;
            m_MainMenu.Items.Add(miWatchList);
            Controls.Add(m_MainMenu);

            WatchListContainer.Instance.WatchListContainerChanged += new WatchListContainer.WatchListContainerChangedEvent(Reselect);
        }

        /// <summary>
        /// Shows the main watch list with the sector and industry columns.
        /// </summary>
        public void InitializeByDefault()
        {
            foreach (string name in new string[] { "MarketSector", "Industry" })
            {
                WLField field = new WLField();
                field.Type = WLField.ColumnType.Static;
                field.StaicField = name;
                m_Fields.Add(field);
            }
            SelectWatchlist(WatchListContainer.Instance.GetMainWatchList());
        }

        public MenuStrip MainMenu
        {
            get { return m_MainMenu; }
        }

        public RealTimeTable RTTable
        {
            get { return m_View.RealTimeTable; }
        }

        public WatchList SelectedWatchlist
        {
            get { return m_Selected; }
        }

        /// <summary>
        /// Builds the table of the list with the panel's columns and shows it; the market map
        /// takes its axes from these columns.
        /// </summary>
        public void SelectWatchlist(WatchList wl)
        {
            if (wl == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<WatchList>(SelectWatchlist), wl);
                return;
            }
            RealTimeTable old = m_View.RealTimeTable;
            m_Selected = wl;
            RealTimeTable table = wl.Table;
            foreach (WLField field in m_Fields)
                table.AddColumn(field);
            m_View.RealTimeTable = table;
            if (old != null && old != table)
                old.Dispose();
            TabText = "Watch List: " + wl.Name;
            if (wl.Name != null)
                WatchListContainer.Instance.AddRecent(wl);
            Forms.MarketPampPanel.UpdateColumns(m_View);
        }

        public void Reselect()
        {
            SelectWatchlist(m_Selected);
        }

        /// <summary>
        /// Symbols of the rows on view, in their order.
        /// </summary>
        public List<ISymbol> GetCurrentSymbols()
        {
            List<ISymbol> symbols = new List<ISymbol>();
            if (RTTable == null)
                return symbols;
            foreach (DataRowView row in RTTable.DefaultView)
            {
                ISymbol s = SymbolProvider.Instance.GetSymbol(row["Name"].ToString());
                if (s != null)
                    symbols.Add(s);
            }
            return symbols;
        }

        /// <summary>
        /// Marks the symbol of the current row, or unmarks it when marked.
        /// </summary>
        public void FlagUnflagCurrent()
        {
            string name = m_View.CurrentSymbolName;
            if (name == null)
                return;
            IList<string> marked = WatchListContainer.Instance.MarkedSymbolsList;
            if (marked.Contains(name))
                marked.Remove(name);
            else
                marked.Add(name);
            Count("Mark");
            m_View.Grid.Invalidate();
        }

        public void StopSlideShow()
        {
            if (!m_SlideShowTimer.Enabled)
                return;
            m_SlideShowTimer.Stop();
            miSlideShow.Text = WatchListDescr.StartSlideShow;
            Count("SlideShowOnOf");
        }

        void miSlideShow_Click(object sender, EventArgs e)
        {
            if (m_SlideShowTimer.Enabled)
            {
                StopSlideShow();
                return;
            }
            m_SlideShowTimer.Interval = Math.Max(1, (int)(Preferences.Instance.WatchListSlideShowDelay * 1000));
            m_SlideShowTimer.Start();
            miSlideShow.Text = WatchListDescr.StopSlideShow;
            Count("SlideShowOnOf");
        }

        void SelectIfAny(WatchList wl)
        {
            if (wl != null)
                SelectWatchlist(wl);
        }

        void miSelect_Click(object sender, EventArgs e)
        {
            WatchListDescriptor wld = frmWatchListGroups.ChooseWatchList();
            if (wld.m_WatchList == null)
                return;
            SelectWatchlist(wld.m_WatchList);
            Count("Select" + wld.m_Group);
        }

        void miRecent_DropDownOpening(object sender, EventArgs e)
        {
            miRecent.DropDownItems.Clear();
            foreach (WatchList wl in WatchListContainer.Instance.GetRecentWatchlistList())
            {
                WatchList item = wl;
                miRecent.DropDownItems.Add(wl.Name, null, delegate { SelectWatchlist(item); });
            }
            if (miRecent.DropDownItems.Count == 0)
                miRecent.DropDownItems.Add(new ToolStripSeparator());
        }

        void miEdit_Click(object sender, EventArgs e)
        {
            WatchList wl = m_Selected;
            if (wl != null && WatchListContainer.Instance.EditWatchList(ref wl))
                SelectWatchlist(wl);
        }

        /// <summary>
        /// Offers the recently used columns, then the column editor.
        /// </summary>
        void miAddColumn_DropDownOpening(object sender, EventArgs e)
        {
            miAddColumn.DropDownItems.Clear();
            foreach (WLField field in WLFieldsListRecent.Instance)
            {
                WLField item = field;
                miAddColumn.DropDownItems.Add(field.ToString(), null, delegate { AddColumn((WLField)item.Clone()); });
            }
            if (miAddColumn.DropDownItems.Count > 0)
                miAddColumn.DropDownItems.Add(new ToolStripSeparator());
            miAddColumn.DropDownItems.Add("New Column...", null, delegate { AddColumn(frmWLFieldEditor.DoEdit(new WLField())); });
        }

        void AddColumn(WLField field)
        {
            if (field == null)
                return;
            m_Fields.Add(field);
            RTTable.AddColumn(field);
            Forms.MarketPampPanel.UpdateColumns(m_View);
            Count("AddColumn");
        }

        /// <summary>
        /// Removes the column of the current cell; the Name column stays.
        /// </summary>
        void miRemoveColumn_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = m_View.Grid.CurrentCell;
            if (cell == null)
                return;
            string name = m_View.Grid.Columns[cell.ColumnIndex].DataPropertyName;
            if (name == "Name")
                return;
            m_Fields.RemoveAll(delegate(WLField f) { return f.ToString() == name; });
            RTTable.Columns.Remove(name);
            Forms.MarketPampPanel.UpdateColumns(m_View);
            Count("RemoveColumn");
        }

        /// <summary>
        /// With synchronizing on, the active chart follows the current row's symbol.
        /// </summary>
        void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            string name = m_View.CurrentSymbolName;
            if (!miSynchronize.Checked || name == null)
                return;
            ChartSet chart = ChartTracker.Instance.ActiveChart;
            ISymbol symbol = SymbolProvider.Instance.GetSymbol(name);
            if (chart == null || symbol == null || chart.ChartProperties.MainBarSeriesInfo == null)
                return;
            BarSeriesInfo info = (BarSeriesInfo)chart.ChartProperties.MainBarSeriesInfo.Clone();
            if (info.Symbol == symbol)
                return;
            info.Symbol = symbol;
            chart.SetMainSymbol(info);
        }

        void Count(string name)
        {
            Stats.Instance.IncCounter("WatchlistsView").IncCounter(name);
        }

        #region IHelpProvided Members

        public string HelpKeyword
        {
            get { return "watchlists.htm"; }
        }

        #endregion
    }
}
