using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Lamps
{
	/// <summary>
	/// Edits the colour rules of indicator values in a property grid. The grid works on a copy,
	/// and a value the rules refuse is reported by the grid and not taken.
	/// </summary>
	public class ColorPresentEditor : Form
	{
		private PropertyGrid m_Grid;

		public ColorPresentEditor()
		{
			m_Grid = new PropertyGrid();
			m_Grid.Dock = DockStyle.Fill;
			m_Grid.ToolbarVisible = false;
			m_Grid.HelpVisible = false;

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(110, 6);
			ok.Size = new Size(80, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(196, 6);
			cancel.Size = new Size(80, 26);

			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 38;
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);

			Controls.Add(m_Grid);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(284, 260);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Colors";
		}

		/// <summary>
		/// Returns the edited copy, or null when the edit is cancelled.
		/// </summary>
		public static ColorPresenterParams DoEditParams(ColorPresenterParams parameters)
		{
			using (ColorPresentEditor frm = new ColorPresentEditor())
			{
				ColorPresenterParams copy = (ColorPresenterParams)parameters.Clone();
				frm.m_Grid.SelectedObject = copy;
				return frm.ShowDialog() == DialogResult.OK ? copy : null;
			}
		}
	}
}
