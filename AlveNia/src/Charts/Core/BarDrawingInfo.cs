/*
 * Holds the colours, transparency, bar style and pen used to paint bars, plus a Transparency level
 * (0 to 10) that converts to and from a colour alpha between 10 and 240. Both classes implement
 * IReadWritable the same way: a helper created on first use pairs Write with Read_v1, and Read_v1
 * reads the same named fields in the same order that Write writes them. Transparency is written as
 * a nested object inside BarDrawingInfo, so its version and fields travel with the bar settings.
 */
using System;
using System.Drawing;
using ReadWriteLib;

namespace AlveNia.Charts.Core
{
    public class BarDrawingInfo : IReadWritable
    {
        /// <summary>
        /// Green up bars, red down bars and the default transparency level of 7.
        /// </summary>
        static public BarDrawingInfo Default()
        { return new BarDrawingInfo( Color.Green, Color.Red, Transparency.Default ); }

        public Color UpColor = Color.Empty;
        public Color DownColor = Color.Empty;
        /// <summary>
        /// Stays null unless a constructor or Read_v1 supplies a value, so readers of this field
        /// must allow for null.
        /// </summary>
        public Transparency Transparency = null;
        public BarStyle Style = BarStyle.OHLC;
        /// <summary>
        /// Defaults to a solid black pen one unit wide when no other pen is given.
        /// </summary>
        public Pen Pen = new Pen( new SolidBrush( Color.Black ), 1f );

        /// <summary>
        /// Leaves Transparency null, Style at OHLC and the default pen.
        /// </summary>
        public BarDrawingInfo( Color upColor, Color downColor )
        {
            UpColor = upColor;
            DownColor = downColor;
            Transparency = null;
        }

        public BarDrawingInfo( Color upColor, Color downColor, Transparency t )
        {
            UpColor = upColor;
            DownColor = downColor;
            Transparency = t;
        }

        public BarDrawingInfo()
        {
        }

        /// <summary>
        /// Created on first access to RW_Helper, so each instance builds its helper only once.
        /// </summary>
        private ReadWriteHelper m_RW = null;

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if ( m_RW == null )
                {
                    m_RW = new ReadWriteHelper( Write, Read_v1 );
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
            UpColor = rw.ReadColor( "UpColor" );
            DownColor = rw.ReadColor( "DownColor" );
            rw.Read<Transparency>( "Transparency", ref Transparency );
            Style = ( BarStyle ) rw.ReadEnum( "Style" );

            // The pen comes back through the adapter, which replaces the default pen created by
            // the field initializer.
            Pen = ReadWriteLib.Adapters.PenReadWriteAdapter.Read( rw, "Pen" );
        }

        public void Write( ReadWriter rw )
        {
            rw.Write( "UpColor", UpColor );
            rw.Write( "DownColor", DownColor );
            rw.Write( "Transparency", Transparency );
            rw.WriteEnum( "Style", Style );

            // Writes every pen field except its colour, because bar colour is carried by UpColor
            // and DownColor.
            ReadWriteLib.Adapters.PenReadWriteAdapter.Write( rw,
                "Pen", Pen, ReadWriteLib.Adapters.PenReadWriteAdapter.FieldsToWrite.All & ~ReadWriteLib.Adapters.PenReadWriteAdapter.FieldsToWrite.Color );
        }
    }

    public class Transparency : IReadWritable
    {
        /// <summary>
        /// Public static and writable, so changing them changes the clamping and alpha mapping for
        /// every instance.
        /// </summary>
        public static int Min = 0;
        public static int Max = 10;

        /// <summary>
        /// ToAlpha and FromAlpha map levels onto this alpha range.
        /// </summary>
        static int m_AlphaMin = 10;
        static int m_AlphaMax = 240;


        int m_Value;
        public int Value
        {
            get { return m_Value; }
        }

        public static Transparency Default
        {
            get { return new Transparency( 7 ); }
        }

        public static Transparency None
        {
            get { return new Transparency( 0 ); }
        }

        /// <summary>
        /// With no argument the level is Max, which ToAlpha turns into the lowest alpha, 10.
        /// </summary>
        public Transparency()
        {
            m_Value = Max;
        }

        /// <summary>
        /// Clamps to Min..Max, for example 15 becomes 10 and -3 becomes 0.
        /// </summary>
        public Transparency( int value )
        {
            m_Value = Math.Min( Max, Math.Max( Min, value ) );
        }

        /// <summary>
        /// Inverse of ToAlpha. Alpha 240 gives 0, alpha 10 gives 10, and alpha 125 gives 10 -
        /// 10*0.5 = 5. The cast truncates and nothing clamps, so an alpha outside 10..240 gives a
        /// level outside Min..Max.
        /// </summary>
        public void FromAlpha( int alpha )
        {
            double normAlpha = ( double ) ( alpha - m_AlphaMin ) / ( double ) ( m_AlphaMax - m_AlphaMin );

            m_Value = ( ( ( int ) ( Max - ( ( Max - Min ) * normAlpha ) ) ) );
        }

        /// <summary>
        /// A higher level gives a lower alpha. Level 0 gives 240, level 10 gives 10, and level 7
        /// gives 240 - 1610/10 = 79 with integer division.
        /// </summary>
        public int ToAlpha()
        {
            return m_AlphaMax - ( m_Value * ( m_AlphaMax - m_AlphaMin ) ) / ( Max - Min );
        }

        /// <summary>
        /// Shows each level as tens of percent, so 7 shows as "70%".
        /// </summary>
        public override string ToString()
        {
            if ( this.Value == 0 )
                return "<None>";
            else
                return string.Format( "{0}%", Value * 10 );
        }

        private ReadWriteHelper m_RW = null;

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if ( m_RW == null )
                {
                    m_RW = new ReadWriteHelper( Write, Read_v1 );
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
            // Stores the level exactly as read, without the clamping the constructor applies.
            rw.Read( "m_Value", ref m_Value );
        }

        public void Write( ReadWriter rw )
        {
            rw.Write( "m_Value", m_Value );
        }
    }
}
