/*
 * Dialog that hosts the training settings control with OK and Cancel buttons. OK copies the
 * control's Settings into Trainer.Instance.Settings and closes with OK, while Cancel closes
 * without saving. On Load the height follows Trainer.State, matching the control, which hides its
 * start-time box while training is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.TrainingMode.UI
{
    public class frmTrainingModeSettings : Form
    {
        private Size m_InitialSize;
        private Point m_InitialOKButtonLocation;
        private Point m_InitialCancelButtonLocation;
        private ctrlTrainingModeSettings ctrlSettings;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.ComponentModel.IContainer components = null;

        public frmTrainingModeSettings()
        {
            InitializeComponent();

            m_OkButton.Click += new EventHandler(m_OkButton_Click);
            m_CancelButton.Click += new EventHandler(m_CancelButton_Click);
            
            // Captured right after InitializeComponent, so Load can restore the designer size when
            // training is off.
            m_InitialSize = Size;
            m_InitialOKButtonLocation = m_OkButton.Location;
            m_InitialCancelButtonLocation = m_CancelButton.Location;

            Load += new EventHandler(frmTrainingModeSettings_Load);
        }

        private void frmTrainingModeSettings_Load(object sender, EventArgs e)
        {
            // Shrinks by the height of the hidden start-time box; the bottom-anchored buttons move
            // up with the bottom edge. Other states keep the current size.
            if (Trainer.State == TrainingState.On)
            {
                int iGroupBoxHeigth = ctrlSettings.StartTimeGroupBoxHeigth;
                this.Height = m_InitialSize.Height - iGroupBoxHeigth;
            }
            else if (Trainer.State == TrainingState.Off)
            {
                this.Size = m_InitialSize;
            }
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Saves before closing; Cancel never touches the trainer.
        /// </summary>
        private void m_OkButton_Click(object sender, EventArgs e)
        {
            Trainer.Instance.Settings = ctrlSettings.Settings;
            DialogResult = DialogResult.OK;
        }

        public void SetStartingTime(DateTime dt)
        {
            ctrlSettings.SetStartingTime(dt);
        }

        private void frm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Pressing F1 on the dialog opens this help topic.
            AlveNia.CommonTypes.Forms.Main.ShowHelp("starting_the_trading_mode.htm");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctrlSettings = new AlveNia.TrainingMode.UI.ctrlTrainingModeSettings();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ctrlSettings
            // 
            this.ctrlSettings.Location = new System.Drawing.Point(16, 15);
            this.ctrlSettings.Margin = new System.Windows.Forms.Padding(5);
            this.ctrlSettings.Name = "ctrlSettings";
            this.ctrlSettings.Size = new System.Drawing.Size(407, 202);
            this.ctrlSettings.TabIndex = 0;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_OkButton.Location = new System.Drawing.Point(103, 225);
            this.m_OkButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 28);
            this.m_OkButton.TabIndex = 1;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(211, 225);
            this.m_CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 28);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // frmTrainingModeSettings
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(443, 268);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.ctrlSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTrainingModeSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Training Mode Options";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frm_HelpRequested);
            this.ResumeLayout(false);

        }
    }
}
