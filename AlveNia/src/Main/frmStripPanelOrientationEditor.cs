using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Main
{
	/// <summary>
	/// Asks on which side of the chart the strip panel goes; GetTarget returns the choice after
	/// OK.
	/// </summary>
	public class frmStripPanelOrientationEditor : Form
	{
		private RadioButton[] m_Buttons;

		public frmStripPanelOrientationEditor(StripPanelOrientation orientation)
		{
			InitializeComponent();
			foreach (RadioButton rb in m_Buttons)
				rb.Checked = (StripPanelOrientation)rb.Tag == orientation;
		}

		public StripPanelOrientation GetTarget()
		{
			foreach (RadioButton rb in m_Buttons)
				if (rb.Checked)
					return (StripPanelOrientation)rb.Tag;
			return StripPanelOrientation.Down;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			GroupBox gb = new GroupBox();
			gb.Text = "Strip Panel Position";
			gb.Location = new Point(8, 8);
			gb.Size = new Size(200, 130);

			Array values = Enum.GetValues(typeof(StripPanelOrientation));
			m_Buttons = new RadioButton[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				RadioButton rb = new RadioButton();
				rb.Tag = values.GetValue(i);
				rb.Text = rb.Tag.ToString();
				rb.Location = new Point(12, 22 + i * 25);
				rb.Size = new Size(170, 22);
				m_Buttons[i] = rb;
				gb.Controls.Add(rb);
			}

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(52, 148);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(133, 148);

			Text = "Panel Orientation";
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(216, 180);
			Controls.Add(gb);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			ResumeLayout(false);
		}
	}
}
