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
using System;
using System.Collections.Generic;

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
    }

    public static class SapSystem
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<string, FunctionModule> modules =
            new Dictionary<string, FunctionModule>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Runs a function module as the given SAP user.</summary>
        public static IDictionary<string, object> Call(string user, string password, string functionModule,
            IDictionary<string, object> parameters)
        {
            lock (sync)
            {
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

        private static void CheckLogon(string user, string password)
        {
            throw new SapLogonError("Name or password is incorrect");
        }
    }
}
