/*
 * A broker message is either Info or Error.
 */
namespace AlveNia.Symbols.Brokers {
    public enum BrokerMessageType {
        Info,
        Error
    }
}
