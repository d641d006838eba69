/*
 * Holds a fixed list of symbols, with an optional parent watch list that puts it at level one. The
 * Symbols getter drops entries that are null or no longer held by SymbolProvider, and Count and
 * Table go through it so they see the pruned list. Persistence writes base data, then symbol
 * references, then the parent, and Read_v1 reads them back in that same order.
 */
using System;
using System.Collections.Generic;
using AlveNia.Symbols;
using ReadWriteLib;

namespace AlveNia.WatchLists
{
    [Serializable]
    public class StaticWatchList : WatchList, IReadWritable
    {
        private string m_TickerName = "";
        private IList<ISymbol> m_SymbolList = new List<ISymbol>();
        private WatchList m_Parent = null;

        public StaticWatchList() : base()
        {
        }

        public string TickerName
        {
            get { return m_TickerName; }
            set { m_TickerName = value; }
        }
               
        public IList<ISymbol> Symbols
        {
            get 
            {
                // Walks backwards so RemoveAt never shifts items still to be visited; for example,
                // removing index 2 of 4 leaves indices 0 and 1 in place.
                for (int i = m_SymbolList.Count - 1; i >= 0; i--)
                    if (m_SymbolList[i] == null || !SymbolProvider.Instance.Symbols.Contains((Symbol)m_SymbolList[i]))
                        m_SymbolList.RemoveAt(i);
                return m_SymbolList;
            }
            set { m_SymbolList = value; }
        }

        public WatchList Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        public override int Count
        {
            get { return Symbols.Count; }
        }

        public override int Level
        {
            get { return Parent == null ? 0 : 1; }
        }

        public override RealTimeTable Table
        {
            get
            {
                // A new table is built on each access from the pruned list and kept in
                // m_DataTable.
                m_DataTable = new RealTimeTable(Symbols);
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

        public void Read_v1(ReadWriter rw)
        {
            RW_Version ver = rw.ReadVersion();
            base.RW_Helper.Read(rw, ver);

            // Clearing first makes a read replace the current symbols rather than append to them.
            m_SymbolList.Clear();
            List<ISymbol> symList = new List<ISymbol>();

            SymbolProvider provider = SymbolProvider.Instance;
            // References are read against the provider, and null results are dropped so the list
            // holds only resolved symbols.
            rw.ReadListRWRef<ISymbol, SymbolProvider>("SymbolList", symList, provider);
            foreach (ISymbol sym in symList)
                if(sym != null) m_SymbolList.Add(sym);

            // The parent is read last, matching its position in Write.
            m_Parent = WatchListReadWriter.Instance.ReadObject("ParentWL", rw);
        }

        public void Write(ReadWriter rw)
        {
            rw.WriteVersion(base.RW_Version);
            base.RW_Helper.Write(rw);

            // Writes m_SymbolList directly, not through the pruning Symbols getter.
            rw.WriteListRWRef<ISymbol, SymbolProvider>("SymbolList", m_SymbolList as List<ISymbol>);
            
            WatchListReadWriter.Instance.WriteObject("ParentWL", m_Parent, rw);
        }

        #endregion


        
    }
}
