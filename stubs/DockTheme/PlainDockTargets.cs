// Part of the plain DockPanelSuite theme that stands in for a theme package (see PlainDockTheme.cs):
// what shows while a panel is dragged: the outline of where it will land, the cross of five
// buttons over the pane under the mouse and one button on each edge of the panel.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
	/// <summary>A half-transparent window over the place the dragged panel will take.</summary>
	internal class PlainDockOutline : DockOutlineBase
	{
		private DragForm m_Form;

		protected override void OnShow()
		{
			Rectangle r = TargetBounds();
			if (r.IsEmpty)
			{
				OnClose();
				return;
			}
			if (m_Form == null)
			{
				m_Form = new DragForm();
				m_Form.StartPosition = FormStartPosition.Manual;
				m_Form.BackColor = SystemColors.Highlight;
				m_Form.Opacity = 0.4;
			}
			m_Form.Bounds = r;
			m_Form.Show(false);
		}

		protected override void OnClose()
		{
			if (m_Form != null)
			{
				m_Form.Close();
				m_Form.Dispose();
				m_Form = null;
			}
		}

		/// <summary>The landing place in screen coordinates.</summary>
		private Rectangle TargetBounds()
		{
			DockPane pane = DockTo as DockPane;
			if (pane != null)
			{
				Rectangle r = pane.RectangleToScreen(pane.ClientRectangle);
				return Dock == DockStyle.Fill ? r : Side(r, Dock, 0.5);
			}

			DockPanel panel = DockTo as DockPanel;
			if (panel != null)
			{
				Rectangle area = panel.RectangleToScreen(FlagFullEdge ? panel.ClientRectangle : panel.DockArea);
				switch (Dock)
				{
					case DockStyle.Left: return Side(area, Dock, panel.DockLeftPortion);
					case DockStyle.Right: return Side(area, Dock, panel.DockRightPortion);
					case DockStyle.Top: return Side(area, Dock, panel.DockTopPortion);
					case DockStyle.Bottom: return Side(area, Dock, panel.DockBottomPortion);
					case DockStyle.Fill: return panel.RectangleToScreen(panel.DocumentWindowBounds);
				}
				return Rectangle.Empty;
			}

			return FloatWindowBounds;
		}

		/// <summary>The part of r along one side: a portion below 1 is a share, else pixels.</summary>
		private static Rectangle Side(Rectangle r, DockStyle side, double portion)
		{
			int w = portion < 1 ? (int)(r.Width * portion) : System.Math.Min((int)portion, r.Width);
			int h = portion < 1 ? (int)(r.Height * portion) : System.Math.Min((int)portion, r.Height);
			switch (side)
			{
				case DockStyle.Left: return new Rectangle(r.Left, r.Top, w, r.Height);
				case DockStyle.Right: return new Rectangle(r.Right - w, r.Top, w, r.Height);
				case DockStyle.Top: return new Rectangle(r.Left, r.Top, r.Width, h);
				case DockStyle.Bottom: return new Rectangle(r.Left, r.Bottom - h, r.Width, h);
			}
			return r;
		}
	}

	internal static class TargetButton
	{
		public const int Size = 28;

		/// <summary>A small window drawn inside the button, its target side filled.</summary>
		public static void Draw(Graphics g, Rectangle r, DockStyle style, bool hot)
		{
			using (Brush back = new SolidBrush(hot ? SystemColors.Highlight : SystemColors.Window))
				g.FillRectangle(back, r);
			g.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);

			Rectangle w = Rectangle.Inflate(r, -7, -7);
			Rectangle band = w;
			switch (style)
			{
				case DockStyle.Left: band.Width = w.Width / 3; break;
				case DockStyle.Right: band.X = w.Right - w.Width / 3; band.Width = w.Width / 3; break;
				case DockStyle.Top: band.Height = w.Height / 3; break;
				case DockStyle.Bottom: band.Y = w.Bottom - w.Height / 3; band.Height = w.Height / 3; break;
			}
			g.FillRectangle(SystemBrushes.ControlDark, band);
			g.DrawRectangle(SystemPens.ControlText, w);
		}
	}

	/// <summary>The cross over a pane: dock left, top, right, bottom of it, or as a tab in it.</summary>
	internal class PlainPaneIndicator : Control, DockPanel.IPaneIndicator
	{
		private const int C = TargetButton.Size;
		private static readonly DockStyle[] Styles = { DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom };
		private DockStyle m_Status = DockStyle.None;

		public PlainPaneIndicator()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			Size = new Size(3 * C, 3 * C);
			Region = new Region(DisplayingGraphicsPath);
		}

		private static Rectangle Cell(DockStyle style)
		{
			switch (style)
			{
				case DockStyle.Top: return new Rectangle(C, 0, C, C);
				case DockStyle.Left: return new Rectangle(0, C, C, C);
				case DockStyle.Right: return new Rectangle(2 * C, C, C, C);
				case DockStyle.Bottom: return new Rectangle(C, 2 * C, C, C);
				default: return new Rectangle(C, C, C, C);
			}
		}

		public GraphicsPath DisplayingGraphicsPath
		{
			get
			{
				GraphicsPath path = new GraphicsPath();
				path.AddPolygon(new Point[]
				{
					new Point(C, 0), new Point(2 * C, 0), new Point(2 * C, C), new Point(3 * C, C),
					new Point(3 * C, 2 * C), new Point(2 * C, 2 * C), new Point(2 * C, 3 * C), new Point(C, 3 * C),
					new Point(C, 2 * C), new Point(0, 2 * C), new Point(0, C), new Point(C, C)
				});
				return path;
			}
		}

		public DockStyle Status
		{
			get { return m_Status; }
			set { if (m_Status != value) { m_Status = value; Invalidate(); } }
		}

		/// <summary>The side under the screen point pt, None outside the cross.</summary>
		public DockStyle HitTest(Point pt)
		{
			if (!Visible)
				return DockStyle.None;
			Point p = PointToClient(pt);
			foreach (DockStyle s in Styles)
				if (Cell(s).Contains(p))
					return s;
			return DockStyle.None;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			foreach (DockStyle s in Styles)
				TargetButton.Draw(e.Graphics, Cell(s), s, s == m_Status);
		}
	}

	/// <summary>The button on one edge of the panel: dock along that whole edge.</summary>
	internal class PlainPanelIndicator : Control, DockPanel.IPanelIndicator
	{
		private readonly DockStyle m_Style;
		private DockStyle m_Status = DockStyle.None;

		public PlainPanelIndicator(DockStyle style)
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			m_Style = style;
			Size = new Size(TargetButton.Size, TargetButton.Size);
		}

		public DockStyle Status
		{
			get { return m_Status; }
			set { if (m_Status != value) { m_Status = value; Invalidate(); } }
		}

		public DockStyle HitTest(Point pt)
		{
			return Visible && RectangleToScreen(ClientRectangle).Contains(pt) ? m_Style : DockStyle.None;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			TargetButton.Draw(e.Graphics, ClientRectangle, m_Style, m_Status == m_Style);
		}
	}
}
