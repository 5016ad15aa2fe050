using SAP.Middleware.Connector;

namespace BLayerCommon
{
    /// <summary>Name and e-mail address of an SAP user.</summary>
    public class SAPUserProfile
    {
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }

        public string FullName
        {
            get { return (FirstName + " " + LastName).Trim(); }
        }
    }

    /// <summary>Reads SAP user master data through the service user.</summary>
    public class SAPUser
    {
        /// <summary>
        /// Reads the user's address data (BAPI_USER_GET_DETAIL). False, with no profile, when SAP
        /// does not know the user.
        /// </summary>
        public bool GetProfile(string sapUserName, out SAPUserProfile profile)
        {
            profile = null;
            IRfcFunction f = SAPSettings.GetRfcDestination.Repository.CreateFunction("BAPI_USER_GET_DETAIL");
            f.SetValue("USERNAME", sapUserName);
            f.Invoke(SAPSettings.GetRfcDestination);
            foreach (IRfcStructure message in f.GetTable("RETURN"))
            {
                if (message.GetString("TYPE") == "E" || message.GetString("TYPE") == "A")
                    return false;
            }
            IRfcStructure address = f.GetStructure("ADDRESS");
            profile = new SAPUserProfile();
            profile.UserName = sapUserName;
            profile.FirstName = address.GetString("FIRSTNAME");
            profile.LastName = address.GetString("LASTNAME");
            profile.EmailAddress = address.GetString("E_MAIL");
            return true;
        }
    }
}
