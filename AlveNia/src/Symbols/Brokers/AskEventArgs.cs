/*
 * Carries an ask price and the market-data request ID it belongs to; the price is passed to the
 * base as its value and read back as Ask.
 */
namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event args for ask event broker
    /// </summary>
    internal class AskEventArgs : DoubleValueWithIDEventArgs
    {
        #region Constructors
            public AskEventArgs(int id, double ask) : base(ask, id)
            {
            }
        #endregion

        #region Public Properties
            public double Ask
            {
                get { return m_Value; }
            }
        #endregion
    }
}
