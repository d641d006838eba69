using System;
using System.ComponentModel;
using System.Drawing.Design;
using ReadWriteLib;

namespace AlveNia.Symbols
{
    /// <summary>
    /// Length of one bar, in minutes. Daily bars are 1440 minutes long and are stamped with their
    /// date by the feeds; bars built by BarList.Transform are stamped with the end of their
    /// interval, counted from midnight.
    /// Time frames compare by length, so a deserialized copy equals the static instance.
    /// It is stored by reference: only its id (the number of minutes) is written.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(TimeFrameConverter))]
    [Editor(typeof(TimeFrameEditor), typeof(UITypeEditor))]
    public class TimeFrame : IComparable<TimeFrame>, IComparable, IEquatable<TimeFrame>,
        IReadWriteByReference<TimeFrame>, IReadWriteFactory<TimeFrame>
    {
        private const int MinutesInDay = 1440;

        public static readonly TimeFrame TF_UNKNOWN = new TimeFrame(0);
        public static readonly TimeFrame TF_MINUTE = new TimeFrame(1);
        public static readonly TimeFrame TF_2MINUTES = new TimeFrame(2);
        public static readonly TimeFrame TF_3MINUTES = new TimeFrame(3);
        public static readonly TimeFrame TF_5MINUTES = new TimeFrame(5);
        public static readonly TimeFrame TF_6MINUTES = new TimeFrame(6);
        public static readonly TimeFrame TF_8MINUTES = new TimeFrame(8);
        public static readonly TimeFrame TF_10MINUTES = new TimeFrame(10);
        public static readonly TimeFrame TF_12MINUTES = new TimeFrame(12);
        public static readonly TimeFrame TF_15MINUTES = new TimeFrame(15);
        public static readonly TimeFrame TF_20MINUTES = new TimeFrame(20);
        public static readonly TimeFrame TF_24MINUTES = new TimeFrame(24);
        public static readonly TimeFrame TF_30MINUTES = new TimeFrame(30);
        public static readonly TimeFrame TF_HOUR = new TimeFrame(60);
        public static readonly TimeFrame TF_72MINUTES = new TimeFrame(72);
        public static readonly TimeFrame TF_DAILY = new TimeFrame(MinutesInDay);

        /// <summary>
        /// The frames of the chart menu, above its separator.
        /// </summary>
        public static readonly TimeFrame[] PrimaryTimeFrames = { TF_MINUTE, TF_3MINUTES, TF_5MINUTES,
            TF_10MINUTES, TF_15MINUTES, TF_30MINUTES, TF_HOUR, TF_DAILY };

        /// <summary>
        /// The frames listed below the separator.
        /// </summary>
        public static readonly TimeFrame[] AlternativeTimeFrames = { TF_2MINUTES, TF_6MINUTES,
            TF_8MINUTES, TF_12MINUTES, TF_20MINUTES, TF_24MINUTES, TF_72MINUTES };

        /// <summary>
        /// The only string item in time frame lists; selectors step over it.
        /// </summary>
        public const string ListSeparator = "----------";

        /// <summary>
        /// Every known frame, shortest first; Next and Previous step along it.
        /// </summary>
        private static readonly TimeFrame[] m_AllTimeFrames = { TF_MINUTE, TF_2MINUTES, TF_3MINUTES,
            TF_5MINUTES, TF_6MINUTES, TF_8MINUTES, TF_10MINUTES, TF_12MINUTES, TF_15MINUTES,
            TF_20MINUTES, TF_24MINUTES, TF_30MINUTES, TF_HOUR, TF_72MINUTES, TF_DAILY };

        private int m_Minutes;

        /// <summary>
        /// For XmlSerializer (Preferences); gives an unknown frame until NumOfMinutes is set.
        /// </summary>
        public TimeFrame() { }

        private TimeFrame(int minutes)
        {
            m_Minutes = minutes;
        }

        /// <summary>
        /// Settable only for XmlSerializer; 0 is unknown, 1440 is daily.
        /// </summary>
        public int NumOfMinutes
        {
            get { return m_Minutes; }
            set { m_Minutes = value; }
        }

        public TimeSpan TimeSpan
        {
            get { return TimeSpan.FromMinutes(m_Minutes); }
        }

        private bool IsDaily
        {
            get { return m_Minutes >= MinutesInDay; }
        }

        /// <summary>
        /// Number of base units in one bar: minutes for intraday frames, days for daily ones.
        /// </summary>
        public int GetMultiplier()
        {
            return IsDaily ? m_Minutes / MinutesInDay : m_Minutes;
        }

        /// <summary>
        /// The latest interval boundary not after time; a time on a boundary is returned as is.
        /// </summary>
        public DateTime ClosestEarlierTime(DateTime time)
        {
            if (IsDaily) return time.Date;
            if (m_Minutes <= 0) return time;
            long rest = (time - time.Date).Ticks % TimeSpan.Ticks;
            return time.AddTicks(-rest);
        }

        /// <summary>
        /// The end of the interval that holds time, e.g. 10:05 gives 10:15 for 15 minutes and
        /// 10:15 stays 10:15. A daily frame gives the last moment of the date of time, so that
        /// BarList.Transform puts all bars of one date in one daily bar.
        /// </summary>
        public DateTime ClosestLaterTime(DateTime time)
        {
            if (IsDaily) return time.Date.AddDays(1).AddTicks(-1);
            if (m_Minutes <= 0) return time;
            long rest = (time - time.Date).Ticks % TimeSpan.Ticks;
            return rest == 0 ? time : time.AddTicks(TimeSpan.Ticks - rest);
        }

        /// <summary>
        /// The next longer known frame; the longest one returns itself.
        /// </summary>
        public TimeFrame Next
        {
            get
            {
                foreach (TimeFrame tf in m_AllTimeFrames)
                    if (tf > this) return tf;
                return m_AllTimeFrames[m_AllTimeFrames.Length - 1];
            }
        }

        /// <summary>
        /// The next shorter known frame; the shortest one returns itself.
        /// </summary>
        public TimeFrame Previous
        {
            get
            {
                for (int i = m_AllTimeFrames.Length - 1; i >= 0; i--)
                    if (m_AllTimeFrames[i] < this) return m_AllTimeFrames[i];
                return m_AllTimeFrames[0];
            }
        }

        /// <summary>
        /// Compact label, e.g. "1min", "72min", "1h", "1d".
        /// </summary>
        public string ShortName()
        {
            if (m_Minutes <= 0) return "?";
            if (IsDaily) return (m_Minutes / MinutesInDay) + "d";
            if (m_Minutes % 60 == 0) return (m_Minutes / 60) + "h";
            return m_Minutes + "min";
        }

        public override string ToString()
        {
            if (m_Minutes <= 0) return "Unknown";
            if (m_Minutes == MinutesInDay) return "Daily";
            if (IsDaily) return (m_Minutes / MinutesInDay) + " Days";
            if (m_Minutes == 60) return "1 Hour";
            if (m_Minutes % 60 == 0) return (m_Minutes / 60) + " Hours";
            return m_Minutes == 1 ? "1 Minute" : m_Minutes + " Minutes";
        }

        #region comparison

        public int CompareTo(TimeFrame other)
        {
            if ((object)other == null) return 1;
            return m_Minutes.CompareTo(other.m_Minutes);
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as TimeFrame);
        }

