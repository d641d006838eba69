using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;

using Tradecision;
using AlveNia.Symbols.Brokers;
using AlveNia.CommonTypes;
using AlveNia.Symbols.Data;
using Time = AlveNia.TrainingMode.Trainer;
using Forms = AlveNia.CommonTypes.Forms;

namespace AlveNia.Symbols.Brokers.Dummy
{
    /// <summary>
    /// Represent broker emulator
    /// </summary>
    internal class DummyBroker : Broker
    {
        #region Declarations And Definitions
            #region Private Fields
                /// <summary>
                /// Single emulator instance, created on the first read of Instance.
                /// </summary>
                private static DummyBroker m_Instance;

                private SymbolRequestContainer m_SymbolMDRequests;
                private SortedList<int, Order> m_Orders;
                private SortedList<string, PortfolioTableItem> m_Portfolio;

                /// <summary>
                /// Starting cash of the emulated account. Every fill moves it through the Account
                /// setter.
                /// </summary>
                private double m_Account = 600000;
                /// <summary>
                /// Both counters start at -1 and are incremented before use, so the first market
                /// data request ID and the first order ID are 0.
                /// </summary>
                private int m_LastMDRequestID = -1;
                private int m_LastOrderID = -1;
            #endregion
            #region Public Properties
                /// <summary>
                /// Singleton
                /// </summary>
                public static DummyBroker Instance
                {
                    get
                    {
                        if (m_Instance == null)
                            m_Instance = new DummyBroker();

                        return m_Instance;
                    }
                }

                /// <summary>
                /// Every assignment raises the account update event, so each fill notifies
                /// listeners once.
                /// </summary>
                private double Account
                {
                    get { return m_Account; }
                    set
                    {
                        m_Account = value;
                        FireAccoutUpdateEvent();
                    }
                }
            #endregion
            #region Constructors                
                /// <summary>
                /// Creates class
                /// </summary>
                private DummyBroker()
                {
                    m_SymbolMDRequests = new SymbolRequestContainer();
                    m_Orders = new SortedList<int, Order>();
                    m_Portfolio = new SortedList<string, PortfolioTableItem>();
                }
            #endregion
        #endregion

        #region IBroker Members
            #region Properties
                public override string Name
                {
                    get { return "Broker Emulator"; }
                }

                public override string ShortName
                {
                    get { return "Emulator"; }
                }

                public override string DefaultExchange
                {
                    get { return string.Empty; }
                }
            #endregion

            public override void Disconnect()
            {
                // If no connection here, don't do anything
                State = ConnectionState.Offline;
            }

            public override void Connect()
            {
                // If no connection here, don't do anything
                // Just defining as Online state as a stub of connection
                State = ConnectionState.Online;
                // Connecting also publishes the current cash, so listeners get a starting balance
                // without placing an order.
                FireAccoutUpdateEvent();
            }

            /// <summary>
            /// Returns -1 if the symbol cannot be resolved. A name that already has a subscription
            /// gets that subscription's ID again (cancelling keeps it, so a reconnect finds it).
            /// Otherwise it subscribes to the last 50 one-minute bars of the symbol.
            /// </summary>
            public override int RequestMarketData(SymbolInfo sInfo)
            {
                // returns the unique ID to identify the connection being made
                long requestId = m_SymbolMDRequests.IDofAssociatedMappedSymbolName(sInfo.Name);

                if (requestId == -1)
                {
                    int barsNumber = 50;

                    BarSeriesInfo seriesInfo = BarSeriesInfo.Default;

                    Symbol sym = GetSymbolByAltName(sInfo.Name);
                    if (sym == null)
                        return -1;

                    seriesInfo.Symbol = sym;
                    seriesInfo.TimeFrame = TimeFrame.TF_MINUTE;
                    seriesInfo.RangeType = PriceRange.RangeType.LastNBars;
                    seriesInfo.Number = barsNumber;

                    // The provider handle is the key in m_SymbolMDRequests, and OnDataArrived
                    // looks up incoming bars by it. The caller gets m_LastMDRequestID instead,
                    // which is a separate number.
                    requestId = SymbolProvider.Instance.RegisterSubscriber(seriesInfo, new BarsArrived(OnDataArrived));

                    // The ID returned to the caller, and carried in bid and ask events, is this
                    // broker's own counter, not the provider handle.
                    m_LastMDRequestID++;
                    SymbolRequestData odata = new SymbolRequestData(sym, sInfo, m_LastMDRequestID);
                    m_SymbolMDRequests.Add(requestId, odata);

                    return m_LastMDRequestID;
                }
                else
                    return m_SymbolMDRequests[requestId].MDRequestID;
            }

