/*
 * Gives the UserProfile tables adapters built on NpgsqlTableAdapter. Read methods return a new
 * typed table filled by a SELECT, write methods run one INSERT, UPDATE or DELETE and return the
 * rows affected, and the Update methods save edited rows through UpdateRows. Values reach the SQL
 * as @p0, @p1, ... in the order they are passed, so each argument list must stay in step with its
 * placeholders. tblUserFilterTableAdapter builds its column list from
 * tblUserFilterDataTable.StringColumns, so the string filter columns are defined in one place.
 */
using System;
using static BLayerCommon.UserProfile;

namespace BLayerCommon.UserProfileTableAdapters
{
    public class tblUserTableAdapter : NpgsqlTableAdapter
    {
        /// <summary>
        /// The trailing space lets each query append its WHERE or ORDER BY clause directly.
        /// </summary>
        const string Select = "SELECT * FROM tblUser ";

        public tblUserDataTable GetData() { return Get<tblUserDataTable>(Select + "ORDER BY UserId"); }
        /// <summary>
        /// Returns a new table holding the matching row, or an empty table when no user has that
        /// id.
        /// </summary>
        public tblUserDataTable GetByUserId(int userId) { return Get<tblUserDataTable>(Select + "WHERE UserId = @p0", userId); }
        /// <summary>
        /// Both sides are lowercased, so the match ignores letter case.
        /// </summary>
        public tblUserDataTable GetByUserName(string userName) { return Get<tblUserDataTable>(Select + "WHERE lower(UserName) = lower(@p0)", userName); }
        /// <summary>
        /// Both sides are uppercased, so the match ignores letter case.
        /// </summary>
        public tblUserDataTable GetBySAPUserName(string sapUserName) { return Get<tblUserDataTable>(Select + "WHERE upper(SAPUserName) = upper(@p0)", sapUserName); }
        /// <summary>
        /// ILIKE is PostgreSQL's case-insensitive LIKE, and the argument is used as the pattern
        /// itself, so any % or _ wildcards must be part of userName.
        /// </summary>
        public tblUserDataTable SearchForUser(string userName) { return Get<tblUserDataTable>(Select + "WHERE UserName ILIKE @p0 ORDER BY UserName", userName); }

        /// <summary>Registered users are the portal users with an SAP user, whose work queues are read.</summary>
        public int FillByRegisteredUsers(tblUserDataTable dt)
        {
            // Clears first because Fill appends to the table.
            dt.Clear();
            // A NULL SAPUserName also fails the <> '' test, so only users with a non-empty SAP
            // user name are loaded.
            return Fill(dt, Select + "WHERE SAPUserName <> '' ORDER BY UserId");
        }

        /// <summary>
        /// count(*) always returns one row, so the nullable result carries the count converted from
        /// bigint.
        /// </summary>
        public int? UserCount() { return Count("SELECT count(*) FROM tblUser"); }
        public int? TotalUsers() { return Count("SELECT count(*) FROM tblUser"); }

        /// <summary>
        /// Deletes only from tblUser; delegations and filters for the user are removed by
        /// DeleteAllReferencedByUserId and tblUserFilterTableAdapter.DeleteByUserId.
        /// </summary>
        public int DeleteByUserId(int userId) { return Exec("DELETE FROM tblUser WHERE UserId = @p0", userId); }

        public int Insert(string UserName, string FirstName, string LastName, string EmailAddress, DateTime? NotificationsFrom, DateTime? NotificationsTo,
            int? SummaryFrequencyId, bool MustChangePwd, string TimeZone, DateTime? LastSummaryRun, bool? SuppressNotifications, string SAPUserName,
            int RoleId, string Password, string ExtSessionPwd, int AccountStatus, int PwdFailedCount)
        {
            return Exec("INSERT INTO tblUser (UserName, FirstName, LastName, EmailAddress, NotificationsFrom, NotificationsTo, SummaryFrequencyId, " +
                "MustChangePwd, TimeZone, LastSummaryRun, SuppressNotifications, SAPUserName, RoleId, Password, ExtSessionPwd, AccountStatus, PwdFailedCount) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)",
                UserName, FirstName, LastName, EmailAddress, NotificationsFrom, NotificationsTo, SummaryFrequencyId, MustChangePwd, TimeZone,
                LastSummaryRun, SuppressNotifications, SAPUserName, RoleId, Password, ExtSessionPwd, AccountStatus, PwdFailedCount);
        }

