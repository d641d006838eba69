/*
 * Declares the managed side of a COM boundary: a dual interface the program calls on a host
 * object, two dispatch-only event interfaces the host calls back into, structs copied across field
 * by field, and delegate types that repeat the signatures of event methods. None of it holds
 * managed logic. Each member reaches the native side by its DispId, its vtable slot or its field
 * offset, so calls and data route correctly only while these match the host's type library.
 * Strings cross as BSTRs.
 */
using System;
using System.Runtime.InteropServices;
using MiteZo;

namespace MiteZo
{
	/// <summary>
	/// With no InterfaceType attribute the interface defaults to dual, in line with FDual, so
	/// managed calls go through vtable slots in declaration order while late-bound callers use
	/// DispIds; inserting, removing or reordering members shifts the slots even when DispIds stay
	/// the same.
	/// </summary>
	[ComImport, Guid("C5916B45-A7EB-4919-A742-AD47AE3AE996"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IHooks
	{
		/// <summary>
		/// DispIds here are not consecutive (3 is followed by 5, 23 by 29, 48 by 59); each must
		/// equal the server's number, because dispatch looks members up by number, not by position.
		/// </summary>
		[DispId(1)]
		void DoSymbolLink([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(2)]
		void RequestSymbol([MarshalAs(UnmanagedType.BStr)] string sSymbol, int bStream);
		[DispId(3)]
		void ReleaseSymbol([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(5)]
		BasicQuote get_GetBasicQuote([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(8)]
		int get_GetNumBars(int lHandle);
		[DispId(9)]
		BarData get_GetBar(int lHandle, int lBarIndex);
		/// <summary>
		/// ComAliasName only records the type library's alias for barType and leaves marshaling
		/// unchanged; the enum crosses as its integer value, and the three trailing counts and
		/// times are plain 32-bit ints.
		/// </summary>
		[DispId(10)]
		int get_RequestHistory([MarshalAs(UnmanagedType.BStr)] string sSymbol, [MarshalAs(UnmanagedType.BStr)] string sInterval, [ComAliasName("MiteZo.barType")] barType btType, int lNumBars, int lStartTime, int lEndTime);
		[DispId(11)]
		void ReleaseHistory(int lHandle);
		[DispId(12)]
		int get_IsHistoryReady(int lHandle);
		[DispId(13)]
		void SetApplication([MarshalAs(UnmanagedType.BStr)] string sApp);
		[DispId(14)]
		void SetSupportFlags([ComAliasName("MiteZo.supportFlags")] supportFlags sf);
		[DispId(15)]
		[return: ComAliasName("MiteZo.placeOrderFlags")]
		placeOrderFlags get_XMLToPlaceOrderFlag([MarshalAs(UnmanagedType.BStr)] string sXML);
		/// <summary>
		/// This count and the indexed getter below both take an sXML string, so a caller reading
		/// every item passes the same XML to each call.
		/// </summary>
		[DispId(16)]
		int get_XMLGetNumOrderItems([MarshalAs(UnmanagedType.BStr)] string sXML);
		[DispId(17)]
		OrderItem get_XMLGetOrderItem([MarshalAs(UnmanagedType.BStr)] string sXML, int nIndex);
		/// <summary>
		/// Because the struct is passed by ref, it is marshaled in and out: a native copy with
		/// BSTRs for its string fields is built, its address passed, and the native fields copied
		/// back into tsFilter after the call.
		/// </summary>
		[DispId(18)]
		int get_RequestTimeSales(ref TimeSalesFilter tsFilter);
		[DispId(19)]
		void ReleaseTimeSales(int lHandle);
		[DispId(20)]
		int get_GetNumTimeSalesBars(int lHandle);
		[DispId(21)]
		int get_GetNumTimeSalesRtBars(int lHandle);
		[DispId(22)]
		TimeSalesData get_GetTimeSalesBar(int lHandle, int lBarIndex);
		[DispId(23)]
		void SetStatusBar([MarshalAs(UnmanagedType.BStr)] string sText, int crFG, int crBG);
		[DispId(29)]
		int get_GetSymbolGroupColor(int nIndex);
		[DispId(30)]
		void SetGroupSymbol([MarshalAs(UnmanagedType.BStr)] string sSymbol, int nGroup);
		[DispId(31)]
		int get_GetLastOrderHWND(int lHandle);
		[DispId(32)]
		int get_IsTimeSalesReady(int lHandle);
		[DispId(33)]
		void ReleaseAllHistory();
		[DispId(34)]
		void ReleaseAllTimeSales();
		[DispId(35)]
		void SetAbsoluteIndexing(int bAbsoluteIndexing);
		[DispId(36)]
		void ClearSymbolCache();
		[DispId(37)]
		void OpenNewWindow([MarshalAs(UnmanagedType.BStr)] string sFileToLoad, int x, int y, int cx, int cy, int bPoppedOut, [MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(38)]
		void CreateNewWindow([ComAliasName("MiteZo.windowTypeFlags")] windowTypeFlags wtf, int x, int y, int cx, int cy, int bPoppedOut, [MarshalAs(UnmanagedType.BStr)] string sSymbol);
		/// <summary>
		/// The marshaler turns the returned BSTR into a managed string and frees the native one, so
		/// callers get an ordinary string with no native memory left to release.
		/// </summary>
		[DispId(39)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string XMLGetBasicQuote([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(40)]
		void SetSymbolByHWND(int hWND, [MarshalAs(UnmanagedType.BStr)] string sSymbol);
		/// <summary>
		/// Declared as a member of the host interface, not as a Win32 import, so the call goes
		/// through the host object; all four arguments are 32-bit ints.
		/// </summary>
		[DispId(41)]
		void PostMessage(int hWND, int msg, int wParam, int lParam);
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIsEntitledError();
		[DispId(43)]
		int ValidateUser([MarshalAs(UnmanagedType.BStr)] string sURL);
		[DispId(44)]
		void ShowAlertDialog([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(45)]
		int IsValidSymbol([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(46)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string XMLGetFundamentalData([MarshalAs(UnmanagedType.BStr)] string sSymbol, [ComAliasName("MiteZo.fundamentalTypeFlags")] fundamentalTypeFlags fields, int lReserved);
		[DispId(47)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string XMLGetTopTenList([ComAliasName("MiteZo.exchangeTypeFlags")] exchangeTypeFlags exchange, [ComAliasName("MiteZo.topTenTypeFlags")] topTenTypeFlags list);
		[DispId(48)]
		void SaveLayoutOrPage([MarshalAs(UnmanagedType.BStr)] string sPath, int bPrompt);
		[DispId(59)]
		void LoadLayoutOrPage([MarshalAs(UnmanagedType.BStr)] string sPath, int bPrompt);
		[DispId(60)]
		void EnableAlertNotifications(int bEnable);
	}

	/// <summary>
	/// Sequential layout with Pack = 8 places fields in declaration order, each aligned to its own
	/// size up to 8 bytes; the native record must use the same order, or every later field reads
	/// the wrong bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8), Guid("30A6CBE2-5B08-4185-B7B3-DA4366DF7738")]
	public struct TimeSalesData
	{
		[ComAliasName("MiteZo.timeSalesDataFlags")]
		public timeSalesDataFlags DataType;
		/// <summary>
		/// A DateTime field marshals as an OLE Automation DATE, a double, not in the managed
		/// DateTime layout.
		/// </summary>
		public DateTime dtTime;
		public double dPrice;
		public int lSize;
		/// <summary>
		/// A BSTR field makes the struct non-blittable, so each copy across the boundary goes
		/// through the marshaler instead of a direct memory copy.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string sExchange;
		public int lFlags;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 8), Guid("01ADEF9C-5252-43B4-90BC-A52E2C7AA703")]
	public struct TimeSalesFilter
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string sSymbol;
		public int lNumDays;
		public int bQuotes;
		public int bTrades;
		public int bFilterPrice;
		/// <summary>
		/// dMinPrice is the first 8-byte field after a run of ints, so the layout may pad before it
		/// to reach an 8-byte boundary; adding or removing an int above it can change that padding.
		/// </summary>
		public double dMinPrice;
		public double dMaxPrice;
		public int bFilterVolume;
		public int lVolume;
		public int bFilterTradeExchanges;
		[MarshalAs(UnmanagedType.BStr)]
		public string sTradeExchangesList;
		public int bFilterQuoteExchanges;
		[MarshalAs(UnmanagedType.BStr)]
		public string sQuoteExchangesList;
	}

	/// <summary>
	/// Dispatch-only: the host reaches an implementing sink only through IDispatch::Invoke with
	/// these DispIds, so method names and order don't affect routing, but DispIds and parameter
	/// types do.
	/// </summary>
	[ComImport, Guid("2936DA6E-7AF8-49C1-90C3-73BDF1EF77FE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IBrokerGUIEvents
	{
		[DispId(1)]
		void OnBrokerMainMenuCommand([MarshalAs(UnmanagedType.BStr)] string sMenuCommandKey);
		/// <summary>
		/// ppsaRowKeys arrives as a SAFEARRAY converted to System.Array; because it is ref, an
		/// array the handler assigns to it is marshaled back to the caller.
		/// </summary>
		[DispId(2)]
		void OnBrokerContextMenuCommand([MarshalAs(UnmanagedType.BStr)] string sContextCommandKey, ref Array ppsaRowKeys);
		[DispId(3)]
		void OnBrokerRowDblClick([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);
	}

	/// <summary>
	/// ComVisible(false) keeps these delegate types out of what COM clients see; each repeats the
	/// parameters and BStr marshaling of the event method it is named after, so that method's
	/// arguments fit a handler of this type unchanged.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler([MarshalAs(UnmanagedType.BStr)] string sContextCommandKey, ref Array ppsaRowKeys);

	[ComVisible(false)]
	public delegate void _IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler([MarshalAs(UnmanagedType.BStr)] string sMenuCommandKey);

	[ComVisible(false)]
	public delegate void _IBrokerGUIEvents_OnBrokerRowDblClickEventHandler([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);

	/// <summary>
	/// Three enum fields come first, then three doubles, then two BSTR strings; get_XMLGetOrderItem
	/// returns this struct, so its field order must match the record the host produces.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8), Guid("006C45AD-7624-4131-BBE6-69EE44D892F2")]
	public struct OrderItem
	{
		[ComAliasName("MiteZo.transactionTypeFlags")]
		public transactionTypeFlags TransactionType;
		[ComAliasName("MiteZo.orderTypeFlags")]
		public orderTypeFlags OrderType;
		[ComAliasName("MiteZo.expiryFlags")]
		public expiryFlags Expiry;
		public double dQuantity;
		public double dStopPrice;
		public double dLimitPrice;
		[MarshalAs(UnmanagedType.BStr)]
		public string sSymbol;
		[MarshalAs(UnmanagedType.BStr)]
		public string sRoute;
	}

	/// <summary>
	/// The host calls these on a sink object by DispId, and here the DispIds run without gaps from
	/// 1 to 24.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("3EBD5210-C4E9-4602-9268-20F0CB7B2584"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IHooksEvents
	{
		[DispId(1)]
		void OnSymbolChanged([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(2)]
		void OnQuoteChanged([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(3)]
		void OnBarsChanged(int lHandle);
		[DispId(4)]
		void OnBarsReceived(int lHandle);
		[DispId(5)]
		void OnPlaceOrder([MarshalAs(UnmanagedType.BStr)] string sXML);
		[DispId(6)]
		void OnCancelAllOrders();
		[DispId(7)]
		void OnCancelOrderByOrderID([MarshalAs(UnmanagedType.BStr)] string sOrderID);
		[DispId(8)]
		void OnCancelOrder([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(9)]
		void OnClosePosition([MarshalAs(UnmanagedType.BStr)] string sSymbol);
		[DispId(10)]
		void OnCloseAllPositions();
		/// <summary>
		/// IDispatch passes arguments by position, so a handler that swaps dLimitPrice and
		/// dStopPrice in its own signature would silently receive each value in the other's place.
		/// </summary>
		[DispId(11)]
		void OnCancelAndReplace([MarshalAs(UnmanagedType.BStr)] string sOrderID, double dQuantity, double dLimitPrice, double dStopPrice);
		[DispId(12)]
		void OnTimeSalesChanged(int lHandle);
		/// <summary>
		/// Window handles arrive as 32-bit ints alongside the windowTypeFlags value, which crosses
		/// as its integer.
		/// </summary>
		[DispId(13)]
		void OnWindowOpen(int hWND, int hParentWnd, [ComAliasName("MiteZo.windowTypeFlags")] windowTypeFlags wtf);
		[DispId(14)]
		void OnWindowClosing(int hWND, int hParentWnd, [ComAliasName("MiteZo.windowTypeFlags")] windowTypeFlags wtf);
		[DispId(15)]
		void OnWindowPosChanging(int hWND, int hParentWnd, [ComAliasName("MiteZo.windowTypeFlags")] windowTypeFlags wtf);
		[DispId(16)]
		void OnSavingLayoutOrPage([MarshalAs(UnmanagedType.BStr)] string sLayout);
		[DispId(17)]
		void OnLoadingLayoutOrPage([MarshalAs(UnmanagedType.BStr)] string sLayout);
		[DispId(18)]
		void OnAppClosing();
		[DispId(19)]
		void OnSymbolGroupChangeEvent([MarshalAs(UnmanagedType.BStr)] string sSymbol, int lGroupNum, int crGroupColor);
		[DispId(20)]
		void OnIntervalGroupChangeEvent([MarshalAs(UnmanagedType.BStr)] string sSymbol, int lGroupNum, int crGroupColor);
		[DispId(21)]
		void OnWindowSymbolChange(int hWND, int hParentWnd, [MarshalAs(UnmanagedType.BStr)] string sSymbol, [ComAliasName("MiteZo.windowTypeFlags")] windowTypeFlags wtf);
		[DispId(22)]
		void OnTimeSalesAbsoluteBaseChanged(int lHandle, int lBaseDelta);
		[DispId(23)]
		void OnEntitledValid();
		[DispId(24)]
		void OnAlert();
	}

	/// <summary>
	/// Parameterless, matching OnAlert; the delegates that follow use the same pattern, one per
	/// event method, with identical parameter lists.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IHooksEvents_OnAlertEventHandler();

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnAppClosingEventHandler();

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnBarsChangedEventHandler(int lHandle);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnBarsReceivedEventHandler(int lHandle);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnCancelAllOrdersEventHandler();

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnCancelAndReplaceEventHandler([MarshalAs(UnmanagedType.BStr)] string sOrderID, double dQuantity, double dLimitPrice, double dStopPrice);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnCancelOrderByOrderIDEventHandler([MarshalAs(UnmanagedType.BStr)] string sOrderID);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnCancelOrderEventHandler([MarshalAs(UnmanagedType.BStr)] string sSymbol);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnCloseAllPositionsEventHandler();

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnClosePositionEventHandler([MarshalAs(UnmanagedType.BStr)] string sSymbol);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnEntitledValidEventHandler();

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnIntervalGroupChangeEventEventHandler([MarshalAs(UnmanagedType.BStr)] string sSymbol, int lGroupNum, int crGroupColor);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnLoadingLayoutOrPageEventHandler([MarshalAs(UnmanagedType.BStr)] string sLayout);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnPlaceOrderEventHandler([MarshalAs(UnmanagedType.BStr)] string sXML);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnQuoteChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string sSymbol);

	[ComVisible(false)]
	public delegate void _IHooksEvents_OnSavingLayoutOrPageEventHandler([MarshalAs(UnmanagedType.BStr)] string sLayout);
}