        public bool Equals(TimeFrame other)
        {
            return (object)other != null && m_Minutes == other.m_Minutes;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TimeFrame);
        }

        public override int GetHashCode()
        {
            return m_Minutes;
        }

        public static bool operator ==(TimeFrame a, TimeFrame b)
        {
            if ((object)a == null) return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(TimeFrame a, TimeFrame b)
        {
            return !(a == b);
        }

        public static bool operator <(TimeFrame a, TimeFrame b)
        {
            return Comparer(a, b) < 0;
        }

        public static bool operator >(TimeFrame a, TimeFrame b)
        {
            return Comparer(a, b) > 0;
        }

        public static bool operator <=(TimeFrame a, TimeFrame b)
        {
            return Comparer(a, b) <= 0;
        }

        public static bool operator >=(TimeFrame a, TimeFrame b)
        {
            return Comparer(a, b) >= 0;
        }

        /// <summary>
        /// A null frame sorts before every other.
        /// </summary>
        private static int Comparer(TimeFrame a, TimeFrame b)
        {
            if ((object)a == null) return (object)b == null ? 0 : -1;
            return a.CompareTo(b);
        }

        #endregion

        #region Read-Write

        /// <summary>
        /// Reads a frame written by Write; an unknown id gives a frame of that many minutes.
        /// </summary>
        public static TimeFrame Read(string name, ReadWriter rw)
        {
            return rw.ReadByReference<TimeFrame, TimeFrame>(name, TF_UNKNOWN);
        }

        public void Write(string name, ReadWriter rw)
        {
            rw.WriteByReference<TimeFrame>(name, this);
        }

        public string StringID
        {
            get { return m_Minutes.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public TimeFrame Factory
        {
            get { return TF_UNKNOWN; }
        }

        public TimeFrame CreateObject(string id, RW_Version version)
        {
            int minutes;
            if (!int.TryParse(id, System.Globalization.NumberStyles.Integer,
                System.Globalization.CultureInfo.InvariantCulture, out minutes) || minutes <= 0)
                return TF_UNKNOWN;
            foreach (TimeFrame tf in m_AllTimeFrames)
                if (tf.m_Minutes == minutes) return tf;
            return new TimeFrame(minutes);
        }

        #endregion
    }
}
