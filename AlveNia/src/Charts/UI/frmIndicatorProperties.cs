/*
 * Edits a chart indicator's calculation settings in place through a modal dialog. One of two
 * ShowDialog overloads stores the target, shows either the strip or the chart drawing editor, and
 * calls Initialize to load the indicator, a parameter clone, the bar-series choice and the active
 * chart's series list into the controls. OK runs TryFillResults, which writes the indicator, a
 * fresh parameter clone, the visible editor's drawing settings and the bar-series choice back into
 * that same object. The dialog closes only if nothing throws. Cancel skips the write-back, though
 * Initialize may already have filled or cleared Params.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Symbols;

using AlveNia.Charts.Core;
using AlveNia.Charts.UI;

using AlveNia.Symbols.UI;
using AlveNia.Indicators;
using AlveNia.Symbols.Data;

using AlveNia.Lamps;

namespace AlveNia.Charts.UI
{
	/// <summary>
	/// Modal dialog that edits an IndicatorCalcInfo in place, for a chart indicator or an indicator
	/// strip, depending on which ShowDialog overload opens it.
	/// </summary>
	public class frmIndicatorProperties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PropertyGrid pgParameters;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// The three radio buttons share groupBox2, so one is checked at a time;
		/// RadioButton_CheckedChanged enables only the selector that belongs to the checked one.
		/// </summary>
		private System.Windows.Forms.RadioButton rbCustomBS;
		private System.Windows.Forms.RadioButton rbUseChart;
		private AlveNia.Lamps.StripDrawInfoEditor stripDrawInfoEditor1;
		private System.Windows.Forms.RadioButton rbShownOnChart;
		private System.Windows.Forms.ComboBox cbShownBarSeries;
        private System.Windows.Forms.ToolTip toolTip;
		private AlveNia.Symbols.UI.ctrlBarSeriesSelector ctrlBarSeriesSelector1;
		private IndDrawingInfoEditor indDrawingInfoEditor1;
		private AlveNia.Indicators.IndicatorSelectorExtControl cbIndicator;
		private Button btPropose;
		///<summary>
		///Required designer variable.
		///</summary>
		private System.ComponentModel.IContainer components = null;

		public frmIndicatorProperties()
		{
			InitializeComponent();
			if( !this.DesignMode )
			{
				// These runtime values replace the designer's settings of true.
				cbIndicator.OnlineValidation = false;
				cbIndicator.ShowRelativeStrength = false;
			}
		}
		/// <summary>
		/// Hidden so callers must pass the data to edit; a call through a Form reference still
		/// reaches the base method.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			throw new Exception( "Use the \"ShowDialog( IndicatorCalcInfo calcInfo, IndicatorDO.DrawingInfo drawInfo )\" method instead" );
		}
		public new DialogResult ShowDialog(IWin32Window owner)
		{
            throw new Exception("Use the \"ShowDialog( IndicatorCalcInfo calcInfo, IndicatorDO.DrawingInfo drawInfo )\" method instead");
		}
		/// <summary>
		/// Set by a public ShowDialog overload before Initialize, then read by Initialize and
		/// written by TryFillResults; the caller's object is the one changed, so no separate result
		/// is returned.
		/// </summary>
		IndicatorCalcInfo m_CalcInfo = null;
		/// <summary>
		/// Strip mode. Which drawing editor is visible decides which one TryFillResults writes
		/// back. A null indicator means adding rather than editing.
		/// </summary>
		public DialogResult ShowDialog( IndicatorCalcInfo calcInfo, IndicatorStripParameters drawInfo )
		{
			m_CalcInfo = calcInfo;
			stripDrawInfoEditor1.SetTarget( drawInfo );
			stripDrawInfoEditor1.Visible = true;
			indDrawingInfoEditor1.Visible = false;
			Initialize();
			if( calcInfo.Indicator == null )
				Text = ChartsDescr.AddIndicatorStrip;
			else
				Text = ChartsDescr.EditIndicatorStrip;
			// Calls Form.ShowDialog directly, so the throwing parameterless overload above is not
			// reached.
			return base.ShowDialog();
		}
		public DialogResult ShowDialog( IndicatorCalcInfo calcInfo, IndicatorDO.DrawingInfo drawInfo )
		{
			m_CalcInfo = calcInfo;
			indDrawingInfoEditor1.DrawingInfo = drawInfo;
			stripDrawInfoEditor1.Visible = false;
			indDrawingInfoEditor1.Visible = true;
			Initialize();
			if( calcInfo.Indicator == null )
				Text = ChartsDescr.AddIndicatorCaption;
			else
				Text = ChartsDescr.EditIndicatorCaption;
			return base.ShowDialog();
		}
		
		void Initialize()
		{
			// Null here is the add case, which leaves rbUseChart checked and clears Params below.
			IIndicator ind = m_CalcInfo.Indicator;
			// Detached while loading, so setting the indicator doesn't reset the grid to default
			// parameters and lose the stored ones.
			cbIndicator.SelectedValueChanged -= new System.EventHandler(this.cbIndicator_SelectedValueChanged);
			cbIndicator.Indicator = ind;
			cbIndicator.SelectedValueChanged += new System.EventHandler(this.cbIndicator_SelectedValueChanged);
			if( ind != null )
			{
				// The grid gets a clone, so edits reach m_CalcInfo.Params only when OK succeeds.
				if( m_CalcInfo.Params == null )
					m_CalcInfo.Params = (FormalParameters)(ind.DefaultFormalParameters.Clone());

			}
			else
				m_CalcInfo.Params = null;
			//set parameter grid
			pgParameters.SelectedObject = m_CalcInfo.Params != null ? m_CalcInfo.Params.Clone() : null;

			// Only non-null values are pushed, so a null symbol or time frame leaves the selector
			// at its designer value of null.
			if( m_CalcInfo.BarSeriesInfo.Symbol != null )
				ctrlBarSeriesSelector1.Symbol = m_CalcInfo.BarSeriesInfo.Symbol;
			if( m_CalcInfo.BarSeriesInfo.TimeFrame != null )
				ctrlBarSeriesSelector1.TimeFrame =  m_CalcInfo.BarSeriesInfo.TimeFrame;
			// The shown-on-chart option is never preselected; a non-main series opens as Custom.
			if( ind == null || m_CalcInfo.bUseMainSymbol || m_CalcInfo.bUseMainTimeFrame )
				rbUseChart.Checked = true;
			else
				rbCustomBS.Checked = true;
			// CheckedChanged doesn't fire when the button was already checked, so the enabled
			// states are set explicitly here.
			RadioButton_CheckedChanged( this, EventArgs.Empty );
			
			// Rebuilt on every open, so the list follows the chart's current series.
			cbShownBarSeries.Items.Clear();
			int i = 0;
			int nSelIndex = -1; 
			// Needs an active chart.
			foreach( BarSeriesDO bsi in Main.ChartTracker.Instance.ActiveChart.BarSeriesList )
			{
				// Items are the BarSeriesInfo objects themselves, which TryFillResults reads back
				// through SelectedItem. With three series where the second and third match, i
				// reaches 1, then 2, and nSelIndex ends at 2.
				cbShownBarSeries.Items.Add( bsi.BarSeriesInfo );
				// Symbols are compared by reference and time frames with ==. If several series
				// match, the last one is selected; if none match, index -1 leaves no selection.
				if( (object)bsi.BarSeriesInfo.Symbol == (object)m_CalcInfo.BarSeriesInfo.Symbol && bsi.BarSeriesInfo.TimeFrame == m_CalcInfo.BarSeriesInfo.TimeFrame )
				{
					nSelIndex = i;
				}
				i++;
			}
			cbShownBarSeries.SelectedIndex = nSelIndex;
			// Each item is then shown by its SymbolNameAndTimeFrame property instead of its
			// ToString text.
			cbShownBarSeries.DisplayMember = "SymbolNameAndTimeFrame";

			cbIndicator.Focus();
		}
		/// <summary>
		/// On failure the dialog stays open, but any fields TryFillResults set before throwing keep
		/// their new values.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
				try
				{
					TryFillResults();
					DialogResult = DialogResult.OK;
				}
				catch( Exception ex )
				{
					// DialogResult stays unset, so the modal loop keeps the form open for another
					// try.
					Messenger.Error( ex.Message );
				}
		}
		void TryFillResults()
		{
			// Assigned before the null check, so a failed attempt leaves Indicator null in the
			// target.
			m_CalcInfo.Indicator = cbIndicator.Indicator;
			if( m_CalcInfo.Indicator == null )
				throw new Exception( ChartsDescr.IndicatorNotSelected );
			// Copied so the result doesn't share the object still bound to the grid.
			m_CalcInfo.Params = (FormalParameters)((FormalParameters)(pgParameters.SelectedObject)).Clone();
			// Which editor is visible follows the ShowDialog overload used, so only the matching
			// drawing target is written.
			if( indDrawingInfoEditor1.Visible )
				indDrawingInfoEditor1.FillResults();
			if( stripDrawInfoEditor1.Visible )
				stripDrawInfoEditor1.FillTarget();
            // This choice leaves BarSeriesInfo unchanged.
            if( rbUseChart.Checked )
			{
				m_CalcInfo.bUseMainSymbol = true;
				m_CalcInfo.bUseMainTimeFrame = true;
			}
			else if( rbShownOnChart.Checked )
			{
				m_CalcInfo.bUseMainSymbol = false;
				m_CalcInfo.bUseMainTimeFrame = false;
				// SelectedIndex -1 gives a null SelectedItem, and as turns a non-BarSeriesInfo
				// item into null too, so both fail here.
				BarSeriesInfo bsi = cbShownBarSeries.SelectedItem as BarSeriesInfo;
				if( bsi == null )
					throw new Exception( ChartsDescr.SymbolNotSel );
				// Symbol and time frame are copied into the existing BarSeriesInfo rather than
				// replacing that object.
				m_CalcInfo.BarSeriesInfo.Symbol =  bsi.Symbol;
				m_CalcInfo.BarSeriesInfo.TimeFrame =  bsi.TimeFrame;
			}
			else if( rbCustomBS.Checked )
			{
				m_CalcInfo.bUseMainSymbol = false;
				m_CalcInfo.bUseMainTimeFrame = false;
				// Written before the null check. For example, Custom with no symbol leaves
				// Indicator, Params, drawing settings, both flags set to false and a null Symbol
				// already stored when the exception reaches btnOk_Click.
				m_CalcInfo.BarSeriesInfo.Symbol =  ctrlBarSeriesSelector1.Symbol;
				if( m_CalcInfo.BarSeriesInfo.Symbol == null )
					throw new Exception( ChartsDescr.SymbolNotSel );
				// The time frame is taken as the selector gives it, without a null check.
				m_CalcInfo.BarSeriesInfo.TimeFrame = ctrlBarSeriesSelector1.TimeFrame;
			}
		}

		#region cbIndicator_SelectedValueChanged
		/// <summary>
		/// Choosing an indicator replaces any edited parameters with its defaults. Clearing the
		/// choice changes nothing.
		/// </summary>
		private void cbIndicator_SelectedValueChanged(object sender, System.EventArgs e)
		{
			IIndicator ind = cbIndicator.Indicator;
			if( ind != null )
			{
				pgParameters.SelectedObject = ind.DefaultFormalParameters.Clone();
				if( indDrawingInfoEditor1.Visible )
					indDrawingInfoEditor1.DisplayThresholdsForIndicator(ind);
				if( stripDrawInfoEditor1.Visible )
					stripDrawInfoEditor1.IndicarorChanged( ind );
				// Set whichever editor is visible, not only in chart-indicator mode.
				indDrawingInfoEditor1.DrawingStyle = IndicatorDO.GetDefaultDrawingStyle( ind );
			}
		}
		#endregion

		private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Called from Initialize as well as from all three radio buttons' CheckedChanged
			// events.
			ctrlBarSeriesSelector1.Enabled = rbCustomBS.Checked;
			cbShownBarSeries.Enabled = rbShownOnChart.Checked;
		}

		private void frmIndicatorProperties_VisibleChanged(object sender, System.EventArgs e)
		{
			// Focus is requested here, on Shown and at the end of Initialize, so the indicator
			// selector ends up focused.
			cbIndicator.Focus();
		}

		private void frmIndicatorProperties_Shown(object sender, EventArgs e)
		{
			cbIndicator.Focus();
		}

		private void frm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the help topic for editing chart indicators when F1 is pressed on the form.
			AlveNia.CommonTypes.Forms.Main.ShowHelp( "editing_an_indicator_chart.htm" );
		}

		private void btPropose_Click(object sender, EventArgs e)
		{
			// Opens the feature-proposal form for the charting area; it does not change the
			// indicator being edited.
			Main.frmProposeFeature.Propose( Main.FeatureType.Chartingtool ); 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the toolTip created in InitializeComponent, so disposing it releases
			// that too.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pgParameters = new System.Windows.Forms.PropertyGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbIndicator = new AlveNia.Indicators.IndicatorSelectorExtControl();
			this.indDrawingInfoEditor1 = new IndDrawingInfoEditor();
			this.stripDrawInfoEditor1 = new AlveNia.Lamps.StripDrawInfoEditor();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ctrlBarSeriesSelector1 = new AlveNia.Symbols.UI.ctrlBarSeriesSelector();
			this.cbShownBarSeries = new System.Windows.Forms.ComboBox();
			this.rbShownOnChart = new System.Windows.Forms.RadioButton();
			this.rbCustomBS = new System.Windows.Forms.RadioButton();
			this.rbUseChart = new System.Windows.Forms.RadioButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btPropose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(583, 359);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(472, 359);
			this.btnOk.Margin = new System.Windows.Forms.Padding(5);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(100, 28);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 27);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 17);
			this.label1.TabIndex = 6;
			this.label1.Text = "Name";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 82);
			this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(81, 17);
			this.label2.TabIndex = 7;
			this.label2.Text = "Parameters";
			// 
			// pgParameters
			// 
			this.pgParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pgParameters.HelpVisible = false;
			this.pgParameters.Location = new System.Drawing.Point(104, 82);
			this.pgParameters.Margin = new System.Windows.Forms.Padding(5);
			this.pgParameters.Name = "pgParameters";
			this.pgParameters.Size = new System.Drawing.Size(228, 89);
			this.pgParameters.TabIndex = 1;
			this.pgParameters.ToolbarVisible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbIndicator);
			this.groupBox1.Controls.Add(this.indDrawingInfoEditor1);
			this.groupBox1.Controls.Add(this.stripDrawInfoEditor1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.pgParameters);
			this.groupBox1.Location = new System.Drawing.Point(16, 15);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
			this.groupBox1.Size = new System.Drawing.Size(352, 331);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Indicator";
			// 
			// cbIndicator
			// 
			this.cbIndicator.Indicator = null;
			this.cbIndicator.Location = new System.Drawing.Point(104, 22);
			this.cbIndicator.Name = "cbIndicator";
			this.cbIndicator.OnlineValidation = true;
			this.cbIndicator.ShowOnlyChartable = true;
			this.cbIndicator.ShowRelativeStrength = true;
			this.cbIndicator.Size = new System.Drawing.Size(228, 59);
			this.cbIndicator.TabIndex = 0;
			// 
			// indDrawingInfoEditor1
			// 
			this.indDrawingInfoEditor1.DrawingInfo = null;
			this.indDrawingInfoEditor1.Location = new System.Drawing.Point(20, 178);
			this.indDrawingInfoEditor1.Margin = new System.Windows.Forms.Padding(4);
			this.indDrawingInfoEditor1.Name = "indDrawingInfoEditor1";
			this.indDrawingInfoEditor1.Size = new System.Drawing.Size(312, 145);
			this.indDrawingInfoEditor1.TabIndex = 3;
			// 
			// stripDrawInfoEditor1
			// 
			this.stripDrawInfoEditor1.Location = new System.Drawing.Point(15, 180);
			this.stripDrawInfoEditor1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.stripDrawInfoEditor1.Name = "stripDrawInfoEditor1";
			this.stripDrawInfoEditor1.Size = new System.Drawing.Size(196, 76);
			this.stripDrawInfoEditor1.TabIndex = 12;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.ctrlBarSeriesSelector1);
			this.groupBox2.Controls.Add(this.cbShownBarSeries);
			this.groupBox2.Controls.Add(this.rbShownOnChart);
			this.groupBox2.Controls.Add(this.rbCustomBS);
			this.groupBox2.Controls.Add(this.rbUseChart);
			this.groupBox2.Location = new System.Drawing.Point(376, 15);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
			this.groupBox2.Size = new System.Drawing.Size(307, 331);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Bar Series";
			// 
			// ctrlBarSeriesSelector1
			// 
			this.ctrlBarSeriesSelector1.Location = new System.Drawing.Point(44, 145);
			this.ctrlBarSeriesSelector1.Margin = new System.Windows.Forms.Padding(5);
			this.ctrlBarSeriesSelector1.Name = "ctrlBarSeriesSelector1";
			this.ctrlBarSeriesSelector1.Size = new System.Drawing.Size(247, 178);
			this.ctrlBarSeriesSelector1.Symbol = null;
			this.ctrlBarSeriesSelector1.TabIndex = 5;
			this.ctrlBarSeriesSelector1.TimeFrame = null;
			// 
			// cbShownBarSeries
			// 
			this.cbShownBarSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbShownBarSeries.FormattingEnabled = true;
			this.cbShownBarSeries.Location = new System.Drawing.Point(44, 82);
			this.cbShownBarSeries.Margin = new System.Windows.Forms.Padding(4);
			this.cbShownBarSeries.Name = "cbShownBarSeries";
			this.cbShownBarSeries.Size = new System.Drawing.Size(240, 24);
			this.cbShownBarSeries.TabIndex = 1;
			// 
			// rbShownOnChart
			// 
			this.rbShownOnChart.AutoSize = true;
			this.rbShownOnChart.Location = new System.Drawing.Point(15, 55);
			this.rbShownOnChart.Margin = new System.Windows.Forms.Padding(4);
			this.rbShownOnChart.Name = "rbShownOnChart";
			this.rbShownOnChart.Size = new System.Drawing.Size(126, 21);
			this.rbShownOnChart.TabIndex = 1;
			this.rbShownOnChart.TabStop = true;
			this.rbShownOnChart.Text = "&Shown on Chart";
			this.rbShownOnChart.UseVisualStyleBackColor = true;
			this.rbShownOnChart.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// rbCustomBS
			// 
			this.rbCustomBS.AutoSize = true;
			this.rbCustomBS.Location = new System.Drawing.Point(15, 116);
			this.rbCustomBS.Margin = new System.Windows.Forms.Padding(4);
			this.rbCustomBS.Name = "rbCustomBS";
			this.rbCustomBS.Size = new System.Drawing.Size(73, 21);
			this.rbCustomBS.TabIndex = 2;
			this.rbCustomBS.Text = "&Custom";
			this.rbCustomBS.UseVisualStyleBackColor = true;
			this.rbCustomBS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// rbUseChart
			// 
			this.rbUseChart.AutoSize = true;
			this.rbUseChart.Checked = true;
			this.rbUseChart.Location = new System.Drawing.Point(15, 27);
			this.rbUseChart.Margin = new System.Windows.Forms.Padding(4);
			this.rbUseChart.Name = "rbUseChart";
			this.rbUseChart.Size = new System.Drawing.Size(144, 21);
			this.rbUseChart.TabIndex = 0;
			this.rbUseChart.TabStop = true;
			this.rbUseChart.Text = "The Same as &Main";
			this.rbUseChart.UseVisualStyleBackColor = true;
			this.rbUseChart.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// toolTip
			// 
			this.toolTip.AutomaticDelay = 0;
			// 
			// btPropose
			// 
			this.btPropose.Location = new System.Drawing.Point(16, 359);
			this.btPropose.Name = "btPropose";
			this.btPropose.Size = new System.Drawing.Size(172, 28);
			this.btPropose.TabIndex = 4;
			this.btPropose.Text = "Propose new indicator";
			this.btPropose.UseVisualStyleBackColor = true;
			this.btPropose.Click += new System.EventHandler(this.btPropose_Click);
			// 
			// frmIndicatorProperties
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(700, 404);
			this.Controls.Add(this.btPropose);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIndicatorProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Indicator Properties";
			this.Shown += new System.EventHandler(this.frmIndicatorProperties_Shown);
			this.VisibleChanged += new System.EventHandler(this.frmIndicatorProperties_VisibleChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frm_HelpRequested);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
