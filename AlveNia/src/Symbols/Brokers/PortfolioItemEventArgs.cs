using System;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event's args for "portfolio item arrived" event
    /// </summary>
    internal class PortfolioItemEventArgs : EventArgs
    {
        #region Private Fields
            /// <summary>
            /// The item is passed by reference, so a handler sees later changes to its position as
            /// well.
            /// </summary>
            private PortfolioTableItem m_Item;
        #endregion

        #region Constructors
            /// <summary>
            /// Creates class 
            /// </summary>
            public PortfolioItemEventArgs(PortfolioTableItem item)
            {
                m_Item = item;
            }
        #endregion

        #region Public Properties
            /// <summary>
            /// Received portfolio item
            /// </summary>
            public PortfolioTableItem Item
            {
                get { return m_Item; }
            }
        #endregion
    }
}
