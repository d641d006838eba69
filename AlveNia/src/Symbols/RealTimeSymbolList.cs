/*
 * A symbol list that keeps one live data subscription per symbol, in step with the list.
 * m_Handles, m_Proxies and m_Errors run parallel to the list. Each Add registers a LastNBars
 * subscriber with SymbolProvider and appends one slot to each, and each removal unregisters and
 * deletes the same index. GetRealData finds a slot by handle, stores the bars or the error, and
 * raises SymbolUpdatedEvent for that symbol. The list is saved as interval, time frame and
 * symbols, through ISerializable or ReadWriteLib, and loading subscribes each symbol again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReadWriteLib;
using System.Runtime.Serialization;
using AlveNia.CommonTypes;
using AlveNia.Symbols.Data;
using AlveNia.Symbols;

namespace AlveNia.Symbols
{
    [Serializable]
    class RealTimeSymbolList : List<ISymbol>, IDisposable, ISerializable, IReadWritable
    {
        public delegate void SymbolUpdated(ISymbol s);
        [NonSerialized]
        private SymbolUpdated cv;
        /// <summary>
        /// Subscriber IDs; entry i belongs to this[i], like the entries of m_Proxies and m_Errors.
        /// </summary>
        [NonSerialized]
        private List<long> m_Handles = new List<long>();
        [NonSerialized]
        private List<BarSeriesProxy> m_Proxies = new List<BarSeriesProxy>();
        [NonSerialized]
        private List<string> m_Errors = new List<string>();
        private TimeFrame m_Periodicity;
        private int m_Interval;
        private bool disposed = false;

        public RealTimeSymbolList()
        {
        }

        public RealTimeSymbolList(TimeFrame per, int interval)
        {
            m_Periodicity = per;
            m_Interval = interval;
        }

        /// <summary>
        /// Subscribes after adding, so the new slots line up with the new last index.
        /// </summary>
        public void Add(ISymbol s)
        {
            base.Add(s);
            RegisterSubscribeForSymbol(s);
        }

        /// <summary>
        /// Removing index i from the list and from the parallel lists shifts all of them alike, so
        /// they stay aligned.
        /// </summary>
        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            UnregisterSubscribe(index);
        }

        public new bool Remove(ISymbol s)
        {
            // Unsubscribes before removing, while the index is still valid; a symbol not in the
            // list gives index -1 and returns false.
            int index = IndexOf(s);
            if (index < 0) return false;
            UnregisterSubscribe(index);
            return base.Remove(s);
        }

        /// <summary>
        /// Unregisters from the last index to the first, so each index is still valid when its
        /// slots are removed.
        /// </summary>
        public new void Clear()
        {
            for (int i = this.Count - 1; i >= 0; i--) UnregisterSubscribe(i);
            base.Clear();
        }

        /// <summary>
        /// Both overloads throw, since the parallel lists only grow by appending and would misalign
        /// after an insert.
        /// </summary>
        public new void Insert(int index, ISymbol it)
        {
            throw new Exception("Not supported");
        }

        public new void Insert(int index, IEnumerable<ISymbol> col)
        {
            throw new Exception("Not supported");
        }

        public event SymbolUpdated SymbolUpdatedEvent
        {
            add
            {
                lock (this)
                {
                    this.cv += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.cv -= value;
                }
            }
        }

        /// <summary>
        /// Re-subscribes every symbol with the new frame and interval. It unregisters all of them
        /// from the end, then registers them in list order so the slots match again. Proxies and
        /// errors are null until new results arrive.
        /// </summary>
        public void SetUpdateParameters(TimeFrame per, int interval)
        {
            m_Periodicity = per;
            m_Interval = interval;
            int i;
            for (i = Count - 1; i >= 0; i--) UnregisterSubscribe(i);
            for (i = 0; i < Count; i++) RegisterSubscribeForSymbol(this[i]);
        }

        /// <summary>
        /// Returns the earliest last-bar time over all proxies, or MinValue when there are none or
        /// any proxy has not loaded yet or has no bars.
        /// </summary>
        public DateTime GetLatestDate()
        {
            // Starting at MaxValue makes the first proxy's last time win; last bars at 10:05 and
            // 10:03 give 10:03.
            DateTime retVal = DateTime.MaxValue;
            if (m_Proxies.Count < 1) return DateTime.MinValue;
            foreach (BarSeriesProxy b in m_Proxies)
            {
                if (b == null || b.Count < 1) return DateTime.MinValue;
                if (b[b.Count - 1].DateTime < retVal) retVal = b[b.Count - 1].DateTime;
            }
            return retVal;
        }

        /// <summary>
        /// Null until data arrives or after a failed request. For a symbol not in the list, IndexOf
        /// gives -1 and the indexer throws.
        /// </summary>
        public BarSeriesProxy GetProxy(ISymbol s)
        {
            return m_Proxies[IndexOf(s)];
        }

        public string GetError(ISymbol s)
        {
            return m_Errors[IndexOf(s)];
        }

        /// <summary>
        /// Results for handles no longer listed are ignored. On success the error is cleared; on
        /// failure the proxy is cleared and the message kept.
        /// </summary>
        private void GetRealData(BSRequestResults results)
        {
            int index = m_Handles.IndexOf(results.Handle);
            if (index < 0 || index >= m_Handles.Count) return;
            if (results.Success)
            {
                m_Proxies[index] = results.Bars;
                m_Errors[index] = null;
            }
            else
            {
                m_Proxies[index] = null;
                m_Errors[index] = results.ErrorMessage;
            }
            if (cv != null) cv(this[index]);
        }

        /// <summary>
        /// Requests the last m_Interval bars in m_Periodicity and appends empty slots, which are
        /// filled when GetRealData runs.
        /// </summary>
        private void RegisterSubscribeForSymbol(ISymbol s)
        {
            BarSeriesInfo bsInfo = new BarSeriesInfo();
            bsInfo.Symbol = s;
            bsInfo.TimeFrame = m_Periodicity;
            bsInfo.RangeType = PriceRange.RangeType.LastNBars;
            bsInfo.Number = m_Interval;
            long id = SymbolProvider.Instance.RegisterSubscriber(bsInfo, GetRealData);
            m_Handles.Add(id);
            m_Proxies.Add(null);
            m_Errors.Add(null);
        }

        private void UnregisterSubscribe(int index)
        {
            SymbolProvider.Instance.UnRegisterSubscriber(m_Handles[index]);
            m_Handles.RemoveAt(index);
            m_Proxies.RemoveAt(index);
            m_Errors.RemoveAt(index);
        }

        public void Dispose()
        {
            DisposeMy(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed cleanup runs only from Dispose; the finalizer path only sets the flag.
        /// </summary>
        protected void DisposeMy(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    Clear();
                }
            }
            disposed = true;
        }

        ~RealTimeSymbolList()
        {
            DisposeMy(false);
        }

        /// <summary>
        /// Stores symbol names only, under keys SymbolName0 to SymbolName(N-1); handles, proxies
        /// and errors are rebuilt after loading.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Interval", m_Interval);
            info.AddValue("Periodicity", m_Periodicity);
            info.AddValue("NumberOfSymbols", Count);
            for (int i = 0; i < Count; i++)
                info.AddValue(string.Format("SymbolName{0}", i), this[i].Name);
        }

        /// <summary>
        /// Looks the names up in SymbolProvider and uses base.Add, so no subscription is made yet;
        /// the OnDeserialized method below adds them.
        /// </summary>
        protected RealTimeSymbolList(SerializationInfo info, StreamingContext context)
        {
            SymbolProvider sp = SymbolProvider.Instance;
            m_Interval = info.GetInt32("Interval");
            m_Periodicity = (TimeFrame)info.GetValue("Periodicity", typeof(TimeFrame));
            int count = info.GetInt32("NumberOfSymbols");
            for (int i = 0; i < count; i++)
            {
                string s = info.GetString(string.Format("SymbolName{0}", i));
                ISymbol symb = sp.GetSymbol(s);
                base.Add(symb);
            }
        }

        /// <summary>
        /// Runs after deserialization and subscribes each symbol in list order, so the parallel
        /// slots line up.
        /// </summary>
        [OnDeserialized]
        void SetCountryRegionDefault(StreamingContext sc)
        {
            foreach (ISymbol symbol in this)
                RegisterSubscribeForSymbol(symbol);
        }

        ReadWriteHelper m_RW = null;
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(this);
                }
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        /// <summary>
        /// Uses Add, so each symbol is subscribed as it is read. Null references are skipped, so
        /// the list can end up shorter than SymbolCount.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            SymbolProvider sp = SymbolProvider.Instance;
            rw.Read("Interval", ref m_Interval);
            m_Periodicity = TimeFrame.Read("Periodicity", rw);
            int count = rw.ReadInt("SymbolCount");
            for (int i = 0; i < count; i++)
            {
                ISymbol symb = rw.ReadByReference<ISymbol, SymbolProvider>("Symbol#" + i, sp);
                if (symb != null) Add(symb);
            }
        }

        /// <summary>
        /// Writes the keys that Read_v1 reads back. Each symbol must implement
        /// IReadWriteByReference&lt;SymbolProvider&gt;, or the cast throws.
        /// </summary>
        public void Write(ReadWriter rw)
        {
            rw.Write("Interval", m_Interval);
            rw.WriteByReference("Periodicity", m_Periodicity);
            List<ISymbol> list = this;
            int i = 0;
            rw.Write("SymbolCount", list.Count);
            foreach (ISymbol symbol in list)
            {
                rw.WriteByReference<SymbolProvider>("Symbol#" + i, (IReadWriteByReference<SymbolProvider>)symbol);
                i++;
            }
        }
    }
}
