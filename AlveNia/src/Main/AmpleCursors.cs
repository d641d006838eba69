/*
 * Provides a single, lazily built set of mouse cursors for chart interaction. Reading any of the
 * static cursor properties creates the instance on first use. Its constructor takes two built-in
 * Windows Forms cursors and loads four more from .cur files in the Folders.Cursors directory.
 */
using System.Windows.Forms;
using AlveNia.CommonTypes;

namespace AlveNia.Main
{
    public class AmpleCursors
    {
        private static AmpleCursors m_Instance = null; 
        private Cursor m_SelectOnChart;
        private Cursor m_ResizeDrawingTool;
        private Cursor m_MoveDrawingTool;
        private Cursor m_ZoomBox;
        private Cursor m_ApplyDrawingTool;
        private Cursor m_MagnifyingGlass; 
        private AmpleCursors()
        {
            string path = Folders.Cursors; 
            m_SelectOnChart = Cursors.Hand;
            m_ResizeDrawingTool = Cursors.SizeAll;
            // Each path is the folder plus a backslash plus the file name. If a file fails to
            // load, the constructor throws, m_Instance stays null, and the next property read
            // tries again.
            m_MoveDrawingTool = new Cursor(path + "\\" + "move.cur");
            m_ZoomBox = new Cursor(path + "\\" + "zoom_box.cur");
            m_ApplyDrawingTool = new Cursor(path + "\\" + "draw.cur");
            m_MagnifyingGlass = new Cursor(path + "\\" + "magn_glass.cur");
        }
        public static AmpleCursors Instance
        {
            get
            {
                if (m_Instance == null) m_Instance = new AmpleCursors();
                return m_Instance;
            }
        }
        /// <summary>
        /// Every static accessor goes through Instance, so whichever is read first builds all six
        /// cursors.
        /// </summary>
        public static Cursor SelectOnChart { get { return Instance.m_SelectOnChart; } }
        public static Cursor ResizeDrawingTool { get { return Instance.m_ResizeDrawingTool; } }
        public static Cursor MoveDrawingTool { get { return Instance.m_MoveDrawingTool; } }
        public static Cursor ApplyDrawingTool { get { return Instance.m_ApplyDrawingTool; } }
        public static Cursor ZoomBox { get { return Instance.m_ZoomBox; } }
        public static Cursor MagnifyingGlass { get { return Instance.m_MagnifyingGlass; } }
    }
}
