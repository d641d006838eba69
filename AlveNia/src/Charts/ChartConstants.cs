/*
 * Defines one compile-time integer constant, MaxNumberOfPriceAxes, set to six.
 */
namespace AlveNia.Charts {
  internal static class ChartConstants {
    public const int MaxNumberOfPriceAxes = 6;
  }    
}
