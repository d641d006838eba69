/*
 * Bridges an external market-data COM object, HooksClass, into bar lists and ticks through one
 * shared instance. RequestBarData connects if needed through CheckConnection and holds back while
 * too many history requests are open. It then requests history and records a HistoricalRequest
 * under the returned ID. Bars come back through the OnBarsReceived event or, if already cached,
 * through a thread-pool loop that drains m_SendCachedDataQueue. Both paths fill the request
 * through GetDataFromVelleMex and post it to the updates queue, which is how callers get
 * historical data. WatchSymbol opens time-and-sales streams, whose change events become ticks fed
 * to the symbol.
 */
using System;
using System.Collections.Generic;
using MiteZo;
using System.Threading;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.RTEngineStuff;
using AlveNia.Symbols.Exceptions;

namespace AlveNia.Symbols.DataFeeds
{
    /// <summary>
    /// velleMex feed: historical bars are delivered through the updates queue, and live trades or
    /// quotes through time-and-sales requests.
    /// </summary>
    internal sealed class VelleMex : OnlineDataFeed
    {
        /// <summary>
        /// Tracks one pending history request; it counts as Completed once Bars holds at least one
        /// bar, and RequestLife, measured from construction, lets stale entries be purged.
        /// </summary>
        private class HistoricalRequest
        {
            private BarSeriesInfo m_BSInfo;
            private BarList m_Bars;
            private DateTime m_CreateTime;

            public HistoricalRequest(BarSeriesInfo bsInfo)
            {
                m_BSInfo = bsInfo;
                m_CreateTime = DateTime.Now;
            }

            public BarList Bars
            {
                get { return m_Bars; }
                set { m_Bars = value; }
            }

            public BarSeriesInfo BSInfo
            {
                get { return m_BSInfo; }
            }

            public bool Completed
            {
                get { return Bars != null && Bars.Count > 0; }
            }

            public TimeSpan RequestLife
            {
                get { return DateTime.Now - m_CreateTime; }
            }
        }

        /// <summary>
        /// Tracks one open time-and-sales stream; RTBarsProcessed is the number of real-time
        /// entries already turned into ticks, so each change event reads only the newer ones.
        /// </summary>
        private class TimeSalesRequest
        {
            private Symbol m_Symbol;
            private TimeSalesFilter m_Filter;
            private int m_ID;
            private int m_RTBarsProcessed = 0;

            public TimeSalesRequest(int id, Symbol s, TimeSalesFilter tsFilter)
            {
                m_ID = id;
                m_Symbol = s;
                m_Filter = tsFilter;
            }

            public int ID
            {
                get { return m_ID; }
            }

            public Symbol Symbol
            {
                get { return m_Symbol; }
            }

            public TimeSalesFilter Filter
            {
                get { return m_Filter; }
            }

            public int RTBarsProcessed
            {
                get { return m_RTBarsProcessed; }
                set { m_RTBarsProcessed = value; }
            }

            public bool IsForex
            {
                get { return m_Symbol.Properties.Type == SymbolType.Forex; }
            }
        }

        /// <summary>
        /// Historical requests keyed by velleMex request ID; only the methods hidden here take the
        /// lock.
        /// </summary>
        private class HistoricalRequestsContainer : SortedList<int, HistoricalRequest>
        {
            protected readonly object m_lockObject = new object();

            public new bool ContainsKey(int key)
            {
                lock (m_lockObject)
                {
                    return base.ContainsKey(key);
                }
            }

            public new void Add(int key, HistoricalRequest value)
            {
                lock (m_lockObject)
                {
                    base.Add(key, value);
                }
            }

            public new bool TryGetValue(int key, out HistoricalRequest value)
            {
                lock (m_lockObject)
                {
                    return base.TryGetValue(key, out value);
                }
            }

            /// <summary>
            /// Counts requests that have no bars yet; RequestBarData polls this count to hold back
            /// new requests.
            /// </summary>
            public int NumberOfNotCompletedRequests
            {
                get
                {
                    int retVal;
                    lock (m_lockObject)
                    {
                        retVal = 0;
                        foreach (HistoricalRequest req in this.Values)
                            if (!req.Completed) retVal++;
                        return retVal;
                    }
                }
            }

