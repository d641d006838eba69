/*
 * Holds the parameters of one order (order type, position, limit and stop prices, time in force
 * and a VelleMex signal) and saves and restores them through a ReadWriter. The constructors store
 * zero for a price the chosen order type does not use. Write and Read_v1 use the same field names,
 * so a written order reads back field by field.
 */
using System;
using Tradecision;
using ReadWriteLib;

namespace AlveNia.Symbols.Brokers
{
    public class OrderInfo : IReadWritable
    {
        VelleMex m_Signal;
        EOrderType m_OrderType;
        double m_LimitPrice;
        double m_StopPrice;
        int m_Position;
        ETimeInForce m_TimeInForce;

        /// <summary>
        /// Leaves every field at its default, to be filled later by Read_v1.
        /// </summary>
        public OrderInfo()
            : base()
        { }

        public OrderInfo(
            EOrderType orderType, 
            int position,
            double limitPrice,
            double stopPrice,
            ETimeInForce tif)
        {
            m_OrderType = orderType;
            // The limit price is kept only for LIMIT and STOP_LIMIT; for example, a STOP order
            // given limitPrice 10.5 stores 0.
            m_LimitPrice = (m_OrderType == EOrderType.LIMIT || m_OrderType == EOrderType.STOP_LIMIT) ? limitPrice : 0;
            // The stop price is kept only for STOP and STOP_LIMIT, so a LIMIT order given
            // stopPrice 9 stores 0, while STOP_LIMIT keeps both prices.
            m_StopPrice = (m_OrderType == EOrderType.STOP || m_OrderType == EOrderType.STOP_LIMIT) ? stopPrice : 0;
            m_TimeInForce = tif;
            m_Position = position;
        }
        /// <summary>
        /// Chains to the constructor above, so the same price zeroing applies, and then sets the
        /// signal.
        /// </summary>
        public OrderInfo(
            VelleMex signal,
            EOrderType orderType,
            int position,
            double limitPrice,
            double stopPrice,
            ETimeInForce tif)
            : this(orderType, position, limitPrice, stopPrice, tif)
        {
            m_Signal = signal;
        }
        public VelleMex Signal { get { return m_Signal; } set { m_Signal = value; } }
        public EOrderType Type { get { return m_OrderType; } }


        public int Position { get { return m_Position; } }


        public double LimitPrice { get { return m_LimitPrice; } }
        public double StopPrice { get { return m_StopPrice; } }

        public ETimeInForce TimeInForce { get { return m_TimeInForce; } }

        #region IReadWritable Members

        /// <summary>
        /// Created on the first RW_Helper access and reused after that.
        /// </summary>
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

        /// <summary>
        /// Version 1 matches Read_v1 below.
        /// </summary>
        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        /// <summary>
        /// Reads each field back by the name Write gave it.
        /// </summary>
        public void Read_v1(ReadWriteLib.ReadWriter rw)
        {

            m_Signal = (VelleMex)rw.ReadEnum("Signal");
            m_OrderType = (EOrderType)rw.ReadEnum("OrderType");
            m_TimeInForce = (ETimeInForce)rw.ReadEnum("TimeInForce");

            m_Position = rw.ReadInt("Position");

             m_LimitPrice = rw.ReadDouble("LimitPrice");
             m_StopPrice = rw.ReadDouble("StopPrice");

        }

        public void Write(ReadWriteLib.ReadWriter rw)
        {
            rw.WriteEnum("Signal", m_Signal);
            rw.WriteEnum("OrderType", m_OrderType);
            rw.WriteEnum("TimeInForce", m_TimeInForce);

            rw.Write("Position", m_Position);

            rw.Write("LimitPrice", m_LimitPrice);
            rw.Write("StopPrice", m_StopPrice);
        }

        #endregion
    }
}
