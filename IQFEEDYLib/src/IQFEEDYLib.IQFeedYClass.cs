/*
 * Exposes a COM object to .NET. The class has no managed bodies, so each property, method and
 * event declared here is extern and is carried out by the COM object the runtime creates from the
 * class GUID when the class is constructed. Calls reach that object through the dispatch interface
 * _DIQFeedY, where the DispIds below select the member. Events come back through the
 * _DIQFeedYEvents source interface and are subscribed to through _DIQFeedYEvents_Event.
 */
namespace IQFEEDYLib {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The GUID is the class identifier used to create the COM object. ComSourceInterfaces names
    /// the outgoing event interface as a double-null-terminated list. ClassInterfaceType.None means
    /// no class interface is generated, so clients reach the members through the interfaces the
    /// class implements.
    /// </summary>
    [GuidAttribute("1B9733BD-52EB-475C-B9ED-5DE650FFE8A6")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl))]
    [ComSourceInterfaces("IQFEEDYLib._DIQFeedYEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class IQFeedYClass : _DIQFeedY, IQFeedY, _DIQFeedYEvents_Event {
        
        /// <summary>
        /// Each DispId must equal the one on the matching _DIQFeedY member, because dispatch calls
        /// pick members by that number. The three string properties use DispIds 1 to 3 and are
        /// passed as BSTRs in both directions.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern string LoginID { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispIdAttribute(2)]
        public virtual extern string Cookie { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispIdAttribute(3)]
        public virtual extern string ServiceCodes { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Event accessors are extern too, and subscription goes through _DIQFeedYEvents_Event. The
        /// sink helper invokes every one of these handlers with a single string passed by
        /// reference.
        /// </summary>
        public virtual extern event _DIQFeedYEvents_IQConnectStatusEventHandler IQConnectStatus;
        public virtual extern event _DIQFeedYEvents_NewsMessageEventHandler NewsMessage;
        public virtual extern event _DIQFeedYEvents_SystemMessageEventHandler SystemMessage;
        public virtual extern event _DIQFeedYEvents_TimeStampMessageEventHandler TimeStampMessage;
        public virtual extern event _DIQFeedYEvents_QuoteMessageEventHandler QuoteMessage;
        public virtual extern event _DIQFeedYEvents_SummaryMessageEventHandler SummaryMessage;
        public virtual extern event _DIQFeedYEvents_RegionalMessageEventHandler RegionalMessage;
        public virtual extern event _DIQFeedYEvents_FundamentalMessageEventHandler FundamentalMessage;
        
        /// <summary>
        /// PreserveSig returns the COM method's bool result as it is, instead of turning a failure
        /// code into an exception. The three strings are ref BSTRs, so the COM side can overwrite
        /// the caller's variables. Callers must pass variables here, not literals or expressions.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RegisterClientApp([MarshalAs(UnmanagedType.BStr)] ref string strName, [MarshalAs(UnmanagedType.BStr)] ref string strVersion, [MarshalAs(UnmanagedType.BStr)] ref string strKey);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RemoveClientApp();
        
        [DispIdAttribute(6)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetAutoLogin([MarshalAs(UnmanagedType.BStr)] ref string strLogin, [MarshalAs(UnmanagedType.BStr)] ref string strPassword);
        
        [DispIdAttribute(7)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ClearAutoLogin();
        
        /// <summary>
        /// WatchSymbol, WatchRegionals, RemoveSymbol and RemoveRegionals (DispIds 8 to 11) each
        /// take one symbol string by reference and report the outcome as a bool.
        /// </summary>
        [DispIdAttribute(8)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WatchSymbol([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        [DispIdAttribute(9)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WatchRegionals([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        [DispIdAttribute(10)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RemoveSymbol([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        [DispIdAttribute(11)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RemoveRegionals([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        /// <summary>
        /// The remaining methods (DispIds 12 to 16) take no arguments, so their only output is the
        /// bool the COM object returns.
        /// </summary>
        [DispIdAttribute(12)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool TurnOnNews();
        
        [DispIdAttribute(13)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool TurnOffNews();
        
        [DispIdAttribute(14)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RequestEcho();
        
        [DispIdAttribute(15)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RequestDisconnect();
        
        [DispIdAttribute(16)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RequestReconnect();
    }
}
