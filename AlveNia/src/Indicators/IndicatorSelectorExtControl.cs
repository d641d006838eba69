using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Indicators
{
	/// <summary>
	/// Picks an indicator from the dictionary and shows its description below the list. With
	/// OnlineValidation the name may be typed: the list completes it, and only a whole indicator
	/// name selects one. ShowOnlyChartable leaves out indicators that can't be drawn on a chart,
	/// and clearing ShowRelativeStrength leaves out those comparing two instruments.
	/// </summary>
	public class IndicatorSelectorExtControl : UserControl
	{
		private ComboBox m_Combo;
		private Label m_Description;
		private bool m_ShowOnlyChartable = true;
		private bool m_ShowRelativeStrength = true;

		public event EventHandler SelectedValueChanged;

		public IndicatorSelectorExtControl()
		{
			m_Combo = new ComboBox();
			m_Combo.Dock = DockStyle.Top;
			m_Combo.AutoCompleteSource = AutoCompleteSource.ListItems;
			m_Combo.SelectedValueChanged += new EventHandler(m_Combo_SelectedValueChanged);
			m_Combo.TextChanged += new EventHandler(m_Combo_TextChanged);

			m_Description = new Label();
			m_Description.Dock = DockStyle.Fill;
			m_Description.ForeColor = SystemColors.GrayText;

			Controls.Add(m_Description);
			Controls.Add(m_Combo);
			OnlineValidation = false;
			FillList();
		}

		/// <summary>
		/// Null when nothing, or no whole indicator name, is chosen.
		/// </summary>
		public IIndicator Indicator
		{
			get { return m_Combo.SelectedItem as IIndicator; }
			set
			{
				if (value == null)
				{
					m_Combo.SelectedIndex = -1;
					m_Combo.Text = string.Empty;
				}
				else
					m_Combo.SelectedItem = value;
			}
		}

		public bool OnlineValidation
		{
			get { return m_Combo.DropDownStyle == ComboBoxStyle.DropDown; }
			set
			{
				m_Combo.DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
				m_Combo.AutoCompleteMode = value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
			}
		}

		public bool ShowOnlyChartable
		{
			get { return m_ShowOnlyChartable; }
			set
			{
				m_ShowOnlyChartable = value;
				FillList();
			}
		}

		public bool ShowRelativeStrength
		{
			get { return m_ShowRelativeStrength; }
			set
			{
				m_ShowRelativeStrength = value;
				FillList();
			}
		}

		/// <summary>
		/// Keeps the chosen indicator when it is still listed.
		/// </summary>
		private void FillList()
		{
			IIndicator selected = Indicator;
			m_Combo.BeginUpdate();
			m_Combo.Items.Clear();
			foreach (IIndicator ind in IndicatorDictionary.Instance.GetAllIndicators(m_ShowOnlyChartable))
			{
				if (!m_ShowRelativeStrength && ind.GetInputsCount() > 1)
					continue;
				m_Combo.Items.Add(ind);
			}
			m_Combo.EndUpdate();
			if (selected != null && m_Combo.Items.Contains(selected))
				m_Combo.SelectedItem = selected;
		}

		private void m_Combo_SelectedValueChanged(object sender, EventArgs e)
		{
			IIndicator ind = Indicator;
			m_Description.Text = ind != null ? ind.Description : string.Empty;
			if (SelectedValueChanged != null)
				SelectedValueChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// A typed name selects its indicator once it is whole; other text leaves none selected.
		/// </summary>
		private void m_Combo_TextChanged(object sender, EventArgs e)
		{
			if (!OnlineValidation)
				return;
			int index = m_Combo.FindStringExact(m_Combo.Text);
			if (index != m_Combo.SelectedIndex)
			{
				string text = m_Combo.Text;
				m_Combo.SelectedIndex = index;
				if (index < 0)
				{
					m_Combo.Text = text;
					m_Combo.SelectionStart = text.Length;
				}
			}
		}
	}
}
