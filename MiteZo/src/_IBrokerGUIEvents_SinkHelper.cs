/*
 * Receives the three _IBrokerGUIEvents callbacks and passes each one on to the delegate stored in
 * its matching public field. Every field starts null, and nothing in this class assigns a handler.
 * A callback that arrives while its field is null does nothing. The int cookie field sits beside
 * the delegates and starts at 0.
 */
namespace MiteZo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach this
    /// object only through _IBrokerGUIEvents. FHidden keeps the type out of type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IBrokerGUIEvents_SinkHelper : _IBrokerGUIEvents
    {
        public _IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler m_OnBrokerMainMenuCommandDelegate;
        public _IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler m_OnBrokerContextMenuCommandDelegate;
        public _IBrokerGUIEvents_OnBrokerRowDblClickEventHandler m_OnBrokerRowDblClickDelegate;
        public int m_dwCookie;

        internal _IBrokerGUIEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnBrokerMainMenuCommandDelegate = null;
            this.m_OnBrokerContextMenuCommandDelegate = null;
            this.m_OnBrokerRowDblClickDelegate = null;
        }

        public void OnBrokerMainMenuCommand(string bstrMenuName)
        {
            // Reading the field once into a local makes the null check and the call use the same
            // delegate, even if another thread clears the field in between.
            _IBrokerGUIEvents_OnBrokerMainMenuCommandEventHandler m_OnBrokerMainMenuCommandDelegate = this.m_OnBrokerMainMenuCommandDelegate;
            if (m_OnBrokerMainMenuCommandDelegate != null)
            {
                m_OnBrokerMainMenuCommandDelegate(bstrMenuName);
            }
        }

        /// <summary>
        /// pvrgTagsArray is passed by ref, so a handler that assigns a new array to it hands that
        /// array back to whoever called this method.
        /// </summary>
        public void OnBrokerContextMenuCommand(string bstrMenuName, ref Array pvrgTagsArray)
        {
            _IBrokerGUIEvents_OnBrokerContextMenuCommandEventHandler m_OnBrokerContextMenuCommandDelegate = this.m_OnBrokerContextMenuCommandDelegate;
            if (m_OnBrokerContextMenuCommandDelegate != null)
            {
                m_OnBrokerContextMenuCommandDelegate(bstrMenuName, ref pvrgTagsArray);
            }
        }

        public void OnBrokerRowDblClick(string bstrAccountNumber, string bstrSymbol)
        {
            _IBrokerGUIEvents_OnBrokerRowDblClickEventHandler m_OnBrokerRowDblClickDelegate = this.m_OnBrokerRowDblClickDelegate;
            if (m_OnBrokerRowDblClickDelegate != null)
            {
                m_OnBrokerRowDblClickDelegate(bstrAccountNumber, bstrSymbol);
            }
        }
    }
}
