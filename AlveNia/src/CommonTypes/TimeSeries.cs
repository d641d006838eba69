/*
 * A date-sorted series of values with an average taken over all of them.
 */
using System;
using System.Collections.Generic;

namespace AlveNia.CommonTypes
{
    public class TimeSeries : SortedList<DateTime, double>
    {
        public double AverageValue
        {
            get
            {
                double res = 0;
                if (Count > 0)
                {
                    foreach (KeyValuePair<DateTime, double> pair in this)
                        res += pair.Value;
                }
                // With no points this divides 0 by 0, so the average is NaN.
                return res / Count;
            }
        }
    }
}
