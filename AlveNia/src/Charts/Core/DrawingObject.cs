using System;
using System.Drawing;
using AlveNia.CommonTypes;
using AlveNia.Charts.GraphicsEngine;

namespace AlveNia.Charts.Core
{
    /// <summary>
    /// Provides basic chart drawing functionality.
    /// </summary>
    /// <remarks>All drawings are organized in chartsets.
    /// User can switch off drawn objects. If they are switched off - there is no any trace of them on the screen.
    /// Settings of each object (pen,brush,lable position etc.) are described in one special object.
    /// </remarks>
    public abstract class DrawingObject : IUserActionProvider, ReadWriteLib.IReadWritable
	{
        #region Public events

        /// <summary>
        /// Is fired when price axis is changed.
        /// </summary>
        public event EventHandler PriceAxisChanged;

        /// <summary>
        /// Is called when item is deleted from panel.
        /// </summary>
        public event EventHandler Deleted;

        #endregion

        #region Protected members

        private Canvas m_Canvas = null;
        private TimeAxis m_TimeAxis = null;
        private PriceAxis m_PriceAxis = null;
        /// <summary>
        /// Shows that item is selectedin the chart panel
        /// </summary>
        protected bool m_Selected = false;

        /// <summary>
        /// Shows that item is connected to chart panel.
        /// </summary>
        protected ChartPanel m_ChartPanel = null;
        #endregion

        #region Public properties

        /// <summary>
        /// Gets and sets current canvas.
        /// </summary>
        /// <remarks>It is necessary to define Draw method.</remarks>
        public Canvas Canvas
        {
            get { return m_Canvas; }
            set { m_Canvas = value; }
        }

        /// <summary>
        /// Gets and assign time axis.
        /// </summary>
        public TimeAxis TimeAxis
        {
            get { return m_TimeAxis; }
            set
            {
                // Unsubscribe runs while the old axis is still stored, because
                // OnTimeAxisDisconnected reads this.TimeAxis. It runs whenever an axis was
                // stored, including when switching directly from one axis to another.
                if( m_TimeAxis != null ) OnTimeAxisDisconnected();
                m_TimeAxis = value;
                // Subscribe after storing, since OnTimeAxisAssigned reads this.TimeAxis. Assigning
                // the same axis twice unsubscribes first, so it stays subscribed once.
                if( value != null ) OnTimeAxisAssigned();
            }
        }

        /// <summary>
        /// Gets and assign price axis for this chart panel.
        /// </summary>
        public virtual PriceAxis PriceAxis
        {
            get { return m_PriceAxis; }
            set
            {
                // The shared EmptyPriceAxis is refused outright. Null is accepted, and the
                // coordinate conversions then fail.
                if( value == PriceAxis.EmptyAxis ) throw new EmptyPriceAxisException();
                // Reassigning the same axis raises no PriceAxisChanged event.
                if( m_PriceAxis == value ) return;
                m_PriceAxis = value;
                Raise_PriceAxisChanged();
            }
        }

        /// <summary>
        /// Determines if item is selected on chart panel.
        /// </summary>
        public virtual bool Selected
        {
            get { return m_Selected; }
            set {
                m_Selected = value;
            }
        }

        /// <summary>
        /// Specifies chart panel.
        /// </summary>
        public virtual ChartPanel ChartPanel
        {
            get { return m_ChartPanel; }
            set
            {
                if( m_ChartPanel == value ) return;
                ChartPanel oldChart = m_ChartPanel;
                // Detaching from a panel raises Deleted, and it does so before the field is
                // cleared, so handlers still see the old panel. Moving straight to another panel
                // does not raise Deleted.
                if( value == null ) OnDisconnected();
                m_ChartPanel = value;
                // The previous panel is passed along so an override can move state from it. It is
                // null on the first connection.
                if( m_ChartPanel != null ) OnConnected( oldChart );
            }
        }

