/*
 * Declares managed bindings for two creatable COM history-lookup objects and one dual interface,
 * so .NET code can create the objects, call their request methods and receive their events. Every
 * method has no managed body, so the runtime forwards each call to the COM object. Each request
 * passes a symbol as a BSTR and one or two counts as 32-bit integers, and returns nothing. Events
 * hooked through the named source interfaces are the only channel shown for results.
 */
namespace ObvaVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Using new on this class makes the runtime create the COM object whose CLSID is the Guid
    /// below. ClassInterfaceType.None means no class interface is generated, so callers go through
    /// the implemented interfaces. The ComSourceInterfaces string is a null-separated list ended by
    /// a double null, and here it names one outgoing interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("ObvaVan._IHistoryLookupEvents\0\0")]
    [Guid("BACFF178-16D6-11D5-B6B3-000103BB5BFF")]
    [ComImport]
    public class HistoryLookupClass : IHistoryLookup, HistoryLookup, _IHistoryLookupEvents_Event
    {
        /// <summary>
        /// Adding a handler to one of these events makes the runtime connect a sink to the COM
        /// object's connection point for _IHistoryLookupEvents. Handlers then run when the object
        /// fires the matching notification.
        /// </summary>
        public virtual extern event _IHistoryLookupEvents_TickProgressEventHandler TickProgress;
        public virtual extern event _IHistoryLookupEvents_MinuteProgressEventHandler MinuteProgress;
        public virtual extern event _IHistoryLookupEvents_DayProgressEventHandler DayProgress;
        public virtual extern event _IHistoryLookupEvents_WeekProgressEventHandler WeekProgress;
        public virtual extern event _IHistoryLookupEvents_TickCompletedEventHandler TickCompleted;
        public virtual extern event _IHistoryLookupEvents_MinuteCompletedEventHandler MinuteCompleted;
        public virtual extern event _IHistoryLookupEvents_DayCompletedEventHandler DayCompleted;
        public virtual extern event _IHistoryLookupEvents_WeekCompletedEventHandler WeekCompleted;
        public virtual extern event _IHistoryLookupEvents_AbortedLoadEventHandler AbortedLoad;
        public virtual extern event _IHistoryLookupEvents_MonthProgressEventHandler MonthProgress;
        public virtual extern event _IHistoryLookupEvents_MonthCompletedEventHandler MonthCompleted;
        /// <summary>
        /// DispId 1 is the id used for late-bound calls through IDispatch. It must match
        /// IHistoryLookup and the type library. HistoryLookup2Class numbers the same request names
        /// differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void RequestTickHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lDays);
        /// <summary>
        /// The three arguments are passed in this order. Swapping lDays and lInterval at a call
        /// site still compiles, but it sends the values to the wrong parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void RequestMinuteHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lDays, [MarshalAs(UnmanagedType.I4), In] int lInterval);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RequestDayHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lDays);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void RequestWeekHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lWeeks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void RequestLastXTicks([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lTicksMax);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RequestMonthHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lMonths);
    }

    /// <summary>
    /// FDual lets callers reach this interface both through its vtable and through IDispatch, and
    /// FNonExtensible fixes its members. Because it is ComImport, its methods map to vtable slots
    /// in declaration order, so reordering or inserting members would call the wrong native method.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("BACFF177-16D6-11D5-B6B3-000103BB5BFF")]
    [ComImport]
    public interface IHistoryLookup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void RequestTickHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lDays);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void RequestMinuteHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lDays, [MarshalAs(UnmanagedType.I4), In] int lInterval);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RequestDayHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lDays);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RequestWeekHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lWeeks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void RequestLastXTicks([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lTicksMax);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void RequestMonthHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [MarshalAs(UnmanagedType.I4), In] int lMonths);
    }

    /// <summary>
    /// This second creatable class has its own CLSID and source interface. It is a separate type,
    /// not a subclass of HistoryLookupClass, so handlers written for one class's delegates do not
    /// fit the other's.
    /// </summary>
    [ComSourceInterfaces("ObvaVan._IHistoryLookup2Events\0\0")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("8C0CB5C3-AD9E-4541-B109-6E13A46E5DA3")]
    [ClassInterface(ClassInterfaceType.None)]
    public class HistoryLookup2Class : IHistoryLookup2, HistoryLookup2, _IHistoryLookup2Events_Event
    {
        /// <summary>
        /// These come from _IHistoryLookup2Events, which pairs Received and RequestCompleted events
        /// for each bar size and has its own AbortedLoad.
        /// </summary>
        public virtual extern event _IHistoryLookup2Events_TickReceivedEventHandler TickReceived;
        public virtual extern event _IHistoryLookup2Events_MinuteReceivedEventHandler MinuteReceived;
        public virtual extern event _IHistoryLookup2Events_DayReceivedEventHandler DayReceived;
        public virtual extern event _IHistoryLookup2Events_WeekReceivedEventHandler WeekReceived;
        public virtual extern event _IHistoryLookup2Events_MonthReceivedEventHandler MonthReceived;
        public virtual extern event _IHistoryLookup2Events_AbortedLoadEventHandler AbortedLoad;
        public virtual extern event _IHistoryLookup2Events_TickRequestCompletedEventHandler TickRequestCompleted;
        public virtual extern event _IHistoryLookup2Events_MinuteRequestCompletedEventHandler MinuteRequestCompleted;
        public virtual extern event _IHistoryLookup2Events_DayRequestCompletedEventHandler DayRequestCompleted;
        public virtual extern event _IHistoryLookup2Events_WeekRequestCompletedEventHandler WeekRequestCompleted;
        public virtual extern event _IHistoryLookup2Events_MonthRequestCompletedEventHandler MonthRequestCompleted;
        /// <summary>
        /// Here RequestLastXTicks is DispId 1 and the history requests take ids 2 through 6, while
        /// HistoryLookupClass gives it id 5. These int parameters carry no MarshalAs, but int
        /// marshals as a 4-byte integer by default, the same as the explicit I4 used elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void RequestLastXTicks([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [In] int lMaxTicks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void RequestTickHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [In] int lDays);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RequestMinuteHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [In] int lDays, [In] int lInterval);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void RequestDayHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [In] int lDays);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void RequestWeekHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [In] int lWeeks);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestMonthHistory([MarshalAs(UnmanagedType.BStr), In] string bsSymbol, [In] int lMonths);
    }
}
