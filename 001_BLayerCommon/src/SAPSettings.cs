using System.Configuration;
using System.Web;
using SAP.Connector;
using SAP.Middleware.Connector;

namespace BLayerCommon
{
    /// <summary>
    /// Where and as whom the SAP calls log on. The system and the service user come from the
    /// appSettings SAPAppServerHost, SAPSystemNumber, SAPClient, SAPUser, SAPPassword, SAPLanguage.
    /// </summary>
    public class SAPSettings
    {
        public enum AuthMethod
        {
            UserPassword
        }

        static RfcDestination masterDestination;

        static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }

        public static string Client
        {
            get { return Setting("SAPClient"); }
        }

        public static string GetDefaultLanguage()
        {
            return Setting("SAPLanguage");
        }

        static string ConnectionString(string user, string pwd)
        {
            return "ASHOST=" + Setting("SAPAppServerHost") + " SYSNR=" + Setting("SAPSystemNumber") + " CLIENT=" + Client +
                " USER=" + user + " PASSWD=" + pwd + " LANG=" + GetDefaultLanguage();
        }

        static RfcDestination Destination(string user, string pwd)
        {
            RfcConfigParameters p = new RfcConfigParameters();
            p[RfcConfigParameters.Name] = "EXPRESS_" + user.ToUpperInvariant();
            p[RfcConfigParameters.AppServerHost] = Setting("SAPAppServerHost");
            p[RfcConfigParameters.SystemNumber] = Setting("SAPSystemNumber");
            p[RfcConfigParameters.Client] = Client;
            p[RfcConfigParameters.User] = user;
            p[RfcConfigParameters.Password] = pwd;
            p[RfcConfigParameters.Language] = GetDefaultLanguage();
            return RfcDestinationManager.GetDestination(p);
        }

        /// <summary>
        /// A pooled NCo 2.0 connection of the service user; callers hand it back with
        /// Connection.ReturnConnection.
        /// </summary>
        public static Connection MasterConnection
        {
            get { return Connection.GetConnectionFromPool(ConnectionString(Setting("SAPUser"), Setting("SAPPassword"))); }
        }

        /// <summary>The NCo 3.0 destination of the service user.</summary>
        public static RfcDestination GetRfcDestination
        {
            get
            {
                if (masterDestination == null)
                    masterDestination = Destination(Setting("SAPUser"), Setting("SAPPassword"));
                return masterDestination;
            }
        }

        /// <summary>NCo 2.0 connection string that logs on as the approver.</summary>
        public string GetAuthorisationConnectionString(AuthMethod method, string user, string pwd, HttpRequest request)
        {
            return ConnectionString(user, pwd);
        }

        /// <summary>NCo 3.0 destination that logs on as the approver.</summary>
        public RfcDestination GetUserRfcDestination(AuthMethod method, string user, string pwd, HttpRequest request)
        {
            return Destination(user, pwd);
        }

        /// <summary>
        /// RFC_READ_TABLE through the service user's destination: one string array of trimmed field
        /// values per row, in the order of the fields asked for.
        /// </summary>
        internal static System.Collections.Generic.List<string[]> ReadTable(string table, string[] fields, params string[] options)
        {
            IRfcFunction f = GetRfcDestination.Repository.CreateFunction("RFC_READ_TABLE");
            f.SetValue("QUERY_TABLE", table);
            f.SetValue("DELIMITER", "~");
            IRfcTable fieldTable = f.GetTable("FIELDS");
            foreach (string field in fields)
            {
                fieldTable.Append();
                fieldTable.SetValue("FIELDNAME", field);
            }
            IRfcTable optionTable = f.GetTable("OPTIONS");
            foreach (string option in options)
            {
                optionTable.Append();
                optionTable.SetValue("TEXT", option);
            }
            f.Invoke(GetRfcDestination);
            var rows = new System.Collections.Generic.List<string[]>();
            foreach (IRfcStructure row in f.GetTable("DATA"))
            {
                string[] values = row.GetString("WA").Split('~');
                for (int i = 0; i < values.Length; i++)
                    values[i] = values[i].Trim();
                rows.Add(values);
            }
            return rows;
        }
    }
}
