/*
 * PlanePoint is a saveable chart position with X, Y and the Time its X maps to. ChartPoint pairs a
 * time with one value for each price axis.
 */
using System;
using System.Collections.Generic;
using ReadWriteLib;

namespace AlveNia.Charts.Core
{
    //***************************************

    public class PlanePoint : IReadWritable
    {
        public PlanePoint( double x, double y, DateTime time )
        {
            X = x;
            Y = y;
            Time = time;
        }

        /// <summary>
        /// Time is set only when the truncated x is inside the time map. In that case x is rounded
        /// and clamped: with 4 entries, x = 3.6 passes the check, rounds to 4, and is clamped to
        /// index 3. Otherwise Time stays default(DateTime).
        /// </summary>
        public PlanePoint( double x, double y, TimeAxis timeAxis )
        {
            X = x;
            Y = y;

            int xIndex = ( int ) x;
            if ( xIndex >= 0 && xIndex < timeAxis.TimeMap.Count )
            {
                int xIndexChecked = Math.Max( 0, Math.Min( ( int ) Math.Round( x ), timeAxis.TimeMap.Count - 1 ) );
                Time = timeAxis.TimeMap[xIndexChecked];
            }
        }

        /// <summary>
        /// Leaves Time at default(DateTime).
        /// </summary>
        public PlanePoint()
        {
            X = 0;
            Y = 0;
        }

        public double X;
        public double Y;
        public DateTime Time;

        private ReadWriteHelper m_RW = null;

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if ( m_RW == null )
                {
                    m_RW = new ReadWriteHelper( Write, Read_v1 );
                }
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version( 1 ); }
        }

        /// <summary>
        /// Reads in the same order Write writes.
        /// </summary>
        public void Read_v1( ReadWriter rw )
        {
            rw.Read( "X", ref X );
            rw.Read( "Y", ref Y );
            Time = rw.ReadDateTime( "Time" );
        }

        public void Write( ReadWriter rw )
        {
            rw.Write( "X", X );
            rw.Write( "Y", Y );
            rw.Write( "Time", Time );
        }
    }

    //***************************************

    public class ChartPoint
    {
        public DateTime Time = new DateTime();
        public Dictionary<PriceAxis, double> Values = new Dictionary< PriceAxis, double >();
    }

    //***************************************
}
