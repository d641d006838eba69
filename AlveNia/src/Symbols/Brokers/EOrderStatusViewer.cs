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
                case EOrderStatus.OS_Cancelled:
                    res = "Canceled";
                    break;
                case EOrderStatus.OS_Rejected:
                    res = "Error";
                    break;
                case EOrderStatus.OS_Executed:
                    res = "Filled";
                    break;
                case EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder:
                    res = "Submitted";
                    break;
            }
            return res;
        }
    }
}
