/*
 * Shows a market-data lamp as a WinForms control. It subscribes through SymbolProvider to the last
 * Interval*10 bars for a symbol and periodicity. Each data callback turns the newest window's
 * high-low range, set against the widest range in view, into the star's inner-radius factor, and
 * turns its close-to-close change into a color. OnPaint then draws concentric dashed rings, the
 * star and two corner labels. Assigning parameters, whether directly, by deserialization or
 * through Read_v1, drops any earlier subscription before making a new one; m_Handle of -1 means
 * none is active. Mouse handlers treat a move of 10 px or more as a drag and a smaller one as a
 * click.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Main;
using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;

using ReadWriteLib;
#endregion

namespace AlveNia.Lamps
{
    #region IndexLampControl
    [Serializable]
    public class IndexLampControl : LampControl, IDisposable, System.Runtime.Serialization.ISerializable, IReadWritable
    {
        /// <summary>
        /// Inner star radius as a fraction of the outer radius. The constructor sets 0.5, each
        /// callback sets the polynomial result, and NaN suppresses the star fill.
        /// </summary>
        float m_Factor;
        /// <summary>
        /// Replaced by a new brush on every data callback; it stays yellow until a color has been
        /// computed.
        /// </summary>
        Brush m_StarBrush;
        /// <summary>
        /// Null until SetParameters or deserialization assigns it; ParametersID, DrawStar and the
        /// drag code all dereference it.
        /// </summary>
        IndexLampParameters m_Parameters;
        /// <summary>
        /// Holds either the last error message or the OHLC summary; it is reapplied to the tooltip
        /// on each mouse press.
        /// </summary>
        string m_TooltipString;
        #region Properties

        public override string ParametersID
        {
            get { return m_Parameters.ToString(); }
        }

        #endregion

        /// <summary>
        /// -1 means no subscription is registered, which makes UnregisterSubscribe a no-op.
        /// </summary>
        long m_Handle;

        /// <summary>
        /// Recorded on left press; MouseMove and MouseUp measure against it with a 10 px threshold.
        /// </summary>
        Point m_DragStartPosition;
        #region IndexLampControl

        public IndexLampControl()
        {
            InitializeComponent();

            m_StarBrush = new SolidBrush(Color.Yellow);
            m_TooltipString = String.Empty;

            m_Factor = 0.5f;
            m_Handle = -1;
            MouseDown += IndexLampControl_MouseDown;
            MouseUp += IndexLampControl_MouseUp;
            MouseMove += IndexLampControl_MouseMove;
        }
        #endregion

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {

            base.OnPaint(e);

            // When the option check fails, only the base background is painted.
            if (!Program.CheckFunction(LicenseLib.ProductOptions.Standard, false))
                return;

            // Background first, so the star and labels overdraw the rings.
            DrawBackground(e.Graphics);
            DrawStar(e.Graphics);
        }
        #endregion

        #region DrawBackground
        void DrawBackground(Graphics g)
        {
            Brush brush = Brushes.Blue;
            Pen pen = new Pen(brush, 1);
            pen.DashStyle = DashStyle.Dash;
            pen.DashCap = DashCap.Round;

            int factor = 0;
            // Width is used for both axes, so the disk assumes a square control; Height is ignored
            // here.
            g.FillEllipse(new SolidBrush(Color.LightGray), 0.0f, 0.0f, (float)Width * (10 - factor) / 10, (float)Width * (10 - factor) / 10);

            g.DrawEllipse(pen, 0, 0, Width - 1, Width - 1);
            // Ring i is offset Width*i/20, using integer division, with diameter Width*(10-i)/10,
            // which keeps it centered. For Width 81 and i=1 the offset is 4 and the diameter 72.9.
            for (int i = 1; i < 10; i++)
                g.DrawEllipse(pen, (float)(Width * i / 20), (float)(Width * i / 20), (float)Width * (10 - i) / 10, (float)Width * (10 - i) / 10);
        }
        #endregion

        #region DrawStar
        static readonly Brush SolidBlackBrush = new SolidBrush(Color.Black);

        void DrawStar(Graphics g)
        {

            // Even indices hold the 12 outer tips and odd indices the 12 inner vertices, so the
            // polygon alternates between them.
            Point[] points = new Point[24];
            Point[] shadowPoints = new Point[24];

            // Integer division, so Width 81 gives an outer radius of 40.
            float rad = Width / 2;
            for (int i = 0; i < 12; i++)
            {
                // Sin drives X and Cos drives Y, so i=0 lands straight below center (40, 80) and
                // the points run around in 30° steps.
                points[i * 2].X = (int)(rad * Math.Sin(i / 12.0f * Math.PI * 2)) + Width / 2;
                points[i * 2].Y = (int)(rad * Math.Cos(i / 12.0f * Math.PI * 2)) + Width / 2;

                // The shadow is the same polygon shifted one pixel right and down, filled black
                // before the star so it shows as an edge.
                shadowPoints[i * 2].X = points[i * 2].X + 1;
                shadowPoints[i * 2].Y = points[i * 2].Y + 1;
            }

            // With factor 0.5 and Width 81 the inner radius is 20.25; factor 0, set at the start
            // of each callback, clamps to 1.
            rad = Width * m_Factor / 2;
            if (rad < 1) // so we always have at least one solid pixel
                rad = 1;

            for (int i = 0; i < 12; i++)
            {
                // A half step (15°) offset puts each inner vertex midway between two outer tips.
                points[i * 2 + 1].X = (int)(rad * Math.Sin((i / 12.0f + 0.5 / 12) * Math.PI * 2)) + Width / 2;
                points[i * 2 + 1].Y = (int)(rad * Math.Cos((i / 12.0f + 0.5 / 12) * Math.PI * 2)) + Width / 2;

                shadowPoints[i * 2 + 1].X = points[i * 2 + 1].X + 1;
                shadowPoints[i * 2 + 1].Y = points[i * 2 + 1].Y + 1;
            }

            // Only the fill is skipped on NaN; the labels below are still drawn.
            if (!Single.IsNaN(m_Factor))
            {
                g.FillPolygon(SolidBlackBrush, shadowPoints);
                g.FillPolygon(m_StarBrush, points);
            }



            //Draw the index name
            string text = Symbols.IndexMap.Instance.GetShortName(m_Parameters.Index.Name);
            // The index short name is measured and clamped to the control width, then drawn at the
            // top-right over white with alpha 200.
            Font font = GetFontForLegends();
            RectangleF rf = new RectangleF(0, 0, Width, Height);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            SizeF sizeF = g.MeasureString(text, font);
            if ( sizeF.Width > this.Size.Width)
                sizeF.Width =this.Size.Width;
            g.FillRectangle(new SolidBrush(Color.FromArgb(200, Color.White)), Width - sizeF.Width, 0,  sizeF.Width, sizeF.Height);
            g.DrawString(text, font, SolidBlackBrush, Width - sizeF.Width, 0);

            //Draw the periodicity name
            text = m_Parameters.Periodicity.ShortName();
            font = GetFontForLegends();
            rf = new RectangleF(0, 0, Width, Height);
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;

            sizeF = g.MeasureString(text, font);
            if (sizeF.Width > this.Size.Width)
                sizeF.Width = this.Size.Width;
            // Same layout for the periodicity name, anchored to the bottom-right corner.
            g.FillRectangle(new SolidBrush(Color.FromArgb(200, Color.White)), Width - sizeF.Width, this.Height - sizeF.Height, sizeF.Width, this.Height);
            g.DrawString(text, font, SolidBlackBrush, Width - sizeF.Width, this.Height - sizeF.Height);
        }

        /// <summary>
        /// Normal gives 8pt bold, Small gives 6pt regular, and any other size gives 8pt regular; a
        /// new Font is created on each call.
        /// </summary>
        Font GetFontForLegends()
        {
            switch (GlobalPanel.BeaconSize)
            {
                case BeaconSize.Normal:
                    return new Font("Arial", 8, FontStyle.Bold);

                case BeaconSize.Small:
                    return new Font("Arial", 6, FontStyle.Regular);

                default:
                    return new Font("Arial", 8, FontStyle.Regular);
            }
        }

        #endregion

        #region OnGetRealData
        /// <summary>
        /// Subscription callback. Resetting the factor and the brush first means a failed result
        /// repaints a yellow star whose inner radius is clamped to 1 px.
        /// </summary>
        void OnGetRealData(BSRequestResults results)
        {
            m_Factor = 0.0f;
            m_StarBrush = new SolidBrush(Color.Yellow);

            if (!results.Success)
            {
                m_TooltipString = results.ErrorMessage;
                toolTip1.SetToolTip(this, results.ErrorMessage);
                Invalidate();
                return;
            }

            // At least Interval+2 bars are needed for one full window; otherwise the result's
            // error message becomes the tooltip.
            if (results.Bars.Count < m_Parameters.Interval + 2)
            {
                m_TooltipString = results.ErrorMessage;
                toolTip1.SetToolTip(this, results.ErrorMessage);
                Invalidate();
                return;
            }

            BarSeriesProxy bars = results.Bars;

            // The window count is capped by the bars available. With Interval 5 and 50 bars it is
            // min(45, 44) = 44, and the deepest bar read is FromLast(43+4) = 47.
            int intervalsInView = Math.Min(m_Parameters.Interval * 9, bars.Count - m_Parameters.Interval - 1);
            double maxTrueRange = Double.MinValue;
            double currTrueRange = 0;
            double currRange = 0;

            double minRange = Double.MaxValue;
            double maxRange = Double.MinValue;

            // The loop runs from oldest to newest, so after it ends currTrueRange and currRange
            // describe window 0, the most recent one.
            for (int startBar = intervalsInView - 1; startBar >= 0; startBar--)
            {
                // Relative change across the window: newest close minus the oldest close in the
                // window, divided by the newest close. Closes 110 and 100 give about 0.0909.
                currRange = (bars.FromLast(startBar).Close - bars.FromLast(startBar + m_Parameters.Interval - 1).Close) / bars.FromLast(startBar).Close;
                double maxHigh = bars.FromLast(startBar).High;
                double minLow = bars.FromLast(startBar).Low;
                // Scans the window's Interval bars for its highest high and lowest low.
                for (int interval = 0; interval < m_Parameters.Interval; interval++)
                {
                    if (minLow > bars.FromLast(startBar + interval).Low)
                        minLow = bars.FromLast(startBar + interval).Low;
                    if (maxHigh < bars.FromLast(startBar + interval).High)
                        maxHigh = bars.FromLast(startBar + interval).High;
                }

                currTrueRange = maxHigh - minLow;

                if (maxTrueRange < currTrueRange)
                    maxTrueRange = currTrueRange;

                if (minRange > currRange)
                    minRange = currRange;
                if (maxRange < currRange)
                    maxRange = currRange;
            }


            // When every window has a zero range, this is 0/0 and yields NaN, which is handled by
            // the checks at paint time and in the tooltip.
            double v = currTrueRange / maxTrueRange; // the current vibration (0..1)
            // Curve tracing: v=0 gives about 3.658 - 8.969*0.2963 ≈ 1.0, a round disk. v=1 gives
            // 0.43 - 8.969*0.0370 ≈ 0.098, a sharp star.
            m_Factor = (float)(3.658 - 12.02 * v + 16.87 * v * v - 8.078 * v * v * v - 8.969 * Math.Abs((v - 0.6667) * (v - 0.6667) * (v - 0.6667)));


            // do color code calculations here
            if (m_Parameters.Coloring.AutoCalc)
            {
                // AutoCalc overwrites the thresholds on the shared parameters object with the
                // extreme changes in view, and that object is what gets serialized.
                m_Parameters.Coloring.Up = maxRange;
                m_Parameters.Coloring.Down = minRange;
            }

            m_StarBrush = new SolidBrush(m_Parameters.Coloring.GetColor(currRange));

            // Summarizes the last bar in the series with fixed-point formatting.
            m_TooltipString = String.Format("{0}\nO:{1:F}\nH:{2:F}\nL:{3:F}\nC:{4:F}",
                m_Parameters.Symbol.Name,
                bars[bars.Count - 1].Open,
                bars[bars.Count - 1].High,
                bars[bars.Count - 1].Low,
                bars[bars.Count - 1].Close);
            if (Single.IsNaN(m_Factor))
                toolTip1.SetToolTip(this, "Calculation Error");
            else
                toolTip1.SetToolTip(this, m_TooltipString);

            Invalidate();
        }
        #endregion



        #region Register/Unregister
        /// <summary>
        /// Interval*10 bars cover the 9*Interval windows plus one window's lookback. With exactly
        /// that count, intervalsInView becomes 9*Interval-1.
        /// </summary>
        void RegisterOnSubscribe()
        {
            BarSeriesInfo bsInfo = new BarSeriesInfo();
            bsInfo.Symbol = m_Parameters.Symbol;
            bsInfo.TimeFrame = m_Parameters.Periodicity;

            // request some additional bars
            bsInfo.RangeType = PriceRange.RangeType.LastNBars;
            bsInfo.Number = m_Parameters.Interval * 10;

            TimeSpan period = new TimeSpan(0, 0, 5); // every 5 seconds
            // The returned handle is kept so the subscription can be released later.
            m_Handle = SymbolProvider.Instance.RegisterSubscriber(bsInfo, OnGetRealData);

            toolTip1.ToolTipTitle = m_Parameters.Index.Name;
            toolTip1.SetToolTip(this, LampsDescr.GetData);
        }

        /// <summary>
        /// Guarded by the handle check and resets it to -1, so repeated calls are harmless.
        /// </summary>
        void UnregisterSubscribe()
        {
            if (m_Handle != -1)
            {
                SymbolProvider.Instance.UnRegisterSubscriber(m_Handle);
                m_Handle = -1;
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// DisposeMy sets the disposed flag, so a second pass through it does not unregister again.
        /// </summary>
        public void Dispose()
        {
            base.Dispose();
            DisposeMy(true);
            GC.SuppressFinalize(this);
        }

        // Handle unmanaged resources
        protected void DisposeMy(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Handle managed resources
                    UnregisterSubscribe();
                }
            }
            disposed = true;
        }
        /// <summary>
        /// Passes false so the finalizer does not touch the subscription.
        /// </summary>
        ~IndexLampControl()
        {
            DisposeMy(false);
        }
        #endregion

        private bool disposed = false;

        #region ISerializable Members
        /// <summary>
        /// Runs this() first for the defaults, then SetParameters, which subscribes.
        /// </summary>
        IndexLampControl(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this()
        {
            m_Parameters = (IndexLampParameters)info.GetValue("IndexLampParameters", typeof(IndexLampParameters));
            SetParameters(m_Parameters);
        }

        /// <summary>
        /// Only the parameters are persisted; the factor, color and tooltip are rebuilt on the next
        /// callback.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("IndexLampParameters", m_Parameters);
        }
        #endregion

        #region MyMouseEvents

        void IndexLampControl_MouseMove(object sender, MouseEventArgs e)
        {
            // With the left button held, a move of more than 10 px on either axis starts a copy
            // drag carrying the symbol and timeframe.
            if (e.Button == MouseButtons.Left)
                // if we drag the mouse far enought away, then initiate drag
                if (Math.Abs(e.X - m_DragStartPosition.X) > 10 || Math.Abs(e.Y - m_DragStartPosition.Y) > 10)
                {
                    BarSeriesInfo t = new BarSeriesInfo();
                    t.Symbol = m_Parameters.Symbol;
                    t.TimeFrame = m_Parameters.Periodicity;

                    DoDragDrop(t, DragDropEffects.Copy);
                }
        }

        void IndexLampControl_MouseUp(object sender, MouseEventArgs e)
        {
            // The button is not tested; the move under 10 px on both axes is measured from the
            // last left-press position.
            if (Math.Abs(e.X - m_DragStartPosition.X) < 10 && Math.Abs(e.Y - m_DragStartPosition.Y) < 10)
                m_GlobalPanel.LampClicked(this);
        }


        /// <summary>
        /// A right press goes to the panel immediately; any press refreshes the tooltip text.
        /// </summary>
        void IndexLampControl_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    m_DragStartPosition = e.Location;
                    break;

                case MouseButtons.Right:
                    m_GlobalPanel.LampRightClicked(this);
                    break;
            }
            toolTip1.SetToolTip(this, m_TooltipString);
        }

        /// <summary>
        /// Wired in InitializeComponent together with MouseEnter, and toggles the tooltip on and
        /// off.
        /// </summary>
        private void IndexLamp_MouseLeave(object sender, EventArgs e)
        {
            toolTip1.Active = false;
        }

        private void IndexLamp_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.Active = true;
        }
        #endregion

        #region
        public override CommonLampParameters GetParameters()
        {
            return m_Parameters;
        }
        /// <summary>
        /// Values that are not IndexLampParameters are silently ignored. The order of unregister
        /// then register keeps the old handle from being overwritten while still active.
        /// </summary>
        public override void SetParameters(CommonLampParameters parameters)
        {
            IndexLampParameters parm = parameters as IndexLampParameters;
            if (parm == null)
                return;

            m_Parameters = parm;
            UnregisterSubscribe();
            RegisterOnSubscribe();
            return;
        }

        #endregion


        #region IReadWritable Members

        /// <summary>
        /// Lazily creates a helper bound to Write and Read_v1.
        /// </summary>
        public override ReadWriteHelper RW_Helper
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
        public override RW_Version RW_Version
        {
            get
            {
                return new RW_Version(1);
            }
        }

        /// <summary>
        /// The read order is version, base state, then "Parameters", and must mirror Write;
        /// SetParameters then starts the subscription.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            RW_Version version = rw.ReadVersion();
            base.RW_Helper.Read(rw, version);

            m_Parameters = rw.CreateAndRead<IndexLampParameters>("Parameters");
            SetParameters(m_Parameters);
        }

        public void Write(ReadWriter rw)
        {
            // Writes the base class version, not the value returned by this class's RW_Version.
            rw.WriteVersion(base.RW_Version);

            base.RW_Helper.Write(rw);
            rw.Write("Parameters", m_Parameters);

        }
        ReadWriteHelper m_RW = null;
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Designer disposal also runs DisposeMy, so the subscription is released on either
            // dispose path.
            DisposeMy(disposing);
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sets the default 81x81 size used in the drawing examples, with double buffering so
        /// repaints after each callback avoid flicker.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // IndexLamp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "IndexLamp";
            this.Size = new System.Drawing.Size(81, 81);
            this.MouseEnter += new System.EventHandler(this.IndexLamp_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.IndexLamp_MouseLeave);
            this.ResumeLayout(false);

        }

        #endregion

        #region Extra fields
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;
        #endregion
    }
    #endregion
}