        /// <summary>A new user with the table's defaults.</summary>
        public int InsertByUserName(string userName) { return Exec("INSERT INTO tblUser (UserName) VALUES (@p0)", userName); }

        public int UpdateLastSummaryRun(DateTime lastSummaryRun, int userId) { return Exec("UPDATE tblUser SET LastSummaryRun = @p0 WHERE UserId = @p1", lastSummaryRun, userId); }
        public int UpdatePwdFailedCount(int count, int userId) { return Exec("UPDATE tblUser SET PwdFailedCount = @p0 WHERE UserId = @p1", count, userId); }
        public int UpdateAccountStatus(int status, int userId) { return Exec("UPDATE tblUser SET AccountStatus = @p0 WHERE UserId = @p1", status, userId); }
        public int UpdateExtSessionPwd(string pwd, int userId) { return Exec("UPDATE tblUser SET ExtSessionPwd = @p0 WHERE UserId = @p1", pwd, userId); }
    }

    public class tblRoleTableAdapter : NpgsqlTableAdapter
    {
        public tblRoleDataTable GetData() { return Get<tblRoleDataTable>("SELECT RoleId, Description FROM tblRole ORDER BY RoleId"); }
    }

    public class tblSummaryFrequencyTableAdapter : NpgsqlTableAdapter
    {
        public tblSummaryFrequencyDataTable GetData() { return Get<tblSummaryFrequencyDataTable>("SELECT SummaryFrequencyId, Description FROM tblSummaryFrequency ORDER BY SummaryFrequencyId"); }
    }

    public class tblFilterRangeTableAdapter : NpgsqlTableAdapter
    {
        public tblFilterRangeDataTable GetData() { return Get<tblFilterRangeDataTable>("SELECT FilterRangeId, Description FROM tblFilterRange ORDER BY FilterRangeId"); }
    }

    public class tblUserDelegationTableAdapter : NpgsqlTableAdapter
    {
        const string Select = "SELECT * FROM tblUserDelegation ";

        public tblUserDelegationDataTable GetData() { return Get<tblUserDelegationDataTable>(Select + "ORDER BY UserDelegationId"); }
        public tblUserDelegationDataTable GetByUserDelegationId(int id) { return Get<tblUserDelegationDataTable>(Select + "WHERE UserDelegationId = @p0", id); }
        public tblUserDelegationDataTable GetByPrimaryUserId(int id) { return Get<tblUserDelegationDataTable>(Select + "WHERE PrimaryUserId = @p0 ORDER BY UserDelegationId", id); }
        public tblUserDelegationDataTable GetByDelegateUserId(int id) { return Get<tblUserDelegationDataTable>(Select + "WHERE DelegateUserId = @p0 ORDER BY UserDelegationId", id); }
        public tblUserDelegationDataTable GetByPrimaryAndDelegateUserId(int primaryUserId, int delegateUserId)
        {
            // Returns every delegation from the one user to the other, in key order, and an empty
            // table when there is none.
            return Get<tblUserDelegationDataTable>(Select + "WHERE PrimaryUserId = @p0 AND DelegateUserId = @p1 ORDER BY UserDelegationId", primaryUserId, delegateUserId);
        }

        public int DeleteByUserDelegationId(int id) { return Exec("DELETE FROM tblUserDelegation WHERE UserDelegationId = @p0", id); }
        public int DeleteAllReferencedByUserId(int userId) { return Exec("DELETE FROM tblUserDelegation WHERE PrimaryUserId = @p0 OR DelegateUserId = @p0", userId); }

        public int Insert(int PrimaryUserId, int DelegateUserId, bool RequiresNotifications, bool RequiresSummary, DateTime DateCreated, DateTime DateModified, int ModifiedBy)
        {
            return Exec("INSERT INTO tblUserDelegation (PrimaryUserId, DelegateUserId, RequiresNotifications, RequiresSummary, DateCreated, DateModified, ModifiedBy) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", PrimaryUserId, DelegateUserId, RequiresNotifications, RequiresSummary, DateCreated, DateModified, ModifiedBy);
        }

        /// <summary>
        /// Writes each added, changed or deleted row of dt; added rows get their database key
        /// written back in place of the temporary negative one.
        /// </summary>
        public int Update(tblUserDelegationDataTable dt) { return UpdateRows(dt); }
    }

