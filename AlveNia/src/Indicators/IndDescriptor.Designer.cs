namespace AlveNia.Indicators {
    /// <summary>
    ///   Represents a strongly typed resource class, for looking up localized strings, etc.
    ///   Indicator names and descriptions are read through ResourceManager, keyed by the
    ///   indicator's type name (with "Descr" appended for the description).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class IndDescriptor {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IndDescriptor() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlveNia.Indicators.IndDescriptor", typeof(IndDescriptor).Assembly);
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
        
        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        internal static string ErrYouMustSelectAtLeastOneItem {
            get {
                return ResourceManager.GetString("ErrYouMustSelectAtLeastOneItem", resourceCulture);
            }
        }
        
        internal static string GroupAlreadyExists {
            get {
                return ResourceManager.GetString("GroupAlreadyExists", resourceCulture);
            }
        }
        
        internal static string GroupNameEmpty {
            get {
                return ResourceManager.GetString("GroupNameEmpty", resourceCulture);
            }
        }
        
        internal static string IndStrip {
            get {
                return ResourceManager.GetString("IndStrip", resourceCulture);
            }
        }
        
        internal static string IndicatPalette {
            get {
                return ResourceManager.GetString("IndicatPalette", resourceCulture);
            }
        }
        
        internal static string IndicatorPanelColorDesc {
            get {
                return ResourceManager.GetString("IndicatorPanelColorDesc", resourceCulture);
            }
        }
        
        internal static string IndicatorPanelPeriodDesc {
            get {
                return ResourceManager.GetString("IndicatorPanelPeriodDesc", resourceCulture);
            }
        }
        
        internal static string IndicatorStripDescription {
            get {
                return ResourceManager.GetString("IndicatorStripDescription", resourceCulture);
            }
        }
        
        internal static string MarketStrenghtGroup {
            get {
                return ResourceManager.GetString("MarketStrenghtGroup", resourceCulture);
            }
        }
        
        internal static string MomentumGroup {
            get {
                return ResourceManager.GetString("MomentumGroup", resourceCulture);
            }
        }
        
        internal static string MovAvgGroup {
            get {
                return ResourceManager.GetString("MovAvgGroup", resourceCulture);
            }
        }
        
        internal static string NotChartableGroup {
            get {
                return ResourceManager.GetString("NotChartableGroup", resourceCulture);
            }
        }
        
        internal static string OtherGroup {
            get {
                return ResourceManager.GetString("OtherGroup", resourceCulture);
            }
        }
        
        internal static string PleaseAddGroupFirst {
            get {
                return ResourceManager.GetString("PleaseAddGroupFirst", resourceCulture);
            }
        }
        
        internal static string RemoveGroupWarning {
            get {
                return ResourceManager.GetString("RemoveGroupWarning", resourceCulture);
            }
        }
        
        internal static string RemoveIndicatorsWarning {
            get {
                return ResourceManager.GetString("RemoveIndicatorsWarning", resourceCulture);
            }
        }
        
        internal static string TrendGroup {
            get {
                return ResourceManager.GetString("TrendGroup", resourceCulture);
            }
        }
        
        internal static string VolatilityGroup {
            get {
                return ResourceManager.GetString("VolatilityGroup", resourceCulture);
            }
        }
    }
}
