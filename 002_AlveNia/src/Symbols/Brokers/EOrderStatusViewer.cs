using System;
using Tradecision;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Aids in viewing in string
    /// </summary>
    class EOrderStatusViewer
    {
        /// <summary>
        /// Status to be viewed
        /// </summary>
        private EOrderStatus m_Status;
 
        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="eOrderStatus">Status to be viewed</param>
        public EOrderStatusViewer(EOrderStatus eOrderStatus)
        {
            m_Status = eOrderStatus;
        }

        /// <summary>
        /// To view it in a string
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Statuses without a case here produce an empty string rather than the enum name.
            string res = string.Empty;
            switch (m_Status)
            {
                case EOrderStatus.esCanceled:
                    res = "Canceled";
                    break;
                case EOrderStatus.esError:
                    res = "Error";
                    break;
                case EOrderStatus.esErrorOnCancel:
                    res = "Error on cancel";
                    break;
                case EOrderStatus.esErrorOnModify:
                    res = "Error on modify";
                    break;
                case EOrderStatus.esFilled:
                    res = "Filled";
                    break;
                case EOrderStatus.esModified:
                    res = "Modified";
                    break;
                case EOrderStatus.esSubmitted:
                    res = "Submitted";
                    break;
            }
            return res;
        }
    }
}
