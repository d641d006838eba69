using AlveNia.Symbols;

namespace AlveNia.Main {
    /// <summary>
    /// Represents an object that deals with the main child windows of the application - chart windows. 
    /// </summary>
    /// <remarks>
    /// This interface is intnded to separate wathclists and other program subsystems from p[arent window
    /// with its specific dependencies from concrete charting implementation. 
    /// </remarks>
    internal interface IManageWindows {
        /// <summary>
        /// Open a ne window for a given symbol or, if a window already exists, activate it
        /// </summary>
        /// <param name="symbolName">Name of a symbol</param>
        void ShowChartWindow(string symbolName, bool isCreateNew);
    }
}
