/*
 * Carries a bid price tied to a Symbol object instead of a request ID; the value is stored in the
 * base class and read back as Bid.
 */
namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event args for symbol bid event 
    /// </summary>
    internal class SymbolBidEventArgs : SymbolDoubleEventArgs
    {
        #region Constructors
            public SymbolBidEventArgs(Symbol symbol, double bid) : base(symbol, bid)
            {

            }
        #endregion

        #region Public Properties
            public double Bid
            {
                get { return m_Value; }
            }
        #endregion
    }
}
