using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.DataFeeds;
using AlveNia.Symbols.WhatIf;
using AlveNia.UsageStatistics;
using ReadWriteLib;
using Xunit;

namespace AlveNia.Tests
{
    /// <summary>
    /// Symbol base, bar cache, CSV feed, time frames and price ranges, usage counters, recent
    /// symbols, what-if changes and the online feeds that cannot run here.
    /// </summary>
    public class SymbolsFeedsTests
    {
        static readonly DateTime Start = new DateTime(2020, 1, 6, 9, 31, 0);

        /// <summary>
        /// The test runner runs a shadow copy of the program; the Data files shipped beside it are
        /// copied to the folder the program reads them from.
        /// </summary>
        static void ShippedData()
        {
            string data = Folders.DataFolder.Replace('\\', '/');
            foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
                if (!File.Exists(Path.Combine(data, Path.GetFileName(f))))
                    File.Copy(f, Path.Combine(data, Path.GetFileName(f)));
        }

        /// <summary>
        /// Reads the symbol base file as SymbolProvider.Instance does, into a second provider that
        /// does not save itself when the main window closes.
        /// </summary>
        static SymbolProvider ReadSymbolBase()
        {
            SymbolProvider read = null;
            BinaryFileReadWriter rw = new BinaryFileReadWriter(Folders.SymbolsCache + @"\Symbols.dat");
            rw.StartReading();
            rw.Read<SymbolProvider>("SymbolProvider", ref read);
            rw.EndReading();
            App.Main.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(
                typeof(FormClosedEventHandler), read, "SymbolProvider_FormClosed");
            return read;
        }

        /// <summary>
        /// Asks for bars as a chart does and waits for them.
        /// </summary>
        static BSRequestResults Request(Symbol s, TimeFrame tf, int number)
        {
            BarSeriesInfo bsi = BarSeriesInfo.Default;
            bsi.Symbol = s;
            bsi.TimeFrame = tf;
            bsi.Number = number;
            BSRequestResults got = null;
            long h = SymbolProvider.Instance.RegisterSubscriber(bsi, delegate(BSRequestResults r) { got = r; }, false);
            for (int i = 0; i < 100 && got == null; i++)
                App.Pump(50);
            SymbolProvider.Instance.UnRegisterSubscriber(h);
            return got;
        }

        [Fact]
        public void SymbolBaseSavesAndLoadsSymbolsWithPropertiesAndFeed()
        {
            SymbolProvider sp = SymbolProvider.Instance;
            Assert.NotNull(App.Main);
            ShippedData();
            Assert.Equal(new[] { "Unknown", "NYSE", "NASDAQ", "AMEX" },
                ExchangeList.Instance.ConvertAll(delegate(Exchange e) { return e.StringID; }).ToArray());

            Symbol csv = TestData.CsvSymbol("T7BASE", 10, Start);
            csv.Properties.Description = "T7 Corp";
            csv.Properties.Exchange = ExchangeList.Instance[2];
            csv.Properties.MarketSector = "Tech";
            csv.Properties.Industry = "Chips";
            csv.Properties.Type = SymbolType.Index;
            csv.Properties.Leader = Leader.Industry;
            csv.Properties.PE = 12.5;
            csv.Properties.Precision = 3;
            Symbol online = sp.GetSymbol("T7ONLINE") ?? sp.NewSymbol("T7ONLINE");
            Assert.True(sp.Save());

            SymbolProvider read = ReadSymbolBase();
            Symbol c = read.GetSymbol("T7BASE");
            Assert.NotSame(csv, c);
            Assert.Equal(csv.ID, c.ID);
            Assert.Same(CSVFile.Instance, c.DataFeed);
            Assert.Equal(csv.CSVFileName, c.CSVFileName);
            Assert.Equal("T7 Corp", c.Properties.Description);
            Assert.Equal("NASDAQ", c.Properties.ExchangeName);
            Assert.Same(ExchangeList.Instance[2], c.Properties.Exchange);
            Assert.Equal("Tech", c.Properties.MarketSector);
            Assert.Equal("Chips", c.Properties.Industry);
            Assert.Equal(SymbolType.Index, c.Properties.Type);
            Assert.Equal(Leader.Industry, c.Properties.Leader);
            Assert.Equal(12.5, c.Properties.PE);
            Assert.Equal(3, c.Properties.Precision);
            Assert.Equal("T7BASE", c.Properties["Name"]);
            // An online feed is stored as "Online" and comes back as the current online feed.
            Assert.Same(DataFeedPool.Instance.CurrentOnlineDataFeed, read.GetSymbol("T7ONLINE").DataFeed);
            Assert.Equal(online.ID, read.GetSymbol("T7ONLINE").ID);
        }

