/*
 * Keeps an XOR crosshair over a chart set: one horizontal line in the current panel and one
 * vertical line per subwindow, keyed by subwindow. SetChartPanel creates these line objects, so it
 * must run before SetPosition. SetPosition moves the lines, and Erase removes any that are shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AlveNia.Charts.Core.WireFrameObjects;


namespace AlveNia.Charts
{
    public class Crosshair
    {
        private ChartSet m_ChartSet = null;
        private ChartPanel m_ChartPanel = null;
        private LineWireFrame m_HorizLine = null;
        private Dictionary<ChartSubwindow, LineWireFrame> m_VertLines = new Dictionary<ChartSubwindow, LineWireFrame>();
        private bool m_bSnapToBars = true;

        public Crosshair()
        {
            CommonInit();
        }

        public Crosshair(ChartPanel cp)
        {
            CommonInit();
            SetChartPanel(cp);
        }

        protected void CommonInit()
        {
            m_ChartSet = null;
            m_ChartPanel = null;
            m_HorizLine = null;
            m_VertLines = new Dictionary<ChartSubwindow, LineWireFrame>();
        }

        public void SetChartPanel(ChartPanel cp)
        {
            // The panel is rebuilt whenever it changes or the subwindow count no longer matches
            // the stored lines.
            if (m_ChartPanel == cp && m_VertLines.Count == cp.Subwindow.ChartSet.SubwindowCount)
                return;            

            m_ChartPanel = cp;
            ChartSet cs = cp.Subwindow.ChartSet;
            m_ChartSet = cs;

            if (m_HorizLine != null)
                m_HorizLine.Dispose();
            m_HorizLine = new LineWireFrame(cp);

            // Old vertical lines are disposed and the map cleared before one new line is added per
            // subwindow, so the keys match the current set.
            foreach (KeyValuePair<ChartSubwindow, LineWireFrame> kvp in m_VertLines)
                if (kvp.Value != null)
                    kvp.Value.Dispose();
            m_VertLines.Clear();

            for (int i = 0; i < cs.SubwindowCount; ++i)
            {
                ChartSubwindow subw = cs.GetSubwindowByNumber(i);
                ChartPanel pnl = subw.ChartPanel;
                
                m_VertLines.Add(subw, new LineWireFrame(pnl));
            }
        }

        public void SetPosition(Point pos)
        {
            m_HorizLine.SetPoints(new Point(0, pos.Y), new Point(m_ChartPanel.ClientRectangle.Width, pos.Y));

            for (int i = 0; i < m_ChartSet.SubwindowCount; ++i)
            {
                ChartSubwindow subw = m_ChartSet.GetSubwindowByNumber(i);
                ChartPanel cp = subw.ChartPanel;

                AlveNia.Charts.Core.TimeAxis ta = m_ChartSet.TimeAxis;
                // With snapping, pos.X becomes a time coordinate, is rounded and converted back
                // per panel. For example, 12.4 maps to the pixel of coordinate 12.
                int x = m_bSnapToBars ? ta.Coord_To_Pixels((int)Math.Round(ta.Pixels_To_Coord(pos.X, cp.ClientRectangle)), cp.ClientRectangle) : pos.X;

                LineWireFrame wfLine = null;
                // A subwindow without an entry is skipped.
                m_VertLines.TryGetValue(subw, out wfLine);
                if (wfLine != null)
                {
                    wfLine.SetPoints(new Point(x, 0), new Point(x, cp.ClientRectangle.Height));
                }
            }
        }

        public void Erase()
        {
            if (m_HorizLine != null)
                m_HorizLine.Erase();

            foreach (KeyValuePair<ChartSubwindow, LineWireFrame> kvp in m_VertLines)
                if (kvp.Value != null)
                    kvp.Value.Erase();
        }
    }
}
