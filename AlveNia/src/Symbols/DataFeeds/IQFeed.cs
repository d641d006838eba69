/*
 * Connects the application to a locally running IQFeed client for two jobs: historical bar loading
 * and live Level 1 updates. For history, GetBarData picks a daily or minute path, turns the
 * requested range into a day count, sends the request through a COM history lookup object, and
 * blocks on an AutoResetEvent that the completion or abort callback signals, waiting longer if
 * progress has been reported. Live data arrives over a TCP socket on the loopback address: Connect
 * opens it and starts MessageReader on the thread pool. MessageReader both sends queued commands
 * and parses incoming lines into symbol fundamentals and trade ticks. Connect blocks until
 * MessageReader sees the server-connected system message or the timeout passes, and Disconnect
 * likewise waits for the disconnect reply before stopping the reader.
 */
namespace AlveNia.Symbols.DataFeeds
{
    #region usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using AlveNia.CommonTypes;
    using AlveNia.Symbols;
    using AlveNia.Symbols.Data;
    using AlveNia.Symbols.Exceptions;
    using ObvaVan;

    using IQFeedLib;

    using Microsoft.Win32;
    #endregion
    /// <summary>
    /// Class that encapsulates IQfeed into the application.
    /// </summary>
    public sealed partial class IQFeed : OnlineDataFeed
    {
        /// <summary>
        /// Text of the last aborted history load. It is cleared at the start of each GetBarData,
        /// set by the abort callback, and turned into an exception by CheckErrorString.
        /// </summary>
        private string m_lastError = string.Empty;

        /// <summary>
        /// Lookup object that ProcessMinuteRequest and ProcessDailyRequest send requests through.
        /// ReinitHistoryModule is called on connect, after aborted loads and after timed-out empty
        /// results.
        /// </summary>
        private HistoryLookupClass m_historyModule;
        private List<HistoryLookupClass> m_COMObjects = new List<HistoryLookupClass>();
        /// <summary>
        /// Queue handed out by UpdatesQueue; created once in the private constructor.
        /// </summary>
        private IQFeedUpdatesQueue m_UpdatesQueue;

        /// <summary>
        /// Target lists filled by the completion callbacks. Each request replaces its list before
        /// sending, so a result holds only bars from that request.
        /// </summary>
        private BarList m_MinuteBarList;
        private BarList m_DailyBarList;
        /// <summary>
        /// Each is signaled by the completion callback of its own type and by the abort callback,
        /// which signals both. This releases the thread waiting in the matching Process*Request
        /// method.
        /// </summary>
        private AutoResetEvent m_MinuteRequestWaiter = new AutoResetEvent(false);
        private AutoResetEvent m_DailyRequestWaiter = new AutoResetEvent(false);
        /// <summary>
        /// Only the completion callbacks set these true. A request that returns from its wait with
        /// its flag still false is treated as timed out or aborted.
        /// </summary>
        private bool m_MinuteRequestCompleted = false;
        private bool m_DailyRequestCompleted = false;
        /// <summary>
        /// Progress counts written by the progress callbacks. A nonzero value after the first wait
        /// means data is still arriving, so the request waits an extra LongTimeOutInterval.
        /// </summary>
        private int m_MinuteBarsReceived = 0;
        private int m_DailyBarsReceived = 0;

        // number of minute bars in a trading day
        private const double m_minuteBarsInDay = 390;
        /// <summary>
        /// Gets instance of dataFeed for application
        /// </summary>
        public static IQFeed Instance
        {   
            // The first read creates the single instance, and later reads return that same object.
            get
            {
                if (m_Instance == null)
                    m_Instance = new IQFeed();
                return IQFeed.m_Instance;
            }
        }
        
        /// <summary>
        /// Gets DataFeed name
        /// </summary>
        public override string Name
        {
            get
            {
                // Interning returns the runtime's shared instance of the literal, so every call
                // yields the same string reference.
                return string.Intern("IQFeed");
            }
        }

        #region HistoricalDataObtainer members

        /// <summary>
        /// Exposes the IQFeed-specific queue as the base HistoricalUpdatesQueue type.
        /// </summary>
        public override HistoricalUpdatesQueue UpdatesQueue
        {
            get
            {
                return this.m_UpdatesQueue;
            }
        }

