/*
 * A trading action is either Buy or Sell.
 */
namespace AlveNia.Symbols.Brokers {
    public enum TradingAction {
        Buy,
        Sell
    }
}
