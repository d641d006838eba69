/*
 * Drives the beacon panel through the main window. DailySymbol writes CSV history for the breadth
 * symbols, BeaconItem finds Beacons menu entries by their tags, and the tests click those entries
 * and then read the panel's controller and lamps by member name. Both tests start from
 * Forms.GlobalPanel with its tabs reset. They depend on the order of their steps: an index enters
 * the index map before the menu is rebuilt, each dialog answer is set up before the action that
 * opens the dialog, and the controller is fetched again after a load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Lamps;
using AlveNia.Lamps.UI;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.Symbols.UI;
using Xunit;
using static AlveNia.Tests.WatchListTests;

namespace AlveNia.Tests
{
    public class BeaconTests
    {
        /// <summary>
        /// A CSV symbol with one bar a day for the last days, closing at close.
        /// </summary>
        internal static Symbol DailySymbol(string name, int days, double close)
        {
            // The CSV file set up for this name is overwritten below, so only the rows built here
            // count.
            Symbol s = TestData.CsvSymbol(name, 1, DateTime.Today);
            // Fields are split by the current culture's list separator, so in a culture whose
            // decimal mark is a comma the separator is not a comma and numbers keep their own
            // field.
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            StringBuilder sb = new StringBuilder();
            // Counts down so the rows run oldest first. For example, days = 80 gives 80 rows, from
            // 80 days ago to yesterday, each at 10:00. After the time come the fields close, close
            // + 1, close - 1, close and 1000.
            for (int i = days; i > 0; i--)
                sb.AppendLine(string.Join(sep, new string[] { DateTime.Today.AddDays(-i).AddHours(10).ToString(CultureInfo.CurrentCulture),
                    close.ToString(), (close + 1).ToString(), (close - 1).ToString(), close.ToString(), "1000" }));
            // TrimEnd drops the line break that AppendLine leaves after the last row.
            File.WriteAllText(s.CSVFileName, sb.ToString().TrimEnd());
            return s;
        }

        /// <summary>
        /// Searches the Beacons menu and one level of submenus for the first item whose tag passes
        /// the predicate. Separators and untagged items are skipped. Null comes back when nothing
        /// matches, so a caller's PerformClick then throws NullReferenceException.
        /// </summary>
        static ToolStripMenuItem BeaconItem(frmMain main, Predicate<object> tag)
        {
            foreach (ToolStripItem item in ((ToolStripMenuItem)Get(main, "miBeacons")).DropDownItems)
            {
                ToolStripMenuItem mi = item as ToolStripMenuItem;
                if (mi == null) continue;
                if (mi.Tag != null && tag(mi.Tag)) return mi;
                foreach (ToolStripItem sub in mi.DropDownItems)
                    if (sub.Tag != null && tag(sub.Tag)) return (ToolStripMenuItem)sub;
            }
            return null;
        }

        [Fact]
        public void IndexAndBreadthBeaconsShowInThePanel()
        {
            frmMain main = App.Main;
            // Advances close at 1500 and declines at 1000. That pair gives the breadth lamp's
            // expected last point of 1500 / 1000 = 1.5.
            DailySymbol(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.NYSE_ISSUES_ADVANCES), 80, 1500);
            DailySymbol(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.NYSE_ISSUES_DECLINES), 80, 1000);
            TestData.CsvSymbol("BCIX", 300, DateTime.Today.AddDays(-1).AddHours(9.5));

            // the index goes into the index map, and the Beacons menu offers it
            using (frmIndexNames names = new frmIndexNames())
            {
                names.Show();
                DataGridView grid = (DataGridView)Get(names, "m_Grid");
                grid.Rows.Add("Beacon Test Index", "BTI", "BCIX", IndexGroup.Major_Stocks_Markets_Indexes);
                Call(names, "btOk_Click", null, EventArgs.Empty);
            }
            // The menu is rebuilt only after btOk_Click has stored the new index. Built earlier,
            // it has no item tagged with Beacon Test Index, and the click below would be made on
            // null.
            Call(main, "InitLampsMenu");
            frmBeaconPanel panel = Forms.GlobalPanel;
            // The reset gives a known set of tabs whatever earlier tests left.
            Call(panel, "actResetTabs_Execute", null, EventArgs.Empty);

            // The breadth beacon is clicked before the index beacon, so it is Lamps[0] and the
            // index is Lamps[1] in the active tab.
            BeaconItem(main, t => t is MarketIndices && (MarketIndices)t == MarketIndices.AdvanceDeclineRatio).PerformClick();
            BeaconItem(main, t => t is IndexerRecord && ((IndexerRecord)t).MnemoName == "Beacon Test Index").PerformClick();
            // The long pump lets the lamps load their data and paint before their private fields
            // are read.
            App.Pump(2000);

            Assert.True(panel.Visible);
            GlobalPanelTabsController tabs = (GlobalPanelTabsController)Get(panel, "m_Controller");
            Assert.Equal(ExchangeType.NYSE, tabs.ActiveTab.Exchange);
            MarketLampControl breadth = (MarketLampControl)tabs.ActiveTab.Lamps[0];
            IndexLampControl index = (IndexLampControl)tabs.ActiveTab.Lamps[1];
            Assert.False((bool)Get(breadth, "m_IsWaitingData"));
            Assert.Equal(1.5, (double)Get(breadth, "m_LastPoint"), 6);
            Assert.Equal("BCIX", ((IndexLampParameters)index.GetParameters()).Symbol.Name);
            Assert.True((float)Get(index, "m_Factor") > 0);
            // the small size takes 60 %
            ToolStripComboBox size = (ToolStripComboBox)Get(panel, "m_BeaconSizeSelector");
            // The check uses integer arithmetic. For example, a normal width of 205 expects 205 *
            // 6 / 10 = 123 at index 0, and index 1 brings back 205.
            int normal = index.Width;
            size.SelectedIndex = 0;
            Assert.Equal(normal * 6 / 10, index.Width);
            size.SelectedIndex = 1;
            Assert.Equal(normal, index.Width);

            // without the breadth symbols of its exchange a beacon waits for data
            ((TabControl)Get(panel, "m_tabControl")).SelectedIndex = 1;
            Assert.Equal(ExchangeType.NASDAQ, tabs.ActiveTab.Exchange);
            // Only NYSE breadth files were written, so the new lamp on the NASDAQ tab has nothing
            // to read even after the short pump.
            BeaconItem(main, t => t is MarketIndices && (MarketIndices)t == MarketIndices.AdvanceDeclineRatio).PerformClick();
            App.Pump(500);
            Assert.True((bool)Get((MarketLampControl)tabs.ActiveTab.Lamps[0], "m_IsWaitingData"));
        }

        /// <summary>
        /// Answers the next message box.
        /// </summary>
        static void AnswerMessage(DialogResult result)
        {
            // The message box is matched by its type name and answered by setting its
            // DialogResult.
            Answer<Form>(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);
        }

        [Fact]
        public void PanelTabsAreAddedEditedRemovedAndKept()
        {
            // Reading App.Main starts the program and shows the main window on first use; the
            // result itself is not needed.
            App.Main.ToString();
            frmBeaconPanel panel = Forms.GlobalPanel;
            GlobalPanelTabsController tabs = (GlobalPanelTabsController)Get(panel, "m_Controller");
            TabControl tc = (TabControl)Get(panel, "m_tabControl");
            // The reset sets the count to the three default tabs, whatever the other test added.
            Call(panel, "actResetTabs_Execute", null, EventArgs.Empty);
            Assert.Equal(3, tc.TabPages.Count);

            // added through the tab dialog; a name in use is refused
            DialogResult refused = DialogResult.OK;
            // The handler is registered before actAddTab_Execute opens the dialog. The first
            // accept, with the name NYSE, is refused: the message box it raises is answered by the
            // AnswerMessage set just before, and the dialog result that stays None is kept in
            // refused.
            Answer<frmAddGlobalPanelTab>(f =>
            {
                ((TextBox)Get(f, "edName")).Text = "NYSE";
                AnswerMessage(DialogResult.OK);
                ((Button)f.AcceptButton).PerformClick();
                refused = f.DialogResult;
                ((TextBox)Get(f, "edName")).Text = "Mine";
                ((ComboBox)Get(f, "cbExchange")).SelectedItem = ExchangeType.AMEX;
                ((Button)f.AcceptButton).PerformClick();
            });
            Call(panel, "actAddTab_Execute", null, EventArgs.Empty);
            Assert.Equal(DialogResult.None, refused);
            Assert.Equal(4, tc.TabPages.Count);
            Assert.Equal("Mine", tabs.ActiveTab.Name);
            Assert.Equal(ExchangeType.AMEX, tabs.ActiveTab.Exchange);
            // An Arms lamp on the new tab gives the edit, save and load below something to carry.
            MarketLampParameters par = new MarketLampParameters();
            par.Type = MarketIndices.Arms;
            panel.AddMarketLamp(par);

            // edited: the breadth beacons of the tab follow its exchange
            Answer<frmAddGlobalPanelTab>(f =>
            {
                ((TextBox)Get(f, "edName")).Text = "Mine NYSE";
                ((ComboBox)Get(f, "cbExchange")).SelectedItem = ExchangeType.NYSE;
                ((Button)f.AcceptButton).PerformClick();
            });
            Call(panel, "actEditTab_Execute", null, EventArgs.Empty);
            Assert.Equal("Mine NYSE", tc.SelectedTab.Text);
            // The Arms lamp was added while the tab was AMEX; after the edit its parameters read
            // NYSE.
            Assert.Equal(ExchangeType.NYSE, ((MarketLampParameters)tabs.ActiveTab.Lamps[0].GetParameters()).Exchange);

            // kept over a save and a load
            Call(panel, "Save");
            Call(panel, "LoadOrDefaultTabController");
            // m_Controller is fetched again after the load, so the checks below look at what was
            // loaded rather than at the reference held from before.
            tabs = (GlobalPanelTabsController)Get(panel, "m_Controller");
            Assert.Equal(4, tc.TabPages.Count);
            Assert.Equal("Mine NYSE", tabs.ActiveTab.Name);
            Assert.Equal(MarketIndices.Arms, ((MarketLampParameters)tabs.ActiveTab.Lamps[0].GetParameters()).Type);

            // removed after the question
            AnswerMessage(DialogResult.Yes);
            // The Yes answer was queued before this call, because the question is modal and would
            // otherwise wait.
            Call(panel, "actRemoveTab_Execute", null, EventArgs.Empty);
            Assert.Equal(3, tc.TabPages.Count);
            // tabs is the reloaded controller here, and the removed name counts as free again.
            Assert.False(tabs.IsNameUsed("Mine NYSE", null));
        }
    }
}
