/*
 * Shows IndicatorSource names in a borderless drop-down list inside a property grid and returns
 * the chosen value. EditValue blocks in DropDownControl until the selection handler closes the
 * list. The m_picked flag set by that handler tells EditValue whether to return a new value or
 * keep the original one.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using AlveNia.Symbols.UI;
using AlveNia.Indicators;

namespace AlveNia.Indicators {
	class IndicatorSourceEditor:UITypeEditor {
		ListBox m_lb;
		bool m_picked;
		System.Windows.Forms.Design.IWindowsFormsEditorService m_edSvc;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext con) {
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext con,
			IServiceProvider provider, object obj) {
			m_edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService) provider.GetService(
				typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			
			m_lb=new ListBox();
			m_lb.BorderStyle=BorderStyle.None;
			
			foreach (IndicatorSource o in Enum.GetValues(typeof(IndicatorSource))) {
				m_lb.Items.Add(EnumTools.GetName(o));
			}
			m_lb.SelectedIndexChanged+=new EventHandler(lb_SelectedIndexChanged);
			m_picked=false;
			m_edSvc.DropDownControl(m_lb);
			if (!m_picked)
				return obj;
			// List position maps to the enum value one higher, so index 0 becomes value 1.
			return (IndicatorSource)(m_lb.SelectedIndex+1);
        }

        void lb_SelectedIndexChanged(object sender, EventArgs e) {
			m_picked=true;
			if (m_lb.SelectedItem is string) {
				// Detached while the index is changed so that this programmatic change does not
				// re-enter the handler.
				m_lb.SelectedIndexChanged -= new EventHandler(lb_SelectedIndexChanged);
				m_lb.SelectedIndex--;
				m_lb.SelectedIndexChanged += new EventHandler(lb_SelectedIndexChanged);
			}
			if (m_edSvc!=null)
				m_edSvc.CloseDropDown();
		}
	}
}
