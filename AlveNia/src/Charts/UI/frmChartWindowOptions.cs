/*
 * Shows and edits five display flags of a ChartSet's ChartWindowOptions in a modal dialog.
 * ChartSet must be set before the dialog is shown. Each time the dialog becomes visible, the check
 * boxes are reloaded from the chart's current options. OK builds a new options object from them,
 * assigns it to the chart, repaints the chart and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Charts.UI
{
	/// <summary>
	/// Display options of one chart (ChartWindowOptions); OK gives them to ChartSet and repaints
	/// it.
	/// </summary>
	public class frmChartWindowOptions : Form
	{
		/// <summary>
		/// If this is null when the dialog is shown, the check boxes keep their previous states.
		/// </summary>
		private ChartSet m_ChartSet = null;

		private CheckBox chkDayBorders;
		private CheckBox chkIntuitivePrices;
		private CheckBox chkLastPrices;
		private CheckBox chkVerticalGrid;
		private CheckBox chkHorizontalGrid;

		public frmChartWindowOptions()
		{
			InitializeComponent();
			VisibleChanged += new EventHandler(frmChartWindowOptions_VisibleChanged);
		}

		/// <summary>
		/// The chart whose options the dialog shows; set before ShowDialog.
		/// </summary>
		public ChartSet ChartSet
		{
			get { return m_ChartSet; }
			set { m_ChartSet = value; }
		}

		/// <summary>
		/// The values are reloaded on every show, so a reused dialog reflects the chart's current
		/// options rather than edits made earlier and cancelled.
		/// </summary>
		private void frmChartWindowOptions_VisibleChanged(object sender, EventArgs e)
		{
			if (!Visible || m_ChartSet == null)
				return;
			ChartWindowOptions o = m_ChartSet.ChartWindowOptions;
			chkDayBorders.Checked = o.bShowDayBorders;
			chkIntuitivePrices.Checked = o.bShowIntuitivePrices;
			chkLastPrices.Checked = o.bShowLastPrices;
			chkVerticalGrid.Checked = o.bShowVerticalGrid;
			chkHorizontalGrid.Checked = o.bShowHorizontalGrid;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The new object is applied through the ChartSet setter. Only these five flags are set
			// on it, so any other field keeps the new object's default value.
			ChartWindowOptions o = new ChartWindowOptions();
			o.bShowDayBorders = chkDayBorders.Checked;
			o.bShowIntuitivePrices = chkIntuitivePrices.Checked;
			o.bShowLastPrices = chkLastPrices.Checked;
			o.bShowVerticalGrid = chkVerticalGrid.Checked;
			o.bShowHorizontalGrid = chkHorizontalGrid.Checked;
			m_ChartSet.ChartWindowOptions = o;
			m_ChartSet.Repaint();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Adds the check box directly to the form at a fixed x, with y chosen by the caller.
		/// </summary>
		private CheckBox NewCheckBox(string text, int y)
		{
			CheckBox cb = new CheckBox();
			cb.Text = text;
			cb.Location = new Point(16, y);
			cb.Size = new Size(250, 24);
			Controls.Add(cb);
			return cb;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			chkDayBorders = NewCheckBox("Show day borders", 12);
			chkIntuitivePrices = NewCheckBox("Show intuitive price levels", 40);
			chkLastPrices = NewCheckBox("Show last prices on the price scale", 68);
			chkVerticalGrid = NewCheckBox("Show vertical grid", 96);
			chkHorizontalGrid = NewCheckBox("Show horizontal grid", 124);

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(110, 160);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(192, 160);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);

			Text = "Chart Window Options";
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(280, 195);
			ResumeLayout(false);
		}
	}
}