            /// <summary>
            /// Collects the keys first and removes them in a second pass, because a SortedList
            /// cannot change while it is enumerated. It removes any request at least five minutes
            /// old, whether completed or not.
            /// </summary>
            public void ClearDeadRequests()
            {
                List<int> toClear;
                lock (m_lockObject)
                {
                    toClear = new List<int>();
                    foreach (KeyValuePair<int, HistoricalRequest> pair in this)
                    {
                        if (pair.Value.RequestLife >= MaxHistoricalRequestLife) toClear.Add(pair.Key);
                    }
                    foreach (int i in toClear) Remove(i);
                }
            }
        }

        /// <summary>
        /// Time-and-sales requests keyed by stream ID; unlike the history container, these members
        /// take no lock.
        /// </summary>
        private class TimeSalesRequestContainer : SortedList<int, TimeSalesRequest>
        {
            /// <summary>
            /// A linear search that compares Symbol references and returns the first match, or null
            /// when the symbol is not watched.
            /// </summary>
            public TimeSalesRequest GetRequestForSymbol(Symbol symbol)
            {
                TimeSalesRequest retVal = null;
                foreach (TimeSalesRequest tsr in this.Values)
                    if (tsr.Symbol == symbol)
                    {
                        retVal = tsr;
                        break;
                    }
                return retVal;
            }

            public bool Remove(TimeSalesRequest request)
            {
                return base.Remove(request.ID);
            }
        }

        /// <summary>
        /// Integer flags used in the filter fields and in comparisons with values the COM object
        /// returns, such as get_IsHistoryReady.
        /// </summary>
        private const int FALSE = 0;
        private const int TRUE = 1;
        readonly TimeSpan ConnectionTimeOut = new TimeSpan(0, 0, 30);
        readonly object m_getDataLockObject = new object();
        readonly object m_connectionLockObject = new object();
        private const string m_appName = "YOUR_VELLEMEX_APPLICATION_ID";
        private static VelleMex m_Instance;
        private HooksClass m_velleMex;
        private HistoricalRequestsContainer m_HistoricalRequests;
        private TimeSalesRequestContainer m_TimeSalesRequests;
        /// <summary>
        /// Signalled by OnEntitledValid, but only while m_Connecting is set, to end Connect's wait
        /// early.
        /// </summary>
        private AutoResetEvent m_ConnectionARE = new AutoResetEvent(false);
        private bool m_Connecting = false;
        private VelleMexUpdatesQueue m_ESUpdatesQueue;
        /// <summary>
        /// Handles of requests whose history was already ready when requested;
        /// SendCachedDataQueueRunner drains it.
        /// </summary>
        private ThreadSafeIntList m_SendCachedDataQueue = new ThreadSafeIntList();
        /// <summary>
        /// Keeps a single runner loop alive; Disconnect clears it, which ends the loop.
        /// </summary>
        private bool m_SendCachedDataRunning = false;
        /// <summary>
        /// Static so that the nested HistoricalRequestsContainer can read it in ClearDeadRequests.
        /// </summary>
        private static readonly TimeSpan MaxHistoricalRequestLife = new TimeSpan(0, 5, 0);

        private VelleMex()
        {
            m_ESUpdatesQueue = new VelleMexUpdatesQueue();
            m_HistoricalRequests = new HistoricalRequestsContainer();
            m_TimeSalesRequests = new TimeSalesRequestContainer();
        }

        public static VelleMex Instance
        {
            get
            {
                if (m_Instance == null) m_Instance = new VelleMex();
                return m_Instance;
            }
        }

