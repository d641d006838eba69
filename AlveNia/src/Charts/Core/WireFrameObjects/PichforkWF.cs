/*
 * Previews a pitchfork from three points sorted with ChartPanel.HorizontalPointComparer. A median
 * line runs from the first point through the midpoint of the other two, and a parallel line runs
 * from each of those two. All three extend to the right edge of r.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AlveNia.Charts;
using AlveNia.Charts.GraphicsEngine;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	class PichforkWF : WireFrame
	{
		public PichforkWF(ChartPanel cp, List<Point> points)
			: base(cp, points)
		{
		}

		protected override void Draw(Rectangle r)
		{
			List<Point> points = new List<Point>(m_Points);
			points.Sort(ChartPanel.HorizontalPointComparer);

			Line l23 = new Line(points[1], points[2]);
			Point middle = l23.MiddlePoint; ;
			int dx = middle.X - points[0].X;
			int dy = middle.Y - points[0].Y;
			// Moving points 2 and 3 by the offset from the first point to the midpoint gives each
			// parallel line a second point with the median's direction.
			Point translated2 = new Point(points[1].X + dx, points[1].Y + dy);
			Point translated3 = new Point(points[2].X + dx, points[2].Y + dy);

			m_Canvas.DrawLine_XOR(points[0], GraphUtils.ExtendLineToRectangleRight(points[0], middle, r));
			m_Canvas.DrawLine_XOR(points[1], GraphUtils.ExtendLineToRectangleRight(points[1], translated2, r));
			m_Canvas.DrawLine_XOR(points[2], GraphUtils.ExtendLineToRectangleRight(points[2], translated3, r));

			m_Canvas.DrawLine_XOR(points[1], points[2]);
		}
	}
}
