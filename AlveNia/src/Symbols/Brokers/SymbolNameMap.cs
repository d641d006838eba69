/*
 * Maps symbols to SymbolInfo entries and stores that map in a binary file. Lookups by symbol fall
 * back to a default info, and lookups by mapped name scan the entries. Save and LoadOrDefault wrap
 * the Write/Read_v1 pair under one key. Write stores a count and then indexed symbol/info pairs,
 * and Read_v1 reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using ReadWriteLib;

namespace AlveNia.Symbols.Brokers
{
    class SymbolNameMap : IReadWritable
    {
        ReadWriteHelper m_RW;
        /// <summary>
        /// Holds only entries added through AddOrUpdateInfo or read from a file. Defaults returned
        /// by GetInfoForSymbol are never added here.
        /// </summary>
        Dictionary<Symbol, SymbolInfo> m_CustomNameMap;

        public SymbolNameMap()
        {
            m_CustomNameMap = new Dictionary<Symbol, SymbolInfo>();
        }

        public SymbolInfo GetInfoForSymbol(Symbol symbol)
        {
            SymbolInfo retVal = null;

            if (!m_CustomNameMap.TryGetValue(symbol, out retVal))
            {
                // For an unmapped symbol, the default info is not stored, and its Exchange is
                // overwritten with SymbolDescr.DefaultIBExchange.
                retVal = SymbolInfo.GetDefaultForSymbol(symbol);
                retVal.Exchange = SymbolDescr.DefaultIBExchange;
            }

            return retVal;
        }

        public void AddOrUpdateInfo(Symbol symbol, SymbolInfo si)
        {
            // Removing first turns Add into a replace. Remove does nothing when the key is absent,
            // so Add never meets a duplicate key.
            m_CustomNameMap.Remove(symbol);
            m_CustomNameMap.Add(symbol, si);

        }

        /// <summary>
        /// Linear scan that returns the first entry whose Name matches, or null if none does. If
        /// several symbols share a name, the one returned depends on dictionary enumeration order.
        /// </summary>
        public Symbol GetSymbolByItsMappedName(string name)
        {
            Symbol retVal = null;
            foreach (KeyValuePair<Symbol, SymbolInfo> kvp in m_CustomNameMap)
                if (kvp.Value.Name == name)
                {
                    retVal = kvp.Key;
                    break;
                }

            return retVal;
        }

        /// <summary>
        /// Copies the keys into a new array, so changes to the array do not affect the map.
        /// </summary>
        public Symbol[] AllSymbols { get { return new List<Symbol>(m_CustomNameMap.Keys).ToArray(); } }

        #region save/load

        /// <summary>
        /// Any exception during writing is swallowed. EndWriting still runs whenever the writer was
        /// constructed.
        /// </summary>
        public void Save(string fileName)
        {
            BinaryFileReadWriter rw = null;
            try
            {
                rw = new BinaryFileReadWriter(fileName);
                rw.StartWriting();
                rw.Write(@"SymbolNameMapDictionary", this);
            }
            catch (Exception)
            { 
                // do nothing.
            }
            finally
            {
                if (rw != null)
                    rw.EndWriting();
            }
        }

        /// <summary>
        /// Returns an empty map when the file cannot be opened or read.
        /// </summary>
        public static SymbolNameMap LoadOrDefault(string fileName)
        {
            SymbolNameMap retVal = new SymbolNameMap();
            BinaryFileReadWriter rw = null;
            try
            {
                rw = new BinaryFileReadWriter(fileName);
                rw.StartReading();
                rw.Read<SymbolNameMap>(
                    @"SymbolNameMapDictionary",
                    ref retVal);
            }
            catch (Exception)
            {
               // Replaces any partly filled map, so a failed load never returns half the entries.
               retVal = new SymbolNameMap();
            }
            finally
            {
                if (rw != null)
                    rw.EndReading();
            }

            return retVal;
        }

        #endregion

        #region IReadWritable Members

        public ReadWriteLib.ReadWriteHelper RW_Helper
        {
            get 
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(this);

                return m_RW;
            }
        }

        public ReadWriteLib.RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public void Read_v1(ReadWriteLib.ReadWriter rw)
        {
            // Pairs are read as index 0 to count-1 under the names Write produced. If two entries
            // resolve to the same symbol, Add throws, and LoadOrDefault then falls back to an
            // empty map.
            int count = rw.ReadInt("NumberOfNames");
            for (int i = 0; i < count; i++)
            {
                Symbol symbol = (Symbol)rw.ReadByReference<ISymbol, SymbolProvider>(
                    "SymbolReference" + i,
                    SymbolProvider.Instance);

                SymbolInfo si = new SymbolInfo();
                            rw.Read<SymbolInfo>("SymbolInfo" + i, ref si);

                m_CustomNameMap.Add(symbol, si);
            }
        }

        public void Write(ReadWriteLib.ReadWriter rw)
        {

            // The count comes first so that Read_v1 knows how many pairs follow.
            rw.Write("NumberOfNames", m_CustomNameMap.Count);

            // i numbers the pairs in enumeration order, giving names such as SymbolReference0 and
            // SymbolInfo0, then SymbolReference1 and SymbolInfo1.
            int i = 0;
            foreach (KeyValuePair<Symbol, SymbolInfo> kvp in m_CustomNameMap)
            {
                 rw.WriteByReference<SymbolProvider>("SymbolReference" + i, kvp.Key);
                 rw.Write("SymbolInfo" + i, kvp.Value);

                 i++;
            }

        }

        #endregion
    }
}
