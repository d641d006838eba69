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
    }
}
