// Stands in for the interfaces of the Tradecision broker type library (the COM interface between a
// trading program and a broker bridge), which can't be had. Only the members the callers use.
using System;

namespace Tradecision
{
    /// <summary>
    /// What a broker bridge offers the trading program. Request and order ids come back through
    /// the ref arguments; everything else arrives later through <see cref="ITradecisionUpdate2"/>.
    /// </summary>
    public interface ITradecisionBroker2
    {
        /// <summary>client is the program's ITradecisionUpdate2; the bridge answers through it.</summary>
        void Connect(ref object client);
        void Disconnect();
        void ReqMarketData(string symbol, string description, ESymbolCategory category, string exchange, DateTime expDate, ref int requestId);
        void CancelMarketData(int requestId);
        void PlaceOrder(string symbol, string description, ESymbolCategory category, string exchange, DateTime expDate,
            VelleMex signal, int position, EOrderType orderType, double limitPrice, double stopPrice, ETimeInForce timeInForce, ref int orderId);
        void CancelOrder(int orderId);
        void ModifyOrder(int orderId, VelleMex signal, int position, EOrderType orderType, double limitPrice, double stopPrice, ETimeInForce timeInForce);
        void ReqOpenOrders();
        void ReqPortfolioUpdates();
        void CancelPortfolioUpdates();
    }

    /// <summary>The callbacks a broker bridge calls on the trading program.</summary>
    public interface ITradecisionUpdate2
    {
        void ConnectSuccess();
        void ConnectFail();
        void ConnectionLost();
        void UpdateBid(int requestId, double price);
        void UpdateAsk(int requestId, double price);
        void UpdateAccount(double account);
        void MessageBox(string msg, EMessageTypes mesType);
        void UpdatePortfolio(string symbol, string exchange, DateTime symbolDate, double realizedPL, double unrealizedPL, int position);
        void OpenOrder(int orderId, string symbol, int position, VelleMex signal, string exchange, DateTime symbolDate,
            EOrderType orderType, double limitPrice, double stopPrice, ETimeInForce timeInForce);
        void OrderStatus(int orderId, EOrderStatus OrderStatus, int position, double price, DateTime date);
        void GetMainWindow(ref int hWnd);
    }
}
