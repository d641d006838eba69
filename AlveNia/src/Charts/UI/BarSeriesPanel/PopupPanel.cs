/*
 * Base form for the panel's popups: a fixed dialog with no minimize, maximize or control box, kept
 * out of the taskbar and on top. The Point constructor places the form at a given screen point.
 * OnShown then moves it back left and up just enough that its right and bottom edges stay within
 * the primary screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
    /// <summary>
    /// Summary description for a base class of popup panels.
    /// </summary>
    public class PopupPanel : System.Windows.Forms.Form
    {

        #region Ctor/Dctor
        public PopupPanel( )
        {
			CommonInitializer();
        }

        public PopupPanel( Point pt )
        {
			CommonInitializer();
            CenterToScreen();
            // StartPosition must be Manual for the Location assigned next to be used when the form
            // is shown.
            StartPosition = FormStartPosition.Manual;
            Location = pt;
        }
         #endregion // Ctor/Dctor
		#region Overridden Implementation
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Point pt = Location;
            // Example: screen width 1920, form width 150 and X 1850 give X = min(1770, 1850) =
            // 1770. Only the right and bottom edges are checked, and only against the primary
            // screen.
            pt.X = Math.Min(Screen.PrimaryScreen.Bounds.Width - Width, pt.X);
            pt.Y = Math.Min(Screen.PrimaryScreen.Bounds.Height - Height, pt.Y);
            Location = pt;
        }
		#endregion
        private void CommonInitializer()
        {
             // This call is required by the Windows Form Designer.
            InitializeComponent();
            // A derived form's own InitializeComponent runs after this base constructor, so values
            // it sets, such as the border style in BarStylePopup, replace these.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
