/*
 * Draws filled orders on a price chart as arrow icons with three-line labels showing order type,
 * size and fill price, and reports the price span these markers need so the axis can fit them. The
 * constructor wraps and sorts the orders by time once. Draw and GetPriceRange then walk the same
 * list with the same stacking rules: sell-side markers go up from the bar high and buy-side
 * markers go down from the bar low. A marker that lands on the same time coordinate as the
 * previous marker of its side is pushed one label further out. The object is not saved with the
 * workspace and is never hit.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;
using AlveNia.Charts.Core;
using AlveNia.CommonTypes;
using AlveNia.Charts.GraphicsEngine;

using Xceed.Grid;

namespace AlveNia.Charts.Orders
{
    class FilledOrderListDO : DrawingObject
    {
        /// <summary>
        /// Kept in ascending Date order, so markers of one side that share a bar are consecutive,
        /// which the stacking counters in Draw and GetPriceRange rely on.
        /// </summary>
        private List<OrderMarkerInfo> m_Orders = new List<OrderMarkerInfo>();
        private BarSeriesDO m_BarSeriesDO;

        public int SignalHeight
        {
            get
            {
                return Icons.buy.Height;
            }
        }

        public int TextLabelHeight
        {
            get
            {
                int height;
                // Measures one text line with a temporary Graphics from the panel and the canvas
                // font, so it works outside a paint call; three lines plus 2 matches the box
                // height DrawText draws.
                using (Graphics g = ChartPanel.CreateGraphics())
                    height = (int)g.MeasureString("dummy", Canvas.Font).Height;
                return height * 3 + 2;
            }
        }

        public int TotalHeight
        {
            get
            {
                return SignalHeight + 2 + TextLabelHeight;
            }
        }

        public FilledOrderListDO()
        {}

        public FilledOrderListDO(List<Order> orders, BarSeriesDO bsDO)
        {
            OrderMarkerInfo info;
            foreach(Order order in orders)
            {
                // Each order is wrapped as a Market marker, so its Price reads the fill price from
                // the order status rather than a stop or limit price.
                info = new OrderMarkerInfo(order, OrderMarkerInfo.Type.Market);
                m_Orders.Add(info);
            }
            m_Orders.Sort(new OrderMarkerInfo.TimeComparer());

            m_BarSeriesDO = bsDO;
        }

        protected override void TimeAxis_CoordinatesUpdated(object sender, EventArgs e)
        {
        }

        public override bool CanBeSavedInWorkspace
        {
            get
            {
                return false;
            }
        }

        public override void Draw(Rectangle drawRect)
        {
            if (TimeAxis.IsEmpty || this.m_BarSeriesDO.Empty)
                return;

            BarSeriesProxy bars = m_BarSeriesDO.Bars;

            double maxCoord = double.MinValue;
            double lastCoord = double.MinValue;

            int maxTextLines = 0;
            int textLines = 0;

            foreach(OrderMarkerInfo info in m_Orders)
            {
                // Orders before the first or after the last time map entry are skipped before any
                // coordinate lookup.
                if (info.Date < TimeAxis.TimeMap[0] || info.Date > TimeAxis.TimeMap[TimeAxis.TimeMap.Count - 1])
                {
                    continue;
                }

                double coord = TimeAxis.FindClosestCoordinate(info.Date);
                int x = TimeAxis.Coord_To_Pixels(coord, drawRect);
                Bar bar = m_BarSeriesDO.Bars[bars.FindIndex(info.Date)];

                Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                // Sell signals stack upward above the bar high, and textLines counts earlier sells
                // on the same coordinate. For three sells on one bar the count is 0, 1 and 2, so
                // the third label sits 2 * (TextLabelHeight + 2) pixels above the first.
                if (info.SignalType == Tradecision.VelleMex.vellemexSellToOpen || info.SignalType == Tradecision.VelleMex.vellemexSellToClose)
                {
                    if (AmpleMath.DoublesEqual(coord, lastCoord))
                    {
                        textLines++;
                    }
                    else
                    {
                        textLines = 0;
                    }

                    // There are 4 pixels of clearance above the high. The arrow's bottom goes at
                    // this y, and its height is then subtracted so the label starts above it.
                    int y = PriceAxis.Price_To_Pixels(bar.High, drawRect, m_BarSeriesDO.BasePrice) - 4;
                    y -= DrawSignalArror(x, y , false);
                    y -= textLines * (TextLabelHeight + 2);
                    
                    DrawText(info, x, y, true);

                    lastCoord = coord;
                }
                else if (info.SignalType == Tradecision.VelleMex.vellemexBuyToOpen || info.SignalType == Tradecision.VelleMex.vellemexBuyToCover)
                {
                    // Buy-to-open and buy-to-cover markers stack downward below the bar low. They
                    // use their own counter and coordinate, so a buy placed between two same-bar
                    // sells does not reset the sells' count.
                    if (AmpleMath.DoublesEqual(coord, maxCoord))
                    {
                        maxTextLines++;
                    }
                    else
                    {
                        maxTextLines = 0;
                    }

                    int y = PriceAxis.Price_To_Pixels(bar.Low, drawRect, m_BarSeriesDO.BasePrice) + 4;
                    y += DrawSignalArror(x, y, true);
                    y += maxTextLines * (TextLabelHeight + 2);

                    DrawText(info, x, y, false);

                    maxCoord = coord;
                }
            }
        }

        /// <summary>
        /// Centers the icon on x. The buy icon hangs down from y and the sell icon rests its bottom
        /// on y. The icon height is returned so the caller can step past it.
        /// </summary>
        private int DrawSignalArror(int x, int y, bool bBuy)
        {
            Bitmap bitmap = null;
            if (bBuy)
            {
                bitmap = Icons.buy;
                x -= bitmap.Width / 2;
                Canvas.Graphics.DrawImageUnscaled(bitmap, new Point(x, y));
            }
            else
            {
                bitmap = Icons.sell;
                x -= bitmap.Width / 2;
                y -= bitmap.Height;
                Canvas.Graphics.DrawImageUnscaled(bitmap, new Point(x, y));
            }
            return bitmap.Height;
        }

        /// <summary>
        /// Draws a semi-transparent white box with a 1-pixel black border, holding order type, size
        /// and price on three centered lines. With bAboveSignal the box's bottom edge lands on y;
        /// otherwise its top is 2 pixels below y. Order types missing from the switch show as
        /// Market.
        /// </summary>
        private int DrawText(OrderMarkerInfo info, int x, int y, bool bAboveSignal)
        {
            Canvas.BrushColor = Color.FromArgb(150, Color.White);
            Canvas.Pen = new Pen(Color.Black, 1f);

            string sz = string.Format("# {0}", info.Size);
            string sp = string.Format("$ {0}", info.Price);
            string sType = "Market";
            switch (info.OrderType)
            {
                case Tradecision.EOrderType.MARKET:
                    sType = "Market";
                    break;
                case Tradecision.EOrderType.STOP:
                    sType = "Stop";
                    break;
                case Tradecision.EOrderType.LIMIT:
                    sType = "Limit";
                    break;
                case Tradecision.EOrderType.STOP_LIMIT:
                    sType = "Stop/Limit";
                    break;
            }

            int nHeight = (int)Canvas.MeasureString("dummy").Height;
            int height = nHeight * 3;

            int width = (int)Math.Max(Math.Max(Canvas.MeasureString(sz).Width, Canvas.MeasureString(sp).Width), Canvas.MeasureString(sType).Width);

            if (bAboveSignal)
                y -= height + 2;
            else
                y += 2;

            Rectangle rect = new Rectangle(x - width/2, y, width, height + 2);
            Canvas.DrawRectangle(rect);
            Canvas.DrawString(sType, new Point(x, y), Color.Black, TextAlignment.TopCenter);

            // Each line steps one text height plus 1 pixel, filling the height + 2 box.
            y += nHeight + 1;
            Canvas.DrawString(sz, new Point(x, y), Color.Black, TextAlignment.TopCenter);
            y += nHeight + 1;
            Canvas.DrawString(sp, new Point(x + 1, y), Color.Black, TextAlignment.TopCenter);
            
            return height + 2;
        }

        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            htr = new HitTestResult();
            return false;
        }

        /// <summary>
        /// Returns the price span reaching the outer edge of each visible marker stack. Pixel
        /// offsets are worked out against the panel's client rectangle and reserve TotalHeight per
        /// marker instead of the drawn arrow height. Each marker yields one price point, which is
        /// merged into the running Min and Max.
        /// </summary>
        public override AbstractAxis.Range GetPriceRange()
        {
            AbstractAxis.Range range = AbstractAxis.Range.Empty;
            if (PriceAxis == null || TimeAxis == null)
                return range;

            double maxCoord = double.MinValue;
            double lastCoord = double.MinValue;

            int maxTextLines = 0;
            int textLines = 0;

            foreach (OrderMarkerInfo info in m_Orders)
            {
                double coord = TimeAxis.FindClosestCoordinate(info.Date);
                // Visibility here comes from the axis's visible range, while Draw filters by the
                // time map bounds.
                if (coord < TimeAxis.VisibleRange.Min || coord > TimeAxis.VisibleRange.Max)
                    continue;

                int y = 0;
                double yMinMaxCoordDelta = 0;

                // This is reached only after a visible order is found; an empty bar series then
                // makes the whole result empty.
                if (m_BarSeriesDO.Empty)
                    return AbstractAxis.Range.Empty;

                BarSeriesProxy bars = m_BarSeriesDO.Bars;
                Bar bar = m_BarSeriesDO.Bars[m_BarSeriesDO.Bars.FindIndex(info.Date)];

                if (info.SignalType == Tradecision.VelleMex.vellemexSellToOpen || info.SignalType == Tradecision.VelleMex.vellemexSellToClose)
                {
                    if (AmpleMath.DoublesEqual(coord, lastCoord))
                    {
                        textLines++;
                    }
                    else
                    {
                        textLines = 0;
                    }

                    y = PriceAxis.Price_To_Pixels(bar.High, this.ChartPanel.ClientRectangle, m_BarSeriesDO.BasePrice) - 4;
                    y -= TotalHeight;
                    y -= textLines * (TextLabelHeight + 2);

                    yMinMaxCoordDelta = PriceAxis.VisibleRange.Width * 0.01;

                    lastCoord = coord;
                }
                else if (info.SignalType == Tradecision.VelleMex.vellemexBuyToOpen || info.SignalType == Tradecision.VelleMex.vellemexBuyToCover)
                {
                    if (AmpleMath.DoublesEqual(coord, maxCoord))
                    {
                        maxTextLines++;
                    }
                    else
                    {
                        maxTextLines = 0;
                    }

                    y = PriceAxis.Price_To_Pixels(bar.Low, this.ChartPanel.ClientRectangle, m_BarSeriesDO.BasePrice) + 4;
                    y += TotalHeight;
                    y += maxTextLines * (TextLabelHeight + 2);

                    yMinMaxCoordDelta = PriceAxis.VisibleRange.Width * 0.01;
                    maxCoord = coord;
                }

                // An order with any other signal leaves y and the delta at 0, so it contributes
                // the price at pixel row 0.
                double yMinMaxCoord = PriceAxis.Pixels_To_Coord(y, this.ChartPanel.ClientRectangle) + yMinMaxCoordDelta;
                AbstractAxis.Range newRange = new AbstractAxis.Range(yMinMaxCoord, yMinMaxCoord);
                if(range.IsEmpty)
                {
                    range = newRange;
                }
                else
                {   
                    if(newRange.Min<range.Min)
                        range.Min=newRange.Min;
                   if(newRange.Max>range.Max)
                        range.Max=newRange.Max;
                }
            }
            return range;
        }

        public override void EditProperties_Execute(object sender, EventArgs e)
        {}
    }
}
