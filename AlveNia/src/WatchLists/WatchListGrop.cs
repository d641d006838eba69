/*
 * Five watch list groups: System, Personal, Query, Industry and Favorite.
 */
namespace AlveNia.WatchLists {
    public enum WatchListGrop {
        System,
        Personal,
        Query,
        Industry,
        Favorite
    }
}
