/*
 * Shows a confirmation dialog for a registered message unless the user ticked its "don't show
 * again" box earlier. Display looks the message up in MessagePool, fills the one shared static
 * form instance with its caption, text and icon, and shows it modally. Each button writes the
 * check box state back through MessageInfo.ShowAgain, which stores it in the registry, before
 * setting the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.UI
{
    public partial class frmDontShowAgain : Form
    {
        #region Fields

        private MessageInfo m_CurrentMessage;

        #endregion

        #region Constructor

        public frmDontShowAgain()
        {
            InitializeComponent();

            m_YesButton.Click += new EventHandler(m_YesButton_Click);
            m_NoButton.Click += new EventHandler(m_NoButton_Click);
            m_OkButton.Click += new EventHandler(m_OkButton_Click);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A suppressed message is never shown, and Yes is returned at once, so callers see a
        /// suppressed confirmation as agreed.
        /// </summary>
        public static DialogResult Display(MessageID id)
        {
            MessageInfo info = MessagePool.GetInfoByID(id);
            if (info.ShowAgain)
            {
                m_Instance.Text = info.Caption;

                m_Instance.rtMessage.Text = info.Message;

                Bitmap image = GetImageByIconType(info.IconType);

                // The picture box takes the bitmap's size, so the whole system icon is shown at
                // its own size.
                m_Instance.pictureBox1.Size = image.Size;
                m_Instance.pictureBox1.Image = image;

                // The button handlers write the check box state into this message, so it must be
                // set before ShowDialog.
                m_Instance.m_CurrentMessage = info;

                // Inside this branch ShowAgain is true, so the box always starts unchecked.
                m_Instance.m_DontShowCheckBox.Checked = !info.ShowAgain;

                // The same static instance is reused on every call, so each field the dialog shows
                // is set again above.
                return m_Instance.ShowDialog(Forms.Main);
            }

            return DialogResult.Yes;
        }

        #endregion

        #region Private Methods

        private void m_YesButton_Click(object sender, EventArgs e)
        {
            CheckDontShowAgain();

            DialogResult = DialogResult.Yes;
        }

        private void m_NoButton_Click(object sender, EventArgs e)
        {
            CheckDontShowAgain();

            DialogResult = DialogResult.No;
        }

        private void m_OkButton_Click(object sender, EventArgs e)
        {
            CheckDontShowAgain();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A ticked box stores ShowAgain false, which the setter saves as registry value 1; the
        /// registry is written only when the value changes.
        /// </summary>
        private void CheckDontShowAgain()
        {
            m_CurrentMessage.ShowAgain = !m_DontShowCheckBox.Checked;
        }

        /// <summary>
        /// Maps each of the three icon types to the matching system icon.
        /// </summary>
        private static Bitmap GetImageByIconType(IconType type)
        {
            Icon icon = null;

            switch (type)
            {
                case IconType.Error:
                    icon = SystemIcons.Error;
                    break;
                case IconType.Exclamation:
                    icon = SystemIcons.Exclamation;
                    break;
                case IconType.Warning:
                    icon = SystemIcons.Warning;
                    break;
            }

            return icon.ToBitmap();
        }
      
        #endregion

        #region Types

        public enum MessageID
        {
            ChartMountainMode,
            RenameSymbol
        }

        private enum ModeType
        {
            Confirmation,
            Notification
        }

        private enum IconType
        {
            Error,
            Warning,
            Exclamation
        }

        #endregion

    }
}
