/*
 * Receives the COM object's event callbacks and forwards each one to a .NET delegate. The class
 * implements _DIQFeedYEvents with one method per event. Each method reads the matching public
 * delegate field and invokes it only when it is set, so an event with no subscriber is dropped
 * silently. The constructor is internal, so instances are created only within this assembly.
 */
namespace IQFEEDYLib {
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DIQFeedYEvents_SinkHelper : _DIQFeedYEvents {
        
        /// <summary>
        /// There is one public delegate field per event. A combined delegate runs each subscriber
        /// in turn, and because the string is passed by reference, a later subscriber sees any
        /// value an earlier one assigned.
        /// </summary>
        public _DIQFeedYEvents_IQConnectStatusEventHandler m_IQConnectStatusDelegate;
        
        public _DIQFeedYEvents_NewsMessageEventHandler m_NewsMessageDelegate;
        
        public _DIQFeedYEvents_SystemMessageEventHandler m_SystemMessageDelegate;
        
        public _DIQFeedYEvents_TimeStampMessageEventHandler m_TimeStampMessageDelegate;
        
        public _DIQFeedYEvents_QuoteMessageEventHandler m_QuoteMessageDelegate;
        
        public _DIQFeedYEvents_SummaryMessageEventHandler m_SummaryMessageDelegate;
        
        public _DIQFeedYEvents_RegionalMessageEventHandler m_RegionalMessageDelegate;
        
        public _DIQFeedYEvents_FundamentalMessageEventHandler m_FundamentalMessageDelegate;
        
        /// <summary>
        /// The constructor sets this to 0, and nothing in this class reads or changes it
        /// afterwards.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// If a handler assigns a new string to its ref parameter, that value flows back through a
        /// to whoever called this method.
        /// </summary>
        public void IQConnectStatus(ref string a) {
            if ((this.m_IQConnectStatusDelegate != null)) {
                this.m_IQConnectStatusDelegate(ref a);
                return;
            }
        }
        
        /// <summary>
        /// Follows the same pattern as IQConnectStatus: with a null delegate the call returns
        /// without doing anything.
        /// </summary>
        public void NewsMessage(ref string a) {
            if ((this.m_NewsMessageDelegate != null)) {
                this.m_NewsMessageDelegate(ref a);
                return;
            }
        }
        
        public void SystemMessage(ref string a) {
            if ((this.m_SystemMessageDelegate != null)) {
                this.m_SystemMessageDelegate(ref a);
                return;
            }
        }
        
        public void TimeStampMessage(ref string a) {
            if ((this.m_TimeStampMessageDelegate != null)) {
                this.m_TimeStampMessageDelegate(ref a);
                return;
            }
        }
        
        public void QuoteMessage(ref string a) {
            if ((this.m_QuoteMessageDelegate != null)) {
                this.m_QuoteMessageDelegate(ref a);
                return;
            }
        }
        
        public void SummaryMessage(ref string a) {
            if ((this.m_SummaryMessageDelegate != null)) {
                this.m_SummaryMessageDelegate(ref a);
                return;
            }
        }
        
        public void RegionalMessage(ref string a) {
            if ((this.m_RegionalMessageDelegate != null)) {
                this.m_RegionalMessageDelegate(ref a);
                return;
            }
        }
        
        /// <summary>
        /// This is the last of the eight forwarders, and like the others it has no effect when no
        /// handler is attached.
        /// </summary>
        public void FundamentalMessage(ref string a) {
            if ((this.m_FundamentalMessageDelegate != null)) {
                this.m_FundamentalMessageDelegate(ref a);
                return;
            }
        }
        
        /// <summary>
        /// The helper starts with no handlers and a zero cookie field. The explicit null
        /// assignments match the defaults the runtime already gives to fields.
        /// </summary>
        internal _DIQFeedYEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_IQConnectStatusDelegate = null;
            this.m_NewsMessageDelegate = null;
            this.m_SystemMessageDelegate = null;
            this.m_TimeStampMessageDelegate = null;
            this.m_QuoteMessageDelegate = null;
            this.m_SummaryMessageDelegate = null;
            this.m_RegionalMessageDelegate = null;
            this.m_FundamentalMessageDelegate = null;
        }
    }
}
