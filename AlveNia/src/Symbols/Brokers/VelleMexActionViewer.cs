/*
 * Wraps an order signal so the Action column of the order table shows only its direction, not
 * whether the order opens or closes a position.
 */
using Tradecision;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Represents visual wrapper for VelleMex enum
    /// </summary>
    internal class VelleMexActionViewer
    {
        #region Private Fields
            private VelleMex m_Signal;
        #endregion
        
        #region Constructors
            public VelleMexActionViewer(VelleMex signal)
            {
                m_Signal = signal;
            }
        #endregion

        #region Overriden Methods
            public override string ToString()
            {
                string sRes = string.Empty;
                // Opening and covering buys both show "Buy", and both kinds of sell show "Sell".
                // Any other signal shows as an empty string.
                switch (m_Signal)
                {
                    case VelleMex.vellemexBuyToCover :
                    case VelleMex.vellemexBuyToOpen :
                        sRes = "Buy";
                        break;
                    case VelleMex.vellemexSellToClose :
                    case VelleMex.vellemexSellToOpen :
                        sRes = "Sell";
                        break;
                }
                return sRes;
            }
        #endregion
    }
}
