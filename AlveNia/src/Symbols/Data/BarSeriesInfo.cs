/*
 * Describes a request for a bar series: a symbol, a timeframe, and a PriceRange that holds either
 * a count of last bars or a start and end date. Number, StartDate, EndDate and RangeType read and
 * write straight through to the held PriceRange object. The request can be compared, cloned, and
 * saved or loaded through the ReadWriteLib helper, which stores the symbol by name and looks it up
 * again on load.
 */
using System;
using AlveNia.Symbols;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.Data {
    /// <summary>
    /// Describes the requested symbol
    /// </summary>
    public class BarSeriesInfo : IEquatable<BarSeriesInfo>, 
        System.ICloneable, ReadWriteLib.IReadWritable {
        public static BarSeriesInfo Default { get { return new BarSeriesInfo(); } }
        #region Read-Write members
        ReadWriteLib.ReadWriteHelper m_RW = null;
        #endregion

        private Symbol m_Symbol;
        private PriceRange m_PriceRange = PriceRange.Default;
        private TimeFrame m_TimeFrame = TimeFrame.TF_UNKNOWN;

        /// <summary>
        /// Starts with no symbol, the timeframe from Preferences, and a request for the last 200
        /// bars. Symbol must be set before SymbolNameAndTimeFrame or Write is used.
        /// </summary>
        public BarSeriesInfo() {
            m_PriceRange = PriceRange.Default;
            TimeFrame = Preferences.Instance.BarSeriesTF;
            RangeType = PriceRange.RangeType.LastNBars;
            Number = 200;
        }
        /// <summary>
        /// The number of requested bars (from the last one)
        /// </summary>
        public BarSeriesInfo(string sn, TimeFrame tf, int barCount) {
            CommonConstructor(sn, tf);
            Number = barCount;
            RangeType = PriceRange.RangeType.LastNBars;
        }

        public BarSeriesInfo(string sn, TimeFrame tf, PriceRange.RangeType range, int num) {
            CommonConstructor(sn, tf);
            RangeType = range;
            Number = num;
        }

        public BarSeriesInfo(string sn, TimeFrame tf, DateTime sd, DateTime ed) {
            CommonConstructor(sn, tf);
            // CommonConstructor has already set the default range, and this date-to-date range
            // replaces it.
            m_PriceRange = new PriceRange(PriceRange.RangeType.DateToDate, sd, ed);
        }

        private void CommonConstructor(string sn, TimeFrame tf) {
            m_Symbol = SymbolProvider.Instance.GetSymbol(sn);
            m_TimeFrame = tf;
            m_PriceRange = PriceRange.Default;
        }

        public ISymbol Symbol {
            get { return m_Symbol; }
            // Any ISymbol that is not a Symbol is stored as null.
            set { m_Symbol = value as Symbol; }
        }

        public Symbol SymbolRef { get { return m_Symbol; } }

        public TimeFrame TimeFrame {
            get { return m_TimeFrame; }
            set { m_TimeFrame = value; }
        }
    
        public int Number {
            get { return m_PriceRange .Number; }
            set { m_PriceRange.Number = value; }
        }

        public DateTime StartDate {
            get { return m_PriceRange.StartTime; }
            set { m_PriceRange.StartTime = value; }
        }

        public DateTime EndDate {
            get { return m_PriceRange.EndTime; }
            set { m_PriceRange.EndTime = value; }
        }

        public PriceRange.RangeType RangeType {
            get { return m_PriceRange .Range; }
            set { m_PriceRange.Range=value; }
        }

        public PriceRange PriceRange {
            get { return m_PriceRange; }
            // Setting this swaps the object that the forwarding properties above change, so later
            // edits no longer reach the previous object.
            set { m_PriceRange = value; }
        }

        public PriceDataPeriodicityType PeriodicityType {
            // Only TF_DAILY counts as daily. Every other timeframe, including TF_UNKNOWN, is
            // treated as intraday.
            get { return TimeFrame == Symbols.TimeFrame.TF_DAILY ?
                      PriceDataPeriodicityType.Daily : PriceDataPeriodicityType.Intraday; }
        }

        public string SymbolNameAndTimeFrame {
            get { return Symbol.AlternativeName + ", " + TimeFrame.ToString(); }
        }

        #region IEquatable<BarSeriesInfo> Members

        /// <summary>
        /// Symbols are compared by reference, then the timeframe, then PriceRange.Equals. The other
        /// object must not be null.
        /// </summary>
        public bool Equals(BarSeriesInfo other) {
            bool symAndTimeEqual = Symbol == other.Symbol &&
                                      TimeFrame == other.TimeFrame;
            if (!symAndTimeEqual) return false;
            return m_PriceRange.Equals(other.m_PriceRange);
        }

        #endregion

        #region ICloneable Members

        public object Clone() {
            // MemberwiseClone shares m_PriceRange, so the range is cloned to keep edits on the
            // copy from changing this instance. m_RW is cleared because its delegates are bound to
            // this instance's Write and Read_v1, and the copy builds its own helper on first use.
            BarSeriesInfo res = (BarSeriesInfo)MemberwiseClone();
            res.m_RW = null;
            PriceRange pr = (PriceRange)m_PriceRange.Clone();
            res.PriceRange = pr;
            return res;
        }

        #endregion
        #region IReadWritable Members

        public  ReadWriteLib.ReadWriteHelper RW_Helper {
            get {
                if (m_RW == null) {
                    m_RW = new ReadWriteLib.ReadWriteHelper(Write, Read_v1);
                }
                return m_RW;
            }
        }

        public ReadWriteLib.RW_Version RW_Version {
            get {
                // Version 1 goes with Read_v1, which RW_Helper registers.
                return new ReadWriteLib.RW_Version(1);
            }
        }

        /// <summary>
        /// Reads the same keys that Write stores. The symbol is looked up by name, and m_PriceRange
        /// is passed by ref so the helper can set it.
        /// </summary>
        public void Read_v1(ReadWriteLib.ReadWriter rw) {
            string symName = rw.ReadString("SymbolName");
            Symbol = SymbolProvider.Instance.GetSymbol(symName);
            TimeFrame = TimeFrame.Read("TimeFrame", rw);
            rw.Read<PriceRange>("PriceRange", ref m_PriceRange);
        }

        public void Write(ReadWriteLib.ReadWriter rw) {
            rw.Write("SymbolName", Symbol.Name);
            TimeFrame.Write("TimeFrame", rw);
            rw.Write("PriceRange", m_PriceRange);
        }

        #endregion
    }
}
