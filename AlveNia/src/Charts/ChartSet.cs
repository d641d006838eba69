using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;
using Preferences = AlveNia.CommonTypes.Preferences;
using AlveNia.Charts.Core;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.Extremums;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.WhatIf;
using AlveNia.Indicators;
using AlveNia.Charts.Relativity;
using AlveNia.Main;
using ReadWriteLib;
using AlveNia.UsageStatistics;
using AlveNia.Symbols.Brokers;


namespace AlveNia.Charts
{
	public partial class ChartSet : UserControl, IChart, IUserActionProvider, IDisposable, ReadWriteLib.IReadWritable
	{
		// 
		// Events
		//
	
		/// <summary>
		/// Main BarSeries changed
		/// </summary>
		public event EventHandler MainBarSeriesChanged;
		protected void Raise_MainBarSeriesChanged()
		{
			if (MainBarSeriesChanged != null)
				MainBarSeriesChanged(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// List of BarSeries changed
		/// </summary>
		public event EventHandler BarSeriesListChanged;
		protected void Raise_BarSeriesListChanged()
		{
			if (BarSeriesListChanged != null)
				BarSeriesListChanged(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// List of indicators changed
		/// </summary>
		public event EventHandler IndicatorListChanged;
		protected void Raise_IndicatorListChanged()
		{
			if (IndicatorListChanged != null)
				IndicatorListChanged(this, EventArgs.Empty);
		}
		
		
		/// <summary>
		/// Subwindows collection changed
		/// </summary>
		public event EventHandler SubwindowListChanged;
		protected void Raise_SubwindowListChanged()
		{
			if (SubwindowListChanged != null)
				SubwindowListChanged(this, EventArgs.Empty);
		}
	 
		public int SubwindowCount
		{
			get { return m_SubWindows.Count; }
		}

		#region Fields

		private bool disposed = false;
		
		private ReadWriteLib.ReadWriteHelper m_RW = null;

		//
		// The chart's horizontal axis
		//
		private TimeAxis m_TimeAxis = null;
		
		
		//
		// The chart's horizontal scale
		//
		private HorizontalScale m_TimeScale = null;
		
		//
		// List of subwindows
		//
		private List<ChartSubwindow> m_SubWindows = new List<ChartSubwindow>();
		
		//
		// List of relative heights of subwindows
		//
		private List<double> m_SubwindowHeights = new List<double>();
		
		//
		// List of split containers
		//
		private List<MySplitContainer> m_Splits = new List<MySplitContainer>();
		
		//
		// List of scaleses' widths
		//
		private SortedList<OrientationType, int> m_ScaleWidth = new SortedList<OrientationType, int>();
		
		//
		// List of all BarSeries in chart
		//
		private List<BarSeriesData> m_AllBarSeries = new List<BarSeriesData>();
	
		//
		// Chart's chartProperties
		//
		private ChartProperties m_ChartProperties = new ChartProperties();
		
		//
		// Specificates back image; can be <b>NULL</b>
		//
		private Bitmap m_BackImage = null;
		
		//
		// Back image mode
		//
		private BackImageModeType m_BackImageMode = BackImageModeType.Stretch;
		
		//
		// File name of back image
		//
		private FilePath m_BackImageFileName = new FilePath();
		
		//
		// Specifies whether subwindow headers are shown
		//
		private bool m_bShowTitles = true;
		
		//
		// Specifies whether user is able to add or remove subwindows
		//
		private bool m_AllowSubwindowManagement = true;
		
		//
		// Specifies whether user is able to display account orders
		//
		private bool m_bAllowOrderVisualization = true;
		
		//
		// Form that displays chart
		//
		private frmChart m_Form = null;
		
		// 
		// Specifies whether height tracking is enabled
		//
		private bool m_bSuspendHeightTracking = false;
		
		// 
		// Specifies 52-weeks high visibility
		//
		private ExtremumDO m_52WeekHighDO = null;
		
		//
		// Specifies 52-weeks low visibility
		//
		private ExtremumDO m_52WeekLowDO = null;
		
		
		//
		// Specifies chart window options
		//
		private ChartWindowOptions m_ChartWindowOptions = (ChartWindowOptions)Preferences.Instance.DefaultChartWindowOptions.Clone();
		
		//
		// Specifies scroll remainder
		//
		private double m_ScrollRemainder = 0;
		
		//
		// Specifies global mode
		//
		private static ModeType sm_Mode;
		
		//
		// Specifies cross-hair mode
		//
		private static bool sm_CrosshairMode = false;
		
		//
		// Cross-hair draw information
		//
		private static Crosshair sm_Crosshair = new Crosshair();
		
		//
		// Specifies data window visibility
		//
		private static bool sm_DataWindowVisible = false;
		
		//
		// Drawing tool information
		//
		private static DrawingToolInfo m_DrawingToolInfo = new DrawingToolInfo();
		
		//
		// Relativity manager
		//
		private RelativityManager m_RelativityManager = null;
		
		//
		// Specifies whether orders are displayed
		//
		private ChartOrders m_Orders = null;
		
		
		#endregion
		
		//
		// Constructor
		//
		public ChartSet()
		{
			CommonInitializer();
			SetStyle(ControlStyles.Selectable, true);
		}
		
		//
		// Chart's pre-draw initialization
		//
		protected void CommonInitializer()
		{
			InitializeComponent();
			DoubleBuffered = true;
			
			// Create time axis
			m_TimeAxis = new TimeAxis();
			// The time axis exists before the first subwindow because every subwindow is given it.
			m_TimeAxis.ChartSet = this;
			m_TimeAxis.CoordinatesUpdated += new EventHandler(TimeAxis_CoordinatesUpdated);
			
			// Attach event handlers
			m_SubWindows = new List<ChartSubwindow>();
			m_ChartProperties.Changed += new EventHandler(m_ChartProperties_Changed);
			SymbolProvider.Instance.SymbolModified += new SymbolEventHandler(Instance_SymbolModified);
			SymbolProvider.Instance.SymbolRemoved += new SymbolEventHandler(Instance_SymbolRemoved);
			// A what-if change alters the bars of the symbol as a modification does.
			WhatIfSymbols.Instance.SymbolsWhatIfChanged += new SymbolEventHandler(Instance_SymbolModified);
			m_Splits = new List<MySplitContainer>();
			
			// Initialize time scale
			m_TimeScale = new HorizontalScale(m_TimeAxis);
			m_TimeScale.Dock = DockStyle.Fill;
			pnlTimeScale.Controls.Add(m_TimeScale);
			
			// Initialize scale width collection
			m_ScaleWidth.Add(OrientationType.Left, 0);
			// Both keys must exist before AddEmptySubwindow below, which reads them.
			m_ScaleWidth.Add(OrientationType.Right, 0);
			
			// Add subwindow
			AddEmptySubwindow();
			
			// Set the focus to chart panel
			ActiveControl = m_SubWindows[0];
			
			m_RelativityManager = new RelativityManager(this);
		}

		//
		// Event handlers
		//
		private void Instance_SymbolRemoved(SymbolEventArgs e)
		{
		    // When the removed symbol is the main series' symbol, relativity is removed first.
		    // Objects for the symbol are then removed from every subwindow.
		    if (ChartProperties.MainBarSeriesDO != null &&
		        e.Symbol == ChartProperties.MainBarSeriesDO.BarSeriesInfo.Symbol &&
		        RelativityManager.IsApplied)
			{
		        RelativityManager.RemoveAll();
		    }

			foreach (ChartSubwindow sw in m_SubWindows)
            	sw.RemoveObjectsForSymbol(e.Symbol);
		}

		private void Instance_SymbolModified(SymbolEventArgs e)
		{
			foreach (ChartSubwindow sw in m_SubWindows)
            	sw.UpdateObjectsForSymbol(e.Symbol);
		}
		
		//
		// Add new BarSeries into the chart
		//
		public void AddBarSeries(BarSeriesInfo bsInfo)
		{
 			BarSeriesDO bsDO = new BarSeriesDO();
			bsDO.BarSeriesInfo = bsInfo;	// Symbol is set here
			AddBarSeries(bsDO, -1);
		}
		
		//
		// Add new BarSeries into the chart
		// 
		public void AddBarSeries(BarSeriesDO bsDO)
		{
			AddBarSeries(bsDO, -1);
		}
		
		//
		// Adds new BarSeries into the chart
		//
		public void AddBarSeries(BarSeriesDO bsDO, int subWindowNumber)
		{
			// Find whether such barSeries is already added
			BarSeriesInfo info0,info1;
			foreach (BarSeriesData item in m_AllBarSeries)
			{
				info0 = item.DrawingObject.BarSeriesInfo;
				info1 = bsDO.BarSeriesInfo;
				if (info0.Symbol == info1.Symbol &&
				    info0.TimeFrame == info1.TimeFrame)
				{
					// Only the first series with the same symbol and time frame prompts.
					// Confirming adds the series anyway, and declining adds nothing.
					if (Messenger.Confirmation(ChartsDescr.SameBarSeriesExists))
					{
						// Add it anyway
						break;
					}
					else
						return;
				}
			}
			
			ChartSubwindow sw;
			// -1 means "no subwindow given". An empty subwindow is reused or a new one is created,
			// and only in that case are the subwindows rearranged.
			bool bAddSubwindow = (subWindowNumber == -1);
			if (bAddSubwindow)
			{
				// Try to find empty subwindow
				sw = FindEmptySubwindow();
				// If not found, create a new one
				if (sw == null)
					sw = AddEmptySubwindow();
			}
			else
				sw = GetSubwindow(subWindowNumber);
			
			// Add BarSeries into the chart

			if (!sw.ShowBarSeries(bsDO))
				return;
			
			if (bAddSubwindow)
				ArrangeSubwindows();

			// Add BarSeries into all BarSeries list
			AddBarSeriesRecord(bsDO, sw);
			
			// Refresh chart's caption
			UpdateFormCaption();
		}
		
		//
		// Adds new BarSeries into the chart
		//
		public void AddBarSeries(BarSeriesDO bsDO, ChartSubwindow sw)
		{
			// A subwindow not in this chart gives -1 here and is handled like "no subwindow
			// given".
			AddBarSeries(bsDO, m_SubWindows.IndexOf(sw));
		}
		
		//
		// Add new Indicator into the chart
		//
		public IndicatorDO ShowIndicator(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo, ChartSubwindow sw)
		{
			// Check for empty subwindow
			if (sw == null)
			{
				// Try to find empty subwindow
				sw = FindEmptySubwindow();
				// If not found, create a new one
				if (sw == null)
					sw = AddEmptySubwindow();
			}

			// Add indicator into the chart
			indInfo.ChartProperties = ChartProperties;
			return sw.ShowIndicator(indInfo, drawInfo);
		}

		//
		// Add new Indicator into the chart
		//
		public IndicatorDO ShowIndicator(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo)
		{
			return ShowIndicator(indInfo, drawInfo, null);
		}
		
		//
		// Add new Indicator into the chart
		//
		public void ShowIndicatorSmart(IndicatorCalcInfo calcInfo, IndicatorDO.DrawingInfo drawInfo)
		{
			// Check that moving averages are being draw always in subwindow with relevant instruments
			if (calcInfo.Indicator.GroupName == IndDescriptor.MovAvgGroup)
			{
				// Find subwindow with this argument instrument
				ChartSubwindow sw = null;
				IList<BarSeriesDO> bsList = BarSeriesList;
				// Find whether symbol and time frame identical
				foreach (BarSeriesDO item in bsList)
				{
					if (item.BarSeriesInfo.Symbol == calcInfo.BarSeriesInfo.Symbol &&
					    item.BarSeriesInfo.TimeFrame == calcInfo.BarSeriesInfo.TimeFrame)
					{
						sw = item.ChartPanel.Subwindow;
						break;
					}
				}
				ShowIndicator(calcInfo, drawInfo, sw);
			}
			else
			{	// Add as usual
				ShowIndicator(calcInfo, drawInfo);
			}
		}
		
		//
		// Add new Indicator into the chart on SubWindow #0
		//
		public IndicatorDO ShowIndicatorOnMainSubwindow(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo)
		{
			ChartSubwindow swTmp = null;
			// Finds subwindow with instrument assigned to main series
			if (ChartProperties.MainBarSeriesExists())
				swTmp = ChartProperties.MainBarSeriesDO.ChartPanel.Subwindow;

			return ShowIndicator(indInfo, drawInfo, swTmp);
		}
		
		//
		// Adds indicator for all instruments
		//
		public List<IndicatorDO> ShowIndicatorForAllBarSeries(IndicatorDO indDO)
		{
			List<IndicatorDO> lstInds = new List<IndicatorDO>();
			IList<IndicatorDO> lstExistingInds = IndicatorList;
			IndicatorCalcInfo calcInfo;
			IndicatorDO.DrawingInfo drawInfo;
			int cnt = 0;
			foreach (BarSeriesDO item in BarSeriesList)
			{
				// Create calcInfo indicator
				calcInfo = (IndicatorCalcInfo)indDO.IndicatorCalcInfo.Clone();
				calcInfo.bUseMainSymbol = false;
				calcInfo.bUseMainTimeFrame = false;
				calcInfo.BarSeriesInfo = (BarSeriesInfo)item.BarSeriesInfo.Clone();
				
				// Create drawInfo
				drawInfo = (IndicatorDO.DrawingInfo)indDO.DrawInfo.Clone();
				// Color indexes continue after the existing indicators and advance for every
				// series, including skipped ones. With 3 existing indicators and 2 series, the
				// colors are 3 and 4.
				drawInfo.Pen.Color = UniqueIndicatorColors.Get(lstExistingInds.Count + cnt++);
				
				// Test whether such indicator already exists
				bool bExists = false;
				BarSeriesInfo bsInfo0,bsInfo1;
				// Duplicates are checked against the indicator list taken before this loop, not
				// against indicators added in it.
				foreach (IndicatorDO obj in lstExistingInds)
				{
					bsInfo0 = obj.IndicatorCalcInfo.BarSeriesInfo;
					bsInfo1 = calcInfo.BarSeriesInfo;
					if (obj.IndicatorCalcInfo.Indicator == indDO.IndicatorCalcInfo.Indicator &&
					    bsInfo0.Symbol == bsInfo1.Symbol &&
					    bsInfo0.TimeFrame == bsInfo1.TimeFrame)
					{
						bExists = true;
						break;
					}
				}
				// Add indicator, if not exists already
				if (!bExists)
					lstInds.Add(ShowIndicator(calcInfo, drawInfo, indDO.ChartPanel.Subwindow));
			}
			return lstInds;
		}
		
		//
		// Hide indicator
		//
		public bool RemoveIndicator(IndicatorDO ind)
		{
			if (ind.ChartPanel == null)
				return false;
			return ind.ChartPanel.Subwindow.RemoveIndicator(ind);
		}
		
		//
		// Add new empty ChartSubwindow
		//
		public ChartSubwindow AddEmptySubwindow()
		{
			return AddEmptySubwindow(null);
		}
		
		//
		// Add new empty ChartSubwindow after given subwindow
		//
		public ChartSubwindow AddEmptySubwindow(ChartSubwindow addAfter)
		{
			const int LimitSubwindows = 10;
			
			if (m_SubWindows.Count < LimitSubwindows)
			{
				// The root container is detached while the chain is rebuilt. This pairs with the
				// re-add below: a chain that existed before now has at least two containers after
				// one more subwindow. The first subwindow's container is added to Controls by
				// AddSplitContainer.
				if (m_Splits.Count > 0)
				{
					SuspendLayout();
					Controls.Remove(m_Splits[0]);
				}
				
				ChartSubwindow ret = new ChartSubwindow();
				ret.SizeChanged += new EventHandler(Subwindow_SizeChanged);
				
				if (addAfter != null)
				{
					int idx = m_SubWindows.IndexOf(addAfter);
					// The new subwindow is inserted after addAfter when that is not the last one.
					// When addAfter is last or not in the list, it is appended.
					if (idx >= 0 && idx < m_SubWindows.Count - 1)
					{
						// Insert after given subwindow
						m_SubWindows.Insert(idx + 1, ret);
						// A placeholder height keeps m_SubwindowHeights parallel to m_SubWindows.
						// SetSubwindowHeightsToDefault overwrites it below.
						m_SubwindowHeights.Insert(idx + 1, 0);
					}
					else
					{
						// Add after given subwindow is last one, add at the end of list
						m_SubWindows.Add(ret);
						m_SubwindowHeights.Add(0);
					}
				}
				else
				{
					// No subwindow specified, add to the end
					m_SubWindows.Add(ret);
					m_SubwindowHeights.Add(0);
				}
				
				ret.ChartSet = this;

				ret.Dock = DockStyle.Fill;
				ret.TimeAxis = m_TimeAxis; 
				ret.IndicatorListChanged += new EventHandler(SubWindow_IndicatorListChanged);
				ArrangeSubwindows();
				ret.SetScaleWidth(m_ScaleWidth[OrientationType.Left],
				                  m_ScaleWidth[OrientationType.Right]);
               	ret.PriceScaleResized += new EventHandler<ChartSubwindow.PriceScaleResized_Params>(Subwindow_PriceScaleResized);
               	// Changes the control size by one pixel in each direction, which raises the resize
               	// and layout handling for the rebuilt container chain.
               	Size = new Size(Size.Width + 1, Size.Height + 1);
				SetSubwindowHeightsToDefault();
            	if (m_Splits.Count > 1)
            	{
					Controls.Add(m_Splits[0]);
	            	m_Splits[0].BringToFront();
	      			ResumeLayout(false);
	      		}
				
				
				Raise_SubwindowListChanged();
				
				return ret;
			}
			else
			{
				Messenger.Error( ChartsDescr.ErrMaxNumberOfSubwindows );
				return null;
			}
		}

		//
		// Adds subwindow into the chart
		//
		public bool AddSubwindow(ChartSubwindow sw, bool bArrange)
		{
			const int LimitSubwindows = 10;
			
			// The same limit of 10 as AddEmptySubwindow. This path adds no entry to
			// m_SubwindowHeights and no SizeChanged handler, and Read_v1 and Read_v2 add the
			// height entry themselves.
			if (m_SubWindows.Count < LimitSubwindows)
			{
				sw.ChartSet = this;
				sw.Dock = DockStyle.Fill; 
				sw.TimeAxis = m_TimeAxis;
				m_SubWindows.Add(sw);
				sw.IndicatorListChanged += new EventHandler(SubWindow_IndicatorListChanged);
				if (bArrange)
					ArrangeSubwindows();
				sw.SetScaleWidth(m_ScaleWidth[OrientationType.Left],
				                 m_ScaleWidth[OrientationType.Right]);
               	sw.PriceScaleResized += new EventHandler<ChartSubwindow.PriceScaleResized_Params>(Subwindow_PriceScaleResized);
				Raise_SubwindowListChanged();
				
				return true;
			}
			else
				return false;
		}
		
		//
		// Assigns new main symbol
		//
		public void SetMainSymbol(BarSeriesInfo bsInfo)
		{
			// Check whether main BarSeries exists
			if (!m_ChartProperties.MainBarSeriesExists())
			{
				// If not exists, create new BarSeries
				AddBarSeries(bsInfo);
			}
			else
			{
				// Assign new BarSeries
				BarSeriesInfo old = (BarSeriesInfo)m_ChartProperties.MainBarSeriesInfo.Clone();
				m_ChartProperties.MainBarSeriesInfo = bsInfo;
			}
			
			// Refresh caption and buttonbar
			UpdateFormCaption();
		}
		
		//
		// Acts as UserActionProvider
		//
		
		/// <summary>
		/// Adds user's actions to the list
		/// </summary>
		public void PopulateActions(UserActionList actList)
		{
			if (m_AllowSubwindowManagement)
				actList.Add(new UserAction(ChartsDescr.AddEmptySubw,
			                           new EventHandler(AddEmptySubwindow_Execute), null));

			actList.Add(new UserAction(ChartsDescr.SelectBackgrImage,
				                       new EventHandler(SelectBackImage_Execute), null));
			if (m_BackImage != null)
				actList.Add(new UserAction(ChartsDescr.RemoveBackImage,
				                           new EventHandler(RemoveBackImage_Execute), null));			
			
			actList.Add(new UserAction(ChartsDescr.ChartWindowOptions,
				                       new EventHandler(ChartWindowOptions_Execute), null));
			
			// Create price scale visibility actions
			bool bHidden = false;
			bool bVisible = false;
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				if (sw.HasHiddenAxes && !bHidden)
				{
					actList.Add(new UserAction(ChartsDescr.ActShowAllPriceScales,
				                               new EventHandler(ShowAllPriceScales_Execute), null));
					bHidden = true;
				}
				if (sw.HasVisibleAxes && !bVisible)
				{
					actList.Add(new UserAction(ChartsDescr.ActHideAllPriceScales,
				                               new EventHandler(HideAllPriceScales_Execute), null));
					bVisible = true;
				}
				if (bVisible && bHidden)
					break;
			}
		}
		
		/// <summary>
		/// Handler for ShowAllPriceScales UserAction
		/// </summary>
		private void ShowAllPriceScales_Execute(object sender, EventArgs e)
		{
			foreach (ChartSubwindow sw in m_SubWindows)
				sw.ShowAllPriceScales();
		}
		
		/// <summary>
		/// Handler for HideAllPriceScales UserAction
		/// </summary>
		private void HideAllPriceScales_Execute(object sender, EventArgs e)
		{
			foreach (ChartSubwindow sw in m_SubWindows)
				sw.HideAllPriceScales(false);
		}
		
		//
		// Shows account orders on the chart
		//
		public void ShowOrders()
		{
			if (!m_bAllowOrderVisualization)
				return;
			
			m_Orders = new ChartOrders(this);
			
			ConnectionPool.Instance.ActiveConnection.OrderStored += new EventHandler<PortfolioStatEventArgs>(ActiveConnection_OrderStored);
			ConnectionPool.Instance.ActiveConnection.AccountUpdate += new EventHandler<AccountEventArgs>(ActiveConnection_AccountUpdate);
			BarSeriesDO bsDO = ChartProperties.MainBarSeriesDO;
		}
		
		void ActiveConnection_AccountUpdate(object sender, AccountEventArgs e)
		{
			if (m_Orders != null)
				m_Orders.Update();
		}
		
		void ActiveConnection_OrderStored(object sender, PortfolioStatEventArgs e)
		{
			if (m_Orders != null)
				m_Orders.Update();
		}
		
		//
		// Hides account orders on the chart
		//
		public void HideOrders()
		{
			m_Orders.Clear();
			m_Orders.Dispose();
			m_Orders = null;
			ConnectionPool.Instance.ActiveConnection.OrderStored -= new EventHandler<PortfolioStatEventArgs>(ActiveConnection_OrderStored);
			ConnectionPool.Instance.ActiveConnection.AccountUpdate -= new EventHandler<AccountEventArgs>(ActiveConnection_AccountUpdate);
		}
		
		//
		// Determines subwindow number
		//
		public int GetSubwindowNumber(ChartSubwindow subWin)
		{
			return m_SubWindows.IndexOf(subWin);
		}
		
		//
		// Fills BarSeriesInfo with default data
		//
		public void FillDefaultBarSeriesInfo(BarSeriesInfo bsInfo, ChartSubwindow sw)
		{
			// Find BarSeries in the same subwindow that has smallest TF
			BarSeriesInfo	defInfo = BarSeriesInfo.Default;
			if (sw != null)
			{
				foreach (BarSeriesDO bsDO in sw.BarSeriesList)
				{
					BarSeriesInfo info = bsDO.BarSeriesInfo;
					// Picks the series with the smallest time frame, with ties going to the larger
					// Number. The loop stops early only when the main series becomes the pick.
					// Without a subwindow, the main series' info is used when one exists,
					// otherwise BarSeriesInfo.Default.
					if (defInfo == null
					    || info.TimeFrame < defInfo.TimeFrame
					    || (info.TimeFrame == defInfo.TimeFrame
					        && info.Number > defInfo.Number))
					{
						defInfo = bsDO.BarSeriesInfo;
						if (bsDO.IsMain)
							break;
					}
				}
			}
			else
			{
				if (m_ChartProperties.MainBarSeriesExists())
					defInfo = m_ChartProperties.MainBarSeriesInfo;
			}
			
			// Assign new parameters
			bsInfo.TimeFrame = defInfo.TimeFrame;
			bsInfo.Number = defInfo.Number;
		}
		
		//
		// Fills BarSeriesDrawInfo with default data
		//
		public void FillDefaultBarDrawingInfo(BarDrawingInfo drawInfo, ChartSubwindow sw)
		{
			// Find unused pair of colors
			int numSeries = sw != null ? sw.BarSeriesList.Count : 0;
			UniqueBarColors.Pair pair = UniqueBarColors.Get(numSeries);
			// Assign new colors
			drawInfo.UpColor = pair.UpColor;
			drawInfo.DownColor = pair.DownColor;
			// Transparency.Default applies only in a subwindow that holds the main series or when
			// no main series exists. Without a subwindow it is None.
			drawInfo.Transparency = (sw!= null && (sw.ContainsMainBarSeries || !ChartProperties.MainBarSeriesExists())) ?
				Transparency.Default : Transparency.None;
		}
		
		//
		// Fills indicator draw info
		//
		public void FillDefaultIndicatorDrawInfo(IndicatorDO.DrawingInfo drawInfo)
		{
			// Find unused indicator color
			int numInds = 0;
			foreach (ChartSubwindow sw in m_SubWindows)
				numInds += sw.IndicatorList.Count;
			drawInfo.Pen.Color = UniqueIndicatorColors.Get(numInds);
		}
		
		//
		// Returns rectangle of back image that represents background for given subwindow
		//
		public Rectangle GetBackRectangle(ChartSubwindow sw)
		{
			// Maps the subwindow's vertical share of the chart onto the image. With subwindow
			// heights 300 and 100 and an 800-pixel image, the second subwindow gets y = 600 and
			// height 200. Requires a loaded back image. A subwindow not in the list gives a
			// zero-height rectangle.
			double[] lstH = new double[m_SubWindows.Count];
			int summaryH = 0;
			int cnt = 0;
			double h0 = 0;
			double h1 = 0;
			foreach (ChartSubwindow sw0 in m_SubWindows)
			{
				if (sw0 == sw)
				{
					h0 = summaryH;
					h1 = summaryH + sw0.Height;
				}
				summaryH += sw0.Height;
				lstH[cnt++] = sw0.Height;
			}
			// Calculate relative
			h0 /= summaryH;
			h1 /= summaryH;
			
			// Evaluate rectangle
			int visH = (int)(m_BackImage.Height * (double)(h1 - h0));
			Rectangle rRet = new Rectangle(0, (int)(m_BackImage.Height * (double)h0), m_BackImage.Width, visH);
			return rRet;
		}
		
		//
		// Repaint whole chart
		//
		public void Repaint()
		{
			UpdateFormCaption();
			
			// Repaint each subwindow
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				sw.Repaint();
			}
			
			HorizontalScale.Invalidate();
			UpdateHorizontalScroller();
		}

		//
		// Delete subwindow
		//
		public bool RemoveSubwindow(ChartSubwindow sw)
		{
			// Remove risk reward tool before closing relative strength
			if (sw.ContainsOnlyRelativeStrength)
			{
				sw.ChartPanel.RemoveItem(sw.ChartPanel.DrawingObjects[0]);
			}
			
			// Check if relativityManager is applied
			if (m_RelativityManager.IsRelativitySubwindow(sw))
			{
				Messenger.Error(ChartsDescr.CantDoWithRelativityPanel);
				return false;
			}
			
			// The last one subwindow deleted leave the Clear button
			if (m_SubWindows.Count == 1)
			{
				m_SubWindows[0].Clear();
				return false;
			}
			
			bool bRet;
			bool bDelSeries = false;
			
			// Remove panel
			SuspendLayout();
			// The root container is detached while the chain is rebuilt and re-added below, once
			// the layout is suspended.
			Controls.Remove(m_Splits[0]);
			
			sw.SizeChanged -= new EventHandler(Subwindow_SizeChanged);
			sw.PriceScaleResized -= new EventHandler<ChartSubwindow.PriceScaleResized_Params>(Subwindow_PriceScaleResized);
			
			// Find and remove its BarSeries from collection
			List<BarSeriesData> lstToRem = new List<BarSeriesData>();
			BarSeriesData bsData;
			foreach (BarSeriesData item in m_AllBarSeries)
			{
				bsData = item;
				if (bsData.Subwindow == sw)
					lstToRem.Add(bsData);
			}
			
			// Remove
			bool bWasMain = false;
			foreach (BarSeriesData item in lstToRem)
			{
				bsData = item;
				if (bsData.DrawingObject.IsMain)
					bWasMain = true;
				m_AllBarSeries.Remove(bsData);
				bDelSeries = true;
			}
			
			// Assign new main BarSeries
			if (bWasMain)
			{
				// When the main series goes away with the subwindow, the first remaining series
				// becomes main. With none left, the main series is cleared.
				if (m_AllBarSeries.Count > 0)
				{
					m_AllBarSeries[0].DrawingObject.IsMain = true;
					m_ChartProperties.SetMainBarSeries(m_AllBarSeries[0].DrawingObject);
				}
				else
					m_ChartProperties.SetMainBarSeries(null);
			}
			
			// Remove subwindow
			int idx = m_SubWindows.IndexOf(sw);
			sw.IndicatorListChanged -= new EventHandler(SubWindow_IndicatorListChanged);
			bRet = m_SubWindows.Remove(sw);
			// The height entry is removed at the same index so both lists stay parallel before
			// ArrangeSubwindows runs.
			if (idx >= 0)
				m_SubwindowHeights.RemoveAt(idx);
			
			// Refresh form
			ArrangeSubwindows();
			SetSubwindowHeightsToDefault();
			if (bDelSeries)
				Raise_BarSeriesListChanged();
			UpdateTimeScale();	// Possibly scales widths has been changed
			Controls.Add(m_Splits[0]);
			m_Splits[0].BringToFront();
			// Changed subwindow set
			Raise_SubwindowListChanged();
			
			Stats.Instance.IncCounter("Charts").IncCounter("SubwindowRemove");
			
			// Allow layout
			ResumeLayout(false);
			
			return bRet;
		}
		
		//
		// Clears chart
		//
		public void Clear()
		{
			// Removes all subwindows except last one; a relativity subwindow is refused, and
			// so is the clearing.
			while (m_SubWindows.Count > 1)
			{
				if (!RemoveSubwindow(m_SubWindows[0]))
					return;
			}
			m_SubWindows[0].Clear();
			m_AllBarSeries.Clear();
			Raise_BarSeriesListChanged();
		}
		
		//
		// Removes all selected objects from chart
		//
		public void RemoveSelectedItems()
		{
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				sw.ChartPanel.RemoveSelectedItems();
			}
			Stats.Instance.IncCounter("Charts").IncCounter("ObjectsDeleteOperations");
		}
		
		//
		// Moves subwindow up
		//
		public void MoveSubwindowUp(ChartSubwindow sw)
		{
			int idx = -1;
			for (int i = 0; i < m_SubWindows.Count; i++)
				if (m_SubWindows[i] == sw) idx = i;
			if (idx <= 0)
				return;
			
			ChartSubwindow swTmp = m_SubWindows[idx - 1];
			m_SubWindows[idx - 1] = m_SubWindows[idx];
			m_SubWindows[idx] = swTmp;
			
			// Heights are swapped together with the subwindows so each keeps its own share.
			double dTmp = m_SubwindowHeights[idx - 1];
			m_SubwindowHeights[idx - 1] =
				m_SubwindowHeights[idx];
			m_SubwindowHeights[idx] = dTmp;
			
			ArrangeSubwindows();
			Stats.Instance.IncCounter("Charts").IncCounter("SubwindowMove");
		}
		
		//
		// Moves subwindow down
		//
		public void MoveSubwindowDown(ChartSubwindow sw)
		{
			int idx = -1;
			for (int i = 0; i < m_SubWindows.Count; i++)
				if (m_SubWindows[i] == sw) idx = i;
			if (idx == -1)
				return;
			if (idx >= m_SubWindows.Count - 1)
				return;

			ChartSubwindow swTmp = m_SubWindows[idx + 1];
			m_SubWindows[idx + 1] = m_SubWindows[idx];
			m_SubWindows[idx] = swTmp;
			
			double dTmp = m_SubwindowHeights[idx + 1];
			m_SubwindowHeights[idx + 1] =
				m_SubwindowHeights[idx];
			m_SubwindowHeights[idx] = dTmp;
			
			ArrangeSubwindows();
			Stats.Instance.IncCounter("Charts").IncCounter("SubwindowMove");
		}
		
		//
		// Deselects all objects within subwindows
		//
		public void DeselectAllObjects()
		{
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				sw.ChartPanel.DeselectAllObjects();
			}
		}
		
