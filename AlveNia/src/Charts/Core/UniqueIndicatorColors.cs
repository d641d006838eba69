/*
 * Hands out indicator colours by number, cycling through five, so 7 gives Blue.
 */
using System.Drawing;

namespace AlveNia.Charts.Core
{
    public class UniqueIndicatorColors
    {
        public static Color Get( int num )
        {
            num %= m_Colors.Length;
            return m_Colors[num];
        }

        static Color[] m_Colors = new Color[]
        {
            Color.Red, Color.Green, Color.Blue, Color.Magenta, Color.FromArgb( 0, 190, 190 )
        };

    }
}
