/*
 * Singleton that records which subscribers want bars for which symbol and periodicity, asks data
 * feeds for missing history, and delivers bar proxies to subscribers. AddSubscriber stores a
 * callback under a new handle and, depending on the feed, queues a historical request, starts
 * pseudo symbol updates or loads data directly. Feed events, pseudo symbol updates and training
 * reports push symbols onto m_SendDataQueue. The thread-pool loop DataSender pops the most
 * recently pushed symbol and posts each subscriber's callback to the main form.
 * m_subscribersLockObject guards m_Subscribers and their Requested/Updated flags. Switching online
 * re-requests data, and switching offline clears queues and flags.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AlveNia.CommonTypes;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.DataFeeds;
using AlveNia.Symbols.RTEngineStuff;
using AlveNia.Main;

using AlveNia.TrainingMode;

namespace AlveNia.Symbols
{
    class PriceDataUpdater : IUpdateModule
    {
        #region Static fields

        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static PriceDataUpdater m_Instance;

        #endregion

        #region Fields

        private Subscribers m_Subscribers;
        /// <summary>
        /// Holds one queue per online feed, so each feed's event handlers are attached only when
        /// its entry is first added.
        /// </summary>
        private Dictionary<OnlineDataFeed, HistoricalUpdatesQueue> m_DataFeedTasks;
        private SymbolProvider m_SP;
        private frmMain m_MainForm;
        private PseudoSymbolUpdater m_PseudoSymbolUpdater;

        private readonly object m_subscribersLockObject = new object();

        /// <summary>
        /// Holds symbols waiting for delivery. AddOrMoveLast keeps a symbol only once and CutLast
        /// pops from the end, so the latest update is served first.
        /// </summary>
        private ThreadSafeSymbolList m_SendDataQueue = new ThreadSafeSymbolList();
        private bool m_dataSenderRunning = false;
        /// <summary>
        /// DataSender sleeps 50 ms whenever the send queue is empty.
        /// </summary>
        private readonly TimeSpan IdlingTimeOut = new TimeSpan(0, 0, 0, 0, 50);

        #endregion

        #region Constructor

        private PriceDataUpdater() 
        {
            m_SP = SymbolProvider.Instance;
            m_DataFeedTasks = new Dictionary<OnlineDataFeed, HistoricalUpdatesQueue>();
            m_Subscribers = new Subscribers();
            m_MainForm = CommonTypes.Forms.Main;
            m_PseudoSymbolUpdater = new PseudoSymbolUpdater();

            // Pseudo symbol recalculations go through the same handler as real-time feed updates.
            m_PseudoSymbolUpdater.PseudoSymbolUpdated += new SymbolEventHandler(df_RTSymbolUpdated);
            AlveNia.TrainingMode.Trainer.Instance.Report += new TrainingEventHandler(Instance_Report);

            m_dataSenderRunning = true;
            ThreadPool.QueueUserWorkItem(DataSender);

            Program.ModeChanged += new EventHandler(Program_ModeChanged);
            m_SP.SymbolRemoved += new SymbolEventHandler(m_SP_SymbolRemoved);  
        }

        #endregion

        #region Properties

        public static PriceDataUpdater Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new PriceDataUpdater();

                return m_Instance;
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Starts at -1 so the first handle issued is 0. Handles only grow, so each one is unique
        /// across all symbols.
        /// </summary>
        long m_LastHandle = -1;

        /// <summary>
        /// Registers the subscription, then returns its handle on every path, including when
        /// loading data throws SymbolsException. Whether data is fetched depends on the periodicity
        /// flags of the symbol's list, the feed type and the application mode, all decided under
        /// m_subscribersLockObject.
        /// </summary>
        public long AddSubscriber(AlveNia.Symbols.Data.BarSeriesInfo bsInfo, BarsArrived callback, bool exactResult)
        {
            Symbol symbol;
            long lRes;
            SubscribtionInfo si;
            PriceDataPeriodicityType pdType;
            OnlineDataFeed ODF;
            HistoricalUpdatesQueue updatesQueue;
            SubscribtionList l;

            lock (m_subscribersLockObject)
            {
                symbol = bsInfo.Symbol as Symbol;

                m_LastHandle++;
                lRes = m_LastHandle;

                si = new SubscribtionInfo(lRes, bsInfo, callback, exactResult);

                if (m_Subscribers.TryGetValue(symbol, out l))
                    l.Add(lRes, si);
                else
                {
                    l = new SubscribtionList();
                    m_Subscribers.Add(symbol, l);
                    l.Add(lRes, si);
                }
                
                pdType = bsInfo.PeriodicityType;
                // The data for this periodicity has already arrived, so nothing is requested and
                // the symbol is not queued here.
                if (l.IsUpdated(pdType))
                    return lRes;

                ODF = symbol.DataFeed as OnlineDataFeed;
                if (ODF == null)
                {
                    // its an offline datafeed user chose.
                    // Means it may be a pseudo symbol. If it is - add it to updater

                    if (l.IsRequested(pdType))
                        return lRes;

                    // A pseudo symbol is handed to PseudoSymbolUpdater and marked Requested only;
                    // its results arrive through PseudoSymbolUpdated.
                    PseudoSymbol ps = symbol as PseudoSymbol;
                    if (ps != null)
                    {
                        m_PseudoSymbolUpdater.AddForUpdates(ps);
                        l.SetRequested(pdType);
                        return lRes;
                    }

                    // Other offline symbols are loaded synchronously while the lock is held, then
                    // marked Requested and Updated and queued for sending. On SymbolsException
                    // both flags stay unset, so a later subscription for that periodicity tries
                    // again.
                    try
                    {
                        symbol.GetLatestData(bsInfo);
                        l.SetRequested(pdType);
                        l.SetUpdated(pdType);
                        m_SendDataQueue.Add(symbol);
                        return lRes;
                    }
                    catch (SymbolsException)
                    {
                        return lRes;
                    }
                }

                // Outside Online mode the subscription is only recorded. Program_ModeChanged
                // issues the requests when the mode becomes Online.
                if (Program.Mode != Program.AppMode.Online)
                    return lRes;

                // On the first subscription for this feed, its queue is stored and the feed's
                // events are hooked once.
                if (!m_DataFeedTasks.TryGetValue(ODF, out updatesQueue))
                {
                    updatesQueue = ODF.UpdatesQueue;
                    m_DataFeedTasks.Add(ODF, updatesQueue);
                    ODF.RTSymbolUpdated += new SymbolEventHandler(df_RTSymbolUpdated);
                    updatesQueue.QueueItemProcessed += new EventHandler<QueueItemProcessedEventArgs>(updatesQueue_QueueItemProcessed);
                    ODF.StateChanged += new EventHandler<StateEventArgs>(df_StateChanged);
                }

                if (!l.IsUpdated(pdType))
                {
                    // The queue receives the Requested flag as it was before this call, which is
                    // then set.
                    updatesQueue.AddElement(bsInfo, l.IsRequested(pdType));
                    l.SetRequested(pdType);
                }
            }

            return lRes;
        }

        /// <summary>
        /// Real-time updates are dropped while training is active. Instance_Report queues every
        /// subscribed symbol instead.
        /// </summary>
        private void df_RTSymbolUpdated(SymbolEventArgs e)
        {
            if (Trainer.State == TrainingState.Off)
                m_SendDataQueue.AddOrMoveLast(e.Symbol);
        }
        
        /// <summary>
        /// Runs when a feed's queue finishes a request. It hands any bars to the symbol, starts
        /// real-time watching for intraday data, queues the symbol for sending, and marks the
        /// periodicity Updated even when no bars came back. Symbols with no subscriber list are
        /// ignored.
        /// </summary>
        private void updatesQueue_QueueItemProcessed(object sender, QueueItemProcessedEventArgs e)
        {
            lock (m_subscribersLockObject)
            {
                Symbol symbol = e.BSInfo.SymbolRef;
                SubscribtionList curSubscribtionList;
                if (m_Subscribers.TryGetValue(symbol, out curSubscribtionList))
                {
                    if (e.Bars != null && e.Bars.Count > 0)
                    {
                        symbol.OnBarListArrived(e.Bars);
                        
                        if (e.BSInfo.PeriodicityType == PriceDataPeriodicityType.Intraday)
                        {   
                            OnlineDataFeed df = symbol.DataFeed as OnlineDataFeed;
                            if (df != null)
                                df.WatchSymbol(symbol);
                        }
                    }

                    if (Trainer.State == TrainingState.Off)
                        m_SendDataQueue.AddOrMoveLast(symbol);

                    curSubscribtionList.SetUpdated(e.BSInfo.PeriodicityType);
                }
            }
        }

        /// <summary>
        /// When a feed becomes unavailable, every subscribed symbol on it is queued so its
        /// subscribers receive a callback.
        /// </summary>
        private void df_StateChanged(object sender, StateEventArgs e)
        {
            if (e.State == DataFeedState.NotAvailable)
            {
                lock (m_subscribersLockObject)
                {
                    OnlineDataFeed df = sender as OnlineDataFeed;
                    foreach (Symbol symbol in m_Subscribers.Keys)
                    {
                        if (symbol.DataFeed != df)
                            continue;

                        m_SendDataQueue.AddOrMoveLast(symbol);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread from the constructor onward, polling the send queue.
        /// </summary>
        private void DataSender(object o)
        {
            while (m_dataSenderRunning)
            {
                Symbol symbol = m_SendDataQueue.CutLast();
                if (symbol != null)
                    SendDataToSymbolSubscriber(symbol);
                else
                    Thread.Sleep(IdlingTimeOut);
            }
        }

        /// <summary>
        /// The subscriber list is copied under the lock and the callbacks are made outside it, so
        /// bar creation and delivery never hold m_subscribersLockObject. The copy shares the same
        /// SubscribtionInfo objects.
        /// </summary>
        private void SendDataToSymbolSubscriber(Symbol s)
        {
            SubscribtionList subscribers = null;

            lock (m_subscribersLockObject)
            {
                SubscribtionList l;
                if (m_Subscribers.TryGetValue(s, out l))
                    subscribers = (SubscribtionList)l.Clone();
            }

            if (subscribers != null && subscribers.Count > 0)
            {
                foreach (SubscribtionInfo si in subscribers.Values)
                    SendDataToSubscriber(s, si);
            }
        }

        /// <summary>
        /// A SymbolsException from CreateBarProxy becomes Success = false with its message. The
        /// result is posted through BeginInvoke only when InvokeRequired is true, and any exception
        /// from posting is discarded.
        /// </summary>
        private void SendDataToSubscriber(Symbol s, SubscribtionInfo si)
        {
            BSRequestResults callbackArgs = new BSRequestResults();
            callbackArgs.Handle = si.Handle;

            try
            {
                callbackArgs.Bars = s.CreateBarProxy(si.BSInfo);
                callbackArgs.Success = true;
            }
            catch (SymbolsException sXCP)
            {
                callbackArgs.Success = false;
                callbackArgs.ErrorMessage = sXCP.Message;
            }

            try
            {
                if (m_MainForm.InvokeRequired)
                    m_MainForm.BeginInvoke(si.Callback, new object[] { callbackArgs });
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// AddRangeUnique moves symbols already waiting to the end instead of adding them twice.
        /// </summary>
        private void Instance_Report(TrainingEventArgs e)
        {
            lock (m_subscribersLockObject)
            {
                m_SendDataQueue.AddRangeUnique(m_Subscribers.Keys);
            }
        }

        #endregion

        #region IUpdateModule Members

        /// <summary>
        /// Because handles are unique, the search stops at the first list that held the handle. An
        /// emptied list stays in m_Subscribers.
        /// </summary>
        public void RemoveSubscriber(long handle)
        {
            lock (m_subscribersLockObject)
            {
                foreach (KeyValuePair<Symbol, SubscribtionList> entry in m_Subscribers)
                    if (entry.Value.Remove(handle))
                        break;
            }
        }

        #endregion

        #region IUpdateModule Members

        /// <summary>
        /// Offline mode reports everything as current, and an unknown symbol reports false.
        /// </summary>
        public bool IsUpToDate(Symbol symbol, PriceDataPeriodicityType periodicity)
        {
            if (Program.Mode == Program.AppMode.Offline)
                return true;

            bool res;
            SubscribtionList l;
            lock (m_subscribersLockObject)
            {
                res = false;
                if (m_Subscribers.TryGetValue(symbol, out l))
                    res = l.IsUpdated(periodicity);

                return res;
            }
        }

        #endregion

        /// <summary>
        /// Drops all subscriptions of the symbol and stops real-time watching on an online feed.
        /// </summary>
        void m_SP_SymbolRemoved(SymbolEventArgs e)
        {
            lock (m_subscribersLockObject)
            {
                m_Subscribers.Remove(e.Symbol);
                OnlineDataFeed df = e.Symbol.DataFeed as OnlineDataFeed;
                if (df != null)
                    df.UnwatchSymbol(e.Symbol);
            }
        }
        
        /// <summary>
        /// Going online re-requests data for every symbol that has subscribers on an online feed.
        /// Going offline clears every feed queue and resets all Requested/Updated flags, so the
        /// next switch to Online requests everything again.
        /// </summary>
        void Program_ModeChanged(object sender, EventArgs e)
        {
            switch(Program.Mode)
            {
                case Program.AppMode.Online:
                    lock (m_subscribersLockObject)
                    {
                        foreach (KeyValuePair<Symbol, SubscribtionList> u in m_Subscribers)
                        {
                            if (u.Value.Count == 0)
                                continue;

                            OnlineDataFeed df = u.Key.DataFeed as OnlineDataFeed;
                            if (df == null)
                                continue;

                            HistoricalUpdatesQueue q;
                            if (!m_DataFeedTasks.TryGetValue(df, out q))
                            {
                                q = df.UpdatesQueue;
                                m_DataFeedTasks.Add(df, q);
                                df.RTSymbolUpdated += new SymbolEventHandler(df_RTSymbolUpdated);
                                q.QueueItemProcessed += new EventHandler<QueueItemProcessedEventArgs>(updatesQueue_QueueItemProcessed);
                            }

                            // The first subscriber of each distinct periodicity drives the
                            // re-request for that periodicity of the symbol.
                            List<PriceDataPeriodicityType> handledTypes = new List<PriceDataPeriodicityType>();
                            for (int i = 0; i < u.Value.Count; i++)
                            {
                                BarSeriesInfo bsi = u.Value.GetByIndex(i).BSInfo;
                                PriceDataPeriodicityType pdType = bsi.PeriodicityType;
                                if (handledTypes.Contains(pdType))
                                    continue;
                                handledTypes.Add(pdType);

                                // The queue receives the flag from before this pass, as
                                // AddSubscriber does.
                                q.AddElement(bsi, u.Value.IsRequested(pdType));
                                u.Value.SetRequested(pdType);
                            }
                        }
                    }
                    break;

                case Program.AppMode.Offline:
                    lock (m_subscribersLockObject)
                    {
                        foreach (KeyValuePair<OnlineDataFeed, HistoricalUpdatesQueue> dft in m_DataFeedTasks)
                        {
                            dft.Value.Clear();
                        }

                        foreach (SubscribtionList l in m_Subscribers.Values)
                            l.ResetUpdates();
                    }
                    break;
            }
        }
    }
}
