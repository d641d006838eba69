using System;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event's args for "broker message" event
    /// </summary>
    internal class BrokerMessageEventArgs : EventArgs
    {
        #region Private Fields
            /// <summary>
            /// The message type tells listeners how to interpret the text in Message.
            /// </summary>
            private BrokerMessageType m_MessageType;
            private string m_Message;
        #endregion

        #region Constructors
            /// <summary>
            /// Creates class
            /// </summary>
            public BrokerMessageEventArgs(BrokerMessageType messageType, string message)
            {
                m_MessageType = messageType;
                m_Message = message;
            }
        #endregion

        #region Public Properties
            /// <summary>
            /// Received message 
            /// </summary>
            public string Message
            {
                get { return m_Message; }
            }
            /// <summary>
            /// Type of received message
            /// </summary>
            public BrokerMessageType MessageType
            {
                get { return m_MessageType; }
            }
        #endregion
    }
}
