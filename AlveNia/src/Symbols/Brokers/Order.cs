using System;
using System.Collections.Generic;
using ReadWriteLib;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Encapsulates an order
    /// </summary>
    public class Order : IReadWritable
    {
        /// <summary>
        /// Identity is the broker order ID alone. Equals and GetHashCode ignore every other field.
        /// </summary>
        int m_ID;
        OrderInfo m_OrderInfo;
        Symbol m_Symbol;
        OrderStatus m_Status;
        SymbolInfo m_SymbolInfo;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Order()
        {
            m_OrderInfo = new OrderInfo();
            m_SymbolInfo = new SymbolInfo();
            m_Status = new OrderStatus();
        }

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="id">The orderId which identifies this order</param>
        /// <param name="orederInfo">OrderInfo which is the parameters of this order</param>
        /// <param name="symbol">The symbol which is the subject of the order.</param>
        /// <param name="symbolInfo">The information regarding the subject symbol.</param>
        public Order(int id, OrderInfo orederInfo, Symbol symbol, SymbolInfo symbolInfo)
        {
            m_ID = id;
            m_OrderInfo = orederInfo;
            m_Symbol = symbol;
            m_SymbolInfo = symbolInfo;
        }

        /// <summary>
        /// Gets the ID of this order.
        /// </summary>
        public int ID { get { return m_ID; } }

        /// <summary>
        /// Gets the information about this order, i.e., position, limit price, stop price, type, etc.
        /// </summary>
        public OrderInfo Info { get { return m_OrderInfo; } }

        /// <summary>
        /// Get the symbol which is the subject of this order.
        /// </summary>
        public Symbol Symbol { get { return m_Symbol; } set { m_Symbol = value; } }

        public SymbolInfo SymbolInfo { get { return m_SymbolInfo; } }

        /// <summary>
        /// Gets and sets the status of this order.
        /// </summary>
        public OrderStatus Status { get { return m_Status; } set { m_Status = value; } }

        public override bool Equals(object obj)
        {
            Order order = obj as Order;
            if (order == null) return false;

            return (this.m_ID == order.m_ID);
        }

        public override int GetHashCode()
        {
            return m_ID.GetHashCode();
        }

        public static TimeComparerType TimeComparer = new TimeComparerType();
        /// <summary>
        /// Orders by Status.DateTime, earliest first. Throws if either order or its Status is null.
        /// </summary>
        public class TimeComparerType : IComparer<Order>
        {
            #region IComparer<Order> Members

            public int Compare(Order x, Order y)
            {
                if (x.Status.DateTime > y.Status.DateTime)
                    return 1;
                else if (x.Status.DateTime < y.Status.DateTime)
                    return -1;

                return 0;
            }

            #endregion
        }

        #region IReadWritable Members

        ReadWriteHelper m_RW;
        public ReadWriteHelper RW_Helper
        {
            get 
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(this);

                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        /// <summary>
        /// Field order and keys must match Write.
        /// </summary>
        public void Read_v1(ReadWriteLib.ReadWriter rw)
        {
            m_ID = rw.ReadInt("ID");
            rw.Read<OrderInfo>("OrderInfo", ref m_OrderInfo);

            m_Symbol = (Symbol)rw.ReadByReference<ISymbol, SymbolProvider> (
                "SymbolReference", 
                SymbolProvider.Instance);

            rw.Read<OrderStatus>("OrderStatus", ref m_Status);
            rw.Read<SymbolInfo>("SymbolInfo", ref m_SymbolInfo);

            // If the stored symbol reference cannot be resolved, it is looked up again by the
            // mapped broker name, and this may still give null.
            if (m_Symbol == null)
                m_Symbol = SymbolProvider.Instance.GetSymbol( m_SymbolInfo.Name);
        }

        public void Write(ReadWriteLib.ReadWriter rw)
        {
            rw.Write("ID", m_ID);
            rw.Write("OrderInfo", m_OrderInfo);

            rw.WriteByReference<SymbolProvider>("SymbolReference", m_Symbol);
                
                
            rw.Write("OrderStatus", m_Status);
            rw.Write("SymbolInfo", m_SymbolInfo);
        }
        #endregion
    }
}
