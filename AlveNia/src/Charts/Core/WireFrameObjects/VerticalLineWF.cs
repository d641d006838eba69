/*
 * Spans a vertical line over every subwindow by adding one part per subwindow panel at the same X.
 * X reads the first part.
 */
using System.Collections.Generic;

namespace AlveNia.Charts.Core.WireFrameObjects
{
	class VerticalLineWF : CompositeWireFrame
	{
		public VerticalLineWF(ChartSet cs, int x)
		{
			m_Parts = new List<WireFrame>();
			foreach (ChartSubwindow subw in cs.Subwindows)
				m_Parts.Add(new VerticalLinePartWF(subw.ChartPanel, x));
		}

		public int X
		{
			get
			{
				VerticalLinePartWF p = m_Parts[0] as VerticalLinePartWF;
				return p.X;
			}
		}
	}
}
