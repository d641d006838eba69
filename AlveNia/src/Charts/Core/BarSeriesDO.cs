/*
 * Draws one price series on a chart panel, either as open-high-low-close bars or as a line through
 * closes, and also draws its title, answers hit tests, reports its visible price range and saves
 * itself through ReadWriter. Bars inherited from the base class are mapped by Initialize into
 * m_Points, a list sorted by time-axis coordinate. Draw, HitTest, GetPriceRange and BasePrice then
 * use FindClosest on that list to find the visible index range. The series that IsMain is true for
 * calls SubscribeToBarsUpdate, while any other series calls UpdateBars and can copy the chart's
 * symbol or time frame through the ConnectionInfo flags whenever ChartProperties raises Changed.
 * Property setters raise PropertiesChanged, DrawingInfoChanged and TitleChanged so listeners can
 * refresh.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using AlveNia.Symbols;
using System.Windows.Forms;
using AlveNia.UsageStatistics;
using AlveNia.Symbols.Data;
using AlveNia.CommonTypes;
using ReadWriteLib;
using AlveNia.Charts.GraphicsEngine;

namespace AlveNia.Charts.Core
{
    public class BarSeriesDO : BarsRelatedDrawingObject, ITitledDO, IDisplayLastPrice
    {
        /// <summary>
        /// Holds two flags that make a non-main series copy the chart's symbol or time frame, and
        /// saves them under their own key names.
        /// </summary>
        public class ConnectionInfo : ICloneable, IReadWritable
        {
            public object Clone()
            {
                // The helper is cleared because the one it holds was built from this instance's
                // Write and Read_v1, so a shared helper would read into and write from the
                // original object. The clone builds its own helper on first use.
                ConnectionInfo copy = (ConnectionInfo)this.MemberwiseClone();
                copy.m_RW = null;
                return copy;
            }

            public bool bUseMainSymbol = false;
            public bool bUseMainTimeFrame = false;

            private ReadWriteHelper m_RW = null;
            public ConnectionInfo()
            {
                bUseMainSymbol = false;
                bUseMainTimeFrame = false;
            }
            /// <summary>
            /// Built lazily on first access and then reused for the life of the object.
            /// </summary>
            public ReadWriteLib.ReadWriteHelper RW_Helper
            {
                get
                {
                    if (m_RW == null)
                    {
                        m_RW = new ReadWriteHelper(Write, Read_v1);
                    }
                    return m_RW;
                }
            }
            public ReadWriteLib.RW_Version RW_Version { get { return new ReadWriteLib.RW_Version(1); } }
            /// <summary>
            /// Reads the keys under the same names that Write uses, so renaming a key in one method
            /// means renaming it in the other.
            /// </summary>
            public void Read_v1(ReadWriter rw)
            {
                rw.Read("bUseMainSymbol", ref bUseMainSymbol);
                rw.Read("bUseMainTimeFrame", ref bUseMainTimeFrame);
            }
            public void Write(ReadWriter rw)
            {
                rw.Write("bUseMainSymbol", bUseMainSymbol);
                rw.Write("bUseMainTimeFrame", bUseMainTimeFrame);
            }
        }


        /// <summary>
        /// Each event below keeps its delegate in a private field and changes it only under
        /// lock(this), so subscribing from several threads does not lose handlers.
        /// </summary>
        [NonSerialized]
        private EventHandler becameMain;
        public event EventHandler BecameMain
        {
            add
            {
                lock (this) becameMain += value;
            }
            remove
            {
                lock (this) becameMain -= value;
            }
        }
        protected virtual void Raise_BecameMain(EventArgs e)
        {
            if (becameMain != null) this.becameMain(this, e);
        }

        [NonSerialized]
        private EventHandler propertiesChanged;
        public event EventHandler PropertiesChanged
        {
            add
            {
                lock (this) propertiesChanged += value;
            }
            remove
            {
                lock (this) propertiesChanged -= value;
            }
        }
        protected void Raise_PropertiesChanged()
        {
            // A series that follows neither the main symbol nor the main time frame promotes
            // itself when the chart has no main series yet. The IsMain setter stores the new flag
            // before it raises events again, so the nested call finds IsMain already true and
            // returns at once.
            if (this.ChartSet != null && !this.ChartSet.ChartProperties.MainBarSeriesExists() &&
                !m_ConnectionInfo.bUseMainSymbol && !m_ConnectionInfo.bUseMainTimeFrame)
            {
                this.IsMain = true;
            }

            // A property change can change the title text, so TitleChanged is raised before the
            // general PropertiesChanged notice.
            Raise_TitleChanged();
            if (propertiesChanged != null) propertiesChanged(this, EventArgs.Empty);
        }

        [NonSerialized]
        private EventHandler drawingInfoChanged;
        public event EventHandler DrawingInfoChanged
        {
            add
            {
                lock (this) drawingInfoChanged += value;
            }
            remove
            {
                lock (this) drawingInfoChanged -= value;
            }
        }
        protected void Raise_DrawingInfoChanged()
        {
            if (drawingInfoChanged != null) drawingInfoChanged(this, EventArgs.Empty);
        }

        private EventHandler titleChanged;
        public event EventHandler TitleChanged
        {
            add
            {
                lock (this) titleChanged += value;
            }
            remove
            {
                lock (this) titleChanged -= value;
            }
        }
        protected void Raise_TitleChanged()
        {
            if (titleChanged != null) titleChanged(this, EventArgs.Empty);
        }


        #region Properties
        /// <summary>
        /// Changing the series info reloads data in the way the current role needs: a main series
        /// calls SubscribeToBarsUpdate and any other series calls UpdateBars.
        /// </summary>
        public BarSeriesInfo BarSeriesInfo
        {
            get { return m_BarSeriesInfo; }
            set
            {
                // A value equal under == to the current one is ignored, so no reload or event
                // happens.
                if (m_BarSeriesInfo == value) return;

                m_BarSeriesInfo = value;
                if (IsMain)
                    SubscribeToBarsUpdate();
                else
                    UpdateBars();

                Raise_PropertiesChanged();
            }
        }
        /// <summary>
        /// Replaces the drawing settings and raises DrawingInfoChanged. It does not redraw;
        /// NotifyDrawingPropertiesChanged does both.
        /// </summary>
        public BarDrawingInfo DrawingInfo
        {
            get { return m_DrawingInfo; }
            set
            {
                m_DrawingInfo = value;
                Raise_DrawingInfoChanged();
            }
        }
        /// <summary>
        /// Assigning new link flags raises PropertiesChanged but does not copy the chart's symbol
        /// or time frame; UseMainSymbol, UseMainTimeFrame and ApplyChartProperties do that.
        /// </summary>
        public ConnectionInfo ConnectionInformation
        {
            get { return m_ConnectionInfo; }
            set
            {
                m_ConnectionInfo = value;
                Raise_PropertiesChanged();
            }
        }
        public bool WaitingForData
        {
            get { return m_WaitingForData; }
            set { m_WaitingForData = value; }
        }
        /// <summary>
        /// This property and the two color properties below read and write m_DrawingInfo directly
        /// and raise no event.
        /// </summary>
        public Transparency Transparency
        {
            get { return m_DrawingInfo.Transparency; }
            set { m_DrawingInfo.Transparency = value; }
        }
        public Color UpColor
        {
            get { return m_DrawingInfo.UpColor; }
            set { m_DrawingInfo.UpColor = value; }
        }
        public Color DownColor
        {
            get { return m_DrawingInfo.DownColor; }
            set { m_DrawingInfo.DownColor = value; }
        }
        /// <summary>
        /// The main series always draws at full opacity. Other series take their alpha from
        /// Transparency.ToAlpha when a Transparency is set, so they show as see-through overlays.
        /// </summary>
        public Color UpColorWithTransparency
        {
            get
            {
                Color c = UpColor;
                if (m_DrawingInfo.Transparency != null && !m_IsMain)
                {
                    c = Color.FromArgb(m_DrawingInfo.Transparency.ToAlpha(), c);
                }
                return c;
            }
        }
        public Color DownColorWithTransparency
        {
            get
            {
                Color c = DownColor;
                if (m_DrawingInfo.Transparency != null && !m_IsMain)
                {
                    c = Color.FromArgb(m_DrawingInfo.Transparency.ToAlpha(), c);
                }
                return c;
            } 
        }
        /// <summary>
        /// Only the main series subscribes to bar updates. Any other series loads bars on demand
        /// and depends on the main one.
        /// </summary>
        public bool IsMain
        {
            get { return m_IsMain; }
            set
            {
                if (m_IsMain == value) return;

                // Promotion is refused while ChartSet.RelativityManager.IsApplied is true. The
                // user gets an error and the flag stays false.
                if ((!m_IsMain && value != false) && ChartSet.RelativityManager.IsApplied)
                {
                    Messenger.Error(ChartsDescr.CantDoWithRelativityPanel);
                    return;
                }

                // The flag is stored before any event is raised, so handlers that read IsMain,
                // including Raise_PropertiesChanged reached through
                // NotifyCalculationPropertiesChanged, already see the new role.
                m_IsMain = value;

                if (m_IsMain)
                {
                    // The new main series takes over the chart's price range when the chart has a
                    // symbol, then switches to a last-N-bars range and reloads.
                    if (ChartSet.ChartProperties.Symbol != null)
                        m_BarSeriesInfo.PriceRange = ChartSet.ChartProperties.PriceRange;

                    Raise_BecameMain(EventArgs.Empty);

                    m_bDependsOnMainBarSeries = false;
                    m_BarSeriesInfo.RangeType = PriceRange.RangeType.LastNBars;
                    NotifyCalculationPropertiesChanged();

                    if (ChartPanel != null) ChartPanel.UpdateTitleRegions();
                }
                else
                {
                    // A demoted series drops its subscription and is marked as dependent on the
                    // main series.
                    UndoRTSubstription();
                    m_bDependsOnMainBarSeries = true;
                }
            }
        }
        public Rectangle TitleRegion
        {
            get { return m_TitleRegion; }
            set { m_TitleRegion = value; }
        }
        /// <summary>
        /// Builds the same text that DrawTitle shows, whether that is the full price summary or one
        /// of the status messages.
        /// </summary>
        public string TitleText
        {
            get
            {
                string title;
                bool bInfoOnly;
                GetTitleInfo(out title, out bInfoOnly);
                return title;
            }
        }
        /// <summary>
        /// Turning the flag on for a non-main series copies the chart's symbol and reloads at once.
        /// Turning it off only clears the flag, and the series keeps the symbol it already has.
        /// </summary>
        public bool UseMainSymbol
        {
            get { return m_ConnectionInfo.bUseMainSymbol; }
            set
            {
                m_ConnectionInfo.bUseMainSymbol = value;
                if (!IsMain && m_ConnectionInfo.bUseMainSymbol && ChartSet != null)
                {
                    m_BarSeriesInfo.Symbol = ChartSet.ChartProperties.Symbol;
                    UpdateBars();
                    Raise_PropertiesChanged();
                }
           }
        }
        /// <summary>
        /// Behaves like UseMainSymbol, but for the time frame.
        /// </summary>
        public bool UseMainTimeFrame
        {
            get { return m_ConnectionInfo.bUseMainTimeFrame; }
            set
            {
                m_ConnectionInfo.bUseMainTimeFrame = value;
                if (!IsMain && m_ConnectionInfo.bUseMainTimeFrame && ChartSet != null)
                {
                    m_BarSeriesInfo.TimeFrame = ChartSet.ChartProperties.TimeFrame;
                    UpdateBars();
                    Raise_PropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Both times read from the base class's m_TimePoints and give DateTime.MinValue when that
        /// list is empty.
        /// </summary>
        public DateTime MinTime { get { return m_TimePoints.Count > 0 ? m_TimePoints[0] : DateTime.MinValue; } }
        public DateTime MaxTime { get { return m_TimePoints.Count > 0 ? m_TimePoints[m_TimePoints.Count - 1] : DateTime.MinValue; } }

        /// <summary>
        /// Reads the last bar directly, so it needs at least one bar; HasLastPrice reports whether
        /// there is one. On a percent axis the close is returned as a percent change from
        /// BasePrice.
        /// </summary>
        public double LastPrice
        {
            get
            {
                double last = m_Bars[m_Bars.Count - 1].Close;
                if (PriceAxis == null || !PriceAxis.IsPercent)
                    return last;
                else
                    return AmpleMath.PercentChange(last, BasePrice);
            }
        }
        /// <summary>
        /// Gives green when there is no data. Otherwise it gives the up color when the last bar
        /// closed above its open and the down color when it did not, a flat bar included.
        /// Transparency is not applied here.
        /// </summary>
        public Color LastPriceColor
        {
            get
            {
                if (!HasLastPrice)
                    return Color.Green;

                Bar lastBar = Bars[Bars.Count - 1];
                return lastBar.Open < lastBar.Close ? DrawingInfo.UpColor : DrawingInfo.DownColor;
            }
        }
        public bool HasLastPrice
        {
            get
            {
                return !Empty;
            }
        }

        public override bool CanBeSavedInWorkspace
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Also true when there are bars but Initialize has not yet built any points, for example
        /// when the time axis has an empty time map.
        /// </summary>
        public bool Empty
        {
            get
            {
                return m_Bars == null || m_Bars.Count == 0 || m_Points.Count == 0;
            }
        }
        #endregion

        #region Private data
        /// <summary>
        /// Kept sorted by AxisX after Initialize. FindClosest relies on that order for its binary
        /// search.
        /// </summary>
        private BSPointsList m_Points = new BSPointsList();

        private BarDrawingInfo m_DrawingInfo = BarDrawingInfo.Default();
        /// <summary>
        /// The body width used by the last Draw, or -1 before the first one. HitTest reads it to
        /// size the body rectangles.
        /// </summary>
        private int m_iLastBarWidth = -1;

        private BarSeriesInfo m_BarSeriesInfo = new BarSeriesInfo();
        private bool m_IsMain = false;
        /// <summary>
        /// Its location is set outside this class. DrawTitle and DrawAsText set only its size, and
        /// HitTest treats any overlap with it as a hit.
        /// </summary>
        private Rectangle m_TitleRegion = new Rectangle();

        private ConnectionInfo m_ConnectionInfo = new ConnectionInfo();
        #endregion



        // Main constructors
        public BarSeriesDO()
        {
            m_Points = new BSPointsList();
        }

        // Methods

        #region Public Methods
        public void NotifyCalculationPropertiesChanged()
        {
            // Listeners are notified first. Then the data is reloaded in the way the series' role
            // needs, and the whole chart set is redrawn.
            Raise_PropertiesChanged();
            
            if(IsMain)
                SubscribeToBarsUpdate();
            else
                UpdateBars();
            RedrawChartset();
        }
        /// <summary>
        /// Needs no data reload, only a redraw with the current bars.
        /// </summary>
        public void NotifyDrawingPropertiesChanged()
        {
            Raise_DrawingInfoChanged();
            RedrawChartset();
        }
        /// <summary>
        /// Works out a bar width in pixels from how many bars share the draw rectangle, with a gap
        /// between bars that grows as bars get wider. Example: 100 visible points spread over a
        /// coordinate span equal to the visible width, in a 600-pixel rectangle, give 6 pixels per
        /// bar and so a gap of 2. The width is then floor((600 - 2 * 101) / 100) = 3.
        /// </summary>
        public int GetDisplayedBarWidth(Rectangle drawRect)
        {
            // Returns 0 when there is nothing to measure, before any list index is touched.
            if (TimeAxis == null || m_WaitingForData || PriceAxis == null || m_Bars == null || m_Points.Count == 0)
                return 0;

            const int MAX_WIDTH = 20;

            // The visible-range ends are probed one coordinate inside Min and two inside Max. The
            // results are clamped to valid indexes, since FindClosest can land on a neighbor
            // outside the range.
            int fpos = Math.Max(0, m_Points.FindClosest(TimeAxis.VisibleRange.Min + 1, TimeAxis.VisibleRange));
            int lpos = Math.Min(m_Points.Count - 1, m_Points.FindClosest(TimeAxis.VisibleRange.Max - 2, TimeAxis.VisibleRange));

            int bar_count = lpos - fpos + 1;

            // Scales the bar count by the visible width divided by the coordinate span the points
            // cover. A sparse series then gets narrower bars, as if the empty slots held bars too.
            // The count never drops below 1.
            int delta_points = (int)m_Points[lpos].AxisX - (int)m_Points[fpos].AxisX + 1;
            double coeff = delta_points != 0 ? (TimeAxis.VisibleRange.Width - 1.0) / delta_points : 1;
            bar_count = (int)Math.Max(bar_count * coeff, 1.0);

            double width_with_delta = (double)drawRect.Width / bar_count;
            int delta = width_with_delta > 6 ? 3 : width_with_delta > 3 ? 2 : width_with_delta > 1.5 ? 1 : 0;

            int bar_width = (int)Math.Floor(Math.Max(1, (drawRect.Width - delta * (bar_count + 1)) / (double)bar_count));
            // Wide bars are capped at 20 pixels. This also sets the canvas pen width to 2, and
            // Draw keeps that width for the outlines it draws afterward.
            if (bar_width > MAX_WIDTH)
            {
                bar_width = MAX_WIDTH;
                Canvas.Pen.Width = 2;
            }

            return bar_width;
        }
        /// <summary>
        /// Draws each visible point as an OHLC bar or as a line segment, merging points that share
        /// a pixel column. When the series is selected it also draws XOR markers. The canvas pen is
        /// swapped for a new one and the caller's pen is restored at the end.
        /// </summary>
        public override void Draw(Rectangle drawRect)
        {
            if (m_bError || TimeAxis == null || m_WaitingForData || PriceAxis == null || m_Bars == null || m_Points.Count == 0) 
                return;

            // Saved so the caller's pen is back in place when drawing ends.
            Pen p = Canvas.Pen;

            Canvas.Pen = new Pen(Color.Black);
            // OHLC bars always use a solid 1-pixel outline. The line style takes its width and
            // dash from the drawing settings.
            if (m_DrawingInfo.Style == BarStyle.OHLC)
            {
                Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                Canvas.Pen.Width = 1;
            }
            else
            {
                Canvas.Pen.Width = m_DrawingInfo.Pen.Width;
                Canvas.Pen.DashStyle = m_DrawingInfo.Pen.DashStyle;
            }
            
            int fpos = Math.Max(0, m_Points.FindClosest(TimeAxis.VisibleRange.Min + 1, TimeAxis.VisibleRange));
            int lpos = Math.Min(m_Points.Count - 1, m_Points.FindClosest(TimeAxis.VisibleRange.Max - 1, TimeAxis.VisibleRange));
            int bar_count = lpos - fpos + 1;
            
            // The width is computed after the pen is set up, because GetDisplayedBarWidth may
            // widen the pen for capped bars. It is stored for HitTest.
            int bar_width = GetDisplayedBarWidth(drawRect);
            m_iLastBarWidth = bar_width;

            // Spaces selection markers so that about eight of them show. Example: 80 visible bars
            // give a frequency of 10, so markers fall on every 11th index starting at fpos.
            int selected_freq = Math.Max(bar_count / 8, 1);
            int last_selected = -1;

            // Starts far outside any real pixel, so the first bar never counts as sharing a column
            // with an earlier one.
            int last_x = -100000;
            Bar npStartBar = null;  // start Bar for next period
            // The close pixel and step in pixels of the previous line point. A slope of -1 means
            // no step has been measured yet.
            int last_close_pixel = 0, slope = -1;//for select for which we shouldn't draw line 
            for (int i = fpos; i <= lpos; i++)
            {
                Bar cur_bar = m_Points[i].Bar;
                double axisX = m_Points[i].AxisX;
                int x = TimeAxis.Coord_To_Pixels(axisX, drawRect);
                // Bars that land on the same pixel column are merged. The first one gives the
                // open, and later ones widen the high and low and carry the close. The merged bar
                // is drawn at the next distinct pixel, combined with that bar, or in its own column
                // when it reaches the last visible bar. The merge works on clones so that stored
                // bars are never changed.
                if (x == last_x)
                {
                    // The first bar in a shared column is cloned so the later merges never change
                    // the stored bar.
                    if (npStartBar == null)
                        npStartBar = (Bar)cur_bar.Clone();
                    else
                    {
                        npStartBar.High = Math.Max(cur_bar.High, npStartBar.High);
                        npStartBar.Low = Math.Min(cur_bar.Low, npStartBar.Low);
                        npStartBar.Close = cur_bar.Close;
                    }
                    // Merged bars wait for the next column, unless this is the last visible index
                    // and nothing follows.
                    if (i < lpos)
                        continue;
                    cur_bar = npStartBar;
                    npStartBar = null;
                }
                else
                {
                    // The pending merged bar is folded into this bar's clone. The result keeps the
                    // earliest open, the widest range and this bar's close.
                    if (npStartBar != null)
                    {
                        cur_bar = (Bar)cur_bar.Clone();
                        cur_bar.Open = npStartBar.Open;
                        cur_bar.High = Math.Max(npStartBar.High, cur_bar.High);
                        cur_bar.Low = Math.Min(npStartBar.Low, cur_bar.Low);
                    }
                    npStartBar = null;
                }

                Color color;
                if (cur_bar.Open < cur_bar.Close) color = UpColorWithTransparency;
                else color = DownColorWithTransparency;

                Canvas.Pen.Color = color;
                Canvas.BrushColor = color;

                // The close pixel is also where the selection marker goes, for both styles.
                int y = PriceAxis.Price_To_Pixels(cur_bar.Close, drawRect, BasePrice);
                if (m_DrawingInfo.Style == BarStyle.OHLC)
                {
                    int y_open = PriceAxis.Price_To_Pixels(cur_bar.Open, drawRect, BasePrice);
                    int y_high = PriceAxis.Price_To_Pixels(cur_bar.High, drawRect, BasePrice);
                    int y_low = PriceAxis.Price_To_Pixels(cur_bar.Low, drawRect, BasePrice);



                    int min_y = Math.Min(y_open, y);
                    int max_y = Math.Max(y_open, y);
                    // The body spans open to close and is at least 1 pixel high, so a bar that
                    // opens and closes at the same price still shows.
                    Rectangle body_rect = new Rectangle(x - bar_width / 2, min_y, bar_width, Math.Max(Math.Abs(y_open - y), 1));
                    // Under this condition a 1-pixel body is stretched to fill the gap after the
                    // previous column, and its wicks move to the middle of the stretched body. The
                    // slope value used here is updated only by the line style.
                    if (body_rect.Width == 1 && i > fpos && x - last_x < slope * 10)
                    {
                        body_rect.X = last_x + 1;
                        body_rect.Width = Math.Max(1, Math.Abs(x - last_x) - 1);
						last_x = x;
                        x = body_rect.X + body_rect.Width / 2;
                    }
                    else
						last_x = x;                
                    
                    Canvas.DrawRectangle(body_rect);

                    // The wicks run from the body's top up to the high, then from its bottom down
                    // to the low.
                    Point p1 = new Point(x, min_y);
                    Point p2 = new Point(x, y_high);

                    Canvas.DrawLine(p1, p2);
                    p1.Y = max_y;
                    p2.Y = y_low;
                    
                    Canvas.DrawLine(p1, p2);
                }
                else if (m_DrawingInfo.Style == BarStyle.LineOnClose)
                {
                    Canvas.Pen.Width = m_DrawingInfo.Pen.Width;
                    Canvas.Pen.DashStyle = m_DrawingInfo.Pen.DashStyle;
                    y = PriceAxis.Price_To_Pixels(cur_bar.Close, drawRect, BasePrice);
                    if (i > fpos)
                    {
                        // A segment is skipped when the gap to the previous point is more than ten
                        // times the previous step, so large holes in the data are not bridged.
                        // Example: after a 4-pixel step, a 30-pixel gap is drawn and a 50-pixel
                        // gap is not. The first segment is always drawn.
                        if (slope == -1 || x - last_x < slope * 10) Canvas.DrawLine(new Point(last_x, last_close_pixel), new Point(x, y));
                        slope = x - last_x;
                    }
                    

                    last_close_pixel = y;
                    last_x = x;
                }
        

                // Draws a 6-by-6 square centered on the close, using XOR so drawing it a second
                // time in the same place erases it.
                if (Selected && (last_selected == -1 || i > last_selected + selected_freq))
                {
                    Canvas.BrushColor = Color.White;
                    Rectangle r = new Rectangle(x - 3, y - 3, 3 * 2, 3 * 2);
                    Canvas.Pen.Color = Color.White;
                    Canvas.DrawRectangle_XOR(r);
                    last_selected = i;
                }
            }

            // Puts back the pen saved at the start, dropping the pen created for this pass.
            Canvas.Pen = p;
        }
        /// <summary>
        /// The close of the point nearest to time coordinate 0 serves as the zero level for percent
        /// axes. It needs a time axis and at least one point.
        /// </summary>
        public double BasePrice { get { return m_Points[m_Points.FindClosest(0, TimeAxis.VisibleRange)].Bar.Close; } }
        /// <summary>
        /// Reports a hit when the test rectangle overlaps the title, a bar, or a segment of the
        /// close line. htr is always left null.
        /// </summary>
        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            htr = null;
            bool bRes = false;

            // A title hit needs no data, so it is checked before the empty-list check.
            if (m_TitleRegion.IntersectsWith(rect))
                return true;

            if (m_Points.Count == 0)
                return false;

            // The search window reaches two points before and one after the test rectangle, so
            // bars or segments that reach into it from a neighboring column are still tested.
            double begin_x = TimeAxis.Pixels_To_Coord(rect.Left, drawRect);
            double end_x = TimeAxis.Pixels_To_Coord(rect.Right, drawRect);

            int fpos = Math.Max(0, m_Points.FindClosest(begin_x, TimeAxis.VisibleRange) - 2);
            int lpos = Math.Min(m_Points.Count - 1, m_Points.FindClosest(end_x, TimeAxis.VisibleRange) + 1);
            
            Point last_close_pt = Point.Empty;
            for (int i = fpos; i <= lpos; i++)
            {
                BSPoint p = m_Points[i];

                if (m_DrawingInfo.Style == BarStyle.OHLC)
                {
                    int x = TimeAxis.Coord_To_Pixels(p.AxisX, drawRect);
                    int high_y = PriceAxis.Price_To_Pixels(p.Bar.High, drawRect, BasePrice);
                    
                    // The high-low wick is first tested as a 1-pixel column. The body is then
                    // tested with the width from the last Draw, which is still -1 if Draw has not
                    // run.
                    int bar_width = 1;
                    int bar_height = PriceAxis.Price_To_Pixels(p.Bar.Low, drawRect, BasePrice) - high_y;
                    Rectangle r = new Rectangle(x, high_y, bar_width, bar_height);
                    if (rect.IntersectsWith(r))
                    {
                        bRes = true; break;
                    }

                    r.X -= m_iLastBarWidth / 2;
                    r.Width = m_iLastBarWidth;

                    int t = PriceAxis.Price_To_Pixels(p.Bar.Open, drawRect, BasePrice);
                    int s = PriceAxis.Price_To_Pixels(p.Bar.Close, drawRect, BasePrice);

                    r.Y = Math.Min(t, s);
                    r.Height = Math.Abs(t - s);

                    if (rect.IntersectsWith(r))
                    {
                        bRes = true; break;
                    }
                }
                else if (m_DrawingInfo.Style == BarStyle.LineOnClose)
                {
                    // Each close point is tested as the end of a segment to the previous one.
                    // Point.IsEmpty is also true for a real point at pixel (0, 0), and that point
                    // is then treated as having no predecessor.
                    int cur_x = TimeAxis.Coord_To_Pixels(p.AxisX, drawRect);
                    int cur_y = PriceAxis.Price_To_Pixels(p.Bar.Close, drawRect, BasePrice);
                    Point cur_pt = new Point(cur_x, cur_y);

                    if (!last_close_pt.IsEmpty && IntersectionCheck.LineAndRectangle(cur_pt, last_close_pt, rect))
                    {
                        bRes = true; break;
                    }
                    else
                    {
                        last_close_pt = cur_pt;
                    }
                }


            }

            return bRes;
        }
        #endregion Methods

        #region Protected & Private methods
        /// <summary>
        /// Rebuilds the point list from the current bars. Each bar's DateTime is placed at the
        /// nearest time-axis coordinate, and the list is then sorted by that coordinate.
        /// </summary>
        protected override void Initialize()
        {
            m_Points.Clear();
            // With no time axis, no bars or an empty time map, the list stays empty, so Draw,
            // GetDisplayedBarWidth and HitTest do nothing or report no hit.
            if(TimeAxis != null && m_Bars != null && TimeAxis.TimeMap.Count > 0)
            {
                foreach (Bar b in m_Bars)
                {
                    DateTime t = b.DateTime;
                    double x = TimeAxis.FindClosestCoordinate(t);

                    m_Points.Add(new BSPoint(x, b));
                } 
                m_Points.Sort();
            }
        }
        /// <summary>
        /// Gives the lowest low and highest high over the visible points, so the price axis can fit
        /// them. It gives an empty range when there is no axis or no data.
        /// </summary>
        public override AbstractAxis.Range GetPriceRange()
        {
            if (TimeAxis == null || m_Points.Count == 0) 
                return AbstractAxis.Range.Empty;

            int fpos = Math.Max(0, m_Points.FindClosest(TimeAxis.VisibleRange.Min + 1, TimeAxis.VisibleRange));
            int lpos = Math.Min(m_Points.Count - 1, m_Points.FindClosest(TimeAxis.VisibleRange.Max - 1, TimeAxis.VisibleRange));

            double min_price = 0, max_price = 0;

            for (int i = fpos; i <= lpos; ++i)
            {
                // The first index seeds both extremes, so the starting zeros never take part in
                // the comparison.
                if (i == fpos || m_Points[i].Bar.Low < min_price)
                    min_price = m_Points[i].Bar.Low;

                if (i == fpos || m_Points[i].Bar.High > max_price)
                    max_price = m_Points[i].Bar.High;
            }

            // On a percent axis both ends are converted against BasePrice, so they match the
            // values Draw plots.
            if (PriceAxis != null && PriceAxis.IsPercent)
            {
                min_price = AmpleMath.PercentChange(min_price, BasePrice);
                max_price = AmpleMath.PercentChange(max_price, BasePrice);
            }

            return new AbstractAxis.Range(min_price, max_price);
        }
        /// <summary>
        /// Adds two series-specific actions after the base ones.
        /// </summary>
        public override void PopulateActions(UserActionList actList)
        {
            base.PopulateActions(actList);

            actList.Add(new UserAction(ChartsDescr.ActSetAsMain, new EventHandler(SetAsMain_Execute), null));

            actList.Add(new UserAction(ChartsDescr.ActCompareWithLeader, new EventHandler(CompareWithLeader_Execute), null));
        }
        #region DrawTitle
        /// <summary>
        /// Draws either a plain status line or the full title. The full title has a
        /// half-transparent box, a frame when this series is main, a symbol highlight and an up or
        /// down triangle. The canvas font is restored at the end.
        /// </summary>
        public void DrawTitle()
        {
            Font oldFont = Canvas.Font;
            string title;
            bool bInfoOnly;
            GetTitleInfo(out title, out bInfoOnly);

            if (bInfoOnly)
            {
                DrawAsText(title);
            }
            else
            {
                Canvas.SetFontStyle(System.Drawing.FontStyle.Bold);
                Canvas.SetFontStyle(System.Drawing.FontStyle.Regular);
                Canvas.Font = Forms.GetSymbolFont(m_BarSeriesInfo.Symbol, oldFont);

                // The size comes from the symbol-specific font, so the box matches the text that
                // is drawn.
                int w = (int)Canvas.MeasureString(title).Width;
                int h = (int)Canvas.MeasureString(title).Height;

                // An alpha of 150 lets the chart show faintly through the title box.
                Color drawRegionFillColor = Color.FromArgb(150, Color.White);
                Canvas.BrushColor = drawRegionFillColor;
                Canvas.Pen.Color = drawRegionFillColor;

                m_TitleRegion.Width = w;
                m_TitleRegion.Height = h;
                Canvas.DrawRectangle(m_TitleRegion);

                Color upColor = DrawingInfo.UpColor;

                Point p = new Point(m_TitleRegion.X, m_TitleRegion.Y);

                if (IsMain)
                {
                    Canvas.Pen.Color = upColor;
                    Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    Canvas.DrawEmptyRectangle(new Rectangle(p.X, p.Y, m_TitleRegion.Width, m_TitleRegion.Height - 1));
                }

                Canvas.DrawString(title, p, upColor);

                // The highlight covers only the width of the symbol's alternative name, which
                // begins the title text.
                ISymbol symbol = m_BarSeriesInfo.Symbol;
                Rectangle backFillRegion = new Rectangle(p.X, p.Y, (int)Canvas.MeasureString(symbol.AlternativeName).Width, m_TitleRegion.Height);
                Forms.Draw25HighLight(Canvas.Graphics, backFillRegion, Canvas.Pen.Color, symbol);

                // The triangle goes 5 pixels past the end of the title text and 3 pixels down.
                p.Offset((int)Canvas.MeasureString(title).Width + 5, 3);

                // Integer math gives a height of floor(sqrt(8 * 8 * 3 / 4)) = floor(sqrt(48)) = 6
                // for an 8-pixel base.
                int heght = 8;
                int width = (int)Math.Sqrt(heght * heght * 3 / 4);
                Bar b = m_Bars[m_Bars.Count - 1];
                // Compares the last two closes. With a single bar the change is 0, which shows the
                // green upward triangle.
                double delta = m_Bars.Count >= 2 ? b.Close - m_Bars[m_Bars.Count - 2].Close : 0;
                // A downward triangle has its base on top and its apex 6 pixels below. The upward
                // one moves its base down 6 pixels and puts the apex above.
                if (delta < 0)
                {
                    Canvas.BrushColor = Color.Red;
                    Canvas.Pen.Color = Color.Red;
                    Canvas.DrawTriangle(p, new Point(p.X + heght, p.Y), new Point(p.X + heght / 2, p.Y + width));
                }
                else
                {
                    Canvas.BrushColor = Color.Green;
                    Canvas.Pen.Color = Color.Green;
                    p.Offset(0, width);
                    Canvas.DrawTriangle(p, new Point(p.X + heght, p.Y), new Point(p.X + heght / 2, p.Y - width));
                }
            }

            // Selection is marked by XOR-drawing the title box, whichever title form was drawn.
            if (Selected)
            {
                Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                Canvas.DrawRectangle_XOR(m_TitleRegion);
            }

            Canvas.Font = oldFont;
        }
        #endregion

        /// <summary>
        /// The main series cannot be deleted while a relativity panel is applied, the same rule as
        /// demoting it.
        /// </summary>
        public override void DeleteObject_Execute(object sender, EventArgs e)
        {
            if (IsMain && ChartSet.RelativityManager.IsApplied)
            {
                Messenger.Error(ChartsDescr.CantDoWithRelativityPanel);
                return;
            }

            base.DeleteObject_Execute(sender, e);
        }
        /// <summary>
        /// Checks run in order: no symbol, an error, waiting for data, a link to a main series that
        /// does not exist, then no bars or points. Each of these gives a status text with infoOnly
        /// set, and only a series with data gets the full summary.
        /// </summary>
        protected void GetTitleInfo(out string title, out bool infoOnly)
        {
            if (BarSeriesInfo.Symbol == null)
            {
                title = ChartsDescr.UnknownSymbol;
                infoOnly = true;
            }
            else if (m_bError)
            {
                title = String.Format(ChartsDescr.Symbol,
                    m_BarSeriesInfo.Symbol.Name,
                    m_sErrorMessage);
                infoOnly = true;
            }
            else if (m_WaitingForData)
            {
                title = String.Format(ChartsDescr.SymbolWaitingData, m_BarSeriesInfo.Symbol.Name);
                infoOnly = true;
            }
            else if (!ChartSet.ChartProperties.MainBarSeriesExists() && (m_ConnectionInfo.bUseMainSymbol || m_ConnectionInfo.bUseMainTimeFrame))
            {
                // The text needs a symbol name, so 'not specified' stands in when there is none.
                string s = m_BarSeriesInfo.Symbol != null ? m_BarSeriesInfo.Symbol.Name : ChartsDescr.NotSpecified;
                title = String.Format(ChartsDescr.SymbolNoData, s);
                infoOnly = true;
            }
            else if (m_Bars == null || m_Bars.Count == 0 || m_Points.Count == 0)
            {
                title = String.Format(ChartsDescr.SymbolNodataShort, m_BarSeriesInfo.Symbol.Name);
                infoOnly = true;
            }
            else
            {
                // Full form: alternative name, description and time frame, then the last bar's
                // open, high, low and close. F with no precision uses the culture's default number
                // of decimals, for example 12.5 becomes 12.50 with two.
                string s1 = String.Format("{0} - {1} - {2} ", m_BarSeriesInfo.Symbol.AlternativeName, m_BarSeriesInfo.Symbol.Properties.Description,
                    m_BarSeriesInfo.TimeFrame.ToString());
                string s2;

                Bar b = m_Bars[m_Bars.Count - 1];

                System.Globalization.NumberFormatInfo nfo = (System.Globalization.NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();

                s2 = String.Format(nfo, "( O: {0:F};  H: {1:F};  L: {2:F};  C: {3:F} )",
                    b.Open, b.High, b.Low, b.Close);

                title = s1 + s2;
                infoOnly = false;
            }
        }
        /// <summary>
        /// Starts listening to chart property changes before loading data. A follower then picks up
        /// the chart's symbol and time frame on later changes.
        /// </summary>
        protected override void OnConnected(ChartPanel oldPanel)
        {
            base.OnConnected(oldPanel);
            this.ChartSet.ChartProperties.Changed += new EventHandler(ChartProperties_Changed);

            if (IsMain)
                SubscribeToBarsUpdate();
            else
                UpdateBars();
        }
        protected override void OnDisconnected()
        {
            base.OnDisconnected();
            // A new delegate for the same method and target compares equal to the one added in
            // OnConnected, so this removes it.
            this.ChartSet.ChartProperties.Changed -= new EventHandler(ChartProperties_Changed);
            if (IsMain) UndoRTSubstription();
        }

        /// <summary>
        /// Only a non-main series with a link flag set copies the chart's symbol and time frame,
        /// and it reloads once after both are copied.
        /// </summary>
        private void ChartProperties_Changed(object sender, EventArgs e)
        {
            if (!IsMain)
            {
                if (m_ConnectionInfo.bUseMainSymbol)
                    m_BarSeriesInfo.Symbol = ChartSet.ChartProperties.Symbol;

                if (m_ConnectionInfo.bUseMainTimeFrame)
                {
                    m_BarSeriesInfo.TimeFrame = ChartSet.ChartProperties.TimeFrame;
                }

                if (m_ConnectionInfo.bUseMainSymbol || m_ConnectionInfo.bUseMainTimeFrame)
                    UpdateBars();
            }
        }

        /// <summary>
        /// Draws the status text in black at the title's location and sets only the region's width.
        /// The height stays as it was.
        /// </summary>
        private void DrawAsText(string text)
        {
            Point p = TitleRegion.Location;
            Canvas.DrawString(text, p, Color.Black);
            m_TitleRegion.Width = (int)Canvas.MeasureString(text).Width;
        }
        /// <summary>
        /// Pairs a bar with its time-axis coordinate. CompareTo orders points by coordinate alone,
        /// and Equals also requires the same Bar.
        /// </summary>
        private class BSPoint : IComparable<BSPoint>, IEquatable<BSPoint>
        {
            public Bar Bar;
            public double AxisX;

            public BSPoint(double x, Bar bar)
            {
                this.AxisX = x;
                this.Bar = bar;
            }
            public int CompareTo(BSPoint other)
            {
                if (this.AxisX > other.AxisX) return 1;
                else if (this.AxisX < other.AxisX) return -1;
                else return 0;
            }
            public bool Equals(BSPoint other)
            {
                return this.AxisX == other.AxisX && this.Bar == other.Bar;
            }
        }
        /// <summary>
        /// Adds nearest-point lookup to a list sorted by AxisX. It expects the list to hold at
        /// least one point.
        /// </summary>
        private class BSPointsList : List<BSPoint>
        {
            /// <summary>
            /// An exact match returns its index. Otherwise it picks between the two neighbors of x:
            /// a neighbor inside axisRange wins over one outside it, and when both or neither are
            /// inside, the nearer one wins, with ties going left. Example: points at 10 and 20 with
            /// x = 14 give the distances 4 and 6, so index 0.
            /// </summary>
            public int FindClosest(double x, AbstractAxis.Range axisRange)
            {
                BSPoint p = new BSPoint(x, null);
                int i = BinarySearch(p);
                if (i < 0)
                {
                    // Past the last point the insertion index is clamped to the last one, so x =
                    // 25 with points at 10 and 20 compares 15 against 5 and returns 1.
                    i = Math.Min(~i, Count - 1);
                    if (i == 0)
                        return i;

                    double d1 = Math.Abs(this[i - 1].AxisX - x);
                    double d2 = Math.Abs(this[i].AxisX - x);
                    bool b1 = this[i - 1].AxisX >= axisRange.Min && this[i - 1].AxisX <= axisRange.Max;
                    bool b2 = this[i].AxisX >= axisRange.Min && this[i].AxisX <= axisRange.Max;

                    if (b1 && !b2)
                        i--;
                    else if ((b1 && b2) || (!b1 && !b2))
                    {
                        if (d1 <= d2) i--;
                    }
                }

                return i;
            }
        }
        #endregion

        #region Command handlers
        /// <summary>
        /// Shows the properties dialog 20 pixels up and left of the cursor. After OK it re-applies
        /// the links, raises events and reloads. The chart set is redrawn whether or not the user
        /// confirmed.
        /// </summary>
        public override void EditProperties_Execute(object sender, EventArgs e)
        {
            Charts.UI.frmBarChartProperties form = Forms.BarSeriesProperties;
            Point p = Cursor.Position;
            p.Offset(-20, -20);
            form.Location = p;

            // Snapshots taken before the dialog make it possible to tell, after OK, whether
            // anything changed that calls for PropertiesChanged.
            BarSeriesInfo valueBeforeChange = (BarSeriesInfo)m_BarSeriesInfo.Clone();
            ConnectionInfo connectionBeforeChange = (ConnectionInfo)m_ConnectionInfo.Clone();

            DialogResult res = form.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                // Applied first, so a newly set link flag replaces the symbol or time frame chosen
                // in the dialog before the comparison below.
                ApplyChartProperties();

                if (m_BarSeriesInfo.Symbol != valueBeforeChange.Symbol ||
                    m_BarSeriesInfo.TimeFrame != valueBeforeChange.TimeFrame ||
                    m_ConnectionInfo.bUseMainSymbol != connectionBeforeChange.bUseMainSymbol ||
                    m_ConnectionInfo.bUseMainTimeFrame != connectionBeforeChange.bUseMainTimeFrame)
                {
                    Raise_PropertiesChanged();
                }

                // Drawing settings are not compared, so DrawingInfoChanged is raised after every
                // OK.
                Raise_DrawingInfoChanged();

                if (IsMain)
                    SubscribeToBarsUpdate();
                else
                    UpdateBars();

                Stats.Instance.IncCounter("Charts").IncCounter("ObjectsPropertiesChange");
            }
            RedrawChartset();
        }
        /// <summary>
        /// Copies the chart's symbol and time frame wherever a link flag is set. It does not reload
        /// or raise events.
        /// </summary>
        private void ApplyChartProperties()
        {
            if (m_ConnectionInfo.bUseMainSymbol && ChartSet != null)
                m_BarSeriesInfo.Symbol = ChartSet.ChartProperties.Symbol;

            if (m_ConnectionInfo.bUseMainTimeFrame && ChartSet != null)
                m_BarSeriesInfo.TimeFrame = ChartSet.ChartProperties.TimeFrame;
        }
        private void SetAsMain_Execute(object sender, EventArgs e)
        {
            IsMain = true;
        }
        /// <summary>
        /// Saves the current bars to a CSV file whose name is the symbol and time frame. Nothing is
        /// written if the dialog is cancelled.
        /// </summary>
        private void ExportToCSV_Execute(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "CSV";
            sfd.FileName = m_BarSeriesInfo.SymbolNameAndTimeFrame;

            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            CSVManager.WriteBarsSeriesProxy(m_Bars, sfd.FileName);
        }
        /// <summary>
        /// Adds one series for each symbol picked in the selector. Each new series copies this
        /// series' info with the symbol replaced and goes into this panel's subwindow with default
        /// drawing settings. Each new series starts with IsMain false.
        /// </summary>
        private void CompareWithLeader_Execute(object sender, EventArgs e)
        {
            ICollection<ISymbol> list = AlveNia.Symbols.UI.LeaderAndIndexSelector.SelectList(this.BarSeriesInfo.Symbol);


            foreach (ISymbol s in list)
            {
                BarSeriesDO bs = new BarSeriesDO();
                // The info is cloned so the new series can change its symbol without changing this
                // one's.
                bs.m_BarSeriesInfo = (BarSeriesInfo)m_BarSeriesInfo.Clone();
                bs.BarSeriesInfo.Symbol = s;

                ChartSubwindow subwindow = ChartPanel.Subwindow;
                ChartSet.FillDefaultBarDrawingInfo(bs.DrawingInfo, subwindow);
                ChartSet.AddBarSeries(bs, subwindow);

                Stats.Charts.GetCounter("Compare With Leader").GetCounter(bs.BarSeriesInfo.Symbol.Name).Increment();
            }

            // A single redraw covers all the series added in the loop.
            RedrawChartset();
        }
        #endregion

        #region IReadWritable Members
        public override BarSeriesInfo GetBarSeriesInfo()
        {
            return m_BarSeriesInfo;
        }

        /// <summary>
        /// Built lazily, like the one in ConnectionInfo, and bound to this instance's Write and
        /// Read_v1.
        /// </summary>
        [NonSerialized]
        private ReadWriteHelper m_RW = null;
        public override ReadWriteLib.RW_Version RW_Version { get { return new ReadWriteLib.RW_Version(1); } }
        public override ReadWriteLib.ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(Write, Read_v1);
                }

                return m_RW;
            }
        }
        /// <summary>
        /// Reads the base version and the base fields, then this class's fields in the order Write
        /// stores them.
        /// </summary>
        public void Read_v1(ReadWriteLib.ReadWriter rw)
        {
            ReadWriteLib.RW_Version ver = rw.ReadVersion();
            base.RW_Helper.Read(rw, ver);

            // Points and the last bar width are reset rather than read. Initialize rebuilds the
            // points and Draw sets the width.
            m_Points = new BSPointsList();
            m_iLastBarWidth = -1;

            rw.Read<BarDrawingInfo>("Drawing Info", ref m_DrawingInfo);
            rw.Read<BarSeriesInfo>("Bar Series Info", ref m_BarSeriesInfo);
            rw.Read("Is Main", ref m_IsMain);
            rw.Read<ConnectionInfo>("Connection Info", ref m_ConnectionInfo);

            // Restores the dependency flag from the saved role, as the IsMain setter would.
            m_bDependsOnMainBarSeries = !m_IsMain;
        }
        /// <summary>
        /// Writes the base version and the base fields first, then the four fields under the same
        /// keys Read_v1 uses.
        /// </summary>
        public void Write(ReadWriter rw)
        {
            rw.WriteVersion(base.RW_Version);
            base.RW_Helper.Write(rw);

            rw.Write("Drawing Info", m_DrawingInfo);
            rw.Write("Bar Series Info", m_BarSeriesInfo);
            rw.Write("Is Main", m_IsMain);
            rw.Write("Connection Info", m_ConnectionInfo);
        }
        #endregion

    }
}
