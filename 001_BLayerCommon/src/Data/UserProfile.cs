/*
 * Defines a typed DataSet of six tables: tblUser and five tables holding values it and its filters
 * refer to, each built by TypedTable from a name/type column list with an int key. Properties read
 * through TypedRow, so a DBNull string property returns empty and any other DBNull property
 * throws; the Is...Null methods let callers test the nullable columns first. The tables get their
 * rows from the adapters in UserProfileTableAdapters, and tblUserFilter shares its list of string
 * columns with that adapter's SQL.
 */
using System;
using System.Data;

namespace BLayerCommon
{
    /// <summary>
    /// Typed DataSet of the portal users: tblUser, tblRole, tblSummaryFrequency, tblUserDelegation,
    /// tblUserFilter, tblFilterRange.
    /// </summary>
    public partial class UserProfile : DataSet
    {
        /// <summary>
        /// Each table is created and added once here, and its property keeps that same instance, so
        /// a table filled through its property is the one held in this DataSet.
        /// </summary>
        public UserProfile()
        {
            DataSetName = "UserProfile";
            Tables.Add(tblUser = new tblUserDataTable());
            Tables.Add(tblRole = new tblRoleDataTable());
            Tables.Add(tblSummaryFrequency = new tblSummaryFrequencyDataTable());
            Tables.Add(tblUserDelegation = new tblUserDelegationDataTable());
            Tables.Add(tblUserFilter = new tblUserFilterDataTable());
            Tables.Add(tblFilterRange = new tblFilterRangeDataTable());
        }

        public tblUserDataTable tblUser { get; private set; }
        public tblRoleDataTable tblRole { get; private set; }
        public tblSummaryFrequencyDataTable tblSummaryFrequency { get; private set; }
        public tblUserDelegationDataTable tblUserDelegation { get; private set; }
        public tblUserFilterDataTable tblUserFilter { get; private set; }
        public tblFilterRangeDataTable tblFilterRange { get; private set; }

        /// <summary>
        /// UserId is an int key, so rows added in memory get -1, -2, ... until saved; the column
        /// order follows this list, and UpdateRows writes non-key columns in that order.
        /// </summary>
        public class tblUserDataTable : TypedTable<tblUserRow>
        {
            public tblUserDataTable() : base("tblUser", "UserId", "UserId", typeof(int), "UserName", typeof(string), "FirstName", typeof(string),
                "LastName", typeof(string), "EmailAddress", typeof(string), "NotificationsFrom", typeof(DateTime), "NotificationsTo", typeof(DateTime),
                "SummaryFrequencyId", typeof(int), "MustChangePwd", typeof(bool), "TimeZone", typeof(string), "LastSummaryRun", typeof(DateTime),
                "SuppressNotifications", typeof(bool), "SAPUserName", typeof(string), "RoleId", typeof(int), "Password", typeof(string),
                "ExtSessionPwd", typeof(string), "AccountStatus", typeof(int), "PwdFailedCount", typeof(int)) { }
        }

