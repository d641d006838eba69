/*
 * Saves and restores a single DrawingObject of any supported kind inside a named section. Each
 * section holds an IsNull flag, then a type id string, then the object itself under "Value".
 * WriteObject picks the id from the object's runtime type, and ReadObject uses that id to choose
 * which concrete class to create and fill. The two methods must be changed together, because a
 * kind that is written but not matched on reading comes back as null.
 */
using System.Windows.Forms;
using ReadWriteLib;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.Charts.Core.DrawingTools.Fibonacci;

namespace AlveNia.Charts.Core
{
    class DrawingObjectReadWriter
    {
        /// <summary>
        /// Field names used inside every object section.
        /// </summary>
        const string StringID = "StringId";
        const string Value = "Value";
        const string IsNull = "IsNull";

        /// <summary>
        /// These strings are what is stored in files, not the constant names. For example
        /// FibonacciTimeCycles is stored as "TimeCycles" and TimeCycles as "GenericTimeCycles".
        /// Changing a value means files written earlier no longer match on reading.
        /// </summary>
        const string BarSeries = "BarSeries";
        const string RelativeStrength = "RelativeStrength";
        const string Indicator = "Indicator";
        const string TrendLine = "TrendLine";
        const string VerticalLine = "VerticalLine";
        const string FibonacciFan = "FibonacciFan";
        const string PriceRetracement = "PriceRetracement";
        const string FibonacciTimeCycles = "TimeCycles";
        const string TimeRetracement = "TimeRetracement";
        const string Rectangle = "Rectangle";
        const string TimeCycles = "GenericTimeCycles";
        const string SpeedResistance = "SpeedResistance";
        const string TextLabel = "TextLabel";
        const string Pichfork = "Pichfork";
        const string Triangle = "Triangle";


        /// <summary>
        /// Returns null when the section records a null object or holds an id that no branch
        /// recognises. The section is closed in every case, so the next read starts after it.
        /// </summary>
        public static DrawingObject ReadObject( string name, ReadWriter rw )
        {
            rw.StartReadingSection( name );

            // The flag comes first, because a null object has no id or value after it.
            bool isNull = rw.ReadBool( IsNull );
            DrawingObject res = null;
            if ( !isNull )
            {
                // Ids are compared by exact, case-sensitive string equality.
                string strId = rw.ReadString( StringID );

                if ( strId == BarSeries )
                    res = rw.CreateAndRead<BarSeriesDO>( Value );
                else if ( strId == RelativeStrength )
                {
                }                
                else if ( strId == Indicator)
                    res = rw.CreateAndRead<IndicatorDO>( Value );
                else if ( strId == TrendLine )
                    res = rw.CreateAndRead<TrendLineDO>( Value );
                else if ( strId == VerticalLine )
                    res = rw.CreateAndRead<VerticalLineDO>( Value );
                else if ( strId == FibonacciFan )
                    res = rw.CreateAndRead<FibonacciFanDO>( Value );
                else if ( strId == PriceRetracement )
                    res = rw.CreateAndRead<PriceRetracementDO>( Value );
                else if ( strId == FibonacciTimeCycles )
                    res = rw.CreateAndRead<FibonacciTimeCyclesDO>( Value );
                else if ( strId == TimeRetracement )
                    res = rw.CreateAndRead<TimeRetracementDO>( Value );
                else if ( strId == Rectangle )
                    res = rw.CreateAndRead<RectangleDO>( Value );
                else if ( strId == TimeCycles )
                    res = rw.CreateAndRead<TimeCyclesDO>( Value );
                else if ( strId == SpeedResistance )
                    res = rw.CreateAndRead<SpeedResistanceDO>( Value );
                else if ( strId == TextLabel )
                    res = rw.CreateAndRead<TextLabelDO>( Value );
                else if ( strId == Pichfork )
                    res = rw.CreateAndRead<PichforkDO>( Value );
                else if ( strId == Triangle )
                    res = rw.CreateAndRead<TriangleDO>( Value );
            }

            // Must pair with StartReadingSection above. If a CreateAndRead call throws, this line
            // is skipped.
            rw.EndReadingSection();
            return res;
        }

        /// <summary>
        /// The first type test that matches decides the id. So if one of these classes derives from
        /// another, the derived class must be tested before its base. An object that matches none
        /// of them gets IsNull set to false and nothing else.
        /// </summary>
        public static void WriteObject( string name, IReadWritable obj, ReadWriter rw )
        {
            rw.StartWritingSection( name );

            // Written before any type test, so ReadObject can check it without knowing the kind.
            rw.Write( IsNull, obj == null );
            if ( obj != null )
            {
                if ( obj is BarSeriesDO )
                {
                    rw.Write( StringID, BarSeries );
                    // The id is written before the value, which is the order ReadObject reads
                    // them.
                    rw.Write( Value, obj as BarSeriesDO );
                }
                else if ( obj is RelativeStrengthDO )
                {
                    rw.Write( StringID, RelativeStrength );
                }
                else if ( obj is IndicatorDO )
                {
                    rw.Write( StringID, Indicator );
                    rw.Write( Value, obj as IndicatorDO );
                }
                else if ( obj is TrendLineDO )
                {
                    rw.Write( StringID, TrendLine );
                    rw.Write( Value, obj as TrendLineDO );
                }
                else if ( obj is VerticalLineDO )
                {
                    rw.Write( StringID, VerticalLine );
                    rw.Write( Value, obj as VerticalLineDO );
                }
                else if ( obj is FibonacciFanDO )
                {
                    rw.Write( StringID, FibonacciFan );
                    rw.Write( Value, obj as FibonacciFanDO );
                }
                else if ( obj is PriceRetracementDO )
                {
                    rw.Write( StringID, PriceRetracement );
                    rw.Write( Value, obj as PriceRetracementDO );
                }
                else if ( obj is FibonacciTimeCyclesDO )
                {
                    rw.Write( StringID, FibonacciTimeCycles );
                    rw.Write( Value, obj as FibonacciTimeCyclesDO );
                }
                else if ( obj is TimeRetracementDO )
                {
                    rw.Write( StringID, TimeRetracement );
                    rw.Write( Value, obj as TimeRetracementDO );
                }
                else if ( obj is RectangleDO )
                {
                    rw.Write( StringID, Rectangle );
                    rw.Write( Value, obj as RectangleDO );
                }
                else if ( obj is TimeCyclesDO )
                {
                    rw.Write( StringID, TimeCycles );
                    rw.Write( Value, obj as TimeCyclesDO );
                }
                else if ( obj is SpeedResistanceDO )
                {
                    rw.Write( StringID, SpeedResistance );
                    rw.Write( Value, obj as SpeedResistanceDO );
                }
                else if ( obj is TextLabelDO )
                {
                    rw.Write( StringID, TextLabel );
                    rw.Write( Value, obj as TextLabelDO );
                }
                else if ( obj is PichforkDO )
                {
                    rw.Write( StringID, Pichfork );
                    rw.Write( Value, obj as PichforkDO );
                }
                else if ( obj is TriangleDO )
                {
                    rw.Write( StringID, Triangle );
                    rw.Write( Value, obj as TriangleDO );
                }
            }

            // Closes the section even when obj is null or of an unknown kind.
            rw.EndWritingSection();
        }
    }
}
