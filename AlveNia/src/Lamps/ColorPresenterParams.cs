/*
 * Holds the rules that turn a number into a display colour in one of three modes: one colour
 * shaded across [Down, Up], two colours split at threshold G0, or two colours with a white band
 * between G0 and G1. While AutoCalc is off, the setters keep the thresholds strictly inside (Down,
 * Up), and changing Type or turning AutoCalc off recomputes thresholds or bounds to fit. GetColor
 * picks the mode and delegates to the static shading helpers. The converter and modal editor below
 * expose an instance in property grids, and the IReadWritable members persist it.
 */
using System;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using ReadWriteLib;


namespace AlveNia.Lamps
{
	/// <summary>
	/// Описывает правила оформления данных при графическом представлении.
	/// В простейшем случае (ColorPresentType.OnePole) 
	/// любым значениям, находящимся в диапазоне [Down-Up]
	/// соответствует цвет (значения, которые выходят за границы, принимают граничные значения):
	/// Color1
	/// При этом чем больше значение, тем более насыщен цвет.
	/// В случае ColorPresentType.TwoPole
	/// значения выше G0 получают цвет Color1,
	/// значения ниже G0 получают цвет Color2.
	/// При этом чем дальше значение от G0, тем более насыщен цвет.
	/// G0 делит промежуток от Down до Up
	/// (при ручной настройке по умолчанию ставится (Up+Down)/2)
	/// </summary>
	[EditorAttribute(typeof(ColrPresenterParamsEditor), typeof(UITypeEditor))]
	[TypeConverterAttribute(typeof(ColrPresenterParamsConverter))]
	[Serializable]
	public class ColorPresenterParams	:	ICloneable,	IReadWritable
	{
		public enum ColorPresentType	{ OnePole, TwoPole, ThreePole };

		private	ColorPresentType	m_Type	= ColorPresentType.TwoPole;

		private double m_G0					= 0.0;
		private double m_G1					= 0.0;

		private double m_Up					= 1.0;
		private double m_Down				= 0.0;

		private bool  m_AutoCalc			= true;

		private Color  m_Color1				= Color.Green;	
		private Color  m_Color2				= Color.Red;

		private static Font m_sf			= null;

		public override string ToString()
		{
			string sUp,sDown;
			// Bounds beyond ±7e+25 are shown as infinite, and in auto mode both are shown as
			// "auto" whatever their values.
			if(m_Down < - 7e+25) sDown = "-inf";
				else sDown	= m_Down.ToString();
			if(m_Up > 7e+25) sUp	= "inf";
				else sUp	= m_Up.ToString();
			if(m_AutoCalc) sDown = sUp = "auto";

			switch(m_Type)
			{
			case ColorPresentType.OnePole:
                return String.Format(LampsDescr.OnePoleRepresent, sDown, sUp);
			
			case ColorPresentType.TwoPole:
				return String.Format(LampsDescr.TwoPoleRepresent, sDown, m_G0, sUp);

			case ColorPresentType.ThreePole:
                return String.Format(LampsDescr.ThreePoleRepresent, sDown, m_G0, m_G1, sUp);
			}
			return "";
		}
		
		private	ReadWriteHelper	m_RW	= null;

		public ColorPresenterParams()
		{
			// m_Type already starts as TwoPole, so this assignment returns early and changes
			// neither colours nor thresholds.
			Type = ColorPresentType.TwoPole;
		}

		public ColorPresenterParams(double g)
		{
			Type		= ColorPresentType.TwoPole;
			AutoCalc	= true;
			// With AutoCalc on, G0 is stored without checking it against Down and Up.
			G0			= g;
		}

		#region Check values at set
		
