/*
 * Small popup window with two colour buttons for the up and down bar colours of a BarStyleButton.
 * The location constructor copies the owner's current colours into the buttons. Each Changed event
 * writes the new colour back through the owner's setters, repaints the owner and returns focus to
 * the popup. The popup hides itself when it loses activation while neither colour drop-down is
 * open, or when Escape is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
    /// <summary>
    /// Summary description for Select color popup.
    /// </summary>
    public class BarStylePopup : PopupPanel
    {
        #region Data Members

        /// <summary>
        /// Set only by the location constructor; with the parameterless constructor it stays null.
        /// </summary>
        private BarStyleButton m_Owner;

        #endregion //Data Members

        #region Ctor/Dctor
        public BarStylePopup()
        {
            CommonInitializer();
        }

        public BarStylePopup( Point location, BarStyleButton owner ) : base( location )
        {
            CommonInitializer();
            m_Owner = owner;
            // These copies run after InitializeComponent, so they replace the designer's default
            // green and red.
            cbUpColor.Color = owner.UpColor;
            cbDownColor.Color = owner.DownColor;
        }

       #endregion // Ctor/Dctor
        #region Overridden Implementation

        #endregion



        private void CommonInitializer()
        {
            InitializeComponent();


        }

        private void cbUpColor_Changed(object sender, EventArgs e)
        {
            // Goes through the owner's setter, which stores the colour in the series only when the
            // owner is bound.
            m_Owner.UpColor = cbUpColor.Color;
            m_Owner.Refresh();
            this.Focus();
        }

        private void cbDownColor_Changed(object sender, EventArgs e)
        {
            m_Owner.DownColor = cbDownColor.Color;
            m_Owner.Refresh();
            this.Focus();
        }

        private void BarStylePopup_Deactivate(object sender, EventArgs e)
        {
            // Losing activation to an open colour drop-down is ignored, so the popup stays while a
            // colour is being picked.
            if (!cbUpColor.PanelVisible && !cbDownColor.PanelVisible) this.Hide();
        }

        private void BarStylePopup_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the popup in the same way a real loss of activation does.
            if (e.KeyCode == Keys.Escape) this.Hide();
        }
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion //Private Implementation

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Designer Generated Method

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbDownColor = new global::ColorButton.ColorButton();
			this.cbUpColor = new global::ColorButton.ColorButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(21, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Up";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Down";
			// 
			// cbDownColor
			// 
			this.cbDownColor.Automatic = "Automatic";
			this.cbDownColor.Color = System.Drawing.Color.Red;
			this.cbDownColor.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.cbDownColor.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.cbDownColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbDownColor.Location = new System.Drawing.Point(48, 41);
			this.cbDownColor.MoreColors = "More Colors...";
			this.cbDownColor.Name = "cbDownColor";
			this.cbDownColor.Size = new System.Drawing.Size(82, 23);
			this.cbDownColor.TabIndex = 3;
			this.cbDownColor.TabStop = false;
			this.cbDownColor.UseVisualStyleBackColor = true;
			this.cbDownColor.Changed += new System.EventHandler(this.cbDownColor_Changed);
			// 
			// cbUpColor
			// 
			this.cbUpColor.Automatic = "Automatic";
			this.cbUpColor.Color = System.Drawing.Color.Green;
			this.cbUpColor.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.cbUpColor.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.cbUpColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbUpColor.Location = new System.Drawing.Point(48, 10);
			this.cbUpColor.MoreColors = "More Colors...";
			this.cbUpColor.Name = "cbUpColor";
			this.cbUpColor.Size = new System.Drawing.Size(82, 23);
			this.cbUpColor.TabIndex = 2;
			this.cbUpColor.TabStop = false;
			this.cbUpColor.UseVisualStyleBackColor = true;
			this.cbUpColor.Changed += new System.EventHandler(this.cbUpColor_Changed);
			// 
			// BarStylePopup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(141, 76);
			this.Controls.Add(this.cbDownColor);
			this.Controls.Add(this.cbUpColor);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "BarStylePopup";
			this.Deactivate += new System.EventHandler(this.BarStylePopup_Deactivate);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BarStylePopup_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion



		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private ColorButton.ColorButton cbUpColor;
		private ColorButton.ColorButton cbDownColor;
		#endregion

	}
}
