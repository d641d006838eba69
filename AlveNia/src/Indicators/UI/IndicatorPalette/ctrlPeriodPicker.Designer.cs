namespace AlveNia.Indicators.UI.IndicatorPalette
{
  partial class ctrlPeriodPicker
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.SuspendLayout();
      // 
      // ctrlPeriodPicker
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Name = "ctrlPeriodPicker";
      this.Size = new System.Drawing.Size(30, 21);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
