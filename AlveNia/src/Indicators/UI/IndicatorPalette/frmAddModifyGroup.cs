/*
 * Asks for a palette group name in a modal dialog, used both to add a group and to rename one.
 * Callers open it through AddNewGroup or ModifyGroup and, on OK, read GroupName. OK closes the
 * dialog only after the name passes its checks, while Cancel closes it directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.CommonTypes;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	/// <summary>
	/// Asks for the name of a new palette group, or a new name for an existing one. The name must
	/// not be empty nor belong to another group.
	/// </summary>
	public class frmAddModifyGroup : Form
	{
		private TextBox m_NameBox;
		private Button m_OkButton;
		private Button m_CancelButton;
		/// <summary>
		/// Null while adding; when renaming, holds the name being changed so that keeping it is not
		/// reported as a duplicate.
		/// </summary>
		private string m_OldName = null;

		public frmAddModifyGroup()
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(12, 15);
			label.Text = "Group name";

			m_NameBox = new TextBox();
			m_NameBox.Location = new Point(100, 12);
			m_NameBox.Size = new Size(200, 22);

			m_OkButton = new Button();
			m_OkButton.Location = new Point(124, 48);
			m_OkButton.Size = new Size(85, 26);
			m_OkButton.Text = "OK";
			// OK has no DialogResult of its own, so the click handler decides whether the dialog
			// closes.
			m_OkButton.Click += new EventHandler(m_OkButton_Click);

			m_CancelButton = new Button();
			// Cancel closes the dialog without running any checks.
			m_CancelButton.DialogResult = DialogResult.Cancel;
			m_CancelButton.Location = new Point(215, 48);
			m_CancelButton.Size = new Size(85, 26);
			m_CancelButton.Text = "Cancel";

			AcceptButton = m_OkButton;
			CancelButton = m_CancelButton;
			ClientSize = new Size(314, 86);
			Controls.AddRange(new Control[] { label, m_NameBox, m_OkButton, m_CancelButton });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The name entered, without surrounding spaces.
		/// </summary>
		public string GroupName
		{
			get { return m_NameBox.Text.Trim(); }
		}

		public DialogResult AddNewGroup()
		{
			Text = "Add Group";
			return ShowDialog();
		}

		public DialogResult ModifyGroup(string name)
		{
			Text = "Rename Group";
			m_OldName = name;
			m_NameBox.Text = name;
			return ShowDialog();
		}

		private void m_OkButton_Click(object sender, EventArgs e)
		{
			// The name is trimmed first, so "   " counts as empty. When renaming "Trend", an entry
			// of " Trend " trims to "Trend", matches m_OldName and skips the duplicate lookup.
			if (GroupName.Length == 0)
				Messenger.Error(IndDescriptor.GroupNameEmpty);
			else if (GroupName != m_OldName && Forms.IndicatorPalette.ContainsGroup(GroupName))
				Messenger.Error(string.Format(IndDescriptor.GroupAlreadyExists, GroupName));
			else
				DialogResult = DialogResult.OK;
		}
	}
}
