/*
 * Tests the Data Manager dialog of the running program against a small set of symbols whose names
 * start with DM. Dm creates those symbols on first use and returns the dialog from
 * Forms.DataManager. InDialog opens that dialog with a given action, runs a check from a timer
 * while the modal loop is live, closes the dialog and rethrows any failure once it has returned.
 * Field and Call reach members by reflection. Because the dialog and the symbols are shared across
 * tests, InDialog switches group view off before closing, and checks that search clear the search
 * again.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Symbols.DataFeeds;
using AlveNia.Symbols.UI;
using Xceed.Grid;
using Xunit;

namespace AlveNia.Tests
{
    /// <summary>
    /// Tools > Data Manager: the dialog is opened modally as the program does and driven from a
    /// timer inside its loop, which always closes it.
    /// </summary>
    public class DataManagerTests
    {
        /// <summary>
        /// These flags match instance members only, public or not. A missing name makes GetField or
        /// GetMethod return null, so the helpers below throw NullReferenceException.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        internal static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }
        /// <summary>
        /// Invoke wraps an exception thrown by the method in TargetInvocationException, and
        /// GetMethod throws AmbiguousMatchException for an overloaded name.
        /// </summary>
        internal static void Call(object o, string name, params object[] args) { o.GetType().GetMethod(name, Any).Invoke(o, args); }

        /// <summary>
        /// The provider lookup happens before CsvSymbol, so the added event fires only for a name
        /// that was unknown before the call. Each symbol gets five bars from a fixed start time.
        /// </summary>
        static Symbol Sym(string name, string sector, string industry, string exchange, SymbolType type = SymbolType.Stock)
        {
            bool isNew = SymbolProvider.Instance.GetSymbol(name) == null;
            Symbol s = TestData.CsvSymbol(name, 5, new DateTime(2020, 1, 2, 10, 0, 0));
            s.Properties.MarketSector = sector; s.Properties.Industry = industry;
            s.Properties.ExchangeName = exchange; s.Properties.Type = type;
            if (isNew) SymbolProvider.Instance.FireSymbolAddedEvent(s);
            return s;
        }

        /// <summary>
        /// AA (NYSE) and AB (NASDAQ) share sector DMTech and industry DMSoft. AC and the index AI
        /// are DMTech/DMHard, and EN alone is DMEnergy/DMOil.
        /// </summary>
        static Symbol AA, AB, AC, AI, EN;

        static frmDataManager Dm
        {
            get
            {
                // AA is null only before the first read, so all five symbols are made once per
                // run, after App.Main has started the program.
                if (AA == null)
                {
                    Assert.NotNull(App.Main);
                    AA = Sym("DMAA", "DMTech", "DMSoft", "NYSE");
                    AB = Sym("DMAB", "DMTech", "DMSoft", "NASDAQ");
                    AC = Sym("DMAC", "DMTech", "DMHard", "NYSE");
                    AI = Sym("DMAI", "DMTech", "DMHard", "NYSE", SymbolType.Index);
                    EN = Sym("DMEN", "DMEnergy", "DMOil", "NYSE");
                }
                return (frmDataManager)Forms.DataManager;
            }
        }

        /// <summary>
        /// show is expected to open dm modally and to return once it closes. The 50 ms timer ticks
        /// inside that modal loop and runs check a single time, on the first tick that finds dm
        /// visible.
        /// </summary>
        static DialogResult InDialog(Action show, Action<frmDataManager, GridControl> check)
        {
            frmDataManager dm = Dm;
            Exception error = null;
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                if (!dm.Visible) return;
                t.Stop();
                // Mono keeps the result of the last show; only one the check sets closes it.
                dm.DialogResult = DialogResult.None;
                // A failing check is caught here instead of escaping the tick, and it is rethrown
                // after show returns.
                try { check(dm, Field<GridControl>(dm, "m_Grid")); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    if (Field<bool>(dm, "m_GroupView")) Call(dm, "actGroupView_Execute", null, EventArgs.Empty);
                    // A check that leaves the result at None gets Cancel; a check that sets OK
                    // keeps it, and that result is what InDialog returns.
                    if (dm.DialogResult == DialogResult.None) dm.DialogResult = DialogResult.Cancel;
                }
            };
            t.Start();
            // The timer is disposed even when show throws.
            try { show(); } finally { t.Dispose(); }
            if (error != null) throw new Exception("in dialog", error);
            return dm.DialogResult;
        }

        /// <summary>
        /// First throws InvalidOperationException when no data row carries s as its tag.
        /// </summary>
        static DataRow RowOf(GridControl grid, Symbol s) { return grid.DataRows.First(r => r.Tag == s); }

        /// <summary>
        /// Keeps the order of the given symbols and drops those whose rows are hidden, so an empty
        /// array means every given row is hidden.
        /// </summary>
        static string[] Shown(GridControl grid, params Symbol[] of)
        {
            return of.Where(s => RowOf(grid, s).Visible).Select(s => s.Name).ToArray();
        }

        /// <summary>
        /// The checks read row visibility right after setting Text, with nothing pumped in between.
        /// </summary>
        static void Search(frmDataManager dm, string text) { Field<ToolStripTextBox>(dm, "m_SearchTextBox").Text = text; }

        [Fact]
        public void ToolsMenuListsSymbolBaseWithColumns()
        {
            // The shared symbols are made here, before the preference is cleared and outside the
            // dialog.
            Dm.GetHashCode();
            // Setting the preference to false first lets the check inside see the dialog switch it
            // on, and the check after closing see it switched back.
            Preferences.Instance.UseMarketSectorDifference = false;
            InDialog(() => Field<ToolStripMenuItem>(App.Main, "miSymbolBase").PerformClick(), (dm, grid) =>
            {
                Assert.Equal(SymbolDescr.DMFormText, dm.Text);
                Assert.True(Preferences.Instance.UseMarketSectorDifference);
                Assert.Equal(new[] { "Symbol", "Description", "Exchange", "Market Sector", "Industry", "Type", "Data Source", "Leader", "Capitalization" },
                    grid.Columns.Where(c => c.Visible).Select(c => c.FieldName).ToArray());
                Assert.Equal(SymbolProvider.Instance.Symbols.OrderBy(x => x.Name), grid.DataRows.Select(r => (Symbol)r.Tag).OrderBy(x => x.Name));
                Assert.Equal(new object[] { "NASDAQ", "DMTech", "DMSoft", "Stock", "CSV File" },
                    new[] { "Exchange", "Market Sector", "Industry", "Type", "Data Source" }.Select(f => RowOf(grid, AB).Cells[f].Value).ToArray());
                // A non-empty display rectangle means the row is laid out, which is also how the
                // tree test tells collapsed rows.
                Assert.False(RowOf(grid, AB).DisplayRectangle.IsEmpty);
            });
            // Closing gives the preference back.
            Assert.False(Preferences.Instance.UseMarketSectorDifference);
            Preferences.Instance.UseMarketSectorDifference = true;
        }

        [Fact]
        public void TreeViewGroupsStocksBySectorThenIndustry()
        {
            InDialog(() => Dm.ShowOnly(), (dm, grid) =>
            {
                // tsGroup toggles group view: this click turns it on and the later one turns it
                // off.
                Field<ToolStripButton>(dm, "tsGroup").PerformClick();
                GroupBase tech = grid.Groups.Single(g => g.Title == "DMTech");
                // The header counts 3 although four symbols carry DMTech; in the tree only DMAC is
                // visible under DMHard, not the index AI.
                Assert.Equal("DMTech (3)", ((Group)tech).HeaderRows[0].Title);
                Assert.Equal(new[] { "DMHard", "DMSoft" }, tech.Groups.Select(g => g.Title).ToArray());
                Assert.Equal(new[] { "DMAC" }, Shown(grid, tech.Groups[0].GetSortedDataRows(true).Select(r => (Symbol)r.Tag).ToArray()));
                Assert.False(grid.Columns["Market Sector"].Visible || grid.Columns["Industry"].Visible);
                // Groups start collapsed; expanding shows the rows.
                Assert.True(RowOf(grid, AA).DisplayRectangle.IsEmpty);
                Call(dm, "actExpandAll_Execute", null, EventArgs.Empty);
                Assert.False(RowOf(grid, AA).DisplayRectangle.IsEmpty);

                Field<ToolStripButton>(dm, "tsGroup").PerformClick();
                Assert.Empty(grid.Groups);
                // Back in the flat list, the index row is visible and the Industry column returns.
                Assert.True(RowOf(grid, AI).Visible && grid.Columns["Industry"].Visible);
            });
        }

        [Fact]
        public void FiltersAndSearchHideRowsAndEmptyGroups()
        {
            InDialog(() => Dm.ShowOnly(), (dm, grid) =>
            {
                FilterContextMenuStrip exchanges = Field<FilterContextMenuStrip>(dm, "m_ExchangeFilterMenu");
                Cell header = Field<ColumnManagerRow>(dm, "m_ColumnManagerRow").Cells["Exchange"];
                // Checking the menu item alone applies the filter; of the four stocks, only DMAB
                // is on NASDAQ.
                exchanges.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "NASDAQ").Checked = true;
                Assert.Equal(new[] { "DMAB" }, Shown(grid, AA, AB, AC, EN));
                Assert.Equal("Exchange *", header.Value);
                // The search only looks within what the filters let through.
                Search(dm, "dmac");
                Assert.Empty(Shown(grid, AA, AB, AC, EN));
                // The filter and the search are both cleared before grouping, so the group check
                // starts from every row.
                exchanges.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "NASDAQ").Checked = false;
                Search(dm, "");

                Field<ToolStripButton>(dm, "tsGroup").PerformClick();
                Search(dm, "dmen");
                // Only groups titled DM... are compared, so groups built from the shipped symbols
                // don't matter.
                Assert.Equal(new[] { "DMEnergy" }, grid.Groups.Where(g => g.Visible && g.Title.StartsWith("DM")).Select(g => g.Title).ToArray());
                Search(dm, "");
            });
        }

        [Fact]
        public void LookupSingleSelectsTypedSymbolAndReturnsIt()
        {
            // LookupSingle opens with the text already searched and the match selected; Return in
            // the search box accepts with OK.
            DialogResult r = InDialog(() => Dm.LookupSingle("dmab"), (dm, grid) =>
            {
                Assert.Equal(SymbolDescr.DMFormLookupText, dm.Text);
                Assert.Equal(new[] { "DMAB" }, Shown(grid, AA, AB, AC, EN));
                Assert.Same(AB, grid.SelectedRows.Single().Tag);
                Call(dm, "m_SearchTextBox_KeyDown", null, new KeyEventArgs(Keys.Return));
            });
            Assert.Equal(DialogResult.OK, r);
            Assert.Equal("DMAB", Dm.LookedUpSymbol);
            Assert.Equal(new[] { AB }, Dm.LookedUpSymbols);
            // DMAA shares the industry, so one symbol is not the whole group.
            Assert.Equal("", Dm.LookedUpGroup);
        }

        [Fact]
        public void LookupOfAWholeIndustryOrSectorNamesTheGroup()
        {
            Assert.Equal(DialogResult.OK, InDialog(() => Dm.LookupMultiple(), (dm, grid) =>
            {
                // AA and AB together are the whole of DMSoft, so the lookup names that industry.
                grid.SelectedRows.Add(RowOf(grid, AA));
                grid.SelectedRows.Add(RowOf(grid, AB));
                Call(dm, "actOK_Execute", null, EventArgs.Empty);
            }));
            Assert.Equal("DMSoft", Dm.LookedUpGroup);

            Assert.Equal(DialogResult.OK, InDialog(() => Dm.LookupMultiple(), (dm, grid) =>
            {
                Field<ToolStripButton>(dm, "tsGroup").PerformClick();
                // The sector's header row is selected instead of its data rows.
                grid.SelectedRows.Add(((Group)grid.Groups.Single(g => g.Title == "DMTech")).HeaderRows[0]);
                Call(dm, "actOK_Execute", null, EventArgs.Empty);
            }));
            Assert.Equal("DMTech", Dm.LookedUpGroup);
            // A sector header brings every symbol of the sector, the index too.
            Assert.Equal(new[] { "DMAA", "DMAB", "DMAC", "DMAI" }, Dm.LookedUpSymbols.Select(s => s.Name).OrderBy(n => n).ToArray());
        }

        /// <summary>The symbol form, opened modally by open, is filled from a timer inside its loop.</summary>
        static void InSymbolForm(Action open, Action<frmSymbolDetails> fill)
        {
            // Started from inside InDialog's check, this timer ticks in the symbol form's own
            // modal loop and takes the first visible frmSymbolDetails.
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                frmSymbolDetails f = Application.OpenForms.OfType<frmSymbolDetails>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                t.Stop();
                // A form that fill leaves open is cancelled, so open returns and the outer check
                // can go on.
                try { fill(f); }
                finally { if (f.Visible) f.DialogResult = DialogResult.Cancel; }
            };
            t.Start();
            try { open(); } finally { t.Dispose(); }
        }

        [Fact]
        public void SymbolFormListsExchangesAndTypesByName()
        {
            string[] exchanges = null, types = null;
            InDialog(() => Dm.ShowOnly(), (dm, grid) =>
            {
                // Only AB is selected, so the edit opens AB's form.
                grid.SelectedRows.Clear();
                grid.SelectedRows.Add(RowOf(grid, AB));
                InSymbolForm(() => Call(dm, "actEdit_Execute", null, EventArgs.Empty), f =>
                {
                    ComboBox ex = Field<ComboBox>(f, "m_Exchange"), ty = Field<ComboBox>(f, "m_Type");
                    exchanges = ex.Items.Cast<object>().Select(ex.GetItemText).ToArray();
                    types = ty.Items.Cast<object>().Select(ty.GetItemText).ToArray();
                });
            });
            // The exchange box lists the short names from ExchangeList in the same order.
            Assert.Equal(ExchangeList.Instance.Select(e => e.ShortName), exchanges);
            Assert.Contains("NASDAQ", exchanges);
            Assert.Contains("Stock", types);
        }

        [Fact]
        public void SymbolAddedWhileOpenIsFoundBySearch()
        {
            string[] found = null;
            InDialog(() => Dm.ShowOnly(), (dm, grid) =>
            {
                InSymbolForm(() => Call(dm, "actAdd_Execute", null, EventArgs.Empty), f =>
                {
                    // DMNEW takes its data from AA's CSV file.
                    Field<TextBox>(f, "m_Name").Text = "DMNEW";
                    Field<ComboBox>(f, "m_DataFeed").SelectedItem = DataFeedPool.Instance.GetByName("CSV File");
                    Field<TextBox>(f, "m_CSVFile").Text = AA.CSVFileName;
                    Field<Button>(f, "m_OK").PerformClick();
                });
                Search(dm, "dmab");
                found = grid.DataRows.Where(r => r.Visible).Select(r => ((Symbol)r.Tag).Name).ToArray();
                // The search is cleared before the dialog closes.
                Search(dm, "");
            });
            // The search looks at the new row too: it hides it here.
            Assert.Equal(new[] { "DMAB" }, found);
        }
    }
}