        /// <summary>
        /// Gets chartset containig chart panel.
        /// </summary>
        public ChartSet ChartSet
        {
            // Requires the panel to have a Subwindow; null only when no panel is attached.
            get { return m_ChartPanel != null ? m_ChartPanel.Subwindow.ChartSet : null; }
        }

        #endregion

        #region Properties

        private bool m_bVisible = true;
        /// <summary>
        /// Shows if object is visible on the chart.
        /// </summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                // Every assignment repaints, even when the value has not changed; nothing is drawn
                // while detached from a panel.
                RedrawChartset();
            }
        }

        /// <summary>
        /// Redraws chart panel.
        /// </summary>
        public void RedrawChartset()
        {
            // Repaints the whole chart set, not only this panel.
            if( m_ChartPanel != null ) m_ChartPanel.Subwindow.ChartSet.Repaint();
        }

        #endregion

        /// <summary>
        /// Is called after chart panel is disconnected.
        /// </summary>
        protected virtual void OnDisconnected()
        {
            Raise_Deleted();
        }

        /// <summary>
        /// Is called after chart panel is connected.
        /// </summary>
        /// <param name="oldPanel">Panel connected befor new one was connected or <b>null</b>.</param>
        protected virtual void OnConnected( ChartPanel oldPanel )
        {
        }

        /// <summary>
        /// Subscribes to coordinate updates of the assigned time axis.
        /// </summary>
        public virtual void OnTimeAxisAssigned()
        {
            this.TimeAxis.CoordinatesUpdated += new EventHandler( TimeAxis_CoordinatesUpdated );
        }

        /// <summary>
        /// Unsubscribes from coordinate updates of the time axis.
        /// </summary>
        public virtual void OnTimeAxisDisconnected()
        {
            this.TimeAxis.CoordinatesUpdated -= new EventHandler( TimeAxis_CoordinatesUpdated );
        }

        #region Abstract methods and properties

        /// <summary>
        /// Determines if drawn object can be saved to workspace.
        /// </summary>
        abstract public bool CanBeSavedInWorkspace { get; }

        /// <summary>
        /// Draws graphics.
        /// </summary>
        /// <param name="drawRect">Rectangle for drawing.</param>
        abstract public void Draw( Rectangle drawRect );

        /// <summary>
        /// Determines hit test.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="drawRect"></param>
        /// <param name="htr"></param>
        /// <returns></returns>
        abstract public bool HitTest( Rectangle rect, Rectangle drawRect,out HitTestResult htr);

        /// <summary>
        /// Determines min and max values of item.
        /// </summary>
        abstract public AbstractAxis.Range GetPriceRange();

        /// <summary>
        /// Is called from table which contains drawing's properties.
        /// </summary>
        abstract public void EditProperties_Execute(object sender, EventArgs e);
        #endregion

        #region Protected methods

        /// <summary>
        /// Raises Deleted event.
        /// </summary>
        protected void Raise_Deleted()
        {
            if( Deleted != null ) Deleted( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises PriceAxisChanged event.
        /// </summary>
        protected void Raise_PriceAxisChanged()
        {
            if( PriceAxisChanged != null ) PriceAxisChanged( this, EventArgs.Empty );
        }

        abstract protected void TimeAxis_CoordinatesUpdated( object sender, EventArgs e );
        #endregion

        #region Public methods

        /// <summary>
        /// Populates context menu for chart.
        /// </summary>
        /// <param name="actList"></param>
        public virtual void PopulateActions( UserActionList actList )
        {
            actList.Add( new UserAction( ChartsDescr.ActProperties, new EventHandler( EditProperties_Execute ), null ) );
            actList.Add( new UserAction( ChartsDescr.ActDeleteObject, new EventHandler( DeleteObject_Execute ), null ) );
        }

        /// <summary>
        /// Deletes current drawed obect.
        /// </summary>
        public virtual void DeleteObject_Execute( object sender, EventArgs e)
        {
            // Throws if the object is not attached to a panel. The panel's RemoveItem is expected
            // to end up clearing ChartPanel, which raises Deleted.
            m_ChartPanel.RemoveItem( this );
        }

        /// <summary>
        /// Converts plane coord to screen.
        /// </summary>
        /// <param name="planePt"></param>
        /// <param name="drawRect"></param>
        /// <returns></returns>
        public Point PlaneToScreen( PlanePoint planePt, Rectangle drawRect )
		{
            // A detached object maps every point to the origin instead of touching axes that may
            // not be set.
            if (this.ChartPanel == null)
            {
                return new Point(0, 0);
            }
			// Both axes must be assigned while a panel is attached; there is no null check here.
			int x = m_TimeAxis.Coord_To_Pixels( planePt.X, drawRect );
			int y = m_PriceAxis.Coord_To_Pixels( planePt.Y, drawRect );
			return new Point( x, y );
		}

		/// <summary>
		/// Converts screen coords to plane.
		/// </summary>
		/// <param name="screenPt"></param>
		/// <param name="drawRect"></param>
		/// <returns></returns>
		public PlanePoint ScreenToPane( Point screenPt, Rectangle drawRect )
		{
            if (this.ChartPanel == null)
            {
                // The detached fallback still hands over m_TimeAxis, which may be null.
                return new PlanePoint(0, 0, m_TimeAxis);
            }
            double x = m_TimeAxis.Pixels_To_Coord(screenPt.X, drawRect);
			double y = m_PriceAxis.Pixels_To_Coord( screenPt.Y, drawRect );
			return new PlanePoint( x, y, m_TimeAxis );
		}

		/// <summary>
		/// Converts plane coords to screen.
		/// </summary>
		/// <param name="planePt"></param>
		/// <returns></returns>
		public Point PlaneToScreen( PlanePoint planePt)
		{
            // Unlike the overload with a rectangle, this one needs a panel for ClientRectangle and
            // throws when detached.
            return PlaneToScreen(planePt, m_ChartPanel.ClientRectangle);
		}

		/// <summary>
		/// Converts plane coords to screen.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public Point PlaneToScreen( double x, double y )
		{
			return PlaneToScreen( new PlanePoint( x, y, m_TimeAxis ) );
		}

		/// <summary>
        /// Converts screen coords to plane.
        /// </summary>
        /// <param name="screenPt"></param>
        /// <returns></returns>
		public PlanePoint ScreenToPane( Point screenPt )
		{
            // Throws when detached, for the same reason as the parameterless PlaneToScreen.
            return ScreenToPane(screenPt, m_ChartPanel.ClientRectangle);
		}


		#endregion

        #region IReadWritable Members

        ReadWriteLib.ReadWriteHelper m_RW = null;

        /// <summary>
        /// Returns read/write helper.
        /// </summary>
        public virtual ReadWriteLib.ReadWriteHelper RW_Helper
        {
            // Created lazily once and then cached, so later overrides of Write/Read_v1 are bound
            // through these virtual delegates.
            get {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteLib.ReadWriteHelper(new ReadWriteLib.WriteDelegate(this.Write), new ReadWriteLib.ReadDelegate(this.Read_v1));
                }
                    return m_RW; 
            }
        }

        /// <summary>
        /// Returns version of data structure.
        /// </summary>
        public virtual ReadWriteLib.RW_Version RW_Version
        {
            get
            {
                // Version 1 pairs with Read_v1. Subclasses that add fields should raise this and
                // supply a matching reader.
                return new ReadWriteLib.RW_Version(1);
            }
        }

        /// <summary>
        /// Reads object of version1.
        /// </summary>
        /// <param name="rw"></param>
        public virtual void Read_v1(ReadWriteLib.ReadWriter rw)
        {
            // Only the selection flag is persisted at this level. Visibility and axis links are
            // not stored.
            rw.Read("Selected", ref m_Selected);
        }

        /// <summary>
        /// Writes object.
        /// </summary>
        /// <param name="rw"></param>
        public virtual void Write(ReadWriteLib.ReadWriter rw)
        {
            // The key must stay "Selected" to match Read_v1.
            rw.Write("Selected", m_Selected);
        }
        #endregion
    }
}
