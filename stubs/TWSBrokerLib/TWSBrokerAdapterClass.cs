// Stands in for TWSBrokerLib.TWSBrokerAdapterClass, the COM bridge between the program and the
// Interactive Brokers trading program (TWS). That program can't be had, so this adapter has no
// market behind it: it answers Connect through the caller's ITradecisionUpdate2, gives ids to
// market-data requests and orders, acknowledges placed and modified orders as submitted and
// cancelled ones as cancelled, and reports open orders on request. It makes up nothing it can't
// know: no prices, no fills, no account or portfolio figures.
using System;
using System.Collections.Generic;
using System.Threading;
using Tradecision;

namespace TWSBrokerLib
{
    public class TWSBrokerAdapterClass : ITradecisionBroker2
    {
        ITradecisionUpdate2 m_Client;
        SynchronizationContext m_Context;
        int m_LastRequestId = -1, m_LastOrderId = -1;
        readonly SortedList<int, OpenOrderRecord> m_OpenOrders = new SortedList<int, OpenOrderRecord>();

        public void Connect(ref object client)
        {
            ITradecisionUpdate2 c = (ITradecisionUpdate2)client;
            m_Client = c;
            // Callbacks reach the client on the thread that connected, after the current call
            // returns, as the COM bridge delivered them.
            m_Context = SynchronizationContext.Current;
            Post(delegate { c.ConnectSuccess(); });
        }

        public void Disconnect()
        {
            m_Client = null;
        }

        public void ReqMarketData(string symbol, string description, ESymbolCategory category, string exchange, DateTime expDate, ref int requestId)
        {
            if (m_Client == null) return;
            requestId = ++m_LastRequestId;
        }

        public void CancelMarketData(int requestId)
        {
        }

        public void PlaceOrder(string symbol, string description, ESymbolCategory category, string exchange, DateTime expDate,
            VelleMex signal, int position, EOrderType orderType, double limitPrice, double stopPrice, ETimeInForce timeInForce, ref int orderId)
        {
            if (m_Client == null)
                return;
            orderId = ++m_LastOrderId;
            OpenOrderRecord o = new OpenOrderRecord();
            o.Symbol = symbol; o.Exchange = exchange; o.ExpDate = expDate;
            m_OpenOrders.Add(orderId, o);
            ModifyOrder(orderId, signal, position, orderType, limitPrice, stopPrice, timeInForce);
        }

        public void ModifyOrder(int orderId, VelleMex signal, int position, EOrderType orderType, double limitPrice, double stopPrice, ETimeInForce timeInForce)
        {
            OpenOrderRecord o;
            if (m_Client == null || !m_OpenOrders.TryGetValue(orderId, out o))
                return;
            o.Signal = signal; o.Position = position; o.Type = orderType;
            o.LimitPrice = limitPrice; o.StopPrice = stopPrice; o.TimeInForce = timeInForce;
            SendStatus(orderId, EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder, position);
        }

        public void CancelOrder(int orderId)
        {
            if (m_Client != null && m_OpenOrders.Remove(orderId))
                SendStatus(orderId, EOrderStatus.OS_Cancelled, 0);
        }

        public void ReqOpenOrders()
        {
            ITradecisionUpdate2 client = m_Client;
            if (client == null) return;
            foreach (KeyValuePair<int, OpenOrderRecord> p in m_OpenOrders)
            {
                int id = p.Key;
                OpenOrderRecord o = p.Value;
                Post(delegate { client.OpenOrder(id, o.Symbol, o.Position, o.Signal, o.Exchange, o.ExpDate, o.Type, o.LimitPrice, o.StopPrice, o.TimeInForce); });
            }
        }

        /// <summary>Nothing is ever filled here, so there is no position to report.</summary>
        public void ReqPortfolioUpdates()
        {
        }

        public void CancelPortfolioUpdates()
        {
        }

        void SendStatus(int orderId, EOrderStatus status, int position)
        {
            ITradecisionUpdate2 client = m_Client;
            DateTime now = DateTime.Now;
            Post(delegate { client.OrderStatus(orderId, status, position, 0, now); });
        }

        void Post(SendOrPostCallback callback)
        {
            if (m_Context != null)
                m_Context.Post(callback, null);
            else
                callback(null);
        }

        class OpenOrderRecord
        {
            public string Symbol, Exchange;
            public DateTime ExpDate;
            public VelleMex Signal;
            public int Position;
            public EOrderType Type;
            public double LimitPrice, StopPrice;
            public ETimeInForce TimeInForce;
        }
    }
}
