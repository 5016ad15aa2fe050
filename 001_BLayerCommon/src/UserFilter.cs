using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using static BLayerCommon.UserProfile;
using BLayerCommon.UserProfileTableAdapters;
using Common.Utility;

namespace BLayerCommon
{
    /// <summary>
    /// Represents the User_Filter business class. 
    /// </summary>
    public class UserFilter
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by every instance and thread; filled once on first read and never reloaded for
        /// the life of the process.
        /// </summary>
        private static tblFilterRangeDataTable filterrange = null;

        /// <summary>
        /// Gets the User_Filter list.
        /// </summary>
        /// <returns>A list of User_Filter.</returns>
        public tblUserFilterDataTable GetUserList()
        {
            tblUserFilterTableAdapter ta = new tblUserFilterTableAdapter();
            return ta.GetData();
        }

        /// <summary>
        /// Inserts the User_Filter into table.
        /// </summary>
        /// <param name="UserId">The user id.</param>
        /// <param name="ReleaseCode">The release code.</param>
        /// <param name="ReleaseGroup">The release group.</param>
        /// <param name="PurchOrgFrom">The purch org from.</param>
        /// <param name="PurchOrgTo">The purch org to.</param>
        /// <param name="PurchGrpFrom">The purch GRP from.</param>
        /// <param name="PurchGrpTo">The purch GRP to.</param>
        /// <param name="DocTypeFrom">The doc type from.</param>
        /// <param name="DocTypeTo">The doc type to.</param>
        /// <param name="SupplyingPlantFrom">The supplying plant from.</param>
        /// <param name="SupplyingPlantTo">The supplying plant to.</param>
        /// <param name="CostCentreFrom">The cost centre from.</param>
        /// <param name="CostCentreTo">The cost centre to.</param>
        /// <param name="BusinessAreaFrom">The business area from.</param>
        /// <param name="BusinessAreaTo">The business area to.</param>
        /// <param name="ProfitCentreFrom">The profit centre from.</param>
        /// <param name="ProfitCentreTo">The profit centre to.</param>
        /// <param name="OrderNoFrom">The order no from.</param>
        /// <param name="OrderNoTo">The order no to.</param>
        /// <param name="GLAccFrom">From g l acc.</param>
        /// <param name="GLAccTo">To g l acc.</param>
        /// <param name="WBSElementFrom">The w b s element from.</param>
        /// <param name="WBSElementTo">The w b s element to.</param>
        /// <param name="AcctAssignmentCatFrom">The acct assignment cat from.</param>
        /// <param name="AcctAssignmentCatTo">The acct assignment cat to.</param>
        /// <param name="VendorFrom">The Vendor Number From.</param>
        /// <param name="VendorTo">The Vendor Number To.</param>
        /// <param name="AmountFrom">The amount from.</param>
        /// <param name="AmountTo">The amount to.</param>
        /// <param name="filterRangeId">The filter range id.</param>
        /// <param name="createdBy">The created by.</param>
        /// <param name="materialGrpFrom">The Material Group From</param>
        /// <param name="materialGrpTo">The Material Group To</param>
        /// <param name="unloadingPoint">The unloading point</param>
        /// <returns></returns>
        public List<ValidationMsg> Insert(int UserId, string ReleaseCode, string ReleaseGroup, string PurchOrgFrom, string PurchOrgTo, string PurchGrpFrom, string PurchGrpTo, string DocTypeFrom, string DocTypeTo, string SupplyingPlantFrom, string SupplyingPlantTo, string CostCentreFrom, string CostCentreTo, string BusinessAreaFrom, string BusinessAreaTo, string ProfitCentreFrom, string ProfitCentreTo, string OrderNoFrom, string OrderNoTo, string GLAccFrom, string GLAccTo, string WBSElementFrom, string WBSElementTo, string AcctAssignmentCatFrom, string AcctAssignmentCatTo, string VendorFrom, string VendorTo, Decimal? AmountFrom, Decimal? AmountTo, int filterRangeId, string createdBy, String TrackingNoFrom, string TrackingNoTo, String materialGrpFrom, String materialGrpTo, String unloadingPoint, String preqName)
        {
            // The list is returned empty in every case; no validation is done here, so callers
            // checking it always see success.
            List<ValidationMsg> validationMsgs = new List<ValidationMsg>();
            tblUserFilterTableAdapter ta = new tblUserFilterTableAdapter();
            // The argument order differs from this method's own parameters: amounts and the filter
            // range id come before the vendor range, matching the adapter's Insert signature. Keep
            // that order when adding columns.
            ta.Insert(
                UserId,
                ReleaseCode,
                ReleaseGroup,
                PurchOrgFrom,
                PurchOrgTo,
                PurchGrpFrom,
                PurchGrpTo,
                DocTypeFrom,
                DocTypeTo,
                SupplyingPlantFrom,
                SupplyingPlantTo,
                CostCentreFrom,
                CostCentreTo,
                BusinessAreaFrom,
                BusinessAreaTo,
                ProfitCentreFrom,
                ProfitCentreTo,
                OrderNoFrom,
                OrderNoTo,
                GLAccFrom,
                GLAccTo,
                WBSElementFrom,
                WBSElementTo,
                AcctAssignmentCatFrom,
                AcctAssignmentCatTo,
                AmountFrom,
                AmountTo,
                filterRangeId,
                VendorFrom,
                VendorTo, 
                createdBy,
                TrackingNoFrom,
                TrackingNoTo, 
                materialGrpFrom, 
                materialGrpTo, 
                unloadingPoint,
                preqName
                );
            // The log entry names no user or filter id, unlike the other change logs in this
            // class.
            logger.Info(Resources.BLayerCommon.UserFilter_Insert_Filter_successfully_added_);

            return validationMsgs;
        }

