// Part of the plain DockPanelSuite theme that stands in for a theme package (see PlainDockTheme.cs):
// the tab strip of a pane. Documents get tabs on top with a close cross each; a tool window pane
// shows tabs below its panels only when it holds more than one.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
	internal class PlainTabStrip : DockPaneStripBase
	{
		private const int TextPadding = 8;
		private const int GlyphSize = 12;

		public PlainTabStrip(DockPane pane) : base(pane)
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		private bool IsDocument
		{
			get { return Appearance == DockPane.AppearanceStyle.Document; }
		}

		protected override int MeasureHeight()
		{
			if (!IsDocument && Tabs.Count <= 1)
				return 0;
			return Font.Height + 8;
		}

		internal static string TabText(IDockContent content)
		{
			string text = content.DockHandler.TabText;
			return string.IsNullOrEmpty(text) ? content.DockHandler.Form.Text : text;
		}

		/// <summary>
		/// Tab rectangles in the order of Tabs, side by side from the left; they shrink in
		/// proportion when they don't fit.
		/// </summary>
		private Rectangle[] TabRectangles()
		{
			int count = Tabs.Count;
			Rectangle[] rects = new Rectangle[count];
			int[] widths = new int[count];
			int total = 0;
			for (int i = 0; i < count; i++)
			{
				widths[i] = TextRenderer.MeasureText(TabText(Tabs[i].Content), Font).Width + 2 * TextPadding
					+ (IsDocument ? GlyphSize + 2 : 0);
				total += widths[i];
			}

			int available = ClientSize.Width - 4;
			int x = 2;
			for (int i = 0; i < count; i++)
			{
				int w = total > available && available > 0 ? widths[i] * available / total : widths[i];
				rects[i] = IsDocument ? new Rectangle(x, 2, w, Height - 2) : new Rectangle(x, 0, w, Height - 2);
				x += w;
			}
			return rects;
		}

		private static Rectangle CloseGlyph(Rectangle tab)
		{
			return new Rectangle(tab.Right - GlyphSize - 4, tab.Top + (tab.Height - GlyphSize) / 2, GlyphSize, GlyphSize);
		}

		protected override int HitTest(Point point)
		{
			Rectangle[] rects = TabRectangles();
			for (int i = 0; i < rects.Length; i++)
				if (rects[i].Contains(point))
					return i;
			return -1;
		}

		/// <summary>Index of the document tab whose close cross holds the point, else -1.</summary>
		private int CloseHitTest(Point point)
		{
			if (!IsDocument)
				return -1;
			int i = HitTest(point);
			return i >= 0 && CloseGlyph(TabRectangles()[i]).Contains(point) ? i : -1;
		}

		protected override Rectangle GetTabBounds(Tab tab)
		{
			int i = Tabs.IndexOf(tab);
			return i < 0 ? Rectangle.Empty : TabRectangles()[i];
		}

		protected override void EnsureTabVisible(IDockContent content)
		{
			// Every tab is always in view: they shrink to fit.
			Invalidate();
		}

		/// <summary>The pane with the tab at index marked, in screen coordinates.</summary>
		public override GraphicsPath GetOutline(int index)
		{
			GraphicsPath path = new GraphicsPath();
			Rectangle[] rects = TabRectangles();
			Rectangle tab;
			if (index >= 0 && index < rects.Length)
				tab = rects[index];
			else if (rects.Length > 0)
				tab = new Rectangle(rects[rects.Length - 1].Right, rects[0].Top, 2 * TextPadding, rects[0].Height);
			else
				tab = new Rectangle(2, 0, 2 * TextPadding, Height);

			path.AddRectangle(DockPane.RectangleToScreen(DockPane.ClientRectangle));
			path.AddRectangle(RectangleToScreen(tab));
			return path;
		}

		protected override void OnRefreshChanges()
		{
			base.OnRefreshChanges();
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press on a close cross neither activates nor drags the tab.
			if (e.Button == MouseButtons.Left && CloseHitTest(e.Location) >= 0)
				return;
			base.OnMouseDown(e);
			// The library follows activation through a Windows focus hook, which Mono lacks. There
			// the panel only looks again at which document is active when it resumes focus
			// tracking, so a tab click suspends and resumes it: ActiveDocument then follows the tab.
			if (Win32Helper.IsRunningOnMono && e.Button == MouseButtons.Left && HitTest(e.Location) >= 0)
			{
				DockPanel panel = DockPane.DockPanel;
				panel.SuspendLayout(true);
				panel.ResumeLayout(true, true);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			int i = e.Button == MouseButtons.Left ? CloseHitTest(e.Location) : -1;
			if (i >= 0)
			{
				TryCloseTab(i);
				return;
			}
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(SystemColors.Control);
			Rectangle[] rects = TabRectangles();

			// The line along the content edge; the selected tab opens onto it.
			int edge = IsDocument ? Height - 1 : 0;
			g.DrawLine(SystemPens.ControlDark, 0, edge, Width, edge);

			for (int i = 0; i < rects.Length; i++)
			{
				Rectangle r = rects[i];
				IDockContent content = Tabs[i].Content;
				bool selected = content == DockPane.ActiveContent;
				using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
					g.FillRectangle(back, r);
				g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				if (selected)
				{
					int open = IsDocument ? r.Bottom - 1 : r.Top;
					g.DrawLine(SystemPens.Window, r.X + 1, open, r.Right - 2, open);
					if (DockPane.IsActivated)
					{
						int accent = IsDocument ? r.Top : r.Bottom - 2;
						using (Pen p = new Pen(SystemColors.Highlight, 2))
							g.DrawLine(p, r.X + 1, accent, r.Right - 1, accent);
					}
				}

				Rectangle text = new Rectangle(r.X + TextPadding, r.Y, r.Width - 2 * TextPadding - (IsDocument ? GlyphSize : 0), r.Height);
				TextRenderer.DrawText(g, TabText(content), Font, text, SystemColors.ControlText,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
					| TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				if (IsDocument)
					Glyphs.DrawClose(g, CloseGlyph(r), SystemColors.ControlText);
			}
		}
	}

	/// <summary>The small drawings on tabs and captions.</summary>
	internal static class Glyphs
	{
		public static void DrawClose(Graphics g, Rectangle r, Color color)
		{
			using (Pen p = new Pen(color, 1.6f))
			{
				g.DrawLine(p, r.Left + 3, r.Top + 3, r.Right - 4, r.Bottom - 4);
				g.DrawLine(p, r.Right - 4, r.Top + 3, r.Left + 3, r.Bottom - 4);
			}
		}

		/// <summary>A pin: upright when the panel stays docked, lying when it auto-hides.</summary>
		public static void DrawPin(Graphics g, Rectangle r, Color color, bool autoHide)
		{
			using (Pen p = new Pen(color))
			{
				int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
				if (autoHide)
				{
					g.DrawRectangle(p, cx - 1, cy - 3, 5, 6);
					g.DrawLine(p, cx - 1, cy - 4, cx - 1, cy + 4);
					g.DrawLine(p, r.Left + 2, cy, cx - 1, cy);
				}
				else
				{
					g.DrawRectangle(p, cx - 3, r.Top + 2, 6, 5);
					g.DrawLine(p, cx - 4, r.Top + 7, cx + 4, r.Top + 7);
					g.DrawLine(p, cx, r.Top + 7, cx, r.Bottom - 2);
				}
			}
		}
	}
}
