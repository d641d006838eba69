/*
 * Marks an order on the chart as a dashed line at the order's price with a "#size" label. The line
 * uses the main bar series' up colour for buys and its down colour otherwise. The order data is
 * held in an OrderMarkerInfo built by the two-argument constructor. The object is never hit by
 * HitTest, has no property editor and is not saved in a workspace.
 */
namespace AlveNia.Charts.Orders
{
    using System;
    using System.Drawing;

    using AlveNia.Charts.Core;
    using AlveNia.Symbols.Brokers;

    internal class DelayedOrderDO : DrawingObject
    {
        protected OrderMarkerInfo m_Info;

        /// <summary>
        /// Leaves m_Info unset, though Draw and GetPriceRange read it.
        /// </summary>
        public DelayedOrderDO()
        {
        }

        public DelayedOrderDO(Order order, OrderMarkerInfo.Type type)
        {
            m_Info = new OrderMarkerInfo(order, type);
        }

        protected override void TimeAxis_CoordinatesUpdated(object sender, System.EventArgs e)
        {
        }

        public OrderMarkerInfo Info { get { return m_Info; } }

        public override bool CanBeSavedInWorkspace { get { return false;} }

        public override void Draw(Rectangle drawRect)
        {
            if(ChartSet == null || ChartSet.ChartProperties.MainBarSeriesDO == null) return;
            
            BarSeriesDO barSeriesDO = ChartSet.ChartProperties.MainBarSeriesDO;
			int y = PriceAxis.Coord_To_Pixels(m_Info.Price, drawRect);

            Color drawingColor = m_Info.IsBuy ? barSeriesDO.UpColor : barSeriesDO.DownColor;
            
            Canvas.Pen = new Pen(drawingColor, 2);
			// Canvas.Pen stored a clone of the new pen, so the dash style is set on the canvas's
			// own copy through the getter.
			Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			Canvas.DrawLine(new Point(drawRect.Left, y),
                            new Point(drawRect.Right, y));

            string text = string.Format("#{0}", m_Info.Size);
            SizeF size = Canvas.MeasureString(text);
            // The label's right end sits 2 pixels inside the right edge and its bottom 1 pixel
            // above the line.
            Canvas.DrawString(text, new Point(drawRect.Right - 2 - (int)size.Width, y-1-(int)(size.Height)), drawingColor);
        }

        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            htr = new HitTestResult();
            return false;
        }

        public override AbstractAxis.Range GetPriceRange()
        {
            if (PriceAxis == null) return AbstractAxis.Range.Empty;

            // Pads the price by 2% of the visible price span on each side; for example, a visible
            // width of 50 and a price of 100 give 99 to 101.
            double delta = PriceAxis.VisibleRange.Width * 0.02;
            return new AbstractAxis.Range(m_Info.Price - delta , m_Info.Price + delta);
        }

        public override void EditProperties_Execute(object sender, EventArgs e)
        {
        }
    }
}
