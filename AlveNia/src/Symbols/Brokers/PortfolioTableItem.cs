/*
 * Holds one portfolio row reported by the broker: symbol name, exchange, position, realized and
 * unrealized profit/loss, and an optional date. Equality and hashing look only at symbol name and
 * exchange, so two rows for the same instrument with different figures compare equal.
 */
using System;

namespace AlveNia.Symbols.Brokers
{
    public class PortfolioTableItem
    {
        string m_SymbolName;
        string m_Exchange;
        int m_Position;
        double m_RealizedPL;
        double m_UnrealizedPL;
        DateTime m_DateTime;

        /// <summary>
        /// With this constructor, DateTime stays at default(DateTime).
        /// </summary>
        public PortfolioTableItem(string symbol, string exchange, int position, double realizedPL, double unrealizedPL)
        {
            m_SymbolName = symbol;
            m_Exchange = exchange;
            m_Position = position;
            m_RealizedPL = realizedPL;
            m_UnrealizedPL = unrealizedPL;
        }

        public PortfolioTableItem(string symbol, string exchange, int position, double realizedPL, double unrealizedPL, DateTime dt)
            : this(symbol, exchange, position, realizedPL, unrealizedPL)
        {
            m_DateTime = dt;
        }

        public string Symbol { get { return m_SymbolName; } }

        public string Exchange { get { return m_Exchange; } }

        public int Position { get { return m_Position; } set { m_Position = value; } }

        public double RealizedPL { get { return m_RealizedPL; } }

        public double UnrealizedPL { get { return m_UnrealizedPL; } }

        public DateTime DateTime { get { return m_DateTime; } }

        /// <summary>
        /// Quantity returns the same field as Position.
        /// </summary>
        public int Quantity { get { return m_Position; } }

        /// <summary>
        /// ProfitLoss returns only the unrealized figure.
        /// </summary>
        public double ProfitLoss { get { return m_UnrealizedPL; } }

        public override bool Equals(object obj)
        {
            PortfolioTableItem other = obj as PortfolioTableItem;
            if (other == null)
                return false;
            if (m_SymbolName != other.m_SymbolName) return false;
            if (m_Exchange != other.m_Exchange) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the joined name and exchange, which keeps the hash consistent with Equals,
            // because equal items give equal strings.
            return (m_SymbolName + m_Exchange).GetHashCode();
        }
    }
}