    public class tblUserFilterTableAdapter : NpgsqlTableAdapter
    {
        const string Select = "SELECT * FROM tblUserFilter ";
        /// <summary>
        /// Built once from StringColumns and used by both Insert and CopyUserFilters.
        /// </summary>
        static readonly string Columns = string.Join(", ", tblUserFilterDataTable.StringColumns);

        public tblUserFilterDataTable GetData() { return Get<tblUserFilterDataTable>(Select + "ORDER BY UserFilterId"); }
        public tblUserFilterDataTable GetByUserId(int userId) { return Get<tblUserFilterDataTable>(Select + "WHERE UserId = @p0 ORDER BY UserFilterId", userId); }
        public tblUserFilterDataTable GetByUserFilterId(int id) { return Get<tblUserFilterDataTable>(Select + "WHERE UserFilterId = @p0", id); }

        public int DeleteByUserFilterId(int id) { return Exec("DELETE FROM tblUserFilter WHERE UserFilterId = @p0", id); }
        public int DeleteByUserId(int userId) { return Exec("DELETE FROM tblUserFilter WHERE UserId = @p0", userId); }

        public int Insert(int UserId, string ReleaseCode, string ReleaseGroup, string PurchOrgFrom, string PurchOrgTo, string PurchGrpFrom, string PurchGrpTo,
            string DocTypeFrom, string DocTypeTo, string SupplyingPlantFrom, string SupplyingPlantTo, string CostCentreFrom, string CostCentreTo,
            string BusinessAreaFrom, string BusinessAreaTo, string ProfitCentreFrom, string ProfitCentreTo, string OrderNoFrom, string OrderNoTo,
            string GLAccFrom, string GLAccTo, string WBSElementFrom, string WBSElementTo, string AcctAssignmentCatFrom, string AcctAssignmentCatTo,
            decimal? AmountFrom, decimal? AmountTo, int FilterRangeId, string VendorFrom, string VendorTo, string CreatedBy, string TrackingNoFrom,
            string TrackingNoTo, string MaterialGrpFrom, string MaterialGrpTo, string UnloadingPoint, string PreqName)
        {
            // The values follow the SQL column order: the 33 string columns in StringColumns order
            // as @p0..@p32, then UserId @p33, AmountFrom @p34, AmountTo @p35 and FilterRangeId
            // @p36. This differs from the parameter order, so VendorFrom, for example, becomes
            // @p24.
            object[] values = { ReleaseCode, ReleaseGroup, PurchOrgFrom, PurchOrgTo, PurchGrpFrom, PurchGrpTo, DocTypeFrom, DocTypeTo, SupplyingPlantFrom,
                SupplyingPlantTo, CostCentreFrom, CostCentreTo, BusinessAreaFrom, BusinessAreaTo, ProfitCentreFrom, ProfitCentreTo, OrderNoFrom, OrderNoTo,
                GLAccFrom, GLAccTo, WBSElementFrom, WBSElementTo, AcctAssignmentCatFrom, AcctAssignmentCatTo, VendorFrom, VendorTo, CreatedBy,
                TrackingNoFrom, TrackingNoTo, MaterialGrpFrom, MaterialGrpTo, UnloadingPoint, PreqName, UserId, AmountFrom, AmountTo, FilterRangeId };
            string[] placeholders = new string[values.Length];
            // Builds one placeholder per value, @p0 through @p36.
            for (int i = 0; i < placeholders.Length; i++) placeholders[i] = "@p" + i;
            return Exec("INSERT INTO tblUserFilter (" + Columns + ", UserId, AmountFrom, AmountTo, FilterRangeId) VALUES (" + string.Join(", ", placeholders) + ")", values);
        }

        /// <summary>
        /// Returns 1 when the row was written and 0 when it was unchanged.
        /// </summary>
        public int Update(tblUserFilterRow row) { return UpdateRows(new[] { row }); }

        /// <summary>Copies every filter of one user to another.</summary>
        public int CopyUserFilters(int toUserId, int fromUserId)
        {
            // @p0 is selected as a constant, so every copied row takes toUserId, and @p1 picks the
            // source user; UserFilterId is not in the column list, so the copies do not take the
            // source keys. It returns the rows copied, 0 when the source user has none.
            return Exec("INSERT INTO tblUserFilter (UserId, AmountFrom, AmountTo, FilterRangeId, " + Columns + ") " +
                "SELECT @p0, AmountFrom, AmountTo, FilterRangeId, " + Columns + " FROM tblUserFilter WHERE UserId = @p1 ORDER BY UserFilterId", toUserId, fromUserId);
        }
    }
}
