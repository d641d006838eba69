/*
 * Declares the dispatch interface a COM feed object uses to deliver its callbacks, plus one
 * delegate per callback with the same signature so managed code can attach a handler to each kind
 * of message. Each callback passes its data as one BSTR by reference. The COM side calls each
 * method by its DispId, so those numbers, not the method names, decide which handler receives
 * which message.
 */
namespace IQFEEDYLib
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so calls arrive through
  /// IDispatch::Invoke and are matched by DispId alone. Renumbering a DispId would send that
  /// message to a different method.
  /// </summary>
  [ComImport, Guid("8BFB318B-FFCB-4502-9EDA-709114D95F19"), InterfaceType((short) 2), TypeLibType((short) 0x1000)]
  public interface _DIQFeedYEvents
  {
    /// <summary>
    /// With InternalCall and MethodCodeType.Runtime the runtime supplies every method body. The
    /// interface only fixes each signature and its DispId.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
    void IQConnectStatus([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strStatus);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
    void NewsMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strNewsData);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
    void SystemMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSystemData);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
    void TimeStampMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strTimeStampData);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
    void QuoteMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strQuoteData);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
    void SummaryMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSummaryData);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
    void RegionalMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegionalData);
    /// <summary>
    /// DispId 8 is the highest number used here. A call under any other DispId finds no matching
    /// method on this interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
    void FundamentalMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFundamentalData);
  }
  /// <summary>
  /// Each delegate has the same by-ref BSTR parameter as the interface method of the same name.
  /// ComVisible(false) leaves these delegates out of anything exported to COM.
  /// </summary>
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_FundamentalMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFundamentalData);
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_IQConnectStatusEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strStatus);
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_NewsMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strNewsData);
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_QuoteMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strQuoteData);
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_RegionalMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegionalData);
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_SummaryMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSummaryData);
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_SystemMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSystemData);
  [ComVisible(false)]
  public delegate void _DIQFeedYEvents_TimeStampMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strTimeStampData);
}
