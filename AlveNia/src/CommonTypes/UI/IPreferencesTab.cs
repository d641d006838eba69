namespace AlveNia.CommonTypes.UI {
    /// <summary>
    /// The interface specially designed for preferences tabs. To be used in frmPreferences.
    /// </summary>
    public interface IPreferencesTab {
        /// <summary>
        /// e.g. user could input text that should be converted to values.
        /// </summary>
        /// <returns></returns>
        bool IsCorrectValues();
        /// <summary>
        /// Form saving current input as a data structures. Called when user clicks OK / APPLAY button. 
        /// </summary>
        void View2Model();
        /// <summary>
        /// Form initializing with values from data structures. Called when user clicks CANCEL button. 
        /// </summary>
        void Model2View();
        /// <summary>
        /// A string that identify the tab, this string is used to determine the type of preferences that are shown
        /// </summary>
        string StringID { get; }
    }
}