            /// <summary>
            /// Cancels market data request
            /// </summary>
            public override void CancelMarketDataRequest(int requestId)
            {
                return;
            }

            /// <summary>
            /// Submits new order to broker
            /// </summary>
            public override int PlaceOrder(SymbolInfo sInfo, OrderInfo orderInfo)
            {
                //Create a new Trade Order for the Symbol
                Symbol sym = GetSymbolByAltName(sInfo.Name);
                if (sym == null)
                    return -1;

                // The order ID is consumed only after the symbol resolves, so an unknown symbol
                // returns -1 without using up an ID.
                m_LastOrderID++;
                Order order = 
                    new Order(m_LastOrderID, orderInfo, sym, sInfo);

                // The order is stored before any work is queued, so CancelPlaceOrder can find it
                // even before the worker thread runs.
                m_Orders.Add(m_LastOrderID, order);

                // Order types not listed here are only stored. They get no status event at all.
                switch (orderInfo.Type)
                {
                    case EOrderType.MARKET:
                        {
                            // Order will be filled in another thread, so there is no need to invoke actions
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessMarketOrder), order);
                        }
                        break;
                    case EOrderType.LIMIT:
                    case EOrderType.STOP:
                    case EOrderType.STOP_LIMIT:
                        {
                            // Limit, stop and stop-limit orders only receive a Submitted status
                            // here. Nothing in this class fills them later.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessConditionalOrder), order);
                        }
                        break;
                }

