using System;
using System.Collections.Generic;

namespace AlveNia.Symbols
{
    #region SendDataList
    /// <summary>
    /// This is a thread-safe list for pending SendData requests.
    /// Note that this list has the property that it allow duplicate Symbols.
    /// This is because if a Symbol requests more data, it should be able to 
    /// put a more recent request for data in the SendDataList, which is processed first.
    /// When it gets processed, the older request should theoretically be overwritten but
    /// not dumped out completely.
    /// </summary>
    class SendDataList : List<Symbol>
    {
        /// <summary>
        /// Only the members overridden here take this lock. Inherited members such as Add, indexing
        /// and enumeration run unlocked.
        /// </summary>
        private Object m_LockObject;

        public SendDataList()
            : base()
        {
            m_LockObject = new Object();
        }


        public void AddRange(IEnumerable<Symbol> symbols)
        {
            lock (m_LockObject)
            {
                base.AddRange(symbols);
            }
        }

        /// <summary>
        /// Removes the first instance of the symbol in the SendDataList and appends it to
        /// the end of the List.
        /// </summary>
        public void AddOrMoveLast(Symbol symbol)
        {
            lock (m_LockObject)
            {
                // At most one earlier copy is removed before appending, so older duplicates that
                // got in through AddRange can stay.
                Remove(symbol);
                this.Add(symbol);
            }
        }

        /// <summary>
        /// Removes the first instance of the symbol in the SendDataList
        /// </summary>
        public new bool Remove(Symbol symbol)
        {
            bool retval;

            lock (m_LockObject)
            {
                retval = base.Remove(symbol);
            }

            return retval;
        }

        /// <summary>
        /// Gets the (last) symbol in the SendDataList, and removes it from the list.
        /// </summary>
        public Symbol GetLast()
        {
            Symbol symbol = null;

            lock (m_LockObject)
            {
                // Reading Count and removing under a single lock keeps another thread from taking
                // the same item in between.
                int nCount = Count;
                if (nCount > 0)
                {
                    symbol = this[nCount - 1];
                    RemoveAt(nCount - 1);
                }
            }

            return symbol;
        }
    }
    #endregion
}
