/*
 * Holds the settings table as a typed DataSet and reads and writes it through
 * tblSettingTableAdapter, which runs its SQL through the NpgsqlTableAdapter helpers.
 */
using System.Data;

namespace BLayerCommon
{
    /// <summary>Typed DataSet of the administration tables: tblSetting.</summary>
    public partial class AdminDS : DataSet
    {
        public AdminDS()
        {
            DataSetName = "AdminDS";
            Tables.Add(tblSetting = new tblSettingDataTable());
        }

        public tblSettingDataTable tblSetting { get; private set; }

        public class tblSettingDataTable : TypedTable<tblSettingRow>
        {
            /// <summary>
            /// The key is a string, so TypedTable sets no auto-increment and each new row must be
            /// given its own SettingKey.
            /// </summary>
            public tblSettingDataTable() : base("tblSetting", "SettingKey", "SettingKey", typeof(string), "SettingValue", typeof(string)) { }
        }

        public class tblSettingRow : TypedRow
        {
            internal tblSettingRow(DataRowBuilder rb) : base(rb) { }
            public string SettingKey { get { return Get<string>("SettingKey"); } set { Set("SettingKey", value); } }
            public string SettingValue { get { return Get<string>("SettingValue"); } set { Set("SettingValue", value); } }
        }
    }
}

namespace BLayerCommon.AdminDSTableAdapters
{
    public class tblSettingTableAdapter : NpgsqlTableAdapter
    {
        public int Fill(AdminDS.tblSettingDataTable dt)
        {
            // Clears first because NpgsqlTableAdapter.Fill appends to the table; returns the
            // number of rows read.
            dt.Clear();
            return Fill(dt, "SELECT SettingKey, SettingValue FROM tblSetting ORDER BY SettingKey");
        }

        public int UpdateSettingValue(string value, string key) { return Exec("UPDATE tblSetting SET SettingValue = @p0 WHERE SettingKey = @p1", value, key); }
    }
}
