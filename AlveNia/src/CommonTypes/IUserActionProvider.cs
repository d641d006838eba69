/*
 * Implementers add their entries to a supplied UserActionList in PopulateActions.
 */
namespace AlveNia.CommonTypes {
    public interface IUserActionProvider
    {
        void PopulateActions(UserActionList actList);
    }
}
