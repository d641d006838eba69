/*
 * Lists every symbol of the shared SymbolProvider in a grid dialog that either manages symbols or
 * lets a caller pick them. The constructor builds the columns, then one row per symbol tagged with
 * that symbol, then the header filter menus, and it follows the provider's add and remove events.
 * Each public entry point sets the mode and the watch list flag and calls OnModeChanged, which
 * refreshes rows and rebuilds grouping and filtering through UpdateView; it then shows the form
 * modally. Column filters fill m_NotFilteredRows, the search hides rows within that list, and
 * group headers follow their rows. Lookup turns the selection into the LookedUp results, and
 * OnClosed saves the symbols.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Xceed.Grid;

using AlveNia.WatchLists;

namespace AlveNia.Symbols.UI
{
	/// <summary>
	/// One instance can be shown many times through the IfrmDataManager entry points. Fields such
	/// as m_GroupView, the filter menus and the search criteria keep their state between shows, and
	/// each entry point resets only what it assigns.
	/// </summary>
	public class frmDataManager : Form, IfrmDataManager
	{
		/// <summary>
		/// Each title is also the key for dr.Cells[...] and m_Grid.Columns[...], and InitFilters
		/// compares it with header AccessibleName, so every title must stay unique among the nine.
		/// </summary>
		private const string NameColumnTitle = "Symbol";
		private const string CompanyColumnTitle = "Description";
		private const string ExchangeColumnTitle = "Exchange";
		private const string MarketSectorColumnTitle = "Market Sector";
		private const string IndustryColumnTitle = "Industry";
		private const string TypeColumnTitle = "Type";
		private const string DataFeedColumnTitle = "Data Source";
		private const string LeaderColumnTitle = "Leader";
		private const string CapitalizationColumnTitle = "Capitalization";

		/// <summary>
		/// Added to 9 to give the sector header height of 34 pixels.
		/// </summary>
		private const int GroupRowPlusInretval = 25;		

		/// <summary>
		/// Title of the last sector header right-clicked. actDefineStile passes it to
		/// DefineSectorStyle. It stays null until a sector header gets a right click.
		/// </summary>
		private string m_SelectedGroup;

		/// <summary>
		/// Pairs the text shown in the criteria combo box, which ToString returns, with the key
		/// that ApplySearchSubsctring passes to the SymbolProperties indexer.
		/// </summary>
		private class SearchCriteriaItem
		{
			private string _displayText;
			private string _itemKey;

			public SearchCriteriaItem(string displayText, string itemKey)
			{
				_displayText = displayText;
				_itemKey = itemKey;
			}

			public string ItemKey
			{
				get { return _itemKey; }
			}

			public override string ToString()
			{
				return _displayText;
			}
		}

		/// <summary>
		/// Normal allows editing. The lookup modes return symbols through OK, Return or a double
		/// click.
		/// </summary>
		private enum Mode
		{
			Normal,
			LookupSingle,
			/// <summary>
			/// Multi-select lookup. LookupWatchList also uses it, with m_IsWatchlistMode set to
			/// true.
			/// </summary>
			LookupMulty,
		}

		/// <summary>
		/// Drives the selection mode, the visible actions and columns, the context menus and what
		/// Return and a double click do.
		/// </summary>
		private Mode m_Mode = Mode.Normal;

		/// <summary>
		/// The shared provider instance. Its Symbols list feeds the rows, the filter menu values
		/// and the group matching in Lookup.
		/// </summary>
		private SymbolProvider m_SymbolProvider;

        /// <summary>
        /// Result list for the caller. Lookup clears and refills it, and LookedUpSymbols returns
        /// this same field.
        /// </summary>
        private List<Symbol> m_LookedUpSymbols = new List<Symbol>();
        
		/// <summary>
		/// Name of the last data row that Lookup took from the selection.
		/// </summary>
		private string m_LookedUpSymbol;
        /// <summary>
        /// Lookup sets this to an industry or sector name only when the result covers that whole
        /// group. Otherwise Lookup leaves it empty.
        /// </summary>
        private string m_LookedUpGroup;

        /// <summary>
        /// Rows that passed the column filters. The search sets visibility only within this set.
        /// </summary>
        private List<DataRow> m_NotFilteredRows = new List<DataRow>();

        /// <summary>
        /// One filter menu per filterable column. The exchange, sector and data feed menus are
        /// filled from symbol values, and the type menu from the SymbolType enum.
        /// </summary>
        private FilterContextMenuStrip  m_ExchangeFilterMenu = new FilterContextMenuStrip();
        private FilterContextMenuStrip  m_MarketSectorFilterMenu = new FilterContextMenuStrip();
        private FilterContextMenuStrip  m_TypeFilterMenu = new FilterContextMenuStrip();
        private FilterContextMenuStrip  m_DataFeedFilterMenu = new FilterContextMenuStrip();
        /// <summary>
        /// Maps each filterable header cell to its menu. It is filled in InitFilters and used for
        /// right-click and caption updates.
        /// </summary>
        private Dictionary<Cell, FilterContextMenuStrip>   m_CellFilterMenuRelation = new Dictionary<Cell, FilterContextMenuStrip>();

        /// <summary>
        /// Set to true only by LookupWatchList and to false by the other entry points. It keeps
        /// non-stock rows out, changes the title, and enables the favourite icon on group headers.
        /// </summary>
        private bool m_IsWatchlistMode = false;

        /// <summary>
        /// Preference value saved on entry and written back in OnClosed.
        /// </summary>
        private bool m_OldPref;

        /// <summary>
        /// False shows a flat grid and true a sector and industry tree. actGroupView toggles it and
        /// LookupWatchList forces it on.
        /// </summary>
        private bool m_GroupView = false;

        /// <summary>
        /// Order matters. Provider events are hooked first, then the columns, rows and filters are
        /// built, and the search handlers are attached only after the criteria combo has its
        /// selection.
        /// </summary>
        public frmDataManager()
		{
			InitializeComponent();

            // Export and the debug button start hidden. SetActionsForNormalMode shows export again
            // when the dialog opens in normal mode.
            actExport.Visible = false;
            m_DebugButton.Enabled = false;
            m_DebugButton.Visible = false;


			// No row is ever added outside m_SymbolProvider_SymbolAdded after construction, so new
			// symbols reach the grid only through this event.
			m_SymbolProvider = SymbolProvider.Instance;
			m_SymbolProvider.SymbolAdded += new SymbolEventHandler(m_SymbolProvider_SymbolAdded);
			m_SymbolProvider.SymbolRemoved += new SymbolEventHandler(m_SymbolProvider_SymbolRemoved);
			
			// Columns must exist before rows are added, because RefreshDataRow addresses cells by
			// column title.
			AddGridColumns();

			ShowExistingSymbols();
            // Filters read the column manager row cells by their AccessibleName, matched to the
            // column titles.
            InitFilters();

			SearchCriteriaItem itemName = new SearchCriteriaItem(SymbolDescr.DMSearchBySymbol, "Name");
			SearchCriteriaItem itemCompany = new SearchCriteriaItem(SymbolDescr.DMSearchByCompany, "Company");
			SearchCriteriaItem itemIndustry = new SearchCriteriaItem(SymbolDescr.DMSearchByIndustry, IndustryColumnTitle);
			searchCreteriaComboBox.Items.AddRange(new object[] { itemName, itemCompany, itemIndustry });
			// The first criterion is selected before the handler is attached, so no search runs
			// during construction. ApplySearchSubsctring needs a selected item.
			searchCreteriaComboBox.SelectedIndex = 0;
			searchCreteriaComboBox.SelectedIndexChanged += new EventHandler(searchCreteriaComboBox_SelectedIndexChanged);

			// Every row starts unfiltered. FilterSettingsChanged rebuilds this list later.
			foreach (DataRow dr in m_Grid.DataRows)
				m_NotFilteredRows.Add(dr);

			// TextChanged runs DoSearch on every change, including programmatic ones such as the
			// prefix that LookupSingle builds and characters appended by m_Grid_KeyPress.
			m_SearchTextBox.TextChanged += new EventHandler(m_SearchTextBox_TextChanged);
			m_SearchTextBox.KeyDown += new KeyEventHandler(m_SearchTextBox_KeyDown);
			// Shown handles focus on the first display, and VisibleChanged handles it on later
			// shows of the same instance.
			Shown += new EventHandler(frmDataManager_Shown);

            VisibleChanged += new EventHandler(frmDataManager_VisibleChanged);

            // Before the row menu opens, Collapse All is shown in it only while tree view is on.
            m_ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(m_ContextMenuStrip_Opening);
            // Right button presses that reach the grid control itself open the common context
            // menu.
            m_Grid.MouseDown += new MouseEventHandler(m_Grid_MouseDown);
        }

        #region IfrmDataManager Members

        /// <summary>
        /// Opens the dialog for editing, with an empty search, and returns the modal result.
        /// </summary>
        public DialogResult ShowOnly()
        {
            m_IsWatchlistMode = false;

            // Only ShowOnly forces the preference on. Every entry point saves the old value, and
            // OnClosed writes it back.
            m_OldPref = CommonTypes.Preferences.Instance.UseMarketSectorDifference;
            CommonTypes.Preferences.Instance.UseMarketSectorDifference = true;

            // Clearing the text fires TextChanged, so a search runs here, before the mode change
            // refilters the rows.
            m_SearchTextBox.Text = string.Empty;

            m_Mode = Mode.Normal;
            OnModeChanged();

            // Usage counters record whether the dialog opens in tree or flat view. The same block
            // appears in every entry point.
            if (m_GroupView)
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Tree");
            else
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Flat");

            // ShowDialog blocks until DialogResult is set or the form closes. OnClosed has run by
            // the time it returns.
            return ShowDialog();
        }

		/// <summary>
		/// Opens single-selection lookup with the search prefilled. After OK the caller reads
		/// LookedUpSymbol or LookedUpSymbols. predefinedSymbol must not be null, because
		/// ToCharArray is called on it.
		/// </summary>
		public DialogResult LookupSingle(string predefinedSymbol)
		{
            m_IsWatchlistMode = false;

            // Unlike ShowOnly, the preference is not changed. The old value is still stored, so
            // OnClosed writes back the same value.
            m_OldPref = CommonTypes.Preferences.Instance.UseMarketSectorDifference;

			m_Mode = Mode.LookupSingle;
            m_IsWatchlistMode = false;
            // OnModeChanged runs before the search text is built, so the per-character searches
            // work on rows already refiltered for this mode.
            OnModeChanged();

			m_SearchTextBox.Text = string.Empty;
			// The text is built one character at a time. Each assignment fires TextChanged and
			// runs a search, so the row selected at the end comes from the full prefix.
			foreach (char ch in predefinedSymbol.ToCharArray())
				m_SearchTextBox.Text += ch;

            if (m_GroupView)
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Tree");
            else
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Flat");

			return ShowDialog();
		}

		/// <summary>
		/// Opens multi-select lookup with an empty search. The results come back through
		/// LookedUpSymbols and LookedUpGroup.
		/// </summary>
		public DialogResult LookupMultiple()
		{
            m_IsWatchlistMode = false;

            m_OldPref = CommonTypes.Preferences.Instance.UseMarketSectorDifference;

			// The search is cleared before the mode change, and UpdateView then refilters and
			// reapplies an empty search, so every row that passes the filters is shown.
			m_SearchTextBox.Text = string.Empty;

			m_Mode = Mode.LookupMulty;
            m_IsWatchlistMode = false;
            OnModeChanged();

            if (m_GroupView)
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Tree");
            else
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Flat");

			return ShowDialog();
		}

        /// <summary>
        /// Multi-select lookup in watch list mode. The tree view lists stocks and composite custom
        /// indices, and clicking a header's favourite icon adds the watch list with that title to
        /// favourites.
        /// </summary>
        public DialogResult LookupWatchList()
        {
            m_OldPref = CommonTypes.Preferences.Instance.UseMarketSectorDifference;

            m_SearchTextBox.Text = string.Empty;

            m_Mode = Mode.LookupMulty;
            m_IsWatchlistMode = true;
            // Tree view is switched on here and stays on for later shows of the same instance.
            m_GroupView = true;
            OnModeChanged();

            if (m_GroupView)
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Tree");
            else
                UsageStatistics.Stats.Instance
                    .IncCounter("DataManager")
                    .IncCounter("Flat");

            return ShowDialog();
 
        }

		public string LookedUpSymbol
		{
			get { return m_LookedUpSymbol; }
		}

        public string LookedUpGroup
        {
            get { return m_LookedUpGroup; }
        }

        /// <summary>
        /// Returns the field itself, so the caller's reference is cleared and refilled by the next
        /// Lookup on this instance.
        /// </summary>
        public IList<Symbol> LookedUpSymbols
        {
            get { return m_LookedUpSymbols; }
        }

        #endregion

		#region grid's initializing and mamaging methods
		/// <summary>
		/// Creates the nine columns in display order with fixed widths and an ascending sort on the
		/// symbol column. It then hooks mouse handlers on the template and header cells and key
		/// handlers on the grid.
		/// </summary>
		private void AddGridColumns()
		{
			m_Grid.SuspendLayout();

			Column colSymbol = new Xceed.Grid.Column(NameColumnTitle, typeof(string));
			m_Grid.Columns.Add(colSymbol);
			colSymbol.Width = 71;
			// The sort uses the displayed AlternativeName, so the grid order does not depend on
			// the order in which rows are added.
			colSymbol.SortDirection = SortDirection.Ascending;

			Column colDescr = new Xceed.Grid.Column(CompanyColumnTitle, typeof(string));
			m_Grid.Columns.Add(colDescr);
			colDescr.Width = 229;

			Column colExch = new Xceed.Grid.Column(ExchangeColumnTitle, typeof(string));
			m_Grid.Columns.Add(colExch);
			colExch.Width = 92;

			Column colSector = new Xceed.Grid.Column(MarketSectorColumnTitle, typeof(string));
			m_Grid.Columns.Add(colSector);
			colSector.Width = 105;

			Column colIndustry = new Xceed.Grid.Column(IndustryColumnTitle, typeof(string));
			m_Grid.Columns.Add(colIndustry);
			colIndustry.Width = 169;

			Column colType = new Xceed.Grid.Column(TypeColumnTitle, typeof(string));
			m_Grid.Columns.Add(colType);
			colType.Width = 67;

            Column colDataFeed = new Xceed.Grid.Column(DataFeedColumnTitle, typeof(string));
			m_Grid.Columns.Add(colDataFeed);
			colDataFeed.Width = 125;

            Column colLeader = new Xceed.Grid.Column(LeaderColumnTitle, typeof(string));
            m_Grid.Columns.Add(colLeader);
            colLeader.Width = 60;

            // Capitalization is the only column typed as double, so it sorts numerically while the
            // others sort as text.
            Column colCaption = new Xceed.Grid.Column(CapitalizationColumnTitle, typeof(double));
            m_Grid.Columns.Add(colCaption);
            colCaption.Width = 60;

			m_Grid.AllowCellNavigation = false;
		
			m_Grid.ResumeLayout();

            // cell_MouseDown is attached only here, to the cells of the data row template, and
            // nowhere else in this form.
            foreach (Cell cell in m_Grid.DataRowTemplate.Cells)
			    cell.MouseDown += new MouseEventHandler(cell_MouseDown);

            foreach (Cell cell in m_ColumnManagerRow.Cells)
                cell.MouseUp += new MouseEventHandler(ColumnManagerRow_MouseUp);

            // KeyDown runs before KeyPress, so m_Grid_KeyDown decides which keys are suppressed
            // and which reach m_Grid_KeyPress and the search box.
            m_Grid.KeyDown += new KeyEventHandler(m_Grid_KeyDown);
            m_Grid.KeyPress += new KeyPressEventHandler(m_Grid_KeyPress);
		}

		/// <summary>
		/// Clears the grid and adds one row per provider symbol. Only the constructor calls it,
		/// while watch list mode is still off, so every symbol gets a row.
		/// </summary>
		private void ShowExistingSymbols()
		{
			this.SuspendLayout();
			m_Grid.SuspendLayout();

			m_Grid.DataRows.Clear();

			// Keyed by Name, so rows are added in name order. Two symbols with the same Name make
			// Add throw.
			SortedList<string, ISymbol> symbols = new SortedList<string, ISymbol>();
            
			foreach (Symbol sb in m_SymbolProvider.Symbols)
			{
				ISymbol symbol = sb;
				symbols.Add(symbol.Name, symbol);
			}
            
			foreach (ISymbol s in symbols.Values)
			{
				ISymbol symbol = s;
				AddDataRow(symbol);
			}
            
			m_Grid.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// Creates a row, tags it with its symbol and fills its cells. Later handlers cast the tag
		/// back to ISymbol or Symbol, and IsVisibleWithFilter throws for a row without one. It
		/// returns null when the symbol is skipped.
		/// </summary>
		private DataRow AddDataRow(ISymbol symbol)
		{
            // Watch list mode keeps non-stock symbols out, but only for rows added while it is on.
            // Rows built in the constructor are added with it off.
            if (m_IsWatchlistMode == true && symbol.Properties.Type != SymbolType.Stock)
                return null;

            m_Grid.SuspendLayout();

			// AddNew leaves the row in edit mode. EndEdit commits it before the tag and the values
			// are set.
			DataRow dr = m_Grid.DataRows.AddNew();
			dr.EndEdit();
			dr.Tag = symbol;

			RefreshDataRow(dr);

            // The paint handler is attached once per row when the row is created. RefreshDataRow
            // never touches it, so refreshes keep it.
            dr.Cells[NameColumnTitle].Paint += new GridPaintEventHandler(CellName_Paint);

            m_Grid.ResumeLayout();

            return dr;
        }

		/// <summary>
		/// Rewrites every cell of a row from the symbol in its tag. Callers run it after edits,
		/// leader changes, mode changes and sector style edits, so the font and the sector colour
		/// follow the current preferences and signs.
		/// </summary>
		private void RefreshDataRow(DataRow dr)
		{
			ISymbol symbol = (ISymbol) dr.Tag;
			SymbolProperties param = symbol.Properties;

            // The name column shows AlternativeName. Search and selection use Name and the
            // properties indexer.
            dr.Cells[NameColumnTitle].Value = symbol.AlternativeName;
            dr.Cells[CompanyColumnTitle].Value = param.Description;
			dr.Cells[ExchangeColumnTitle].Value = param.ExchangeName;
			dr.Cells[MarketSectorColumnTitle].Value = param.MarketSector;
			dr.Cells[IndustryColumnTitle].Value = param.Industry;
			// The type is shown by its EnumTools name, the same text the type filter menu lists
			// and IsVisibleWithFilter compares.
			dr.Cells[TypeColumnTitle].Value = EnumTools.GetName(param.Type);
			// This cell shows DataFeed.ToString(), while the filter menus and IsVisibleWithFilter
			// use DataFeed.Name.
			dr.Cells[DataFeedColumnTitle].Value = symbol.DataFeed.ToString();
            // The leader flag is shown as the text of a CellContentLeader built from it.
            dr.Cells[LeaderColumnTitle].Value = new WatchLists.CellContentLeader(symbol.Properties.Leader).ToString();
            dr.Cells[CapitalizationColumnTitle].Value = symbol.StatInfo.Capitalization;

            // Because the font is set here, a change to the leader identification preference shows
            // only after the row is refreshed again.
            if (AlveNia.CommonTypes.Preferences.Instance.UseLeaderIdentification)
            {
                dr.Cells[NameColumnTitle].Font = AlveNia.CommonTypes.Forms.GetSymbolFont(symbol, m_Grid.Font);
            }
            else dr.Cells[NameColumnTitle].Font = m_Grid.Font;

            // The sector text takes its colour from a sign with the same name, or falls back to
            // the grid colour.
            ClassSign signClass = ClassSignContainer.Instance.FindSighnByName(symbol.Properties.MarketSector);
            if (signClass != null)
                dr.Cells[MarketSectorColumnTitle].ForeColor = signClass.Color;
            else dr.Cells[MarketSectorColumnTitle].ForeColor = m_Grid.ForeColor;
		}

        /// <summary>
        /// Adds a new symbol's exchange, sector and data feed to their menus. It calls AddItem
        /// directly, without the duplicate check and ampersand doubling that InitFilters uses. Type
        /// needs nothing, because the type menu already lists every enum value.
        /// </summary>
        private void RefreshFilterItems(ISymbol symbol)
        {
            SymbolProperties param = symbol.Properties;

            m_ExchangeFilterMenu.AddItem(param.ExchangeName);
            m_MarketSectorFilterMenu.AddItem(param.MarketSector);            
            m_DataFeedFilterMenu.AddItem(symbol.DataFeed.Name);
        }

        /// <summary>
        /// Each menu lists distinct values in the order first seen. The type menu lists every
        /// SymbolType value, whether or not any symbol uses it.
        /// </summary>
        private void InitFilters()
        {
            List<string>    exchanges       = new List<string>();
            List<string>    marketSectors   = new List<string>();
            List<string>    datafeeds       = new List<string>();

            SymbolProperties param;

            foreach (ISymbol symbol in m_SymbolProvider.Symbols)
            {
                param = symbol.Properties;

                AddIfNew(exchanges, param.ExchangeName);
                AddIfNew(marketSectors, param.MarketSector);
                AddIfNew(datafeeds, symbol.DataFeed.Name);
            }

            FillValuesIntoContextMenu(exchanges, m_ExchangeFilterMenu);
            FillValuesIntoContextMenu(marketSectors, m_MarketSectorFilterMenu);
            FillValuesIntoContextMenu(datafeeds, m_DataFeedFilterMenu);

            foreach (SymbolType stype in Enum.GetValues(typeof(SymbolType)))
                m_TypeFilterMenu.AddItem(EnumTools.GetName(stype));

            // Header cells are matched by AccessibleName. A header that matches none of the four
            // titles gets no menu, and a right click on it does nothing.
            foreach (Cell cell in m_ColumnManagerRow.Cells)
            {
                FilterContextMenuStrip  menu = null;

                switch (cell.AccessibleName)
                {
                    case ExchangeColumnTitle: menu = m_ExchangeFilterMenu; break;
                    case MarketSectorColumnTitle: menu = m_MarketSectorFilterMenu; break;
                    case DataFeedColumnTitle: menu = m_DataFeedFilterMenu; break;
                    case TypeColumnTitle: menu = m_TypeFilterMenu; break;
                    default: break;
                }

                if (menu != null)
                {
                    // Add throws on a repeated cell, so InitFilters must run only once per form.
                    m_CellFilterMenuRelation.Add(cell, menu);
                    menu.LinkedCell = cell;
                }
            }

            // Every menu reports through the same FilterSettingsChanged handler, which uses the
            // sender to find the header cell to update.
            foreach (FilterContextMenuStrip menu in m_CellFilterMenuRelation.Values)
                menu.FilterSettingsChanged += new EventHandler(FilterSettingsChanged);
        }

        /// <summary>
        /// A linear Contains check keeps each value once, in the order first seen.
        /// </summary>
        private void AddIfNew(List<string> list, string value)
        {
            if (list.Contains(value) == false)
                list.Add(value);
        }

        /// <summary>
        /// Each value has &amp; doubled to &amp;&amp; before it becomes a menu item, because a
        /// single &amp; in WinForms menu text marks a mnemonic and is not shown.
        /// </summary>
        private void FillValuesIntoContextMenu(List<string> values, FilterContextMenuStrip filterMenu)
        {
            foreach (string value in values)
                filterMenu.AddItem(value.Replace("&", "&&"));
        }

        /// <summary>
        /// A right button release on a filterable header opens its menu at the cursor. Other
        /// buttons, and headers without a menu, do nothing.
        /// </summary>
        void ColumnManagerRow_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Cell cell = sender as Cell;
                FilterContextMenuStrip  filterMenu;

                if (cell != null && m_CellFilterMenuRelation.TryGetValue(cell, out filterMenu))
                    filterMenu.Show(m_Grid, m_Grid.PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// Rebuilds m_NotFilteredRows from the column filters, then reapplies the search on top.
        /// The order matters because the search reads that list. A null sender, as from UpdateView,
        /// stops after refiltering, so header captions and the usage counter are left alone.
        /// </summary>
        void FilterSettingsChanged(object sender, EventArgs e)
        {
            m_NotFilteredRows.Clear();

            // Every row is tested, including rows the search had hidden, because visibility is
            // rebuilt from scratch before the search is laid on top again.
            foreach (DataRow dr in m_Grid.DataRows)
            {
                dr.Visible = IsVisibleWithFilter(dr);
                if (dr.Visible)
                    m_NotFilteredRows.Add(dr);
            }

            RefreshGroupsVisibility();

            ApplySearchSubsctring();

            FilterContextMenuStrip  menu = sender as FilterContextMenuStrip;
            if (menu == null) return;

            Cell    cell = null;
            // The map is keyed by cell, so the cell for this menu is found by scanning the keys
            // for the entry whose value is the sender.
            foreach (Cell aCell in m_CellFilterMenuRelation.Keys)
                if (m_CellFilterMenuRelation[aCell] == menu)
                {
                    cell = aCell;
                    break;
                }

            if (cell != null)
                cell.Value = menu.ColumnHeaderText;

            UsageStatistics.Stats.Instance
                .IncCounter("DataManager")
                .IncCounter("Filter");
        }

        /// <summary>
        /// Returns whether a row passes every active column filter. A menu with ShowAll set applies
        /// no filter. Otherwise the row's value must be in ShowOnlyItems, and the first failing
        /// test returns false. Example: with the exchange menu limited to one exchange, a row from
        /// another exchange returns false before the data feed test runs.
        /// </summary>
        private bool IsVisibleWithFilter(DataRow dr)
        {
            ISymbol symbol = dr.Tag as ISymbol;
            if (symbol == null) throw new InvalidOperationException("DataRow without symbol's reference in tag");

            SymbolProperties param = symbol.Properties;

            // In tree view only stocks and composite custom indices are listed. The sector and
            // type filters are skipped there because those columns are hidden and sector is a
            // grouping level.
            if (m_GroupView)
                if (param.Type != SymbolType.Stock)
                    if (param.Type != SymbolType.Custom_Index
                        || param.Description != SymbolDescr.CompositeIndex)
                        return false;                

            // The exchange and data feed filters apply in both views. Only the sector and type
            // filters depend on m_GroupView.
            if (!m_ExchangeFilterMenu.ShowAll)
                if (!m_ExchangeFilterMenu.ShowOnlyItems.Contains(param.ExchangeName))
                    return false;

            if (!m_GroupView)
            {
                if (!m_MarketSectorFilterMenu.ShowAll)
                    if (!m_MarketSectorFilterMenu.ShowOnlyItems.Contains(param.MarketSector))
                        return false;

                if (!m_TypeFilterMenu.ShowAll)
                    if (!m_TypeFilterMenu.ShowOnlyItems.Contains(EnumTools.GetName(param.Type)))
                        return false;
            }
                        
            if (!m_DataFeedFilterMenu.ShowAll)
                if (!m_DataFeedFilterMenu.ShowOnlyItems.Contains(symbol.DataFeed.Name))
                    return false;

            return true;
        }

        /// <summary>
        /// Search runs only over rows that passed the column filters, so rows a filter hid stay
        /// hidden. The criteria key ("Name", "Company" or "Industry") indexes SymbolProperties, and
        /// the result is cast to string. The match is a case-insensitive substring match. Empty
        /// text shows every row that passed the filters.
        /// </summary>
        private void ApplySearchSubsctring()
        {
            SearchCriteriaItem item = searchCreteriaComboBox.SelectedItem as SearchCriteriaItem;
            string criteria = item.ItemKey;
            string substring = m_SearchTextBox.Text.ToUpper();

            if (substring == string.Empty)
            {
                foreach (DataRow dr in m_NotFilteredRows)
                    dr.Visible = true;

                RefreshGroupsVisibility();
            }
            else
            {
                foreach (DataRow dr in m_NotFilteredRows)
                {
                    Symbol symbol = dr.Tag as Symbol;
                    SymbolProperties param = symbol.Properties;

                    // The indexer result is cast to string, and ToUpper is called on it, so a null
                    // property value throws here. Example: the text "soft" under Industry becomes
                    // "SOFT" and keeps a row whose industry is "Software".
                    dr.Visible = ((string)param[criteria]).ToUpper().Contains(substring);
                }

                RefreshGroupsVisibility();
            }
        }

        /// <summary>
        /// All groups are shown first, then hidden again when none of their rows are visible. Only
        /// two levels are handled: sector groups and their industry subgroups.
        /// </summary>
        private void RefreshGroupsVisibility()
        {
            foreach (GroupBase group in m_Grid.Groups)
            {
                group.Visible = true;
                foreach (GroupBase subGroup in group.Groups)
                    subGroup.Visible = true;
            }

            foreach (GroupBase group in m_Grid.Groups)
            {
                bool exists = false;
                foreach (GroupBase subGroup in group.Groups)
                {                    
                    bool subExists = false;
                    // The first visible row in a subgroup marks both the subgroup and its sector
                    // as shown and ends the scan of that subgroup.
                    foreach (DataRow dr in subGroup.GetSortedDataRows(true))
                    {
                        if (dr.Visible)
                        {
                            exists  = true;
                            subExists = true;
                            break;
                        }
                    }
                    subGroup.Visible = subExists;
                }
                group.Visible = exists;
            }
        }

        /// <summary>
        /// Runs on every change of the search text or the criteria. It counts the change and the
        /// criteria used, reapplies the search, then selects the best name match among the rows
        /// left visible.
        /// </summary>
        private void DoSearch()
        {
            
            UsageStatistics.Stats.Instance
                .IncCounter("DataManager")
                .IncCounter("SearchChangeLetter");

            SearchCriteriaItem item = searchCreteriaComboBox.SelectedItem as SearchCriteriaItem;

            if (item != null)
                if (item.ItemKey == "Name")
                    UsageStatistics.Stats.Instance
                        .IncCounter("DataManager")
                        .IncCounter("SearchBySymbol");
                else if (item.ItemKey == "Company")
                    UsageStatistics.Stats.Instance
                        .IncCounter("DataManager")
                        .IncCounter("SearchByDescription");
                else if (item.ItemKey == IndustryColumnTitle)
                    UsageStatistics.Stats.Instance
                        .IncCounter("DataManager")
                        .IncCounter("SearchByIndustry");

            ApplySearchSubsctring();
            // Selection always compares the raw text with symbol names, whatever the criteria. A
            // company search can still select a row whose name starts with the typed text.
            SelectSymbolByName(m_SearchTextBox.Text);
        }

        private void actAdd_Execute(object sender, EventArgs e)
        {
            // The counter is bumped after AddItem returns, whether or not a symbol was actually
            // added.
            AddItem();

            UsageStatistics.Stats.Instance
                .IncCounter("DataManager")
                .IncCounter("AddSymbol");
        }

		private void actEdit_Execute(object sender, EventArgs e)
		{
			EditItems();

            UsageStatistics.Stats.Instance
                .IncCounter("DataManager")
                .IncCounter("EditSymbol");
        }

		private void actRemove_Execute(object sender, EventArgs e)
		{
			RemoveItems();

            UsageStatistics.Stats.Instance
                .IncCounter("DataManager")
                .IncCounter("RemoveSymbol");
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog with Cancel. The LookedUp values keep
        /// whatever the last Lookup left in them.
        /// </summary>
        private void actCancel_Execute(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

		/// <summary>
		/// Lookup sets OK when something is selected and Abort when nothing is. Either value closes
		/// the modal dialog.
		/// </summary>
		private void actOK_Execute(object sender, EventArgs e)
		{
			Lookup();
		}

        /// <summary>
        /// In single lookup, OK is disabled while a group header is selected, because a group
        /// yields many symbols. Multi lookup always allows it.
        /// </summary>
        private void actOK_Update(object sender, EventArgs e)
        {
            if (m_Mode != Mode.LookupMulty)
            {
                bool isGroupSelected = false;
                // A single group header anywhere in the selection is enough to disable OK.
                foreach (Row row in m_Grid.SelectedRows)
                    if (row is GroupManagerRow)
                        isGroupSelected = true;

                if (isGroupSelected)
                    actOK.Enabled = false;
                else
                    actOK.Enabled = true;
            }
            else actOK.Enabled = true;
        }

        private void actExport_Execute(object sender, EventArgs e)
        {
            // Only the first selected row is exported.
            ISymbol symbol = m_Grid.SelectedRows[0].Tag as ISymbol;
            if (symbol != null)
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = SymbolDescr.CSVFileFilter;
                // The symbol's Name is offered as the file name, and the CSV filter from
                // SymbolDescr limits the dialog.
                sd.FileName = symbol.Name;
                if (sd.ShowDialog(this) == DialogResult.OK)
                {
                    // WriteBarSeries reports failure by returning false, and the user then gets an
                    // error message. Cancelling the save dialog does nothing.
                    if (!CommonTypes.CSVManager.WriteBarSeries(symbol, sd.FileName))
                        CommonTypes.Messenger.Error(SymbolDescr.FailedToExportPriceData);
                }
            }
            else
            {
                CommonTypes.Messenger.Error(SymbolDescr.NoSymbolSelected);
            }
        }

        /// <summary>
        /// Clears every column filter and the search text, then restores each header caption and
        /// counts the reset.
        /// </summary>
        private void actResetFilters_Execute(object sender, EventArgs e)
        {
            // Events are suspended so that setting ShowAll on each menu does not refilter once per
            // menu. Clearing the search text still runs a search through TextChanged.
            FilterContextMenuStrip.SuspendEvents();
            foreach (FilterContextMenuStrip menu in m_CellFilterMenuRelation.Values)
                menu.ShowAll = true;
            m_SearchTextBox.Text = string.Empty;
            FilterContextMenuStrip.ResumeEvents();

            // Header captions are reset directly here, not through FilterSettingsChanged.
            foreach (Cell cell in m_CellFilterMenuRelation.Keys)
                cell.Value = m_CellFilterMenuRelation[cell].ColumnHeaderText;

            UsageStatistics.Stats.Instance
                .IncCounter("DataManager")
                .IncCounter("ResetFilter");
        }

        /// <summary>
        /// Selects every data row, including rows hidden by filters or search, because DataRows
        /// holds all rows whatever their Visible flag. Group header rows are not added.
        /// </summary>
        private void actSelectAll_Execute(object sender, EventArgs e)
        {
            m_Grid.SelectedRows.Clear();

            foreach (DataRow dr in m_Grid.DataRows)
                m_Grid.SelectedRows.Add(dr);
        }

        /// <summary>
        /// Marks the symbol of each selected data row as an industry leader. The refresh then
        /// updates the leader cell and the font.
        /// </summary>
        private void acIndustryLeader_Execute(object sender, EventArgs e)
        {
            foreach (Row r in m_Grid.SelectedRows)
                if ((r as DataRow) != null)
                {
                    // The modified event is fired for each symbol so other views pick up the new
                    // leader flag. Group rows in the selection are skipped.
                    Symbol s = (Symbol)((DataRow)r).Tag;
                    s.Properties.Leader = Leader.Industry;
                    m_SymbolProvider.FireSymbolModifiedEvent(s);
                    RefreshDataRow((DataRow)r);
                }           
        }

        /// <summary>
        /// Same steps as acIndustryLeader_Execute, but with Leader.MarketSector.
        /// </summary>
        private void actSectorLeader_Execute(object sender, EventArgs e)
        {
            foreach (Row r in m_Grid.SelectedRows)
                if ((r as DataRow) != null)
                {
                    Symbol s = (Symbol)((DataRow)r).Tag;
                    s.Properties.Leader = Leader.MarketSector;
                    m_SymbolProvider.FireSymbolModifiedEvent(s);
                    RefreshDataRow((DataRow)r);
                }           
        }

        /// <summary>
        /// Same steps as the other leader actions, with Leader.None, which clears the mark.
        /// </summary>
        private void acNoLeader_Execute(object sender, EventArgs e)
        {
            foreach (Row r in m_Grid.SelectedRows)
                if ((r as DataRow) != null)
                {
                    Symbol s = (Symbol)((DataRow)r).Tag;
                    s.Properties.Leader = Leader.None;
                    m_SymbolProvider.FireSymbolModifiedEvent(s);
                    RefreshDataRow((DataRow)r);
                }                       
        }

        private void actCollapse_Execute(object sender, EventArgs e)
        {
            // Subgroups are collapsed before their parent group.
            foreach (GroupBase group in m_Grid.Groups)
            {
                foreach (GroupBase subGroup in group.Groups)
                    subGroup.Collapse();
                
                group.Collapse();
            }
        }

        /// <summary>
        /// Expands the subgroups first and then their sector. The loop does nothing when
        /// m_Grid.Groups is empty.
        /// </summary>
        private void actExpandAll_Execute(object sender, EventArgs e)
        {
            foreach (GroupBase group in m_Grid.Groups)
            {
                foreach (GroupBase subGroup in group.Groups)
                    subGroup.Expand();

                group.Expand();
            }
        }


        /// <summary>
        /// Attached as the Update handler of both the collapse and the expand actions. It sets only
        /// actCollapse.Enabled, from the view flag.
        /// </summary>
        private void actCollapse_Update(object sender, EventArgs e)
        {
            actCollapse.Enabled = m_GroupView;
        }


        /// <summary>
        /// Styles the sector of the last right-clicked sector header. groupRow_MouseDown stores
        /// that title before m_ContextGroup opens.
        /// </summary>
        private void actDefineStile_Execute(object sender, EventArgs e)
        {
            DefineSectorStyle(m_SelectedGroup);
        }

        /// <summary>
        /// Toggles between flat and tree view. UpdateView then rebuilds the grouping, the columns,
        /// the toggle labels and the filtering to match.
        /// </summary>
        private void actGroupView_Execute(object sender, EventArgs e)
        {
            m_GroupView = !m_GroupView;

            UpdateView();
        }

        /// <summary>
        /// F1 opens one help page in normal mode and another in both lookup modes.
        /// </summary>
        private void frm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (m_Mode == Mode.Normal)
                CommonTypes.Forms.Main.ShowHelp("understanding_the_data_manager.htm");
            else
                CommonTypes.Forms.Main.ShowHelp("studing_market_structure.htm");
        }

		/// <summary>
		/// Only the first row holding the symbol is removed. The grid's InvalidOperationException
		/// is ignored.
		/// </summary>
		private void m_SymbolProvider_SymbolRemoved(SymbolEventArgs e)
		{
			foreach (DataRow dr in m_Grid.DataRows)
			{
				// Rows are matched by reference against the symbol in each tag.
				if (e.Symbol == (Symbol)dr.Tag)
				{
                    try
                    {
                        m_Grid.DataRows.Remove(dr);
                    }
                    catch (InvalidOperationException)
                    { }
					// The break ends the loop right after Remove, so the collection is not
					// enumerated again after it has changed.
					break;
				}
			}
		}

        private void m_SymbolProvider_SymbolAdded(SymbolEventArgs e)
		{
			DataRow dr = AddDataRow(e.Symbol);

            // A row that is skipped (null) or hidden by filters is not selected or scrolled to.
            // Its exchange, sector and data feed values are then not added to the filter menus
            // either.
            if (dr == null || !dr.Visible) return;

            // The row joins the search set directly, without a full refilter, so later searches
            // include it.
            m_NotFilteredRows.Add(dr);
            // The grid scrolls so the new row is the first one shown, and the row becomes the only
            // selection.
            m_Grid.FirstVisibleRow = dr;

            m_Grid.SelectedRows.Clear();
            m_Grid.SelectedRows.Add(dr);

            RefreshFilterItems(e.Symbol);            
		}

        /// <summary>
        /// Keys listed here, and any key with Control or Alt held, are marked handled and have
        /// KeyPress suppressed. Without this, Ctrl+A and similar keys would reach m_Grid_KeyPress
        /// and be typed into the search box. Ctrl+Q, W and D are the leader action shortcuts.
        /// </summary>
        private void m_Grid_KeyDown(object sender, KeyEventArgs e)
        {
            bool handled = true;

            switch (e.KeyData)
            {
                case Keys.Delete:
                {
                    // Delete and Insert run their actions in every mode. Nothing in this switch
                    // checks m_Mode for them.
                    RemoveItems();
                    break;
                }
                case Keys.Insert:
                {
                    AddItem();
                    break;
                }
                case Keys.Escape:
                {
                    // Escape closes the form. For a modal dialog, WinForms then returns Cancel
                    // from ShowDialog.
                    Close();
                    break;
                }                
                case Keys.Return:
                {
                    // From the grid, Return does nothing in multi-select lookup. The search box
                    // and double click do run Lookup in that mode.
                    switch (m_Mode)
                    {
                        case Mode.Normal: { EditItems(); break; }
                        case Mode.LookupSingle: { Lookup(); break; }
                    }
                    break;
                }
                case Keys.Back:                
                {
                    // Backspace goes to the search box handler, which has no case for it, so
                    // nothing happens there. KeyPress is then suppressed.
                    m_SearchTextBox_KeyDown(sender, e);
                    break;
                }
                case Keys.Control | Keys.Q:
                case Keys.Control | Keys.W:
                case Keys.Control | Keys.D:
                    {
                        // These cases only mark the key as handled. The leader actions carry the
                        // same keys as their ShortcutKeys in the action list.
                        break;
                    }
                default:
                    {
                        handled = false;
                        break;
                    }
            }

            // Modifiers must equal Control or Alt exactly. Example: Ctrl+Shift+A has Modifiers
            // Control|Shift, which matches neither case, so it keeps whatever the first switch
            // decided.
            switch (e.Modifiers)
            {
                case Keys.Control:
                case Keys.Alt:
                    {
                        handled = true;
                        break;
                    }
            }

            e.Handled = handled;
            e.SuppressKeyPress = handled;
        }

        /// <summary>
        /// Any other character typed in the grid is appended to the search text, which starts a
        /// search. Backspace (char 8) is swallowed.
        /// </summary>
        private void m_Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8)
            {
                e.Handled = true;
                return;
            }            
            
            // Appending fires TextChanged, so each typed character runs DoSearch and moves the
            // selection. Example: typing M and then S searches for "M" and then for "MS".
            m_SearchTextBox.Text += e.KeyChar.ToString();
        }

        /// <summary>
        /// Custom paint for sector headers. It fills the background, draws the sector sign's icon
        /// and a bold coloured title, and in watch list mode draws the favourite icon at the right
        /// edge.
        /// </summary>
        private void groupRow_Paint(object sender, GridPaintEventArgs e)
        {
            GroupManagerRow groupRow = sender as GroupManagerRow;
            if (groupRow == null) return;

            Color color = groupRow.ForeColor;
            
            // The fill starts 15 pixels in and leaves the left edge unpainted. The selection
            // colour is used only in lookup modes, where group rows can be picked.
            if (groupRow.IsSelected && m_Mode != Mode.Normal)
                e.Graphics.FillRectangle(new SolidBrush(m_Grid.SelectionBackColor), 15, 0, e.DisplayRectangle.Width - 15, e.DisplayRectangle.Height);
            else
                e.Graphics.FillRectangle(new SolidBrush(m_Grid.BackColor), 15, 0, e.DisplayRectangle.Width - 15, e.DisplayRectangle.Height);

            ClassSign signClass = ClassSignContainer.Instance.FindSighnByName(groupRow.ParentGroup.Title);
            if (signClass != null) {
                color = signClass.Color;
                // The sector icon is drawn at 32x32 from x=20, with the title at x=54. The header
                // height of GroupRowPlusInretval + 9 = 34 fits the icon.
                if (signClass.Bitmap != null)
                    e.Graphics.DrawImage(signClass.Bitmap, new Rectangle(20, 0, 32, 32));
            }

            // The title colour falls back to the row's ForeColor when no sign matches the sector.
            Brush brush = new SolidBrush(color);
            Font font = new Font(groupRow.Font, FontStyle.Bold);

            // The title is drawn at (54, 10), to the right of the icon area and lower in the
            // taller sector header.
            e.Graphics.DrawString(groupRow.Title, font, brush, 54, 10);

            // The favourite icon is centred vertically. Example: at height 34 it is drawn at y =
            // 34/2 - 8 = 9.
            if (m_IsWatchlistMode)
                e.Graphics.DrawImage(Icons.favorite_add_16, e.DisplayRectangle.Width - 16,
                                    e.DisplayRectangle.Height / 2 - 8);
        }

        /// <summary>
        /// Paints industry headers the same way but without an icon. The title uses the row font at
        /// (54, 2) to fit the fixed 18-pixel height.
        /// </summary>
        private void groupRow1_Paint(object sender, GridPaintEventArgs e)
        {
            GroupManagerRow groupRow = sender as GroupManagerRow;
            if (groupRow == null) return;

            Color color = groupRow.ForeColor;

            if (groupRow.IsSelected && m_Mode != Mode.Normal)
                e.Graphics.FillRectangle(new SolidBrush(m_Grid.SelectionBackColor), 15, 0, e.DisplayRectangle.Width - 15, e.DisplayRectangle.Height);
            else
                e.Graphics.FillRectangle(new SolidBrush(m_Grid.BackColor), 15, 0, e.DisplayRectangle.Width - 15, e.DisplayRectangle.Height);

            Brush brush = new SolidBrush(color);

            e.Graphics.DrawString(groupRow.Title, groupRow.Font, brush, 54, 2);            

            // At the 18-pixel height the favourite icon is drawn at y = 18/2 - 8 = 1.
            if (m_IsWatchlistMode)
                e.Graphics.DrawImage(Icons.favorite_add_16, e.DisplayRectangle.Width - 16,
                                    e.DisplayRectangle.Height / 2 - 8);
        }

        /// <summary>
        /// Draws the name cell's highlight through Draw25HighLight, using the cell colour and the
        /// row's symbol. The casts assume the sender is a data cell whose row is tagged with a
        /// symbol.
        /// </summary>
        private void CellName_Paint(object sender, GridPaintEventArgs e)
        {
            DataCell cell = (DataCell)sender;
            ISymbol symbol = (ISymbol)cell.ParentRow.Tag;

            CommonTypes.Forms.Draw25HighLight(e.Graphics, e.DisplayRectangle, cell.ForeColor, symbol);
        }

        /// <summary>
        /// A right click stores the sector title for Define Sector Features and opens the group
        /// menu in normal mode. A left click acts only on the favourite icon in watch list mode.
        /// </summary>
        private void groupRow_MouseDown(object sender, MouseEventArgs e)
        {
            GroupManagerRow groupRow = sender as GroupManagerRow;
            if (groupRow == null) return;

            if (e.Button == MouseButtons.Right)
            {
                m_SelectedGroup = groupRow.ParentGroup.Title;
                if (m_Mode == Mode.Normal)
                    m_ContextGroup.Show(m_Grid, m_Grid.PointToClient(Cursor.Position));
            }

            if (e.Button == MouseButtons.Left)
            {
                if (m_IsWatchlistMode)
                {
                    // The last 16 pixels of the header hold the favourite icon drawn in paint. A
                    // click there adds the watch list named by the group title to the Favorite
                    // group and saves at once.
                    if (e.X < groupRow.DisplayRectangle.Width && e.X > groupRow.DisplayRectangle.Width - 16)
                    {
                        // The watch list is found by the group's title. Example: on a header 400
                        // pixels wide, X values from 385 to 399 pass the test above.
                        WatchList wl = WatchListContainer.Instance.GetByName(groupRow.ParentGroup.Title);
                        WatchListContainer.Instance.AddToGroup(WatchListGrop.Favorite, wl);
                        WatchListContainer.Instance.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Handles clicks on industry headers. The favourite icon works as it does on sector
        /// headers. A right click opens the common menu without storing m_SelectedGroup, so Define
        /// Sector Features is not offered for industries.
        /// </summary>
        private void groupRow1_MouseDown(object sender, MouseEventArgs e)
        {
            GroupManagerRow groupRow = sender as GroupManagerRow;
            if (groupRow == null) return;

            if (e.Button == MouseButtons.Left)
            {
                if (m_IsWatchlistMode)
                {
                    if (e.X < groupRow.DisplayRectangle.Width && e.X > groupRow.DisplayRectangle.Width - 16)
                    {
                        WatchList wl = WatchListContainer.Instance.GetByName(groupRow.ParentGroup.Title);
                        WatchListContainer.Instance.AddToGroup(WatchListGrop.Favorite, wl);
                        WatchListContainer.Instance.Save();
                    }
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                if (m_Mode == Mode.Normal)
                    m_ContextCommon.Show(m_Grid, m_Grid.PointToClient(Cursor.Position));
            }  
        }

        /// <summary>
        /// In normal mode, right-clicking an unselected row selects only that row, so the menu acts
        /// on what was clicked. If exactly one row is selected, the selection is reset to the
        /// clicked row.
        /// </summary>
        void cell_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                {
                    if (!((DataCell)sender).ParentRow.IsSelected 
                        && m_Mode == Mode.Normal)
                    {
                        foreach (DataRow dr in m_Grid.DataRows)
                            dr.IsSelected = false;
                        ((DataCell)sender).ParentRow.IsSelected = true;
                    }
                }
                
                DataCell    cell = sender as DataCell;
                if (cell != null)
                {
                    if (m_Grid.SelectedRows.Count == 1)
                    {
                        m_Grid.SelectedRows.Clear();
                        m_Grid.SelectedRows.Add(cell.ParentRow);
                    }

                    if (m_Mode == Mode.Normal)
                        m_ContextMenuStrip.Show(m_Grid, m_Grid.PointToClient(Cursor.Position));
                }
            }

            // A double click edits in normal mode and finishes the lookup in both lookup modes.
            if (e.Button == MouseButtons.Left && e.Clicks >= 2)
            {
                switch (m_Mode)
                {
                    case Mode.Normal: { EditItems(); break; }
                    case Mode.LookupSingle:
                    case Mode.LookupMulty: { Lookup(); break; }
                }
            }
        }

		private void searchCreteriaComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			DoSearch();
		}

		private void m_SearchTextBox_TextChanged(object sender, EventArgs e)
		{
			DoSearch();
		}

		/// <summary>
		/// In the search box, Return confirms in every mode and Escape closes. The four navigation
		/// keys go to the grid's MyKeyDown while focus stays in the box. Other keys, including
		/// Backspace forwarded from m_Grid_KeyDown, do nothing here.
		/// </summary>
		private void m_SearchTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.Return:
				{
					switch (m_Mode)
					{
						case Mode.Normal: { EditItems(); break; }
						case Mode.LookupSingle: 
						case Mode.LookupMulty: { Lookup(); break; }
						default: break;
					}
					break;
				}
				case Keys.Escape:
				{
					Close();
					break;
				}
				case Keys.Down:
				case Keys.Up:
				case Keys.Next:
				case Keys.Prior:
                {
                    m_Grid.MyKeyDown(e);
					break;
				}
                default: { break; }
			}
		}

		private void frmDataManager_Shown(object sender, EventArgs e)
		{
			// The visibility handler is called directly, so the focus rule also applies on the
			// first show.
			frmDataManager_VisibleChanged(this, EventArgs.Empty);

			// Runs only for the first Shown. Later shows are covered by VisibleChanged.
			Shown -= new EventHandler(frmDataManager_Shown);
		}

		private void frmDataManager_VisibleChanged(object sender, EventArgs e)
		{
			// The search box gets focus and its text is selected, so typing replaces the
			// predefined symbol.
			if (Visible && m_Mode == Mode.LookupSingle)
			{
				m_SearchTextBox.Focus();
				m_SearchTextBox.Select(0, m_SearchTextBox.Text.Length);
			}
			else
			{
                // In the other modes the grid takes focus, so typed characters reach
                // m_Grid_KeyPress and from there the search box.
                m_Grid.Focus();
			}
		}

        /// <summary>
        /// Keeps Collapse All in the row menu in step with the current view each time the menu
        /// opens.
        /// </summary>
        private void m_ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            actCollapse.Visible = m_GroupView;
        }

        void m_Grid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                m_ContextCommon.Show(m_Grid, m_Grid.PointToClient(Cursor.Position));                    
            }        
        }

		/// <summary>
		/// Symbol changes made here are saved when the dialog closes, and the sector preference is
		/// restored.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			// base.OnClosed runs first, so Closed handlers still see the preference at the value
			// it had in the dialog.
			base.OnClosed(e);

            // Save runs on every close, whatever the dialog result and whether or not anything
            // changed.
            m_SymbolProvider.Save();

            CommonTypes.Preferences.Instance.UseMarketSectorDifference = m_OldPref;
		}

		/// <summary>
		/// Rows are refreshed because the symbol font depends on the leader preference. Grouping
		/// and filters are then rebuilt through UpdateView.
		/// </summary>
		private void OnModeChanged()
		{
			switch (m_Mode)
			{
				case Mode.Normal:
				{
					Text = SymbolDescr.DMFormText;
					SetActionsForNormalMode();

					m_Grid.SelectionMode = SelectionMode.MultiExtended;

                    m_Grid.Columns[CapitalizationColumnTitle].Visible = true;
					m_Grid.Columns[DataFeedColumnTitle].Visible = true;
					m_Grid.Columns[ExchangeColumnTitle].Visible = true;
					m_Grid.Columns[TypeColumnTitle].Visible = true;

					// Normal mode has no grid-wide menu. The row, header and group clicks open
					// their own menus instead.
					m_Grid.ContextMenuStrip = null;                    

                    break;
				}
				case Mode.LookupSingle:
				case Mode.LookupMulty:
				{
                    if (m_IsWatchlistMode) Text = SymbolDescr.DMLookUpWatchlist;
                    else Text = SymbolDescr.DMFormLookupText;

                    if (m_Mode == Mode.LookupMulty) m_Grid.SelectionMode = SelectionMode.MultiExtended;
                    else if (m_Mode == Mode.LookupSingle) m_Grid.SelectionMode = SelectionMode.One;

					SetActionsForLookupMode();
					// Focus goes to the search box, so typing filters the list at once.
					m_SearchTextBox.Focus();

                    m_Grid.Columns[CapitalizationColumnTitle].Visible = true;
                    // The exchange column's visibility is not changed for lookup modes.
                    m_Grid.Columns[DataFeedColumnTitle].Visible = false;
					m_Grid.Columns[TypeColumnTitle].Visible = false;

                    // In lookup modes the common menu becomes the grid's context menu, because
                    // cell_MouseDown opens the row menu only in normal mode.
                    m_Grid.ContextMenuStrip = m_ContextCommon;

					break;
				}
			}

            foreach (DataRow dr in m_Grid.DataRows)
                RefreshDataRow(dr);

            UpdateView();
        }

		/// <summary>
		/// Shows the editing actions and export and hides OK and Cancel. SetActionsForLookupMode
		/// does the reverse.
		/// </summary>
		private void SetActionsForNormalMode()
		{
			actAdd.Visible = true;
			actEdit.Visible = true;
			actOK.Visible = false;
			actCancel.Visible = false;
			actRemove.Visible = true;
            actExport.Visible = true;
		}

		private void SetActionsForLookupMode()
		{
			actAdd.Visible = false;
			actEdit.Visible = false;
			actOK.Visible = true;
			actCancel.Visible = true;
			actRemove.Visible = false;
            actExport.Visible = false;
		}

		/// <summary>
		/// Turns the current selection into the result. A selected group header row adds every
		/// symbol whose sector or industry equals the header title, including indices, whatever
		/// filter or search is active. A selected data row adds its symbol. Duplicates are dropped.
		/// With nothing selected, DialogResult becomes Abort.
		/// </summary>
		private void Lookup()
		{
            m_LookedUpGroup = "";
            m_LookedUpSymbols.Clear();

            foreach (Row r in m_Grid.SelectedRows)
            {
                if ((r as GroupManagerRow) != null)
                {
                    GroupManagerRow groupRow = (GroupManagerRow)r;
                    string groupName = groupRow.ParentGroup.Title;

                    // The scan walks the whole provider list rather than the grid rows, so symbols
                    // that have no grid row are also taken.
                    foreach (Symbol sb in SymbolProvider.Instance.Symbols)
                        if (sb.Properties.MarketSector == groupName || sb.Properties.Industry == groupName)
                            if (!m_LookedUpSymbols.Contains(sb)) m_LookedUpSymbols.Add(sb);
                }

                Symbol symbol = r.Tag as Symbol;
                if (symbol != null)
                {
                    // This holds the last data row in selection order. It is not cleared at the
                    // start, so if only group rows are selected it keeps its earlier value.
                    m_LookedUpSymbol = symbol.Name;
                    if (!m_LookedUpSymbols.Contains(symbol))
                        m_LookedUpSymbols.Add(symbol);
                }
            }

            // LookedUpGroup is set only when the result is a whole group. Example: selecting A and
            // B (Tech/Software) keeps industry "Software". It becomes the group only if no other
            // non-index symbol has that industry. Selecting A (Tech/Software) and C
            // (Tech/Hardware) clears the industry, so the whole Tech sector is checked instead. A
            // sector mismatch clears the sector and the industry and stops the loop.
            if (m_LookedUpSymbols.Count > 0)
            {
                string sector = m_LookedUpSymbols[0].Properties.MarketSector;
                string industry = m_LookedUpSymbols[0].Properties.Industry;
                foreach (ISymbol sb in m_LookedUpSymbols)
                {
                    if (sb.Properties.MarketSector != sector)
                    {
                        industry = "";
                        sector = "";
                        break;
                    }
                    else if (sb.Properties.Industry != industry)
                        industry = "";
                }

                if (industry != "")
                {
                    bool isMatch = true;
                    foreach (Symbol sb in SymbolProvider.Instance.Symbols)// group is matching if it has only dsiplaying symbols
                        if (sb.Properties.Type != SymbolType.Index && sb.Properties.Type != SymbolType.Custom_Index)
                            if (sb.Properties.Industry == industry && !m_LookedUpSymbols.Contains(sb))
                            {
                                isMatch = false;
                                break;
                            }
                    if (isMatch) m_LookedUpGroup = industry;
                }
                else if (sector != "")
                {
                    bool isMatch = true;
                    foreach (Symbol sb in SymbolProvider.Instance.Symbols)// group is matching if it has only dsiplay's symbols
                        if (sb.Properties.Type != SymbolType.Index && sb.Properties.Type != SymbolType.Custom_Index)
                            if (sb.Properties.MarketSector == sector && !m_LookedUpSymbols.Contains(sb))
                            {
                                isMatch = false;
                                break;
                            }
                    if (isMatch) m_LookedUpGroup = sector;
                }

                // Setting DialogResult closes the modal dialog. The selection is cleared so the
                // next show starts empty.
                this.DialogResult = DialogResult.OK;
                m_Grid.SelectedRows.Clear();
            }
            else this.DialogResult = DialogResult.Abort;
        }

		/// <summary>
		/// An exact name match wins. Otherwise the first visible row whose name starts with the
		/// typed text is taken. Example: "MS" selects "MSFT". A name shorter than the typed text
		/// never matches, because its whole name is compared with the full text. The match uses
		/// Name, while the grid shows AlternativeName.
		/// </summary>
		private void SelectSymbolByName(string name)
		{
			// Only rows that passed the filters and are still visible after the search are
			// candidates.
			List<DataRow> drs = new List<DataRow>();
			foreach (DataRow dr in m_NotFilteredRows)
				if (dr.Visible)
					drs.Add(dr);

			if (drs.Count == 0)
				return;

			bool found = false;
			foreach (DataRow dr in drs)
			{
				Symbol symbol = (Symbol)dr.Tag;
				// The exact test compares Name with the upper-cased text, so it can match only
				// names stored in upper case.
				if (symbol.Name == name.ToUpper())
				{
					found = true;
					SelectSingleDataRow(dr);
					break;
				}
			}

			if (found)
				return;

			foreach (DataRow dr in drs)
			{
				ISymbol symbol = (ISymbol)dr.Tag;
				string symName = symbol.Name;
				if (symName.Substring(0, Math.Min(symName.Length, name.Length)).ToUpper() == name.ToUpper())
				{
					SelectSingleDataRow(dr);
					break;
				}
			}
		}

		/// <summary>
		/// Selecting and scrolling are best effort. The grid's argument and state exceptions are
		/// swallowed so a search keystroke never fails.
		/// </summary>
		private void SelectSingleDataRow(DataRow dr)
		{
			try
			{
				m_Grid.SelectedRows.ResetTo(dr);
				m_Grid.FirstVisibleRow = dr;
				m_Grid.CurrentRow = dr;
			}
			catch (ArgumentOutOfRangeException) 
            {  
            } 
            catch (ArgumentException) 
            {
            }
            catch (InvalidOperationException)
            {  
            }                 
		}

		/// <summary>
		/// Only the first selected data row is edited, and the method returns after it. Group rows
		/// are skipped. A row whose tag is not a Symbol stops the method.
		/// </summary>
		private void EditItems()
		{
			foreach (Row r in m_Grid.SelectedRows)            
			{
				if (!(r is DataRow))
					continue;
				DataRow dr = r as DataRow;
				Symbol symbol = null;
				if (dr == null || (symbol = (dr.Tag as Symbol)) == null) 
					return;
				frmSymbolDetails frm = new frmSymbolDetails();
				// The row is refreshed only when the details dialog returns OK.
				if (frm.EditSymbol(symbol) == DialogResult.OK)
						RefreshDataRow(dr);
                return;
			}
		}

        /// <summary>
        /// Returns the symbols of the selected rows in selection order. Rows whose tag is not a
        /// Symbol are skipped.
        /// </summary>
        private List<Symbol> SelectedSymbols
        {
            get
            {
                List<Symbol> symbols = new List<Symbol>();
                Symbol symbol = null;
                foreach (Row r in m_Grid.SelectedRows)
                    if ((symbol = r.Tag as Symbol) != null)
                        symbols.Add(symbol);
                return symbols;
            }
        }

		/// <summary>
		/// Asks for confirmation and then removes each selected symbol through the provider. Grid
		/// rows disappear through m_SymbolProvider_SymbolRemoved, not here. An empty selection does
		/// nothing.
		/// </summary>
		private void RemoveItems()
		{
            List<Symbol> symbols = SelectedSymbols;
            if (symbols.Count > 0)
            {
                string question = String.Empty;
                // A single symbol is first checked with CanRemoveOrRenameSymbol. For several
                // symbols that check is not made here, and the prompt shows only the count.
                if (symbols.Count == 1)
                {
                    if (m_SymbolProvider.CanRemoveOrRenameSymbol(symbols[0]))
                        question = string.Format(SymbolDescr.RemoveSingleSymbol, symbols[0].Name);
                    else
                    {
                        CommonTypes.Messenger.Error(string.Format(SymbolDescr.CannotRemoveSpecialSymbol, symbols[0].Name));
                        return;
                    }
                }
                else question = String.Format(SymbolDescr.RemoveSetOfSymbols, symbols.Count);

                // Only Yes removes anything. No leaves every symbol in place.
                DialogResult answer = MessageBox.Show(question, "AlveNia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    // The watch list container stays frozen for every removal but the last. It is
                    // unfrozen just before the last removal, so that removal runs unfrozen. With a
                    // single symbol it is unfrozen before anything is removed.
                    WatchListContainer.Instance.SetFreese(true);
                    for (int i = 0; i < symbols.Count; i++)
                    {
                        Symbol symbol = symbols[i];
                        if (i == symbols.Count - 1)
                            WatchListContainer.Instance.SetFreese(false);

                        m_SymbolProvider.RemoveSymbol(symbol);

                    }
                }
            }
		}

        /// <summary>
        /// Opens the details dialog in add mode. No row is added here; rows for new symbols come
        /// only from m_SymbolProvider_SymbolAdded.
        /// </summary>
        private void AddItem()
        {
            frmSymbolDetails frm = new frmSymbolDetails();

            frm.AddSymbol();
        }

        /// <summary>
        /// Opens the sign editor for a sector name. When no sign exists yet, a blank one is built
        /// with that name, and the edited result is added to the container. An existing sign is
        /// edited in place and only saved. Rows are refreshed afterwards because the sector column
        /// colour comes from these signs.
        /// </summary>
        private void DefineSectorStyle(string sector)
        {

            ClassSign signClass = ClassSignContainer.Instance.FindSighnByName(sector);
            bool isNew = true;
            if (signClass == null)
            {
                signClass = new ClassSign();
                signClass.ClassName = sector;
                isNew = false;
	        }

            // A null result from the editor skips both Add and Save, but the rows are still
            // refreshed below.
            ClassSign newClass = ClassSignEditor.EditTarget(signClass);
            if (newClass != null && !isNew)
                ClassSignContainer.Instance.Add(newClass);
            
            if (newClass != null)
                ClassSignContainer.Instance.Save();

            foreach (DataRow dr in m_Grid.DataRows)
                RefreshDataRow(dr);
        }

        /// <summary>
        /// The tree has two levels, sector and then industry, each with a fixed-height header row.
        /// Regrouping creates new groups, so they are collapsed again. The four toggle items are
        /// relabelled to offer the other view. Filters are reapplied last because tree view changes
        /// the rules in IsVisibleWithFilter.
        /// </summary>
        private void UpdateView()
        {
            if (m_GroupView)
            {
                m_Grid.GroupTemplates.Clear();            

                Group c2 = new Xceed.Grid.Group();
                c2.GroupBy = MarketSectorColumnTitle;

                GroupManagerRow row1 = new GroupManagerRow();
                row1.MouseDown += new MouseEventHandler(groupRow_MouseDown);
                row1.Paint += new GridPaintEventHandler(groupRow_Paint);

                // Min and max heights are pinned to the height so the header rows cannot be
                // resized.
                row1.Height = GroupRowPlusInretval + 9;
                row1.MaxHeight = (row1.Height);
                row1.MinHeight = (row1.Height);

                // Titles read like "Tech (12)": the group key followed by its data row count.
                row1.TitleFormat = "%GROUPKEY% (%DATAROWCOUNT%)";

                c2.HeaderRows.Add(row1);

                m_Grid.GroupTemplates.Add(c2);

                Group c3 = new Xceed.Grid.Group();
                c3.GroupBy = IndustryColumnTitle;

                GroupManagerRow row2 = new GroupManagerRow();

                row2.MouseDown += new MouseEventHandler(groupRow1_MouseDown);
                row2.Paint += new GridPaintEventHandler(groupRow1_Paint);
                row2.TitleFormat = "%GROUPKEY% (%DATAROWCOUNT%)";

                // Industry headers are fixed at 18 pixels, the height that groupRow1_Paint lays
                // out its title and icon for.
                row2.Height = 18;
                row2.MaxHeight = (row2.Height);
                row2.MinHeight = (row2.Height);
                
                c3.HeaderRows.Add(row2);

                m_Grid.GroupTemplates.Add(c3);

                // In tree view the sector, industry and type columns are hidden, since sector and
                // industry appear as group titles.
                m_Grid.Columns[MarketSectorColumnTitle].Visible = false;
                m_Grid.Columns[IndustryColumnTitle].Visible = false;
                m_Grid.Columns[TypeColumnTitle].Visible = false;

                // UpdateGrouping builds the groups from the new templates, so they exist before
                // the loop below collapses them.
                m_Grid.UpdateGrouping();

                foreach (GroupBase group in m_Grid.Groups)
                {
                    foreach (GroupBase subGroup in group.Groups)
                        subGroup.Collapse();

                    group.Collapse();
                }

                tsGroup.Text = SymbolDescr.FlatView;
                tsGroup1.Text = SymbolDescr.FlatView;
                tsGroup2.Text = SymbolDescr.FlatView;
                tsGroup3.Text = SymbolDescr.FlatView;

                tsGroup.Image = Icons.flat;
                tsGroup1.Image = Icons.flat;
                tsGroup2.Image = Icons.flat;
                tsGroup3.Image = Icons.flat;
            }
            else
            {
                m_Grid.Columns[MarketSectorColumnTitle].Visible = true;
                m_Grid.Columns[IndustryColumnTitle].Visible = true;
                m_Grid.Columns[TypeColumnTitle].Visible = true;

                m_Grid.GroupTemplates.Clear();
                m_Grid.UpdateGrouping();
                tsGroup.Image = Icons.tree;
                tsGroup1.Image = Icons.tree;
                tsGroup2.Image = Icons.tree;
                tsGroup3.Image = Icons.tree;

                tsGroup.Text = SymbolDescr.TreeView;
                tsGroup1.Text = SymbolDescr.TreeView;
                tsGroup2.Text = SymbolDescr.TreeView;
                tsGroup3.Text = SymbolDescr.TreeView;
            }

            // Expand All is shown and hidden together with Collapse All.
            actCollapse.Visible = m_GroupView;
            actExpandAll.Visible = m_GroupView;

            FilterSettingsChanged(null, null);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container that owns the context menus created with it. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel m_PanelWithGrid;
        /// <summary>
        /// Row menu. cell_MouseDown opens it in normal mode.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStrip;
        private System.Windows.Forms.ToolStrip m_ToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox m_SearchTextBox;
        private System.Windows.Forms.ToolStripButton m_AddButton;
        private System.Windows.Forms.ToolStripButton m_EditButton;
        private System.Windows.Forms.ToolStripButton m_RemoveButton;
        private Crad.Windows.Forms.Actions.ActionList m_ActionList;
        private Crad.Windows.Forms.Actions.Action actAdd;
        private Crad.Windows.Forms.Actions.Action actEdit;
        private Crad.Windows.Forms.Actions.Action actRemove;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private Crad.Windows.Forms.Actions.Action actExport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private Crad.Windows.Forms.Actions.Action actOK;
        private Crad.Windows.Forms.Actions.Action actCancel;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private Crad.Windows.Forms.Actions.Action actResetFilters;
        private System.Windows.Forms.ToolStripMenuItem resetFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox searchCreteriaComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private Crad.Windows.Forms.Actions.Action actSectorLeader;
        private Crad.Windows.Forms.Actions.Action acIndustryLeader;
        private System.Windows.Forms.ToolStripMenuItem leaderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bbToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action acNoLeader;
        private System.Windows.Forms.ToolStripMenuItem asdToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action actDefineStile;
        private Crad.Windows.Forms.Actions.Action actGroupView;
        private System.Windows.Forms.ToolStripMenuItem tsGroup1;
        private Crad.Windows.Forms.Actions.Action actCollapse;
        private System.Windows.Forms.ToolStripMenuItem colToolStripMenuItem;
        /// <summary>
        /// Sector header menu. groupRow_MouseDown opens it in normal mode only.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_ContextGroup;
        private System.Windows.Forms.ToolStripMenuItem ssToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xcToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsGroup;
        /// <summary>
        /// MyXceedGrid exposes MyKeyDown, which m_SearchTextBox_KeyDown uses to forward navigation
        /// keys.
        /// </summary>
        private MyXceedGrid m_Grid;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow m_ColumnManagerRow;
        private System.Windows.Forms.ToolStripDropDownButton m_DebugButton;
        private System.Windows.Forms.ToolStripMenuItem tsGroup2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        /// <summary>
        /// Menu with the view toggle, reset filters, collapse and expand. It opens for industry
        /// headers and for right clicks on the grid, and it is the grid menu in lookup modes.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_ContextCommon;
        private System.Windows.Forms.ToolStripMenuItem tsGroup3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private Crad.Windows.Forms.Actions.Action actExpandAll;
        private System.Windows.Forms.ToolStripMenuItem expToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sdToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem expToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private Crad.Windows.Forms.Actions.Action actSelectAll;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. It creates the toolbar, the three context menus and the action
        /// list, and binds each button and menu item to an action with SetAction, so several items
        /// share one action's Execute handler and shortcut.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataManager));
            this.m_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.leaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.asdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.resetFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGroup1 = new System.Windows.Forms.ToolStripMenuItem();
            this.colToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PanelWithGrid = new System.Windows.Forms.Panel();
            this.m_Grid = new MyXceedGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.m_ColumnManagerRow = new Xceed.Grid.ColumnManagerRow();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_AddButton = new System.Windows.Forms.ToolStripButton();
            this.m_EditButton = new System.Windows.Forms.ToolStripButton();
            this.m_RemoveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.searchCreteriaComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.m_SearchTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsGroup = new System.Windows.Forms.ToolStripButton();
            this.m_DebugButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_ActionList = new Crad.Windows.Forms.Actions.ActionList();
            this.actAdd = new Crad.Windows.Forms.Actions.Action();
            this.actEdit = new Crad.Windows.Forms.Actions.Action();
            this.actRemove = new Crad.Windows.Forms.Actions.Action();
            this.actSectorLeader = new Crad.Windows.Forms.Actions.Action();
            this.acIndustryLeader = new Crad.Windows.Forms.Actions.Action();
            this.acNoLeader = new Crad.Windows.Forms.Actions.Action();
            this.actExport = new Crad.Windows.Forms.Actions.Action();
            this.actResetFilters = new Crad.Windows.Forms.Actions.Action();
            this.actGroupView = new Crad.Windows.Forms.Actions.Action();
            this.actCollapse = new Crad.Windows.Forms.Actions.Action();
            this.actExpandAll = new Crad.Windows.Forms.Actions.Action();
            this.actOK = new Crad.Windows.Forms.Actions.Action();
            this.actCancel = new Crad.Windows.Forms.Actions.Action();
            this.actDefineStile = new Crad.Windows.Forms.Actions.Action();
            this.actSelectAll = new Crad.Windows.Forms.Actions.Action();
            this.ssToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGroup2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGroup3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.expToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ContextGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ContextCommon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_ContextMenuStrip.SuspendLayout();
            this.m_PanelWithGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ColumnManagerRow)).BeginInit();
            this.m_ToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ActionList)).BeginInit();
            this.m_ContextGroup.SuspendLayout();
            this.m_ContextCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ContextMenuStrip
            // 
            this.m_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.leaderToolStripMenuItem,
            this.toolStripMenuItem5,
            this.toolStripSeparator1,
            this.resetFiltersToolStripMenuItem,
            this.tsGroup1,
            this.colToolStripMenuItem,
            this.expToolStripMenuItem1,
            this.selectAllToolStripMenuItem});
            this.m_ContextMenuStrip.Name = "m_ContextMenuStrip";
            this.m_ContextMenuStrip.Size = new System.Drawing.Size(168, 230);
            // 
            // toolStripMenuItem2
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem2, this.actAdd);
            this.toolStripMenuItem2.Image = Icons._21_symbol_1;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem2.Text = "Add...";
            // 
            // toolStripMenuItem3
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem3, this.actEdit);
            this.toolStripMenuItem3.Image = Icons._21_symbol_3;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem3.Text = "Edit...";
            // 
            // toolStripMenuItem4
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem4, this.actRemove);
            this.toolStripMenuItem4.Image = Icons._21_symbol_2;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem4.Text = "Remove...";
            // 
            // leaderToolStripMenuItem
            // 
            this.leaderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbToolStripMenuItem,
            this.aaToolStripMenuItem,
            this.asdToolStripMenuItem});
            this.leaderToolStripMenuItem.Name = "leaderToolStripMenuItem";
            this.leaderToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.leaderToolStripMenuItem.Text = "Leader";
            // 
            // bbToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.bbToolStripMenuItem, this.actSectorLeader);
            this.bbToolStripMenuItem.Name = "bbToolStripMenuItem";
            this.bbToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+D";
            this.bbToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.bbToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.bbToolStripMenuItem.Text = "Market Sector Leader";
            // 
            // aaToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.aaToolStripMenuItem, this.acIndustryLeader);
            this.aaToolStripMenuItem.Name = "aaToolStripMenuItem";
            this.aaToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+W";
            this.aaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.aaToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.aaToolStripMenuItem.Text = "Industry Leader";
            // 
            // asdToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.asdToolStripMenuItem, this.acNoLeader);
            this.asdToolStripMenuItem.Name = "asdToolStripMenuItem";
            this.asdToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Q";
            this.asdToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.asdToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.asdToolStripMenuItem.Text = "Not a leader";
            // 
            // toolStripMenuItem5
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem5, this.actExport);
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItem5.Text = "Export to CSV";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
            // 
            // resetFiltersToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.resetFiltersToolStripMenuItem, this.actResetFilters);
            this.resetFiltersToolStripMenuItem.Name = "resetFiltersToolStripMenuItem";
            this.resetFiltersToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.resetFiltersToolStripMenuItem.Text = "Reset Filters";
            // 
            // tsGroup1
            // 
            this.m_ActionList.SetAction(this.tsGroup1, this.actGroupView);
            this.tsGroup1.Name = "tsGroup1";
            this.tsGroup1.Size = new System.Drawing.Size(167, 22);
            this.tsGroup1.Text = "Tree/Flat View";
            // 
            // colToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.colToolStripMenuItem, this.actCollapse);
            this.colToolStripMenuItem.Name = "colToolStripMenuItem";
            this.colToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.colToolStripMenuItem.Text = "Collapse All";
            // 
            // expToolStripMenuItem1
            // 
            this.m_ActionList.SetAction(this.expToolStripMenuItem1, this.actExpandAll);
            this.expToolStripMenuItem1.Name = "expToolStripMenuItem1";
            this.expToolStripMenuItem1.Size = new System.Drawing.Size(167, 22);
            this.expToolStripMenuItem1.Text = "Expand All";
            // 
            // selectAllToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.selectAllToolStripMenuItem, this.actSelectAll);
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            // 
            // m_PanelWithGrid
            // 
            this.m_PanelWithGrid.Controls.Add(this.m_Grid);
            this.m_PanelWithGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelWithGrid.Location = new System.Drawing.Point(0, 25);
            this.m_PanelWithGrid.Name = "m_PanelWithGrid";
            this.m_PanelWithGrid.Size = new System.Drawing.Size(897, 442);
            this.m_PanelWithGrid.TabIndex = 7;
            // 
            // m_Grid
            // 
            this.m_Grid.DataRowTemplate = this.dataRowTemplate1;
            this.m_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Grid.FixedHeaderRows.Add(this.m_ColumnManagerRow);
            this.m_Grid.Location = new System.Drawing.Point(0, 0);
            this.m_Grid.Name = "m_Grid";
            this.m_Grid.SelectionBackColor = System.Drawing.Color.LightGray;
            this.m_Grid.SelectionForeColor = System.Drawing.Color.Black;
            this.m_Grid.Size = new System.Drawing.Size(897, 442);
            this.m_Grid.TabIndex = 0;
            this.m_Grid.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AddButton,
            this.m_EditButton,
            this.m_RemoveButton,
            this.toolStripButton1,
            this.toolStripButton2,
            this.searchCreteriaComboBox,
            this.toolStripLabel2,
            this.m_SearchTextBox,
            this.toolStripLabel1,
            this.tsGroup,
            this.m_DebugButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(897, 25);
            this.m_ToolStrip.TabIndex = 0;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_AddButton
            // 
            this.m_ActionList.SetAction(this.m_AddButton, this.actAdd);
            this.m_AddButton.Image = Icons._21_symbol_1;
            this.m_AddButton.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.m_AddButton.Name = "m_AddButton";
            this.m_AddButton.Size = new System.Drawing.Size(58, 22);
            this.m_AddButton.Text = "Add...";
            this.m_AddButton.ToolTipText = "Add Symbol and load price data from CSV file";
            // 
            // m_EditButton
            // 
            this.m_ActionList.SetAction(this.m_EditButton, this.actEdit);
            this.m_EditButton.Image = Icons._21_symbol_3;
            this.m_EditButton.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.m_EditButton.Name = "m_EditButton";
            this.m_EditButton.Size = new System.Drawing.Size(57, 22);
            this.m_EditButton.Text = "Edit...";
            // 
            // m_RemoveButton
            // 
            this.m_ActionList.SetAction(this.m_RemoveButton, this.actRemove);
            this.m_RemoveButton.Image = Icons._21_symbol_2;
            this.m_RemoveButton.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.Size = new System.Drawing.Size(78, 22);
            this.m_RemoveButton.Text = "Remove...";
            // 
            // toolStripButton1
            // 
            this.m_ActionList.SetAction(this.toolStripButton1, this.actOK);
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = Icons._16_add_row;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(25, 22);
            this.toolStripButton1.Text = "OK";
            this.toolStripButton1.ToolTipText = "OK (Select symbol(s))";
            // 
            // toolStripButton2
            // 
            this.m_ActionList.SetAction(this.toolStripButton2, this.actCancel);
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = Icons._13_bars;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(43, 22);
            this.toolStripButton2.Text = "Cancel";
            // 
            // searchCreteriaComboBox
            // 
            this.searchCreteriaComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchCreteriaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchCreteriaComboBox.Name = "searchCreteriaComboBox";
            this.searchCreteriaComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.searchCreteriaComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(19, 22);
            this.toolStripLabel2.Text = "by";
            // 
            // m_SearchTextBox
            // 
            this.m_SearchTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_SearchTextBox.Name = "m_SearchTextBox";
            this.m_SearchTextBox.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(40, 22);
            this.toolStripLabel1.Text = "Search";
            // 
            // tsGroup
            // 
            this.m_ActionList.SetAction(this.tsGroup, this.actGroupView);
            this.tsGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsGroup.Name = "tsGroup";
            this.tsGroup.Size = new System.Drawing.Size(80, 22);
            this.tsGroup.Text = "Tree/Flat View";
            // 
            // m_DebugButton
            // 
            this.m_DebugButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_DebugButton.Image = ((System.Drawing.Image)(resources.GetObject("m_DebugButton.Image")));
            this.m_DebugButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_DebugButton.Name = "m_DebugButton";
            this.m_DebugButton.Size = new System.Drawing.Size(51, 22);
            this.m_DebugButton.Text = "Debug";
            // 
            // m_ActionList
            // 
            this.m_ActionList.Actions.Add(this.actAdd);
            this.m_ActionList.Actions.Add(this.actEdit);
            this.m_ActionList.Actions.Add(this.actRemove);
            this.m_ActionList.Actions.Add(this.actExport);
            this.m_ActionList.Actions.Add(this.actOK);
            this.m_ActionList.Actions.Add(this.actCancel);
            this.m_ActionList.Actions.Add(this.actResetFilters);
            this.m_ActionList.Actions.Add(this.actSectorLeader);
            this.m_ActionList.Actions.Add(this.acIndustryLeader);
            this.m_ActionList.Actions.Add(this.acNoLeader);
            this.m_ActionList.Actions.Add(this.actDefineStile);
            this.m_ActionList.Actions.Add(this.actGroupView);
            this.m_ActionList.Actions.Add(this.actCollapse);
            this.m_ActionList.Actions.Add(this.actExpandAll);
            this.m_ActionList.Actions.Add(this.actSelectAll);
            this.m_ActionList.ContainerControl = this;
            // 
            // actAdd
            // 
            this.actAdd.Image = Icons._21_symbol_1;
            this.actAdd.Text = "Add...";
            this.actAdd.ToolTipText = "Add new symbol";
            this.actAdd.Execute += new System.EventHandler(this.actAdd_Execute);
            // 
            // actEdit
            // 
            this.actEdit.Image = Icons._21_symbol_3;
            this.actEdit.Text = "Edit...";
            this.actEdit.ToolTipText = "Edit...";
            this.actEdit.Execute += new System.EventHandler(this.actEdit_Execute);
            // 
            // actRemove
            // 
            this.actRemove.Image = Icons._21_symbol_2;
            this.actRemove.Text = "Remove...";
            this.actRemove.ToolTipText = "Remove...";
            this.actRemove.Execute += new System.EventHandler(this.actRemove_Execute);
            // 
            // actSectorLeader
            // 
            this.actSectorLeader.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.actSectorLeader.Text = "Market Sector Leader";
            this.actSectorLeader.Execute += new System.EventHandler(this.actSectorLeader_Execute);
            // 
            // acIndustryLeader
            // 
            this.acIndustryLeader.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.acIndustryLeader.Text = "Industry Leader";
            this.acIndustryLeader.Execute += new System.EventHandler(this.acIndustryLeader_Execute);
            // 
            // acNoLeader
            // 
            this.acNoLeader.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.acNoLeader.Text = "Not a leader";
            this.acNoLeader.Execute += new System.EventHandler(this.acNoLeader_Execute);
            // 
            // actExport
            // 
            this.actExport.Text = "Export to CSV";
            this.actExport.ToolTipText = "Export to CSV";
            this.actExport.Execute += new System.EventHandler(this.actExport_Execute);
            // 
            // actResetFilters
            // 
            this.actResetFilters.Text = "Reset Filters";
            this.actResetFilters.ToolTipText = "Reset Filters";
            this.actResetFilters.Execute += new System.EventHandler(this.actResetFilters_Execute);
            // 
            // actGroupView
            // 
            this.actGroupView.Text = "Tree/Flat View";
            this.actGroupView.Execute += new System.EventHandler(this.actGroupView_Execute);
            // 
            // actCollapse
            // 
            this.actCollapse.Text = "Collapse All";
            this.actCollapse.Execute += new System.EventHandler(this.actCollapse_Execute);
            this.actCollapse.Update += new System.EventHandler(this.actCollapse_Update);
            // 
            // actExpandAll
            // 
            this.actExpandAll.Text = "Expand All";
            this.actExpandAll.Execute += new System.EventHandler(this.actExpandAll_Execute);
            this.actExpandAll.Update += new System.EventHandler(this.actCollapse_Update);
            // 
            // actOK
            // 
            this.actOK.Image = Icons._16_add_row;
            this.actOK.Text = "OK";
            this.actOK.ToolTipText = "OK (Select symbol(s))";
            this.actOK.Execute += new System.EventHandler(this.actOK_Execute);
            this.actOK.Update += new System.EventHandler(this.actOK_Update);
            // 
            // actCancel
            // 
            this.actCancel.Image = Icons._13_bars;
            this.actCancel.Text = "Cancel";
            this.actCancel.ToolTipText = "Cancel";
            this.actCancel.Execute += new System.EventHandler(this.actCancel_Execute);
            // 
            // actDefineStile
            // 
            this.actDefineStile.Text = "Define Sector Features";
            this.actDefineStile.Execute += new System.EventHandler(this.actDefineStile_Execute);
            // 
            // actSelectAll
            // 
            this.actSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.actSelectAll.Text = "Select All";
            this.actSelectAll.ToolTipText = "Select All";
            this.actSelectAll.Execute += new System.EventHandler(this.actSelectAll_Execute);
            // 
            // ssToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.ssToolStripMenuItem, this.actDefineStile);
            this.ssToolStripMenuItem.Name = "ssToolStripMenuItem";
            this.ssToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ssToolStripMenuItem.Text = "Define Sector Features";
            // 
            // xcToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.xcToolStripMenuItem, this.actCollapse);
            this.xcToolStripMenuItem.Name = "xcToolStripMenuItem";
            this.xcToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.xcToolStripMenuItem.Text = "Collapse All";
            // 
            // tsGroup2
            // 
            this.m_ActionList.SetAction(this.tsGroup2, this.actGroupView);
            this.tsGroup2.Name = "tsGroup2";
            this.tsGroup2.Size = new System.Drawing.Size(196, 22);
            this.tsGroup2.Text = "Tree/Flat View";
            // 
            // toolStripMenuItem6
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem6, this.actResetFilters);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuItem6.Text = "Reset Filters";
            // 
            // tsGroup3
            // 
            this.m_ActionList.SetAction(this.tsGroup3, this.actGroupView);
            this.tsGroup3.Name = "tsGroup3";
            this.tsGroup3.Size = new System.Drawing.Size(154, 22);
            this.tsGroup3.Text = "Tree/Flat View";
            // 
            // toolStripMenuItem8
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem8, this.actResetFilters);
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItem8.Text = "Reset Filters";
            // 
            // toolStripMenuItem9
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem9, this.actCollapse);
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItem9.Text = "Collapse All";
            // 
            // expToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.expToolStripMenuItem, this.actExpandAll);
            this.expToolStripMenuItem.Name = "expToolStripMenuItem";
            this.expToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.expToolStripMenuItem.Text = "Expand All";
            // 
            // sdToolStripMenuItem
            // 
            this.m_ActionList.SetAction(this.sdToolStripMenuItem, this.actExpandAll);
            this.sdToolStripMenuItem.Name = "sdToolStripMenuItem";
            this.sdToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.sdToolStripMenuItem.Text = "Expand All";
            // 
            // toolStripMenuItem10
            // 
            this.m_ActionList.SetAction(this.toolStripMenuItem10, this.actAdd);
            this.toolStripMenuItem10.Image = Icons._21_symbol_1;
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuItem10.Text = "Add...";
            // 
            // m_ContextGroup
            // 
            this.m_ContextGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10,
            this.ssToolStripMenuItem,
            this.toolStripSeparator2,
            this.tsGroup2,
            this.toolStripMenuItem6,
            this.xcToolStripMenuItem,
            this.expToolStripMenuItem});
            this.m_ContextGroup.Name = "m_ContextGroup";
            this.m_ContextGroup.Size = new System.Drawing.Size(197, 142);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
            // 
            // m_ContextCommon
            // 
            this.m_ContextCommon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsGroup3,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.sdToolStripMenuItem});
            this.m_ContextCommon.Name = "m_CotextCommon";
            this.m_ContextCommon.Size = new System.Drawing.Size(155, 92);
            // 
            // frmDataManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 467);
            this.Controls.Add(this.m_PanelWithGrid);
            this.Controls.Add(this.m_ToolStrip);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 193);
            this.Name = "frmDataManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Manager";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frm_HelpRequested);
            this.m_ContextMenuStrip.ResumeLayout(false);
            this.m_PanelWithGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ColumnManagerRow)).EndInit();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ActionList)).EndInit();
            this.m_ContextGroup.ResumeLayout(false);
            this.m_ContextCommon.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
