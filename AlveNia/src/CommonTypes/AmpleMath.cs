/*
 * Computes percent change against the magnitude of the base, or of the value when the base is
 * zero; e.g. value 5, base -10 gives (5+10)/10*100 = 150.
 */
using System;

namespace AlveNia.CommonTypes
{
    class AmpleMath
    {
        public static double PercentChange(double value, double baseValue)
        {
            double divider = Math.Abs(baseValue);
            if( DoublesEqual(divider,0) )
                divider = Math.Abs(value);
            if (DoublesEqual(divider, 0))
                return 0;
            return (value - baseValue) / divider * 100.0;
        }

        public static bool DoublesEqual(double d1, double d2)
        {
            return Math.Abs(d1 - d2) < double.Epsilon;
        }
    }
}
