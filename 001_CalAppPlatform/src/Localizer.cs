namespace CalAppPlatform
{
    public static class Localizer
    {
        /// <summary>
        /// Never null: assigning null puts back the pass-through default.
        /// </summary>
        private static ILocalizer _LocalizerObj = new DefaultLocalizer();

        /// <summary>
        /// Provider of localization strings
        /// </summary>
        public static ILocalizer LocalizerObj { 
            internal get { return _LocalizerObj; }
            set
            {
                if (value != null)
                {
                    _LocalizerObj = value;
                }
                else
                {
                    _LocalizerObj = new DefaultLocalizer();
                }
            }
        }

        /// <summary>
        /// Localize raw text (usually UI Strings)
        /// </summary>
        public static string LOC(string rawText)
        {
            return LocalizerObj.LOC(rawText);
        }
        /// <summary>
        /// Get Data display name (usually part of a UI representation of properties
        /// </summary>
        public static string GetDataDisplayName(string rawText)
        {
            return LocalizerObj.GetDataDisplayName(rawText);
        }

        /// <summary>
        /// Goes through GetDataDisplayName too, so the property name equals the display name.
        /// </summary>
        public static string GetDataPropertyName(string rawText)
        {
            return LocalizerObj.GetDataDisplayName(rawText);
        }

        public static string GetErrorDescription(int errorID)
        {
            return LocalizerObj.GetErrorDescription(errorID);
        }

        public static string GetErrorDescription(string errorID)
        {
            return LocalizerObj.GetErrorDescription(errorID);
        }

        /// <summary>
        /// A default Simple Localizer that just returns the raw text with no changes
        /// </summary>
        private class DefaultLocalizer : ILocalizer
        {
            public string LOC(string rawText)
            {
                return rawText;
            }

            public string GetDataDisplayName(string rawText)
            {
                return rawText;
            }

            /// <summary>
            /// GetBrandKey always returns an empty string in the default.
            /// </summary>
            public string GetBrandKey(string key)
            {
                return string.Empty;
            }
            public string GetErrorDescription(int errorID)
            {
                return "Error " + errorID.ToString();
            }

            public string GetErrorDescription(string errorID)
            {
                return "Error " + errorID;
            }
        }


    }
}
