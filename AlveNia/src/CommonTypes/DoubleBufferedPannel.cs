/*
 * A Panel with double buffering switched on, so it paints without flicker.
 */
using System.Windows.Forms;

namespace AlveNia.CommonTypes
{
    class DoubleBufferedPannel : Panel
    {
        public DoubleBufferedPannel()
        {
            this.DoubleBuffered = true;
        }
    }
}
