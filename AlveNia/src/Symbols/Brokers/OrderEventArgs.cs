using System;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event's args for "order" event
    /// </summary>
    internal class OrderEventArgs : EventArgs
    {
        #region Private Fields
            /// <summary>
            /// The event carries the Order instance itself, so handlers see its current state
            /// rather than a copy.
            /// </summary>
            private Order m_Order;
        #endregion 

        #region Constructors
            /// <summary>
            /// Creates class
            /// </summary>
            public OrderEventArgs(Order order)
            {
                m_Order = order;
            }
        #endregion

        #region Public Properties
            /// <summary>
            /// Received order instance
            /// </summary>
            public Order Order
            {
                get { return m_Order; }
            }
        #endregion
    }
}
