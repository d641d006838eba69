/*
 * Base event data pairing a double with an integer ID. Subclasses read the protected value and
 * expose it under their own name, such as Ask or Bid, while ID stays public here.
 */
using System;

namespace AlveNia.Symbols.Brokers
{
    internal class DoubleValueWithIDEventArgs : EventArgs
    {
        #region Private Fields
            protected double m_Value;
            protected int m_ID;
        #endregion

        #region Constructors
            public DoubleValueWithIDEventArgs(double value, int id)
            {
                m_Value = value;
                m_ID = id;
            }
        #endregion

        #region Public Properties
            public int ID
            {
                get { return m_ID; }
            }
        #endregion
    }
}
