/*
 * Shows a modal dialog for one ClassSign, built wholly in code by the private constructor and
 * opened only through EditTarget. The colour button's BackColor and the picture text box hold the
 * dialog's state: the colour and browse handlers change them, and EditTarget reads them back after
 * OK. Nothing is written to the sign until OK is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Symbols.UI
{
    /// <summary>
    /// Edits the sign of a market sector: its text colour and the picture drawn beside its name.
    /// </summary>
    public class ClassSignEditor : Form
    {
        private Button m_Color = new Button();
        private TextBox m_Picture = new TextBox();
        private Button m_Browse = new Button();
        private PictureBox m_Preview = new PictureBox();
        private Button m_OK = new Button();
        private Button m_Cancel = new Button();

        private ClassSignEditor(ClassSign target)
        {
            Text = SymbolDescr.ClassAtributes + " - " + target.ClassName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 130);

            Label colorLabel = new Label();
            colorLabel.Text = "Color";
            colorLabel.SetBounds(10, 14, 60, 20);
            m_Color.SetBounds(80, 10, 60, 24);
            // The button's background is the colour being edited, and EditTarget copies it back
            // from there, so the button also serves as storage.
            m_Color.BackColor = target.Color;
            m_Color.Click += new EventHandler(m_Color_Click);

            Label pictureLabel = new Label();
            pictureLabel.Text = "Picture";
            pictureLabel.SetBounds(10, 48, 60, 20);
            m_Picture.SetBounds(80, 45, 190, 20);
            // A name is shown only when the sign has a bitmap; with no bitmap the box starts
            // empty, whatever PictureName holds.
            m_Picture.Text = target.Bitmap != null ? target.PictureName : string.Empty;
            m_Browse.Text = "...";
            m_Browse.SetBounds(275, 44, 30, 23);
            m_Browse.Click += new EventHandler(m_Browse_Click);
            m_Preview.SetBounds(315, 40, 32, 32);
            m_Preview.SizeMode = PictureBoxSizeMode.StretchImage;
            m_Preview.Image = target.Bitmap;

            m_OK.Text = "OK";
            m_OK.SetBounds(190, 95, 75, 25);
            // Setting DialogResult on the buttons closes the dialog with that result, so OK and
            // Cancel need no click handlers.
            m_OK.DialogResult = DialogResult.OK;
            m_Cancel.Text = "Cancel";
            m_Cancel.SetBounds(272, 95, 75, 25);
            m_Cancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { colorLabel, m_Color, pictureLabel, m_Picture, m_Browse, m_Preview, m_OK, m_Cancel });
            AcceptButton = m_OK;
            CancelButton = m_Cancel;
        }

        /// <summary>
        /// Edits the sign in place. Returns it on OK, or null when cancelled.
        /// </summary>
        public static ClassSign EditTarget(ClassSign target)
        {
            ClassSignEditor editor = new ClassSignEditor(target);
            if (editor.ShowDialog() != DialogResult.OK)
                return null;

            target.Color = editor.m_Color.BackColor;
            string picture = editor.m_Picture.Text.Trim();
            // An empty box or an unchanged name leaves PictureName alone, so emptying the box
            // keeps the old picture and the setter is not run again for the same name.
            if (picture != string.Empty && picture != target.PictureName)
                target.PictureName = picture;
            return target;
        }

        private void m_Color_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            // The colour dialog opens on the current colour; closing it with Cancel keeps that
            // colour.
            dlg.Color = m_Color.BackColor;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                m_Color.BackColor = dlg.Color;
        }

        private void m_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Images|*.bmp;*.png;*.gif;*.jpg;*.ico|All files|*.*";
            dlg.FileName = m_Picture.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_Picture.Text = dlg.FileName;
                // The preview only shows the chosen file. A file that cannot be loaded as a bitmap
                // blanks the preview, but its name stays in the box and is still stored on OK.
                try { m_Preview.Image = new Bitmap(dlg.FileName); }
                catch (Exception) { m_Preview.Image = null; }
            }
        }
    }
}
