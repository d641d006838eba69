/*
 * Wraps a time-in-force value so the TIF column of the order table shows a short code instead of
 * the enum name.
 */
using Tradecision;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Represents visual wrapper for ETimeInForce enum
    /// </summary>
    internal class TIFViewer
    {
        #region Private Fields
            private ETimeInForce m_TIF;
        #endregion

        #region Public Properties
            public ETimeInForce TIF
            {
                get { return m_TIF; }
            }
        #endregion
        
        #region Constructors
            public TIFViewer(ETimeInForce tif)
            {
                m_TIF = tif;
            }
        #endregion

        #region Overriden Methods
            public override string ToString()
            {
                string sRes = string.Empty;
                // Only GTD and GTC have text. Every other time-in-force value shows as an empty
                // string, so the cell looks blank.
                switch (m_TIF)
                {
                    case ETimeInForce.inforGTD :
                        sRes = "GTD";
                        break;
                    case ETimeInForce.inforGTC :
                        sRes = "GTC";
                        break;
                }
                return sRes;
            }
        #endregion
    }
}
