using System.Windows.Forms;

namespace AlveNia.Main
{
    /// <summary>
    /// Notice that a part of the program needs a licence. Program keeps a field of this type;
    /// Program.CheckFunction shows nothing, so it is never created.
    /// </summary>
    public class frmBuyThisFunctionNotification : Form
    {
    }
}
