using System;
using System.Windows.Forms;
using System.Drawing;

namespace AlveNia.CommonTypes.Controls
{
    /// <summary>
    /// Summary description for ExtComboBox.
    /// </summary>
    public class ExtComboBox : ComboBox
    {
        /// <summary>
        /// Holds designer-created components so Dispose can release them along with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Internal class to represent a separator in the combo.
        /// </summary>
        public class Separator
        {

            /// <summary>
            /// Instances carry no data; only the type is checked, so any Separator placed in Items
            /// draws as a grey line.
            /// </summary>
            public Separator()
            {
            }
        }

        /// <summary>
        /// Default constructor for the class.
        /// </summary>
        public ExtComboBox()
        {
            //
            // Required for designer support
            //
            InitializeComponent();
            //Set the draw item method to handle all the drawing of the combo.
            //Do this every time an item is drawn. This is done so that the style combo items are 
            //displayed for all instances ofthe combo items and not just the first one.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // Owner drawing is needed so Separator entries can be drawn as lines instead of their
            // ToString text.
            this.DrawItem += new DrawItemEventHandler(ExtComboBox_DrawItem);


        }

        /// <summary>
        /// Method that handles the rendering of the combobox items.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            e.DrawBackground();
            // Index is -1 when no item is being drawn, such as an empty edit area, so only the
            // background and focus are painted.
            if (e.Index < 0)
            {
                e.DrawFocusRectangle();
                return;
            }

            //Get the current item from the pertinent Event handler object--e.
            object item = this.Items[e.Index];
            //Get the Graphics object--g.
            Graphics g = e.Graphics;

            // The line is drawn at the vertical centre of the item; for bounds with top 20 and
            // bottom 35 it falls at y 27.
            if (item is Separator)
            {
                //If the class name is separator then the item is display as a separator line.
                //intCenter is saved because it will be used more than once.
                int intCenterVert = (e.Bounds.Top + e.Bounds.Bottom) / 2;
                // The line is inset 2 pixels from each side of the item bounds.
                g.DrawLine(new Pen(new SolidBrush(Color.Gray)),
                new Point(e.Bounds.Left + 2, intCenterVert),
                new Point(e.Bounds.Right - 2, intCenterVert));
            }
            else
            {
                //If the item is not a separator then the item text is drawn.
                string itemText = item.ToString();
                int centerVert =
     (int)g.MeasureString(itemText, this.Font).Height;
                // The text uses the item's own ForeColor so it stays readable against the
                // selected-item highlight.
                g.DrawString(itemText, this.Font, new SolidBrush(e.ForeColor), e.Bounds);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Event handler if the user selects and item changeing the current selection
        /// This  makes sure that the user has not selcted a seporator.
        /// By making sure the hoovers where the separator is isnt highlighted.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            //if the item is a separator then don't change the item to highlight(selecting a grayed line).
            if (this.SelectedItem is Separator)
            {
                // A separator is never left selected. It moves up one entry, or down one when it
                // is the first entry.
                if (this.SelectedIndex > 0)
                    this.SelectedIndex = this.SelectedIndex - 1;
                else
                    this.SelectedIndex = this.SelectedIndex + 1;
            }
            // The base event is raised after the move, so handlers see the adjusted selection.
            base.OnSelectedValueChanged(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
