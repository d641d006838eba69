/*
 * Paints the 2D array Histogramm as a grid of cells. Each cell is shaded from white towards blue
 * by its value, and cells holding zero are left white. Dragging with the left mouse button selects
 * a rectangle of cells. Mouse handlers record pixel corners, UpdateRectangle turns them into cell
 * indices, and CorrectRegion clamps the result to the array bounds. SelectedRegion is therefore in
 * cell units, while IsInSelection reports whether the pointer is over that region in pixels.
 * Setting Histogramm recomputes the extremes that GetHotColor uses for shading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace AlveNia.MarketMap
{
	public partial class MarketMapControl : UserControl
	{
		public MarketMapControl()
		{
			InitializeComponent();
            Histogramm = new double[4, 4] {{ 1, 1, 0, 0 },
				{0,1,0,0},
				{0,1,1,0},
				{0,1,0,1}};
		}

        private double[,] m_Histo = null;
        
        [Browsable(false)]
        public double[,] Histogramm
        {
            get { return m_Histo; }
            set 
            { 
                m_Histo = value;
                // The extremes start from element [0,0], so an empty array throws here.
                m_Max = Histogramm[0, 0];
                m_Min = Histogramm[0, 0];
                double val;
                foreach (double d in Histogramm)
                {
                    val = d;
                    if ( m_Max < val)
                        m_Max = val;
                    if (m_Min > val)
                        m_Min = val;
                }
            }
        }

        private double m_Max;
        private double m_Min;

        private bool m_IsInSelection = false;
		public bool IsInSelection
		{
			get { return m_IsInSelection; }
		}

		private Point m_SelBeg = new Point(0, 0);
		private Point m_SelEnd = new Point(1, 1);
		/// <summary>
		/// Resets the selection to the single cell (0,0). It does not repaint and leaves the stored
		/// drag corners unchanged.
		/// </summary>
		public void ResetSelectedRegion()
		{
			m_SelectedRegion = new Rectangle( 0, 0, 1, 1 );
		}

		private Rectangle m_SelectedRegion = new Rectangle(0, 0, 1, 1);
		public Rectangle SelectedRegion
		{
			get { return m_SelectedRegion; }
		}        

		private void MarketMap_Paint(object sender, PaintEventArgs e)
		{
			// Gives the pixel width of one column: the width divided by the length of dimension 0.
			// For example, a width of 200 with 4 columns gives 50 pixels per column.
			double nCountX = this.Width / ((double)Histogramm.GetUpperBound( 0 ) + 1);
			double nCountY = this.Height / ((double)Histogramm.GetUpperBound( 1 ) + 1);

			Pen _pen = new Pen( new SolidBrush( Color.Gray ) );

			e.Graphics.FillRectangle( new SolidBrush( Color.White ), 0, 0, this.Width, this.Height );

			for (int i = 0; i <= Histogramm.GetUpperBound( 0 ); i++)
			{
				for (int j = 0; j <= Histogramm.GetUpperBound( 1 ); j++)
				{
					// The first index is the column (x) and the second is the row (y), so the
					// cell-unit rectangle can be tested directly.
					bool isSelected = m_SelectedRegion.Contains( i, j );
					// Zero cells that are not selected are skipped, and the white fill above shows
					// through.
					if (Histogramm[i, j] != 0 || isSelected)
					{
						Color hotTemp = GetHotColor(Histogramm[i, j], isSelected);
						// One extra pixel in each direction closes gaps left by rounding down to
						// whole pixels.
						Rectangle r = new Rectangle( (int)(i * nCountX), (int)(j * nCountY), (int)(nCountX + 1), (int)(nCountY + 1) );
						using (Brush b = new SolidBrush(hotTemp))
							e.Graphics.FillRectangle(b, r);
						// Outlines are drawn only for non-zero cells, and only when cells are
						// wider and taller than 4 pixels.
						if (nCountX > 4 && nCountY > 4 && Histogramm[i, j] != 0)
							e.Graphics.DrawRectangle( _pen, r );
					}
				}
			}

		}

		private Color GetHotColor( double value, bool isSelected )
		{
			// When every value is equal, a flat colour is returned, which avoids dividing by zero
			// below.
			if (m_Max == m_Min)
				if (isSelected)
					return Color.Linen;
				else
					return Color.White;
			else
			{
				// Each channel runs from the base level at the minimum value to the target colour
				// at the maximum. For example, an unselected cell halfway between the extremes,
				// with Blue as the target, gives red 127, green 127 and blue 255.
				double percentage = (value - m_Min) / (m_Max - m_Min);

				Color maxColor = Color.Black;
				if (isSelected)
					maxColor = Color.Magenta;
				else
					maxColor = Color.Blue;
				// This value is the starting brightness of each channel, not transparency.
				// Selected cells start at 240, so even their lowest values show as slightly grey.
				int alpha = 255;
				if (isSelected)
					alpha = 240;
				int red = (int)(alpha - (alpha - maxColor.R) * percentage);
				int green = (int)(alpha - (alpha - maxColor.G) * percentage);
				int blue = (int)(alpha - (alpha - maxColor.B) * percentage);
				return Color.FromArgb( red, green, blue );
			}
		}


		/// <summary>
		/// A left click starts a selection one pixel in size at the pointer.
		/// </summary>
		private void MarketMapControl_MouseDown( object sender, MouseEventArgs e )
		{
			if (e.Button == MouseButtons.Left)
			{
				m_SelBeg.X = e.X;
				m_SelBeg.Y = e.Y;
				m_SelEnd.X = e.X + 1;
				m_SelEnd.Y = e.Y + 1;
				UpdateRectangle();

				Invalidate();
			}
		}

        private void UpdateRectangle()
        {
            double nCountX = this.Width / ((double)Histogramm.GetUpperBound( 0 ) + 1);
            double nCountY = this.Height / ((double)Histogramm.GetUpperBound( 1 ) + 1);

            // Pixel corners are divided by the cell size to get cells, and the size counts both
            // end cells. For example, with 50-pixel cells, a drag from x 30 to 120 gives X 0 and
            // Width 3.
            m_SelectedRegion = new Rectangle((int)Math.Floor(Math.Min( m_SelBeg.X, m_SelEnd.X ) / nCountX),
                (int)Math.Floor(Math.Min( m_SelBeg.Y, m_SelEnd.Y ) / nCountY),
                (int)(Math.Max( m_SelBeg.X, m_SelEnd.X ) / nCountX) - (int)(Math.Min( m_SelBeg.X, m_SelEnd.X ) / nCountX) + 1,
                (int)(Math.Max( m_SelBeg.Y, m_SelEnd.Y ) / nCountY) - (int)(Math.Min( m_SelBeg.Y, m_SelEnd.Y ) / nCountY) + 1);
            CorrectRegion();
        }

		private void MarketMapControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Only the upper edges are checked. A negative coordinate from dragging left or up
				// is clamped later by CorrectRegion.
				if (e.X <= this.Width && e.Y <= this.Height)
				{
					m_SelEnd.X = e.X;
					m_SelEnd.Y = e.Y;
					UpdateRectangle();
					Invalidate();
				}
			}
			// The hover test runs on every move, whether or not a button is pressed.
			double nCountX = this.Width / ((double)Histogramm.GetUpperBound( 0 ) + 1);
			double nCountY = this.Height / ((double)Histogramm.GetUpperBound( 1 ) + 1);

			RectangleF r = new RectangleF( 
				(float)(m_SelectedRegion.X * nCountX), 
				(float)(m_SelectedRegion.Y * nCountY), 
				(float)(m_SelectedRegion.Width * nCountX), 
				(float)(m_SelectedRegion.Height * nCountY) );
			m_IsInSelection = r.Contains( e.X, e.Y );

		}

		/// <summary>
		/// First clamps the origin into the array's index range. It then shrinks Width and Height
		/// so that the region ends at the last index. For example, with 4 columns, X 2 and Width 5
		/// become Width 2.
		/// </summary>
		public void CorrectRegion()
		{
			if (m_SelectedRegion.X < 0)
				m_SelectedRegion.X = 0;
			if (m_SelectedRegion.Y < 0)
				m_SelectedRegion.Y = 0;
			if (m_SelectedRegion.X > Histogramm.GetUpperBound( 0 ) )
				m_SelectedRegion.X = Histogramm.GetUpperBound( 0 );
			if (m_SelectedRegion.Y > Histogramm.GetUpperBound( 1 ) )
				m_SelectedRegion.Y = Histogramm.GetUpperBound( 1 );

			if (m_SelectedRegion.Right > Histogramm.GetUpperBound( 0 ))
				m_SelectedRegion.Width = Histogramm.GetUpperBound( 0 ) - m_SelectedRegion.X + 1;
			if (m_SelectedRegion.Bottom > Histogramm.GetUpperBound( 1 ))
				m_SelectedRegion.Height = Histogramm.GetUpperBound( 1 ) - m_SelectedRegion.Y + 1;
		}
	}
}
