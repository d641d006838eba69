/*
 * Draws an XOR preview of vertical lines to the right of one anchor point, spaced by Fibonacci
 * numbers of time-axis units. Units become pixels by dividing the panel width by the visible time
 * range.
 */
using System.Drawing;

using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.Charts.Core.DrawingTools.Fibonacci;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	class FibonacciTimeCyclesWF : WireFrame
	{
		public FibonacciTimeCyclesWF(ChartPanel cp, Point pt)
			: base(cp)
		{
			m_Points.Clear();
			m_Points.Add(pt);

			m_bLimitToVisibleArea = false;
		}

		public int X
		{
			get { return SnappedPoints[0].X; }
		}

		protected override void Draw(Rectangle r)
		{
			Pen oldPen = m_Canvas.Pen;
			m_Canvas.Pen = new Pen(new SolidBrush(Color.White));

			TimeAxis ta = m_ChartPanel.TimeAxis;
			double pixels_per_coord = m_ChartPanel.ClientRectangle.Width / ta.VisibleRange.Width;

			int curx = 0;
			int curnum = 0;
			do
			{
				// Each pass offsets the snapped anchor by the curnum-th Fibonacci number in
				// pixels. The do-while draws one line beyond r.Right before it stops.
				curx = X + (int)(pixels_per_coord * FibonacciTimeCyclesDO.GetFibonacciNumber(curnum));
				m_Canvas.DrawLine_XOR(new Point(curx, r.Top), new Point(curx, r.Bottom));

				++curnum;
			} while (curx <= r.Right);

			m_Canvas.Pen = oldPen;
		}
	}
}
