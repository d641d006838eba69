// Stands in for a DockPanelSuite theme package: DockPanelSuite 3.1.1 ships none that works
// (DockContent.Show throws until DockPanel.Theme is set, and its internal default shows documents
// without tabs and hides docked panels), and no theme package is served. This is a plain theme
// written from the library's abstract classes: it fills every factory of DockPanelExtender with
// the controls of this folder, drawn in system colours.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
	/// <summary>
	/// Plain docking theme: document tab strip, tool window caption with close and auto-hide
	/// buttons, splitters, auto-hide strip, drag outline and drop indicators.
	/// </summary>
	public class PlainDockTheme : ThemeBase
	{
		public PlainDockTheme()
		{
			Skin = new DockPanelSkin();
			ColorPalette = new DockPanelColorPalette(new PlainPalette());
			PaintingService = new PlainPaintingService();

			Factories f = new Factories();
			Extender.DockPaneFactory = f;
			Extender.DockPaneStripFactory = f;
			Extender.DockPaneCaptionFactory = f;
			Extender.DockPaneSplitterControlFactory = f;
			Extender.WindowSplitterControlFactory = f;
			Extender.DockWindowFactory = f;
			Extender.FloatWindowFactory = f;
			Extender.AutoHideStripFactory = f;
			Extender.AutoHideWindowFactory = f;
			Extender.DockOutlineFactory = f;
			Extender.DockIndicatorFactory = f;
			Extender.PaneIndicatorFactory = f;
			Extender.PanelIndicatorFactory = f;
		}

		private class Factories :
			DockPanelExtender.IDockPaneFactory, DockPanelExtender.IDockPaneStripFactory,
			DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
			DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockWindowFactory,
			DockPanelExtender.IFloatWindowFactory, DockPanelExtender.IAutoHideStripFactory,
			DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockOutlineFactory,
			DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory,
			DockPanelExtender.IPanelIndicatorFactory
		{
			public DockPane CreateDockPane(IDockContent content, DockState visibleState, bool show)
			{ return new Pane(content, visibleState, show); }
			public DockPane CreateDockPane(IDockContent content, FloatWindow floatWindow, bool show)
			{ return new Pane(content, floatWindow, show); }
			public DockPane CreateDockPane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show)
			{ return new Pane(content, previousPane, alignment, proportion, show); }
			public DockPane CreateDockPane(IDockContent content, Rectangle floatWindowBounds, bool show)
			{ return new Pane(content, floatWindowBounds, show); }

			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainTabStrip(pane); }
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainCaption(pane); }
			public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new PaneSplitter(pane); }
			public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
			public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
			public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane) { return new Floater(dockPanel, pane); }
			public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds) { return new Floater(dockPanel, pane, bounds); }
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
			public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
			public DockOutlineBase CreateDockOutline() { return new PlainDockOutline(); }
			public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler)
			{ return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
			/// <summary>
			/// The theme argument is ignored here: the cross is drawn only in system colours. The
			/// library's own themes pass the theme to their indicators, which take their images and
			/// colours from it.
			/// </summary>
			public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PlainPaneIndicator(); }
			/// <summary>
			/// The theme argument is ignored here as well, so each edge button draws itself in
			/// system colours and not from the theme.
			/// </summary>
			public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PlainPanelIndicator(style); }
		}

		private class Pane : DockPane
		{
			public Pane(IDockContent content, DockState visibleState, bool show) : base(content, visibleState, show) { }
			public Pane(IDockContent content, FloatWindow floatWindow, bool show) : base(content, floatWindow, show) { }
			public Pane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show)
				: base(content, previousPane, alignment, proportion, show) { }
			public Pane(IDockContent content, Rectangle floatWindowBounds, bool show) : base(content, floatWindowBounds, show) { }
		}

		private class Window : DockWindow
		{
			public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
		}

		/// <summary>
		/// The window an auto-hidden panel slides out in: the splitter on the edge facing the
		/// documents, the shown pane in the rest.
		/// </summary>
		private class AutoHideWindow : DockPanel.AutoHideWindowControl
		{
			public AutoHideWindow(DockPanel panel) : base(panel) { }

			protected override void OnLayout(LayoutEventArgs levent)
			{
				if (m_splitter != null)
				{
					switch (DockState)
					{
						case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
						case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
						case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
						case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
					}
				}
				if (ActivePane != null)
					ActivePane.Bounds = DisplayingRectangle;
				base.OnLayout(levent);
			}
		}

		private class Floater : FloatWindow
		{
			public Floater(DockPanel dockPanel, DockPane pane) : base(dockPanel, pane) { }
			public Floater(DockPanel dockPanel, DockPane pane, Rectangle bounds) : base(dockPanel, pane, bounds) { }
		}

		/// <summary>Splitter between panes of one dock window.</summary>
		private class PaneSplitter : DockPane.SplitterControlBase
		{
			public PaneSplitter(DockPane pane) : base(pane) { BackColor = SystemColors.Control; }
		}

		/// <summary>
		/// Splitter on the inner edge of a dock window or auto-hide window: dragging it resizes the
		/// host through the panel's splitter drag.
		/// </summary>
		private class WindowSplitter : SplitterBase
		{
			private readonly ISplitterHost m_Host;

			public WindowSplitter(ISplitterHost host)
			{
				m_Host = host;
				BackColor = SystemColors.Control;
			}

			protected override int SplitterSize
			{
				get
				{
					Measures m = m_Host.DockPanel.Theme.Measures;
					return m_Host.IsDockWindow ? m.SplitterSize : m.AutoHideSplitterSize;
				}
			}

			protected override void StartDrag()
			{
				ISplitterDragSource source = m_Host as ISplitterDragSource;
				if (source != null && Parent != null)
					m_Host.DockPanel.BeginDrag(source, Parent.RectangleToScreen(Bounds));
			}
		}

		/// <summary>The few colours the library reads from the palette.</summary>
		private class PlainPalette : IPaletteFactory
		{
			/// <summary>
			/// Only the entries below are set, all from system colours. The library's own themes
			/// fill the palette from a theme colour table.
			/// </summary>
			public void Initialize(DockPanelColorPalette palette)
			{
				palette.MainWindowActive.Background = SystemColors.AppWorkspace;
				palette.AutoHideStripDefault.Background = SystemColors.Control;
				palette.AutoHideStripDefault.Border = SystemColors.ControlDark;
				palette.AutoHideStripDefault.Text = SystemColors.ControlText;
				palette.ToolWindowCaptionActive.Background = SystemColors.ActiveCaption;
				palette.ToolWindowCaptionActive.Text = SystemColors.ActiveCaptionText;
				palette.ToolWindowCaptionInactive.Background = SystemColors.Control;
				palette.ToolWindowCaptionInactive.Text = SystemColors.ControlText;
				palette.TabSelectedActive.Background = SystemColors.Window;
				palette.TabSelectedActive.Text = SystemColors.ControlText;
				palette.TabSelectedInactive.Background = SystemColors.Window;
				palette.TabSelectedInactive.Text = SystemColors.ControlText;
				palette.TabUnselected.Background = SystemColors.Control;
				palette.TabUnselected.Text = SystemColors.ControlText;
				palette.ToolWindowBorder = SystemColors.ControlDark;
				palette.ToolWindowSeparator = SystemColors.ControlDark;
				palette.DockTarget.Background = SystemColors.Control;
				palette.DockTarget.Border = SystemColors.ControlDark;
				palette.DockTarget.ButtonBackground = SystemColors.Window;
				palette.DockTarget.ButtonBorder = SystemColors.ControlDarkDark;
				palette.DockTarget.GlyphBackground = SystemColors.Window;
				palette.DockTarget.GlyphArrow = SystemColors.ControlText;
				palette.DockTarget.GlyphBorder = SystemColors.ControlDarkDark;
			}
		}

		/// <summary>Pens and brushes kept per colour until CleanUp.</summary>
		private class PlainPaintingService : IPaintingService
		{
			private readonly Dictionary<KeyValuePair<Color, int>, Pen> m_Pens = new Dictionary<KeyValuePair<Color, int>, Pen>();
			private readonly Dictionary<Color, SolidBrush> m_Brushes = new Dictionary<Color, SolidBrush>();

			public Pen GetPen(Color color, int thickness)
			{
				KeyValuePair<Color, int> key = new KeyValuePair<Color, int>(color, thickness);
				Pen pen;
				if (!m_Pens.TryGetValue(key, out pen))
					m_Pens.Add(key, pen = new Pen(color, thickness));
				return pen;
			}

			public SolidBrush GetBrush(Color color)
			{
				SolidBrush brush;
				if (!m_Brushes.TryGetValue(color, out brush))
					m_Brushes.Add(color, brush = new SolidBrush(color));
				return brush;
			}

			public void CleanUp()
			{
				foreach (Pen p in m_Pens.Values) p.Dispose();
				foreach (SolidBrush b in m_Brushes.Values) b.Dispose();
				m_Pens.Clear();
				m_Brushes.Clear();
			}
		}
	}
}
