/*
 * Builds a two-dimensional histogram of the symbols in the watch-list panel's current table view,
 * using two columns picked in the toolbar combo boxes as the axes. CalculateMap runs on each timer
 * tick and on axis or resolution changes. It bins each row whose cells hold a number or a string
 * into a grid cell, gives the counts to the map control, and keeps the symbols of each cell in
 * m_Histo. When the mouse is over the selected region, UpdateToolTip turns the selected cells back
 * into value ranges, fills the tooltip, and builds m_SelectedList and m_SelectedQuery; the
 * context-menu actions turn those into a personal or a query watch list. The chosen axis names are
 * saved and restored through the read/write members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using AlveNia.CommonTypes.Controls;

using ReadWriteLib;

using AlveNia;
using AlveNia.WatchLists;
using AlveNia.WatchLists.Query;
using AlveNia.Symbols;
using AlveNia.Symbols.UI;
using AlveNia.Main;
using AlveNia.UsageStatistics;

using Crad.Windows.Forms.Actions;


namespace AlveNia.MarketMap
{
    public partial class frmMarketMap : DockingWindow, IHelpProvided, IReadWritable
    {
        /// <summary>
        /// Created on first access through RW_Helper.
        /// </summary>
        private ReadWriteHelper m_RW;

        /// <summary>
        /// Symbol lists per grid cell, with the same dimensions as the histogram matrix; a cell
        /// stays null until a row lands in it. Each CalculateMap rebuilds it, and UpdateToolTip and
        /// UpdateScalesSelection read it.
        /// </summary>
        private List<ISymbol>[,] m_Histo = null;
        /// <summary>
        /// Symbols inside the current selection, refilled by UpdateToolTip and given to the new
        /// personal watch list by actPersonal_Execute.
        /// </summary>
        private List<ISymbol> m_SelectedList = null;
        /// <summary>
        /// Query describing the current selection, rebuilt by UpdateToolTip; actQuery_Execute adds
        /// the conditions of the selected query chain to it and registers it.
        /// </summary>
        private QueryWatchList m_SelectedQuery = null;

        /// <summary>
        /// Axis column names, taken from the combo box item text and used as keys into the table
        /// rows.
        /// </summary>
        private string m_SelectedX = null;
        private string m_SelectedY = null;

        public frmMarketMap() 
        {
            InitializeComponent();

            // m_Permited is static and is set from the licence check before any instance exists;
            // without the option, every top-level control is hidden and CalculateMap returns at
            // once.
            if (!m_Permited)
            {
                //Make Market Map invisible.
                foreach (Control ctr in base.Controls)
                    ctr.Visible = false;

            }

            // In the designer the refresh timer stays off, so no map is computed there.
            if (base.DesignMode) return;


            // Starts the 500 ms refresh; each tick recalculates the whole map from the live table.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Refills both axis lists with the fields of the given panel's real-time table, keeping
        /// the previous choice when a field with the same text still exists and otherwise falling
        /// back to the first field.
        /// </summary>
        public void UpdateColumns(WatchListViewControl wlPanel)
        {

            // Handlers are detached so that clearing and refilling the lists doesn't run
            // AixChanged and bump the usage counters for each intermediate selection.
            cbX.SelectedIndexChanged -= new EventHandler(cbX_SelectedIndexChanged);
            cbY.SelectedIndexChanged -= new EventHandler(cbY_SelectedIndexChanged);

            // The previous choice is matched by text, because the lists are refilled with the
            // table's current field objects.
            string prevX = (cbX.SelectedItem != null) ? cbX.SelectedItem.ToString() : "";
            string prevY = (cbY.SelectedItem != null) ? cbY.SelectedItem.ToString() : "";

            cbX.Items.Clear();
            cbY.Items.Clear();

            foreach (WLField fld in wlPanel.RealTimeTable.WLFields)
            {
                cbX.Items.Add(fld);
                cbY.Items.Add(fld);
            }

            // There is no break, so if two fields share a name, the last one is selected.
            for (int i = 0; i < cbX.Items.Count; i++)
                if (cbX.Items[i].ToString() == prevX) cbX.SelectedIndex = i;

            for (int i = 0; i < cbY.Items.Count; i++)
                if (cbY.Items[i].ToString() == prevY) cbY.SelectedIndex = i;

            if (cbX.SelectedIndex < 0 && cbX.Items.Count > 0) cbX.SelectedIndex = 0;
            if (cbY.SelectedIndex < 0 && cbY.Items.Count > 0) cbY.SelectedIndex = 0;

            // Caches the names that CalculateMap uses as column keys.
            m_SelectedX = cbX.SelectedItem.ToString();
            m_SelectedY = cbY.SelectedItem.ToString();

            cbX.SelectedIndexChanged += new EventHandler(cbX_SelectedIndexChanged);
            cbY.SelectedIndexChanged += new EventHandler(cbY_SelectedIndexChanged);

        }

        /// <summary>
        /// Recomputes the grid. It first scans for a typed cell in each axis column, then finds
        /// min/max (numeric axis) or the distinct sorted values (string axis), and finally places
        /// each row in a cell. When there is no axis, no row, or no usable cell, the panel is
        /// hidden and the no-data label is shown.
        /// </summary>
        private void CalculateMap()
        {
            if (!m_Permited) return;

            if (cbX.SelectedItem == null || cbY.SelectedItem == null)
            {
                panel1.Visible = false;
                label3.Visible = !panel1.Visible;

                return;
            }
            if (CommonTypes.Forms.WatchListPanel.RTTable.DefaultView.Count == 0)
            {
                panel1.Visible = false;
                label3.Visible = !panel1.Visible;

                return;
            }

            int x_index = -1;
            int y_index = -1;

            // Finds the last row whose cell in the column is a number, or else the first whose cell
            // is a string. That row's value seeds Min and Max below. If no row has either type, the
            // index stays -1 and the map is hidden.
            for (int j = 0; j < CommonTypes.Forms.WatchListPanel.RTTable.DefaultView.Count; j++)
            {
                if (CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[j][m_SelectedX] is CellContentIndicator ||
                    (CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[j][m_SelectedX] is String && x_index == -1)) 

                    x_index = j;
            }
            for (int j = 0; j < CommonTypes.Forms.WatchListPanel.RTTable.DefaultView.Count; j++)
            {
                if (CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[j][m_SelectedY] is CellContentIndicator ||
                    (CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[j][m_SelectedY] is String && y_index == -1)) 

                    y_index = j;
            }

            // An axis whose column holds neither a number nor a string anywhere can't be binned,
            // so the map is hidden.
            if (x_index == -1 || y_index == -1)
            {
                panel1.Visible = false;
                label3.Visible = !panel1.Visible;
                return;
            }

            panel1.Visible = true;
            label3.Visible = !panel1.Visible;

            // A non-null pair marks a numeric axis and a null pair marks a discrete one. The pair
            // is seeded from a real value so that the min/max scan below starts from data rather
            // than from zero.
            CoPair x_pair = null;
            if (CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[x_index][m_SelectedX] is CellContentIndicator)
            {
                x_pair = new CoPair();
                x_pair.Min = ((CellContentIndicator)CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[x_index][m_SelectedX]).Value;
                x_pair.Max = x_pair.Min;
            }
            CoPair y_pair = null;
            if (CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[y_index][m_SelectedY] is CellContentIndicator)
            {
                y_pair = new CoPair();
                y_pair.Min = ((CellContentIndicator)CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[y_index][m_SelectedY]).Value;
                y_pair.Max = y_pair.Min;
            }

            // SortedList keys give each distinct string once, in sorted order; a value's index
            // among the keys later becomes its column or row.
            SortedList<string, bool> x_list = new SortedList<string, bool>();
            SortedList<string, bool> y_list = new SortedList<string, bool>();
            for (int i = 0; i < CommonTypes.Forms.WatchListPanel.RTTable.DefaultView.Count; i++)
            {
                DataRowView row = CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[i];
                object o1 = row[m_SelectedX];
                object o2 = row[m_SelectedY];

                if (o1 is CellContentIndicator)
                {
                    double val = ((CellContentIndicator)o1).Value;
                    if (x_pair.Min > val) x_pair.Min = val;
                    if (x_pair.Max < val) x_pair.Max = val;
                }
                else if (o1 is String)
                {
                    string s = (String)o1;

                    // Short Leader texts are replaced by the enum member names, so the scale
                    // labels and bucket keys use those names; an unknown text becomes the empty
                    // string.
                    if (m_SelectedX == "Leader")
                        s = LeaderShortToLong(s);

                    if (!x_list.ContainsKey(s)) x_list.Add(s, true);
                } 

                if (o2 is CellContentIndicator)
                {
                    double val = ((CellContentIndicator)o2).Value;
                    if (y_pair.Min > val) y_pair.Min = val;
                    if (y_pair.Max < val) y_pair.Max = val;
                }
                else if (o2 is String)
                {
                    string s = (String)o2;

                    if (m_SelectedY == "Leader")
                        s = LeaderShortToLong(s);

                    if (!y_list.ContainsKey(s)) y_list.Add(s, true);
                } 
            }
            // Widens a zero-width range so the bucket division below never divides by zero.
            // Example: all values 5 gives 4.99999999..5.00000001, and with 50 buckets every row
            // lands in (int)(0.5 * 49) = 24.
            if (x_pair != null && x_pair.Max == x_pair.Min)
            {
                x_pair.Min -= 0.00000001;
                x_pair.Max += 0.00000001;
            }
            if (y_pair != null && y_pair.Max == y_pair.Min)
            {
                y_pair.Min -= 0.00000001;
                y_pair.Max += 0.00000001;
            }

            // Resolution comes from the hidden numeric controls (default 50, minimum 2).
            int res_x = (int)numX.Value;
            int res_y = (int)numY.Value;

            // A discrete axis gets exactly one cell per distinct value, whatever the numeric
            // control says.
            if (x_pair == null) res_x = x_list.Keys.Count;
            if (y_pair == null) res_y = y_list.Keys.Count;

            if (x_pair == null)
            {
                horisontalScale1.Names = x_list.Keys;
                horisontalScale1.IsDescrete = true;
            }
            else
            {
                horisontalScale1.Min = x_pair.Min;
                horisontalScale1.Max = x_pair.Max;
                horisontalScale1.IsDescrete = false;
            }

            if (y_pair == null)
            {
                verticalScale1.Names = y_list.Keys;
                verticalScale1.IsDescrete = true;
            }
            else
            {
                verticalScale1.Min = y_pair.Min;
                verticalScale1.Max = y_pair.Max;
                verticalScale1.IsDescrete = false;
            }

            double[,] matrix = new double[res_x, res_y];
            m_Histo = new List<ISymbol>[res_x, res_y];

            for (int i = 0; i < CommonTypes.Forms.WatchListPanel.RTTable.DefaultView.Count; i++)
            {

                DataRowView row = CommonTypes.Forms.WatchListPanel.RTTable.DefaultView[i];

                int x = -1;
                int y = -1;
                if (row[m_SelectedX] is CellContentIndicator)
                {
                    double val = ((CellContentIndicator)row[m_SelectedX]).Value;
                    // Equal-width buckets with truncation. Example: Min 0, Max 100, 50 buckets:
                    // value 37 gives (int)(0.37 * 49) = 18, and value 100 gives 49, the last cell,
                    // so Max is included.
                    x = (int)((val - x_pair.Min) / (x_pair.Max - x_pair.Min) * ((int)numX.Value - 1));

                    if (x_pair.Max == x_pair.Min) x = 0;

                }
                else if (row[m_SelectedX] is String)
                {
                    string s = (String)row[m_SelectedX];

                    if (m_SelectedX == "Leader")
                        s = LeaderShortToLong(s);

                    // The key is always present because the first pass added every converted
                    // string, the empty string included.
                    x = x_list.Keys.IndexOf(s);
                } 


                if (row[m_SelectedY] is CellContentIndicator)
                {
                    double val = ((CellContentIndicator)row[m_SelectedY]).Value;
                    y = (int)((val - y_pair.Min) / (y_pair.Max - y_pair.Min) * ((int)numY.Value - 1));

                    if (y_pair.Max == y_pair.Min) y = 0;
                }
                else if (row[m_SelectedY] is String)
                {
                    string s = (String)row[m_SelectedY];

                    if (m_SelectedY == "Leader")
                        s = LeaderShortToLong(s);

                    y = y_list.Keys.IndexOf(s);
                } 

                // Rows whose cell on either axis is neither a number nor a string are left out of
                // the grid.
                if (x >= 0 && y >= 0)
                {
                    matrix[x, y]++;

                    if (m_Histo[x, y] == null) m_Histo[x, y] = new List<ISymbol>();

                    // Symbols are looked up by the row's Name column, in the same cell as their
                    // count.
                    m_Histo[x, y].Add(SymbolProvider.Instance.GetSymbol(row["Name"].ToString()));
                }
            }

            // The control gets the new counts before CorrectRegion, so the selected region is
            // corrected against the new grid size.
            marketMapControl1.Histogramm = matrix;
            marketMapControl1.CorrectRegion();

            UpdateScalesSelection();

            marketMapControl1.Invalidate();
            verticalScale1.Invalidate();
            horisontalScale1.Invalidate();
        }

        /// <summary>
        /// Maps a display name from EnumTools.GetName back to the matching Leader member name by a
        /// linear scan; returns String.Empty when no member matches.
        /// </summary>
        private string LeaderShortToLong(string sval)
        {
            Array values = Enum.GetValues(typeof(Leader));
            foreach (object val in values)
            {
                if (EnumTools.GetName(val) == sval)
                {
                    sval = val.ToString();
                    return sval;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Runs after an axis changes: it re-reads both names, rebuilds the map, and only then
        /// clears the selection, so the scale selections are computed for the new grid.
        /// </summary>
        private void AixChanged()
        {
            m_SelectedX = (cbX.SelectedItem != null) ? cbX.SelectedItem.ToString() : null;
            m_SelectedY = (cbY.SelectedItem != null) ? cbY.SelectedItem.ToString() : null;

            CalculateMap();

            marketMapControl1.ResetSelectedRegion();
            UpdateScalesSelection();
        }

        /// <summary>
        /// Besides recalculating, each user change of an axis counts a usage statistic.
        /// </summary>
        private void cbX_SelectedIndexChanged(object sender, EventArgs e)
        {
            AixChanged();
            Stats.Instance.IncCounter("MarketMap").IncCounter("ChangeXAix");
        }

        private void cbY_SelectedIndexChanged(object sender, EventArgs e)
        {
            AixChanged();
            Stats.Instance.IncCounter("MarketMap").IncCounter("ChangeYAix");
        }

        /// <summary>
        /// Wired to numY; numX is wired to timer1_Tick. Both paths end in a full recalculation at
        /// the new resolution.
        /// </summary>
        private void numX_ValueChanged(object sender, EventArgs e)
        {
            CalculateMap();
        }

        /// <summary>
        /// Also serves numX.ValueChanged. When the tooltip is showing, it is refreshed so that the
        /// listed symbols and the query follow the live data.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            CalculateMap();


            if (toolTip1.Active)
                UpdateToolTip();
        }

        /// <summary>
        /// The tooltip is active only while the pointer is in the selected region; the ViewRegion
        /// counter rises each time it switches from inactive to active.
        /// </summary>
        private void marketMapControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) UpdateToolTip();

            if (!toolTip1.Active && marketMapControl1.IsInSelection)
                Stats.Instance.IncCounter("MarketMap").IncCounter("ViewRegion");

            toolTip1.Active = marketMapControl1.IsInSelection;

            if (toolTip1.Active)
                UpdateToolTip();
        }

        /// <summary>
        /// A left click refreshes the selection data at once; a right click opens the actions menu
        /// at the pointer over the map.
        /// </summary>
        private void marketMapControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) UpdateToolTip();

            if (e.Button == MouseButtons.Right)
                contextMenuStrip1.Show((Control)sender, e.Location);
        }

        /// <summary>
        /// Converts the selected cell rectangle into scale coordinates. On a numeric axis, value =
        /// min + (max - min) * cell / upperBound. Example: Min 0, Max 98, 50 columns (upper bound
        /// 49), X 10 and Right 15 give 20 and 30. Discrete axes get the raw cell indices; before
        /// any map exists, both scales select their full range.
        /// </summary>
        private void UpdateScalesSelection()
        {
            marketMapControl1.CorrectRegion();
            Rectangle r = marketMapControl1.SelectedRegion;

            if (m_Histo == null)
            {
                horisontalScale1.Selection = new CoPair(horisontalScale1.Min, horisontalScale1.Max);
                verticalScale1.Selection = new CoPair(verticalScale1.Min, verticalScale1.Max);

            }
            else
            {

                double d1;
                double d2;
                double min;
                double max;

                if (!horisontalScale1.IsDescrete)
                {
                    min = horisontalScale1.Min;
                    max = horisontalScale1.Max;

                    d1 = min + (max - min) * marketMapControl1.SelectedRegion.X / m_Histo.GetUpperBound(0);
                    d2 = min + (max - min) * marketMapControl1.SelectedRegion.Right / m_Histo.GetUpperBound(0);
                    horisontalScale1.Selection = new CoPair(d1, d2);
                }
                else
                {
                    horisontalScale1.Selection = new CoPair(r.X, r.Right);
                }


                if (!verticalScale1.IsDescrete)
                {
                    min = verticalScale1.Min;
                    max = verticalScale1.Max;

                    // The same mapping, applied along the rows with the second dimension's upper
                    // bound.
                    d1 = min + (max - min) / m_Histo.GetUpperBound(1) * marketMapControl1.SelectedRegion.Y;
                    d2 = min + (max - min) / m_Histo.GetUpperBound(1) * marketMapControl1.SelectedRegion.Bottom;
                    verticalScale1.Selection = new CoPair(d1, d2);
                }
                else
                {
                    verticalScale1.Selection = new CoPair(r.Y, r.Bottom);
                }
            }

        }

        /// <summary>
        /// Collects the symbols of the selected cells (Right and Bottom exclusive), builds the
        /// tooltip text, and fills m_SelectedQuery with one condition per axis. It also sets both
        /// scale selections and then reapplies them through UpdateScalesSelection.
        /// </summary>
        private void UpdateToolTip()
        {
            marketMapControl1.CorrectRegion();

            if (m_Histo != null)
            {

                m_SelectedList = new List<ISymbol>();

                for (int i = marketMapControl1.SelectedRegion.X; i < marketMapControl1.SelectedRegion.Right; i++)
                    for (int j = marketMapControl1.SelectedRegion.Y; j < marketMapControl1.SelectedRegion.Bottom; j++)
                        if (m_Histo[i, j] != null)
                            m_SelectedList.AddRange(m_Histo[i, j].ToArray());
                string s = String.Empty;
                toolTip1.ToolTipTitle = String.Format("{0} Selected Symbols", m_SelectedList.Count);
                string stool = " ";
                int numForStr = 0;
                int strCount = 0;

                // Names go 20 to a line. When the 61st name starts a fourth line, it is added, a
                // "..." line follows, and the loop stops.
                foreach (ISymbol symb in m_SelectedList)
                {
                    if (numForStr == 20) numForStr = 0;

                    if (numForStr == 0)
                    {
                        stool += "\n" + symb.Name;
                        numForStr++;
                        strCount++;
                    }
                    else
                    {
                        stool += ", " + symb.Name;
                        numForStr++;
                    }
                    if (strCount == 4)
                    {
                        stool += "\n...";
                        break;
                    }
                }

                // A new query is made on each refresh; conditions is the same list the query
                // holds, so the Add calls below fill the query.
                m_SelectedQuery = new QueryWatchList();
                List<QueryCondition> conditions = new List<QueryCondition>();
                m_SelectedQuery.Conditions = conditions;

                QueryCondition qc = new QueryCondition();
                qc.Field = (WLField)cbX.SelectedItem;
                // A numeric axis gives a Between condition whose bounds are rounded by
                // ScaleNumberDouble against each other, and the range text is put in front of the
                // tooltip lines.
                if (!horisontalScale1.IsDescrete)
                {
                    double min = horisontalScale1.Min;
                    double max = horisontalScale1.Max;

                    string field = cbX.SelectedItem.ToString();
                    double d1 = min + (max - min) * marketMapControl1.SelectedRegion.X / m_Histo.GetUpperBound(0);
                    double d2 = min + (max - min) * marketMapControl1.SelectedRegion.Right / m_Histo.GetUpperBound(0);
                    s = String.Format("{0} between {1} and {2}", field, CommonTypes.Forms.ScaleNumber(d1, d2), CommonTypes.Forms.ScaleNumber(d2, d1));
                    stool = s + "\n" + stool;

                    BetweenCondition b = new BetweenCondition();
                    b.Type = BetweenCondition.ConditionType.Between;
                    b.Up = CommonTypes.Forms.ScaleNumberDouble(d2, d1);
                    b.Down = CommonTypes.Forms.ScaleNumberDouble(d1, d2);
                    qc.Condition = b;
                    horisontalScale1.Selection = new CoPair(d1, d2);
                }
                else
                {
                    // A discrete axis gives a OneOf condition listing the scale name of each
                    // selected column.
                    OneOfCondition m = new OneOfCondition();
                    m.List = new List<string>();

                    for (int i = marketMapControl1.SelectedRegion.X; i < marketMapControl1.SelectedRegion.Right; i++)
                        m.List.Add(horisontalScale1.Names[i]);
                    qc.Condition = m;

                    horisontalScale1.Selection = new CoPair(marketMapControl1.SelectedRegion.X, marketMapControl1.SelectedRegion.Right);
                }
                conditions.Add(qc);

                qc = new QueryCondition();
                qc.Field = (WLField)cbY.SelectedItem;
                if (!verticalScale1.IsDescrete)
                {
                    double min = verticalScale1.Min;
                    double max = verticalScale1.Max;

                    string field = cbY.SelectedItem.ToString();
                    double d1 = min + (max - min) / m_Histo.GetUpperBound(1) * marketMapControl1.SelectedRegion.Y;
                    double d2 = min + (max - min) / m_Histo.GetUpperBound(1) * marketMapControl1.SelectedRegion.Bottom;
                    s = String.Format("{0} between {1} and {2}", field, CommonTypes.Forms.ScaleNumber(d1, d2), CommonTypes.Forms.ScaleNumber(d2, d1));
                    stool = s + "\n" + stool;

                    BetweenCondition b = new BetweenCondition();
                    b.Type = BetweenCondition.ConditionType.Between;
                    // Rounds the bounds to the fewest decimals, from 2 to 6, at which they still
                    // differ. Example: 1.234 and 1.237 are both 1.23 at 2 decimals, so 1.234 and
                    // 1.237 are kept at 3. If they never differ, the 6-decimal values stay.
                    for (int precisExp = 2; precisExp < 7; precisExp++)
                    {
                        b.Up = Math.Round(d2, precisExp);
                        b.Down = Math.Round(d1, precisExp);
                        if (b.Up != b.Down)
                        {
                            precisExp = 7;
                            break;
                        }
                    }
                    qc.Condition = b;
                    verticalScale1.Selection = new CoPair(d1, d2);
                }
                else
                {
                    OneOfCondition m = new OneOfCondition();
                    m.List = new List<string>();

                    for (int i = marketMapControl1.SelectedRegion.Y; i < marketMapControl1.SelectedRegion.Bottom; i++)
                        m.List.Add(verticalScale1.Names[i]);
                    qc.Condition = m;

                    verticalScale1.Selection = new CoPair(marketMapControl1.SelectedRegion.Y, marketMapControl1.SelectedRegion.Bottom);
                }
                conditions.Add(qc);

                toolTip1.SetToolTip(marketMapControl1, stool);

                UpdateScalesSelection();
            }
            // The tooltip is switched off while the context menu is open, so the two don't
            // overlap.
            if (contextMenuStrip1.Visible) toolTip1.Active = false;
        }

        /// <summary>
        /// Creates a personal watch list holding the current selection's symbols and shows it. If
        /// creation returns null, nothing else happens.
        /// </summary>
        private void actPersonal_Execute(object sender, EventArgs e)
        {
            WatchList wl = WatchListContainer.Instance.NewParsonalWatchList(false);

            if (wl != null)
            {
                ((StaticWatchList)wl).Symbols = m_SelectedList;

                CommonTypes.Forms.WatchListPanel.SelectWatchlist(wl);
                CommonTypes.Forms.Main.ShowWatchListPanel();
                Stats.Instance.IncCounter("MarketMap").IncCounter("MakePersonal");
            }
        }

        /// <summary>
        /// Walks up from the selected watch list through nested query lists, copying clones of each
        /// level's conditions into m_SelectedQuery. The first non-query ancestor becomes the new
        /// query's parent. MakeQuery is counted once per query level passed, so starting from a
        /// plain list counts nothing.
        /// </summary>
        private void actQuery_Execute(object sender, EventArgs e)
        {
            WatchList wl = CommonTypes.Forms.WatchListPanel.SelectedWatchlist;

            while (wl is QueryWatchList)
            {
                QueryWatchList qw = (QueryWatchList)wl;
                wl = qw.Parent;

                foreach (QueryCondition qc in qw.Conditions)
                    m_SelectedQuery.Conditions.Add((QueryCondition)qc.Clone());
                Stats.Instance.IncCounter("MarketMap").IncCounter("MakeQuery");
            }
            m_SelectedQuery.Parent = wl;

            wl = WatchListContainer.Instance.NewQueryWatchlist(m_SelectedQuery);
            if (wl != null)
            {

                CommonTypes.Forms.WatchListPanel.SelectWatchlist(wl);
                CommonTypes.Forms.Main.ShowWatchListPanel();
            }
        }

        /// <summary>
        /// This handler and the next two keep the vertical scale 3 pixels shorter than the map
        /// after splitter moves, form resizes and map size changes.
        /// </summary>
        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            verticalScale1.Height = marketMapControl1.Height - 3;
        }

        private void frmMarketMap_ResizeEnd(object sender, EventArgs e)
        {
            verticalScale1.Height = marketMapControl1.Height - 3;
        }

        private void marketMapControl1_SizeChanged(object sender, EventArgs e)
        {
            verticalScale1.Height = marketMapControl1.Height - 3;
        }

        /// <summary>
        /// Escape hides the selection tooltip until the pointer next enters the selected region.
        /// </summary>
        private void frmMarketMap_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                toolTip1.Active = false;
        }

        /// <summary>
        /// Static, so the licence check runs once for the class and all instances share the result.
        /// </summary>
        private static bool m_Permited = Program.CheckFunction(LicenseLib.ProductOptions.MarketMap, false);

        #region IHelpProvided Members

        /// <summary>
        /// Help topic opened for this window.
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                return "modifying_the_market_map_filling.htm";
            }
        }

        #endregion





        #region IReadWritable Members

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(this);
                }
                return m_RW;
            }
        }

        /// <summary>
        /// Version 1 selects Read_v1 when the layout is restored.
        /// </summary>
        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        /// <summary>
        /// Restores the axes by item text; a name that no longer exists leaves that list's current
        /// selection. Handlers are detached so AixChanged runs once, at the end, for both axes
        /// together.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {

            cbX.SelectedIndexChanged -= new EventHandler(cbX_SelectedIndexChanged);
            cbY.SelectedIndexChanged -= new EventHandler(cbY_SelectedIndexChanged);

            string xind = rw.ReadString("xindex");
            for (int i = 0; i < cbX.Items.Count; i++)
                if (cbX.Items[i].ToString() == xind)
                {
                    cbX.SelectedIndex = i;
                    break;
                }

            string yind = rw.ReadString("yindex");
            for (int i = 0; i < cbY.Items.Count; i++)
                if (cbY.Items[i].ToString() == yind)
                {
                    cbY.SelectedIndex = i;
                    break;
                }

            cbX.SelectedIndexChanged += new EventHandler(cbX_SelectedIndexChanged);
            cbY.SelectedIndexChanged += new EventHandler(cbY_SelectedIndexChanged);

            AixChanged();
        }

        /// <summary>
        /// Saves the axis names under the keys that Read_v1 reads.
        /// </summary>
        public void Write(ReadWriter rw)
        {
            rw.Write("xindex", cbX.SelectedItem.ToString());
            rw.Write("yindex", cbY.SelectedItem.ToString());
        }

        #endregion
    }
}