        /// <summary>
        /// Deletes the User_Filter with the specified id.
        /// </summary>
        /// <param name="userFilterId">The userFilterId.</param>
        public void DeleteByUserFilterId(int userFilterId)
        {
            new tblUserFilterTableAdapter().DeleteByUserFilterId(userFilterId);
            logger.Info(Resources.BLayerCommon.UserFilter_DeleteByUserFilterId_Filter_was_deleted + " - UserFilterId - " + userFilterId.ToString());
        }

        /// <summary>
        /// Deletes the User_Filter with the specified user id.
        /// </summary>
        /// <param name="userId">The userId.</param>
        public void DeleteByUserId(int userId)
        {
            new tblUserFilterTableAdapter().DeleteByUserId(userId);
            logger.Info(Resources.BLayerCommon.UserFilter_DeleteByUserId_Filters_delete + " - UserId - " + userId.ToString());
        }

        /// <summary>
        /// Updates the user filter.
        /// </summary>
        /// <param name="row">The row.</param>
        public List<ValidationMsg> Update(tblUserFilterRow row)
        {
            // As with Insert, the returned list is always empty.
            List<ValidationMsg> validationMsgs = new List<ValidationMsg>();
            tblUserFilterTableAdapter ta = new tblUserFilterTableAdapter();
            // Writes only what the row's state marks as changed; a row with no pending changes
            // results in no database write.
            ta.Update(row);
            // The id is read after the update, so it reflects the row's value once the adapter has
            // accepted it.
            logger.Info(Resources.BLayerCommon.UserFilter_Update_Filter_successfully_updated + " - UserFilterId " + row.UserFilterId.ToString());
            return validationMsgs;
        }

        /// <summary>
        /// Gets the User_Filters for the specified User Id. This will return any User Filters for the user.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        public tblUserFilterDataTable GetByUserId(int userId)
        {
            tblUserFilterTableAdapter ta = new tblUserFilterTableAdapter();
            return ta.GetByUserId(userId);
        }

        /// <summary>
        /// Gets the filter row for the specified User Filter Id. This will return the specific user filter for your filter drop down.
        /// </summary>
        /// <param name="userFilterId">The userFilterId.</param>
        /// <returns></returns>
        public tblUserFilterRow GetByUserFilterId(int userFilterId)
        {
            tblUserFilterTableAdapter ta = new tblUserFilterTableAdapter();
            // An unknown id leaves the result empty, and indexing row 0 then throws instead of
            // returning null.
            return ta.GetByUserFilterId(userFilterId)[0];
        }

        /// <summary>
        /// Gets the filter range list.
        /// </summary>
        /// <value>The filter range list.</value>
        public static tblFilterRangeDataTable FilterRangeList
        {
            get
            {
                // Two threads arriving together may both load the table; the last assignment wins,
                // which leaves one loaded table either way.
                if (filterrange == null)
                {
                    filterrange = new tblFilterRangeTableAdapter().GetData();
                }
                // Callers receive the shared table itself, so changes they make to it are seen by
                // all later readers.
                return filterrange;
            }
        }

        #region UserFilter Copy Functions

