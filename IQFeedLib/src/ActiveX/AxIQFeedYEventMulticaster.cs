/*
 * Receives the IQFeedY control's _DIQFeedYEvents callbacks and passes each one on to the AxIQFeedY
 * it was built for. Each method wraps its string argument in the matching event-args object and
 * calls the parent's RaiseOn method, giving the parent as sender.
 */
namespace IQFeedLib.ActiveX
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Sink of the control's _DIQFeedYEvents connection point: hands each event to the
	/// AxIQFeedY that created it, which raises it to its own handlers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal class AxIQFeedYEventMulticaster : IQFEEDYLib._DIQFeedYEvents
	{
		/// <summary>
		/// Every event is passed on to this object and reported with it as the sender.
		/// </summary>
		private AxIQFeedY parent;

		public AxIQFeedYEventMulticaster(AxIQFeedY parent)
		{
			this.parent = parent;
		}

		public virtual void IQConnectStatus(ref string strStatus)
		{
			// The string is copied into the event args, so a handler that changes the args does
			// not change the value passed back through the ref parameter.
			parent.RaiseOnIQConnectStatus(parent, new _DIQFeedYEvents_IQConnectStatusEvent(strStatus));
		}
		public virtual void NewsMessage(ref string strNewsData)
		{
			parent.RaiseOnNewsMessage(parent, new _DIQFeedYEvents_NewsMessageEvent(strNewsData));
		}
		public virtual void SystemMessage(ref string strSystemData)
		{
			parent.RaiseOnSystemMessage(parent, new _DIQFeedYEvents_SystemMessageEvent(strSystemData));
		}
		public virtual void TimeStampMessage(ref string strTimeStampData)
		{
			parent.RaiseOnTimeStampMessage(parent, new _DIQFeedYEvents_TimeStampMessageEvent(strTimeStampData));
		}
		public virtual void QuoteMessage(ref string strQuoteData)
		{
			parent.RaiseOnQuoteMessage(parent, new _DIQFeedYEvents_QuoteMessageEvent(strQuoteData));
		}
		public virtual void SummaryMessage(ref string strSummaryData)
		{
			parent.RaiseOnSummaryMessage(parent, new _DIQFeedYEvents_SummaryMessageEvent(strSummaryData));
		}
		public virtual void RegionalMessage(ref string strRegionalData)
		{
			parent.RaiseOnRegionalMessage(parent, new _DIQFeedYEvents_RegionalMessageEvent(strRegionalData));
		}
		public virtual void FundamentalMessage(ref string strFundamentalData)
		{
			parent.RaiseOnFundamentalMessage(parent, new _DIQFeedYEvents_FundamentalMessageEvent(strFundamentalData));
		}
	}
}