        /// <summary>
        /// Loads data from data feed
        /// </summary>
        /// <param name="bsInfo">bar series info</param>
        /// <returns>bars list</returns>
        public override BarList GetBarData(BarSeriesInfo bsInfo)
        {
            // The order matters. A feed already marked NotAvailable fails at once; otherwise one
            // connection attempt is made, and the call fails if the feed is still not connected
            // afterwards.
            if (State == DataFeedState.NotAvailable)
                throw new DataFeedException(this, SymbolDescr.DataFeedNotAvailable);
            if (!IsConnected)
                Connect();
            if(!IsConnected)
                throw new DataFeedException(this, SymbolDescr.DataFeedErrorConnectionHanged);
            // prerequest symbol validation
            if (bsInfo.RangeType == PriceRange.RangeType.All ||
                bsInfo.RangeType == PriceRange.RangeType.Unknown)
                throw new System.InvalidOperationException("Invalid Range type");
            // clone input bar series info object
            BarSeriesInfo info = (BarSeriesInfo)bsInfo.Clone();
            // clear last error string
            m_lastError = string.Empty;
            BarList bList = null;
            // The daily time frame takes the daily path. Every other time frame, including
            // multi-minute ones, takes the minute path, which passes the frame's minute count to
            // the lookup.
            if (bsInfo.TimeFrame == TimeFrame.TF_DAILY)
                bList = ProcessDailyRequest(info);
            else
                bList = ProcessMinuteRequest(info);
            // check for bars with the wrong time and order;
            BarList bars = (BarList)bList.Clone();
            // If the first bar is later than the last, the list is treated as newest-first and
            // copied in reverse; bars at 10:03, 10:02, 10:01 become 10:01, 10:02, 10:03. Only the
            // two end bars are compared.
            if (bars.Count > 0)
            {
                // if order of bars if reversed, fix it
                if (bars[0].DateTime > bars[bars.Count - 1].DateTime)
                {
                    BarList newBars = new BarList(info.TimeFrame);
                    for (int i = bars.Count - 1; i >= 0; i--)
                        newBars.Add(bars[i]);
                    bars = newBars;
                }
            }
            // Check runs on the reordered copy, so it sees bars in ascending order.
            bars.Check("Error in barlist retrived from iqfeed",true);
            return bars;
        }


