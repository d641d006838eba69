/*
 * Declares the dispatch interface through which the COM object's sixteen members are called: three
 * BSTR string properties and thirteen methods that return bool. Because the interface is
 * IDispatch-based, each call is sent by its DispId, not by its position in the declaration.
 * IQFeedYClass must therefore carry the same number for each member, and reordering the
 * declarations here does not change which COM member runs, while renumbering a DispId does.
 */
namespace IQFEEDYLib {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport with this GUID ties the interface to the COM type library's interface. FHidden
    /// marks it as hidden in that library, and FDispatchable marks it as callable through
    /// IDispatch.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("2436E9DC-9F12-45B3-BD0A-D2F2290EC46A")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))]
    public interface _DIQFeedY {
        
        /// <summary>
        /// DispIds 1 to 3 identify the properties. Getters return, and setters take, a BSTR that
        /// the marshaler converts to and from a .NET string.
        /// </summary>
        [DispIdAttribute(1)]
        string LoginID { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispIdAttribute(2)]
        string Cookie { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispIdAttribute(3)]
        string ServiceCodes { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// All three arguments are ref BSTRs. The callee receives the current values and may write
        /// new ones back into the caller's variables, so the caller's strings can differ after the
        /// call.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool RegisterClientApp([MarshalAs(UnmanagedType.BStr)] ref string strName, [MarshalAs(UnmanagedType.BStr)] ref string strVersion, [MarshalAs(UnmanagedType.BStr)] ref string strKey);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool RemoveClientApp();
        
        /// <summary>
        /// The bool result comes back unchanged, because PreserveSig stops the runtime from
        /// converting a failure code into an exception. Callers must check the return value
        /// themselves.
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool SetAutoLogin([MarshalAs(UnmanagedType.BStr)] ref string strLogin, [MarshalAs(UnmanagedType.BStr)] ref string strPassword);
        
        [DispIdAttribute(7)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool ClearAutoLogin();
        
        /// <summary>
        /// This method and the next three share one shape: a single symbol passed by reference and
        /// a bool result, at DispIds 8 to 11.
        /// </summary>
        [DispIdAttribute(8)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool WatchSymbol([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        [DispIdAttribute(9)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool WatchRegionals([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        [DispIdAttribute(10)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool RemoveSymbol([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        [DispIdAttribute(11)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool RemoveRegionals([MarshalAs(UnmanagedType.BStr)] ref string strSymbol);
        
        /// <summary>
        /// The last five methods take no arguments, so the bool result is the only information they
        /// return to the caller.
        /// </summary>
        [DispIdAttribute(12)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool TurnOnNews();
        
        [DispIdAttribute(13)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool TurnOffNews();
        
        [DispIdAttribute(14)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool RequestEcho();
        
        [DispIdAttribute(15)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool RequestDisconnect();
        
        [DispIdAttribute(16)]
        [MethodImplAttribute((MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), MethodCodeType=MethodCodeType.Runtime)]
        bool RequestReconnect();
    }
}
