/*
 * Draws a Fibonacci fan while it is being dragged, using two control points snapped to time
 * coordinates and ordered left to right. For each level value it draws a white XOR ray from the
 * left point through that level's height at the right point's X, extended to the right edge of the
 * rectangle. The straight line between the two points is drawn only when no level falls exactly on
 * the right point's Y.
 */
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.Core.DrawingTools.Fibonacci;

namespace AlveNia.Charts.Core.WireFrameObjects
{
    internal class FibonacciFanWF : WireFrame
    {
        FibonacciLevels m_Levels = null;

        public FibonacciFanWF(ChartPanel cp, Point pt1, Point pt2, FibonacciLevels levels) : base(cp)
        {
            m_Points.Clear();
            
            m_Levels = levels;
            
            m_Points.Add(pt1);
            m_Points.Add(pt2);

        }

        protected override void Draw(Rectangle r) 
        {
            Point[] sp = SnappedPoints;

            Point ptL;  // left point
            Point ptR;  // right point
            // When both X values are equal, the second point is taken as the left one.
            if (sp[0].X < sp[1].X) {
                ptL = sp[0];
                ptR = sp[1];
            }
            else 
            {
                ptL = sp[1];
                ptR = sp[0];
            }

            FibonacciLevels.Value[] fvs = m_Levels.CalculateValues(ptL.Y, ptR.Y);           
                      
            m_Canvas.Pen.Color = Color.White;
  
            bool isMain = true;

            foreach (AlveNia.Charts.Core.DrawingTools.Fibonacci.FibonacciLevels.Value v in fvs) 
            {
                // The level value is truncated to int and used directly as a pixel Y.
                int valY = (int)v.Number;
                Point valPtR = new Point(ptR.X, valY);


                m_Canvas.DrawLine_XOR(
                    ptL,
                    GraphUtils.ExtendLineToRectangleRight(ptL, valPtR, r));

                // A level on the right point's Y already draws the main line, and drawing it a
                // second time in XOR would cancel it.
                if (valY == ptR.Y)
                    isMain = false;
            }
                
            if (isMain)
                m_Canvas.DrawLine_XOR(sp[0], sp[1]);
        }
    }
}
