/*
 * Checks product license keys through a licensing library object and exposes the outcome through a
 * static manager. LoadLicense builds an ExpressLicense for an application name, which defines the
 * product and its evaluation key. LicenseSettings then runs ValidateLicenseAtStartup, which reads
 * stored keys when none are given and calls ValidateLicense to turn the status bit flags into a
 * pass or fail. The manager keeps the result, license count, evaluation flag and days left in
 * static fields that callers read through properties. LoadLicense must run before ValidateLicense
 * or IsFeatureEnabled, because both use the stored ExpressLicense.
 */
using System;
using QlmLicenseLib;
using Common.Security.Resources;
using NLog;

namespace Common.Security
{
    #region ExpressLicense
    internal class ExpressLicense
    {
        /// <summary>
        /// Single-bit flags matched against the value of GetStatus; a status can carry several at
        /// once, so ValidateLicense tests them by bit mask rather than by equality.
        /// </summary>
        private const int StatusEvaluation = 2;
        private const int StatusValid = 4;
        private const int StatusInvalidKey = 8;
        private const int StatusInvalidComputerId = 16;
        private const int StatusKeyWrongLength = 32;
        private const int StatusExpired = 64;
        private const int StatusUpdatingTooFast = 128;
        private const int StatusForeignKeyFile = 256;
        private const int StatusBlocked = 512;

        private QlmLicense _license = null;
        /// <summary>
        /// Evaluation key for the chosen product; an empty stored activation key, or one equal to
        /// this, is validated as an evaluation.
        /// </summary>
        private string _TempLicenseKey = string.Empty;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        internal ExpressLicense(string applicationName)
        {
            QlmLicense objLicense = new QlmLicense();
            // Keys are set to be kept in a license file and stored per machine, with machine-level
            // keys favoured.
            objLicense.FavorMachineLevelLicenseKey = true;
            objLicense.StoreKeysLocation = EStoreKeysTo.QlmLicenseFile;
            objLicense.StoreKeysOptions = EStoreKeysOptions.EStoreKeysPerMachine;
            // Each known application name defines its own product and sets its public key and
            // evaluation key; any other name throws, so no ExpressLicense is created for it.
            switch (applicationName)
            {
                case "ExpressPR":
                    objLicense.DefineProduct(2, "ExpressPR", 1, 0, "<ENCRYPTION_KEY>", "<EXPRESSPR_PRODUCT_GUID>");
                    objLicense.PublicKey = "<EXPRESSPR_PUBLIC_KEY>";
                    license = objLicense;
                    TempLicenseKey = "<EXPRESSPR_EVALUATION_KEY>";
                    break;
                case "ExpressPO":
                    objLicense.DefineProduct(3, "ExpressPOWeb", 1, 0, "<ENCRYPTION_KEY>", "<EXPRESSPO_PRODUCT_GUID>");
                    objLicense.PublicKey = "<EXPRESSPO_PUBLIC_KEY>";
                    license = objLicense;
                    TempLicenseKey = "<EXPRESSPO_EVALUATION_KEY>";
                    break;
                case "ExpressRelease":
                    objLicense.DefineProduct(5, "ExpressRelease", 1, 0, "<ENCRYPTION_KEY>", "<EXPRESSRELEASE_PRODUCT_GUID>");
                    objLicense.PublicKey = "<EXPRESSRELEASE_PUBLIC_KEY>";
                    license = objLicense;
                    TempLicenseKey = "<EXPRESSRELEASE_EVALUATION_KEY>";
                    break;
                case "ExpressServiceEntry":
                    objLicense.DefineProduct(6, "ExpressServiceEntry", 1, 0, "<ENCRYPTION_KEY_2>", "<EXPRESSSERVICEENTRY_PRODUCT_GUID>");
                    objLicense.PublicKey = "<EXPRESSSERVICEENTRY_PUBLIC_KEY>";
                    license = objLicense;
                    TempLicenseKey = "<EXPRESSSERVICEENTRY_EVALUATION_KEY>";
                    break;
                case "ExpressApproval":
                    objLicense.DefineProduct(8, "ExpressApproval", 1, 0, "<ENCRYPTION_KEY_2>", "<EXPRESSAPPROVAL_PRODUCT_GUID>");
                    objLicense.PublicKey = "<EXPRESSAPPROVAL_PUBLIC_KEY>";
                    license = objLicense;
                    TempLicenseKey = "<EXPRESSAPPROVAL_EVALUATION_KEY>";
                    break;
                case "SRMApproval":
                    objLicense.DefineProduct(9, "SRMApproval", 1, 0, "<ENCRYPTION_KEY_2>", "<SRMAPPROVAL_PRODUCT_GUID>");
                    objLicense.PublicKey = "<SRMAPPROVAL_PUBLIC_KEY>";
                    license = objLicense;
                    TempLicenseKey = "<SRMAPPROVAL_EVALUATION_KEY>";
                    break;
                case "ExpressCreate":
                    objLicense.DefineProduct(11, "ExpressCreate", 1, 0, "<ENCRYPTION_KEY_2>", "<EXPRESSCREATE_PRODUCT_GUID>");
                    objLicense.PublicKey = "<EXPRESSCREATE_PUBLIC_KEY>";
                    license = objLicense;
                    TempLicenseKey = "<EXPRESSCREATE_EVALUATION_KEY>";
                    break;
                default: throw new Exception(Common_Security.ExpressLicense_ExpressLicense_There_is_no_license_for_this_application___ + applicationName);
            }
        }

