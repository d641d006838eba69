/*
 * Button that shows the bound series' symbol name as underlined text and on click opens a
 * SymbolPopup below itself. Symbol reads and writes the BarSeriesInfo of the drawing object. If
 * the series is set to use the main symbol, a write first asks the user for confirmation and
 * clears that setting on yes. The new symbol then triggers a calculation notification. SymbolName
 * falls back to ChartsDescr.Unknown when there is no bound object or no symbol.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AlveNia.Symbols;
using AlveNia.Charts.Core;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
    /// <summary>
    /// Summary description for SymbolButton.
    /// </summary>
    public class SymbolButton : BSFlatButton
    {
        #region Properties

        #region Symbol
        [Browsable(false)]
        public ISymbol Symbol
        {
            get
            {
                return DrawingObject != null ? DrawingObject.BarSeriesInfo.Symbol : null;
            }
            set
            {
                // Null values and an unbound button are ignored, so nothing is stored in either
                // case.
                if (DrawingObject != null && value != null)
                {
                    // A series that follows the main symbol must leave that mode before taking its
                    // own symbol; if the user declines, neither the symbol nor the flag changes.
                    if (DrawingObject.ConnectionInformation.bUseMainSymbol)
                    {
                        if (AlveNia.CommonTypes.Messenger.Confirmation(ChartsDescr.SameAsMainConfirmation))
                        {
                            DrawingObject.ConnectionInformation.bUseMainSymbol = false;
                        }
                        else
                        {
                            return;
                        }
                    }
                    DrawingObject.BarSeriesInfo.Symbol = value;
                    // This raises the calculation notification, where the colour setters in
                    // BarStyleButton raise the drawing one.
                    DrawingObject.NotifyCalculationPropertiesChanged();
                }
            }
        }

        public string SymbolName
        {
            get
            {
                return Symbol != null ? Symbol.Name : ChartsDescr.Unknown;
            }
        }

        #endregion // Symbol
        #endregion //Properties
        #region Ctor/Dctor

        public SymbolButton()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // DrawingObject is still null here, so the setter ignores this assignment.
            Symbol = null;

            // No Text is set; the name is drawn by OnPaint instead.
            this.TextAlign = ContentAlignment.MiddleLeft;
        }
        #endregion // Ctor/Dctor
        #region Protected Implementation

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // The size is fixed at 8 points in the control's font family, whatever the control's
            // own Font size is.
            Font textFont = new Font(Font.FontFamily, 8, FontStyle.Underline);
            Graphics g = pe.Graphics;
            SizeF textSize = g.MeasureString(SymbolName, textFont);
            // Centres one line of text vertically: Height 21 and text height 13 give y = (21-13)/2
            // = 4, with 2-pixel side margins.
            Rectangle rect = new Rectangle(new Point(2, (int)(Height - textSize.Height) / 2), new Size(Width - 4, (int)textSize.Height));
            g.DrawString(SymbolName, textFont, new SolidBrush(Color.Black), rect);
        }

        protected override void OnClick(EventArgs e)
        {
            // Opens the popup at the button's bottom-left corner in screen coordinates, the same
            // way BarStyleButton does; a Parent is required.
            Point location = Parent.PointToScreen(new Point(Left, Bottom));
            SymbolPopup popup = new SymbolPopup(location, this);
            popup.Show();
        }
        #endregion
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
