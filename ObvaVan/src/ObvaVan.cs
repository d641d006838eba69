/*
 * Declares the COM contracts a .NET client uses with a history lookup component: IHistoryLookup2
 * sends requests, and two IDispatch-only event interfaces receive the component's callbacks. Each
 * event method also has a delegate type with the same signature. A client calls a Request method
 * with a symbol and a count, and results come back as calls on the event interfaces.
 * _IHistoryLookup2Events passes string payloads and bare completion counts, while
 * _IHistoryLookupEvents passes loaded counts and VARIANT-marshaled columns. No state is kept here,
 * and every binding depends on the GUIDs, dispatch IDs and member order matching the component's
 * registered type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ObvaVan
{
    /// <summary>
    /// ComImport binds this to an existing COM interface through the IID in the Guid attribute
    /// instead of defining a new one. There is no InterfaceType attribute, so the runtime treats it
    /// as dual and calls through the vtable. The six methods must therefore keep this declaration
    /// order to line up with the component's slots, or a call reaches the wrong method. The DispIds
    /// matter only to late-bound callers.
    /// </summary>
    [ComImport]
    [Guid("44C7B749-63AF-4FDC-AFAE-B4019354AEEB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IHistoryLookup2
    {
        /// <summary>
        /// InternalCall marks each method as having no managed body, so the runtime forwards the
        /// call to the COM object. The symbol goes out as a BSTR and each count as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void RequestLastXTicks([MarshalAs(UnmanagedType.BStr)] string bsSymbol, int lMaxTicks);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestTickHistory([MarshalAs(UnmanagedType.BStr)] string bsSymbol, int lDays);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RequestMinuteHistory([MarshalAs(UnmanagedType.BStr)] string bsSymbol, int lDays, int lInterval);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestDayHistory([MarshalAs(UnmanagedType.BStr)] string bsSymbol, int lDays);
        /// <summary>
        /// Week and month requests take their own unit of count rather than days, matching the
        /// WeekRequestCompleted and MonthRequestCompleted callbacks.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestWeekHistory([MarshalAs(UnmanagedType.BStr)] string bsSymbol, int lWeeks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void RequestMonthHistory([MarshalAs(UnmanagedType.BStr)] string bsSymbol, int lMonths);
    }
    /// <summary>
    /// The component raises these callbacks on a sink that implements this interface. Because it is
    /// IDispatch-only, each call arrives through Invoke and is matched by DispId, not by member
    /// order or name. DispIds 1 to 11 must therefore equal the component's event numbering, or the
    /// call is routed to a different handler.
    /// </summary>
    [ComImport]
    [Guid("AC797534-12EB-4625-98D4-3FBFB547BA50")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IHistoryLookup2Events
    {
        /// <summary>
        /// Each Received event carries a single BSTR whose format is not parsed here, so handlers
        /// get it as a plain string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void TickReceived([MarshalAs(UnmanagedType.BStr)] string bsData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void MinuteReceived([MarshalAs(UnmanagedType.BStr)] string bsData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void DayReceived([MarshalAs(UnmanagedType.BStr)] string bsData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void WeekReceived([MarshalAs(UnmanagedType.BStr)] string bsData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void MonthReceived([MarshalAs(UnmanagedType.BStr)] string bsData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void AbortedLoad([MarshalAs(UnmanagedType.BStr)] string bsReason);
        /// <summary>
        /// Completion events pass only an int and no symbol. With several requests of one kind
        /// outstanding, the arguments alone cannot show which of them finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void TickRequestCompleted(int lTicks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void MinuteRequestCompleted(int lMinutes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void DayRequestCompleted(int lDays);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void WeekRequestCompleted(int lWeeks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void MonthRequestCompleted(int lMonths);
    }
    /// <summary>
    /// Each delegate below repeats the parameters and marshaling of one _IHistoryLookup2Events
    /// method, so a handler can be written with exactly the event's signature. ComVisible(false)
    /// keeps these delegate types out of any type library exported from this assembly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_AbortedLoadEventHandler([MarshalAs(UnmanagedType.BStr)] string bsReason);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_DayReceivedEventHandler([MarshalAs(UnmanagedType.BStr)] string bsData);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_DayRequestCompletedEventHandler(int lDays);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_MinuteReceivedEventHandler([MarshalAs(UnmanagedType.BStr)] string bsData);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_MinuteRequestCompletedEventHandler(int lMinutes);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_MonthReceivedEventHandler([MarshalAs(UnmanagedType.BStr)] string bsData);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_MonthRequestCompletedEventHandler(int lMonths);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_TickReceivedEventHandler([MarshalAs(UnmanagedType.BStr)] string bsData);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_TickRequestCompletedEventHandler(int lTicks);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_WeekReceivedEventHandler([MarshalAs(UnmanagedType.BStr)] string bsData);
    [ComVisible(false)]
    public delegate void _IHistoryLookup2Events_WeekRequestCompletedEventHandler(int lWeeks);
    /// <summary>
    /// This is a separate dispatch event interface with its own IID, and its DispIds differ from
    /// _IHistoryLookup2Events for members of the same name. For example, AbortedLoad is 9 here but
    /// 6 there, so a handler cannot be moved between the two by id.
    /// </summary>
    [ComImport]
    [Guid("BACFF179-16D6-11D5-B6B3-000103BB5BFF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IHistoryLookupEvents
    {
        /// <summary>
        /// Progress events carry only a loaded count and no data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void TickProgress(int lTicksLoaded);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void MinuteProgress(int lMinutesLoaded);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void DayProgress(int lDaysLoaded);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void WeekProgress(int lWeeksLoaded);
        /// <summary>
        /// Completed events pass the count and then one object per column, each marshaled as a
        /// VARIANT. The runtime converts each variant to whatever managed type it holds, and
        /// nothing here fixes that type, so handlers must check or cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void TickCompleted(int lTicksLoaded, [MarshalAs(UnmanagedType.Struct)] object Time,
            [MarshalAs(UnmanagedType.Struct)] object Ask, [MarshalAs(UnmanagedType.Struct)] object Bid,
            [MarshalAs(UnmanagedType.Struct)] object Volume, [MarshalAs(UnmanagedType.Struct)] object TradePrice,
            [MarshalAs(UnmanagedType.Struct)] object TradeSize);
        /// <summary>
        /// This is the only completed event with eight arguments, because IntVolume follows Volume.
        /// Its handler therefore cannot share a delegate with the day, week or month events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void MinuteCompleted(int lMinutesLoaded, [MarshalAs(UnmanagedType.Struct)] object Time, [MarshalAs(UnmanagedType.Struct)] object Open,
            [MarshalAs(UnmanagedType.Struct)] object Close, [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low,
            [MarshalAs(UnmanagedType.Struct)] object Volume, [MarshalAs(UnmanagedType.Struct)] object IntVolume);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void DayCompleted(int lDaysLoaded, [MarshalAs(UnmanagedType.Struct)] object Time, [MarshalAs(UnmanagedType.Struct)] object Open, [MarshalAs(UnmanagedType.Struct)] object Close,
            [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low, [MarshalAs(UnmanagedType.Struct)] object Volume);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void WeekCompleted(int lWeeksLoaded, [MarshalAs(UnmanagedType.Struct)] object Time,
            [MarshalAs(UnmanagedType.Struct)] object Open, [MarshalAs(UnmanagedType.Struct)] object Close,
            [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low,
            [MarshalAs(UnmanagedType.Struct)] object Volume);
        /// <summary>
        /// AbortedLoad sits at DispId 9, before the month events at 10 and 11, so the ids do not
        /// follow the tick, minute, day, week and month grouping of the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void AbortedLoad([MarshalAs(UnmanagedType.BStr)] string bsReason);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void MonthProgress(int lMonthsLoaded);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void MonthCompleted(int lMonthsLoaded, [MarshalAs(UnmanagedType.Struct)] object Time,
            [MarshalAs(UnmanagedType.Struct)] object Open, [MarshalAs(UnmanagedType.Struct)] object Close,
            [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low,
            [MarshalAs(UnmanagedType.Struct)] object Volume);
    }
    /// <summary>
    /// These delegates mirror _IHistoryLookupEvents one member at a time and keep every VARIANT
    /// marshaling attribute. A handler bound through them receives the same objects the interface
    /// method would.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_AbortedLoadEventHandler([MarshalAs(UnmanagedType.BStr)] string bsReason);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_DayCompletedEventHandler(int lDaysLoaded, [MarshalAs(UnmanagedType.Struct)] object Time,
        [MarshalAs(UnmanagedType.Struct)] object Open, [MarshalAs(UnmanagedType.Struct)] object Close,
        [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low,
        [MarshalAs(UnmanagedType.Struct)] object Volume);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_DayProgressEventHandler(int lDaysLoaded);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_MinuteCompletedEventHandler(int lMinutesLoaded, [MarshalAs(UnmanagedType.Struct)] object Time,
        [MarshalAs(UnmanagedType.Struct)] object Open, [MarshalAs(UnmanagedType.Struct)] object Close,
        [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low,
        [MarshalAs(UnmanagedType.Struct)] object Volume, [MarshalAs(UnmanagedType.Struct)] object IntVolume);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_MinuteProgressEventHandler(int lMinutesLoaded);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_MonthCompletedEventHandler(int lMonthsLoaded, [MarshalAs(UnmanagedType.Struct)] object Time,
        [MarshalAs(UnmanagedType.Struct)] object Open, [MarshalAs(UnmanagedType.Struct)] object Close,
        [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low,
        [MarshalAs(UnmanagedType.Struct)] object Volume);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_MonthProgressEventHandler(int lMonthsLoaded);
    /// <summary>
    /// Tick columns differ from the bar events: Ask, Bid, TradePrice and TradeSize appear in place
    /// of Open, Close, High and Low.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_TickCompletedEventHandler(int lTicksLoaded, [MarshalAs(UnmanagedType.Struct)] object Time, [MarshalAs(UnmanagedType.Struct)] object Ask,
        [MarshalAs(UnmanagedType.Struct)] object Bid, [MarshalAs(UnmanagedType.Struct)] object Volume, [MarshalAs(UnmanagedType.Struct)] object TradePrice,
        [MarshalAs(UnmanagedType.Struct)] object TradeSize);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_TickProgressEventHandler(int lTicksLoaded);
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_WeekCompletedEventHandler(int lWeeksLoaded, [MarshalAs(UnmanagedType.Struct)] object Time,
        [MarshalAs(UnmanagedType.Struct)] object Open, [MarshalAs(UnmanagedType.Struct)] object Close,
        [MarshalAs(UnmanagedType.Struct)] object High, [MarshalAs(UnmanagedType.Struct)] object Low,
        [MarshalAs(UnmanagedType.Struct)] object Volume);
    /// <summary>
    /// With this delegate, each of the eleven events in each event interface has exactly one
    /// matching delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHistoryLookupEvents_WeekProgressEventHandler(int lWeeksLoaded);
}
