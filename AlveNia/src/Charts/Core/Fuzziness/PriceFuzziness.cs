/*
 * Computes a price-band width and draws a chart line with a translucent band around it whose
 * thickness is that width. The width is either set directly or derived from an indicator on the
 * assigned bar series, scaled by the multiplier; the setters for method, multiplier and series
 * recompute it whenever their value changes. DrawFuzzyLine turns the width into pixels through the
 * price axis, and the read/write members persist the settings.
 */
using System;

using System.Drawing;

using ReadWriteLib;

using AlveNia.Indicators;
using AlveNia.CommonTypes;
using AlveNia.Indicators.Library;

using AlveNia.Charts.GraphicsEngine;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;


namespace AlveNia.Charts.Core.Fuzziness
{
	internal class PriceFuzziness : IReadWritable
	{
		public enum Method { FixedPrice, Volatility, StdDeviation, AvgTrueRange, ChaikinVolatility };

		public PriceFuzziness( Method method, double koef ) 
		{
			m_Method = method;
			m_Koef = koef;
		}

		public PriceFuzziness()
		{
		}

		public PriceFuzziness(double fixedPrice)
		{
			SetFixedPriceRatio(fixedPrice);
		}

		private	bool	m_bEnabled = false;

		public bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; }
		}

		private	double	m_Koef		= 1.0;
		private	double	m_Ratio		= 0.0;
		private	Method	m_Method	= Method.FixedPrice;

		private	BarSeriesInfo	m_BarSeriesInfo = null;

		public double Ratio
		{
			get { return m_Ratio; }
		}

		public	Method	RatioCalcMethod
		{
			get { return m_Method; }
			set 
			{ 
				if ( m_Method != value )
				{
					m_Method = value;
					UpdateRatio();
				}
			}
		}

		public	double	Multiplier
		{
			get { return m_Koef; }
			set
			{
				if ( m_Koef != value )
				{ 
					m_Koef = value;
					UpdateRatio();
				}
			}
		}

		/// <summary>
		/// Sets the method field directly rather than through the property, so no recalculation
		/// runs and the given value becomes the width.
		/// </summary>
		public void SetFixedPriceRatio( double fp )
		{
			m_Method = Method.FixedPrice;
			m_Ratio = fp;
		}

		public BarSeriesInfo BarSeriesInfo
		{
			get { return m_BarSeriesInfo; }
			set 
			{ 
				// With no series stored yet, any assignment, including null, is taken and triggers
				// a recalculation.
				if ( m_BarSeriesInfo == null ||
					 !m_BarSeriesInfo.Equals(value) )
				{
					m_BarSeriesInfo = value;
					UpdateRatio();
				}
			}
		}

		public void DrawFuzzyLine( Point pt1, Point pt2, Color color, Canvas canvas, 
								   Rectangle drawRect, PriceAxis axis )
		{
			Point sp, ep;

			if ( pt1.X < pt2.X )
			{
				sp = pt1;
				ep = pt2;
			}
			else
			{
				sp = pt2;
				ep = pt1;
			}

			int	w = ep.X - sp.X;
			int h = ep.Y - sp.Y;

            double angle = Math.Atan2(h, w);
			// Pixel distance between price 0 and the width gives the band's vertical extent; a NaN
			// width yields no band.
			int	hh =  ( !double.IsNaN(m_Ratio) ) ? 
						 axis.Coord_To_Pixels(0.0, drawRect) - axis.Coord_To_Pixels(m_Ratio, drawRect)
						: 0;
			
			// Equals hh times cos(angle), the thickness measured across the line: at 0° it is all
			// of hh, at 60° it is half.
			int lineHeight = (int) Math.Abs(hh * Math.Sin( (Math.PI*0.5) - angle ) );
			
			// Moves the origin to the left end and rotates so the line lies along +X, letting the
			// rectangles be drawn in line coordinates.
			canvas.TranslateTransform(sp.X, sp.Y);
			canvas.RotateTransform( (angle*180)/Math.PI );

			int lineWidth = (int) Math.Sqrt( (double)w*w + (double)h*h );

			if (lineHeight > 0)
			{
				// Half the band, forced even: a lineHeight of 10 gives 4, and 12 gives 5, which
				// becomes 6.
				int colourHeight = Math.Max( 1, (lineHeight-1)/2 );
				if (colourHeight%2 == 1)
					colourHeight++;

				Color c = Color.FromArgb( 120, color );
				Rectangle rect, rect2;

				// The lower half fades from the colour at the line to transparent, and the upper
				// half does the reverse, so the band is strongest along the line.
				rect = new Rectangle( -1, 0, lineWidth+1, colourHeight );
				canvas.DrawGradientFilledRectangle( rect, c, Color.Transparent, 
													System.Drawing.Drawing2D.LinearGradientMode.Vertical);
  
				rect2 = new Rectangle( -1, -colourHeight, lineWidth+1, colourHeight );
				canvas.DrawGradientFilledRectangle( rect2, Color.Transparent, c, 
													System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			}

			float	oldPenWidth = canvas.Pen.Width;

			canvas.Pen.Width = 1.0f;
			canvas.Pen.Color = color;
			canvas.DrawLine( new Point( -1, 0 ), new Point( lineWidth+1, 0 ) );

			// Restores only the pen width; the transform is then cleared rather than restored.
			canvas.Pen.Width = oldPenWidth;
			canvas.ResetTransform();	
		}

		protected void	UpdateRatio()
		{
			// A fixed width or a missing series leaves the current width unchanged.
			if ( m_BarSeriesInfo == null ||
				 m_Method == Method.FixedPrice )
				return;

			BarSeriesProxy bproxy = m_BarSeriesInfo.Symbol.CreateBarProxy( m_BarSeriesInfo );

			TimeSeries	ts = null;
			IIndicator	ict;

			switch ( m_Method )
			{
				case ( Method.FixedPrice ):
					break;

				case ( Method.Volatility ) :
					m_Ratio = Volatility.Calculate( bproxy ) * m_Koef;
					break;

				case ( Method.StdDeviation ) :
					m_Ratio = StdDeviation.Calculate( bproxy ) * m_Koef;
					break;

				case ( Method.AvgTrueRange ) :
					ict = new AvgTrueRange();
					ts = ict.CalculateValue( new BarSeriesProxy[] { bproxy }, ict.DefaultFormalParameters );
					m_Ratio = ts.AverageValue * m_Koef;
					break;

				case ( Method.ChaikinVolatility ) :
					ict = new VolatilityChaikin();
					ts = ict.CalculateValue( new BarSeriesProxy[] { bproxy }, ict.DefaultFormalParameters );
					m_Ratio = ts.AverageValue * m_Koef;
					break;
			}
		}

		#region Read_Write implementation

		private ReadWriteHelper m_RW = null;

		public ReadWriteHelper RW_Helper
		{
			get 
			{
				if ( m_RW == null )
				{
					// Created on first access and reused afterwards.
					m_RW = new ReadWriteHelper( new WriteDelegate(Write), 
												new ReadDelegate(Read_v1));
				}

				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version( 1 ); }
		}

		public void Read_v1( ReadWriter rw )
		{
			rw.Read( "Enabled", ref m_bEnabled );
			rw.Read( "Koef",	ref m_Koef );
			rw.Read( "Ratio",	ref m_Ratio );
		
			// Read order matches the order used by Write.
			m_Method = (Method) rw.ReadEnum( "Method" );
		}

		public void Write( ReadWriter rw )
		{
			rw.Write( "Enabled", m_bEnabled );
			rw.Write( "Koef",	 m_Koef );	
			rw.Write( "Ratio",	 m_Ratio );
		
			rw.WriteEnum( "Method", m_Method );
		}


		#endregion
	}

	internal class TimeFuzziness
	{
		public TimeFuzziness()
		{
		}
	}
}
