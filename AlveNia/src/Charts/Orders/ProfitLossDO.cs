/*
 * Draws a box near the chart's right edge with the open position size and the unrealized profit or
 * loss. The border and the P/L text are green when the P/L is zero or above and red otherwise. The
 * vertical spot comes from the price span since the last filled order, so the box sits beside
 * recent prices, and it is then kept inside the drawing area. It adds nothing to the price range,
 * is never hit and is not saved with the workspace.
 */
using System;
using System.Drawing;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;
using AlveNia.Charts.Core;
using AlveNia.Charts.GraphicsEngine;
using Tradecision;

namespace AlveNia.Charts.Orders
{
    public class ProfitLossDO : DrawingObject
    {
        private PortfolioTableItem m_Info;

        public ProfitLossDO(PortfolioTableItem info)
        {
            m_Info = info;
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
            BarSeriesDO bsDO = ChartSet.ChartProperties.MainBarSeriesDO;
            if (bsDO == null)
                return;

            Color c = (m_Info.UnrealizedPL >= 0) ? Color.Green : Color.Red;
            bool bBold = true;

            Canvas.BrushColor = Color.FromArgb(200, Color.White);
            Canvas.Pen = new Pen(c, 2f);

            string sz = string.Format("# {0}", m_Info.Position);
            string sp = string.Format("$ {0}", m_Info.UnrealizedPL);

            SizeF sizeP = this.Canvas.MeasureString(sp);
            SizeF sizeZ = this.Canvas.MeasureString(sz);

            int w = (int)Math.Max(sizeP.Width, sizeZ.Width);
            int h = (int)(sizeP.Height + sizeZ.Height + 2);


            int width = w + 4;
            int height = h;

            // The box is w + 4 wide and starts w + 6 from the right, so its right edge sits 2
            // pixels inside drawRect.
            int x = drawRect.Right - 6 - w;
            int y = GetVerticalPosition(drawRect, height);
            // A y above the top becomes 2. A y past the bottom lifts the box to end 2 pixels above
            // drawRect.Height.
            if (y < 0) y = 2;
            if (y > drawRect.Height - height - 2) y = drawRect.Height - height - 2;

            Canvas.DrawRectangle(new Rectangle(x, y, width, height));

            if (bBold)
                Canvas.SetFontStyle(FontStyle.Bold);
            else
                Canvas.SetFontStyle(FontStyle.Regular);

            Canvas.DrawString(sz, new Point(x + width / 2, y + 1),
                Color.Black, TextAlignment.TopCenter);
            Canvas.DrawString(sp, new Point(x + width / 2, y + (int)sizeZ.Height + 1),
                c, TextAlignment.TopCenter);

            // Restores the regular style so later drawing on the shared canvas is not bold.
            Canvas.SetFontStyle(FontStyle.Regular);
        }

        /// <summary>
        /// Returns 2 when the bar series, order list, filled order or bars are missing. Otherwise
        /// it spans the last fill price, the last close and the extreme price since the fill. It
        /// then places the box beside whichever end of that span is nearer the vertical middle.
        /// </summary>
        private int GetVerticalPosition(Rectangle drawRect, int height)
        {
            BarSeriesDO bsDO = ChartSet.ChartProperties.MainBarSeriesDO;
            if (bsDO == null)
                return 2;

            if (ChartSet.ChartOrders == null)
            {
                return 2;
            }

            Order order = ChartSet.ChartOrders.LastFilledOrder;
            if (order == null)
                return 2;

            double orderPrice = order.Status.Price;

            BarSeriesProxy bars = bsDO.Bars;
            if (bsDO.Empty)
                return 2;
            
            bool bBull = ChartSet.ChartOrders.LastFilledOrder.Info.Signal == VelleMex.vellemexBuyToOpen;

            double currentPrice = bars.LastBar.Close;

            DateTime orderTime = order.Status.DateTime;

            double otherBarPrice = 0;
            // Walks bars newest first, keeping the highest high after a buy-to-open fill or the
            // lowest low otherwise. The first bar older than the fill is still counted before the
            // loop stops.
            for (int i = 0; i < bars.Count; i++)
            {
                Bar b = bars[bars.Count - i - 1];
                if (i == 0 ||
                    (bBull && b.High > otherBarPrice) ||
                    (!bBull && b.Low < otherBarPrice))
                {
                    otherBarPrice = bBull ? b.High : b.Low;
                }

                if (b.DateTime < orderTime)
                {
                    break;
                }
            }

            double min = Math.Min(Math.Min(currentPrice, orderPrice), otherBarPrice);
            double max = Math.Max(Math.Max(currentPrice, orderPrice), otherBarPrice);

            int yMin = PriceAxis.Coord_To_Pixels(min, drawRect);
            int yMax = PriceAxis.Coord_To_Pixels(max, drawRect);

            int mid = (drawRect.Top + drawRect.Bottom) / 2;

            int ytest = 0;
            // Take top 0, bottom 400 (mid 200), yMin 300 and yMax 100. Both ends are 100 from mid,
            // so yMax is chosen. It lies above the span's middle, so with height 30 the box goes
            // 10 + 30 above it, at 60.
            if (Math.Abs(yMin - mid) < Math.Abs(yMax - mid))
                ytest = yMin;
            else
                ytest = yMax;

            if (ytest < (yMin + yMax) / 2)
                ytest -= 10 + height;
            else
                ytest += 10;

            return ytest;
        }


        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            htr = new HitTestResult();
            return false;
        }

        public override AbstractAxis.Range GetPriceRange()
        {
            return AbstractAxis.Range.Empty;
        }

        public override void EditProperties_Execute(object sender, EventArgs e)
        {
        }
    }
}