		public ColorPresentType Type
		{
			get { return m_Type; }
			set 
			{
				// Returning early on an unchanged type keeps colours the user chose; any real
				// change resets them for the new mode.
				if(m_Type == value) return;
				m_Type = value;
				switch(m_Type)
				{
				case ColorPresentType.OnePole:
					Color1 = Color.Black;
					break;
				case ColorPresentType.TwoPole:
					if( !AutoCalc)
					{
						// Puts G0 at the middle of the current range: Down 0 and Up 6 give G0 = 3.
						m_G0	= m_Down + (m_Up - m_Down)/2;
					}
					Color1	= Color.Green;
					Color2	= Color.Red;
					break;
				case ColorPresentType.ThreePole:
					if( !AutoCalc)
					{
						// Puts the thresholds a third of the range either side of the middle: Down
						// 0 and Up 6 give G0 = 1 and G1 = 5.
						m_G0	= m_Down + (m_Up - m_Down)/2 - (m_Up - m_Down)/3;
						m_G1	= m_Down + (m_Up - m_Down)/2 + (m_Up - m_Down)/3;
					}
					Color1	= Color.CornflowerBlue;
					Color2	= Color.Pink;
					break;
				}
			
			}
		}

		public double Up
		{
			get { return m_Up; }
			set 
			{
				// Checks run only in manual mode. In TwoPole the new Up must exceed G0, in
				// ThreePole it must exceed G1, and OnePole accepts any value.
				if( !AutoCalc)
				{
					switch(m_Type)
					{
					case ColorPresentType.TwoPole:
						if(value <= m_G0) throw new Exception(LampsDescr.ColorUp);
						break;
					case ColorPresentType.ThreePole:
						if(value <= m_G1) throw new Exception(LampsDescr.ColorUp);
						break;
					}
				}
				m_Up = value;
			}
		}
		
		public double Down
		{
			get { return m_Down; }
			set 
			{
				// In both TwoPole and ThreePole the new Down must stay below G0.
				if( !AutoCalc)
				{
					switch(m_Type)
					{
					case ColorPresentType.TwoPole:
						if( value >= m_G0) throw new Exception(LampsDescr.ColorDown);
						break;
					case ColorPresentType.ThreePole:
						if( value >= m_G0) throw new Exception(LampsDescr.ColorDown);
						break;
					}
				}
				m_Down = value;
			}
		}

		public double G0
		{
			get { return m_G0; }
			set 
			{
				switch(m_Type)
				{
				case ColorPresentType.OnePole:
					break;
				case ColorPresentType.TwoPole:
					// In manual mode G0 must lie strictly between Down and Up; OnePole stores it
					// unchecked.
					if( !AutoCalc && (m_Down >= value || m_Up <= value)) 
						throw new Exception(LampsDescr.ColorG);
					break;
				case ColorPresentType.ThreePole:
					if( !AutoCalc && (m_Down >= value || m_Up <= value)) 
						throw new Exception(LampsDescr.ColorG);
					break;
				}
				m_G0 = value;
			}
		}

		public double G1
		{
			get { return m_G1; }
			set 
			{
				switch(m_Type)
				{
				case ColorPresentType.TwoPole:
					break;
				// G1 is range-checked only for ThreePole in manual mode and is not compared with
				// G0 here; SetG1G2 is the setter that checks their order.
				case ColorPresentType.ThreePole:
					if( !AutoCalc && (m_Down >= value || m_Up <= value)) 
						throw new Exception(LampsDescr.ColorG);
					break;
				}
				m_G1 = value;
			}
		}

		public void SetG1G2(double g1,double g2)
		{
			if( !AutoCalc)
			{
				if(g1 >= m_Up || g1 <= m_Down) throw new Exception(LampsDescr.ColorG);
				if(g2 >= m_Up || g2 <= m_Down) throw new Exception(LampsDescr.ColorG);
			}
			// The order check applies even in auto mode, and equal thresholds pass. g1 becomes G0
			// and g2 becomes G1.
			if(g1>g2) throw new Exception(LampsDescr.ColorG1amallG2);
			
			m_G0 = g1;
			m_G1 = g2;
		}

