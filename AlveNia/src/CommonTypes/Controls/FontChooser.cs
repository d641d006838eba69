/*
 * Holds a font, shows it on a sample label, and lets the user pick another through a font dialog;
 * dialog picks and direct assignments both go through Target so the label follows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
    public partial class FontChooser : UserControl
    {
        #region class interface

        private Font m_Font = new Font("Arial", 10);

        public Font Target
        {
            get { return m_Font; }
            set
            {
                m_Font = value;
                RefreshSample();
            }
        }
        #endregion

        public FontChooser()
        {
            InitializeComponent();
        }

        private void btChoose_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the current font so it opens on that selection.
            fontDialog1.Font = m_Font;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
                Target = fontDialog1.Font;
        }

        private void RefreshSample()
        {
            lbSample.Font = m_Font;
        }
    }
}
