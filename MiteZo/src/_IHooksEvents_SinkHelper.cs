/*
 * Receives all twenty-four _IHooksEvents callbacks and forwards each one, with its arguments
 * unchanged and in the same order, to the delegate held in its matching public field. The
 * constructor sets every field to null, and nothing in this class assigns a handler, so until
 * outside code does, each callback returns without effect. No method returns a value or keeps
 * state between calls, so the class needs no particular call order. Exceptions thrown by a handler
 * are not caught and leave the callback method.
 */
namespace MiteZo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the _IHooksEvents methods of this object, and
    /// FHidden hides the type from type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IHooksEvents_SinkHelper : _IHooksEvents
    {
        /// <summary>
        /// There is one delegate field per callback below, and each callback reads only the field
        /// named after it. They are public fields rather than events, so any code holding this
        /// object can replace or combine them directly.
        /// </summary>
        public _IHooksEvents_OnSymbolChangedEventHandler m_OnSymbolChangedDelegate;
        public _IHooksEvents_OnQuoteChangedEventHandler m_OnQuoteChangedDelegate;
        public _IHooksEvents_OnBarsChangedEventHandler m_OnBarsChangedDelegate;
        public _IHooksEvents_OnBarsReceivedEventHandler m_OnBarsReceivedDelegate;
        public _IHooksEvents_OnPlaceOrderEventHandler m_OnPlaceOrderDelegate;
        public _IHooksEvents_OnCancelAllOrdersEventHandler m_OnCancelAllOrdersDelegate;
        public _IHooksEvents_OnCancelOrderByOrderIDEventHandler m_OnCancelOrderByOrderIDDelegate;
        public _IHooksEvents_OnCancelOrderEventHandler m_OnCancelOrderDelegate;
        public _IHooksEvents_OnClosePositionEventHandler m_OnClosePositionDelegate;
        public _IHooksEvents_OnCloseAllPositionsEventHandler m_OnCloseAllPositionsDelegate;
        public _IHooksEvents_OnCancelAndReplaceEventHandler m_OnCancelAndReplaceDelegate;
        public _IHooksEvents_OnTimeSalesChangedEventHandler m_OnTimeSalesChangedDelegate;
        public _IHooksEvents_OnWindowOpenEventHandler m_OnWindowOpenDelegate;
        public _IHooksEvents_OnWindowClosingEventHandler m_OnWindowClosingDelegate;
        public _IHooksEvents_OnWindowPosChangingEventHandler m_OnWindowPosChangingDelegate;
        public _IHooksEvents_OnSavingLayoutOrPageEventHandler m_OnSavingLayoutOrPageDelegate;
        public _IHooksEvents_OnLoadingLayoutOrPageEventHandler m_OnLoadingLayoutOrPageDelegate;
        public _IHooksEvents_OnAppClosingEventHandler m_OnAppClosingDelegate;
        public _IHooksEvents_OnSymbolGroupChangeEventEventHandler m_OnSymbolGroupChangeEventDelegate;
        public _IHooksEvents_OnIntervalGroupChangeEventEventHandler m_OnIntervalGroupChangeEventDelegate;
        public _IHooksEvents_OnWindowSymbolChangeEventHandler m_OnWindowSymbolChangeDelegate;
        public _IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler m_OnTimeSalesAbsoluteBaseChangedDelegate;
        public _IHooksEvents_OnEntitledValidEventHandler m_OnEntitledValidDelegate;
        public _IHooksEvents_OnAlertEventHandler m_OnAlertDelegate;
        /// <summary>
        /// Starts at 0. It is public, and no method of this class reads it or changes it after
        /// construction.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. It sets
        /// all twenty-four handlers to null and the cookie to 0, which matches the fields' default
        /// values.
        /// </summary>
        internal _IHooksEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnSymbolChangedDelegate = null;
            this.m_OnQuoteChangedDelegate = null;
            this.m_OnBarsChangedDelegate = null;
            this.m_OnBarsReceivedDelegate = null;
            this.m_OnPlaceOrderDelegate = null;
            this.m_OnCancelAllOrdersDelegate = null;
            this.m_OnCancelOrderByOrderIDDelegate = null;
            this.m_OnCancelOrderDelegate = null;
            this.m_OnClosePositionDelegate = null;
            this.m_OnCloseAllPositionsDelegate = null;
            this.m_OnCancelAndReplaceDelegate = null;
            this.m_OnTimeSalesChangedDelegate = null;
            this.m_OnWindowOpenDelegate = null;
            this.m_OnWindowClosingDelegate = null;
            this.m_OnWindowPosChangingDelegate = null;
            this.m_OnSavingLayoutOrPageDelegate = null;
            this.m_OnLoadingLayoutOrPageDelegate = null;
            this.m_OnAppClosingDelegate = null;
            this.m_OnSymbolGroupChangeEventDelegate = null;
            this.m_OnIntervalGroupChangeEventDelegate = null;
            this.m_OnWindowSymbolChangeDelegate = null;
            this.m_OnTimeSalesAbsoluteBaseChangedDelegate = null;
            this.m_OnEntitledValidDelegate = null;
            this.m_OnAlertDelegate = null;
        }

        public void OnAlert()
        {
            // Copying the field to a local first keeps the null check and the invocation on one
            // delegate instance. Every callback below repeats this pattern, so a handler removed
            // on another thread between the two steps cannot cause a NullReferenceException.
            _IHooksEvents_OnAlertEventHandler m_OnAlertDelegate = this.m_OnAlertDelegate;
            if (m_OnAlertDelegate != null)
            {
                // If the field holds a combined delegate, each handler runs in the order it was
                // added. An exception from one handler stops the rest and propagates out of
                // OnAlert.
                m_OnAlertDelegate();
            }
        }

        public void OnAppClosing()
        {
            _IHooksEvents_OnAppClosingEventHandler m_OnAppClosingDelegate = this.m_OnAppClosingDelegate;
            if (m_OnAppClosingDelegate != null)
            {
                m_OnAppClosingDelegate();
            }
        }

        /// <summary>
        /// The interval arrives as an int and is handed on unchanged. OnBarsReceived below has the
        /// same shape but its own field, so a handler attached to one never sees calls to the
        /// other.
        /// </summary>
        public void OnBarsChanged(int pInterval)
        {
            _IHooksEvents_OnBarsChangedEventHandler m_OnBarsChangedDelegate = this.m_OnBarsChangedDelegate;
            if (m_OnBarsChangedDelegate != null)
            {
                m_OnBarsChangedDelegate(pInterval);
            }
        }

        public void OnBarsReceived(int pInterval)
        {
            _IHooksEvents_OnBarsReceivedEventHandler m_OnBarsReceivedDelegate = this.m_OnBarsReceivedDelegate;
            if (m_OnBarsReceivedDelegate != null)
            {
                m_OnBarsReceivedDelegate(pInterval);
            }
        }

        public void OnCancelAllOrders()
        {
            _IHooksEvents_OnCancelAllOrdersEventHandler m_OnCancelAllOrdersDelegate = this.m_OnCancelAllOrdersDelegate;
            if (m_OnCancelAllOrdersDelegate != null)
            {
                m_OnCancelAllOrdersDelegate();
            }
        }

        /// <summary>
        /// The three doubles keep their positional order, so a handler that mixed up dNewPrice and
        /// dNewLimitPrice would read each as the other. For example, a call with ("7", 10.5, 11.0,
        /// 100) gives the handler exactly those four values in that order.
        /// </summary>
        public void OnCancelAndReplace(string bstrOrderID, double dNewPrice, double dNewLimitPrice, double dNewQty)
        {
            _IHooksEvents_OnCancelAndReplaceEventHandler m_OnCancelAndReplaceDelegate = this.m_OnCancelAndReplaceDelegate;
            if (m_OnCancelAndReplaceDelegate != null)
            {
                m_OnCancelAndReplaceDelegate(bstrOrderID, dNewPrice, dNewLimitPrice, dNewQty);
            }
        }

        /// <summary>
        /// The order arrives as a single string and is forwarded as is. No parsing or checking
        /// happens here, so a null or malformed value reaches the handler unchanged.
        /// </summary>
        public void OnCancelOrder(string bstrOrderXML)
        {
            _IHooksEvents_OnCancelOrderEventHandler m_OnCancelOrderDelegate = this.m_OnCancelOrderDelegate;
            if (m_OnCancelOrderDelegate != null)
            {
                m_OnCancelOrderDelegate(bstrOrderXML);
            }
        }

        public void OnCancelOrderByOrderID(string bstrOrderID)
        {
            _IHooksEvents_OnCancelOrderByOrderIDEventHandler m_OnCancelOrderByOrderIDDelegate = this.m_OnCancelOrderByOrderIDDelegate;
            if (m_OnCancelOrderByOrderIDDelegate != null)
            {
                m_OnCancelOrderByOrderIDDelegate(bstrOrderID);
            }
        }

        /// <summary>
        /// As with the order callbacks, the position string passes straight through. Any validation
        /// is left to the handler.
        /// </summary>
        public void OnClosePosition(string bstrPositionXML)
        {
            _IHooksEvents_OnClosePositionEventHandler m_OnClosePositionDelegate = this.m_OnClosePositionDelegate;
            if (m_OnClosePositionDelegate != null)
            {
                m_OnClosePositionDelegate(bstrPositionXML);
            }
        }

        public void OnCloseAllPositions()
        {
            _IHooksEvents_OnCloseAllPositionsEventHandler m_OnCloseAllPositionsDelegate = this.m_OnCloseAllPositionsDelegate;
            if (m_OnCloseAllPositionsDelegate != null)
            {
                m_OnCloseAllPositionsDelegate();
            }
        }

        public void OnEntitledValid()
        {
            _IHooksEvents_OnEntitledValidEventHandler m_OnEntitledValidDelegate = this.m_OnEntitledValidDelegate;
            if (m_OnEntitledValidDelegate != null)
            {
                m_OnEntitledValidDelegate();
            }
        }

        /// <summary>
        /// Both the old and the new int are forwarded, so a handler can compare them. A call with
        /// ("g", 5, 15) reaches it as those same three values, with no check here that the two ints
        /// differ.
        /// </summary>
        public void OnIntervalGroupChangeEvent(string bstrGroupID, int pOldInterval, int pNewInterval)
        {
            _IHooksEvents_OnIntervalGroupChangeEventEventHandler m_OnIntervalGroupChangeEventDelegate = this.m_OnIntervalGroupChangeEventDelegate;
            if (m_OnIntervalGroupChangeEventDelegate != null)
            {
                m_OnIntervalGroupChangeEventDelegate(bstrGroupID, pOldInterval, pNewInterval);
            }
        }

        /// <summary>
        /// OnLoadingLayoutOrPage and OnSavingLayoutOrPage each take one string but use separate
        /// fields. A single handler method serves both only if it is assigned to each field.
        /// </summary>
        public void OnLoadingLayoutOrPage(string eventData)
        {
            _IHooksEvents_OnLoadingLayoutOrPageEventHandler m_OnLoadingLayoutOrPageDelegate = this.m_OnLoadingLayoutOrPageDelegate;
            if (m_OnLoadingLayoutOrPageDelegate != null)
            {
                m_OnLoadingLayoutOrPageDelegate(eventData);
            }
        }

        public void OnPlaceOrder(string orderXML)
        {
            _IHooksEvents_OnPlaceOrderEventHandler m_OnPlaceOrderDelegate = this.m_OnPlaceOrderDelegate;
            if (m_OnPlaceOrderDelegate != null)
            {
                m_OnPlaceOrderDelegate(orderXML);
            }
        }

        public void OnQuoteChanged(string pcSymbol)
        {
            _IHooksEvents_OnQuoteChangedEventHandler m_OnQuoteChangedDelegate = this.m_OnQuoteChangedDelegate;
            if (m_OnQuoteChangedDelegate != null)
            {
                m_OnQuoteChangedDelegate(pcSymbol);
            }
        }

        public void OnSavingLayoutOrPage(string eventData)
        {
            _IHooksEvents_OnSavingLayoutOrPageEventHandler m_OnSavingLayoutOrPageDelegate = this.m_OnSavingLayoutOrPageDelegate;
            if (m_OnSavingLayoutOrPageDelegate != null)
            {
                m_OnSavingLayoutOrPageDelegate(eventData);
            }
        }

        public void OnSymbolChanged(string pSymbol)
        {
            _IHooksEvents_OnSymbolChangedEventHandler m_OnSymbolChangedDelegate = this.m_OnSymbolChangedDelegate;
            if (m_OnSymbolChangedDelegate != null)
            {
                m_OnSymbolChangedDelegate(pSymbol);
            }
        }

        /// <summary>
        /// The old and new values are ints here, not strings, and the handler receives them in the
        /// order old, then new.
        /// </summary>
        public void OnSymbolGroupChangeEvent(string bstrGroupID, int pOldSymbol, int pNewSymbol)
        {
            _IHooksEvents_OnSymbolGroupChangeEventEventHandler m_OnSymbolGroupChangeEventDelegate = this.m_OnSymbolGroupChangeEventDelegate;
            if (m_OnSymbolGroupChangeEventDelegate != null)
            {
                m_OnSymbolGroupChangeEventDelegate(bstrGroupID, pOldSymbol, pNewSymbol);
            }
        }

        /// <summary>
        /// Two ints are forwarded in order, pSymbol first and symbolBase second, with no range
        /// check on either.
        /// </summary>
        public void OnTimeSalesAbsoluteBaseChanged(int pSymbol, int symbolBase)
        {
            _IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler m_OnTimeSalesAbsoluteBaseChangedDelegate = this.m_OnTimeSalesAbsoluteBaseChangedDelegate;
            if (m_OnTimeSalesAbsoluteBaseChangedDelegate != null)
            {
                m_OnTimeSalesAbsoluteBaseChangedDelegate(pSymbol, symbolBase);
            }
        }

        public void OnTimeSalesChanged(int pSymbol)
        {
            _IHooksEvents_OnTimeSalesChangedEventHandler m_OnTimeSalesChangedDelegate = this.m_OnTimeSalesChangedDelegate;
            if (m_OnTimeSalesChangedDelegate != null)
            {
                m_OnTimeSalesChangedDelegate(pSymbol);
            }
        }

        /// <summary>
        /// The windowTypeFlags value is passed through without inspection. OnWindowOpen and
        /// OnWindowPosChanging below take the same three arguments, but each reads its own field.
        /// </summary>
        public void OnWindowClosing(int lChartSlot, int viewID, windowTypeFlags windowType)
        {
            _IHooksEvents_OnWindowClosingEventHandler m_OnWindowClosingDelegate = this.m_OnWindowClosingDelegate;
            if (m_OnWindowClosingDelegate != null)
            {
                m_OnWindowClosingDelegate(lChartSlot, viewID, windowType);
            }
        }

        public void OnWindowOpen(int lChartSlot, int viewID, windowTypeFlags windowType)
        {
            _IHooksEvents_OnWindowOpenEventHandler m_OnWindowOpenDelegate = this.m_OnWindowOpenDelegate;
            if (m_OnWindowOpenDelegate != null)
            {
                m_OnWindowOpenDelegate(lChartSlot, viewID, windowType);
            }
        }

        public void OnWindowPosChanging(int lChartSlot, int viewID, windowTypeFlags windowType)
        {
            _IHooksEvents_OnWindowPosChangingEventHandler m_OnWindowPosChangingDelegate = this.m_OnWindowPosChangingDelegate;
            if (m_OnWindowPosChangingDelegate != null)
            {
                m_OnWindowPosChangingDelegate(lChartSlot, viewID, windowType);
            }
        }

        /// <summary>
        /// The string comes third, between the two ints and the flags. The delegate type fixes this
        /// order, so a handler must declare its parameters to match.
        /// </summary>
        public void OnWindowSymbolChange(int lChartSlot, int viewID, string bstrSymbol, windowTypeFlags windowType)
        {
            _IHooksEvents_OnWindowSymbolChangeEventHandler m_OnWindowSymbolChangeDelegate = this.m_OnWindowSymbolChangeDelegate;
            if (m_OnWindowSymbolChangeDelegate != null)
            {
                m_OnWindowSymbolChangeDelegate(lChartSlot, viewID, bstrSymbol, windowType);
            }
        }
    }
}
