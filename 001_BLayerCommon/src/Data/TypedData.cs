/*
 * Provides the base types behind the hand-written typed DataSets. TypedTable builds its columns
 * and key from a name/type list and creates rows of the typed row class. TypedRow reads and writes
 * columns with null handling. NpgsqlTableAdapter runs parameterized SQL on PostgreSQL: Fill loads
 * rows and marks them unchanged, and UpdateRows writes each edited row by its state and then
 * accepts it. Every call opens and closes its own connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using Npgsql;

namespace BLayerCommon
{
    /// <summary>
    /// Base of the hand-written typed tables: typed rows, the row indexer and enumeration.
    /// </summary>
    public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        /// <summary>
        /// Columns come as alternating name and type, e.g. ("Id", typeof(int), "Name",
        /// typeof(string)) makes two columns; an odd count throws, and key must name one of the
        /// listed columns.
        /// </summary>
        protected TypedTable(string name, string key, params object[] columns)
        {
            TableName = name;
            for (int i = 0; i < columns.Length; i += 2)
                Columns.Add((string)columns[i], (Type)columns[i + 1]);
            PrimaryKey = new[] { Columns[key] };
            // An int key counts down from -1 (-1, -2, ...) for rows added in memory, so the
            // temporary key stays negative until UpdateRows replaces it with the key returned by
            // the INSERT.
            if (Columns[key].DataType == typeof(int))
            {
                Columns[key].AutoIncrement = true;
                Columns[key].AutoIncrementSeed = -1;
                Columns[key].AutoIncrementStep = -1;
            }
        }

        public TRow this[int index] { get { return (TRow)Rows[index]; } }

        public int Count { get { return Rows.Count; } }

        public IEnumerator<TRow> GetEnumerator() { return Rows.Cast<TRow>().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        protected override Type GetRowType() { return typeof(TRow); }

        /// <summary>
        /// Typed row constructors are internal, so the row is created by reflection with non-public
        /// binding; each TRow needs a constructor that takes only a DataRowBuilder.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (DataRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { builder }, null);
        }
    }

    /// <summary>
    /// Base of the typed rows: a null string reads as empty, other null values throw as in a typed DataSet.
    /// </summary>
    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// A DBNull string column reads as an empty string, so null and empty look alike here; any
        /// other type throws. Non-null values are unboxed directly, so T must match the column type
        /// exactly, e.g. an int column read as long throws InvalidCastException.
        /// </summary>
        protected T Get<T>(string column)
        {
            if (IsNull(column))
            {
                if (typeof(T) == typeof(string)) return (T)(object)string.Empty;
                throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
            }
            return (T)this[column];
        }

        protected void Set(string column, object value) { this[column] = value ?? DBNull.Value; }
    }

    /// <summary>
    /// Base of the hand-written TableAdapters: Npgsql commands whose values are parameters @p0, @p1, ...
    /// </summary>
    public abstract class NpgsqlTableAdapter
    {
        /// <summary>
        /// Each call opens a new connection from the ExpressConnectionString setting, and the
        /// caller disposes it.
        /// </summary>
        protected static NpgsqlConnection Open()
        {
            NpgsqlConnection cn = new NpgsqlConnection(Properties.Settings.Default.ExpressConnectionString);
            cn.Open();
            return cn;
        }

        static NpgsqlCommand Command(NpgsqlConnection cn, string sql, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, cn);
            // Argument i becomes parameter p{i}, matched by @p{i} in the SQL, so the order of the
            // arguments fixes the numbering; null is sent as DBNull.
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// Appends rows without clearing the table. Each reader column is copied into the
        /// DataColumn of the same name, so a result column the table lacks throws.
        /// </summary>
        protected static int Fill(DataTable dt, string sql, params object[] args)
        {
            int n = 0;
            using (NpgsqlConnection cn = Open())
            using (NpgsqlDataReader rd = Command(cn, sql, args).ExecuteReader())
            {
                dt.BeginLoadData();
                while (rd.Read())
                {
                    DataRow r = dt.NewRow();
                    for (int i = 0; i < rd.FieldCount; i++)
                        r[rd.GetName(i)] = rd.GetValue(i);
                    dt.Rows.Add(r);
                    n++;
                }
                dt.EndLoadData();
            }
            // Marks the loaded rows Unchanged, so UpdateRows skips them until they are edited.
            dt.AcceptChanges();
            return n;
        }

        protected static T Get<T>(string sql, params object[] args) where T : DataTable, new()
        {
            T dt = new T();
            Fill(dt, sql, args);
            return dt;
        }

        protected static int Exec(string sql, params object[] args)
        {
            using (NpgsqlConnection cn = Open())
                return Command(cn, sql, args).ExecuteNonQuery();
        }

        protected static int? Count(string sql, params object[] args)
        {
            using (NpgsqlConnection cn = Open())
            {
                object o = Command(cn, sql, args).ExecuteScalar();
                // Returns null when the query yields no row or NULL; otherwise the value, such as
                // the bigint from count(*), is converted to int.
                return o == null || o is DBNull ? (int?)null : Convert.ToInt32(o);
            }
        }

        /// <summary>Writes added, changed and deleted rows back to the table (key = the table's primary key).</summary>
        protected static int UpdateRows(IEnumerable<DataRow> rows)
        {
            int n = 0;
            // The rows are copied into a list first because accepting a Deleted row removes it
            // from its table, which would disturb an enumeration over that table's rows.
            foreach (DataRow r in new List<DataRow>(rows))
            {
                DataTable t = r.Table;
                string key = t.PrimaryKey[0].ColumnName;
                List<string> cols = new List<string>();
                List<object> vals = new List<object>();
                // Deleted rows have no current values, so only the other states collect every
                // non-key column and its value, in the table's column order.
                if (r.RowState != DataRowState.Deleted)
                    foreach (DataColumn c in t.Columns)
                        if (c.ColumnName != key) { cols.Add(c.ColumnName); vals.Add(r[c]); }
                string sql;
                switch (r.RowState)
                {
                    case DataRowState.Added:
                        // Placeholder numbers follow positions in cols, e.g. cols [A, B] give
                        // VALUES (@p0, @p1); the key is left out, and RETURNING reads back the key
                        // that was stored.
                        sql = "INSERT INTO " + t.TableName + " (" + string.Join(", ", cols) + ") VALUES (" +
                              string.Join(", ", cols.ConvertAll(c => "@p" + cols.IndexOf(c))) + ") RETURNING " + key;
                        using (NpgsqlConnection cn = Open())
                        {
                            object id = Command(cn, sql, vals.ToArray()).ExecuteScalar();
                            // The returned id replaces the temporary key; ReadOnly is lifted only
                            // for this write and then restored.
                            bool ro = t.Columns[key].ReadOnly;
                            t.Columns[key].ReadOnly = false;
                            r[key] = id;
                            t.Columns[key].ReadOnly = ro;
                        }
                        break;
                    case DataRowState.Modified:
                        // The original key is appended as the last value, so with three non-key
                        // columns the WHERE uses @p3, and the row is still found if its key was
                        // edited.
                        vals.Add(r[key, DataRowVersion.Original]);
                        sql = "UPDATE " + t.TableName + " SET " + string.Join(", ", cols.ConvertAll(c => c + " = @p" + cols.IndexOf(c))) +
                              " WHERE " + key + " = @p" + cols.Count;
                        Exec(sql, vals.ToArray());
                        break;
                    case DataRowState.Deleted:
                        Exec("DELETE FROM " + t.TableName + " WHERE " + key + " = @p0", r[key, DataRowVersion.Original]);
                        break;
                    // Unchanged and Detached rows are skipped and are not counted.
                    default:
                        continue;
                }
                // Written rows become Unchanged and Deleted ones leave the table; the result
                // counts only the rows that were written.
                r.AcceptChanges();
                n++;
            }
            return n;
        }
    }
}