        [Fact]
        public void CsvFeedGivesTheChartItsTimeFrames()
        {
            Assert.NotNull(App.Main);
            Symbol s = TestData.CsvSymbol("T7CSV", 30, Start);

            BSRequestResults r = Request(s, TimeFrame.TF_5MINUTES, 200);
            Assert.True(r.Success, r.ErrorMessage);
            Assert.Equal(6, r.Bars.Count);
            Bar b = r.Bars[0];
            // 9:31..9:35 make the bar stamped 9:35.
            Assert.Equal(Start.AddMinutes(4), b.DateTime);
            Assert.Equal(99.75, b.Open);
            Assert.Equal(103, b.High);
            Assert.Equal(99, b.Low);
            Assert.Equal(102, b.Close);
            Assert.Equal(5000, b.Volume);

            r = Request(s, TimeFrame.TF_15MINUTES, 200);
            Assert.True(r.Success, r.ErrorMessage);
            Assert.Equal(2, r.Bars.Count);

            r = Request(s, TimeFrame.TF_DAILY, 200);
            Assert.True(r.Success, r.ErrorMessage);
            Assert.Equal(1, r.Bars.Count);
            Assert.Equal(Start.Date, r.Bars[0].DateTime.Date);
            Assert.Equal(30000, r.Bars[0].Volume);
        }
        [Fact]
        public void CsvFeedRefusesMissingAndBrokenFilesAndSkipsUnchangedOnes()
        {
            Assert.NotNull(App.Main);
            Symbol s = TestData.CsvSymbol("T7CSVERR", 3, Start);
            BarSeriesInfo bsi = BarSeriesInfo.Default;
            bsi.Symbol = s;
            bsi.TimeFrame = TimeFrame.TF_MINUTE;
            Assert.Equal(3, CSVFile.Instance.GetBarData(bsi).Count);
            // The same content again brings nothing new.
            Assert.Null(CSVFile.Instance.GetBarData(bsi));

            File.AppendAllText(s.CSVFileName, Environment.NewLine + "1/7/2020 10:00:00,1,2,3");
            Assert.Equal(SymbolDescr.CVSFileCorrupt,
                Assert.Throws<SymbolsException>(delegate { CSVFile.Instance.GetBarData(bsi); }).Message);
            File.Delete(s.CSVFileName);
            Assert.Equal(SymbolDescr.CVSFileNotFound,
                Assert.Throws<SymbolsException>(delegate { CSVFile.Instance.GetBarData(bsi); }).Message);
        }

        [Fact]
        public void BarCacheWritesAndReadsBackBars()
        {
            Assert.NotNull(App.Main);
            ShippedData();
            Symbol s = TestData.CsvSymbol("T7CACHE", 2100, Start);
            Assert.True(Request(s, TimeFrame.TF_MINUTE, 10).Success);
            Assert.True(s.SaveCacheData());
            // Nothing changed since: nothing to write.
            Assert.False(s.SaveCacheData());
            Assert.Equal(string.Format("s{0:D6}.dat", s.ID), Path.GetFileName(s.BinaryFileName.Replace('\\', '/')));
            Assert.True(File.Exists(s.BinaryFileName.Replace('\\', '/')));
            Assert.True(SymbolProvider.Instance.Save());

            // The symbol as the next session reads it gets its bars from the cache file: the
            // newest 2000 minute bars.
            Symbol read = ReadSymbolBase().GetSymbol("T7CACHE");
            BarSeriesInfo bsi = BarSeriesInfo.Default;
            bsi.Symbol = read;
            bsi.TimeFrame = TimeFrame.TF_MINUTE;
            bsi.RangeType = PriceRange.RangeType.All;
            BarSeriesProxy bars = read.CreateBarProxy(bsi);
            Assert.Equal(2000, bars.Count);
            Assert.Equal(Start.AddMinutes(100), bars[0].DateTime);
            Assert.True(s.LastBar(TimeFrame.TF_MINUTE).Equals(bars.LastBar));
            bsi.TimeFrame = TimeFrame.TF_HOUR;
            Assert.Equal(34, read.CreateBarProxy(bsi).Count);
        }