		public bool AutoCalc
		{
			get { return m_AutoCalc; }
			set 
			{
				// Only the switch from auto to manual rewrites the bounds, putting them one unit
				// outside the thresholds so the manual checks hold. G0 = 0 in TwoPole gives Down
				// -1 and Up 1, and OnePole resets to [0, 1].
				if( m_AutoCalc && !value)
				{
					switch(m_Type)
					{
					case ColorPresentType.OnePole:
						m_Up = 1;
						m_Down = 0;
						break;
					case ColorPresentType.TwoPole:
						m_Up = m_G0 + 1;
						m_Down = m_G0 - 1;
						break;
					case ColorPresentType.ThreePole:
						m_Up = m_G1 + 1;
						m_Down = m_G0 - 1;
						break;
					}
				}
				m_AutoCalc = value; 
			}
		}

		public Color Color1
		{
			get { return m_Color1; }
			set { m_Color1 = value; }
		}
		
		public Color Color2
		{
			get { return m_Color2; }
			set { m_Color2 = value; }
		}
        #endregion
		

		public Color GetColor(double value)
		{
			// inc moves a bound away from the value or threshold it equals, so the helpers'
			// divisions by (b - a), (a - g) or (g - b) are not by zero in those cases.
			double	inc	= 0.000001;
			switch(m_Type)
			{
			case ColorPresentType.OnePole:
				return GetOnePoleColor(Color1,value, (m_Down == value) ? (value - inc) : m_Down, (m_Up == value) ? (value + inc) : m_Up);
			case ColorPresentType.TwoPole:
				// In auto mode, bounds that do not lie on both sides of G0 are replaced by G0 ±
				// inc, so values on either side still get a shade.
				if(m_AutoCalc) return GetTwoPoleColor(value,(m_Down < m_G0) ? m_Down : m_G0 - inc, (m_Up > m_G0) ? m_Up : m_G0 + inc, m_G0, Color1, Color2);
				return GetTwoPoleColor(value,m_Down, m_Up, m_G0, Color1, Color2);
			case ColorPresentType.ThreePole:
				if(m_AutoCalc) return GetThreePoleColor(value,(m_Down < m_G0) ? m_Down - inc: m_G0 - inc, (m_Up > m_G1) ? m_Up + inc : m_G1 + inc, m_G0, m_G1, Color1, Color2);
				return GetThreePoleColor(value,m_Down, m_Up, m_G0, m_G1, Color1, Color2);
			}
			return Color.White;
		}

		public object Clone()
		{
			// m_RW is cleared so that the clone's RW_Helper builds a new helper around the clone
			// instead of sharing the one built around the original.
			ColorPresenterParams p = (ColorPresenterParams)MemberwiseClone();
			p.m_RW = null;
			return p;
		}

		public static Font SystemFont
		{
			get 
			{
				// Created on first use and shared by all instances.
				if(m_sf==null)
					m_sf = new Font(FontFamily.GenericSerif, 12);
				return m_sf;
			}
		}
		public static Color GetOnePoleColor(Color monochromeColor, double value, 
			double a, double b)
		{
			if(value > b) value = b;
			if(value < a) value = a;

			// y is the clamped value's fraction of [a, b]: 0 gives white and 1 gives the full
			// colour. For example, green (0, 128, 0) at y = 0.5 gives (127, 191, 127).
			double y = (value - a)/(b - a);
			int r = (int)(255 - (255 - monochromeColor.R)*y);
			int g = (int)(255 - (255 - monochromeColor.G)*y);
			int bl = (int)(255 - (255 - monochromeColor.B)*y);
			// Any channel outside 0 to 255 is set to 0.
			if(r < 0 || r > 255) r = 0;
			if(g < 0 || g > 255) g = 0;
			if(bl < 0 || bl > 255) bl = 0;
			return Color.FromArgb(r,g,bl);
		}
		
		public static Color GetTwoPoleColor(double value, double a, double b,
			double g)
		{
			return GetTwoPoleColor(value, a, b, g, Color.Green, Color.Red);
		}

