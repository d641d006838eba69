/*
 * Previews a single full-height vertical line in one panel. It follows the cursor only when
 * NeedRedraw returns true for the location.
 */
using System.Drawing;
using System.Windows.Forms;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	class VerticalLinePartWF : WireFrame
	{
		public VerticalLinePartWF(ChartPanel cp, int x)
			: base(cp)
		{
			m_Points.Clear();
			m_Points.Add(new Point(x, 0));
		}

		protected override void Draw(Rectangle r)
		{
			Point bottom = new Point(X, r.Top);
			Point top = new Point(X, r.Bottom);
			m_Canvas.DrawLine_XOR(bottom, top);
		}

		public override void OnCursorMove(ChartPanel cp, MouseEventArgs e)
		{
			if (!NeedRedraw(e.Location))
				return;

			Point pt = e.Location;

			// Erasing before UpdatePoints removes the XOR line at its old position.
			Erase();
			UpdatePoints(pt);
			DrawFull();
		}

		public int X
		{
			get { return SnappedPoints[0].X; }
		}

		public override bool VerticalInfinity
		{
			get { return true; }
		}
	}
}
