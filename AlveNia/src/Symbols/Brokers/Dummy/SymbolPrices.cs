namespace AlveNia.Symbols.Brokers.Dummy
{
    /// <summary>
    /// Container class for prices data for dummy broker
    /// </summary>
    internal class SymbolPrices
    {
        #region Private Fields
            /// <summary>
            /// Price holds the last close, and Bid and Ask hold the synthetic quotes derived from
            /// it. All three stay 0 until the first bar update arrives.
            /// </summary>
            private double m_Price;
            private double m_Bid;
            private double m_Ask;
        #endregion

        #region Public Properties
            /// <summary>
            /// Gets or sets price of symbol
            /// </summary>
            public double Price
            {
                get { return m_Price; }
                set { m_Price = value; }
            }

            /// <summary>
            /// Gets or sets bid of symbol
            /// </summary>
            public double Bid
            {
                get { return m_Bid; }
                set { m_Bid = value; }
            }

            /// <summary>
            /// Gets or sets ask of symbol
            /// </summary>
            public double Ask
            {
                get { return m_Ask; }
                set { m_Ask = value; }
            }
        #endregion

        #region Constructors
            /// <summary>
            /// Creates class
            /// </summary>
            public SymbolPrices()
            {
            }

            /// <summary>
            /// Creates class with given params
            /// </summary>
            public SymbolPrices(double price, double bid, double ask)
            {
                m_Price = price;
                m_Bid = bid;
                m_Ask = ask;
            }
        #endregion
    }
}
