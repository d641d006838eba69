using WeifenLuo.WinFormsUI.Docking;

namespace AlveNia.Main
{
    /// <summary>
    /// A beacon window in the document area. The main window keeps its chart tool strip hidden
    /// while one of these is active.
    /// </summary>
    public class frmBeaconDocument : DockContent
    {
        public frmBeaconDocument()
        {
            Text = "Beacons";
            TabText = Text;
            DockAreas = DockAreas.Document | DockAreas.Float;
        }
    }
}