        public int RequestBarData(BarSeriesInfo bsInfo)
        {
            if (State == DataFeedState.NotAvailable) throw new DataFeedException(this, "Not available");
            // Only the LastNBars range type can be translated into a history request.
            if (bsInfo.RangeType != PriceRange.RangeType.LastNBars) throw new DataFeedException(this, "PriceRangeType " + bsInfo.RangeType + " is not supported");
            CheckConnection();
            // While more than 45 requests are incomplete, the loop polls every 500 ms. Once it has
            // waited five minutes, each poll also purges requests at least five minutes old, which
            // includes those already pending when the wait began.
            if (m_HistoricalRequests.NumberOfNotCompletedRequests > 45)
            {
                DateTime startTime = DateTime.Now;
                while (m_HistoricalRequests.NumberOfNotCompletedRequests > 45)
                {
                    Thread.Sleep(500);
                    TimeSpan sleepTime = DateTime.Now - startTime;
                    if (sleepTime >= MaxHistoricalRequestLife)
                        m_HistoricalRequests.ClearDeadRequests();
                }
            }
            string periodicity = string.Empty;
            int interval = bsInfo.Number;
            // Daily sends "D" with Number as the interval. Intraday sends "1" with Number divided
            // by 100 and floored, so Number 530 gives interval 5. Any other type leaves
            // periodicity empty.
            switch (bsInfo.PeriodicityType)
            {
                case PriceDataPeriodicityType.Daily:
                    periodicity = "D";
                    break;
                case PriceDataPeriodicityType.Intraday:
                    periodicity = "1";
                    interval = (int)Math.Floor(bsInfo.Number / 100.0);
                    break;
            }
            int requestID;
            try
            {
                requestID = m_velleMex.get_RequestHistory(bsInfo.Symbol.Name, periodicity,
                    MiteZo.barType.btBARS, interval, 0, 0);
                // Retries every 100 ms while the returned ID is below 1 or already recorded. After
                // 1500 tries the exception is caught below, so the caller sees "Not Available."
                // and the feed becomes NotAvailable.
                if (requestID < 1 || m_HistoricalRequests.ContainsKey(requestID))
                {
                    int i = 0;
                    while (requestID < 1 || m_HistoricalRequests.ContainsKey(requestID))
                    {
                        i++;
                        if (i > 1500) throw new DataFeedException(this, "unable to request data for the " + bsInfo.Symbol.Name + " symbol.");
                        System.Threading.Thread.Sleep(100);
                        requestID = m_velleMex.get_RequestHistory(bsInfo.Symbol.Name, periodicity,
                            MiteZo.barType.btBARS, interval, 0, 0);
                    }
                }
                // Recorded before the readiness check, so that the cache runner and the bars event
                // can find the handle.
                m_HistoricalRequests.Add(requestID, new HistoricalRequest(bsInfo));
            }
            catch (Exception)
            {
                State = DataFeedState.NotAvailable;
                throw new DataFeedException(this, "Not Available.");
            }
            // If velleMex already holds the data, no bars-received event may come, so the handle is
            // queued for the cache runner, which is started only once.
            if (m_velleMex.get_IsHistoryReady(requestID) == TRUE)
            {
                if (!m_SendCachedDataRunning)
                {
                    m_SendCachedDataRunning = true;
                    System.Threading.ThreadPool.QueueUserWorkItem(SendCachedDataQueueRunner);
                }
                // The runner takes items with CutLastItem, so this handle is among the next ones
                // it sends.
                m_SendCachedDataQueue.AddOrMoveLast(requestID);
            }
            return requestID;
        }

        public override string Name
        {
            get { return "VelleMex"; }
        }

        public override HistoricalUpdatesQueue UpdatesQueue
        {
            get { return m_ESUpdatesQueue; }
        }

        /// <summary>
        /// Opens at most one stream per symbol; calling again for a watched symbol does nothing.
        /// The filter is passed by ref, and the request stores the filter as the call leaves it.
        /// </summary>
        public override void WatchSymbol(Symbol s)
        {
            TimeSalesRequest existingRequest = m_TimeSalesRequests.GetRequestForSymbol(s);
            if (existingRequest == null)
            {
                TimeSalesFilter tsFilter = CreateFilterForSymbol(s);
                int tsID = m_velleMex.get_RequestTimeSales(ref tsFilter);
                TimeSalesRequest request = new TimeSalesRequest(tsID, s, tsFilter);
                m_TimeSalesRequests.Add(tsID, request);
            }            
        }

