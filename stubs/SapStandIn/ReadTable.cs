// Stand-in SAP system: RFC_READ_TABLE over the tables it knows. SWWUSERWI (current agents of open
// work items) and SWIWIOBJCT (work items with their objects) are computed from the work items;
// other tables come from <tables> of the data file. The WHERE text (OPTIONS rows joined with a
// space) understands =, <>, <, >, <=, >=, EQ/NE/LT/GT/LE/GE, [NOT] IN (...), [NOT] LIKE, AND, OR,
// NOT and parentheses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SapStandIn
{
    internal class DbColumn
    {
        public string Name, Type, Text;
        public int Length;

        /// <summary>Value at the column's exact width (NUMC zero-padded on the left).</summary>
        public string Format(string value)
        {
            value = Type == "N" ? SapSystem.Num(value, Length) : (value ?? string.Empty);
            return value.Length > Length ? value.Substring(0, Length) : value.PadRight(Length);
        }
    }

    internal class DbTable
    {
        public List<DbColumn> Columns = new List<DbColumn>();
        public Func<IEnumerable<IDictionary<string, object>>> Rows;
        public List<IDictionary<string, object>> Stored;

        public DbTable(string columns)
        {
            // "NAME:TYPE:LENGTH NAME:TYPE:LENGTH ..."
            foreach (var c in columns.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var p = c.Split(':');
                Columns.Add(new DbColumn { Name = p[0], Type = p[1], Length = int.Parse(p[2], CultureInfo.InvariantCulture), Text = p[0] });
            }
        }

        public DbColumn Column(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static partial class SapSystem
    {
        internal static Dictionary<string, DbTable> DbTables;

        private static void LoadTables(XElement root)
        {
            DbTables = new Dictionary<string, DbTable>(StringComparer.OrdinalIgnoreCase);
            DbTables["SWWUSERWI"] = new DbTable("MANDT:C:3 USER_ID:C:12 WI_ID:N:12 NO_SEL:C:1")
            {
                Rows = () => WorkItems.SelectMany(w => w.Holders.Select(u => Row("MANDT", Client, "USER_ID", u, "WI_ID", w.Id, "NO_SEL", "")))
            };
            DbTables["SWIWIOBJCT"] = new DbTable("CLIENT:C:3 WI_ID:N:12 WI_TYPE:C:1 WI_STAT:C:12 WI_RH_TASK:C:14 WI_TEXT:C:120 "
                + "WI_CD:D:8 WI_CT:T:6 WI_AED:D:8 WI_AAGENT:C:12 WI_PRIO:N:1 WI_CHCKWI:N:12 CATID:C:2 OBJTYPE:C:10 OBJKEY:C:70")
            {
                Rows = () => WorkItems.Where(w => w.Type == "W").SelectMany(w => w.Objects.Select(o =>
                {
                    var r = Header(w);
                    r["CLIENT"] = Client; r["CATID"] = "BO"; r["OBJTYPE"] = o.Key; r["OBJKEY"] = o.Value;
                    return r;
                }))
            };
            foreach (var t in root.Elements("tables").Elements("table"))
            {
                var table = new DbTable(string.Join(" ", t.Elements("field").Select(f =>
                    (string)f.Attribute("name") + ":" + ((string)f.Attribute("type") ?? "C") + ":" + (string)f.Attribute("length"))));
                table.Stored = t.Elements("row").Select(r =>
                {
                    var row = SapCall.NewMap();
                    foreach (var a in r.Attributes()) row[a.Name.LocalName] = a.Value;
                    return row;
                }).ToList();
                table.Rows = () => table.Stored;
                DbTables[(string)t.Attribute("name")] = table;
            }
        }

        /// <summary>Adds a row to a table of the data file (e.g. change documents of a posting).</summary>
        internal static void AddTableRow(string table, IDictionary<string, object> row)
        {
            DbTables[table].Stored.Add(row);
        }

        [Serves("RFC_READ_TABLE")]
        private static IDictionary<string, object> ReadTable(SapCall call)
        {
            DbTable table;
            if (!DbTables.TryGetValue(call.Str("QUERY_TABLE"), out table)) throw new SapAbapError("TABLE_NOT_AVAILABLE");
            object d;
            call.Parameters.TryGetValue("DELIMITER", out d);
            string delimiter = d == null ? string.Empty : Convert.ToString(d, CultureInfo.InvariantCulture);
            if (delimiter.Length > 1) delimiter = delimiter.Substring(0, 1);

            var names = call.Column("FIELDS", "FIELDNAME").Where(n => n.Length > 0).ToList();
            var columns = names.Count == 0 ? table.Columns : names.Select(n => table.Column(n)).ToList();
            if (columns.Any(c => c == null)) throw new SapAbapError("FIELD_NOT_VALID");
            var fields = new List<IDictionary<string, object>>();
            int offset = 0;
            foreach (var c in columns)
            {
                // FIELDTEXT here is always the column's own name, as the DbTable constructor sets
                // it, whereas RFC_READ_TABLE fills it with the field's description from the ABAP
                // dictionary.
                fields.Add(Row("FIELDNAME", c.Name, "OFFSET", offset.ToString("000000"), "LENGTH", c.Length.ToString("000000"), "TYPE", c.Type, "FIELDTEXT", c.Text));
                offset += c.Length + delimiter.Length;
            }
            if (offset - delimiter.Length > 512) throw new SapAbapError("DATA_BUFFER_EXCEEDED");

            Func<IDictionary<string, object>, bool> where;
            try
            {
                where = new WhereParser(string.Join(" ", call.Column("OPTIONS", "TEXT")), table).Parse();
            }
            catch (FormatException)
            {
                throw new SapAbapError("OPTION_NOT_VALID");
            }
            int skip, count;
            int.TryParse(call.Str("ROWSKIPS"), out skip);
            int.TryParse(call.Str("ROWCOUNT"), out count);
            var data = table.Rows().Where(where).Skip(Math.Max(skip, 0));
            if (count > 0) data = data.Take(count);
            call.Result["DATA"] = call.Str("NO_DATA") == "X" ? new List<IDictionary<string, object>>()
                : data.Select(r => Row("WA", string.Join(delimiter, columns.Select(c => c.Format(Text(r, c.Name)))).TrimEnd())).ToList();
            call.Result["FIELDS"] = fields;
            call.Result["OPTIONS"] = call.Table("OPTIONS");
            return call.Result;
        }

        /// <summary>Recursive-descent parser of the WHERE text into a row predicate.</summary>
        private class WhereParser
        {
            private readonly List<string> tokens = new List<string>();
            private readonly DbTable table;
            private int pos;

            public WhereParser(string text, DbTable table)
            {
                this.table = table;
                // Only the operators listed in the header are tokenised and parsed. BETWEEN, IS
                // NULL, an ESCAPE after LIKE, and a comparison with another column, which a
                // dynamic Open SQL WHERE accepts, all raise FormatException here and so end in
                // OPTION_NOT_VALID.
                var m = Regex.Matches(text, @"\s*('(?:[^']|'')*'|<>|<=|>=|[=<>(),]|[^\s=<>(),']+)");
                int end = 0;
                foreach (Match t in m)
                {
                    if (t.Index != end) throw new FormatException();
                    tokens.Add(t.Groups[1].Value);
                    end = t.Index + t.Length;
                }
                if (text.Substring(end).Trim().Length > 0) throw new FormatException();
            }

            private string Peek { get { return pos < tokens.Count ? tokens[pos] : null; } }
            private bool Is(string word) { return Peek != null && string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase); }
            private string Next()
            {
                if (pos >= tokens.Count) throw new FormatException();
                return tokens[pos++];
            }
            private void Expect(string word) { if (!Is(word)) throw new FormatException(); pos++; }

            public Func<IDictionary<string, object>, bool> Parse()
            {
                if (tokens.Count == 0) return r => true;
                var p = Or();
                if (pos != tokens.Count) throw new FormatException();
                return p;
            }

            private Func<IDictionary<string, object>, bool> Or()
            {
                var left = And();
                while (Is("OR")) { pos++; var a = left; var b = And(); left = r => a(r) || b(r); }
                return left;
            }

            private Func<IDictionary<string, object>, bool> And()
            {
                var left = Not();
                while (Is("AND")) { pos++; var a = left; var b = Not(); left = r => a(r) && b(r); }
                return left;
            }

            private Func<IDictionary<string, object>, bool> Not()
            {
                if (Is("NOT")) { pos++; var p = Not(); return r => !p(r); }
                if (Is("(")) { pos++; var p = Or(); Expect(")"); return p; }
                return Condition();
            }

            private string Literal(DbColumn column)
            {
                string t = Next();
                if (t.StartsWith("'")) t = t.Substring(1, t.Length - 2).Replace("''", "'");
                else if (!Regex.IsMatch(t, @"^[+-]?\d+$")) throw new FormatException();
                return column.Format(t).TrimEnd();
            }

            private Func<IDictionary<string, object>, bool> Condition()
            {
                var column = table.Column(Next());
                if (column == null) throw new FormatException();
                Func<IDictionary<string, object>, string> value = r => column.Format(Text(r, column.Name)).TrimEnd();
                bool negate = false;
                if (Is("NOT")) { pos++; negate = true; if (!Is("IN") && !Is("LIKE")) throw new FormatException(); }
                if (Is("IN"))
                {
                    pos++;
                    Expect("(");
                    var set = new HashSet<string> { Literal(column) };
                    while (Is(",")) { pos++; set.Add(Literal(column)); }
                    Expect(")");
                    return r => set.Contains(value(r)) != negate;
                }
                if (Is("LIKE"))
                {
                    pos++;
                    string t = Next();
                    if (!t.StartsWith("'")) throw new FormatException();
                    var like = new Regex("^" + Regex.Escape(t.Substring(1, t.Length - 2).Replace("''", "'").TrimEnd()).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.Singleline);
                    return r => like.IsMatch(value(r)) != negate;
                }
                string op = Next().ToUpperInvariant();
                string lit = Literal(column);
                switch (op)
                {
                    case "=": case "EQ": return r => value(r) == lit;
                    case "<>": case "NE": return r => value(r) != lit;
                    // Ordering is an ordinal comparison of the formatted text, and only type N is
                    // zero-padded. For a column of another numeric type such as P, '9' sorts after
                    // '10' here, while the database compares the numbers.
                    case "<": case "LT": return r => string.CompareOrdinal(value(r), lit) < 0;
                    case ">": case "GT": return r => string.CompareOrdinal(value(r), lit) > 0;
                    case "<=": case "LE": return r => string.CompareOrdinal(value(r), lit) <= 0;
                    case ">=": case "GE": return r => string.CompareOrdinal(value(r), lit) >= 0;
                }
                throw new FormatException();
            }
        }
    }
}
