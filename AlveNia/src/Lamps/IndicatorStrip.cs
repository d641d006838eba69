/*
 * Shows one indicator as a row of colored cells, one per point, with the newest value at the
 * right. It subscribes to the symbol data provider for a window of recent bars, runs the indicator
 * on each delivery, maps the last PointCount results to colors and repaints. SetStripParameters,
 * the settings dialog and deserialization all end in OnParametersChanged, which resizes the
 * control, resets the cells and subscribes again. The subscription handle in m_Handle is the state
 * that registering, unregistering and disposal share. While the mouse is over the strip, a message
 * filter watches the Ctrl key so the tooltip can show the value of the cell under the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.CommonTypes;
using AlveNia.Indicators;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using System.Drawing;
using System.Runtime.Serialization;
using Wintellect.PowerCollections;

namespace AlveNia.Lamps
{
	/// <summary>
	/// Only the draw parameters and the calculation info are serialized; the private constructor
	/// rebuilds the controls and subscribes again from them.
	/// </summary>
	[Serializable]
	public class IndicatorStrip : UserControl, IDisposable, IIndicatorBasedObject, ISerializable, IMessageFilter
	{
		#region Public properties

		public string TooltipTitle
		{
			get { return m_TooltipTitle; }
			// The setter pushes the title to the tooltip at once; these stored values are also
			// what the tooltip returns to when Ctrl is released or the mouse leaves.
			set { m_TooltipTitle = value; toolTip1.ToolTipTitle = value; }
		}
		public string TooltipValue
		{
			get { return m_TooltipValue; }
			set { m_TooltipValue = value; toolTip1.SetToolTip(this, value); }
		}
		/// <summary>
		/// Setting this does not resize or repaint; the new form only shows after the next resize
		/// or parameter change.
		/// </summary>
		public bool IsShortForm
		{
			get { return m_IsShortForm; }
			set { m_IsShortForm = value; }
		}
		public ChartFlowLayout StripPanel
		{
			get { return m_StripPanel; }
			set { m_StripPanel = value; }
		}
		#endregion

		#region
		/// <summary>
		/// A value of -1 means there is no active subscription, and both RegisterOnSubscribe and
		/// UnregisterSubscribe test for it.
		/// </summary>
		private long m_Handle = -1;
		private ChartFlowLayout m_StripPanel = null;
		private bool m_IsShortForm = false;
		private string m_TooltipTitle = string.Empty;
		private string m_TooltipValue = string.Empty;
		#endregion

		#region constructors
		public IndicatorStrip()
		{
			InitializeComponent();

			IndicatorStrip_ClientSizeChanged(null, null);
			InitBrushes();
		}
		public IndicatorStrip(bool isShorForm)
		{
			m_IsShortForm = isShorForm;
			InitializeComponent();

			IndicatorStrip_ClientSizeChanged(null, null);
			InitBrushes();
		}
		#endregion

		#region Drawing Code

		/// <summary>
		/// One brush and one raw indicator value per cell; index 0 is the leftmost and oldest
		/// point, and the last index is the newest.
		/// </summary>
		private Brush[] m_Brushes;
		private double[] m_Values;
		
		#region BarDrawing
		private void DrawStrip(Graphics g)
		{
			//setting up drawing parameters, if not set 
			if (m_DrawParameters == null)
				m_DrawParameters = new IndicatorStripParameters();
			
			//Indicator Name Part
			if (!IsShortForm) //dont draw only in short version
			{
				// The name takes the top half of the control, and the cells take the bottom half.
				RectangleF rect = new RectangleF(0, 0, Width, Height/2);
				string indName;

				if (m_Brushes != null && m_CalcInfoParameter != null && m_CalcInfoParameter.BarSeriesInfo.Symbol != null)
					indName = m_CalcInfoParameter.Indicator + "(" + m_CalcInfoParameter.Params + ") on " + m_CalcInfoParameter.BarSeriesInfo.Symbol.Name;
				else
					indName = AlveNia.Lamps.LampsDescr.GetData;

				Font nameFont = new Font("Arial", 10, FontStyle.Bold);

				// The font is fitted using the letter "A" against 45% of the height, so only the
				// font height follows the control; the name's width is handled by the loop below.
				CommonTypes.Forms.CalculateMaximumFont(g, "A", ref nameFont, (int)(this.Height * 0.45), Width);
				
				Font drawFont = new Font("Arial", nameFont.Size, FontStyle.Bold);
				SizeF size = g.MeasureString(indName, drawFont);
				// Each pass drops the last five characters and appends "...", so the name shrinks
				// by two characters per pass; for example, a 20-character name becomes 15
				// characters plus "...", which is 18.
				while (size.Width > Width)
				{
					size = g.MeasureString(indName, drawFont);
					indName = indName.Remove(indName.Length - 1 - 4);
					indName += "...";
				}
				StringFormat f = new StringFormat();
				f.Alignment = StringAlignment.Center;
				g.DrawString(indName, drawFont, new SolidBrush(Color.Black), rect, f);
			}
			//Indicator Name  End
			
			//Strip Drawing
			int startY = 0;
			int realStartY = 0;
			// In short form the cells fill the whole height from y = 0; otherwise startY is half
			// the height and serves as both the top of the cells and their height.
			if (IsShortForm)
				startY = Height;
			else
			{
				startY = Height / 2;
				realStartY = startY;

			}
			
			// Integer division leaves the remainder unused on the right; for example, Width 82
			// with 5 points gives 16-pixel cells and 2 spare pixels.
			int stripWidth = Width / m_DrawParameters.PointCount;
			Pen pr = new Pen(Color.Black, 1);
			Pen whitePen = new Pen(Color.LightGray, 1);

			//Price values
			for (int i = 0; i < m_DrawParameters.PointCount; i++)
			{
				int currentPos = 0;
				currentPos = stripWidth * i;
				if (m_Brushes != null)
					g.FillRectangle(m_Brushes[i], currentPos, realStartY, stripWidth, startY);

				// An inset light-gray line and two black outlines, one pixel apart, frame each
				// cell so that neighbouring cells stay visually separate.
				g.DrawRectangle(whitePen, currentPos + 1, realStartY + 1, stripWidth - 1, startY - 1);
				g.DrawRectangle(pr, currentPos, realStartY, stripWidth - 1, startY - 1);
				g.DrawRectangle(pr, currentPos, realStartY, stripWidth - 2, startY - 2);
					
			}
		}

		#endregion
		#endregion

		#region Registration of Strip Handler

		/// <summary>
		/// Registers a subscriber for some indicator
		/// </summary>
		private void RegisterOnSubscribe()
		{
			// Requests the last N bars, where N is ten times the Period parameter or 200 without
			// one; for example, Period 14 gives 140 bars.
			BarSeriesInfo bsi = BarSeriesInfo.Default;
			bsi.Symbol = m_CalcInfoParameter.BarSeriesInfo.Symbol;
			bsi.TimeFrame = m_CalcInfoParameter.BarSeriesInfo.TimeFrame;
			bsi.RangeType = PriceRange.RangeType.LastNBars;
			bsi.Number = m_CalcInfoParameter.Params.Contains("Period") ?
				(int)m_CalcInfoParameter.Params["Period"] * 10 : 200; 

			m_Handle = SymbolProvider.Instance.RegisterSubscriber(bsi, OnGetRealData, false);
			// The shared counter is raised only when registration returns a real handle.
			if (m_Handle != -1)
				m_Balance++;
		}
		/// <summary>
		/// Unregisters subscriber for some indicator
		/// </summary>
		private void UnregisterSubscribe()
		{
			// Calling this again with no subscription does nothing, so callers may unregister
			// freely before registering again.
			if (m_Handle != -1)
			{
				SymbolProvider.Instance.UnRegisterSubscriber(m_Handle);
				m_Handle = -1;
				m_Balance--;
			}
		}
		#endregion

		#region Realizations

		private void IndicatorStrip_Paint(object sender, PaintEventArgs e)
		{
			DrawStrip(e.Graphics);
		}

		private void IndicatorStrip_ClientSizeChanged(object sender, EventArgs e)
		{
			// Keeps the cells square: in short form Width = Height × points, otherwise Height = 2
			// × cell width; for example, Width 82 with 5 points gives Height 32. Setting the size
			// raises this event again, but that second pass computes the same size, so it settles.
			// It assumes 5 points until draw parameters exist.
			int pointCount = 5;
			
			if (m_DrawParameters != null)
				pointCount = m_DrawParameters.PointCount;

			if (m_IsShortForm)
				this.Width = Height * pointCount;
			else
			{
				this.Height = (Width / pointCount) * 2;
			}

		}

		/// <summary>
		/// Resets every cell to yellow and every value to 0. The arrays are sized from PointCount,
		/// so this must run whenever PointCount may have changed, before DrawStrip indexes them.
		/// </summary>
		private void InitBrushes()
		{
			int pointCount = 5;
			if (m_DrawParameters != null)
				pointCount = m_DrawParameters.PointCount;

			m_Brushes = new Brush[pointCount];
			m_Values = new double[pointCount];
			for (int i = 0; i < pointCount; i++)
			{
				m_Brushes[i] = new SolidBrush(Color.Yellow);
				m_Values[i] = 0;
			}
		}

		/// <summary>
		/// Handler for symbol data arrived event
		/// </summary>
		/// <param name="results"></param>
		private void OnGetRealData(BSRequestResults results)
		{
			// Resetting first means a failed or too-short delivery leaves blank yellow cells
			// rather than the previous colors.
			InitBrushes();
			if (!results.Success)
				return;
			BarSeriesProxy priceList = results.Bars;
			if (m_CalcInfoParameter == null)
				return;
			// The indicator is computed only when there are more bars than its Period.
			if (m_CalcInfoParameter.Params.Contains("Period") && priceList.Count <= (int)m_CalcInfoParameter.Params["Period"])
				return;
			IIndicator indicator = m_CalcInfoParameter.Indicator;

			//calculating and fill up values array
			TimeSeries indValues = indicator.CalculateValue(new[] {priceList}, m_CalcInfoParameter.Params);

			// Colors come from this copy, while m_Values is filled from indValues below. This lets
			// the moving-average transform change the colors without changing the values shown in
			// the tooltip.
			TimeSeries signalValues = new TimeSeries();

			foreach (DateTime dt in indValues.Keys)
				signalValues.Add(dt, indValues[dt]);

			if(signalValues.Count < m_DrawParameters.PointCount)
				return;

			// For moving averages, the color reflects the relative distance of the close from the
			// average; for example, a close of 105 over an average of 100 gives 0.05.
			if (indicator.GroupName == IndDescriptor.MovAvgGroup)
			{
                for (int i = 0; i < priceList.Count; ++i)
                {
                    DateTime dt = priceList[i].DateTime;
                    if (signalValues.IndexOfKey(dt) > -1)
                        signalValues[dt] = (priceList[i].Close - signalValues[dt]) / signalValues[dt];
                }
			}

			double max = Algorithms.Maximum<double>(signalValues.Values);
			double min = Algorithms.Minimum<double>(signalValues.Values);

			// With AutoCalc, the color range spans the minimum and maximum of the whole computed
			// series, not only the points shown.
			if (m_DrawParameters.ColorParams.AutoCalc)
			{
				m_DrawParameters.ColorParams.Up = max;
				m_DrawParameters.ColorParams.Down = min;
			}

			// For example, with 5 points and 300 signal values, the last slot gets value 299 and
			// slot 0 gets value 295. signalValues copies every key of indValues, so both series
			// are read at the same offsets from the end.
			for (int i = 0; i < m_DrawParameters.PointCount; i++)
			{
				//fills the brushes array from the end, so the drawing code 
				//will draw the last price with first chosen colorBrushes
				//when the brushes array will be shifted
				m_Brushes[m_Brushes.Length - 1 - i] = new SolidBrush(m_DrawParameters.ColorParams.GetColor((double)(signalValues.Values[signalValues.Values.Count - 1 - i])));
				m_Values[m_Brushes.Length - 1 - i] = indValues.Values[indValues.Values.Count - 1 - i];
			}

			Invalidate();
		}
		#endregion

		#region Context menu handlers

		private void contextsetParameters_Click(object sender, EventArgs e)
		{
			// The subscription is dropped while the dialog is open, and the dialog edits clones.
			// Cancel therefore leaves the current settings untouched and only subscribes again. OK
			// swaps in the clones, hands them ownership and saves the panel layout.
			UnregisterSubscribe();

			IndicatorCalcInfo tempInfo = (IndicatorCalcInfo)m_CalcInfoParameter.Clone();

			IndicatorStripParameters tempDraw = (IndicatorStripParameters)m_DrawParameters.Clone();

			DialogResult res = CommonTypes.Forms.InidcatorProperties.ShowDialog(tempInfo, tempDraw);
			
			if (res == DialogResult.Cancel)
			{
				RegisterOnSubscribe();
				return;
			}
			tempInfo.Owner = this;
			m_CalcInfoParameter = tempInfo;
			m_DrawParameters = tempDraw;

			OnParametersChanged();

			m_StripPanel.SaveState();
		}

		private void contextRemove_Click(object sender, EventArgs e)
		{
			// The strip is removed from the panel before Dispose, which also drops its
			// subscription.
			m_StripPanel.RemoveItem(this);
			this.Dispose();
		}

		private void contxtShowChart_Click(object sender, EventArgs e)
		{
			// Only the time frame and symbol are copied; the range settings stay at
			// BarSeriesInfo.Default, so the chart does not get the strip's Period-based bar
			// window.
			BarSeriesInfo bsi = BarSeriesInfo.Default;
			bsi.TimeFrame = m_CalcInfoParameter.BarSeriesInfo.TimeFrame;
			bsi.Symbol = m_CalcInfoParameter.BarSeriesInfo.Symbol;

			IndicatorCalcInfo ici = new IndicatorCalcInfo();

			ici.BarSeriesInfo = bsi;
			ici.Indicator = m_CalcInfoParameter.Indicator;
			ici.Params = m_CalcInfoParameter.Params;

			IndicatorDO.DrawingInfo indDrawInfo = IndicatorDO.DrawingInfo.Default();

			StripPanel.ParentChart.GetInterface().ShowIndicator(ici, indDrawInfo);
		}


		private void contextAddNewStrip_Click(object sender, EventArgs e)
		{
			StripPanel.AddNewStrip();
		}

		#endregion

		#region set some data from outside
		
		/// <summary>
		/// Sets desired chart to be used
		/// </summary>
		/// <param name="props"></param>
		public void SetChartProperties(ChartProperties props)
		{
            // This expects calculation info to already be set.
            m_CalcInfoParameter.ChartProperties = props;
		}

		#endregion

		/// <summary>
		/// Shared by all strips: it goes up on each successful registration and down on each
		/// unregistration.
		/// </summary>
		private static int m_Balance = 0;

		/// <summary>
		/// Sets indicator calculation parameters, types of data to calculate indicator on
		/// and drawing parameters
		/// </summary>
		/// <param name="calcInfo">Calculaion parameters</param>
		/// <param name="parameters">Drawing parameters</param>
		public void SetStripParameters(IndicatorCalcInfo calcInfo, IndicatorStripParameters parameters)
		{
			// The old calculation info is disposed only when a different object replaces it, and
			// the new one is marked as owned by this strip. If either argument is null, the strip
			// only repaints, with no subscription.
			UnregisterSubscribe();
			if (m_CalcInfoParameter != null && m_CalcInfoParameter != calcInfo)
				m_CalcInfoParameter.Dispose();
			m_CalcInfoParameter = calcInfo;

			m_DrawParameters = parameters;
			if (m_CalcInfoParameter != null)
				m_CalcInfoParameter.Owner = this;

			InitBrushes();
			if (m_CalcInfoParameter != null && parameters != null)
			{
				OnParametersChanged();
			}
			else
				Invalidate();
		}

		/// <summary>
		/// Resizing comes first because the geometry depends on PointCount. The strip registers
		/// again only when both parameter objects are present.
		/// </summary>
		private void OnParametersChanged()
		{
			IndicatorStrip_ClientSizeChanged(null, null);
			UnregisterSubscribe();
			InitBrushes();
			if (m_CalcInfoParameter != null && m_DrawParameters != null)
				RegisterOnSubscribe();
			Invalidate();
		}

		#region IDisposable Members

		/// <summary>
		/// base.Dispose calls the Dispose(bool) override below, which already unregisters, so the
		/// later DisposeMy call finds no handle and does nothing more.
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
			DisposeMy(true);
			GC.SuppressFinalize(this);
		}

		private bool disposed = false;

		/// <summary>
		/// The flag is set even when disposing is false, so a finalizer pass never unregisters.
		/// </summary>
		protected void DisposeMy(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					UnregisterSubscribe();
				}
			}
			disposed = true;
		}
		~IndicatorStrip()
		{
			DisposeMy(false);
		}
		#endregion

		#region IIndicatorBasedObject Members

		/// <summary>
		/// The setter neither changes ownership nor subscribes again; OnIndicatorInfoChanged is the
		/// call that rebuilds the subscription.
		/// </summary>
		public IndicatorCalcInfo IndicatorCalcInfo
		{
			get
			{
				return m_CalcInfoParameter;
			}
			set
			{
				m_CalcInfoParameter = value;
			}
		}

		public void OnIndicatorInfoChanged()
		{
			UnregisterSubscribe();
			OnParametersChanged();
		}

		#region Indicator Info
		/// <summary>
		/// Indicator calculation info
		/// </summary>
		private IndicatorCalcInfo m_CalcInfoParameter;

		/// <summary>
		/// Indicator draw parameters
		/// </summary>
		private IndicatorStripParameters m_DrawParameters;
		#endregion

		#region Serialization Stuff
		/// <summary>
		/// SetStripParameters at the end restores ownership, resets the brushes and registers
		/// again, because the subscription handle itself is not serialized.
		/// </summary>
		private IndicatorStrip(SerializationInfo info, StreamingContext context)
		{
			m_DrawParameters = (IndicatorStripParameters)info.GetValue("StripDrawInfo", typeof(IndicatorStripParameters));
			m_CalcInfoParameter = (IndicatorCalcInfo)info.GetValue("IndicatorCalcInfo", typeof(IndicatorCalcInfo));
			InitializeComponent();
			IndicatorStrip_ClientSizeChanged(null, null);
			SetStripParameters(m_CalcInfoParameter, m_DrawParameters);

		}

		/// <summary>
		/// These keys must match the ones read by the private constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("StripDrawInfo", m_DrawParameters);
			info.AddValue("IndicatorCalcInfo", m_CalcInfoParameter);
		}
		#endregion
		#endregion

		/// <summary>
		/// With Ctrl held, the cell index comes from the cursor's x position; for example, Width
		/// 80, 5 points and x = 50 give a cell width of 16, index 3 and an age of 5 − 3 − 1 = 1
		/// step before the newest. An index outside the cells leaves the tooltip as it is.
		/// </summary>
		private void UpdateToolTip()
		{
			int x = this.PointToClient(Cursor.Position).X;

			if (Control.ModifierKeys == Keys.Control)
			{
				int pointWidth = this.Width / m_DrawParameters.PointCount;
				int ptN = x / pointWidth;
				if (ptN < 0 || ptN >= m_DrawParameters.PointCount)
					return;
				string text = string.Empty;
				if (m_CalcInfoParameter != null)
				{
					toolTip1.ToolTipTitle = m_CalcInfoParameter.Indicator.Name;
					text = string.Format(LampsDescr.StripHint,
						m_CalcInfoParameter.Indicator.GetSignatureString(m_CalcInfoParameter.Params),
						m_DrawParameters.PointCount - ptN - 1, m_Values[ptN]);
				}
				toolTip1.SetToolTip(this, text);
			}
			else
			{
				toolTip1.ToolTipTitle = m_TooltipTitle;
				toolTip1.SetToolTip(this, m_TooltipValue);
			}
		}

		private void IndicatorStrip_MouseEnter(object sender, EventArgs e)
		{
			// The filter is installed only while the mouse is inside the strip and removed on
			// leave, so key messages are watched only during hover.
			Application.AddMessageFilter(this);

			toolTip1.Active = true;
			if (Control.ModifierKeys == Keys.Control)
				UpdateToolTip();
		}

		private void IndicatorStrip_MouseLeave(object sender, EventArgs e)
		{
			Application.RemoveMessageFilter(this);

			toolTip1.Active = false;
			toolTip1.ToolTipTitle = m_TooltipTitle;
			toolTip1.SetToolTip(this, m_TooltipValue);
		}
		#region IMessageFilter Members

		public bool PreFilterMessage(ref Message m)
		{
			bool skipKeyUp = false;
			// 0x0100 and 0x0101 are the Win32 key-down and key-up messages, and 17 is the Ctrl
			// virtual key. The method returns false, so the message still reaches its target.
			if (m.Msg == 0x0100 || m.Msg == 0x0101)
			{
				if ((int)m.WParam == 17)
				{
					UpdateToolTip();
				}
			}
			
			return skipKeyUp;
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem contextsetParameters;
		private ToolStripMenuItem contextRemove;
		private ToolStripMenuItem contxtShowChart;
		private ToolStripMenuItem contextAddNewStrip;
		private ToolStripSeparator toolStripSeparator1;
		private ToolTip toolTip1;

		/// <summary>
		/// Unregistering here covers disposal from the parent container as well as from the public
		/// Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				UnregisterSubscribe();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The control is double-buffered to avoid flicker on repaint, and its resize handler is
		/// wired here to keep the cells square.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.contextsetParameters = new ToolStripMenuItem();
			this.contextRemove = new ToolStripMenuItem();
			this.contxtShowChart = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.contextAddNewStrip = new ToolStripMenuItem();
			this.toolTip1 = new ToolTip(this.components);
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.contextsetParameters,
				this.contextRemove,
				this.contxtShowChart,
				this.toolStripSeparator1,
				this.contextAddNewStrip});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(160, 98);
			// 
			// contextsetParameters
			// 
			this.contextsetParameters.Image = Icons._9_preferences;
			this.contextsetParameters.ImageTransparentColor = Color.Yellow;
			this.contextsetParameters.Name = "contextsetParameters";
			this.contextsetParameters.Size = new Size(159, 22);
			this.contextsetParameters.Text = "Set Parameters";
			this.contextsetParameters.Click += new EventHandler(this.contextsetParameters_Click);
			// 
			// contextRemove
			// 
			this.contextRemove.Image = Icons._15_3_clipboard;
			this.contextRemove.ImageTransparentColor = Color.Yellow;
			this.contextRemove.Name = "contextRemove";
			this.contextRemove.Size = new Size(159, 22);
			this.contextRemove.Text = "Remove";
			this.contextRemove.Click += new EventHandler(this.contextRemove_Click);
			// 
			// contxtShowChart
			// 
			this.contxtShowChart.Image = Icons._1_graphik;
			this.contxtShowChart.ImageTransparentColor = Color.Yellow;
			this.contxtShowChart.Name = "contxtShowChart";
			this.contxtShowChart.Size = new Size(159, 22);
			this.contxtShowChart.Text = "Show On Chart";
			this.contxtShowChart.Click += new EventHandler(this.contxtShowChart_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(156, 6);
			// 
			// contextAddNewStrip
			// 
			this.contextAddNewStrip.Image = Icons._12_strip;
			this.contextAddNewStrip.ImageTransparentColor = Color.Yellow;
			this.contextAddNewStrip.Name = "contextAddNewStrip";
			this.contextAddNewStrip.Size = new Size(159, 22);
			this.contextAddNewStrip.Text = "Add New Srip";
			this.contextAddNewStrip.Click += new EventHandler(this.contextAddNewStrip_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 1000;
			this.toolTip1.AutoPopDelay = 32000;
			this.toolTip1.InitialDelay = 1000;
			this.toolTip1.ReshowDelay = 200;
			// 
			// IndicatorStrip
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.DoubleBuffered = true;
			this.Margin = new Padding(2);
			this.Name = "IndicatorStrip";
			this.Size = new Size(82, 16);
			this.MouseEnter += new EventHandler(this.IndicatorStrip_MouseEnter);
			this.Paint += new PaintEventHandler(this.IndicatorStrip_Paint);
			this.MouseLeave += new EventHandler(this.IndicatorStrip_MouseLeave);
			this.ClientSizeChanged += new EventHandler(this.IndicatorStrip_ClientSizeChanged);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
