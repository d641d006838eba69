using AlveNia.Symbols;


namespace AlveNia.CommonTypes
{
    /// <summary>
    /// Represents the result of the asynchr. bar series request.
    /// </summary>
    public class BSRequestResults
    {
        public long Handle;
        public bool Success;
        public BarSeriesProxy Bars;
        public string ErrorMessage;
    }

}
