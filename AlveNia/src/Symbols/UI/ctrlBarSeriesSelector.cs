/*
 * Stacks a labelled symbol box above a labelled time frame selector and passes Symbol and
 * TimeFrame straight through, keeping no state of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Symbols.UI
{
	/// <summary>
	/// Picks a bar series: a symbol box above a time frame list.
	/// </summary>
	public class ctrlBarSeriesSelector : UserControl
	{
		private ctrlSymbolSelect m_SymbolSelect;
		private ctrlTimeFrameSelector m_TimeFrameSelector;

		public ctrlBarSeriesSelector()
		{
			InitializeComponent();
		}

		public ISymbol Symbol
		{
			get { return m_SymbolSelect.Symbol; }
			set { m_SymbolSelect.Symbol = value; }
		}

		public TimeFrame TimeFrame
		{
			get { return m_TimeFrameSelector.TimeFrame; }
			set { m_TimeFrameSelector.TimeFrame = value; }
		}

		/// <summary>
		/// Both children are anchored left and right, so they stretch with the control's width.
		/// </summary>
		private void InitializeComponent()
		{
			m_SymbolSelect = new ctrlSymbolSelect();
			m_TimeFrameSelector = new ctrlTimeFrameSelector();
			SuspendLayout();

			Label lblSymbol = new Label();
			lblSymbol.AutoSize = true;
			lblSymbol.Text = "Symbol";
			lblSymbol.Location = new Point(0, 0);
			m_SymbolSelect.Location = new Point(0, 20);
			m_SymbolSelect.Width = 240;
			m_SymbolSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			Label lblTimeFrame = new Label();
			lblTimeFrame.AutoSize = true;
			lblTimeFrame.Text = "Time Frame";
			lblTimeFrame.Location = new Point(0, 55);
			m_TimeFrameSelector.Location = new Point(0, 75);
			m_TimeFrameSelector.Width = 240;
			m_TimeFrameSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			Controls.Add(lblSymbol);
			Controls.Add(m_SymbolSelect);
			Controls.Add(lblTimeFrame);
			Controls.Add(m_TimeFrameSelector);
			Size = new Size(247, 110);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
