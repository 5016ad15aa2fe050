// Stand-in SAP system, in the same process as its callers (SAP itself cannot be had here).
// Both connector replacements (SAP.Connector for NCo 2.0 proxies, SAP.Middleware.Connector for
// NCo 3.0 calls) hand every function module call to SapSystem.Call with the caller's SAP user and
// password. It checks the logon against its data file, then computes the answer of the function
// module from that data.
//
// Values passed in and out, keyed by ABAP name (case-insensitive):
//   scalar    -> string, int or decimal
//   structure -> IDictionary<string, object> (field ABAP name -> scalar)
//   table     -> IList<IDictionary<string, object>> (one field map per row)
// The result holds every exporting, changing and table parameter that the module fills.
//
// Data: one XML file, SapData.xml beside this file (copied to the output as SapStandIn/SapData.xml);
// appSetting "SapStandIn.DataFile" names another. It is read once; changes made by calls (completing,
// forwarding, ...) live in the process until Reload(). Modules are static methods of this partial
// class marked [Serves("FM_NAME")], in this folder's other files.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

// The tests arrange the loaded data (e.g. a lock held by another user) as SAP users would leave it.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ExpressApproval.Tests")]

namespace SapStandIn
{
    /// <summary>Logon refused: unknown user or wrong password.</summary>
    public class SapLogonError : Exception
    {
        public SapLogonError(string message) : base(message) { }
    }

    /// <summary>An ABAP exception raised by a function module; Key is its exception name.</summary>
    public class SapAbapError : Exception
    {
        public SapAbapError(string key) : base(key) { Key = key; }
        public string Key { get; private set; }
    }

    /// <summary>A call that the stand-in system cannot serve, e.g. an unknown function module.</summary>
    public class SapSystemError : Exception
    {
        public SapSystemError(string message) : base(message) { }
    }

    public delegate IDictionary<string, object> FunctionModule(SapCall call);

    /// <summary>One call of a function module: who calls, and the parameters passed.</summary>
    public class SapCall
    {
        public string User;
        public IDictionary<string, object> Parameters = NewMap();
        public IDictionary<string, object> Result = NewMap();

        public static IDictionary<string, object> NewMap()
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Scalar parameter as trimmed text ("" when absent).</summary>
        public string Str(string name)
        {
            object v;
            return Parameters.TryGetValue(name, out v) && v != null && !(v is System.Collections.ICollection)
                ? Convert.ToString(v, CultureInfo.InvariantCulture).Trim() : string.Empty;
        }

        /// <summary>Table parameter rows (empty when absent).</summary>
        public IList<IDictionary<string, object>> Table(string name)
        {
            object v;
            Parameters.TryGetValue(name, out v);
            var rows = v as IEnumerable<IDictionary<string, object>>;
            return rows == null ? new List<IDictionary<string, object>>() : rows.ToList();
        }

        /// <summary>Values of one field over the rows of a table parameter.</summary>
        public List<string> Column(string table, string field)
        {
            return Table(table).Select(r => SapSystem.Text(r, field)).ToList();
        }
    }

