/*
 * IChart reports its subwindow count and ChartProperties, adds bar series from an object or from
 * an info, and shows indicators, optionally in a given ChartSubwindow. OrientationType has Left
 * and Right.
 */
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Charts.Core;
using AlveNia.Indicators;

namespace AlveNia.Charts {
    public interface IChart {
        int SubwindowCount { get; }
        void AddBarSeries(BarSeriesDO bsDO, int subWindowNumber);
        void AddBarSeries(BarSeriesInfo bsInfo);
        IndicatorDO ShowIndicator(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo, ChartSubwindow sw);
        IndicatorDO ShowIndicator(IndicatorCalcInfo indInfo, IndicatorDO.DrawingInfo drawInfo);
        ChartProperties ChartProperties { get; }
    }

    public enum OrientationType {
        Left, 
        Right 
    }
}
