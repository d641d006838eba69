/*
 * Previews Fibonacci price retracement. The levels object turns the vertical pixel span of the two
 * snapped points into level rows. Each row is drawn from the leftmost point's X to the right edge
 * of r, and the segment between the points is drawn too.
 */
using System;
using System.Drawing;

using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.DrawingTools.Fibonacci;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	class PriceRetracementWF : WireFrame
	{
		private FibonacciLevels m_Levels = null;
		public PriceRetracementWF(ChartPanel cp, Point pt1, Point pt2, FibonacciLevels levels)
			: base(cp)
		{
			m_Points.Clear();
			m_Levels = levels;
			m_Points.Add(pt1);
			m_Points.Add(pt2);
		}

		protected override void Draw(Rectangle r)
		{
			Point[] points = SnappedPoints;

			int fromX;
			int fromY;
			int toY;
			if (points[0].X < points[1].X)
			{
				fromX = points[0].X;
				fromY = points[0].Y;
				toY = points[1].Y;
			}
			else
			{
				fromX = points[1].X;
				fromY = points[1].Y;
				toY = points[0].Y;
			}

			// Min and max hand CalculateValues the smaller pixel Y first, whichever way the user
			// dragged.
			var levels = m_Levels.CalculateValues(Math.Min(fromY, toY), Math.Max(fromY, toY));

			m_Canvas.Pen.Color = Color.White;
			foreach (FibonacciLevels.Value level in levels)
			{
				int y = (int)level.Number;

				m_Canvas.DrawLine_XOR(new Point(fromX, y), new Point(r.Right, y));
			}

			m_Canvas.DrawLine_XOR(points[0], points[1]);
		}
	}
}