        /// <summary>
        /// Releases the stream on the COM object and drops its record; an unwatched symbol is
        /// ignored.
        /// </summary>
        public override void UnwatchSymbol(Symbol s)
        {
            TimeSalesRequest existingRequest = m_TimeSalesRequests.GetRequestForSymbol(s);
            if (existingRequest == null) return;
            m_velleMex.ReleaseTimeSales(existingRequest.ID);
            m_TimeSalesRequests.Remove(existingRequest);
        }

        protected override void Connect()
        {
            m_velleMex.SetApplication(m_appName);
            // Gives velleMex time to check entitlement; if still not entitled, it waits up to 30 s
            // for the entitlement event.
            System.Threading.Thread.Sleep(5000);
            if (IsEntitled != TRUE)
            {
                m_Connecting = true;
                m_ConnectionARE.WaitOne(ConnectionTimeOut, false);
                m_Connecting = false;
            }
            // After a successful entitlement, clears any history, time-and-sales and symbol-cache
            // state held by the COM object. SetStateByEntitled then sets Online only when
            // entitled.
            if (IsEntitled == TRUE)
            {
                m_velleMex.ReleaseAllHistory();
                m_velleMex.ReleaseAllTimeSales();
                m_velleMex.ClearSymbolCache();
            }
            SetStateByEntitled();
        }

        /// <summary>
        /// Makes the velleMex object on first use and connects it when not online. Throws when the
        /// object cannot be made (the feed becomes NotAvailable) or velleMex does not entitle us.
        /// </summary>
        private void CheckConnection()
        {
            // The lock lets concurrent requests create and connect the COM object only once. The
            // check after the lock throws DataFeedErrorConnectionHanged when Connect left the feed
            // offline.
            lock (m_connectionLockObject)
            {
                if (m_velleMex == null && !CreateVelleMex())
                {
                    State = DataFeedState.NotAvailable;
                    throw new DataFeedException(this, SymbolDescr.DataFeedNotAvailable);
                }
                if (!IsConnected) Connect();
            }
            if (!IsConnected) throw new DataFeedException(this, SymbolDescr.DataFeedErrorConnectionHanged);
        }

