/*
 * Holds the workflow type map and the workflow type list in a DataSet of two typed tables, and
 * reads and writes them through two adapters. Each table is added in the DataSet constructor and
 * found again by name through its property. The map adapter reads every row ordered by
 * WorkflowMapId, inserts a row from separate values, writes back one changed row and deletes by
 * id. The type adapter only reads. The column list of each SQL statement matches the columns
 * declared for its table.
 */
using System;
using System.Data;
using BLayerCommon;

namespace ExpressApproval.BLayer
{
    /// <summary>
    /// Typed DataSet of the workflow type tables (written by hand in place of the designer's code,
    /// with the tables, columns and methods the code uses).
    /// </summary>
    public partial class WorkflowDS : DataSet
    {
        public WorkflowDS()
        {
            DataSetName = "WorkflowDS";
            // Both tables must be added here. The tblWorkflowTypeMap and tblWorkflowType
            // properties cast whatever the lookup by name returns, so an absent table comes back
            // as null.
            Tables.Add(new tblWorkflowTypeMapDataTable());
            Tables.Add(new tblWorkflowTypeDataTable());
        }

        public tblWorkflowTypeMapDataTable tblWorkflowTypeMap { get { return (tblWorkflowTypeMapDataTable)Tables["tblWorkflowTypeMap"]; } }

        public tblWorkflowTypeDataTable tblWorkflowType { get { return (tblWorkflowTypeDataTable)Tables["tblWorkflowType"]; } }

        public class tblWorkflowTypeMapDataTable : TypedTable<tblWorkflowTypeMapRow>
        {
            /// <summary>
            /// The columns are declared in the same order as the SELECT in GetData: WorkflowMapId
            /// first, then the six value columns.
            /// </summary>
            public tblWorkflowTypeMapDataTable() : base("tblWorkflowTypeMap", "WorkflowMapId", "WorkflowMapId", typeof(int), "WorkflowType", typeof(string),
                "ExternalType", typeof(string), "BusinessObject", typeof(string), "ExcludeList", typeof(string),
                "RejectCommentsReq", typeof(bool), "UseWorkflowDecisions", typeof(bool)) { }

            protected override DataTable CreateInstance() { return new tblWorkflowTypeMapDataTable(); }
        }

        public class tblWorkflowTypeMapRow : TypedRow
        {
            internal tblWorkflowTypeMapRow(DataRowBuilder rb) : base(rb) { }

            public int WorkflowMapId { get { return Get<int>("WorkflowMapId"); } set { Set("WorkflowMapId", value); } }
            public string WorkflowType { get { return Get<string>("WorkflowType"); } set { Set("WorkflowType", value); } }
            public string ExternalType { get { return Get<string>("ExternalType"); } set { Set("ExternalType", value); } }
            public string BusinessObject { get { return Get<string>("BusinessObject"); } set { Set("BusinessObject", value); } }
            public string ExcludeList { get { return Get<string>("ExcludeList"); } set { Set("ExcludeList", value); } }
            public bool RejectCommentsReq { get { return Get<bool>("RejectCommentsReq"); } set { Set("RejectCommentsReq", value); } }
            public bool UseWorkflowDecisions { get { return Get<bool>("UseWorkflowDecisions"); } set { Set("UseWorkflowDecisions", value); } }

            /// <summary>
            /// These three methods tell a database null apart for the columns that can hold one
            /// here: ExcludeList, RejectCommentsReq and UseWorkflowDecisions.
            /// </summary>
            public bool IsExcludeListNull() { return IsNull("ExcludeList"); }
            public bool IsRejectCommentsReqNull() { return IsNull("RejectCommentsReq"); }
            public bool IsUseWorkflowDecisionsNull() { return IsNull("UseWorkflowDecisions"); }
        }

        public class tblWorkflowTypeDataTable : TypedTable<tblWorkflowTypeRow>
        {
            /// <summary>
            /// WorkflowTypeName is both the name given after the table name and the first column;
            /// this table has no numeric id.
            /// </summary>
            public tblWorkflowTypeDataTable() : base("tblWorkflowType", "WorkflowTypeName", "WorkflowTypeName", typeof(string), "WorkflowTypeDesc", typeof(string)) { }

            protected override DataTable CreateInstance() { return new tblWorkflowTypeDataTable(); }
        }

        public class tblWorkflowTypeRow : TypedRow
        {
            internal tblWorkflowTypeRow(DataRowBuilder rb) : base(rb) { }

            public string WorkflowTypeName { get { return Get<string>("WorkflowTypeName"); } set { Set("WorkflowTypeName", value); } }
            public string WorkflowTypeDesc { get { return Get<string>("WorkflowTypeDesc"); } set { Set("WorkflowTypeDesc", value); } }
        }
    }
}

namespace ExpressApproval.BLayer.WorkflowDSTableAdapters
{
    public partial class tblWorkflowTypeMapTableAdapter : BLayerCommon.NpgsqlTableAdapter
    {
        public WorkflowDS.tblWorkflowTypeMapDataTable GetData()
        {
            // Returns a new table holding every map row, sorted by WorkflowMapId.
            return Get<WorkflowDS.tblWorkflowTypeMapDataTable>("SELECT WorkflowMapId, WorkflowType, ExternalType, BusinessObject, ExcludeList, RejectCommentsReq, UseWorkflowDecisions FROM tblWorkflowTypeMap ORDER BY WorkflowMapId");
        }

        /// <summary>
        /// WorkflowMapId is not passed, so its value comes from the database. The two flags are
        /// bool?, so a caller can pass null for them.
        /// </summary>
        public int Insert(string WorkflowType, string ExternalType, string BusinessObject, string ExcludeList, bool? RejectCommentsReq, bool? UseWorkflowDecisions)
        {
            // The six values fill @p0 to @p5 in the order of the column list.
            return Exec("INSERT INTO tblWorkflowTypeMap (WorkflowType, ExternalType, BusinessObject, ExcludeList, RejectCommentsReq, UseWorkflowDecisions) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                WorkflowType, ExternalType, BusinessObject, ExcludeList, RejectCommentsReq, UseWorkflowDecisions);
        }

        public int Update(WorkflowDS.tblWorkflowTypeMapRow row)
        {
            // Wraps the one row in an array, so UpdateRows writes only this row and not the other
            // rows of its table.
            return UpdateRows(new DataRow[] { row });
        }

        public int DeleteByWorkflowMapId(int WorkflowMapId)
        {
            // Removes the row with this key; an id that matches no row deletes nothing.
            return Exec("DELETE FROM tblWorkflowTypeMap WHERE WorkflowMapId = @p0", WorkflowMapId);
        }
    }

    public partial class tblWorkflowTypeTableAdapter : BLayerCommon.NpgsqlTableAdapter
    {
        public WorkflowDS.tblWorkflowTypeDataTable GetData()
        {
            // There is no ORDER BY, so the database decides the order of the rows.
            return Get<WorkflowDS.tblWorkflowTypeDataTable>("SELECT WorkflowTypeName, WorkflowTypeDesc FROM tblWorkflowType");
        }
    }
}
