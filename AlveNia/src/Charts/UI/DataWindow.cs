/*
 * Shows the values under the chart cursor as a small borderless, top-most table window. Callers
 * set ChartSet and ChartPoint and then call Redraw. Redraw builds a Table of Columns of Cells in
 * PrepareTable and measures it in CalculateColumnWidths. It then rounds the widths to steps of 10,
 * resizes the client area and keeps the table in m_BufTable for OnPaint to draw through DrawTable.
 * Until both properties are set, Redraw and OnPaint do nothing. SetScreenPosition keeps the window
 * inside the main form's bounds, and focus is handed back to the main form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using AlveNia.Charts.Core;
using Charting = AlveNia.Charts.Core;
using CommonTypes = AlveNia.CommonTypes;

using StatsInfra  = AlveNia.UsageStatistics; 

namespace AlveNia.Charts.UI
{
    public partial class DataWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Text shown in any cell that has no value for the current point.
        /// </summary>
        private const string NOT_AVAILABLE = "N/A";

        /// <summary>
        /// Shared width of every data column; Redraw moves it in steps of 10 from its previous
        /// value, so it persists between redraws.
        /// </summary>
        private int m_ColWidth = 50;
        /// <summary>
        /// Width of column 0, the label column, rounded up to a multiple of 10 by Redraw.
        /// </summary>
        private int m_HeadColWidth = 50;
        private int m_RowHeight = 20;

        private ChartSet m_ChartSet = null;
        private ChartPoint m_ChartPoint = null;

        /// <summary>
        /// Vertical offset of the text inside each cell.
        /// </summary>
        private const int VER_SPACING = 2; //SPACE
        /// <summary>
        /// Padding added to the row height and to each side of a measured column width.
        /// </summary>
        private const int HOR_SPACING = 4; //SPACE
        /// <summary>
        /// Measured from the current font on every read, with a new Graphics each time; for example
        /// a text height of 13 gives a row height of 17. DrawTable reads it once per cell.
        /// </summary>
        public int RowHeight
        {
            get
            {
                int fontHeight;
                using (Graphics g = this.CreateGraphics())
                    fontHeight = (int)g.MeasureString("Aaa", this.Font).Height;
                return fontHeight + HOR_SPACING;
            }
        }
        public int ColWidth { get { return m_ColWidth; } }
        public int HeadColWidth { get { return m_HeadColWidth; } }
        #region Properties



        /// <summary>
        /// Supplies the bar series and indicators that become columns and rows; setting it does not
        /// repaint, so call Redraw afterwards.
        /// </summary>
        public ChartSet ChartSet
        {
            get { return m_ChartSet; }
            set { m_ChartSet = value; }
        }

        /// <summary>
        /// Supplies the cursor time and the prices per price axis; like ChartSet, it takes effect
        /// only on the next Redraw.
        /// </summary>
        public ChartPoint ChartPoint
        {
            get { return m_ChartPoint; }
            set { m_ChartPoint = value; }
        }

        #endregion Properties

        /// <summary>
        /// The order of these labels must match the order in which Column.Add(DateTime) and
        /// Column.Add(Bar, Color) append values.
        /// </summary>
        private static readonly string[] BASIC_ROWS = new string[] { "Date", "Time", "Price"  };
        private static readonly string[] BAR_SERIES_ROWS = new string[] { "Open", "High", "Low", "Close", "Volume" };
        /// <summary>
        /// Last table built by Redraw; it stays null until the first Redraw that has both
        /// properties set.
        /// </summary>
        private Table m_BufTable = null;        

        public DataWindow()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            // The preference overrides the designer's fixed opacity.
            this.Opacity = CommonTypes.Preferences.Instance.DW_Opacity;
        }

        public void Redraw()
        {
            if (m_ChartPoint == null || m_ChartSet == null) return;

            Table t = PrepareTable();
            CalculateColumnWidths(t);
            
            // Rounds up to the next multiple of 10, and adds a full step on exact multiples: 73
            // gives 80, and 70 also gives 80.
            m_HeadColWidth = (t[0].Width / 10 + 1) * 10;
            int maxColWidth = 0;

            // Finds the widest data column; column 0 is excluded because it has its own width.
            int colIdx = 0;
            while (colIdx < t.Count)
            {
                Column col = t[colIdx];
                if (colIdx != 0 && maxColWidth < col.Width) maxColWidth = col.Width;
                colIdx++;
            }

            // Grows or shrinks m_ColWidth by 10 until the widest column lies in [m_ColWidth-10,
            // m_ColWidth]. From 50 with a widest column of 73 it goes 60, 70, 80; a later maximum
            // of 55 brings it back to 60. Small changes inside that band therefore leave the width
            // unchanged.
            int step = 10;
            while (true)
            {
                if (maxColWidth > m_ColWidth) m_ColWidth += step;
                else if (maxColWidth < m_ColWidth - step) m_ColWidth -= step;
                else break;
            }

            // The head column holds one cell per row, including the blank corner, so its count
            // sets the window height. The table fills the client area, which Mono keeps inside a
            // border even on a borderless window.
            this.ClientSize = new Size(m_HeadColWidth + (t.Count - 1) * m_ColWidth, t[0].Count * RowHeight);

            // Stored before Invalidate so the paint that follows draws the new table.
            m_BufTable = t;
            this.Invalidate();
        }

        /// <summary>
        /// Only an upper bound is applied, so the window's right and bottom edges never pass the
        /// main form's. With the form at X=100, width 800 and this window 200 wide, a request for
        /// X=750 becomes 700.
        /// </summary>
        public void SetScreenPosition(Point screenPos)
        {
            Point p;
            p = new Point();
            Form form = CommonTypes.Forms.Main;
            Point formPos = form.Location;
            p.X = Math.Min( formPos.X + form.Width -  this.Width, screenPos.X);
            p.Y = Math.Min(formPos.Y + form.Height - this.Height, screenPos.Y);
            this.Location = p;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // m_BufTable is checked as well, because a paint can arrive before the first Redraw.
            if (m_ChartSet == null || m_ChartPoint == null || m_BufTable == null) return;

            Graphics g = e.Graphics;
            DrawTable(g, m_BufTable);
        }        

        /// <summary>
        /// Draws column by column, top to bottom. Only the label column and the header row get cell
        /// borders. Labels are right-aligned with an 8-pixel margin, headers are centred and values
        /// are right-aligned with a 4-pixel margin.
        /// </summary>
        protected void DrawTable(Graphics g, Table table)
        {
            int posX = 0;
            int posY = 0;
            Pen pen = new Pen(new SolidBrush(Color.Black));
            
            for (int colIdx = 0; colIdx < table.Count; colIdx++)
            {
                Column column = table[colIdx];
                int colW = colIdx == 0 ? HeadColWidth : m_ColWidth;
                
                posY = 0;
                for (int rowIdx = 0; rowIdx < column.Count; rowIdx++)
                {                    
                    Point p = new Point(posX, posY);
                    Cell cell = column[rowIdx];

                    if (colIdx == 0 || rowIdx == 0)
                    {
                        Rectangle cellRect = new Rectangle(p, new Size(colW, RowHeight));
                        g.DrawRectangle(pen, cellRect);
                    }
                    
                    int textWidth;
                    Point textPos;
                    if (colIdx == 0)
                    {
                        textWidth = (int)g.MeasureString(cell.Data, this.Font).Width;
                        textPos = new Point(p.X + m_HeadColWidth - textWidth - 8, p.Y + VER_SPACING);
                    }
                    else if (rowIdx == 0)
                    {
                        textWidth = (int)g.MeasureString(cell.Data, this.Font).Width;
                        textPos = new Point(p.X + (m_ColWidth - textWidth) / 2, p.Y + VER_SPACING);
                    }
                    else
                    {
                        textWidth = (int)g.MeasureString(cell.Data, this.Font).Width;
                        textPos = new Point(p.X + m_ColWidth - textWidth - 4, p.Y + VER_SPACING);
                    }
                    g.DrawString(cell.Data, this.Font, new SolidBrush(cell.Color), textPos);
                    posY += RowHeight;
                }

                posX += colW;
            }
            
            // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the right
            // and bottom edges of the outline visible.
            Rectangle rect = this.ClientRectangle;            
            rect.Width -= 1 ;
            rect.Height -= 1;
            g.DrawRectangle(pen, rect);
        }

        /// <summary>
        /// Column 0 holds the labels: a blank corner, Date, Time and Price, then OHLCV when bar
        /// series exist, then one label per indicator. Each bar series adds a column headed by its
        /// symbol and time frame.
        /// </summary>
        protected Table PrepareTable()
        {
            IList<BarSeriesDO> barSeriesList = m_ChartSet.BarSeriesList;
            IList<IndicatorDO> indicatorList = m_ChartSet.IndicatorList;

            Table table = new Table();
            Column headColumn = new DataWindow.Column();
            headColumn.Add(string.Empty);            
            headColumn.AddRange(BASIC_ROWS);
            
            table.Add(headColumn);

            Column column;

            if (barSeriesList.Count > 0)
            {
                headColumn.AddRange(BAR_SERIES_ROWS);

                foreach (BarSeriesDO barSeriesDO in barSeriesList)
                {
                    column = new Column();
                    column.Add(barSeriesDO.BarSeriesInfo.SymbolNameAndTimeFrame);
                    column.Add(m_ChartPoint.Time);
                    // A price of 0 or less counts as missing. In that case the first value in
                    // ChartPoint.Values, whatever its axis, is used, and N/A is shown only when
                    // there are no values at all.
                    double price = GetObjectPrice(barSeriesDO);
                    if (price > 0) 
                    {
                        column.Add(price);
                    }
                    else if (m_ChartPoint.Values.Count > 0)
                    {                        
                        foreach(KeyValuePair<PriceAxis, double> kvp in m_ChartPoint.Values)
                        {
                            column.Add(kvp.Value);
                            break;
                        }                        
                    }
                    else column.Add(NOT_AVAILABLE);

                    // Close above Open gives the up colour; an equal or lower close gives the down
                    // colour. The colour applies to all five bar cells.
                    AlveNia.Symbols.Bar bar = barSeriesDO.GetBarByTime(m_ChartPoint.Time);
                    if (bar != null)
                    {
                        Color color = bar.Close > bar.Open ? barSeriesDO.DrawingInfo.UpColor
                            : barSeriesDO.DrawingInfo.DownColor;
                        column.Add(bar, color);
                    }
                    else column.AddNotAvailable(BAR_SERIES_ROWS.Length);

                    table.Add(column);
                }
            }
            else
            {
                column = new Column();
                column.Add(m_ChartPoint.Time);
                column.Add(NOT_AVAILABLE);
                column.AddNotAvailable(BAR_SERIES_ROWS.Length);
                table.Add(column);
            }

            // Indicator values all go into the first data column, growing in step with the labels
            // added to column 0, so other data columns stay shorter.
            Column col2Fill = table[1];

            foreach (IndicatorDO indicatorDO in indicatorList)
            {
                Color color = indicatorDO.DrawInfo.Pen.Color;
                // The label is the indicator's signature with its parameters, optionally followed
                // by ChartsDescr.On and the symbol name.
                string rowName = indicatorDO.IndicatorCalcInfo.Indicator.GetSignatureString(indicatorDO.IndicatorCalcInfo.Params);
                if (CommonTypes.Preferences.Instance.DW_ShowSymbolsInIndicators)
                    rowName += ChartsDescr.On + indicatorDO.IndicatorCalcInfo.BarSeriesInfo.Symbol.Name;        

                headColumn.Add(rowName);
                // The label and its value share the indicator's pen colour.
                headColumn.SetColor(headColumn.Count-1, color);

                double value;

                if (indicatorDO.TryGetValueByTime(m_ChartPoint.Time, out value)) col2Fill.Add(value);
                else col2Fill.Add(NOT_AVAILABLE);

                col2Fill.SetColor(col2Fill.Count - 1, color);
            }

            return table;
        }

        /// <summary>
        /// Each column's width is the widest measured cell plus 2 * HOR_SPACING. If a cell in the
        /// next column of the same row is empty, and the current column is neither the first nor
        /// the last, the current cell's width goes to weirdWidth instead. The next column then
        /// starts from weirdWidth minus this column's padded width. Row 0 always resets Width
        /// unless that row itself takes the weirdWidth branch.
        /// </summary>
        protected void CalculateColumnWidths(Table table)
        {
            Graphics g = this.CreateGraphics();
            int weirdWidth = 0;

            for (int colIdx = 0; colIdx < table.Count; colIdx++)
            {
                if (weirdWidth > 0)
                {
                    table[colIdx].Width = weirdWidth - table[colIdx - 1].Width;
                    weirdWidth = 0;
                }

                Column column = table[colIdx];
                    int rowIdx = 0;
                    while (rowIdx < column.Count)
                    {
                        int width = (int)g.MeasureString(column[rowIdx].Data, this.Font).Width;

                        if (colIdx > 0 && colIdx < table.Count - 1 && 
                            rowIdx < table[colIdx + 1].Count &&
                            table[colIdx + 1][rowIdx].Data == string.Empty)
                        {
                            weirdWidth = width; 
                        }
                        else if (rowIdx == 0 || column.Width < width)
                        {
                            column.Width = width;
                        }

                        rowIdx++;
                    }

                    column.Width += 2 * HOR_SPACING;
                }
            // Released here because this Graphics was created by the method rather than passed in
            // by a paint event.
            g.Dispose();
        }

        #region Supplementary classes        

        /// <summary>
        /// A text value and its drawing colour, black unless given.
        /// </summary>
        protected class Cell
        {
            public string Data = string.Empty;
            public Color Color = Color.Black;

            public Cell(string data)
            {
                Data = data;
                Color = Color.Black;
            }

            public Cell(string data, Color color)
            {
                Data = data;
                Color = color;
            }
        }

        /// <summary>
        /// A list of cells plus the width measured for them. The Add overloads turn values into
        /// cell text.
        /// </summary>
        protected class Column : List<Cell>
        {
            private int m_Width = 0;

            public int Width
            {
                get { return m_Width; }
                set { m_Width = value; }
            }

            public void Add(string s) { Add(new Cell(s)); }
            public void AddRange(string[] sa) { foreach (string s in sa) Add(s); }

            /// <summary>
            /// Values within 1e-7 of a whole number print without decimals, so 1200.00000001 prints
            /// as "1200". Other values use fixed-point with DW_Precision decimals in the current
            /// culture; 1.5 with precision 4 gives "1.5000". The culture info is cloned because
            /// only the copy can be changed.
            /// </summary>
            public void Add(double value)
            {
                string s;
                if (Math.Abs(Math.Round(value) - value) < 0.0000001) s = ((long)Math.Round(value)).ToString();
                else
                {
                    NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();                    
                    nfi.NumberDecimalDigits = CommonTypes.Preferences.Instance.DW_Precision;                    
                    s = string.Format(nfi, "{0:F}", value);
                }
                Add(s);
            }
    
            public void Add(double value, Color color)
            {
                Add(value);
                SetColor(this.Count - 1, color);
            }

            /// <summary>
            /// Appends five cells in the same order as BAR_SERIES_ROWS, all in one colour.
            /// </summary>
            public void Add(AlveNia.Symbols.Bar bar, Color color)
            {
                Add(bar.Open, color);
                Add(bar.High, color);
                Add(bar.Low, color);
                Add(bar.Close, color);
                Add(bar.Volume, color);
            }

            /// <summary>
            /// Appends two cells, short date then short time, matching the Date and Time labels.
            /// </summary>
            public void Add(DateTime dt)
            {
                Add(dt.ToShortDateString());
                Add(dt.ToShortTimeString());
            }

            public void AddNotAvailable(int n) { for (int i = 0; i < n; i++) Add(DataWindow.NOT_AVAILABLE); }

            /// <summary>
            /// Returns false instead of throwing when the index is outside the column.
            /// </summary>
            public bool SetColor(int i, Color color)
            {
                if (i < 0 || i >= this.Count) return false;
                this[i].Color = color;
                return true;
            }
        }

        /// <summary>
        /// Column 0 holds the row labels and each later column holds one data set.
        /// </summary>
        protected class Table : List<Column>
        {
        }
        #endregion Supplementary classes

        /// <summary>
        /// Opacity is capped at 0.99, and focus goes straight back to the main form so this window
        /// does not keep the keyboard.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            Opacity =  Math.Min(0.99, CommonTypes.Preferences.Instance.DW_Opacity);
            CommonTypes.Forms.Main.Focus();
        }

        /// <summary>
        /// Returns the value for the first key equal to the object's price axis, or 0 when none
        /// matches; PrepareTable treats that 0 as missing.
        /// </summary>
        protected double GetObjectPrice(BarsRelatedDrawingObject obj)
        {
            double price = 0.0;
            foreach (KeyValuePair<PriceAxis, double> kvp in m_ChartPoint.Values)
                if (kvp.Key == obj.PriceAxis)
                {
                    price = kvp.Value;
                    break;
                }
            return price;
        }

        /// <summary>
        /// Each visibility change increments either the Shown or the Hidden counter under
        /// DataWindow.
        /// </summary>
        private void DataWindow_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible) StatsInfra.Stats.Charts.GetCounter("DataWindow").GetCounter("Shown").Increment();
            else StatsInfra.Stats.Charts.GetCounter("DataWindow").GetCounter("Hidden").Increment();
        }
    }
}
