/*
 * Shows a borderless, semi-transparent, topmost chart that breaks one bar of another series into
 * bars of a smaller timeframe. SetCalcProperties is the entry point: it records the source series
 * and bar date in m_OriginalData, works out the date range that bar covers, and sets up the single
 * BarSeriesDO, adding it to the chart the first time. IncreaseTimeFrame and DecreaseTimeFrame
 * (PageUp/PageDown in magnifier mode) step the timeframe, never above the source bar's, and
 * remember the choice per symbol in m_TimeFrames. When bars are recalculated,
 * DrawingObject_BarsUpdated hides the series and shows a message if one bar or fewer came back.
 */
#region Using Directives

using ColorButton;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using AlveNia.Charts.Core;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;


#endregion

namespace AlveNia.Charts.UI
{
    public class frmMagnifGlass : Form
    {
        #region Declarations

        /// <summary>
        /// Holds the source series and bar date from the last SetCalcProperties call; its TimeFrame
        /// caps timeframe stepping and appears in the no-data message.
        /// </summary>
        private class OriginalData
        {
            public BarSeriesInfo BSInfo;
            public DateTime Date;
            public OriginalData(BarSeriesInfo bsInfo, DateTime dt)
            {
                BSInfo = bsInfo;
                Date = dt;
            }
        }

        private ChartSet chartSet;
        private Button btnTimeFrame;
        private Label lblNoData;

        private OriginalData m_OriginalData = null;
        private BarSeriesDO m_DrawingObject = new BarSeriesDO();

        /// <summary>
        /// Last timeframe chosen for each symbol, reused when the glass is opened again on that
        /// symbol; a symbol seen for the first time starts at TF_MINUTE.
        /// </summary>
        Dictionary<ISymbol, TimeFrame> m_TimeFrames = new Dictionary<ISymbol, TimeFrame>();

        #endregion

        #region Constructor

        public frmMagnifGlass()
        {
            InitializeComponent();

            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                chartSet.ShowTitles = false;
                chartSet.AllowSubwindowManagement = false;
                chartSet.TimeAxis.RetainVisibleRange = false;
                chartSet.AllowOrderVisualization = false;

                m_DrawingObject.BarsUpdated += new EventHandler(DrawingObject_BarsUpdated);
            }
        }

        #endregion

        #region Properties

        public BarSeriesInfo BarSeriesInfo
        {
            get
            {
                // Null until SetCalcProperties has added the series to the chart.
                return chartSet.BarSeriesList.Count > 0 ? chartSet.BarSeriesList[0].BarSeriesInfo : null; 
            }
        }

        #endregion 

        #region Public methods

        public BarDrawingInfo DrawingInfo
        {
            get { return m_DrawingObject.DrawingInfo; }
            set 
            {
                m_DrawingObject.DrawingInfo = value;
                m_DrawingObject.NotifyDrawingPropertiesChanged();
            }
        }

        public void IncreaseTimeFrame()
        {
            // ChartPanel stays null until SetCalcProperties adds the series to the chart, so
            // stepping before that does nothing.
            if (m_DrawingObject.ChartPanel == null) return;
            TimeFrame newTF = m_DrawingObject.BarSeriesInfo.TimeFrame.Next;
            OnTimeFrameChanged(newTF);
        }

        public void DecreaseTimeFrame()
        {
            if (m_DrawingObject.ChartPanel == null) return;

            TimeFrame newTF = m_DrawingObject.BarSeriesInfo.TimeFrame.Previous;
            OnTimeFrameChanged(newTF);
        }

        private void OnTimeFrameChanged(TimeFrame newTF)
        {
            // A timeframe larger than the source bar's is ignored; an equal one is allowed.
            if (newTF > m_OriginalData.BSInfo.TimeFrame) return;
            chartSet.SuspendLayout();

            m_DrawingObject.BarSeriesInfo.TimeFrame = newTF;
            // Saved per symbol so the next SetCalcProperties call for this symbol keeps the same
            // timeframe.
            m_TimeFrames[m_DrawingObject.BarSeriesInfo.Symbol] = newTF;
            m_DrawingObject.NotifyCalculationPropertiesChanged();
            UpdateTimeFrameLabel();

            chartSet.ResumeLayout(false);
        }

        public void SetCalcProperties(BarSeriesInfo srcBS, DateTime srcDate)
        {
            m_OriginalData = new OriginalData(srcBS, srcDate);
            
            // The range ends at srcDate and reaches back one source-bar span, e.g. srcDate 10:30
            // with a 30-minute span gives 10:00 to 10:30; a daily bar's end is first moved one day
            // later.
            DateTime endDate = srcDate;
            if (srcBS.TimeFrame == TimeFrame.TF_DAILY)
                endDate = endDate.AddDays(1);
            DateTime startDate = endDate - srcBS.TimeFrame.TimeSpan;

            TimeFrame newTF = null;
            
            if (!m_TimeFrames.TryGetValue(srcBS.Symbol, out newTF))
            {
                newTF = TimeFrame.TF_MINUTE;
                m_TimeFrames.Add(srcBS.Symbol, newTF);
            }

            BarSeriesInfo bsInfo = m_DrawingObject.BarSeriesInfo;
            
            // The series is rebuilt only when the timeframe, the symbol instance (compared by
            // reference) or the range differs, so repeat calls for the same bar skip
            // recalculation.
            if (bsInfo.TimeFrame != newTF || !object.ReferenceEquals(srcBS.Symbol, bsInfo.Symbol)
                || bsInfo.StartDate != startDate || bsInfo.EndDate != endDate)
            {
                m_DrawingObject.BarSeriesInfo = new BarSeriesInfo(srcBS.Symbol.Name, newTF, startDate, endDate);                
                       
                if (m_DrawingObject.ChartPanel == null)                
                {
                    // A null ChartPanel means the series is not on the chart yet, so it is added
                    // to the first subwindow here.
                    chartSet.AddBarSeries(m_DrawingObject, chartSet.Subwindows[0]);                
                    // As the first series it became the main one, which shows the last bars:
                    // the range of the bar is given again.
                    m_DrawingObject.BarSeriesInfo = new BarSeriesInfo(srcBS.Symbol.Name, newTF, startDate, endDate);
                }
                else
                {
                    // The series is already on the chart, so it is recalculated and zoomed out to
                    // show the whole new range.
                    m_DrawingObject.NotifyCalculationPropertiesChanged();
                    chartSet.TimeAxis.ZoomOutMax();
                }
            }

            UpdateTimeFrameLabel();
        }