		//
		// Moves barseries into different subwindow
		//
		public void MoveBarSeries(BarSeriesDO bs, ChartSubwindow newSubwin)
		{
			if (newSubwin.ContainsOnlyRelativeStrength)
			{
				Messenger.Error(ChartsDescr.CantAddObjectToRS);
				return;
			}
			
			// Check if object is relative tool
			if (bs.IsMain && m_RelativityManager.IsApplied || m_RelativityManager.IsRelativityTool(bs))
			{
				Messenger.Error(ChartsDescr.CantDoWithRelativityPanel );
				return;
			}

			// Check if object can be added
			string reason;
			if (!newSubwin.CanAddObject(bs, out reason))
			{
				Messenger.Error(reason);
				return;
			}
			
			// Check for transparency mode
			bs.DrawingInfo.Transparency = newSubwin.ContainsMainBarSeries? Transparency.Default : Transparency.None;
			
			// Do remove from old subwindow
			bs.Deleted -= new EventHandler(BarSeries_Deleted);
			bs.ChartPanel.RemoveItem(bs);
			
			// Do add to new subwindow
			newSubwin.ShowBarSeries(bs);
			
			// Update bar series data
			BarSeriesData bsData = GetBarSeriesData(bs);
			bsData.Subwindow = newSubwin;
			
			// Restore event handler
			bs.Deleted += new EventHandler(BarSeries_Deleted);
		}
		
