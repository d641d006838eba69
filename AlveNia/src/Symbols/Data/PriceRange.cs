using System;
using ReadWriteLib;

namespace AlveNia.Symbols.Data
{
    /// <summary>
    /// Which bars a request covers: the last Number bars, days, weeks, months or years, all bars,
    /// or a span given by StartTime and EndTime. Callers change an instance in place, and compare
    /// references to notice a replaced range, so it defines no == operator.
    /// </summary>
    [Serializable]
    public class PriceRange : ICloneable, IReadWritable
    {
        public enum RangeType
        {
            Unknown,
            All,
            LastNBars,
            LastNDays,
            LastNWeeks,
            LastNMonthes,
            LastNYears,
            DateToDate,
            DateToNow,
            NBarsFromDate
        }

        private RangeType m_Range = RangeType.LastNBars;
        private int m_Number = 200;
        private DateTime m_StartTime;
        private DateTime m_EndTime;
        [NonSerialized]
        private ReadWriteHelper m_RW = null;

        /// <summary>
        /// A new instance each time (the last 200 bars), since callers change what they get.
        /// </summary>
        public static PriceRange Default
        {
            get { return new PriceRange(); }
        }

        public PriceRange() { }

        public PriceRange(RangeType range, DateTime startTime, DateTime endTime)
        {
            m_Range = range;
            m_StartTime = startTime;
            m_EndTime = endTime;
        }

        public RangeType Range
        {
            get { return m_Range; }
            set { m_Range = value; }
        }

        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        public DateTime EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }

        /// <summary>
        /// Only ranges that reach up to now can be kept up to date by a subscription.
        /// </summary>
        public bool IsSubscribtionSupported
        {
            get
            {
                return m_Range != RangeType.Unknown && m_Range != RangeType.DateToDate &&
                    m_Range != RangeType.NBarsFromDate;
            }
        }

        public object Clone()
        {
            PriceRange res = (PriceRange)MemberwiseClone();
            res.m_RW = null;
            return res;
        }

        /// <summary>
        /// Same type and the fields that type uses: the count for the last-N types, the dates for
        /// the dated ones.
        /// </summary>
        public override bool Equals(object obj)
        {
            PriceRange other = obj as PriceRange;
            if (other == null || other.m_Range != m_Range) return false;
            switch (m_Range)
            {
                case RangeType.Unknown:
                case RangeType.All:
                    return true;
                case RangeType.DateToDate:
                    return m_StartTime == other.m_StartTime && m_EndTime == other.m_EndTime;
                case RangeType.DateToNow:
                    return m_StartTime == other.m_StartTime;
                case RangeType.NBarsFromDate:
                    return m_Number == other.m_Number && m_EndTime == other.m_EndTime;
                default:
                    return m_Number == other.m_Number;
            }
        }

        public override int GetHashCode()
        {
            return (int)m_Range;
        }

        #region IReadWritable Members

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(Write, Read_v1);
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public void Read_v1(ReadWriter rw)
        {
            m_Range = (RangeType)rw.ReadEnum("Range");
            m_Number = rw.ReadInt("Number");
            m_StartTime = rw.ReadDateTime("StartTime");
            m_EndTime = rw.ReadDateTime("EndTime");
        }

        public void Write(ReadWriter rw)
        {
            rw.WriteEnum("Range", m_Range);
            rw.Write("Number", m_Number);
            rw.Write("StartTime", m_StartTime);
            rw.Write("EndTime", m_EndTime);
        }

        #endregion
    }
}
