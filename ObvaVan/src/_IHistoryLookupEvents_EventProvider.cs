/*
 * Connects .NET handlers to a COM object's outgoing events through that object's connection point.
 * The constructor only stores the object as a connection-point container. The first add_ call runs
 * Init, which looks up the connection point and starts an empty helper list. Each add_ method
 * advises a new sink helper holding one delegate and records its cookie, and each remove_ method
 * unadvises and drops the first matching helper, letting go of the connection point when the last
 * one goes. Dispose unadvises all remaining helpers, and every one of these methods locks on the
 * provider instance so the list and the connection point always change together.
 */
#pragma warning disable 1591

namespace ObvaVan
{
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;

    
    // Provider class for interface _IHistoryLookupEvents
    internal sealed partial class _IHistoryLookupEvents_EventProvider : ObvaVan._IHistoryLookupEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Holds the object passed to the constructor. It is never cleared, so after the last
        /// removal or after Dispose a later add_ call can find the connection point again through
        /// it.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per successful add_ call, in the order they were added. It is null
        /// until the first add_ and again after the last helper is removed or Dispose runs, which
        /// is why each remove_ method checks it for null.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no live connection. The add_ methods test this field, not the list, to decide
        /// whether Init must run first.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;

        // Method to initialize the arrays needed to keep track of multiple event listeners
        void Init()
        {
            // Receives the connection point that the container returns for the interface
            // identifier built below.
            IConnectionPoint pCP;
            // These sixteen bytes form the identifier of the outgoing interface whose connection
            // point is wanted. The ComTypes signature takes it by ref, hence the local variable.
            System.Guid tmp_guid = new System.Guid(new byte[] { 0x79, 0xF1, 0xCF, 0xBA, 0xD6, 0x16, 0xD5, 0x11, 0xB6, 0xB3, 0x0, 0x1, 0x3, 0xBB, 0x5B, 0xFF });
            // If this lookup throws, neither field is assigned, so m_ConnectionPoint stays null
            // and the next add_ call simply tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
            m_ConnectionPoint = (IConnectionPoint)pCP;
            // A new list replaces whatever was there. Init runs only while m_ConnectionPoint is
            // null, and the removal and Dispose paths clear both fields together, so no live
            // helper is dropped here.
            m_aEventSinkHelpers = new ArrayList();
        }
		
