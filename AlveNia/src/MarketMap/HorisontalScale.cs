/*
 * Draws a horizontal axis strip in one of two modes. In discrete mode the width is split into
 * equal slots, one for each entry in Names, and each slot is labelled with rotated text. In
 * numeric mode it draws a scale from Min to Max with ticks roughly every 100 pixels. A Selection
 * range is shaded: in slot indices for discrete mode, in value units for numeric mode. In numeric
 * mode its two ends are also labelled in boxes that are pushed apart when they overlap. The
 * property setters only store values and do not repaint, so callers must invalidate the control
 * after changing them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace AlveNia.MarketMap
{
	public partial class HorisontalScale : UserControl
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
                // Reading the first item means an empty list throws here. The loop keeps the
                // longest name, and on equal lengths the earliest one wins.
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

        private CoPair m_Selection = null;
        [Browsable(false)]
        public CoPair Selection
        {
            get { return m_Selection; }
            set { m_Selection = value; }
        }

        private string m_MaximumName = "XXX";

		public HorisontalScale()
		{
			InitializeComponent();
		}

        private void HorisontalScale_Paint(object sender, PaintEventArgs e)
        {
            Font f = new Font("Arial", 8);
            Brush b = new SolidBrush(Color.Black);
            Pen p = new Pen(b);
            Brush b_sel_bg = new SolidBrush(Color.Linen);
            Brush b_bg = new SolidBrush(this.BackColor);

            if (IsDescrete)
            {
                // Gives the share of the width for each slot. For example, a width of 150 with 3
                // names gives 50 pixels per slot.
                float width_descr = 1.0f / Names.Count;
                float width_px = this.Width * width_descr;

                // Slot lines and labels are skipped when a slot is 4 pixels or narrower. The right
                // border below is still drawn.
                if (width_px > 4)
                {
                    // The text height of a sample string is used as the thickness of a rotated
                    // label, so the labels can be centred across their slots.
                    SizeF sz = e.Graphics.MeasureString("XXX", f);

                    for (int i = 0; i < Names.Count; i++)
                    {
                        // Selection.Min is inclusive and Selection.Max is exclusive. For example,
                        // Min 1 and Max 3 shade slots 1 and 2.
                        if (Selection != null && i >= Selection.Min && i < Selection.Max)
                            e.Graphics.FillRectangle(b_sel_bg, width_px * i, 0, width_px, this.Height);
                        e.Graphics.DrawLine(p, width_px * i, 0, width_px * i, this.Height);

                        // Moves the origin to the bottom of the slot centre and turns it by -90
                        // degrees, so the text reads upward. ResetTransform must follow each
                        // label, or the transforms would add up over the slots.
                        e.Graphics.TranslateTransform(width_px * (i + 0.5f) - sz.Height / 2, this.Height);
                        e.Graphics.RotateTransform(-90);
                        e.Graphics.DrawString(Names[i], f, b, 0, 0);
                        e.Graphics.ResetTransform();
                    }
                }
                e.Graphics.DrawLine(p, this.Width - 1, 0, this.Width - 1, this.Height - 1);
            }
            else
            {
                CoPair sel_coords = null;
                if (Selection != null)
                {
                    // Maps values to pixels as Width*(v-Min)/(Max-Min). For example, Min 0, Max
                    // 100, width 200 and a selection of 25..50 give pixels 50..100.
                    sel_coords = new CoPair(this.Width * (Selection.Min - Min) / (Max - Min),
                       this.Width * (Selection.Max - Min) / (Max - Min));
                    e.Graphics.FillRectangle(b_sel_bg, (int)sel_coords.Min, 0, (int)(sel_coords.Max - sel_coords.Min), this.Height);

                    e.Graphics.DrawLine(p, (int)sel_coords.Min, 0, (int)sel_coords.Min, 5);
                    e.Graphics.DrawLine(p, (int)sel_coords.Max, 0, (int)sel_coords.Max, 5);
                }

                // Integer division gives one interval per 100 pixels. A width of 300 gives 3
                // intervals and 2 inner ticks, while a width under 200 gives no inner ticks.
                int NData = this.Width / 100;

                e.Graphics.DrawLine(p, 0, 0, 0, 5);
                // The second argument passed to ScaleNumber is always the opposite end of the pair
                // being formatted.
                string minString = CommonTypes.Forms.ScaleNumber(Min, Max);
                e.Graphics.DrawString(minString, f, b, 0, 5);

                e.Graphics.DrawLine(p, this.Width - 1, 0, this.Width - 1, 5);
                string maxString = CommonTypes.Forms.ScaleNumber(Max, Min);
                SizeF sz_max = e.Graphics.MeasureString(maxString, f);
                // The Max label is right-aligned so that it ends at the control's edge.
                e.Graphics.DrawString(maxString, f, b, this.Width - sz_max.Width, 5);

                double nStep = 1.0 / NData;
                for (int i = 1; i < NData; i++)
                {
                    // For a width of 300, the inner ticks fall at pixels 100 and 200, with values
                    // one third and two thirds of the way from Min to Max.
                    double curvalue = m_Min + (m_Max - m_Min) * nStep * i;
                    int pixNum = (int)(this.Width * nStep * i);
                    e.Graphics.DrawLine(p, pixNum, 0, pixNum, 5);
                    string scolurvalue = CommonTypes.Forms.ScaleNumber(curvalue, Max);

                    SizeF sz = e.Graphics.MeasureString(scolurvalue, f);
                    e.Graphics.DrawString(scolurvalue, f, b, pixNum - sz.Width / 2, 5);
                }

                if ( Selection != null)
                {
                    string seminString = CommonTypes.Forms.ScaleNumber(Selection.Min, Selection.Max);
                    SizeF szmine = e.Graphics.MeasureString(seminString, f);
                    string semaxString = CommonTypes.Forms.ScaleNumber(Selection.Max, Selection.Min);
                    SizeF szemax = e.Graphics.MeasureString(semaxString, f);

                    // Each box is centred on its selection edge and is one pixel larger than its
                    // text.
                    System.Drawing.Rectangle r_min = new Rectangle((int)(sel_coords.Min - szmine.Width / 2), 5, (int)szmine.Width + 1, (int)szmine.Height + 1);
                    System.Drawing.Rectangle r_max = new Rectangle((int)(sel_coords.Max - szemax.Width / 2), 5, (int)szemax.Width + 1, (int)szemax.Height + 1);

                    // A box that would stick out past either side is moved back inside the
                    // control.
                    if (r_min.Left < 0)
                        r_min.X = 0;
                    if (r_min.Right > this.Width)
                        r_min.X = (int)(this.Width - szmine.Width );

                    if (r_max.Left < 0)
                        r_max.X = 0;
                    if (r_max.Right > this.Width)
                        r_max.X = (int)(this.Width - szemax.Width);

                    // While the boxes overlap, the Min box moves left and the Max box moves right,
                    // 2 pixels per step. This stops once they no longer overlap, or once both are
                    // within 2 pixels of the edges.
                    while (r_min.IntersectsWith(r_max) && 
                        (r_min.Left > 2 || r_max.Right < this.Width - 2))
                    {
                        if (r_min.Left > 2)
                            r_min.X = r_min.X - 2;
                        if (r_max.Right < this.Width - 2)
                            r_max.X = r_max.X + 2;
                    }
                    
                    // The box is filled with the background colour first, so that ticks and tick
                    // labels behind it are hidden.
                    e.Graphics.FillRectangle(b_bg, r_min);
                    e.Graphics.DrawRectangle(p, r_min);
                    e.Graphics.DrawString(seminString, f, b, r_min);

                    e.Graphics.FillRectangle(b_bg, r_max);
                    e.Graphics.DrawRectangle(p, r_max);
                    e.Graphics.DrawString(semaxString, f, b, r_max);
                }                
            }
            // The top border is drawn in both modes.
            e.Graphics.DrawLine(p, 0, 0, this.Width, 0);
        }
	}
}
