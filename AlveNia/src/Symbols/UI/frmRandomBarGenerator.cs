using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.Symbols.DataFeeds;

namespace AlveNia.Symbols.UI
{
    /// <summary>
    /// Debug > Random Bar Generator: the settings of the random bar generator in a property grid.
    /// Changes apply at once; Close saves the settings the generator keeps in its file.
    /// </summary>
    public class frmRandomBarGenerator : Form
    {
        PropertyGrid m_Grid;

        public frmRandomBarGenerator()
        {
            Text = "Random Bar Generator";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 400);

            m_Grid = new PropertyGrid();
            m_Grid.SetBounds(0, 0, 320, 360);
            m_Grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Button btClose = new Button();
            btClose.Text = "Close";
            btClose.DialogResult = DialogResult.OK;
            btClose.SetBounds(233, 370, 75, 23);
            btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { m_Grid, btClose });
            AcceptButton = btClose;
            CancelButton = btClose;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Grid.SelectedObject = RandomBarGenerator.Instance;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            RandomBarGenerator.Instance.Save();
        }
    }
}
