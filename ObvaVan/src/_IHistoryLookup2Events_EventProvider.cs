/*
 * Bridges a COM object's outgoing event interface to eleven .NET events, holding the COM
 * connection point from the first subscription until the last helper is removed or Dispose runs.
 * Each add accessor calls Init lazily to look up the connection point on the container given to
 * the constructor. It then wraps the handler in a new sink helper, advises that helper, and keeps
 * the returned cookie on it. Each remove accessor finds the first helper whose slot for that event
 * equals the handler, unadvises it by cookie, and releases the connection point once no helpers
 * remain. All accessors and Dispose lock on the instance and share the connection point and helper
 * list, which are set and cleared together.
 */
using System;
using System.Runtime.InteropServices;
using ObvaVan;

namespace ObvaVan
{
    /// <summary>
    /// Each of the eleven events maps to one delegate slot on a sink helper, and one helper is
    /// advised per subscription. Two handlers on the same event, or one handler added twice,
    /// therefore produce two separate advisory connections with two cookies.
    /// </summary>
    internal sealed class _IHistoryLookup2Events_EventProvider : _IHistoryLookup2Events_Event, IDisposable
    {
        /// <summary>
        /// Set only by the constructor and read only by Init. Nothing in this class releases it, so
        /// the provider keeps the COM container reachable for as long as the provider lives.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, in subscription order. It is null before the
        /// first add and after the last removal or Dispose. Init, the last-removal branches and
        /// Dispose always set or clear it together with m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means no connection is open. Every add checks it to decide whether Init
        /// must run first, and Dispose checks it to decide whether there is anything to unadvise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The add and remove pattern shown here repeats for every other event; only the helper
        /// slot that is set and compared changes.
        /// </summary>
        public event _IHistoryLookup2Events_TickReceivedEventHandler TickReceived
        {
            add
            {
                // Locking the instance serializes adds, removes and Dispose. Two threads therefore
                // cannot both see a null connection point and each run Init, nor remove the same
                // helper twice.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Runs on the very first add, and again on the first add after the last
                        // handler was removed or Dispose ran. It opens the connection point and
                        // creates an empty helper list.
                        Init();
                    }

                    // A separate helper per add, rather than one shared sink, lets each handler be
                    // unadvised by its own cookie without touching the others.
                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    // Advise registers the helper as a sink on the connection point and returns a
                    // cookie naming that registration. If it throws, the helper never reaches the
                    // list, so no remove accessor will find it later.
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    // The cookie lives on the helper because Unadvise, both here in remove and in
                    // Dispose, needs exactly this value.
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    // Only the TickReceived slot is filled. The other events' remove accessors
                    // check their own slot, find null and skip this helper.
                    _IHistoryLookup2Events_SinkHelper.m_TickReceivedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // With no list (nothing subscribed yet, all handlers removed, or disposed),
                    // removing a handler changes nothing and raises no error.
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        // The count is read before any removal. The count == 1 test below
                        // therefore means this helper was the only one, and the list is empty
                        // after RemoveAt.
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate Equals compares target and method, so a new delegate for
                            // the same method on the same object still matches. The null check
                            // skips helpers that were created for other events.
                            if (_IHistoryLookup2Events_SinkHelper.m_TickReceivedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_TickReceivedDelegate.Equals(value))
                            {
                                // RemoveAt shifts later helpers down one place. That does no harm,
                                // because the loop stops at the break right after this match.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                // Example: with three helpers, count is 3 and the connection point
                                // stays open for the remaining two. With a single helper, count is
                                // 1, so the connection point is released and both fields are
                                // cleared, and the next add runs Init again.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first matching helper is removed. If the same handler
                                // was added twice, two removes are needed to end both
                                // registrations.
                                break;
                            }

                            // A handler that matches nothing walks the whole list and leaves every
                            // field unchanged.
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores and matches only the MinuteReceived slot. A helper from this add is never taken
        /// out by another event's remove accessor, even for an equal delegate.
        /// </summary>
        public event _IHistoryLookup2Events_MinuteReceivedEventHandler MinuteReceived
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Init is shared by all events. A MinuteReceived subscription after a
                        // TickReceived one reuses the open connection point and skips this call.
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    // Every event's helpers are advised on the same single connection point, each
                    // under its own cookie.
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    _IHistoryLookup2Events_SinkHelper.m_MinuteReceivedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        // This is the size of the list shared by all eleven events, not a count of
                        // MinuteReceived handlers alone.
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            if (_IHistoryLookup2Events_SinkHelper.m_MinuteReceivedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_MinuteReceivedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                // Because the connection point is shared, removing the last
                                // MinuteReceived handler releases it only if no other event's
                                // helpers remain. Example: one TickReceived and one MinuteReceived
                                // helper give count 2, so the connection point stays open.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_DayReceivedEventHandler DayReceived
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        // If Init throws during the lookup, m_ConnectionPoint stays null and the
                        // list is not created, so the next add simply tries Init again.
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    // The slot is assigned after Advise returns, so the helper is registered
                    // before it has a delegate; the lock does not stop the COM source from calling
                    // the sink in between.
                    _IHistoryLookup2Events_SinkHelper.m_DayReceivedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            // A helper is matched only on the DayReceived slot. A handler added to
                            // a different event is not removed here, even if it is the same
                            // method.
                            if (_IHistoryLookup2Events_SinkHelper.m_DayReceivedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_DayReceivedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise with the stored cookie ends only this helper's
                                // registration; every other helper keeps its own cookie and
                                // connection.
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_WeekReceivedEventHandler WeekReceived
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    // The out cookie starts at zero only to satisfy definite assignment; the value
                    // actually stored is the one Advise returns.
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    _IHistoryLookup2Events_SinkHelper.m_WeekReceivedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            // Checking the slot for null before Equals keeps Equals from running
                            // on helpers created for other events.
                            if (_IHistoryLookup2Events_SinkHelper.m_WeekReceivedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_WeekReceivedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                // Clearing the list as well as the connection point sets up the
                                // null check at the top of every remove accessor. Later removes
                                // then return at once instead of walking an empty list.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_MonthReceivedEventHandler MonthReceived
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    _IHistoryLookup2Events_SinkHelper.m_MonthReceivedDelegate = value;
                    // The helper joins the list only after its slot is set, so at no point does
                    // the list hold a helper without a delegate.
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            if (_IHistoryLookup2Events_SinkHelper.m_MonthReceivedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_MonthReceivedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                // Example: with TickReceived and MonthReceived each subscribed
                                // once, removing the MonthReceived handler sees count 2 and keeps
                                // the connection point for the TickReceived helper.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_AbortedLoadEventHandler AbortedLoad
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    // AbortedLoad uses its own slot on the same helper type, so its subscriptions
                    // share the connection point and list with the data events above.
                    _IHistoryLookup2Events_SinkHelper.m_AbortedLoadDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            // Removing a handler that was added only to a different event finds no
                            // helper here and changes nothing.
                            if (_IHistoryLookup2Events_SinkHelper.m_AbortedLoadDelegate != null && _IHistoryLookup2Events_SinkHelper.m_AbortedLoadDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Breaking right after a match also keeps the loop from reading
                                // past the shortened list, since count still holds the old size.
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_TickRequestCompletedEventHandler TickRequestCompleted
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    // The TickRequestCompleted slot is independent of TickReceived. The same
                    // handler attached to both needs one remove on each event.
                    _IHistoryLookup2Events_SinkHelper.m_TickRequestCompletedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            if (_IHistoryLookup2Events_SinkHelper.m_TickRequestCompletedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_TickRequestCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise runs after the helper has left the list, so the list no
                                // longer holds this helper even before the COM side is told.
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_MinuteRequestCompletedEventHandler MinuteRequestCompleted
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    // Each add of this event costs one more advisory connection on the COM object,
                    // however many handlers are already attached.
                    _IHistoryLookup2Events_SinkHelper.m_MinuteRequestCompletedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            if (_IHistoryLookup2Events_SinkHelper.m_MinuteRequestCompletedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_MinuteRequestCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                // A last removal here releases the shared connection point no
                                // matter which events were subscribed before. Any later add, to
                                // any event, reopens it through Init.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_DayRequestCompletedEventHandler DayRequestCompleted
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Reached only when the connection point is null, so Init never replaces
                        // an open connection point with a second one.
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    _IHistoryLookup2Events_SinkHelper.m_DayRequestCompletedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            // Equals on the stored delegate compares against the handler passed to
                            // remove. Removing with a lambda that was never stored as the same
                            // delegate finds nothing.
                            if (_IHistoryLookup2Events_SinkHelper.m_DayRequestCompletedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_DayRequestCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_WeekRequestCompletedEventHandler WeekRequestCompleted
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    // The helper keeps this delegate until the helper is removed or the list is
                    // dropped, so the handler's target stays reachable while subscribed.
                    _IHistoryLookup2Events_SinkHelper.m_WeekRequestCompletedDelegate = value;
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            if (_IHistoryLookup2Events_SinkHelper.m_WeekRequestCompletedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_WeekRequestCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie passed here is the one Advise returned for this
                                // helper in the add accessor.
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        public event _IHistoryLookup2Events_MonthRequestCompletedEventHandler MonthRequestCompleted
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = new _IHistoryLookup2Events_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(_IHistoryLookup2Events_SinkHelper, out pdwCookie);
                    _IHistoryLookup2Events_SinkHelper.m_dwCookie = pdwCookie;
                    _IHistoryLookup2Events_SinkHelper.m_MonthRequestCompletedDelegate = value;
                    // Shares the list with all other events, so the list order mixes helpers from
                    // every event in the order they were added.
                    m_aEventSinkHelpers.Add(_IHistoryLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int index = 0;
                        int count = m_aEventSinkHelpers.Count;

                        while (index < count)
                        {
                            _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                            if (_IHistoryLookup2Events_SinkHelper.m_MonthRequestCompletedDelegate != null && _IHistoryLookup2Events_SinkHelper.m_MonthRequestCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);

                                if (count == 1)
                                {
                                    // ReleaseComObject drops this wrapper's reference to the
                                    // connection point, which is why the field is nulled at once
                                    // and never used again.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }

                            index++;
                        }
                    }
                }
            }
        }

        // Constructor
        public _IHistoryLookup2Events_EventProvider(Object pContainer)
        {
            // The explicit cast throws InvalidCastException when the object does not support the
            // container interface. Nothing is looked up yet; the connection point is found later
            // by Init on the first add.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Callers run Init only under the lock and only when m_ConnectionPoint is null. It looks
        /// up the connection point for the interface named by the GUID below and starts an empty
        /// helper list.
        /// </summary>
        private void Init()
        {

            System.Runtime.InteropServices.ComTypes.IConnectionPoint pIConnectionPoint = null;
            // The GUID names the outgoing interface requested from the container. The helpers
            // later passed to Advise must serve that same interface.
            Guid _IHistoryLookup2EventsGUID = new Guid(new byte[] { 
				   0x34, 0x75, 0x79, 0xac, 
				   0xeb, 0x12, 
				   0x25, 0x46, 
				   0x98, 0xd4, 0x3f, 0xbf, 0xb5, 0x47, 0xba, 0x50});
            // FindConnectionPoint takes the interface ID by reference and returns the matching
            // connection point through the out parameter.
            m_ConnectionPointContainer.FindConnectionPoint(ref _IHistoryLookup2EventsGUID, out pIConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pIConnectionPoint;
            // The list is created after the lookup, so a lookup that throws leaves both fields
            // null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Dispose unadvises every remaining helper, releases the connection point and suppresses
        /// finalization. A later add runs Init again.
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as the accessors, so disposal cannot interleave with an add or
            // remove that is partway through.
            lock (this)
            {
                // When nothing was subscribed, or everything was already removed or disposed,
                // there is nothing to unadvise. A second Dispose only repeats SuppressFinalize.
                if (m_ConnectionPoint != null)
                {
                    int index = 0;
                    // The helpers are visited by index without removing them, so the count taken
                    // here stays valid for the whole loop.
                    int count = m_aEventSinkHelpers.Count;

                    while (index < count)
                    {
                        _IHistoryLookup2Events_SinkHelper _IHistoryLookup2Events_SinkHelper = (_IHistoryLookup2Events_SinkHelper)m_aEventSinkHelpers[index];
                        // Every remaining helper is unadvised by its cookie, whichever event it
                        // serves; the helpers are not cleared one by one, because the list is
                        // dropped whole below.
                        m_ConnectionPoint.Unadvise(_IHistoryLookup2Events_SinkHelper.m_dwCookie);
                        index++;
                    }

                    // Released once, after all cookies are unadvised, because Unadvise needs the
                    // connection point still alive.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and on every call, including when there was nothing to
            // release.
            System.GC.SuppressFinalize(this);
        }

    }

}
