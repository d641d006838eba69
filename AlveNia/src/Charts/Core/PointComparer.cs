/*
 * Orders points of either the screen or the plane type by one coordinate only. The horizontal
 * comparer uses X and the vertical comparer uses Y. Points that tie on that coordinate compare as
 * equal, whatever their other coordinate.
 */
using System;
using System.Collections.Generic;

namespace AlveNia.Charts.Core
{
    //***************************************

    public abstract class PointComparer: IComparer<System.Drawing.Point>, IComparer<PlanePoint>
    {
        /// <summary>
        /// Both overloads are abstract, so each comparer defines the axis for both point types.
        /// </summary>
        public abstract int Compare( System.Drawing.Point x, System.Drawing.Point y );
        public abstract int Compare( PlanePoint x, PlanePoint y );
    }

    //***************************************

    public class HorizontalPointComparer: PointComparer
    {
        public override int Compare( System.Drawing.Point pt1, System.Drawing.Point pt2 )
        {
            return pt1.X.CompareTo( pt2.X );
        }

        public override int Compare( PlanePoint pt1, PlanePoint pt2 )
        {
            return pt1.X.CompareTo( pt2.X );
        }
    }

    //***************************************

    public class VerticalPointComparer: PointComparer
    {
        public override int Compare( System.Drawing.Point pt1, System.Drawing.Point pt2 )
        {
            return pt1.Y.CompareTo( pt2.Y );
        }

        public override int Compare( PlanePoint pt1, PlanePoint pt2 )
        {
            return pt1.Y.CompareTo( pt2.Y );
        }
    }

    //***************************************
}
