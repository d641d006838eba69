/*
 * Stores the Fibonacci levels used by the retracement and fan tools. Each FibLevelInfo holds a
 * percentage, the pen it is drawn with, and flags for visibility and label, and FibonacciLevels
 * keeps these in a dictionary keyed by that percentage. CalculateValues turns the visible levels
 * into actual numbers between two given values, which the tools use as screen coordinates. Default
 * gives per-tool starting sets and Clone makes deep copies, and both classes read and write
 * themselves through ReadWriteLib in matching key order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ReadWriteLib;

namespace AlveNia.Charts.Core.DrawingTools.Fibonacci
{
    /// <summary>
    /// Holds information about a Fibonacci level (value and pen references).
    /// </summary>
    public class FibLevelInfo: IReadWritable, ICloneable
    {
        //fields
        //---------------------
        public double   Value;      // The value of the Fibonacci level
        /// <summary>
        /// Each level owns its pen: the constructors either create a new one or clone the one
        /// passed in, and Clone copies it again.
        /// </summary>
        public Pen      Pen;        // A reference to the pen that will be used to draw this level
        public bool     Checked;    // Is this level checked (visible)
        public bool     bShowLabel;    // Is the label of this level shown

        //constructor
        //---------------------
        public FibLevelInfo( double value )
        {
            Value = value;
            Checked = true;
            bShowLabel = true;
            Pen = new Pen( new SolidBrush( Color.Blue ) );
        }

        public FibLevelInfo( double value, bool check )
        {
            Value = value;
            Checked = check;
            bShowLabel = true;
            Pen = new Pen( new SolidBrush( Color.Blue ) );
        }

        public FibLevelInfo( double value, bool check, Pen pen )
        {
            Value = value;
            Checked = check;
            bShowLabel = true;
            // Cloned so that the caller's pen and this level's pen can change independently.
            Pen = ( Pen ) pen.Clone();
        }

        /// <summary>
        /// Leaves Pen null and both flags false until they are set, for example by Read_v1.
        /// </summary>
        public FibLevelInfo() {}

        public override string ToString()
        {
            if( Double.IsNaN( Value ) )
                return "N/A";

            // The value is already a percentage, so 38.2 shows as "38.20%" and is not multiplied
            // by 100.
            string ret = String.Format( "{0:0.00}%", Value );
            return ret;
        }

        #region F IReadWritable methods
        ReadWriteLib.ReadWriteHelper m_RW = null;
        public ReadWriteLib.ReadWriteHelper RW_Helper
        {
            get
            {
                if( m_RW == null )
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
            // The keys are read in the same order that Write writes them.
            Value = rw.ReadDouble( "Value" );
            Pen = ReadWriteLib.Adapters.PenReadWriteAdapter.Read( rw, "Pen" );
            Checked = rw.ReadBool( "Checked" );
            bShowLabel = rw.ReadBool( "ShowLabel" );
        }

        public void Write( ReadWriter rw )
        {
            rw.Write( "Value", Value );
            ReadWriteLib.Adapters.PenReadWriteAdapter.Write( rw, "Pen", Pen, ReadWriteLib.Adapters.PenReadWriteAdapter.FieldsToWrite.All );
            rw.Write( "Checked", Checked );
            rw.Write( "ShowLabel", bShowLabel );
        }
        #endregion F IReadWritable methods

        #region ICloneable Members

        public object Clone()
        {
            FibLevelInfo fli = new FibLevelInfo( Value, Checked, Pen );
            fli.bShowLabel = this.bShowLabel;
            return fli;
        }

        #endregion
    }

    /// <summary>
    /// Holds a list of Fibonacci levels.
    /// </summary>
    public class FibonacciLevels: ICloneable, IReadWritable    
    {
        //fields
        //---------------------
        Dictionary<double, FibLevelInfo> m_Data; // this dictionary holds the levels info. 

        /// <summary>
        /// Percentages of the distance between two anchors; 100 is the full distance, and values
        /// above it lie beyond the second anchor.
        /// </summary>
        private static readonly double[] PredefinedLevels 
            = new double [] { 0, 23.6, 38.2, 50, 61.8, 100, 161.8, 261.8, 423 };

        public class Value
        {
            public double		Number;
            public FibLevelInfo	Info;
        };

        //constructor
        //---------------------
        public FibonacciLevels()
        {
            m_Data = new Dictionary<double, FibLevelInfo>();

            double level;
            FibLevelInfo fli;
            foreach( double id in PredefinedLevels )
            {
                level = id;
                fli = new FibLevelInfo( level );
                
                // The 0 and 100 levels get a 2-pixel pen and the others 1 pixel, all in the
                // constructor's default blue.
                if( level == 0 || level == 100 )
                    fli.Pen.Width = 2;
                else
                    fli.Pen.Width = 1;

                // Only levels up to 100 start visible, so 161.8, 261.8 and 423 exist but are
                // unchecked.
                fli.Checked = ( level <= 100 ) ;

                m_Data.Add( level, fli );
            }
        }

        //methods
        //---------------------
        public static FibonacciLevels Default( DrawingToolType drawTool )
        {
            // Returns null for every type except the two retracements and the fan, so only those
            // get a level set.
            FibonacciLevels ret = null;

            switch( drawTool )
            {
                case DrawingToolType.TrendLine:
                    break;

                case DrawingToolType.VerticalLine:
                    break;

                case DrawingToolType.PriceRetracement:
                case DrawingToolType.TimeRetracement:
                    ret = new FibonacciLevels();
                    break;

                case DrawingToolType.FibonacciTimeCycles:
                    break;

                case DrawingToolType.FibonacciFan:
                    ret = new FibonacciLevels();
                    // Lookups use the exact double keys from PredefinedLevels, so these literals
                    // must match that array's entries or GetLevelInfo returns null.
                    ret.GetLevelInfo( 0 ).Checked = false;
                    ret.GetLevelInfo( 23.6 ).Checked = false;
                    ret.GetLevelInfo( 100 ).Checked = false;
                    break;

                case DrawingToolType.Rectangle:
                    break;

                case DrawingToolType.TimeCycles:
                    break;

                case DrawingToolType.SpeedResistance:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Builds a new array on each call, but its elements are the stored FibLevelInfo objects
        /// themselves, so changing one of them, such as its Checked flag, changes this collection.
        /// </summary>
        public FibLevelInfo[] Items
        {
            get
            {
                FibLevelInfo[] ret = new FibLevelInfo[ m_Data.Count ];
                int i = 0;
                foreach( KeyValuePair<double, FibLevelInfo> pair in m_Data )
                {
                    ret[ i++ ] = pair.Value;
                }

                return ret;
            }
        }

        public Value[] CalculateValues( double n1, double n2 )
        {
            List<Value> list = new List<Value>();

            // A negative range is allowed, so levels run from n1 toward n2 in either direction.
            // Example: n1 = 100 and n2 = 300 give 0 → 100, 50 → 200 and 161.8 → 423.6; only
            // checked levels produce a Value.
            double range = n2 - n1;

            int i = 0;
            Value val;
            foreach( KeyValuePair<double, FibLevelInfo> pair in m_Data )
            {
                if( pair.Value.Checked )
                {
                    val = new Value();
                    val.Info = pair.Value;
                    val.Number = n1 + range * ( val.Info.Value / 100.0 );
                    list.Add( val );
                }
            }

            return list.ToArray();
        }

        public FibLevelInfo GetLevelInfo( double value )
        {
            FibLevelInfo ret = null;
            // A missing key leaves ret null, so an unknown level returns null instead of throwing.
            m_Data.TryGetValue( value, out ret );
            return ret;
        }

        #region ICloneable Members
        public object Clone()
        {
            // The constructor fills in the predefined levels, so they are cleared before copying;
            // each level is cloned, which gives the copy its own pens and flags.
            FibonacciLevels obj = new FibonacciLevels();
            obj.m_Data.Clear();
            foreach( KeyValuePair<double, FibLevelInfo> pair in this.m_Data )
                obj.m_Data.Add( pair.Key, ( FibLevelInfo ) pair.Value.Clone() );

            return obj;
        }
        #endregion

        #region Dictionary methods proxies
        public void Clear()
        {
            m_Data.Clear();
        }

        public bool Add( FibLevelInfo fl )
        {
            // A level whose Value is already present makes Dictionary.Add throw; this is caught
            // and reported as false, and the existing level is kept.
            try
            {
                m_Data.Add( fl.Value, fl );
                return true;
            }
            catch( Exception )
            {
                return false;
            }
        }
        #endregion Dictionary methods proxies

        #region IReadWriteMethods methods
        ReadWriteHelper m_RW = null;
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if( m_RW == null )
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
            // Any current levels, including the predefined ones from the constructor, are
            // discarded and replaced by the stored ones.
            int count = rw.ReadInt( "Count" );
            m_Data.Clear();

            for( int i = 0; i < count; i++ )
            {
                string valueSecName = String.Format( "value#{0}", i );
                rw.StartReadingSection( valueSecName );
                double value = rw.ReadDouble( "Level" );

                // The info starts from the level value and is then overwritten by the stored
                // FibLevelInfo fields.
                FibLevelInfo info = new FibLevelInfo( value );
                rw.Read<FibLevelInfo>( "Info", ref info );

                // Level values in the stream must be distinct; a repeated one makes Add throw
                // here.
                m_Data.Add( value, info );

                rw.EndReadingSection();
            }
        }

        public void Write( ReadWriter rw )
        {
            rw.Write( "Count", m_Data.Count );
            int i = 0;
            string valueSecName;
            foreach( KeyValuePair<double, FibLevelInfo> val in m_Data )
            {
                // Sections are numbered from 0 in enumeration order, which is how Read_v1 finds
                // them again by index up to Count.
                valueSecName = String.Format( "value#{0}", i++ );
                rw.StartWritingSection( valueSecName );
                rw.Write( "Level", val.Key );
                rw.Write( "Info", val.Value );
                rw.EndWritingSection();
            }
        }
        #endregion IReadWriteMethods methods
    }
}
