using System;
using System.Drawing;
using System.Collections.Generic;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

namespace AlveNia.Charts.Core
{
    /// <summary>
    /// Class derived from AbstractAxis, implemnting Price axis logic - 
    /// conversion from price to pixels to price, storing and changing
    /// visible price range
    /// </summary>
    public class PriceAxis : AbstractAxis
    {
        #region Empty price axis
        /// <summary>
        /// Shared placeholder instance; it is one static object, so anything connected to it is
        /// seen by every user of EmptyAxis.
        /// </summary>
        public static PriceAxis EmptyAxis = new PriceAxis();
        #endregion

        #region Member variables
        /// <summary>
        /// When true, drawn values are percent changes from a base price instead of raw prices.
        /// </summary>
        private bool m_bPercent = false;
        #endregion

        #region Accessors
        /// <summary>
        /// PriceAxis.IsPercent (flag)
        /// </summary>
        public bool IsPercent
        {
            get
            {
                return m_bPercent;
            }
            set
            {
                m_bPercent = value;
            }
        }

        /// <summary>
        /// Returns DrawingObjects of type BarsRelatedDrawingObject
        /// </summary>
        public BarsRelatedDrawingObject[] BarsRelatedObjects
        {
            get
            {
                // Builds a fresh array on every read, so callers get a snapshot and adding to it
                // does not change the axis.
                List<BarsRelatedDrawingObject> list = new List<BarsRelatedDrawingObject>();
                BarsRelatedDrawingObject brdo;
                foreach (DrawingObject dobj in m_DrawingObjects)
                {
                    brdo = dobj as BarsRelatedDrawingObject;
                    if (brdo != null)
                        list.Add(brdo);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Snapshot of connected objects that implement IDisplayLastPrice, in connection order.
        /// </summary>
        public IDisplayLastPrice[] LastPriceObjects
        {
            get
            {
                List<IDisplayLastPrice> list = new List<IDisplayLastPrice>();
                IDisplayLastPrice ipdo;
                foreach (DrawingObject dobj in m_DrawingObjects)
                {
                    ipdo = dobj as IDisplayLastPrice;
                    if (ipdo != null)
                        list.Add(ipdo);
                }
                return list.ToArray();
            }
        }

        #endregion
        #region AbstractAxis methods

        /// <summary>
        /// Convert pixel coordinate into price
        /// </summary>
        /// <param name="y">Vertical pixel coordinate</param>
        /// <param name="drawRect"> Rectangle available for drawing </param>
        /// <returns></returns>
        public override double Pixels_To_Coord(int y, Rectangle drawRect)
        {
            // A zero-height rectangle would divide by zero, so price 0 is returned instead.
            if (drawRect.Height == 0)
                return 0;

            // drawRect.Top is the top edge, so y grows downward while price falls: with range 100..200,
            // top 0 and height 50, y=10 gives 200 - 100*0.2 = 180.
            double val = (double)(y - drawRect.Top) / drawRect.Height;
            return m_VisibleRange.Max - m_VisibleRange.Width * val;
        }

        /// <summary>
        /// Convert price into pixel coordinate
        /// </summary>
        /// <param name="coord"> Price </param>
        /// <param name="drawRect"> Rectangle available for drawing </param>
        /// <returns></returns>
        public override int Coord_To_Pixels(double coord, Rectangle drawRect) // left, right
        {
            // A flat visible range would divide by zero; every price then maps to pixel 0.
            if (AmpleMath.DoublesEqual(VisibleRange.Width, 0))
                return 0;

            double val = (coord - VisibleRange.Min) / m_VisibleRange.Width;
            // Measured up from the bottom edge: price 150 in range 100..200 with bottom 300 and
            // height 100 gives 300 - 50 = 250.
            return (int)(drawRect.Bottom - drawRect.Height * val);
        }

        /// <summary>
        /// Convert actual price into drawn price (actual price or 
        /// percent move, if displaying price chart (as opposed to value chart)
        /// </summary>
        /// <param name="price">Source price</param>
        /// <param name="drawRect">Rectangle available for drawing</param>
        /// <param name="basePrice">Base price from time range bar </param>
        public int Price_To_Pixels(double price, Rectangle drawRect, double basePrice)
        {
            if (!m_bPercent)
            {
                return Coord_To_Pixels(price, drawRect);
            }
            else
            {
                // In percent mode the visible range is in percent units, so the price is converted
                // before mapping.
                double priceChange = AmpleMath.PercentChange(price, basePrice);
                return Coord_To_Pixels(priceChange, drawRect);
            }
        }


        /// <summary>
        /// Connect drawing object to the axis
        /// </summary>
        /// <param name="item">Object to connect</param>
        public override void ConnectDrawingObject(DrawingObject item)
        {
            base.ConnectDrawingObject(item);
            // The new object's price range may widen the visible range, so it is recomputed after
            // every connect.
            UpdateVisibleRange();
        }

        public void UpdateVisibleRange()
        {
            // -1 marks "not yet set"; a real minimum or maximum of exactly -1 is treated as unset
            // too.
            m_VisibleRange.Min = -1;
            m_VisibleRange.Max = -1;
            Range dobjRange;
            foreach (DrawingObject dobj in m_DrawingObjects)
            {
                dobjRange = dobj.GetPriceRange();
                // Objects with an empty price range are skipped so they cannot stretch the axis.
                if (!dobjRange.IsEmpty)
                {
                    if (m_VisibleRange.Min == -1 || dobjRange.Min < m_VisibleRange.Min)
                        m_VisibleRange.Min = dobjRange.Min;
                    if (m_VisibleRange.Max == -1 || dobjRange.Max > m_VisibleRange.Max)
                        m_VisibleRange.Max = dobjRange.Max;
                }
            }
            // Adds a 1% margin on each side so extremes are not drawn on the edge: range 100..200
            // becomes 99..201.
            double inc = m_VisibleRange.Width * 0.01;
            m_VisibleRange.Min -= inc;
            m_VisibleRange.Max += inc;

            // Listeners are notified even when no object had a price range.
            Raise_VisibleRangeChanged();
        }

        /// <summary>
        /// Disconnect object from the axis (after it's removed from the axis)
        /// </summary>
        /// <param name="item">Object to disconnect</param>
        public override bool DisconnectDrawingObject(DrawingObject item)
        {
            if (base.DisconnectDrawingObject(item))
            {
                // Only cleared once the base class confirms removal, so a failed disconnect leaves
                // the object's axis link intact.
                item.PriceAxis = null;
                UpdateVisibleRange();
                return true;
            }
            else
                return false;
        }

        #endregion
    }
}
