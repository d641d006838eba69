/*
 * Lets the user choose a symbol in a ctrlSymbolSelect; SetTarget can preselect one, and after
 * ShowDialog returns OK, GetTarget gives the chosen symbol.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Symbols.UI
{
    /// <summary>
    /// Dialog that picks one known symbol by name; OK closes it only when the name is known.
    /// </summary>
    public class frmSymbolSelect : Form
    {
        private ctrlSymbolSelect m_SymbolSelect;
        private Button m_OkButton;
        private Button m_CancelButton;

        public frmSymbolSelect()
        {
            InitializeComponent();
            m_OkButton.Click += new EventHandler(m_OkButton_Click);
        }

        public void SetTarget(ISymbol symbol)
        {
            m_SymbolSelect.Symbol = symbol;
        }

        /// <summary>
        /// Null when the text names no known symbol.
        /// </summary>
        public ISymbol GetTarget()
        {
            return m_SymbolSelect.Symbol;
        }

        private void m_OkButton_Click(object sender, EventArgs e)
        {
            // OK has no DialogResult of its own, so while the control holds no symbol the click
            // does nothing and the dialog stays open; Cancel and Escape still close it.
            if (GetTarget() != null)
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            m_SymbolSelect = new ctrlSymbolSelect();
            m_OkButton = new Button();
            m_CancelButton = new Button();
            SuspendLayout();

            m_SymbolSelect.Location = new Point(12, 12);
            m_SymbolSelect.Size = new Size(200, 24);

            m_OkButton.Text = "OK";
            m_OkButton.Location = new Point(56, 44);
            m_OkButton.Size = new Size(75, 23);

            m_CancelButton.Text = "Cancel";
            m_CancelButton.DialogResult = DialogResult.Cancel;
            m_CancelButton.Location = new Point(137, 44);
            m_CancelButton.Size = new Size(75, 23);

            Text = "Select Symbol";
            ClientSize = new Size(224, 79);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = m_OkButton;
            CancelButton = m_CancelButton;
            Controls.AddRange(new Control[] { m_SymbolSelect, m_OkButton, m_CancelButton });
            ResumeLayout(false);
        }
    }
}
