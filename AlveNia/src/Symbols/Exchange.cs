using System;
using System.Xml.Serialization;
using ReadWriteLib;

namespace AlveNia.Symbols
{
    /// <summary>
    /// Exchange a symbol is listed on. ExchangeList holds one per Type, in Type order, and
    /// resolves the StringID written by reference.
    /// </summary>
    [Serializable]
    public class Exchange : IReadWriteByReference<ExchangeList>
    {
        public enum Type
        {
            Unknown,
            NYSE,
            NASDAQ,
            AMEX
        }

        public static readonly Exchange Unknown = new Exchange(Type.Unknown);

        private Type m_Type;

        /// <summary>
        /// For XmlSerializer.
        /// </summary>
        public Exchange() { }

        public Exchange(Exchange.Type type)
        {
            m_Type = type;
        }

        /// <summary>
        /// The one field ExchangeList.xml stores.
        /// </summary>
        public Type ExchangeType
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Name a broker knows the exchange by; empty for an unknown exchange.
        /// </summary>
        public string ShortName
        {
            get { return m_Type == Type.Unknown ? string.Empty : m_Type.ToString(); }
        }

        /// <summary>
        /// Offset of the exchange's standard time from UTC; the listed exchanges keep US Eastern
        /// time, an unknown one none.
        /// </summary>
        public TimeSpan UTCOffset
        {
            get { return m_Type == Type.Unknown ? TimeSpan.Zero : new TimeSpan(-5, 0, 0); }
        }

        #region IReadWriteByReference<ExchangeList> Members

        public string StringID
        {
            get { return m_Type.ToString(); }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        /// <summary>
        /// Hidden from XmlSerializer, which would write the whole list inside each exchange.
        /// </summary>
        [XmlIgnore]
        public ExchangeList Factory
        {
            get { return ExchangeList.Instance; }
        }

        #endregion
    }
}
