using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Indicators.UI.IndicatorPalette.Controls
{
	/// <summary>
	/// A value shown on a flat button. A click puts a text box in its place; Enter or leaving the
	/// box takes the text, Escape drops it. Text holds the value, and a changed value raises
	/// ValueChanged, whether typed or set in code.
	/// </summary>
	public class ctrlFlatTextBoxWithButton : UserControl
	{
		protected Button m_Button;
		private TextBox m_TextBox;
		private ToolTip m_ToolTip;

		public event EventHandler ValueChanged;

		public ctrlFlatTextBoxWithButton()
		{
			m_Button = new Button();
			m_Button.FlatStyle = FlatStyle.Flat;
			m_Button.FlatAppearance.BorderColor = SystemColors.Window;
			m_Button.Dock = DockStyle.Fill;
			m_Button.TabStop = false;
			m_Button.Click += new EventHandler(m_Button_Click);

			m_TextBox = new TextBox();
			m_TextBox.Dock = DockStyle.Fill;
			m_TextBox.Visible = false;
			m_TextBox.KeyDown += new KeyEventHandler(m_TextBox_KeyDown);
			m_TextBox.Leave += new EventHandler(m_TextBox_Leave);

			m_ToolTip = new ToolTip();

			Controls.Add(m_TextBox);
			Controls.Add(m_Button);
		}

		[Browsable(true)]
		public override string Text
		{
			get { return m_Button.Text; }
			set
			{
				if (m_Button.Text == value)
					return;
				m_Button.Text = value;
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public Color BorderColor
		{
			get { return m_Button.FlatAppearance.BorderColor; }
			set { m_Button.FlatAppearance.BorderColor = value; }
		}

		public void InitToolTip(string title, string text)
		{
			m_ToolTip.ToolTipTitle = title;
			m_ToolTip.SetToolTip(m_Button, text);
		}

		private void m_Button_Click(object sender, EventArgs e)
		{
			m_TextBox.Text = m_Button.Text;
			m_TextBox.Visible = true;
			m_Button.Visible = false;
			m_TextBox.Focus();
			m_TextBox.SelectAll();
		}

		private void EndEdit(bool accept)
		{
			if (!m_TextBox.Visible)
				return;
			m_TextBox.Visible = false;
			m_Button.Visible = true;
			if (accept)
				Text = m_TextBox.Text;
		}

		private void m_TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				EndEdit(e.KeyCode == Keys.Enter);
				e.Handled = e.SuppressKeyPress = true;
			}
		}

		private void m_TextBox_Leave(object sender, EventArgs e)
		{
			EndEdit(true);
		}
	}
}
