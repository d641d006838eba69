using System;
using System.Drawing;
using AlveNia.CommonTypes.Controls;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	/// <summary>
	/// The part of a palette row that holds its controls; a selected row is shaded as well as
	/// framed.
	/// </summary>
	public class ctrlSelectablePanel : SelectableUserControl
	{
		public ctrlSelectablePanel()
		{
			BackColor = SystemColors.Window;
		}

		protected override void OnSelectedChanged(EventArgs e)
		{
			BackColor = Selected ? SystemColors.GradientInactiveCaption : SystemColors.Window;
			base.OnSelectedChanged(e);
		}
	}
}