                return m_LastOrderID;
            }

            /// <summary>
            /// Cancels order of given order
            /// </summary>
            public override void CancelPlaceOrder(int orederID)
            {
                Order order = null;
                // An unknown or already filled ID is ignored. A known one is removed and reported
                // as Cancelled with position 0.
                if(m_Orders.TryGetValue(orederID, out order))
                {
                    m_Orders.Remove(order.ID);

                    OrderStatus status = new OrderStatus(
                                EOrderStatus.OS_Cancelled, 0, Time.CurrentTime);

                    OnOrderStatusUpdated(new OrderStatusEventArgs(order.ID, status));
                }
            }

            /// <summary>
            /// Modifies order with given parameters
            /// </summary>
            /// <param name="orderId">ID of order to modify</param>
            /// <param name="orderInfo">New structure containing order parameters</param>
            public override void ModifyOrder(int orderId, OrderInfo orderInfo)
            {
                return;
            }

            /// <summary>
            /// Requests open orders from broker
            /// </summary>
            public override void ReqOpenOrders()
            {
                // Do nothing, couse we always have the same orders.
                return;
            }

            public override void ReqPortfolioUpdates()
            {
                // Do nothing, couse we always have the same orders.
                return;
            }

            public override void CancelPortfolioUpdates()
            {
                // Do nothing, couse we always have the same orders.
                return;
            }
        #endregion

        #region Events Firing
            private void FireAccoutUpdateEvent()
            {
                OnAccountUpdate(new AccountEventArgs(m_Account));
            }
        #endregion

        #region Event Handlers
            /// <summary>
            /// Handles: On received data
            /// </summary>
            private void OnDataArrived(BSRequestResults results)
            {
                // Failed requests and handles this broker did not register are ignored.
                if (!results.Success) return;

                SymbolRequestData sd;
                if (!m_SymbolMDRequests.TryGetValue(results.Handle, out sd))
                    return;

                // Fire ask/bid update events for symbol
                Bar lastBar = results.Bars.LastBar;
                if (lastBar != null)
                {
                    // The synthetic spread is 0.01 on each side of the last close. For example, a
                    // close of 25.40 gives a bid of 25.39 and an ask of 25.41.
                    sd.Prices.Price = lastBar.Close;
                    sd.Prices.Bid = lastBar.Close - 0.01;
                    sd.Prices.Ask = lastBar.Close + 0.01;

                    // Bid and ask events are keyed by MDRequestID, the ID returned from
                    // RequestMarketData.
                    OnBidUpdate(new BidEventArgs(sd.MDRequestID, sd.Prices.Bid));
                    OnAskUpdate(new AskEventArgs(sd.MDRequestID, sd.Prices.Ask));
                }
            }
        #endregion

        #region Private Methods
            private Symbol GetSymbolByAltName(string altName)
            {
                // A mapped alternative name takes precedence. The provider lookup by the raw name
                // is only the fallback.
                Symbol sym = m_SymbolNameMap.GetSymbolByItsMappedName(altName);

                if (sym == null)
                {
                    sym = SymbolProvider.Instance.GetSymbol(altName);
                }

                return sym;
            }

            private void ProcessMarketOrder(object objOrder)
            {
                // This runs first on a pool thread. It waits 50 ms and then re-queues itself on
                // the main form's thread, so every status, account and portfolio event is raised
                // on the UI thread.
                if (Forms.Main.InvokeRequired)
                {
                    Thread.Sleep(50);
                    Forms.Main.BeginInvoke(new WaitCallback(ProcessMarketOrder), new object[] { objOrder });
                    return;
                }

                Order order = objOrder as Order;
                // An order cancelled before this runs is no longer held: it is not reported again.
                if (order == null || !m_Orders.ContainsKey(order.ID))
                    return;

                // Submit submited event for this order
                SubmitOrder(order);
                // The fill uses whatever bid and ask the last bar update left for this symbol.
                SymbolPrices sp = m_SymbolMDRequests.GetSymbolPrices(order.Symbol);

                int pos = order.Info.Position;
                double price = 0;

                // fire event for order to fill and remove it from orders table
                switch (order.Info.Signal)
                {
                    // BuyToOpen and BuyToCover fill at the ask, and SellToOpen and SellToClose
                    // fill at the bid. Any other signal leaves the price at 0.
                    case Tradecision.VelleMex.vellemexBuyToOpen:
                    case Tradecision.VelleMex.vellemexBuyToCover:
                        price = sp.Ask;
                        break;

                    case Tradecision.VelleMex.vellemexSellToOpen:
                    case Tradecision.VelleMex.vellemexSellToClose:
                        price = sp.Bid;
                        break;
                }

                PortfolioTableItem item = null;
                // Portfolio items are keyed by symbol name alone. The first fill for a name
                // creates an item with zero position.
                if (!m_Portfolio.TryGetValue(order.SymbolInfo.Name, out item))
                {
                    item = new PortfolioTableItem(order.SymbolInfo.Name,
                            order.SymbolInfo.Exchange, 0, 0, 0);
                    m_Portfolio.Add(order.SymbolInfo.Name, item);
                }

                switch (order.Info.Signal)
                {
                    case VelleMex.vellemexBuyToOpen:
                    case VelleMex.vellemexBuyToCover:
                        {
                            // For example, 100 shares at an ask of 25.41 take 2541 from the
                            // account and add 100 to the item's position. The opposite branch adds
                            // the proceeds and subtracts the quantity.
                            Account -= price * pos;
                            item.Position += pos;
                        }
                        break;

                    case VelleMex.vellemexSellToOpen:
                    case VelleMex.vellemexSellToClose:
                        {
                            Account += price * pos;
                            item.Position -= pos;
                        }
                        break;
                }

                // Events go in this order: Filled status, then the portfolio item. The order is
                // removed from the open set only after both have been raised.
                OrderStatus status = new OrderStatus(EOrderStatus.OS_Executed, pos, price, Time.CurrentTime);
                OnOrderStatusUpdated(new OrderStatusEventArgs(order.ID, status));
                OnPortfolioItemArrived(new PortfolioItemEventArgs(item));

                m_Orders.Remove(order.ID);
            }

            private void ProcessConditionalOrder(object objOrder)
            {
                if (Forms.Main.InvokeRequired)
                {
                    Thread.Sleep(50);
                    Forms.Main.BeginInvoke(new WaitCallback(ProcessConditionalOrder), new object[] { objOrder });
                    return;
                }

                Order order = objOrder as Order;
                // An order cancelled before this runs is no longer held: it is not reported again.
                if (order == null || !m_Orders.ContainsKey(order.ID))
                    return;

                // Submit submited event for this order
                SubmitOrder(order);
            }

            /// <summary>
            /// Reports Submitted with the requested position. The price is 0 because of the
            /// three-argument OrderStatus constructor.
            /// </summary>
            private void SubmitOrder(Order order)
            {
                OrderStatus status = new OrderStatus(EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder, order.Info.Position, Time.CurrentTime);
                OnOrderStatusUpdated(new OrderStatusEventArgs(order.ID, status));
            }
        #endregion
    }
}
