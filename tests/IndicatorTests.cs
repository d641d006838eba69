using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.CommonTypes;
using AlveNia.Indicators;
using AlveNia.Indicators.Library;
using AlveNia.Indicators.UI.IndicatorPalette;
using AlveNia.Indicators.UI.MAPanel;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using ReadWriteLib;
using Xunit;

namespace AlveNia.Tests
{
    /// <summary>
    /// Indicators: values on known bars as the chart asks for them, the registry, saving the
    /// parameters, the indicator palette and the moving averages panel.
    /// </summary>
    public class IndicatorTests : IDisposable
    {
        static readonly DateTime Day0 = new DateTime(2020, 1, 6);

        public void Dispose()
        {
            Forms.Main.CloseAllDocuments();
            App.Pump(100);
        }

        /// <summary>Daily bars: open = close, high = close + 1, low = close - 1.</summary>
        static BarSeriesProxy Bars(params double[] closes)
        {
            return BarsFrom(0, closes);
        }

        /// <summary>Daily bars as Bars, the first one firstDay days after Day0.</summary>
        static BarSeriesProxy BarsFrom(int firstDay, params double[] closes)
        {
            BarList list = new BarList(TimeFrame.TF_DAILY);
            for (int i = 0; i < closes.Length; i++)
                list.Add(new Bar(Day0.AddDays(firstDay + i), closes[i], closes[i], closes[i] + 1, closes[i] - 1, 1000));
            return new BarSeriesProxy(list, TimeFrame.TF_DAILY);
        }

        /// <summary>The indicator over all bars, as IndicatorDO asks for it; rounded to 3 places.</summary>
        static double[] Calc(IIndicator ind, FormalParameters par, params BarSeriesProxy[] bars)
        {
            return ind.CalculateValue(bars, par).Values.Select(v => Math.Round(v, 3)).ToArray();
        }

        static FormalParameters Par(params object[] keyValues)
        {
            FormalParameters p = new FormalParameters();
            for (int i = 0; i < keyValues.Length; i += 2)
                p.Add((string)keyValues[i], keyValues[i + 1]);
            return p;
        }

        static void Near(double expected, double actual)
        {
            Assert.Equal(expected, actual, 3);
        }

        [Fact]
        public void MovingAveragesOnKnownBars()
        {
            BarSeriesProxy bars = Bars(2, 4, 6, 8, 12);
            FormalParameters p3 = Par("Period", 3, "Source", IndicatorSource.Close);
            // SMA keeps the first period values raw, then averages the last three.
            Assert.Equal(new[] { 2, 4, 6, 6, 8.667 }, Calc(new SMA(), p3, bars));
            // EMA starts at the mean of the first three, then moves half way to each new value.
            Assert.Equal(new double[] { 4, 6, 9 }, Calc(new EMA(), p3, bars));
            // TMA(3) weighs 1,2,1: (6 + 2*8 + 12) / 4 on the last bar.
            Assert.Equal(8.5, Calc(new TMA(), p3, bars).Last());
        }

        [Fact]
        public void OscillatorsOnKnownBars()
        {
            BarSeriesProxy bars = Bars(10, 12, 11, 13);
            // Changes +2, -1, +2: gains 1 / losses 0.5 averaged, then Wilder's smoothing.
            Assert.Equal(new[] { 66.667, 85.714 }, Calc(new RSI(), Par("Period", 2, "Source", IndicatorSource.Close), bars));
            // Close within the 3-bar high/low range: 11 in 9..13 is -50, 13 in 10..14 is -25.
            Assert.Equal(new double[] { -50, -25 }, Calc(new PercentR(), Par("Period", 3), bars));
            // EMA(2) minus EMA(3) of 2,4,6,8,12.
            Assert.Equal(new[] { 1, 1, 1.333 },
                Calc(new MACD(), Par("PeriodFast", 2, "PeriodSlow", 3, "Source", IndicatorSource.Close), Bars(2, 4, 6, 8, 12)));
            // Detrend(2) of the highs 3,5,7,9,13: the high two bars on less the SMA of the highs.
            Assert.Equal(new double[] { 4, 4, 7 }, Calc(new Detrend(), Par("Period", 2, "Source", IndicatorSource.High), Bars(2, 4, 6, 8, 12)));
            // Too few bars for the period give no points.
            Assert.Empty(Calc(new RSI(), Par("Period", 5, "Source", IndicatorSource.Close), bars));
        }

