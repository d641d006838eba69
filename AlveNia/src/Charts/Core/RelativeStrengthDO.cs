/*
 * An indicator drawing object whose values come from two bar series: its own bars and the bars of
 * a second symbol over the same dates. UpdateBars first refreshes the own bars through the base
 * class. It then requests the second symbol's series from the symbol cache, falling back to an
 * empty series on a symbols error, and rebuilds time points and values. CalculateValues hands both
 * series to the indicator, own series first. The object offers only a delete action, ignores
 * property edits and reports that it cannot be saved in a workspace.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Indicators;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;

namespace AlveNia.Charts.Core
{
    /// <summary>
    /// Indicator for displaying Relative Strength
    /// </summary>
    public class RelativeStrengthDO : IndicatorDO
    {
        private Symbol m_Symbol2;         // another symbol, used in calculations
        private BarSeriesProxy m_Bars2;   // bar set for "another symbol"
    
        public RelativeStrengthDO(IndicatorCalcInfo info, IndicatorDO.DrawingInfo drawInfo, Symbol symbol2) :
            base()
        {
                m_CalcInfo = info;
                m_CalcInfo.Owner = this;
            
                m_DrawingInfo = drawInfo;

                m_Symbol2 = symbol2;
        }

        /// <summary>
        /// Sets none of the calc info, drawing info or second symbol; Symbol2 can be assigned
        /// afterwards.
        /// </summary>
        public RelativeStrengthDO()
            : base()
        { }

        #region Accessors

        /// <summary>
        /// RelativeStrengthDO.Symbol2 (prop)
        /// </summary>
        public Symbol Symbol2
        {
            get
            {
                return m_Symbol2;
            }
            set
            {
                m_Symbol2 = value;
            }
        }

        #endregion

        #region IndicatorDO methods [redefinition]

        public override void UpdateBars()
        {
            base.UpdateBars();

            // Everything below runs only when the own series has bars, because their first and
            // last dates bound the request for the second symbol.
            if (m_Bars != null && m_Bars.Count > 0)
            {
                BarSeriesInfo bsi1 = GetBarSeriesInfo();
                // Starts from a copy of the own series' info and replaces only its symbol and
                // price range, so other request settings stay the same for both symbols.
                BarSeriesInfo bsi2 = (BarSeriesInfo)bsi1.Clone();
                 
                bsi2.Symbol = m_Symbol2;
                bsi2.PriceRange = new AlveNia.Symbols.Data.PriceRange(
                    AlveNia.Symbols.Data.PriceRange.RangeType.DateToDate,
                    m_Bars[0].DateTime,
                    m_Bars[m_Bars.Count - 1].DateTime);
                // On a SymbolsException the second series becomes an empty one of the same time
                // frame, so CalculateValues ends with no values instead of the update failing.
                try
                {
                    m_Bars2 = SymbolProvider.Instance.GetBarSeriesFromCache(bsi2);
                }
                catch (AlveNia.Symbols.SymbolsException)
                {
                    m_Bars2 = BarSeriesProxy.Empty(bsi2.TimeFrame);
                } 

                PrepareTimePoints();
                Initialize();
                Raise_BarsUpdated();
                if (this.ChartSet != null)
                    this.ChartSet.Repaint();
            }
        }

        protected override void CalculateValues()
        {
            // Cleared first so that every early return leaves no values rather than stale ones.
            m_Values.Clear();
            if (m_CalcInfo.Indicator == null || m_CalcInfo.BarSeriesInfo == null)
                return;
            
            if (m_Bars == null || m_Bars.Count == 0 || m_Bars2 == null || m_Bars2.Count == 0)
                return;

            // The indicator receives the own bars at index 0 and the second symbol's bars at index
            // 1.
            BarSeriesProxy[] barsArray = new BarSeriesProxy[2] { m_Bars, m_Bars2 };
            m_Values = m_CalcInfo.Indicator.CalculateValue(barsArray, m_CalcInfo.Params);
        }

        public override void PopulateActions(UserActionList actList)
        {
            actList.Add(new UserAction(
                    ChartsDescr.ActDeleteObject,
                    new EventHandler(DeleteObject_Execute),
                    null));
        }

        public override string CalculatedFor
        {
            get { 
                // Needs both BarSeriesInfo and m_Symbol2 set; for example, own symbol A and second
                // symbol B give "A, B".
                return m_CalcInfo.BarSeriesInfo.Symbol.Name + ", " + m_Symbol2.Name; 
            }
        }

        public override void EditProperties_Execute(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// RelativeStrengthDO.CanBeSavedInWorkspace (overriden)
        /// </summary>
        public override bool CanBeSavedInWorkspace
        {
            get
            {
                return false;
            }
        }

        #endregion

    }
}
