using System;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event's args for "order status" event
    /// </summary>
    internal class OrderStatusEventArgs : EventArgs
    {
        #region Private Fields
            /// <summary>
            /// ID of the order the status applies to. Listeners use it to match the event to their
            /// order.
            /// </summary>
            private int m_OrderId;
            private OrderStatus m_Status;
        #endregion

        #region Constructors
            /// <summary>
            /// Creates class
            /// </summary>
            public OrderStatusEventArgs(int id, OrderStatus status)
            {
                m_OrderId = id;
                m_Status = status;
            }

            /// <summary>
            /// Creates class 
            /// </summary>
            public OrderStatusEventArgs(int id, Tradecision.EOrderStatus status, int pos, double price, DateTime dateTime)
            {
                m_OrderId = id;
                m_Status = new OrderStatus(status, pos, price, dateTime);
            }
        #endregion

        #region Public Properties
            /// <summary>
            /// Id of related order
            /// </summary>
            public int OrderID
            {
                get { return m_OrderId; }
            }

            /// <summary>
            /// Status, describing in this packet
            /// </summary>
            public OrderStatus Status
            {
                get { return m_Status; }
            }
        #endregion
    }
}