        public class tblUserRow : TypedRow
        {
            /// <summary>
            /// Internal, so rows come only from NewRow or a fill; TypedTable creates them by
            /// reflection through this constructor.
            /// </summary>
            internal tblUserRow(DataRowBuilder rb) : base(rb) { }
            public int UserId { get { return Get<int>("UserId"); } set { Set("UserId", value); } }
            public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
            public string FirstName { get { return Get<string>("FirstName"); } set { Set("FirstName", value); } }
            public string LastName { get { return Get<string>("LastName"); } set { Set("LastName", value); } }
            public string EmailAddress { get { return Get<string>("EmailAddress"); } set { Set("EmailAddress", value); } }
            /// <summary>
            /// Reading throws StrongTypingException when the column is DBNull;
            /// IsNotificationsFromNull tests for that first.
            /// </summary>
            public DateTime NotificationsFrom { get { return Get<DateTime>("NotificationsFrom"); } set { Set("NotificationsFrom", value); } }
            public DateTime NotificationsTo { get { return Get<DateTime>("NotificationsTo"); } set { Set("NotificationsTo", value); } }
            /// <summary>
            /// Reading throws on DBNull; IsSummaryFrequencyIdNull tests for that first.
            /// </summary>
            public int SummaryFrequencyId { get { return Get<int>("SummaryFrequencyId"); } set { Set("SummaryFrequencyId", value); } }
            /// <summary>
            /// There is no Is...Null helper for this column, so a DBNull value throws when read;
            /// DataRow.IsNull("MustChangePwd") tests it.
            /// </summary>
            public bool MustChangePwd { get { return Get<bool>("MustChangePwd"); } set { Set("MustChangePwd", value); } }
            public string TimeZone { get { return Get<string>("TimeZone"); } set { Set("TimeZone", value); } }
            /// <summary>
            /// Throws on DBNull like the other dates; IsLastSummaryRunNull tests it first.
            /// </summary>
            public DateTime LastSummaryRun { get { return Get<DateTime>("LastSummaryRun"); } set { Set("LastSummaryRun", value); } }
            /// <summary>
            /// A DBNull value throws when read; IsSuppressNotificationsNull tests it first.
            /// </summary>
            public bool SuppressNotifications { get { return Get<bool>("SuppressNotifications"); } set { Set("SuppressNotifications", value); } }
            /// <summary>
            /// Both DBNull and an empty value read as empty here;
            /// tblUserTableAdapter.FillByRegisteredUsers selects only rows whose SAPUserName is
            /// non-empty in the database.
            /// </summary>
            public string SAPUserName { get { return Get<string>("SAPUserName"); } set { Set("SAPUserName", value); } }
            public int RoleId { get { return Get<int>("RoleId"); } set { Set("RoleId", value); } }
            /// <summary>
            /// A null Password reads as an empty string, so this property cannot tell a missing
            /// value from an empty one; assigning null stores DBNull.
            /// </summary>
            public string Password { get { return Get<string>("Password"); } set { Set("Password", value); } }
            public string ExtSessionPwd { get { return Get<string>("ExtSessionPwd"); } set { Set("ExtSessionPwd", value); } }
            /// <summary>
            /// An int column with no Is...Null helper, so it throws on DBNull when read.
            /// </summary>
            public int AccountStatus { get { return Get<int>("AccountStatus"); } set { Set("AccountStatus", value); } }
            /// <summary>
            /// Also throws on DBNull when read; UpdatePwdFailedCount in the adapter writes the
            /// column directly, without going through this row.
            /// </summary>
            public int PwdFailedCount { get { return Get<int>("PwdFailedCount"); } set { Set("PwdFailedCount", value); } }
            /// <summary>
            /// These helpers exist only for the nullable date, int and bool columns listed here;
            /// string columns need none because their getters return empty on DBNull.
            /// </summary>
            public bool IsNotificationsFromNull() { return IsNull("NotificationsFrom"); }
            public bool IsNotificationsToNull() { return IsNull("NotificationsTo"); }
            public bool IsSummaryFrequencyIdNull() { return IsNull("SummaryFrequencyId"); }
            public bool IsLastSummaryRunNull() { return IsNull("LastSummaryRun"); }
            public bool IsSuppressNotificationsNull() { return IsNull("SuppressNotifications"); }
        }

        public class tblRoleDataTable : TypedTable<tblRoleRow>
        {
            /// <summary>
            /// A two-column lookup keyed by RoleId; tblUser.RoleId holds values of this key, and
            /// the link between them is by value only.
            /// </summary>
            public tblRoleDataTable() : base("tblRole", "RoleId", "RoleId", typeof(int), "Description", typeof(string)) { }
        }

