/*
 * Declares the managed COM interop surface for two history lookup components. Each coclass
 * interface joins a method interface with an event interface and names its class through CoClass,
 * so C# code can write new HistoryLookup() and get a HistoryLookupClass object typed as the
 * interface. The ComEventInterface attribute ties each event interface to a provider type, and the
 * runtime sends subscriptions made through that event interface to the provider. The provider's
 * explicit event members here forward every add and remove to its add_X and remove_X methods.
 */
namespace ObvaVan
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of HistoryLookupClass: IHistoryLookup with its source events.
    /// </summary>
    [ComImport, Guid("BACFF177-16D6-11D5-B6B3-000103BB5BFF"), CoClass(typeof(HistoryLookupClass))]
    public interface HistoryLookup : IHistoryLookup, _IHistoryLookupEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of HistoryLookup2Class: IHistoryLookup2 with its source events.
    /// </summary>
    [ComImport, Guid("44C7B749-63AF-4FDC-AFAE-B4019354AEEB"), CoClass(typeof(HistoryLookup2Class))]
    public interface HistoryLookup2 : IHistoryLookup2, _IHistoryLookup2Events_Event
    {
    }

    /// <summary>
    /// Managed view of the source interface _IHistoryLookupEvents; _IHistoryLookupEvents_EventProvider connects the handlers to the
    /// connection point.
    /// </summary>
    [ComEventInterface(typeof(_IHistoryLookupEvents), typeof(_IHistoryLookupEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IHistoryLookupEvents_Event
    {
        /// <summary>
        /// The first event set pairs a Progress event with a Completed event for each of tick,
        /// minute, day, week and month data, plus AbortedLoad. Each event has its own delegate
        /// type, so subscribers must match those handler signatures.
        /// </summary>
        event _IHistoryLookupEvents_TickProgressEventHandler TickProgress;
        event _IHistoryLookupEvents_MinuteProgressEventHandler MinuteProgress;
        event _IHistoryLookupEvents_DayProgressEventHandler DayProgress;
        event _IHistoryLookupEvents_WeekProgressEventHandler WeekProgress;
        event _IHistoryLookupEvents_TickCompletedEventHandler TickCompleted;
        event _IHistoryLookupEvents_MinuteCompletedEventHandler MinuteCompleted;
        event _IHistoryLookupEvents_DayCompletedEventHandler DayCompleted;
        event _IHistoryLookupEvents_WeekCompletedEventHandler WeekCompleted;
        event _IHistoryLookupEvents_AbortedLoadEventHandler AbortedLoad;
        event _IHistoryLookupEvents_MonthProgressEventHandler MonthProgress;
        event _IHistoryLookupEvents_MonthCompletedEventHandler MonthCompleted;
    }

    /// <summary>
    /// Managed view of the source interface _IHistoryLookup2Events; _IHistoryLookup2Events_EventProvider connects the handlers to the
    /// connection point.
    /// </summary>
    [ComEventInterface(typeof(_IHistoryLookup2Events), typeof(_IHistoryLookup2Events_EventProvider))]
    [ComVisible(false)]
    public interface _IHistoryLookup2Events_Event
    {
        /// <summary>
        /// The second event set uses Received and RequestCompleted per granularity instead of
        /// Progress and Completed. Its AbortedLoad uses a delegate type distinct from the one on
        /// _IHistoryLookupEvents_Event, so a handler attached through one interface is not attached
        /// through the other.
        /// </summary>
        event _IHistoryLookup2Events_TickReceivedEventHandler TickReceived;
        event _IHistoryLookup2Events_MinuteReceivedEventHandler MinuteReceived;
        event _IHistoryLookup2Events_DayReceivedEventHandler DayReceived;
        event _IHistoryLookup2Events_WeekReceivedEventHandler WeekReceived;
        event _IHistoryLookup2Events_MonthReceivedEventHandler MonthReceived;
        event _IHistoryLookup2Events_AbortedLoadEventHandler AbortedLoad;
        event _IHistoryLookup2Events_TickRequestCompletedEventHandler TickRequestCompleted;
        event _IHistoryLookup2Events_MinuteRequestCompletedEventHandler MinuteRequestCompleted;
        event _IHistoryLookup2Events_DayRequestCompletedEventHandler DayRequestCompleted;
        event _IHistoryLookup2Events_WeekRequestCompletedEventHandler WeekRequestCompleted;
        event _IHistoryLookup2Events_MonthRequestCompletedEventHandler MonthRequestCompleted;
    }

    /// <summary>
    /// The add_X/remove_X methods of the provider implement the events of _IHistoryLookupEvents_Event.
    /// </summary>
    internal sealed partial class _IHistoryLookupEvents_EventProvider
    {
        /// <summary>
        /// These are explicit implementations, so these events are reachable only through an
        /// _IHistoryLookupEvents_Event reference, such as a HistoryLookup, and not on the
        /// provider's own type. Each accessor passes the handler unchanged to the add_ or remove_
        /// method of the same name, so an event added to the interface needs a matching member here
        /// and a matching method pair.
        /// </summary>
        event _IHistoryLookupEvents_TickProgressEventHandler _IHistoryLookupEvents_Event.TickProgress { add { add_TickProgress(value); } remove { remove_TickProgress(value); } }
        event _IHistoryLookupEvents_MinuteProgressEventHandler _IHistoryLookupEvents_Event.MinuteProgress { add { add_MinuteProgress(value); } remove { remove_MinuteProgress(value); } }
        event _IHistoryLookupEvents_DayProgressEventHandler _IHistoryLookupEvents_Event.DayProgress { add { add_DayProgress(value); } remove { remove_DayProgress(value); } }
        event _IHistoryLookupEvents_WeekProgressEventHandler _IHistoryLookupEvents_Event.WeekProgress { add { add_WeekProgress(value); } remove { remove_WeekProgress(value); } }
        event _IHistoryLookupEvents_TickCompletedEventHandler _IHistoryLookupEvents_Event.TickCompleted { add { add_TickCompleted(value); } remove { remove_TickCompleted(value); } }
        event _IHistoryLookupEvents_MinuteCompletedEventHandler _IHistoryLookupEvents_Event.MinuteCompleted { add { add_MinuteCompleted(value); } remove { remove_MinuteCompleted(value); } }
        event _IHistoryLookupEvents_DayCompletedEventHandler _IHistoryLookupEvents_Event.DayCompleted { add { add_DayCompleted(value); } remove { remove_DayCompleted(value); } }
        event _IHistoryLookupEvents_WeekCompletedEventHandler _IHistoryLookupEvents_Event.WeekCompleted { add { add_WeekCompleted(value); } remove { remove_WeekCompleted(value); } }
        /// <summary>
        /// AbortedLoad sits between the week and month members, as in the interface. Order has no
        /// effect on binding, since each accessor is matched by its explicit interface name.
        /// </summary>
        event _IHistoryLookupEvents_AbortedLoadEventHandler _IHistoryLookupEvents_Event.AbortedLoad { add { add_AbortedLoad(value); } remove { remove_AbortedLoad(value); } }
        event _IHistoryLookupEvents_MonthProgressEventHandler _IHistoryLookupEvents_Event.MonthProgress { add { add_MonthProgress(value); } remove { remove_MonthProgress(value); } }
        event _IHistoryLookupEvents_MonthCompletedEventHandler _IHistoryLookupEvents_Event.MonthCompleted { add { add_MonthCompleted(value); } remove { remove_MonthCompleted(value); } }
    }
}
