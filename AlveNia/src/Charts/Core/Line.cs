/*
 * A pair of screen points with a midpoint that refuses to work when either point is empty.
 */
namespace AlveNia.Charts.Core
{
	//***************************************

	public class Line
	{
		public Line()
		{}

		public Line( System.Drawing.Point p1, System.Drawing.Point p2 )
		{
			m_Point1 = p1;
			m_Point2 = p2;
		}

		//===================

		public System.Drawing.Point Point1
		{
			get { return m_Point1; }
			set { m_Point1 = value; }
		}

		//===================

		public System.Drawing.Point Point2
		{
			get { return m_Point2; }
			set { m_Point2 = value; }
		}

		//===================

		public System.Drawing.Point MiddlePoint
		{
			// Halves with integer division, so (0,0)-(5,3) gives (2,1). Point.IsEmpty is true for
			// (0,0), so any line touching the origin throws here.
			get 
            {
                if ( m_Point1.IsEmpty || m_Point2.IsEmpty )
                    throw new ChartException( "Line is not proper initialized. at least one point is empty." );

                int x = m_Point1.X + ( m_Point2.X - m_Point1.X ) / 2;
                int y = m_Point1.Y + ( m_Point2.Y - m_Point1.Y ) / 2;

                return new System.Drawing.Point( x, y );
            }
		}

		//---------------------------------------

		protected System.Drawing.Point m_Point1;
		protected System.Drawing.Point m_Point2;

	}

	//*************************************
}
