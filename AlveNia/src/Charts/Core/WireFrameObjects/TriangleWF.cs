using System.Collections.Generic;
using System.Drawing;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	/// <summary>
	/// represents the triangle
	/// </summary>
	class TriangleWF : WireFrame
	{
		public TriangleWF(ChartPanel cp, List<Point> points)
			: base(cp, points)
		{
		}

		/// <summary>
		/// Drawing the current wire-frame object
		/// </summary>
		protected override void Draw(Rectangle r)
		{
			// Needs three points; every pair is joined, so the order of the points does not
			// matter.
			m_Canvas.DrawLine_XOR(m_Points[0], m_Points[1]);
			m_Canvas.DrawLine_XOR(m_Points[1], m_Points[2]);
			m_Canvas.DrawLine_XOR(m_Points[0], m_Points[2]);
		}
	}
}
