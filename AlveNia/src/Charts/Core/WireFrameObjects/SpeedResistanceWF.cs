/*
 * Previews speed resistance lines from the left point. A base line runs through the right point,
 * and one more line is drawn for each SpeedResistanceDO.LineLevels ratio. All lines extend to the
 * right edge of r, and nothing is drawn while the points are under three pixels apart.
 */
using System;
using System.Drawing;

using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.DrawingTools;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	class SpeedResistanceWF : WireFrame
	{
		public SpeedResistanceWF(ChartPanel cp, Point pt1, Point pt2)
			: base(cp)
		{
			m_Points.Clear();
			m_Points.Add(pt1);
			m_Points.Add(pt2);
		}

		protected override void Draw(Rectangle r)
		{
			Point pt1 = m_Points[0];
			Point pt2 = m_Points[1];

			if (GraphUtils.Distance(pt1, pt2) < 3d)
				return;

			if (pt1.X > pt2.X)
			{
				Point buf = pt1;
				pt1 = pt2;
				pt2 = buf;
			}
			int fromY = Math.Abs(pt1.Y - pt2.Y);
			// dy points from pt2 back toward pt1. For example, pt1.Y=100 and pt2.Y=200 give
			// dy=-100, so level 0.5 aims at Y 150.
			int dy = pt2.Y > pt1.Y ? -fromY : fromY;

			m_Canvas.DrawLine_XOR(pt1, GraphUtils.ExtendLineToRectangleRight(pt1, pt2, r));
			foreach (double dbl in SpeedResistanceDO.LineLevels)
			{
				double level = (double)dbl;
				int toY = (int)(pt2.Y + level * dy);
				m_Canvas.DrawLine_XOR(pt1, GraphUtils.ExtendLineToRectangleRight(pt1, new Point(pt2.X, toY), r));
			}
		}
	}
}
