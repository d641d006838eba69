/*
 * Describes one watch-list column: a Static field names a symbol property in StaicField, and a
 * Dynamic field holds an indicator with its formal parameters. ToString gives the column's
 * identity, either the property name or the indicator signature, which RealTimeTable uses as the
 * column name and the field lists use to find duplicates. It supports two persistence paths: .NET
 * ISerializable through GetObjectData and the matching constructor, and ReadWriteLib through Write
 * and Read_v1, where the indicator is stored by reference and resolved against IndicatorDictionary
 * on reading.
 */
using System;
using AlveNia.Indicators;
using System.Runtime.Serialization;
using AlveNia.Symbols;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// represents the watch list column
    /// </summary>
    [Serializable]
    public class WLField : ICloneable, ISerializable, ReadWriteLib.IReadWritable
    {
        /// <summary>
        /// static column has specific instance with the property, otherwise this column 
        /// will be calculated based on indicator available in a generic dictionary
        /// </summary>
        public enum ColumnType { Dynamic, Static };
        private IIndicator m_Indicator;
        private FormalParameters m_Params;
        private ColumnType m_Type = ColumnType.Static;
        private string m_StaticField = string.Empty;
        /// <summary>
        /// Created lazily by RW_Helper and cleared in Clone.
        /// </summary>
        private ReadWriteLib.ReadWriteHelper m_RW = null;
        public WLField()
        {
        }
        public override string ToString()
        {
            switch (Type)
            {
                case ColumnType.Dynamic:
                    // A Dynamic field needs a non-null Indicator here.
                    return Indicator.GetSignatureString(Paramaters);
                case ColumnType.Static:
                    return StaicField;
                default:
                    return string.Empty;
            }
        }
        public ColumnType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        public string StaicField
        {
            get { return m_StaticField; }
            set { m_StaticField = value; }
        }
        public IIndicator Indicator
        {
            get { return m_Indicator; }
            set 
            { 
                m_Indicator = value;
                // Setting an indicator replaces Paramaters with a clone of its defaults, so
                // Paramaters must be assigned after Indicator or it is overwritten.
                if (m_Indicator != null) Paramaters = (FormalParameters)m_Indicator.DefaultFormalParameters.Clone();
            }
        }
        public FormalParameters Paramaters
        {
            get { return m_Params; }
            set { m_Params = value; }
        }
        public object Clone()
        {
            // The copy is shallow, so the indicator and parameter objects stay shared with the
            // original; the helper is reset so the clone builds one bound to itself.
            WLField field = (WLField)this.MemberwiseClone();
            field.m_RW = null;
            return field;
        }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("m_Type", m_Type);
            info.AddValue("m_StaticField", m_StaticField);
            info.AddValue("m_Indicator", m_Indicator);
            info.AddValue("m_Params", m_Params);
        }
        /// <summary>
        /// The key names read here must match those written in GetObjectData.
        /// </summary>
        public WLField(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_Type = (ColumnType)info.GetValue("m_Type", typeof(ColumnType));
            m_StaticField = (string)info.GetValue("m_StaticField", typeof(string));
            m_Indicator = (IIndicator)info.GetValue("m_Indicator", typeof(IIndicator));
            m_Params = (FormalParameters)info.GetValue("m_Params", typeof(FormalParameters));
        }
        public ReadWriteLib.ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteLib.ReadWriteHelper(this);
                }
                return m_RW;
            }
        }

        public ReadWriteLib.RW_Version RW_Version
        {
            get { return new ReadWriteLib.RW_Version(1); }
        }

        public void Read_v1(ReadWriteLib.ReadWriter rw)
        {
            AlveNia.Indicators.IndicatorDictionary indicators = AlveNia.Indicators.IndicatorDictionary.Instance;
            m_Type = (ColumnType)rw.ReadEnum("m_Type");
            rw.Read("m_StaticField", ref m_StaticField);
            m_Indicator = rw.ReadByReference<AlveNia.Indicators.IIndicator, AlveNia.Indicators.IndicatorDictionary>("m_Indicator", indicators);
            rw.Read<AlveNia.Indicators.FormalParameters>("m_Params", ref m_Params);
        }

        public void Write(ReadWriteLib.ReadWriter rw)
        {
            rw.WriteEnum("m_Type", m_Type);
            rw.Write("m_StaticField", m_StaticField);
            // The indicator must implement IReadWriteByReference for this cast to succeed; Read_v1
            // resolves it by reference from IndicatorDictionary.Instance.
            rw.WriteByReference<AlveNia.Indicators.IndicatorDictionary>("m_Indicator", (ReadWriteLib.IReadWriteByReference<AlveNia.Indicators.IndicatorDictionary>)m_Indicator);
            rw.Write("m_Params", m_Params);
        }
    }
}
