/*
 * Previews evenly spaced time cycles. The horizontal distance between the two points is the
 * period. Full-height lines are collected at each multiple of the period, first to the right and
 * then to the left of the first point's X, keeping only those strictly inside the rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AlveNia.Charts;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	class TimeCyclesWF : WireFrame
	{
		public TimeCyclesWF(ChartPanel cp, Point p1, Point p2)
			: base(cp)
		{
			m_Points.Clear();
			m_Points.Add(p1);
			m_Points.Add(p2);
		}

		protected override void Draw(Rectangle r)
		{
			Line[] lines = GetAllLines(r);

			foreach (Line l in lines)
				m_Canvas.DrawLine_XOR(l.Point1, l.Point2);
		}

		protected Line[] GetAllLines(Rectangle drawRect)
		{
			List<Line> res = new List<Line>();

			int x0 = m_Points[0].X;
			int dx = Math.Abs(x0 - m_Points[1].X);

			// A period under two pixels gives no lines; a period of zero would also leave curx
			// unchanged in the loops.
			if (dx < 2)
				return res.ToArray();

			// go to the right
			int curx = 0;
			int i = 0;
			do
			{
				{
					curx = x0 + dx * i;
					if (curx > drawRect.Left && curx < drawRect.Right)
					{
						Line l = new Line();
						l.Point1 = new Point(curx, drawRect.Top);
						l.Point2 = new Point(curx, drawRect.Bottom);
						res.Add(l);
					}
				}

				++i;
			} while (curx < drawRect.Right);

			// go to the left
			i = 1;
			do
			{
				{
					curx = x0 - dx * i;
					if (curx > drawRect.Left && curx < drawRect.Right)
					{
						Line l = new Line();
						l.Point1 = new Point(curx, drawRect.Top);
						l.Point2 = new Point(curx, drawRect.Bottom);
						res.Add(l);
					}
				}

				++i;
			} while (curx > drawRect.Left);
			return res.ToArray();
		}
	}
}
