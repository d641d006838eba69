/*
 * Bridges a COM object's outgoing event interface to eight .NET events. The constructor stores the
 * object as a connection point container. The first subscription to any event looks up one shared
 * connection point for a fixed interface ID. Every add creates a new sink helper, advises it on
 * that point, stores the returned cookie and the one delegate in it, and appends it to a shared
 * list. Every remove detaches the first matching sink for that event and releases the connection
 * point once the last sink is gone, and Dispose detaches whatever sinks remain, all under a lock
 * on the provider instance.
 */
namespace IQFEEDYLib
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices.ComTypes;

    //
    // --- EventProvider wrapper ---
    //
    internal sealed class _DIQFeedYEvents_EventProvider : _DIQFeedYEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared, so Init can look up the connection point
        /// again after the last sink has been removed and the point released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add across all eight events, in subscription order.
        /// It is null before the first add and again after the connection point is released.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared by all eight events; null means no subscription is active and the next add has to
        /// call Init first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only under the caller's lock and only when m_ConnectionPoint is null; it asks the
        /// container for the connection point of the fixed event interface ID and starts a fresh,
        /// empty sink list in place of any earlier one.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            Guid eventsGuid = new Guid("8BFB318B-FFCB-4502-9EDA-709114D95F19");
            // The point arrives through an out parameter into a local and is stored in the field
            // only after the call returns, so a throwing lookup leaves m_ConnectionPoint null and
            // the next add tries again.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out tmpConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint) tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Each of the eight events below uses this same add and remove logic, differing only in
        /// which delegate field of the sink helper it sets and compares.
        /// </summary>
        public event _DIQFeedYEvents_IQConnectStatusEventHandler IQConnectStatus
        {
            add
            {
                // Locking on the instance serializes adds, removes and Dispose, since all of them
                // read and replace the same fields and the same list.
                Monitor.Enter(this);
                try
                {
                    // Lazy setup: nothing is looked up until the first subscriber arrives, and the
                    // lookup runs again after the last one has been removed.
                    if (m_ConnectionPoint == null) Init();
            
                    // A separate sink and a separate Advise call are made for every subscription,
                    // even when the same delegate is added twice, so each gets its own cookie and
                    // its own list entry.
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    // Advise registers the sink with the COM source and returns the cookie that
                    // Unadvise later needs to detach exactly this sink; if it throws, nothing
                    // reaches the list.
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    // The cookie is kept on the sink because remove and Dispose only have the list
                    // entries to work from.
                    eventSink.m_dwCookie = cookie;
                    // Only this one delegate field is set here, which is what lets the
                    // IQConnectStatus remove tell this sink apart from the other events' sinks in
                    // the same list.
                    eventSink.m_IQConnectStatusDelegate = value;
                    // The sink joins the list only after the advise succeeded and its cookie and
                    // delegate are filled in.
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // A null list means Init never ran or the connection point was already
                    // released, so the remove then changes nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        // The count is read before any removal; it bounds the loop and also
                        // decides below whether the removed sink was the last one.
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            // Scans from the oldest entry and stops at the first match, so one
                            // remove detaches one sink; a delegate that was never added matches
                            // nothing and the call changes nothing.
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                // Delegate equality compares target and method, so a new delegate
                                // built from the same method on the same object matches the one
                                // added earlier; sinks added for other events have this field
                                // unset and fail the null test.
                                if ((tmp.m_IQConnectStatusDelegate != null) && (tmp.m_IQConnectStatusDelegate.Equals(value)))
                                {
                                    // The break right after this removal means the loop never
                                    // reads an index shifted by RemoveAt.
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    // tmpInt is the count before removal, so this holds only when
                                    // the list had one entry and is now empty. Example: with one
                                    // QuoteMessage and one IQConnectStatus sink, tmpInt is 2, so
                                    // removing the IQConnectStatus handler keeps the point alive
                                    // for the QuoteMessage sink.
                                    if (tmpInt <= 1)
                                    {
                                        // Releasing the wrapper and nulling both fields returns
                                        // the provider to its starting state; the next add of any
                                        // event runs Init again.
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// NewsMessage shares the list and connection point with the other events, and its sinks
        /// are told apart by the news delegate field.
        /// </summary>
        public event _DIQFeedYEvents_NewsMessageEventHandler NewsMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) Init();
            
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    eventSink.m_dwCookie = cookie;
                    // Only the news delegate field of this new sink is filled in, so only a
                    // NewsMessage remove can match it.
                    eventSink.m_NewsMessageDelegate = value;
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                if ((tmp.m_NewsMessageDelegate != null) && (tmp.m_NewsMessageDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    // Because tmpInt counts sinks of every event, removing the
                                    // last news handler does not release the connection point
                                    // while any other event still has a sink.
                                    if (tmpInt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// Adding a SystemMessage handler while no sinks exist triggers Init, just as for any other
        /// event.
        /// </summary>
        public event _DIQFeedYEvents_SystemMessageEventHandler SystemMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) Init();
            
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    // Every add issues its own Advise, so three SystemMessage handlers mean three
                    // advised sinks and three cookies on the same connection point.
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    eventSink.m_dwCookie = cookie;
                    eventSink.m_SystemMessageDelegate = value;
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                // A handler removed twice is found the second time only if it was
                                // also added twice, since each add created exactly one entry.
                                if ((tmp.m_SystemMessageDelegate != null) && (tmp.m_SystemMessageDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if (tmpInt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// TimeStampMessage follows the same pattern, storing its handler in the sink's time-stamp
        /// delegate field.
        /// </summary>
        public event _DIQFeedYEvents_TimeStampMessageEventHandler TimeStampMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) Init();
            
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    eventSink.m_dwCookie = cookie;
                    eventSink.m_TimeStampMessageDelegate = value;
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                if ((tmp.m_TimeStampMessageDelegate != null) && (tmp.m_TimeStampMessageDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    // RemoveAt has already run when Unadvise is called, so if
                                    // Unadvise throws, the entry is gone from the list and the
                                    // finally block still releases the lock.
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if (tmpInt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// QuoteMessage follows the same add and remove pattern as the events above.
        /// </summary>
        public event _DIQFeedYEvents_QuoteMessageEventHandler QuoteMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) Init();
            
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    eventSink.m_dwCookie = cookie;
                    eventSink.m_QuoteMessageDelegate = value;
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                // Example: handlers A, B, A added for QuoteMessage become list
                                // entries 0, 1 and 2; removing A detaches entry 0 and leaves B and
                                // the second A, each with its own cookie.
                                if ((tmp.m_QuoteMessageDelegate != null) && (tmp.m_QuoteMessageDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if (tmpInt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// SummaryMessage follows the same pattern, storing its handler in the sink's summary
        /// delegate field.
        /// </summary>
        public event _DIQFeedYEvents_SummaryMessageEventHandler SummaryMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) Init();
            
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    eventSink.m_dwCookie = cookie;
                    eventSink.m_SummaryMessageDelegate = value;
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                if ((tmp.m_SummaryMessageDelegate != null) && (tmp.m_SummaryMessageDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if (tmpInt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        // Nulling the list as well as the point keeps the null
                                        // checks in remove and Dispose in step after a release.
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// RegionalMessage follows the same pattern, storing its handler in the sink's regional
        /// delegate field.
        /// </summary>
        public event _DIQFeedYEvents_RegionalMessageEventHandler RegionalMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) Init();
            
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    eventSink.m_dwCookie = cookie;
                    eventSink.m_RegionalMessageDelegate = value;
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                // Sinks added for the other seven events have this field unset and
                                // are passed over, so only RegionalMessage subscriptions can match
                                // here.
                                if ((tmp.m_RegionalMessageDelegate != null) && (tmp.m_RegionalMessageDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if (tmpInt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// FundamentalMessage follows the same pattern, storing its handler in the sink's
        /// fundamental delegate field.
        /// </summary>
        public event _DIQFeedYEvents_FundamentalMessageEventHandler FundamentalMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) Init();
            
                    _DIQFeedYEvents_SinkHelper eventSink = new _DIQFeedYEvents_SinkHelper();
                    int cookie;                    
                    m_ConnectionPoint.Advise(eventSink, out cookie);
                    eventSink.m_dwCookie = cookie;
                    eventSink.m_FundamentalMessageDelegate = value;
                    m_aEventSinkHelpers.Add(eventSink);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tmpInt = m_aEventSinkHelpers.Count;
                        if (0 < tmpInt)
                        {                       
                            for (int cIndex = 0; cIndex != tmpInt; ++cIndex)
                            {                                               
                                _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                                if ((tmp.m_FundamentalMessageDelegate != null) && (tmp.m_FundamentalMessageDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(cIndex);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    // Example: if the list held only this FundamentalMessage sink,
                                    // tmpInt is 1, so after the Unadvise the connection point is
                                    // released and both fields reset.
                                    if (tmpInt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
            
        /// <summary>
        /// The container is only cast and stored; no COM call is made until the first add. An
        /// object that does not expose IConnectionPointContainer makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public _DIQFeedYEvents_EventProvider(Object container) 
        {
            m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Detaches every remaining sink, whichever event it belongs to, so that a later add would
        /// start again from Init.
        /// </summary>
        public void Dispose()
        {
            Monitor.Enter(this);
            try
            {
                // Unadvise every sink still attached and release the connection point.
                if (m_ConnectionPoint != null)
                {
                    // Guarded by the connection point rather than the list; in the paths shown
                    // both are set together and cleared together, so Dispose before any add or
                    // after the last remove skips this block.
                    int tmpInt = m_aEventSinkHelpers.Count;
                    // Unlike remove, this loop does not shrink the list, so a plain ascending
                    // index visits every entry once.
                    for (int cIndex = 0; cIndex < tmpInt; ++cIndex)
                    {
                        _DIQFeedYEvents_SinkHelper tmp = (_DIQFeedYEvents_SinkHelper) m_aEventSinkHelpers[cIndex];
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
