/*
 * Hosts one pane of a chart as a WinForms control: it keeps the panel's drawing objects, connects
 * each to a time axis and a price axis, and paints them over a background image, a grid and their
 * titles. Mouse input is routed by the chart set's mode. It can zoom to a dragged rectangle, place
 * a drawing tool, pick a date, drive a magnifier, or select, move, resize and drag objects between
 * panels. Drops of indicators, bar series and symbols become new chart content. While the cursor
 * is inside, the panel is registered as a message filter so that pressing or releasing Control or
 * Shift shows or hides a floating data window without a mouse move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using AlveNia.CommonTypes; 


using AlveNia.Charts.Core;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Indicators;
using AlveNia.Charts.Core.DrawingTools;

namespace AlveNia.Charts
{
	/// <summary>
	/// Besides painting, the panel supplies context-menu actions through IUserActionProvider and
	/// watches keyboard messages through IMessageFilter.
	/// </summary>
	public class ChartPanel : UserControl, IUserActionProvider, IMessageFilter
	{
		public static readonly VerticalPointComparer VerticalPointComparer = new VerticalPointComparer();
		public static readonly HorizontalPointComparer HorizontalPointComparer = new HorizontalPointComparer();

		// Drag&Drop support
		private class DragDropInfo
		{
			/// <summary>
			/// The object being pressed on; OnMouseMove hands it to DoDragDrop once the mouse has
			/// moved far enough.
			/// </summary>
			public DrawingObject Object = null;
			/// <summary>
			/// Where the left button went down, used for the 10-pixel drag threshold in
			/// OnMouseMove.
			/// </summary>
			public Point StartPos = new Point();

			public DragDropInfo(DrawingObject obj, Point startPt)
			{
				Object = obj;
				StartPos = startPt;
			}
		}
		/// <summary>
		/// Payload type placed in the drag data by OnMouseMove; OnDragEnter and OnDragDrop look it
		/// up by this exact type to move an indicator or bar series between panels.
		/// </summary>
		public class DragDropObject		 
		{
            public DrawingObject DrawingObject;

            public DragDropObject(DrawingObject dobj)
			{
				DrawingObject = dobj;
			}
		}


		/// <summary>
		/// Pairs a hit object with the hit-test detail it returned, so callers such as OnMouseDown
		/// can tell a resize-point hit on a drawing tool from a body hit.
		/// </summary>
		public class ObjectHitInfo
		{
			public DrawingObject DrawingObject;
			public HitTestResult HTR;
			
			public ObjectHitInfo( DrawingObject o, HitTestResult htr )
			{
				DrawingObject = o;
				HTR = htr;
			}
		}

		/// <summary>
		/// Shared by every item added through AddItem; OnPaint swaps the paint Graphics into it for
		/// the duration of one paint.
		/// </summary>
		private Canvas m_Canvas;

		private UI.LegendFlatButton m_LegendButton = new UI.LegendFlatButton();
		/// <summary>
		/// A 5x5 button placed at (-5,-5), so it lies outside the visible area; it is made the
		/// active control and takes focus after a legend click, keeping keyboard focus away from
		/// the legend button.
		/// </summary>
		private Button m_FocusResetButton = new Button();
		private ToolTip m_ToolTip = new ToolTip();

		// Constructors
		public ChartPanel()
		{
			// Must run first: it creates the canvas and the context menu that the rest of the
			// panel uses.
			CommonInitialzier();
			m_LegendButton.Size = new Size( 14, 14 );
			m_LegendButton.Type = UI.LegendFlatButton.Types.Less;
			m_LegendButton.Click += new EventHandler(m_LegendButton_Click);
			m_LegendButton.MouseEnter += new EventHandler(m_LegendButton_MouseEnter);
			m_LegendButton.MouseLeave += new EventHandler(m_LegendButton_MouseLeave);
			Controls.Add( m_LegendButton );

			m_FocusResetButton.Location = new Point( -5, -5 );
			m_FocusResetButton.Size = new Size( 5, 5 );
			Controls.Add( m_FocusResetButton );

			m_ToolTip.InitialDelay = 1000;	//millisecs

			// Starting with focus on the hidden button means no visible child shows a focus cue.
			ActiveControl = m_FocusResetButton;
		}

		/// <summary>
		/// Chains to the default constructor, so the subwindow is set only after all child controls
		/// exist.
		/// </summary>
		public ChartPanel( ChartSubwindow sw ) : this()
		{
			m_Subwindow = sw;
		}

		public void CommonInitialzier()
		{
			InitializeComponent();
			// Double buffering avoids flicker, because OnPaint clears and redraws the whole panel
			// every time.
			DoubleBuffered = true;
			m_Canvas = new Canvas( this );
		}

		private TimeAxis m_TimeAxis = null;
		public TimeAxis TimeAxis
		{
			get { return m_TimeAxis;}
			// Every item already on the panel is reconnected to the new axis. A null value is
			// still assigned to each item, but it is connected to nothing.
			set
			{
				m_TimeAxis = value;

				foreach( DrawingObject o in m_Items )
				{
					if( m_TimeAxis != null )
						m_TimeAxis.ConnectDrawingObject( o );
					o.TimeAxis = m_TimeAxis;
					o.ChartPanel = this;
				}
			}
		}

		/// <summary>
		/// Builds a new array on each read, in the order the items were added; OnDragDrop and
		/// OnMouseMove treat element 0 as the primary selection.
		/// </summary>
		public DrawingObject[] SelectedObjects
		{
			get
			{
				List<DrawingObject> list = new List<DrawingObject>();
				foreach( DrawingObject obj in m_Items )
					if( obj.Selected )
						list.Add( obj );
				return list.ToArray();
			}
		}

		/// <summary>
		/// Every price axis known to the panel; GetCursorPoint converts the cursor's y into one
		/// value per entry, and OnPaint refreshes each entry's visible range before drawing.
		/// </summary>
		private List<PriceAxis> m_PriceAxesList = new List<PriceAxis>();

		private List<DrawingObject> m_Items = new List<DrawingObject>();
		
		private ChartSubwindow m_Subwindow = null;
		public ChartSubwindow Subwindow
		{
			get{ return m_Subwindow; }
			set{ m_Subwindow = value; }
		}


		/// <summary>
		/// Kept sorted with TitiledDOComparer; the list position decides which title row each item
		/// gets in UpdateTitleRegions.
		/// </summary>
		private List<ITitledDO> m_TitledItems = new List<ITitledDO>();
		
		public List<DrawingObject> DrawingObjects
		{
			get{ return m_Items; }
		}

		public Canvas Canvas
		{
			get{ return m_Canvas; }
		}

		public bool ShowDataWindow
		{
			// True only when Control is the sole modifier held: Ctrl+Shift gives false.
			get{ return ModifierKeys == Keys.Control; }
		}

		public bool LegendCollapsed
		{
			// The More state means the legend is collapsed to a single title, as DrawTitles shows.
			get{ return m_LegendButton.Type == UI.LegendFlatButton.Types.More; }
			set{ m_LegendButton.Type = value ? UI.LegendFlatButton.Types.More : UI.LegendFlatButton.Types.Less; Invalidate(); }
		}


		public void AddItem( DrawingObject item, PriceAxis priceAxis )
		{
			// The item is added to m_Items before the axes are connected, so if connecting throws
			// EmptyPriceAxisException the catch below can undo the add and rethrow, and the caller
			// sees the item as never added.
			try
			{
				m_Items.Add( item );
				item.ChartPanel = this;
				
				if( priceAxis != null )
				{
					// PriceAxis.EmptyAxis is assigned to the item but never connected, so the item
					// keeps a placeholder axis that does not track it.
					if( priceAxis != PriceAxis.EmptyAxis )
						priceAxis.ConnectDrawingObject( item );
					item.PriceAxis = priceAxis;
				}

				if( m_TimeAxis != null )
				{
					m_TimeAxis.ConnectDrawingObject( item );
					item.TimeAxis = m_TimeAxis;
				}

				item.Canvas = m_Canvas;

				ITitledDO titledItem = item as ITitledDO;
				if( titledItem != null )
				{
					m_TitledItems.Add( titledItem );
					titledItem.TitleChanged += new EventHandler( titledItem_TitleChanged );
					// The list is re-sorted on every add so that title rows stay ordered, and
					// regions are recomputed because a new row shifts the rows after it.
					m_TitledItems.Sort( new TitiledDOComparer() );
					UpdateTitleRegions();
				}
			}
			catch( EmptyPriceAxisException )
			{
				item.ChartPanel = null;
				m_Items.Remove( item );
				throw;
			}
		}

		public bool RemoveItem( DrawingObject item )
		{
			// Returns false for an item not on this panel; in that case nothing is disconnected
			// and no statistics counter is raised.
			if( m_Items.IndexOf( item ) == -1 )
				return false;

			if( item.PriceAxis != null )
				item.PriceAxis.DisconnectDrawingObject( item );

			m_TimeAxis.DisconnectDrawingObject( item );
			m_Items.Remove( item );
			item.ChartPanel = null;

			ITitledDO titledItem = item as ITitledDO;
			if( titledItem != null )
			{
				// A new delegate can unsubscribe here because delegates with the same target and
				// method compare equal.
				titledItem.TitleChanged -= new EventHandler( titledItem_TitleChanged );
				m_TitledItems.Remove( titledItem );
				UpdateTitleRegions();
			}

			UsageStatistics.Stats.Instance.IncCounter("Charts").IncCounter("ObjectsDelete");

			return true;
		}


		public void PopulateActions( UserActionList actList )
		{
			// The remove action is offered only when at least one DrawingTool is present; other
			// drawing objects do not count.
			bool bFoundDrawingTool = false;
			foreach( DrawingObject o in m_Items )
			{
				if( o is DrawingTool )
				{
					bFoundDrawingTool = true;
					break;
				}
			}
			if( bFoundDrawingTool )
				actList.Add( new UserAction( ChartsDescr.RemoveDrawingTools, new EventHandler( RemoveDrawingTools_Execute ), null ) );
		}

		public PriceAxis CreateNewPriceAxis()
		{
			PriceAxis result = new PriceAxis();
			m_PriceAxesList.Add( result );
			return result;
		}

		public void AddPriceAxis( PriceAxis axis )
		{
			m_PriceAxesList.Add( axis );
		}

		/// <summary>
		/// The selected items are collected first and deleted in a second loop, so m_Items is not
		/// being enumerated while deletion may change it.
		/// </summary>
		public void RemoveSelectedItems()
		{
			List<DrawingObject> items = new List<DrawingObject>();
			foreach( DrawingObject o in m_Items )
			{
				DrawingObject obj = o;
				if( obj.Selected )
					items.Add( obj );
			}

			foreach( DrawingObject o in items )
			{
                DrawingObject obj = o;
				obj.DeleteObject_Execute( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Converts point into value for every price axis of all added drawing objects
		/// </summary>
		/// <param name="x">x coordinate</param>
		/// <param name="y">y coordinate</param>
		/// <returns>chart point with the time and a value per price axis, null if outside the time map</returns>
		public ChartPoint GetCursorPoint ( int x, int y )
		{
			// With no price axes there is nothing to report, so null is returned even when the
			// time is known.
			if( m_PriceAxesList.Count == 0 )
				return null;

			ChartPoint result = new ChartPoint();
			// The x pixel becomes a time-map index by rounding: for example a coordinate of 4.6
			// gives index 5, which is used only if the map holds more than 5 entries; anything
			// below 0 or past the end gives null.
			int xx = (int)Math.Round( TimeAxis.Pixels_To_Coord( x, ClientRectangle ) );
			if( TimeAxis.TimeMap.Count > 0 &&
				xx < TimeAxis.TimeMap.Count && xx > -1 )
				result.Time = TimeAxis.TimeMap[xx];
			else return null;
			
			// One y value per price axis, keyed by the axis, so callers such as OnMouseMove look
			// up the axis they care about.
			foreach( PriceAxis a in m_PriceAxesList )
				result.Values.Add( a, a.Pixels_To_Coord( y, ClientRectangle ) );

			return result;
		}

		public bool RemovePriceAxis( PriceAxis axis )
		{
			return m_PriceAxesList.Remove( axis );
		}

		public void DeselectAllObjects()
		{
			foreach( DrawingObject o in DrawingObjects )
				o.Selected = false;
			Invalidate();
		}

		
		/// <summary>
		/// Hit-testing uses a 6x6 rectangle centred on the point, so a hit is found within about 3
		/// pixels of an object. Every object that reports a hit is returned, in the order they were
		/// added.
		/// </summary>
		public List<ObjectHitInfo> GetAllObjectsAtPosition( Point pt )
		{
			List<ObjectHitInfo> result = new List<ObjectHitInfo>();
			Rectangle rect = new Rectangle( pt.X - 3, pt.Y - 3, 6, 6 );
			HitTestResult htr;
			foreach( DrawingObject o in m_Items )
			{
				bool bInside = o.HitTest( rect, ClientRectangle, out htr );
				if( bInside )
					result.Add( new ObjectHitInfo( o, htr ) );
			}
			return result;
		}

		/// <summary>
		/// Finds a DrawingObject at a specified point. 
		/// Preference to selected object if intersection occured
		/// </summary>
		/// <param name="pt">Coordinate</param>
		/// <returns>DrawingObject on success, null is failure</returns>
		public DrawingObject GetObjectAtPosition( Point pt, out HitTestResult htr )
		{
			// The loop keeps overwriting the result, so without a selected hit the last hit object
			// wins; the first selected hit ends the loop. For hits [A, B selected, C] the result
			// is B, and for [A, C] with none selected it is C.
			List<ObjectHitInfo> objList = GetAllObjectsAtPosition( pt );
			// htr gets a default value so that it is assigned even when nothing is hit.
			htr = new HitTestResult();

			DrawingObject result = null;
			foreach( ObjectHitInfo ohi in objList )
			{
				result = ohi.DrawingObject;
				htr = ohi.HTR;
				if( result.Selected ) 
				{
					break;
				}
			}
			return result;
		}

		public DrawingObject GetObjectAtPosition( Point pt )
		{
			HitTestResult htr;
			return GetObjectAtPosition( pt, out htr );
		}

		public void UpdateTitleRegions()
		{
			// Nothing is laid out without a canvas font or without titled items, so the legend
			// button keeps its old place in that case.
			if( m_Canvas == null || m_TitledItems.Count == 0 )
				return;

			// Row height is the measured height of sample text plus 10%. For example, a height of
			// 13 gives (int)14.3 = 14, so rows start at y = 2, 16, 30 and so on.
			int titleHeight = (int)Graphics.FromHwnd( Handle ).MeasureString( "dummy", m_Canvas.Font ).Height;
			int titleHeightt = (int)(titleHeight * 1.1);
			Rectangle rect = new Rectangle( 2, 2, Width-2, titleHeightt );
			foreach( ITitledDO o in m_TitledItems )
			{
				o.TitleRegion = rect;
				rect.Offset( 0, titleHeightt );
			}

			// When expanded, the button goes just below the last title row. When collapsed, only
			// one title is drawn, so the button goes on the second row.
			if( m_LegendButton.Type == UI.LegendFlatButton.Types.Less )
				m_LegendButton.Location = rect.Location;
			else
			{
				m_LegendButton.Location = new Point( 2, 2 + titleHeightt );
			}

			UpdateLegendButtonHint();
		}

		/// <summary>
		/// Select all drawing objects
		/// </summary>
		void SelectAllItems_Execute( object sender, EventArgs e )
		{
			foreach( DrawingObject o in m_Items )
				o.Selected = true;
			Invalidate();
		}

		void RemoveDrawingTools_Execute( object sender, EventArgs e )
		{
			// Every object in the whole chart set is deselected first, so the following
			// RemoveSelectedItems removes only the drawing tools selected here in this panel.
			Subwindow.ChartSet.DeselectAllObjects();
			List<DrawingObject> items = new List<DrawingObject>();

			foreach( DrawingObject o in m_Items )
				if( o is DrawingTool )
				{
					o.Selected = true;
				}

			Subwindow.ChartSet.RemoveSelectedItems();
		}

		void DataWindow_Execute( object sender, EventArgs e )
		{
			
		}
		
		private void DrawGrid()
		{
			// The grid needs the chart set's options and scales, so nothing is drawn before the
			// panel is attached to one.
			if( m_Subwindow == null || m_Subwindow.ChartSet == null )
				return;

			ChartSet chartSet = Subwindow.ChartSet;

			HorizontalScale hs = m_Subwindow.ChartSet.HorizontalScale;
			VerticalScale vs = m_Subwindow.BasicVerticalScale;

            if (hs == null)
            {
                return;
            }

			// A black with alpha 50 is used for ordinary grid lines; it is kept so that horizontal
			// lines can return to it after a black level line.
			Color oldPenColor = Color.FromArgb( 50, Color.Black );
			m_Canvas.Pen.Color = oldPenColor;
			m_Canvas.Pen.Width = 1;
			m_Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			hs.UpdateTickList();
			HorizontalScale.TickListType xTicks = hs.TickList;
			foreach( HorizontalScale.TickInfo i in xTicks )
			{
				Color oldColor = m_Canvas.Pen.Color;
				Pen oldPen = m_Canvas.Pen;

				// Day-start ticks are drawn as solid black lines and depend only on the day-border
				// option. Other ticks are drawn dashed, and only when the vertical grid is on.
				if( i.bDayStart )
				{
					if( false == chartSet.ChartWindowOptions.bShowDayBorders )
                    {
						continue;
                    }

					// A separate pen is set for the day border and the previous pen is put back
					// after the line, so later ticks keep the dashed style.
					m_Canvas.Pen = new Pen( Color.Black, 1 );
					m_Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				}
				else if( false == chartSet.ChartWindowOptions.bShowVerticalGrid )
					continue;

				m_Canvas.DrawLine( new Point( i.X, 0 ), new Point( i.X, Height ) );

				if( i.bDayStart )
				{
					m_Canvas.Pen = oldPen;
				}
			}

			if( vs == null )
				return;

			vs.UpdateTickList();
			bool bHasBarSeries = vs.HasBarSeriesConnected;

			VerticalScale.TickInformation yTicks = vs.TickInfo;
			foreach( VerticalScale.ScaleTick t in yTicks.TickList )
			{
				// Special price levels are drawn black only when there are at most 6 of them and
				// the option is on. Such a level is drawn even with the horizontal grid off; other
				// lines need that option.
				bool bIsPsiLevel = yTicks.PsiLevelsCount <= 6 && t.bPsiLevel &&
							chartSet.ChartWindowOptions.bShowIntuitivePrices;
				if( bIsPsiLevel )
						m_Canvas.Pen.Color = Color.Black;
				else
						m_Canvas.Pen.Color = oldPenColor;

				if( false == bIsPsiLevel && false == chartSet.ChartWindowOptions.bShowHorizontalGrid )
					continue;
				
				// Only ticks that carry a label get a horizontal line.
				if( t.bLabel )
					m_Canvas.DrawLine( new Point( 0, t.Y ), new Point( Width, t.Y ) );
			}
		}

		
		private void DrawBackImage()
		{
			if( m_Subwindow == null )
				return;

			Bitmap backImage = m_Subwindow.ChartSet.BackImage;
            ChartSet.BackImageModeType backImageMode = m_Subwindow.ChartSet.BackImageMode;
			if( backImage == null )
				return;

			Graphics g = m_Canvas.Graphics;

			// The image is drawn only in Stretch mode; any other mode draws nothing here.
			if( backImageMode == ChartSet.BackImageModeType.Stretch )
			{
				System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();

				// Builds an identity color matrix except for entry [3,3], the alpha scale, which
				// is 0.2, so the back image is drawn at 20% opacity.
				for( int i = 0; i < 5; i++ )
					for( int j = 0; j < 5; j++ )
						if( i == j ) 
							cm[i,j] = i == 3 ? 0.2f : 1f;
						else
							cm[i,j] = 0;

				System.Drawing.Imaging.ImageAttributes imgAttri = new System.Drawing.Imaging.ImageAttributes();
				imgAttri.SetColorMatrix( cm );

				Rectangle destRect = ClientRectangle;
				// The source rectangle comes from the chart set per subwindow, so each panel shows
				// its own slice of the shared image stretched over its client area.
				Rectangle srcRect = m_Subwindow.ChartSet.GetBackRectangle( m_Subwindow );
				g.DrawImage( backImage, destRect, srcRect.X , srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, imgAttri );
			}
		}


		private void DrawTitles()
		{
			// The legend toggle only makes sense with more than one title, so it is hidden for
			// zero or one titled item and whenever titles are off.
			m_LegendButton.Visible = 
                (Subwindow.ChartSet.ShowTitles && m_TitledItems.Count > 1);

			if( m_TitledItems.Count == 0 || false == Subwindow.ChartSet.ShowTitles )
				return;

			// Collapsed mode draws only the main bar series' title, or the first title in sorted
			// order if the main series is not on this panel.
			if( m_LegendButton.Type == UI.LegendFlatButton.Types.More )
			{
				ITitledDO titledDO = m_TitledItems[0];
				foreach( ITitledDO io in m_TitledItems )
					if( io == Subwindow.ChartSet.ChartProperties.MainBarSeriesDO )
					{
						titledDO = io;
						break;
					}
				titledDO.DrawTitle();
			}
			else
				foreach( ITitledDO o in m_TitledItems )
					o.DrawTitle();
		}


		private void UpdateDataWindow()
		{
			UI.DataWindow dw = Forms.DataWindow;
			// The data window is driven by the Control key alone: holding it shows and positions
			// the window, and releasing it hides the window.
			ChartSet.DataWindowVisible = ShowDataWindow;
			if( false == ShowDataWindow )
			{
				dw.Visible = false;
			}
			else
			{
				dw.ChartSet = Subwindow.ChartSet;
				Point cursLocal = PointToClient( Cursor.Position );
				// The point may be null when the cursor is outside the time map or the panel has
				// no price axes.
				dw.ChartPoint = GetCursorPoint( cursLocal.X, cursLocal.Y );
				Point pos = Cursor.Position;
				// The window is placed 5 pixels right of and below the cursor so it does not cover
				// the point under the cursor.
				pos.Offset( 5, 5 );
				dw.SetScreenPosition( pos );
				
				// The window is not reopened after the cursor has left the panel during a capture;
				// m_bCursorOut is cleared again on the next mouse move inside.
				if( false == dw.Visible && false == m_bCursorOut ) 
				{
					dw.Show( Forms.Main );
					UpdateCapture( pos, MouseButtons == MouseButtons.Left );
				}
				dw.Redraw();
			}
		}
		/// <summary>
		/// Capture is held while the left button drags a zoom rectangle, places a drawing tool, or
		/// moves a tool through the animator. Otherwise it is held while the data window or
		/// magnifier is active and pos lies inside the client area, which includes its right and
		/// bottom edges.
		/// </summary>
		private void UpdateCapture( Point pos, bool bLMBPressed )
		{
			bool bCapture = false;

		    if (
                bLMBPressed && 
                (
                    ChartSet.Mode == ChartSet.ModeType.Zoom 
                    || ChartSet.Mode == ChartSet.ModeType.ApplyDrawingTool 
                    || null != m_DrawingToolAnimator
                )
            )
			{
				bCapture = true;
			}
            else if( ShowDataWindow || Forms.MagnifGlass.Visible )
			{
				bCapture = pos.X >= 0 && pos.X <= ClientRectangle.Width && 
							pos.Y >= 0 && pos.Y <= ClientRectangle.Height;
			}
			bool needCapture = bCapture;
			// Capture is assigned only when it changes.
			if( Capture != needCapture )
				Capture = needCapture;
		}

		/// <summary>
		/// Leaving date selection restores the normal mode and cursor and lets the training flow go
		/// on.
		/// </summary>
		private void CancelDateSelectionMode()
		{
			Main.GlobalMode.Normal();
			Cursor = Cursors.Default;
			TrainingMode.Trainer.Instance.ResumeAfterTimeSelectionOnChart();
		}

		protected void UpdateLegendButtonHint()
		{
			if( m_LegendButton.Type == UI.LegendFlatButton.Types.Less )
			{
				m_ToolTip.SetToolTip( m_LegendButton, ChartsDescr.MinimizeLegend );
			}
			else
			{
				// The expanded hint lists every title, one per line, after a leading caption.
				string hintAll = ChartsDescr.AllElements;

				foreach( ITitledDO t in m_TitledItems )
				{
					hintAll += t.TitleText + "\n";
				}

				m_ToolTip.SetToolTip( m_LegendButton, hintAll );
			}
		}

		/// <summary>
		/// Deselection covers every panel of the chart set, so at most one object in the whole set
		/// stays selected; passing null only deselects.
		/// </summary>
		protected void SelectSingleObject( DrawingObject o )
		{
			Subwindow.ChartSet.DeselectAllObjects();
			if( o != null )	o.Selected = true;
		}

		private void AddDrawingTool( DrawingTool dt )
		{
			// New tools always go on the subwindow's default price axis.
			PriceAxis pa = Subwindow.DefaultPriceAxis;
			try
			{
				AddItem( dt, pa );
				// The tool takes its points from the wire frame the user dragged, when one exists;
				// three-click tools arrive with their base points already set.
				if( ChartSet.DrawingTool.WireFrame != null )
					dt.UpdateFromWireFrame( ChartSet.DrawingTool.WireFrame );
				SelectSingleObject( dt );
			}
			catch( EmptyPriceAxisException )
			{
				// Both errors are only reported; the mode reset and wire-frame cleanup below still
				// run.
				Messenger.Error( ChartsDescr.NoBarSeriesOrIndicator );
			}
			catch( Exception e )
			{
				Messenger.Error( e.Message );
			}
			// Whatever the outcome, placement mode ends and the temporary wire frame is disposed
			// and cleared, so the next press starts fresh.
			Main.GlobalMode.Normal();
			if( ChartSet.DrawingTool.WireFrame != null )
			{
				ChartSet.DrawingTool.WireFrame.Dispose();
                ChartSet.DrawingTool.WireFrame = null;
			}
			Subwindow.ChartSet.Repaint();
		}

		// Overrides
		protected override void OnDragDrop( DragEventArgs e )
		{
			base.OnDragDrop (e);

			// Each payload kind is looked up by its exact type; a kind that is absent yields null,
			// and the chain below takes the first non-null in a fixed order: palette items,
			// indicator, bar series, bar series info, symbols.
			List<AlveNia.Indicators.UI.IndicatorPalette.ctrlIndicatorPaletteItem> ippi =(List<AlveNia.Indicators.UI.IndicatorPalette.ctrlIndicatorPaletteItem>)e.Data.GetData( typeof(List<AlveNia.Indicators.UI.IndicatorPalette.ctrlIndicatorPaletteItem>) );
			DragDropObject obj = (DragDropObject) e.Data.GetData( typeof(DragDropObject) );
			IndicatorDO indicator = ( obj != null ? (obj.DrawingObject as IndicatorDO) : null );				
			BarSeriesDO barseries = ( obj != null ? (obj.DrawingObject as BarSeriesDO) : null );

			List<ISymbol> symbols = (List<ISymbol>)e.Data.GetData( typeof(List<ISymbol>) );
			BarSeriesInfo bsi = (BarSeriesInfo)e.Data.GetData( typeof(BarSeriesInfo) );
			
			ChartSubwindow sw;

			
			if( ippi != null )
			{
				foreach( AlveNia.Indicators.UI.IndicatorPalette.ctrlIndicatorPaletteItem item in ippi )
				{
					// When bit 4 of KeyState is set, each palette item goes into a new empty
					// subwindow; otherwise all go into this one.
					sw = ( (e.KeyState & 4 ) != 0 ? 
						Subwindow.ChartSet.AddEmptySubwindow() :
						Subwindow );

					IndicatorCalcInfo calcInfo = null;
					// With nothing selected, the indicator is computed on a copy of the main bar
					// series settings, or on default settings if there is none, and follows the
					// main symbol and time frame.
					if( 0 == SelectedObjects.Length )
					{
                        BarSeriesInfo bsi1;
						if( Subwindow.ChartSet.ChartProperties.MainBarSeriesDO != null )
							bsi1 = Subwindow.ChartSet.ChartProperties.MainBarSeriesDO.BarSeriesInfo.Clone() as BarSeriesInfo;
						else
                            bsi1 = new BarSeriesInfo();

						calcInfo = new IndicatorCalcInfo( null,
						item.Indicator, item.FormalParameters.Clone() as FormalParameters, 
						bsi1 );
						calcInfo.bUseMainSymbol = true;
						calcInfo.bUseMainTimeFrame = true;
						calcInfo.ChartProperties = Subwindow.ChartSet.ChartProperties;
					}
					else
					{
						// When something is selected, only a selected BarSeriesDO supplies the
						// input; its settings are copied so the indicator does not share them, and
						// it does not follow the main symbol or time frame.
						BarSeriesDO bsdo = SelectedObjects[0] as BarSeriesDO;
						if( bsdo != null )
						{
							calcInfo = new IndicatorCalcInfo( null,
								item.Indicator, item.FormalParameters.Clone() as FormalParameters, 
								bsdo.BarSeriesInfo.Clone() as BarSeriesInfo );
							calcInfo.bUseMainSymbol = false;
							calcInfo.bUseMainTimeFrame = false;
							calcInfo.ChartProperties = Subwindow.ChartSet.ChartProperties;
						}
					}
					
					IndicatorDO.DrawingInfo di = new IndicatorDO.DrawingInfo();
					di.Pen.Color = item.Color;
					di.SetDefaultParameters( item.Indicator );

					sw.ShowIndicator( calcInfo, di );
				}
			}
			else if( indicator != null && indicator.ChartPanel != this )
			{
				Subwindow.ChartSet.MoveIndicator( indicator, Subwindow );
			}
			else if( barseries != null && barseries.ChartPanel != this )
			{
				Subwindow.ChartSet.MoveBarSeries( barseries, Subwindow );
			}
			else if( bsi != null ) 
			{
				sw = ( (e.KeyState & 4 ) != 0 ? 
						Subwindow.ChartSet.AddEmptySubwindow() :
						Subwindow );

				BarSeriesDO bsd = new BarSeriesDO();
				bsd.BarSeriesInfo = bsi;
				// Drawing defaults are filled for the target subwindow sw, which may be a new one.
				Subwindow.ChartSet.FillDefaultBarDrawingInfo( bsd.DrawingInfo, sw );
				Subwindow.ChartSet.AddBarSeries( bsd, sw );
			}
			else if( symbols != null )
			{
				// The time frame comes from preferences unless a main bar series exists. In that
				// case a selected BarSeriesDO's frame is used, or the main series' frame when the
				// first selected object is not a bar series or nothing is selected.
				TimeFrame tf = Preferences.Instance.BarSeriesTF;
				BarSeriesDO origBarSeries = Subwindow.ChartSet.ChartProperties.MainBarSeriesDO;
				if( origBarSeries != null )
				{
					if( SelectedObjects.Length > 0 )
					{
						BarSeriesDO o = SelectedObjects[0] as BarSeriesDO;
						tf = o != null ? o.BarSeriesInfo.TimeFrame : origBarSeries.BarSeriesInfo.TimeFrame;
					}
					else
					{
						tf = origBarSeries.BarSeriesInfo.TimeFrame;
					}
				}

				sw = ( (e.KeyState & 4 ) != 0 ? 
										Subwindow.ChartSet.AddEmptySubwindow() :
										Subwindow );

				// Every symbol gets its own bar series with the same time frame.
				foreach( ISymbol symbol in symbols )
				{
					ChartSet cs = Subwindow.ChartSet;
					BarSeriesDO bsd = new BarSeriesDO();

					cs.FillDefaultBarDrawingInfo( bsd.DrawingInfo, Subwindow );

					cs.FillDefaultBarSeriesInfo( bsd.BarSeriesInfo, Subwindow );
					bsd.BarSeriesInfo.Symbol = symbol;
					bsd.BarSeriesInfo.TimeFrame = tf;
					bsd.NotifyCalculationPropertiesChanged();
					
					string message;
					// The loop stops at the first symbol the subwindow refuses; series added for
					// earlier symbols stay.
					if( !Subwindow.CanAddObject( bsd, out message ) )
					{
						Messenger.Error( message ); 
						break;
					}

					cs.AddBarSeries( bsd , sw );
				}
			}
			
			// Selection made while hovering during the drag is cleared once the drop is handled.
			SelectSingleObject( null );
			m_bSelectOnDragDrop = false;
		}

		bool m_bSelectOnDragDrop = false;
		Type[] m_TypesToSelectOnDrag = null;
		protected override void OnDragEnter( DragEventArgs e )
		{
			base.OnDragEnter( e );
			List<AlveNia.Indicators.UI.IndicatorPalette.ctrlIndicatorPaletteItem>  ippi =
				(List<AlveNia.Indicators.UI.IndicatorPalette.ctrlIndicatorPaletteItem>) e.Data.GetData( typeof(List<AlveNia.Indicators.UI.IndicatorPalette.ctrlIndicatorPaletteItem>) );

			DragDropObject obj = (DragDropObject) e.Data.GetData( typeof(DragDropObject) );
			IndicatorDO indicator = ( obj != null ? ( obj.DrawingObject as IndicatorDO ) : null );				
			BarSeriesDO barseries = ( obj != null ? ( obj.DrawingObject as BarSeriesDO ) : null );

			List<ISymbol> symbols =
				(List<ISymbol>) e.Data.GetData( typeof(List<ISymbol>) );

			BarSeriesInfo bsi = (BarSeriesInfo)e.Data.GetData( typeof(BarSeriesInfo) );

			// Hover selection during the drag is turned on here and turned off for the kinds that
			// do not need a target series.
			m_bSelectOnDragDrop = true;
			if( ippi != null )
			{
				e.Effect = DragDropEffects.Copy;
				// While dragging palette items or symbols, only a BarSeriesDO under the cursor is
				// selected, marking the series the drop will use.
				m_TypesToSelectOnDrag = new Type[]{ typeof( BarSeriesDO ) }; 
			}
			else if(
					( indicator != null &&
					indicator.ChartPanel != this &&
					indicator.ChartSet == Subwindow.ChartSet ) 
					||
					( barseries != null &&
					barseries.ChartPanel != this &&
					barseries.ChartSet == Subwindow.ChartSet )
			    )
			{
				m_bSelectOnDragDrop = false;
				e.Effect = DragDropEffects.Move;
			}
			else if( bsi != null )
			{
				m_bSelectOnDragDrop = false;
				e.Effect = DragDropEffects.Copy;
			}
			else if( symbols != null )
			{
				e.Effect = DragDropEffects.Copy;
				m_TypesToSelectOnDrag = new Type[]{ typeof( BarSeriesDO ) };
			}
			else
			{
				m_bSelectOnDragDrop = false;
				e.Effect = DragDropEffects.None;
			}
		}

		protected override void OnDragLeave( EventArgs e )
		{
			base.OnDragLeave(e);
			m_bSelectOnDragDrop = false;
			m_TypesToSelectOnDrag = null;
			SelectSingleObject( null );
		}

		protected override void OnDragOver( DragEventArgs e )
		{
			base.OnDragOver(e);

			// Hover selection picks the object under the cursor only if its exact type is listed;
			// subclasses of a listed type do not match.
			if( m_bSelectOnDragDrop )
			{
				Point pt = PointToClient( new Point( e.X, e.Y ) );
				DrawingObject obj = GetObjectAtPosition( pt );
				if( obj != null && m_TypesToSelectOnDrag != null )
				{
					foreach( Type t in m_TypesToSelectOnDrag )
						if( t == obj.GetType() )
						{
							SelectSingleObject( obj );
							break;
						}
				}
				else
					SelectSingleObject( null );
			}
		}


		private int m_FilterCount = 0;
		/// <summary>
		/// A filter is added on each enter and counted, so that OnMouseLeave can remove the same
		/// number of registrations.
		/// </summary>
		protected override void OnMouseEnter( EventArgs e )
		{
			Application.AddMessageFilter( this );
			m_FilterCount++;
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			// Removes as many registrations as were counted, leaving m_FilterCount at zero.
			while( m_FilterCount > 0 )
			{
				Application.RemoveMessageFilter( this );
				m_FilterCount--;
			}

			// Leaving the panel hides the data window, releases capture and clears the cursor time
			// and value in the status bar.
			Forms.DataWindow.Hide();
			ChartSet.DataWindowVisible = false;
			Capture = false;
			base.OnMouseLeave (e);
			Forms.Main.tslCursorTime.Text = "";
			Forms.Main.tslCursorValue.Text = "";

			if( ChartSet.ShowCrossHair )
			{
				Subwindow.ChartSet.HideCrosshair();
			}
			if( ChartSet.Mode == ChartSet.ModeType.MagnifGlass )
			{
				Forms.MagnifGlass.Hide();
			}
		}


		private bool m_bCursorOut = false;

		private RectangleWireFrame m_ZoomRectangle = null;

		
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );

			try
			{
				switch( e.Button )
				{
					case MouseButtons.Left:

						switch( ChartSet.Mode )
						{
							case ChartSet.ModeType.DateSelection:
							{
								// A click outside the time map is ignored and date selection stays
								// active; otherwise the chosen time is passed on and the mode
								// ends.
								ChartPoint pt = GetCursorPoint( e.X, e.Y );
								if( pt == null )
									return;
								DateTime tm = pt.Time;

								Forms.TrainingSettings.SetStartingTime( tm );

								CancelDateSelectionMode();
								break;
							}
							case ChartSet.ModeType.Zoom:
								// The zoom rectangle starts with both corners at the press point;
								// mouse moves resize it and OnMouseUp zooms to its x span.
								m_ZoomRectangle = new RectangleWireFrame( this, e.Location, e.Location );
								m_ZoomRectangle.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
								m_ZoomRectangle.SetResizeMode( 1 );
								break;
							case ChartSet.ModeType.ApplyDrawingTool:
								// These checks throw so that the catch below shows the message and
								// no wire frame or click list is started.
								if( Subwindow.ContainsOnlyRelativeStrength )
									throw new Exception( ChartsDescr.CantAddObjectToRS );
								if( Subwindow.PercentChangeMode && DrawingTool.IsPriceBased( ChartSet.DrawingTool.Type ) )
									throw new Exception( ChartsDescr.CantDoWithPercentChangeMode );
								if( Subwindow.DefaultPriceAxis == PriceAxis.EmptyAxis ||
									Subwindow.ChartSet.ChartProperties.MainBarSeriesDO.Bars == null )
									throw new Exception( ChartsDescr.NoBarSeriesOrIndicator );
								switch( ChartSet.DrawingTool.SetupType )
								{
									// Click-drag-click tools start their wire frame at the press
									// point and are created on release in OnMouseUp.
									case DrawingToolSetupType.ClickDragClick:
										ChartSet.DrawingTool.WireFrame = DrawingToolFactory.Instance.CreateWireFrame( ChartSet.DrawingTool.Type, this, e.Location );
										break;
									case DrawingToolSetupType.ThreeClicks:
										// The click lists are created on the first press only;
										// OnMouseClick collects each point into them.
										if( ChartSet.DrawingTool.PlaneClicks == null )
										{
											ChartSet.DrawingTool.PlaneClicks = new List<PlanePoint>();
											ChartSet.DrawingTool.TemporaryWireFrames = new List<WireFrame>();
										}
										break;
								}
								break;
							default:
								HitTestResult htr;
								DrawingObject o = GetObjectAtPosition( e.Location, out htr );
								if( o != null )
								{
									DrawingTool doo = o as DrawingTool;
									// Pressing an unselected object selects it alone; pressing one
									// that is already selected keeps any multi-selection.
									if( false == o.Selected )
									{
										SelectSingleObject( o );
									}
									if( doo != null )
									{
										DrawingToolHTR dtHTR = htr as DrawingToolHTR;
										// Drawing tools are moved or resized through the animator,
										// using the hit detail to tell which; other objects can
										// only be dragged out to another panel.
										m_DrawingToolAnimator = new DrawingToolAnimator( doo, dtHTR, e.Location );
									}
									else
									{
										Invalidate();
										m_DragDropInfo = new DragDropInfo( o, e.Location );
									}
								}
								else
								{
									// Pressing empty space clears the selection.
									DeselectAllObjects();
								}

                                
								break;
								
						}

						break;
					case MouseButtons.Right:
						if( ChartSet.Mode == ChartSet.ModeType.DateSelection )
							CancelDateSelectionMode();
						break;
				}


			}
			catch( Exception exc )
			{
				// Failed checks and other errors raised during a press are reported as a message
				// box and do not reach the caller.
				Messenger.Error( exc.Message );
			}
		}

		private DrawingToolAnimator m_DrawingToolAnimator = null;
		
		DragDropInfo m_DragDropInfo = null;
		
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp (e);

			if( e.Button == MouseButtons.Left )
			{
				switch( ChartSet.Mode )
				{
					case ChartSet.ModeType.Zoom:
						// Only the x coordinates of the rectangle are used, so zooming changes the
						// time range alone.
						TimeAxis.Zoom( m_ZoomRectangle.Point1.X, m_ZoomRectangle.Point2.X, ClientRectangle );
						Main.GlobalMode.Normal();
						Cursor = Cursors.Default;
						Forms.Main.tslBackgroundAction.Text = "";
						m_ZoomRectangle.Dispose();
						m_ZoomRectangle = null;
						break;

					case ChartSet.ModeType.ApplyDrawingTool:
						switch( ChartSet.DrawingTool.SetupType )
						{
							case DrawingToolSetupType.ClickDragClick:
                            {
                                DrawingTool dt1 =
                                    DrawingToolFactory.Instance.CreateObject(ChartSet.DrawingTool.Type);
                                // The tool is created on release; AddDrawingTool copies the
                                // dragged wire frame into it and then disposes that frame.
                                AddDrawingTool(dt1);
                            }
						    break;
						}
						break;
				}


				// Any move or resize in progress is finished here, and the animator is dropped so
				// the next press starts new.
				if( m_DrawingToolAnimator != null )
				{
					if( m_DrawingToolAnimator.CurrentAction != DrawingToolAnimator.Action.None )
						m_DrawingToolAnimator.FinishAction();
					m_DrawingToolAnimator = null;
				}

				UpdateCapture( e.Location, false );
				m_DragDropInfo = null;
			}
		}

		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );

			ChartSet cs = Subwindow.ChartSet;

			// e.Delta * lines / 120 is integer arithmetic. One notch of 120 with 3 scroll lines
			// gives 3; with a visible width of 200 the next line gives 200 * 3 / 40 = 15.
			double delta = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
			delta = (double)( (int)cs.TimeAxis.VisibleRange.Width ) * delta / 40;
			if( ModifierKeys == Keys.Shift )
			{
				AbstractAxis.Range vr = cs.TimeAxis.VisibleRange;

				// The cursor's position across the panel, kept within 0..1, splits the zoom
				// between the left and right edges so the time under the cursor stays in place.
				double x = (double)e.X / (double)ClientRectangle.Width;
				x = Math.Max( 0, Math.Min( 1, x ) );

				double anchor = vr.Min + vr.Width * x;
				double minDist = vr.Width / (double)10;

				// With x = 0.5 and delta = 15, each side gets 7.5. A positive share is set to 0
				// when the anchor is within a tenth of the width of that edge, so the range stops
				// shrinking there.
				double d1 = x * delta;
				if( d1 > 0 )
					if( Math.Abs( vr.Min - anchor ) < minDist )
						d1 = 0;
				double d2 = ( 1 - x ) * delta;
				if( d2 > 0 )
					if( anchor + minDist >= vr.Max )
						d2 = 0;

				cs.TimeAxis.ZoomCustom( d1, d2 );
			}			
			else
				cs.ScrollContents( - delta );
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );

			m_bCursorOut = false;

			// During a capture, leaving the client area hides the data window, rechecks capture
			// and skips the rest of the move handling.
			if( Capture )
			{
				Point cp = PointToClient( Cursor.Position );
				if( !( cp.X >= 0 && cp.X <= ClientRectangle.Width && 
					cp.Y >= 0 && cp.Y <= ClientRectangle.Height ) )
				{
					m_bCursorOut = true;
					Forms.DataWindow.Hide();
					UpdateCapture( cp, e.Button == MouseButtons.Left );
					return;
				}
			}

			Cursor = ( ChartSet.Mode == ChartSet.ModeType.Normal ? Cursors.Default : Main.GlobalMode.ModeCursor );

			HitTestResult htr;
			// Hover cursors apply only in normal mode: an unselected object shows the select
			// cursor, and a selected drawing tool shows resize or move depending on whether a
			// resize point is under the cursor.
			if( Cursor == Cursors.Default )
			{
				DrawingObject o = GetObjectAtPosition( e.Location, out htr );
				if( o != null )
				{
					if( false == o.Selected )
					{
						Cursor = Main.AmpleCursors.SelectOnChart;
					}
					else
					{
						if( o is DrawingTool )
						{
							if( (htr as DrawingToolHTR).ResizePointHit )
								Cursor = Main.AmpleCursors.ResizeDrawingTool;
							else
								Cursor = Main.AmpleCursors.MoveDrawingTool;
						}
					}
				}
			}
			
			// Dragging a non-tool object more than 10 pixels in either direction starts a drag
			// that other panels can accept. The press info is cleared afterwards so only one drag
			// starts per press.
			if( e.Button == MouseButtons.Left &&
				m_DragDropInfo != null &&
				(
				Math.Abs( m_DragDropInfo.StartPos.X - e.X ) > 10 ||
				Math.Abs( m_DragDropInfo.StartPos.Y - e.Y ) > 10 
				)
				)
			{
				DoDragDrop( new DragDropObject( m_DragDropInfo.Object ),
			        DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link							
				          );

				m_DragDropInfo = null;
			}

			if( ChartSet.Mode == ChartSet.ModeType.Zoom )
			{
				if( e.Button == MouseButtons.Left )
				{
					if( m_ZoomRectangle != null )
						m_ZoomRectangle.OnCursorMove( this, e );
				}
			}

			if( ChartSet.Mode == ChartSet.ModeType.ApplyDrawingTool )
			{
				if( e.Button == MouseButtons.Left )
				{
					switch( ChartSet.DrawingTool.SetupType )
					{
						case DrawingToolSetupType.ClickDragClick:
							if( ChartSet.DrawingTool.WireFrame != null )
								ChartSet.DrawingTool.WireFrame.OnCursorMove( this, e );
							break;
					}
				}
			}

			if( ChartSet.Mode == ChartSet.ModeType.MagnifGlass )
			{
				UI.frmMagnifGlass mg = Forms.MagnifGlass;

				// The magnifier uses a single selected bars-related object, or else the first
				// selected one under the cursor, or else the last one hit.
				DrawingObject dob = SelectedObjects.Length == 1 ? SelectedObjects[0] : null;
				BarsRelatedDrawingObject brdo = null;
				if( dob as BarsRelatedDrawingObject != null )
				{
					brdo = dob as BarsRelatedDrawingObject;
				}
				else
				{
					List<ObjectHitInfo> ooo = GetAllObjectsAtPosition( e.Location );
					foreach( ObjectHitInfo ohi in ooo )
					{
						dob = ohi.DrawingObject;
						if( dob is BarsRelatedDrawingObject )
							brdo = dob as BarsRelatedDrawingObject;
						if( brdo != null && brdo.Selected )
							break;
					}
				}

				// The magnifier is shown only for time frames above one minute and when the
				// object's time map has entries; in every other case it is hidden.
				if( brdo != null && 
					brdo.GetBarSeriesInfo().TimeFrame > TimeFrame.TF_MINUTE &&
					brdo.TimeAxis.TimeMap.Count > 0 )
				{
					BarSeriesInfo bsi = brdo.GetBarSeriesInfo();
					DateTime time = brdo.TimeAxis.FindClosestTime( brdo.TimeAxis.Pixels_To_Coord( e.Location.X, ClientRectangle ) );
					mg.SetCalcProperties( bsi, time );

					if( brdo is BarSeriesDO )
					{
					   mg.DrawingInfo = (brdo as BarSeriesDO).DrawingInfo;
					}
						
					Point pos = Cursor.Position;
					pos.Offset( 5, 5 );
					mg.SetScreenPosition( pos );

					if( false == mg.Visible )
						mg.Show( Forms.Main );				
				}
				else
				{
					if( mg.Visible )
						mg.Hide();
				}
			}
			
			if( ChartSet.ShowCrossHair || ShowDataWindow )
			{
				Subwindow.ChartSet.DrawCrosshair( this, e.Location );
			}
			
			if( m_DrawingToolAnimator != null ) 
			{ 
				if( e.Button == MouseButtons.Left ) 
				{ 
                    // The first move with the button down starts the move or resize; later moves
                    // drive it.
                    if (m_DrawingToolAnimator.CurrentAction == DrawingToolAnimator.Action.None)
                    {
                        bool startres = m_DrawingToolAnimator.StartAction();
                    }
					else
						m_DrawingToolAnimator.OnCursorMove( this, e );
					Cursor = m_DrawingToolAnimator.CurrentAction == DrawingToolAnimator.Action.Move ? 
						Main.AmpleCursors.MoveDrawingTool : Main.AmpleCursors.ResizeDrawingTool; 
				} 
			}

			ChartPoint cursorPt = GetCursorPoint( e.X, e.Y );
			if( cursorPt != null )
			{
				DateTime tm = cursorPt.Time;
				// A time of exactly midnight is shown as the date alone; any other time of day
				// adds the short time.
				if( tm.TimeOfDay.TotalMinutes > 0 )
					Forms.Main.tslCursorTime.Text = 
                        tm.ToShortDateString() + "  " + tm.ToShortTimeString();
				else
					Forms.Main.tslCursorTime.Text = tm.ToShortDateString();
			}
			else
				Forms.Main.tslCursorTime.Text = "";

			if( cursorPt != null )
			{
				DrawingObject[] dobs = SelectedObjects;
				PriceAxis priceAxis = null;
				// The value shown comes from the first selected object that has a price axis, or
				// else from the panel's first axis. A non-null cursorPt means the axis list is not
				// empty, so an axis is always found.
				if( dobs.Length > 0 )
				{
					int iii = 0;
					while( iii < dobs.Length && dobs[iii].PriceAxis == null )
						iii++;
					if( iii < dobs.Length )
						priceAxis = dobs[iii].PriceAxis;
				}

				if( priceAxis == null && m_PriceAxesList.Count > 0 )
                {
					priceAxis = m_PriceAxesList[0];
                }
				double yy;
				// If the chosen axis is not in the cursor point, for example one not registered
				// with this panel, the previous value text is left unchanged.
				if( cursorPt.Values.TryGetValue( priceAxis, out yy ) )
					Forms.Main.tslCursorValue.Text = 
                        string.Format( "{0:F4}", yy );
			}
			else
				Forms.Main.tslCursorValue.Text = "";

			UpdateDataWindow();
			UpdateCapture( e.Location, e.Button == MouseButtons.Left );
		}

		protected override void OnMouseDoubleClick( MouseEventArgs e )
		{
			base.OnMouseDoubleClick (e);

			if( e.Button == MouseButtons.Left )
			{
				DrawingObject o = GetObjectAtPosition( e.Location );
                if (o != null)
				{
					o.EditProperties_Execute( this, EventArgs.Empty );

					UsageStatistics.Stats.Instance.IncCounter("Charts").IncCounter("ObjectsPropertiesView");
				}
				else
				{
					Forms.ChartWindowOptions.ChartSet = Subwindow.ChartSet;
					Forms.ChartWindowOptions.ShowDialog();
				}
			}
		}

		protected override void OnMouseClick( MouseEventArgs e )
		{
			base.OnMouseClick (e);

			// Ends any move or resize left over from the press before the click is handled.
			if( m_DrawingToolAnimator != null )
			{
				if( m_DrawingToolAnimator.CurrentAction != DrawingToolAnimator.Action.None )
					m_DrawingToolAnimator.FinishAction();
				m_DrawingToolAnimator = null;
			}

			if( ChartSet.Mode == ChartSet.ModeType.ApplyDrawingTool && e.Button == MouseButtons.Left)
			{
				switch( ChartSet.DrawingTool.SetupType )
				{
					case DrawingToolSetupType.ThreeClicks:
						if( m_TimeAxis != null && m_PriceAxesList.Count > 0 )
						{
							WireFrame wf = DrawingToolFactory.Instance.CreateWireFrame( ChartSet.DrawingTool.Type, this, e.Location );
							wf.DrawFull();
							ChartSet.DrawingTool.TemporaryWireFrames.Add( wf );

							// Each click is stored as a time coordinate plus a price on the
							// panel's first price axis; a visible wire frame marks it until the
							// tool is made.
							double time = m_TimeAxis.Pixels_To_Coord( e.Location.X, ClientRectangle );
							double price = m_PriceAxesList[0].Pixels_To_Coord( e.Location.Y, ClientRectangle ); 
                            PlanePoint pt = new PlanePoint( time, price, m_TimeAxis );

							ChartSet.DrawingTool.PlaneClicks.Add( pt );

							// The third click creates the tool from the three points and clears
							// the temporary data, so a fourth click starts a new set.
							if( ChartSet.DrawingTool.PlaneClicks.Count == 3 )
							{
								DrawingTool dt = DrawingToolFactory.Instance.CreateObject( ChartSet.DrawingTool.Type );
								dt.SetUpBasePoints( ChartSet.DrawingTool.PlaneClicks );
								ChartSet.DrawingTool.ClearTemporaryData();
								AddDrawingTool( dt );
							}
						}
						break;
				}
			}
			
			DrawingObject o = GetObjectAtPosition( e.Location );

			// The context menu is rebuilt on every right click from the object's actions, then the
			// panel's own, then those of its parent controls.
			if( e.Button == MouseButtons.Right )
			{
                if (popupMenu != null)
                {
                    popupMenu.Items.Clear();
                }

				List<UserActionList> list;
				UserActionList actList = new UserActionList();

				if( o != null )
				{
					// Right-clicking an unselected object selects it alone so its actions apply to
					// it.
					if( false == o.Selected )
						SelectSingleObject( o );
					o.PopulateActions( actList );
				}
				actList.AddToContextMenu( popupMenu, false );
				actList.Clear();
				PopulateActions( actList );
				actList.AddToContextMenu( popupMenu, true );
				actList.Clear();
				list = new List<UserActionList>();
				ActionCollector.PopulateActionsFromParents( this, list );
				foreach( UserActionList l in list )
				    l.AddToContextMenu( popupMenu, true );

				popupMenu.Show( this, e.Location );
			}

			Invalidate();

		}

		protected override void OnResize( EventArgs e )
		{
			// Title rows span the panel's width, so they are laid out again on each resize.
			UpdateTitleRegions();
			Invalidate();
		}

		protected override void OnPaint( PaintEventArgs pe )
		{
			// Paint order matters. The back image goes first, price ranges are updated before
			// objects draw, the grid is drawn over the objects, and titles are drawn last.
			// A paint can start inside another one (under Mono a child's Visible change paints at once):
			// the outer paint's Graphics is given back to the canvas when this one ends.
			Graphics outerGraphics = m_Canvas.Graphics;
			m_Canvas.Graphics = pe.Graphics;

			m_Canvas.BrushColor = Color.White;
			m_Canvas.Clear();

			DrawBackImage();

			if( Subwindow.BarSeriesList.Count == 1 )
			{
				ISymbol symbol = Subwindow.BarSeriesList[0].BarSeriesInfo.Symbol;
				if( symbol != null )
				{
					ClassSign sign = ClassSignContainer.Instance.FindSighnByName( symbol.Properties.MarketSector );
					if( sign != null )
					{
						Bitmap bm = sign.Bitmap;
						if( bm != null )
							m_Canvas.Graphics.DrawImage( bm, new Rectangle( 2, ClientRectangle.Height - 34, 32, 32 ) );
					}
				}
			}

			foreach( PriceAxis pa in m_PriceAxesList )
			{
				pa.UpdateVisibleRange();
			}

			foreach( DrawingObject o in m_Items )
			{
				if( o.Visible )
					o.Draw( ClientRectangle );
			}

			DrawGrid();

			DrawTitles();
			
			m_Canvas.Graphics = outerGraphics;
			base.OnPaint( pe );
		}

		// DI.ITitledDO
		void titledItem_TitleChanged( object sender, EventArgs e )
		{
			// A changed title can change the sort order, so the list is re-sorted and the rows are
			// laid out again.
			m_TitledItems.Sort( new TitiledDOComparer() );
			UpdateTitleRegions();

			Invalidate();
		}

		void m_LegendButton_MouseLeave( object sender, EventArgs e )
		{
			// Clearing the tooltip on leave and rebuilding it on enter keeps the expanded hint in
			// step with the current titles.
			m_ToolTip.SetToolTip( m_LegendButton, "" );
		}

		void m_LegendButton_MouseEnter( object sender, EventArgs e )
		{
			UpdateLegendButtonHint();
		}

		void m_LegendButton_Click( object sender, EventArgs e )
		{
			// Toggles between expanded and collapsed, then lays out the rows for the new state and
			// repaints.
			m_LegendButton.Type =
				m_LegendButton.Type == UI.LegendFlatButton.Types.Less ? 
			    UI.LegendFlatButton.Types.More : 
				UI.LegendFlatButton.Types.Less;
			UpdateTitleRegions();
			Invalidate();
			// Focus goes to the hidden button so the legend button does not keep focus after the
			// click.
			m_FocusResetButton.Focus();

			UpdateLegendButtonHint();

		}

		// IMessageFilter
		public bool PreFilterMessage( ref Message m )
		{
			// Key-down and key-up messages for Control or Shift refresh the data window at once,
			// so it shows or hides without waiting for a mouse move.
			if( (m.Msg == 0x100 || m.Msg == 0x101 ) && ( m.WParam == (IntPtr)Keys.ControlKey || m.WParam == (IntPtr)Keys.ShiftKey ) )
			{
				UpdateDataWindow();
			}

			// Returning false lets every message continue to its target.
			return false;
		}

		/// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ContextMenuStrip popupMenu;
		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.popupMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.SuspendLayout();
			// 
			// popupMenu
			// 
			this.popupMenu.Name = "popupMenu";
			this.popupMenu.Size = new System.Drawing.Size( 61, 4 );
			// 
			// ChartPanel
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.Name = "ChartPanel";
			this.Size = new System.Drawing.Size( 460, 360 );
			this.ResumeLayout( false );

		}
		#endregion
	}
}
