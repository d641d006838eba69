namespace AlveNia.RelStrength
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class RelStrengthDescr
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal RelStrengthDescr()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlveNia.RelStrength.RelStrengthDescr", typeof(RelStrengthDescr).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ActAddColumnText
        {
            get
            {
                return ResourceManager.GetString("ActAddColumnText", resourceCulture);
            }
        }

        internal static string ActRemoveColumn
        {
            get
            {
                return ResourceManager.GetString("ActRemoveColumn", resourceCulture);
            }
        }

        internal static string AddRow
        {
            get
            {
                return ResourceManager.GetString("AddRow", resourceCulture);
            }
        }

        internal static string GrossLag
        {
            get
            {
                return ResourceManager.GetString("GrossLag", resourceCulture);
            }
        }

        internal static string IntervalValidation
        {
            get
            {
                return ResourceManager.GetString("IntervalValidation", resourceCulture);
            }
        }

        internal static string NotAvailable
        {
            get
            {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }

        internal static string PCName
        {
            get
            {
                return ResourceManager.GetString("PCName", resourceCulture);
            }
        }

        internal static string PCShortName
        {
            get
            {
                return ResourceManager.GetString("PCShortName", resourceCulture);
            }
        }

        internal static string RemoveRow
        {
            get
            {
                return ResourceManager.GetString("RemoveRow", resourceCulture);
            }
        }

        internal static string RSName
        {
            get
            {
                return ResourceManager.GetString("RSName", resourceCulture);
            }
        }

        internal static string RSShortName
        {
            get
            {
                return ResourceManager.GetString("RSShortName", resourceCulture);
            }
        }
    }
}
