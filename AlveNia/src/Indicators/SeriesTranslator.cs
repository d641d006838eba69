using System;

namespace AlveNia.Indicators
{
    //*****************************************************************************
    //  Class: SeriesTranslatorTimeseries
    //
    /// <summary>
    ///  Gives indexed access to a time series.
    /// </summary>
    //*****************************************************************************
    class SeriesTranslatorTimeseries : SeriesTranslator
    {
        private CommonTypes.TimeSeries m_TS;

        public SeriesTranslatorTimeseries(CommonTypes.TimeSeries ts)
        {
            m_TS = ts;
        }

        //----------------------
        public int FindClosestIndex(DateTime dt)
        {
            // A date before the first key clamps to 0, and a date after the last key clamps to
            // Count-1. A date inside the range returns the index of the nearest key.
            if ( (m_TS.Keys[0] - dt).Ticks > 0)
                return 0;
            else if ((dt - m_TS.Keys[m_TS.Count - 1]).Ticks > 0)
                return m_TS.Count - 1;
            else
            {
                int idx = m_TS.IndexOfKey(dt);
                if (idx >= 0)
                    return idx;
                int lo = 0, hi = m_TS.Count - 1;
                while (hi - lo > 1)
                {
                    int mid = (lo + hi) / 2;
                    if (m_TS.Keys[mid] < dt)
                        lo = mid;
                    else
                        hi = mid;
                }
                return (dt - m_TS.Keys[lo]) <= (m_TS.Keys[hi] - dt) ? lo : hi;
            }
        }

        public double GetValueByIndex(int i)
        {
            return m_TS.Values[i];
        }

        public DateTime GetDateTimeByIndex(int i)
        {
            return m_TS.Keys[i];
        }
    }

    //*****************************************************************************
    //  Class: SeriesTranslatorBarSeries
    //
    /// <summary>
    ///  Gives indexed access to one source value of a bar series.
    /// </summary>
    //*****************************************************************************
    class SeriesTranslatorBarSeries : SeriesTranslator
    {
        private Symbols.BarSeriesProxy m_Prox;
        private IndicatorSource m_Sourse;

        public SeriesTranslatorBarSeries(Symbols.BarSeriesProxy prox, IndicatorSource source)
        {
            m_Prox = prox;
            m_Sourse = source;
        }

        public int FindClosestIndex(DateTime dt)
        {
            // This uses the bar series' own index lookup, with no clamping added here.
            return m_Prox.FindIndex(dt);
        }

        public double GetValueByIndex(int i)
        {
            return m_Prox[i].GetSourseValue(m_Sourse);
        }

        public DateTime GetDateTimeByIndex(int i)
        {
            return m_Prox[i].DateTime;
        }
    }




}
