/*
 * Exposes the symbols currently marked in WatchListContainer as a level-zero watch list, without
 * storing any symbols itself. Count and Table read the marked ticker names on every access.
 * Persistence carries only the base WatchList data.
 */
using System.Collections.Generic;
using AlveNia.Symbols;
using ReadWriteLib;

namespace AlveNia.WatchLists
{
    class SelectedWatchList : WatchList, IReadWritable
    {
        public SelectedWatchList()
        {
        }

        /// <summary>
        /// Counts every marked name, including names that resolve to no symbol, so it can exceed
        /// the number of rows in Table.
        /// </summary>
        public override int Count
        {
            get { return WatchListContainer.Instance.MarkedSymbolsList.Count; }
        }

        public override int Level
        {
            get { return 0; }
        }

        public override RealTimeTable Table
        {
            get 
            {
                // Rebuilt on each access from the current marks, skipping names SymbolProvider
                // cannot resolve, and cached in m_DataTable.
                List<ISymbol> symbols = new List<ISymbol>();
                ISymbol sym;
                foreach (string tickerName in WatchListContainer.Instance.MarkedSymbolsList)
                {
                    sym = SymbolProvider.Instance.GetSymbol(tickerName);
                    if (sym != null) symbols.Add(sym);
                }
                m_DataTable = new RealTimeTable(symbols);
                return m_DataTable;
            }
        }

        #region IReadWritable Members

        ReadWriteHelper m_RW = null;
        public override ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(Write, Read_v1);
                }
                return m_RW;
            }
        }

        public override RW_Version RW_Version
        {
            get
            {
                return new RW_Version(1);
            }
        }

        /// <summary>
        /// Must mirror Write: the version written first is read back and handed to the base helper.
        /// </summary>
        public  void Read_v1(ReadWriter rw)
        {
            RW_Version ver = rw.ReadVersion();
            base.RW_Helper.Read(rw, ver);
        }

        public  void Write(ReadWriter rw)
        {
            rw.WriteVersion(base.RW_Version);
            base.RW_Helper.Write(rw);
        }

        #endregion
    }
}
