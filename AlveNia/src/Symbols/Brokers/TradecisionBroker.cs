using System;

using Tradecision;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// This is the starter class you would need for the implementing the broker using the TradecisionBroker. For more information about the Tradecision Broker, 
    /// please refer to its specs on Valdelin's website.
    /// </summary>
    abstract class TradecisionBroker : Broker, ITradecisionUpdate2
    {
        protected ITradecisionBroker2 m_Broker;
        protected abstract void InitComClass();
        protected bool m_BrokerAvailable = true;

        protected TradecisionBroker()
            : base()
        { }

        /// <summary>
        /// Checks if the broker is available.
        /// </summary>
        public override bool Available
        {
            get { return m_BrokerAvailable; }
        }

        /// <summary>
        /// Connects to the broker
        /// </summary>
        public override void Connect()
        {
            // InitComClass can clear m_BrokerAvailable, so availability is checked again after it
            // runs. Connect itself only starts the connection; State changes to Online only
            // through the ConnectSuccess callback.
            if (!m_BrokerAvailable)
                return;

            if (m_Broker == null)
                InitComClass();

            if (!m_BrokerAvailable)
                return;

            if (m_State == ConnectionState.Online)
                return;

            // The bridge takes this object by ref as its callback target for the
            // ITradecisionUpdate2 events.
            object o = this;
            m_Broker.Connect(ref o);
        }

        /// <summary>
        /// Disconnects from the broker
        /// </summary>
        public override void Disconnect()
        {
            // Portfolio updates are cancelled before disconnecting. When the state is not Online,
            // nothing is sent to the bridge.
            if (m_State != ConnectionState.Online)
                return;

            m_Broker.CancelPortfolioUpdates();
            m_Broker.Disconnect();

            this.State = ConnectionState.Offline;
        }

        /// <summary>
        /// Requests market data for a given symbol using the symbol object.
        /// </summary>
        /// <param name="sInfo">Symbol Information</param>
        /// <returns>A request ID which can be used to identify the market data event handlers.</returns>
        public override int RequestMarketData(SymbolInfo sInfo)
        {
            string symbol = sInfo.Name;
            string exchange = sInfo.Exchange;
            ESymbolCategory category = sInfo.Category;

            // Stays -1 unless the bridge assigns an ID through the ref argument.
            int requestId = -1;
            m_Broker.ReqMarketData(symbol, String.Empty, category, exchange, sInfo.ExpDate, ref requestId);

            return requestId;
        }

        /// <summary>
        /// Cancel a previously sent request.
        /// </summary>
        /// <param name="requestId">The request id. Request IDs are returned by <see cref="RequestMarketData"/>.</param>
        public override void CancelMarketDataRequest(int requestId)
        {
            m_Broker.CancelMarketData(requestId);
        }

        /// <summary>
        /// Places an order to the broker
        /// </summary>
        /// <param name="sInfo">Symbol Info of the references symbol. Use SymbolNameMap.GetSymbolInfo for getting an instance of the SymbolInfo for a certain symbol.</param>
        /// <param name="orderInfo">Parameters of the order.</param>
        /// <returns>An Order ID which can be used to track the status of the order. </returns>
        public override int PlaceOrder(SymbolInfo sInfo, OrderInfo orderInfo)
        {
            string symbol = sInfo.Name;
            ESymbolCategory category = sInfo.Category;
            string exchange = sInfo.Exchange;
            DateTime expDate = sInfo.ExpDate;

            VelleMex signal = orderInfo.Signal;
            int position = orderInfo.Position;
            EOrderType orderType = orderInfo.Type;
            double limitPrice = orderInfo.LimitPrice;
            double stopPrice = orderInfo.StopPrice;
            ETimeInForce timeInForce = orderInfo.TimeInForce;

            // Stays -1 unless the bridge assigns an ID through the ref argument.
            int orderId = -1;
            m_Broker.PlaceOrder(
                symbol,
                String.Empty,
                category,
                exchange,
                expDate,
                signal,
                position,
                orderType,
                limitPrice,
                stopPrice,
                timeInForce,
                ref orderId
                );

            return orderId;
        }

        /// <summary>
        /// Cancel an order that has already been placed. You have to have the order-ID of the order you want to cancel.
        /// </summary>
        /// <param name="orederID">Order ID of the order you want to cancel. You can retrieve the order ID from Broker.PlaceOrder</param>
        public override void CancelPlaceOrder(int orederID)
        {
            m_Broker.CancelOrder(orederID);
        }

        /// <summary>
        /// Modify an existing order.
        /// </summary>
        /// <param name="orderId">The ID of the order you want to modify. You can get the order ID from Broker.PlaceOrder</param>
        /// <param name="orderInfo">The new order specifications.</param>
        public override void ModifyOrder(int orderId, OrderInfo orderInfo)
        {
            VelleMex signal = orderInfo.Signal;
            EOrderType orderType = orderInfo.Type;
            int position = orderInfo.Position;
            double limitPrice = orderInfo.LimitPrice;
            double stopPrice = orderInfo.StopPrice;
            ETimeInForce timeInForce = orderInfo.TimeInForce;

            m_Broker.ModifyOrder(orderId, signal, position, orderType, limitPrice, stopPrice, timeInForce);
        }

        /// <summary>
        /// Requests all open orders for the account. Each one will be sent to the OnOpenOrderArrived event.
        /// </summary>
        public override void ReqOpenOrders()
        {
            m_Broker.ReqOpenOrders();
        }

        /// <summary>
        /// Requests the current portfolio and starts to follow its potential updates.
        /// </summary>
        public override void ReqPortfolioUpdates()
        {
            m_Broker.ReqPortfolioUpdates();
        }

        /// <summary>
        /// Cancels the porfolio updates request.
        /// </summary>
        public override void CancelPortfolioUpdates()
        {
            m_Broker.CancelPortfolioUpdates();
        }

        #region ITradecisionUpdate2 Members

        void ITradecisionUpdate2.ConnectSuccess()
        {
            State = ConnectionState.Online;
        }

        void ITradecisionUpdate2.ConnectFail()
        {
            State = ConnectionState.Offline;
        }

        /// <summary>
        /// A lost connection goes through the normal Disconnect path, which only acts while State
        /// is Online.
        /// </summary>
        void ITradecisionUpdate2.ConnectionLost()
        {
            Disconnect();
        }

        void ITradecisionUpdate2.UpdateBid(int requestId, double price)
        {
            OnBidUpdate(new BidEventArgs(requestId, price));
        }

        void ITradecisionUpdate2.UpdateAsk(int requestId, double price)
        {
            OnAskUpdate(new AskEventArgs(requestId, price));
        }

        void ITradecisionUpdate2.UpdateAccount(double account)
        {
            OnAccountUpdate(new AccountEventArgs(account));
        }

        void ITradecisionUpdate2.MessageBox(string msg, EMessageTypes mesType)
        {
            // Message types other than error and info are reported as Info.
            BrokerMessageType t = BrokerMessageType.Info;
            switch (mesType)
            {
                case EMessageTypes.EMT_Error:
                    t = BrokerMessageType.Error;
                    break;
                case EMessageTypes.EMT_Info:
                    t = BrokerMessageType.Info;
                    break;
            }
            OnBrokerMessage(new BrokerMessageEventArgs(t, msg));
        }

        void ITradecisionUpdate2.UpdatePortfolio(string symbol, string exchange, DateTime symbolDate, double realizedPL, double unrealizedPL, int position)
        {
            PortfolioTableItem pi = new PortfolioTableItem(
                symbol,
                exchange,
                position,
                realizedPL,
                unrealizedPL,
                symbolDate);


            OnPortfolioItemArrived(new PortfolioItemEventArgs(pi));
        }

        /// <summary>
        /// Resolves the broker's symbol name to a local Symbol. The local map is tried first, then
        /// the symbol provider; a symbol found only by the provider is added to the map so later
        /// orders resolve directly. An unknown symbol is reported as an error message and the order
        /// is dropped.
        /// </summary>
        void ITradecisionUpdate2.OpenOrder(int orderId, string symbol, int position, VelleMex signal, string exchange, DateTime symbolDate, EOrderType orderType, double limitPrice, double stopPrice, ETimeInForce timeInForce)
        {
            Symbol sym = m_SymbolNameMap.GetSymbolByItsMappedName(symbol);
            SymbolInfo symInfo = null;
            
            if (sym == null)
            {
                // not mapped locally, so check whether the symbol provider knows it. If so
                // we will use it.
                sym = SymbolProvider.Instance.GetSymbol(symbol);
                if (sym == null)
                {
                string message = String.Format("OpenOrder arrived from the broker, but it's symbol is not valid. OrderID: {0}, Symbol: {1}", orderId, symbol);
                OnBrokerMessage(new BrokerMessageEventArgs(BrokerMessageType.Error, message));
                return;
                }

                ESymbolCategory catetory = BrokerTools.GetSymbolCategoryFromSymbolType(sym.Properties.Type);
                symInfo = new SymbolInfo(symbol, catetory, exchange);
                m_SymbolNameMap.AddOrUpdateInfo(sym, symInfo);

            }
            else
            {
                symInfo = m_SymbolNameMap.GetInfoForSymbol(sym);
            }

            
            OrderInfo oi = new OrderInfo(
                    signal,
                    orderType,
                    position,
                    limitPrice,
                    stopPrice,
                    timeInForce);
            
            // Orders from this callback are always marked open, and the reported position and date
            // are used as the status.
            OrderStatus os = new OrderStatus(
                    EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder,
                    position,
                    symbolDate);

            Order order = new Order(orderId, oi, sym, symInfo);
            order.Status = os;

            OnOpenOrderArrived(new OrderEventArgs(order));
        }

        void ITradecisionUpdate2.OrderStatus(int orderId, EOrderStatus OrderStatus, int position, double price, DateTime date)
        {
            OrderStatusEventArgs oseArgs = new OrderStatusEventArgs(orderId, OrderStatus, position, price, date);
            OnOrderStatusUpdated(oseArgs);
        }

        void ITradecisionUpdate2.GetMainWindow(ref int hWnd)
        {
        }

        #endregion
    }

    static class BrokerTools
    {
        /// <summary>
        /// Option, and any type not listed, maps to the stock category.
        /// </summary>
        public static Tradecision.ESymbolCategory GetSymbolCategoryFromSymbolType(SymbolType st)
        {
            switch (st)
            {
                case SymbolType.Forex:
                    return Tradecision.ESymbolCategory.SC_Forex;
                case SymbolType.Future:
                case SymbolType.Future_Option:
                case SymbolType.Future_Spread:
                    return Tradecision.ESymbolCategory.SC_Future;
                case SymbolType.Index:
                    return Tradecision.ESymbolCategory.SC_Index;
                case SymbolType.Stock:
                    return Tradecision.ESymbolCategory.SC_Stock;
                case SymbolType.Option:
                default:
                    return Tradecision.ESymbolCategory.SC_Stock;
            }
        }
    }

}