        [Fact]
        public void FiftyTwoWeekLevelsOnKnownBars()
        {
            BarList list = new BarList(TimeFrame.TF_DAILY);
            list.Add(new Bar(Day0, 150, 150, 200, 50, 1));
            list.Add(new Bar(Day0.AddDays(100), 100, 100, 120, 80, 1));
            list.Add(new Bar(Day0.AddDays(400), 108, 108, 110, 90, 1));
            BarSeriesProxy[] bars = { new BarSeriesProxy(list, TimeFrame.TF_DAILY) };
            // The first bar is more than 52 weeks before the last, so its range is left out there.
            Assert.Equal(new double[] { -25, -50, -10 }, new HighLevel52().CalculateValue(bars, new FormalParameters()).Values);
            Assert.Equal(new double[] { 200, 100, 35 }, new LowLevel52().CalculateValue(bars, new FormalParameters()).Values);
            // Up-to-date symbol statistics supply the 52-week high of the last bar.
            SymbolStatInfo info = new SymbolStatInfo();
            info.High52 = 135;
            info.LastUpdateDate = DateTime.Today;
            Near(-20, new HighLevel52().CalculateValue(info, bars, new FormalParameters()).Values.Last());
        }

        [Fact]
        public void BreadthIndicatorsOnKnownBars()
        {
            // McClellan: EMA(19) - EMA(39) of advances minus declines; a jump of the net from 10 to
            // 50 moves the fast average to 14 and the slow one to 12.
            double[] adv = Enumerable.Repeat(110.0, 39).Concat(new[] { 150.0 }).ToArray();
            double[] mc = Calc(new McClelance(), Par("Period", 0), Bars(adv), Bars(Enumerable.Repeat(100.0, 40).ToArray()));
            Assert.Equal(new double[] { 0, 2 }, mc);
            // Ratio of the closes smoothed over 2: 1.5, 3, 1, 2 gives 2 and 1.5 after the raw start.
            Assert.Equal(new[] { 1.5, 3, 2, 1.5 }, Calc(new Ratio(), Par("Period", 2), Bars(300, 300, 100, 100), Bars(200, 100, 100, 50)));
            // Trin is the smoothed close of the one series.
            Assert.Equal(new double[] { 1, 3, 4, 7 }, Calc(new Trin(), Par("Period", 2), Bars(1, 3, 5, 9)));
            // Stix: advances' share, 60, 40, 80, then EMA(2).
            Assert.Equal(new double[] { 50, 70 }, Calc(new Stix(), Par("Period", 2), Bars(600, 400, 800), Bars(400, 600, 200)));
        }

        [Fact]
        public void RelativeStrengthAndVolatility()
        {
            // A/B rebased to 100 on the first shared bar.
            Assert.Equal(new double[] { 100, 120, 60 },
                Calc(new RelativeStrength100(), new FormalParameters(), Bars(10, 12, 9), Bars(20, 20, 30)));
            // Changes 2, -1, 4: sample deviation sqrt(19/3).
            Near(Math.Sqrt(19 / 3.0), Volatility.Calculate(Bars(10, 12, 11, 15)));
            Near(Math.Sqrt(32 / 7.0), StdDeviation.Calculate(Bars(2, 4, 4, 4, 5, 5, 7, 9)));
            Assert.True(double.IsNaN(StdDeviation.Calculate(Bars(5))));
        }

        [Fact]
        public void TimeSeriesForecastProjectsTheFittedLineForward()
        {
            // Closes rise 1 a bar: the line fitted over 5 bars, TargetB 7 bars past the oldest of
            // them, is 3 bars ahead of the current close.
            Assert.Equal(new double[] { 9, 10, 11, 12, 13 },
                Calc(new TSForecast(), Par("Source", IndicatorSource.Close, "Period", 5, "TargetB", 7), Bars(1, 2, 3, 4, 5, 6, 7, 8, 9, 10)));
        }

        [Fact]
        public void TwoSeriesIndicatorsKeepEveryBarOfTheFirstOnSharedDates()
        {
            // A runs on days 2..6 and D on days 0..4: days 2, 3 and 4 are shared.
            BarSeriesProxy a = BarsFrom(2, 10, 20, 30, 40, 50);
            BarSeriesProxy d = BarsFrom(0, 1, 2, 3, 4, 5);
            Assert.Equal(new double[] { 7, 16, 25 }, Calc(new Difference(), Par("Period", 0), a, d));
            // 10/3, 20/4, 30/5 rebased to the first.
            Assert.Equal(new double[] { 100, 150, 180 }, Calc(new RelativeStrength100(), new FormalParameters(), a, d));
        }

        [Fact]
        public void CorrelationWithAShorterSecondSeries()
        {
            // Both rise steadily; the 5-bar windows fit twice into the 6 bars of the second.
            Assert.Equal(new double[] { 1, 1 },
                Calc(new CollrelationPirson(), Par("Period", 5), Bars(1, 2, 3, 4, 5, 6, 7, 8, 9, 10), Bars(2, 4, 6, 8, 10, 12)));
        }