    /// <summary>Marks a static method of SapSystem as the implementation of a function module.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    internal class ServesAttribute : Attribute
    {
        public ServesAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    internal class SapUser
    {
        public string Id, Password, FirstName, LastName, Email, Department;
        public string FullName { get { return (FirstName + " " + LastName).Trim(); } }
    }

    public static partial class SapSystem
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<string, FunctionModule> modules =
            new Dictionary<string, FunctionModule>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The loaded data file (null until the first call).</summary>
        internal static XElement Data;
        internal static string Client;
        internal static Dictionary<string, SapUser> Users;
        /// <summary>Work done without DO_COMMIT = 'X', per SAP user, until BAPI_TRANSACTION_COMMIT.</summary>
        private static Dictionary<string, List<Action>> pending;

        static SapSystem()
        {
            foreach (var m in typeof(SapSystem).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                foreach (ServesAttribute a in m.GetCustomAttributes(typeof(ServesAttribute), false))
                    modules[a.Name] = (FunctionModule)Delegate.CreateDelegate(typeof(FunctionModule), m);
        }

        /// <summary>Runs a function module as the given SAP user.</summary>
        public static IDictionary<string, object> Call(string user, string password, string functionModule,
            IDictionary<string, object> parameters)
        {
            lock (sync)
            {
                if (Data == null) Load();
                CheckLogon(user, password);
                FunctionModule module;
                if (!modules.TryGetValue(functionModule ?? string.Empty, out module))
                    throw new SapSystemError("Function module " + functionModule + " is not served by the SAP system");
                var call = new SapCall { User = (user ?? string.Empty).ToUpperInvariant() };
                if (parameters != null)
                    foreach (var p in parameters) call.Parameters[p.Key] = p.Value;
                return module(call) ?? call.Result;
            }
        }

        /// <summary>Reads the data file again, dropping every change made by calls.</summary>
        public static void Reload()
        {
            lock (sync) Load();
        }

        private static void CheckLogon(string user, string password)
        {
            SapUser u;
            if (string.IsNullOrEmpty(user) || !Users.TryGetValue(user.Trim(), out u)
                || string.IsNullOrEmpty(u.Password) || u.Password != password)
                throw new SapLogonError("Name or password is incorrect (repeat logon)");
        }

        private static string DataFile()
        {
            string file = ConfigurationSettings.AppSettings["SapStandIn.DataFile"];
            if (!string.IsNullOrEmpty(file))
            {
                if (File.Exists(file)) return file;
                throw new SapSystemError("SAP system data file " + file + " not found");
            }
            var dirs = new List<string>();
            string codeBase = typeof(SapSystem).Assembly.CodeBase;
            if (Uri.IsWellFormedUriString(codeBase, UriKind.Absolute)) dirs.Add(Path.GetDirectoryName(new Uri(codeBase).LocalPath));
            dirs.Add(AppDomain.CurrentDomain.BaseDirectory);
            dirs.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin"));
            foreach (var d in dirs)
            {
                string f = Path.Combine(Path.Combine(d, "SapStandIn"), "SapData.xml");
                if (File.Exists(f)) return f;
            }
            throw new SapSystemError("SAP system data file SapStandIn/SapData.xml not found (appSetting SapStandIn.DataFile)");
        }

        private static void Load()
        {
            var root = XDocument.Load(DataFile()).Root;
            Client = (string)root.Attribute("client") ?? "000";
            Users = new Dictionary<string, SapUser>(StringComparer.OrdinalIgnoreCase);
            foreach (var e in root.Elements("users").Elements("user"))
            {
                var u = new SapUser
                {
                    Id = ((string)e.Attribute("id")).ToUpperInvariant(), Password = (string)e.Attribute("password"),
                    FirstName = (string)e.Attribute("first") ?? "", LastName = (string)e.Attribute("last") ?? "",
                    Email = (string)e.Attribute("email") ?? "", Department = (string)e.Attribute("department") ?? ""
                };
                Users[u.Id] = u;
            }
            pending = new Dictionary<string, List<Action>>(StringComparer.OrdinalIgnoreCase);
            LoadWorkflow(root);
            LoadTables(root);
            LoadRequisitions(root);
            LoadPurchaseOrders(root);
            Data = root;
        }

        /// <summary>Does the work now when DO_COMMIT = 'X', else keeps it for BAPI_TRANSACTION_COMMIT.</summary>
        internal static void Commit(SapCall call, Action work)
        {
            if (call.Str("DO_COMMIT") == "X") { work(); return; }
            List<Action> list;
            if (!pending.TryGetValue(call.User, out list)) pending[call.User] = list = new List<Action>();
            list.Add(work);
        }

        [Serves("BAPI_TRANSACTION_COMMIT")]
        private static IDictionary<string, object> TransactionCommit(SapCall call)
        {
            List<Action> list;
            if (pending.TryGetValue(call.User, out list))
            {
                pending.Remove(call.User);
                foreach (var work in list) work();
            }
            call.Result["RETURN"] = Row("TYPE", "", "ID", "", "NUMBER", "000", "MESSAGE", "");
            return call.Result;
        }

        [Serves("RFC_PING")]
        private static IDictionary<string, object> Ping(SapCall call)
        {
            return call.Result;
        }

        // ---- helpers for the modules ----

        internal static IDictionary<string, object> Row(params object[] nameValues)
        {
            var row = SapCall.NewMap();
            for (int i = 0; i + 1 < nameValues.Length; i += 2) row[(string)nameValues[i]] = nameValues[i + 1] ?? "";
            return row;
        }

        internal static string Text(IDictionary<string, object> row, string field)
        {
            object v;
            return row != null && row.TryGetValue(field, out v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture).Trim() : string.Empty;
        }

        /// <summary>NUMC value: digits left-padded with zeros to the length, anything else as given.</summary>
        internal static string Num(string value, int length)
        {
            value = (value ?? string.Empty).Trim();
            return value.Length > 0 && value.Length <= length && value.All(char.IsDigit) ? value.PadLeft(length, '0') : value;
        }

        /// <summary>WAPI style answer: RETURN_CODE plus MESSAGE_LINES / MESSAGE_STRUCT.</summary>
        internal static IDictionary<string, object> Answer(SapCall call, string error)
        {
            var lines = new List<IDictionary<string, object>>();
            var structs = new List<IDictionary<string, object>>();
            if (error != null)
            {
                lines.Add(Row("MSG_TYPE", "E", "LINE", error));
                structs.Add(Row("MSGID", "SWR", "MSGTY", "E", "MSGNO", "001", "MSGV1", error.Length > 50 ? error.Substring(0, 50) : error));
            }
            call.Result["RETURN_CODE"] = error == null ? 0 : 1;
            call.Result["MESSAGE_LINES"] = lines;
            call.Result["MESSAGE_STRUCT"] = structs;
            return call.Result;
        }
    }
}
