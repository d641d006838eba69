/*
 * Loads a bar series' symbol, time frame and drawing settings into a modal dialog and writes the
 * edited values back into the same objects when OK succeeds. ShowDialog(BarSeriesDO) stores the
 * series in m_Object, calls Initialize to fill the controls, then runs the form. The OK handler
 * calls TryGetResults, which throws on invalid input, so the error is shown and the dialog stays
 * open. Whether the main chart's symbol and time frame can be reused is decided from
 * ChartTracker.Instance. Checkbox and bar-style handlers enable or disable the dependent selectors
 * to match.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

using AlveNia.Charts.Core;
using AlveNia.Symbols.Data;
using AlveNia.Symbols;
using AlveNia.CommonTypes;
using AlveNia.Main;
namespace AlveNia.Charts.UI
{
  /// <summary>
  /// Edits a BarSeriesDO in place; values are written back only on OK.
  /// </summary>
  public class frmBarChartProperties : System.Windows.Forms.Form
  {
    /// <summary>
    /// The series being edited; it is null until ShowDialog(BarSeriesDO) sets it, and both
    /// Initialize and TryGetResults read through it.
    /// </summary>
    private BarSeriesDO m_Object = null;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private ColorButton.ColorButton cbUpColor;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private ColorButton.ColorButton cbDownColor;
    private System.Windows.Forms.Label lblTransparency;
    private System.Windows.Forms.ComboBox cbTransparency;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private AlveNia.Symbols.UI.ctrlTimeFrameSelector TimeFrameSelector;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.CheckBox chbSymbolFromChartProps;
    private System.Windows.Forms.CheckBox chbTimeFrameFromChartProps;
    private System.Windows.Forms.ComboBox cbBarStyle;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblLineStyle;
    private AlveNia.CommonTypes.Controls.LineStyleCombo cbLineStyle;
		private AlveNia.Symbols.UI.ctrlSymbolSelect SymbolSelector;
		private System.Windows.Forms.Button btPropose;
    public void Initialize()
    {
      // These are the same info objects that TryGetResults later modifies, so no copy of the
      // series is made.
      BarSeriesInfo bsi = m_Object.BarSeriesInfo;
      BarDrawingInfo bdi = m_Object.DrawingInfo;

      SymbolSelector.Symbol				= bsi.Symbol;
      TimeFrameSelector.SelectedItem	= bsi.TimeFrame;

      cbUpColor.Color						= bdi.UpColor;
      cbDownColor.Color					= bdi.DownColor;

      // Transparency is offered only when the series already carries one and is not the main
      // series; the stored value is used directly as a list index, so 3 selects "30%" and 0
      // selects "<None>".
      if (bdi.Transparency != null && !m_Object.IsMain)
      {
        lblTransparency.Enabled = true;
        cbTransparency.Enabled = true;

        cbTransparency.SelectedIndex = bdi.Transparency.Value;
      }
      else
      {
        lblTransparency.Enabled = false;
        cbTransparency.Enabled = false;

        // Index 0 is "<None>"; TryGetResults ignores this box while it is disabled.
        cbTransparency.SelectedIndex = 0;
      }

      // The style must be 0 or 1, matching the two list items. Setting the index also raises
      // SelectedValueChanged, which sets the line-style enabled state.
      cbBarStyle.SelectedIndex     = (int)bdi.Style;
      // The pen's width and dash style are shown here and later written back onto this same Pen in
      // TryGetResults.
      cbLineStyle.FromPen(bdi.Pen);

      // Taking values from the main chart is offered only for a series that is not the main series
      // itself, and only when the active chart has at least one series.
      bool bEnableFromChart = ChartTracker.Instance.MainBarSeriesDO != m_Object     &&
                              ChartTracker.Instance.ActiveChart   != null           && 
                              ChartTracker.Instance.ActiveChart.BarSeriesList.Count > 0;

      chbSymbolFromChartProps.Enabled    = bEnableFromChart;
      chbTimeFrameFromChartProps.Enabled = bEnableFromChart;

      if (bEnableFromChart)
      {
        chbSymbolFromChartProps.Checked    = m_Object.UseMainSymbol;
        chbTimeFrameFromChartProps.Checked = m_Object.UseMainTimeFrame;
      }
      else
      {
        // Clearing both boxes keeps the symbol and time-frame selectors enabled once
        // VisibleChanged syncs them.
        chbSymbolFromChartProps.Checked    = false;
        chbTimeFrameFromChartProps.Checked = false;
      }
    }
    /// <summary>
    /// The object must be set before Initialize reads it.
    /// </summary>
    public DialogResult ShowDialog(BarSeriesDO bsDO)
    {
      m_Object = bsDO;

      Initialize();

      return base.ShowDialog();
    }

		private void frm_HelpRequested( object sender, System.Windows.Forms.HelpEventArgs hlpevent )
		{
			// Opens the help topic for this dialog when help is requested, for example with F1.
			AlveNia.CommonTypes.Forms.Main.ShowHelp( "editing_a_bar_series.htm" );
		
		}
    public frmBarChartProperties()
    {
      InitializeComponent();
    }

    private void btnOk_Click(object sender, System.EventArgs e)
    {
      try 
      {
        TryGetResults();

        // The dialog closes only when TryGetResults did not throw; otherwise the error is shown
        // and the form stays open.
        DialogResult = DialogResult.OK;
      }
      catch (Exception ex)
      {
        Messenger.Error(ex.Message);
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      // Closes without calling TryGetResults, so nothing in m_Object changes.
      DialogResult = DialogResult.Cancel;
    }

    private void TryGetResults()
    {
			// All checks run before anything is written, so a rejected entry leaves m_Object
			// untouched.
			if (SymbolSelector.Symbol == null && !chbSymbolFromChartProps.Checked)
        throw new Exception(ChartsDescr.SymbolNotSel);

			TimeFrame tfSel = (TimeFrame)TimeFrameSelector.SelectedItem;
			// Unlike the symbol, a valid time frame is required even when the main-chart box is
			// checked, because it is the fallback used below.
			if (tfSel == null || tfSel == TimeFrame.TF_UNKNOWN)
      {
        throw new Exception(ChartsDescr.TimeFrameIncorrect);
      }

      // A disabled box is always unchecked, so the stored UseMain flags are kept rather than
      // overwritten with false.
      if (chbSymbolFromChartProps.Enabled)
        m_Object.UseMainSymbol    = chbSymbolFromChartProps.Checked;

      if (chbTimeFrameFromChartProps.Enabled)
        m_Object.UseMainTimeFrame = chbTimeFrameFromChartProps.Checked;
      
      BarSeriesInfo     bsInfo    = m_Object.BarSeriesInfo;
      // The main series is taken from the active chart's properties and is null when no chart is
      // active.
      BarSeriesDO       mainBSDO  = ChartTracker.Instance.ActiveChart != null ? ChartTracker.Instance.ActiveChart.ChartProperties.MainBarSeriesDO : null;

      // Example: with the box checked and no active chart, Symbol becomes null; with the box
      // unchecked, the selector's symbol is used.
      bsInfo.Symbol      = chbSymbolFromChartProps.Checked    ? (mainBSDO != null? mainBSDO.BarSeriesInfo.Symbol : null) 
        : SymbolSelector.Symbol;
      // With no main series, the time frame falls back to the one selected here.
      bsInfo.TimeFrame   = chbTimeFrameFromChartProps.Checked ? (mainBSDO != null? mainBSDO.BarSeriesInfo.TimeFrame : tfSel)
        : tfSel;
      
      BarDrawingInfo bdInfo = m_Object.DrawingInfo;
      {
        bdInfo.UpColor   = cbUpColor.Color;
        bdInfo.DownColor = cbDownColor.Color;
        // A disabled transparency box leaves the stored transparency as it was.
        if (cbTransparency.Enabled)
          bdInfo.Transparency = new Transparency(cbTransparency.SelectedIndex);
        // Index 0 (Candlestick) and index 1 (Line On Close) are cast straight to BarStyle.
        bdInfo.Style     = (BarStyle)cbBarStyle.SelectedIndex;
        // Width and dash style are set on the existing Pen object, so its color and other settings
        // are kept.
        bdInfo.Pen.Width = (float)cbLineStyle.LineWidth;
        bdInfo.Pen.DashStyle = cbLineStyle.DashStyle;
      }
    }

    /// <summary>
    /// Unlike ShowDialog(BarSeriesDO), this neither sets m_Object nor calls Initialize.
    /// </summary>
    public new DialogResult ShowDialog()
    {
      return base.ShowDialog();
    }

    /// <summary>
    /// Modeless show with the same limit: m_Object is not set and the controls are not refilled.
    /// </summary>
    public new void Show()
    {
      base.Show();
    }

    public new void Show(System.Windows.Forms.IWin32Window owner)
    {
      base.Show(owner);
    }

    #region Designer code

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Code for Windows Form Designer
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTransparency = new System.Windows.Forms.Label();
			this.cbTransparency = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.SymbolSelector = new AlveNia.Symbols.UI.ctrlSymbolSelect();
			this.chbSymbolFromChartProps = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chbTimeFrameFromChartProps = new System.Windows.Forms.CheckBox();
			this.TimeFrameSelector = new AlveNia.Symbols.UI.ctrlTimeFrameSelector();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblLineStyle = new System.Windows.Forms.Label();
			this.cbLineStyle = new AlveNia.CommonTypes.Controls.LineStyleCombo();
			this.cbBarStyle = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbUpColor = new ColorButton.ColorButton();
			this.cbDownColor = new ColorButton.ColorButton();
			this.btPropose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(515, 327);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 28);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(407, 327);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(100, 28);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 30);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 17);
			this.label2.TabIndex = 8;
			this.label2.Text = "Up Color";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 65);
			this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 17);
			this.label3.TabIndex = 9;
			this.label3.Text = "Down Color";
			// 
			// lblTransparency
			// 
			this.lblTransparency.AutoSize = true;
			this.lblTransparency.Location = new System.Drawing.Point(19, 98);
			this.lblTransparency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblTransparency.Name = "lblTransparency";
			this.lblTransparency.Size = new System.Drawing.Size(96, 17);
			this.lblTransparency.TabIndex = 10;
			this.lblTransparency.Text = "Transparency";
			// 
			// cbTransparency
			// 
			this.cbTransparency.FormattingEnabled = true;
			this.cbTransparency.Items.AddRange(new object[] {
            "<None>",
            "10%",
            "20%",
            "30%",
            "40%",
            "50%",
            "60%",
            "70%",
            "80%",
            "90%",
            "100%"});
			this.cbTransparency.Location = new System.Drawing.Point(133, 95);
			this.cbTransparency.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cbTransparency.MaxDropDownItems = 15;
			this.cbTransparency.Name = "cbTransparency";
			this.cbTransparency.Size = new System.Drawing.Size(135, 24);
			this.cbTransparency.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.SymbolSelector);
			this.groupBox1.Controls.Add(this.chbSymbolFromChartProps);
			this.groupBox1.Location = new System.Drawing.Point(16, 9);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBox1.Size = new System.Drawing.Size(296, 304);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select a symbol";
			// 
			// SymbolSelector
			// 
			this.SymbolSelector.Location = new System.Drawing.Point(7, 21);
			this.SymbolSelector.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.SymbolSelector.Name = "SymbolSelector";
			this.SymbolSelector.Size = new System.Drawing.Size(283, 240);
			this.SymbolSelector.Symbol = null;
			this.SymbolSelector.TabIndex = 0;
			// 
			// chbSymbolFromChartProps
			// 
			this.chbSymbolFromChartProps.AutoSize = true;
			this.chbSymbolFromChartProps.Location = new System.Drawing.Point(19, 267);
			this.chbSymbolFromChartProps.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.chbSymbolFromChartProps.Name = "chbSymbolFromChartProps";
			this.chbSymbolFromChartProps.Size = new System.Drawing.Size(183, 21);
			this.chbSymbolFromChartProps.TabIndex = 1;
			this.chbSymbolFromChartProps.Text = "The &Same as Main Chart";
			this.chbSymbolFromChartProps.UseVisualStyleBackColor = true;
			this.chbSymbolFromChartProps.CheckedChanged += new System.EventHandler(this.chbSymbolFromChartProps_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chbTimeFrameFromChartProps);
			this.groupBox2.Controls.Add(this.TimeFrameSelector);
			this.groupBox2.Location = new System.Drawing.Point(320, 9);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBox2.Size = new System.Drawing.Size(296, 94);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Select a Time Frame";
			// 
			// chbTimeFrameFromChartProps
			// 
			this.chbTimeFrameFromChartProps.AutoSize = true;
			this.chbTimeFrameFromChartProps.Location = new System.Drawing.Point(21, 55);
			this.chbTimeFrameFromChartProps.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.chbTimeFrameFromChartProps.Name = "chbTimeFrameFromChartProps";
			this.chbTimeFrameFromChartProps.Size = new System.Drawing.Size(183, 21);
			this.chbTimeFrameFromChartProps.TabIndex = 1;
			this.chbTimeFrameFromChartProps.Text = "The Same as &Main Chart";
			this.chbTimeFrameFromChartProps.UseVisualStyleBackColor = true;
			this.chbTimeFrameFromChartProps.CheckedChanged += new System.EventHandler(this.chbTimeFrameFromChartProps_CheckedChanged);
			// 
			// TimeFrameSelector
			// 
			this.TimeFrameSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TimeFrameSelector.FormattingEnabled = true;
			this.TimeFrameSelector.Location = new System.Drawing.Point(21, 23);
			this.TimeFrameSelector.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.TimeFrameSelector.MaxDropDownItems = 14;
			this.TimeFrameSelector.Name = "TimeFrameSelector";
			this.TimeFrameSelector.Size = new System.Drawing.Size(247, 24);
			this.TimeFrameSelector.TabIndex = 0;
			this.TimeFrameSelector.TimeFrame = null;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblLineStyle);
			this.groupBox3.Controls.Add(this.cbLineStyle);
			this.groupBox3.Controls.Add(this.cbBarStyle);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.cbUpColor);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.cbTransparency);
			this.groupBox3.Controls.Add(this.cbDownColor);
			this.groupBox3.Controls.Add(this.lblTransparency);
			this.groupBox3.Location = new System.Drawing.Point(320, 110);
			this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBox3.Size = new System.Drawing.Size(296, 203);
			this.groupBox3.TabIndex = 13;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Display Properties";
			// 
			// lblLineStyle
			// 
			this.lblLineStyle.AutoSize = true;
			this.lblLineStyle.Location = new System.Drawing.Point(19, 165);
			this.lblLineStyle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblLineStyle.Name = "lblLineStyle";
			this.lblLineStyle.Size = new System.Drawing.Size(70, 17);
			this.lblLineStyle.TabIndex = 14;
			this.lblLineStyle.Text = "Line Style";
			// 
			// cbLineStyle
			// 
			this.cbLineStyle.FormattingEnabled = true;
			this.cbLineStyle.Location = new System.Drawing.Point(132, 161);
			this.cbLineStyle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cbLineStyle.Name = "cbLineStyle";
			this.cbLineStyle.Size = new System.Drawing.Size(136, 24);
			this.cbLineStyle.TabIndex = 4;
			// 
			// cbBarStyle
			// 
			this.cbBarStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBarStyle.FormattingEnabled = true;
			this.cbBarStyle.Items.AddRange(new object[] {
            "Candlestick",
            "Line On Close"});
			this.cbBarStyle.Location = new System.Drawing.Point(133, 128);
			this.cbBarStyle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cbBarStyle.Name = "cbBarStyle";
			this.cbBarStyle.Size = new System.Drawing.Size(136, 24);
			this.cbBarStyle.TabIndex = 3;
			this.cbBarStyle.SelectedValueChanged += new System.EventHandler(this.cbBarStyle_SelectedValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 132);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "Bar Style";
			// 
			// cbUpColor
			// 
			this.cbUpColor.Automatic = "Automatic";
			this.cbUpColor.Color = System.Drawing.Color.Green;
			this.cbUpColor.Location = new System.Drawing.Point(133, 23);
			this.cbUpColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cbUpColor.MoreColors = "More Colors...";
			this.cbUpColor.Name = "cbUpColor";
			this.cbUpColor.Size = new System.Drawing.Size(137, 28);
			this.cbUpColor.TabIndex = 0;
			this.cbUpColor.UseVisualStyleBackColor = true;
			// 
			// cbDownColor
			// 
			this.cbDownColor.Automatic = "Automatic";
			this.cbDownColor.Color = System.Drawing.Color.Red;
			this.cbDownColor.Location = new System.Drawing.Point(133, 59);
			this.cbDownColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cbDownColor.MoreColors = "More Colors...";
			this.cbDownColor.Name = "cbDownColor";
			this.cbDownColor.Size = new System.Drawing.Size(137, 28);
			this.cbDownColor.TabIndex = 1;
			this.cbDownColor.UseVisualStyleBackColor = true;
			// 
			// btPropose
			// 
			this.btPropose.Location = new System.Drawing.Point(16, 327);
			this.btPropose.Name = "btPropose";
			this.btPropose.Size = new System.Drawing.Size(157, 28);
			this.btPropose.TabIndex = 14;
			this.btPropose.Text = "Propose improvement";
			this.btPropose.UseVisualStyleBackColor = true;
			this.btPropose.Click += new System.EventHandler(this.btPropose_Click);
			// 
			// frmBarChartProperties
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(631, 370);
			this.Controls.Add(this.btPropose);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBarChartProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bar Series Properties";
			this.Shown += new System.EventHandler(this.frmBarChartProperties_Shown);
			this.VisibleChanged += new System.EventHandler(this.frmBarChartProperties_VisibleChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frm_HelpRequested);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
    #endregion

    #endregion

    private void frmBarChartProperties_VisibleChanged(object sender, System.EventArgs e)
    {
      // Initialize may leave Checked unchanged, so CheckedChanged never fires; calling the
      // handlers here keeps the selectors' enabled state in step with the boxes.
      chbSymbolFromChartProps_CheckedChanged(this, e);
      chbTimeFrameFromChartProps_CheckedChanged(this, e);

			// Selecting the text and focusing the control lets the user type a new symbol over the
			// old one at once.
			SymbolSelector.SelectTextBoxContents();

			SymbolSelector.Focus();
    }

    private void chbSymbolFromChartProps_CheckedChanged(object sender, System.EventArgs e)
    {
			// A checked box means the symbol comes from the main chart, so manual selection is
			// turned off.
			SymbolSelector.Enabled = !chbSymbolFromChartProps.Checked;
    }

    private void chbTimeFrameFromChartProps_CheckedChanged(object sender, System.EventArgs e)
    {
      TimeFrameSelector.Enabled = !chbTimeFrameFromChartProps.Checked;
    }

    private void cbBarStyle_SelectedValueChanged(object sender, System.EventArgs e)
    {
      // Line style applies only to "Line On Close" (index 1).
      lblLineStyle.Enabled = cbLineStyle.Enabled = (cbBarStyle.SelectedIndex == 1);
    }

    private void frmBarChartProperties_Shown(object sender, System.EventArgs e)
    {
			// Focus is set again once the form is shown.
			SymbolSelector.Focus();
    }

    private void btPropose_Click(object sender, System.EventArgs e)
    {
      // Opens the feature-proposal form for the charting tool.
      frmProposeFeature.Propose(FeatureType.Chartingtool);
      
    }
  }
}
