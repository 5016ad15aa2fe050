namespace Common.Security.Resources {

    /// <summary>Strongly typed access to the strings in Common_Security.resx.</summary>
    internal class Common_Security {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("Common.Security.Resources.Common_Security", typeof(Common_Security).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ExpressLicense_ExpressLicense_There_is_no_license_for_this_application___ {
            get { return ResourceManager.GetString("ExpressLicense_ExpressLicense_There_is_no_license_for_this_application___", Culture); }
        }

        internal static string ExpressLicense_ValidateLicenseAtStartup_License_is_not_validated__ {
            get { return ResourceManager.GetString("ExpressLicense_ValidateLicenseAtStartup_License_is_not_validated__", Culture); }
        }
    }
}
