/*
 * Sorts bar series with the main series first and the rest by SymbolNameAndTimeFrame.
 */
using System;
using System.Collections.Generic;

namespace AlveNia.Charts.Core
{
    public class BarSeriesAlphabeticalComparer : IComparer<BarSeriesDO>
    {
        #region IComparer<BarSeriesDO> Members

        public int Compare( BarSeriesDO x, BarSeriesDO y )
        {
            if ( x == y ) return 0;
            // x is checked first, so if both series are main, x still sorts before y.
            if ( x.IsMain ) return -1;
            if ( y.IsMain ) return 1;

            return x.BarSeriesInfo.SymbolNameAndTimeFrame.CompareTo( y.BarSeriesInfo.SymbolNameAndTimeFrame );
        }

        #endregion
    }
}
