using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace AlveNia.Symbols
{
	internal class IndexNameRefEditor : UITypeEditor
	{
		IWindowsFormsEditorService m_edSvc;

		// Indicates this editor can display a drop-down list
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext con)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		// Displays the drop-down list.
		public override object EditValue(ITypeDescriptorContext con, IServiceProvider provider, 
							  object obj)
		{
			// Access the Property Browser's UI display service
			m_edSvc = (IWindowsFormsEditorService)provider.GetService(
										typeof(IWindowsFormsEditorService));
			
			// With no known indexes there is nothing to pick, and null is returned before the
			// list is built.
			if( IndexMap.Instance.Count == 0) return null;
							
			// Create an instance of the UI display control
			ListBox lb = new ListBox();
			
			// Attach a method that is called when UI reports a change
			lb.SelectedValueChanged += new EventHandler(this.lb_SelectedValueChanged);
			lb.BorderStyle = BorderStyle.None;
			// Records without a Symbol are left out, so the list can be empty even when the map is
			// not.
			foreach(IndexerRecord ir in IndexMap.Instance)
				if( ir.Symbol != null)
					lb.Items.Add(ir.MnemoName);

			// Drop down the UI
			m_edSvc.DropDownControl(lb);

			if( lb.SelectedItem == null)
				// No selection made: the previous value is kept
				return obj;
			else 
				// Return new string from ListBox to property's data
				return  new IndexNameRef( lb.SelectedItem.ToString() );
		}

		/// <summary>
		/// Any selection closes the drop-down at once, so one click both chooses and commits.
		/// </summary>
		private void lb_SelectedValueChanged(object sender, EventArgs e)
		{
			if(m_edSvc != null)
			{
				m_edSvc.CloseDropDown();
			}
		}
	}
}
