/*
 * Shows one indicator as a row in the indicator palette: a tree line on the left and a panel
 * holding a mini indicator strip, the indicator name, a period picker and a color button. The
 * constructors build the child controls, and ApplyControlsOrder places them left to right in the
 * user-defined order. The item follows the main bar series through a ChartTracker event, which is
 * subscribed in the constructor and unsubscribed on dispose. Each new series rebuilds the strip's
 * calculation info from the picker's parameters. Mouse and drag events from every child are
 * forwarded to shared handlers. Those handlers drive selection, click, multi-item drag and
 * in-group reordering through the global IndicatorPalette.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using AlveNia.CommonTypes;
using AlveNia.CommonTypes.Controls;
using static AlveNia.CommonTypes.Forms;

using AlveNia.Main;
using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.Lamps;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	public class ctrlIndicatorPaletteItem : UserControl, IDisposable
	{	//static member vars.
		/// <summary>
		/// Shared by every item so all name labels get the same width, and the controls placed
		/// after the name line up across rows.
		/// </summary>
		static private Size m_NameLabelSize = new Size(0, 0);

		/// <summary>
		/// Runs once, before the first item is built, so m_NameLabelSize is ready when the instance
		/// constructor sizes m_IndicatorName.
		/// </summary>
		static ctrlIndicatorPaletteItem()
		{	//iterate all indicators and calculate max name label size
			using(System.Windows.Forms.Form frm = (new System.Windows.Forms.Form()))
			using(Label label = new Label())
			{	frm.Controls.Add(label);
				// With AutoSize on, the label's Width follows each Text assigned in the loop. The
				// loop therefore keeps the Size, width and height together, of the widest name,
				// for example the 140 wide one of names measuring 90 and 140.
				label.AutoSize = true;

				foreach(IIndicator indicator in IndicatorDictionary.Instance.GetAllIndicators(true))
				{	label.Text = indicator.Name;
					if (label.Width > m_NameLabelSize.Width)
						m_NameLabelSize = label.Size;
				}

				// The label is detached from the form before the using blocks dispose both of
				// them.
				frm.Controls.Remove(label);
			}
		}

		private IndicatorPaletteItemProperties m_Properties;

		private IIndicator m_Indicator;
		private IndicatorStripParameters m_StripParameters;

		private ctrlItemGroup m_Group;
		private Point m_dragStartPos;

		#region Win Form controls
		private System.Windows.Forms.Label m_IndicatorName;
		private System.Windows.Forms.Button m_InactiveStripButton;
		private AlveNia.Indicators.UI.IndicatorPalette.ctrlPeriodPicker m_PeriodPicker;
		private IndicatorStrip m_IndicatorStrip;
		private FlatColorButton m_FlatColorButton;
		private System.Windows.Forms.ContextMenuStrip m_ContextMenuStrip;

		#endregion

		#region Implementation of IDisposable
		private bool disposed = false;
		/// <summary>
		/// Shared by the public Dispose, the Dispose(bool) override and the finalizer. The flag
		/// turns every call after the first into a no-op.
		/// </summary>
		protected void MyDispose(bool disposing)
		{
			if (!disposed)
			{
				// Only the disposing path unhooks from the ChartTracker singleton. Until this
				// runs, the singleton's event keeps a reference to this item and keeps calling it.
				if (disposing)
				{	//main symbol or time frame changed
					AlveNia.Main.ChartTracker.Instance.MainSymbolOrTimeFrameChanged -= new ChartTracker.BarSeriesEventHandler(ChartTracker_MainBarSeriesChanged);
				}
			}//?disposed
			disposed = true;
		}
		
		/// <summary>
		/// base.Dispose() reaches the Dispose(bool) override below, which calls MyDispose again;
		/// the disposed flag makes that second call do nothing.
		/// </summary>
		public void Dispose()
		{	//get all the trash out of memory
			MyDispose(true);
			//now invoke Control's Dispose() method. 
			base.Dispose();
			//make sure that the finalizer will never be called.
			GC.SuppressFinalize(this);
		}

		~ctrlIndicatorPaletteItem()
		{	MyDispose(false);
		}
		#endregion

		//tooltip delay
		private int m_ToolTipDelay = 32000;
		private System.Windows.Forms.ToolStripMenuItem m_StripColorsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showOnChartToolStripMenuItem;

		#region Construction
		/// <summary>
		/// Chaining to this() makes the child controls exist before the props are copied into them.
		/// The picker's parameters and m_Indicator must be set before OnBarSeriesChanged reads
		/// them. If no main bar series exists yet, the strip stays inactive until the tracker
		/// raises MainSymbolOrTimeFrameChanged.
		/// </summary>
		public ctrlIndicatorPaletteItem(IndicatorPaletteItemProperties props)
			: this()
		{
			m_Properties = props;
			
			m_FlatColorButton.Color = props.Color;
			
			m_PeriodPicker.Parameters = props.FormalParameters;
			m_StripParameters = props.StripParameters;
			m_Indicator = props.Indicator;
			

			m_IndicatorName.Text = m_Indicator.Name;
			//init tooltip
			InitToolTip(m_Indicator);

			BarSeriesDO barSeriesDO = ChartTracker.Instance.MainBarSeriesDO;
			if (barSeriesDO != null)
				OnBarSeriesChanged(barSeriesDO);
		}

		private ctrlTreeLine m_TreeLineControl;
		private ctrlSelectablePanel m_controlsPanel;
		private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
		/// <summary>
		/// InitializeComponent must run first because it creates m_ContextMenuStrip,
		/// m_controlsPanel and m_TreeLineControl, which the code below uses. The four palette
		/// controls are built by hand here rather than in the designer section. They are not put
		/// into the panel until ApplyControlsOrder runs.
		/// </summary>
		public ctrlIndicatorPaletteItem()
		{	//initialize vars and construct
			InitializeComponent();

			this.Dock = DockStyle.Top;

			//initialize visual controls
			if (!DesignMode)
			{
				m_IndicatorName = new Label();
				m_InactiveStripButton = new Button();
				m_PeriodPicker = new ctrlPeriodPicker();
				m_IndicatorStrip = new IndicatorStrip();
				m_FlatColorButton = new FlatColorButton();

				// m_IndicatorName
				m_IndicatorName.AllowDrop = true;
				m_IndicatorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
					System.Drawing.FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)));
				// Only the Y coordinates set here survive, because ApplyControlsOrder overwrites
				// the X of every control it places.
				m_IndicatorName.Location = new System.Drawing.Point(72, 4);
				m_IndicatorName.Name = "m_IndicatorName";
				// Uses the widest-name size measured by the static constructor.
				m_IndicatorName.Size = m_NameLabelSize;
				m_IndicatorName.TabIndex = 6;
				m_IndicatorName.Text = "Indicator Name";
				// m_InactiveStripButton
				m_InactiveStripButton.AllowDrop = true;
				m_InactiveStripButton.Enabled = false;
				m_InactiveStripButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				m_InactiveStripButton.Location = new System.Drawing.Point(11, 7);
				m_InactiveStripButton.Name = "m_InactiveStripButton";
				m_InactiveStripButton.Size = new System.Drawing.Size(55, 12);
				m_InactiveStripButton.TabIndex = 9;
				m_InactiveStripButton.UseVisualStyleBackColor = true;
				// m_PeriodPicker
				m_PeriodPicker.BackColor = System.Drawing.SystemColors.Window;
				m_PeriodPicker.Location = new System.Drawing.Point(158, 2);
				m_PeriodPicker.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
				m_PeriodPicker.Name = "m_PeriodPicker";
				m_PeriodPicker.Parameters = null;
				// 22 high: under Mono a button of 21 pixels or less draws no text.
				m_PeriodPicker.Size = new System.Drawing.Size(36, 22);
				m_PeriodPicker.TabIndex = 8;
				// m_IndicatorStrip
				m_IndicatorStrip.AllowDrop = true;
				// The strip shares the item's context menu, which InitializeComponent has already
				// created at this point.
				m_IndicatorStrip.ContextMenuStrip = m_ContextMenuStrip;
				m_IndicatorStrip.IndicatorCalcInfo = null;
				m_IndicatorStrip.IsShortForm = true;
				m_IndicatorStrip.Location = new System.Drawing.Point(11, 7);
				m_IndicatorStrip.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
				m_IndicatorStrip.Name = "m_IndicatorStrip";
				m_IndicatorStrip.Size = new System.Drawing.Size(55, 11);
				m_IndicatorStrip.StripPanel = null;
				m_IndicatorStrip.TabIndex = 7;
				m_IndicatorStrip.TabStop = false;
				m_IndicatorStrip.TooltipTitle = AlveNia.Charts.ChartsDescr.ActionSetAsMainBarser;
				m_IndicatorStrip.TooltipValue = AlveNia.Charts.ChartsDescr.ActionSetAsMainBarser;
				m_IndicatorStrip.Visible = true;
				// m_FlatColorButton
				m_FlatColorButton.Color = System.Drawing.Color.FromArgb(255, 128, 0);
				m_FlatColorButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
				m_FlatColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				m_FlatColorButton.Location = new System.Drawing.Point(201, 4);
				m_FlatColorButton.Name = "m_FlatColorButton";
				m_FlatColorButton.Size = new System.Drawing.Size(31, 18);
				m_FlatColorButton.TabIndex = 5;
				m_FlatColorButton.TabStop = false;
				m_FlatColorButton.UseVisualStyleBackColor = true;

				m_PeriodPicker.InitToolTip("Period", IndDescriptor.IndicatorPanelPeriodDesc);
				m_PeriodPicker.PeriodChanged += new EventHandler(m_PeriodPicker_PeriodChanged);
			
				//main symbol or time frame changed
				ChartTracker.Instance.MainSymbolOrTimeFrameChanged += new ChartTracker.BarSeriesEventHandler(ChartTracker_MainBarSeriesChanged);

				//enable dragging
				m_InactiveStripButton.MouseMove += new MouseEventHandler(m_InactiveStripButton_MouseMove);
				m_IndicatorStrip.MouseMove += new MouseEventHandler(m_IndicatorStrip_MouseMove);
				m_IndicatorName.MouseMove += new MouseEventHandler(m_IndicatorName_MouseMove);
				this.MouseMove += new MouseEventHandler(ctrlIndicatorPaletteItem_MouseMove);

				m_InactiveStripButton.MouseUp += new MouseEventHandler(m_InactiveStripButton_MouseUp);
				m_IndicatorStrip.MouseUp += new MouseEventHandler(m_IndicatorStrip_MouseUp);
				m_IndicatorName.MouseUp += new MouseEventHandler(m_IndicatorName_MouseUp);
				this.MouseUp += new MouseEventHandler(ctrlIndicatorPaletteItem_MouseUp);
			
				m_IndicatorName.DragEnter += new DragEventHandler(m_IndicatorName_DragEnter);
				m_InactiveStripButton.DragEnter += new DragEventHandler(m_InactiveStripButton_DragEnter);
				m_IndicatorStrip.DragEnter += new DragEventHandler(m_IndicatorStrip_DragEnter);
				this.DragEnter += new DragEventHandler(ctrlIndicatorPaletteItem_DragEnter);

				//handle drop
				m_IndicatorName.DragDrop += new DragEventHandler(m_IndicatorName_DragDrop);
				m_IndicatorStrip.DragDrop += new DragEventHandler(m_IndicatorStrip_DragDrop);
				m_InactiveStripButton.DragDrop += new DragEventHandler(m_InactiveStripButton_DragDrop);
				this.DragDrop += new DragEventHandler(ctrlIndicatorPaletteItem_DragDrop);

				m_IndicatorStrip.MouseDown += new MouseEventHandler(m_IndicatorStrip_MouseDown);
				m_IndicatorName.MouseDown += new MouseEventHandler(m_IndicatorName_MouseDown);
				m_InactiveStripButton.MouseDown += new MouseEventHandler(m_InactiveStripButton_MouseDown);
				this.MouseDown +=new MouseEventHandler(ctrlIndicatorPaletteItem_MouseDown);
			}//?!DesignMode

			//init context menu
			this.ContextMenuStrip = m_ContextMenuStrip;
			//init contex menu items
			m_ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(m_ContextMenu_Opening);

			//apply controls order
			ApplyControlsOrder();
		}

		/// <summary>
		/// Rearanges controls according ot user defined order
		/// </summary>
		public void ApplyControlsOrder()
		{
			// Layout is suspended while the panel is emptied and refilled, so it is laid out once
			// at the end.
			m_controlsPanel.SuspendLayout();
			
			Control.ControlCollection controls = m_controlsPanel.Controls;
			// The panel is emptied first so that each call rebuilds the order from scratch. The
			// controls are only detached, not disposed, and are added back below.
			while (controls.Count > 0)
				controls.RemoveAt(0);

			IPItemContolsOrder items=IPItemControlOrder.ControlsOrder;

			foreach(IPItemControlDescriptor item in items)
			{
				// The first control sits at X=1; each later one starts 3 pixels after the right
				// edge of the previous one. Example: a strip 55 wide at X=1 puts the next control
				// at 1+55+3=59.
				int xOffset = 1;
				if (controls.Count > 0)
				{
					Control prev=controls[controls.Count-1];
					xOffset = prev.Location.X + prev.Width + 3;
				}
				// An ID with no matching case, or a child that was never created, leaves this
				// null, and nothing is added for that entry.
				Control newControl=null;
				switch(item.ControlID)
				{

					case OrderableControl.IndicatorStrip:
						newControl = m_IndicatorStrip;
						break;
					case OrderableControl.IndicatorName:
						newControl = m_IndicatorName;
						break;
					case OrderableControl.PeriodPicker:
						newControl = m_PeriodPicker;
						break;
					case OrderableControl.ColorSelector:
						newControl = m_FlatColorButton;
						break;
				}
				if (newControl!=null)
				{	Point location = newControl.Location;
					location.X = xOffset;
					newControl.Location = location;
					controls.Add(newControl);
				}
			}
			m_controlsPanel.Invalidate(true);
			m_controlsPanel.ResumeLayout();
		}
		#endregion

		#region public interface
		/// <summary>
		/// Copies the current UI state into the stored properties object before returning it.
		/// Reading this property therefore also updates that same instance.
		/// </summary>
		public IndicatorPaletteItemProperties Properties
		{
			get
			{	//update properties from UI
				m_Properties.Color = this.Color;
				m_Properties.FormalParameters = this.FormalParameters;
				m_Properties.StripParameters = m_StripParameters;
				return m_Properties;
			}
		}
	
		public FormalParameters FormalParameters
		{
			get
			{
				return m_PeriodPicker.Parameters;
			}
		}

		public IIndicator Indicator
		{
			get
			{
				return m_Indicator;
			}
		}

		public Color Color
		{
			get
			{
				return m_FlatColorButton.Color;
			}
		}

		/// <summary>
		/// Selection state is kept by the controls panel, which presumably draws the highlight.
		/// </summary>
		public bool Selected
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return m_controlsPanel.Selected;
			}
			set
			{
				m_controlsPanel.Selected = value;
			}
		}

		public ctrlItemGroup Group
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return m_Group;
			}
			set
			{
				m_Group = value;
			}
		}

		/// <summary>
		/// Needs Group to have been assigned; the group does the actual removal.
		/// </summary>
		public void RemoveFromCurrentGroup()
		{	m_Group.RemoveItem(this);
		}

		public bool IsLast
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return m_TreeLineControl.IsLast;
			}
			set
			{
				m_TreeLineControl.IsLast=value;
			}
		}
		#endregion
		#region Utility routines
		/// <summary>
		/// The helpers are not kept in fields; each one is created for its target control. The
		/// label and the whole item get the same name-and-description tip, while the strip and the
		/// color button get their own texts.
		/// </summary>
		private void InitToolTip(IIndicator indicator)
		{
			ToolTipHelper tipHelper;

			string name = indicator.Name;
			string descr = indicator.Description;
			tipHelper=new ToolTipHelper(m_IndicatorName, name, descr, m_ToolTipDelay);

			m_IndicatorStrip.TooltipTitle = IndDescriptor.IndStrip;
			m_IndicatorStrip.TooltipValue = IndDescriptor.IndicatorStripDescription;

			tipHelper=new ToolTipHelper(m_FlatColorButton,IndDescriptor.Color, IndDescriptor.IndicatorPanelColorDesc, m_ToolTipDelay);

			tipHelper=new ToolTipHelper(this, name, descr, m_ToolTipDelay);
		}

		//strip routines
		private void DeactivateStrip()
		{
			// Passing null calculation info and parameters clears the strip when no main bar
			// series is available.
			m_IndicatorStrip.SetStripParameters(null, null);
		}
		private void ActivateStrip(IndicatorCalcInfo calcInfo)
		{
			m_controlsPanel.SuspendLayout();
			m_IndicatorStrip.SetStripParameters(calcInfo, m_StripParameters);
			m_controlsPanel.ResumeLayout();
		}
		#endregion

		private void m_ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Strip Colors and Show on Chart act on this one item, so they are hidden once two or
			// more items are selected. Remove stays visible because it acts on the whole
			// selection.
			bool bSingleSelect= AlveNia.CommonTypes.Forms.IndicatorPalette.SelectedItems.Length<2;
			showOnChartToolStripMenuItem.Visible =bSingleSelect;
			m_StripColorsMenuItem.Visible = bSingleSelect;
		}

		private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{	AlveNia.CommonTypes.Forms.IndicatorPalette.RemoveSelectedItems();
		}

		private void m_StripColorsMenuItem_Click(object sender, EventArgs e)
		{
			// A null result means the editor produced no new colors, and nothing changes.
			// Otherwise the strip is redrawn with its current calculation info and the new color
			// parameters.
			ColorPresenterParams colors = ColorPresentEditor.DoEditParams(m_StripParameters.ColorParams);
			if (colors != null)
			{
				IndicatorCalcInfo calcInfo =	m_IndicatorStrip.IndicatorCalcInfo;
				m_StripParameters.ColorParams = colors;
				m_IndicatorStrip.SetStripParameters(calcInfo, m_StripParameters);

				Stats.Instance.IncCounter("IndicatorPalette").IncCounter("ColorRepresentChange");
			}
		}

		private void showOnChartToolStripMenuItem_Click(object sender, EventArgs e)
		{	
			// Uses the active chart's own main bar series; with no active chart or no series
			// there, the command does nothing.
			ChartSet chartSet = ChartTracker.Instance.ActiveChart;
			BarSeriesDO barSeriesDO = chartSet != null ? chartSet.ChartProperties.MainBarSeriesDO : null;
			if (barSeriesDO == null) return;

				// The parameters and bar series info are cloned, so the indicator placed on the
				// chart gets its own objects rather than the palette item's.
				IndicatorCalcInfo calcInfo = new IndicatorCalcInfo(null, Indicator,
							(FormalParameters)FormalParameters.Clone(), (AlveNia.Symbols.Data.BarSeriesInfo)barSeriesDO.BarSeriesInfo.Clone());
				calcInfo.bUseMainSymbol = true;
				calcInfo.bUseMainTimeFrame = true;
				calcInfo.ChartProperties = chartSet.ChartProperties;

				IndicatorDO.DrawingInfo drawingInfo = new IndicatorDO.DrawingInfo();
				drawingInfo.Pen.Color = this.Color;
				drawingInfo.SetDefaultParameters(calcInfo.Indicator);

				chartSet.ShowIndicatorSmart(calcInfo, drawingInfo);
				Stats.Instance.IncCounter("IndicatorPalette").IncCounter("AddOnChart");
		}

		#region Implementation
		#region Event handlers
		private void ChartTracker_MainBarSeriesChanged(object Sender, ChartTracker.BarSeriesEventArgs args)
		{
			// Only the first series in the list is used. An empty list or a null first entry
			// deactivates the strip.
			if (args.BarSeriesList.Count>0)
			{
				BarSeriesDO barSeriesDO = args.BarSeriesList[0];
				if (barSeriesDO!=null)
				{	this.OnBarSeriesChanged(barSeriesDO);
					return;
				}
			}
			//main bar series changed to null
			DeactivateStrip();
		}
		
		/// <summary>
		/// The calculation info carries no explicit bar series; it is told to follow the main
		/// symbol and time frame of the series' chart. Params is the picker's own parameters
		/// object, not a copy.
		/// </summary>
		private void OnBarSeriesChanged(BarSeriesDO barSeriesDO)
		{	
			//update strip control
			IndicatorCalcInfo calcInfo = new IndicatorCalcInfo();
			calcInfo.ChartProperties = barSeriesDO.ChartSet.ChartProperties;
			calcInfo.bUseMainSymbol = true;
			calcInfo.bUseMainTimeFrame = true;
			calcInfo.Indicator = m_Indicator;
			calcInfo.Params = this.FormalParameters;

			this.ActivateStrip(calcInfo);
		}

		private void m_PeriodPicker_PeriodChanged(object sender, EventArgs e)
		{
			// Runs only for a visible strip that already has calculation info, that is, after
			// OnBarSeriesChanged. The existing info object is updated in place with the new
			// parameters and redrawn.
			if (m_IndicatorStrip.Visible)
			{	//recalculate strip
				IndicatorCalcInfo calcInfo = m_IndicatorStrip.IndicatorCalcInfo;
				if (calcInfo==null)
	       return;
        
				calcInfo.Params = m_PeriodPicker.Parameters;
				m_IndicatorStrip.SetStripParameters(calcInfo, m_Properties.StripParameters);
				
				Stats.Instance.IncCounter("IndicatorPalette").IncCounter("PeriodChange");
			}
		}
		#endregion
		#region Context menue

		#endregion
		#region drag&drop handlers
		/// <summary>
		/// Only a single dragged item from this item's group, dropped on a different item, is
		/// reordered in front of or behind this one by the group. Multi-item drags and drags from
		/// other groups are ignored here.
		/// </summary>
		private void ctrlIndicatorPaletteItem_DragDrop(object sender, DragEventArgs e)
		{
			List<ctrlIndicatorPaletteItem> list = e.Data.GetData(typeof(List<ctrlIndicatorPaletteItem>)) as List<ctrlIndicatorPaletteItem>;
			if (list!=null)
			{
				if (list.Count == 1)
				{
					ctrlIndicatorPaletteItem draggedItem = list[0];
					if (draggedItem != this &&
						draggedItem.Group == m_Group)
						m_Group.ReorderItems(draggedItem, this);
				}
			}
		}
	
		/// <summary>
		/// Applies the same test as the drop handler, so the Move cursor appears only where a drop
		/// would actually reorder.
		/// </summary>
		private void ctrlIndicatorPaletteItem_DragEnter(object sender, DragEventArgs e)
		{
			List<ctrlIndicatorPaletteItem> list = e.Data.GetData(typeof(List<ctrlIndicatorPaletteItem>)) as List<ctrlIndicatorPaletteItem>;
			if (list!=null)
			{
				if (list.Count == 1)
				{
					ctrlIndicatorPaletteItem draggedItem = list[0];
					if (draggedItem != this &&
						draggedItem.Group == m_Group)
						e.Effect = DragDropEffects.Move;
				}
			}
		}

			private void m_InactiveStripButton_DragDrop(object sender, DragEventArgs e)
			{ ctrlIndicatorPaletteItem_DragDrop(sender, e);
			}

			private void m_IndicatorStrip_DragDrop(object sender, DragEventArgs e)
			{ ctrlIndicatorPaletteItem_DragDrop(sender, e);
			}

			private void m_IndicatorName_DragDrop(object sender, DragEventArgs e)
			{ ctrlIndicatorPaletteItem_DragDrop(sender, e);
			}

			private void m_IndicatorStrip_DragEnter(object sender, DragEventArgs e)
			{ ctrlIndicatorPaletteItem_DragEnter(sender, e);
			}

			private void m_InactiveStripButton_DragEnter(object sender, DragEventArgs e)
			{	ctrlIndicatorPaletteItem_DragEnter(sender, e);
			}

			private void m_IndicatorName_DragEnter(object sender, DragEventArgs e)
			{	ctrlIndicatorPaletteItem_DragEnter(sender, e);
			}

			
			/// <summary>
			/// A left press arms a possible drag and records its start point. The click selects
			/// only this item unless the modifier is exactly Shift or exactly Control, or the item
			/// is already selected. Pressing on an already selected item therefore keeps a
			/// multi-selection intact for dragging. With Shift and Control held together, the
			/// modifier equals neither value, so the single select happens.
			/// </summary>
			private void ctrlIndicatorPaletteItem_MouseDown(object sender, MouseEventArgs e)
			{	switch(e.Button)
				{
					case MouseButtons.Left:
						m_dragStartPos = e.Location;
						m_mouseDown = true;

						bool bIsPartOfSelection = false;
						foreach(ctrlIndicatorPaletteItem item in AlveNia.CommonTypes.Forms.IndicatorPalette.SelectedItems)
							if (item == this)
							{
								bIsPartOfSelection = true;
								break;
							}

						if (Control.ModifierKeys != Keys.Shift &&
							Control.ModifierKeys != Keys.Control 
							&& !bIsPartOfSelection)
						{	AlveNia.CommonTypes.Forms.IndicatorPalette.SelectSingleItem(this);
						}
					break;
				case MouseButtons.Right:
						AlveNia.CommonTypes.Forms.IndicatorPalette.ItemRightClicked(this);
					break;
				}//?switch
			}

			private bool m_mouseDown= false;
			/// <summary>
			/// A drag starts once the pointer moves more than 5 pixels on either axis, for example
			/// from (10,10) to (16,10). Clearing the flag limits each press to one drag. Positions
			/// are compared in the coordinates of whichever control raised the events.
			/// </summary>
			private void ctrlIndicatorPaletteItem_MouseMove(object sender, MouseEventArgs e)
			{	if (m_mouseDown)
				{	if (Math.Abs(e.X - m_dragStartPos.X) > 5 || Math.Abs(e.Y - m_dragStartPos.Y) > 5)
					{
						AlveNia.CommonTypes.Forms.IndicatorPalette.DragAndDropSelected();
						m_mouseDown = false;
					}
				}
			}
			/// <summary>
			/// A release less than 5 pixels from the press on both axes counts as a click, for
			/// example (10,10) to (14,12). A release exactly 5 pixels away on an axis is neither a
			/// click nor, unless the earlier move exceeded 5, a drag.
			/// </summary>
			private void ctrlIndicatorPaletteItem_MouseUp(object sender, MouseEventArgs e)
			{	if (Math.Abs(e.X - m_dragStartPos.X) < 5 && Math.Abs(e.Y - m_dragStartPos.Y) < 5)
				{
					AlveNia.CommonTypes.Forms.IndicatorPalette.ItemClicked(this);
					m_mouseDown = false;
				}
			}

			private void m_InactiveStripButton_MouseDown(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseDown(sender, e);
			}

			private void m_IndicatorName_MouseDown(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseDown(sender, e);
			}


			private void m_IndicatorStrip_MouseDown(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseDown(sender, e);
			}

			private void m_IndicatorName_MouseMove(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseMove(sender, e);
			}

			private void m_IndicatorStrip_MouseMove(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseMove(sender, e);
			}

			private void m_InactiveStripButton_MouseMove(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseMove(sender, e);
			}

			private void m_IndicatorName_MouseUp(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseUp(sender, e);
			}

			private void m_IndicatorStrip_MouseUp(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseUp(sender, e);
			}

			private void m_InactiveStripButton_MouseUp(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseUp(sender, e);
			}

			private void m_controlsPanel_MouseDown(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseDown(sender, e);	
			}

			private void m_controlsPanel_MouseUp(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseUp(sender, e);	
			}

			private void m_controlsPanel_MouseMove(object sender, MouseEventArgs e)
			{	ctrlIndicatorPaletteItem_MouseMove(sender, e);	
			}

		#endregion

		
		#endregion

		#region Visual Controls
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unhooks the tracker event first, then disposes the designer components, then lets
			// the base class dispose the child controls.
			MyDispose(disposing);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_StripColorsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showOnChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_controlsPanel = new AlveNia.Indicators.UI.IndicatorPalette.ctrlSelectablePanel();
			this.m_TreeLineControl = new AlveNia.Indicators.UI.IndicatorPalette.ctrlTreeLine();
			this.m_ContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ContextMenuStrip
			// 
			this.m_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_StripColorsMenuItem,
            this.showOnChartToolStripMenuItem,
            this.removeToolStripMenuItem});
			this.m_ContextMenuStrip.Name = "m_ContextMenu";
			this.m_ContextMenuStrip.Size = new System.Drawing.Size(157, 92);
			// 
			// m_StripColorsMenuItem
			// 
			this.m_StripColorsMenuItem.Image = global::AlveNia.Icons._9_preferences;
			this.m_StripColorsMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.m_StripColorsMenuItem.Name = "m_StripColorsMenuItem";
			this.m_StripColorsMenuItem.Size = new System.Drawing.Size(156, 22);
			this.m_StripColorsMenuItem.Text = "Strip Colors...";
			this.m_StripColorsMenuItem.Click += new System.EventHandler(this.m_StripColorsMenuItem_Click);
			// 
			// showOnChartToolStripMenuItem
			// 
			this.showOnChartToolStripMenuItem.Name = "showOnChartToolStripMenuItem";
			this.showOnChartToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.showOnChartToolStripMenuItem.Text = "Show on Chart";
			this.showOnChartToolStripMenuItem.Click += new System.EventHandler(this.showOnChartToolStripMenuItem_Click);
			// 
			// removeToolStripMenuItem
			// 
			this.removeToolStripMenuItem.Image = global::AlveNia.Icons.del_indicator_16;
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.removeToolStripMenuItem.Text = "Remove";
			this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
			// 
			// m_controlsPanel
			// 
			this.m_controlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_controlsPanel.Location = new System.Drawing.Point(25, 0);
			this.m_controlsPanel.Name = "m_controlsPanel";
			this.m_controlsPanel.Selected = false;
			this.m_controlsPanel.Size = new System.Drawing.Size(242, 25);
			this.m_controlsPanel.TabIndex = 6;
			this.m_controlsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_controlsPanel_MouseDown);
			this.m_controlsPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_controlsPanel_MouseMove);
			this.m_controlsPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_controlsPanel_MouseUp);
			// 
			// m_TreeLineControl
			// 
			this.m_TreeLineControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_TreeLineControl.IsLast = false;
			this.m_TreeLineControl.Location = new System.Drawing.Point(0, 0);
			this.m_TreeLineControl.Name = "m_TreeLineControl";
			this.m_TreeLineControl.Size = new System.Drawing.Size(25, 25);
			this.m_TreeLineControl.TabIndex = 5;
			// 
			// ctrlIndicatorPaletteItem
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.m_controlsPanel);
			this.Controls.Add(this.m_TreeLineControl);
			this.Name = "ctrlIndicatorPaletteItem";
			this.Size = new System.Drawing.Size(267, 25);
			this.m_ContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
