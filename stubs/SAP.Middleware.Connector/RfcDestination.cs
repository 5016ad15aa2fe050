// Replacement for SAP .NET Connector 3.0 (SAP.Middleware.Connector), first half: logon parameters,
// destinations and their repository, stateful sessions and the connector's exceptions. Only the
// members the code calls. A destination carries the SAP user and password that every call made
// through it presents to the stand-in SAP system. Functions, structures and tables: RfcFunction.cs.
using System;
using System.Collections.Generic;

namespace SAP.Middleware.Connector
{
    /// <summary>Logon parameters of a destination (names as in NCo 3.0).</summary>
    public class RfcConfigParameters : Dictionary<string, string>
    {
        public const string Name = "NAME";
        public const string AppServerHost = "ASHOST";
        public const string SystemNumber = "SYSNR";
        public const string Client = "CLIENT";
        public const string User = "USER";
        public const string Password = "PASSWD";
        public const string Language = "LANG";

        public RfcConfigParameters() : base(StringComparer.OrdinalIgnoreCase) { }
    }

    public static class RfcDestinationManager
    {
        public static RfcDestination GetDestination(RfcConfigParameters parameters)
        {
            if (parameters == null) throw new ArgumentNullException("parameters");
            return new RfcDestination(parameters);
        }
    }

    public class RfcDestination
    {
        private readonly RfcConfigParameters parameters = new RfcConfigParameters();

        internal RfcDestination(RfcConfigParameters config)
        {
            foreach (var p in config) parameters[p.Key] = p.Value;
            Repository = new RfcRepository();
        }

        private string Get(string key)
        {
            string v;
            return parameters.TryGetValue(key, out v) ? v ?? string.Empty : string.Empty;
        }

        public string User { get { return Get(RfcConfigParameters.User); } }
        internal string Password { get { return Get(RfcConfigParameters.Password); } }
        public RfcRepository Repository { get; private set; }

        /// <summary>Logs on and calls RFC_PING; raises RfcLogonException for a wrong user/password.</summary>
        public void Ping()
        {
            Repository.CreateFunction("RFC_PING").Invoke(this);
        }
    }

    public class RfcRepository
    {
        public IRfcFunction CreateFunction(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            return new RfcFunction(name.ToUpperInvariant());
        }
    }

    /// <summary>Stateful sessions. The stand-in keeps uncommitted work per SAP user until
    /// BAPI_TRANSACTION_COMMIT, so a context only records which destinations are in one.</summary>
    public static class RfcSessionManager
    {
        private static readonly HashSet<RfcDestination> open = new HashSet<RfcDestination>();

        public static void BeginContext(RfcDestination destination)
        {
            lock (open) open.Add(destination);
        }

        public static void EndContext(RfcDestination destination)
        {
            lock (open) open.Remove(destination);
        }
    }

    public class RfcCommunicationException : Exception
    {
        public RfcCommunicationException(string message) : base(message) { }
    }

    public class RfcLogonException : Exception
    {
        public RfcLogonException(string message) : base(message) { }
    }

    /// <summary>ABAP exception raised by the function module; Message is its key.</summary>
    public class RfcAbapException : Exception
    {
        public RfcAbapException(string key) : base(key) { }
    }
}