        [Fact]
        public void TimeFramesRoundOrderStepAndPersist()
        {
            DateTime t = new DateTime(2020, 1, 6, 10, 5, 30);
            Assert.Equal(t.Date.AddHours(10), TimeFrame.TF_15MINUTES.ClosestEarlierTime(t));
            Assert.Equal(t.Date.AddHours(10.25), TimeFrame.TF_15MINUTES.ClosestLaterTime(t));
            DateTime onBoundary = t.Date.AddHours(10.25);
            Assert.Equal(onBoundary, TimeFrame.TF_15MINUTES.ClosestEarlierTime(onBoundary));
            Assert.Equal(onBoundary, TimeFrame.TF_15MINUTES.ClosestLaterTime(onBoundary));
            // Intervals count from midnight: 72 minutes end at 9:36, 10:48, ...
            Assert.Equal(t.Date.AddMinutes(648), TimeFrame.TF_72MINUTES.ClosestLaterTime(t));
            Assert.Equal(t.Date, TimeFrame.TF_DAILY.ClosestEarlierTime(t));
            DateTime dayEnd = TimeFrame.TF_DAILY.ClosestLaterTime(t);
            Assert.Equal(t.Date, dayEnd.Date);
            Assert.True(dayEnd >= t.Date.AddHours(23).AddMinutes(59).AddSeconds(59));

            Assert.Same(TimeFrame.TF_MINUTE, TimeFrame.TF_MINUTE.Previous);
            Assert.Same(TimeFrame.TF_2MINUTES, TimeFrame.TF_MINUTE.Next);
            Assert.Same(TimeFrame.TF_72MINUTES, TimeFrame.TF_HOUR.Next);
            Assert.Same(TimeFrame.TF_HOUR, TimeFrame.TF_72MINUTES.Previous);
            Assert.Same(TimeFrame.TF_DAILY, TimeFrame.TF_DAILY.Next);

            List<TimeFrame> all = new List<TimeFrame>(TimeFrame.AlternativeTimeFrames);
            all.AddRange(TimeFrame.PrimaryTimeFrames);
            all.Sort();
            for (int i = 1; i < all.Count; i++)
                Assert.True(all[i - 1] < all[i] && all[i - 1].NumOfMinutes < all[i].NumOfMinutes);
            Assert.Equal(15, all.Count);
            Assert.Equal("1min 72min 1h 1d", string.Join(" ", new string[] { TimeFrame.TF_MINUTE.ShortName(),
                TimeFrame.TF_72MINUTES.ShortName(), TimeFrame.TF_HOUR.ShortName(), TimeFrame.TF_DAILY.ShortName() }));

            // Stored by reference: the frame read back is the program's own instance, and a
            // price range keeps its kind, count and dates.
            string file = Path.GetTempFileName();
            BarSeriesInfo written = new BarSeriesInfo("T7CSV", TimeFrame.TF_24MINUTES,
                new DateTime(2020, 1, 2), new DateTime(2020, 2, 3));
            written.Number = 77;
            written.Symbol = TestData.CsvSymbol("T7CSV", 30, Start);
            ReadWriter rw = new BinaryFileReadWriter(file);
            rw.StartWriting();
            rw.Write("BSI", written);
            rw.EndWriting();
            BarSeriesInfo read = null;
            rw = new BinaryFileReadWriter(file);
            rw.StartReading();
            rw.Read<BarSeriesInfo>("BSI", ref read);
            rw.EndReading();
            File.Delete(file);
            Assert.Same(TimeFrame.TF_24MINUTES, read.TimeFrame);
            Assert.Same(written.Symbol, read.Symbol);
            Assert.Equal(PriceRange.RangeType.DateToDate, read.RangeType);
            Assert.Equal(77, read.Number);
            Assert.Equal(new DateTime(2020, 2, 3), read.EndDate);
            Assert.True(written.Equals(read));
            // A fixed span cannot be kept up to date.
            Assert.Throws<InvalidOperationException>(delegate {
                SymbolProvider.Instance.RegisterSubscriber(read, delegate(BSRequestResults r) { }); });
        }

        [Fact]
        public void UsageCountersCountAndPersist()
        {
            Stats st = Stats.Instance;
            st.IncCounter("T7").IncCounter("Twice");
            st.IncCounter("T7").IncCounter("Twice");
            Stats.Charts.ChangeTimeFrame.Inc(TimeFrame.TF_72MINUTES);
            // Switched off, counting leaves the stored tree alone.
            st.AllowToIncrementChart = false;
            st.IncCounter("T7");
            Stats.Charts.ChangeTimeFrame.Inc(TimeFrame.TF_72MINUTES);
            st.AllowToIncrementChart = true;

            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (Counter c in st.GetAllCounters())
                counts[c.FullName] = c.Value;
            Assert.Equal(2, counts[@"head\T7"]);
            Assert.Equal(2, counts[@"head\T7\Twice"]);
            Assert.Equal(counts[@"head\Charts\ChangeTimeFrame\72min"], counts[@"head\Charts\ChangeTimeFrame\72min"]);
            Assert.True(counts[@"head\Charts\ChangeTimeFrame\72min"] >= 1);

            // Saved and read back as Stats.Load reads it.
            st.Save();
            Counter head = null;
            BinaryFileReadWriter rw = new BinaryFileReadWriter(Folders.DataFolder + "/stat.dat");
            rw.StartReading();
            rw.Read<Counter>("H", ref head);
            rw.EndReading();
            List<Counter> all = new List<Counter>();
            head.GetAllChildren(all);
            Assert.Equal(counts.Count, all.Count);
            foreach (Counter c in all)
                Assert.Equal(counts[c.FullName], c.Value);
        }