        /// <summary>
        /// Copies the by user filter id.
        /// </summary>
        /// <param name="userFilterId">The user filter id.</param>
        public void CopyByUserFilterId(int userFilterId)
        {
            // Throws on an unknown id, so nothing is inserted for it.
            tblUserFilterRow row = GetByUserFilterId(userFilterId);
            // The copy keeps the same user, release code, group and created-by value, so it is a
            // second filter for the same owner rather than a transfer.
            int UserId = row.UserId;
            string ReleaseCode = row.ReleaseCode;
            string ReleaseGroup = row.ReleaseGroup;
            string PurchOrgFrom = row.PurchOrgFrom;
            string PurchOrgTo = row.PurchOrgTo;
            string PurchGrpFrom = row.PurchGrpFrom;
            string PurchGrpTo = row.PurchGrpTo;
            string DocTypeFrom = row.DocTypeFrom;
            string DocTypeTo = row.DocTypeTo;
            string SupplyingPlantFrom = row.SupplyingPlantFrom;
            string SupplyingPlantTo = row.SupplyingPlantTo;
            string CostCentreFrom = row.CostCentreFrom;
            string CostCentreTo = row.CostCentreTo;
            string BusinessAreaFrom = row.BusinessAreaFrom;
            string BusinessAreaTo = row.BusinessAreaTo;
            string ProfitCentreFrom = row.ProfitCentreFrom;
            string ProfitCentreTo = row.ProfitCentreTo;
            string OrderNoFrom = row.OrderNoFrom;
            string OrderNoTo = row.OrderNoTo;
            string GLAccFrom = row.GLAccFrom;
            string GLAccTo = row.GLAccTo;
            string WBSElementFrom = row.WBSElementFrom;
            string WBSElementTo = row.WBSElementTo;
            string AcctAssignmentCatFrom = row.AcctAssignmentCatFrom;
            string AcctAssignmentCatTo = row.AcctAssignmentCatTo;
            string VendorFrom = row.VendorFrom;
            string VendorTo = row.VendorTo;
            // Nullable amount columns must be tested before reading; the typed accessor throws on
            // a null value, so null stays null in the copy.
            decimal? AmountFrom = null;
            if (!row.IsAmountFromNull())
                AmountFrom = row.AmountFrom;
            decimal? AmountTo = null;
            if (!row.IsAmountToNull())
                AmountTo = row.AmountTo;
            // The filter range id is read directly with no null test, so a stored null here makes
            // the typed accessor throw.
            int FilterRangeId = row.FilterRangeId;
            string CreatedBy = row.CreatedBy;
             
            string TrackingNoFrom = row.TrackingNoFrom;
            string TrackingNoTo = row.TrackingNoTo;
            string MaterialGrpFrom = row.MaterialGrpFrom;
            string MaterialGrpTo = row.MaterialGrpTo;
            string UnloadingPoint = row.UnloadingPoint;
            string PreqName = row.PreqName;

            // Arguments follow Insert's parameter order, vendors before amounts, which Insert then
            // reorders for the adapter.
            Insert(UserId, ReleaseCode, ReleaseGroup, PurchOrgFrom, PurchOrgTo, PurchGrpFrom, PurchGrpTo, DocTypeFrom, DocTypeTo, SupplyingPlantFrom, SupplyingPlantTo, CostCentreFrom, CostCentreTo, BusinessAreaFrom, BusinessAreaTo, ProfitCentreFrom, ProfitCentreTo, OrderNoFrom, OrderNoTo, GLAccFrom, GLAccTo, WBSElementFrom, WBSElementTo, AcctAssignmentCatFrom, AcctAssignmentCatTo, VendorFrom, VendorTo, AmountFrom, AmountTo, FilterRangeId, CreatedBy, TrackingNoFrom, TrackingNoTo, MaterialGrpFrom, MaterialGrpTo, UnloadingPoint, PreqName);
            // The log records the source filter id only; the new row's id is not read back.
            logger.Info(String.Format(Resources.BLayerCommon.UserFilter_CopyByUserFilterId_User_filter_record_copied + "  - UserFilterId:{0}", userFilterId));
        }

        /// <summary>
        /// Copies the user_ filters.
        /// </summary>
        /// <param name="CopyFromUser">The copy from user.</param>
        /// <param name="CopyToUser">The copy to user.</param>
        /// <param name="ClearExistingFilters">if set to <c>true</c> [clear existing filters].</param>
        public static void CopyUserFilters(int CopyFromUser, int CopyToUser, bool ClearExistingFilters)
        {
            tblUserFilterTableAdapter ta = new tblUserFilterTableAdapter();
            // Clearing happens before copying, so the copied set fully replaces the target's
            // filters; without it the copies are added beside the existing ones and duplicates can
            // build up on repeat calls.
            if (ClearExistingFilters)
            {
                // The delete and copy run as separate commands with no transaction, so a failed
                // copy leaves the target user with no filters.
                ta.DeleteByUserId(CopyToUser);
                logger.Info(String.Format(Resources.BLayerCommon.UserFilter_CopyUserFilters_User_filters_cleared + " - User :{0}", CopyToUser));
            }
            // The adapter takes the target user first and the source second, the reverse of this
            // method's parameters.
            ta.CopyUserFilters(CopyToUser, CopyFromUser);
            // The copy is done wholly in the database; the copied rows are not loaded or counted
            // here.
            logger.Info(String.Format(Resources.BLayerCommon.UserFilter_CopyUserFilters_User_filters_copied___User_From__0__User_To__1_, CopyFromUser, CopyToUser));
        }
        #endregion
    }
}
