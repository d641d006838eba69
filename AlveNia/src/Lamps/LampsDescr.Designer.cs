namespace AlveNia.Lamps {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LampsDescr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal LampsDescr() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlveNia.Lamps.LampsDescr", typeof(LampsDescr).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lower bound must be less than the first threshold..
        /// </summary>
        internal static string ColorDown {
            get {
                return ResourceManager.GetString("ColorDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A threshold must lie between the lower and the upper bound..
        /// </summary>
        internal static string ColorG {
            get {
                return ResourceManager.GetString("ColorG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first threshold must not be greater than the second one..
        /// </summary>
        internal static string ColorG1amallG2 {
            get {
                return ResourceManager.GetString("ColorG1amallG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The upper bound must be greater than the last threshold..
        /// </summary>
        internal static string ColorUp {
            get {
                return ResourceManager.GetString("ColorUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting data....
        /// </summary>
        internal static string GetData {
            get {
                return ResourceManager.GetString("GetData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The interval must be at least 1..
        /// </summary>
        internal static string IntervalMustGrethOne {
            get {
                return ResourceManager.GetString("IntervalMustGrethOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} .. {1}.
        /// </summary>
        internal static string OnePoleRepresent {
            get {
                return ResourceManager.GetString("OnePoleRepresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Beacon Panel has no tabs. Do you want to add one?.
        /// </summary>
        internal static string QuesAddTab {
            get {
                return ResourceManager.GetString("QuesAddTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tab '{0}' and all its beacons will be removed. Continue?.
        /// </summary>
        internal static string RemoveTab {
            get {
                return ResourceManager.GetString("RemoveTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The smoothing must be between 0 and 300..
        /// </summary>
        internal static string SmoothingRange {
            get {
                return ResourceManager.GetString("SmoothingRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}
        ///{1} bars ago: {2}.
        /// </summary>
        internal static string StripHint {
            get {
                return ResourceManager.GetString("StripHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tab name can not be empty..
        /// </summary>
        internal static string TabNameEmpty {
            get {
                return ResourceManager.GetString("TabNameEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A tab named '{0}' already exists..
        /// </summary>
        internal static string TabNameUsed {
            get {
                return ResourceManager.GetString("TabNameUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} .. {1} .. {2} .. {3}.
        /// </summary>
        internal static string ThreePoleRepresent {
            get {
                return ResourceManager.GetString("ThreePoleRepresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} .. {1} .. {2}.
        /// </summary>
        internal static string TwoPoleRepresent {
            get {
                return ResourceManager.GetString("TwoPoleRepresent", resourceCulture);
            }
        }
    }
}
