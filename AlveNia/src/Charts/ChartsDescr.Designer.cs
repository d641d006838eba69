namespace AlveNia.Charts {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Для добавления или удаления элемента измените ваш ResX-файл и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ChartsDescr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ChartsDescr() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlveNia.Charts.ChartsDescr", typeof(ChartsDescr).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Compare with leader.
        /// </summary>
        internal static string ActCompareWithLeader {
            get {
                return ResourceManager.GetString("ActCompareWithLeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Delete Object.
        /// </summary>
        internal static string ActDeleteObject {
            get {
                return ResourceManager.GetString("ActDeleteObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hide All Price Scales.
        /// </summary>
        internal static string ActHideAllPriceScales {
            get {
                return ResourceManager.GetString("ActHideAllPriceScales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Set as main.
        /// </summary>
        internal static string ActionSetAsMainBarser {
            get {
                return ResourceManager.GetString("ActionSetAsMainBarser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Properties.
        /// </summary>
        internal static string ActProperties {
            get {
                return ResourceManager.GetString("ActProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Set as main.
        /// </summary>
        internal static string ActSetAsMain {
            get {
                return ResourceManager.GetString("ActSetAsMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Show All Price Scales.
        /// </summary>
        internal static string ActShowAllPriceScales {
            get {
                return ResourceManager.GetString("ActShowAllPriceScales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add Barseries.
        /// </summary>
        internal static string AddBarSeries {
            get {
                return ResourceManager.GetString("AddBarSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add sub-window.
        /// </summary>
        internal static string AddEmptySubw {
            get {
                return ResourceManager.GetString("AddEmptySubw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Indicator.
        /// </summary>
        internal static string AddIndicator {
            get {
                return ResourceManager.GetString("AddIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add Caption.
        /// </summary>
        internal static string AddIndicatorCaption {
            get {
                return ResourceManager.GetString("AddIndicatorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add Indicator Strip.
        /// </summary>
        internal static string AddIndicatorStrip {
            get {
                return ResourceManager.GetString("AddIndicatorStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на All elements.
        /// </summary>
        internal static string AllElements {
            get {
                return ResourceManager.GetString("AllElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Can&apos;t add drawing object - template insertion in progress in the Chart Window....
        /// </summary>
        internal static string CantAddObjectToRS {
            get {
                return ResourceManager.GetString("CantAddObjectToRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This action can&apos;t be done with percent change mode.
        /// </summary>
        internal static string CantDoWithPercentChangeMode {
            get {
                return ResourceManager.GetString("CantDoWithPercentChangeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Main window is active.To interract with relativity subwindow, put it on top first..
        /// </summary>
        internal static string CantDoWithRelativityPanel {
            get {
                return ResourceManager.GetString("CantDoWithRelativityPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Chart Window : Image of such property does not exist..
        /// </summary>
        internal static string ChartBackgroundFileNotFound {
            get {
                return ResourceManager.GetString("ChartBackgroundFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Chart Window Options.
        /// </summary>
        internal static string ChartWindowOptions {
            get {
                return ResourceManager.GetString("ChartWindowOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This is source symbol of the chart window - can not compare it with itself.
        /// </summary>
        internal static string CompareToSelfText {
            get {
                return ResourceManager.GetString("CompareToSelfText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на To draw object you must select theappropriate chart window..
        /// </summary>
        internal static string DrawingToolBackgroundAction {
            get {
                return ResourceManager.GetString("DrawingToolBackgroundAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Apply for every.
        /// </summary>
        internal static string DublicateForEvery {
            get {
                return ResourceManager.GetString("DublicateForEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Edit Barseries.
        /// </summary>
        internal static string EditBarseries {
            get {
                return ResourceManager.GetString("EditBarseries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Edit Caption.
        /// </summary>
        internal static string EditIndicatorCaption {
            get {
                return ResourceManager.GetString("EditIndicatorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Edit Indicator Strip.
        /// </summary>
        internal static string EditIndicatorStrip {
            get {
                return ResourceManager.GetString("EditIndicatorStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error: chart window 2d subwindows limit reached.
        /// </summary>
        internal static string ErrMaxNumberOfSubwindows {
            get {
                return ResourceManager.GetString("ErrMaxNumberOfSubwindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Export barseries to CSV file.
        /// </summary>
        internal static string ExportToCsv {
            get {
                return ResourceManager.GetString("ExportToCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Chart : Fib line level with no value.
        /// </summary>
        internal static string FibLebelWithNoValue {
            get {
                return ResourceManager.GetString("FibLebelWithNoValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fib Retracement is not enabled?.
        /// </summary>
        internal static string FibLevelShouldBeEnabled {
            get {
                return ResourceManager.GetString("FibLevelShouldBeEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на is not a picture.
        /// </summary>
        internal static string FileNotPicture {
            get {
                return ResourceManager.GetString("FileNotPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Price scale limit ({0}) is reached..
        /// </summary>
        internal static string fmt_PriceScalesLimitReached {
            get {
                return ResourceManager.GetString("fmt_PriceScalesLimitReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number of bars can&apos;t be negative integer.
        /// </summary>
        internal static string IncorrectNumOfBars {
            get {
                return ResourceManager.GetString("IncorrectNumOfBars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Indicator.
        /// </summary>
        internal static string Indicator {
            get {
                return ResourceManager.GetString("Indicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Indicator is not selected.
        /// </summary>
        internal static string IndicatorNotSelected {
            get {
                return ResourceManager.GetString("IndicatorNotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No data for indicator in symbol {1} for {2} time frame..
        /// </summary>
        internal static string IndicatorNoValues {
            get {
                return ResourceManager.GetString("IndicatorNoValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Waiting data..
        /// </summary>
        internal static string IndicatorNoValuesShort {
            get {
                return ResourceManager.GetString("IndicatorNoValuesShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Waiting data..
        /// </summary>
        internal static string IndicatorWaitingData {
            get {
                return ResourceManager.GetString("IndicatorWaitingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Chart Window does not know about such symbol!.
        /// </summary>
        internal static string InvalidSymb {
            get {
                return ResourceManager.GetString("InvalidSymb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на To interract with chart using magnifying glass you must select the appropriate chart window..
        /// </summary>
        internal static string MagnifGlassBackgroundAction {
            get {
                return ResourceManager.GetString("MagnifGlassBackgroundAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minimize Legend.
        /// </summary>
        internal static string MinimizeLegend {
            get {
                return ResourceManager.GetString("MinimizeLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This is macro:  All Big Mountain parameters such as long/short triggers, stop-loss,  profit-target should be set directly in macro..
        /// </summary>
        internal static string MountainWarning {
            get {
                return ResourceManager.GetString("MountainWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ERROR. Bar Series and indicators are not initialized..
        /// </summary>
        internal static string NoBarSeriesOrIndicator {
            get {
                return ResourceManager.GetString("NoBarSeriesOrIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error. No leader for leader commands. Either main window is not set or nothing compared with main..
        /// </summary>
        internal static string NoLeaderExceptionText {
            get {
                return ResourceManager.GetString("NoLeaderExceptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Not specified.
        /// </summary>
        internal static string NotSpecified {
            get {
                return ResourceManager.GetString("NotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number of bars:.
        /// </summary>
        internal static string NumberOfBars {
            get {
                return ResourceManager.GetString("NumberOfBars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на On.
        /// </summary>
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove Background Image.
        /// </summary>
        internal static string RemoveBackImage {
            get {
                return ResourceManager.GetString("RemoveBackImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove Barseries.
        /// </summary>
        internal static string RemoveBarseries {
            get {
                return ResourceManager.GetString("RemoveBarseries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove All Drawing Tools.
        /// </summary>
        internal static string RemoveDrawingTools {
            get {
                return ResourceManager.GetString("RemoveDrawingTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove subwindow.
        /// </summary>
        internal static string RemoveSubwindow {
            get {
                return ResourceManager.GetString("RemoveSubwindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Symbol is the same as in Main bar series. Do you want continue?.
        /// </summary>
        internal static string SameAsMainConfirmation {
            get {
                return ResourceManager.GetString("SameAsMainConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The same bar series has been already added!.
        /// </summary>
        internal static string SameBarSeriesExists {
            get {
                return ResourceManager.GetString("SameBarSeriesExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Select All Objects.
        /// </summary>
        internal static string SelectAllObjects {
            get {
                return ResourceManager.GetString("SelectAllObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Select picture for Background Chart Window.
        /// </summary>
        internal static string SelectBackgrImage {
            get {
                return ResourceManager.GetString("SelectBackgrImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Set As Main.
        /// </summary>
        internal static string SetAsMain {
            get {
                return ResourceManager.GetString("SetAsMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Symbol.
        /// </summary>
        internal static string Symbol {
            get {
                return ResourceManager.GetString("Symbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No data for symbol {0} for {1} time frame..
        /// </summary>
        internal static string SymbolNoData {
            get {
                return ResourceManager.GetString("SymbolNoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ERROR. No data found for symbol - check symbol name and database is not empty!.
        /// </summary>
        internal static string SymbolNodataShort {
            get {
                return ResourceManager.GetString("SymbolNodataShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Symbol {0} timeframe {1} does not exist in database or database is corrupted..
        /// </summary>
        internal static string SymbolNotInDatabase {
            get {
                return ResourceManager.GetString("SymbolNotInDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ERROR. No symbol selected for BarSeries..
        /// </summary>
        internal static string SymbolNotSel {
            get {
                return ResourceManager.GetString("SymbolNotSel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Waiting data..
        /// </summary>
        internal static string SymbolWaitingData {
            get {
                return ResourceManager.GetString("SymbolWaitingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Time frame is incorrect. Must contain number in front of letter to specify number of minutes, day etc, eg &quot;1m&quot;, &quot;3d&quot;..
        /// </summary>
        internal static string TimeFrameIncorrect {
            get {
                return ResourceManager.GetString("TimeFrameIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error. There is another trend value line. To draw next one you need to remove the existing..
        /// </summary>
        internal static string TreshOldExists {
            get {
                return ResourceManager.GetString("TreshOldExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Symbol %s does not exist in database!!.
        /// </summary>
        internal static string UnknownSymbol {
            get {
                return ResourceManager.GetString("UnknownSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на To interract with chart Zoom Box you must select the appropriate chart window..
        /// </summary>
        internal static string ZoomBoxBackgroundActionText {
            get {
                return ResourceManager.GetString("ZoomBoxBackgroundActionText", resourceCulture);
            }
        }
    }
}