        public class tblRoleRow : TypedRow
        {
            internal tblRoleRow(DataRowBuilder rb) : base(rb) { }
            public int RoleId { get { return Get<int>("RoleId"); } set { Set("RoleId", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
        }

        public class tblSummaryFrequencyDataTable : TypedTable<tblSummaryFrequencyRow>
        {
            /// <summary>
            /// A lookup keyed by SummaryFrequencyId; tblUser.SummaryFrequencyId holds values of
            /// this key, and the tblUser column may be DBNull.
            /// </summary>
            public tblSummaryFrequencyDataTable() : base("tblSummaryFrequency", "SummaryFrequencyId", "SummaryFrequencyId", typeof(int), "Description", typeof(string)) { }
        }

        public class tblSummaryFrequencyRow : TypedRow
        {
            internal tblSummaryFrequencyRow(DataRowBuilder rb) : base(rb) { }
            public int SummaryFrequencyId { get { return Get<int>("SummaryFrequencyId"); } set { Set("SummaryFrequencyId", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
        }

        public class tblUserDelegationDataTable : TypedTable<tblUserDelegationRow>
        {
            /// <summary>
            /// Links one tblUser row to another through PrimaryUserId and DelegateUserId; every
            /// non-key column is a value type, so a DBNull in any of them throws when read.
            /// </summary>
            public tblUserDelegationDataTable() : base("tblUserDelegation", "UserDelegationId", "UserDelegationId", typeof(int), "PrimaryUserId", typeof(int),
                "DelegateUserId", typeof(int), "RequiresNotifications", typeof(bool), "RequiresSummary", typeof(bool),
                "DateCreated", typeof(DateTime), "DateModified", typeof(DateTime), "ModifiedBy", typeof(int)) { }
        }

        public class tblUserDelegationRow : TypedRow
        {
            internal tblUserDelegationRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Negative for rows added in memory, until UpdateRows inserts the row and writes back
            /// the key returned by the INSERT.
            /// </summary>
            public int UserDelegationId { get { return Get<int>("UserDelegationId"); } set { Set("UserDelegationId", value); } }
            public int PrimaryUserId { get { return Get<int>("PrimaryUserId"); } set { Set("PrimaryUserId", value); } }
            public int DelegateUserId { get { return Get<int>("DelegateUserId"); } set { Set("DelegateUserId", value); } }
            public bool RequiresNotifications { get { return Get<bool>("RequiresNotifications"); } set { Set("RequiresNotifications", value); } }
            public bool RequiresSummary { get { return Get<bool>("RequiresSummary"); } set { Set("RequiresSummary", value); } }
            /// <summary>
            /// DateCreated, DateModified and ModifiedBy are plain columns; nothing in this class
            /// fills them, so they keep whatever value the caller assigns.
            /// </summary>
            public DateTime DateCreated { get { return Get<DateTime>("DateCreated"); } set { Set("DateCreated", value); } }
            public DateTime DateModified { get { return Get<DateTime>("DateModified"); } set { Set("DateModified", value); } }
            public int ModifiedBy { get { return Get<int>("ModifiedBy"); } set { Set("ModifiedBy", value); } }
        }

        public class tblUserFilterDataTable : TypedTable<tblUserFilterRow>
        {
            /// <summary>
            /// Keeps the string filter columns in one list, so this table and
            /// tblUserFilterTableAdapter build the same column names; adding a name here adds a
            /// column and puts it into the adapter's INSERT and copy SQL, so the database table
            /// needs a column of that name.
            /// </summary>
            internal static readonly string[] StringColumns = {
                "ReleaseCode", "ReleaseGroup", "PurchOrgFrom", "PurchOrgTo", "PurchGrpFrom", "PurchGrpTo", "DocTypeFrom", "DocTypeTo",
                "SupplyingPlantFrom", "SupplyingPlantTo", "CostCentreFrom", "CostCentreTo", "BusinessAreaFrom", "BusinessAreaTo",
                "ProfitCentreFrom", "ProfitCentreTo", "OrderNoFrom", "OrderNoTo", "GLAccFrom", "GLAccTo", "WBSElementFrom", "WBSElementTo",
                "AcctAssignmentCatFrom", "AcctAssignmentCatTo", "VendorFrom", "VendorTo", "CreatedBy", "TrackingNoFrom", "TrackingNoTo",
                "MaterialGrpFrom", "MaterialGrpTo", "UnloadingPoint", "PreqName" };

            /// <summary>
            /// The five value columns come first and the string columns after them, in
            /// StringColumns order; that order is the one UpdateRows uses when it writes a row.
            /// </summary>
            public tblUserFilterDataTable() : base("tblUserFilter", "UserFilterId", "UserFilterId", typeof(int), "UserId", typeof(int),
                "AmountFrom", typeof(decimal), "AmountTo", typeof(decimal), "FilterRangeId", typeof(int))
            {
                // Added after the base constructor, which has already set the key and the
                // auto-increment on UserFilterId.
                foreach (string c in StringColumns) Columns.Add(c, typeof(string));
            }
        }

        public class tblUserFilterRow : TypedRow
        {
            internal tblUserFilterRow(DataRowBuilder rb) : base(rb) { }
            public int UserFilterId { get { return Get<int>("UserFilterId"); } set { Set("UserFilterId", value); } }
            public int UserId { get { return Get<int>("UserId"); } set { Set("UserId", value); } }
            /// <summary>
            /// AmountFrom and AmountTo throw on DBNull when read; IsAmountFromNull and
            /// IsAmountToNull test them first, and assigning a decimal replaces the null.
            /// </summary>
            public decimal AmountFrom { get { return Get<decimal>("AmountFrom"); } set { Set("AmountFrom", value); } }
            public decimal AmountTo { get { return Get<decimal>("AmountTo"); } set { Set("AmountTo", value); } }
            /// <summary>
            /// Holds a tblFilterRange key value; it has no Is...Null helper, so it throws on DBNull
            /// when read.
            /// </summary>
            public int FilterRangeId { get { return Get<int>("FilterRangeId"); } set { Set("FilterRangeId", value); } }
            public bool IsAmountFromNull() { return IsNull("AmountFrom"); }
            public bool IsAmountToNull() { return IsNull("AmountTo"); }
            /// <summary>
            /// Every string filter column reads DBNull as empty, so an unset bound and an empty one
            /// look the same through these properties.
            /// </summary>
            public string ReleaseCode { get { return Get<string>("ReleaseCode"); } set { Set("ReleaseCode", value); } }
            public string ReleaseGroup { get { return Get<string>("ReleaseGroup"); } set { Set("ReleaseGroup", value); } }
            public string PurchOrgFrom { get { return Get<string>("PurchOrgFrom"); } set { Set("PurchOrgFrom", value); } }
            public string PurchOrgTo { get { return Get<string>("PurchOrgTo"); } set { Set("PurchOrgTo", value); } }
            public string PurchGrpFrom { get { return Get<string>("PurchGrpFrom"); } set { Set("PurchGrpFrom", value); } }
            public string PurchGrpTo { get { return Get<string>("PurchGrpTo"); } set { Set("PurchGrpTo", value); } }
            public string DocTypeFrom { get { return Get<string>("DocTypeFrom"); } set { Set("DocTypeFrom", value); } }
            public string DocTypeTo { get { return Get<string>("DocTypeTo"); } set { Set("DocTypeTo", value); } }
            public string SupplyingPlantFrom { get { return Get<string>("SupplyingPlantFrom"); } set { Set("SupplyingPlantFrom", value); } }
            public string SupplyingPlantTo { get { return Get<string>("SupplyingPlantTo"); } set { Set("SupplyingPlantTo", value); } }
            public string CostCentreFrom { get { return Get<string>("CostCentreFrom"); } set { Set("CostCentreFrom", value); } }
            public string CostCentreTo { get { return Get<string>("CostCentreTo"); } set { Set("CostCentreTo", value); } }
            public string BusinessAreaFrom { get { return Get<string>("BusinessAreaFrom"); } set { Set("BusinessAreaFrom", value); } }
            public string BusinessAreaTo { get { return Get<string>("BusinessAreaTo"); } set { Set("BusinessAreaTo", value); } }
            public string ProfitCentreFrom { get { return Get<string>("ProfitCentreFrom"); } set { Set("ProfitCentreFrom", value); } }
            public string ProfitCentreTo { get { return Get<string>("ProfitCentreTo"); } set { Set("ProfitCentreTo", value); } }
            public string OrderNoFrom { get { return Get<string>("OrderNoFrom"); } set { Set("OrderNoFrom", value); } }
            public string OrderNoTo { get { return Get<string>("OrderNoTo"); } set { Set("OrderNoTo", value); } }
            public string GLAccFrom { get { return Get<string>("GLAccFrom"); } set { Set("GLAccFrom", value); } }
            public string GLAccTo { get { return Get<string>("GLAccTo"); } set { Set("GLAccTo", value); } }
            public string WBSElementFrom { get { return Get<string>("WBSElementFrom"); } set { Set("WBSElementFrom", value); } }
            public string WBSElementTo { get { return Get<string>("WBSElementTo"); } set { Set("WBSElementTo", value); } }
            public string AcctAssignmentCatFrom { get { return Get<string>("AcctAssignmentCatFrom"); } set { Set("AcctAssignmentCatFrom", value); } }
            public string AcctAssignmentCatTo { get { return Get<string>("AcctAssignmentCatTo"); } set { Set("AcctAssignmentCatTo", value); } }
            public string VendorFrom { get { return Get<string>("VendorFrom"); } set { Set("VendorFrom", value); } }
            public string VendorTo { get { return Get<string>("VendorTo"); } set { Set("VendorTo", value); } }
            /// <summary>
            /// Unlike most of the string columns, CreatedBy has no From/To pair; ReleaseCode,
            /// ReleaseGroup, UnloadingPoint and PreqName are also single columns.
            /// </summary>
            public string CreatedBy { get { return Get<string>("CreatedBy"); } set { Set("CreatedBy", value); } }
            public string TrackingNoFrom { get { return Get<string>("TrackingNoFrom"); } set { Set("TrackingNoFrom", value); } }
            public string TrackingNoTo { get { return Get<string>("TrackingNoTo"); } set { Set("TrackingNoTo", value); } }
            public string MaterialGrpFrom { get { return Get<string>("MaterialGrpFrom"); } set { Set("MaterialGrpFrom", value); } }
            public string MaterialGrpTo { get { return Get<string>("MaterialGrpTo"); } set { Set("MaterialGrpTo", value); } }
            public string UnloadingPoint { get { return Get<string>("UnloadingPoint"); } set { Set("UnloadingPoint", value); } }
            /// <summary>
            /// The last name in StringColumns, so it is the table's last column and the last of the
            /// string values in the adapter's INSERT.
            /// </summary>
            public string PreqName { get { return Get<string>("PreqName"); } set { Set("PreqName", value); } }
        }

        public class tblFilterRangeDataTable : TypedTable<tblFilterRangeRow>
        {
            /// <summary>
            /// A lookup keyed by FilterRangeId; tblUserFilter.FilterRangeId holds values of this
            /// key.
            /// </summary>
            public tblFilterRangeDataTable() : base("tblFilterRange", "FilterRangeId", "FilterRangeId", typeof(int), "Description", typeof(string)) { }
        }

        public class tblFilterRangeRow : TypedRow
        {
            internal tblFilterRangeRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Read as an int like the other keys, so it throws on DBNull; a row filled from the
            /// table always carries it.
            /// </summary>
            public int FilterRangeId { get { return Get<int>("FilterRangeId"); } set { Set("FilterRangeId", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
        }
    }
}
