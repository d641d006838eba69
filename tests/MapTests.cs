/*
 * The tests drive the relative strength window and the market map from the main window and check
 * what they draw. Each test writes CSV symbols through TestData and pumps messages so the forms
 * can load the bars. It then reads private controls by name through Get, Call and Field from
 * WatchListTests. CsvSymbol hands back an existing symbol of the same name, so each test uses its
 * own names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Main;
using AlveNia.MarketMap;
using AlveNia.RelStrength;
using AlveNia.Symbols;
using AlveNia.WatchLists;
using Xunit;
using static AlveNia.Tests.WatchListTests;

namespace AlveNia.Tests
{
    public class MapTests
    {
        [Fact]
        public void InfluenceMapDrawsForSymbols()
        {
            frmMain main = App.Main;
            // Yesterday at 09:30; CsvSymbol writes one-minute bars from this time on.
            DateTime start = DateTime.Today.AddDays(-1).AddHours(9.5);
            // The closes are 100 + 0.5 i, so the 300th bar closes at 249.5, while the flat symbol
            // closes at 100 on every bar.
            ISymbol rising = TestData.CsvSymbol("IMR", 300, start, 100, 0.5);
            ISymbol flat = TestData.CsvSymbol("IMF", 300, start, 100, 0);
            IfrmRelativeStrength map = main.CreateRelStrengthWindow();
            map.SetSymbols(new List<ISymbol> { rising, flat }, new List<ISymbol> { flat });
            // This gives the window time to load the bars and fill its grid before the grid is
            // read.
            App.Pump(2000);

            DataGridView grid = (DataGridView)Get(Get(Forms.RelStrength, "relStrengthControl1"), "dataGridView1");
            Assert.True(grid.Visible);
            Assert.Equal("IMR", grid.Columns[0].HeaderText);
            // relative strength over 10 bars: 249.5 against 245 is 1.84 %
            Assert.Equal(1.8367, (double)grid[0, 0].Value, 3);
            // The flat symbol's closes never change, so its value is zero.
            Assert.Equal(0.0, (double)grid[1, 0].Value, 6);
        }

        [Fact]
        public void RemoveColumnRemovesTheRightClickedSymbol()
        {
            frmMain main = App.Main;
            DateTime start = DateTime.Today.AddDays(-1).AddHours(9.5);
            // All three symbols use the default closes, 100 + 0.5 i.
            ISymbol a = TestData.CsvSymbol("IRA", 300, start), b = TestData.CsvSymbol("IRB", 300, start), c = TestData.CsvSymbol("IRC", 300, start);
            main.CreateRelStrengthWindow().SetSymbols(new List<ISymbol> { a, b, c }, new List<ISymbol> { a });
            App.Pump(2000);

            // The current cell is in the first column; the user right-clicks the third header.
            object control = Get(Forms.RelStrength, "relStrengthControl1");
            DataGridView grid = (DataGridView)Get(control, "dataGridView1");
            // The current cell starts in the first column, so removal must follow the clicked
            // header and not the current cell.
            Assert.Equal(0, grid.CurrentCell.ColumnIndex);
            // The event has column 2 and row -1, a right click on the third header.
            Call(control, "dataGridView1_ColumnHeaderMouseClick", grid, new DataGridViewCellMouseEventArgs(2, -1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
            ((ContextMenuStrip)Get(control, "contextGrig")).Close();
            // The menu item's handler runs directly, as if Remove had been chosen.
            Call(control, "tsRemoveSymbol_Click", null, EventArgs.Empty);
            App.Pump(500);
            // Only IRC is gone; IRA and IRB keep their order.
            Assert.Equal(new[] { "IRA", "IRB" }, new[] { grid.Columns[0].HeaderText, grid.Columns[1].HeaderText });
            Assert.Equal(2, grid.ColumnCount);
        }

        [Fact]
        public void MarketMapDrawsForTheWatchList()
        {
            frmMain main = App.Main;
            frmWatchListView panel = Forms.WatchListPanel;
            panel.SelectWatchlist(ThreeSymbols("MMS"));
            Call(panel, "AddColumn", Field("PE", null));
            frmMarketMap map = Forms.MarketPampPanel;
            // The map's action runs only when the panel is hidden, so a panel already shown is
            // reused.
            if (!map.Visible)
                Call(main, "actMarketMap_Execute", null, EventArgs.Empty);
            ToolStripComboBox cbX = (ToolStripComboBox)Get(map, "cbX");
            ToolStripComboBox cbY = (ToolStripComboBox)Get(map, "cbY");
            // Each axis item is matched by its ToString text.
            foreach (object f in cbX.Items) if (f.ToString() == "MarketSector") cbX.SelectedItem = f;
            foreach (object f in cbY.Items) if (f.ToString() == "PE") cbY.SelectedItem = f;
            App.Pump(1500);

            // sectors across, PE from 5 to 25 up the numY cells
            double[,] cells = ((MarketMapControl)Get(map, "marketMapControl1")).Histogramm;
            Assert.Equal(2, cells.GetLength(0));
            int numY = (int)((NumericUpDown)Get(map, "numY")).Value;
            Assert.Equal(numY, cells.GetLength(1));
            // One symbol falls in each of the bottom, middle and top PE cells; the first two share
            // a sector.
            Assert.Equal(1, cells[0, 0]);
            Assert.Equal(1, cells[0, (numY - 1) / 2]);
            Assert.Equal(1, cells[1, numY - 1]);
        }
    }
}
