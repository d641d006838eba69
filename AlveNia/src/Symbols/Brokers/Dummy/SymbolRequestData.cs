/*
 * Holds one market-data subscription of the dummy broker: the resolved symbol, the caller's symbol
 * info, a price record, and the request ID returned to the caller when it subscribed.
 */
namespace AlveNia.Symbols.Brokers.Dummy
{
    /// <summary>
    /// Molds request packet 
    /// </summary>
    internal class SymbolRequestData
    {
        #region Private Fields
            private Symbol m_Symbol;
            private SymbolInfo m_SymbolInfo;
            private SymbolPrices m_Prices;
            private int m_MDRequestID;
        #endregion

        #region Constructors
            public SymbolRequestData(Symbol symbol, SymbolInfo symbolInfo, int mdRequestID)
            {
                m_Symbol = symbol;
                m_SymbolInfo = symbolInfo;
                // Prices starts with all values at zero and is then changed in place as bars
                // arrive, so anyone holding this object sees the latest bid, ask and price without
                // replacing it.
                m_Prices = new SymbolPrices();
                m_MDRequestID = mdRequestID;
            }
        #endregion

        #region Public Properties
            public Symbol Symbol
            {
                get { return m_Symbol; }
            }
            public SymbolPrices Prices
            {
                get {return m_Prices;}
            }
            public SymbolInfo SymbolInfo
            {
                get { return m_SymbolInfo; }
            }
            public int MDRequestID
            {
                get { return m_MDRequestID; }
            }
        #endregion

    }
}
