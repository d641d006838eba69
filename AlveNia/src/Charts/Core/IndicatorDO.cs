/*
 * Renders a calculated indicator series on a chart panel as a line or a bar histogram, with
 * optional horizontal threshold lines, a title box, hit testing and persistence. UpdateBars
 * fetches bars for the indicator's symbol over the main bar series' time span plus the extra bars
 * the indicator needs. PrepareTimePoints and Initialize then run the indicator to fill m_Values
 * and turn each time/value pair into an IndicatorPoint with a time-axis X coordinate, kept sorted
 * by X. Draw, HitTest, GetPriceRange and the title and last-price members all read that sorted
 * m_Points list, and BasePrice, the value nearest X = 0, anchors percent-mode conversions.
 * DrawingInfo holds the pen, style and thresholds; EditProperties_Execute edits a clone and swaps
 * it in only when the dialog is not cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Linq;
using System.Windows.Forms;
using AlveNia.Indicators;
using AlveNia.CommonTypes;
using ReadWriteLib;
using IO = System.IO;

namespace AlveNia.Charts.Core
{
    /// <summary>
    /// Drawing object for drawing indicators
    /// </summary>
    public class IndicatorDO : BarsRelatedDrawingObject, ITitledDO, IIndicatorBasedObject, IReadWritable, IDisplayLastPrice
    {
        #region public types
        /// <summary>
        /// Structure that contains drawing info of indicator
        /// </summary>
        /// 
        public class DrawingInfo : ICloneable, IEquatable<DrawingInfo>, IReadWritable
        {
            /// <summary>
            /// Pen for the indicator line or bars; its color also colors the title text and the
            /// last-price display.
            /// </summary>
            public Pen Pen;
            /// <summary>
            /// Horizontal reference levels drawn across the panel; GetPriceRange always includes
            /// them, so they stay inside the price range.
            /// </summary>
            public List<Threshold> Thresholds;
            public DrawingStyle DrawingStyle = DrawingStyle.Line;
            /// <summary>
            /// Constructor
            /// </summary>
            public DrawingInfo()
            {
                // Defaults are a 1-pixel red pen, an empty threshold list and, from the field
                // initializer, Line style.
                Pen = new Pen(Color.Red, 1);
                Thresholds = new List<Threshold>();
            }
            /// <summary>
            /// Set indicator default parameters
            /// </summary>
            /// <param name="ind">Indicator</param>
            public void SetDefaultParameters(IIndicator ind)
            {
                // The style comes from the indicator's exact type, so Volume and MACD get
                // BarHistogram.
                DrawingStyle = IndicatorDO.GetDefaultDrawingStyle(ind);
                double[] thresholds = ind.Thresholes;
                // A non-null array replaces the list with a new one, so code still holding the old
                // list keeps the old entries; a null array empties the existing list in place.
                if (thresholds != null)
                {
                    List<Threshold> ths = new List<Threshold>();
                    foreach (var th in thresholds)
                    {
                        // Only Value comes from the indicator; each threshold starts with the
                        // default 1-pixel blue pen.
                        Threshold Th = new Threshold();
                        Th.Value = th;
                        ths.Add(Th);
                    }
                    Thresholds = ths;
                }
                else
                {
                    Thresholds.Clear();
                }
            }

            public static DrawingInfo Default()
            {
                return new DrawingInfo();
            }

            #region ICloneable Members

            /// <summary>
            /// Only pen color and width are copied onto a fresh pen. The threshold list is new, but
            /// its Threshold objects are the same instances, so changing a threshold's Value or Pen
            /// through the copy also changes it here.
            /// </summary>
            public object Clone()
            {
                DrawingInfo info = new DrawingInfo();
                info.Pen.Color = Pen.Color;
				info.Pen.Width = Pen.Width;
                info.DrawingStyle = DrawingStyle;
                info.Thresholds.AddRange(Thresholds);
                return info;
            }

            public bool Equals(DrawingInfo other)
            {
                if (other == null)
                    return false;

                bool res = true;
                // Colors are compared by ARGB value rather than Color.Equals, so a named color and
                // an unnamed color with the same value count as equal.
                res &= (Pen.Color.ToArgb() == other.Pen.Color.ToArgb());
                res &= (Pen.Width == other.Pen.Width);
                res &= (Thresholds.Count == other.Thresholds.Count);
                // The element check runs only when the counts match, which keeps the index valid
                // in both lists; thresholds must also match in the same order.
                if (res)
                {
                    for (int index = 0; index < Thresholds.Count; index++)
                        res &= Thresholds[index].Equals(other.Thresholds[index]);
                }

                res &= (DrawingStyle == other.DrawingStyle);
                return res;

            }
            public override bool Equals(object obj)
            {
                // A null argument or one of another type becomes null here, and the typed Equals
                // then returns false.
                DrawingInfo di = obj as DrawingInfo;
                return this.Equals(di);
            }

            #endregion

            #region IReadWritable Members
            /// <summary>
            /// Created on the first RW_Helper access and reused afterwards; it binds this
            /// instance's Write and Read_v1.
            /// </summary>
            private ReadWriteHelper m_RW = null;

            public ReadWriteHelper RW_Helper
            {
                get
                {
                    if (m_RW == null)
                        m_RW = new ReadWriteHelper(this.Write, this.Read_v1);
                    return m_RW;
                }
            }

            public RW_Version RW_Version
            {
                get { return new RW_Version(1); }
            }
            /// <summary>
            /// Reads the fields in the order Write stores them: color, width, threshold list,
            /// style. The threshold entries are read into the existing Thresholds list.
            /// </summary>
            public void Read_v1(ReadWriter rw)
            {
                Pen.Color =rw.ReadColor("Pen Color");
                Pen.Width = rw.ReadInt("Pen Width");
                rw.ReadListRW<Threshold>("Thresholds", Thresholds);
                this.DrawingStyle = (DrawingStyle)rw.ReadEnum("Drawing Style");
            }
            public void Write(ReadWriter rw)
            {
                rw.Write("Pen Color", Pen.Color);
                // Width is stored as an int, so a width of 1.5 is written as 1 and reads back as
                // 1.
                rw.Write("Pen Width", (int)Pen.Width);
                rw.WriteListRW<Threshold>("Thresholds", Thresholds);
                rw.WriteEnum("Drawing Style", this.DrawingStyle);
            }
            #endregion
        }

        /// <summary>
        /// Type of drawing
        /// </summary>
        public enum DrawingStyle
        {
            Line,
            BarHistogram
        }

        /// <summary>
        /// Threshold of indicator
        /// </summary>
        public class Threshold : IReadWritable, IEquatable<Threshold>
        {
            public double Value;
            public Pen Pen;

            public override string ToString()
            {
                // A NaN level is shown as "<no value>" instead of the default NaN text.
                return double.IsNaN(Value) ? "<no value>" : Value.ToString();
            }

            public Threshold()
            {
                Value = 0;
                Pen = new Pen(Color.Blue, 1);
            }

            #region IReadWritable Members
            private ReadWriteHelper m_RW = null;

            public ReadWriteHelper RW_Helper
            {
                get
                {
                    if (m_RW == null)
                        m_RW = new ReadWriteHelper(this.Write, this.Read_v1);
                    return m_RW;
                }
            }

            public RW_Version RW_Version
            {
                get { return new RW_Version(1); }
            }
            /// <summary>
            /// Mirrors Write's order: value, then pen color, then pen width as an int.
            /// </summary>
            public void Read_v1(ReadWriter rw)
            {
                rw.Read("Value", ref Value);
                Pen.Color = rw.ReadColor("Pen Color");
                Pen.Width = rw.ReadInt("Pen Width");
            }
            public void Write(ReadWriter rw)
            {
                rw.Write("Value", Value);
                rw.Write("Pen Color", Pen.Color);
                rw.Write("Pen Width", (int)Pen.Width);
            }
            #endregion

            #region IEquatable<Threshold> Members

            public bool Equals(Threshold other)
            {
                if (other == null)
                    return false;

                bool res = true;
                // This is an exact double comparison, and NaN never equals NaN, so a threshold
                // whose Value is NaN never equals any threshold, itself included.
                res &= (Value == other.Value);
                res &= (Pen.Color.ToArgb() == other.Pen.Color.ToArgb());
                res &= (Pen.Width == other.Pen.Width);
                return res;
            }

            #endregion
        }
        #endregion

        #region  protected types
        /// <summary>
        /// Structure that contains point and corresponding value
        /// </summary>
        protected class IndicatorPoint : IComparable<IndicatorPoint>, IEquatable<IndicatorPoint>
        {
            /// <summary>
            /// Bar time of the value; X is the time-axis coordinate from
            /// TimeAxis.FindClosestCoordinate and Y is the indicator value.
            /// </summary>
            public DateTime Time;
            public double X;
            public double Y;

            public IndicatorPoint(DateTime time, double x, double y)
            {
                Time = time;
                X = x;
                Y = y;
            }

            public IndicatorPoint()
            {
                // Placeholder values: time zero and X and Y of -1; FindClosest overwrites X before
                // searching with it.
                Time = new DateTime(0);
                X = -1;
                Y = -1;
            }
            #region IComparable<IndicatorPoint> Members

            public int CompareTo(IndicatorPoint other)
            {
                // Orders by X only; the difference is cast to int, so X values less than one unit
                // apart compare as equal, e.g. 2.0 against 2.4 gives (int)-0.4 = 0.
                return (int)(this.X - other.X);
            }

            #endregion

            #region IEquatable<IndicatorPoint> Members

            public bool Equals(IndicatorPoint other)
            {
                // Compares all three fields exactly, unlike CompareTo, which looks only at X.
                return (this.X == other.X) && (this.Y == other.Y) && (this.Time == other.Time);
            }

            #endregion


        }

        /// <summary>
        /// List of indicator points
        /// </summary>
        protected class IndicatorPointList : List<IndicatorPoint>
        {
            /// <summary>
            /// Returns the index of the point nearest to x. The list must be non-empty and sorted
            /// by X (Initialize sorts it); callers here check the point count first.
            /// </summary>
            public int FindClosest(double x)
            {
                IndicatorPoint ip = new IndicatorPoint();
                ip.X = x;
                int res = this.BinarySearch(ip);
                if (res < 0)
                {
                    // On a miss BinarySearch returns the complement of the insertion index, and
                    // clamping to Count - 1 covers an x past the last point. Example: with X = 0,
                    // 5, 10 and x = 7 the insertion index is 2, and the distances 2 for X = 5 and
                    // 3 for X = 10 pick index 1. For x = 20 the index 3 is clamped to 2, distances
                    // 15 and 10 compare, and X = 10 is returned.
                    res = Math.Min(~res, Count - 1);
                    // An x before the first point has insertion index 0 and no left neighbour, so
                    // the first point is returned.
                    if (res == 0)
                        return res;

                    double first = Math.Abs(this[res - 1].X - x);
                    double second = Math.Abs(this[res].X - x);
                    // An equal distance goes to the left neighbour.
                    return first <= second ? res - 1 : res;
                }
                return res;
            }

        }
        #endregion

        #region protected fields
        /// <summary>
        /// Screen rectangle of the title. Its position comes through TitleRegion and its size from
        /// DrawTitle; HitTest counts any overlap with it as a hit.
        /// </summary>
        protected Rectangle m_TitleRegion;
        /// <summary>
        /// Raw time/value series from the indicator, replaced by each CalculateValues call.
        /// </summary>
        protected TimeSeries m_Values = new TimeSeries();
        /// <summary>
        /// The values converted to axis coordinates and sorted by X in Initialize; drawing, hit
        /// testing and range code all read this list.
        /// </summary>
        protected IndicatorPointList m_Points = new IndicatorPointList();
        protected DrawingInfo m_DrawingInfo = new DrawingInfo();
        /// <summary>
        /// Stays null after the parameterless constructor until Read_v1 reads it.
        /// </summary>
        protected IndicatorCalcInfo m_CalcInfo = null;
        #endregion

        #region Public members
        public IndicatorDO(IndicatorCalcInfo info, DrawingInfo drawInfo)
        {
            m_CalcInfo = info;
            // Registers this object as the owner of the calc info; EditProperties_Execute clears
            // the owner of a calc info it replaces.
            m_CalcInfo.Owner = this;
            m_DrawingInfo = drawInfo;
            // When the chart set is known and has a main bar series, calc info flagged to follow
            // the main symbol or time frame takes them from the chart properties.
            if (ChartSet != null && ChartSet.ChartProperties.MainBarSeriesExists())
            {
                if (info.bUseMainSymbol)
                    info.BarSeriesInfo.Symbol = ChartSet.ChartProperties.Symbol;
                if (info.bUseMainTimeFrame)
                    info.BarSeriesInfo.TimeFrame = ChartSet.ChartProperties.TimeFrame;
            }
        }

        /// <summary>
        /// Leaves m_CalcInfo null and keeps the default drawing info; Read_v1 fills both.
        /// </summary>
        public IndicatorDO()
        {
        }

        /// <summary>
        /// Thrsholds
        /// </summary>
        public List<Threshold> Thresholds
        {
            get { return m_DrawingInfo.Thresholds; }
            // Replaces the list inside the current DrawingInfo only; a DrawingInfo swapped in
            // later by EditProperties_Execute brings its own list.
            set { m_DrawingInfo.Thresholds = value; }
        }

        /// <summary>
        /// Indicator drawing info
        /// </summary>
        public DrawingInfo DrawInfo
        {
            get { return m_DrawingInfo; }
        }

        /// <summary>
        /// Indicator calculation info
        /// </summary>
        public IndicatorCalcInfo IndicatorCalcInfo
        {
            get { return m_CalcInfo; }
        }

        /// <summary>
        /// Title region on chart area
        /// </summary>
        public System.Drawing.Rectangle TitleRegion
        {
            get { return m_TitleRegion; }
            set { m_TitleRegion = value; }
        }

        /// <summary>
        /// Text for displayinf in title region
        /// </summary>
        public string TitleText
        {
            get
            {
                // The checks run in priority order: waiting for data, error with its message, no
                // symbol, nothing to display, then the normal title. Each uses the indicator's
                // signature string built from the current parameters.
                if(m_WaitingForData){
                    return string.Format(ChartsDescr.IndicatorWaitingData,
                    m_CalcInfo.Indicator.GetSignatureString(m_CalcInfo.Params));
                }

                if (m_bError)
                {
					return
						string.Format(ChartsDescr.Indicator, m_CalcInfo.Indicator.GetSignatureString(m_CalcInfo.Params), m_sErrorMessage);
                }
                else if (m_CalcInfo.BarSeriesInfo.Symbol == null)
                {
					return
						string.Format(ChartsDescr.IndicatorNoValues, m_CalcInfo.Indicator.GetSignatureString(m_CalcInfo.Params));
                }
                else if (NoValuesToDisplay())
                {
					return
						string.Format(ChartsDescr.IndicatorNoValuesShort, m_CalcInfo.Indicator.GetSignatureString(m_CalcInfo.Params));
                }
                else
                {
                    string name;
                    Symbols.Bar lastBar = m_Bars[m_Bars.Count - 1];
					// The normal title is the signature, then the On text, then CalculatedFor,
					// e.g. the symbol name and time frame.
					name = m_CalcInfo.Indicator.GetSignatureString(m_CalcInfo.Params);
                    if (m_CalcInfo.BarSeriesInfo.Symbol != null)
						name += ChartsDescr.On + CalculatedFor;
                    return name;
                }
            }
        }
        /// <summary>
        /// Data for calculation
        /// </summary>
        public virtual string CalculatedFor
        {
            // Derived types may override this to describe their data differently.
            get { return m_CalcInfo.BarSeriesInfo.SymbolNameAndTimeFrame; }
        }
        /// <summary>
        /// Gets indicator values 
        /// </summary>
        public double[] Values
        {
            get
            {
                // Builds a new array of Y values, in X order, on every read.
                double[] res = new double[m_Points.Count];
                for (int index = 0; index < m_Points.Count; index++)
                    res[index] = m_Points[index].Y;
                return res;
            }
        }

        /// <summary>
        /// Value of the point closest to the zero coordinate
        /// </summary>
        public double BasePrice
        {
            // Zero when there are no points; this is the reference value passed to Price_To_Pixels
            // and used for percent mode in LastPrice and GetPriceRange.
            get { return m_Points.Count > 0 ? m_Points[m_Points.FindClosest(0)].Y : 0; }
        }

        /// <summary>
        /// Last indicator value, in percent when price axis is in percent mode
        /// </summary>
        public double LastPrice
        {
            get
            {
                // Needs at least one point; HasLastPrice lets callers check whether values are
                // shown.
                double last = Values[Values.Length - 1];
                if (PriceAxis == null || !PriceAxis.IsPercent)
                    return last;
                // In percent mode the value is the change from BasePrice, e.g. last 110 with base
                // 100 gives 10. A base that AmpleMath.DoublesEqual finds equal to 0 returns 0
                // instead of dividing.
                if (!AmpleMath.DoublesEqual(BasePrice, 0))
                    return (last - BasePrice) / BasePrice * 100;
                return 0;
            }
        }

        /// <summary>
        /// Color for displaying last value
        /// </summary>
        public Color LastPriceColor
        {
            get
            {
                // Red is used when there is nothing to display; otherwise the indicator pen color
                // is used.
                if (!HasLastPrice)
                    return Color.Red;
                return m_DrawingInfo.Pen.Color;
            }
        }

        /// <summary>
        /// True if there are values to display
        /// </summary>
        public bool HasLastPrice
        {
            get { return !NoValuesToDisplay(); }
        }

        public override bool CanBeSavedInWorkspace
        {
            get { return true; }
        }

        /// <summary>
        /// True when there are no points, the price axis has zero visible height, or the time map
        /// is empty. It is also true when all points fall before the first or after the last mapped
        /// time, e.g. points from 10:00 to 11:00 against a map from 12:00 to 13:00.
        /// </summary>
        protected bool NoValuesToDisplay()
        {
            if (m_Points.Count == 0 || PriceAxis.VisibleRange.Width == 0 || this.TimeAxis.TimeMap.Count == 0)
                return true;


            DateTime firstPoint = m_Points[0].Time;
            DateTime lastPoint = m_Points[m_Points.Count - 1].Time;

            DateTime minTime = TimeAxis.TimeMap[0];
            DateTime maxTime = TimeAxis.TimeMap[TimeAxis.TimeMap.Count - 1];

            if (lastPoint < minTime || firstPoint > maxTime)
                return true;
            return false;

        }

        /// <summary>
        /// Draws indicator
        /// </summary>
        /// <param name="drawRect">Drawing rectangle</param>
        public override void Draw(System.Drawing.Rectangle drawRect)
        {
            // Nothing is drawn while waiting, in error, without a symbol or with no values;
            // TitleText reports those states instead.
            if (m_bError || m_WaitingForData || m_CalcInfo.BarSeriesInfo.Symbol == null || NoValuesToDisplay())
                return;


            //draw thresholds
            Point zero = new Point(drawRect.Left, 0);
            Point end = new Point(drawRect.Right, 0);
            // If another indicator in the same subwindow also has thresholds, this indicator's
            // threshold lines take its own pen color instead of each threshold's color.
            bool othersHaveThresholds = false;
            if (m_DrawingInfo.Thresholds.Count > 0){
                var indics = m_ChartPanel.Subwindow.IndicatorList;
                foreach (IndicatorDO indicator in indics){
                    if (indicator != this && indicator.Thresholds.Count > 0){
                        othersHaveThresholds = true;
                        break;
                    }
                }
            }
            foreach (Threshold th in m_DrawingInfo.Thresholds)
            {
                // The threshold pen is cloned before its color may be overwritten, so the stored
                // threshold keeps its own color.
                this.Canvas.Pen = (Pen)th.Pen.Clone();
                if (othersHaveThresholds)
                    this.Canvas.Pen.Color = m_DrawingInfo.Pen.Color;

                // Each threshold is a line across the full width of drawRect at that threshold's
                // pixel height.
                int y = this.PriceAxis.Price_To_Pixels(th.Value, drawRect, BasePrice);
                zero.Y = y;
                end.Y = y;
                Canvas.DrawLine(zero, end);
            }
            // A clone is assigned because the selection code below sets Canvas.Pen.Color to white;
            // the clone leaves m_DrawingInfo.Pen unchanged.
            Canvas.Pen = (Pen)m_DrawingInfo.Pen.Clone();
            //Get Indexes
            
            int startIndex = m_Points.FindClosest(TimeAxis.VisibleRange.Min + 1);
            // Start and end are the points nearest to the visible time range, pulled in by one
            // unit at each end.
            int endIndex = m_Points.FindClosest(TimeAxis.VisibleRange.Max - 1);
            int count = endIndex - startIndex;
            // Thins the drawing when there are more points than pixels: 3000 points across 600
            // pixels gives step 5, so every fifth point is drawn; fewer points than pixels gives
            // step 1.
            int step = Math.Max(1, count / drawRect.Width);



            //draw values
            Point previousP = Point.Empty;
            Point p = new Point();
            // Pixel height of value 0, the base of each histogram bar.
            int zeroPixel = this.PriceAxis.Price_To_Pixels(0, drawRect, BasePrice);
            for (int index = startIndex; index <= endIndex; index += step)
            {
                IndicatorPoint ip = m_Points[index];
                // Points with negative X, or more than one unit past the visible maximum, are not
                // drawn.
                if (ip.X < 0 || ip.X > TimeAxis.VisibleRange.Max + 1)
                    continue;

                int xPixel = this.TimeAxis.Coord_To_Pixels(ip.X, drawRect);
                int yPixel = this.PriceAxis.Price_To_Pixels(ip.Y, drawRect, BasePrice);
                if (m_DrawingInfo.DrawingStyle == DrawingStyle.Line)
                {                
                    // The first drawn point only seeds previousP; each later point draws a segment
                    // from the previous one.
                    if (previousP.IsEmpty)
                    {
                        previousP = new Point(xPixel, yPixel);
                        continue;
                    }

                    p.X = xPixel;
                    p.Y = yPixel;

                    Canvas.DrawLine(previousP, p);
                    previousP = p;
                }
                else if(m_DrawingInfo.DrawingStyle == DrawingStyle.BarHistogram)
                {
                    p.X = xPixel;
                    p.Y = yPixel;
                    // Each bar is a vertical line from the zero level up or down to the value.
                    Canvas.DrawLine(new Point(xPixel, zeroPixel), p);
                }
            }
            if (Selected)
            {
                //draw cursors
                int cursorStep = Math.Max(1, count / 8);
                // A selected indicator shows XOR-drawn 6x6 white markers spaced count / 8 points
                // apart, stopping before endIndex; e.g. count 400 gives a step of 50 and eight
                // markers.
                for (int index = startIndex; index < endIndex; index += cursorStep)
                {
                    IndicatorPoint ip = m_Points[index];
                    int xPixel = this.TimeAxis.Coord_To_Pixels(ip.X, drawRect);
                    int yPixel = this.PriceAxis.Price_To_Pixels(ip.Y, drawRect, BasePrice);
                    Canvas.BrushColor = Color.White;
                    Rectangle r = new Rectangle(xPixel - 3, yPixel - 3, 6, 6);
                    // This changes only the cloned canvas pen set above.
                    Canvas.Pen.Color = Color.White;
                    Canvas.DrawRectangle_XOR(r);
                }
            }

        }

        /// <summary>
        /// Hit test
        /// </summary>
        /// <param name="rect">Region to test</param>
        /// <param name="drawRect">Drawing area</param>
        /// <param name="htr">Hit test result</param>
        /// <returns>Hit test result</returns>
        public override bool HitTest(System.Drawing.Rectangle rect, System.Drawing.Rectangle drawRect, out HitTestResult htr)
        {
            htr = new HitTestResult();
            // Any overlap with the title box is a hit before the series is checked; htr is
            // returned with default values in every case.
            if (m_TitleRegion.IntersectsWith(rect))
                return true;
            Point prev = Point.Empty;
            if (this.PriceAxis == null)
                return false;
            // Zero-level pixel, used as the base of each histogram bar when testing it.
            int zeroPix = this.PriceAxis.Price_To_Pixels(0, drawRect, BasePrice);
            foreach (IndicatorPoint ip in m_Points)
            {
                if (ip.X < 0)
                    continue;

                Point p = new Point(
                    this.TimeAxis.Coord_To_Pixels(ip.X, drawRect),
                    this.PriceAxis.Price_To_Pixels(ip.Y, drawRect, BasePrice));

                // Line style tests each segment between consecutive points, and the first point
                // only seeds prev; histogram style tests each bar from the zero level. Unlike
                // Draw, every point with non-negative X is tested, visible or not, with no
                // thinning step.
                if (m_DrawingInfo.DrawingStyle == DrawingStyle.Line)
                {
                    if (!prev.IsEmpty && GraphicsEngine.IntersectionCheck.LineAndRectangle(p, prev, rect))
                        return true;
                }
                else if (m_DrawingInfo.DrawingStyle == DrawingStyle.BarHistogram)
                {
                    if (GraphicsEngine.IntersectionCheck.LineAndRectangle(new Point(p.X, zeroPix), p, rect))
                        return true;
                }
                prev = p;
            }
            return false;
        }

        /// <summary>
        /// Gets priceRange
        /// </summary>
        /// <returns>Price range</returns>
        public override AbstractAxis.Range GetPriceRange()
        {
            // (-1, -1) means no usable range: with no time axis, with an axis of zero width, or
            // below when no point is visible and there are no thresholds.
            if (TimeAxis == null || TimeAxis.VisibleRange.Width == 0)
                return new AbstractAxis.Range(-1, -1);

            // NaN marks a bound that is still unset, so the first value seen sets both bounds.
            AbstractAxis.Range res = new AbstractAxis.Range(double.NaN, double.NaN);

            foreach (IndicatorPoint point in m_Points)
            {
                // Only points strictly inside the visible time range count, so the scale fits what
                // is on screen.
                if (point.X > TimeAxis.VisibleRange.Min && point.X < TimeAxis.VisibleRange.Max)
                {
                    double d = point.Y;
                    if (double.IsNaN(res.Min) || d < res.Min)
                        res.Min = d;
                    if (double.IsNaN(res.Max) || d > res.Max)
                        res.Max = d;
                }
            }
            // Thresholds widen the range even when no point is visible, e.g. values from 20 to 60
            // with a threshold at 70 give 20 to 70.
            foreach (Threshold th in m_DrawingInfo.Thresholds)
            {
                if (double.IsNaN(res.Min) || th.Value < res.Min)
                    res.Min = th.Value;
                if (double.IsNaN(res.Max) || th.Value > res.Max)
                    res.Max = th.Value;
            }

            if (double.IsNaN(res.Min) || double.IsNaN(res.Max)){
                 return new AbstractAxis.Range(-1, -1);
            }
            // In percent mode both bounds are converted with AmpleMath.PercentChange relative to
            // BasePrice.
            if(PriceAxis != null && PriceAxis.IsPercent)
            {
                res.Min = AmpleMath.PercentChange(res.Min, BasePrice);
                res.Max = AmpleMath.PercentChange(res.Max, BasePrice);

            }

            return res;
        }

       

        /// <summary>
        /// Execute edit properties
        /// </summary>
        /// <param name="sender">must be null</param>
        /// <param name="e">must be null</param>
        public override void EditProperties_Execute(object sender, EventArgs e)
        {
            // The dialog edits clones, so cancelling leaves the current settings untouched.
            IndicatorCalcInfo ci = (IndicatorCalcInfo)m_CalcInfo.Clone();
            DrawingInfo di = (DrawingInfo)m_DrawingInfo.Clone();
            DialogResult dr = Forms.InidcatorProperties.ShowDialog(ci, di);
            if (dr == DialogResult.Cancel)
                return;

            // The old calc info is detached from this owner before it is disposed. The new one
            // gets this owner and the chart set's properties, which OnConnected would otherwise
            // supply.
            IndicatorCalcInfo delCI = m_CalcInfo;
            m_CalcInfo = ci;
            m_CalcInfo.Owner = this;
            m_CalcInfo.ChartProperties = ChartSet.ChartProperties;
            delCI.Owner = null;
            delCI.Dispose();
            m_DrawingInfo = di;
            // Reloads bars and rebuilds the points with the new settings.
            UpdateBars();
        }

        public void DrawTitle()
        {
            // The canvas font is switched to the symbol's font while the title is drawn and
            // restored at the end.
            Font original = Canvas.Font;
            string title = TitleText;
            if (m_CalcInfo.BarSeriesInfo.Symbol != null)
                Canvas.Font = Forms.GetSymbolFont(m_CalcInfo.BarSeriesInfo.Symbol, original);
            // Only the title's size is set here; its X and Y come through the TitleRegion setter,
            // and HitTest uses this rectangle.
            int textWidth = (int)Canvas.MeasureString(title).Width;
            int textHeight = (int)Canvas.MeasureString(title).Height;

            // An alpha of 150 out of 255 gives a partly transparent white box behind the text.
            Color background = Color.FromArgb(150, Color.White);
            Canvas.BrushColor = background;
            Canvas.Pen.Color = background;
            m_TitleRegion.Width = textWidth;
            m_TitleRegion.Height = textHeight;
            Canvas.DrawRectangle(m_TitleRegion);
            Color textColor = m_DrawingInfo.Pen.Color;
            Canvas.DrawString(title, new Point(m_TitleRegion.X, m_TitleRegion.Y),textColor);

            Canvas.SetFontStyle(FontStyle.Regular);
            if (Selected)
            {
                // The selection outline is XOR-drawn around the title box with a solid pen.
                Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                Canvas.DrawRectangle_XOR(m_TitleRegion);
            }
            Canvas.Font = original;
        }

        /// <summary>
        /// Event handlers that is used when indicator info is chenged
        /// </summary>
        public void OnIndicatorInfoChanged()
        {
            try
            {
                // Does nothing until the object is attached to a panel.
                if (m_ChartPanel == null) return;
                // Calls the base UpdateBars rather than this class's override, then rebuilds the
                // points, notifies title listeners and redraws.
                base.UpdateBars();
                Initialize();
                Raise_TitleChanged();
                RedrawChartset();
            }
            catch (PriceScalesLimitException ex)
            {
                // A price-scale limit error is shown to the user rather than thrown to the caller.
                Messenger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Populates actions
        /// </summary>
        /// <param name="actList">List of user actions</param>
        public override void PopulateActions(UserActionList actList)
        {
            base.PopulateActions(actList);
            // Adds the export-to-CSV and duplicate-for-every-bar-series actions after the base
            // actions.
            actList.Add(new UserAction(ChartsDescr.ExportToCsv,
				new EventHandler(ExportCSV_Execute), null));

            actList.Add(new UserAction(ChartsDescr.DublicateForEvery,
                new EventHandler(DuplicateForAllBarSeries_Execute), null));

        }
        #endregion
        #region ITitledDO Members

        /// <summary>
        /// TitleChanged event
        /// </summary>
        public event EventHandler TitleChanged;

        /// <summary>
        /// Raise TitleChanged event
        /// </summary>
        protected void Raise_TitleChanged()
        {
            // Raised by OnIndicatorInfoChanged after the points are rebuilt, so title text read by
            // listeners is current.
            if (TitleChanged != null) TitleChanged(this, EventArgs.Empty);
        }

        #endregion
        #region static members
        /// <summary>
        /// Drawing style of given indicator
        /// </summary>
        /// <param name="indicator">IIndicator</param>
        /// <returns>DrawingStyle</returns>
        public static DrawingStyle GetDefaultDrawingStyle(IIndicator indicator)
        {
            // The type must match exactly, so a class derived from Volume or MACD gets Line.
            if (indicator.GetType() == typeof(Indicators.Library.Volume) ||
                indicator.GetType() == typeof(Indicators.Library.MACD))
                return DrawingStyle.BarHistogram;
            else
                return DrawingStyle.Line;
        }

        /// <summary>
        /// Tries to get Y coordinate value by point parameters
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <param name="resValue">found value</param>
        /// <returns>true if value is found,otherwise returns false</returns>
        public bool TryGetValueByTime(DateTime dt, out double resValue)
        {
            // Zero is returned with false when no point has exactly this time.
            resValue = 0;

            // Linear scan that stops at the first point later than dt, so it expects m_Points in
            // ascending time order.
            foreach (var point in m_Points)
            {
                if (point.Time == dt)
                {
                    resValue = point.Y;
                    return true;
                }
                if (point.Time > dt)
                {
                    break;
                }
            }
            return false;
        }

        #endregion

        #region protected members

        protected override void OnConnected(ChartPanel oldPanel)
        {
            base.OnConnected(oldPanel);
            // The calc info takes the chart properties of the panel's chart set on every connect.
            this.m_CalcInfo.ChartProperties = this.m_ChartPanel.Subwindow.ChartSet.ChartProperties;
        }
        /// <summary>
        /// Export data in csv format
        /// </summary>
        /// <param name="sender">Must be null</param>
        /// <param name="e">Must be null</param>
        private void ExportCSV_Execute(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = "CSV";
            // The indicator name is the default file name, and DefaultExt adds the CSV extension
            // when the user types none.
            saveDialog.FileName = m_CalcInfo.Indicator.Name;
            if (saveDialog.ShowDialog() != DialogResult.OK)
                return;
            System.IO.StreamWriter sw = new System.IO.StreamWriter(saveDialog.FileName);
            foreach (IndicatorPoint ip in m_Points)
                sw.WriteLine(@"" + ip.Time + "  " + Math.Round(ip.Y, 6));
            sw.Close();
        }

        /// <summary>
        /// Duplicates indicator on all opened bar series
        /// </summary>
        /// <param name="sender">Must be null</param>
        /// <param name="e">Must be null</param>
        private void DuplicateForAllBarSeries_Execute(object sender, EventArgs e)
        {
            try
            {
                // Errors while duplicating are reported through Messenger rather than thrown.
                ChartSet.ShowIndicatorForAllBarSeries(this);
            }
            catch (Exception ee)
            {
                Messenger.Error(ee.Message);
            }

        }
        /// <summary>
        /// Initializes all transient data
        /// </summary>
        protected virtual void CalculateValues()
        {
            // m_Values is cleared first, so a missing indicator, bar info or bars leaves an empty
            // series and therefore no points.
            m_Values.Clear();
            if (m_CalcInfo.Indicator == null || m_CalcInfo.BarSeriesInfo == null)
                return;

            if (m_Bars == null || m_Bars.Count == 0)
                return;

            // Runs the indicator over the single bar proxy with the current parameters and
            // replaces m_Values with the result.
            m_Values = m_CalcInfo.Indicator.CalculateValue(new Symbols.BarSeriesProxy[] { this.m_Bars },
                this.m_CalcInfo.Params);
        }

        /// <summary>
        /// Prepares all time points
        /// </summary>
        protected override void PrepareTimePoints()
        {
            CalculateValues();
            // Time points are the output times of the values just recalculated.
            m_TimePoints.Clear();
            foreach (KeyValuePair<DateTime, Double> kp in m_Values)
                m_TimePoints.Add(kp.Key);
        }
        /// <summary>
        /// Initialize list of all points
        /// </summary>
        protected override void Initialize()
        {
            // Recalculates the values, then maps each time to an axis coordinate; without a time
            // axis the point list stays empty.
            CalculateValues();
            m_Points.Clear();
            if (this.TimeAxis != null)
            {

                foreach (KeyValuePair<DateTime, double> kp in m_Values)
                {
                    DateTime time = kp.Key;
                    double x = this.TimeAxis.FindClosestCoordinate(time);
                    IndicatorPoint ip = new IndicatorPoint(time, x, kp.Value);
                    m_Points.Add(ip);
                }
                // Sorting by X is what lets FindClosest use binary search.
                m_Points.Sort();
            }
        }

        public override AlveNia.Symbols.Data.BarSeriesInfo GetBarSeriesInfo()
        {
            // Null when there is no calc info, as after the parameterless constructor before
            // reading.
            if (m_CalcInfo != null)
            {
                return m_CalcInfo.BarSeriesInfo;
            }
            return null;
        }


        /// <summary>
        /// Prepare price bars fraom BarsDatabase, depending on indicator info and calculate X,Y coordinates
        /// </summary>
        public override void UpdateBars()
        {
            // Skipped when the object does not depend on the main bar series or is not in a chart
            // set.
            if (!m_bDependsOnMainBarSeries)
                return;
            if (ChartSet == null)
                return;

            // Without a main series the bars are cleared and the points rebuilt from nothing, so
            // no values are displayed.
            if (!ChartSet.ChartProperties.MainBarSeriesExists())
            {
                m_Bars = null;
                PrepareTimePoints();
                Initialize();
                Raise_BarsUpdated();
            }
            else
            {

                Symbols.Data.BarSeriesInfo bsi = GetBarSeriesInfo();
                BarSeriesDO bsDO = ChartSet.ChartProperties.MainBarSeriesDO;
                // First pass: load bars over the same date span as the main bar series to learn
                // how many bars fall in it.
                bsi.RangeType = Symbols.Data.PriceRange.RangeType.DateToDate;
                bsi.StartDate = bsDO.MinTime;
                bsi.EndDate = bsDO.MaxTime;
                Symbols.SymbolsException error;
                try
                {
                    m_Bars = bsi.Symbol.CreateBarProxy(bsi);
                    m_WaitingForData = false;
                }
                catch (Symbols.SymbolsException sEx)
                {
                    error = sEx;
                    // A load failure becomes an empty proxy for the same time frame, so the code
                    // below sees zero bars rather than null.
                    m_Bars = Symbols.BarSeriesProxy.Empty(bsi.TimeFrame);
                }
                //Extend array of bars, that included in scouted time period to count of bars, needed to calculate
                if (m_Bars.Count > 0)
                {
                    bsi = m_CalcInfo.BarSeriesInfo;
                    bsi.RangeType = Symbols.Data.PriceRange.RangeType.NBarsFromDate;
                    // Second pass requests the span's bar count plus the count the indicator needs
                    // to calculate, minus one, using the NBarsFromDate range type; e.g. 200 bars
                    // with a count of 14 gives 213.
                    bsi.Number = m_Bars.Count + m_CalcInfo.Indicator.GetCoutToCalculate(m_CalcInfo.Params) - 1;
                    try
                    {
						m_Bars = bsi.Symbol.CreateBarProxy(bsi);
                    }
                    catch (Symbols.SymbolsException sEx)
                    {
                        error = sEx;
                        m_Bars = Symbols.BarSeriesProxy.Empty(bsi.TimeFrame);
                    }
                }
                // The points are rebuilt from the new bars, then listeners are notified and the
                // chart set repainted.
                PrepareTimePoints();
                Initialize();
                Raise_BarsUpdated();
                if (ChartSet != null)
                    ChartSet.Repaint();
            }
        }

        #region Serializable implementation

     
        [OnDeserialized]
        void AfterDeserializaion(StreamingContext context)
        {
            

        }
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
            // Deserialization does not run constructors or field initializers, so the transient
            // point list and value series are recreated here.
            m_Points = new IndicatorPointList();
            m_Values = new TimeSeries();
        }
        #endregion

        #region IReadWritable Members
        /// <summary>
        /// Created lazily and bound to this class's Write and Read_v1; it overrides the base
        /// helper, which both methods still reach through base.RW_Helper.
        /// </summary>
        private ReadWriteHelper m_RW = null;

        public override ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(this.Write, this.Read_v1);
                return m_RW;
            }
        }

        public override RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }
        /// <summary>
        /// Reads the base class version, then the base data with that version, then the calc info
        /// and the drawing info, mirroring Write's order.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            RW_Version baseVersion = rw.ReadVersion();
            base.RW_Helper.Read(rw, baseVersion);

            rw.Read<IndicatorCalcInfo>("CalcInfo", ref m_CalcInfo);
            
            rw.Read<DrawingInfo>("DrawInfo", ref m_DrawingInfo);
        }
        public void Write(ReadWriter rw)
        {
            // The base class version is written before its data so that Read_v1 can pass it to the
            // base reader.
            rw.WriteVersion(base.RW_Version);
            base.RW_Helper.Write(rw);

            rw.Write("CalcInfo", m_CalcInfo);
            rw.Write("DrawInfo", m_DrawingInfo);
            
        }
        #endregion
        #endregion

    }
}
