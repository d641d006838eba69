using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.CommonTypes
{
    /// <summary>
    /// A dialog that edits the public properties of an object in a property grid.
    /// </summary>
    public class PropertyEditor : Form
    {
        PropertyGrid m_Grid;

        PropertyEditor(object obj, string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 360);

            m_Grid = new PropertyGrid();
            m_Grid.SetBounds(0, 0, 320, 320);
            m_Grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_Grid.SelectedObject = obj;

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.DialogResult = DialogResult.OK;
            btOk.SetBounds(152, 330, 75, 23);
            btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.SetBounds(233, 330, 75, 23);
            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { m_Grid, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        /// <summary>
        /// Shows obj for editing. Returns the edited object on OK and null when cancelled. The
        /// object is edited in place.
        /// </summary>
        public static object DoEditObject(object obj, string caption)
        {
            using (PropertyEditor f = new PropertyEditor(obj, caption))
            {
                return f.ShowDialog() == DialogResult.OK ? obj : null;
            }
        }
    }
}
