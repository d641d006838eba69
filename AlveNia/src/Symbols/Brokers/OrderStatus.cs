using System;
using ReadWriteLib;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Represents status of some order containing:
    /// 1. Order Status ( EOrderStatus )
    /// 2. Position traded
    /// 3. Price of execution (in case of filled order)
    /// 4. Date and time of status creation
    /// </summary>
    public class OrderStatus : IReadWritable
    {
        #region Private Fields
            private Tradecision.EOrderStatus m_Status;
            private int m_Position;
            private double m_Price;
            private DateTime m_DateTime;
            private ReadWriteHelper m_RW;
        #endregion

        #region Public Properties
            /// <summary>
            /// Order status
            /// </summary>
            public Tradecision.EOrderStatus EOrderStatus
            {
                get { return m_Status; }
                set { m_Status = value; }
            }

            /// <summary>
            /// Position that respected to this event. (Ex. 25 - in case of partly TradeFilled/BrokerCanceled events)
            /// </summary>
            public int Position
            {
                get { return m_Position; }
                set { m_Position = value; }
            }

            /// <summary>
            /// Price of execution (in status created case = zero)
            /// </summary>
            public double Price
            {
                get { return m_Price; }
                set { m_Price = value; }
            }

            /// <summary>
            /// Date-time of status creation
            /// </summary>
            public DateTime DateTime
            {
                get { return m_DateTime; }
                set { m_DateTime = value; }
            }
        #endregion Public Properties

        #region Constructors
            /// <summary>
            /// Creates status class
            /// </summary>
            public OrderStatus()
            {
            }

            /// <summary>
            /// Creates class
            /// </summary>
            public OrderStatus(Tradecision.EOrderStatus status, int position, double price, DateTime dateTime)
            {
                m_Status = status;
                m_Position = position;
                m_Price = price;
                m_DateTime = dateTime;
            }

            /// <summary>
            /// Used for statuses without an execution price, with the price set to 0.
            /// </summary>
            public OrderStatus(Tradecision.EOrderStatus status, int position, DateTime dateTime)
                :this(status, position, 0, dateTime)
            {
            }
        #endregion

        /// <summary>
        /// Shifts the status time in place, for example by the difference between training time and
        /// real time. A negative offset moves it earlier.
        /// </summary>
        public void ApplyTimeOffset(TimeSpan offset)
        {
            m_DateTime = m_DateTime.Add(offset);
        }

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

            /// <summary>
            /// Fields are read with the same keys and in the same order as Write. Both methods must
            /// change together, or saved data will not load.
            /// </summary>
            public void Read_v1(ReadWriter rw)
            {
                m_Status = (Tradecision.EOrderStatus)rw.ReadEnum("OrderStatus");
                m_Position = rw.ReadInt("Position");
                m_Price = rw.ReadDouble("Price");
                m_DateTime = rw.ReadDateTime("DateTime");
            }

            public void Write(ReadWriter rw)
            {
                rw.WriteEnum("OrderStatus", m_Status);
                rw.Write("Position", m_Position);
                rw.Write("Price", m_Price);
                rw.Write("DateTime", m_DateTime);
            }
        #endregion
    }
}