        internal QlmLicense license { get { return _license; } set { _license = value; } }
        internal string TempLicenseKey { get { return _TempLicenseKey; } set { _TempLicenseKey = value; } }

        internal bool ValidateLicenseAtStartup(string computerID, ref string licenseActivationKey, ref string licenseComputerKey, out string errorMsg)
        {
            string errMsg = string.Empty;
            bool result = false;

            // With no activation key passed in, the keys saved in the license store are read and
            // handed back through the ref parameters, so the caller also receives the stored keys.
            if (string.IsNullOrEmpty(licenseActivationKey))
            {
                string strLicenseActivationKey = string.Empty;
                string strLicenseComputerKey = string.Empty;

                license.ReadKeys(ref strLicenseActivationKey, ref strLicenseComputerKey);

                licenseActivationKey = strLicenseActivationKey;
                licenseComputerKey = strLicenseComputerKey;
            }

            // An empty key after the read, or the evaluation key itself, is checked as an
            // evaluation with an empty computer ID; any other key is checked against the given
            // computer ID.
            if (licenseActivationKey == string.Empty || licenseActivationKey == TempLicenseKey)
            {
                result = ValidateLicense(TempLicenseKey, licenseComputerKey, string.Empty, ref errMsg);
            }
            else
            {
                result = ValidateLicense(licenseActivationKey, licenseComputerKey, computerID, ref errMsg);
            }

            errorMsg = errMsg;

            if (!result) logger.Error(Common_Security.ExpressLicense_ValidateLicenseAtStartup_License_is_not_validated__ + errorMsg);

            return result;
        }

        internal bool ValidateLicense(string activationKey, string computerKey, string computerID, ref string errorMsg)
        {
            bool bOK = false;
            string key = computerKey;

            // The computer key takes precedence; the activation key is used only when no computer
            // key is present.
            if (key.Length == 0) key = activationKey;
            errorMsg = license.ValidateLicenseEx(key, computerID);
            int status = (int)license.GetStatus(); 

            // Order matters: any hard failure flag wins first, then Valid passes unless Expired is
            // also set, then Evaluation passes, and Blocked or any other status leaves the result
            // false. For example, status 68 (Valid plus Expired) returns false, while status 6
            // (Evaluation plus Valid) returns true through the Valid branch.
            if (IsTrue(status, StatusInvalidKey) == true ||
                IsTrue(status, StatusInvalidComputerId) == true ||
                IsTrue(status, StatusKeyWrongLength) == true ||
                IsTrue(status, StatusForeignKeyFile) == true ||
                IsTrue(status, StatusUpdatingTooFast) == true)
            {
                bOK = false;
            }
            else if (IsTrue(status, StatusValid) == true)
            {
                if (IsTrue(status, StatusExpired) == true)
                {
                    bOK = false;
                }
                else
                {
                    bOK = true;
                }
            }
            else if (IsTrue(status, StatusEvaluation) == true)
            {
                bOK = true;
            }
            else if (IsTrue(status, StatusBlocked) == true)
            {
                bOK = false;
            }

            return bOK;
        }

        /// <summary>
        /// Matches when the status bits all lie within the flag or the flag bits are all set in the
        /// status; for status 68 and flag 64, 68 &amp; 64 is 64, which equals the flag, so it
        /// returns true.
        /// </summary>
        private bool IsTrue(int nVal1, int nVal2)
        {
            if ((nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2)
                return true;
            else
                return false;
        }

        internal void LicenseSettings(out bool isValidLicense, ref string licenseApplicationKey, ref string licenseComputerKey,
                                      out int numberOfLicenses, out bool isEvaluation, out int daysLeft, out string errorMsg)
        {
            // Defaults reported when validation fails: no licenses, evaluation mode and zero days
            // left.
            numberOfLicenses = 0;
            isEvaluation = true;
            daysLeft = 0;

            // The local machine name serves as the computer ID for this check.
            if (!ValidateLicenseAtStartup(Environment.MachineName, ref licenseApplicationKey, ref licenseComputerKey, out errorMsg))
            {
                isValidLicense = false;
                return;
            }
            else
            {
                isValidLicense = true;
                numberOfLicenses = license.NumberOfLicenses;
                isEvaluation = license.IsEvaluation();
                daysLeft = license.DaysLeft;
            }
        }
    }
    #endregion ExpressLicense

