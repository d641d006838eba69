/*
 * Snapshot of portfolio statistics sent with an event: realized and unrealized profit/loss, plus
 * counts of open orders, executed orders, history entries and portfolio items.
 */
using System;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Event's args for "portfolio statistics up" event
    /// </summary>
    internal class PortfolioStatEventArgs : EventArgs
    {
        #region Private Fields
            private double m_RealizedPL;
            private double m_UnrealizedPL;
            private int m_OpenOrders;
            private int m_ExecutedOrders;
            private int m_HistoryCount;
            private int m_PortfolioCount;
        #endregion

        #region Constructors
            /// <summary>
            /// Arguments are stored exactly as given, with no range checks, so a negative count or
            /// profit/loss passes through unchanged; unrealiedPL fills UnrealizedPL.
            /// </summary>
            public PortfolioStatEventArgs(double realizedPL, double unrealiedPL, int openOrders, 
                int executedOrders, int historyCount, int portfolioCount)
            {
                m_RealizedPL = realizedPL;
                m_UnrealizedPL = unrealiedPL;
                m_OpenOrders = openOrders;
                m_ExecutedOrders = executedOrders;
                m_HistoryCount = historyCount;
                m_PortfolioCount = portfolioCount;
            }
        #endregion

        #region Public Properties
            /// <summary>
            /// All properties are read-only and the fields are value types, so every handler sees
            /// the values as they were when the event arguments were built.
            /// </summary>
            public double RealizedPL
            {
                get {return m_RealizedPL;}
            }
            public double UnrealizedPL
            {
                get { return m_UnrealizedPL; }
            }
            public int OpenOrders
            {
                get { return m_OpenOrders; }
            }
            public int ExecutedOrders
            {
                get { return m_ExecutedOrders; }
            }
            public int HistoryCount
            {
                get { return m_HistoryCount; }
            }
            public int PortfolioCount
            {
                get { return m_PortfolioCount; }
            }
        #endregion
    }
}
