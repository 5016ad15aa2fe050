// Replacement for SAP .NET Connector 3.0 (SAP.Middleware.Connector), second half: functions,
// structures and tables with the metadata the code reads. Only the members the code calls.
// IRfcFunction.Invoke passes the parameters by ABAP name, with the destination's SAP user and
// password, to the in-process stand-in SAP system (SapStandIn.SapSystem) and maps its errors to the
// connector's exceptions. Destinations, sessions and exceptions: RfcDestination.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using SapStandIn;

namespace SAP.Middleware.Connector
{
    /// <summary>Fields of a structure or of the current row of a table.</summary>
    public interface IRfcDataContainer
    {
        void SetValue(string name, object value);
        string GetString(string name);
        int GetInt(string name);
        decimal GetDecimal(string name);
        IRfcStructure GetStructure(string name);
        IRfcStructure GetStructure(string name, bool setAsActive);
        IRfcTable GetTable(string name);
    }

    public interface IRfcStructure : IRfcDataContainer { }

    public interface IRfcTable : IRfcDataContainer, IEnumerable<IRfcStructure>
    {
        void Append();
        int Count { get; }
        IRfcStructure this[int index] { get; }
        int ElementCount { get; }
        RfcElementMetadata GetElementMetadata(int index);
    }

    public interface IRfcFunction : IRfcDataContainer
    {
        RfcFunctionMetadata Metadata { get; }
        void Invoke(RfcDestination destination);
    }

    public class RfcElementMetadata
    {
        public RfcElementMetadata(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class RfcParameterMetadata : RfcElementMetadata
    {
        public RfcParameterMetadata(string name) : base(name) { }
    }

    /// <summary>Parameters of a function: only those set, read or returned so far are known.</summary>
    public class RfcFunctionMetadata
    {
        private readonly IDictionary<string, object> values;
        internal RfcFunctionMetadata(IDictionary<string, object> values) { this.values = values; }
        public RfcParameterMetadata this[string name]
        {
            get { return values.ContainsKey(name) ? new RfcParameterMetadata(name.ToUpperInvariant()) : null; }
        }
    }

    /// <summary>Field values by ABAP name, in the stand-in's shapes (scalar, map, list of maps).</summary>
    public abstract class RfcDataContainer : IRfcDataContainer
    {
        protected abstract IDictionary<string, object> Values { get; }

        public virtual void SetValue(string name, object value)
        {
            var s = value as RfcStructure;
            var t = value as RfcTable;
            Values[name] = s != null ? (object)s.Fields : t != null ? (object)t.Rows : value;
        }

        /// <summary>
        /// An unknown field name reads as an empty string here, and GetStructure or GetTable create
        /// a new empty one, whereas NCo 3.0 checks each name against the function's metadata and
        /// throws for a name it does not know.
        /// </summary>
        public string GetString(string name)
        {
            object v;
            Values.TryGetValue(name, out v);
            return v == null ? string.Empty : Convert.ToString(v, CultureInfo.InvariantCulture).TrimEnd();
        }

        public int GetInt(string name)
        {
            string s = GetString(name).Trim();
            // Text that is not a whole number makes Convert.ToInt32 throw FormatException here,
            // where NCo 3.0 reports a failed conversion with its own RfcConversionException.
            return s.Length == 0 ? 0 : Convert.ToInt32(s, CultureInfo.InvariantCulture);
        }

        public decimal GetDecimal(string name)
        {
            string s = GetString(name).Trim();
            return s.Length == 0 ? 0m : decimal.Parse(s, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public IRfcStructure GetStructure(string name)
        {
            object v;
            var map = Values.TryGetValue(name, out v) ? v as IDictionary<string, object> : null;
            if (map == null)
            {
                if (v != null) throw new InvalidCastException(name + " is not a structure");
                Values[name] = map = SapCall.NewMap();
            }
            return new RfcStructure(map);
        }

        public IRfcStructure GetStructure(string name, bool setAsActive)
        {
            return GetStructure(name);
        }

        public IRfcTable GetTable(string name)
        {
            object v;
            var rows = Values.TryGetValue(name, out v) ? v as IList<IDictionary<string, object>> : null;
            if (rows == null)
            {
                if (v != null) throw new InvalidCastException(name + " is not a table");
                Values[name] = rows = new List<IDictionary<string, object>>();
            }
            return new RfcTable(rows);
        }
    }

    public class RfcStructure : RfcDataContainer, IRfcStructure
    {
        internal readonly IDictionary<string, object> Fields;
        internal RfcStructure(IDictionary<string, object> fields) { Fields = fields; }
        protected override IDictionary<string, object> Values { get { return Fields; } }
    }

    /// <summary>Table: SetValue/GetString act on the current row (the last appended or indexed).</summary>
    public class RfcTable : RfcDataContainer, IRfcTable
    {
        internal readonly IList<IDictionary<string, object>> Rows;
        private int current = -1;
        internal RfcTable(IList<IDictionary<string, object>> rows) { Rows = rows; current = rows.Count - 1; }

        protected override IDictionary<string, object> Values
        {
            get
            {
                if (current < 0 || current >= Rows.Count) throw new InvalidOperationException("The table has no current row");
                return Rows[current];
            }
        }

        public void Append()
        {
            Rows.Add(SapCall.NewMap());
            current = Rows.Count - 1;
        }

        public int Count { get { return Rows.Count; } }

        public IRfcStructure this[int index]
        {
            get { current = index; return new RfcStructure(Rows[index]); }
        }

        /// <summary>Fields of the rows, in the order they first appear.</summary>
        private List<string> Columns()
        {
            var names = new List<string>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var row in Rows)
                foreach (var k in row.Keys)
                    if (seen.Add(k)) names.Add(k.ToUpperInvariant());
            return names;
        }

        public int ElementCount { get { return Columns().Count; } }

        public RfcElementMetadata GetElementMetadata(int index)
        {
            return new RfcElementMetadata(Columns()[index]);
        }

        public IEnumerator<IRfcStructure> GetEnumerator()
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                current = i;
                yield return new RfcStructure(Rows[i]);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RfcFunction : RfcDataContainer, IRfcFunction
    {
        private readonly IDictionary<string, object> values = SapCall.NewMap();
        internal RfcFunction(string name) { Name = name; }
        public string Name { get; private set; }
        protected override IDictionary<string, object> Values { get { return values; } }
        public RfcFunctionMetadata Metadata { get { return new RfcFunctionMetadata(values); } }

        public void Invoke(RfcDestination destination)
        {
            IDictionary<string, object> result;
            try
            {
                result = SapSystem.Call(destination.User, destination.Password, Name, new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase));
            }
            catch (SapLogonError e) { throw new RfcLogonException(e.Message); }
            catch (SapAbapError e) { throw new RfcAbapException(e.Key); }
            catch (SapSystemError e) { throw new RfcCommunicationException(e.Message); }
            foreach (var p in result) values[p.Key] = Import(p.Value);
        }

        /// <summary>Copies a returned value into the connector's own containers.</summary>
        private static object Import(object value)
        {
            var map = value as IDictionary<string, object>;
            if (map != null)
            {
                var copy = SapCall.NewMap();
                foreach (var f in map) copy[f.Key] = f.Value;
                return copy;
            }
            var rows = value as IEnumerable<IDictionary<string, object>>;
            if (rows != null)
            {
                var list = new List<IDictionary<string, object>>();
                foreach (var r in rows) list.Add((IDictionary<string, object>)Import(r));
                return list;
            }
            return value;
        }
    }
}
