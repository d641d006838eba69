/*
 * Draws a vertical axis strip, mirroring the horizontal scale turned on its side. Values increase
 * downward, with Min at the top. In discrete mode the height is split into one slot for each entry
 * in Names, with unrotated labels. In numeric mode ticks are placed roughly every 50 pixels. A
 * Selection is shaded, and in numeric mode its ends are labelled in boxes pushed apart vertically
 * when they overlap. The setters only store values, so callers must repaint after changing them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace AlveNia.MarketMap
{
	public partial class VerticalScale : UserControl
	{
        private double m_Min = 0;
        public double Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }

        private double m_Max = 100;
        public double Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }
        
        private IList<string> m_Names = new List<string>(new string[] { "one", "two" });
        public IList<string> Names
        {
            get { return m_Names; }
            set 
            {
                m_Names = value;
                // An empty list throws on reading the first item. The loop keeps the longest name,
                // and on equal lengths the first one wins.
                m_MaximumName = m_Names[0];                
                foreach (string s in m_Names)
                    if (s.Length > m_MaximumName.Length)
                        m_MaximumName = s;                
            }
        }

        private bool m_IsDescrete = false;
        public bool IsDescrete
        {
            get { return m_IsDescrete; }
            set { m_IsDescrete = value; }
        }

        private string m_MaximumName = "XXX";
        
        private CoPair m_Selection = null;
        [Browsable(false)]
        public CoPair Selection
        {
            get { return m_Selection; }
            set { m_Selection = value; }
        }

		public VerticalScale()
		{
			InitializeComponent();
		}

        private void VerticalScale_Paint(object sender, PaintEventArgs e)
        {
            Font f = new Font("Arial", 8);
            Brush b = new SolidBrush(Color.Black);
            Pen p = new Pen(b);
            Brush b_sel_bg = new SolidBrush(Color.Linen);
            Brush b_bg = new SolidBrush(this.BackColor);

            if (IsDescrete)
            {
                // Gives each slot's height. For example, a height of 370 with 2 names gives 185
                // pixels per slot.
                float width_descr = 1.0f / Names.Count;
                float width_px = this.Height * width_descr;
                
                // Slot lines and labels are drawn only when a slot is taller than 4 pixels. The
                // bottom border below is always drawn.
                if (width_px > 4)
                {
                    SizeF sz = e.Graphics.MeasureString("XXX", f);

                    for (int i = 0; i < Names.Count; i++)
                    {
                        // Slot indices from Selection.Min up to, but not including, Selection.Max
                        // are shaded.
                        if (Selection != null && i >= Selection.Min && i < Selection.Max)
                            e.Graphics.FillRectangle(b_sel_bg, 0, width_px * i, this.Width, width_px);
                        e.Graphics.DrawLine(p, 0, width_px * i, this.Width, width_px * i);
                        // The label is centred on the slot using the height of a sample string.
                        e.Graphics.DrawString(Names[i], f, b, 0, width_px * i + width_px / 2 - sz.Height / 2);
                    }
                }
                e.Graphics.DrawLine(p, 0, this.Height - 1, this.Width, this.Height - 1);
            }
            else
            {
                CoPair sel_coords = null;
                if (Selection != null)
                {
                    // Maps values to pixels as Height*(v-Min)/(Max-Min), measured from the top.
                    // For example, Min 0, Max 100, height 400 and a selection of 50..75 give
                    // pixels 200..300.
                    sel_coords = new CoPair(this.Height * (Selection.Min - Min) / (Max - Min),
                       this.Height * (Selection.Max - Min) / (Max - Min));                    
                    e.Graphics.FillRectangle(b_sel_bg, 0, (int)sel_coords.Min, this.Width, (int)( sel_coords.Max - sel_coords.Min ) );

                    e.Graphics.DrawLine(p, 0, (int)sel_coords.Min, 5, (int)sel_coords.Min);
                    e.Graphics.DrawLine(p, 0, (int)sel_coords.Max, 5, (int)sel_coords.Max );
                }

                // Integer division gives one interval per 50 pixels, so a height of 370 gives 7
                // intervals and 6 inner ticks.
                int NData = this.Height / 50;

                e.Graphics.DrawLine(p, 1, 0, 5, 0);
                string minString = CommonTypes.Forms.ScaleNumber(Min, Max);
                e.Graphics.DrawString(minString, f, b, 5, 0);

                e.Graphics.DrawLine(p, 0, this.Height - 1, 5, this.Height - 1);
                string maxString = CommonTypes.Forms.ScaleNumber(Max, Min);
                SizeF sz_max = e.Graphics.MeasureString(maxString, f);
                // The Max label is lifted by its own height, so that it sits above the bottom
                // edge.
                e.Graphics.DrawString(maxString, f, b, 5, this.Height - sz_max.Height);

                double nStep = 1.0 / NData;
                for (int i = 1; i < NData; i++)
                {
                    // For a height of 370 the step is one seventh, so tick 1 falls at pixel 52
                    // with value Min+(Max-Min)/7.
                    double curvalue = m_Min + (m_Max - m_Min) * nStep * i;
                    int pixNum = (int)(this.Height * nStep * i);
                    e.Graphics.DrawLine(p, 0, pixNum, 5, pixNum);
                    // Unlike the horizontal scale, the inner tick labels pass Min as the other end
                    // of the range.
                    string scolurvalue = CommonTypes.Forms.ScaleNumber(curvalue, Min);

                    SizeF sz = e.Graphics.MeasureString(scolurvalue, f);
                    e.Graphics.DrawString(scolurvalue, f, b, 5, pixNum - sz.Height / 2);
                }
                
                if (Selection != null)
                {
                    string seminString = CommonTypes.Forms.ScaleNumber(Selection.Min, Selection.Max);
                    SizeF szmine = e.Graphics.MeasureString(seminString, f);
                    string semaxString = CommonTypes.Forms.ScaleNumber(Selection.Max, Selection.Min);
                    SizeF szemax = e.Graphics.MeasureString(semaxString, f);
                                        
                    // Each box starts 5 pixels from the left edge and is centred vertically on its
                    // selection edge.
                    System.Drawing.Rectangle r_min = new Rectangle( 5, (int)(sel_coords.Min - szmine.Height / 2), (int)szmine.Width + 1, (int)szmine.Height + 1 );
                    System.Drawing.Rectangle r_max = new Rectangle( 5, (int)(sel_coords.Max - szemax.Height / 2), (int)szemax.Width + 1, (int)szemax.Height + 1 );

                    // A box that falls above or below the control is moved back inside it.
                    if (r_min.Top < 0)
                        r_min.Y = 0;
                    if (r_min.Bottom > this.Height)
                        r_min.Y = (int)(this.Height - szmine.Height);

                    if (r_max.Top < 0)
                        r_max.Y = 0;
                    if (r_max.Bottom > this.Height)
                        r_max.Y = (int)(this.Height - szemax.Height);

                    // While the boxes overlap, the Min box moves up and the Max box moves down, 2
                    // pixels per step. This stops once they separate, or once both are within 2
                    // pixels of the ends.
                    while (r_min.IntersectsWith(r_max) && 
                        (r_min.Top > 2 || r_max.Bottom < this.Height - 2))
                    {
                        if (r_min.Top > 2)
                            r_min.Y = r_min.Y - 2;
                        if (r_max.Bottom < this.Height - 2)
                            r_max.Y = r_max.Y + 2;
                    }
                    

                    // Filling with the background colour hides ticks and labels behind the box.
                    e.Graphics.FillRectangle(b_bg, r_min);
                    e.Graphics.DrawRectangle(p, r_min);
                    e.Graphics.DrawString(seminString, f, b, r_min);

                    e.Graphics.FillRectangle(b_bg, r_max);
                    e.Graphics.DrawRectangle(p, r_max);
                    e.Graphics.DrawString(semaxString, f, b, r_max);
                }
            }
            // The left border is drawn in both modes.
            e.Graphics.DrawLine(p, 0, 0, 0, this.Height);
        }
	}
}
