/*
 * Hosts one pane of a chart: a chart panel between a left and a right panel that hold up to six
 * vertical price scales, plus small buttons to close, move and add panes. Bar series and
 * indicators come in through ShowBarSeries and ShowIndicator. These pick or create a price axis
 * with GetSuitablePriceAxisList, register the object with the chart panel and keep it in this
 * pane's own lists, and Deleted events from the objects take them out again. Changes to the scale
 * list go through ArrangeScales and then Raise_PriceScaleResized, so the side panels are resized
 * and listeners can align other panes. Percent change mode swaps all scales for one percent axis,
 * and the nested PercentMode remembers each object's former scale so DisablePercentMode can put it
 * back. The owning ChartSet must be assigned before the buttons, resizing or the user actions are
 * used, since their handlers call into it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlveNia.Charts.Core;
using System.Drawing;
using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;
using Preferences = AlveNia.CommonTypes.Preferences;
using AlveNia.Indicators;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Charts.Extremums;
using AlveNia.Charts.UI;
using ReadWriteLib;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.UsageStatistics;

namespace AlveNia.Charts
{
	public class ChartSubwindow : UserControl, IUserActionProvider, IDisposable, IReadWritable
	{
		#region Fields

		private TimeAxis m_TimeAxis;
		private ChartPanel m_ChartPanel;
		private Panel pnlLeft;
		private Panel pnlRight;
		/// <summary>
		/// Scales in the order they were added; ArrangeScales places them in the side panels by
		/// orientation, and AddScale and AddPriceScale refuse a seventh entry.
		/// </summary>
		private List<VerticalScale> m_VerticalScaleList = new List<VerticalScale>();
		private List<BarSeriesDO> m_BarsDOList = new List<BarSeriesDO>();
		private List<IndicatorDO> m_IndicatorDOList = new List<IndicatorDO>();
		private ChartSet m_ChartSet = null;
		/// <summary>
		/// Tracks whether percent change mode is on and which scale each drawing object used before
		/// it was switched on.
		/// </summary>
		private PercentMode m_PercentMode = null;
		/// <summary>
		/// The single percent scale; it is in m_VerticalScaleList only while percent mode is on,
		/// and the axis searches skip it.
		/// </summary>
		private VerticalScale m_PercentScale = null;
		private SubwindowFlatButton m_CloseButton = new SubwindowFlatButton();
		private SubwindowFlatButton m_UpButton = new SubwindowFlatButton();
		private SubwindowFlatButton m_DownButton = new SubwindowFlatButton();
		private SubwindowFlatButton m_AddSubwindowButton = new SubwindowFlatButton();
		private SubwindowFlatButton m_PercentChangeButton = new SubwindowFlatButton();
		/// <summary>
		/// Stored by the hide and show methods so Repaint can reapply HideAllButMain after scales
		/// change.
		/// </summary>
		private PriceScaleMode m_PriceScaleMode = PriceScaleMode.ShowAll;
		/// <summary>
		/// Set by DisposeMy so the owned objects are disposed at most once.
		/// </summary>
		private bool disposed = false;
		/// <summary>
		/// Created on first use of RW_Helper.
		/// </summary>
		private ReadWriteHelper m_RW = null;
		private System.ComponentModel.IContainer components = null;

		#endregion

		public ChartSubwindow()
		{
			CommonInitializer();
		}

		#region Initialization

		/// <summary>
		/// Layout is suspended while the designer controls and buttons are added, and resumed at
		/// the end without forcing a layout pass.
		/// </summary>
		private void CommonInitializer()
		{
			this.SuspendLayout();
			this.DoubleBuffered = true;

			InitializeComponent();

			// Reset after InitializeComponent, which sets Font scaling, so the pane does not
			// rescale with the font.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

			// The chart panel gets its back reference to this pane before any item is added to it.
			m_ChartPanel.Subwindow = this;

            m_PercentMode = new PercentMode(this);
            PriceAxis axis = new PriceAxis();
            axis.IsPercent = true;
            m_PercentScale = new VerticalScale(axis, this);

            m_PercentScale.Orientation = OrientationType.Right;
            m_PercentScale.OrientationChanged += VerticalScale_OrientationChanged;
            // A new PercentMode starts disabled, so here the percent scale is only prepared;
            // EnablePercentMode adds it later.
            if (m_PercentMode.Enabled) AddPriceScale(m_PercentScale);
			m_CloseButton.Type = SubwindowFlatButton.Types.Close;
			m_CloseButton.Width = 11;

			m_CloseButton.Height = 11;

			// Buttons are 11 by 11 and line up leftwards from the top right corner: with the
			// designer width of 378, close starts at x 367, up at 356 and down at 345. The right
			// anchor keeps them in the corner as the pane grows.
			m_CloseButton.Location = new Point(this.Width - m_CloseButton.Width, 0);
			m_CloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_CloseButton.Click += new System.EventHandler(CloseButton_Click);
			this.Controls.Add(m_CloseButton);
			m_CloseButton.BringToFront();

			m_UpButton.Type = SubwindowFlatButton.Types.Up;
			m_UpButton.Width = m_CloseButton.Width;
			m_UpButton.Height = m_CloseButton.Height;
			m_UpButton.Location = new Point(this.Width - m_CloseButton.Width - m_UpButton.Width, 0);
			m_UpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_UpButton.Click += new System.EventHandler(UpButton_Click);
			this.Controls.Add(m_UpButton);
			m_UpButton.BringToFront();

			m_DownButton.Type = SubwindowFlatButton.Types.Down;
			m_DownButton.Width = m_CloseButton.Width;
			m_DownButton.Height = m_CloseButton.Height;
			m_DownButton.Location = new Point(this.Width - m_CloseButton.Width - m_UpButton.Width - m_DownButton.Width, 0);
			m_DownButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_DownButton.Click += new System.EventHandler(DownButton_Click);
			this.Controls.Add(m_DownButton);
			m_DownButton.BringToFront();

			m_AddSubwindowButton.Type = SubwindowFlatButton.Types.Add;
			m_AddSubwindowButton.Width = m_CloseButton.Width;
			m_AddSubwindowButton.Height = m_CloseButton.Height;
            m_AddSubwindowButton.FlatAppearance.BorderColor = Color.Black;
			// Placed at the right edge near the bottom; ShowSubwindowManagementButtons later moves
			// it into the bottom right corner.
			m_AddSubwindowButton.Location = new Point(this.Width - m_AddSubwindowButton.Width, this.Height - m_AddSubwindowButton.Height * 3);
			m_AddSubwindowButton.Click += new System.EventHandler(m_AddSubwindowButton_Click);
			this.Controls.Add(m_AddSubwindowButton);
			m_AddSubwindowButton.BringToFront();
			this.ResumeLayout(false);
			// The chart panel starts as the active control of the pane.
			this.ActiveControl = ChartPanel;
        }
        
        #endregion

        #region Properties

		/// <summary>
		/// Gest or sets time axis object.
		/// </summary>
		/// 
		public TimeAxis TimeAxis
		{
			get
			{
				return m_TimeAxis;
			}
			set
			{
				m_TimeAxis = value;
				// The chart panel keeps its own reference, so the axis must be set through this
				// property for both to agree.
				this.ChartPanel.TimeAxis = value;
			}
		}


		/// <summary>
		/// Gets or set chart set that contains this subwindow.
		/// </summary>
		public ChartSet ChartSet
		{
			get
			{
				return m_ChartSet;
			}
			set
			{
				m_ChartSet = value;

				// Only a chart set with AllowSubwindowManagement false changes the buttons;
				// assigning null or a managing set leaves their visibility as it is.
				if (m_ChartSet != null && m_ChartSet.AllowSubwindowManagement == false)
				{
					m_CloseButton.Visible = false;
					m_UpButton.Visible = false;
					m_DownButton.Visible = false;
					m_AddSubwindowButton.Visible = false;
				}

			}
		}

		/// <summary>
		/// Gets or sets the chart panel of the subwindow.
		/// </summary>
		public ChartPanel ChartPanel
		{
			get
			{
				return m_ChartPanel;
			}
			set
			{
				m_ChartPanel = value;
			}
		}

		/// <summary>
		/// Returns the list of BarSeries displayed on the subwindow.
		/// </summary>
		public List<BarSeriesDO> BarSeriesList
		{
			get
			{
				return m_BarsDOList;
			}
		}

		/// <summary>
		/// Returns the list of indicators displayed on the subwindow.
		/// </summary>
		public List<IndicatorDO> IndicatorList
		{
			get
			{
				return m_IndicatorDOList;
			}
		}

		/// <summary>
		/// Gets or sets the width of the left scales in pixels.
		/// </summary>
		public int LeftScaleWidth
		{
			get
			{
				return pnlLeft.Width;
			}
			set
			{
				// Sets the panel directly; the next ArrangeScales call resets it to the summed
				// width of the left scales.
				pnlLeft.Width = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the right scales in pixels.
		/// </summary>
		public int RightScaleWidth
		{
			get
			{
				return pnlRight.Width;
			}

			set
			{
				pnlRight.Width = value;
			}
		}

		/// <summary>
		/// Returns minimal left scale width.
		/// </summary>
		public int MinLeftScaleWidth
		{
			get
			{
				// Sums the widths of all left oriented scales, hidden ones included, since
				// visibility is not checked; with no left scales the result is 0.
				int iWidth = 0;

				foreach (VerticalScale vs in m_VerticalScaleList)
					if (vs.Orientation == OrientationType.Left)
						iWidth += vs.Width;

				return iWidth;
			}
		}

		/// <summary>
		/// Returns minimal right scale width.
		/// </summary>
		public int MinRightScaleWidth
		{
			get
			{
				// Same sum as MinLeftScaleWidth, for right oriented scales.
				int iWidth = 0;

				foreach (VerticalScale vs in m_VerticalScaleList)
					if (vs.Orientation == OrientationType.Right)
						iWidth += vs.Width;

				return iWidth;
			}
		}

		/// <summary>
		/// Gets the list of verical price scales presented on a subwindow.
		/// </summary>
		public VerticalScale[] VerticalScales
		{
			get
			{
				// Returns a copy, so callers can enumerate it while scales are added or removed.
				return m_VerticalScaleList.ToArray();
			}
		}

		/// <summary>
		/// Returns basic vertical scale (first displayed on left).
		/// </summary>
		public VerticalScale BasicVerticalScale
		{
			get
			{
				// Picks the scale with the smallest X location, the earlier one on a tie; with no
				// scales the result is null.
				VerticalScale vsRes = null;

				foreach (VerticalScale vs in m_VerticalScaleList)
					if (vsRes == null || vs.Location.X < vsRes.Location.X)
						vsRes = vs;

				return vsRes;
			}
		}

		/// <summary>
		/// Checks of the current share of the chart set has the main bar series.
		/// </summary>
		public bool ContainsMainBarSeries
		{
			get
			{
				// True only when the chart set's main bar series is drawn on this pane's chart
				// panel; m_ChartSet is read, so it must be assigned.
				return m_ChartSet.ChartProperties.MainBarSeriesDO != null && m_ChartSet.ChartProperties.MainBarSeriesDO.ChartPanel.Subwindow == this;
			}
		}

		public PriceAxis DefaultPriceAxis
		{
			get
			{
				// The first scale in the list, not the leftmost one; with no scales a shared empty
				// axis is returned instead of null.
				if (m_VerticalScaleList.Count > 0)
					return m_VerticalScaleList[0].Axis;

				return PriceAxis.EmptyAxis;
			}
		}

		/// <summary>
		/// Contnains indicator whether subwindow contains any hidden price scales.
		/// </summary>
		public bool HasHiddenAxes
		{
			get
			{
				foreach (VerticalScale vs in m_VerticalScaleList)
					if (!vs.ScaleVisible)
						return true;

				return false;
			}
		}

		/// <summary>
		/// Contnains indicator whether subwindow contains any visible price scales.
		/// </summary>
		public bool HasVisibleAxes
		{
			get
			{
				foreach (VerticalScale vs in m_VerticalScaleList)
					if (vs.ScaleVisible)
						return true;

				return false;
			}
		}

		public Rectangle DrawRectangle
		{
			get
			{
				// Reserves a strip of button height plus one pixel at top and bottom: for a 294
				// pixel pane and 11 pixel buttons the rectangle starts at y 12 and is 294 - 24 =
				// 270 pixels tall.
				Rectangle r = this.ClientRectangle;

				return new Rectangle(new Point(r.Left, r.Top + m_CloseButton.Height + 1), new Size(r.Width, r.Height - (m_CloseButton.Height + 1) * 2));
			}
		}

		/// <summary>
		/// Gets or sets percent mode
		/// </summary>
		public bool PercentChangeMode
		{
			get
			{
				return m_PercentMode.Enabled;
			}
			set
			{
                // Assigning the current value does nothing, so the usage counters record only real
                // switches.
                if (m_PercentMode.Enabled == value) return;

                if (value)
                {
                    EnablePercentMode();
                    Stats.Instance.IncCounter("Charts").IncCounter("PercentChangeOn");
                }
                else
                {
                    DisablePercentMode();
                    Stats.Instance.IncCounter("Charts").IncCounter("PercentChangeOff");
                }
			}
		}

        /// <summary>
        /// Checks if subwindow contains relative strength.
        /// </summary>
        public bool ContainsOnlyRelativeStrength
        {
            get
            {
                // True only when the chart panel holds exactly one drawing object and it is a
                // relative strength; the add methods refuse new objects then.
                return ChartPanel.DrawingObjects.Count == 1 && ChartPanel.DrawingObjects[0] is RelativeStrengthDO;
            }
        }

		#endregion

		#region Events

		/// <summary>
		/// NewSize is the width of the side panel named by Position, read after ArrangeScales has
		/// resized it.
		/// </summary>
		public class PriceScaleResized_Params : EventArgs
		{
			public OrientationType Position;
			public int NewSize;
		}

		public event EventHandler<PriceScaleResized_Params> PriceScaleResized;

		/// <summary>
		/// Callers pass the scale that was added, removed or moved, so the reported width is the
		/// new width of that scale's side. Repaint follows so scale order and HideAllButMain are
		/// reapplied.
		/// </summary>
		public void Raise_PriceScaleResized(VerticalScale scale)
		{
			PriceScaleResized_Params p = new PriceScaleResized_Params();
			p.Position = scale.Orientation;
			p.NewSize = (p.Position == OrientationType.Left) ? pnlLeft.Width : pnlRight.Width;

			if (PriceScaleResized != null)
				PriceScaleResized(this, p);

			Repaint();
		}		

		/// <summary>
		/// Sends null instead of parameters, so handlers must accept a null argument; used after
		/// hiding or showing scales, where no single side is named.
		/// </summary>
		public void Raise_PriceScaleResized()
		{
			if (PriceScaleResized != null)
				PriceScaleResized(this, null);

			Repaint();
		}

		public event EventHandler IndicatorListChanged;

		protected void Raise_IndicatorListChanged()
		{
			if (IndicatorListChanged != null)
				IndicatorListChanged(this, EventArgs.Empty);
		}
		
		#endregion

		#region Public Methods

		/// <summary>
		/// Show bar series object on the on the best scale or creates new scale.
		/// </summary>
		/// <param name="bsDO">Bar series object to show.</param>
		/// <returns>Indicator whether adding was successful.</returns>
		public bool ShowBarSeries(BarSeriesDO bsDO)
		{
            if (ContainsOnlyRelativeStrength)
            {
                Messenger.Error(ChartsDescr.CantAddObjectToRS);
                return false;
            }

            try
            {
                // Takes the first suitable axis, creating a new scale when none fits; at six
                // scales the creation throws PriceScalesLimitException, which is shown to the user
                // like any other error, and false is returned.
                PriceAxis pa = GetSuitablePriceAxisList(bsDO, false, true)[0];
                return ShowBarSeries(bsDO, pa);
            }
            catch (PriceScalesLimitException exc)
            {
                Messenger.Error(exc.Message);
                return false;
            }
            catch (Exception exc)
            {
                Messenger.Error(exc.Message);
                return false;	
            }            
		}

		/// <summary>
		/// Show bar series object on the on the given scale.
		/// </summary>
		/// <param name="bsDO">Bar series object to show.</param>
		/// <param name="priceAxis">Price axis to which bar series will be attached.</param>
		/// <returns>Indicator whether adding was successful.</returns>
		public bool ShowBarSeries(BarSeriesDO bsDO, PriceAxis priceAxis)
		{
			try
			{
                // Checked again because callers may choose the axis themselves and call this
                // overload directly.
                if (ContainsOnlyRelativeStrength)
                    throw new Exception(ChartsDescr.CantAddObjectToRS);

				// The pane tracks the series and listens for deletion, to drop it from
				// m_BarsDOList, and for property changes, to move it to another axis when it no
				// longer fits.
				m_BarsDOList.Add(bsDO);
				bsDO.Deleted += new EventHandler(BarSeries_Deleted);
				bsDO.PropertiesChanged += new EventHandler(BarSeries_PropertiesChanged);
				this.ChartPanel.AddItem(bsDO, priceAxis);

				OnBarSeriesListChanged();

                Stats.Instance.IncCounter("Charts").IncCounter("AddBarseries");

				return true;
			}
			catch (PriceScalesLimitException exc)
			{
				Messenger.Error(exc.Message);
				return false;			
			}
			catch (Exception exc)
			{
				Messenger.Error(exc.Message);
				return false;			
			}
		}

		/// <summary>
		/// Calculates and shows indicator on most suitable scale.
		/// </summary>
		/// <param name="indInfo">Parameters for indicator calculations</param>
		/// <param name="drawInfo">Indicator drawing parameters.</param>
		public IndicatorDO ShowIndicator(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo)
		{
			try
			{
                if (ContainsOnlyRelativeStrength)
                {
                    Messenger.Error(ChartsDescr.CantAddObjectToRS);
                    return null;
                }
				// This object only serves the axis lookup; the overload builds the IndicatorDO
				// that is actually shown.
				IndicatorDO indDO = new IndicatorDO(indInfo, drawInfo);

				PriceAxis pa = GetSuitablePriceAxisList(indDO)[0];

				return ShowIndicator(indInfo, drawInfo, pa);
			}
			catch (PriceScalesLimitException exc)
			{
				Messenger.Error(exc.Message);
				return null;
			}
			catch (Exception exc)
			{
				Messenger.Error(exc.Message);
				return null;			
			}
		}

		/// <summary>
		/// Shows calculates indicator on given price scale.
		/// </summary>
		/// <param name="indInfo">Parameters for indicator calculations</param>
		/// <param name="drawInfo">Indicator drawing parameters.</param>
		/// <param name="priceAxis">Price axis.</param>
		public IndicatorDO ShowIndicator(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo, PriceAxis priceAxis)
		{
			try
			{
                if (ContainsOnlyRelativeStrength)
                    throw new Exception(ChartsDescr.CantAddObjectToRS);

				IndicatorDO indDO = new IndicatorDO(indInfo, drawInfo);

				indDO.Deleted += new EventHandler(Indicator_Deleted);


				// The panel gets the item before the list does, so a failure in AddItem leaves
				// m_IndicatorDOList unchanged.
				ChartPanel.AddItem(indDO, priceAxis);
				m_IndicatorDOList.Add(indDO);
				Raise_IndicatorListChanged();
                Stats.Instance.IncCounter("Charts").IncCounter("AddIndicator");
				return indDO;
			}
			catch (PriceScalesLimitException exc)
			{
				Messenger.Error(exc.Message);
				return null;
			}
			catch (Exception exc)
			{
				Messenger.Error(exc.Message);
				return null;			
			}
		}

		public RelativeStrengthDO ShowRelativeStrength(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo, Symbol symbol2)
		{    
			// Unlike ShowIndicator there is no relative strength check and no catch, so a
			// PriceScalesLimitException from the axis search reaches the caller.
			RelativeStrengthDO rsDO = new RelativeStrengthDO(indInfo, drawInfo, symbol2);
            
			rsDO.Deleted += new EventHandler(Indicator_Deleted);

            // The cast selects the IndicatorDO overload of GetSuitablePriceAxisList.
            PriceAxis pa = GetSuitablePriceAxisList((IndicatorDO)rsDO)[0];

			ChartPanel.AddItem(rsDO, pa);

			m_IndicatorDOList.Add(rsDO);
			Raise_IndicatorListChanged();

			return rsDO;
		}

		/// <summary>
		/// Removes bar series from the subwindow.
		/// </summary>
		/// <param name="barsDO">The bar series object.</param>
		public bool RemoveBarSeries(BarSeriesDO barsDO)
		{
			bool bRes = false;

			// Only series in this pane's list are removed from the chart panel; for any other
			// series the result is false and nothing changes.
			int iIndex = m_BarsDOList.IndexOf(barsDO);
			if (iIndex > -1)
			{
				m_BarsDOList.Remove(barsDO);
				bRes = ChartPanel.RemoveItem(barsDO);
			}

			return bRes;
		}

		/// <summary>
		/// Removes indicator from the subwindow.
		/// </summary>
		/// <param name="indDO">The <see cref="AlveNia.Charts.Core.IndicatorDO"/> object.</param>
		public bool RemoveIndicator(IndicatorDO indDO)
		{
			if (indDO == null)
				return false;

			bool bRes = false;

			int iIndex = m_IndicatorDOList.IndexOf(indDO);
			if (iIndex > -1)
			{
				m_IndicatorDOList.Remove(indDO);
				bRes = ChartPanel.RemoveItem(indDO);
			}

			// Listeners hear only of successful removals.
			if (bRes)
				Raise_IndicatorListChanged();

			return bRes;

		}

		/// <summary>
		/// Like the width properties, these values last only until the next ArrangeScales call.
		/// </summary>
		public void SetScaleWidth(int left, int right)
		{
			pnlLeft.Width = left;
			pnlRight.Width = right;
		}

		/// <summary>
		/// Repaint chart panel and scales.
		/// </summary>
		public void Repaint()
		{
			// Ordering and hiding matter only with at least two scales; with one or none the
			// method just invalidates.
			if (m_VerticalScaleList.Count > 1)
			{
				bool bFound = false;

				// Sends to the back the first scale whose axis carries the main bar series, then
				// stops, so at most one scale is moved.
				foreach (VerticalScale vs in m_VerticalScaleList)
				{
					foreach (BarsRelatedDrawingObject dObj in vs.Axis.BarsRelatedObjects)
					{
						BarSeriesDO bsDO = dObj as BarSeriesDO;
						if (bsDO != null && bsDO.IsMain)
						{
							vs.SendToBack();
							bFound = true;
							break;
						}
					}

					if (bFound) 
					{
						break;
					}
				}


				// Reapplies HideAllButMain so scales created after the mode was chosen are hidden
				// too; this reads the chart set's main bar series.
				if (m_PriceScaleMode == PriceScaleMode.HideAllButMain)
				{
					foreach (VerticalScale vs in m_VerticalScaleList)
					{
						if (vs.Axis == this.ChartSet.ChartProperties.MainBarSeriesDO.PriceAxis)
							vs.ShowScale();
						else
							vs.HideScale();
					}

					ArrangeScales();
				}
			}

			this.ChartPanel.Invalidate();
			foreach (VerticalScale vs in m_VerticalScaleList)
				vs.Invalidate();

			// The close button is put back in the top right corner for the current width and
			// brought above the scales.
			m_CloseButton.Location = new Point(Width - m_CloseButton.Width, 0);
			m_CloseButton.BringToFront();
		}

		/// <summary>
		/// Removes all drawing objects from the chart panel.
		/// </summary>
		public void Clear()
		{
			// Always removes the first entry; RemoveBarSeries and RemoveIndicator take it out of
			// the list each time, so the loops end once the lists are empty.
			while (m_BarsDOList.Count > 0)
				RemoveBarSeries(m_BarsDOList[0]);

			while(m_IndicatorDOList.Count > 0)
				RemoveIndicator(m_IndicatorDOList[0]);

			// Raised once more at the end, even when the pane was already empty.
			Raise_IndicatorListChanged();
		}


		/// <summary>
		/// Returns price axis where indicator can be displayed.
		/// </summary>
		/// <param name="indDO">Indicator for which suitable price axis should be found.</param>
		/// <returns>The first valid price axis.</returns>
		public List<PriceAxis> GetSuitablePriceAxisList(IndicatorDO indDO)
		{
			List<PriceAxis> rList = new List<PriceAxis>();

			// In percent mode all objects share the percent axis, so only that axis is returned.
			if (m_PercentMode.Enabled)
			{
				rList.Add(m_PercentScale.Axis);
				return rList;
			}

			// An indicator not compatible with bar series never shares an existing axis and falls
			// through to a new scale.
			if (indDO.IndicatorCalcInfo.Indicator.IsCompatibleWithBarSeries)
			{
				foreach (VerticalScale vs in m_VerticalScaleList)

					if (vs == m_PercentScale)
					{
						continue;
					}

					else if (vs.Axis == indDO.PriceAxis && vs.Axis.BarsRelatedObjects.Length == 1)
					{
						// The indicator's own axis qualifies when it holds only this one object.
						rList.Add(vs.Axis);
					}
					else
					{
						// Otherwise an axis qualifies when every other object on it fits the
						// indicator's symbol: a bar series on that symbol, a compatible indicator
						// on that symbol, or a compatible indicator where both use the main
						// symbol. An axis with no objects qualifies as well.
						bool bIndSameSymbol = true;

						foreach (BarsRelatedDrawingObject brObj in vs.Axis.BarsRelatedObjects)
							{
								BarSeriesDO bsDO = brObj as BarSeriesDO;
								IndicatorDO iObj = brObj as IndicatorDO;

								if (iObj == indDO)
									continue;

								bool bSameSymbol = 
									bsDO != null && bsDO.BarSeriesInfo.Symbol == indDO.IndicatorCalcInfo.BarSeriesInfo.Symbol ||
									(iObj != null &&
										iObj.IndicatorCalcInfo.Indicator.IsCompatibleWithBarSeries &&
										(iObj.IndicatorCalcInfo.BarSeriesInfo.Symbol == indDO.IndicatorCalcInfo.BarSeriesInfo.Symbol || (iObj.IndicatorCalcInfo.bUseMainSymbol && indDO.IndicatorCalcInfo.bUseMainSymbol)));
				
								if (!bSameSymbol)
								{
									bIndSameSymbol = false;
									break;
								}
							}

							// All qualifying axes are collected in scale list order, and the
							// callers use the first.
							if (bIndSameSymbol)
								rList.Add(vs.Axis);
					}
			}

			// With nothing suitable a new scale is created; at six scales this throws
			// PriceScalesLimitException to the caller.
			if (rList.Count == 0)
			{
				PriceAxis pa = CreateNewPriceScale().Axis;

				if (pa != null)
					rList.Add(pa);
			}

			return rList;
		}

		/// <summary>
		/// Returns price scale where bar series can be displayed.
		/// </summary>
		/// <param name="bsDO">Bar series for which suitable price axis should be found.</param>
		/// <param name="bIncludeOwnAxis">The value indication whether axis may contain only this bar series. </param>
		/// <param name="bCreateNew">Indicates whether new axis should be created if no valid found.</param>
		/// <returns>The first valid price axis.</returns>
		public List<PriceAxis> GetSuitablePriceAxisList(BarSeriesDO bsDO, bool bIncludeOwnAxis, bool bCreateNew)
		{
			List<PriceAxis> rList = new List<PriceAxis>();

			if (m_PercentMode.Enabled)
			{
				rList.Add(m_PercentScale.Axis);
				return rList;
			}

			foreach (VerticalScale vs in m_VerticalScaleList)
			{
				if (vs == m_PercentScale)
				{
					continue;
				}

				// With bIncludeOwnAxis the series' own axis counts when the series is its only
				// object; the search then goes on, so the list can hold the own axis and one more.
				if (vs.Axis == bsDO.PriceAxis && vs.Axis.BarsRelatedObjects.Length == 1 && bIncludeOwnAxis)
				{
					rList.Add(vs.Axis);
					continue;
				}
				else
				{
					// Any other axis qualifies when each other object is a bar series or a
					// compatible indicator on the same symbol; the first such axis ends the
					// search.
					bool bBsSameSymbol = true;

					foreach (BarsRelatedDrawingObject brObj in vs.Axis.BarsRelatedObjects)
					{
						BarSeriesDO iObj = brObj as BarSeriesDO;
						IndicatorDO iObj2 = brObj as IndicatorDO;

						if (iObj == bsDO)
							continue;

						bool bSameSymbol =
							iObj != null && iObj.BarSeriesInfo.Symbol == bsDO.BarSeriesInfo.Symbol || (
							iObj2 != null &&
								iObj2.IndicatorCalcInfo.Indicator.IsCompatibleWithBarSeries &&
								iObj2.IndicatorCalcInfo.BarSeriesInfo.Symbol == bsDO.BarSeriesInfo.Symbol);

							if (!bSameSymbol)
							{
								bBsSameSymbol = false;
								break;
							}	
					}

					if (bBsSameSymbol)
					{
						rList.Add(vs.Axis);
						break;
					}
				}
			}

			// With bCreateNew false, CanAddObject can test for a fit without creating a scale.
			if (bCreateNew && rList.Count == 0)
			{
				PriceAxis pa = CreateNewPriceScale().Axis;

				if (pa != null)
					rList.Add(pa);
			}

			return rList;
		}

		/// <summary>
		/// Creates new price scale.
		/// </summary>
		/// <returns>New vertical scale.</returns>
		public VerticalScale CreateNewPriceScale()
		{
			VerticalScale vs = null;
			PriceAxis pa = null;
			

			try
			{
				// The axis is subscribed so its scale is removed once it loses its last object. If
				// AddScale fails, for example at the six scale limit, the subscription and the
				// axis are undone before the exception is rethrown, so no axis without a scale
				// stays on the chart panel.
				pa = ChartPanel.CreateNewPriceAxis();

				pa.NoConnectedObjects +=new EventHandler(PriceAxis_NoConnectedObjects);

				vs = AddScale(pa);
			}
			catch (Exception)
			{
				pa.NoConnectedObjects -= new EventHandler(PriceAxis_NoConnectedObjects);				
				ChartPanel.RemovePriceAxis(pa);
				throw;
			}

			return vs;
		}

		public bool CanAddObject(IndicatorDO indDO, out string outMessage)
		{
			outMessage = string.Empty;

			// Indicators are refused whenever six scales exist, without checking whether an
			// existing axis would fit.
			if (m_VerticalScaleList.Count == 6)
			{
                outMessage = string.Format(ChartsDescr.fmt_PriceScalesLimitReached, 6);
				return false;
			}

			return true;
		}

		public bool CanAddObject(BarSeriesDO bsDO, out string outMessage)
		{
			outMessage = string.Empty;

			// A bar series is refused only when six scales exist and no existing axis fits it.
			if (m_VerticalScaleList.Count == 6 && GetSuitablePriceAxisList(bsDO, false, false).Count == 0)
			{
				outMessage = string.Format(ChartsDescr.fmt_PriceScalesLimitReached, 6);
				return false;
			}

			return true;
		}

		public void HidePriceScale(VerticalScale scale)
		{
			// Hides one scale and leaves m_PriceScaleMode unchanged.
			scale.HideScale();

			Raise_PriceScaleResized();
			Repaint();

		}

		public void HideAllPriceScales(bool bExceptMain)
		{
			// The mode is stored so Repaint can reapply it.
			m_PriceScaleMode = bExceptMain ? PriceScaleMode.HideAllButMain : PriceScaleMode.HideAll;

			foreach(VerticalScale vs in m_VerticalScaleList)
			{
				// With bExceptMain the chart set's main bar series is read, so it must exist;
				// without bExceptMain every scale is hidden.
				if (!bExceptMain || this.ChartSet.ChartProperties.MainBarSeriesDO.PriceAxis != vs.Axis)
					vs.HideScale();
			}

			Raise_PriceScaleResized();

		}
	
		public void HidePriceScales(VerticalScale except)
		{
			// Stored as HideAll even though except stays visible.
			m_PriceScaleMode = PriceScaleMode.HideAll;
	
			foreach (VerticalScale vs in m_VerticalScaleList)
			{
				if (vs != except)
					vs.HideScale();
				
			}

			Raise_PriceScaleResized();
		}


		public void ShowAllPriceScales()
		{
			m_PriceScaleMode = PriceScaleMode.ShowAll;
			foreach (VerticalScale vs in m_VerticalScaleList)
			{
				vs.ShowScale();
			}		

			Raise_PriceScaleResized();
		}

		public void MovePriceScaleToOppositeSide(VerticalScale scale)
		{
			// Flips the side, rearranges, then reports the new panel widths; the parameterless
			// raise also repaints.
			scale.Orientation = (scale.Orientation == OrientationType.Left) ? OrientationType.Right : OrientationType.Left;

			ArrangeScales();

			Raise_PriceScaleResized();

            Stats.Instance.IncCounter("Charts").IncCounter("ScaleMove");
		}

		public void RemoveObjectsForSymbol(Symbol s)
		{
			// Matches are collected first so RemoveItem does not run while m_BarsDOList and
			// m_IndicatorDOList are enumerated. Indicators match on the symbol of their source bar
			// series.
			List<BarsRelatedDrawingObject> list = new List<BarsRelatedDrawingObject>();

			foreach (BarSeriesDO bsDO in m_BarsDOList)
				if (bsDO.BarSeriesInfo.Symbol == s)
					list.Add(bsDO);

			foreach (IndicatorDO inDO in m_IndicatorDOList)
				if (inDO.IndicatorCalcInfo.BarSeriesInfo.Symbol == s)
					list.Add(inDO);

			foreach (BarsRelatedDrawingObject o in list)
				m_ChartPanel.RemoveItem(o);
		}

		public void UpdateObjectsForSymbol(Symbol s)
		{
			List<BarsRelatedDrawingObject> list = new List<BarsRelatedDrawingObject>();

			// Nothing is removed here, so the lists are enumerated directly; matching bar series
			// and indicators are told their calculation inputs changed.
			foreach (BarSeriesDO bsDO in m_BarsDOList)
				if (bsDO.BarSeriesInfo.Symbol == s)
                    bsDO.NotifyCalculationPropertiesChanged();

			foreach (IndicatorDO inDO in m_IndicatorDOList)
				if (inDO.IndicatorCalcInfo.BarSeriesInfo.Symbol == s)
					inDO.OnIndicatorInfoChanged();
		}

		public void RemovePriceScale(VerticalScale vs)
		{
			// Detaches the scale's axis and orientation handler, then rearranges; passing vs lets
			// the event report the width of the side the scale left.
			m_ChartPanel.RemovePriceAxis(vs.Axis);

			vs.OrientationChanged -=new EventHandler(VerticalScale_OrientationChanged);
			m_ChartPanel.RemovePriceAxis(vs.Axis);
			m_VerticalScaleList.Remove(vs);

			ArrangeScales();

			Raise_PriceScaleResized(vs);
		}

		public void AddPriceScale(VerticalScale vs)
		{
			// Takes an existing scale, such as the percent scale or one saved by percent mode;
			// unlike AddScale it attaches no orientation handler.
			if (m_VerticalScaleList.Count == 6)
                throw new PriceScalesLimitException();

			m_ChartPanel.AddPriceAxis(vs.Axis);
			m_VerticalScaleList.Add(vs);

			ArrangeScales();

			Raise_PriceScaleResized(vs);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The pane buttons pass the request to the owning chart set, which removes or reorders its
		/// panes.
		/// </summary>
		private void CloseButton_Click(object sender, EventArgs e)
		{
			this.ChartSet.RemoveSubwindow(this);
		}

		private void UpButton_Click(object sender, EventArgs e)
		{
			this.ChartSet.MoveSubwindowUp(this);
		}

		private void DownButton_Click(object sender, EventArgs e)
		{
			this.ChartSet.MoveSubwindowDown(this);
		}

		/// <summary>
		/// Subscribed only by CreateNewPriceScale; finds the scale that shows the emptied axis and
		/// removes it, and does nothing for an axis with no scale here.
		/// </summary>
		private void PriceAxis_NoConnectedObjects(object sender, EventArgs e)
		{
			VerticalScale vs = null;

			foreach (VerticalScale vScale in m_VerticalScaleList)
			{
				if (vScale.Axis == sender)
				{
					vs = vScale;
					break;
				}
			}
			if (vs != null)
			{
				RemovePriceScale(vs);
			}
		}

		/// <summary>
		/// Arranges scales.
		/// </summary>
		private void ArrangeScales()
		{
			// remove all controls
			pnlLeft.Controls.Clear();
			pnlRight.Controls.Clear();

			// Each side panel becomes as wide as the sum of its scales: two left scales of 50 and
			// 40 pixels give a 90 pixel left panel.
			int leftWidth = 0;
			int rightWidth = 0;

			foreach (VerticalScale vs in m_VerticalScaleList)
			{
				// add new controls depending on their orientation
				if (vs.Orientation == OrientationType.Left)
				{
					// Left scales dock to the right of their panel and right scales to the left,
					// so the scales sit against the chart panel.
					pnlLeft.Controls.Add(vs);
					vs.Dock = DockStyle.Right;
					leftWidth += vs.Width;
				}
				else
				{
					pnlRight.Controls.Add(vs);
					vs.Dock = DockStyle.Left;
					rightWidth += vs.Width;
				}
			}

			// set their sizes
			pnlLeft.Width = leftWidth;
			pnlRight.Width = rightWidth;

			// Bringing the chart panel to the front lets its Fill docking take the space left by
			// the side panels.
			this.ChartPanel.BringToFront();

			ShowSubwindowManagementButtons();
		}

		private VerticalScale AddScale(PriceAxis priceAxis)
		{
			// New scales start on the right and get an orientation handler, so moving them
			// rearranges the pane.
			if (m_VerticalScaleList.Count == 6)
				throw new PriceScalesLimitException();
			
			VerticalScale vs = new VerticalScale(priceAxis, this);
			vs.Orientation = OrientationType.Right;
			vs.OrientationChanged +=new EventHandler(VerticalScale_OrientationChanged);
			m_VerticalScaleList.Add(vs);

			ArrangeScales();

			Raise_PriceScaleResized(vs);
			return vs;
		}

		private void VerticalScale_OrientationChanged(object sender, EventArgs e)
		{
			ArrangeScales();
			Raise_PriceScaleResized(sender as VerticalScale);
		}

		private void OnBarSeriesListChanged()
		{
		}

		private void BarSeries_Deleted(object sender, EventArgs e)
		{
			// Both handlers are removed before the series is dropped, so a deleted series no
			// longer reaches this pane.
			BarSeriesDO bsDO = (BarSeriesDO)sender;

			bsDO.Deleted -= new EventHandler(BarSeries_Deleted);
			bsDO.PropertiesChanged -= new EventHandler(BarSeries_PropertiesChanged);
			m_BarsDOList.Remove(bsDO);
		}

		private void Indicator_Deleted(object sender, EventArgs e)
		{
			IndicatorDO indDO = (IndicatorDO)sender;
			indDO.Deleted -= new EventHandler(Indicator_Deleted);
			m_IndicatorDOList.Remove(indDO);
			Raise_IndicatorListChanged();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// With bHidePriceAxes set, the side panels show only while the pane is wider than
			// MinChartWidth; without it they always show. The chart set updates its time scale
			// only when visibility actually flips, because the chart area width changes then.
			bool bWasVisible = this.pnlRight.Visible;

			bool bShowPriceAxes = !Preferences.Instance.bHidePriceAxes || (this.Width > Preferences.Instance.MinChartWidth);
			pnlLeft.Visible = pnlRight.Visible = bShowPriceAxes;

			if (bWasVisible != bShowPriceAxes)
				this.ChartSet.UpdateTimeScale();

			ShowSubwindowManagementButtons();
		}

		protected void ShowSubwindowManagementButtons()
		{
			// Places every button from the current size; the up and down buttons are shown only
			// when the chart set has more than one pane, recomputed on each call.
			m_CloseButton.Location = new Point(Width - m_CloseButton.Width, 0);
			m_CloseButton.BringToFront();

			m_UpButton.Location = new Point(Width - m_CloseButton.Width - m_UpButton.Width, 0);
			m_UpButton.BringToFront();

			m_DownButton.Location = new Point(Width - m_CloseButton.Width - m_UpButton.Width - m_DownButton.Width, 0);
			m_DownButton.BringToFront();

			m_AddSubwindowButton.Location = new Point(Width - m_AddSubwindowButton.Width, Height - m_AddSubwindowButton.Height);
			m_AddSubwindowButton.BringToFront();

			// The percent change button sits just left of the add button, on the same row.
			m_PercentChangeButton.Location = new Point(m_AddSubwindowButton.Left - m_PercentChangeButton.Width, m_AddSubwindowButton.Top);

			bool bSubwindowsManageable = ChartSet != null && ChartSet.SubwindowCount > 1;

			m_UpButton.Visible = bSubwindowsManageable;
			m_DownButton.Visible = bSubwindowsManageable;
		}

		private void BarSeries_PropertiesChanged(object sender, EventArgs e)
		{
		    try
		    {
				BarSeriesDO bsDO = (sender as BarSeriesDO);
		        // Finds suitable axes, including the series' own, and moves the series to the
		        // first one that differs from its current axis; if only the own axis fits nothing
		        // moves. A new scale may be created when nothing fits, and reaching the limit is
		        // shown as an error.
		        List<PriceAxis> paList = GetSuitablePriceAxisList(bsDO, true, true);

		        PriceAxis pa = null;
                
                foreach (PriceAxis pax in paList)
                {
                    if (pax != bsDO.PriceAxis)
                    {
                        pa = pax;
                        break;
                    }
                }

                if (pa != null)
                {
                    PriceAxis oldPa = bsDO.PriceAxis;
                    // The old axis is disconnected first; if it was made by CreateNewPriceScale
                    // and is now empty, its scale is removed through PriceAxis_NoConnectedObjects.
                    oldPa.DisconnectDrawingObject(bsDO);
                    bsDO.PriceAxis = pa;
                    pa.ConnectDrawingObject(bsDO);
                }
		    
			}
			catch (PriceScalesLimitException exc)
			{
                Messenger.Error(exc.Message);
			}
		}

		private void m_AddSubwindowButton_Click(object sender, EventArgs e)
		{
			this.ChartSet.AddEmptySubwindow(this);
            Stats.Instance.IncCounter("Charts").IncCounter("SubwindowAdd");
		}

		public void AddBarSeries_Execute(object sender, EventArgs e)
		{
			BarSeriesDO bsDO = new BarSeriesDO();

			// The new series is prefilled with the chart set's defaults for this pane and is added
			// only when the dialog is confirmed.
			m_ChartSet.FillDefaultBarSeriesInfo(bsDO.BarSeriesInfo, this);
			m_ChartSet.FillDefaultBarDrawingInfo(bsDO.DrawingInfo, this);

			DialogResult res = BarSeriesProperties.ShowDialog(bsDO);

			if (res == DialogResult.OK)
				m_ChartSet.AddBarSeries(bsDO, this);
		}

		public void AddIndicator_Execute(object sender, EventArgs e)
		{
			ChartSubwindow sw = this;

			IndicatorCalcInfo indInfo = new IndicatorCalcInfo();

			// When exactly one bar series is selected, the indicator is calculated on a copy of
			// its info and ChartSet.ShowIndicator gets no pane; otherwise it gets this pane and
			// fresh info.
			if (ChartPanel.SelectedObjects.Length == 1)
			{
				BarSeriesDO bs = ChartPanel.SelectedObjects[0] as BarSeriesDO;
				if (bs != null)
				{
					indInfo.BarSeriesInfo = (BarSeriesInfo)bs.BarSeriesInfo.Clone();
					sw = null;
				}	
			} 

            IndicatorDO.DrawingInfo di = IndicatorDO.DrawingInfo.Default();
            m_ChartSet.FillDefaultIndicatorDrawInfo(di);

			DialogResult res = InidcatorProperties.ShowDialog(indInfo, di);

			if (res == DialogResult.OK)
				m_ChartSet.ShowIndicator(indInfo, di, sw);
		}

		private void RemoveSubwindow_Execute(object sender, EventArgs e)
		{
			this.ChartSet.RemoveSubwindow(this);
		}

		private void EnablePercentMode()
		{
			// Switching PercentMode on first records, for every object on each current scale,
			// which scale it is on; this must happen before the objects are moved to the percent
			// axis.
			if (m_PercentMode.Enabled) return;

			// enable percent mode
			m_PercentMode.Enabled = true;

			// A copy is enumerated so changes made while reconnecting objects do not affect the
			// loop.
			List<DrawingObject> objs = new List<DrawingObject>();
			objs.AddRange(m_ChartPanel.DrawingObjects);

			// connect objects to percent axis
			foreach (DrawingObject obj in objs)
			{
				DrawingTool dt = obj as DrawingTool;

				// Bars related objects move to the percent axis; price based drawing tools and
				// extremums are hidden until percent mode ends.
				if (obj is BarsRelatedDrawingObject)
				{
					obj.PriceAxis = this.m_PercentScale.Axis;
					this.m_PercentScale.Axis.ConnectDrawingObject(obj);
				}
				else if (dt != null && DrawingTool.IsPriceBased(dt) || obj is ExtremumDO)
				{
					obj.Visible = false;
				}
			}

			// Copy current price scale
			m_PercentMode.OriginalScales = m_VerticalScaleList;

			// remove all scales
			foreach (VerticalScale vs in m_PercentMode.OriginalScales)
			{
				// The OriginalScales setter copied the list, so removing scales from
				// m_VerticalScaleList does not disturb this loop.
				RemovePriceScale(vs);
			}

			// Afterwards the percent scale is the only scale.
			AddPriceScale(m_PercentScale);
		}

		private void DisablePercentMode()
		{
			if (!m_PercentMode.Enabled) return;

			RemovePriceScale(m_PercentScale);

			// An original scale comes back only if at least one object on its axis is still on the
			// chart panel; scales whose objects were removed meanwhile stay gone.
			foreach (VerticalScale vs in m_PercentMode.OriginalScales)
			{
				bool bNotEmpty = false;
	
				foreach (DrawingObject o in vs.Axis.DrawingObjects)
				{
					int index = m_ChartPanel.DrawingObjects.IndexOf(o);
					if (index != -1)
					{
						bNotEmpty = true;
						break;
					}
				}

				if (bNotEmpty)
					AddPriceScale(vs);
			}

			List<DrawingObject> objs = new List<DrawingObject>();
			objs.AddRange(m_ChartPanel.DrawingObjects);

			foreach (DrawingObject obj in objs)
			{
				DrawingTool dt = obj as DrawingTool;

				if (obj is BarsRelatedDrawingObject)
				{
					m_PercentScale.Axis.DisconnectDrawingObject(obj); 

					// The map saved when percent mode was switched on gives the original axis.
					// Objects added during percent mode have none, so they get a new scale, or the
					// last scale when no more can be created.
					PriceAxis pa = m_PercentMode.GetAxisForObject(obj);

					if (pa == null)
					{
						try 
						{
							pa = CreateNewPriceScale().Axis;
						}
						catch (Exception) 
						{
							pa = m_VerticalScaleList[m_VerticalScaleList.Count - 1].Axis;
						}

						pa.ConnectDrawingObject(obj);
					}

					obj.PriceAxis = pa;
				}
				else if (dt != null && DrawingTool.IsPriceBased(dt) || obj is ExtremumDO)
				{
					obj.Visible = true;
				}
			}

			// Objects whose ChartPanel is null are no longer on the panel and are disconnected
			// from the restored axes.
			foreach (VerticalScale vs in m_VerticalScaleList)
			{
				foreach (DrawingObject obj in vs.Axis.DrawingObjects)
				{
					if (obj.ChartPanel == null)
						vs.Axis.DisconnectDrawingObject(obj);
				}
			}

			// Switched off last, since turning the mode off clears the map the loop above reads.
			m_PercentMode.Enabled = false;
		}

		private void PercentMode_Execute(object sender, EventArgs e)
		{
			if (!m_PercentMode.Enabled)
			{
				EnablePercentMode();
			}
			else
			{
				DisablePercentMode();
			}
		}

		#endregion

		#region IUserActionProvider Members

        public void PopulateActions(UserActionList actList)
        {
            actList.Add(new UserAction(ChartsDescr.AddBarSeries, new EventHandler(AddBarSeries_Execute), Icons._13_bars));
            actList.Add(new UserAction(ChartsDescr.AddIndicator, new EventHandler(AddIndicator_Execute), Icons._14_indicator));

            // Removing a pane is offered only with several panes and a chart set that allows
            // managing them; the percent item is checked while the mode is on.
            if (ChartSet.SubwindowCount > 1
                && m_ChartSet != null && m_ChartSet.AllowSubwindowManagement)
            {
                actList.Add(new UserAction(ChartsDescr.RemoveSubwindow, new EventHandler(RemoveSubwindow_Execute), null));
            }

            UserAction pcm = new UserAction("Percent Change Mode", new EventHandler(PercentMode_Execute), null);
            pcm.Checked = m_PercentMode.Enabled;
            actList.Add(pcm);
        }

		#endregion

		#region IDisposable Members

		public new void Dispose()
		{
			// Hides the Control method: runs the base disposal, then disposes the bar series,
			// indicators and scales held by this pane.
			base.Dispose();
			DisposeMy(true);

			GC.SuppressFinalize(this);
		}

		protected void DisposeMy(bool disposing)
		{
			if (!disposed)
			{
				// Owned objects are disposed only on the explicit path; the finalizer call only
				// marks the pane disposed.
				if (disposing)
				{
					foreach (BarSeriesDO bsDO in m_BarsDOList)
						bsDO.Dispose();

					foreach (IndicatorDO indDO in m_IndicatorDOList)
						indDO.Dispose();

					foreach (VerticalScale vScale in m_VerticalScaleList)
						vScale.Dispose();
				}
			}
			disposed = true;
		}

		~ChartSubwindow()
		{
			DisposeMy(false);
		}

		#endregion

		#region IReadWritable Members

		public ReadWriteHelper RW_Helper
		{
			get
			{
				// Built once and reused, binding Write and Read_v1 as the writer and reader for
				// version 1.
				if (m_RW == null)
				{
					m_RW = new ReadWriteHelper(new WriteDelegate(Write), new ReadDelegate(Read_v1));
				}

				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get
			{
				return new RW_Version(1);
			}
		}

		public void Read_v1(ReadWriter rw)
		{
		}

		public void Write(ReadWriter rw)
		{
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a 378 by 294 pane: left and right scale panels docked to the sides and the chart
		/// panel filling the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.m_ChartPanel = new ChartPanel();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(84, 294);
			this.pnlLeft.TabIndex = 1;
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = System.Drawing.SystemColors.Window;
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(286, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(92, 294);
			this.pnlRight.TabIndex = 2;
			// 
			// m_ChartPanel
			// 
			this.m_ChartPanel.AllowDrop = true;
			this.m_ChartPanel.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_ChartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ChartPanel.Location = new System.Drawing.Point(84, 0);
			this.m_ChartPanel.Name = "m_ChartPanel";
			this.m_ChartPanel.Size = new System.Drawing.Size(202, 294);
			this.m_ChartPanel.Subwindow = null;
			this.m_ChartPanel.TabIndex = 0;
			this.m_ChartPanel.TimeAxis = null;
			// 
			// ChartSubwindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.m_ChartPanel);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Name = "ChartSubwindow";
			this.Size = new System.Drawing.Size(378, 294);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Holds the on or off state of percent change mode, a map from each drawing object to the
		/// scale it used before the mode was switched on, and the scales that were removed then.
		/// </summary>
		public class PercentMode
		{
			private ChartSubwindow m_Subwindow;
			private bool m_bEnabled;
			/// <summary>
			/// Filled by Enable and read by GetAxisForObject while DisablePercentMode restores
			/// objects.
			/// </summary>
			private Dictionary<DrawingObject, VerticalScale> m_ScaleMap;
			private VerticalScale m_PercentScale;
			private List<VerticalScale> m_OriginalScales = new List<VerticalScale>();

			public PercentMode() {}

            /// <summary>
			/// Creates new percent mode for the chart subwindow.
			/// </summary>
			/// <param name="sw">Subwindow where percent mode has to be applied.</param>
			public PercentMode(ChartSubwindow sw)
			{
				PriceAxis pa = new PriceAxis();
				pa.IsPercent = true;
				m_PercentScale = new VerticalScale(pa, sw);
				m_Subwindow = sw;
				m_ScaleMap = new Dictionary<DrawingObject, VerticalScale>();
				m_bEnabled = false;
			}

			/// <summary>
			/// Gets the price axis for the specified drawing object.
			/// </summary>
			/// <param name="obj">Object for which price axis should be obtained.</param>
			/// <returns>Price axis if found, <see langword="null"/> otherwise.</returns>
			public PriceAxis GetAxisForObject(DrawingObject obj)
			{
				VerticalScale vs = null;

				// TryGetValue leaves vs null for an unknown object, so such objects get null.
				m_ScaleMap.TryGetValue(obj, out vs);

				return vs != null ? vs.Axis : null;
			}

			/// <summary>
			/// Gets or sets original scales.
			/// </summary>
			public List<VerticalScale> OriginalScales
			{
				get
				{
					return m_OriginalScales;
				}
				set
				{
					// Copies into its own list, so later changes to the list passed in do not
					// reach it.
					m_OriginalScales.Clear();
					m_OriginalScales.AddRange(value);
				}
			}

			/// <summary>
			/// Gets or sets indicator whther the percent change mode should be used.
			/// </summary>
			public bool Enabled
			{
				get
				{
					return m_bEnabled;
				}

				set
				{
					// Enable or Disable runs before the flag changes; assigning the current value
					// again does nothing.
					if (m_bEnabled == value) return;

					if (value) Enable();
					else Disable();

					m_bEnabled = value;
				}
			}

			/// <summary>
			/// Enables percent mode.
			/// </summary>
			private void Enable()
			{
				// Add rejects a key already present, so each object must sit on only one scale's
				// axis when the mode is switched on.
				foreach (VerticalScale vs in m_Subwindow.VerticalScales)
				{
					foreach (DrawingObject obj in vs.Axis.DrawingObjects)
					{
						m_ScaleMap.Add(obj, vs);
					}
				}
			}

			/// <summary>
			/// Disables percent mode.
			/// </summary>
			private void Disable()
			{
				m_ScaleMap.Clear();

			}
		}

		/// <summary>
		/// Chosen by the hide and show methods; Repaint acts only on HideAllButMain.
		/// </summary>
		private enum PriceScaleMode
		{
			ShowAll = 0,
			HideAll = 1,
			HideAllButMain = 2,
		}
	}
}
