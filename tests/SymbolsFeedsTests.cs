/*
 * Tests here run against the program's live singletons (the symbol provider, the feed pool, the
 * usage stats, the recent symbols list) and the main window, with CSV bar files written by
 * TestData. ReadSymbolBase saves the shared provider and reads the file back into a detached copy,
 * so a test can compare what a later session would see. Request subscribes the way a chart does,
 * then pumps the message loop until the callback sets its result. The time frame, usage counter,
 * recent symbol and what-if tests check arithmetic on boundaries, caps and volatility. The
 * persistence checks also check that objects come back as the same program instances.
 */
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
    /// Symbol base, bar cache, CSV feed, time frames, price ranges, usage counters, recent
    /// symbols, what-if changes and the online feeds that have no COM here.
    /// </summary>
    public class SymbolsFeedsTests
    {
        /// <summary>
        /// Monday 6 January 2020, 9:31, so the 5-minute, 15-minute and daily bars below close on
        /// round times of that day.
        /// </summary>
        static readonly DateTime Start = new DateTime(2020, 1, 6, 9, 31, 0);

        static string Data(string file)
        {
            // Backslashes are turned into forward slashes before the file name is appended.
            return Folders.DataFolder.Replace('\\', '/') + "/" + file;
        }

        /// <summary>
        /// Reads the symbol base as SymbolProvider.Instance does, into a provider that does not
        /// save itself on closing.
        /// </summary>
        static SymbolProvider ReadSymbolBase()
        {
            // Saving first puts the symbols this test has just added into the file read below; the
            // assert fails if the save reports failure.
            Assert.True(SymbolProvider.Instance.Save());
            SymbolProvider read = null;
            BinaryFileReadWriter rw = new BinaryFileReadWriter(Folders.SymbolsCache + @"\Symbols.dat");
            rw.StartReading();
            rw.Read<SymbolProvider>("SymbolProvider", ref read);
            rw.EndReading();
            // The read copy's FormClosed handler on the main window is removed so it is not saved
            // on closing. A delegate built from the same target and method compares equal, so the
            // -= finds it.
            App.Main.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(
                typeof(FormClosedEventHandler), read, "SymbolProvider_FormClosed");
            return read;
        }

        static BarSeriesInfo Info(Symbol s, TimeFrame tf)
        {
            // Starts from the default series settings, so range and bar count stay at their
            // defaults unless a test changes them.
            BarSeriesInfo bsi = BarSeriesInfo.Default;
            bsi.Symbol = s;
            bsi.TimeFrame = tf;
            return bsi;
        }

        /// <summary>
        /// Asks for the last 200 bars as a chart does and waits for the answer.
        /// </summary>
        static BSRequestResults Request(Symbol s, TimeFrame tf)
        {
            BSRequestResults got = null;
            // The callback only stores the answer. The loop below gives it up to 100 pumps of 50
            // ms, and got stays null if none arrives.
            long h = SymbolProvider.Instance.RegisterSubscriber(Info(s, tf), delegate(BSRequestResults r) { got = r; }, false);
            for (int i = 0; i < 100 && got == null; i++)
                App.Pump(50);
            // Unregistered whether or not an answer came, so later tests get no stray callbacks.
            SymbolProvider.Instance.UnRegisterSubscriber(h);
            return got;
        }

        [Fact]
        public void SymbolBaseSavesAndLoadsSymbolsWithPropertiesAndFeed()
        {
            Assert.NotNull(App.Main);
            // Index 2 of this list is NASDAQ, used for the exchange below and checked by name
            // after the read.
            Assert.Equal(new[] { "Unknown", "NYSE", "NASDAQ", "AMEX" },
                ExchangeList.Instance.ConvertAll(delegate(Exchange e) { return e.StringID; }));
            Symbol csv = TestData.CsvSymbol("T7BASE", 10, Start);
            csv.Properties.Description = "T7 Corp";
            csv.Properties.Exchange = ExchangeList.Instance[2];
            csv.Properties.Type = SymbolType.Index;
            csv.Properties.Leader = Leader.Industry;
            csv.Properties.PE = 12.5;
            // Reused if an earlier run already added it. Its feed is the default one given by
            // NewSymbol with a name only.
            Symbol online = SymbolProvider.Instance.GetSymbol("T7ONLINE") ?? SymbolProvider.Instance.NewSymbol("T7ONLINE");

            SymbolProvider read = ReadSymbolBase();
            Symbol c = read.GetSymbol("T7BASE");
            // The read copy is a different object with the same ID, so the values below really
            // come from the file.
            Assert.NotSame(csv, c);
            Assert.Equal(csv.ID, c.ID);
            Assert.Same(CSVFile.Instance, c.DataFeed);
            Assert.Equal(csv.CSVFileName, c.CSVFileName);
            Assert.Equal("T7 Corp", c.Properties.Description);
            Assert.Equal("NASDAQ", c.Properties.ExchangeName);
            Assert.Equal(SymbolType.Index, c.Properties.Type);
            Assert.Equal(Leader.Industry, c.Properties.Leader);
            Assert.Equal(12.5, c.Properties.PE);
            // An online feed is kept as "Online": the current online feed.
            Assert.Same(DataFeedPool.Instance.CurrentOnlineDataFeed, read.GetSymbol("T7ONLINE").DataFeed);
            Assert.Equal(online.ID, read.GetSymbol("T7ONLINE").ID);
        }

        [Fact]
        public void CsvFeedGivesTheChartItsTimeFrames()
        {
            Assert.NotNull(App.Main);
            Symbol s = TestData.CsvSymbol("T7CSV", 30, Start);
            // Thirty minute bars from 9:31 to 10:00 fall into the 5-minute bars closing 9:35, 9:40
            // … 10:00, which makes 6.
            BSRequestResults r = Request(s, TimeFrame.TF_5MINUTES);
            // ErrorMessage is shown if the request fails.
            Assert.True(r.Success, r.ErrorMessage);
            // In the expected bar, the fields after the time are open, close, high, low, volume.
            // Open 99.75 is the first minute's open (100 − 0.25), close 102 is the fifth minute's
            // (100 + 4 × 0.5), high 103 and low 99 are that close + 1 and the first close − 1, and
            // volume is 5 × 1000.
            Assert.Equal(6, r.Bars.Count);
            // The minute bars 9:31..9:35 make the bar of 9:35.
            Assert.True(new Bar(Start.AddMinutes(4), 99.75, 102, 103, 99, 5000).Equals(r.Bars[0]), r.Bars[0].ToString());
            // Another time frame of the same periodicity, and the daily one.
            Assert.Equal(2, Request(s, TimeFrame.TF_15MINUTES).Bars.Count);
            // The 15-minute request above makes 2 bars (9:31–9:45 and 9:46–10:00); the daily one
            // makes a single bar of all 30 minutes.
            r = Request(s, TimeFrame.TF_DAILY);
            Assert.Equal(1, r.Bars.Count);
            Assert.Equal(Start.Date, r.Bars[0].DateTime.Date);
            // 30 bars × 1000 volume each.
            Assert.Equal(30000, r.Bars[0].Volume);
        }

        [Fact]
        public void CsvFeedRefusesMissingAndBrokenFilesAndSkipsUnchangedOnes()
        {
            Assert.NotNull(App.Main);
            BarSeriesInfo bsi = Info(TestData.CsvSymbol("T7CSVERR", 3, Start), TimeFrame.TF_MINUTE);
            // The first read returns all three bars.
            Assert.Equal(3, CSVFile.Instance.GetBarData(bsi).Count);
            // The file has not changed since that read, so nothing is returned.
            Assert.Null(CSVFile.Instance.GetBarData(bsi));
            string file = bsi.SymbolRef.CSVFileName;
            // The appended line has four fields where each bar has six. It also changes the file,
            // so the next call reads it again.
            File.AppendAllText(file, Environment.NewLine + "1/7/2020 10:00:00,1,2,3");
            Assert.Equal(SymbolDescr.CVSFileCorrupt,
                Assert.Throws<SymbolsException>(delegate { CSVFile.Instance.GetBarData(bsi); }).Message);
            // The exception message is compared with the feed's own text constants, first for a
            // broken file, then for a missing one.
            File.Delete(file);
            Assert.Equal(SymbolDescr.CVSFileNotFound,
                Assert.Throws<SymbolsException>(delegate { CSVFile.Instance.GetBarData(bsi); }).Message);
        }

        [Fact]
        public void BarCacheWritesAndReadsBackBars()
        {
            Assert.NotNull(App.Main);
            // 2100 bars, more than the cache keeps, so the cached copy is a trimmed one.
            Symbol s = TestData.CsvSymbol("T7CACHE", 2100, Start);
            Assert.True(Request(s, TimeFrame.TF_MINUTE).Success);
            // The first save writes the cache file; a second, with nothing new, returns false.
            Assert.True(s.SaveCacheData());
            Assert.False(s.SaveCacheData());
            // The cache file is named after the symbol's ID, padded to six digits.
            Assert.True(File.Exists(Folders.SymbolsCache.Replace('\\', '/') + string.Format("/s{0:D6}.dat", s.ID)));

            // The symbol as the next session reads it: its newest 2000 minute bars come from the
            // cache file.
            Symbol read = ReadSymbolBase().GetSymbol("T7CACHE");
            BarSeriesInfo bsi = Info(read, TimeFrame.TF_MINUTE);
            // With range All, the proxy holds every bar the read symbol has, not a set number of
            // them.
            bsi.RangeType = PriceRange.RangeType.All;
            BarSeriesProxy bars = read.CreateBarProxy(bsi);
            Assert.Equal(2000, bars.Count);
            // 2100 − 2000 = 100 oldest minutes are left out, so the first bar is 9:31 + 100 min =
            // 11:11.
            Assert.Equal(Start.AddMinutes(100), bars[0].DateTime);
            Assert.True(s.LastBar(TimeFrame.TF_MINUTE).Equals(bars.LastBar));
            bsi.TimeFrame = TimeFrame.TF_HOUR;
            // Hour bars count from midnight: 11:11 to the end of the day fills 13 of them (closing
            // 12:00 … 24:00). The next day, up to the last bar at 20:30, fills 21 (closing 1:00 …
            // 21:00), which makes 34.
            Assert.Equal(34, read.CreateBarProxy(bsi).Count);
        }

        [Fact]
        public void LastDaysRangeGivesEveryBarOfTheDays()
        {
            Assert.NotNull(App.Main);
            Symbol s = TestData.CsvSymbol("T7DAYS", 30, Start);
            Assert.True(Request(s, TimeFrame.TF_MINUTE).Success);
            BarSeriesInfo bsi = Info(s, TimeFrame.TF_MINUTE);
            // LastNDays with Number 1 asks for the bars of the last day.
            bsi.RangeType = PriceRange.RangeType.LastNDays;
            bsi.Number = 1;
            // All 30 minute bars are of the one day, the first of them too.
            BarSeriesProxy bars = s.CreateBarProxy(bsi);
            Assert.Equal(30, bars.Count);
            Assert.Equal(Start, bars[0].DateTime);
        }

        [Fact]
        public void TimeFramesRoundStepOrderAndPersistWithTheirPriceRange()
        {
            // t is 10:05:30, and quarter is 10:15, the next 15-minute boundary after it.
            DateTime t = new DateTime(2020, 1, 6, 10, 5, 30), quarter = t.Date.AddHours(10.25);
            Assert.Equal(t.Date.AddHours(10), TimeFrame.TF_15MINUTES.ClosestEarlierTime(t));
            Assert.Equal(quarter, TimeFrame.TF_15MINUTES.ClosestLaterTime(t));
            // A time already on a boundary maps to itself both ways.
            Assert.Equal(quarter, TimeFrame.TF_15MINUTES.ClosestEarlierTime(quarter));
            Assert.Equal(quarter, TimeFrame.TF_15MINUTES.ClosestLaterTime(quarter));
            // Intervals count from midnight: 72 minutes end at 9:36, 10:48...
            Assert.Equal(t.Date.AddMinutes(648), TimeFrame.TF_72MINUTES.ClosestLaterTime(t));
            Assert.Equal(t.Date, TimeFrame.TF_DAILY.ClosestEarlierTime(t));
            Assert.Equal(t.Date, TimeFrame.TF_DAILY.ClosestLaterTime(t).Date);
            // The daily frame's later time is at the end of the same day, past 23:59:59.
            Assert.True(TimeFrame.TF_DAILY.ClosestLaterTime(t) > t.Date.AddSeconds(86399));

            // Previous of the smallest frame and Next of the largest stay on themselves.
            Assert.Same(TimeFrame.TF_MINUTE, TimeFrame.TF_MINUTE.Previous);
            Assert.Same(TimeFrame.TF_72MINUTES, TimeFrame.TF_HOUR.Next);
            Assert.Same(TimeFrame.TF_HOUR, TimeFrame.TF_72MINUTES.Previous);
            Assert.Same(TimeFrame.TF_DAILY, TimeFrame.TF_DAILY.Next);
            List<TimeFrame> all = new List<TimeFrame>(TimeFrame.AlternativeTimeFrames);
            all.AddRange(TimeFrame.PrimaryTimeFrames);
            all.Sort();
            // The primary and alternative frames, merged and sorted, must rise strictly both by
            // comparison and by minutes, so no two have the same length.
            for (int i = 1; i < all.Count; i++)
                Assert.True(all[i - 1] < all[i] && all[i - 1].NumOfMinutes < all[i].NumOfMinutes);

            // Written by reference, the frame comes back as the program's own instance.
            BarSeriesInfo written = Info(TestData.CsvSymbol("T7CSV", 30, Start), TimeFrame.TF_24MINUTES);
            // A DateToDate range with a Number that differs from the default, so the round trip
            // below must carry both.
            written.PriceRange = new PriceRange(PriceRange.RangeType.DateToDate, Start, Start.AddDays(3));
            written.Number = 77;
            string file = Path.GetTempFileName();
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
            // Same, not just equal: reading gives back the program's own instance of the frame and
            // of the symbol.
            Assert.Same(TimeFrame.TF_24MINUTES, read.TimeFrame);
            Assert.Same(written.Symbol, read.Symbol);
            Assert.Equal(77, read.Number);
            Assert.True(written.Equals(read));
            // A fixed span cannot be kept up to date.
            Assert.Throws<InvalidOperationException>(delegate {
                // Subscribing for updates with a DateToDate range throws.
                SymbolProvider.Instance.RegisterSubscriber(read, delegate(BSRequestResults r) { }); });
        }

        [Fact]
        public void UsageCountersCountAndPersist()
        {
            Stats st = Stats.Instance;
            // IncCounter returns the child counter, so each line counts T7 once and its child
            // Twice once.
            st.IncCounter("T7").IncCounter("Twice");
            st.IncCounter("T7").IncCounter("Twice");
            Stats.Charts.ChangeTimeFrame.Inc(TimeFrame.TF_72MINUTES);
            // Switched off, counting leaves the tree alone.
            st.AllowToIncrementChart = false;
            st.IncCounter("T7");
            // Counting is switched back on so later tests and the steps below still count.
            st.AllowToIncrementChart = true;
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (Counter c in st.GetAllCounters())
                counts[c.FullName] = c.Value;
            Assert.Equal(2, counts[@"head\T7"]);
            Assert.Equal(2, counts[@"head\T7\Twice"]);
            // At least one, since other tests may have changed the time frame too.
            Assert.True(counts[@"head\Charts\ChangeTimeFrame\72min"] >= 1);

            // Saved, and read back as Stats.Load reads it.
            st.Save();
            Counter head = null;
            // Read directly from the data folder file that Save writes.
            BinaryFileReadWriter rw = new BinaryFileReadWriter(Data("stat.dat"));
            rw.StartReading();
            rw.Read<Counter>("H", ref head);
            rw.EndReading();
            List<Counter> all = new List<Counter>();
            head.GetAllChildren(all);
            // The saved tree has the same counters and values as the live one.
            Assert.Equal(counts.Count, all.Count);
            foreach (Counter c in all)
                Assert.Equal(counts[c.FullName], c.Value);

            // Loaded again, the charts count into the loaded tree.
            st.Load();
            Stats.Charts.ChangeTimeFrame.Inc(TimeFrame.TF_72MINUTES);
            all = st.GetAllCounters();
            // The one increment after Load lands on the loaded tree, one above the saved value.
            Assert.Equal(counts[@"head\Charts\ChangeTimeFrame\72min"] + 1, all.Find(c => c.FullName == @"head\Charts\ChangeTimeFrame\72min").Value);
        }

        [Fact]
        public void RecentSymbolsAreKeptNewestFirstAndSaved()
        {
            Assert.NotNull(App.Main);
            RecentSymbols recent = RecentSymbols.Instance;
            // T7R0 … T7R21 go in, but only 20 are kept, so T7R0 and T7R1 fall out and T7R21 is
            // newest.
            for (int i = 0; i < 22; i++)
                recent.Add("T7R" + i);
            // Added in lower case, it replaces T7R5 at the front. Count stays 20: 19 of the old
            // names plus this one, with T7R2 still last at index 19.
            recent.Add("t7r5");
            Assert.Equal(20, recent.Count);
            Assert.Equal("t7r5", recent[0]);
            Assert.Equal("T7R21", recent[1]);
            Assert.Equal("T7R2", recent[19]);
            Assert.DoesNotContain("T7R5", recent);
            recent.Save();
            // Save writes one name per line, in the list's order.
            Assert.Equal(recent.ToArray(), File.ReadAllLines(Data("RecentSymbols.txt")));
        }

        [Fact]
        public void WhatIfGapAndNoiseChangeTheBars()
        {
            BarList list = new BarList(TimeFrame.TF_MINUTE);
            for (int i = 0; i < 20; i++)
                list.Add(new Bar(Start.AddMinutes(i), 100 + i, 100.5 + i, 101 + i, 99 + i, 1000));
            double vol = list.AverageVolatility;
            Bar last = list.LastBar;
            SymbolWhatIfSettings settings = new SymbolWhatIfSettings();
            settings.GapConfig = new GapConfig(1, GapConfig.GapDirection.Positive);
            settings.GapEnabled = true;
            // Applied to a clone, so the list stays as built for the checks that follow.
            BarSeriesProxy bars = new BarSeriesProxy((BarList)list.Clone(), TimeFrame.TF_MINUTE);
            bars.ApplyWhatIfConfig(settings);
            // The oldest bar makes room for one a minute after the last, 0.4 to 1.4 volatilities
            // above it.
            Assert.Equal(20, bars.Count);
            // The bars kept are the very objects of the list, shifted down by one.
            Assert.Same(list[1], bars[0]);
            Assert.Equal(last.DateTime.AddMinutes(1), bars.LastBar.DateTime);
            // The 1e-9 margins allow for rounding at the ends of the range.
            Assert.InRange(bars.LastBar.Low, last.High + 0.4 * vol - 1e-9, last.High + 1.4 * vol + 1e-9);
            settings.GapConfig.Direction = GapConfig.GapDirection.Negative;
            bars = new BarSeriesProxy((BarList)list.Clone(), TimeFrame.TF_MINUTE);
            bars.ApplyWhatIfConfig(settings);
            // A negative gap puts the new bar's high 0.4 to 1.4 volatilities below the last low.
            Assert.InRange(bars.LastBar.High, last.Low - 1.4 * vol - 1e-9, last.Low - 0.4 * vol + 1e-9);
            // A series of one bar: the gap bar takes its place, a minute after it.
            BarList one = new BarList(TimeFrame.TF_MINUTE);
            one.Add(last);
            bars = new BarSeriesProxy(one, TimeFrame.TF_MINUTE);
            bars.ApplyWhatIfConfig(settings);
            Assert.Equal(last.DateTime.AddMinutes(1), bars.LastBar.DateTime);

            // Noise moves each high and low by half of strength times volatility; the bars it
            // came from stay.
            settings.GapEnabled = false;
            settings.NoiseConfig = new NoiseConfig(3);
            settings.NoiseEnabled = true;
            // No clone this time, so the loop also checks that noise leaves the original bars'
            // values alone.
            bars = new BarSeriesProxy(list, TimeFrame.TF_MINUTE);
            bars.ApplyWhatIfConfig(settings);
            // True when two prices are exactly 1.5 volatilities apart: half of strength 3.
            Func<double, double, bool> moved = delegate(double x, double y) { return Math.Abs(Math.Abs(x - y) - 1.5 * vol) < 1e-9; };
            for (int i = 0; i < 20; i++)
            {
                Bar b = bars[i], o = list[i];
                Assert.Equal(101 + i, o.High);
                // The high and low may come out swapped when the move crosses them.
                Assert.True(moved(b.High, o.High) && moved(b.Low, o.Low) || moved(b.High, o.Low) && moved(b.Low, o.High), b.ToString());
                // Open and close must still lie within the new high and low.
                Assert.True(b.Low <= b.Open && b.Open <= b.High && b.Low <= b.Close && b.Close <= b.High);
            }
        }

        [Fact]
        public void OnlineFeedsWithoutComReportNotAvailable()
        {
            Assert.NotNull(App.Main);
            // The program is switched to online mode before asking the online feeds for bars.
            Program.Mode = Program.AppMode.Online;
            SymbolProvider sp = SymbolProvider.Instance;
            // Created on each feed if not already in the base; ?? reuses them on a later run.
            Symbol iq = sp.GetSymbol("T7IQ") ?? sp.NewSymbol("T7IQ", SymbolProperties.Default, IQFeed.Instance);
            Symbol vm = sp.GetSymbol("T7VM") ?? sp.NewSymbol("T7VM", SymbolProperties.Default, VelleMex.Instance);
            // The chart gets a failed answer, and the feed says why.
            Assert.False(Request(iq, TimeFrame.TF_MINUTE).Success);
            Assert.Equal(DataFeedState.NotAvailable, IQFeed.Instance.State);
            Assert.False(Request(vm, TimeFrame.TF_MINUTE).Success);
            Assert.Equal(DataFeedState.NotAvailable, VelleMex.Instance.State);
        }
    }
}
