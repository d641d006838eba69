/*
 * Hands out up/down bar colour pairs by number, cycling through four fixed pairs.
 */
using System.Drawing;

namespace AlveNia.Charts.Core
{
    public class UniqueBarColors
    {
        /// <summary>
        /// Wraps the number, so 5 gives index 1 (blue and orange). A negative number leaves a
        /// negative index and the array access throws. Callers receive the shared Pair objects, so
        /// changing their fields changes them for everyone.
        /// </summary>
        public static Pair Get( int num )
        {
            num %= m_ColorPairs.Length;
            return m_ColorPairs[num];
        }


        public class Pair
        {
            public Color UpColor;
            public Color DownColor;

            public Pair( Color u, Color d )
            {
                UpColor = u;
                DownColor = d;
            }
        }

        static Pair[] m_ColorPairs = new Pair[]
        {
            new Pair( Color.Green, Color.Red ),   
            new Pair( Color.Blue, Color.Orange ),
            new Pair( Color.FromArgb( 0, 190, 190 ), Color.DarkOrange ),
            new Pair( Color.FromArgb( 190, 190, 0 ), Color.Magenta ) 
        } 
        ;
    }
}
