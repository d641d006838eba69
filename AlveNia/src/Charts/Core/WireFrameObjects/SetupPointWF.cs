/*
 * Previews a setup point as a small X-shaped cross, drawn with XOR and centred on the single
 * stored position.
 */
using System.Drawing;

using AlveNia.Charts.Core.DrawingTools.ServiceClasses;
using AlveNia.Charts.Core.DrawingTools;


namespace AlveNia.Charts.Core.WireFrameObjects
{
    class SetupPointWF : WireFrame
    {
        public SetupPointWF(ChartPanel cp, Point pos)
            : base(cp)
        {
            m_Points.Add(pos);
        }

        protected override void Draw(Rectangle r)
        {
            Point p = m_Points[0];

            // Each stroke spans 11 pixels on both axes, reaching one pixel further down than up.
            m_Canvas.DrawLine_XOR(new Point(p.X - 5, p.Y - 5), new Point(p.X + 6, p.Y + 6));
            m_Canvas.DrawLine_XOR(new Point(p.X + 5, p.Y - 5), new Point(p.X - 6, p.Y + 6));
        }
    }
}
