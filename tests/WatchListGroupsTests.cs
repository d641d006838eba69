/*
 * The tests drive the modal watch-list picker. Choose starts a 50 ms timer and then calls
 * ChooseWatchList. On the first tick that finds the dialog visible, the timer stops and a check
 * runs against the dialog's grid. Checks switch tabs through the btGroup_Click handler and click
 * cells by sending mouse down and up at pixel positions worked out from column widths. An
 * exception inside a check is kept and thrown again, wrapped, after the dialog returns, so the
 * test fails instead of the error being lost in the tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlveNia.Symbols;
using AlveNia.WatchLists;
using Xceed.Grid;
using Xunit;
using static AlveNia.Tests.DataManagerTests;

namespace AlveNia.Tests
{
    /// <summary>
    /// The watch-list picker (frmWatchListGroups.ChooseWatchList), opened modally and driven from
    /// a timer inside its loop, which always closes it.
    /// </summary>
    public class WatchListGroupsTests
    {
        static StaticWatchList Personal
        {
            get
            {
                Assert.NotNull(App.Main);
                // The list is created the first time and found by group and name after that, so
                // later tests reuse it with its one symbol.
                StaticWatchList wl = (StaticWatchList)WatchListContainer.Instance.GetByGroupAndName(WatchListGrop.Personal, "WLG Personal");
                if (wl == null)
                {
                    wl = new StaticWatchList();
                    wl.Name = "WLG Personal";
                    // A single symbol, which is why the Count cell later reads 1.
                    wl.Symbols = new List<ISymbol> { TestData.CsvSymbol("WLGA", 5, new DateTime(2020, 1, 2, 10, 0, 0)) };
                    WatchListContainer.Instance.AddToGroup(WatchListGrop.Personal, wl);
                }
                return wl;
            }
        }

        static WatchListDescriptor Choose(Action<frmWatchListGroups, GridControl> check)
        {
            Exception error = null;
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                // Until the modal dialog is visible, the tick returns and waits for the next one.
                frmWatchListGroups f = Application.OpenForms.OfType<frmWatchListGroups>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // The timer stops first so the check runs only once.
                t.Stop();
                // DialogResult is reset to None so the finally can tell whether the check's click
                // closed the dialog; if not, setting Cancel closes it.
                f.DialogResult = DialogResult.None;
                try { check(f, Field<GridControl>(f, "m_Grid")); }
                catch (Exception ex) { error = ex; }
                finally { if (f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Cancel; }
            };
            t.Start();
            WatchListDescriptor d;
            // The timer is disposed even if ChooseWatchList throws.
            try { d = frmWatchListGroups.ChooseWatchList(); } finally { t.Dispose(); }
            if (error != null) throw new Exception("in dialog", error);
            return d;
        }

        static void Tab(frmWatchListGroups f, string button)
        {
            // The handler gets the toolbar button as sender, as a real click would give it.
            Call(f, "btGroup_Click", Field<ToolStripButton>(f, button), EventArgs.Empty);
        }

        /// <summary>
        /// Single throws unless exactly one row shows the list.
        /// </summary>
        static DataRow RowOf(GridControl grid, WatchList wl) { return grid.DataRows.Single(r => r.Cells["Name"].Value == wl); }

        /// <summary>A left click through the grid's mouse handling, x pixels into the row.</summary>
        static void Click(GridControl grid, Row row, int x)
        {
            // The click goes x pixels from the row's left edge, at half its height.
            System.Drawing.Rectangle r = row.DisplayRectangle;
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                Call(grid, m, new MouseEventArgs(MouseButtons.Left, 1, r.X + x, r.Y + r.Height / 2, 0));
        }

        /// <summary>Where a cell of a data row begins, from the visible columns before it.</summary>
        static int CellX(GridControl grid, string field)
        {
            // This sums the widths of the visible columns before the field and adds 3 to land
            // inside the cell; with Name first, CellX of Name is 3. With Name 120 and Count 50
            // wide, CellX of E is 173.
            return grid.Columns.TakeWhile(c => c.FieldName != field).Where(c => c.Visible).Sum(c => c.Width) + 3;
        }

        [Fact]
        public void ListsWatchListsByGroupAndReturnsTheClickedOne()
        {
            StaticWatchList wl = Personal;
            WatchListDescriptor d = Choose((f, grid) =>
            {
                Tab(f, "btSystem");
                // The System tab must list every system list except Marked Symbols, in the
                // container's order.
                Assert.Equal(WatchListContainer.Instance.GetByGroup(WatchListGrop.System).Where(w => w.Name != "Marked Symbols"),
                    grid.DataRows.Select(r => (WatchList)r.Cells["Name"].Value));
                Assert.Equal(new[] { "Name", "Count", "F" }, grid.Columns.Select(c => c.FieldName));

                Tab(f, "btPesonal");
                // The Personal tab shows more columns than the System tab: E and D are added.
                Assert.Equal(new[] { "Name", "Count", "E", "D", "F" }, grid.Columns.Select(c => c.FieldName));
                Assert.Equal(1, RowOf(grid, wl).Cells["Count"].Value);
                // A click on the Name cell picks the list and closes the dialog, so Choose returns
                // it.
                Click(grid, RowOf(grid, wl), CellX(grid, "Name"));
            });
            Assert.Same(wl, d.m_WatchList);
            Assert.Equal(WatchListGrop.Personal, d.m_Group);
        }

        [Fact]
        public void IndustryTabGroupsIndustriesUnderTheirSectorAndPicksTheSector()
        {
            Assert.NotNull(App.Main);
            foreach (string[] n in new[] { new[] { "WLGB", "WLGInd1" }, new[] { "WLGC", "WLGInd2" } })
            {
                // The added event is raised only for a symbol that did not exist yet, since
                // CsvSymbol reuses existing ones.
                bool isNew = SymbolProvider.Instance.GetSymbol(n[0]) == null;
                Symbol s = TestData.CsvSymbol(n[0], 5, new DateTime(2020, 1, 2, 10, 0, 0));
                s.Properties.MarketSector = "WLGSec";
                s.Properties.Industry = n[1];
                if (isNew) SymbolProvider.Instance.FireSymbolAddedEvent(s);
            }
            WatchListDescriptor d = Choose((f, grid) =>
            {
                Tab(f, "btIndustry");
                Assert.False(grid.Columns["Root"].Visible);
                GroupBase sector = grid.Groups.Single(g => g.Title == "WLGSec");
                // The header title holds the sector name and its number of industries, here two.
                Assert.Equal("WLGSec;2", ((Group)sector).HeaderRows[0].Title);
                // Only industry lists are rows; their sector list is the group.
                Assert.Equal(new[] { "WLGInd1", "WLGInd2" }, sector.GetSortedDataRows(true).Select(r => r.Cells["Name"].Value.ToString()));
                Assert.True(sector.Collapsed);
                // A click on the collapsed group's header picks the sector list itself.
                Click(grid, ((Group)sector).HeaderRows[0], 30);
            });
            Assert.Equal("WLGSec", d.m_WatchList.Name);
            // The picked sector list has no parent.
            Assert.Null(((StaticWatchList)d.m_WatchList).Parent);
            Assert.Equal(WatchListGrop.Industry, d.m_Group);
        }

        [Fact]
        public void FavouriteStarAddsAndRemovalTakesItOffWithoutAsking()
        {
            StaticWatchList wl = Personal;
            WatchListDescriptor d = Choose((f, grid) =>
            {
                Tab(f, "btPesonal");
                // A click on the F cell from the Personal tab adds the list to Favorite.
                Click(grid, RowOf(grid, wl), CellX(grid, "F"));
                Assert.Contains(wl, WatchListContainer.Instance.GetByGroup(WatchListGrop.Favorite));

                Tab(f, "btFavorite");
                Assert.Equal(new[] { "Name", "D" }, grid.Columns.Select(c => c.FieldName));
                // A click on the D cell in Favorite removes the entry at once, while the list
                // stays in Personal.
                Click(grid, RowOf(grid, wl), CellX(grid, "D"));
                Assert.DoesNotContain(wl, WatchListContainer.Instance.GetByGroup(WatchListGrop.Favorite));
                Assert.DoesNotContain(grid.DataRows, r => r.Cells["Name"].Value == wl);
                Assert.Same(wl, WatchListContainer.Instance.GetByGroupAndName(WatchListGrop.Personal, wl.Name));
            });
            // Closed without a choice.
            Assert.Null(d.m_WatchList);
            // The group is still reported from the last tab shown, even when nothing was chosen.
            Assert.Equal(WatchListGrop.Favorite, d.m_Group);
        }
    }
}
