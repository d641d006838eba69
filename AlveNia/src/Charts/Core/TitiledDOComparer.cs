/*
 * Orders titled drawing objects with the main bar series first, bar series ahead of objects of
 * other types, and objects of the same type by TitleText.
 */
using System;
using System.Collections.Generic;

namespace AlveNia.Charts.Core
{
    class TitiledDOComparer : IComparer<ITitledDO>
    {
        #region IComparer<ITitledDO> Members

        public int Compare( ITitledDO x, ITitledDO y )
        {
            if ( x == y ) return 0;
            
            if ( x is BarSeriesDO && ( x as BarSeriesDO ).IsMain ) return -1;            
            if ( y is BarSeriesDO && ( y as BarSeriesDO ).IsMain ) return 1;

            // When the types differ, a bar series sorts ahead of any other kind.
            if ( x.GetType() != y.GetType() )
            {
                if ( x is BarSeriesDO )
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            // Same type: compared by title using string.CompareTo, which is culture-sensitive.
            return x.TitleText.CompareTo( y.TitleText );
        }

        #endregion
    }
}