		//
		// Moves indicator into different subwindow
		//
		public void MoveIndicator(IndicatorDO ind, ChartSubwindow newSubwin)
		{
			if (newSubwin.ContainsOnlyRelativeStrength)
			{
				Messenger.Error(ChartsDescr.CantAddObjectToRS);
				return;
			}
			
			// Check if object is relative tool
			if (m_RelativityManager.IsRelativityTool(ind))
			{
				Messenger.Error(ChartsDescr.CantDoWithRelativityPanel );
				return;
			}
			
			// Check if object can be added
			string reason;
			if (!newSubwin.CanAddObject(ind, out reason))
			{
				Messenger.Error(reason);
				return;
			}
			
			// Do remove from old subwindow
			IndicatorDO indTmp = newSubwin.ShowIndicator((IndicatorCalcInfo)ind.IndicatorCalcInfo.Clone(), (IndicatorDO.DrawingInfo)ind.DrawInfo.Clone());
			
			// Raise no event until indicator is removed
			newSubwin.IndicatorListChanged -= new EventHandler(SubWindow_IndicatorListChanged);
			ind.ChartPanel.RemoveItem(ind);
			newSubwin.IndicatorListChanged += new EventHandler(SubWindow_IndicatorListChanged);
		}
		
		//
		// Retreives subwindow by number
		//
		public ChartSubwindow GetSubwindowByNumber(int num)
		{
			if (m_SubWindows.Count == 0 || num < 0 || num >= m_SubWindows.Count)
				return null;
			return m_SubWindows[num];
		}
		
