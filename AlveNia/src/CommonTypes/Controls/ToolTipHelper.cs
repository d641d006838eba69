/*
 * Attaches a tooltip to one control and turns it on only while the mouse is over that control. The
 * text and pop delay are applied again on every mouse enter. Mouse leave deactivates the tooltip
 * rather than removing it, and the next enter reactivates it.
 */
using System;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
	class ToolTipHelper
	{
		#region Constructor
		public ToolTipHelper(Control control, string title, string text, int popDelay)
		{
			_toolTip = new ToolTip();
			_toolTip.ToolTipTitle = title;
			_text = text ;
			_popDelay = popDelay;
			_control = control;

			control.MouseEnter += new EventHandler(control_MouseEnter);
			control.MouseLeave +=new EventHandler(control_MouseLeave);
		}
		#endregion

		#region private members

		void control_MouseLeave(object sender, EventArgs e)
		{
			_toolTip.Active = false;
		}

		void control_MouseEnter(object sender, EventArgs e)
		{
			_toolTip.SetToolTip(_control, _text);
			_toolTip.AutoPopDelay = _popDelay;
			_toolTip.Active = true;
		}
		#endregion

		#region private Fields
		ToolTip _toolTip;
		Control _control;
		int _popDelay;
		string _text;
		#endregion


	}
}
