using System;
namespace AlveNia.CommonTypes.UI
{
    public partial class frmDontShowAgain
    {
        private System.Windows.Forms.Button m_YesButton;
        private System.Windows.Forms.Button m_NoButton;
        private System.Windows.Forms.RichTextBox rtMessage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox m_DontShowCheckBox;
        private System.Windows.Forms.Button m_OkButton;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_YesButton = new System.Windows.Forms.Button();
            this.m_NoButton = new System.Windows.Forms.Button();
            this.rtMessage = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_DontShowCheckBox = new System.Windows.Forms.CheckBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_YesButton
            // 
            this.m_YesButton.Location = new System.Drawing.Point(63, 124);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(75, 23);
            this.m_YesButton.TabIndex = 0;
            this.m_YesButton.Text = "Yes";
            this.m_YesButton.UseVisualStyleBackColor = true;
            // 
            // m_NoButton
            // 
            this.m_NoButton.Location = new System.Drawing.Point(144, 124);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(75, 23);
            this.m_NoButton.TabIndex = 1;
            this.m_NoButton.Text = "No";
            this.m_NoButton.UseVisualStyleBackColor = true;
            // 
            // rtMessage
            // 
            this.rtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtMessage.Location = new System.Drawing.Point(62, 12);
            this.rtMessage.Name = "rtMessage";
            this.rtMessage.ReadOnly = true;
            this.rtMessage.Size = new System.Drawing.Size(208, 83);
            this.rtMessage.TabIndex = 2;
            this.rtMessage.Text = "<Message Text...>";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // m_DontShowCheckBox
            // 
            this.m_DontShowCheckBox.AutoSize = true;
            this.m_DontShowCheckBox.Location = new System.Drawing.Point(12, 101);
            this.m_DontShowCheckBox.Name = "m_DontShowCheckBox";
            this.m_DontShowCheckBox.Size = new System.Drawing.Size(172, 17);
            this.m_DontShowCheckBox.TabIndex = 4;
            this.m_DontShowCheckBox.Text = "Don't show this message again";
            this.m_DontShowCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Location = new System.Drawing.Point(104, 124);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 0;
            this.m_OkButton.Text = "Ok";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Visible = false;
            // 
            // frmDontShowAgain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 156);
            this.Controls.Add(this.m_NoButton);
            this.Controls.Add(this.m_YesButton);
            this.Controls.Add(this.m_DontShowCheckBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.rtMessage);
            this.Controls.Add(this.m_OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDontShowAgain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<Caption>";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static frmDontShowAgain m_Instance = new frmDontShowAgain();

        // =====================================================================================
        private static class MessagePool
        {
            private static System.Collections.Generic.Dictionary<MessageID, MessageInfo> m_Messages;

            static MessagePool()
            {
                m_Messages = new System.Collections.Generic.Dictionary<MessageID, MessageInfo>();

                MessageInfo info = new MessageInfo(MessageID.ChartMountainMode);
                info.Message = AlveNia.Charts.ChartsDescr.MountainWarning;
                info.Caption = CommonDescr.Warning;
                info.IconType = IconType.Warning;
                info.Type = ModeType.Confirmation;

                m_Messages.Add(MessageID.ChartMountainMode, info);

                info = new MessageInfo(MessageID.RenameSymbol);
                info.Message = AlveNia.Symbols.SymbolDescr.RenameSymbolWarning;
                info.Caption = CommonDescr.Warning;
                info.IconType = IconType.Warning;
                info.Type = ModeType.Confirmation;

                m_Messages.Add(MessageID.RenameSymbol, info);
            }

            public static MessageInfo GetInfoByID(MessageID id)
            {
                MessageInfo result = null;

                m_Messages.TryGetValue(id, out result);

                return result;
            }
        }

        // =====================================================================================
        private class MessageInfo
        {
            public const string RegistryRootKey = @"HKEY_CURRENT_USER\Software\AlveNia\Notices";

            #region Fields

            public string Message;
            public string Caption;
            public ModeType Type;
            public IconType IconType;

            private bool m_ShowAgain;
            private string m_RegistryKeyName;

            #endregion

            #region Constructor

            public MessageInfo(MessageID id)
            {
                m_RegistryKeyName = id.ToString();
                object value = Microsoft.Win32.Registry.GetValue(RegistryRootKey, m_RegistryKeyName, 0);

                m_ShowAgain = true;
                try
                {
                    int intValue = (int)value;
                    m_ShowAgain = (intValue == 1 ? false : true);
                }
                catch (Exception)
                {
                    m_ShowAgain = true;
                }
            }

            #endregion

            #region Properties

            public bool ShowAgain
            {
                get
                {
                    return m_ShowAgain;
                }
                set
                {
                    if (m_ShowAgain != value)
                    {
                        m_ShowAgain = value;

                        int registryValue = 0;
                        if (m_ShowAgain == false) registryValue = 1;

                        Microsoft.Win32.Registry.SetValue(RegistryRootKey, m_RegistryKeyName, registryValue);
                    }
                }
            }

            #endregion
        }
    }
}
