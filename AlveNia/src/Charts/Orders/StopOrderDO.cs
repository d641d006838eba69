/*
 * Passes the Stop marker type to DelayedOrderDO, under which OrderMarkerInfo reports the order's
 * stop price.
 */
using System;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;

namespace AlveNia.Charts.Orders
{
    class StopOrderDO : DelayedOrderDO
    {
        public StopOrderDO()
        {}

        public StopOrderDO(Order order):base(order, OrderMarkerInfo.Type.Stop)
        {}
    }
}
