/*
 * A connection is either Offline or Online.
 */
namespace AlveNia.Symbols.Brokers {
    public enum ConnectionState {
        Offline,
        Online       
    }
}
