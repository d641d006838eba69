using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.Charts.Relativity;
using AlveNia.CommonTypes;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.Symbols.UI;
using Xceed.Grid;
using Xunit;
using static AlveNia.Tests.ChartTests;
using static AlveNia.Tests.DataManagerTests;

namespace AlveNia.Tests
{
    /// <summary>
    /// Bars of a symbol no chart has shown yet: they come from its feed for a series that follows
    /// the chart's main series, for the relativity panel, the pyramid view and the export.
    /// </summary>
    public class SecondSymbolTests : IDisposable
    {
        // The chart window's guard for dialogs and message boxes, and its cleaning up.
        ChartTests m_Chart;

        public void Dispose()
        {
            if (m_Chart != null) m_Chart.Dispose();
        }

        frmChart Chart(string name, int bars)
        {
            m_Chart = new ChartTests();
            return OpenChart(name, bars);
        }

        /// <summary>A CSV symbol of 300 minute bars from the charts' start, closes first + i * step.</summary>
        static Symbol Second(string name, double first, double step)
        {
            return TestData.CsvSymbol(name, 300, Start, first, step);
        }

        [Fact]
        public void AddedBarSeriesOfAnotherSymbolHasItsBars()
        {
            frmChart frm = Chart("SSMAIN1", 300);
            Symbol b = Second("SSBARS", 50, 1);
            m_Chart.Answer(() => frm.actAddBarSeries_Execute(null, EventArgs.Empty), f =>
            {
                Field<ctrlSymbolSelect>(f, "SymbolSelector").Symbol = b;
                Ok(f);
            });
            App.Pump(500);
            BarSeriesDO added = frm.ChartSet.BarSeriesList.Single(s => s.BarSeriesInfo.Symbol == b);
            // The main series' 200 bars and the five before them.
            Assert.Equal(205, added.Bars.Count);
            Assert.Equal(Start.AddMinutes(299), added.Bars.LastBar.DateTime);
            Assert.Equal(50 + 299, added.Bars.LastBar.Close);
            Assert.Empty(m_Chart.m_Messages);
        }

        /// <summary>
        /// The main window's relativity panel. The panel of one disposed earlier (ResourceTests)
        /// would still follow the active chart and switch its tools back: it is let go first.
        /// </summary>
        static ctrlRelativityPanel RelativityPanel()
        {
            Assert.NotNull(App.Main);
            ctrlRelativityPanel panel = Field<ctrlRelativityPanel>(Forms.RelativityPanel, "ctrlRelativityPanel1");
            foreach (Delegate d in Field<EventHandler>(ChartTracker.Instance, "ActiveChartChanged").GetInvocationList())
                if (d.Target is ctrlRelativityPanel && d.Target != panel)
                    ChartTracker.Instance.ActiveChartChanged -= (EventHandler)d;
            return panel;
        }

        /// <summary>
        /// A chart with the relativity panel's box named text set to a second symbol and the check
        /// box named check on while test runs; off again after, or closing the chart clears the
        /// name of a checked box.
        /// </summary>
        void WithRelativity(string main, string second, string text, string check, Action<frmChart, Symbol> test)
        {
            ctrlRelativityPanel panel = RelativityPanel();
            frmChart frm = Chart(main, 300);
            Symbol s = Second(second, 50, 1);
            Field<Control>(panel, text).Text = second;
            Field<CheckBox>(panel, check).Checked = true;
            App.Pump(500);
            try { test(frm, s); }
            finally { Field<CheckBox>(panel, check).Checked = false; }
            Assert.Empty(m_Chart.m_Messages);
        }

        [Fact]
        public void RelativityPanelCustomSymbolHasItsBars()
        {
            WithRelativity("SSMAIN2", "SSCUST", "tbSymbolName", "chbSymbol", (frm, b) =>
            {
                Assert.True(frm.ChartSet.RelativityManager.CustomBarSeries);
                BarSeriesDO custom = frm.ChartSet.BarSeriesList.Single(s => s.BarSeriesInfo.Symbol == b);
                Assert.Equal(205, custom.Bars.Count);
                Assert.Equal(50 + 299, custom.Bars.LastBar.Close);
            });
        }

        [Fact]
        public void RelativityPanelKeepsTheCustomSymbolOfAChartLeftAndComeBackTo()
        {
            WithRelativity("SSMAIN4", "SSKEEP", "tbSymbolName", "chbSymbol", (frm, b) =>
            {
                OpenChart("SSOTHER", 50);
                MainWindowTests.ClickTab(frm);
                App.Pump(500);
                Assert.Same(frm.ChartSet, ChartTracker.Instance.ActiveChart);
                Assert.True(frm.ChartSet.RelativityManager.CustomBarSeries);
                Assert.Single(frm.ChartSet.BarSeriesList, s => s.BarSeriesInfo.Symbol == b);
            });
        }

