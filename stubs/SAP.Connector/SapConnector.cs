// Replacement of SAP .NET Connector 2.0 (namespace SAP.Connector), which cannot be had here: only the
// members the generated proxies and their callers use. SAPInvoke reads the proxy's RFC attributes,
// passes the values by ABAP name to the stand-in SAP system (SapStandIn.SapSystem) as the
// connection's user (USER and PASSWD of its connection string), and builds the results from its
// answer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SapStandIn;

namespace SAP.Connector
{
    public enum RFCTYPE { RFCTYPE_CHAR, RFCTYPE_DATE, RFCTYPE_BCD, RFCTYPE_TIME, RFCTYPE_NUM, RFCTYPE_INT, RFCTYPE_STRUCTURE, RFCTYPE_ITAB, RFCTYPE_XMLDATA }

    public enum RFCINOUT { IN, OUT, INOUT, BOTH }

    [AttributeUsage(AttributeTargets.Method)]
    public class RfcMethodAttribute : Attribute { public string AbapName { get; set; } }

    [AttributeUsage(AttributeTargets.Parameter)]
    public class RfcParameterAttribute : Attribute
    {
        public string AbapName { get; set; }
        public RFCTYPE RfcType { get; set; }
        public int Length { get; set; }
        public int Length2 { get; set; }
        public bool Optional { get; set; }
        public RFCINOUT Direction { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RfcStructureAttribute : Attribute
    {
        public string AbapName { get; set; }
        public int Length { get; set; }
        public int Length2 { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class RfcFieldAttribute : Attribute
    {
        public string AbapName { get; set; }
        public RFCTYPE RfcType { get; set; }
        public int Length { get; set; }
        public int Length2 { get; set; }
        public int Offset { get; set; }
        public int Offset2 { get; set; }
        public int Decimals { get; set; }
    }

    public class RfcCommunicationException : Exception { public RfcCommunicationException(string message) : base(message) { } }

    public class RfcLogonException : Exception { public RfcLogonException(string message) : base(message) { } }

    /// <summary>An ABAP exception of the called function module; Message is its key.</summary>
    public class RfcAbapException : Exception { public RfcAbapException(string key) : base(key) { } }

    /// <summary>A logon to SAP, from an NCo 2.0 connection string (space-separated KEY=value pairs).</summary>
    public class Connection
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Connection(string connectionString)
        {
            foreach (string pair in (connectionString ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) values[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
        }

        public string User { get { return Get("USER"); } }
        public string Password { get { return Get("PASSWD"); } }

        private string Get(string key)
        {
            string v;
            return values.TryGetValue(key, out v) ? v : string.Empty;
        }

        /// <summary>Nothing to close: each call goes straight to the stand-in SAP system.</summary>
        public void Close() { }

        /// <summary>
        /// Builds a new Connection on every call instead of taking one from a pool as NCo 2.0 does,
        /// so nothing is shared or reused between callers.
        /// </summary>
        public static Connection GetConnectionFromPool(string connectionString)
        {
            return new Connection(connectionString);
        }

        /// <summary>
        /// Unlike NCo 2.0, nothing goes back to a pool; the connection is only closed, and a null
        /// argument is ignored.
        /// </summary>
        public static void ReturnConnection(Connection connection)
        {
            if (connection != null) connection.Close();
        }
    }

    [Serializable]
    public abstract class SAPStructure
    {
        protected SAPStructure()
        {
            foreach (PropertyInfo p in SAPClient.Fields(GetType()))
                if (p.PropertyType == typeof(string)) p.SetValue(this, string.Empty, null);
        }
    }

    [Serializable]
    public abstract class SAPTable : CollectionBase
    {
        public abstract Type GetElementType();

        public abstract object CreateNewRow();

        /// <summary>Index of the first row whose field (property or ABAP name) equals value; -1 if none.</summary>
        public int FindBy(string field, string value)
        {
            PropertyInfo p = SAPClient.Fields(GetElementType()).FirstOrDefault(f =>
                string.Equals(f.Name, field, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(f.GetCustomAttribute<RfcFieldAttribute>().AbapName, field, StringComparison.OrdinalIgnoreCase));
            if (p == null) return -1;
            for (int i = 0; i < List.Count; i++)
                if (string.Equals(Convert.ToString(p.GetValue(List[i], null), CultureInfo.InvariantCulture), value)) return i;
            return -1;
        }
    }

    public class SAPClient : Component
    {
        public SAPClient() { }

        public SAPClient(string connectionString) { Connection = new Connection(connectionString); }

        public SAPClient(IContainer container) { container.Add(this); }

        public Connection Connection { get; set; }

        /// <summary>Commits the work of this connection's logon (BAPI_TRANSACTION_COMMIT); false on an error message.</summary>
        public bool CommitWork()
        {
            var parameters = SapCall.NewMap();
            parameters["WAIT"] = "X";
            var ret = Call("BAPI_TRANSACTION_COMMIT", parameters);
            object r;
            var rs = ret.TryGetValue("RETURN", out r) ? r as IDictionary<string, object> : null;
            object type = null;
            return rs == null || !rs.TryGetValue("TYPE", out type) || !("E".Equals(type) || "A".Equals(type));
        }

        /// <summary>Calls the function module of the proxy method: args hold the IN/INOUT/BOTH values in
        /// declared order; the result holds one value per OUT/INOUT/BOTH parameter in declared order.</summary>
        protected object[] SAPInvoke(string methodName, object[] args)
        {
            MethodInfo m = GetType().GetMethod(methodName);
            var input = SapCall.NewMap();
            var outs = new List<ParameterInfo>();
            int k = 0;
            foreach (ParameterInfo p in m.GetParameters())
            {
                var a = p.GetCustomAttribute<RfcParameterAttribute>();
                Type t = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                if (a.Direction != RFCINOUT.OUT) input[a.AbapName] = ToSap(args[k++], t, a.RfcType, a.Length);
                if (a.Direction != RFCINOUT.IN) outs.Add(p);
            }
            var result = Call(m.GetCustomAttribute<RfcMethodAttribute>().AbapName, input);
            return outs.Select(p =>
            {
                object v;
                result.TryGetValue(p.GetCustomAttribute<RfcParameterAttribute>().AbapName, out v);
                return FromSap(v, p.ParameterType.GetElementType());
            }).ToArray();
        }

        private IDictionary<string, object> Call(string functionModule, IDictionary<string, object> parameters)
        {
            if (Connection == null) throw new RfcCommunicationException("No connection to SAP is set");
            try
            {
                return SapSystem.Call(Connection.User, Connection.Password, functionModule, parameters) ?? SapCall.NewMap();
            }
            catch (SapLogonError e) { throw new RfcLogonException(e.Message); }
            catch (SapAbapError e) { throw new RfcAbapException(e.Key); }
            catch (SapSystemError e) { throw new RfcCommunicationException(e.Message); }
        }

        internal static IEnumerable<PropertyInfo> Fields(Type t)
        {
            return t.GetProperties().Where(p => p.GetCustomAttribute<RfcFieldAttribute>() != null);
        }

        private static object ToSap(object value, Type t, RFCTYPE type, int length)
        {
            if (typeof(SAPTable).IsAssignableFrom(t))
                return ((IEnumerable)value ?? new object[0]).Cast<object>().Select(ToMap).ToList();
            if (typeof(SAPStructure).IsAssignableFrom(t))
                return ToMap(value ?? Activator.CreateInstance(t));
            if (t == typeof(string))
            {
                string s = (string)value ?? string.Empty;
                // A CHAR value longer than its field is cut to the field's length.
                if (type == RFCTYPE.RFCTYPE_CHAR && length > 0 && s.Length > length) s = s.Substring(0, length);
                return type == RFCTYPE.RFCTYPE_NUM && s.Length > 0 && s.Length < length && s.All(char.IsDigit) ? s.PadLeft(length, '0') : s;
            }
            return value;
        }

        private static IDictionary<string, object> ToMap(object row)
        {
            var map = SapCall.NewMap();
            foreach (PropertyInfo p in Fields(row.GetType()))
            {
                var f = p.GetCustomAttribute<RfcFieldAttribute>();
                map[f.AbapName] = ToSap(p.GetValue(row, null), p.PropertyType, f.RfcType, f.Length);
            }
            return map;
        }

        private static object FromSap(object value, Type t)
        {
            if (typeof(SAPTable).IsAssignableFrom(t))
            {
                var table = (SAPTable)Activator.CreateInstance(t);
                foreach (var map in (value as IEnumerable) ?? new object[0])
                    ((IList)table).Add(Fill(table.CreateNewRow(), map as IDictionary<string, object>));
                return table;
            }
            if (typeof(SAPStructure).IsAssignableFrom(t))
                return Fill(Activator.CreateInstance(t), value as IDictionary<string, object>);
            if (t == typeof(string))
                return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture).TrimEnd(' ');
            if (value == null || (value is string && ((string)value).Trim().Length == 0)) return Activator.CreateInstance(t);
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        private static object Fill(object row, IDictionary<string, object> map)
        {
            if (map == null) return row;
            foreach (PropertyInfo p in Fields(row.GetType()))
            {
                object v;
                if (map.TryGetValue(p.GetCustomAttribute<RfcFieldAttribute>().AbapName, out v))
                    p.SetValue(row, FromSap(v, p.PropertyType), null);
            }
            return row;
        }
    }
}
