using System;
using System.Drawing;

using AlveNia.Lamps;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// A number in a watch list cell, shown on the colour its presenter gives to the colour value.
    /// </summary>
    [Serializable]
    public class CellContentIndicator : CellContent
    {
        double m_Value;
        Color m_Color;

        /// <summary>
        /// The value is shown and used by queries and the market map; colorValue only picks the
        /// background.
        /// </summary>
        public CellContentIndicator(ColorPresenterParams presenter, double value, double colorValue)
        {
            m_Value = value;
            m_Color = presenter.GetColor(colorValue);
        }

        public double Value
        {
            get { return m_Value; }
        }

        public Color Color
        {
            get { return m_Color; }
        }

        protected override double Number
        {
            get { return m_Value; }
        }

        public override string ToString()
        {
            return Math.Round(m_Value, 2).ToString();
        }
    }
}
