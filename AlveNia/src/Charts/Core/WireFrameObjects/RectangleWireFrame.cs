using System.Collections.Generic;
using System.Drawing;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	/// <summary>
	/// Rectangle wire-frame object
	/// </summary>
	public class RectangleWireFrame : WireFrame
	{
		
		public RectangleWireFrame(ChartPanel pnl, Point pt1, Point pt2)
			: base(pnl, new List<Point>(new Point[] { pt1, pt2 }))
		{
		}
		public RectangleWireFrame(ChartPanel pnl)
			: base(pnl)
		{
		}

		/// <summary>
		/// Drawing the current wire-frame object
		/// </summary>
		protected override void Draw(Rectangle r)
		{
			// Needs at least two points; the XOR rectangle is spanned by the two corners in either
			// order.
			m_Canvas.DrawEmptyRectangle_XOR(m_Points[0], m_Points[1]);
		}
	}
}
