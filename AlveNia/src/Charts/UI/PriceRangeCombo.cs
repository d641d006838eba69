namespace AlveNia.Charts.UI {
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using AlveNia.Symbols.Data;

    /// <summary>
    /// Editable list of price ranges such as "200 bars" or "5 days". The text is read back as a
    /// range, so a typed "350 bars" works too; text that does not read gives a range of 0 bars,
    /// which the chart rejects.
    /// </summary>
    public class PriceRangeCombo : ComboBox {

        public enum PeriodicityType { Intraday, Daily }

        private static readonly string[] m_IntradayRanges = {
            "100 bars", "200 bars", "500 bars", "1000 bars", "1 day", "2 days", "5 days", "10 days" };
        private static readonly string[] m_DailyRanges = {
            "100 bars", "200 bars", "500 bars", "1000 bars", "1 month", "3 months", "6 months",
            "1 year", "2 years", "5 years" };

        private PeriodicityType m_Periodicity = PeriodicityType.Intraday;
        /// <summary>
        /// The range last set, kept for ranges that have no text form (dated ranges).
        /// </summary>
        private PriceRange m_PriceRange = PriceRange.Default;

        public PriceRangeCombo() {
            Items.AddRange(m_IntradayRanges);
        }

        /// <summary>
        /// Switches the list; the text stays.
        /// </summary>
        public PeriodicityType Periodicity {
            get { return m_Periodicity; }
            set {
                if (m_Periodicity == value) return;
                m_Periodicity = value;
                string text = Text;
                Items.Clear();
                Items.AddRange(value == PeriodicityType.Daily ? m_DailyRanges : m_IntradayRanges);
                Text = text;
            }
        }

        /// <summary>
        /// A new instance on each get, so the caller may keep or change it.
        /// </summary>
        public PriceRange PriceRange {
            get {
                if (Text == RangeToText(m_PriceRange))
                    return (PriceRange)m_PriceRange.Clone();
                return TextToRange(Text);
            }
            set {
                m_PriceRange = value == null ? PriceRange.Default : (PriceRange)value.Clone();
                Text = RangeToText(m_PriceRange);
            }
        }

        private static string RangeToText(PriceRange pr) {
            string unit;
            switch (pr.Range) {
                case PriceRange.RangeType.All: return "All";
                case PriceRange.RangeType.LastNBars: unit = "bar"; break;
                case PriceRange.RangeType.LastNDays: unit = "day"; break;
                case PriceRange.RangeType.LastNWeeks: unit = "week"; break;
                case PriceRange.RangeType.LastNMonthes: unit = "month"; break;
                case PriceRange.RangeType.LastNYears: unit = "year"; break;
                case PriceRange.RangeType.DateToDate:
                    return pr.StartTime.ToShortDateString() + " - " + pr.EndTime.ToShortDateString();
                case PriceRange.RangeType.DateToNow:
                    return pr.StartTime.ToShortDateString() + " - now";
                case PriceRange.RangeType.NBarsFromDate:
                    return pr.Number + " bars to " + pr.EndTime.ToShortDateString();
                default: return string.Empty;
            }
            return pr.Number + " " + unit + (pr.Number == 1 ? "" : "s");
        }

        /// <summary>
        /// "N unit" where unit begins with bar, day, week, month or year; a bare number counts bars.
        /// </summary>
        private static PriceRange TextToRange(string text) {
            PriceRange pr = new PriceRange();
            pr.Number = 0;
            string[] parts = text.Trim().ToLower(CultureInfo.InvariantCulture).Split(
                new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1 && parts[0] == "all") {
                pr.Range = PriceRange.RangeType.All;
                return pr;
            }
            int number;
            if (parts.Length == 0 || parts.Length > 2 || !int.TryParse(parts[0], out number) || number < 0)
                return pr;
            string unit = parts.Length == 2 ? parts[1] : "bar";
            if (unit.StartsWith("bar")) pr.Range = PriceRange.RangeType.LastNBars;
            else if (unit.StartsWith("day")) pr.Range = PriceRange.RangeType.LastNDays;
            else if (unit.StartsWith("week")) pr.Range = PriceRange.RangeType.LastNWeeks;
            else if (unit.StartsWith("month")) pr.Range = PriceRange.RangeType.LastNMonthes;
            else if (unit.StartsWith("year")) pr.Range = PriceRange.RangeType.LastNYears;
            else return pr;
            pr.Number = number;
            return pr;
        }
    }
}