        [Fact]
        public void RegistryResolvesEveryNameAndEachComputes()
        {
            double[] closes = Enumerable.Range(0, 120).Select(i => 100 + 10 * Math.Sin(i / 5.0)).ToArray();
            IList<IIndicator> all = IndicatorDictionary.Instance.GetAllIndicators(false);
            Assert.Equal(40, all.Count);
            foreach (IIndicator ind in all)
            {
                Assert.False(string.IsNullOrEmpty(ind.Name), ind.GetType().Name);
                Assert.Same(ind, IndicatorDictionary.Instance.GetIndicatorByName(ind.Name));
                Assert.Same(ind, IndicatorDictionary.Instance.CreateObject(ind.StringID, ind.RW_Version));
                BarSeriesProxy[] input = Enumerable.Repeat(Bars(closes), Math.Max(1, ind.GetInputsCount())).ToArray();
                TimeSeries ts = ind.CalculateValue(input, ind.DefaultFormalParameters);
                Assert.True(ts.Count > 0, ind.GetType().Name);
                Assert.DoesNotContain(ts.Values, v => double.IsNaN(v) || double.IsInfinity(v));
            }
            Assert.Null(IndicatorDictionary.Instance.GetIndicatorByName("no such indicator"));
        }

        [Fact]
        public void ParametersAndCalcInfoSaveAndReadBack()
        {
            string file = Path.GetTempFileName();
            try
            {
                TestData.CsvSymbol("IND0", 10, Day0);
                IIndicator ema = IndicatorDictionary.Instance.GetAllIndicators(false).First(i => i is EMA);
                FormalParameters par = Par("Period", 7, "Source", IndicatorSource.HLC, "K", 2.5, "On", true, "S", "x");
                IndicatorCalcInfo info = new IndicatorCalcInfo(null, ema, par, new BarSeriesInfo("IND0", TimeFrame.TF_5MINUTES, 300));
                info.bUseMainSymbol = true;
                // A palette row keeps its parameters, colour and strip settings in the palette file.
                IndicatorPaletteItemProperties props = new IndicatorPaletteItemProperties(ema);
                props.FormalParameters["Period"] = 9;
                props.Color = System.Drawing.Color.Red;
                props.StripParameters.PointCount = 7;
                ctrlItemGroup group = new ctrlItemGroup("G");
                group.AddItem(new ctrlIndicatorPaletteItem(props));
                ReadWriter rw = new BinaryFileReadWriter(file);
                rw.StartWriting();
                rw.Write("Info", info);
                rw.Write("Group", group);
                rw.EndWriting();

                IndicatorCalcInfo read = new IndicatorCalcInfo();
                rw = new BinaryFileReadWriter(file);
                rw.StartReading();
                rw.Read<IndicatorCalcInfo>("Info", ref read);
                ctrlItemGroup readGroup = null;
                rw.Read<ctrlItemGroup>("Group", ref readGroup);
                rw.EndReading();

                Assert.Same(ema, read.Indicator);
                Assert.Equal(new object[] { 7, IndicatorSource.HLC, 2.5, true, "x" }, read.Params.Values.Cast<object>());
                Assert.Equal("IND0 5 Minutes", read.BarSeriesInfo.Symbol.Name + " " + read.BarSeriesInfo.TimeFrame);
                Assert.True(read.bUseMainSymbol && !read.bUseMainTimeFrame);
                // The chart's strip panel keeps its strips' calc infos with the BinaryFormatter.
                MemoryStream ms = new MemoryStream();
                new BinaryFormatter().Serialize(ms, info);
                ms.Position = 0;
                IndicatorCalcInfo copy = (IndicatorCalcInfo)new BinaryFormatter().Deserialize(ms);
                Assert.Same(ema, copy.Indicator);
                Assert.Equal("7, HLC, 2.5, True, x", copy.Params.ToString());
                Assert.Equal("IND0 300", copy.BarSeriesInfo.Symbol.Name + " " + copy.BarSeriesInfo.Number);

                Assert.Equal("G", readGroup.Name);
                IndicatorPaletteItemProperties readProps = readGroup.Items.Single().Properties;
                Assert.Same(ema, readProps.Indicator);
                Assert.Equal(9, readProps.FormalParameters["Period"]);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), readProps.Color.ToArgb());
                Assert.Equal(7, readProps.StripParameters.PointCount);
            }
            finally
            {
                File.Delete(file);
            }
        }

        static ChartSet OpenChart(string name)
        {
            App.Main.Activate();
            string cursors = Folders.Cursors.Replace('\\', '/');
            Directory.CreateDirectory(cursors);
            foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cursors")))
                File.Copy(f, Path.Combine(cursors, Path.GetFileName(f)), true);
            TestData.CsvSymbol(name, 100, new DateTime(2020, 1, 6, 9, 30, 0));
            ChartSet cs = (ChartSet)Forms.Main.CreateChartWindow();
            cs.SetMainSymbol(new BarSeriesInfo(name, TimeFrame.TF_MINUTE, 100));
            App.Pump(500);
            return cs;
        }

        internal static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T inner in All<T>(c))
                    yield return inner;
            }
        }

        [Fact]
        public void PaletteAddsIndicatorToGroupAndShowsItOnChart()
        {
            ChartSet cs = OpenChart("IND1");
            Assert.Same(cs, ChartTracker.Instance.ActiveChart);
            frmIndicatorPalette palette = Forms.IndicatorPalette;
            ctrlItemGroup group = All<ctrlItemGroup>(palette).First();
            int before = group.Items.Length;

            IIndicator wma = IndicatorDictionary.Instance.GetAllIndicators(true).First(i => i is WMA);
            using (frmAddIndicator frm = new frmAddIndicator(All<ctrlItemGroup>(palette)))
            {
                frm.Show();
                All<IndicatorSelectorExtControl>(frm).Single().Indicator = wma;
                All<ctrlIndicatorGroupSelector>(frm).Single().SelectedGroup = group;
                frm.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            ctrlIndicatorPaletteItem item = group.Items.Last();
            Assert.Equal(before + 1, group.Items.Length);
            Assert.Same(wma, item.Indicator);

            // The row's period picker sets the period the chart gets.
            All<ctrlPeriodPicker>(item).Single().Text = "10";
            item.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(m => m.Text == "Show on Chart").PerformClick();
            App.Pump(300);
            IndicatorDO ind = cs.IndicatorList.Single();
            Assert.Equal("WMA(10, Close)", ind.IndicatorCalcInfo.Indicator.GetSignatureString(ind.IndicatorCalcInfo.Params));
            Assert.Equal(item.Color, ind.DrawInfo.Pen.Color);
            // A moving average goes on the subwindow of its bar series. Closes rise 0.5 a bar, so
            // WMA(10) lags three bars: 149.5 - 1.5 on the last one.
            Assert.Same(cs.ChartProperties.MainBarSeriesDO.ChartPanel.Subwindow, ind.ChartPanel.Subwindow);
            Assert.Equal(100, ind.Values.Length);
            Near(148, ind.Values.Last());

            // Any other indicator gets a subwindow of its own. Closes only rise: RSI(14) is 100.
            ctrlIndicatorPaletteItem rsiRow = All<ctrlIndicatorPaletteItem>(palette).First(i => i.Indicator is RSI);
            rsiRow.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(m => m.Text == "Show on Chart").PerformClick();
            App.Pump(300);
            IndicatorDO rsi = cs.IndicatorList.Single(i => i != ind);
            Assert.NotSame(ind.ChartPanel.Subwindow, rsi.ChartPanel.Subwindow);
            Assert.Equal(86, rsi.Values.Length);
            Assert.All(rsi.Values, v => Assert.Equal(100, v));

            item.RemoveFromCurrentGroup();
            item.Dispose();
        }

        [Fact]
        public void MAPanelShowsMovingAverageOnActiveChart()
        {
            ChartSet cs = OpenChart("IND2");
            // The main menu's Moving Averages item opens the panel.
            ((ToolStripItem)typeof(frmMain).GetField("moviToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(App.Main)).PerformClick();
            frmMAPanel panel = Forms.MAPanel;
            Assert.True(panel.Visible);
            ComboBox combo = All<ComboBox>(panel).Single();
            combo.SelectedItem = combo.Items.Cast<IIndicator>().First(i => i is EMA);
            All<NumericUpDown>(panel).Single().Value = 9;
            All<Button>(panel).Single(b => b.Text == "Show on Chart").PerformClick();
            App.Pump(300);

            IndicatorDO ind = cs.IndicatorList.Single();
            Assert.Equal("EMA(9, Close)", ind.IndicatorCalcInfo.Indicator.GetSignatureString(ind.IndicatorCalcInfo.Params));
            Assert.Same(cs.ChartProperties.MainBarSeriesDO.ChartPanel.Subwindow, ind.ChartPanel.Subwindow);
            // EMA(9) of closes rising 0.5 a bar starts on the ninth bar and lags four bars.
            Assert.Equal(92, ind.Values.Length);
            Near(147.5, ind.Values.Last());

            // The average follows the chart to another symbol: closes from 200 rising 1 a bar.
            TestData.CsvSymbol("IND3", 50, new DateTime(2020, 1, 6, 9, 30, 0), 200, 1);
            cs.SetMainSymbol(new BarSeriesInfo("IND3", TimeFrame.TF_MINUTE, 50));
            App.Pump(500);
            Assert.Equal("IND3", ind.IndicatorCalcInfo.BarSeriesInfo.Symbol.Name);
            Assert.Equal(42, ind.Values.Length);
            Near(249 - 4, ind.Values.Last());
            panel.Hide();
        }
    }
}
