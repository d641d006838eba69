/*
 * Carries an ask price tied to a Symbol object instead of a request ID; the value is stored in the
 * base class and read back as Ask.
 */
namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event args for symbol ask event
    /// </summary>
    internal class SymbolAskEventArgs : SymbolDoubleEventArgs
    {
        #region Constructors
            public SymbolAskEventArgs(Symbol symbol, double ask) : base(symbol, ask)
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