		//
		// Makes all subwindows sizes equal to theirs height percent valaues
		//
		public void ApplySubwindowHeights()
		{
			SetSubwindowHeights(m_SubwindowHeights);
		}
		
		//
		// Applies new relative heights of subwindows
		//
		public void SetSubwindowHeights(List<double> heights)
		{
			int maxheight = Height;
			
			// subtract time scale height
			if (m_TimeScale.Visible)
				maxheight -= m_TimeScale.Height;

			// heights must hold one entry per split container, which is one per subwindow.
			// Otherwise nothing is applied.
			if (heights.Count != m_Splits.Count)
				return;
			
			// Suspend height tracking
			m_bSuspendHeightTracking = true;
			for (int i=0; i < m_Splits.Count; i++)
			{
				SplitContainer cont = m_Splits[i];
				
				if (cont.Panel2Collapsed)
					continue;
				
				// The fraction applies to the whole chart height, not to this container's own
				// height. With maxheight 400 and a share of 0.55, the splitter goes to 220.
				int height = (int)(heights[i] * maxheight);
				
				// A distance that would leave either panel below its minimum size is skipped, and
				// that splitter keeps its old position.
				if (height > cont.Panel1MinSize && height + cont.Panel2MinSize < cont.Height)
				{
					cont.SplitterDistance = height;
				}
			}
			// Allow height tracking
			m_bSuspendHeightTracking = false;
			
			// Last container has no splitter
			if (m_Splits.Count > 1)
			{
				// The last container holds only its subwindow, so its splitter is pushed to the
				// bottom edge.
				SplitContainer cont = m_Splits[m_Splits.Count - 1];
				cont.SplitterDistance = cont.Height;
			}
		}
		
		//
		// Makes all subwindows heights equal values
		//
		public void MakeSubwindowHeightsEqual()
		{
			int nNum = m_Splits.Count;
			List<double> lst = new List<double>();
			// Four subwindows get 0.25 each.
			for (int i = 0; i < nNum; i++)
				lst.Add(1.0 / (double)nNum);
			SetSubwindowHeights(lst);
		}
		
		//
		// Gets relative height of subwindow
		//
		public double GetSubwindowRelativeHeight(int swNumber)
		{
			int maxHeight = Height;
			if (m_TimeScale.Visible)
				maxHeight -= m_TimeScale.Height;
			// Relative to the chart height minus the time scale when that is visible, the same
			// basis SetSubwindowHeights uses.
			return (double)m_SubWindows[swNumber].Height / (double)maxHeight;
		}

		//
		// Sets relative height of subwindow
		//
		public void SetSubwindowRelativeHeight(int swNumber, double relHeight)
		{
			// Stores the share and then reapplies all stored shares.
			m_SubwindowHeights[swNumber] = relHeight;
			ApplySubwindowHeights();
		}
		
		//
		// Applies default visibility to all subwindows
		//
		public void SetSubwindowHeightsToDefault()
		{
			// The subwindow with the main series gets the share for the current count: 1, 0.7,
			// 0.55, 0.4, then 0.2 from five subwindows on. The others split the rest evenly, so
			// the shares sum to 1. With 3 subwindows the main gets 0.55 and each other gets 0.225.
			// With 6, the main gets 0.2 and each other gets 0.16.
			double[] coeffs = new double[] { 1, 0.7, 0.55, 0.4, 0.2 };
			int nMax = m_SubWindows.Count - 1;
			double dCoeff = nMax < 5 ? coeffs[nMax] : coeffs[coeffs.Length - 1];
			
			// Calculate off coefficient
			double offCoeff = (1.0 - dCoeff) / (double)nMax;
			
			List<double> lst = new List<double>();
			int cnt = 0;
			if (m_SubWindows.Count > 0)
			{
				// Calculate max subwindow
				ChartSubwindow maxsw = m_ChartProperties.MainBarSeriesDO != null ?
					m_ChartProperties.MainBarSeriesDO.ChartPanel.Subwindow : m_SubWindows[0];
				
				foreach (ChartSubwindow sw in m_SubWindows)
				{
					if (sw == maxsw)
						m_SubwindowHeights[cnt] = dCoeff;
					else
						m_SubwindowHeights[cnt] = offCoeff;
					cnt++;
				}
				
				ApplySubwindowHeights();
			}
		}
		
		//
		// Sets time frame
		//
		public void SetTimeFrame(TimeFrame newTF)
		{
			// Keeps the same visible range across the time-frame change. A price-range change
			// shows the whole range instead.
			TimeAxis.VisibleRangeMode = TimeAxis.VisibleRangeAfterUpdate.ShowSameRange;
			ChartProperties.TimeFrame = newTF;
			TrySetFocus();
		}
		
		//
		// Sets price range
		//
		public void SetPriceRange(PriceRange pr)
		{
			TimeAxis.VisibleRangeMode = TimeAxis.VisibleRangeAfterUpdate.ShowTotal;
			ChartProperties.PriceRange = pr;
			TrySetFocus();
		}

		//
		// Draws a crosshair on chart panel
		//
		public void DrawCrosshair(ChartPanel cp, Point pos)
		{
			if (ShowCrossHair)
			{
				sm_Crosshair.SetChartPanel(cp);
				sm_Crosshair.SetPosition(pos);
			}
		}

		//
		// Erase crosshair
		//
		public void HideCrosshair()
		{
			if (ShowCrossHair)
				sm_Crosshair.Erase();
		}
		
		//
		// Scrolls chart by given offset
		//
		public void ScrollContents(double offset)
		{
			// If too big remainder acumulated, first apply it
			if (m_ScrollRemainder > 1 || m_ScrollRemainder < -1)
			{
				// Fractional parts of offsets are collected and applied once their total passes 1
				// in either direction. Offsets of 0.4 collect 0.4, 0.8 and 1.2. The next call then
				// scrolls by 1 (1.6 truncated) and keeps 0.6.
				offset += m_ScrollRemainder;
				m_ScrollRemainder = 0;
			}
			double remainder = offset - (int)offset;
			m_ScrollRemainder += remainder;
			
			// The upper bound, Maximum - LargeChange + 1, is the highest value a scroll bar can
			// reach by user input.
			hScroller.Value = Math.Min(hScroller.Maximum - hScroller.LargeChange + 1,
			                           Math.Max(-1, hScroller.Value + (int)offset));
		}
		
		//
		// Hides both 52-weeks high and low
		//
		public void HideExtremums()
		{
			if (m_52WeekHighDO != null)
			{
				m_52WeekHighDO.ChartPanel.RemoveItem(m_52WeekHighDO);
				m_52WeekHighDO = null;
			}
			if (m_52WeekLowDO != null)
			{
				m_52WeekLowDO.ChartPanel.RemoveItem(m_52WeekLowDO);
				m_52WeekLowDO = null;
			}
			Repaint();
		}
		
		//
		// Hides 52-week high
		//
		public void Hide52WeeksHigh()
		{
			if (m_52WeekHighDO != null)
			{
				m_52WeekHighDO.ChartPanel.RemoveItem(m_52WeekHighDO);
				m_52WeekHighDO = null;
			}
			Repaint();
		}
		
		//
		// Hides 52-week low
		//
		public void Hide52WeeksLow()
		{
			if (m_52WeekLowDO != null)
			{
				m_52WeekLowDO.ChartPanel.RemoveItem(m_52WeekLowDO);
				m_52WeekLowDO = null;
			}
			Repaint();
		}
		
		//
		// Show 52-weeks high
		//
		public bool Show52WeeksHigh()
		{
			// Repeated calls leave the existing line in place and report success.
			if (m_52WeekHighDO != null)
				return true;
			
			BarSeriesDO bsDO = ChartProperties.MainBarSeriesDO;
			// Without a main series, the line goes on the first subwindow with no price axis.
			// Percent-change mode refuses it.
			ChartPanel cp = bsDO != null ? bsDO.ChartPanel : Subwindows[0].ChartPanel;
			PriceAxis pa = bsDO != null ? bsDO.PriceAxis : null;
			if (cp.Subwindow.PercentChangeMode)
			{
				Messenger.Error(ChartsDescr.CantDoWithPercentChangeMode);
				return false;
			}

			m_52WeekHighDO = new ExtremumDO(this, ExtremumDO.ExtremumType.High);
			cp.AddItem(m_52WeekHighDO, pa);
			Repaint();
			return true;
		}

