using System;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// This class packs event arg for event "account updated"
    /// </summary>
    internal class AccountEventArgs : EventArgs
    {
        /// <summary>
        /// Cash balance at the moment the event was raised.
        /// </summary>
        protected double m_Account;

        /// <summary>
        /// Creates event arg data
        /// </summary>
        public AccountEventArgs(double account)
        {
            m_Account = account;
        }

        /// <summary>
        /// Account state
        /// </summary>
        public double Account
        {
            get { return m_Account; }
        }
    }
}
