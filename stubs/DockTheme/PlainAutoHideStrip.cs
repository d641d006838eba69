// Part of the plain DockPanelSuite theme that stands in for a theme package (see PlainDockTheme.cs):
// the strips along the panel's edges that hold one tab per auto-hidden panel. Pointing at or
// clicking a tab slides its panel out (the base class does that through HitTest).
// The strip spans the whole panel and the library clips it to the edges with a Region; Mono
// doesn't let such a Region uncover the sibling windows below, so the strip keeps itself at the
// back of the panel, under the dock windows (which never overlap the edges).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
	internal class PlainAutoHideStrip : AutoHideStripBase
	{
		private const int TextPadding = 8;
		private const int PaneGap = 8;
		private static readonly DockState[] States =
		{
			DockState.DockTopAutoHide, DockState.DockBottomAutoHide,
			DockState.DockLeftAutoHide, DockState.DockRightAutoHide
		};

		public PlainAutoHideStrip(DockPanel panel) : base(panel)
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Control;
		}

		protected override void OnParentChanged(System.EventArgs e)
		{
			if (m_Parent != null)
				m_Parent.Layout -= Parent_Layout;
			m_Parent = Parent;
			if (m_Parent != null)
				m_Parent.Layout += Parent_Layout;
			base.OnParentChanged(e);
		}

		private Control m_Parent;

		private void Parent_Layout(object sender, LayoutEventArgs e)
		{
			if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
				SendToBack();
		}

		protected override int MeasureHeight()
		{
			return Font.Height + 8;
		}

		private static bool IsVertical(DockState state)
		{
			return state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
		}

		/// <summary>Each tab with its rectangle, edge by edge, panes apart by a small gap.</summary>
		private List<KeyValuePair<Tab, Rectangle>> TabRectangles()
		{
			List<KeyValuePair<Tab, Rectangle>> list = new List<KeyValuePair<Tab, Rectangle>>();
			foreach (DockState state in States)
			{
				Rectangle strip = GetTabStripRectangle(state);
				if (strip.IsEmpty)
					continue;
				bool vertical = IsVertical(state);
				int pos = vertical ? strip.Top : strip.Left;
				foreach (Pane pane in GetPanes(state))
				{
					foreach (Tab tab in pane.AutoHideTabs)
					{
						int length = TextRenderer.MeasureText(PlainTabStrip.TabText(tab.Content), Font).Width + 2 * TextPadding;
						Rectangle r = vertical
							? new Rectangle(strip.Left, pos, strip.Width, length)
							: new Rectangle(pos, strip.Top, length, strip.Height);
						list.Add(new KeyValuePair<Tab, Rectangle>(tab, r));
						pos += length;
					}
					pos += PaneGap;
				}
			}
			return list;
		}

		protected override IDockContent HitTest(Point point)
		{
			foreach (KeyValuePair<Tab, Rectangle> t in TabRectangles())
				if (t.Value.Contains(point))
					return t.Key.Content;
			return null;
		}

		protected override Rectangle GetTabBounds(Tab tab)
		{
			foreach (KeyValuePair<Tab, Rectangle> t in TabRectangles())
				if (t.Key == tab)
					return t.Value;
			return Rectangle.Empty;
		}

		protected override void OnRefreshChanges()
		{
			base.OnRefreshChanges();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(SystemColors.Control);
			using (StringFormat centred = new StringFormat(StringFormatFlags.NoWrap))
			{
				centred.Alignment = StringAlignment.Center;
				centred.LineAlignment = StringAlignment.Center;
				foreach (KeyValuePair<Tab, Rectangle> t in TabRectangles())
				{
					Rectangle r = t.Value;
					bool shown = t.Key.Content == DockPanel.ActiveAutoHideContent;
					using (Brush back = new SolidBrush(shown ? SystemColors.Window : SystemColors.Control))
						g.FillRectangle(back, r);
					g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					string text = PlainTabStrip.TabText(t.Key.Content);
					if (r.Height > r.Width)
					{
						// Text on the left and right edges runs downwards.
						GraphicsState state = g.Save();
						g.TranslateTransform(r.Left + r.Width / 2f, r.Top + r.Height / 2f);
						g.RotateTransform(90);
						g.DrawString(text, Font, SystemBrushes.ControlText, new RectangleF(-r.Height / 2f, -r.Width / 2f, r.Height, r.Width), centred);
						g.Restore(state);
					}
					else
						TextRenderer.DrawText(g, text, Font, r, SystemColors.ControlText,
							TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
							| TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
				}
			}
		}
	}
}