		//
		// Show 52-weeks low
		//
		public bool Show52WeeksLow()
		{
			if (m_52WeekLowDO != null)
				return true;
			
			BarSeriesDO bsDO = ChartProperties.MainBarSeriesDO;
			ChartPanel cp = bsDO != null ? bsDO.ChartPanel : Subwindows[0].ChartPanel;
			PriceAxis pa = bsDO != null ? bsDO.PriceAxis : null;
			if (cp.Subwindow.PercentChangeMode)
			{
				Messenger.Error(ChartsDescr.CantDoWithPercentChangeMode);
				return false;
			}
			
			m_52WeekLowDO = new ExtremumDO(this, ExtremumDO.ExtremumType.Low);
			cp.AddItem(m_52WeekLowDO, pa);
			Repaint();
			return true;
		}
		
		//
		// Attempts to set focus to chart
		//
		public bool TrySetFocus()
		{
			if (m_SubWindows.Count > 0)
				return m_SubWindows[0].ChartPanel.Focus();
			else
				return false;
		}
		
		#region Application events

		//
		// Returns associated BarSeriesData
		//
		private BarSeriesData GetBarSeriesData(BarSeriesDO bsDO)
		{
			BarSeriesData ret = null;
			foreach (BarSeriesData item in m_AllBarSeries)
			{
				if (item.DrawingObject == bsDO)
				{
					ret = item;
					break;
				}
			}
			return ret;
		}
		
		//
		// Is invoked when time axis is updated
		//
		private void TimeAxis_CoordinatesUpdated(object sender, EventArgs e)
		{
			Repaint();
		}
		
		//
		// Add info about new BarSeries
		//
		protected void AddBarSeriesRecord(BarSeriesDO bsDO, ChartSubwindow sw)
		{
			BarSeriesData item = new BarSeriesData();
			item.DrawingObject = bsDO;
			item.Subwindow = sw;
			m_AllBarSeries.Add(item);
			
			bsDO.BecameMain += BarSeries_BecameMain;
			bsDO.Deleted += BarSeries_Deleted;
			
			// If this is the first series ever in the chart, auto-assign root rootSymbol
			if (m_AllBarSeries.Count == 1 &&
			    !item.DrawingObject.ConnectionInformation.bUseMainSymbol &&
			    !item.DrawingObject.ConnectionInformation.bUseMainTimeFrame)
			{
				item.DrawingObject.IsMain = true;
				m_ChartProperties.SetMainBarSeries(item.DrawingObject);
			}
			
			Raise_BarSeriesListChanged();
		}
		
		protected void BarSeries_Deleted(object sender, EventArgs e)
		{
			BarSeriesDO bsDo = (BarSeriesDO)sender;
			BarSeriesData item = GetBarSeriesData(bsDo);
			
			m_AllBarSeries.Remove(item);
			
			Raise_BarSeriesListChanged();
			
			// Remove reference to this series from chart properties
			if (item.DrawingObject.IsMain)
			{
				if (m_AllBarSeries.Count > 0)
				{
					m_AllBarSeries[0].DrawingObject.IsMain = true;
					m_ChartProperties.SetMainBarSeries(m_AllBarSeries[0].DrawingObject);
				}
				else
					m_ChartProperties.SetMainBarSeries(null);
			}
			
			bsDo.BecameMain -= BarSeries_BecameMain;
			bsDo.Deleted -= BarSeries_Deleted;
		}
		
		/// <summary>
		/// This event handler assumes that object is BarSeriesDO
		/// </summary>
		protected void BarSeries_BecameMain(object sender, EventArgs e)
		{
			// Keeps a single main series: the sender becomes main and every other series is
			// cleared.
			foreach (BarSeriesData item in m_AllBarSeries)
			{
				if (item.DrawingObject == sender)
					m_ChartProperties.SetMainBarSeries(item.DrawingObject);
				else
					item.DrawingObject.IsMain = false;
			}
			
			Repaint();
			UpdateFormCaption();
			UpdateFormToolBar();
			Raise_MainBarSeriesChanged();
		}
		
		
		/// <summary>
		/// Called whenever control should be painted
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Painting is delegated to the subwindows and scales.
			Repaint();
		}
		
		
		#endregion
		
		#region Internal functions
		
		//
		// Get subwindow by number
		//
		protected ChartSubwindow GetSubwindow(int num)
		{
			// throws an exception
			return m_SubWindows[num];
		}
		
		//
		// Arrange subwindows with their splitters
		//
		protected void ArrangeSubwindows()
		{
			// Each Panel1 holds exactly one subwindow. All of them are detached first, the
			// container chain is resized to one container per subwindow, and the subwindows are
			// then reattached in list order. Tracking stays off throughout so the heights list is
			// not rewritten midway.
			m_bSuspendHeightTracking = true;
			for (int i=0; i < m_Splits.Count; i++)
				m_Splits[i].Panel1.Controls.Remove(m_Splits[i].Panel1.Controls[0]);
			
			// The chain never shrinks below one container. With zero subwindows the loop stops at
			// one.
			while (m_Splits.Count != m_SubWindows.Count)
			{
				// Increase number of spts
				if (m_Splits.Count < m_SubWindows.Count)
					AddSplitContainer();
				// Decrease number of spts
				else if (m_Splits.Count > 1)
					RemoveSplitContainer();
				else
					break;
			}
			SuspendSubwindowsLayout();
			for (int i=0; i < m_SubWindows.Count; i++)
				m_Splits[i].Panel1.Controls.Add(m_SubWindows[i]);
			ApplySubwindowHeights();
			ResumeSubwindowsLayout();
			m_bSuspendHeightTracking = false;
		}
		
		//
		// Suspends subwindows layout
		//
		protected void SuspendSubwindowsLayout()
		{
			foreach (MySplitContainer sp in m_Splits)
				sp.SuspendLayout();
		}
		
		//
		// Enables subwindows layout
		//
		protected void ResumeSubwindowsLayout()
		{
			foreach (MySplitContainer sp in m_Splits)
				sp.ResumeLayout(false);
		}
		
		//
		// Add new subwindows splitter
		//
		protected void AddSplitContainer()
		{
			MySplitContainer newCont = new MySplitContainer();
			
			// Add new splitter and adjust its properties
			if (m_Splits.Count == 0)
			{
				// The first container is docked in the chart itself. Every later one is nested in
				// the previous container's Panel2, which is expanded for it.
				Controls.Add(newCont);
				newCont.BringToFront();
			}
			else
			{
				MySplitContainer prevCont = m_Splits[m_Splits.Count - 1];
				prevCont.Panel2Collapsed = false;
				prevCont.Panel2.Controls.Add(newCont);
				prevCont.BringToFront();
			}
			
			// Add new duplet to collection
			m_Splits.Add(newCont);
		}
		
		//
		// Remove subwindows splitter
		//
		protected void RemoveSplitContainer()
		{
			if (m_Splits.Count < 2)
				return;
			
			// Find last splitter
			SplitContainer lastSplit = m_Splits[m_Splits.Count - 1];
			
			// Remove last splitter
			m_Splits[m_Splits.Count - 2].Panel2.Controls.Remove(lastSplit);
			// The new last container has nothing below it, so its Panel2 is collapsed again.
			m_Splits[m_Splits.Count - 2].Panel2Collapsed = true;
			
			
			// Remove last subwindow and splitter from collection
			m_Splits.RemoveAt(m_Splits.Count - 1);
		}
		
		//
		// Resets time scale
		//
		public void UpdateTimeScale()
		{
			// Calculate width of scales
			int iLeft = -1;
			int iRight = -1;
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				// Every subwindow uses the widest minimum scale width on each side, so their plot
				// areas line up on the shared time axis. With left minimums of 40 and 55, all use
				// 55, and the time scale's left pad is 56.
				if (iLeft == -1 || sw.MinLeftScaleWidth > iLeft)
					iLeft = sw.MinLeftScaleWidth;
				if (iRight == -1 || sw.MinRightScaleWidth > iRight)
					iRight = sw.MinRightScaleWidth;
			}
			
