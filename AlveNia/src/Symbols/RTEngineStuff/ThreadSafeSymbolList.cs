/*
 * Holds the list of symbols waiting for delivery, with a private lock taken by its helpers and
 * indexer. AddOrMoveLast and AddRangeUnique move an existing symbol to the end instead of
 * duplicating it, and CutLast pops from the end, giving last-in, first-out order. Members not
 * hidden here, such as Count and RemoveAt, run without the lock.
 */
using System;
using System.Collections.Generic;

namespace AlveNia.Symbols.RTEngineStuff
{
    class ThreadSafeSymbolList: List<Symbol>
    {
        private readonly object m_LockObject = new object();

        public ThreadSafeSymbolList() {}

        public void AddRangeUnique(IEnumerable<Symbol> symbols)
        {
            lock (m_LockObject)
            {
                foreach (Symbol s in symbols)
                {
                    // Calls the locking Remove declared below. C# locks are re-entrant, so taking
                    // m_LockObject again inside this lock does not block.
                    Remove(s);
                    Add(s);
                }
            }
        }

        public new void AddRange(IEnumerable<Symbol> symbols)
        {
            lock (m_LockObject)
            {
                base.AddRange(symbols);
            }
        }

        public void AddOrMoveLast(Symbol symbol)
        {
            lock (m_LockObject)
            {
                base.Remove(symbol);
                base.Add(symbol);
            }
        }

        public new Symbol this[int index]
        {
            get
            {
                Symbol s = null;
                
                lock (m_LockObject)
                {
                    s = base[index];
                }

                return s;
            }
        }

        public void AddIfNew(Symbol symbol)
        {
            lock (m_LockObject)
            {
                if (!base.Contains(symbol))
                    base.Add(symbol);
            }
        }

        public new bool Remove(Symbol symbol)
        {
            lock (m_LockObject)
            {
                return base.Remove(symbol);
            }
        }

        /// <summary>
        /// Returns null when the list is empty, which DataSender treats as a signal to sleep.
        /// </summary>
        public Symbol CutLast()
        {
            Symbol s = null;
            int iCount;

            lock (m_LockObject)
            {
                iCount = Count;
                if (iCount > 0)
                {
                    // Goes through the locking indexer, which re-enters the lock already held.
                    s = this[iCount - 1];
                    RemoveAt(iCount - 1);
                }
            }
            return s;
        }
    }
}
