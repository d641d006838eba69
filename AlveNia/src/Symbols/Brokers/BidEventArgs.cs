/*
 * Carries a bid price and the market-data request ID it belongs to; the constructor hands the base
 * the value first and the ID second, and Bid reads the value back.
 */
namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event args for bid event broker
    /// </summary>
    internal class BidEventArgs : DoubleValueWithIDEventArgs
    {
        #region Constructors
            public BidEventArgs(int id, double bid) 
                :
                base(bid, id)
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
