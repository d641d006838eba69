/*
 * Combo box whose setter keeps the chosen Font as its only item. A click opens a font dialog
 * preset to that font, and OK replaces the item with the new choice.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AlveNia.CommonTypes.Controls
{
    class FontSelectionComboBox : ComboBox
    {
        private FontDialog m_FontDialog;
        public FontSelectionComboBox()
        {
            m_FontDialog = new FontDialog();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            m_FontDialog.Font = SelectedFont;
            if (DialogResult.OK == m_FontDialog.ShowDialog())
                SelectedFont = m_FontDialog.Font;
        }
        
        public Font SelectedFont
        {
            get 
            {
                return SelectedItem as Font ; 
            }
            set 
            {
                // A null assignment is ignored, so the previous font stays selected.
                if (null != value)
                {
                    Items.Clear();
                    Items.Add(value);
                    this.SelectedIndex = 0;
                }
            }
        }
    }
}
