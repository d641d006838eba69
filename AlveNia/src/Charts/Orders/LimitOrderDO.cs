/*
 * Passes the Limit marker type to DelayedOrderDO, under which OrderMarkerInfo reports the order's
 * limit price.
 */
using System;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;

namespace AlveNia.Charts.Orders
{
    class LimitOrderDO : DelayedOrderDO
    {
        public LimitOrderDO()
        {}

        public LimitOrderDO(Order order):base(order, OrderMarkerInfo.Type.Limit)
        {}
    }
}