        /// <summary>
        /// Connects the DataFeed to data feed
        /// </summary>
        protected override void Connect()
        {
            // The lock stops concurrent callers from opening a second socket or reader. A caller
            // arriving after a successful connect sees Online and returns at once.
            lock (m_ConnectionLockObject)
            {
                if (m_State == DataFeedState.Online)
                    return;

                if (!IQ32Emul.Instance.IsConnected)
                {
                    // If the emulator fails to connect, the feed is marked NotAvailable, which
                    // GetBarData checks first and rejects.
                    if (!IQ32Emul.Instance.Connect("PRODUCT_ID_PLACEHOLDER", "PRODUCT_KEY_PLACEHOLDER", "1.5"))
                    {
                        State = DataFeedState.NotAvailable;
                        return;
                    }
                }

                // A failed local socket connection also marks the feed NotAvailable.
                if (!InitLocalSocket())
                {
                    State = DataFeedState.NotAvailable;
                    return;
                }

                // If the history module cannot be set up, the method returns without starting the
                // reader.
                if (!ReinitHistoryModule())
                    return;

                // The reader must be running before the wait, because it is the reader that sets
                // m_ConnectionARE on the server-connected message. After TimeOutInterval the
                // method returns even if that message never arrived.
                StartReadingSocketMessages();
                m_ConnectionARE.WaitOne(TimeOutInterval, false);
            }
        }

        
        /// <summary>
        /// Disconnects the DataFeed from data feed
        /// </summary>
        protected override void Disconnect()
        {
            if (!this.IsConnected)
                return;
            // These calls only queue the commands; the reader thread sends them, so it must still
            // be running at this point.
            SendCommandToSocket(GetUnwatchAllCommand());
            SendCommandToSocket(GetDisconnectCommand());
            // The wait gives the reader up to TimeOutInterval to send the queued commands and read
            // the disconnect reply before its flag is cleared.
            m_ConnectionARE.WaitOne(TimeOutInterval, false);
            StopReadingSocketMessages();
            // The feed is set Offline even if the disconnect reply never came.
            State = DataFeedState.Offline;
        }
        /// <summary>
        /// Reads the Level 1 port from the IQFeed startup key under the current user, or uses
        /// DefaultLevel1Port when no value is found. It then opens a TCP connection to that port on
        /// the loopback address, returning false only when the socket connect throws a
        /// SocketException.
        /// </summary>
        private bool InitLocalSocket()
        {
            int port = DefaultLevel1Port;
            string regValue;
            try
            {
                // Registry.GetValue returns the supplied default when the value name is missing
                // and null when the key itself is missing. The caught exceptions are ignored, so
                // lookup failures keep the default port.
                object regObject = Registry.GetValue(RegistrySettingsLocation, RegistryLevel1Port, DefaultLevel1Port);
                regValue = regObject != null ? Convert.ToString(regObject, CultureInfo.InvariantCulture) : null;
                if (regValue != null)
                    int.TryParse(regValue, out port);
            }
            catch (System.IO.IOException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (System.ArgumentException)
            {
            }
            bool connected = false;
            try
            {
                m_Level1Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                m_Level1Socket.Connect(IPAddress.Loopback, port);
                // NoDelay turns off Nagle's algorithm, so short command lines are sent without
                // being held back for coalescing.
                m_Level1Socket.NoDelay = true;
                connected = true;
            }
            catch (SocketException)
            {
                connected = false;
            }
            return connected;
        }

        /// <summary>
        /// Converts the requested range into a day count, asks the lookup for minute history, and
        /// blocks until a callback signals or the timeout passes. The lock serializes minute
        /// requests because they share m_MinuteBarList, the flag and the progress count.
        /// </summary>
        private BarList ProcessMinuteRequest(BarSeriesInfo bsInfo)
        {
            lock (m_MinuteRequestsLocker)
            {

                // A fresh list for each request. The completion callback appends to whatever list
                // this field holds when it runs.
                m_MinuteBarList = new BarList(TimeFrame.TF_MINUTE);
                int days = 0;
                switch (bsInfo.RangeType)
                {
                    case PriceRange.RangeType.LastNDays:
                        // LastNDays counts back N weekdays and uses the calendar span that covers
                        // them.
                        days = GetNumberOfWorkingDays(bsInfo.Number);
                        break;
                    case PriceRange.RangeType.DateToDate:
                    case PriceRange.RangeType.DateToNow:
                        // A start date 10.2 days ago gives ceil(10.2) = 11 days.
                        TimeSpan ts1 = DateTime.Now - bsInfo.StartDate;
                        days = (int)Math.Ceiling(ts1.TotalDays);
                        break;
                    case PriceRange.RangeType.LastNBars:
                        // LastNBars converts the bar count into weekdays, using the number of bars
                        // per day for this time frame.
                        days = GetNumberOfDaysByNumberOfBars(bsInfo.TimeFrame,
                            bsInfo.Number);
                        break;
                    case PriceRange.RangeType.NBarsFromDate:
                        TimeSpan ts2 = DateTime.Now - bsInfo.EndDate;
                        // NBarsFromDate adds the days from the end date up to now to the days that
                        // the N bars need.
                        days = (int)Math.Ceiling(ts2.TotalDays) + GetNumberOfDaysByNumberOfBars(
                            bsInfo.TimeFrame, bsInfo.Number);
                        break;
                }
                // The time frame's minute count is passed to the lookup as the bar interval.
                int m_intMin = bsInfo.TimeFrame.NumOfMinutes;
                m_MinuteRequestCompleted = false;
                m_MinuteBarsReceived = 0;
                // The day count is tripled before it is sent to the lookup.
                m_historyModule.RequestMinuteHistory(bsInfo.Symbol.Name, days * 3, m_intMin);
                // The first wait ends on completion, on abort, or after TimeOutInterval.
                // CheckErrorString then throws if the abort callback ran.
                m_MinuteRequestWaiter.WaitOne(TimeOutInterval, false);
                CheckErrorString();
                if (!m_MinuteRequestCompleted)
                {
                    // Progress without completion means loading is still under way, so a second,
                    // longer wait is granted. With no progress there is no second wait.
                    if (m_MinuteBarsReceived > 0)
                    {
                        m_MinuteRequestWaiter.WaitOne(LongTimeOutInterval, false);
                        CheckErrorString();
                    }
                    
                    // If the list is still empty after the waits, the lookup is reinitialised and
                    // a timeout exception is raised. If it holds bars, the list is returned as it
                    // is.
                    if (m_MinuteBarList.Count == 0)
                    {
                        // if no historical data was obtained maybe something is going wrong with the current 
                        // instance of the HistoryLookup object. In any case this will not break anything
                        ReinitHistoryModule();
                        throw new DataWaitingTimeOutException(this);
                    }
                }
                return m_MinuteBarList;
            }
        }

        /// <summary>
        /// Same flow as ProcessMinuteRequest, but with its own lock, list, flag and waiter, so a
        /// daily and a minute request can run at the same time. Here the day count is passed
        /// without being multiplied.
        /// </summary>
        private BarList ProcessDailyRequest(BarSeriesInfo bsInfo)
        {
            lock (m_DailyRequestsLocker)
            {
                m_DailyBarList = new BarList(TimeFrame.TF_DAILY);
                int days = 0;
                switch (bsInfo.RangeType)
                {
                    case PriceRange.RangeType.LastNDays:
                        days = GetNumberOfWorkingDays(bsInfo.Number);
                        break;
                    case PriceRange.RangeType.LastNBars:
                        // For daily bars, N bars are requested as N days, with no extra days added
                        // for weekends.
                        days = bsInfo.Number;
                        break;
                    case PriceRange.RangeType.DateToDate:
                    case PriceRange.RangeType.DateToNow:
                        TimeSpan ts1 = DateTime.Now - bsInfo.StartDate;
                        days = (int)Math.Ceiling(ts1.TotalDays);
                        break;
                    case PriceRange.RangeType.NBarsFromDate:
                        TimeSpan ts2 = DateTime.Now - bsInfo.EndDate;
                        // Number 20 with an end date 3.5 days ago gives 20 + 4 = 24.
                        days = bsInfo.Number + (int)Math.Ceiling(ts2.TotalDays);
                        break;
                    // Month, week and year ranges become calendar-day spans. LastNWeeks with
                    // Number 2 gives 14, while month and year spans depend on the lengths of the
                    // months crossed.
                    case PriceRange.RangeType.LastNMonthes:
                        TimeSpan ts3 = DateTime.Now - DateTime.Now.AddMonths(-bsInfo.Number);
                        days = (int)Math.Ceiling(ts3.TotalDays);
                        break;
                    case PriceRange.RangeType.LastNWeeks:
                        TimeSpan ts4 = DateTime.Now - DateTime.Now.AddDays(-bsInfo.Number * 7);
                        days = (int)Math.Ceiling(ts4.TotalDays);
                        break;
                    case PriceRange.RangeType.LastNYears:
                        TimeSpan ts5 = DateTime.Now - DateTime.Now.AddYears(-bsInfo.Number);
                        days = (int)Math.Ceiling(ts5.TotalDays);
                        break;
                }
                m_DailyRequestCompleted = false;
                m_DailyBarsReceived = 0;
                // The daily lookup receives the day count unchanged.
                m_historyModule.RequestDayHistory(bsInfo.Symbol.Name, days);
                m_DailyRequestWaiter.WaitOne(TimeOutInterval, false);
                CheckErrorString();
                if (!m_DailyRequestCompleted)
                {
                    if (m_DailyBarsReceived > 0)
                    {
                        m_DailyRequestWaiter.WaitOne(LongTimeOutInterval, false);
                        CheckErrorString();
                    }

                    if (m_DailyBarList.Count == 0)
                    {
                        // if no historical data was obtained maybe something is going wrong with the current 
                        // instance of the HistoryLookup object. In any case this will not break anything
                        ReinitHistoryModule();
                        throw new DataWaitingTimeOutException(this);
                    }
                }
                return m_DailyBarList;
            }
        }

        /// <summary>
        /// Estimates how many weekdays are needed to hold numberOfBars bars, assuming 390 minute
        /// bars per trading day. With multiplier 5 there are ceil(390/5) = 78 bars a day; 200 bars
        /// then need ceil(200/78) = 3 days, plus one spare makes 4, which GetNumberOfWorkingDays
        /// widens into a calendar span.
        /// </summary>
        private int GetNumberOfDaysByNumberOfBars(TimeFrame timeFrame, int numberOfBars)
        {
            int unclearNumberOfDays = 1 + (int)Math.Ceiling(numberOfBars /
                    Math.Ceiling(IQFeed.m_minuteBarsInDay / (double)timeFrame.GetMultiplier()));
            return GetNumberOfWorkingDays(unclearNumberOfDays);
        }
        
        /// <summary>
        /// Walks backwards one calendar day at a time, starting from yesterday, and counts only
        /// days that are not Saturday or Sunday until clearNumberOfDays are found. It returns
        /// daysCounter, which ends one past the last day examined. On a Monday with 2: Sunday,
        /// Saturday, Friday (1), Thursday (2), so four days are examined and the result is 5. An
        /// input of 0 or less returns 1, and holidays are not skipped.
        /// </summary>
        private int GetNumberOfWorkingDays(int clearNumberOfDays) 
        {
            int daysCounter = 1;
            int workingDaysCounter = 0;
            while (workingDaysCounter < clearNumberOfDays)
            {
                DateTime testDate = DateTime.Today.AddDays(-daysCounter);
                if (testDate.DayOfWeek != DayOfWeek.Saturday && testDate.DayOfWeek != DayOfWeek.Sunday)
                    workingDaysCounter++;
                daysCounter++;
            }
            return daysCounter;
        }

        /// <summary>
        /// Called right after each wait. A non-empty m_lastError means the abort callback ran
        /// during this request.
        /// </summary>
        private void CheckErrorString()
        {
            if (m_lastError != string.Empty)
            {
                ReinitHistoryModule();
                throw new DataFeedException(this, m_lastError);
            }
        }

        /// <summary>
        /// The abort notice does not say which request failed, so both waiters are signaled. The
        /// waiting request then finds m_lastError through CheckErrorString.
        /// </summary>
        private void m_historyModule_AbortedLoad(string bsReason)
        {
            m_lastError = bsReason;
            m_DailyRequestWaiter.Set();
            m_MinuteRequestWaiter.Set();
        }
        

        /// <summary>
        /// Completion handler for daily requests. The arrays arrive as objects and are cast;
        /// elements 1 through lDaysLoaded are read, so element 0 is skipped and each array needs
        /// lDaysLoaded + 1 entries. Only the date part of each time is kept. Bars are appended
        /// before the flag is set and the waiter signaled, so the waiting thread sees the whole
        /// list.
        /// </summary>
        private void m_historyModule_DayCompleted(int lDaysLoaded, object Time,
            object Open, object Close, object High, object Low, object Volume)
        {
            DateTime[] dTimes = Time as DateTime[];
            double[] dOpens = Open as double[];
            double[] dCloses = Close as double[];
            double[] dHighs = High as double[];
            double[] dLows = Low as double[];
            int[] dVolumes = Volume as int[];
            for (int i = 1; i <= lDaysLoaded; i++)
                m_DailyBarList.Add(new Bar(dTimes[i].Date, dOpens[i], dCloses[i], 
                    dHighs[i], dLows[i], dVolumes[i]));
            m_DailyRequestCompleted = true;
            m_DailyRequestWaiter.Set();
        }

        /// <summary>
        /// Minute completion handler with the same indexing as the daily one. It keeps the full
        /// timestamp and takes volume from IntVolume rather than Volume.
        /// </summary>
        private void m_historyModule_MinuteCompleted(int lMinutesLoaded, object Time, 
            object Open, object Close, object High, object Low, object Volume, object IntVolume)
        {
            DateTime[] dTimes = Time as DateTime[];
            double[] dOpens = Open as double[];
            double[] dCloses = Close as double[];
            double[] dHighs = High as double[];
            double[] dLows = Low as double[];
            int[] dIntVolumes = IntVolume as int[];
            for (int i = 1; i <= lMinutesLoaded; i++)
                m_MinuteBarList.Add(new Bar(dTimes[i], dOpens[i], dCloses[i],
                    dHighs[i], dLows[i], dIntVolumes[i]));
            m_MinuteRequestCompleted = true;
            m_MinuteRequestWaiter.Set();
        }

        

        /// <summary>
        /// Only records the count and never signals the waiter.
        /// </summary>
        private void m_historyModule_MinuteProgress(int lMinutesLoaded)
        {
            m_MinuteBarsReceived = lMinutesLoaded;
        }

        private void m_historyModule_DayProgress(int lDaysLoaded)
        {
            m_DailyBarsReceived = lDaysLoaded;
        }

        #endregion

        #region dataFeed members

        /// <summary>
        /// Queues a watch command for MessageReader to send on its next pass. Commands stay queued
        /// while the reader is stopped.
        /// </summary>
        public override void WatchSymbol(Symbol s)
        {
            byte[] bWatchCommand = GetWatchCommand(s.Name);
            SendCommandToSocket(bWatchCommand);
        }

        public override void UnwatchSymbol(Symbol s)
        {
            byte[] bUnwatchCommand = GetUnwatchCommand(s.Name);
            SendCommandToSocket(bUnwatchCommand);
        }

        /// <summary>
        /// Parses with the format built in the static constructor. Unparsable or empty text yields
        /// 0, because TryParse sets its out value to 0 on failure.
        /// </summary>
        private double GetDoubleFromString(string str)
        {
            double res = 0;
            double.TryParse(str, NumberStyles.Number, m_DoubleParserFormat, out res);
            return res;
        }
        private int GetInt32FromString(string str)
        {
            int res = 0;
            int.TryParse(str, NumberStyles.Number, m_Int32ParserFormat, out res);
            return res;
        }

        /// <summary>
        /// Applies a fundamental message to the symbol named in field 1, if SymbolProvider knows
        /// it. Returns false for fewer than 49 fields, an unknown symbol, an exchange index outside
        /// ExchangeList, or a type code other than 1 to 16. The description and exchange are
        /// written before the later checks, so a rejected message can still leave them changed. On
        /// success the statistics and properties are filled and Refresh is called.
        /// </summary>
        private bool TryApplyFundamentalToSymbol(string message, out Symbol symbol)
        {
            symbol = null;
            string[] parts = message.Split(MessagePartsSeparator, StringSplitOptions.None);
            if (parts.Length < 49)
                return false;
            Symbol smbl = SymbolProvider.Instance.GetSymbol(parts[1]);
            if (smbl == null)
                return false;
            symbol = smbl;
            SymbolProperties properties = smbl.Properties;
            SymbolStatInfo stats = smbl.StatInfo;
            properties.Description = parts[24];
            int index;
            // Field 44 is an index into ExchangeList, so "3" selects its fourth entry. A
            // non-numeric, negative or too-large value rejects the whole message.
            if (int.TryParse(parts[44], out index) && index >= 0 && index <= ExchangeList.Instance.Count - 1)
            {
                properties.Exchange = ExchangeList.Instance[index];
            }
            else
            {
                return false;
            }
            SymbolType t = SymbolType.Stock;
            // Field 43 holds the security type code as text and maps one to one onto SymbolType.
            switch (parts[43])
            {
                case "1":
                    t = SymbolType.Stock;
                    break;
                case "2":
                    t = SymbolType.Index_or_Equity_Option;
                    break;
                case "3":
                    t = SymbolType.Mutual_Fund;
                    break;
                case "4":
                    t = SymbolType.Money_Market_Fund;
                    break;
                case "5":
                    t = SymbolType.Bond;
                    break;
                case "6":
                    t = SymbolType.Index;
                    break;
                case "7":
                    t = SymbolType.Market_Statistic;
                    break;
                case "8":
                    t = SymbolType.Future;
                    break;
                case "9":
                    t = SymbolType.Future_Option;
                    break;
                case "10":
                    t = SymbolType.Future_Spread;
                    break;
                case "11":
                    t = SymbolType.Spot_Cash_Price;
                    break;
                case "12":
                    t = SymbolType.Forward;
                    break;
                case "13":
                    t = SymbolType.Calculated_Statistic;
                    break;
                case "14":
                    t = SymbolType.Calculated_Strip;
                    break;
                case "15":
                    t = SymbolType.Single_Stock_Future;
                    break;
                case "16":
                    t = SymbolType.Foreign_Monetary_Exchange;
                    break;
                default:
                    return false;
            }
            properties.Type = t;

            stats.LastUpdateDate = DateTime.Now;
            stats.High52 = GetDoubleFromString(parts[5]);
            stats.Low52 = GetDoubleFromString(parts[6]);
            properties.CommonSharesOutstanding = GetDoubleFromString(parts[33]);
            // Capitalization is the last minute close times shares outstanding; a close of 25.5
            // with 1,000,000 shares gives 25,500,000. With no minute bar loaded, it keeps its
            // previous value.
            Bar b = smbl.LastBar(TimeFrame.TF_MINUTE);
            if (b != null)
                stats.Capitalization = b.Close * properties.CommonSharesOutstanding;
            properties.PE = GetDoubleFromString(parts[3]);
            properties.AverageVolume = GetInt32FromString(parts[4]);
            properties.CalendarYearHigh = GetDoubleFromString(parts[7]);
            properties.CalendarYearLow = GetDoubleFromString(parts[8]);
            properties.DividendYield = GetDoubleFromString(parts[9]);
            properties.DividendAmount = GetDoubleFromString(parts[10]);
            properties.DividendRate = GetDoubleFromString(parts[11]);
            properties.CurrentYearEarningsPerShare = GetDoubleFromString(parts[19]);
            properties.NextYearEarningPerShare = GetDoubleFromString(parts[20]);
            properties.FiveYearGrowthPercentage = GetDoubleFromString(parts[21]);
            properties.FiscalYearEnd = GetInt32FromString(parts[22]);
            properties.PercentHeldByInstitutions = GetDoubleFromString(parts[26]);
            properties.Beta = GetDoubleFromString(parts[27]);
            properties.CurrentAssets = GetDoubleFromString(parts[29]);
            properties.CurrentLiabilities = GetDoubleFromString(parts[30]);
            properties.LongTermDebt = GetDoubleFromString(parts[32]);
            properties.Precision = GetInt32FromString(parts[40]);
            properties.SIC = GetInt32FromString(parts[41]);
            properties.HistoricalVolatility = GetDoubleFromString(parts[42]);
            smbl.Refresh();
            return true;
        }

        /// <summary>
        /// Turns an update message into a Tick and its symbol name. It requires at least 61 fields,
        /// a parseable price in field 3, and non-empty fields 17 and 30. Field 17 is a time whose
        /// last character gives the quote type; only 't' produces a tick, and any other or unknown
        /// letter returns false.
        /// </summary>
        private bool TryParseTick(string message, out Tick tick, out string symbolName)
        {
            tick = null;
            symbolName = string.Empty;
            string[] parts = message.Split(MessagePartsSeparator, StringSplitOptions.None);
            if (parts.Length < 61)
                return false;
            // [7] - totalVolume
            double price;
            double dbid;
            double dask;
            int volume;
            if (!double.TryParse(parts[3], NumberStyles.Number, m_DoubleParserFormat, out price))
                return false;
            if (parts[17].Length == 0 || parts[30].Length == 0)
                return false;
            QuoteType type = QuoteType.Other;
            switch (parts[17][parts[17].Length - 1])
            {
                case 'T':
                    type = QuoteType.ExtendedTrade;
                    break;
                case 'b':
                    type = QuoteType.BidUpdate;
                    break;
                case 'a':
                    type = QuoteType.AskUpdate;
                    break;
                case 't':
                    type = QuoteType.TradeUpdate;
                    break;
                case 'o':
                    type = QuoteType.Other;
                    break;
            }
            if (type != QuoteType.TradeUpdate)
                return false;
            dbid = 0;
            dask = 0;
            volume = 0;
            string timemms;
            DateTime tickDate = default(DateTime);
            bool res=false;
            try
            {
                // The trailing type letter is removed, the time is split on ':' and field 30 is
                // split on '/' into month, day and year; any seconds part is ignored. A malformed
                // or out-of-range part throws inside the try, and the method returns false.
                timemms = parts[17].Remove(parts[17].Length - 1, 1);
                string[] timeParts = timemms.Split(IQFeed.m_TimeSplitter, StringSplitOptions.None);
                string[] dateParts = parts[30].Split(m_DateSplitter, StringSplitOptions.None);
                if (timeParts.Length >= 2 && dateParts.Length >= 3)
                {
                    int hour = int.Parse(timeParts[0]);
                    int min = int.Parse(timeParts[1]);
                    int month = int.Parse(dateParts[0]);
                    int day = int.Parse(dateParts[1]);
                    int year = int.Parse(dateParts[2]);
                    tickDate = new DateTime(year, month, day, hour, min, 0);
                    // The tick time is moved one minute forward, so a trade stamped 14:05:37
                    // becomes 14:06:00.
                    tickDate = tickDate + IQFeed.m_1MinuteTimeSpan;
                    res = true;
                }
            }
            catch (ArgumentException)
            {
                res= false;
        }
            catch (OverflowException)
            {
                res= false;
    }
            catch (FormatException)
            {
                res= false;
            }
            if (!res)
                return false;

            // Volume comes from field 7 and stays 0 if that field is not an integer.
            int.TryParse(parts[7], out volume);
                switch (type)
                {
                    case QuoteType.AskUpdate:
                    case QuoteType.BidUpdate:
                        double.TryParse(parts[10], out dbid);
                        double.TryParse(parts[11], out dask);
                        break;
                    case QuoteType.ExtendedTrade:
                    case QuoteType.TradeUpdate:
                        break;
                }

            tick = new Tick(tickDate, price, dbid, dask, volume);
            // The name comes from field 1; MessageReader uses it to group ticks by symbol.
            symbolName = parts[1];
            return true;
        }
        #endregion

        #region the rest
        /// <summary>
        /// Private, so Instance is the only way to get the feed.
        /// </summary>
        private IQFeed()
        {
            m_UpdatesQueue = new IQFeedUpdatesQueue();
        }
        #endregion

        #region constants

        /// <summary>
        /// Thirty seconds for the first wait in connect, disconnect and history loads, and ninety
        /// for the extra history wait after progress. SocketIdling is the 20 ms pause the reader
        /// takes when no bytes are available.
        /// </summary>
        public static readonly TimeSpan TimeOutInterval = new TimeSpan(0, 0, 30);
        public static readonly TimeSpan LongTimeOutInterval = new TimeSpan(0, 1, 30);
        private readonly TimeSpan SocketIdling = new TimeSpan(0, 0, 0, 0, 20);
        #endregion
        #region data members

        /// <summary>
        /// Separate locks let a minute request, a daily request and a connect proceed independently
        /// of one another.
        /// </summary>
        private object m_MinuteRequestsLocker = new object();
        private object m_DailyRequestsLocker = new object();
        private object m_ConnectionLockObject = new object();
        #endregion

        #region static fields

        private static IQFeed m_Instance;


        #endregion


        #region socket related


        /// <summary>
        /// Used when the registry holds no port value.
        /// </summary>
        private const int DefaultLevel1Port = 5009;

        private const string RegistrySettingsLocation = @"HKEY_CURRENT_USER\SOFTWARE\DTN\IQFEED\Startup";
        private const string RegistryLevel1Port = "Level1Port";

        /// <summary>
        /// First characters of incoming lines; MessageReader dispatches on them.
        /// </summary>
        private const char FundamentalMessageID = 'F';
        private const char SummaryMessageID = 'P';
        private const char UpdateMessageID = 'Q';
        private const char TimeMessageID = 'T';
        private const char SystemMessageID = 'S';

        /// <summary>
        /// Compared against whole lines, so a system message changes State only on an exact match.
        /// </summary>
        private const string ConnectSystemMessage = "S,SERVER CONNECTED";
        private const string DisconnectSystemMessage = "S,SERVER DISCONNECTED";


        private Encoding m_encoding = Encoding.ASCII;
        private bool m_ReaderRunning = false;
        /// <summary>
        /// Set by the reader on the connect or disconnect system message; Connect and Disconnect
        /// wait on it.
        /// </summary>
        private AutoResetEvent m_ConnectionARE = new AutoResetEvent(false);

        private readonly string[] IQMessageSeparator = new string[] { "\n" };

        /// <summary>
        /// Both refer to the same NumberFormatInfo, built in the static constructor.
        /// </summary>
        private static IFormatProvider m_DoubleParserFormat;
        private static IFormatProvider m_Int32ParserFormat;

        /// <summary>
        /// Outgoing commands. Any thread may add to it, but only MessageReader removes and sends
        /// them.
        /// </summary>
        private ThreadSafeList<SocketCommand> m_Level1SocketCommands = new ThreadSafeList<SocketCommand>();

        private Socket m_Level1Socket;
        private static readonly string[] MessagePartsSeparator = new string[] { "," };

        private static readonly char[] m_TimeSplitter = new char[] { ':' };
        private static readonly char[] m_DateSplitter = new char[] { '/' };
        private static readonly TimeSpan m_1MinuteTimeSpan = new TimeSpan(0, 1, 0);
        /// <summary>
        /// Wraps a byte array so that it can be queued in m_Level1SocketCommands.
        /// </summary>
        private class SocketCommand
        {
            private byte[] m_Command;
            
            public SocketCommand(byte[] bCommand)
            {
                m_Command = bCommand;
            }

            public byte[] BytesToSend
            {
                get
                {
                    return this.m_Command;
                }
            }

        }
        /// <summary>
        /// Builds an en-US number format with an empty group separator and '.' as the decimal
        /// point, so feed numbers parse the same whatever the machine's culture.
        /// </summary>
        static IQFeed()
        {
            NumberFormatInfo format = new CultureInfo("en-US").NumberFormat;
            format.NumberGroupSeparator = string.Empty;
            format.NumberDecimalSeparator = ".";
            m_DoubleParserFormat = format;
            m_Int32ParserFormat = format;

        }
        /// <summary>
        /// Quote type shows whether it is a bid/offer update,
        /// trade update, extended trade
        /// </summary>
        public enum QuoteType : int
        {
            /// <summary>
            /// if none of them
            /// </summary>
            Other = 'o',
            /// <summary>
            /// Trade update
            /// </summary>
            TradeUpdate = 't',
            /// <summary>
            /// The enum values are the characters that end field 17 of an update message, which
            /// TryParseTick switches on.
            /// </summary>
            ExtendedTrade = 'T',
            BidUpdate = 'b',
            AskUpdate = 'a',
        }

        /// <summary>
        /// Runs on a thread-pool thread while m_ReaderRunning is true. Each pass sends queued
        /// commands, then reads available bytes, handles the complete lines, and delivers ticks
        /// grouped by symbol; when no bytes are available it sleeps for SocketIdling. restBytes
        /// carries an incomplete trailing line over to the next pass.
        /// </summary>
        private void MessageReader(object o)
        {
            List<byte> restBytes = new List<byte>();
            while (m_ReaderRunning)
            {
                try
                {
                    // 1. Send all commands from the queue
                    List<SocketCommand> commands = new List<SocketCommand>();
                    // Repeatedly cutting the last item gathers the queue in reverse order. The
                    // loop below sends from the end of that list, reversing the order again.
                    SocketCommand command = m_Level1SocketCommands.CutLastItem();
                    while (command != null)
                    {
                        commands.Add(command);
                        command = m_Level1SocketCommands.CutLastItem();
                    }
                    for (int i = commands.Count - 1; i >= 0; i--)
                        m_Level1Socket.Send(commands[i].BytesToSend);
                    // 2. Read from the socket with the some restrictions
                    if (m_Level1Socket.Available > 0)
                    {
                        // At most ten reads of up to 8 KB each per pass. Under a steady stream
                        // this still returns regularly to sending commands and checking the loop
                        // flag.
                        int reads = 0;
                        do
                        {
                            reads++;
                            byte[] buffer = new byte[8 * 1024];
                            int transfered = m_Level1Socket.Receive(buffer);
                            // A short read trims the buffer, so only the bytes actually received
                            // are appended.
                            if (transfered < 8 * 1024)
                                Array.Resize(ref buffer, transfered);
                            restBytes.AddRange(buffer);
                        } while (m_Level1Socket.Available > 0 && reads < 10);
                        // Everything before the last newline is complete; that part and the
                        // newline itself are consumed, and the rest waits. With "A\nB\nC"
                        // buffered, "A\nB" is decoded and "C" is kept.
                        int msgPos = restBytes.LastIndexOf((byte)('\n'));
                        if (msgPos > 0)
                        {
                            byte[] messageBytes = new byte[msgPos];
                            restBytes.CopyTo(0, messageBytes, 0, msgPos);
                            restBytes.RemoveRange(0, msgPos+1);
                            // Empty entries are dropped, so blank lines never reach message[0].
                            string[] messages = m_encoding.GetString(messageBytes).Split(IQMessageSeparator, StringSplitOptions.RemoveEmptyEntries);
                            // Ticks are collected by symbol for this batch, so each symbol gets
                            // one call with all its new ticks.
                            Dictionary<string, List<Tick>> incomingTicks = new Dictionary<string, List<Tick>>();
                            foreach (string message in messages)
                            {
                                switch (message[0])
                                {
                                    case FundamentalMessageID:
                                        Symbol s;
                                        if (TryApplyFundamentalToSymbol(message, out s))
                                         OnRTSymbolUpdated(new SymbolEventArgs(s));
                                        break;
                                    case UpdateMessageID:
                                        Tick t;
                                        string symbolName;
                                        if (TryParseTick(message, out t, out symbolName))
                                        {
                                            List<Tick> ticks;
                                            if (!incomingTicks.TryGetValue(symbolName, out ticks))
                                            {
                                                ticks = new List<Tick>();
                                                incomingTicks.Add(symbolName, ticks);
                                            }
                                            ticks.Add(t);
                                        }
                                        break;
                                    case SystemMessageID:
                                        switch (message)
                                        {
                                            // Connect waits for this message to mark the feed
                                            // Online.
                                            case ConnectSystemMessage:
                                                this.State = DataFeedState.Online;
                                                m_ConnectionARE.Set();
                                                break;
                                            case DisconnectSystemMessage:
                                                State = DataFeedState.Offline;
                                                m_ConnectionARE.Set();
                                                break;
                                        }
                                        break;
                                    case SummaryMessageID:
                                    case TimeMessageID:
                                        // not used
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // Unknown symbols are skipped, and RTSymbolUpdated fires only when the
                            // symbol reports refreshed bars.
                            foreach (var incomingTickList in incomingTicks)
                            {
                                Symbol s =
                                    SymbolProvider.Instance.GetSymbol(
                                        incomingTickList.Key);
                                if (s == null)
                                    continue;
                                // If there some bars has been refreshed, then fire event about it
                                bool barsRefreshed = s.OnSetOfTicksArrived(incomingTickList.Value);
                                if (barsRefreshed)
                                    OnRTSymbolUpdated(new SymbolEventArgs(s));
                            }
                        }
                    }
                    else
                    {
                        Thread.Sleep(SocketIdling);
                    }
                }
                catch (SocketException)
                {
                    // A socket error marks the feed Offline and clears m_ReaderRunning, so the
                    // loop ends; the next Connect starts a new reader.
                    this.State = DataFeedState.Offline;
                    m_ReaderRunning = false;
                }
            }
        }

        /// <summary>
        /// The flag prevents a second reader loop. It is set before the work item is queued so that
        /// the new loop does not exit at once.
        /// </summary>
        private void StartReadingSocketMessages()
        {
            if (m_ReaderRunning)
                return;

            m_ReaderRunning = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(MessageReader));
        }

        private void StopReadingSocketMessages()
        {
            // The loop sees the cleared flag only at the top of its next pass, so it may finish
            // the current pass first.
            m_ReaderRunning = false;
        }

        /// <summary>
        /// Only queues the command; the reader thread does the actual Send.
        /// </summary>
        private void SendCommandToSocket(byte[] command)
        {
            SocketCommand item = new SocketCommand(command);
            m_Level1SocketCommands.AddOrMoveLast(item);
        }

        /// <summary>
        /// Builds the watch command: 'w', the symbol name and Environment.NewLine. The unwatch
        /// command uses 'r' in its place.
        /// </summary>
        private byte[] GetWatchCommand(string symbolName)
        {
            return GetBytesFromString("w" + symbolName + Environment.NewLine);
        }

        private byte[] GetUnwatchCommand(string symbolName)
        {
            return GetBytesFromString("r" + symbolName + Environment.NewLine);
        }
        private byte[] GetUnwatchAllCommand()
        {
            return GetBytesFromString("S,UNWATCH ALL" + Environment.NewLine);
        }
        
        private byte[] GetDisconnectCommand()
        {
            return GetBytesFromString("S,DISCONNECT" + Environment.NewLine);
        }
        /// <summary>
        /// ASCII encoding, so any character outside ASCII is sent as '?'.
        /// </summary>
        private byte[] GetBytesFromString(string dataString)
        {
            return m_encoding.GetBytes(dataString);
        }
        #endregion
    }
}
