/*
 * Draws the segment between the snapped points with XOR. Rays continue it to the right and left
 * edges of the whole panel client area, not of r, as LineExtensionInfo asks. Without a trend
 * object, a freshly constructed LineExtensionInfo supplies the flags.
 */
using System.Drawing;

using AlveNia.Charts;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.Charts.GraphicsEngine;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	/// <summary>
	/// Trend line wire-frame object, optionally extended forward and backward
	/// </summary>
	class TrendLineWireFrame : LineWireFrame
	{
		private TrendLineDO m_DrawingObject = null;

		public TrendLineWireFrame(ChartPanel pnl, Point pt1, Point pt2, TrendLineDO trend)
			: base(pnl, pt1, pt2)
		{
			m_DrawingObject = trend;
		}
		public TrendLineWireFrame(ChartPanel pnl, Point pt1, Point pt2)
			: base(pnl, pt1, pt2)
		{
			m_DrawingObject = null;
		}

		/// <summary>
		/// Drawing the current wire-frame object
		/// </summary>
		protected override void Draw(Rectangle r)
		{
			Point[] points = SnappedPoints;
			LineExtensionInfo lei = (m_DrawingObject != null) ? m_DrawingObject.LineExtensionInfo : new LineExtensionInfo();

			m_Canvas.DrawLine_XOR(points[0], points[1]);

			if (lei.bExtendForward)
			{
				// The forward ray starts at the rightmost point so it does not retrace the
				// segment, which XOR drawing would erase.
				m_Canvas.DrawLine_XOR(
					points[0].X > points[1].X ? points[0] : points[1],
					GraphUtils.ExtendLineToRectangleRight(points[0], points[1], m_ChartPanel.ClientRectangle));
			}
			if (lei.bExtendBackward)
			{
				m_Canvas.DrawLine_XOR(
					points[0].X < points[1].X ? points[0] : points[1],
					GraphUtils.ExtendLineToRectangleLeft(points[0], points[1], m_ChartPanel.ClientRectangle));
			}
		}
	}
}