    #region LicenseMgr
    /// <summary>
    /// This class administers and instantiates licensing for Express Project application.
    /// It is a static class.
    /// </summary>
    public static class LicenseMgr
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private static ExpressLicense _license = null;
        private static bool isValidLicense;
        private static int numberOfLicenses;
        private static bool isEvaluation;
        private static int daysLeft;
        private static string _ApplicationName = null;

        /// <summary>
        /// Time of the last LoadLicense; IsLicenseLoaded reports false once eight hours have passed
        /// since then, so LoadLicense must be called again to count as loaded.
        /// </summary>
        private static DateTime LicenseExpiry = DateTime.Now;

        private static ExpressLicense License { get { return _license; } set { _license = value; } }

        public static bool IsLicenseLoaded
        {
            // True only when a license object exists and was loaded within the last eight hours;
            // it says nothing about whether the license validated, which IsValidLicense reports.
            get
            {
                // check if license has expired by 8 hours
                if (LicenseExpiry.AddHours(8) < DateTime.Now) return false;
                else return (License != null);
            }
        }

        public static bool IsValidLicense { get { return isValidLicense; } set { isValidLicense = value; } }
        public static int NumberOfLicenses { get { return numberOfLicenses; } set { numberOfLicenses = value; } }
        public static bool IsEvaluation { get { return isEvaluation; } set { isEvaluation = value; } }
        public static int DaysLeft { get { return daysLeft; } set { daysLeft = value; } }

        public static void LoadLicense(string applicationName, ref string licenseApplicationKey, ref string licenseComputerKey)
        {
            _ApplicationName = applicationName;
            License = new ExpressLicense(applicationName);
            string errorMsg;            
            // The out arguments write straight into the static fields, so the public properties
            // reflect this load as soon as it returns.
            License.LicenseSettings(out isValidLicense, ref licenseApplicationKey, ref licenseComputerKey,
                out numberOfLicenses, out isEvaluation, out daysLeft, out errorMsg);

            if (!IsValidLicense)
                logger.Warn("License not validated - " + errorMsg);

            // The eight-hour window restarts here whether or not the license validated.
            LicenseExpiry = DateTime.Now;
        }

        public static bool ValidateLicense(string activationKey, string computerKey, string computerID, ref string errorMsg)
        {
            // Checks the given keys, then reruns the startup validation against the machine name
            // to refresh the cached count, evaluation flag and days left; only the first check's
            // result and error message reach the caller.
            bool b = License.ValidateLicense(activationKey, computerKey, computerID, ref errorMsg);

            string settingsErrorMsg;
            License.LicenseSettings(out isValidLicense, ref activationKey, ref computerKey, out numberOfLicenses,
                out isEvaluation, out daysLeft, out settingsErrorMsg);

            return b;
        }

        public static bool IsFeatureEnabled(string applicationName, string featureName)
        {
            // The feature ID is chosen by the name passed here, not by the name given to
            // LoadLicense, and an unknown feature throws before the license is queried.
            int featureID = GetFeatureId(applicationName, featureName);
            return License.license.IsFeatureEnabledEx(0, featureID);
        }

        private static int GetFeatureId(string applicationName, string featureName)
        {
            // Names are compared upper-cased, so matching ignores case; each feature gets a
            // single-bit ID, and the same feature name can map to different IDs, for example
            // PURCHASEORDER is 4 in this set but 1 in the other.
            if (applicationName.ToUpper() == "SRMAPPROVAL")
            {
                switch (featureName.ToUpper())
                {
                    case "SHOPPINGCART": return 1;
                    case "CONTRACT": return 2;
                    case "PURCHASEORDER": return 4;
                    case "CONFIRMATION": return 8;
                    default: throw new Exception("Unknow workflow type for licensing");
                }
            }
            else  // Express Suite licensing
            {
                switch (featureName.ToUpper())
                {
                    case "PURCHASEORDER": return 1;
                    case "PURCHASEREQUISITION": return 2;
                    case "SALESORDER": return 4;
                    case "SERVICEENTRY": return 8;
                    default: throw new Exception("Unknow workflow type for licensing");
                }
            }
        }

    } 
    #endregion LicenseMgr
}
