/*
 * Wraps a double so a table cell shows it as short text.
 */
namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Represents visual wrapper for double value
    /// </summary>
    internal class DoubleValueViewer
    {
        #region Private Fields
            private double m_Value;
        #endregion

        #region Constructors
            public DoubleValueViewer(double value)
            {
                m_Value = value;
            }
        #endregion

        #region Overriden Methods
            public override string ToString()
            {
                // Values strictly between -0.01 and 0.01 show as "0", so -0.004 gives "0"; others
                // use "#.##", so 12.5 gives "12.5".
                return m_Value > -0.01 && m_Value < 0.01 ? "0" : m_Value.ToString("#.##");
            }
        #endregion
    }
}
