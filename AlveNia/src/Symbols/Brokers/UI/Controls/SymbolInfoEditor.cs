using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Symbols.Brokers.UI.Controls
{
    /// <summary>
    /// Edits the broker details of one symbol: its name at the broker, category, exchange and
    /// expiry date. Modified turns true when the user changes a field and false when a
    /// SymbolInfo is shown.
    /// </summary>
    class SymbolInfoEditor : UserControl
    {
        TextBox m_NameTextBox = new TextBox();
        SymbolCategorySelector m_CategorySelector = new SymbolCategorySelector();
        TextBox m_ExchangeTextBox = new TextBox();
        DateTimePicker m_ExpDatePicker = new DateTimePicker();
        bool m_Modified;
        bool m_Showing;
        bool m_HasInfo;

        public SymbolInfoEditor()
        {
            m_CategorySelector.DropDownStyle = ComboBoxStyle.DropDownList;
            // An unchecked date means the symbol has no expiry date.
            m_ExpDatePicker.ShowCheckBox = true;
            m_ExpDatePicker.Format = DateTimePickerFormat.Short;
            AddRow(0, "Name", m_NameTextBox);
            AddRow(1, "Category", m_CategorySelector);
            AddRow(2, "Exchange", m_ExchangeTextBox);
            AddRow(3, "Expiry date", m_ExpDatePicker);

            m_NameTextBox.TextChanged += new EventHandler(Field_Changed);
            m_CategorySelector.SelectedIndexChanged += new EventHandler(Field_Changed);
            m_ExchangeTextBox.TextChanged += new EventHandler(Field_Changed);
            m_ExpDatePicker.ValueChanged += new EventHandler(Field_Changed);
            Size = new Size(284, 132);
        }

        public bool Modified
        {
            get { return m_Modified; }
            set { m_Modified = value; }
        }

        /// <summary>
        /// The info shown; null leaves the fields empty and disabled. The getter returns a new
        /// SymbolInfo made from the fields.
        /// </summary>
        public SymbolInfo SymbolInfo
        {
            get
            {
                if (!m_HasInfo)
                    return null;
                DateTime expDate = m_ExpDatePicker.Checked ? m_ExpDatePicker.Value.Date : DateTime.MinValue;
                return new SymbolInfo(m_NameTextBox.Text, m_CategorySelector.Category, m_ExchangeTextBox.Text, expDate);
            }
            set
            {
                m_Showing = true;
                m_HasInfo = value != null;
                Enabled = m_HasInfo;
                m_NameTextBox.Text = value != null ? value.Name : string.Empty;
                m_ExchangeTextBox.Text = value != null ? value.Exchange : string.Empty;
                if (value != null)
                    m_CategorySelector.Category = value.Category;
                bool hasDate = value != null && value.ExpDate >= m_ExpDatePicker.MinDate;
                if (hasDate)
                    m_ExpDatePicker.Value = value.ExpDate;
                m_ExpDatePicker.Checked = hasDate;
                m_Showing = false;
                m_Modified = false;
            }
        }

        void AddRow(int row, string caption, Control field)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new Point(0, row * 32 + 4);
            field.Location = new Point(100, row * 32);
            field.Width = 180;
            Controls.Add(label);
            Controls.Add(field);
        }

        void Field_Changed(object sender, EventArgs e)
        {
            if (!m_Showing)
                m_Modified = true;
        }
    }
}