		/// <summary>
		/// Subscribes a tick progress handler by advising a new helper on the shared connection
		/// point, connecting first if needed. Adding the same handler twice creates two helpers
		/// with two cookies, so it takes two removals to stop both.
		/// </summary>
		public void add_TickProgress(_IHistoryLookupEvents_TickProgressEventHandler eventSink)
        {
            // Locks on the provider itself so that Init, the list and the connection point are not
            // changed by another add_, remove_ or Dispose call at the same time. The finally block
            // releases the lock even when Init or Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection is made lazily: on the first subscription to any event, or on the
                // first one after all handlers were removed or Dispose ran.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Advise returns the cookie that identifies this one advise. Since only the cookie
                // can undo it later, it is stored on the helper.
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                // If Advise throws, the helper never reaches the list, so the provider's state is
                // the same as before the call.
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                // Only this event's delegate field is set on the helper and the others stay null,
                // which is why each remove_ method tests for null before calling Equals.
                eventSinkHelper.m_TickProgressDelegate = eventSink;
                // Appended at the end. Removal scans from the start, so with duplicate handlers
                // the oldest matching helper is removed first.
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes a tick progress handler. Delegate equality compares target and method, so a
        /// newly created delegate for the same method on the same instance still matches. If
        /// nothing matches, nothing changes.
        /// </summary>
        public void remove_TickProgress(_IHistoryLookupEvents_TickProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed or the provider was disposed, so the
                // method returns without touching the connection point.
                if (m_aEventSinkHelpers != null)
                {
                    // cnt is read before any removal. The break right after RemoveAt keeps the
                    // loop from indexing past the shortened list.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        // Every list entry is a sink helper, because only the add_ methods put
                        // entries in the list.
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_TickProgressDelegate != null && eventSinkHelper.m_TickProgressDelegate.Equals(eventSink))
                        {
                            // The helper leaves the list before Unadvise is called, using the
                            // cookie that was saved when it was advised.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Example: with three helpers, cnt is 3; a match at index 1 is removed
                            // and unadvised, two helpers remain, and the connection point stays.
                            // With one helper, cnt is 1, the list becomes empty, and the provider
                            // goes back to its unconnected starting state.
                            if (cnt == 1)
                            {
                                // Drops the runtime's reference to the connection point. The next
                                // add_ call obtains it again through Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only one helper is removed per call, even when several hold equal
                            // delegates.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Follows the same steps as the other add_ methods. The helper carries only the minute
		/// progress delegate, but it shares the connection point, the cookie scheme and the list
		/// with every other event.
		/// </summary>
		public void add_MinuteProgress(_IHistoryLookupEvents_MinuteProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                // Sets only the minute progress field, so this helper can be matched only by
                // remove_MinuteProgress.
                eventSinkHelper.m_MinuteProgressDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only helpers whose minute progress delegate is set can match here, so a handler
        /// subscribed to a different event is never removed by this method.
        /// </summary>
        public void remove_MinuteProgress(_IHistoryLookupEvents_MinuteProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MinuteProgressDelegate != null && eventSinkHelper.m_MinuteProgressDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // cnt counts helpers for all events, not just minute progress, so the
                            // connection is released only when no event has a subscriber left.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a day progress handler. If the connection point is null, Init connects first.
		/// </summary>
		public void add_DayProgress(_IHistoryLookupEvents_DayProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                // Each subscription gets its own advise, so the source object holds one connection
                // per handler rather than one per event.
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_DayProgressDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper holding a delegate equal to eventSink in its day progress
        /// field. Handlers for other events are left as they are.
        /// </summary>
        public void remove_DayProgress(_IHistoryLookupEvents_DayProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_DayProgressDelegate != null && eventSinkHelper.m_DayProgressDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie passed here was recorded by add_DayProgress when this
                            // helper was advised.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a week progress handler through a new helper with its own cookie.
		/// </summary>
		public void add_WeekProgress(_IHistoryLookupEvents_WeekProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_WeekProgressDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one matching week progress subscription, or does nothing if none matches or the
        /// list is null.
        /// </summary>
        public void remove_WeekProgress(_IHistoryLookupEvents_WeekProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_WeekProgressDelegate != null && eventSinkHelper.m_WeekProgressDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // This is true only when this helper was the last one of any kind in
                            // the list.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a tick completed handler. It uses the same lock, so it cannot interleave with
		/// a removal that is releasing the connection point.
		/// </summary>
		public void add_TickCompleted(_IHistoryLookupEvents_TickCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_TickCompletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one tick completed handler. Its helper is removed from the list and
        /// unadvised, in that order.
        /// </summary>
        public void remove_TickCompleted(_IHistoryLookupEvents_TickCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_TickCompletedDelegate != null && eventSinkHelper.m_TickCompletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a minute completed handler. Init runs first only when no connection is live.
		/// </summary>
		public void add_MinuteCompleted(_IHistoryLookupEvents_MinuteCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_MinuteCompletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one minute completed handler. When it was the only helper left, both fields
        /// become null.
        /// </summary>
        public void remove_MinuteCompleted(_IHistoryLookupEvents_MinuteCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MinuteCompletedDelegate != null && eventSinkHelper.m_MinuteCompletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a day completed handler through a new helper with its own cookie.
		/// </summary>
		public void add_DayCompleted(_IHistoryLookupEvents_DayCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_DayCompletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first day completed helper whose delegate equals eventSink.
        /// </summary>
        public void remove_DayCompleted(_IHistoryLookupEvents_DayCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_DayCompletedDelegate != null && eventSinkHelper.m_DayCompletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a week completed handler. The helper is added to the list only after Advise
		/// succeeds.
		/// </summary>
		public void add_WeekCompleted(_IHistoryLookupEvents_WeekCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_WeekCompletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one week completed handler. A handler that was never added leaves the list
        /// unchanged.
        /// </summary>
        public void remove_WeekCompleted(_IHistoryLookupEvents_WeekCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_WeekCompletedDelegate != null && eventSinkHelper.m_WeekCompletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes an aborted load handler through the same advise-and-record steps as every
		/// other event.
		/// </summary>
		public void add_AbortedLoad(_IHistoryLookupEvents_AbortedLoadEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_AbortedLoadDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one aborted load handler. Only helpers whose aborted load field is set can
        /// match.
        /// </summary>
        public void remove_AbortedLoad(_IHistoryLookupEvents_AbortedLoadEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_AbortedLoadDelegate != null && eventSinkHelper.m_AbortedLoadDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a month progress handler, connecting lazily if needed.
		/// </summary>
		public void add_MonthProgress(_IHistoryLookupEvents_MonthProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_MonthProgressDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one month progress handler, releasing the connection point if it was the
        /// last helper.
        /// </summary>
        public void remove_MonthProgress(_IHistoryLookupEvents_MonthProgressEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MonthProgressDelegate != null && eventSinkHelper.m_MonthProgressDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Subscribes a month completed handler through a new helper with its own cookie.
		/// </summary>
		public void add_MonthCompleted(_IHistoryLookupEvents_MonthCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                int dwCookie = 0;
                _IHistoryLookupEvents_SinkHelper eventSinkHelper = new _IHistoryLookupEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_MonthCompletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one month completed handler. Because cnt is read before removal, the check
        /// for the last helper is made against the list size before RemoveAt.
        /// </summary>
        public void remove_MonthCompleted(_IHistoryLookupEvents_MonthCompletedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MonthCompletedDelegate != null && eventSinkHelper.m_MonthCompletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Takes the event source. The cast throws InvalidCastException if the object is not a
        /// connection-point container. No connection point is looked up here, so constructing the
        /// provider does not contact the source until the first add_ call.
        /// </summary>
        public _IHistoryLookupEvents_EventProvider(object container)
            {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
            }

        /// <summary>
        /// Unadvises every registered helper, releases the connection point and resets both fields
        /// to null, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as add_ and remove_, so Dispose cannot run in the middle of a
            // subscription change.
            System.Threading.Monitor.Enter(this);
            try
            {
                // If nothing was ever subscribed, or every handler was already removed, there is
                // nothing to release. A second Dispose call also skips this block.
                if (m_ConnectionPoint != null)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        // The list is not changed inside this loop, so walking all cnt entries is
                        // safe. Each stored cookie is unadvised exactly once.
                        int cnt = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < cnt; index++)
                        {
                            _IHistoryLookupEvents_SinkHelper eventSinkHelper = (_IHistoryLookupEvents_SinkHelper)m_aEventSinkHelpers[index];
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        }
                    }
                    // Runs only after every cookie has been unadvised, so no advise is left on the
                    // connection point when the reference is dropped.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // The container field is kept, so an add_ call after Dispose runs Init and
                    // connects again.
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Runs after the lock is released, on every call, including when nothing was
            // connected.
            System.GC.SuppressFinalize(this);
        }
    }
}
