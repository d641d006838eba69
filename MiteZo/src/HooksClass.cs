namespace MiteZo
{
    /// <summary>
    /// The runtime supplies this class's members by forwarding calls to a COM object. ComImport
    /// means no managed body may be added to any member, and every member must keep the extern
    /// form.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("MiteZo._IHooksEvents\0MiteZo._IBrokerGUIEvents\0\0")]
    [global::System.Runtime.InteropServices.GuidAttribute("4A0DD8DE-25D5-419D-A8E7-3615B98ADB0B")]
    public class HooksClass : IHooks, Hooks, _IHooksEvents_Event, IBrokerGUI, _IBrokerGUIEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler on any of these virtual extern events is routed by the
        /// runtime to the COM event source instead of to a managed delegate field. The delegate
        /// type in each declaration fixes the handler's parameters. The events from here through
        /// OnAlert belong to _IHooksEvents, the first interface named in ComSourceInterfaces.
        /// </summary>
        public virtual extern event _IHooksEvents_OnSymbolChangedEventHandler OnSymbolChanged;
        public virtual extern event _IHooksEvents_OnQuoteChangedEventHandler OnQuoteChanged;
        public virtual extern event _IHooksEvents_OnBarsChangedEventHandler OnBarsChanged;
        public virtual extern event _IHooksEvents_OnBarsReceivedEventHandler OnBarsReceived;
        /// <summary>
        /// Like every event here, this one is only raised by the COM object. Declaring or
        /// subscribing in managed code never fires it, so tests need the real COM side to see a
        /// call.
        /// </summary>
        public virtual extern event _IHooksEvents_OnPlaceOrderEventHandler OnPlaceOrder;
        public virtual extern event _IHooksEvents_OnCancelAllOrdersEventHandler OnCancelAllOrders;
        public virtual extern event _IHooksEvents_OnCancelOrderByOrderIDEventHandler OnCancelOrderByOrderID;
        public virtual extern event _IHooksEvents_OnCancelOrderEventHandler OnCancelOrder;
        public virtual extern event _IHooksEvents_OnClosePositionEventHandler OnClosePosition;
        public virtual extern event _IHooksEvents_OnCloseAllPositionsEventHandler OnCloseAllPositions;
        public virtual extern event _IHooksEvents_OnCancelAndReplaceEventHandler OnCancelAndReplace;
        public virtual extern event _IHooksEvents_OnTimeSalesChangedEventHandler OnTimeSalesChanged;
        public virtual extern event _IHooksEvents_OnWindowOpenEventHandler OnWindowOpen;
        public virtual extern event _IHooksEvents_OnWindowClosingEventHandler OnWindowClosing;
        public virtual extern event _IHooksEvents_OnWindowPosChangingEventHandler OnWindowPosChanging;
        public virtual extern event _IHooksEvents_OnSavingLayoutOrPageEventHandler OnSavingLayoutOrPage;
        public virtual extern event _IHooksEvents_OnLoadingLayoutOrPageEventHandler OnLoadingLayoutOrPage;
        public virtual extern event _IHooksEvents_OnAppClosingEventHandler OnAppClosing;
        public virtual extern event _IHooksEvents_OnSymbolGroupChangeEventEventHandler OnSymbolGroupChangeEvent;
        public virtual extern event _IHooksEvents_OnIntervalGroupChangeEventEventHandler OnIntervalGroupChangeEvent;
        public virtual extern event _IHooksEvents_OnWindowSymbolChangeEventHandler OnWindowSymbolChange;
        public virtual extern event _IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler OnTimeSalesAbsoluteBaseChanged;
        public virtual extern event _IHooksEvents_OnEntitledValidEventHandler OnEntitledValid;
        public virtual extern event _IHooksEvents_OnAlertEventHandler OnAlert;
        /// <summary>
        /// The last three events come from _IBrokerGUIEvents, the second source interface. Their
        /// handlers are connected through the _IBrokerGUIEvents_Event interface that the class
        /// implements, not through _IHooksEvents_Event.
        /// </summary>
        public virtual extern event _IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler OnBrokerMainMenuCommand;
        public virtual extern event _IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler OnBrokerContextMenuCommand;
        public virtual extern event _IBrokerGUIEvents_OnBrokerRowDblClickEventHandler OnBrokerRowDblClick;
        /// <summary>
        /// Each member is InternalCall and virtual extern, so the runtime dispatches it through the
        /// COM interface. Making a member non-virtual or giving it a body would break that
        /// dispatch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void DoSymbolLink([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// bStream is an int rather than a bool to match the COM signature. Changing the type would
        /// change the marshaled size and form of the argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void RequestSymbol([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, int bStream);

        /// <summary>
        /// Takes the same BStr symbol string as RequestSymbol. Nothing in the managed signatures
        /// links the two calls, so any pairing rule between them can only be enforced on the COM
        /// side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void ReleaseSymbol([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// The get_ prefix marks a COM property getter that takes parameters. C# has no such
        /// indexed property, so it appears here as a plain method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern BasicQuote get_GetBasicQuote([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// lHandle is a bare int. No managed type ties it to the value get_RequestHistory returns,
        /// so an int from get_RequestTimeSales also compiles here unnoticed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int get_GetNumBars(int lHandle);

        /// <summary>
        /// lBarIndex is passed as a raw int with no managed range check. Within this wrapper, the
        /// count from get_GetNumBars for the same lHandle is the only bound it offers for a loop
        /// over the bars.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern BarData get_GetBar(int lHandle, int lBarIndex);

        /// <summary>
        /// Six arguments cross in a fixed order: two BSTR strings, the barType enum, and three
        /// ints. lStartTime and lEndTime are plain 32-bit ints, so the caller must produce whatever
        /// time encoding the COM side expects. ComAliasName only records the type library name of
        /// the enum and does not change how the value is marshaled.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int get_RequestHistory([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sInterval, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.barType")] barType btType, int lNumBars, int lStartTime, int lEndTime);

        /// <summary>
        /// Releases the single int handle passed in. ReleaseAllHistory, further down, takes no
        /// handle at all.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void ReleaseHistory(int lHandle);

        /// <summary>
        /// The result is passed through as a raw int with no conversion to bool, so callers decide
        /// how to test it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int get_IsHistoryReady(int lHandle);

        /// <summary>
        /// The string is marshaled as a BSTR. A null managed string becomes a null BSTR rather than
        /// an empty one, and the COM side may treat those two cases differently.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void SetApplication([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sApp);

        /// <summary>
        /// supportFlags crosses as its underlying integer. No managed check runs, so any
        /// combination of enum values passes through unchanged, including values that match no
        /// named member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void SetSupportFlags([global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.supportFlags")] supportFlags sf);

        /// <summary>
        /// The return value also carries ComAliasName. The integer the COM side returns is cast to
        /// placeOrderFlags without validation, so a value with no named member still arrives typed
        /// as that enum.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.placeOrderFlags")]
        public virtual extern placeOrderFlags get_XMLToPlaceOrderFlag([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sXML);

        /// <summary>
        /// The whole XML text is marshaled on each call and nothing is cached on the managed side.
        /// Pairing this call with get_XMLGetOrderItem therefore sends the same string again for
        /// every index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern int get_XMLGetNumOrderItems([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sXML);

        /// <summary>
        /// nIndex is a raw int that this wrapper never checks. get_XMLGetNumOrderItems on the same
        /// sXML gives the count to bound it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern OrderItem get_XMLGetOrderItem([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sXML, int nIndex);

        /// <summary>
        /// ref passes the TimeSalesFilter by reference, so any change the COM side makes to it is
        /// copied back into the caller's variable. The caller must supply an assignable variable,
        /// not a temporary value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int get_RequestTimeSales(ref TimeSalesFilter tsFilter);

        /// <summary>
        /// Has a separate DispId from ReleaseHistory but the same int parameter, so passing it a
        /// value obtained from get_RequestHistory still compiles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void ReleaseTimeSales(int lHandle);

        /// <summary>
        /// Returns one of two counts available for a time-and-sales handle. The other is
        /// get_GetNumTimeSalesRtBars, and nothing in this wrapper relates the two numbers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern int get_GetNumTimeSalesBars(int lHandle);

        /// <summary>
        /// This second count has its own DispId and call. Which of the two counts bounds lBarIndex
        /// in get_GetTimeSalesBar is not fixed by anything shown here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern int get_GetNumTimeSalesRtBars(int lHandle);

        /// <summary>
        /// Takes the same handle-plus-index pair as get_GetBar but returns TimeSalesData. The index
        /// is not range-checked on the managed side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern TimeSalesData get_GetTimeSalesBar(int lHandle, int lBarIndex);

        /// <summary>
        /// crFG and crBG are plain ints handed through unchanged, so any color packing is the
        /// caller's job. sText crosses as a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void SetStatusBar([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sText, int crFG, int crBG);

        /// <summary>
        /// Returns the color as a raw int in whatever packing the COM side uses. nIndex is not
        /// checked here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern int get_GetSymbolGroupColor(int nIndex);

        /// <summary>
        /// nGroup is a raw int. The wrapper validates neither it nor the symbol string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern void SetGroupSymbol([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, int nGroup);

        /// <summary>
        /// The window handle comes back as a 32-bit int. SetSymbolByHWND and PostMessage take a
        /// handle in that same int form, so the value can be passed straight to them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern int get_GetLastOrderHWND(int lHandle);

        /// <summary>
        /// Returns a raw int, like get_IsHistoryReady. Its DispId, 32, only matters to late-bound
        /// callers that invoke it by number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern int get_IsTimeSalesReady(int lHandle);

        /// <summary>
        /// Unlike ReleaseHistory, this takes no handle, so it cannot target one request; what it
        /// releases is left entirely to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern void ReleaseAllHistory();

        /// <summary>
        /// The no-argument counterpart of ReleaseTimeSales. No single handle can be chosen.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern void ReleaseAllTimeSales();

        /// <summary>
        /// bAbsoluteIndexing uses the same int-as-flag form as the other switches. The wrapper does
        /// not connect it to the OnTimeSalesAbsoluteBaseChanged event declared above.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern void SetAbsoluteIndexing(int bAbsoluteIndexing);

        /// <summary>
        /// Has no arguments and no result, so any effect stays inside the COM object and cannot be
        /// observed from this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern void ClearSymbolCache();

        /// <summary>
        /// Seven arguments in a fixed order: a file path string, four int geometry values, an int
        /// flag, and a symbol string. Swapping x with y, or cx with cy, compiles silently because
        /// all four are ints.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern void OpenNewWindow([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sFileToLoad, int x, int y, int cx, int cy, int bPoppedOut, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// The last six parameters match OpenNewWindow. Only the first differs: here it is a
        /// windowTypeFlags enum passed as its integer, there a path string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern void CreateNewWindow([global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.windowTypeFlags")] windowTypeFlags wtf, int x, int y, int cx, int cy, int bPoppedOut, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// Returns text, whereas get_GetBasicQuote returns a BasicQuote. The marshaler copies the
        /// returned BSTR into a managed string and then frees it, so the caller holds only the
        /// managed copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string XMLGetBasicQuote([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// hWND is a 32-bit int, the same form get_GetLastOrderHWND returns. The symbol crosses as
        /// a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void SetSymbolByHWND(int hWND, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// This shares a name with the Win32 function but is a COM call dispatched by DispId 41,
        /// not a platform invoke. All four values cross as 32-bit ints.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern void PostMessage(int hWND, int msg, int wParam, int lParam);

        /// <summary>
        /// The returned BSTR is copied and then freed by the marshaler. A null BSTR arrives as a
        /// null managed string, so callers should test for null before using the text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetIsEntitledError();

        /// <summary>
        /// sURL crosses as a BSTR. The int result is passed back uninterpreted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern int ValidateUser([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sURL);

        /// <summary>
        /// Takes a single BStr symbol and returns nothing, so the caller gets no indication of
        /// success.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern void ShowAlertDialog([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// Returns a raw int with no conversion to bool, so callers choose the test.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern int IsValidSymbol([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);

        /// <summary>
        /// fields is a fundamentalTypeFlags value passed as its integer. lReserved is still a
        /// required int and must be supplied on every call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string XMLGetFundamentalData([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.fundamentalTypeFlags")] fundamentalTypeFlags fields, int lReserved);

        /// <summary>
        /// Both selectors are enums passed as their integer values. The XML comes back as a BSTR
        /// that is copied into a managed string and then freed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string XMLGetTopTenList([global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.exchangeTypeFlags")] exchangeTypeFlags exchange, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.topTenTypeFlags")] topTenTypeFlags list);

        /// <summary>
        /// bPrompt is an int flag. The wrapper does not check sPath, so an empty or null path goes
        /// to the COM side as is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern void SaveLayoutOrPage([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sPath, int bPrompt);

        /// <summary>
        /// Has the same signature as SaveLayoutOrPage but uses DispId 59. Late-bound callers reach
        /// it by that number, so the number must stay unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void LoadLayoutOrPage([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sPath, int bPrompt);

        /// <summary>
        /// The last member bound by DispId. bEnable uses the int-as-flag form.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern void EnableAlertNotifications(int bEnable);

        /// <summary>
        /// From here on, members carry no DispId. They belong to IBrokerGUI and are bound through
        /// its interface layout, so their order and signatures must follow that interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBrokerName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sBrokerName);

        /// <summary>
        /// Category keys are free-form strings passed through unchanged. Any matching of
        /// sCategoryKey in later column, row, cell and context-menu calls is done by the COM object
        /// on the exact text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerCategory([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sNewCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription);

        /// <summary>
        /// The argument order is category key, alignment flag, width, new column key, description.
        /// bAlignLeft and nWidth are both ints, and the two key strings and description are all
        /// BSTRs, so a swapped pair compiles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerCategoryColumn([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, int bAlignLeft, int nWidth, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sNewColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription);

        /// <summary>
        /// Takes no arguments. What it clears is decided by the COM object, and this class keeps
        /// nothing that would need resetting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetBroker();

        /// <summary>
        /// bAddToTop is an int flag. sNewRowKey is the same kind of string later passed as sRowKey
        /// to the delete and cell calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerCategoryRow([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sNewRowKey, int bAddToTop);

        /// <summary>
        /// Identifies the row only by its two keys, category then row. No check is made on the
        /// managed side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteBrokerCategoryRow([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey);

        /// <summary>
        /// A cell is addressed by three strings in a fixed order: category, column, row. All three
        /// are BSTRs of the same type, so transposing any two compiles. The result BSTR is copied
        /// and then freed by the marshaler.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetBrokerCellData([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey);

        /// <summary>
        /// Uses the same three-key address as GetBrokerCellData, with the new text as the fourth
        /// argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBrokerCellData([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCellData);

        /// <summary>
        /// Returns a raw int flag. The matching setter takes the same kind of int as its fourth
        /// argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetBrokerCellItalic([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey);

        /// <summary>
        /// bItalic is an int flag placed after the three-key cell address.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBrokerCellItalic([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey, int bItalic);

        /// <summary>
        /// Same pattern as GetBrokerCellItalic: the result is a raw int the wrapper does not
        /// convert.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetBrokerCellBold([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey);

        /// <summary>
        /// bBold is an int flag after the category, column and row keys.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBrokerCellBold([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey, int bBold);

        /// <summary>
        /// The color comes back as a raw int in whatever packing the COM side uses. The wrapper
        /// does not convert it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetBrokerCellFGColor([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey);

        /// <summary>
        /// argbFGColor is passed through unchanged as an int after the three cell keys.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBrokerCellFGColor([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey, int argbFGColor);

        /// <summary>
        /// The background counterpart of GetBrokerCellFGColor. Same address and same raw int
        /// result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetBrokerCellBGColor([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey);

        /// <summary>
        /// argbBGColor is a plain int passed through unconverted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBrokerCellBGColor([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sColumnKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRowKey, int argbBGColor);

        /// <summary>
        /// Registers a command under a string key. The wrapper does not connect this call to the
        /// OnBrokerMainMenuCommand event declared above.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerMainMenuCommand([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sMenuCommandKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription);

        /// <summary>
        /// The third argument is a transactionTypeFlags enum passed as its integer. Its
        /// ComAliasName changes nothing in the marshaling.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerTradeMenuCommand([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sTradeCommandKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.transactionTypeFlags")] transactionTypeFlags TransactionType);

        /// <summary>
        /// sCategoryKey comes first and links the command to a category by exact string, followed
        /// by the command key and the text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerContextMenuCommand([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sCategoryKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sContextCommandKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription);

        /// <summary>
        /// Ten arguments in a fixed order. orderTime is an object marshaled with
        /// UnmanagedType.Struct, which makes it a VARIANT: a DateTime goes over as VT_DATE and null
        /// as an empty VARIANT. The three enums cross as integers, and dLimitPrice and dStopPrice
        /// as doubles, in that order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerOrder([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sOrderKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.transactionTypeFlags")] transactionTypeFlags TransactionType, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.orderTypeFlags")] orderTypeFlags OrderType, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.expiryFlags")] expiryFlags Expiry, int nSize, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRoute, double dLimitPrice, double dStopPrice, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object orderTime);

        /// <summary>
        /// Finds the order only by sOrderKey. Through this call only the remaining size, both
        /// prices and the VARIANT time can change, never the symbol, side, type or expiry.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateBrokerOrder([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sOrderKey, int nSizeRemaining, double dLimitPrice, double dStopPrice, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object orderTime);

        /// <summary>
        /// Removes the order named by sOrderKey. No managed check confirms the key was added
        /// before.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteBrokerOrder([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sOrderKey);

        /// <summary>
        /// transactionTypeFlags comes last here, after the VARIANT time. In AddBrokerOrder it
        /// follows the symbol, so an argument list copied from one call will not line up with the
        /// other.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerExecution([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sExecutionKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, int nSize, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sRoute, double dFillPrice, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object executionTime, [global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.transactionTypeFlags")] transactionTypeFlags TransactionType);

        /// <summary>
        /// Takes only the execution key string given to AddBrokerExecution.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteBrokerExecution([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sExecutionKey);

        /// <summary>
        /// nSize is a signed int, and the wrapper sets no limit on its sign or range.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddBrokerPosition([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sPositionKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, int nSize);

        /// <summary>
        /// Changes only the size for an existing position key. The symbol cannot be updated through
        /// this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateBrokerPosition([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sPositionKey, int nSize);

        /// <summary>
        /// Deletes by key alone, like the order and execution deletes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteBrokerPosition([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sPositionKey);

        /// <summary>
        /// The path string crosses unchanged. The wrapper does not check that the file exists.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSmartBrokerBackground([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sBackgroundPNGFullPath);

        /// <summary>
        /// Four ints in order: two counts, then two sizes, going by the parameter names. All four
        /// are ints, so a swapped pair compiles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSmartBrokerVolumeButtonsDimensions(int xButtons, int yButtons, int xButtonSize, int yButtonSize);

        /// <summary>
        /// nValue comes first and sDescription second, so each button pairs an int with its label
        /// text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSmartBrokerVolumeButton(int nValue, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription);

        /// <summary>
        /// Three separate BSTR header strings in a fixed order: manual, buttons, grid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSmartBrokerHeaders([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sManualHeader, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sButtonsHeader, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string sGridHeader);

        /// <summary>
        /// The last IBrokerGUI member. The layout enum is passed as its integer, and its
        /// ComAliasName only records the type library name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSmartBrokerLayoutType([global::System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.smartBrokerLayoutTypeFlags")] smartBrokerLayoutTypeFlags smartBrokerLayoutType);
    }
}
