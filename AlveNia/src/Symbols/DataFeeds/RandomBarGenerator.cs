/*
 * Produces repeatable pseudo-random price bars for symbols and moves a simulated clock, so bar
 * requests return data only up to a moving current time. On first use the single instance loads
 * the past and future bar counts from an XML settings file. It sets the current time to the latest
 * last bar of any known symbol, or to now, derives the window of available dates around it, and
 * starts a timer that steps the clock. Minute bars for a symbol are generated once over that whole
 * window, seeded from the symbol name, and cached. Each request takes the minute bars ending at
 * the current time and transforms them into the requested time frame.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Timers;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.DataFeeds
{
    /// <summary>
    /// Singletone class provides random bar generation
    /// Generated bars can be used for simulation SymbolProvider class 
    /// </summary>
    /// 
    [Serializable] 
    internal class RandomBarGenerator : DataFeed 
    {
        /// <summary>
        /// Created lazily by the Instance getter on first access.
        /// </summary>
        private static RandomBarGenerator m_Instance = null;        
        private double m_MinBarHeight = 1.0;
        private double m_MaxBarHeight = 10;
        /// <summary>
        /// When set, generation skips minutes outside Start..End; a Start later than End describes
        /// a session that runs past midnight.
        /// </summary>
        private SessionType m_Session = null; // by default the session covers all day        
        private double m_MinLastPrice = 30;
        private double m_MaxLastPrice = 100;
        private int m_MinVolume = 1000;
        private int m_MaxVolume = 1000000; 
        private System.Random m_Rnd = null;
        /// <summary>
        /// Minute bars per symbol are generated once and never regenerated, so later changes to
        /// heights, prices or the date window do not affect symbols already cached.
        /// </summary>
        private SortedList<string, BarList> m_BarListCache = new SortedList<string, BarList>();
        private bool m_bSimulation = true;
        private SimulationParamsType m_SimulationParams = new SimulationParamsType();
        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Advanced by the timer; bars after this time are never returned by GetBarData.
        /// </summary>
        private static DateTime m_CurrentTime;        
        private static DateTime m_FirstDateAvailable;
        private static DateTime m_LastDateAvailable;
        
        /// <summary>
        /// Scale GetRandomDouble uses to keep three decimal digits.
        /// </summary>
        private static readonly int KOEF = 1000;
        /// <summary>
        /// Counted in minutes; these defaults are replaced by Load when the settings file reads
        /// successfully.
        /// </summary>
        private static int m_PastBars = 5000;
        private static int m_FutureBars = 1000;
        private static string m_SettingsFile = Folders.DataFolder + @"\" + "RndBarGenerator.xml";

        #region Public definitions
        
        [Serializable] 
        public class SessionType
        {
            public TimeSpan Start;
            public TimeSpan End;
            public SessionType(TimeSpan start, TimeSpan end) { Start = start; End = end; }
        }

        [Serializable] 
        public class SimulationParamsType
        {
            /// <summary>
            /// Real seconds between timer ticks; with StepMinutes the defaults of 10 and 1 move the
            /// simulated clock 6 minutes per real minute.
            /// </summary>
            public int PeriodSeconds = 10;
            /// <summary>
            /// Simulated minutes added on each tick.
            /// </summary>
            public int StepMinutes = 1;
        }
        #endregion


        public static RandomBarGenerator Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new RandomBarGenerator();

                return m_Instance;
            }
        }

        private class BarsForTimeFrames : SortedList<TimeFrame, BarList>
        {
        }


        /// <summary>
        /// trying to find generated bars in dictionary
        /// if there is no any - generate new for the smallest available TimeFrame
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="timeFrame"></param>
        /// <param name="numOfBars"></param>
        /// <returns></returns>
        public BarList GetBarData(string symbol, TimeFrame timeFrame, int numOfBars)
        {
            // IndexOfKey gives -1 for an unknown symbol, which triggers generation.
            int nIndex = m_BarListCache.IndexOfKey(symbol);
            BarList barList;
            if (nIndex == -1)
                barList = AddBarsToCache(symbol);
            else
                barList = m_BarListCache.Values[nIndex];

            // calculate # of bars needed for conversion
            int nCurrPos = barList.FindClosestIndexByTime(m_CurrentTime);
            // Minutes per requested bar; for example an hourly frame gives 60, so 50 hourly bars
            // need 3000 minute bars.
            double timeFrameKoef = timeFrame.TimeSpan.TotalSeconds / TimeFrame.TF_MINUTE.TimeSpan.TotalSeconds;
            int nBarsNeeded = (int)(numOfBars * timeFrameKoef);            
            // taking enough bars
            BarList beforeConversion = new BarList(TimeFrame.TF_MINUTE);
            // Caps the count at the bars available up to the current index; with nCurrPos 100 and
            // 3000 needed, nBars is 100 and indices 0..100, 101 bars, are taken.
            int nBars = Math.Min(nCurrPos, nBarsNeeded - 1);
            // Counts down so the bars are added oldest first, in time order, ending with the bar
            // at the current time.
            for (int i = nBars; i >= 0; --i)
                beforeConversion.Add(barList[nCurrPos - i]);

            //  convert if needed
            BarList averagedBarList = beforeConversion.Transform(timeFrame);
            
            return averagedBarList;
        }

        public override BarList GetBarData(AlveNia.Symbols.Data.BarSeriesInfo bsInfo)
        {
            throw new Exception("The method or operation is not implemented."); ;
        }

        public override string Name
        {
            get { return "Random Bar Generator"; }
        }
      
        public void Save()      
        {            
            try
            {
                // Writes with the system default encoding and replaces any existing file.
                using (XmlTextWriter textWriter = new XmlTextWriter(m_SettingsFile, System.Text.Encoding.Default))
                {
                    textWriter.Formatting = Formatting.Indented;
                    textWriter.Indentation = 4;
                    textWriter.WriteStartElement("RandomBarGenerator");

                    textWriter.WriteStartElement("PastBars");
                    textWriter.WriteValue(m_PastBars);
                    textWriter.WriteEndElement();

                    textWriter.WriteStartElement("FutureBars");
                    textWriter.WriteValue(m_FutureBars);
                    textWriter.WriteEndElement();

                    textWriter.WriteEndElement();
                    textWriter.Close();
                }
            }
            catch (Exception)
            {
                // Failures are reported through Messenger and not rethrown.
                Messenger.Error("Can not save the file with Random Bar Generator settings");
            }

        }

        public void Load()    
        {
            try
            {
                // Must read in the same order Save writes: root, PastBars, then FutureBars. On any
                // failure the exception is swallowed, and a PastBars value already read keeps its
                // new value.
                using (XmlReader reader = XmlReader.Create(m_SettingsFile))
                {
                    reader.ReadStartElement();

                    reader.ReadStartElement("PastBars");
                    m_PastBars = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    reader.ReadStartElement("FutureBars");
                    m_FutureBars = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    reader.ReadEndElement();
                    reader.Close();
                }
            }
            catch (Exception)
            {
            } 
        }

        #region Private functions

        private RandomBarGenerator()
        {
            // Runs before the date window is computed, so the loaded counts shape it.
            Load();

            IList<Symbol> symbols = SymbolProvider.Instance.Symbols;
            
            TimeFrame[] timeFrames = 
            {
                TimeFrame.TF_MINUTE,
                TimeFrame.TF_HOUR,
                TimeFrame.TF_DAILY,
            };

            // Starts at the wall-clock time and moves forward to the latest last bar of any symbol
            // in minute, hour or daily frames, so the clock never starts before existing data.
            m_CurrentTime = DateTime.Now;
            foreach (ISymbol symbol in symbols)
            {
                foreach (TimeFrame tf in timeFrames)
                {
                    Bar lastBar = symbol.LastBar(tf);
                    if (lastBar != null && lastBar.DateTime > m_CurrentTime)
                        m_CurrentTime = lastBar.DateTime;
                }
            }

            // Shrinks the window to session minutes; a 9:30–16:00 session gives 390/1440, so 5000
            // past bars reach about 1354 minutes back. m_Session is still null at this point, so
            // the factor here is 1.
            double fBarTimeKoef = m_Session != null ? (m_Session.End - m_Session.Start).TotalMinutes / (new TimeSpan(24, 0, 0)).TotalMinutes : 1.0;
            m_FirstDateAvailable = m_CurrentTime.AddMinutes(-m_PastBars * fBarTimeKoef);
            m_LastDateAvailable = m_CurrentTime.AddMinutes(m_FutureBars * fBarTimeKoef);

            m_Timer = new System.Timers.Timer();
            // Timer interval is in milliseconds.
            m_Timer.Interval = m_SimulationParams.PeriodSeconds * 1000;
            m_Timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            // The timer runs only in simulation mode; the Simulation property starts or stops it
            // later.
            if (m_bSimulation)
                m_Timer.Start();
        }

        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed is raised on a thread-pool thread, so the clock moves independently of
            // callers.
            m_CurrentTime = m_CurrentTime.AddMinutes(m_SimulationParams.StepMinutes);
        }

        /// <summary>
        /// trying to find generated bars in dictionary
        /// if there is no any - generate new 
        /// </summary>
        /// <param name="symbolName"></param>
        /// <returns>
        ///     null - if symbol bars had been already in the dictionary
        ///     BarList - bars for added symbol
        /// </returns>
        private BarList AddBarsToCache(string symbolName)
        {
            // Returns null only for a symbol already cached; GetBarData calls this only after a
            // cache miss.
            if (m_BarListCache.ContainsKey(symbolName))
                return null;

            // Seeding from the name's hash makes each symbol's series repeatable; string hash
            // codes are not guaranteed stable across runtimes.
            m_Rnd = new System.Random(symbolName.GetHashCode());
            BarList barList = GenerateMinuteBars();
            m_BarListCache.Add(symbolName, barList);
            
            return barList;
        }

        /// <summary>
        /// Generates random double in interval [min, max)
        /// double part is eliminaded to 3 digits
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private double GetRandomDouble(double min, double max)
        {
            int nMin, nMax, nKoef;
            // Below 1000 the bounds are scaled by 1000 to keep three decimals: 30 and 100 become
            // Next(30000, 100000) / 1000, for example 45.123. At 1000 or above, only whole numbers
            // come out, and the casts truncate any fraction.
            if (min < 1000 && max < 1000)
            {
                nMin = (int)(min * KOEF);
                nMax = (int)(max * KOEF);
                nKoef = KOEF;
            }
            else
            {
                nMin = (int)(min);
                nMax = (int)(max);
                nKoef = 1;
            }
            // Next excludes its upper bound, so the result lies in [min, max).
            double rnd = (double)m_Rnd.Next(nMin, nMax) / (double)nKoef;
            return rnd;
        }

        /// <summary>
        /// Generates new bars according to internal random generator parameters 
        /// </summary>
        /// <returns>random Bar list</returns>
        private BarList GenerateMinuteBars()
        {
            // Aligns the first bar to the minute boundary at or before the window start.
            DateTime startTime = TimeFrame.TF_MINUTE.ClosestEarlierTime(m_FirstDateAvailable);

            BarList barList = new BarList(TimeFrame.TF_UNKNOWN); // to disable time continious checking
            int nBarId = 0;
            while (startTime < m_LastDateAvailable)
            {
                double fooLast;
                // Only the first bar takes its central price from the configured first-price
                // range.
                if (nBarId == 0)
                {
                    fooLast = GetRandomDouble(m_MinLastPrice, m_MaxLastPrice);
                }
                else // the next bar begins in the place where previous has ended up
                {
                    Bar oldBar = barList[nBarId - 1];
                    
                    double oldBarRng = oldBar.High - oldBar.Low;
                    // The range extends the previous bar by 30% on each side: low 40 and high 50
                    // give [37, 53).
                    fooLast = GetRandomDouble(oldBar.Low - oldBarRng * 0.3, oldBar.High + oldBarRng * 0.3);
                }

                // height of the bar
                double height = GetRandomDouble(m_MinBarHeight, m_MaxBarHeight);

                // Lifts the bar by its full height when its low would go below zero: a center of 2
                // with height 6 becomes 8, giving a low of 5.
                if (fooLast - height / 2 < 0) 
                    fooLast += height;  // respecting MIN BARS validation

                // open close low high
                double fooOpen = GetRandomDouble(fooLast - height / 2, fooLast + height / 2);
                double fooClose = GetRandomDouble(fooLast - height / 2, fooLast + height / 2);
                double fooLow = fooLast - height / 2;
                double fooHigh = fooLast + height / 2;
                
                // Volume
                double fooVol = m_Rnd.Next(m_MinVolume, m_MaxVolume);

                Bar tmpBar = new Bar(startTime, fooOpen, fooClose, fooHigh, fooLow, fooVol);
                barList.Add(tmpBar);

                // Session time checking:
                // getting to the next session time (on a next day)
                bool bBeforeSessionStart;
                // Advances at least one minute, then keeps going while outside the session; with
                // no session it is exactly one minute.
                do
                {
                    startTime = startTime.AddMinutes(1);
                    // For a normal session a time is outside when it is before Start or after End;
                    // for one spanning midnight, it is outside only when it falls between End and
                    // Start.
                    bBeforeSessionStart = (m_Session != null && (m_Session.Start <= m_Session.End
                        ? (startTime.TimeOfDay < m_Session.Start || startTime.TimeOfDay > m_Session.End)
                        : (startTime.TimeOfDay < m_Session.Start && startTime.TimeOfDay > m_Session.End)));
                }
                while (bBeforeSessionStart);                
                // Kept equal to the bar count so the previous bar can be read by index.
                nBarId++;
            }

            return barList;
        }

        #endregion

        #region Public properties

        public double MinBarHeight
        {
            get { return m_MinBarHeight; }
            set { m_MinBarHeight = value; }
        }

        public double MaxBarHeight
        {
            get { return m_MaxBarHeight; }
            set { m_MaxBarHeight = value; }
        }

        public SessionType Session
        {
            get { return m_Session; }
            set { m_Session = value; }
        }

        /// <summary>
        /// Bounds the central price of the first generated bar, stored in m_MinLastPrice.
        /// </summary>
        public double MinFirstPrice
        {
            get { return m_MinLastPrice; }
            set { m_MinLastPrice = value; }
        }

        public double MaxFirstPrice
        {
            get { return m_MaxLastPrice; }
            set { m_MaxLastPrice = value; }
        }

        public int MinVolume
        {
            get { return m_MinVolume; }
            set { m_MinVolume = value; }
        }

        public int MaxVolume
        {
            get { return m_MaxVolume; }
            set { m_MaxVolume = value; }
        }

        /// <summary>
        /// The timer is created in the constructor, so it exists whenever this setter runs.
        /// </summary>
        public bool Simulation
        {
            get { return m_bSimulation; }
            set 
            {
                m_bSimulation = value;
                if (m_bSimulation)
                    m_Timer.Start();
                else 
                    m_Timer.Stop();
            }
        }

        public DateTime CurrentTime
        {
            get { return m_CurrentTime; }
        }

        public DateTime FirstTime
        {
            get { return m_FirstDateAvailable; }
            set { m_FirstDateAvailable = value; }
        }

        public DateTime LastTime
        {
            get { return m_LastDateAvailable; }
            set { m_LastDateAvailable = value; }
        }

        public SimulationParamsType SimulationParams
        {
            get { return m_SimulationParams; }
            set 
            { 
                m_SimulationParams = value;
                // Keeps a running timer's interval in step with the new period.
                if (m_Timer != null)
                    m_Timer.Interval = m_SimulationParams.PeriodSeconds * 1000;
            }
        }

        public int PastBars
        {
            get { return m_PastBars; }
            set
            {
                m_PastBars = value;
                // Recomputed from the simulated clock as a plain minute offset; bars already
                // cached keep their old window.
                m_FirstDateAvailable = m_CurrentTime.AddMinutes(-m_PastBars);
            }
        }

        public int FutureBars
        {
            get { return m_FutureBars; }
            set
            {
                m_FutureBars = value;
                // Recomputed from the simulated clock as a plain minute offset; cached symbols are
                // not extended.
                m_LastDateAvailable = m_CurrentTime.AddMinutes(m_FutureBars);
            }
        }
        #endregion
    }
}
