/*
 * Tests drive the watch list feature through the running application: the panel's rows and
 * indicator columns, the chooser and name editor dialogs, saving and loading, query limits, the
 * condition editor and the sector lists. Each test builds its own symbols and lists with a
 * distinct name prefix and registers them in the shared `WatchListContainer.Instance` singleton,
 * so tests can coexist. `Answer` schedules a reply to a modal dialog, so it must be called before
 * the step that opens that dialog. `Get` and `Call` reach non-public fields and handlers by
 * reflection, so tests act as the user's clicks would.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Indicators;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.WatchLists;
using AlveNia.WatchLists.Query;
using Xunit;

namespace AlveNia.Tests
{
    public class WatchListTests
    {
        /// <summary>
        /// A personal list of three CSV symbols, name0..name2, closing near 130, 170 and 210, with
        /// PE 5, 15 and 25.
        /// </summary>
        internal static StaticWatchList ThreeSymbols(string name)
        {
            DateTime start = DateTime.Today.AddDays(-2).AddHours(9.5);
            List<ISymbol> l = new List<ISymbol>();
            string[] sectors = { "Energy", "Energy", "Finance" };
            for (int i = 0; i < 3; i++)
            {
                // The asserted averages fit closes of base plus step times bar index over 300
                // bars; for i = 2 the last five closes are 208.5 to 209.7, which average 209.1.
                Symbol s = TestData.CsvSymbol(name + i, 300, start, 100 + 10 * i, 0.1 * (i + 1));
                s.Properties.MarketSector = sectors[i];
                s.Properties.PE = 5 + 10 * i;
                l.Add(s);
            }
            StaticWatchList wl = new StaticWatchList();
            wl.Name = name;
            wl.Symbols = l;
            // Registering the list in the Personal group lets the container, chooser and save code
            // find it by group and name.
            WatchListContainer.Instance.AddToGroup(WatchListGrop.Personal, wl);
            return wl;
        }

        internal static WLField Field(string staticField, string indicator)
        {
            WLField f = new WLField();
            // A null indicator makes a static column that reads the named symbol property;
            // otherwise the column is dynamic and `staticField` may stay null.
            f.Type = indicator == null ? WLField.ColumnType.Static : WLField.ColumnType.Dynamic;
            f.StaicField = staticField;
            if (indicator != null)
                f.Indicator = IndicatorDictionary.Instance.GetIndicatorByName(indicator);
            return f;
        }

        /// <summary>
        /// Answers the next dialog of type T that opens, through its own controls; a dialog that
        /// does not open within 20 s is not waited for.
        /// </summary>
        internal static void Answer<T>(Action<T> answer) where T : Form
        {
            // The always-true predicate accepts the first visible dialog of type T.
            Answer<T>(f => true, answer);
        }

        internal static void Answer<T>(Predicate<T> match, Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while the modal
            // dialog's own message loop runs, polling every 100 ms.
            Timer timer = new Timer();
            timer.Interval = 100;
            DateTime end = DateTime.Now.AddSeconds(20);
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible && match((T)f))
                    {
                        // The timer stops before `answer` runs, so a slow answer is not entered
                        // again by later ticks.
                        timer.Stop();
                        try
                        {
                            answer((T)f);
                        }
                        catch (Exception ex)
                        {
                            // a failed answer closes the dialog, so the test goes on to fail
                            Console.WriteLine(ex);
                            f.DialogResult = DialogResult.Cancel;
                        }
                        return;
                    }
                // Once 20 s pass with no match, polling ends; a dialog that opens later stays
                // open.
                if (DateTime.Now > end)
                    timer.Stop();
            };
            timer.Start();
        }

        internal static object Get(object o, string field)
        {
            // Only the runtime type is searched for a non-public instance field; a missing name
            // gives a null `FieldInfo` and a `NullReferenceException`.
            return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static object Call(object o, string method, params object[] args)
        {
            // The method is looked up by name alone and `args` are passed as given, so they must
            // match its parameters.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static Xceed.Grid.DataRow Row(frmWatchListGroups f, WatchList wl)
        {
            // A row matches when its Name cell holds this very list object, compared by reference;
            // null comes back if none does.
            foreach (Xceed.Grid.DataRow row in ((Xceed.Grid.GridControl)Get(f, "m_Grid")).DataRows)
                if (row.Cells["Name"].Value == wl)
                    return row;
            return null;
        }

        [Fact]
        public void StaticAndQueryListsShowRowsAndComputedColumns()
        {
            App.Main.ShowWatchListPanel();
            frmWatchListView panel = Forms.WatchListPanel;
            StaticWatchList wl = ThreeSymbols("WLS");
            panel.SelectWatchlist(wl);
            // Add Column, as the panel's menu does it
            Call(panel, "AddColumn", Field(null, "SMA"));
            // Pumping lets the panel fill and compute its indicator cells before the table is
            // read.
            App.Pump(1500);
            RealTimeTable t = panel.RTTable;
            Assert.Equal(3, t.Rows.Count);
            DataRow r0 = t.Rows.Find("WLS0");
            Assert.Equal("Energy", r0["MarketSector"]);
            // SMA(5) of closes 129.5..129.9
            Assert.Equal(129.7, ((CellContentIndicator)r0["SMA(5, Close)"]).Value, 6);
            // WLS2's closes 208.5 to 209.7 average 209.1.
            Assert.Equal(209.1, ((CellContentIndicator)t.Rows.Find("WLS2")["SMA(5, Close)"]).Value, 6);

            // the query keeps the rows of its parent whose SMA is over 150 and PE under 20
            QueryWatchList q = new QueryWatchList();
            q.Name = "WLQ";
            q.Parent = wl;
            QueryCondition c = new QueryCondition();
            c.Field = Field(null, "SMA");
            c.Condition = new BetweenCondition(BetweenCondition.ConditionType.Greater, 150, 0);
            q.Conditions.Add(c);
            c = new QueryCondition();
            c.Field = Field("PE", null);
            c.Condition = new BetweenCondition(BetweenCondition.ConditionType.Less, 20, 0);
            q.Conditions.Add(c);
            // WLS0 fails the SMA limit (129.7) and WLS2 the PE limit (25), so only WLS1, with SMA
            // 169.4 and PE 15, passes both.
            panel.SelectWatchlist(q);
            App.Pump(1000);
            List<ISymbol> rows = panel.GetCurrentSymbols();
            Assert.Equal("WLS1", Assert.Single(rows).Name);
            // The filtered view holds just WLS1, whose closes 169.0 to 169.8 average 169.4.
            Assert.Equal(169.4, ((CellContentIndicator)panel.RTTable.DefaultView[0]["SMA(5, Close)"]).Value, 6);
        }

        [Fact]
        public void ListsAreRenamedGroupedSavedAndLoaded()
        {
            // Only the access to `App.Main` matters here; the string is discarded.
            App.Main.ToString();
            WatchListContainer c = WatchListContainer.Instance;
            WatchList wl = ThreeSymbols("WLR");

            // in the watch list chooser the list is made a favourite, then picked from the favourites
            Answer<frmWatchListGroups>(f =>
            {
                Call(f, "btGroup_Click", Get(f, "btPesonal"), EventArgs.Empty);
                Call(f, "CellF_Click", Row(f, wl).Cells["F"], EventArgs.Empty);
                Call(f, "btGroup_Click", Get(f, "btFavorite"), EventArgs.Empty);
                Call(f, "CellName_Click", Row(f, wl).Cells["Name"], EventArgs.Empty);
            });
            Call(Forms.WatchListPanel, "miSelect_Click", null, EventArgs.Empty);
            Assert.Same(wl, Forms.WatchListPanel.SelectedWatchlist);
            Assert.Contains(wl, c.GetByGroup(WatchListGrop.Favorite));

            // renamed through the name editor
            Answer<frmWatchListNameEditor>(f => { ((TextBox)Get(f, "edName")).Text = "WLR2"; ((TextBox)Get(f, "edTicker")).Text = "WLRT"; ((Button)f.AcceptButton).PerformClick(); });
            // The name editor answered above opens here; the true result and the new name show
            // that the accepted edit reached `wl`.
            Assert.True(c.EditWatchList(ref wl));
            Assert.Equal("WLR2", wl.Name);
            Assert.Same(wl, c.GetByGroupAndName(WatchListGrop.Personal, "WLR2"));
            Assert.Equal(WatchListGrop.Personal, c.GetWatchlistGroup(wl));
            // its average index now goes by the ticker
            Assert.Null(SymbolProvider.Instance.GetSymbol("&WLR"));
            // The list's average index lives in the symbol provider under "&" and the ticker, and
            // the lookup under "&WLR" finds nothing.
            Assert.IsType<PseudoSymbol>(SymbolProvider.Instance.GetSymbol("&WLRT"));
            Assert.Contains(wl, c.GetByGroup(WatchListGrop.Favorite));
            // a new list under the old name is no favourite
            StaticWatchList other = new StaticWatchList();
            other.Name = "WLR";
            c.AddToGroup(WatchListGrop.Personal, other);
            Assert.DoesNotContain(other, c.GetByGroup(WatchListGrop.Favorite));
            c.Remove(WatchListGrop.Personal, other);

            // saved, changed, and loaded back, with a query on the list
            QueryWatchList q = new QueryWatchList();
            q.Name = "WLRQ";
            q.Parent = wl;
            QueryCondition qc = new QueryCondition();
            qc.Field = Field("MarketSector", null);
            qc.Condition = new OneOfCondition(new List<string> { "Energy" });
            q.Conditions.Add(qc);
            c.AddToGroup(WatchListGrop.Query, q);
            // After saving, both lists are removed and checked gone, along with the index symbol,
            // so the private `Load` must rebuild them from the saved state.
            c.Save();
            c.Remove(WatchListGrop.Personal, wl);
            c.Remove(WatchListGrop.Query, q);
            Assert.Null(c.GetByName("WLR2"));
            Assert.Null(SymbolProvider.Instance.GetSymbol("&WLRT"));
            Call(c, "Load");
            StaticWatchList back = (StaticWatchList)c.GetByGroupAndName(WatchListGrop.Personal, "WLR2");
            Assert.Equal(3, back.Count);
            Assert.Contains(back, c.GetByGroup(WatchListGrop.Favorite));
            QueryWatchList qback = (QueryWatchList)c.GetByGroupAndName(WatchListGrop.Query, "WLRQ");
            Assert.Same(back, qback.Parent);
            // WLR0 and WLR1 are in Energy and WLR2 in Finance, so the reloaded query, reattached
            // to the reloaded parent, shows two rows.
            Assert.Equal(2, qback.Table.DefaultView.Count);
            Assert.NotNull(c.GetByGroupAndName(WatchListGrop.System, "All Symbols"));
        }

        [Fact]
        public void QueryLimitIsUsedWithAllItsDecimals()
        {
            App.Main.ToString();
            QueryWatchList q = new QueryWatchList();
            q.Name = "WLDQ";
            q.Parent = ThreeSymbols("WLD");
            QueryCondition c = new QueryCondition();
            c.Field = Field("PE", null);
            // Cut to 15.00, this limit would reject PE 15 and leave one row instead of two.
            c.Condition = new BetweenCondition(BetweenCondition.ConditionType.Greater, 14.996, 0);
            q.Conditions.Add(c);
            // PE 15 and 25 are over 14.996
            Assert.Equal(2, q.Table.DefaultView.Count);
        }

        [Fact]
        public void ConditionTypeIsChangedWhileTheMaximumIsEmpty()
        {
            BetweenCondition condition = new BetweenCondition(BetweenCondition.ConditionType.Greater, 1, 2);
            // Clearing the maximum and then picking Between must still change the condition's type
            // through the editor's combo box.
            BetweenConditionEditor editor = new BetweenConditionEditor(condition);
            ((TextBox)Get(editor, "edMax")).Text = "";
            ((ComboBox)Get(editor, "cmbType")).SelectedItem = BetweenCondition.ConditionType.Between;
            Assert.Equal(BetweenCondition.ConditionType.Between, condition.Type);
        }

        [Fact]
        public void SectorListKeepsAllItsSymbolsWhenAnIndustryHasItsName()
        {
            App.Main.ToString();
            string[] industries = { "WLI Tech", "WLI Soft" };
            for (int i = 0; i < 2; i++)
            {
                // Both symbols sit in sector "WLI Tech", and the first also has an industry of
                // that exact name.
                Symbol s = TestData.CsvSymbol("WLI" + i, 5, DateTime.Today.AddDays(-2).AddHours(9.5));
                s.Properties.MarketSector = "WLI Tech";
                s.Properties.Industry = industries[i];
            }
            WatchListContainer.Instance.CreateSystemLists();
            List<StaticWatchList> sector = new List<StaticWatchList>();
            // Lists with no parent are taken as sector lists, so exactly one should be named "WLI
            // Tech" and hold both symbols, not just the one whose industry shares the name.
            foreach (WatchList wl in WatchListContainer.Instance.GetByGroup(WatchListGrop.Industry))
                if (wl.Name == "WLI Tech" && ((StaticWatchList)wl).Parent == null)
                    sector.Add((StaticWatchList)wl);
            Assert.Equal(2, Assert.Single(sector).Count);
        }
    }
}
