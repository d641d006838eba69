/*
 * Bridges .NET event subscriptions to a COM connection point on the object passed to the
 * constructor. The first handler added looks up the connection point, and each added handler gets
 * its own sink helper registered through Advise, which stores the returned cookie and the
 * delegate. All helpers for the three events share one list and one connection point. Removing a
 * handler unadvises its helper, and removing the last helper releases the connection point so that
 * the next add starts over. Dispose unadvises all remaining helpers, and every method that touches
 * the shared fields locks on this instance.
 */
namespace MiteZo {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    internal sealed partial class _IBrokerGUIEvents_EventProvider : _IBrokerGUIEvents_Event, IDisposable {
        
        /// <summary>
        /// Set once by the constructor and read only by Init, so the container must stay usable
        /// until the first handler is added.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink helper per successful add, holding helpers for all three events together; it is
        /// null before the first add and after the last removal or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means no sink is connected; the add methods use this to decide whether Init
        /// must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for the interface ID built from the byte array below and
        /// starts a fresh, empty helper list; it is called only while the lock is held.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            Guid tmpIID = new Guid(new byte[] {
                        110,
                        218,
                        54,
                        41,
                        248,
                        122,
                        193,
                        73,
                        144,
                        195,
                        115,
                        189,
                        241,
                        239,
                        119,
                        254});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_OnBrokerMainMenuCommand(_IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler handler) {
            // Locking on this serializes every add, remove and Dispose, because they all read and
            // replace the same two fields.
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IBrokerGUIEvents_SinkHelper tmpSinkHelper = new _IBrokerGUIEvents_SinkHelper();
                int tmpCookie;
                // Advise runs before the helper is stored, so if it throws, the list holds no
                // helper without a cookie.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // The cookie is kept because Unadvise needs it to detach this exact helper later.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnBrokerMainMenuCommandDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_OnBrokerMainMenuCommand(_IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    // The count is taken before any removal, so a value of 1 below means the
                    // helper just removed was the only one left.
                    int numHelpers = m_aEventSinkHelpers.Count;
                    if ((numHelpers > 0)) {
                        for (
                        ; (helperIndex < numHelpers); 
                        helperIndex = (helperIndex + 1)) {
                            _IBrokerGUIEvents_SinkHelper tmpSinkHelper = ((_IBrokerGUIEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            // Helpers created for the other two events leave this delegate field
                            // null, so they never match here; delegate Equals compares target and
                            // method.
                            if (((tmpSinkHelper.m_OnBrokerMainMenuCommandDelegate != null) 
                                        && tmpSinkHelper.m_OnBrokerMainMenuCommandDelegate.Equals(handler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                // For example, with two helpers connected, removing one leaves
                                // numHelpers at 2 and keeps the connection point; with one helper,
                                // the connection point is released and both fields reset, so the
                                // next add calls Init again.
                                if ((numHelpers == 1)) {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed, so a handler added twice needs
                                // two removals; stopping here also avoids reading indexes shifted
                                // by RemoveAt.
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as the main menu event, but the delegate is stored in the context menu
        /// field of the helper.
        /// </summary>
        public void add_OnBrokerContextMenuCommand(_IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IBrokerGUIEvents_SinkHelper tmpSinkHelper = new _IBrokerGUIEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnBrokerContextMenuCommandDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A handler that was never added, or removal after Dispose, finds no match or a null list
        /// and changes nothing.
        /// </summary>
        public void remove_OnBrokerContextMenuCommand(_IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    int numHelpers = m_aEventSinkHelpers.Count;
                    if ((numHelpers > 0)) {
                        for (
                        ; (helperIndex < numHelpers); 
                        helperIndex = (helperIndex + 1)) {
                            _IBrokerGUIEvents_SinkHelper tmpSinkHelper = ((_IBrokerGUIEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            if (((tmpSinkHelper.m_OnBrokerContextMenuCommandDelegate != null) 
                                        && tmpSinkHelper.m_OnBrokerContextMenuCommandDelegate.Equals(handler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                if ((numHelpers == 1)) {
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
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern again, storing the delegate in the row double-click field of the helper.
        /// </summary>
        public void add_OnBrokerRowDblClick(_IBrokerGUIEvents_OnBrokerRowDblClickEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IBrokerGUIEvents_SinkHelper tmpSinkHelper = new _IBrokerGUIEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnBrokerRowDblClickDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_OnBrokerRowDblClick(_IBrokerGUIEvents_OnBrokerRowDblClickEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    int numHelpers = m_aEventSinkHelpers.Count;
                    if ((numHelpers > 0)) {
                        for (
                        ; (helperIndex < numHelpers); 
                        helperIndex = (helperIndex + 1)) {
                            _IBrokerGUIEvents_SinkHelper tmpSinkHelper = ((_IBrokerGUIEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            if (((tmpSinkHelper.m_OnBrokerRowDblClickDelegate != null) 
                                        && tmpSinkHelper.m_OnBrokerRowDblClickDelegate.Equals(handler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                if ((numHelpers == 1)) {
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
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException at once if the object does not implement
        /// IConnectionPointContainer; no connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public _IBrokerGUIEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            System.Threading.Monitor.Enter(this);
            try {
                // Unadvise every sink still attached and release the connection point.
                if ((m_ConnectionPoint != null)) {
                    // The list is non-null whenever the connection point is non-null, because Init
                    // sets both and every reset clears both together.
                    int numHelpers = m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; (helperIndex < numHelpers); helperIndex = (helperIndex + 1)) {
                        _IBrokerGUIEvents_SinkHelper tmpSinkHelper = ((_IBrokerGUIEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            // After the lock is released, this invokes the type's non-public Finalize method
            // through reflection, and the next line tells the garbage collector not to run the
            // finalizer again later.
            typeof(_IBrokerGUIEvents_EventProvider).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
