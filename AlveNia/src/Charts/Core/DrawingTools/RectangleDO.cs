/*
 * Draws an axis-aligned rectangle from two opposite corner anchors. GetAllPoints turns the anchors
 * into a closed five-point path of screen corners. Draw strokes that path edge by edge and HitTest
 * checks it edge by edge, so the interior is not part of the hit area. A wireframe round trip
 * replaces both anchors from its screen points.
 */
using System;
using System.Drawing;


using ReadWriteLib;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.WireFrameObjects;

namespace AlveNia.Charts.Core.DrawingTools
{
    class RectangleDO : DrawingTool, ILineBasedDT
    {
        #region DrawingTool Members

        public override string ToolName
        {
            get { return "Rectangle"; }
        }

        override public bool CanBeSavedInWorkspace
        {
            get { return true; }
        }

        public override void Draw(Rectangle drawRect)
        {
            Canvas.Pen = Pen;
            Canvas.Pen.Color = DrawColor;
            
            Point[] points = GetAllPoints(drawRect);

            for (int i = 1; i < points.Length; ++i)
                DrawLine(points[i - 1], points[i]);

            DrawSelection(drawRect);
        }

        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            // When any time coordinate is invalid, a plain HitTestResult and no hit are returned
            // before any point is converted.
            if (!AllTimeCoordinatesValid)
            {
                htr = new HitTestResult();
                return false;
            }

            DrawingToolHTR drawToolHTR = ResizePointHitTest(rect);
            htr = drawToolHTR;

            if (drawToolHTR.ResizePointHit)
                return true;

            Point[] points = GetAllPoints(drawRect);
            bool bResult = false;

            // Only the four edges count; a click inside the rectangle misses.
            for (int i = 1; i < points.Length; ++i)
                if (IntersectionCheck.LineAndRectangle(points[i - 1], points[i], rect))
                {
                    bResult = true;
                    break;
                }
            
            return bResult;
        }

        public override AbstractAxis.Range GetPriceRange()
        {
            // Returns Empty, so the rectangle contributes no price range.
            return AbstractAxis.Range.Empty;
        }
        
        public override WireFrame CreateWireFrame()
        {
            return new RectangleWireFrame(
                m_ChartPanel,
                PlaneToScreen(m_Points[0]), 
                PlaneToScreen(m_Points[1]));
        }

        public override void UpdateFromWireFrame(WireFrame wf)
        {
            // The type is checked first; the points are then read through the base WireFrame's
            // Point1 and Point2.
            if (wf as RectangleWireFrame == null)
                return;

            m_Points.Clear();
            m_Points.Add(ScreenToPane(wf.Point1));
            m_Points.Add(ScreenToPane(wf.Point2));

        }

        #region Private Methods
        private Point[] GetAllPoints(Rectangle drawRect)
        {
            Point p0 = PlaneToScreen(m_Points[0], drawRect);
            Point p1 = PlaneToScreen(m_Points[1], drawRect);

            // Example: p0 (10,20) and p1 (50,60) give (10,20), (10,60), (50,60), (50,20), (10,20).
            // Repeating the first point closes the outline.
            Point[] _rst = new Point[5];
            _rst[0] = p0;
            _rst[1] = new Point(p0.X, p1.Y);
            _rst[2] = p1;
            _rst[3] = new Point(p1.X, p0.Y);
            _rst[4] = _rst[0];

            return _rst;
        }

        #endregion
        #endregion
    }
}
