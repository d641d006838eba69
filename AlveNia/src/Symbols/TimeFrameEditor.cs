/*
 * Shows a drop-down list for a time-frame property: the primary time frames, then the
 * ListSeparator entry, then the alternative ones. Any pick closes the list and returns the
 * selection.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace AlveNia.Symbols
{
    class TimeFrameEditor : UITypeEditor
    {
        private System.Windows.Forms.ListBox m_lb;
        private IWindowsFormsEditorService m_edSvc = null;

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext con)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext con, 
            IServiceProvider provider, object obj)
        {
            // The service and list box are kept in fields so that the selection handler can close
            // the drop-down. A new list box is built for each edit.
            m_edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            m_lb = new System.Windows.Forms.ListBox();
            m_lb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_lb.Items.AddRange(TimeFrame.PrimaryTimeFrames);
            m_lb.Items.Add(TimeFrame.ListSeparator);
            m_lb.Items.AddRange(TimeFrame.AlternativeTimeFrames);
            m_lb.SelectedIndexChanged += new EventHandler(lb_SelectedIndexChanged);
            m_edSvc.DropDownControl(m_lb);
            // Closing without picking anything keeps the current value.
            return m_lb.SelectedIndex >= 0 ? m_lb.SelectedItem : obj;
        }

        /// <summary>
        /// If a string item such as the separator is picked, the selection moves to the item above
        /// it. The handler is detached meanwhile so the change does not run it again. The drop-down
        /// closes in either case.
        /// </summary>
        private void lb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_lb.SelectedItem is string)
            {
                m_lb.SelectedIndexChanged -= lb_SelectedIndexChanged;
                m_lb.SelectedIndex -= 1;
                m_lb.SelectedIndexChanged += lb_SelectedIndexChanged;
            }
            if (m_edSvc != null) m_edSvc.CloseDropDown();            
        }
    }
}
