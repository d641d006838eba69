// Part of the plain DockPanelSuite theme that stands in for a theme package (see PlainDockTheme.cs):
// the caption of a docked, floating or auto-hidden panel, with its text, an auto-hide pin and a
// close button.
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
	internal class PlainCaption : DockPaneCaptionBase
	{
		private const int ButtonSize = 14;

		public PlainCaption(DockPane pane) : base(pane)
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		protected override int MeasureHeight()
		{
			return System.Math.Max(Font.Height, ButtonSize) + 6;
		}

		private Rectangle CloseRectangle
		{
			get { return new Rectangle(Width - ButtonSize - 3, (Height - ButtonSize) / 2, ButtonSize, ButtonSize); }
		}

		private Rectangle PinRectangle
		{
			get { Rectangle r = CloseRectangle; r.Offset(-ButtonSize - 2, 0); return r; }
		}

		private bool CloseShown
		{
			get { return DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible; }
		}

		/// <summary>The pin shows where the pane can switch between docked and auto-hidden.</summary>
		private bool PinShown
		{
			get
			{
				DockState toggled = DockHelper.ToggleAutoHideState(DockPane.DockState);
				return toggled != DockPane.DockState && DockPane.IsDockStateValid(toggled);
			}
		}

		/// <summary>1 on the close button, 2 on the pin, else 0.</summary>
		private int ButtonAt(Point p)
		{
			if (CloseShown && CloseRectangle.Contains(p))
				return 1;
			if (PinShown && PinRectangle.Contains(p))
				return 2;
			return 0;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press on a button doesn't start dragging the pane.
			if (e.Button == MouseButtons.Left && ButtonAt(e.Location) != 0)
				return;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			int button = e.Button == MouseButtons.Left ? ButtonAt(e.Location) : 0;
			if (button == 1)
			{
				if (DockPane.ActiveContent.DockHandler.CloseButton)
					DockPane.CloseActiveContent();
				return;
			}
			if (button == 2)
			{
				DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
				return;
			}
			base.OnMouseUp(e);
		}

		protected override void OnRefreshChanges()
		{
			base.OnRefreshChanges();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			bool active = DockPane.IsActivated;
			Color back = active ? SystemColors.ActiveCaption : SystemColors.Control;
			Color fore = active ? SystemColors.ActiveCaptionText : SystemColors.ControlText;
			g.Clear(back);
			g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);

			int right = Width - 3;
			if (CloseShown)
			{
				Glyphs.DrawClose(g, CloseRectangle, fore);
				right = CloseRectangle.Left;
			}
			if (PinShown)
			{
				Glyphs.DrawPin(g, PinRectangle, fore, DockHelper.IsDockStateAutoHide(DockPane.DockState));
				right = PinRectangle.Left;
			}

			Rectangle text = new Rectangle(4, 0, right - 6, Height);
			TextRenderer.DrawText(g, DockPane.CaptionText, Font, text, fore,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
				| TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}
	}
}
