/*
 * Wraps an order type so a table cell shows its name; the Order Type column of the order table
 * stores these wrappers.
 */
using System;
using Tradecision;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Represents visual wrapper for Order Type enum
    /// </summary>
    internal class OrderTypeViewer
    {
        #region Private Fields
            private EOrderType m_Type;
        #endregion

        #region Public Properties
            public EOrderType Type
            {
                get { return m_Type; }
            }
        #endregion

        #region Constructors
            public OrderTypeViewer(EOrderType type)
            {
                m_Type = type;
            }
        #endregion

        #region Overriden Methods
            public override string ToString()
            {
                string sRes = string.Empty;
                // The four known types map to upper-case text, with STOP_LIMIT shown as "STOP
                // LIMIT" with a space. Any other value shows as an empty string, so the cell looks
                // blank rather than showing the enum name.
                switch (m_Type)
                {
                    case EOrderType.LIMIT :
                        sRes = "LIMIT";
                        break;
                    case EOrderType.MARKET :
                        sRes = "MARKET";
                        break;
                    case EOrderType.STOP :
                        sRes = "STOP";
                        break;
                    case EOrderType.STOP_LIMIT :
                        sRes = "STOP LIMIT";
                        break;
                }
                return sRes;
            }
        #endregion
    }
}
