/*
 * Draws a black dashed horizontal line across the whole drawing rectangle at a symbol's 52-week
 * high or low, chosen by the ExtremumType given at construction. The symbol is read from the chart
 * set's properties at construction and again on every properties change. That change handler also
 * moves the object onto the main bar series' panel and price axis, then redraws. The object
 * reports its price as a last price and gives a zero-width price range for scaling; it is never
 * hit by HitTest and never saved in a workspace.
 */
namespace AlveNia.Charts.Extremums
{
    using System;
    using System.Drawing;

    using AlveNia;
    using AlveNia.Symbols;
    using WeifenLuo.WinFormsUI.Docking;
    using AlveNia.Charts;
    using AlveNia.Charts.Core;


    internal class ExtremumDO : DrawingObject, IDisplayLastPrice
    {
        #region enum ExtremumType

        public enum ExtremumType
        {
            High = 0,
            Low
        }

        #endregion

        #region Private Members

        private ChartSet m_ChartSet = null;
        private ISymbol m_Symbol = null;
        ExtremumType m_ExtremumType = ExtremumType.High;

        #endregion

        #region Constructors

        /// <summary>
        /// The symbol is cached here and refreshed only by ChartProperties_Changed, which is
        /// subscribed once the object is connected to a panel.
        /// </summary>
        public ExtremumDO(ChartSet cs, ExtremumType extrType)
        {
            m_ChartSet = cs;
            m_Symbol = ( m_ChartSet.ChartProperties.Symbol );
            m_ExtremumType = extrType;
        }

        #endregion

        #region Public Members

        public double Price
        {
            get 
            {
                // There is no null check here; Draw and GetPriceRange test m_Symbol before reading
                // Price.
                return ( m_ExtremumType == ExtremumType.High ? m_Symbol.StatInfo.High52
                                                             : m_Symbol.StatInfo.Low52 );
            }
        }

        #region IDisplayLastPrice Members

        public double LastPrice
        {
            get { return Price; }
        }

        public System.Drawing.Color LastPriceColor
        {
            get { return Color.Black; }
        }

        public bool HasLastPrice
        {
            get { return ( m_Symbol != null ); }
        }

        #endregion

        public override bool CanBeSavedInWorkspace { get { return false; } }

        public override void Draw(Rectangle drawRect)
        {
            if(null == m_Symbol)
                return;

            // Canvas.Pen returns the live pen, so the colour, width and dash set below change it
            // directly; a copy is kept here and assigned back at the end.
            Pen savedPen = (Pen)Canvas.Pen.Clone();

            Canvas.Pen.Color = Color.Black;
            Canvas.Pen.Width = 2;
            Canvas.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            int y = PriceAxis.Coord_To_Pixels(Price, drawRect);
            Canvas.DrawLine(new Point(drawRect.Left, y), 
                            new Point(drawRect.Right, y));

            Canvas.Pen = savedPen;
        }

        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            htr = new HitTestResult();
            return false;
        }
        
        public override AbstractAxis.Range GetPriceRange()
        {
            // Both ends equal Price, so scaling of the price axis takes the extremum line in; with
            // no symbol the range is empty.
            return (m_Symbol != null) ? 
                new AbstractAxis.Range(Price, Price) : AbstractAxis.Range.Empty;
        }

        public override void EditProperties_Execute(object sender, EventArgs e)
        {
            // Not implemented
            return;
        }

        #endregion

        #region Methods

        protected override void TimeAxis_CoordinatesUpdated(object sender, EventArgs e)
        {
            // Dummy
        }

        protected override void OnConnected(ChartPanel oldPanel)
        {
            base.OnConnected(oldPanel);

            m_ChartSet.ChartProperties.Changed += 
                new EventHandler(ChartProperties_Changed);
        }

        protected override void OnDisconnected()
        {
            base.OnDisconnected();

            // Removing a new delegate works because delegates for the same method on the same
            // instance compare equal; OnConnected and OnDisconnected must stay paired or the
            // handler fires twice or keeps firing after disconnection.
            m_ChartSet.ChartProperties.Changed -=
                new EventHandler(ChartProperties_Changed);
        }

        #endregion

        #region Event Handlers

        private void ChartProperties_Changed(object sender, EventArgs e)
        {
            m_Symbol = ( m_ChartSet.ChartProperties.Symbol );

            BarSeriesDO barSeriesDO = m_ChartSet.ChartProperties.MainBarSeriesDO;
            if(barSeriesDO != null) // relocate us into main pane
            {
                // Removed first so AddItem can place it on the main series' panel with that
                // series' price axis, so the line shares its price scale.
                this.ChartPanel.RemoveItem(this);

                PriceAxis priceAxis = barSeriesDO.PriceAxis;
                barSeriesDO.ChartPanel.AddItem(this, priceAxis);
            }

            RedrawChartset();
        }

        #endregion
    }
}
