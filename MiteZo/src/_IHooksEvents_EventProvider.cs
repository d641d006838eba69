/*
 * Adapts a COM connection-point event source to .NET event subscription. The constructor keeps the
 * given object as an IConnectionPointContainer. Each add_ method subscribes one handler by
 * advising a new _IHooksEvents_SinkHelper on a single connection point, which Init looks up the
 * first time it is needed. Each helper keeps the cookie from Advise and the one delegate it was
 * created for, and helpers of every event kind share one list. Each remove_ method unadvises the
 * first helper whose matching delegate equals the handler, and after the last one it releases the
 * connection point so the next add starts over through Init. Dispose unadvises whatever remains,
 * with add_, remove_ and Dispose all serialized on the instance monitor.
 */
#pragma warning disable 1591

namespace MiteZo
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;

    internal sealed partial class _IHooksEvents_EventProvider : 
        _IHooksEvents_Event, 
        IDisposable
    {
        /// <summary>
        /// Source of connection points, set once by the constructor and read only by Init, so it
        /// outlives any number of connect and release cycles.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per active subscription across all event kinds, each a
        /// _IHooksEvents_SinkHelper holding its Advise cookie. It is null before the first add and
        /// again after the last helper is removed or after Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface, set and cleared together with
        /// m_aEventSinkHelpers, so whenever it is non-null the list exists too. A null value is the
        /// signal that Init must run before the next Advise.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Fetches the connection point for one event interface and starts an empty helper list.
        /// Callers run it only under the instance lock and only while m_ConnectionPoint is null,
        /// when the list is null as well, so no list holding live helpers is ever replaced.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ConnectionPoint = null;
            // Interface identifier for the lookup. FindConnectionPoint takes the Guid by
            // reference, which is why it sits in a local instead of being passed inline.
            Guid tmp = new Guid(0x3ebd5210, 0xc4e9, 0x4602, 0x92, 0x68, 0x20, 0xf0, 0xcb, 0x7b, 0x25, 0x84);
            // With the standard interop signature a failing HRESULT surfaces as an exception,
            // which propagates out of the calling add_ method after its finally releases the lock.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out ConnectionPoint);
            // Assigned only after the lookup returns, so a throw above leaves m_ConnectionPoint
            // null and the next add_ call simply retries Init.
            this.m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
            // A new list on every Init. Helpers advised on an earlier, already released connection
            // point are therefore never mixed with helpers on the new one.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes handler by giving it its own sink helper and its own Advise connection.
        /// Calling it twice with the same delegate creates two helpers, and each one needs its own
        /// remove call.
        /// </summary>
        public void add_OnSymbolChanged(_IHooksEvents_OnSymbolChangedEventHandler handler)
        {
            // The lock on this instance serializes the lazy Init, the Advise call and the list
            // update against concurrent adds, removes and Dispose.
            Monitor.Enter(this);
            try
            {
                // Null means either nothing has been subscribed yet or the last helper was
                // removed. In both cases the list is null too, so Init must run before the Advise
                // and Add below.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new helper per subscription, so each handler gets a distinct cookie and can be
                // unadvised without disturbing other subscribers.
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise hands the helper to the COM source as the sink and returns the cookie
                // that Unadvise needs later. If Advise throws, the helper is never added to the
                // list and finally still releases the lock.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnSymbolChangedDelegate = handler;
                // Being in the shared list is what lets remove_OnSymbolChanged find this
                // subscription by its delegate and lets Dispose find it by its cookie.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Exit in finally keeps the monitor balanced even when Init or Advise throws.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose OnSymbolChanged delegate equals handler. Delegate
        /// equality compares target and method, so a newly built delegate for the same method on
        /// the same object still matches. At most one helper goes per call, and a handler that was
        /// never added changes nothing.
        /// </summary>
        public void remove_OnSymbolChanged(_IHooksEvents_OnSymbolChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means no subscription is active, so there is nothing to unadvise and
                // no COM call is made.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is the size before removal. The loop breaks right after its single
                    // RemoveAt, so the indices that RemoveAt shifts are never read.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // The null check skips helpers created by the other add_ methods, which
                        // carry their delegate in a different field. It also means a null handler
                        // never matches anything.
                        if ((sinkHelper.m_OnSymbolChangedDelegate != null) && sinkHelper.m_OnSymbolChangedDelegate.Equals(handler))
                        {
                            // The helper leaves the list first and is then unadvised with the
                            // cookie it stored when it was added.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count <= 1 means this was the only helper, so the list is now empty.
                            // With count 1, RemoveAt leaves zero entries and teardown runs. With
                            // count 3, two entries remain and the connection point is kept for
                            // them.
                            if (count <= 1)
                            {
                                // Releasing the runtime callable wrapper and nulling both fields
                                // returns the provider to its initial state, so the next add_ of
                                // any event calls Init again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Released on every path, including a throw from Unadvise or ReleaseComObject.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same subscription steps, but stores the handler in the helper's
        /// m_OnQuoteChangedDelegate, the field remove_OnQuoteChanged compares against.
        /// </summary>
        public void add_OnQuoteChanged(_IHooksEvents_OnQuoteChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Any add_ method may be the one that triggers Init. The connection point is
                // shared by all event kinds, so a quote subscription made after a symbol
                // subscription reuses it.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // The cookie returned here belongs to this helper alone and is the only handle
                // kept for undoing this Advise.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnQuoteChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Searches only m_OnQuoteChangedDelegate, so helpers registered for any other event are
        /// never removed by this method.
        /// </summary>
        public void remove_OnQuoteChanged(_IHooksEvents_OnQuoteChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Example: with helpers listed as symbol, quote, quote and handler equal to
                    // both quote delegates, the loop stops at index 1. That leaves one quote
                    // helper, which a second call would remove.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnQuoteChangedDelegate != null) && sinkHelper.m_OnQuoteChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The connection point goes only when the removed helper was the last
                            // of any kind. A remaining helper for any other event keeps it alive.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers handler through m_OnBarsChangedDelegate. A null handler is still advised and
        /// listed, but no remove call can match it afterwards, so that helper stays until Dispose.
        /// </summary>
        public void add_OnBarsChanged(_IHooksEvents_OnBarsChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The null check runs inside the lock, so two threads adding at the same moment
                // cannot both run Init.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise runs under the same lock as the null check above, so a concurrent remove
                // cannot release the connection point between the two.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnBarsChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one bars-changed subscription, unadvising it with the cookie that
        /// add_OnBarsChanged saved.
        /// </summary>
        public void remove_OnBarsChanged(_IHooksEvents_OnBarsChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // For multicast delegates, Equals compares whole invocation lists, so
                        // handler must equal the delegate exactly as it was added.
                        if ((sinkHelper.m_OnBarsChangedDelegate != null) && sinkHelper.m_OnBarsChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                // The list reference is dropped here too, so a later remove call
                                // sees null and returns without entering the loop.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes handler for the bars-received callback. The helper's m_OnBarsReceivedDelegate
        /// receives the handler only after Advise succeeds.
        /// </summary>
        public void add_OnBarsReceived(_IHooksEvents_OnBarsReceivedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnBarsReceivedDelegate = handler;
                // The list holds helpers of every event kind in the order they were added, and
                // that is the order removes and Dispose walk it in.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Undoes one add_OnBarsReceived. If several helpers hold equal bars-received delegates,
        /// the earliest one added is removed.
        /// </summary>
        public void remove_OnBarsReceived(_IHooksEvents_OnBarsReceivedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnBarsReceivedDelegate != null) && sinkHelper.m_OnBarsReceivedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie of the matching helper only, so every other
                            // subscriber stays connected.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // With this set to null, the next add_ sees m_ConnectionPoint null
                                // and builds a fresh list in Init.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Attaches handler to the place-order callback via m_OnPlaceOrderDelegate. Each call costs
        /// one Advise on the shared connection point.
        /// </summary>
        public void add_OnPlaceOrder(_IHooksEvents_OnPlaceOrderEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Runs only on the very first subscription, or after every earlier one has
                    // been removed.
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnPlaceOrderDelegate = handler;
                // Once listed, the helper is reachable by remove_OnPlaceOrder through its delegate
                // and by Dispose through its cookie.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches one place-order handler. When the list is null or no helper matches, it returns
        /// without calling into COM.
        /// </summary>
        public void remove_OnPlaceOrder(_IHooksEvents_OnPlaceOrderEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnPlaceOrderDelegate != null) && sinkHelper.m_OnPlaceOrderDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with two helpers listed, count is 2. After one is removed,
                            // the connection point and the one-entry list are both kept.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a cancel-all-orders handler in m_OnCancelAllOrdersDelegate of a new helper.
        /// </summary>
        public void add_OnCancelAllOrders(_IHooksEvents_OnCancelAllOrdersEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // The local starts at zero only because it is declared before the call. The value
                // stored on the helper is the one Advise writes.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnCancelAllOrdersDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose cancel-all-orders delegate equals handler. If that helper
        /// was the only one listed, it also tears down the connection point.
        /// </summary>
        public void remove_OnCancelAllOrders(_IHooksEvents_OnCancelAllOrdersEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnCancelAllOrdersDelegate != null) && sinkHelper.m_OnCancelAllOrdersDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise comes after RemoveAt but before the count check, so the
                            // connection point is still live for this call even when it is about
                            // to be released.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes handler for the cancel-by-order-ID callback through
        /// m_OnCancelOrderByOrderIDDelegate.
        /// </summary>
        public void add_OnCancelOrderByOrderID(_IHooksEvents_OnCancelOrderByOrderIDEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Because the lock is held across Advise, a Dispose on another thread waits until
                // this helper is listed, and therefore unadvises it too.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnCancelOrderByOrderIDDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Checks only m_OnCancelOrderByOrderIDDelegate, so handlers of the other cancel events are
        /// left alone.
        /// </summary>
        public void remove_OnCancelOrderByOrderID(_IHooksEvents_OnCancelOrderByOrderIDEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnCancelOrderByOrderIDDelegate != null) && sinkHelper.m_OnCancelOrderByOrderIDDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                // Release happens under the lock. An add_ on another thread waits,
                                // then sees null and calls Init, instead of advising on a released
                                // wrapper.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds one cancel-order subscription, stored in m_OnCancelOrderDelegate.
        /// </summary>
        public void add_OnCancelOrder(_IHooksEvents_OnCancelOrderEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnCancelOrderDelegate = handler;
                // The helper enters the list only after its cookie and delegate are both set, so
                // any later walk over the list sees a complete helper.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one cancel-order subscription. It is separate from remove_OnCancelOrderByOrderID
        /// because it compares m_OnCancelOrderDelegate.
        /// </summary>
        public void remove_OnCancelOrder(_IHooksEvents_OnCancelOrderEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // A handler added twice needs two calls here, since each call stops at the
                        // first match.
                        if ((sinkHelper.m_OnCancelOrderDelegate != null) && sinkHelper.m_OnCancelOrderDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a close-position handler, kept in m_OnClosePositionDelegate of its own helper.
        /// </summary>
        public void add_OnClosePosition(_IHooksEvents_OnClosePositionEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // A second close-position handler gets its own cookie here, independent of the
                // first.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnClosePositionDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Undoes one add_OnClosePosition using the same first-match rule as the other remove_
        /// methods.
        /// </summary>
        public void remove_OnClosePosition(_IHooksEvents_OnClosePositionEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnClosePositionDelegate != null) && sinkHelper.m_OnClosePositionDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with a single close-position helper and nothing else
                            // listed, count is 1. This removal then releases the connection point
                            // and sets both fields to null.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a close-all-positions handler, kept in m_OnCloseAllPositionsDelegate.
        /// </summary>
        public void add_OnCloseAllPositions(_IHooksEvents_OnCloseAllPositionsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // If an earlier Init threw, the field is still null, so this call tries the
                    // lookup again.
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnCloseAllPositionsDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one close-all-positions handler. An unknown handler leaves the list and the
        /// connection point untouched.
        /// </summary>
        public void remove_OnCloseAllPositions(_IHooksEvents_OnCloseAllPositionsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnCloseAllPositionsDelegate != null) && sinkHelper.m_OnCloseAllPositionsDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The teardown here depends on the count taken before RemoveAt, not on
                            // the list's current size, which has already dropped by one.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a cancel-and-replace handler through m_OnCancelAndReplaceDelegate.
        /// </summary>
        public void add_OnCancelAndReplace(_IHooksEvents_OnCancelAndReplaceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise and the list update happen under one lock hold, so no other thread sees
                // the helper advised but not yet listed.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnCancelAndReplaceDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one cancel-and-replace handler by delegate equality.
        /// </summary>
        public void remove_OnCancelAndReplace(_IHooksEvents_OnCancelAndReplaceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnCancelAndReplaceDelegate != null) && sinkHelper.m_OnCancelAndReplaceDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // When other helpers remain, only this helper's advise connection ends
                            // and the shared connection point stays in place.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a time-and-sales handler in m_OnTimeSalesChangedDelegate. It is distinct from the
        /// absolute-base variant further down, which uses its own field.
        /// </summary>
        public void add_OnTimeSalesChanged(_IHooksEvents_OnTimeSalesChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Only this one delegate field is assigned on the helper.
                sinkHelper.m_OnTimeSalesChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one time-and-sales handler. It never touches helpers added through
        /// add_OnTimeSalesAbsoluteBaseChanged.
        /// </summary>
        public void remove_OnTimeSalesChanged(_IHooksEvents_OnTimeSalesChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnTimeSalesChangedDelegate != null) && sinkHelper.m_OnTimeSalesChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // With the list nulled, Dispose later finds m_ConnectionPoint null
                                // and skips its unadvise loop.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a window-open handler, stored in m_OnWindowOpenDelegate.
        /// </summary>
        public void add_OnWindowOpen(_IHooksEvents_OnWindowOpenEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Every event kind uses the same Init and therefore the same interface
                    // identifier, so a single connection point serves all of them.
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnWindowOpenDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one window-open handler. The search is linear in the total number of helpers of
        /// all kinds.
        /// </summary>
        public void remove_OnWindowOpen(_IHooksEvents_OnWindowOpenEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnWindowOpenDelegate != null) && sinkHelper.m_OnWindowOpenDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with one window-open helper and one alert helper listed,
                            // count is 2, so removing the window-open helper keeps the connection
                            // for the alert helper.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a window-closing handler, stored in m_OnWindowClosingDelegate.
        /// </summary>
        public void add_OnWindowClosing(_IHooksEvents_OnWindowClosingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnWindowClosingDelegate = handler;
                // Nothing here deduplicates. Two adds of an equal delegate yield two entries and
                // two Advise connections.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one window-closing handler, matching on m_OnWindowClosingDelegate.
        /// </summary>
        public void remove_OnWindowClosing(_IHooksEvents_OnWindowClosingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnWindowClosingDelegate != null) && sinkHelper.m_OnWindowClosingDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // This branch runs at most once per connection point, since it sets
                            // m_ConnectionPoint to null and a new one comes only from Init.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a window-position-changing handler in m_OnWindowPosChangingDelegate.
        /// </summary>
        public void add_OnWindowPosChanging(_IHooksEvents_OnWindowPosChangingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise is the first call that touches COM in this method, unless Init ran just
                // above.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnWindowPosChangingDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one window-position-changing handler.
        /// </summary>
        public void remove_OnWindowPosChanging(_IHooksEvents_OnWindowPosChangingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnWindowPosChangingDelegate != null) && sinkHelper.m_OnWindowPosChangingDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie passed here is the one saved in add_OnWindowPosChanging
                            // for this exact helper.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a handler for saving a layout or page, stored in m_OnSavingLayoutOrPageDelegate.
        /// </summary>
        public void add_OnSavingLayoutOrPage(_IHooksEvents_OnSavingLayoutOrPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnSavingLayoutOrPageDelegate = handler;
                // After this Add, the list count is one higher, which is what the count <= 1 test
                // in every remove_ relies on.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one saving-layout-or-page handler.
        /// </summary>
        public void remove_OnSavingLayoutOrPage(_IHooksEvents_OnSavingLayoutOrPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnSavingLayoutOrPageDelegate != null) && sinkHelper.m_OnSavingLayoutOrPageDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: after two saving-layout adds and one removal, count was 2
                            // at the time of removal, so the connection point stays for the
                            // remaining helper.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a handler for loading a layout or page, kept in m_OnLoadingLayoutOrPageDelegate. It
        /// is separate from the saving field above.
        /// </summary>
        public void add_OnLoadingLayoutOrPage(_IHooksEvents_OnLoadingLayoutOrPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // If Init ran just before this line, this Advise is the first connection made on
                // the new connection point.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnLoadingLayoutOrPageDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one loading-layout-or-page handler. A saving handler is never matched here,
        /// since that field is not checked.
        /// </summary>
        public void remove_OnLoadingLayoutOrPage(_IHooksEvents_OnLoadingLayoutOrPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnLoadingLayoutOrPageDelegate != null) && sinkHelper.m_OnLoadingLayoutOrPageDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise runs under the lock, so no Dispose on another thread can
                            // unadvise the same cookie at the same time.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds an application-closing handler, stored in m_OnAppClosingDelegate.
        /// </summary>
        public void add_OnAppClosing(_IHooksEvents_OnAppClosingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Like every add_ method, this advises a fresh sink instead of reusing an existing
                // helper for the same event.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnAppClosingDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one application-closing handler.
        /// </summary>
        public void remove_OnAppClosing(_IHooksEvents_OnAppClosingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnAppClosingDelegate != null) && sinkHelper.m_OnAppClosingDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Removing the last application-closing helper releases the connection
                            // point only if no helper of any other event is left.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a symbol-group-change handler, stored in m_OnSymbolGroupChangeEventDelegate.
        /// </summary>
        public void add_OnSymbolGroupChangeEvent(_IHooksEvents_OnSymbolGroupChangeEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnSymbolGroupChangeEventDelegate = handler;
                // Listed alongside all other helpers, so Dispose unadvises it along with the rest.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one symbol-group-change handler, leaving interval-group-change helpers alone.
        /// </summary>
        public void remove_OnSymbolGroupChangeEvent(_IHooksEvents_OnSymbolGroupChangeEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnSymbolGroupChangeEventDelegate != null) && sinkHelper.m_OnSymbolGroupChangeEventDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Teardown here has the same effect as teardown in any other remove_,
                            // since every event shares the one connection point.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds an interval-group-change handler, stored in m_OnIntervalGroupChangeEventDelegate.
        /// </summary>
        public void add_OnIntervalGroupChangeEvent(_IHooksEvents_OnIntervalGroupChangeEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Each Advise here adds one more sink to the same connection point, so n adds
                // produce n cookies.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnIntervalGroupChangeEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one interval-group-change handler.
        /// </summary>
        public void remove_OnIntervalGroupChangeEvent(_IHooksEvents_OnIntervalGroupChangeEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnIntervalGroupChangeEventDelegate != null) && sinkHelper.m_OnIntervalGroupChangeEventDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with three helpers of other kinds plus this one, count is
                            // 4, so only this helper's cookie is unadvised.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a window-symbol-change handler, stored in m_OnWindowSymbolChangeDelegate. This
        /// field is distinct from m_OnSymbolChangedDelegate.
        /// </summary>
        public void add_OnWindowSymbolChange(_IHooksEvents_OnWindowSymbolChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Set after the cookie, but both are in place before the helper becomes visible in
                // the list.
                sinkHelper.m_OnWindowSymbolChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one window-symbol-change handler. Handlers added through add_OnSymbolChanged are
        /// not considered.
        /// </summary>
        public void remove_OnWindowSymbolChange(_IHooksEvents_OnWindowSymbolChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnWindowSymbolChangeDelegate != null) && sinkHelper.m_OnWindowSymbolChangeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // If this was the final subscription of any kind, the provider goes
                            // back to its unconnected state.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a handler for the absolute-base time-and-sales callback, stored in
        /// m_OnTimeSalesAbsoluteBaseChangedDelegate.
        /// </summary>
        public void add_OnTimeSalesAbsoluteBaseChanged(_IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // Shares the connection point with the plain time-and-sales subscription when both
                // are active.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnTimeSalesAbsoluteBaseChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one absolute-base time-and-sales handler, independently of
        /// remove_OnTimeSalesChanged.
        /// </summary>
        public void remove_OnTimeSalesAbsoluteBaseChanged(_IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnTimeSalesAbsoluteBaseChangedDelegate != null) && sinkHelper.m_OnTimeSalesAbsoluteBaseChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Only after the last helper of any kind is removed does the wrapper
                            // get released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds an entitlement handler, stored in m_OnEntitledValidDelegate.
        /// </summary>
        public void add_OnEntitledValid(_IHooksEvents_OnEntitledValidEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                // If this throws, the exception leaves the method after finally exits the monitor,
                // and the list is unchanged.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnEntitledValidDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one entitlement handler.
        /// </summary>
        public void remove_OnEntitledValid(_IHooksEvents_OnEntitledValidEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnEntitledValidDelegate != null) && sinkHelper.m_OnEntitledValidDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: if this entitlement helper was the only entry, count is 1,
                            // so the list and connection point are both cleared here.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds an alert handler, stored in m_OnAlertDelegate.
        /// </summary>
        public void add_OnAlert(_IHooksEvents_OnAlertEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IHooksEvents_SinkHelper sinkHelper = new _IHooksEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnAlertDelegate = handler;
                // From here until a matching remove_OnAlert or Dispose, the alert helper stays
                // advised on the connection point.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one alert handler, following the same lock, match, unadvise and teardown order
        /// as every other remove_.
        /// </summary>
        public void remove_OnAlert(_IHooksEvents_OnAlertEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnAlertDelegate != null) && sinkHelper.m_OnAlertDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Like every other remove_, this touches at most one helper per call,
                            // so repeated adds of the same alert handler need repeated removes.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container only. No COM call is made until the first add_ reaches Init.
        /// </summary>
        public _IHooksEvents_EventProvider(object container)
        {
            // The cast queries the object for IConnectionPointContainer and throws
            // InvalidCastException when the object does not support it.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Unadvises every remaining helper and releases the connection point, invokes the Finalize
        /// method found on the runtime type through reflection, then tells the runtime not to
        /// finalize this object again.
        /// </summary>
        public void Dispose()
        {
            // The lock keeps Dispose from interleaving with an add_ or remove_ that is partway
            // through changing the list.
            Monitor.Enter(this);
            try
            {
                // Unadvise every sink still attached and release the connection point.
                if (this.m_ConnectionPoint != null)
                {
                    // The list is non-null here because it is created and cleared together with
                    // m_ConnectionPoint. The count is read once, since this loop does not change
                    // the list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IHooksEvents_SinkHelper sinkHelper = (_IHooksEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Each helper is unadvised by its own cookie, whatever event it serves.
                        // Entries are not removed one by one because the whole list is dropped
                        // afterwards.
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // With both fields null, a later add_ would start again through Init, using
                    // the container kept from the constructor.
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                // The lock is released before the reflective call below, so that call runs without
                // holding the monitor.
                Monitor.Exit(this);
            }
            // Looks up a non-public instance method named Finalize on the runtime type, inherited
            // ones included, and invokes it with no arguments. A second Dispose skips the block
            // above because the connection point is already null, but still reaches this call.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Takes the object off the finalization queue, so the runtime does not run Finalize
            // again after the explicit call above.
            GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
