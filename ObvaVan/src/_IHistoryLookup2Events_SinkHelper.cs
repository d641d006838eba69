/*
 * Receives the eleven callbacks of _IHistoryLookup2Events and forwards each one to a matching
 * public delegate field, so .NET code handles them by assigning delegates rather than implementing
 * the interface. Each callback method checks only its own field and invokes it with the argument
 * unchanged. When that field is null, the call is dropped and nothing is recorded. The fields are
 * mutable state read on every callback, so whichever delegate sits in a field at call time is the
 * one that runs. The constructor is internal, so instances can only be created inside this
 * assembly.
 */
namespace ObvaVan
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;
    
    
    /// <summary>
    /// FHidden marks the type as hidden in a type library, and ClassInterfaceType.None stops COM
    /// interop from generating a class interface, so COM callers reach the object only through
    /// _IHistoryLookup2Events.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IHistoryLookup2Events_SinkHelper : _IHistoryLookup2Events
    {
        /// <summary>
        /// The five *Received fields and m_AbortedLoadDelegate take one string, and the five
        /// *RequestCompleted fields take one int. A field may hold a multicast delegate, in which
        /// case one callback runs every handler in its invocation list, in order.
        /// </summary>
        public _IHistoryLookup2Events_TickReceivedEventHandler m_TickReceivedDelegate;
        public _IHistoryLookup2Events_MinuteReceivedEventHandler m_MinuteReceivedDelegate;
        public _IHistoryLookup2Events_DayReceivedEventHandler m_DayReceivedDelegate;
        public _IHistoryLookup2Events_WeekReceivedEventHandler m_WeekReceivedDelegate;
        public _IHistoryLookup2Events_MonthReceivedEventHandler m_MonthReceivedDelegate;
        public _IHistoryLookup2Events_AbortedLoadEventHandler m_AbortedLoadDelegate;
        public _IHistoryLookup2Events_TickRequestCompletedEventHandler m_TickRequestCompletedDelegate;
        public _IHistoryLookup2Events_MinuteRequestCompletedEventHandler m_MinuteRequestCompletedDelegate;
        public _IHistoryLookup2Events_DayRequestCompletedEventHandler m_DayRequestCompletedDelegate;
        public _IHistoryLookup2Events_WeekRequestCompletedEventHandler m_WeekRequestCompletedDelegate;
        public _IHistoryLookup2Events_MonthRequestCompletedEventHandler m_MonthRequestCompletedDelegate;
        
        /// <summary>
        /// Starts at 0 and is neither read nor changed by any method here; being public, code
        /// outside the class can store and read a value in it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the string as is, including null or empty. With m_TickReceivedDelegate null the
        /// call does nothing, and an exception thrown by a handler is not caught here.
        /// </summary>
        public void TickReceived(string a)
        {
            if ((this.m_TickReceivedDelegate != null)) 
            {
                this.m_TickReceivedDelegate(a);
                return;
            }
        }
        
        public void MinuteReceived(string a)
        {
            if ((this.m_MinuteReceivedDelegate != null)) 
            {
                this.m_MinuteReceivedDelegate(a);
                return;
            }
        }
        
        public void DayReceived(string a)
        {
            if ((this.m_DayReceivedDelegate != null)) 
            {
                this.m_DayReceivedDelegate(a);
                return;
            }
        }
        
        public void WeekReceived(string a)
        {
            if ((this.m_WeekReceivedDelegate != null)) 
            {
                this.m_WeekReceivedDelegate(a);
                return;
            }
        }
        
        public void MonthReceived(string a)
        {
            if ((this.m_MonthReceivedDelegate != null)) 
            {
                this.m_MonthReceivedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Follows the same null-checked forwarding as the *Received methods, handing the string to
        /// m_AbortedLoadDelegate untouched.
        /// </summary>
        public void AbortedLoad(string a)
        {
            if ((this.m_AbortedLoadDelegate != null)) 
            {
                this.m_AbortedLoadDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Passes the int through without any range check, so zero or negative values reach the
        /// handler exactly as they arrived.
        /// </summary>
        public void TickRequestCompleted(int a)
        {
            if ((this.m_TickRequestCompletedDelegate != null)) 
            {
                this.m_TickRequestCompletedDelegate(a);
                return;
            }
        }
        
        public void MinuteRequestCompleted(int a)
        {
            if ((this.m_MinuteRequestCompletedDelegate != null)) 
            {
                this.m_MinuteRequestCompletedDelegate(a);
                return;
            }
        }
        
        public void DayRequestCompleted(int a)
        {
            if ((this.m_DayRequestCompletedDelegate != null)) 
            {
                this.m_DayRequestCompletedDelegate(a);
                return;
            }
        }
        
        public void WeekRequestCompleted(int a)
        {
            if ((this.m_WeekRequestCompletedDelegate != null)) 
            {
                this.m_WeekRequestCompletedDelegate(a);
                return;
            }
        }
        
        public void MonthRequestCompleted(int a)
        {
            if ((this.m_MonthRequestCompletedDelegate != null)) 
            {
                this.m_MonthRequestCompletedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Sets every field to the value the runtime already gives new fields, so each callback on
        /// a fresh instance is a no-op until a delegate is assigned.
        /// </summary>
        internal _IHistoryLookup2Events_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_TickReceivedDelegate = null;
            this.m_MinuteReceivedDelegate = null;
            this.m_DayReceivedDelegate = null;
            this.m_WeekReceivedDelegate = null;
            this.m_MonthReceivedDelegate = null;
            this.m_AbortedLoadDelegate = null;
            this.m_TickRequestCompletedDelegate = null;
            this.m_MinuteRequestCompletedDelegate = null;
            this.m_DayRequestCompletedDelegate = null;
            this.m_WeekRequestCompletedDelegate = null;
            this.m_MonthRequestCompletedDelegate = null;
        }
    }
}
