/*
 * Hosts an ExtComboBox in a tool strip; ExComboBoxControl returns the hosted control with its
 * concrete type.
 */
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
	class ToolStripExtComboBox : ToolStripControlHost
	{
		#region Constructor
		public ToolStripExtComboBox()
			: base (new ExtComboBox())
		{
		}
		#endregion

		#region Public Properties

		public ExtComboBox ExComboBoxControl
		{
			get { return this.Control as ExtComboBox; }
		}
		#endregion
	}
}
