namespace IQFEEDYLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Coclass interface of IQFeedYClass: the default dispatch interface with the source events.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("2436E9DC-9F12-45B3-BD0A-D2F2290EC46A")]
    [CoClassAttribute(typeof(IQFeedYClass))]
    public interface IQFeedY : _DIQFeedY, _DIQFeedYEvents_Event {
    }
    
    /// <summary>
    /// Managed view of the source interface _DIQFeedYEvents; _DIQFeedYEvents_EventProvider connects
    /// the handlers to the control's connection point.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_DIQFeedYEvents), typeof(_DIQFeedYEvents_EventProvider))]
    [ComVisibleAttribute(false)]
    public interface _DIQFeedYEvents_Event {
        event _DIQFeedYEvents_IQConnectStatusEventHandler IQConnectStatus;
        event _DIQFeedYEvents_NewsMessageEventHandler NewsMessage;
        event _DIQFeedYEvents_SystemMessageEventHandler SystemMessage;
        event _DIQFeedYEvents_TimeStampMessageEventHandler TimeStampMessage;
        event _DIQFeedYEvents_QuoteMessageEventHandler QuoteMessage;
        event _DIQFeedYEvents_SummaryMessageEventHandler SummaryMessage;
        event _DIQFeedYEvents_RegionalMessageEventHandler RegionalMessage;
        event _DIQFeedYEvents_FundamentalMessageEventHandler FundamentalMessage;
    }
}
