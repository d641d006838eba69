/*
 * Previews a text label as an empty box drawn with XOR. The box is sized to the measured text,
 * centred horizontally on the stored point and starts three pixels above it. The canvas font and
 * pen are swapped in for measuring and drawing, then restored from clones taken beforehand.
 */
using System.Drawing;
using System.Windows.Forms;

using AlveNia.Charts.Core.DrawingTools.ServiceClasses;
using AlveNia.Charts.Core.DrawingTools;


namespace AlveNia.Charts.Core.WireFrameObjects
{
	class TextLabelWF : WireFrame
	{
		protected TextLabelInfo m_LabelInfo;

		public TextLabelWF(ChartPanel cp, Point pos)
			: this(cp, pos, TextLabelInfo.Default)
		{ }
		public TextLabelWF(ChartPanel cp, Point pos, TextLabelInfo labelInfo)
			: base(cp)
		{
			m_Points.Clear();
			m_Points.Add(pos);

			m_LabelInfo = labelInfo;
		}

		public TextLabelInfo LabelInfo
		{
			get { return m_LabelInfo; }
		}

		protected override void Draw(Rectangle r)
		{
			Font oldFont = (Font)m_Canvas.Font.Clone();
			Pen oldPen = (Pen)m_Canvas.Pen.Clone();

			m_Canvas.Font = m_LabelInfo.Font;
			m_Canvas.Pen = Pen;
			Size szText = Size.Ceiling(m_Canvas.MeasureString(m_LabelInfo.Text));
			Size szRectangle = new Size(szText.Width + 5, szText.Height + 5);
			Point ptRelativeTopLeft = m_Points[0];
			// Example: 40×14 text at (100,50) gives a 45×19 box whose top-left is (77,47).
			Point ptTopLeft = new Point((int)(ptRelativeTopLeft.X - szText.Width / 2d - 3d), ptRelativeTopLeft.Y - 3);

			m_Canvas.DrawEmptyRectangle_XOR(ptTopLeft, szRectangle);

			m_Canvas.Font = oldFont;
			m_Canvas.Pen = oldPen;
		}
	}
}
