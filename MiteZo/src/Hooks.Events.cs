/*
 * Declares how .NET code subscribes to the events of the hooks COM object and of the broker GUI
 * source interface. Hooks joins IHooks with its event interface, so one reference can call the
 * object's methods and subscribe to its events, and the CoClass attribute lets C# create a
 * HooksClass with new Hooks(). When a handler is attached through an _Event interface, interop
 * sends the call to the provider type named in ComEventInterface. The provider classes implement
 * those events explicitly, passing each handler to their matching add_X or remove_X method.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of HooksClass: IHooks with its source events.
    /// </summary>
    [ComImport, Guid("C5916B45-A7EB-4919-A742-AD47AE3AE996"), CoClass(typeof(HooksClass))]
    public interface Hooks : IHooks, _IHooksEvents_Event
    {
    }

    /// <summary>
    /// Managed view of the source interface _IHooksEvents; _IHooksEvents_EventProvider connects the handlers to the
    /// connection point.
    /// </summary>
    [ComEventInterface(typeof(_IHooksEvents), typeof(_IHooksEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IHooksEvents_Event
    {
        /// <summary>
        /// Each event's delegate type sets the handler signature for the source method of the same
        /// name.
        /// </summary>
        event _IHooksEvents_OnSymbolChangedEventHandler OnSymbolChanged;
        event _IHooksEvents_OnQuoteChangedEventHandler OnQuoteChanged;
        event _IHooksEvents_OnBarsChangedEventHandler OnBarsChanged;
        event _IHooksEvents_OnBarsReceivedEventHandler OnBarsReceived;
        /// <summary>
        /// Like every event in this interface, this one needs a matching explicit implementation in
        /// _IHooksEvents_EventProvider, since the provider implements the interface.
        /// </summary>
        event _IHooksEvents_OnPlaceOrderEventHandler OnPlaceOrder;
        event _IHooksEvents_OnCancelAllOrdersEventHandler OnCancelAllOrders;
        event _IHooksEvents_OnCancelOrderByOrderIDEventHandler OnCancelOrderByOrderID;
        event _IHooksEvents_OnCancelOrderEventHandler OnCancelOrder;
        event _IHooksEvents_OnClosePositionEventHandler OnClosePosition;
        event _IHooksEvents_OnCloseAllPositionsEventHandler OnCloseAllPositions;
        event _IHooksEvents_OnCancelAndReplaceEventHandler OnCancelAndReplace;
        event _IHooksEvents_OnTimeSalesChangedEventHandler OnTimeSalesChanged;
        /// <summary>
        /// Adding an event here means adding its forwarding member in the provider as well; a
        /// provider that lacks one no longer implements the interface.
        /// </summary>
        event _IHooksEvents_OnWindowOpenEventHandler OnWindowOpen;
        event _IHooksEvents_OnWindowClosingEventHandler OnWindowClosing;
        event _IHooksEvents_OnWindowPosChangingEventHandler OnWindowPosChanging;
        event _IHooksEvents_OnSavingLayoutOrPageEventHandler OnSavingLayoutOrPage;
        event _IHooksEvents_OnLoadingLayoutOrPageEventHandler OnLoadingLayoutOrPage;
        event _IHooksEvents_OnAppClosingEventHandler OnAppClosing;
        event _IHooksEvents_OnSymbolGroupChangeEventEventHandler OnSymbolGroupChangeEvent;
        event _IHooksEvents_OnIntervalGroupChangeEventEventHandler OnIntervalGroupChangeEvent;
        event _IHooksEvents_OnWindowSymbolChangeEventHandler OnWindowSymbolChange;
        event _IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler OnTimeSalesAbsoluteBaseChanged;
        event _IHooksEvents_OnEntitledValidEventHandler OnEntitledValid;
        /// <summary>
        /// The list ends here, and each entry has one forwarding member in the provider below.
        /// </summary>
        event _IHooksEvents_OnAlertEventHandler OnAlert;
    }

    /// <summary>
    /// Managed view of the source interface _IBrokerGUIEvents; _IBrokerGUIEvents_EventProvider connects the handlers to the
    /// connection point.
    /// </summary>
    [ComEventInterface(typeof(_IBrokerGUIEvents), typeof(_IBrokerGUIEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IBrokerGUIEvents_Event
    {
        /// <summary>
        /// ComVisible(false) keeps this interface hidden from COM; it is used only from managed
        /// code, through the provider named above.
        /// </summary>
        event _IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler OnBrokerMainMenuCommand;
        event _IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler OnBrokerContextMenuCommand;
        /// <summary>
        /// Each of these events has one forwarding member in _IBrokerGUIEvents_EventProvider.
        /// </summary>
        event _IBrokerGUIEvents_OnBrokerRowDblClickEventHandler OnBrokerRowDblClick;
    }

    /// <summary>
    /// The add_X/remove_X methods of the providers implement the events of their _Event interfaces.
    /// </summary>
    internal sealed partial class _IHooksEvents_EventProvider
    {
        /// <summary>
        /// Because the implementation is explicit, the event can be reached only through the
        /// _IHooksEvents_Event interface, not through a provider reference. Attaching a handler
        /// calls add_OnSymbolChanged and detaching it calls remove_OnSymbolChanged, so subscription
        /// state lives behind those methods.
        /// </summary>
        event _IHooksEvents_OnSymbolChangedEventHandler _IHooksEvents_Event.OnSymbolChanged { add { add_OnSymbolChanged(value); } remove { remove_OnSymbolChanged(value); } }
        event _IHooksEvents_OnQuoteChangedEventHandler _IHooksEvents_Event.OnQuoteChanged { add { add_OnQuoteChanged(value); } remove { remove_OnQuoteChanged(value); } }
        event _IHooksEvents_OnBarsChangedEventHandler _IHooksEvents_Event.OnBarsChanged { add { add_OnBarsChanged(value); } remove { remove_OnBarsChanged(value); } }
        event _IHooksEvents_OnBarsReceivedEventHandler _IHooksEvents_Event.OnBarsReceived { add { add_OnBarsReceived(value); } remove { remove_OnBarsReceived(value); } }
        /// <summary>
        /// Like the other members here, this one forwards without checks, so a null handler is
        /// passed straight to add_OnPlaceOrder or remove_OnPlaceOrder.
        /// </summary>
        event _IHooksEvents_OnPlaceOrderEventHandler _IHooksEvents_Event.OnPlaceOrder { add { add_OnPlaceOrder(value); } remove { remove_OnPlaceOrder(value); } }
        event _IHooksEvents_OnCancelAllOrdersEventHandler _IHooksEvents_Event.OnCancelAllOrders { add { add_OnCancelAllOrders(value); } remove { remove_OnCancelAllOrders(value); } }
        event _IHooksEvents_OnCancelOrderByOrderIDEventHandler _IHooksEvents_Event.OnCancelOrderByOrderID { add { add_OnCancelOrderByOrderID(value); } remove { remove_OnCancelOrderByOrderID(value); } }
        event _IHooksEvents_OnCancelOrderEventHandler _IHooksEvents_Event.OnCancelOrder { add { add_OnCancelOrder(value); } remove { remove_OnCancelOrder(value); } }
        event _IHooksEvents_OnClosePositionEventHandler _IHooksEvents_Event.OnClosePosition { add { add_OnClosePosition(value); } remove { remove_OnClosePosition(value); } }
        event _IHooksEvents_OnCloseAllPositionsEventHandler _IHooksEvents_Event.OnCloseAllPositions { add { add_OnCloseAllPositions(value); } remove { remove_OnCloseAllPositions(value); } }
        event _IHooksEvents_OnCancelAndReplaceEventHandler _IHooksEvents_Event.OnCancelAndReplace { add { add_OnCancelAndReplace(value); } remove { remove_OnCancelAndReplace(value); } }
        event _IHooksEvents_OnTimeSalesChangedEventHandler _IHooksEvents_Event.OnTimeSalesChanged { add { add_OnTimeSalesChanged(value); } remove { remove_OnTimeSalesChanged(value); } }
        /// <summary>
        /// The names must line up: the interface event, the add_ method and the remove_ method all
        /// use the same suffix, so renaming one of them means renaming all three.
        /// </summary>
        event _IHooksEvents_OnWindowOpenEventHandler _IHooksEvents_Event.OnWindowOpen { add { add_OnWindowOpen(value); } remove { remove_OnWindowOpen(value); } }
        event _IHooksEvents_OnWindowClosingEventHandler _IHooksEvents_Event.OnWindowClosing { add { add_OnWindowClosing(value); } remove { remove_OnWindowClosing(value); } }
        event _IHooksEvents_OnWindowPosChangingEventHandler _IHooksEvents_Event.OnWindowPosChanging { add { add_OnWindowPosChanging(value); } remove { remove_OnWindowPosChanging(value); } }
        event _IHooksEvents_OnSavingLayoutOrPageEventHandler _IHooksEvents_Event.OnSavingLayoutOrPage { add { add_OnSavingLayoutOrPage(value); } remove { remove_OnSavingLayoutOrPage(value); } }
        event _IHooksEvents_OnLoadingLayoutOrPageEventHandler _IHooksEvents_Event.OnLoadingLayoutOrPage { add { add_OnLoadingLayoutOrPage(value); } remove { remove_OnLoadingLayoutOrPage(value); } }
        event _IHooksEvents_OnAppClosingEventHandler _IHooksEvents_Event.OnAppClosing { add { add_OnAppClosing(value); } remove { remove_OnAppClosing(value); } }
        event _IHooksEvents_OnSymbolGroupChangeEventEventHandler _IHooksEvents_Event.OnSymbolGroupChangeEvent { add { add_OnSymbolGroupChangeEvent(value); } remove { remove_OnSymbolGroupChangeEvent(value); } }
        event _IHooksEvents_OnIntervalGroupChangeEventEventHandler _IHooksEvents_Event.OnIntervalGroupChangeEvent { add { add_OnIntervalGroupChangeEvent(value); } remove { remove_OnIntervalGroupChangeEvent(value); } }
        event _IHooksEvents_OnWindowSymbolChangeEventHandler _IHooksEvents_Event.OnWindowSymbolChange { add { add_OnWindowSymbolChange(value); } remove { remove_OnWindowSymbolChange(value); } }
        event _IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler _IHooksEvents_Event.OnTimeSalesAbsoluteBaseChanged { add { add_OnTimeSalesAbsoluteBaseChanged(value); } remove { remove_OnTimeSalesAbsoluteBaseChanged(value); } }
        event _IHooksEvents_OnEntitledValidEventHandler _IHooksEvents_Event.OnEntitledValid { add { add_OnEntitledValid(value); } remove { remove_OnEntitledValid(value); } }
        /// <summary>
        /// The last member, pairing with the last event of _IHooksEvents_Event.
        /// </summary>
        event _IHooksEvents_OnAlertEventHandler _IHooksEvents_Event.OnAlert { add { add_OnAlert(value); } remove { remove_OnAlert(value); } }
    }

    internal sealed partial class _IBrokerGUIEvents_EventProvider
    {
        /// <summary>
        /// The broker GUI provider forwards the same way, so these events can be used only through
        /// _IBrokerGUIEvents_Event, and each one goes to its own add_ and remove_ method.
        /// </summary>
        event _IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler _IBrokerGUIEvents_Event.OnBrokerMainMenuCommand { add { add_OnBrokerMainMenuCommand(value); } remove { remove_OnBrokerMainMenuCommand(value); } }
        event _IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler _IBrokerGUIEvents_Event.OnBrokerContextMenuCommand { add { add_OnBrokerContextMenuCommand(value); } remove { remove_OnBrokerContextMenuCommand(value); } }
        /// <summary>
        /// One member per event of _IBrokerGUIEvents_Event; adding an event there means adding its
        /// forwarding member here.
        /// </summary>
        event _IBrokerGUIEvents_OnBrokerRowDblClickEventHandler _IBrokerGUIEvents_Event.OnBrokerRowDblClick { add { add_OnBrokerRowDblClick(value); } remove { remove_OnBrokerRowDblClick(value); } }
    }
}
