/*
 * Base event data pairing a Symbol with a double. The value stays protected so subclasses expose
 * it as Ask or Bid, while Symbol is public here.
 */
using System;

namespace AlveNia.Symbols.Brokers
{
    internal class SymbolDoubleEventArgs : EventArgs
    {
        #region Protected Fields
            protected Symbol m_Symbol;
            protected double m_Value;
        #endregion

        #region Constructors
            public SymbolDoubleEventArgs(Symbol symbol, double value)
            {
                m_Symbol = symbol;
                m_Value = value;
            }
        #endregion

        public Symbol Symbol
        {
            get { return m_Symbol; }
        }
    }
}
