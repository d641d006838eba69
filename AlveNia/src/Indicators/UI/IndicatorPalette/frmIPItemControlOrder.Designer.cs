namespace AlveNia.Indicators.UI.IndicatorPalette
{
  partial class frmIPItemControlOrder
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.m_allItemsListBox = new ctrlDescriptorListBox();
      this.m_selectedItemsListBox = new ctrlDescriptorListBox();
      this.m_addAllButton = new System.Windows.Forms.Button();
      this.m_removeButton = new System.Windows.Forms.Button();
      this.m_removeAllButton = new System.Windows.Forms.Button();
      this.m_addButton = new System.Windows.Forms.Button();
      this.m_downButton = new System.Windows.Forms.Button();
      this.m_upButton = new System.Windows.Forms.Button();
      this.m_okButton = new System.Windows.Forms.Button();
      this.m_cancelButton = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // m_allItemsListBox
      // 
      this.m_allItemsListBox.FormattingEnabled = true;
      this.m_allItemsListBox.ItemHeight = 16;
      this.m_allItemsListBox.Location = new System.Drawing.Point(16, 31);
      this.m_allItemsListBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_allItemsListBox.Name = "m_allItemsListBox";
      this.m_allItemsListBox.Size = new System.Drawing.Size(193, 228);
      this.m_allItemsListBox.TabIndex = 0;
      // 
      // m_selectedItemsListBox
      // 
      this.m_selectedItemsListBox.FormattingEnabled = true;
      this.m_selectedItemsListBox.ItemHeight = 16;
      this.m_selectedItemsListBox.Location = new System.Drawing.Point(280, 31);
      this.m_selectedItemsListBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_selectedItemsListBox.Name = "m_selectedItemsListBox";
      this.m_selectedItemsListBox.Size = new System.Drawing.Size(193, 228);
      this.m_selectedItemsListBox.TabIndex = 5;
      // 
      // m_addAllButton
      // 
      this.m_addAllButton.Location = new System.Drawing.Point(228, 114);
      this.m_addAllButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_addAllButton.Name = "m_addAllButton";
      this.m_addAllButton.Size = new System.Drawing.Size(37, 28);
      this.m_addAllButton.TabIndex = 2;
      this.m_addAllButton.Text = ">>";
      this.m_addAllButton.UseVisualStyleBackColor = true;
      // 
      // m_removeButton
      // 
      this.m_removeButton.Location = new System.Drawing.Point(228, 150);
      this.m_removeButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_removeButton.Name = "m_removeButton";
      this.m_removeButton.Size = new System.Drawing.Size(37, 28);
      this.m_removeButton.TabIndex = 3;
      this.m_removeButton.Text = "<";
      this.m_removeButton.UseVisualStyleBackColor = true;
      // 
      // m_removeAllButton
      // 
      this.m_removeAllButton.Location = new System.Drawing.Point(228, 186);
      this.m_removeAllButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_removeAllButton.Name = "m_removeAllButton";
      this.m_removeAllButton.Size = new System.Drawing.Size(37, 28);
      this.m_removeAllButton.TabIndex = 4;
      this.m_removeAllButton.Text = "<<";
      this.m_removeAllButton.UseVisualStyleBackColor = true;
      // 
      // m_addButton
      // 
      this.m_addButton.Location = new System.Drawing.Point(228, 79);
      this.m_addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_addButton.Name = "m_addButton";
      this.m_addButton.Size = new System.Drawing.Size(37, 28);
      this.m_addButton.TabIndex = 1;
      this.m_addButton.Text = ">";
      this.m_addButton.UseVisualStyleBackColor = true;
      // 
      // m_downButton
      // 
      this.m_downButton.Image = Icons.arrow_down_green;
      this.m_downButton.Location = new System.Drawing.Point(483, 145);
      this.m_downButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_downButton.Name = "m_downButton";
      this.m_downButton.Size = new System.Drawing.Size(35, 31);
      this.m_downButton.TabIndex = 7;
      this.m_downButton.UseVisualStyleBackColor = true;
      // 
      // m_upButton
      // 
      this.m_upButton.Image = Icons.arrow_up_green;
      this.m_upButton.Location = new System.Drawing.Point(483, 107);
      this.m_upButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_upButton.Name = "m_upButton";
      this.m_upButton.Size = new System.Drawing.Size(35, 31);
      this.m_upButton.TabIndex = 6;
      this.m_upButton.UseVisualStyleBackColor = true;
      // 
      // m_okButton
      // 
      this.m_okButton.Location = new System.Drawing.Point(161, 276);
      this.m_okButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_okButton.Name = "m_okButton";
      this.m_okButton.Size = new System.Drawing.Size(100, 28);
      this.m_okButton.TabIndex = 8;
      this.m_okButton.Text = "OK";
      this.m_okButton.UseVisualStyleBackColor = true;
      // 
      // m_cancelButton
      // 
      this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_cancelButton.Location = new System.Drawing.Point(269, 276);
      this.m_cancelButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.m_cancelButton.Name = "m_cancelButton";
      this.m_cancelButton.Size = new System.Drawing.Size(100, 28);
      this.m_cancelButton.TabIndex = 9;
      this.m_cancelButton.Text = "Cancel";
      this.m_cancelButton.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(16, 11);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(106, 17);
      this.label1.TabIndex = 3;
      this.label1.Text = "Available items:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(279, 11);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(111, 17);
      this.label2.TabIndex = 3;
      this.label2.Text = "Displayed items:";
      // 
      // frmIPItemControlOrder
      // 
      this.AcceptButton = this.m_okButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_cancelButton;
      this.ClientSize = new System.Drawing.Size(532, 319);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.m_cancelButton);
      this.Controls.Add(this.m_okButton);
      this.Controls.Add(this.m_removeAllButton);
      this.Controls.Add(this.m_removeButton);
      this.Controls.Add(this.m_upButton);
      this.Controls.Add(this.m_downButton);
      this.Controls.Add(this.m_addButton);
      this.Controls.Add(this.m_addAllButton);
      this.Controls.Add(this.m_selectedItemsListBox);
      this.Controls.Add(this.m_allItemsListBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmIPItemControlOrder";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Indicator Palette - Displayed Items";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private ctrlDescriptorListBox m_allItemsListBox;
    private ctrlDescriptorListBox m_selectedItemsListBox;
    private System.Windows.Forms.Button m_addAllButton;
    private System.Windows.Forms.Button m_removeButton;
    private System.Windows.Forms.Button m_removeAllButton;
    private System.Windows.Forms.Button m_addButton;
    private System.Windows.Forms.Button m_downButton;
    private System.Windows.Forms.Button m_upButton;
    private System.Windows.Forms.Button m_okButton;
    private System.Windows.Forms.Button m_cancelButton;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
  }
}