		public static Color GetTwoPoleColor(double value, double a, double b,
			double g, Color col1, Color col2)
		{
			if(value > b) value = b;
			if(value < a) value = a;

			// f is negative below g and positive above, scaled by the distance to the bound on
			// that side. With a = -1, g = 0 and b = 1, value 0.5 gives f = -0.5 / -1 = 0.5, a
			// half-strength col1, and value -1 gives f = -1, the full col2.
			double f = 0;//от -1 до 1
			if(value < g)
				f = (g - value) / (a - g);
			else
				f = (g - value) / (g - b);

			if(f > 0)
				return GetOnePoleColor(col1, f, 0, 1);
			else
				return GetOnePoleColor(col2,-f,0,1);
		}

		public static Color GetThreePoleColor(double value, double a, double b,
			double g1, double g2)
		{
			return GetThreePoleColor(value, a, b, g1, g2, Color.Green, Color.Red);
		}
		

		public static Color GetThreePoleColor(double value, double a, double b,
			double g1, double g2, Color col1, Color col2)
		{
			if(value > b) value = b;
			if(value < a) value = a;

			// The white band is [g1, g2] inset by an eighth of the gap at each end. With g1 = 1
			// and g2 = 5 it is [1.5, 4.5]; below it col2 deepens toward a, and above it col1
			// deepens toward b.
			double b4 = (g2 - g1)/8;
			double f = 0;//-1 to 1
			double border = g1 + b4;
		
			if(value < border)//Светло красный-темно красный
			{
				f = (border - value) / (border - a);
				return  GetOnePoleColor(col2,f,0,1);
			}
			else
				if(value > (border = g2 - b4))//Светло зеленый-темно зеленый
			{
				// value is above border here, so f is negative and is negated before shading.
				f = (border - value) / (b - border);
				return GetOnePoleColor(col1,-f,0,1);
			}
			else
				return Color.White;
		}

		#region IReadWritable
		public ReadWriteHelper RW_Helper
		{
			get 
			{
				if(m_RW==null)
				{
					m_RW = new ReadWriteHelper(this);
				}
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version(1); }
		}

		public void Read_v1(ReadWriter rw)
		{				
			// Fields are assigned directly, so values read back skip the setter checks and the
			// colour resets done by Type.
			m_Type		= (ColorPresentType)rw.ReadEnum("Type");

			rw.Read("G0",		ref	m_G0);
			rw.Read("G1",		ref	m_G1);
			rw.Read("Up",		ref	m_Up);
			rw.Read("Down",		ref	m_Down);
			rw.Read("AutoCalc", ref m_AutoCalc);

			m_Color1			= rw.ReadColor("Color1");
			m_Color2			= rw.ReadColor("Color2");
		}	
		
		public void Write(ReadWriter rw)
		{
			// The keys written here are the same ones Read_v1 reads.
			rw.WriteEnum("Type",  m_Type);

			rw.Write("G0",		m_G0);
			rw.Write("G1",		m_G1);
			rw.Write("Up",		m_Up);
			rw.Write("Down",	m_Down);
			rw.Write("AutoCalc",m_AutoCalc);

			rw.Write("Color1",	m_Color1);
			rw.Write("Color2",	m_Color2);
		}
		#endregion
	}

		
	/// <summary>
	/// Converter class from Presenter params to string
	/// </summary>
	internal class ColrPresenterParamsConverter	:	TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context,
			Type destinationType) 
		{
			if (destinationType == typeof(string)) 
				return true;
			return base.CanConvertTo(context, destinationType);
		}
		  	    
		
		public override object ConvertTo(ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value,
			Type destinationType) 
		{
			if (destinationType == typeof(string) && 
				value is ColorPresenterParams) 
			{
				// Gives the same summary text as ColorPresenterParams.ToString for display in a
				// property grid.
				return value.ToString();
			}
    	return base.ConvertTo(context, culture, value, destinationType);
		}
	}
		
    
	/// <summary>
	/// Presenter Params editor class
	/// </summary>
	internal class ColrPresenterParamsEditor	: UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext con)
		{
			return UITypeEditorEditStyle.Modal; 
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext con, IServiceProvider provider, object obj)
		{
			// When the dialog returns null, the original object is kept as the edited value.
			ColorPresenterParams p = ColorPresentEditor.DoEditParams((ColorPresenterParams)obj);
			if(p != null) return p;
			return obj; 
		}
	}
}
