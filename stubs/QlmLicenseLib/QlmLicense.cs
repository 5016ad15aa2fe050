// Stand-in for the licensing library QlmLicenseLib, which cannot be had here. It always refuses:
// it finds no stored keys, no key validates (the status says the key is invalid) and no feature
// is enabled. It holds only the members that Common.Security uses.
namespace QlmLicenseLib
{
    public enum EStoreKeysTo { QlmLicenseFile = 3 }

    public enum EStoreKeysOptions { EStoreKeysPerMachine = 2 }

    public class QlmLicense
    {
        private const int StatusInvalidKey = 8;
        private int status;

        public bool FavorMachineLevelLicenseKey { get; set; }
        public EStoreKeysTo StoreKeysLocation { get; set; }
        public EStoreKeysOptions StoreKeysOptions { get; set; }
        public string PublicKey { get; set; }
        public int NumberOfLicenses { get { return 0; } }
        public int DaysLeft { get { return 0; } }

        public bool DefineProduct(int productId, string productName, int majorVersion, int minorVersion, string encryptionKey, string productGuid)
        {
            return true;
        }

        public bool ReadKeys(ref string activationKey, ref string computerKey)
        {
            activationKey = string.Empty;
            computerKey = string.Empty;
            return false;
        }

        public string ValidateLicenseEx(string key, string computerId)
        {
            status = StatusInvalidKey;
            return "The license key is not valid.";
        }

        public int GetStatus() { return status; }

        public bool IsEvaluation() { return false; }

        public bool IsFeatureEnabledEx(int featureSet, int featureId) { return false; }
    }
}
