/*
 * Draws a vertical price scale next to a chart subwindow and lets the user re-assign drawing
 * objects to it by drag and drop. OnPaint drives the whole control: it first rebuilds m_TickInfo
 * with UpdateTickList from the axis visible range and the control size, then paints the
 * background, axis line, ticks and labels, an optional multiplier box, integer-part flags,
 * last-price labels, drag or menu shading and order markers, in that order, so later layers cover
 * earlier ones. GetAxisLabelString and DisplayLastPriceLabels read the K, bFractionalOnly and
 * iFracDigits values that UpdateTickList leaves in m_TickInfo. Context-menu actions wired in
 * InitializeComponent hand hide, show and move requests to the owning subwindow. Visibility,
 * orientation and precision are saved and restored through ReadWriteHelper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts.Core;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;
using AlveNia.UsageStatistics;
using ReadWriteLib;
using Tradecision;

namespace AlveNia.Charts
{
    public partial class VerticalScale : UserControl, IReadWritable
    {
        public event EventHandler TickListUpdated;
        public event EventHandler OrientationChanged;

        /// <summary>
        /// Raises with EventArgs.Empty; does nothing when no handler is attached.
        /// </summary>
        protected void Raise_TickListUpdated()
        {
            if ( TickListUpdated != null )
                TickListUpdated( this, EventArgs.Empty );
        }

        /// <summary>
        /// Called only from the Orientation setter, after the new value is stored.
        /// </summary>
        protected void Raise_OrientationChanged()
        {
            if ( OrientationChanged != null )
                OrientationChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// m_Axis supplies the visible range and the value-to-pixel mapping. m_Canvas is pointed at
        /// a different Graphics for measuring and for painting.
        /// </summary>
        PriceAxis   m_Axis = null;
        Canvas      m_Canvas = null;

        OrientationType     m_Orientation = OrientationType.Left;
        /// <summary>
        /// With Left, the axis line sits at the control's right edge and ticks, labels and flags
        /// are drawn leftwards from it; Right mirrors this from the left edge. The setter returns
        /// early on an equal value, so OrientationChanged fires only on a real change, including
        /// when Read_v1 restores a value.
        /// </summary>
        public OrientationType Orientation
        {
            get { return m_Orientation; }
            set
            {
                if ( m_Orientation == value )
                    return;
                m_Orientation = value;
                Raise_OrientationChanged();
            }
        }

        public enum ColoringModeType
        {
            Automatic,
            FixedColor,
        }
        /// <summary>
        /// Decimal digits that feed PrecCoeff; the default 2 gives 100. It is persisted by Write
        /// and Read_v1.
        /// </summary>
        int         m_Precision = 2;
        Color       m_TextColor = Color.Black;
        /// <summary>
        /// Reassigned at the start of every paint: white, or a translucent tint of the first bar
        /// series' up color.
        /// </summary>
        Color       m_BackColor = Color.White;
        ColoringModeType m_ColoringMode = ColoringModeType.Automatic;
        /// <summary>
        /// Effect computed by the last DragOver. OnPaint shades the whole control for Link and a
        /// 3-pixel strip at the right edge for Copy. DragLeave and DragDrop reset it to None.
        /// </summary>
        DragDropEffects m_DragDropEffect = DragDropEffects.None;
        /// <summary>
        /// Width restored by ShowScale. Hiding sets the width to 0, which is what ScaleVisible
        /// tests.
        /// </summary>
        int         m_DefaultWidth = 46;

        public PriceAxis Axis
        {
            get { return m_Axis; }
        }

        private ChartSubwindow m_Subwindow;
        public ChartSubwindow Subwindow
        {
            get { return m_Subwindow; }
            set { m_Subwindow = value; }
        }

        public Color TextColor
        {
            get { return m_TextColor; }
            set { m_TextColor = value; }
        }

        public ColoringModeType ColoringMode
        {
            get { return m_ColoringMode; }
            set { m_ColoringMode = value; }
        }

        /// <summary>
        /// One tick at value Value, drawn on pixel row Y. bLabel marks a major tick, which gets a
        /// longer mark and a text label. bPsiLevel marks a value that is a whole multiple of K
        /// while a bar series is connected.
        /// </summary>
        public class ScaleTick
        {
            public double Value = 0.0;
            public int Y = 0;
            public bool bLabel = false;
            public bool bPsiLevel = false;

            public ScaleTick( double val, int y )
            {
                Value = val;
                Y = y;
            }

            public ScaleTick( double val, int y, bool lbl )
            {
                Value = val;
                Y = y;
                bLabel = lbl;
            }
        }

        public class TickListType : List<ScaleTick>
        {
        }

        /// <summary>
        /// Result of UpdateTickList, read by the painting and label code. Values are divided by K
        /// before labelling. bFractionalOnly makes labels show only the fraction, with the integer
        /// part drawn as separate flags. iFracDigits is the number of decimals in labels.
        /// </summary>
        public class TickInformation
        {
            public TickListType TickList = new TickListType();
            public int K = 1;
            public int PsiLevelsCount = 0;
            public bool bFractionalOnly = false;
            public int iFracDigits = 2;

            public TickInformation()
            {
                Clear();
            }
        
            /// <summary>
            /// Assigns a new list instead of emptying the old one, so a list obtained earlier
            /// through TickInfo keeps its old ticks.
            /// </summary>
            public void Clear()
            {
                TickList = new TickListType();
                K = 1;
                PsiLevelsCount = 0;
                bFractionalOnly = false;
                iFracDigits = 2;
            }
        }
        TickInformation     m_TickInfo = new TickInformation();
        public TickInformation TickInfo
        {
            get { return m_TickInfo; }
        }

        /// <summary>
        /// One last-price label. CompareTo orders by pixel row, smaller Y first, and by ascending
        /// price on equal rows, so Labels.Sort lists labels top to bottom.
        /// </summary>
        private class PriceLabel : IComparable<PriceLabel>
        {
            public Color Color;
            public double Price;
            public int iY;

            public PriceLabel( double price, Color c, int y )
            {
                Price = price;
                Color = c;
                iY = y;
            }

            public int CompareTo( PriceLabel other )
            {
                int res = iY - other.iY;
                if ( res == 0 )
                {
                    if ( Price > other.Price )
                        res = 1;
                    else if ( Price < other.Price )
                        res = -1;
                }
                return res;
            }
        }

        /// <summary>
        /// A stack of overlapping last-price labels. Its band iMinY..iMaxY holds Count slots of
        /// LabelHeight, centred on the mean row of its labels and pushed back inside the scale.
        /// DisplayLastPriceLabels draws the i-th sorted label in the i-th slot.
        /// </summary>
        private class PriceLabelZone
        {
            public List<PriceLabel> Labels;
            public int iMinY;
            public int iMaxY;
            public int LabelHeight;
            private int ScaleHeight;
            private VerticalScale m_Owner;

            public PriceLabelZone( int zoneHeight, int scaleHeight, VerticalScale owner )
            {
                Labels = new List<PriceLabel>();
                LabelHeight = zoneHeight;
                ScaleHeight = scaleHeight;
                m_Owner = owner;
            }

            /// <summary>
            /// The bounds depend only on the label count and mean row, so recomputing them before
            /// sorting gives the same result.
            /// </summary>
            public void Add( PriceLabel labelInfo, int y )
            {
                Labels.Add( labelInfo );
                UpdateMinMax();
                Labels.Sort();
            }

            /// <summary>
            /// Worked example: labels at rows 100 and 110 with LabelHeight 16 give center 105 and a
            /// band of 89..121. The mean uses integer division, so it is truncated. Add has already
            /// appended a label, so Count is at least 1 here.
            /// </summary>
            private void UpdateMinMax()
            {
                int center = 0;
                foreach ( PriceLabel pl in Labels )
                    center += pl.iY;
                center /= Labels.Count;

                // The expression is evaluated left to right: 3 labels of height 15 give 45 / 2 =
                // 22 on each side of the centre.
                iMinY = center - LabelHeight * Labels.Count / 2;
                iMaxY = center + LabelHeight * Labels.Count / 2;

                int shift;
                // A band starting above the subwindow draw area is shifted down until its top
                // equals DrawRectangle.Top.
                if ( iMinY < m_Owner.Subwindow.DrawRectangle.Top )
                {
                    shift = -iMinY + m_Owner.Subwindow.DrawRectangle.Top;
                    iMinY += shift;
                    iMaxY += shift;
                }

                // The downward overshoot is removed and the shift also adds DrawRectangle.Top.
                // With Top 0, ScaleHeight 150 and iMaxY 160, the band moves up by 10 to end at
                // 150. This runs after the top check, so a band taller than the scale ends up
                // clamped at the bottom and can start above Top.
                if ( iMaxY > ScaleHeight )
                {
                    shift = iMaxY - ScaleHeight + m_Owner.Subwindow.DrawRectangle.Top;
                    iMinY -= shift;
                    iMaxY -= shift;
                }
            }
        }

        /// <summary>
        /// 10 raised to m_Precision, truncated to int; precision 2 gives 100. It quantizes the tick
        /// step and sets the epsilon tolerance.
        /// </summary>
        private int PrecCoeff
        {
            get { return (int)Math.Pow( 10, m_Precision ); }
        }

        /// <summary>
        /// Scans the axis objects on every call and stops at the first BarSeriesDO. UpdateTickList
        /// calls it once per tick.
        /// </summary>
        public bool HasBarSeriesConnected
        {
            get
            {
                foreach ( BarsRelatedDrawingObject bro in m_Axis.BarsRelatedObjects )
                    if ( bro is BarSeriesDO )
                        return true;
                return false;
            }
        }

        /// <summary>
        /// InitializeComponent runs first so the designer-built menu and actions exist. The
        /// VisibleRangeChanged subscription makes every axis range change repaint the scale.
        /// </summary>
        public VerticalScale( PriceAxis priceAxis, ChartSubwindow sw )
        {
            InitializeComponent();

            DoubleBuffered = true;

            m_Axis = priceAxis;
            m_Subwindow = sw;
            m_Canvas = new Canvas( this );

            Width = m_DefaultWidth;

            SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            m_Axis.VisibleRangeChanged += new EventHandler( Axis_VisibleRangeChanged );
        }

        /// <summary>
        /// Sets up no axis, subwindow, canvas or context menu. The painting, tick and drag members
        /// all use those, and only the other constructor supplies them.
        /// </summary>
        public VerticalScale()
        {
        }

        /// <summary>
        /// Hiding is done with zero width, not with the Visible property.
        /// </summary>
        public bool ScaleVisible
        {
            get { return Width > 0; }
        }

        /// <summary>
        /// Chooses a major step packValue and a minor step packValueSmall so that roughly one label
        /// fits per text row. Example: height 150 and text height 13 give 11 rows; a range width of
        /// 77 gives 7 per row; 7 times 100 is 700, whose log10 truncates to 2, plus 1 gives 10^3 /
        /// 100 = 10; 7 / 10 = 0.7 is above 0.5, so the major step is 10 and the minor step is 5. It
        /// then picks the divisor K, fills the tick list and counts psi levels.
        /// </summary>
        public void UpdateTickList()
        {
            m_TickInfo.Clear();

            // A zero-size control, such as a hidden scale, keeps the just-cleared tick info, so
            // OnPaint draws no ticks.
            if ( ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0 )
                return;

            // The temporary bitmap only supplies a Graphics for text measurement. It is disposed
            // at the end while the canvas still refers to it, so OnPaint must re-point the canvas
            // afterwards.
            Bitmap tmpBmp = new Bitmap( ClientRectangle.Width, ClientRectangle.Height );
            Graphics tmpGraphics = Graphics.FromImage( tmpBmp );
            m_Canvas.Graphics = tmpGraphics;

            Rectangle cr = ClientRectangle;
            PriceAxis.Range pr = m_Axis.VisibleRange;

            SizeF letterSize = m_Canvas.MeasureString( "dummy" );
            int texth = (int)letterSize.Height;

            // This is the number of text rows that fit in the height; it is used as the number of
            // ticks.
            int pixelsPerTick = cr.Height / texth;
            double valuesPerPixel = pr.Width / pixelsPerTick;

            // Rounds the per-row value up to a power of ten in units of 1/PrecCoeff. With
            // precision 2 and 0.3 per row: 30, log10 is 1.48, truncated to 1, plus 1 gives 100 /
            // 100 = 1.
            double packValueTemp = Math.Pow( 10, (int)( Math.Log10( valuesPerPixel * PrecCoeff ) + 1 ) ) / PrecCoeff;
            // Prices above 9999 never get a step below 0.02.
            if ( packValueTemp < 0.02 && pr.Max > 9999 )
                packValueTemp = 0.02;

            double anotherCoeff = valuesPerPixel / packValueTemp;

            double packValue, packValueSmall;
            // When the per-row value is at most half the rounded step, the step is halved and
            // split into fifths. Example: 0.4 per row against a step of 1 gives a major step of
            // 0.5 and a minor step of 0.1. Otherwise minor ticks fall at half the major step.
            if ( anotherCoeff > 0.5 )
            {
                packValue = packValueTemp;
                packValueSmall = packValue / 2;
            }
            else
            {
                packValue = 0.5 * packValueTemp;
                packValueSmall = packValue / 5;
            }

            // Decimals needed to show the major step: 0.05 gives ceil(log10 20) = 2, 0.5 gives 1,
            // and a step of 1 or more gives 0.
            m_TickInfo.iFracDigits = packValue < 1 ? (int)Math.Ceiling( Math.Log10( 1.0 / packValue ) ) : 0;

            // Snaps the ends inward to multiples of the minor step: 101.3..154.8 with a step of 5
            // becomes 105..150.
            double start = Math.Ceiling( pr.Min / packValueSmall ) * packValueSmall;
            double end = Math.Floor( pr.Max / packValueSmall ) * packValueSmall;

            // Tries K = 1, 10, 100 and so on until end / K, formatted with the default ToString,
            // fits in Width - 2. If 125000 does not fit, 12500 is measured next. A range narrower
            // than 10 switches to fractional-only labels instead. After 11 passes without success,
            // K falls back to 1. The search runs only when more than one minor step lies between
            // start and end.
            int k = 1;
            m_TickInfo.bFractionalOnly = false;
            if ( end - start > packValueSmall )
            {
                bool bIsNarrow;
                int count = 1;
                SizeF size;

                do
                {
                    size = m_Canvas.MeasureString( ( end / k ).ToString() );
                    bIsNarrow = ( size.Width < ( Width - 2 ) );
                    if ( !bIsNarrow )
                    {
                        if ( end - start < 10 )
                        {
                            m_TickInfo.bFractionalOnly = true;
                            break;
                        }
                        else
                            k *= 10;
                    }

                    if ( count++ > 10 )
                    {
                        k = 1;
                        break;
                    }
                } while ( !bIsNarrow );
            }

            m_TickInfo.K = k;

            // The 1.0f literal makes this a float division; precision 2 gives a tolerance of
            // 0.0001 for spotting major-step multiples.
            double epsilon = 1.0f / ( PrecCoeff * 100 );
            TickListType tickList = m_TickInfo.TickList;
            m_TickInfo.PsiLevelsCount = 0;

            // y grows by repeated addition, so it drifts slightly from exact multiples; this is
            // why the major test below uses epsilon.
            for ( double y = start; y <= end; y += packValueSmall )
            {
                // The remainder counts as a major tick when it is near 0, or near packValue when y
                // lies just under a multiple. Example: y = 9.9999999 with step 5 leaves 4.9999999
                // and is caught by the second test.
                bool bIsBig = ( ( Math.Abs( y ) % packValue ) < epsilon || ( Math.Abs( Math.Abs( y % packValue ) - packValue ) < epsilon ) );
                int iY = m_Axis.Coord_To_Pixels( y, cr );
                // Ticks within half a text height of the draw area's top or bottom are dropped, so
                // their labels stay inside the area.
                if ( iY < ( Subwindow.DrawRectangle.Top + letterSize.Height / 2 ) ||
                    iY > ( Subwindow.DrawRectangle.Bottom - letterSize.Height / 2 ) )
                    continue;

                string label = null;
                if ( bIsBig )
                {
                    label = y.ToString( "N" );
                }

                ScaleTick st = new ScaleTick( y, iY, bIsBig );
                // With K = 1 every integer value qualifies; with K = 10 only multiples of 10 do.
                // The 1e-7 tolerance absorbs the drift from the loop.
                if ( HasBarSeriesConnected && Math.Abs( y / k - Math.Round( y / k ) ) < 1e-7 )
                {
                    st.bPsiLevel = true;
                    ++m_TickInfo.PsiLevelsCount;
                }
                tickList.Add( st );
            }

            tmpGraphics.Dispose();
            tmpBmp.Dispose();
        }

        /// <summary>
        /// Only invalidates; ticks are recomputed in OnPaint. base.OnResize is not called, so
        /// Resize subscribers of this control are not notified.
        /// </summary>
        protected override void OnResize( EventArgs e )
        {
            this.Invalidate();
        }

        /// <summary>
        /// The painting order matters: each later step draws over the earlier ones, and order
        /// markers come last.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            UpdateTickList();

            // When any object on this axis is selected, the axis line is thicker, ticks are one
            // pixel longer and all labels are bold.
            bool bSelected = false;
            foreach ( BarsRelatedDrawingObject bro in Axis.BarsRelatedObjects )
                if ( bro.Selected )
                {
                    bSelected = true;
                    break;
                }

            Rectangle cr = ClientRectangle;
            PriceAxis.Range pr = m_Axis.VisibleRange;

            // Must follow UpdateTickList, which left the canvas on a temporary Graphics it has
            // already disposed.
            m_Canvas.Graphics = e.Graphics;
            m_Canvas.Pen.Color = m_TextColor;

            m_Canvas.BrushColor = m_BackColor = Color.White;
            m_Canvas.SetFontStyle( FontStyle.Regular );
            BarsRelatedDrawingObject[] BROs = Axis.BarsRelatedObjects;
            // The tint is applied only with more than one bar series in the subwindow, a
            // non-percent axis, a BarSeriesDO as the first object and Automatic coloring. It uses
            // UpColor at alpha 30.
            if ( m_Subwindow.BarSeriesList.Count > 1 && BROs.Length > 0 && !Axis.IsPercent )
            {
                BarSeriesDO bsdo = BROs[0] as BarSeriesDO;
                if ( bsdo != null && m_ColoringMode == ColoringModeType.Automatic )
                    m_Canvas.BrushColor = m_BackColor = Color.FromArgb( 30, bsdo.UpColor );
            }

            Color borderColor;
            // Despite the name, this is the tick-label text color: the pen color of the axis's
            // only object when that object is an IndicatorDO, otherwise black.
            if ( BROs.Length == 1 && BROs[0] is IndicatorDO )
            {
                IndicatorDO indiDO = BROs[0] as IndicatorDO;
                borderColor = indiDO.DrawInfo.Pen.Color;
            }
            else
                borderColor = Color.Black;

            m_Canvas.Clear();

            // Column of the axis line; every tick starts here.
            int x = ( m_Orientation == OrientationType.Left ? ( cr.Right - 1 ) : ( cr.Left ) );
            Point p1 = new Point( x, 0 );
            Point p2 = new Point( x, cr.Height );
            m_Canvas.Pen.Width = 1;
            // The axis line is drawn only when the control has no border. Width 3 is used while
            // selected, then reset to 1 for the ticks.
            if ( BorderStyle == BorderStyle.None )
            {
                if ( bSelected ) m_Canvas.Pen.Width = 3;
                m_Canvas.DrawLine( p1, p2 );
                if ( bSelected ) m_Canvas.Pen.Width = 1;
            }

            int k = m_TickInfo.K;

            double epsilon = 1.0f / ( PrecCoeff * 100 );
            bool bIsConnected = HasBarSeriesConnected;
            foreach ( ScaleTick tick in m_TickInfo.TickList )
            {
                // Minor ticks are 2 pixels long and major ticks 4, each one longer while selected.
                int len = 2;
                if ( tick.bLabel )
                    len = 4;

                if ( bSelected )
                    ++len;

                int y = tick.Y;
                int x2 = ( m_Orientation == OrientationType.Left ? x - len : x + len );
                p1 = new Point( x2, y );
                p2 = new Point( x, y );
                m_Canvas.DrawLine( p1, p2 );

                if ( tick.bLabel )
                {
                    // With K = 10, a tick at 12500 is labelled 1250.
                    double value = tick.Value / k;
                    // && binds tighter than ||: bold when selected, or for a psi level when there
                    // are at most six of them.
                    if ( bSelected || m_TickInfo.PsiLevelsCount <= 6 && tick.bPsiLevel )
                    {
                        m_Canvas.SetFontStyle( FontStyle.Bold );
                    }
                    else
                    {
                        m_Canvas.SetFontStyle( FontStyle.Regular );
                    }

                    string label = GetAxisLabelString( value );
                    SizeF size = m_Canvas.MeasureString( label );
                    // Labels start 6 pixels from the axis line. For Left, the measured width is
                    // subtracted so the text ends near the line.
                    int px = ( m_Orientation == OrientationType.Left ? x - ( int )size.Width - 6 : x + 6 );
                    Point p = new Point( px, y - (int)size.Height / 2 );

                    // A label that would leave the control vertically is skipped, but its tick is
                    // still drawn.
                    if ( p.Y >= 0 && ( p.Y + size.Height ) <= cr.Height )
                        m_Canvas.DrawString( label, p, borderColor );
                }

            }

            // Shows the divisor, for example "x100", in a font 2 points smaller inside a box near
            // the bottom. The previous font is restored afterwards.
            if ( k > 1 )
            {
                m_Canvas.BrushColor = Color.White;

                Font oldFont = m_Canvas.Font;
                m_Canvas.Font = new Font( oldFont.FontFamily, oldFont.Size - 2 );
                string label = "x" + k.ToString();
                SizeF size = m_Canvas.MeasureString( label );
                int height = (int)size.Height + 4;
                int sx = 4;
                int sy = Height - height - 2;

                 Rectangle r = new Rectangle( sx, sy, Width - 8, height );

                m_Canvas.DrawRectangle( r );
                m_Canvas.DrawString( label, new Point( sx + ( int )( r.Width - size.Width ) / 2, sy + 2 ), m_Canvas.Pen.Color );

                m_Canvas.Font = oldFont;
            }

            // Walks the ticks from last to first and draws one flag with the integer part at the
            // first tick of each new integer part. Example: ticks 101.2, 101.4, 101.6 and 102.0
            // give flags at 102.0 and 101.6. Ticks above row 20 are skipped.
            if ( m_TickInfo.bFractionalOnly )
            {
                double lastY = double.NaN;
                for ( int i = 0; i < m_TickInfo.TickList.Count; ++i )
                {
                    int idx = m_TickInfo.TickList.Count - i - 1;
                    ScaleTick t = m_TickInfo.TickList[idx];
                    double tv = t.Value;

                    if ( t.Y < 20 )
                    {
                        // Label is out of subwindow
                        continue;
                    }

                    if ( double.IsNaN( lastY ) || (int)tv != (int)lastY )
                    {
                        // Formats with "0.0" and drops the last character, so 101 becomes "101."
                        // with the culture's separator. This pairs with the ".nn" fractional
                        // labels from GetAxisLabelString. The cast truncates toward zero.
                        string str = ( (int)tv ).ToString( "0.0" );
                        str = str.Substring( 0, str.Length - 1 );

                        SizeF tblsize = m_Canvas.MeasureString( str );
                        int top = (int)( t.Y - tblsize.Height / 2 - 1 );
                        int bottom = top + (int)tblsize.Height + 2;

                        int left, right;
                        Rectangle labelRect;
                        // The flag is a box with a point 4 pixels below its bottom centre.
                        // labelRect extends from the flag to the control edge and covers the ticks
                        // and labels there.
                        if ( m_Orientation == OrientationType.Right )
                        {
                            left = 7;
                            right = left + (int)tblsize.Width + 2;
                            labelRect = new Rectangle( left, top, Width - left, bottom + 6 - top );
                        }
                        else
                        {
                            left = Width - (int)tblsize.Width - 2 - 7;
                            right = left + (int)tblsize.Width + 2;
                            labelRect = new Rectangle( 0, top, right, bottom + 6 - top );
                        }

                        Point[] points = new Point[6];
                        points[0] = new Point( left, top );
                        points[1] = new Point( right, top );
                        points[2] = new Point( right, bottom );
                        points[3] = new Point( (left + right)/2, bottom+4 );
                        points[4] = new Point( left, bottom );
                        points[5] = new Point( left, top );

                        // White is painted first because m_BackColor may be translucent; the tint
                        // over white then matches the rest of the background.
                        m_Canvas.BrushColor = Color.White;
                        m_Canvas.Pen.Color = Color.White;
                        m_Canvas.DrawRectangle( labelRect );

                        m_Canvas.BrushColor = m_BackColor;
                        m_Canvas.Pen.Color = m_BackColor;
                        m_Canvas.DrawRectangle( labelRect );

                        m_Canvas.Pen.Color = Color.Black;
                        m_Canvas.BrushColor = Color.Transparent;
                        m_Canvas.DrawPolygon( points );
                       
                        m_Canvas.DrawString( str, new Point( left + 1, top + 1 ), Color.Black );
                    }

                    // Holds the last integer part drawn, not a pixel row.
                    lastY = (int)tv;
                }
            }

            // Drawn after the ticks so the last-price boxes cover tick labels.
            DisplayLastPriceLabels();

            // A Link drag or an open context menu darkens the whole control with black at alpha
            // 50; a Copy drag darkens a 3-pixel strip at the right edge. The previous pen and
            // brush are restored.
            if ( m_DragDropEffect == DragDropEffects.Link || m_IsSelected )
            {
                Pen oldPen = m_Canvas.Pen;
                Color oldColor = m_Canvas.BrushColor;
                m_Canvas.Pen = new Pen( Color.Black, 0 );
                m_Canvas.BrushColor = Color.FromArgb( 50, Color.Black );
                m_Canvas.DrawRectangle( ClientRectangle );
                m_Canvas.Pen = oldPen;
                m_Canvas.BrushColor = oldColor;
            }
            else if ( m_DragDropEffect == DragDropEffects.Copy )
            {
                Pen oldPen = m_Canvas.Pen;
                Color oldColor = m_Canvas.BrushColor;
                m_Canvas.Pen = new Pen( Color.Black, 0 );
                m_Canvas.BrushColor = Color.FromArgb( 50, Color.Black );
                m_Canvas.DrawRectangle( new Rectangle( ClientRectangle.Width - 3, 0, 3, ClientRectangle.Height ) );
                m_Canvas.Pen = oldPen;
                m_Canvas.BrushColor = oldColor;
            }

            DisplayOrders();
        }

        /// <summary>
        /// Works only when the chart has orders, a non-empty main bar series exists and that series
        /// uses this axis. The 4-pixel band sits at the side where the axis line is drawn.
        /// </summary>
        private void DisplayOrders()
        {
            ChartSet cs = Subwindow.ChartSet;
            ChartOrders co = cs.ChartOrders;
            BarSeriesDO bsdo = cs.ChartProperties.MainBarSeriesDO;

            if ( co == null || bsdo == null || !object.ReferenceEquals( bsdo.PriceAxis, m_Axis ) || bsdo.Empty )
                return;

            int x1, x2;
            if ( m_Orientation == OrientationType.Right )
            {
                x1 = 0;
                x2 = 4;
            }
            else
            {
                x2 = Width;
                x1 = x2 - 4;
            }

            // Fills the band between the last fill price and the latest close, in the up color
            // when the close is above the entry and in the down color otherwise, at alpha 150.
            if ( co.ProfitLoss != null && co.LastFilledOrder != null )
            {
                Order order = co.LastFilledOrder;
                // The position counts as long when the last filled signal is buy-to-open or
                // sell-to-close.
                bool isLong = ( order.Info.Signal == VelleMex.vellemexBuyToOpen || order.Info.Signal == VelleMex.vellemexSellToClose );
                double entryPrice = order.Status.Price;
                double lastPrice = cs.ChartProperties.MainBarSeriesDO.Bars.LastBar.Close;
                int entryY = m_Axis.Price_To_Pixels( entryPrice, ClientRectangle, bsdo.BasePrice );
                int lastY = m_Axis.Price_To_Pixels( lastPrice, ClientRectangle, bsdo.BasePrice );
                
                Color color;
                if ( lastPrice > entryPrice )
                    color = cs.ChartProperties.MainBarSeriesDO.UpColor;
                else
                    color = cs.ChartProperties.MainBarSeriesDO.DownColor;

                m_Canvas.Pen.Color = m_Canvas.BrushColor = Color.FromArgb( 150, color );
                m_Canvas.DrawRectangle( new Rectangle( x1, Math.Min( entryY, lastY ), x2 - x1, Math.Abs( entryY - lastY ) ) );


                // Calc stop for trailing
                VelleMex signal = isLong ? VelleMex.vellemexSellToClose : VelleMex.vellemexBuyToOpen;
                // Walks back from the newest bar and stops after the first bar at or before the
                // fill time, never reaching index 0. A long position keeps the highest High and a
                // short one the lowest Low, starting from the last close. Example: long, close 50,
                // highs 51, 55, 52 give 55.
                BarSeriesProxy bsp = bsdo.Bars;
                int idx;
                double stopPrice = lastPrice;
                for ( idx = bsp.Count - 1; idx > 0; --idx )
                {
                    Bar bar = bsp[idx];
                    double val = isLong ? bar.High : bar.Low;

                    if ( ( idx == bsp.Count ) || ( isLong && bar.High > stopPrice ) || ( !isLong && bar.Low < stopPrice ) )
                        stopPrice = val;
                    if ( bar.DateTime <= order.Status.DateTime )
                        break;
                }

                int trailingY = m_Axis.Price_To_Pixels( stopPrice, ClientRectangle, bsdo.BasePrice );
                // Shades, at alpha 50, from the extreme price to the upper row of entry and close
                // for a long position, or the lower row for a short one. It is skipped when the
                // extreme maps to the close's row.
                if ( Math.Abs( trailingY - lastY ) > 0 )
                {
                    Color stopColor = isLong ? bsdo.UpColor : bsdo.DownColor;
                    int profitLossMin = isLong ? Math.Min( lastY, entryY ) : Math.Max( lastY, entryY );
                    m_Canvas.Pen.Color = m_Canvas.BrushColor = Color.FromArgb( 50, stopColor );
                    m_Canvas.DrawRectangle( new Rectangle( x1, Math.Min( profitLossMin, trailingY ), x2 - x1, Math.Abs( profitLossMin - trailingY ) ) );
                }
            }

            // A STOP_LIMIT order gets both a stop marker and a limit marker. Buy-to-open orders
            // use the up color and every other signal the down color. A stop marker points
            // opposite to the order's direction and a limit marker points with it.
            List<ChartOrders.Item> delayedOrders = cs.ChartOrders.DelayedOrders;
            foreach ( ChartOrders.Item i in delayedOrders )
            {
                Order order = i.Info;

                // Order has stop
                bool orderHasStop = order.Info.Type == EOrderType.STOP || order.Info.Type == EOrderType.STOP_LIMIT;
                bool orderHasLimit = order.Info.Type == EOrderType.LIMIT || order.Info.Type == EOrderType.STOP_LIMIT;
                bool orderIsUp = order.Info.Signal == VelleMex.vellemexBuyToOpen;
                m_Canvas.Pen.Color = m_Canvas.BrushColor = ( orderIsUp ? bsdo.UpColor : bsdo.DownColor );

                if ( orderHasStop )
                {
                    double stopPrice = order.Info.StopPrice;
                    DrawStopLimitMarker( stopPrice, !orderIsUp );
                }

                if ( orderHasLimit )
                {
                    double limitPrice = order.Info.LimitPrice;
                    DrawStopLimitMarker( limitPrice, orderIsUp );
                }
            }
        }

        private void DrawStopLimitMarker( double price, bool bUp )
        {
            int arrowSize = 12;
            int py = m_Axis.Coord_To_Pixels( price, ClientRectangle );
            m_Canvas.Pen.Width = 2;

            int x1, x2;
            if ( m_Orientation == OrientationType.Right )
            {
                x1 = 1;
                x2 = arrowSize;
            }
            else
            {
                x2 = Width - 1;
                x1 = x2 - arrowSize - 1;
            }

            m_Canvas.DrawLine( new Point( x1, py ), new Point( x2, py ) );

            m_Canvas.Pen.Width = 2;
            m_Canvas.BrushColor = Color.White;

            int halfArrow = arrowSize / 2;
            int trianglePartHeight = (int)( halfArrow * Math.Sqrt( 3 ) );
            Point[] points = null;
            int minY, maxY;

            if ( bUp )
            {
                minY = py + 1;
                maxY = minY + trianglePartHeight;
                points = new Point[] 
                {
                    new Point( x1, maxY ),
                    new Point( x2, maxY ),
                    new Point( ( x1 + x2 )/2, minY ),
                    new Point( x1, maxY ) 
                };
            }
            else
            {
                minY = py - trianglePartHeight - 1;
                maxY = py - 1;
                points = new Point[] 
                {
                    new Point( x1, minY ),
                    new Point( x2, minY ),
                    new Point( ( x1 + x2 )/2, maxY ),
                    new Point( x1, minY ) 
                };
            }

            m_Canvas.DrawPolygon( points );
        }

        /// <summary>
        /// Builds "#." or "." followed by iFracDigits zeros. With 2 digits, 1250 becomes "1250.00"
        /// and 0.5 becomes ".50". In fractional mode the integer part is removed first, so 101.25
        /// becomes ".25", and -3.25 becomes "-.25" because the cast truncates toward zero. Percent
        /// axes get a "%" suffix.
        /// </summary>
        private string GetAxisLabelString( double value )
        {
            string fmt = m_TickInfo.bFractionalOnly ? "." : "#.";
            for ( int i = 0; i < m_TickInfo.iFracDigits; ++i )
                fmt += "0";

            if ( m_TickInfo.bFractionalOnly )
                value -= (int)value;
            string label = value.ToString( fmt );

            if ( m_Axis.IsPercent )
                label += "%";

            return label;
        }

        /// <summary>
        /// Does nothing when last prices are switched off or the visible range has zero width. The
        /// top and bottom zones collect labels that would leave the area; every other label joins
        /// the first zone it overlaps, or starts a new one.
        /// </summary>
        private void DisplayLastPriceLabels()
        {
            if ( !m_Subwindow.ChartSet.ChartWindowOptions.bShowLastPrices || m_Axis.VisibleRange.Width == 0.0 )
                return;

            int labelHeight = (int)m_Canvas.MeasureString( "aaa" ).Height + 2;

            List<PriceLabelZone> zones = new List<PriceLabelZone>();
            PriceLabelZone topZone = new PriceLabelZone( labelHeight, this.Height, this );
            PriceLabelZone bottomZone = new PriceLabelZone( labelHeight, this.Height, this );

            zones.Add( topZone );
            zones.Add( bottomZone );

            // Put labels to zones
            foreach ( IDisplayLastPrice lpObject in m_Axis.LastPriceObjects )
            {
                if ( !lpObject.HasLastPrice )
                    continue;

                Color c = lpObject.LastPriceColor;
                double d = lpObject.LastPrice;

                string txt = d.ToString( "N" );
                SizeF sz = m_Canvas.MeasureString( txt );

                int y = m_Axis.Coord_To_Pixels( d, ClientRectangle );

                PriceLabelZone zone = null;
                // The out-of-area checks do not depend on z, so they decide on the first pass.
                // Once a label joins a zone, the zone's band grows and can absorb later labels.
                foreach ( PriceLabelZone z in zones )
                {
                    int y2 = y + labelHeight / 2;
                    int y1 = y - labelHeight / 2;

                    // No need to check all zones if label is out of drawing area
                    if ( y1 < m_Subwindow.DrawRectangle.Top )
                    {
                        zone = topZone;
                        break;
                    }

                    if ( y2 > this.Height )
                    {
                        zone = bottomZone;
                        break;
                    }

                    // Found zone with y
                    if ( ( y > z.iMinY && ( y - labelHeight / 2 ) < z.iMaxY ) ||
                        ( y < z.iMaxY && ( y + labelHeight / 2 ) > z.iMinY ) )
                    {
                        zone = z;
                        break;
                    }
                }

                if ( zone == null )
                {
                    zone = new PriceLabelZone( labelHeight, this.Height, this );
                    zones.Add( zone );
                }

                PriceLabel pl = new PriceLabel( d, c, y );
                zone.Add( pl, y );
            }

            foreach ( PriceLabelZone zone in zones )
            {
                int idx = 0;
                foreach ( PriceLabel pl in zone.Labels )
                {
                    // Position
                    int y = zone.iMinY + idx * zone.LabelHeight + zone.LabelHeight / 2;

                    // Displaying
                    string txt = GetAxisLabelString( m_TickInfo.K != 0 ? pl.Price / m_TickInfo.K : pl.Price );
                    SizeF sz = m_Canvas.MeasureString( txt );

                    m_Canvas.Pen.Color = pl.Color;
                    m_Canvas.BrushColor = pl.Color;

                    m_Canvas.SetFontStyle( FontStyle.Regular );

                    // A filled box in the label's color with white text at x = 6. Right leaves 5
                    // pixels at the axis side; Left stops 6 pixels short of it.
                    Rectangle r = m_Orientation == OrientationType.Right ?
                        new Rectangle( 5, y - labelHeight / 2, Width - 6, labelHeight ) :
                        new Rectangle( 0, y - labelHeight / 2, Width - 6, labelHeight );
                    m_Canvas.DrawRectangle( r );
                    m_Canvas.DrawString( txt, new Point( 6, y - (int)sz.Height / 2 ), Color.White );

                    ++idx;
                }
            }
        }

        private void Axis_VisibleRangeChanged( object sender, EventArgs e )
        {
            this.Invalidate();
        }

        /// <summary>
        /// Only objects from this subwindow qualify, and missing drag data yields null and no
        /// effect. Without Shift, an object on another axis gets Link, which moves it here. With
        /// Shift, Copy is offered when the object's axis holds more than one object and the
        /// subwindow is not in percent-change mode. The control repaints only when the effect
        /// changes.
        /// </summary>
        private void VerticalScale_DragOver( object sender, DragEventArgs e )
        {
            ChartPanel.DragDropObject ddObj = (ChartPanel.DragDropObject)e.Data.GetData( typeof( ChartPanel.DragDropObject ) );
            DrawingObject obj = ddObj != null ? ddObj.DrawingObject : null;

            // Bit value 4 of KeyState is the Shift key in WinForms drag events.
            bool bShiftKeyPressed = ( ( e.KeyState & 4 ) != 0 );

            e.Effect = DragDropEffects.None;
            if ( obj != null && object.ReferenceEquals( obj.ChartPanel.Subwindow, Subwindow ) )
            {
                if( ( !bShiftKeyPressed && !object.ReferenceEquals( obj.PriceAxis, Axis ) ) ||
                    ( bShiftKeyPressed && obj.PriceAxis.BarsRelatedObjects.Length > 1 && !Subwindow.PercentChangeMode ) )
                    e.Effect = bShiftKeyPressed ? DragDropEffects.Copy : DragDropEffects.Link;
            }

            if ( m_DragDropEffect != e.Effect )
            {
                m_DragDropEffect = e.Effect;
                this.Invalidate();
            }
        }

        private void VerticalScale_DragLeave( object sender, EventArgs e )
        {
            m_DragDropEffect = DragDropEffects.None;
            this.Invalidate();
        }

        /// <summary>
        /// With Shift, a new price scale is created and the object goes to its axis; otherwise the
        /// object goes to this axis. Reconnecting means disconnecting from the old axis, setting
        /// the property, then connecting to the new axis. Any exception is shown through
        /// Messenger.Error.
        /// </summary>
        private void VerticalScale_DragDrop( object sender, DragEventArgs e )
        {
            ChartPanel.DragDropObject ddObj = (ChartPanel.DragDropObject)e.Data.GetData( typeof( ChartPanel.DragDropObject ) );
            DrawingObject obj = ddObj != null ? ddObj.DrawingObject : null;

            bool bShiftKeyPressed = ( ( e.KeyState & 4 ) != 0 );
            if ( obj != null )
            {
                try
                {
                    PriceAxis newPriceAxis;
                    if ( bShiftKeyPressed )
                        newPriceAxis = Subwindow.CreateNewPriceScale().Axis;
                    else
                        newPriceAxis = Axis;

                    if ( !object.ReferenceEquals( obj.PriceAxis, newPriceAxis ) )
                    {
                        PriceAxis oldAxis = obj.PriceAxis;
                        oldAxis.DisconnectDrawingObject( obj );
                        obj.PriceAxis = newPriceAxis;
                        newPriceAxis.ConnectDrawingObject( obj );
                    }

                    // The chart set is redrawn even when the axis did not change.
                    obj.RedrawChartset();
                }
                catch ( Exception ex )
                {
                    Messenger.Error( ex.Message );
                }
            }

            // Cleared so the next paint shows no drop shading.
            m_DragDropEffect = DragDropEffects.None;
        }

        public void HideScale()
        {
            Width = 0;
        }

        public void ShowScale()
        {
            Width = m_DefaultWidth;
        }

        /// <summary>
        /// Each handler passes this scale or a flag to the subwindow. Most also bump a usage
        /// counter under "Charts".
        /// </summary>
        private void actHideSelected_Execute( object sender, EventArgs e )
        {
            Subwindow.HidePriceScale( this );
            Stats.Instance.IncCounter( "Charts" ).IncCounter( "ScaleHide" );
        }

        private void actHideExceptMain_Execute( object sender, EventArgs e )
        {
            Subwindow.HideAllPriceScales( true );
            Stats.Instance.IncCounter( "Charts" ).IncCounter( "ScaleHideExc" );
        }

        private void actHideAll_Execute( object sender, EventArgs e )
        {
            Subwindow.HideAllPriceScales( false );
            Stats.Instance.IncCounter( "Charts" ).IncCounter( "ScaleHideAll" );
        }

        private void actShowHidden_Execute( object sender, EventArgs e )
        {
            Subwindow.ShowAllPriceScales();
        }

        private void actHideAllButThis_Execute( object sender, EventArgs e )
        {
            Subwindow.HidePriceScales( this );
        }

        private void actMoveOppositeSide_Execute( object sender, EventArgs e )
        {
            Subwindow.MovePriceScaleToOppositeSide( this );
            Stats.Instance.IncCounter( "Charts" ).IncCounter( "Scale" ).IncCounter( "MoveOppos" );
        }

        /// <summary>
        /// True while the context menu is open; OnPaint then darkens the whole control.
        /// </summary>
        bool m_IsSelected = false;
        private void contextMenuStrip1_Opened( object sender, EventArgs e )
        {
            m_IsSelected = true;
            this.Invalidate();
        }

        private void contextMenuStrip1_Closed( object sender, ToolStripDropDownClosedEventArgs e )
        {
            m_IsSelected = false;
            this.Invalidate();
        }


        /// <summary>
        /// Created on first use and bound to Write and Read_v1 as the version-1 writer and reader.
        /// </summary>
        ReadWriteHelper m_RW = null;
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if ( m_RW == null )
                    m_RW = new ReadWriteHelper( Write, Read_v1 );
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version( 1 ); }
        }

        /// <summary>
        /// Reads the same keys that Write stores. Visibility becomes a width change, and
        /// orientation goes through the property, so OrientationChanged can fire. The new precision
        /// takes effect on the next paint.
        /// </summary>
        public void Read_v1( ReadWriteLib.ReadWriter rw )
        {
            bool bIsVisible = rw.ReadBool( "Visible" );
            if ( bIsVisible )
                ShowScale();
            else
                HideScale();
            Orientation = (OrientationType)rw.ReadEnum( "Orientation" );

            m_Precision = rw.ReadInt( "Precision" );
        }

        public void Write( ReadWriteLib.ReadWriter rw )
        {
            // Saves ScaleVisible, which is the width test, so any zero-width scale is saved as
            // hidden, and a visible one comes back at the default width.
            rw.Write( "Visible", ScaleVisible );
            rw.WriteEnum( "Orientation", m_Orientation );
            rw.Write( "Precision", m_Precision );
        }
    }
}