        [Fact]
        public void ClearingAChartWithARelativityPanelIsRefused()
        {
            WithRelativity("SSMAIN5", "SSCLR", "tbRS_Custom", "chbRS_Custom", (frm, c) =>
            {
                int count = frm.ChartSet.Subwindows.Length;
                frm.ChartSet.Clear();
                App.Pump(300);
                Assert.Equal(count, frm.ChartSet.Subwindows.Length);
                Assert.Single(m_Chart.m_Messages);
                m_Chart.m_Messages.Clear();
            });
        }

        [Fact]
        public void RelativityPanelRelativeStrengthToASymbolHasValues()
        {
            WithRelativity("SSMAIN3", "SSRS", "tbRS_Custom", "chbRS_Custom", (frm, c) =>
            {
                RelativeStrengthDO rs = frm.ChartSet.Subwindows.SelectMany(sw => sw.ChartPanel.DrawingObjects.OfType<RelativeStrengthDO>()).Single();
                Assert.Same(c, rs.Symbol2);
                // (A / C) / (A0 / C0) * 100 over the chart's bars: closes 100 + 0.5 i and 50 + i.
                Func<DateTime, double> ratio = t => (100 + 0.5 * (t - Start).TotalMinutes) / (50 + (t - Start).TotalMinutes);
                Assert.Equal(rs.Bars.Count, rs.Values.Length);
                Assert.Equal(ratio(rs.Bars.LastBar.DateTime) / ratio(rs.Bars[0].DateTime) * 100, rs.Values.Last(), 6);
            });
        }

        [Fact]
        public void PyramidViewDailyLayerHasItsBars()
        {
            // Minute bars from a Monday morning to the Wednesday noon, charted by the minute only.
            frmChart frm = Chart("SSPYR", 3000);
            ToolStripItem item = Field<ToolStripMenuItem>(frm, "miMountain").DropDownItems[2];
            Call(frm, "MountainMenuItem_Click", item, EventArgs.Empty);
            App.Pump(500);
            ChartSet pyramid = Forms.Main.DockPanel.Documents.OfType<frmChart>().Single(c => c != frm).ChartSet;
            BarSeriesDO daily = pyramid.BarSeriesList.Single(s => s.BarSeriesInfo.TimeFrame == TimeFrame.TF_DAILY);
            // The days the 30-minute bars span to their end; each closes at 23:59, 868 minutes after the start.
            Assert.Equal(new[] { Start.Date, Start.Date.AddDays(1) }, daily.Bars.Select(x => x.DateTime.Date));
            Assert.Equal(new[] { 100 + 0.5 * 868, 100 + 0.5 * (868 + 1440) }, daily.Bars.Select(x => x.Close));
            Assert.Empty(m_Chart.m_Messages);
        }

        [Fact]
        public void DataManagerExportWritesTheBarsOfASymbolNeverCharted()
        {
            Assert.NotNull(App.Main);
            Symbol s = TestData.CsvSymbol("SSEXP", 5, Start);
            string file = Path.Combine(Path.GetTempPath(), "ssexp-out.csv");
            File.Delete(file);
            // A Data Manager of its own lists the symbol base as it is. The program's one takes a
            // symbol in through the added event, on which the watch lists ask for the bars of all
            // symbols; and it is left as the other tests know it.
            frmDataManager dm = new frmDataManager();
            // The save dialog gets the file's path and is answered from a timer inside its loop.
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                if (f == null) return;
                t.Stop();
                object sd = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                Func<string, object> part = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sd);
                ((ComboBox)part("fileNameComboBox")).Text = file;
                ((Button)part("openSaveButton")).PerformClick();
            };
            try
            {
                GridControl grid = Field<GridControl>(dm, "m_Grid");
                grid.SelectedRows.Add(grid.DataRows.First(r => r.Tag == s));
                Assert.Null(s.GetCachedBarListClone(TimeFrame.TF_MINUTE));
                t.Start();
                Call(dm, "actExport_Execute", null, EventArgs.Empty);
            }
            finally
            {
                t.Dispose();
                SymbolProvider.Instance.SymbolAdded -= (SymbolEventHandler)Delegate.CreateDelegate(typeof(SymbolEventHandler), dm, "m_SymbolProvider_SymbolAdded");
                SymbolProvider.Instance.SymbolRemoved -= (SymbolEventHandler)Delegate.CreateDelegate(typeof(SymbolEventHandler), dm, "m_SymbolProvider_SymbolRemoved");
                dm.Dispose();
            }
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(5, lines.Length);
            string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            Assert.Equal(new[] { Start.AddMinutes(4).ToString(), "101.75", "103", "101", "102", "1000" }, lines[4].Split(new[] { sep }, StringSplitOptions.None));
        }
    }
}
