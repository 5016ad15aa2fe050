/*
 * Holds the vendor process options in a DataSet with one typed table, and reads them from the
 * tblVendorProcessOption database table through an adapter. The DataSet constructor registers the
 * table. The tblVendorProcessOption property finds it again by name. The adapter's Fill and
 * GetByVendorProcessId run one SELECT whose column list matches the columns declared for the
 * table.
 */
using System;
using System.Data;
using BLayerCommon;

namespace ExpressApproval.BLayer.Helper
{
    /// <summary>
    /// Typed DataSet of the purchase order options (written by hand in place of the designer's
    /// code, with the tables, columns and methods the code uses).
    /// </summary>
    public partial class PurchaseOrderData : DataSet
    {
        public PurchaseOrderData()
        {
            DataSetName = "PurchaseOrderData";
            // The tblVendorProcessOption property finds this table by the name its constructor
            // gives it. If the table were not added here, that property would return null.
            Tables.Add(new tblVendorProcessOptionDataTable());
        }

        public tblVendorProcessOptionDataTable tblVendorProcessOption { get { return (tblVendorProcessOptionDataTable)Tables["tblVendorProcessOption"]; } }

        public class tblVendorProcessOptionDataTable : TypedTable<tblVendorProcessOptionRow>
        {
            /// <summary>
            /// Passes the table name, then the name VendorProcessId once more, then name and type
            /// pairs for the four columns. The row properties below read and write these same
            /// names.
            /// </summary>
            public tblVendorProcessOptionDataTable() : base("tblVendorProcessOption", "VendorProcessId", "VendorProcessId", typeof(int),
                "VendorProcessDesc", typeof(string), "SAPValue", typeof(string), "PartnerReqFlag", typeof(bool)) { }

            /// <summary>
            /// Returns the concrete typed table, so a DataTable Clone or Copy of it stays a
            /// tblVendorProcessOptionDataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new tblVendorProcessOptionDataTable(); }
        }

        public class tblVendorProcessOptionRow : TypedRow
        {
            internal tblVendorProcessOptionRow(DataRowBuilder rb) : base(rb) { }

            public int VendorProcessId { get { return Get<int>("VendorProcessId"); } set { Set("VendorProcessId", value); } }
            public string VendorProcessDesc { get { return Get<string>("VendorProcessDesc"); } set { Set("VendorProcessDesc", value); } }
            public string SAPValue { get { return Get<string>("SAPValue"); } set { Set("SAPValue", value); } }
            public bool PartnerReqFlag { get { return Get<bool>("PartnerReqFlag"); } set { Set("PartnerReqFlag", value); } }
        }
    }
}

namespace ExpressApproval.BLayer.Helper.PurchaseOrderDataTableAdapters
{
    public partial class tblVendorProcessOptionTableAdapter : BLayerCommon.NpgsqlTableAdapter
    {
        private const string Select = "SELECT VendorProcessId, VendorProcessDesc, SAPValue, PartnerReqFlag FROM tblVendorProcessOption";

        public int Fill(PurchaseOrderData.tblVendorProcessOptionDataTable dataTable)
        {
            // Rows already in the table are removed first, so afterwards the table holds only the
            // rows of this query.
            dataTable.Clear();
            return Fill(dataTable, Select + " ORDER BY VendorProcessId");
        }

        public PurchaseOrderData.tblVendorProcessOptionDataTable GetByVendorProcessId(int VendorProcessId)
        {
            // @p0 takes the first value passed after the SQL text, as @p0 to @p5 do in the other
            // adapters.
            return Get<PurchaseOrderData.tblVendorProcessOptionDataTable>(Select + " WHERE VendorProcessId = @p0", VendorProcessId);
        }
    }
}
