// Stands in for Xceed.Grid and Xceed.UI (a commercial grid control that can't be had): the small
// types the program names beside the grid: the component licence key, the UI style, the sort
// direction and the paint event of rows and cells.
using System;
using System.Drawing;

namespace Xceed.UI
{
    /// <summary>Look of the column headers: raised 3D (classic) or flat (XP).</summary>
    public enum UIStyle
    {
        WindowsClassic,
        WindowsXP,
    }
}

namespace Xceed.Grid
{
    /// <summary>
    /// Holds the key the program hands to the grid component at start. This grid needs no key; it
    /// is kept only because the program sets it.
    /// </summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public enum SortDirection
    {
        None,
        Ascending,
        Descending,
    }

    public delegate void GridPaintEventHandler(object sender, GridPaintEventArgs e);

    /// <summary>
    /// Graphics is moved to the painted element's top-left corner and clipped to it, so
    /// DisplayRectangle starts at (0, 0).
    /// </summary>
    public class GridPaintEventArgs : EventArgs
    {
        private readonly Graphics m_Graphics;
        private readonly Rectangle m_DisplayRectangle;

        public GridPaintEventArgs(Graphics graphics, Rectangle displayRectangle)
        {
            m_Graphics = graphics;
            m_DisplayRectangle = displayRectangle;
        }

        public Graphics Graphics { get { return m_Graphics; } }
        public Rectangle DisplayRectangle { get { return m_DisplayRectangle; } }
    }
}
