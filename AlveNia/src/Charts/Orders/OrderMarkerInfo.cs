/*
 * Wraps one broker order with a marker type and exposes what chart markers need: a minute-aligned
 * time, a price chosen by marker type, size, order type and signal. The nested comparer orders
 * markers by that minute-aligned time.
 */
using System;
using System.Collections.Generic;
using AlveNia.Symbols.Brokers;

namespace AlveNia.Charts.Orders
{
    class OrderMarkerInfo
    {
        public enum Type { Market, Stop, Limit };

        Order m_Order;
        Type m_Type;

        public OrderMarkerInfo(Order order, Type type)
        {
            m_Order = order;
            m_Type = type;
        }

        public DateTime Date
        {
            get
            {
                // Adds one minute and then drops the seconds. A fill at 10:15:30 becomes 10:16:00,
                // and a fill at exactly 10:15:00 also becomes 10:16:00.
                DateTime t = m_Order.Status.DateTime;
                t = t.AddMinutes(1);
                return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
            }
        }

        public double Price
        {
            get
            {
                double p = 0;
                // Market markers show the fill price from the order status. Stop and Limit markers
                // show the stop or limit price set on the order.
                switch (m_Type)
                {
                    case Type.Market:
                        p = m_Order.Status.Price;
                        break;
                    case Type.Stop:
                        p = m_Order.Info.StopPrice;
                        break;
                    case Type.Limit:
                        p = m_Order.Info.LimitPrice;
                        break;
                }
                return p;
            }
        }

        public int Size
        {
            get
            {
                return m_Order.Status.Position;
            }
        }

        public Type MarkerType
        {
            get
            {
                return m_Type;
            }
        }

        public Tradecision.EOrderType OrderType
        {
            get
            {
                return m_Order.Info.Type;
            }
        }

        public Tradecision.VelleMex SignalType
        {
            get
            {
                return  m_Order.Info.Signal;
            }
        }

        public bool IsBuy
        {
            get
            {
                // True only for vellemexBuyToOpen; vellemexBuyToCover also counts as a buy when drawn, but not
                // here.
                return m_Order.Info.Signal == Tradecision.VelleMex.vellemexBuyToOpen;
            }
        }

        public class TimeComparer : IComparer<OrderMarkerInfo>
        {
            /// <summary>
            /// Compares the minute-rounded Date, so orders in the same shifted minute compare
            /// equal. List.Sort is unstable, so such orders may end up in either order.
            /// </summary>
            public int Compare(OrderMarkerInfo x, OrderMarkerInfo y)
            {
                if(x.Date > y.Date)
                    return 1;
                else if (x.Date < y.Date)
                    return -1;

                return 0;
            }
        }


    }
}
