/*
 * Toolbar combo box that adds one TIFViewer per time-in-force enum value, preselects the first,
 * and reads the chosen value back through TIF.
 */
using System;
using System.Windows.Forms;

namespace AlveNia.Symbols.Brokers.UI
{
    class TIFSelector : ToolStripComboBox
    {
        public TIFSelector()
        {
            if (!DesignMode)
            {
                foreach (Tradecision.ETimeInForce tif in Enum.GetValues(typeof(Tradecision.ETimeInForce)))
                    Items.Add(new TIFViewer(tif));

                // Skipping this on an empty enum avoids setting index 0 out of range.
                if (Items.Count > 0)
                    SelectedIndex = 0;
            }
        }

        public Tradecision.ETimeInForce TIF
        {
            get
            {
                TIFViewer v = SelectedItem as TIFViewer;
                return v.TIF;
            }
        }
    }
}
