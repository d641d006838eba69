/*
 * Runs IQFeed history requests on one thread-pool thread, fed by a list of symbol and periodicity
 * pairs. AddElement starts the worker on first use and queues the pair. The worker keeps taking
 * the last list item, builds a bar request for it, fetches the bars and raises
 * OnQueueItemProcessed with the bars or an error message. Stop only clears the running flag, which
 * ends the loop after the current item.
 */
using System;
using System.Threading;
using AlveNia.CommonTypes;
using AlveNia.Symbols.Data;

namespace AlveNia.Symbols.DataFeeds {
    class IQFeedUpdatesQueue : HistoricalUpdatesQueue {

        class SymbolPeriodicity {
            public SymbolPeriodicity(Symbol symbol, AlveNia.Symbols.Data.PriceDataPeriodicityType periodicity) {
                m_Symbol = symbol;
                m_Periodicity = periodicity;
            }

            private Symbol m_Symbol;
            public Symbol Symbol { get { return m_Symbol; } }

            private PriceDataPeriodicityType m_Periodicity;
            public PriceDataPeriodicityType Periodicity { get { return m_Periodicity; } }

            /// <summary>
            /// Equality is by symbol reference and periodicity, so the list can recognise a pair
            /// that is already queued.
            /// </summary>
            public override bool Equals(object obj) {
                SymbolPeriodicity sp = obj as SymbolPeriodicity;
                if (sp == null) return false;
                if (m_Symbol != sp.m_Symbol) return false;
                if (m_Periodicity != sp.m_Periodicity) return false;
                return true;
            }

            public override int GetHashCode() {
                // Joins both hash codes as text and hashes that string, so equal pairs always get
                // equal codes.
                return string.Concat(m_Symbol.GetHashCode(), m_Periodicity.GetHashCode()).GetHashCode();
            }
        }

        private ThreadSafeList<SymbolPeriodicity>m_Queue;
        bool m_UpdatesRunning = false;
        private readonly TimeSpan IdlingTimeout = new TimeSpan(0, 0, 0, 0, 50);

        public IQFeedUpdatesQueue() {
            m_Queue = new ThreadSafeList<SymbolPeriodicity>();
        }

        class BarSeriesRequestsQueue : ThreadSafeList<BarSeriesInfo> {
            public void RemoveSymbolRelatedItems(Symbol symbol) {
                lock (m_lockObject) {
                    // After a removal, i steps back, because the next item has shifted into slot i
                    // and would otherwise be skipped. The lock is held for the whole scan.
                    for (int i = 0; i < Count; ++i) {
                        if (GetBaseItem(i).Symbol == symbol) {
                            BaseRemoveAt(i);
                            --i;
                        }
                    }
                }
            }
        }

        public override void Clear() {
            m_Queue.Clear();
        }


        public override void AddElement(AlveNia.Symbols.Data.BarSeriesInfo bsInfo, bool isRequested) {
            if (!m_UpdatesRunning) Start();
            // Only the symbol and periodicity are kept. The range and timeframe of the request are
            // rebuilt in ProcessQueueItem.
            SymbolPeriodicity sp = new SymbolPeriodicity(bsInfo.SymbolRef, bsInfo.PeriodicityType);
            m_Queue.AddOrMoveLast(sp);
        }


        private void Start() {
            if (m_UpdatesRunning) return;
            m_UpdatesRunning = true;
            ThreadPool.QueueUserWorkItem(QueueRunner);
        }

        private void Stop() {
            m_UpdatesRunning = false;
        }

        private void QueueRunner(object o) {
            while (m_UpdatesRunning) {
                SymbolPeriodicity sp = m_Queue.CutLastItem();
                if (sp != null) ProcessQueueItem(sp);
                else
                    System.Threading.Thread.Sleep(IdlingTimeout);
            }
        }

        private void ProcessQueueItem(SymbolPeriodicity item) {
            BarSeriesInfo bsInfo = new BarSeriesInfo();
            bsInfo.Symbol = item.Symbol;
            bsInfo.RangeType = PriceRange.RangeType.LastNBars;
            switch (item.Periodicity) {
                case PriceDataPeriodicityType.Intraday:
                    bsInfo.TimeFrame = TimeFrame.TF_MINUTE;
                    bsInfo.Number = 200;


                    break;
                case PriceDataPeriodicityType.Daily:
                    bsInfo.TimeFrame = TimeFrame.TF_DAILY;
                    // Daily requests fetch only the days since the last stored daily bar, rounded
                    // up, so a bar 2.3 days old gives 3. With no bar, 400 are requested, and any
                    // result is capped at 400.
                    Bar lastBarDaily = item.Symbol.LastBar(TimeFrame.TF_DAILY);
                    if (lastBarDaily == null)
                        bsInfo.Number = 400;
                    else {
                        TimeSpan ts = DateTime.Now - lastBarDaily.DateTime;
                        bsInfo.Number = (int)Math.Ceiling(ts.TotalDays);
                    }
                    bsInfo.Number = Math.Min(bsInfo.Number, 400);
                    break;
            }
            string err = string.Empty;
            BarList barList = null;
            try {
                barList = IQFeed.Instance.GetBarData(bsInfo);
            } catch (SymbolsException ex) {
                barList = null;
                err = ex.Message;
            }

            OnQueueItemProcessed(new QueueItemProcessedEventArgs(bsInfo, barList, err));
        }




    }

}