        public void SetScreenPosition(Point pos)
        {
            Point newPos;
            newPos = new Point();

            Form mainForm = Forms.Main;

            Point screenPos = mainForm.Location;
            // Only the right and bottom edges are clamped to the main form, e.g. main form at X
            // 100 and 800 wide with this form 329 wide gives X at most 571; left and top are not
            // limited.
            newPos.X = Math.Min(screenPos.X + mainForm.Width - this.Width, pos.X);
            newPos.Y = Math.Min(screenPos.Y + mainForm.Height - this.Height, pos.Y);
            this.Location = newPos;
        }
        
        private void frmMagnifGlass_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys act only in magnifier mode and go through Forms.MagnifGlass rather than this
            // instance.
            if (ChartSet.Mode == ChartSet.ModeType.MagnifGlass)
            {
                if (e.KeyCode == Keys.Prior) Forms.MagnifGlass.IncreaseTimeFrame();
                else if (e.KeyCode == Keys.Next) Forms.MagnifGlass.DecreaseTimeFrame();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus is passed straight back to the main form, so the glass does not keep keyboard
            // input.
            Forms.Main.Focus();
        }

        private void UpdateTimeFrameLabel()
        {
            btnTimeFrame.ForeColor = m_DrawingObject.DrawingInfo.UpColor;
            // The button takes the width of the first subwindow's right scale and sits 1 pixel
            // from the form's right edge, over that scale.
            btnTimeFrame.Size = new Size(chartSet.Subwindows[0].MinRightScaleWidth, btnTimeFrame.Height);
            btnTimeFrame.Location = new Point(this.Size.Width - btnTimeFrame.Width - 1, btnTimeFrame.Location.Y);
            btnTimeFrame.Text = m_DrawingObject.BarSeriesInfo.TimeFrame.ShortName();
        }

        #endregion

        private void DrawingObject_BarsUpdated(object sender, EventArgs e)
        {
            // One bar or fewer counts as no data; the message needs m_OriginalData, which
            // SetCalcProperties sets before the series is added.
            if (m_DrawingObject.Bars == null || m_DrawingObject.Bars.Count <= 1)
            {
                m_DrawingObject.Visible = false;
                lblNoData.Text = string.Format("No '{0}' bars for the specified '{1}' bar",
                    m_DrawingObject.BarSeriesInfo.TimeFrame.ToString(), m_OriginalData.BSInfo.TimeFrame.ToString());
                lblNoData.Visible = true;
            }
            else
            {
                m_DrawingObject.Visible = true;
                lblNoData.Visible = false;
            }
        }

        #region Windows Form Designer Code

        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
        	// The nested if means components are disposed only when disposing is true;
        	// base.Dispose runs in both cases.
        	if( disposing )
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.btnTimeFrame = new System.Windows.Forms.Button();
            this.chartSet = new ChartSet();
            this.lblNoData = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTimeFrame
            // 
            this.btnTimeFrame.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnTimeFrame.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTimeFrame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTimeFrame.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTimeFrame.ForeColor = System.Drawing.Color.Black;
            this.btnTimeFrame.Location = new System.Drawing.Point(280, 209);
            this.btnTimeFrame.Name = "btnTimeFrame";
            this.btnTimeFrame.Size = new System.Drawing.Size(49, 37);
            this.btnTimeFrame.TabIndex = 1;
            this.btnTimeFrame.TabStop = false;
            this.btnTimeFrame.Text = "15m";
            this.btnTimeFrame.UseVisualStyleBackColor = true;
            // 
            // chartSet
            // 
            this.chartSet.AllowSubwindowManagement = true;
            this.chartSet.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.chartSet.BackImageMode = AlveNia.Charts.ChartSet.BackImageModeType.Stretch;
            this.chartSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSet.Form = null;
            this.chartSet.Location = new System.Drawing.Point(0, 0);
            this.chartSet.Name = "chartSet";
            this.chartSet.ShowTitles = true;
            this.chartSet.Size = new System.Drawing.Size(329, 246);
            this.chartSet.TabIndex = 0;
            this.chartSet.TabStop = false;
            // 
            // lblNoData
            // 
            this.lblNoData.AutoSize = true;
            this.lblNoData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNoData.Location = new System.Drawing.Point(11, 34);
            this.lblNoData.Name = "lblNoData";
            this.lblNoData.Size = new System.Drawing.Size(311, 13);
            this.lblNoData.TabIndex = 2;
            this.lblNoData.Text = "No \'15 minutes\' bars for the specified \'30 minutes\' bar";
            // 
            // frmMagnifGlass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(329, 246);
            this.ControlBox = false;
            this.Controls.Add(this.lblNoData);
            this.Controls.Add(this.btnTimeFrame);
            this.Controls.Add(this.chartSet);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMagnifGlass";
            this.Opacity = 0.8;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Magnifying Glass";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMagnifGlass_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
