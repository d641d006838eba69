/*
 * Shows a grid whose column and row headers stand for symbols. Each header is drawn in a custom
 * way: the symbol's display title in the color of its market-sector class, a highlight from
 * Forms.Draw25HighLight, and a small triangle whose color and direction follow the header's
 * InfoType. SetHeaderInfo must be called before tooltips and row-header drawing can work. It
 * stores the column and row descriptions, fills the title map, sizes the row headers and clears
 * the freeze flag that otherwise makes those two return early. WriteToStream exports the same
 * headers and the cell values as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using Wintellect.PowerCollections;
using System.IO;

namespace AlveNia.RelStrength
{
    class MyGridView : DataGridView
    {
        /// <summary>
        /// While true, tooltips and row-header overlays are skipped; only SetHeaderInfo clears it,
        /// and SetFreesePaint sets it again.
        /// </summary>
        bool m_FreesPaint = true; 
        int m_ColWidth = 10;
        int m_RowHeadersWidth = 10;
        Color m_IncRowColor = System.Drawing.Color.Green;
        Color m_DecRowColor = System.Drawing.Color.Red;
        Dictionary<string, string> m_Titles = new Dictionary<string, string>();

        /// <summary>
        /// Pairs of symbol name and InfoType, indexed by grid column index; m_RowsInfo is indexed
        /// the same way by row index.
        /// </summary>
        List<Pair<string, InfoType>> m_ColsInfo;
        List<Pair<string, InfoType>> m_RowsInfo;


        /// <summary>
        /// Turns the header tooltips and row-header overlays off again until the next SetHeaderInfo
        /// call.
        /// </summary>
        public void SetFreesePaint()
        {
            m_FreesPaint = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Reapplies the width computed in SetHeaderInfo on every paint, so any other
            // row-header width set on the grid is overwritten before drawing.
            RowHeadersWidth = m_RowHeadersWidth;
            base.OnPaint(e); 
        }

        protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (m_FreesPaint)
                return;

            ISymbol symbol;
            // A column header cell has RowIndex -1 and a row header cell has ColumnIndex -1. The
            // corner (-1, -1) and data cells fall through to the default tooltip. When no symbol
            // is found for a header, no text is set and the base is not called, so that header
            // shows no tooltip.
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                symbol = SymbolProvider.Instance.GetSymbol(m_ColsInfo[e.ColumnIndex].First);
                if (symbol != null)
                    e.ToolTipText = symbol.AlternativeName;
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == -1)
            {
                symbol = SymbolProvider.Instance.GetSymbol(m_RowsInfo[e.RowIndex].First);
                if (symbol != null)
                    e.ToolTipText = symbol.AlternativeName;
            }
            else
            base.OnCellToolTipTextNeeded(e);
        }
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                // Paints every part except the content, so the default header text is not drawn
                // under the custom title.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
                
                ISymbol symbol = SymbolProvider.Instance.GetSymbol(m_ColsInfo[e.ColumnIndex].First);
                // Without a symbol, Handled stays false and the grid paints this header in its
                // default way.
                if (symbol == null)
                    return;

                Font font = Forms.GetSymbolFont(symbol, ColumnHeadersDefaultCellStyle.Font);
                string symText;

                // A title from m_Titles takes precedence; any other symbol shows its
                // AlternativeName.
                if (m_Titles.TryGetValue(m_ColsInfo[e.ColumnIndex].First, out symText) == false)
                    symText = symbol.AlternativeName;

                // Symbols whose market sector has no ClassSign are drawn in black.
                ClassSign symClass = ClassSignContainer.Instance.FindSighnByName(symbol.Properties.MarketSector);
                Color symColor = Color.Black;
                if (symClass != null)
                    symColor = symClass.Color;

                Brush bk = new SolidBrush(ColumnHeadersDefaultCellStyle.BackColor);
                // Offsets the text one pixel right and down and shrinks it by three pixels in each
                // dimension, so it stays inside the cell border.
                RectangleF rect = new RectangleF(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 3, e.CellBounds.Height - 3);

                e.Graphics.DrawString(symText, font, new SolidBrush(symColor), rect);
                Forms.Draw25HighLight(e.Graphics, rect, symColor, symbol);


                // Inc gives a green upward triangle, Err a yellow downward one, and any other
                // value a red downward one, since only Inc sets the direction flag.
                Brush shirtBrush = ((InfoType)m_ColsInfo[e.ColumnIndex].Second == InfoType.Inc) ? new SolidBrush(m_IncRowColor) : new SolidBrush(m_DecRowColor);
                if (m_ColsInfo[e.ColumnIndex].Second == InfoType.Err)
                    shirtBrush = new SolidBrush(Color.Yellow);

                // The triangle sits 12 pixels in from the right edge of the text rectangle, at
                // half the rectangle's height.
                PointF[] strel = GetTrianglePoints(new PointF(rect.X + rect.Width - 12, rect.Height / 2), m_ColsInfo[e.ColumnIndex].Second == InfoType.Inc );
                e.Graphics.FillPolygon(shirtBrush, strel);
                // Marks the cell as painted so the grid does not draw its own header over the
                // custom one.
                e.Handled = true;
            }
            else
                base.OnCellPainting(e);
        }

        public void SetHeaderInfo(List<Pair<string, InfoType>> cols, List<Pair<string, InfoType>> rows)
        {
            // The titles must be loaded first because the row-header width below is measured on
            // the display titles.
            InitializeTitlesMap();
            m_ColsInfo = cols;
            m_RowsInfo = rows;
            m_FreesPaint = false; 

            int maxRowLength = 0;
            foreach (Pair<string,InfoType> item in m_RowsInfo)
            {
                Pair<string, InfoType> info = item;
                string rowTitle;

                if (!m_Titles.TryGetValue(info.First, out rowTitle) )
                    rowTitle = info.First;

                if (maxRowLength < rowTitle.Length)
                    maxRowLength = rowTitle.Length;
            }
            // Ten pixels per character plus 20: a longest title of "Nasdaq Comp" (11 characters)
            // gives 130 pixels. OnPaint applies this value.
            m_RowHeadersWidth = maxRowLength * 10 + 20;

            int maxColLength = 0;
            foreach (Pair<string, InfoType> item in m_ColsInfo)
            {
                Pair<string, InfoType> info = item;
                if (maxColLength < info.First.Length)
                    maxColLength = info.First.Length;
            }
            // Measured on the raw symbol names rather than the display titles: a longest name of 4
            // characters gives 60 pixels.
            m_ColWidth = maxColLength * 10 + 20;
        }
        public void WriteToStream(StreamWriter sw)
        {
            // Writes a header line with a "/" corner cell, then each column's symbol name with "
            // U" for Inc or " D" for anything else. The columns are enumerated through the first
            // row's cells, so the grid needs at least one row.
            sw.Write("/\t");
            foreach (DataGridViewCell cell in Rows[0].Cells)
            {
                sw.Write(m_ColsInfo[cell.ColumnIndex].First + (m_ColsInfo[cell.ColumnIndex].Second == InfoType.Inc ? " U" : " D") + "\t");
            }
            sw.WriteLine();

            foreach (DataGridViewRow row in Rows)
            {
                // Each row starts with its symbol name and the same U/D suffix.
                sw.Write(m_RowsInfo[row.Index].First + ((m_RowsInfo[row.Index].Second == InfoType.Inc) ? " U" : " D")  + "\t");
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // The F format writes fixed-point with the culture's default number of
                    // decimals, so with two decimals a value of 0.4567 is written as 0.46.
                    sw.Write(string.Format("{0:F}\t", cell.Value));
                }
                sw.WriteLine();
            }

        }
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            // The base row painting runs first so the symbol overlay is drawn on top of it.
            base.OnRowPostPaint(e);
            if (m_FreesPaint)
                return;

            ISymbol symbol = SymbolProvider.Instance.GetSymbol(m_RowsInfo[e.RowIndex].First );
            if (symbol == null)
                return;
            
            Font font = Forms.GetSymbolFont(symbol, ColumnHeadersDefaultCellStyle.Font);
            string symText;
            if (m_Titles.TryGetValue(m_RowsInfo[e.RowIndex].First, out symText) == false)
                symText = symbol.AlternativeName;

            ClassSign symClass = ClassSignContainer.Instance.FindSighnByName(symbol.Properties.MarketSector);
            Color symColor = Color.Black;
            if (symClass != null)
                symColor = symClass.Color;

            // Two leading spaces and a 2-pixel offset keep the text off the header's left edge.
            e.Graphics.DrawString("  " + symText, font, new SolidBrush(symColor), e.RowBounds.Left + 2, e.RowBounds.Top + 2);
            Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height  );
            Forms.Draw25HighLight(e.Graphics, rect, symColor, symbol);


            Brush shirtBrush = ((InfoType)m_RowsInfo[e.RowIndex].Second == InfoType.Inc) ? new SolidBrush(m_IncRowColor) : new SolidBrush(m_DecRowColor);
            if ( m_RowsInfo[e.RowIndex].Second == InfoType.Err)
                shirtBrush = new SolidBrush(Color.Yellow);
            // The triangle sits 17 pixels left of the row header's right edge and is vertically
            // centred in the row.
            PointF[] strel = GetTrianglePoints(new PointF(e.RowBounds.Left + RowHeadersWidth - 17, e.RowBounds.Top + e.RowBounds.Height / 2), m_RowsInfo[e.RowIndex].Second == InfoType.Inc);
            e.Graphics.FillPolygon(shirtBrush, strel);
        }
        /// <summary>
        /// Returns a 9×9 triangle spanning basePoint.Y ± 4.5, pointing up when upDown is true and
        /// down otherwise. For basePoint (100, 20) and upDown true, the apex is (104.5, 15.5) and
        /// the base corners are (109, 24.5) and (100, 24.5).
        /// </summary>
        PointF[] GetTrianglePoints(PointF basePoint, bool upDown)
        {
            float width = 9;
            float height = 9;
            PointF[] res = new PointF[3];
            if (upDown)
            {
                res[0].X = basePoint.X + width / 2; res[0].Y = basePoint.Y - height / 2;
                res[1].X = basePoint.X + width;     res[1].Y = basePoint.Y + height - height / 2;
                res[2].X = basePoint.X;             res[2].Y = basePoint.Y + height - height / 2;
            }
            else
            {
                res[0].X = basePoint.X;         res[0].Y = basePoint.Y - height / 2;
                res[1].X = basePoint.X + width; res[1].Y = basePoint.Y - height / 2;
                res[2].X = basePoint.X + width / 2; res[2].Y = basePoint.Y + height - height / 2; 
            }
            return res;
        }

        void InitializeTitlesMap()
        {
            // Clearing first lets SetHeaderInfo run repeatedly. Dictionary.Add throws if a key is
            // already present, including when two IDs resolve to the same symbol name.
            m_Titles.Clear();
            // Keys are the symbol names the arbiter returns for each ID; values are the short
            // titles drawn in the headers and used for row-header sizing.
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.DOW_JONES_30_INDUSTRIALS), "Dow Jones");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.SnP_500), "S&P 500");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.RUSSELL_2000), "Russell");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.NASDAQ_COMPOSITE_INDEX), "Nasdaq Comp");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.GOLD_INDEX), "Gold");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.OIL_INDEX), "Oil");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.BAR_EUR_USD), "EUR/USD");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.CBOE_TREASURY_YIELD_10_YEAR), "10-Y Bonds");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.MINI_FTSE_100), "FTSE");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.NIKKEI_225), "Nikkei");
            m_Titles.Add(SymbolNamesArbiter.Instance.GetSymbolNameByID(SymbolNamesArbiter.SymbolID.FRANKFURT_XETRA_DAX), "DAX 30");
        }

        public void SetColumnWidth()
        {
            foreach (DataGridViewColumn col in Columns)
            {
                // Forces every column to 50 pixels, assigning only where the width differs.
                if (col.Width != 50)
                    col.Width = 50;
            }
        }

    }
}