			// Assign calculated widths
			m_ScaleWidth[OrientationType.Left] = iLeft;
			m_ScaleWidth[OrientationType.Right] = iRight;
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				sw.LeftScaleWidth = iLeft;
				sw.RightScaleWidth = iRight;
			}
			
			pnlTimeScale.Controls.Clear();
			pnlTimeScale.Controls.Add(m_TimeScale);
			// With no subwindows the widths stay -1 and no side pads are added.
			if (m_SubWindows.Count > 0)
			{
				// Prepare side panels with scale width
				Panel pnlLeft = new Panel();
				pnlLeft.Dock = DockStyle.Left;
				pnlLeft.Width = m_ScaleWidth[OrientationType.Left] + 1;
				pnlTimeScale.Controls.Add(pnlLeft);
				Panel pnlRight = new Panel();
				pnlRight.Dock = DockStyle.Right;
				pnlRight.Width = m_ScaleWidth[OrientationType.Right] + 1;
				pnlTimeScale.Controls.Add(pnlRight);
			}
			
			m_TimeScale.BringToFront();
		}
		
		private void Subwindow_PriceScaleResized(object sender, ChartSubwindow.PriceScaleResized_Params e)
		{
			UpdateTimeScale();
		}
		
		/// <summary>
		/// Create new subwindow and add at the end
		/// </summary>
		protected void AddEmptySubwindow_Execute(object sender, EventArgs e)
		{
			AddEmptySubwindow();
			Stats.Instance.IncCounter("Charts").IncCounter("SubwindowAdd");
		}

		/// <summary>
		/// Shows the background select dialog
		/// </summary>
		protected void SelectBackImage_Execute(object sender, EventArgs e)
		{
			SelectBackgroundImage();
		}

		/// <summary>
		/// Shows background selection dialog
		/// </summary>
		public void SelectBackgroundImage()
		{
			if (BackgroundDialog.ShowDialog() == DialogResult.OK)
			{
				ApplyBackgroundImage(BackgroundDialog.FileName);
			}
		}
		
		/// <summary>
		/// Applies a new background image.
		/// </summary>
		/// <param name="fileName"></param>
		protected void ApplyBackgroundImage(string fileName)
		{
			if (fileName == string.Empty)
				return;
			// Change background image
			m_BackImageMode = BackImageModeType.Stretch;
			// Setting BackImageFile throws for a missing file or a non-image file. The message is
			// shown instead.
			try
			{
				BackImageFile = fileName;
				Stats.Instance.IncCounter("Charts").IncCounter("SelectBackground");
			}
			catch (Exception ex)
			{
				Messenger.Error(ex.Message);
			}

		}

		/// <summary>
		/// Clear the background image from the chart 
		/// </summary>
		protected void RemoveBackImage_Execute(object sender, EventArgs e)
		{
			RemoveBackgroundImage();
		}
		
		/// <summary>
		/// Show the chart window options dialog.
		/// </summary>
		protected void ChartWindowOptions_Execute(object sender, EventArgs e)
		{
			AlveNia.CommonTypes.Forms.ChartWindowOptions.ChartSet = this;
			AlveNia.CommonTypes.Forms.ChartWindowOptions.ShowDialog();
		}

		/// <summary>
		/// Clear the background image from the chart 
		/// </summary>
		public void RemoveBackgroundImage()
		{
			m_BackImage = null;
			m_BackImageFileName.Clear();
			Repaint();
		}

		#endregion
		
		//
		// Returns empty subwindow
		//
		private ChartSubwindow FindEmptySubwindow()
		{
			ChartSubwindow ret = null;
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				// A subwindow counts as empty with no bar series and no indicators, whatever
				// drawing tools it holds.
				if (sw.BarSeriesList.Count == 0 && sw.IndicatorList.Count == 0)
				{
					ret = sw;
					break;
				}
			}
			return ret;
		}

		//
		// Refresh form's caption
		//
		public void UpdateFormCaption()
		{
			if (m_Form == null) return;
			if (m_ChartProperties.MainBarSeriesInfo != null && m_ChartProperties.MainBarSeriesInfo.Symbol != null)
				m_Form.TabText = m_ChartProperties.MainBarSeriesInfo.SymbolNameAndTimeFrame;
			else
				m_Form.TabText = "Price Chart";
			m_Form.Text = m_Form.TabText;
		}
		
		//
		// Refresh form's toolbar state
		//
		public void UpdateFormToolBar()
		{
			if (m_Form != null)
				m_Form.DisplayChartProperties();
		}
		
		protected override void OnResize(EventArgs e)
		{
			if (m_ChartProperties.MainBarSeriesInfo != null &&
			    m_Form != null &&
			    m_Form.TabText != m_ChartProperties.MainBarSeriesInfo.SymbolNameAndTimeFrame)
			{
				UpdateFormCaption();
			}
			
			base.OnResize(e);
			
			// The time scale is hidden only when the preference hides it and the chart is below
			// the minimum height.
			if (m_TimeScale != null)
				pnlTimeScale.Visible = !Preferences.Instance.bHideTimeAxis ||
				                       (Height >= Preferences.Instance.MinChartHeight);
		}

		//
		// Sets actual subwindow heights
		//
		private void ValidateSubwindowHeights()
		{
			// Refreshes the stored shares from actual heights, for example after a splitter is
			// dragged.
			for (int i=0; i < m_SubWindows.Count; i++)
				m_SubwindowHeights[i] = GetSubwindowRelativeHeight(i);
		}
		
		private void m_ChartProperties_Changed(object sender, EventArgs e)
		{
			UpdateFormCaption();
			UpdateFormToolBar();
			Raise_MainBarSeriesChanged();
		}
		
		private void Subwindow_SizeChanged(object sender, EventArgs e)
		{
			if (!m_bSuspendHeightTracking)
				ValidateSubwindowHeights();
		}
		
		private void SubWindow_IndicatorListChanged(object sender, EventArgs e)
		{
			Raise_IndicatorListChanged();
		}

		private void UpdateHorizontalScroller()
		{
			AbstractAxis.Range visRange = m_TimeAxis.VisibleRange;
			AbstractAxis.Range totalRange = m_TimeAxis.TotalRange;
			
			hScroller.Visible = totalRange.Width > visRange.Width;
			if (!hScroller.Visible)
				return;
			
			// The handler is detached because changing LargeChange, Minimum and Maximum can move
			// Value. That would scroll the axis to an intermediate position.
			hScroller.ValueChanged -= new EventHandler(hScroller_ValueChanged);
			hScroller.SmallChange = 1;
			// LargeChange is the visible width, capped at the width that is off screen. It is
			// kept here: the property reads back capped by the old Minimum and Maximum.
			int largeChange = (int)Math.Min(visRange.Width, totalRange.Width - visRange.Width);
			hScroller.LargeChange = largeChange;
			
			hScroller.Minimum = (int)totalRange.Min;
			// With total width 500 and visible width 100, LargeChange is 100 and Maximum is 498.
			// The highest reachable value is then 399.
			hScroller.Maximum = (int)(totalRange.Width - visRange.Width) + largeChange - 2;
			
			// Value is set only inside the new range, because an out-of-range Value throws.
			if ((int)visRange.Min >= hScroller.Minimum && (int)visRange.Min <= hScroller.Maximum)
				hScroller.Value = (int)visRange.Min;
			hScroller.ValueChanged += new EventHandler(hScroller_ValueChanged);
		}
		
		private void hScroller_ValueChanged(object sender, EventArgs e)
		{
			AbstractAxis.Range visRange = m_TimeAxis.VisibleRange;
			AbstractAxis.Range totalRange = m_TimeAxis.TotalRange;
			
			double width = visRange.Width;
			// The visible window keeps its width and starts at the scroll value. Moves past the
			// total range, and repeats of the current position, cause no repaint.
			if (hScroller.Value + width <= totalRange.Max && visRange.Min != hScroller.Value)
			{
				visRange.Min = hScroller.Value;
				visRange.Max = visRange.Min + width;
				Repaint();
			}
		}

		private void hScroller_Scroll(object sender, ScrollEventArgs e)
		{
		}
		
		public void Dispose()
		{
			base.Dispose();
			DisposeMy(true);
			GC.SuppressFinalize(this);
		}

		protected void DisposeMy(bool disposing)
		{
			if (!disposed)
			{
				if (disposing) {
					// Free managed objects
					if (m_Orders != null)
						m_Orders.Dispose();
					// Another broker's connection may still raise events here; with no orders
					// object they update nothing.
					m_Orders = null;
					foreach (var item in m_SubWindows)
						item.Dispose();
					
					m_ChartProperties.Changed -= new EventHandler(m_ChartProperties_Changed);
					SymbolProvider.Instance.SymbolModified -= new SymbolEventHandler(Instance_SymbolModified);
					SymbolProvider.Instance.SymbolRemoved -= new SymbolEventHandler(Instance_SymbolRemoved);
					WhatIfSymbols.Instance.SymbolsWhatIfChanged -= new SymbolEventHandler(Instance_SymbolModified);
					ConnectionPool.Instance.ActiveConnection.OrderStored -= new EventHandler<PortfolioStatEventArgs>(ActiveConnection_OrderStored);
					ConnectionPool.Instance.ActiveConnection.AccountUpdate -= new EventHandler<AccountEventArgs>(ActiveConnection_AccountUpdate);
				}
			}
			disposed = true;
		}

		~ChartSet()
		{
			DisposeMy(false);
		}
		
		#region IReadWritable Members

		/// <summary>
		/// Writes all object data to RW
		/// </summary>
		/// <param name="rw"></param>
		public void Write(ReadWriteLib.ReadWriter rw)
		{
			// Save subwindows
			rw.Write("Number Of Subwindows", m_SubWindows.Count);

			// Keys are written in a fixed sequence that Read_v1 and Read_v2 consume in the same
			// order. A field added, removed or moved here has to be mirrored in both readers.
			// OrdersDisplayed, the last key, is read only by Read_v2.
			rw.Write("Chart Properties", m_ChartProperties);

			int nDrawingObject = 0;
			int nSubwindow = 0;
			foreach (ChartSubwindow sw in m_SubWindows)
			{
				rw.Write("ContainsOnlyRelStrength", sw.ContainsOnlyRelativeStrength);
				if (sw.ContainsOnlyRelativeStrength)
					continue;
				
				// Save subwindow params
				string subwinPrefix	= string.Format("Subwindow #{0}", nSubwindow);
				rw.Write(subwinPrefix, sw);
				
				// Save all price scales
				rw.Write("NumberOfPriceScales", sw.VerticalScales.Length);
				for (int cnt = 0; cnt < sw.VerticalScales.Length; cnt++)
				{
					VerticalScale scale = sw.VerticalScales[cnt];
					subwinPrefix = string.Format("PriceScale#{0}", cnt);
					rw.Write(subwinPrefix, scale);
				}
				
				// Save height coefficient
				rw.Write(subwinPrefix + " Height Coeff", GetSubwindowRelativeHeight(nSubwindow));
				
				// Save objects
				rw.Write(subwinPrefix + " Objects Count", sw.ChartPanel.DrawingObjects.Count);
				foreach (DrawingObject objTmp in sw.ChartPanel.DrawingObjects)
				{
					// Check if object is a relative tools or not part of relativityManager
					bool bIsRelativityTool = m_RelativityManager.IsRelativityTool(objTmp);
					// This flag, and ObjectCanBeSaved below, are written even for objects that are
					// then skipped. The "Objects Count" above counts every object, and the readers
					// read these flags once per counted object.
					rw.Write("IsRelativityTool", bIsRelativityTool);
					if (bIsRelativityTool)
					{
						// Skip this object
						continue;
					}

					
					// Determine if this object should be saved in workspace
					bool bCanBeSaved = objTmp.CanBeSavedInWorkspace;
					rw.Write("ObjectCanBeSaved", bCanBeSaved);
					if (!bCanBeSaved)
					{
						// Skip it
						continue;
					}
					
					// Save object
					string objStr = string.Format("Drawing Object #{0}", nDrawingObject++);
					DrawingObjectReadWriter.WriteObject(objStr, objTmp, rw);
					
					// Save scale number of specified price axis
					int nScaleNumber = 0;
					foreach (VerticalScale scale in sw.VerticalScales)
					{
						if (objTmp.PriceAxis == scale.Axis)
							break;
						nScaleNumber++;
					}
					// Possibly this is indicator or bar series with no vertical scale panel
					if (nScaleNumber == sw.VerticalScales.Length)
						nScaleNumber = 0;
					if (sw.VerticalScales.Length == 0) nScaleNumber = -1;
					rw.Write("PriceScaleNumber", nScaleNumber);
				}
				rw.Write("LegendCollapsed",sw.ChartPanel.LegendCollapsed);
				rw.Write("PercentChangeMode",sw.PercentChangeMode);

				nSubwindow++;
			}
			
			// Save background image data
			rw.Write("Background Image", m_BackImageFileName);
			
			bool zoomed = m_TimeAxis.VisibleRange.Width < m_TimeAxis.TotalRange.Width;
			rw.Write("Zoomed", zoomed);
			if (zoomed)
			{
				// The position is stored as the date of the last visible bar plus a bar count, not
				// as indexes. For example, VisibleRange.Max 250.0 gives index 249, clamped to the
				// last TimeMap entry.
				int nIdx = Math.Min(Math.Max(0, (int)m_TimeAxis.VisibleRange.Max - 1), m_TimeAxis.TimeMap.Count - 1);
				rw.Write("LastDate", m_TimeAxis.TimeMap[nIdx]);
				rw.Write("NumOfBarsVisible", (int)m_TimeAxis.VisibleRange.Width);
			}
			
			rw.Write("RelativityManager", m_RelativityManager);
			
			// Save chart window options
			rw.Write("ChartWindowOptions", m_ChartWindowOptions);
			
			// Save 52 weeks visibility
			rw.Write("52WeekHigh", m_52WeekHighDO != null);
			rw.Write("52WeekLow", m_52WeekLowDO != null);
			
			// Save orders visibility
			rw.Write("OrdersDisplayed", m_Orders != null);
		}
		
		//
		// Reads object info from RW
		// Old implementation
		//		
		public void Read_v1(ReadWriteLib.ReadWriter rw)
		{
			// Read number of subwindows
			int subwindowsNum = rw.ReadInt("Number Of Subwindows");
			
			// Read chart properties
			if (m_ChartProperties != null)
				m_ChartProperties.Changed -= (m_ChartProperties_Changed);
			// rw.Read can replace the instance through ref, so the handler is detached from the
			// old object and attached to whatever comes back.
			rw.Read<ChartProperties>("Chart Properties", ref m_ChartProperties);
			m_ChartProperties.Changed += new EventHandler(m_ChartProperties_Changed);
			
			m_SubWindows.Clear();
			
			// Read subwindows
			int drawingObjectNum = 0;
			m_SubwindowHeights = new List<double>(subwindowsNum);
			for (int nSubwindow = 0; nSubwindow < subwindowsNum; nSubwindow++)
			{
				bool bContainsOnlyRS = rw.ReadBool("ContainsOnlyRelStrength");
				if (bContainsOnlyRS)
					continue;
					
				// Read subwindow params
				string subwinPrefix	= string.Format("Subwindow #{0}", nSubwindow);
				ChartSubwindow newSW = new ChartSubwindow();
				rw.Read<ChartSubwindow>(subwinPrefix, ref newSW);
				// Arranging is deferred until all subwindows are read. ArrangeSubwindows runs once
				// after the loop.
				AddSubwindow(newSW, false);
				
				// Read vertical scales
				int	numVertScales = rw.ReadInt("NumberOfPriceScales");
				for (int i = 0; i < numVertScales; i++)
				{
					// Create new price scale
					VerticalScale scale = newSW.CreateNewPriceScale();
					// Read object attributes
					subwinPrefix = string.Format("PriceScale#{0}", i);
					rw.Read<VerticalScale>(subwinPrefix, ref scale);
				}
				
				// Read height coefficient
				m_SubwindowHeights.Add(rw.ReadDouble(subwinPrefix + " Height Coeff"));

				// Read drawing objects
				int numDrawingObjects = rw.ReadInt(subwinPrefix + " Objects Count");
				for (int nDrawingObject = 0; nDrawingObject < numDrawingObjects; nDrawingObject++)
				{
					// Check if object is a relative tool
					bool bIsRelativityTool = rw.ReadBool("IsRelativityTool");
					if (bIsRelativityTool)
					{
						// Skip this object
						continue;
					}
					
					// Determine if this object should be saved in workspace
					bool bCanBeSaved = rw.ReadBool("ObjectCanBeSaved");
					if (!bCanBeSaved)
					{
						// Skip it
						continue;
					}

					// Read drawing object
					string objStr = string.Format("Drawing Object #{0}", drawingObjectNum++);
					DrawingObject objTmp = DrawingObjectReadWriter.ReadObject(objStr, rw);
					
					// Read scale number for this object
					int nScaleNumber = rw.ReadInt("PriceScaleNumber");
					PriceAxis pa = newSW.VerticalScales[nScaleNumber].Axis;
					
					// Check object type
					BarSeriesDO bsDO = objTmp as BarSeriesDO;
					IndicatorDO indDO = objTmp as IndicatorDO;
					// Series and indicators without a symbol are not restored. Drawing tools go
					// straight onto the panel.
					if (bsDO != null && bsDO.BarSeriesInfo.Symbol != null)
					{
						newSW.ShowBarSeries(bsDO, pa);
						BarSeriesData bsData = new BarSeriesData();
						bsData.DrawingObject = bsDO;
						bsData.Subwindow = newSW;
						m_AllBarSeries.Add(bsData);
						bsDO.BecameMain += new EventHandler(BarSeries_BecameMain);
						bsDO.Deleted += new EventHandler(BarSeries_Deleted);
					}
					else if (indDO != null && indDO.IndicatorCalcInfo.BarSeriesInfo.Symbol != null)
					{
						newSW.ShowIndicator(indDO.IndicatorCalcInfo, indDO.DrawInfo, pa);
					}
					else if (objTmp is DrawingTool)
					{
						newSW.ChartPanel.AddItem(objTmp, pa);
					}
				}
				newSW.ChartPanel.LegendCollapsed = rw.ReadBool("LegendCollapsed");
				newSW.PercentChangeMode = rw.ReadBool("PercentChangeMode");
				
				// Set main BarSeries if not set
				if (!this.ChartProperties.MainBarSeriesExists() && m_AllBarSeries.Count > 0)
				{
					m_AllBarSeries[0].DrawingObject.IsMain = true;
					m_ChartProperties.SetMainBarSeries(m_AllBarSeries[0].DrawingObject);
				}
			}
			
			// Sync main BarSeries
			ArrangeSubwindows();
			foreach (BarSeriesData bsData in m_AllBarSeries)
			{
				if (bsData.DrawingObject.IsMain)
				{
					m_ChartProperties.SetMainBarSeries(bsData.DrawingObject);
					UpdateFormCaption();
				}
			}
			
			// Read background image data
			rw.Read<FilePath>("Background Image", ref m_BackImageFileName);
			// ApplyBackgroundImage ignores an empty path and reports load errors as messages, so a
			// missing image does not abort the read.
			ApplyBackgroundImage(m_BackImageFileName.AbsolutePath);
			
			// Read horizontal positioning
			bool zoomed = rw.ReadBool("Zoomed");
			if (zoomed)
			{
				DateTime lastDate = rw.ReadDateTime("LastDate");
				int visBars = rw.ReadInt("NumOfBarsVisible");
				m_TimeAxis.SetPostponedVisibleRange(lastDate, visBars);
			}
			
			// Read relativity manager
			rw.Read<RelativityManager>("RelativityManager", ref m_RelativityManager);

			// Read chart window options
			rw.Read<ChartWindowOptions>("ChartWindowOptions", ref m_ChartWindowOptions);

			// Read 52-weeks high visibility
			bool b52 = rw.ReadBool("52WeekHigh");
			// Runs after the subwindows and main series exist, because the extreme lines attach to
			// the main series' panel and axis.
			if (b52) Show52WeeksHigh();
			
			// Read 52-weeks low visibility
			b52 = rw.ReadBool("52WeekLow");
			if (b52) Show52WeeksLow();
		}
		

		/// <summary>
		/// New implementation of read
		/// </summary>
		/// <param name="rw"></param>
		public void Read_v2(ReadWriteLib.ReadWriter rw)
		{
			// Read number of subwindows
			int subwindowsNum = rw.ReadInt("Number Of Subwindows");
			
			// Read chart properties
			if (m_ChartProperties != null)
				m_ChartProperties.Changed -= (m_ChartProperties_Changed);
			rw.Read<ChartProperties>("Chart Properties", ref m_ChartProperties);
			m_ChartProperties.Changed += new EventHandler(m_ChartProperties_Changed);
			
			m_SubWindows.Clear();
			
			// Read subwindows
			int drawingObjectNum = 0;
			m_SubwindowHeights = new List<double>(subwindowsNum);
			for (int nSubwindow = 0; nSubwindow < subwindowsNum; nSubwindow++)
			{
				bool bContainsOnlyRS = rw.ReadBool("ContainsOnlyRelStrength");
				if (bContainsOnlyRS)
					continue;
					
				// Read subwindow params
				string subwinPrefix	= string.Format("Subwindow #{0}", nSubwindow);
				ChartSubwindow newSW = new ChartSubwindow();
				rw.Read<ChartSubwindow>(subwinPrefix, ref newSW);
				AddSubwindow(newSW, false);
				
				// Read vertical scales
				int	numVertScales = rw.ReadInt("NumberOfPriceScales");
				for (int i = 0; i < numVertScales; i++)
				{
					// Create new price scale
					VerticalScale scale = newSW.CreateNewPriceScale();
					// Read object attributes
					subwinPrefix = string.Format("PriceScale#{0}", i);
					rw.Read<VerticalScale>(subwinPrefix, ref scale);
				}
				
				// Read height coefficient
				m_SubwindowHeights.Add(rw.ReadDouble(subwinPrefix + " Height Coeff"));

				// Read drawing objects
				int numDrawingObjects = rw.ReadInt(subwinPrefix + " Objects Count");
				for (int nDrawingObject = 0; nDrawingObject < numDrawingObjects; nDrawingObject++)
				{
					// Check if object is a relative tool
					bool bIsRelativityTool = rw.ReadBool("IsRelativityTool");
					if (bIsRelativityTool)
					{
						// Skip this object
						continue;
					}
					
					// Determine if this object should be saved in workspace
					bool bCanBeSaved = rw.ReadBool("ObjectCanBeSaved");
					if (!bCanBeSaved)
					{
						// Skip it
						continue;
					}

					// Read drawing object
					string objStr = string.Format("Drawing Object #{0}", drawingObjectNum++);
					DrawingObject objTmp = DrawingObjectReadWriter.ReadObject(objStr, rw);
					
					// Read scale number for this object
					int nScaleNumber = rw.ReadInt("PriceScaleNumber");
					PriceAxis pa = newSW.VerticalScales[nScaleNumber].Axis;
					
					// Check object type
					BarSeriesDO bsDO = objTmp as BarSeriesDO;
					IndicatorDO indDO = objTmp as IndicatorDO;
					if (bsDO != null && bsDO.BarSeriesInfo.Symbol != null)
					{
						newSW.ShowBarSeries(bsDO, pa);
						BarSeriesData bsData = new BarSeriesData();
						bsData.DrawingObject = bsDO;
						bsData.Subwindow = newSW;
						m_AllBarSeries.Add(bsData);
						bsDO.BecameMain += new EventHandler(BarSeries_BecameMain);
						bsDO.Deleted += new EventHandler(BarSeries_Deleted);
					}
					else if (indDO != null && indDO.IndicatorCalcInfo.BarSeriesInfo.Symbol != null)
					{
						newSW.ShowIndicator(indDO.IndicatorCalcInfo, indDO.DrawInfo, pa);
					}
					else if (objTmp is DrawingTool)
					{
						newSW.ChartPanel.AddItem(objTmp, pa);
					}
				}
				newSW.ChartPanel.LegendCollapsed = rw.ReadBool("LegendCollapsed");
				newSW.PercentChangeMode = rw.ReadBool("PercentChangeMode");
				
				// Set main BarSeries if not set
				if (!this.ChartProperties.MainBarSeriesExists() && m_AllBarSeries.Count > 0)
				{
					m_AllBarSeries[0].DrawingObject.IsMain = true;
					m_ChartProperties.SetMainBarSeries(m_AllBarSeries[0].DrawingObject);
				}
			}
			
			// Sync main BarSeries
			ArrangeSubwindows();
			foreach (BarSeriesData bsData in m_AllBarSeries)
			{
				if (bsData.DrawingObject.IsMain)
				{
					m_ChartProperties.SetMainBarSeries(bsData.DrawingObject);
					UpdateFormCaption();
				}
			}
			
			// Read background image data
			rw.Read<FilePath>("Background Image", ref m_BackImageFileName);
			ApplyBackgroundImage(m_BackImageFileName.AbsolutePath);
			
			// Read horizontal positioning
			bool zoomed = rw.ReadBool("Zoomed");
			if (zoomed)
			{
				DateTime lastDate = rw.ReadDateTime("LastDate");
				int visBars = rw.ReadInt("NumOfBarsVisible");
				m_TimeAxis.SetPostponedVisibleRange(lastDate, visBars);
			}
			
			// Read relativity manager
			rw.Read<RelativityManager>("RelativityManager", ref m_RelativityManager);

			// Read chart window options
			rw.Read<ChartWindowOptions>("ChartWindowOptions", ref m_ChartWindowOptions);

			// Read 52-weeks high visibility
			bool b52 = rw.ReadBool("52WeekHigh");
			if (b52) Show52WeeksHigh();
			
			// Read 52-weeks low visibility
			b52 = rw.ReadBool("52WeekLow");
			if (b52) Show52WeeksLow();
			
			// Read orders visibility
			if (rw.ReadBool("OrdersDisplayed"))
			{
				if (m_bAllowOrderVisualization)
				{
					// Shows orders
					ShowOrders();
				}
			}
		}
		
		#endregion
		
		#region IReadWritable Members

		public RW_Version RW_Version
		{
			get
			{
				return new RW_Version(2);
			}
		}

		public ReadWriteLib.ReadWriteHelper RW_Helper
		{
			get {
				if (m_RW == null)
				{
					// Read_v1 is the default reader, and data tagged with version 2 is read by
					// Read_v2.
					m_RW = new ReadWriteHelper(Write, Read_v1);
					// Use the new reader for version 2
					m_RW.SetReadMethod(new RW_Version(2), Read_v2);
				}
			    return m_RW;
			}
		}
		
		#endregion
		
		#region Properties
		
		//
		// Horizontal visual scale
		//
		public HorizontalScale HorizontalScale
		{
			get { return m_TimeScale; }
		}
		
		//
		// Chart properties
		//
		public ChartProperties ChartProperties
		{
			get { return m_ChartProperties; }
		}

		//
		// Background image fil
		//
		public string BackImageFile
		{
			set {
				if (!System.IO.File.Exists(value))
					throw new System.IO.FileNotFoundException(
						string.Format(ChartsDescr.ChartBackgroundFileNotFound, value));

				// Attempt to load image
				try
				{
					// Path and image are replaced only after the bitmap loads, so a failed load
					// keeps the previous image and path.
					m_BackImage = new Bitmap(value);
				}
				catch (Exception)
				{
					throw new Exception(string.Format(ChartsDescr.FileNotPicture, value));
				}
				
				m_BackImageFileName.AbsolutePath = value;
				Repaint();
			}
		}
		
		//
		// Background image
		//
		public Bitmap BackImage
		{
			get { return m_BackImage; }
		}
		
		//
		// Back image draw mode
		//
		public BackImageModeType BackImageMode
		{
			get {
				return m_BackImageMode;
			}
			set {
				m_BackImageMode = value;
				Invalidate();
			}
		}
		
		//
		// Chart's horizontal axis
		//
		public TimeAxis TimeAxis
		{
			get { return m_TimeAxis; }
		}
		
		//
		// Form
		//
		public frmChart Form
		{
			get { return m_Form; }
			set { m_Form = value; }
		}
		
		//
		// List of bar series in all subwindows
		//
		public IList<BarSeriesDO> BarSeriesList
		{
			get {
				List<BarSeriesDO> lst = new List<BarSeriesDO>();
				// The main series always comes first. The list is new on each call.
				if (m_ChartProperties.MainBarSeriesExists())
					lst.Add(m_ChartProperties.MainBarSeriesDO);
				foreach (var item in m_AllBarSeries)
					if (item.DrawingObject != m_ChartProperties.MainBarSeriesDO)
						lst.Add(item.DrawingObject);
				// prevents external changes
				return lst;
			}
		}
		
		//
		// List of indicators in all subwindows
		//
		public IList<IndicatorDO> IndicatorList
		{
			get {
				List<IndicatorDO> lst = new List<IndicatorDO>();
				foreach (ChartSubwindow sw in m_SubWindows)
					lst.AddRange(sw.IndicatorList);
				return lst;
			}
		}
		
		//
		// Specifies whether user is able to add or remove subwindows
		//
		public bool AllowSubwindowManagement
		{
			get { return m_AllowSubwindowManagement; }
			set { m_AllowSubwindowManagement = value;
				// Re-runs each subwindow's ChartSet setter after the flag changes.
				foreach (ChartSubwindow sw in m_SubWindows)
					sw.ChartSet = this;
			}
		}

		//
		// Specifies global mode
		//
		public static ModeType Mode
		{
			// Mode, crosshair, data-window state and drawing-tool info are static, so they apply
			// to every ChartSet at once.
			get { return sm_Mode;	}
			set {
				sm_Mode = value;
				Raise_ModeChanged();
			}
		}
		
		/// <summary>
		/// Event that is raised when global mode is changed
		/// </summary>
		public static event EventHandler ModeChanged;
		public static void Raise_ModeChanged()
		{
			if (ModeChanged != null)
				ModeChanged(null, EventArgs.Empty);
		}
		
		//
		// Specifies cross-hair mode
		//
		public static bool CrosshairMode
		{
			get { return sm_CrosshairMode; }
			set {
				if (sm_CrosshairMode == value)
					return;
				sm_CrosshairMode = value;
			}
		}

		//
		// Specifies data window visibility
		//
		public static bool DataWindowVisible
		{
			get { return sm_DataWindowVisible; }
			set {
				if (sm_DataWindowVisible == value)
					return;
				// Hiding the data window erases the crosshair only when crosshair mode is off.
				if (!sm_CrosshairMode)
				{
					if (!value)
						sm_Crosshair.Erase();
				}
				sm_DataWindowVisible = value;
			}
		}
		
		//
		// Specifies if cross-hair should be visible
		//
		public static bool ShowCrossHair
		{
			// True in crosshair mode, with the data window shown, or in magnifying-glass mode.
			get {
				// Data window can be visible without crosshair
				return sm_CrosshairMode || sm_DataWindowVisible || Mode == ModeType.MagnifGlass;
			}
		}
		
		//
		// Drawing tool information
		//
		public static DrawingToolInfo DrawingTool
		{
			get { return m_DrawingToolInfo; }
		}

		//
		// Retreives subwindows array
		//
		public ChartSubwindow[] Subwindows
		{
			// Returns a copy, so changing the array does not change the chart.
			get { return m_SubWindows.ToArray(); }
		}

		//
		// Specifies whether all headers are visible
		//
		public bool ShowTitles
		{
			get { return m_bShowTitles; }
			set { m_bShowTitles = value; }
		}

		//
		// Retreives selected objects in this Chartset
		//
		public DrawingObject[] SelectedObjects
		{
			get {
				List<DrawingObject> lst = new List<DrawingObject>();
				foreach(ChartSubwindow sw in m_SubWindows)
					lst.AddRange(sw.ChartPanel.SelectedObjects);
				return lst.ToArray();
			}
		}
		
		//
		// Specifies chart window options
		//
		[Browsable(false)]
		public ChartWindowOptions ChartWindowOptions
		{
			get { return m_ChartWindowOptions; }
			// Stores a clone, so later changes to the caller's object do not reach this chart.
			set { m_ChartWindowOptions = (ChartWindowOptions)value.Clone(); }
		}
		
		// 
		// Relativity manager
		//
		public RelativityManager RelativityManager
		{
			get { return m_RelativityManager; }
		}
		
		public ChartSubwindow MainSubwindow
		{
			get {
				BarSeriesDO bsDO = ChartProperties.MainBarSeriesDO;
				if (bsDO == null)
					return null;
		    	else
		    		return bsDO.ChartPanel.Subwindow;
		    }
		}
		
		//
		// Returns whether 52-week high is displayed
		//
		public bool Is52WeeksHighShown
		{
		    get { return m_52WeekHighDO != null; }
		}
		
		//
		// Returns whether 52-week low is displayed
		//
		public bool Is52WeeksLowShown
		{
		    get { return m_52WeekLowDO != null; }
		}
		
		//
		// Account orders
		//
		public ChartOrders ChartOrders
		{
			get { return m_Orders; }
		}

		//
		// Specifies whether user is able to display account orders
		//
		public bool AllowOrderVisualization
		{
			get { return m_bAllowOrderVisualization; }
			set { m_bAllowOrderVisualization = value; }
		}
		
		#endregion
		
		#region Internal types

		private class MySplitContainer : SplitContainer
		{
			public MySplitContainer()
			{
				Orientation = Orientation.Horizontal;
				SplitterWidth = 2;
				Panel2Collapsed = true;
				// Zero minimum sizes let SetSubwindowHeights place a splitter anywhere. Panel2
				// stays collapsed until another container is nested in it.
				Panel1MinSize = 0;
				Panel2MinSize = 0;
				BorderStyle = BorderStyle.Fixed3D;
				BackColor = SystemColors.ButtonFace;
				Dock = DockStyle.Fill;
			}
		}
		
		//
		// All BarSeries data
		//
		public class BarSeriesData
		{
			public BarSeriesDO DrawingObject = null;
			public ChartSubwindow Subwindow = null;
			
			public BarSeriesData()
			{
			}
		}
		
		//
		// Drawing tool information
		//
		public class DrawingToolInfo
		{
		    public DrawingToolSetupType SetupType
		    {
		        get { return DrawingToolFactory.Instance.GetSetupType(Type); }
		    }

			private List<WireFrame> m_TmpWireFrames = null;
			
			//
			// Specifies temporary wire frames that are drawn on mouse move
			// Can be <b>NULL</b>
			//
			public List<WireFrame> TemporaryWireFrames
			{
				get { return m_TmpWireFrames;	}
				set { m_TmpWireFrames = value; }
			}
			
			private DrawingToolType m_Type = DrawingToolType.TrendLine;
			private WireFrame m_WireFrame = null;
			private List<PlanePoint> m_PlaneClicks = null;
			
			//
			// Specifies type of selected drawing tool
			//
			public DrawingToolType Type
			{
				get { return m_Type; }
				set { m_Type = value; }
			}
			
			//
			// Specifies current tool wire frame
			//
			public WireFrame WireFrame
			{
				get { return m_WireFrame; }
				set { m_WireFrame = value; }
			}
			
			//
			// Specifies plane points of all previous object clicks
			//
			public List<PlanePoint> PlaneClicks
			{
				get { return m_PlaneClicks; }
				set { m_PlaneClicks = value; }
			}

			public void ClearTemporaryData()
			{
				RemoveTemporaryWireFrames();
				ClearPlaneClicks();
			}
			
			public void RemoveTemporaryWireFrames()
			{
				if (m_TmpWireFrames == null)
					return;
				// Each frame is taken out of the list before it is erased and disposed. The list
				// is null afterwards.
				while (m_TmpWireFrames.Count > 0)
				{
					WireFrame wf = m_TmpWireFrames[0];
					m_TmpWireFrames.RemoveAt(0);
					wf.Erase();
					wf.Dispose();
				}
				m_TmpWireFrames = null;
			}
			
			public void ClearPlaneClicks()
			{
				if (m_PlaneClicks == null)
					return;
				m_PlaneClicks.Clear();
				m_PlaneClicks = null;
			}
		}
		
		// Mode type
		public enum ModeType
		{
			Normal,
			DateSelection,
			Zoom,
			ApplyDrawingTool,
			MagnifGlass
		}
		
		// Back image types
		public enum BackImageModeType
		{
			Stretch,
			Pave,
			Center
		}
		
		#endregion
	}
}