        [Fact]
        public void RecentSymbolsAreKeptNewestFirstAndSaved()
        {
            Assert.NotNull(App.Main);
            RecentSymbols recent = RecentSymbols.Instance;
            for (int i = 0; i < 22; i++)
                recent.Add("T7R" + i);
            recent.Add("t7r5");
            Assert.Equal(20, recent.Count);
            Assert.Equal("t7r5", recent[0]);
            Assert.Equal("T7R21", recent[1]);
            Assert.Equal(1, recent.FindAll(delegate(string n) { return n.ToUpper() == "T7R5"; }).Count);
            Assert.DoesNotContain("T7R1", recent);
            recent.Save();
            Assert.Equal(recent.ToArray(), File.ReadAllLines(Folders.DataFolder.Replace('\\', '/') + "/RecentSymbols.txt"));
        }

        [Fact]
        public void WhatIfGapAndNoiseChangeTheBars()
        {
            BarList list = new BarList(TimeFrame.TF_MINUTE);
            for (int i = 0; i < 20; i++)
                list.Add(new Bar(Start.AddMinutes(i), 100 + i, 100.5 + i, 101 + i, 99 + i, 1000));
            double volatility = list.AverageVolatility;
            Bar last = list.LastBar;

            SymbolWhatIfSettings settings = new SymbolWhatIfSettings();
            settings.GapConfig = new GapConfig(1, GapConfig.GapDirection.Positive);
            settings.GapEnabled = true;
            BarSeriesProxy bars = new BarSeriesProxy((BarList)list.Clone(), TimeFrame.TF_MINUTE);
            bars.ApplyWhatIfConfig(settings);
            // The oldest bar makes room for a bar one time frame after the last, above it by a gap
            // of at least 0.4 times the volatility.
            Assert.Equal(20, bars.Count);
            Assert.Same(list[1], bars[0]);
            Assert.Equal(last.DateTime.AddMinutes(1), bars.LastBar.DateTime);
            Assert.True(bars.LastBar.Low >= last.High + 0.4 * volatility - 1e-9);
            Assert.True(bars.LastBar.Low <= last.High + 1.4 * volatility + 1e-9);
            Assert.Equal(2, bars.LastBar.High - bars.LastBar.Low, 9);

            settings.GapConfig.Direction = GapConfig.GapDirection.Negative;
            bars = new BarSeriesProxy((BarList)list.Clone(), TimeFrame.TF_MINUTE);
            bars.ApplyWhatIfConfig(settings);
            Assert.True(bars.LastBar.High <= last.Low - 0.4 * volatility + 1e-9);

            settings.GapEnabled = false;
            settings.NoiseConfig = new NoiseConfig(3);
            settings.NoiseEnabled = true;
            bars = new BarSeriesProxy(list, TimeFrame.TF_MINUTE);
            bars.ApplyWhatIfConfig(settings);
            // Each high and low moves by half of strength times volatility; the cached bars stay.
            Assert.Equal(101, list[0].High);
            Func<double, double, bool> Moved = delegate(double x, double y) {
                return Math.Abs(Math.Abs(x - y) - 3 * volatility / 2) < 1e-9; };
            for (int i = 0; i < 20; i++)
            {
                Bar b = bars[i];
                Assert.Equal(list[i].DateTime, b.DateTime);
                Assert.True(Moved(b.High, list[i].High) && Moved(b.Low, list[i].Low) ||
                    Moved(b.High, list[i].Low) && Moved(b.Low, list[i].High));
                Assert.True(b.Low <= b.Open && b.Open <= b.High && b.Low <= b.Close && b.Close <= b.High);
            }
        }

        [Fact]
        public void OnlineFeedsWithoutComReportNotAvailable()
        {
            Assert.NotNull(App.Main);
            Program.Mode = Program.AppMode.Online;
            SymbolProvider sp = SymbolProvider.Instance;
            Symbol iq = sp.GetSymbol("T7IQ") ?? sp.NewSymbol("T7IQ", SymbolProperties.Default, IQFeed.Instance);
            Symbol vm = sp.GetSymbol("T7VM") ?? sp.NewSymbol("T7VM", SymbolProperties.Default, VelleMex.Instance);

            // The chart gets a failed answer, and the feed says why.
            BSRequestResults r = Request(iq, TimeFrame.TF_MINUTE, 100);
            Assert.False(r.Success);
            Assert.Equal(DataFeedState.NotAvailable, IQFeed.Instance.State);
            r = Request(vm, TimeFrame.TF_MINUTE, 100);
            Assert.False(r.Success);
            Assert.Equal(DataFeedState.NotAvailable, VelleMex.Instance.State);
        }
    }
}
