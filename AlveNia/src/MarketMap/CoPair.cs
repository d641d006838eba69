/*
 * Holds a numeric range as a Min and Max pair, both starting at zero.
 */
namespace AlveNia.MarketMap
{
	public class CoPair
	{
        public double Min = 0;
        public double Max = 0;

        public CoPair() { }

        public CoPair(double min, double max)
        {
            Min = min;
            Max = max;
        }
	}
}