        /// <summary>
        /// False when the COM object cannot be made: velleMex is not installed, or there is no COM.
        /// </summary>
        private bool CreateVelleMex()
        {
            try
            {
                // Handlers are attached before the object is stored in m_velleMex.
                HooksClass hooks = new HooksClass();
                hooks.OnEntitledValid += new _IHooksEvents_OnEntitledValidEventHandler(m_velleMex_OnEntitledValid);
                hooks.OnBarsReceived += new _IHooksEvents_OnBarsReceivedEventHandler(m_velleMex_OnBarsReceived);
                hooks.OnTimeSalesChanged += new _IHooksEvents_OnTimeSalesChangedEventHandler(m_velleMex_OnTimeSalesChanged);
                hooks.OnAppClosing += new _IHooksEvents_OnAppClosingEventHandler(m_velleMex_OnAppClosing);
                m_velleMex = hooks;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Releases every history and time-and-sales request; the next request connects again.
        /// </summary>
        protected override void Disconnect()
        {
            // Does nothing when the object was never made or is not connected; otherwise it stops
            // the cache runner and forgets all requests.
            if (m_velleMex == null || !IsConnected) return;
            m_SendCachedDataRunning = false;
            m_velleMex.ReleaseAllHistory();
            m_velleMex.ReleaseAllTimeSales();
            m_HistoricalRequests.Clear();
            m_TimeSalesRequests.Clear();
            State = DataFeedState.Offline;
        }

        /// <summary>
        /// TRUE when velleMex reports no entitlement error.
        /// </summary>
        private int IsEntitled
        {
            // Yields only TRUE or FALSE, so SetStateByEntitled maps it to Online or Offline.
            get { return string.IsNullOrEmpty(m_velleMex.GetIsEntitledError()) ? TRUE : FALSE; }
        }


        /// <summary>
        /// Runs until m_SendCachedDataRunning is cleared, sleeping 50 ms whenever CutLastItem
        /// returns -1 for an empty queue.
        /// </summary>
        private void SendCachedDataQueueRunner(object o)
        {
            while (m_SendCachedDataRunning)
            {
                int requestID = m_SendCachedDataQueue.CutLastItem();
                if (requestID == -1) Thread.Sleep(50);
                else SendCachedData(requestID);
            }
        }

        /// <summary>
        /// Skips unknown or already completed handles. If the read still yields no bars, the
        /// request stays pending for OnBarsReceived or the purge. Otherwise the COM history is
        /// released and the bars are posted.
        /// </summary>
        private void SendCachedData(int handle)
        {
            HistoricalRequest histRequest;
            if (m_HistoricalRequests.TryGetValue(handle, out histRequest))
            {
                if (histRequest.Completed) return;
                GetDataFromVelleMex(handle);
                if (!histRequest.Completed) return;
                m_velleMex.ReleaseHistory(handle);
                BarListEventArgs args = new BarListEventArgs(handle, histRequest.Bars);
                m_ESUpdatesQueue.BarListCallback(args);
            }
        }

        void m_velleMex_OnEntitledValid()
        {
            if (m_Connecting) m_ConnectionARE.Set();
        }

        /// <summary>
        /// Follows the same steps as SendCachedData, but only when the COM object reports at least
        /// one bar. The Completed check keeps a handle that both paths reach from being posted
        /// twice.
        /// </summary>
        void m_velleMex_OnBarsReceived(int lHandle)
        {
            int numBars = m_velleMex.get_GetNumBars(lHandle);
            if (numBars > 0)
            {
                HistoricalRequest request;
                if (m_HistoricalRequests.TryGetValue(lHandle, out request))
                {
                    if (request.Completed) return;
                    GetDataFromVelleMex(lHandle);
                    if (!request.Completed) return;
                    m_velleMex.ReleaseHistory(lHandle);
                    BarListEventArgs args = new BarListEventArgs(lHandle, request.Bars);
                    m_ESUpdatesQueue.BarListCallback(args);
                }
            }
        }

        readonly object m_timeSalesArrivedLockObject = new object();

        /// <summary>
        /// The lock serialises change events, so RTBarsProcessed is never read and written by two
        /// events at once.
        /// </summary>
        void m_velleMex_OnTimeSalesChanged(int lHandle)
        {
            lock (m_timeSalesArrivedLockObject)
            {
                TimeSalesRequest request;
                if (m_TimeSalesRequests.TryGetValue(lHandle, out request))
                {
                    int numBars = m_velleMex.get_GetNumTimeSalesRtBars(lHandle);
                    if (numBars == 0) return;
                    List<Tick> ticks = new List<Tick>();
                    // Indices run from 0 for the newest entry downward. With numBars 10 and
                    // RTBarsProcessed 7, processed is -3, so the loop reads -2, -1 and 0, which
                    // are the three new entries.
                    int processed = (numBars - request.RTBarsProcessed) * -1;
                    for (int i = processed + 1; i <= 0; i++)
                    {
                        TimeSalesData tsd = m_velleMex.get_GetTimeSalesBar(lHandle, i);
                        Tick t = null;
                        // For Forex, only bid or ask entries become ticks, each with volume 1; for
                        // other symbols every entry becomes a tick with its reported size.
                        if (request.IsForex)
                        {
                            if ((tsd.DataType & (MiteZo.timeSalesDataFlags.tsdBID | MiteZo.timeSalesDataFlags.tsdASK)) != 0)
                                t = new Tick(tsd.dtTime, tsd.dPrice, 0, 0, 1);
                        }
                        else
                        {
                            t = new Tick(tsd.dtTime, tsd.dPrice, 0, 0, tsd.lSize);
                        }
                        if (t != null) ticks.Add(t);
                    }
                    // A Forex event that produced no bid or ask tick still adds 1 to the symbol's
                    // volume.
                    if (ticks.Count == 0 && request.IsForex) request.Symbol.Add1ToVolume();
                    request.RTBarsProcessed = numBars;
                    // Subscribers are notified only when ticks arrived and the symbol reports that
                    // they changed it.
                    if (ticks.Count > 0 && request.Symbol.OnSetOfTicksArrived(ticks))
                        OnRTSymbolUpdated(new SymbolEventArgs(request.Symbol));
                }
            }
        }

        List<object> m_COMObjects = new List<Object>();

        /// <summary>
        /// Marks the feed NotAvailable, so the next RequestBarData throws at once.
        /// </summary>
        void m_velleMex_OnAppClosing()
        {
            State = DataFeedState.NotAvailable;
        }

        private void SetStateByEntitled()
        {
            switch (IsEntitled)
            {
                case TRUE:
                    State = DataFeedState.Online;
                    break;
                case FALSE:
                    State = DataFeedState.Offline;
                    break;
                default:
                    State = DataFeedState.Offline;
                    break;
            }
        }

        /// <summary>
        /// The lock serialises reads from the event thread and the cache runner. The bars are
        /// stored on the request only when the list is non-empty and its last bar's year is after
        /// 1990. Otherwise the request stays incomplete.
        /// </summary>
        private void GetDataFromVelleMex(int handle)
        {
            HistoricalRequest request;
            object o;
            Monitor.Enter(o = m_getDataLockObject);
            try
            {
                if (m_HistoricalRequests.TryGetValue(handle, out request))
                {
                    int barsNum = m_velleMex.get_GetNumBars(handle);
                    BarList bl = new BarList(request.BSInfo.TimeFrame);
                    if (barsNum > 0)
                    {
                        for (int i = 0; i < barsNum; i++)
                        {
                            // velleMex indexes bars from 0 for the newest back to negative for
                            // older ones; this reads oldest first.
                            BarData bd = m_velleMex.get_GetBar(handle, (-1 * barsNum + i + 1));
                            // With barsNum 3, the indices are -2, -1 and 0, so bl ends with the
                            // newest bar; Bar takes close before high and low.
                            Bar b = new Bar(bd.dtTime, bd.dOpen, bd.dClose, bd.dHigh, bd.dLow, bd.dVolume);
                            bl.Add(b);
                        }
                    }
                    if (bl.Count > 0 && bl[bl.Count - 1].DateTime.Year > 1990)
                    {
                        bl.Check("Invalid barlist arrived from VELLEMEX");
                        request.Bars = bl;
                    }
                }
            }
            finally
            {
                Monitor.Exit(o);
            }
        }

        /// <summary>
        /// Builds a filter with no price, exchange or volume filtering and one day of data. Trades
        /// are always requested, and quotes only for Forex symbols.
        /// </summary>
        private TimeSalesFilter CreateFilterForSymbol(Symbol symbol)
        {
            if (symbol == null)
                throw new ArgumentNullException("symbol");
            TimeSalesFilter result = new TimeSalesFilter();
            result.bFilterPrice = FALSE;
            result.bFilterQuoteExchanges = FALSE;
            result.bFilterTradeExchanges = FALSE;
            result.bFilterVolume = FALSE;            
            result.bQuotes = symbol.Properties.Type == SymbolType.Forex ? TRUE : FALSE;
            result.bTrades = TRUE;
            result.lNumDays = 1;
            result.sSymbol = symbol.Name;
            return result;
        }

        /// <summary>
        /// Always throws; historical data comes through RequestBarData and UpdatesQueue instead.
        /// </summary>
        public override BarList GetBarData(BarSeriesInfo bsInfo)
        {
            throw new NotImplementedException("VelleMex is workig in an other way. Please see VelleMexUpdatesQueue class");
        }
    }
}
