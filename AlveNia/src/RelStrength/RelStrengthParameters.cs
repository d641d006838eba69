/*
 * Holds the settings of a relative-strength view (time frame, lookback interval, coloring,
 * calculation kind and display precision) and persists them through ReadWriteLib. GetIndicator
 * turns the chosen calculation kind into an indicator object. Read_v1 and Write handle the same
 * fields under fixed key names and in the same order.
 */
using ReadWriteLib;
using System;
using System.Drawing;
using System.ComponentModel;

namespace AlveNia.RelStrength
{
    [Serializable]
    public class RelStrengthParameters : IReadWritable
    {

        /// <summary>
        /// Takes the time frame stored in the shared preferences at the moment the object is
        /// constructed.
        /// </summary>
        private Symbols.TimeFrame m_TimeFrame = CommonTypes.Preferences.Instance.InfluenceMapTF;
        private int m_Interval = 10;
        private Lamps.ColorPresenterParams m_ColorParams = new AlveNia.Lamps.ColorPresenterParams(0.0);
        private CalculationType m_CalculationType = CalculationType.RelativeStrength;

        //------------------------------------------------------------------------------
        public RelStrengthParameters()
        {
            m_ColorParams.Color1 = Color.BlueViolet;
            m_ColorParams.Color2 = Color.Orange;
        }

        //------------------------------------------------------------------------------
        public Symbols.TimeFrame Periodicity
        {
            set { m_TimeFrame = value; }
            get { return m_TimeFrame; }
        }

        //------------------------------------------------------------------------------
        public int Interval
        {
            get
            {
                return m_Interval;
            }
            set
            {
                // Accepts 1 to 1000 inclusive; any other value throws with the IntervalValidation
                // resource message and leaves the previous value in place.
                if (value < 1 || value > 1000)
                    throw new Exception(RelStrengthDescr.IntervalValidation);
                m_Interval = value;
            }
        }

        //------------------------------------------------------------------------------
        public Lamps.ColorPresenterParams Coloring
        {
            set
            {
                m_ColorParams = value;
            }
            get
            {
                return m_ColorParams;
            }
        }

        //------------------------------------------------------------------------------
        public CalculationType Calculation
        {
            get
            {
                return m_CalculationType;
            }
            set
            {
                m_CalculationType = value;
            }
        }

        //------------------------------------------------------------------------------
        public Indicators.IIndicator GetIndicator()
        {
            switch (Calculation)
            {
                case CalculationType.PearsonCorrelation:
                    return new Indicators.Library.CollrelationPirson();
                case CalculationType.RelativeStrength:
                    return new Indicators.Library.RelativeStrength();
            }
            // Any calculation kind other than the two handled above makes this return null to the
            // caller.
            return null;
        }

        public int Precision = 2;

        [Browsable(false)]
        public ReadWriteHelper RW_Helper
        {
            get {
                // Created on first access and reused afterwards.
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(this);
                }
                return m_RW;
            }
        }
        private ReadWriteHelper m_RW = null;

        [Browsable(false)]
        public RW_Version RW_Version
        {
            get {
                // Reported as version 1, matching the single Read_v1 method.
                return new RW_Version(1);
            }
        }

        public void Read_v1(ReadWriter rw)
        {
            // Reads the same keys, in the same order, that Write stores.
            m_TimeFrame = Symbols.TimeFrame.Read("TimeFrame", rw);
            rw.Read("Interval", ref m_Interval);
            rw.Read<Lamps.ColorPresenterParams>("ColorParams", ref m_ColorParams); 
            m_CalculationType = (CalculationType)rw.ReadEnum("CalculationType");
            rw.Read("Precision", ref Precision);
            // Each load also increments a usage counter for the loaded calculation kind; every
            // kind other than PearsonCorrelation is counted as RelativeStrength.
            if ( m_CalculationType == CalculationType.PearsonCorrelation )
                UsageStatistics.Stats.Instance.IncCounter("IncluenceMapType").IncCounter("Corellation");
            else
                UsageStatistics.Stats.Instance.IncCounter("IncluenceMapType").IncCounter("RelativeStrength");
        }

        public void Write(ReadWriter rw)
        {
            // The time frame is written by reference and read back through TimeFrame.Read rather
            // than rw.Read.
            rw.WriteByReference<Symbols.TimeFrame>("TimeFrame", m_TimeFrame);
            rw.Write("Interval", m_Interval);
            rw.Write("ColorParams", m_ColorParams);
            rw.WriteEnum("CalculationType", m_CalculationType);
            rw.Write("Precision", Precision);
        }
    }
}
