using WeifenLuo.WinFormsUI.Docking;

namespace AlveNia.Main
{
    /// <summary>
    /// A watch list window in the document area. The main window keeps its chart tool strip
    /// hidden while one of these is active.
    /// </summary>
    public class frmWatchlistDocument : DockContent
    {
        public frmWatchlistDocument()
        {
            Text = "Watch List";
            TabText = Text;
            DockAreas = DockAreas.Document | DockAreas.Float;
        }
    }
}
