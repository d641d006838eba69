/*
 * Holds one feed tick with its time, trade price, bid, ask and size, all set once in the
 * constructor and exposed read-only.
 */
using System;

namespace AlveNia.Symbols.Data
{
    /// <summary>
    /// Tick represents information received from TICK price feed
    /// </summary>
    public class Tick
    {
        private DateTime m_DateTime;
        private double m_Bid;
        private double m_Ask;
        private double m_Price;
        private int m_Size;

        /// <summary>
        /// The price comes before bid and ask in the argument order, unlike the order of the field
        /// declarations.
        /// </summary>
        public Tick(DateTime dateTime, double price, double bid, double ask, int size)
        {
            m_DateTime = dateTime;
            m_Price = price;
            m_Bid = bid;
            m_Ask = ask;
            m_Size = size;
        }

        public DateTime DateTime
        {
            get { return m_DateTime; }
        }

        public double Bid
        {
            get { return m_Bid; }
        }

        public double Ask
        {
            get { return m_Ask; }
        }

        public double Price
        {
            get { return m_Price; }
        }

        public int Size
        {
            get { return m_Size; }
        }
    }
}
