/*
 * Declares the contract AxIQFeedY implements, so callers can use the control wrapper through an
 * interface, along with the delegate types its events use.
 */
namespace IQFeedLib.ActiveX
{
	public interface IAxIQFeedY
	{
		bool ClearAutoLogin();
		string Cookie { get; set; }
		/// <summary>
		/// Dispose is listed so that callers holding only this interface reach AxIQFeedY's Dispose,
		/// which requests a disconnect before releasing the control.
		/// </summary>
		void Dispose();
		event _DIQFeedYEvents_FundamentalMessageEventHandler FundamentalMessage;
		event _DIQFeedYEvents_IQConnectStatusEventHandler IQConnectStatus;
		string LoginID { get; set; }
		event _DIQFeedYEvents_NewsMessageEventHandler NewsMessage;
		event _DIQFeedYEvents_QuoteMessageEventHandler QuoteMessage;
		event _DIQFeedYEvents_RegionalMessageEventHandler RegionalMessage;
		/// <summary>
		/// The string arguments are by ref, matching AxIQFeedY's forwarding to the COM methods, so
		/// callers must pass variables rather than literals.
		/// </summary>
		bool RegisterClientApp(ref string strName, ref string strVersion, ref string strKey);
		bool RemoveClientApp();
		bool RemoveRegionals(ref string strSymbol);
		bool RemoveSymbol(ref string strSymbol);
		bool RequestDisconnect();
		bool RequestEcho();
		bool RequestReconnect();
		string ServiceCodes { get; set; }
		bool SetAutoLogin(ref string strLogin, ref string strPassword);
		event _DIQFeedYEvents_SummaryMessageEventHandler SummaryMessage;
		event _DIQFeedYEvents_SystemMessageEventHandler SystemMessage;
		event _DIQFeedYEvents_TimeStampMessageEventHandler TimeStampMessage;
		bool TurnOffNews();
		bool TurnOnNews();
		bool WatchRegionals(ref string strSymbol);
		bool WatchSymbol(ref string strSymbol);
	}
	/// <summary>
	/// Every handler takes a sender and one argument object holding a single string, and each
	/// delegate pairs with the argument class of the same event name.
	/// </summary>
	public delegate void _DIQFeedYEvents_FundamentalMessageEventHandler(object sender, _DIQFeedYEvents_FundamentalMessageEvent e);
	public delegate void _DIQFeedYEvents_IQConnectStatusEventHandler(object sender, _DIQFeedYEvents_IQConnectStatusEvent e);
	public delegate void _DIQFeedYEvents_NewsMessageEventHandler(object sender, _DIQFeedYEvents_NewsMessageEvent e);
	public delegate void _DIQFeedYEvents_QuoteMessageEventHandler(object sender, _DIQFeedYEvents_QuoteMessageEvent e);
	public delegate void _DIQFeedYEvents_RegionalMessageEventHandler(object sender, _DIQFeedYEvents_RegionalMessageEvent e);
	public delegate void _DIQFeedYEvents_SummaryMessageEventHandler(object sender, _DIQFeedYEvents_SummaryMessageEvent e);
	public delegate void _DIQFeedYEvents_SystemMessageEventHandler(object sender, _DIQFeedYEvents_SystemMessageEvent e);
	public delegate void _DIQFeedYEvents_TimeStampMessageEventHandler(object sender, _DIQFeedYEvents_TimeStampMessageEvent e);
	
}
