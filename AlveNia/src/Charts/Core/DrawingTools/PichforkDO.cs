/*
 * Draws a Pichfork from three anchor points. After the points are sorted left to right, the
 * leftmost is the handle and the other two form a base line. GetAllLines builds a median ray from
 * the handle through the base's midpoint and two parallel rays from the base points, all extended
 * to the right edge of the drawing area. Draw and HitTest both use these lines, and editing goes
 * through a PichforkWF wireframe whose points are copied back in plane coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.GraphicsEngine;

namespace AlveNia.Charts.Core.DrawingTools
{
    class PichforkDO: DrawingTool, ILineBasedDT
    {
        //constructor
        //---------------------
        public PichforkDO() {}

        //properties
        //---------------------
        public override string ToolName { get { return "Andrew's Pichfork"; } }
        public override bool CanBeSavedInWorkspace { get { return true; } }

        //methods
        //---------------------
        public override void Draw( Rectangle drawRect )
        {
            // Nothing is drawn until every anchor has a valid time coordinate; HitTest makes the
            // same check.
            if (!AllTimeCoordinatesValid) return;

            Canvas.Pen = Pen;
            Canvas.Pen.Color = DrawColor;

            Line[] lines = GetAllLines( drawRect );

            foreach( Line line in lines )
                Canvas.DrawLine( line );

            DrawSelection( drawRect );
        }

        public override bool HitTest( Rectangle rect, Rectangle drawRect, out HitTestResult htr )
        {
            if( !AllTimeCoordinatesValid )
            {
                htr = new HitTestResult();
                return false;
            }

            DrawingToolHTR htr1 = ResizePointHitTest( rect );
            htr = htr1;
            if( htr1.ResizePointHit )
                return true;

            bool hit = false;

            try
            {
                // A ChartException raised while building the lines counts as no hit.
                Line[] lines = GetAllLines( drawRect );
                foreach( Line line in lines )
                {
                    if( IntersectionCheck.LineAndRectangle( line, rect ) )
                    {
                        hit = true;
                        break;
                    }
                }
            }
            catch( ChartException ) { }

            return hit;

        }

        public override AbstractAxis.Range GetPriceRange()
        {
            return AbstractAxis.Range.Empty;
        }

        public override void UpdateFromWireFrame( WireFrame wf )
        {
            PichforkWF wf1 = wf as PichforkWF;

            if( wf1 == null )
                return;

            // first clear the points collection.
            // NOTE: this is done intentionally in the beginning of the method as invalid
            // wireframe may cause the method to exit
            m_Points.Clear();

            // The points keep the wireframe's order; GetAllLines sorts them again on each call.
            foreach( Point p in wf1.Points )
            {
                m_Points.Add( ScreenToPane( p ) );
            }
            
        }

        public override WireFrame CreateWireFrame()
        {
            List<Point> points = new List<Point>();

            // first translate plane coordinates to screen
            foreach( PlanePoint pt in m_Points )
                points.Add( PlaneToScreen( pt ) );

            return new PichforkWF( m_ChartPanel, points );
        }

        protected Line[] GetAllLines( Rectangle drawRect )
        {
            List<Line> ret = new List<Line>();

            List<Point> points = new List<Point>();

            // first translate plane coordinates to screen
            foreach( PlanePoint pt in m_Points )
                points.Add( PlaneToScreen( pt, drawRect ) );

            // after that, sort them by horizontal location
            points.Sort( ChartPanel.HorizontalPointComparer );

            Line baseLine = new Line( points[1], points[2] );
            Point middle = baseLine.MiddlePoint;
            // The handle-to-midpoint offset is added to both base points, so the outer rays run
            // parallel to the median. Example: handle (0,100) with base points (100,50) and
            // (100,150) gives middle (100,100), dx = 100 and dy = 0, which yields three horizontal
            // rays at Y 100, 50 and 150.
            int dx = middle.X - points[0].X;
            int dy = middle.Y - points[0].Y;

            Point slope1 = new Point( points[1].X + dx, points[1].Y + dy );
            Point slope2 = new Point( points[2].X + dx, points[2].Y + dy );

            ret.Add( new Line( points[0], GraphUtils.ExtendLineToRectangleRight( points[0], middle, drawRect ) ) );
            ret.Add( new Line( points[1], GraphUtils.ExtendLineToRectangleRight( points[1], slope1, drawRect ) ) );
            ret.Add( new Line( points[2], GraphUtils.ExtendLineToRectangleRight( points[2], slope2, drawRect ) ) );
            // The base line itself is added without extension, running between the two base
            // points.
            ret.Add( baseLine );

            return ret.ToArray();
        }
    }
}
