/*
 * Receives the eleven callbacks of _IHistoryLookupEvents and forwards each to a matching public
 * delegate field. Each method invokes its field only when it is non-null, passing the arguments in
 * the same order, and otherwise drops the call. Progress callbacks carry a single int. Completed
 * callbacks carry an int followed by untyped objects, and AbortedLoad carries a string. The fields
 * are read afresh on every callback, so replacing one takes effect on the next call. The object
 * itself holds no other state besides m_dwCookie.
 */
namespace ObvaVan
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;
    
    
    /// <summary>
    /// These attributes hide the type in a type library and suppress a generated class interface,
    /// leaving _IHistoryLookupEvents as the only interface COM callers see.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IHistoryLookupEvents_SinkHelper : _IHistoryLookupEvents
    {
        /// <summary>
        /// The five *Progress fields take a single int; m_MonthProgressDelegate sits further down
        /// the list but has the same shape.
        /// </summary>
        public _IHistoryLookupEvents_TickProgressEventHandler m_TickProgressDelegate;
        public _IHistoryLookupEvents_MinuteProgressEventHandler m_MinuteProgressDelegate;
        public _IHistoryLookupEvents_DayProgressEventHandler m_DayProgressDelegate;
        public _IHistoryLookupEvents_WeekProgressEventHandler m_WeekProgressDelegate;
        /// <summary>
        /// The *Completed handlers take an int and six objects, except minute, which takes seven.
        /// Assigning a field replaces any handler already there rather than adding to it.
        /// </summary>
        public _IHistoryLookupEvents_TickCompletedEventHandler m_TickCompletedDelegate;
        public _IHistoryLookupEvents_MinuteCompletedEventHandler m_MinuteCompletedDelegate;
        public _IHistoryLookupEvents_DayCompletedEventHandler m_DayCompletedDelegate;
        public _IHistoryLookupEvents_WeekCompletedEventHandler m_WeekCompletedDelegate;
        public _IHistoryLookupEvents_AbortedLoadEventHandler m_AbortedLoadDelegate;
        public _IHistoryLookupEvents_MonthProgressEventHandler m_MonthProgressDelegate;
        public _IHistoryLookupEvents_MonthCompletedEventHandler m_MonthCompletedDelegate;
        
        /// <summary>
        /// Initialised to 0 and never read or written by the methods of this class.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the int unchecked; a null m_TickProgressDelegate makes the call a no-op.
        /// </summary>
        public void TickProgress(int a)
        {
            if ((this.m_TickProgressDelegate != null)) 
            {
                this.m_TickProgressDelegate(a);
                return;
            }
        }
        
        public void MinuteProgress(int a)
        {
            if ((this.m_MinuteProgressDelegate != null)) 
            {
                this.m_MinuteProgressDelegate(a);
                return;
            }
        }
        
        public void DayProgress(int a)
        {
            if ((this.m_DayProgressDelegate != null)) 
            {
                this.m_DayProgressDelegate(a);
                return;
            }
        }
        
        public void WeekProgress(int a)
        {
            if ((this.m_WeekProgressDelegate != null)) 
            {
                this.m_WeekProgressDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The six objects are passed on without casting or conversion, so the handler must cast
        /// them itself. Null arguments reach it as null.
        /// </summary>
        public void TickCompleted(int a, object b, object c, object d, object e, object f, object g)
        {
            if ((this.m_TickCompletedDelegate != null)) 
            {
                this.m_TickCompletedDelegate(a, b, c, d, e, f, g);
                return;
            }
        }
        
        /// <summary>
        /// Takes one more object, h, than the other *Completed callbacks, so a handler assigned
        /// here must accept eight arguments.
        /// </summary>
        public void MinuteCompleted(int a, object b, object c, object d, object e, object f, object g, object h)
        {
            if ((this.m_MinuteCompletedDelegate != null)) 
            {
                this.m_MinuteCompletedDelegate(a, b, c, d, e, f, g, h);
                return;
            }
        }
        
        public void DayCompleted(int a, object b, object c, object d, object e, object f, object g)
        {
            if ((this.m_DayCompletedDelegate != null)) 
            {
                this.m_DayCompletedDelegate(a, b, c, d, e, f, g);
                return;
            }
        }
        
        public void WeekCompleted(int a, object b, object c, object d, object e, object f, object g)
        {
            if ((this.m_WeekCompletedDelegate != null)) 
            {
                this.m_WeekCompletedDelegate(a, b, c, d, e, f, g);
                return;
            }
        }
        
        /// <summary>
        /// Same forwarding as the *Progress methods, but with a string argument.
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
        /// Forwards the int unchanged, exactly as the other *Progress methods do.
        /// </summary>
        public void MonthProgress(int a)
        {
            if ((this.m_MonthProgressDelegate != null)) 
            {
                this.m_MonthProgressDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Shares the seven-argument shape of the tick, day and week completions.
        /// </summary>
        public void MonthCompleted(int a, object b, object c, object d, object e, object f, object g)
        {
            if ((this.m_MonthCompletedDelegate != null)) 
            {
                this.m_MonthCompletedDelegate(a, b, c, d, e, f, g);
                return;
            }
        }
        
        /// <summary>
        /// Nulls all eleven delegates and zeroes the cookie, so a new instance silently ignores
        /// every callback until a field is set.
        /// </summary>
        internal _IHistoryLookupEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_TickProgressDelegate = null;
            this.m_MinuteProgressDelegate = null;
            this.m_DayProgressDelegate = null;
            this.m_WeekProgressDelegate = null;
            this.m_TickCompletedDelegate = null;
            this.m_MinuteCompletedDelegate = null;
            this.m_DayCompletedDelegate = null;
            this.m_WeekCompletedDelegate = null;
            this.m_AbortedLoadDelegate = null;
            this.m_MonthProgressDelegate = null;
            this.m_MonthCompletedDelegate = null;
        }
    }
}
