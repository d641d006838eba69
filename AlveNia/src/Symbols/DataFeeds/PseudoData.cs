using System;

using AlveNia.Symbols.Data;


namespace AlveNia.Symbols.DataFeeds
{
	public class PseudoData : DataFeed
	{
        private PseudoData(){}

        private static DataFeed m_Instance;
        public static DataFeed Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new PseudoData();
                return m_Instance;
            }
        }

        public override string Name
        {
            get 
            {
                // GetByName has no branch for this name, so the pool resolves "Calculated" to the
                // current online feed rather than to this singleton.
                return String.Intern("Calculated"); 
            }
        }

        public override BarList GetBarData(BarSeriesInfo bsInfo)
        {
            // This feed supplies no bar data of its own, so every call throws.
            throw new Exception("The method or operation is not implemented.");
        }

    } 
}
