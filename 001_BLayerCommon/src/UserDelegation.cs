using System;
using System.Data.OleDb;
using static BLayerCommon.UserProfile;
using BLayerCommon.UserProfileTableAdapters;
using BLayerCommon;

namespace BLayerCommon
{
    /// <summary>
    /// Represents the User Delegation business class. 
    /// </summary>
    public class UserDelegation
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns></returns>
        public tblUserDelegationDataTable GetList()
        {
            return new tblUserDelegationTableAdapter().GetData();
        }

        /// <summary>
        /// Deletes the by user delegation id.
        /// </summary>
        /// <param name="userDelegationId">The user delegation id.</param>
        public void DeleteByUserDelegationId(int userDelegationId)
        {
            new tblUserDelegationTableAdapter().DeleteByUserDelegationId(userDelegationId);
            // The delete runs before logging, so a failed delete throws and nothing is logged.
            logger.Info(Resources.BLayerCommon.UserDelegation_DeleteByUserDelegationId_User_Delegation_was_deleted + " - UserDelegationId - " + userDelegationId.ToString());
        }

        /// <summary>
        /// Deletes all referenced by user id.
        /// </summary>
        /// <param name="userId">The user id.</param>
        public void DeleteAllReferencedByUserId(int userId)
        {
            new tblUserDelegationTableAdapter().DeleteAllReferencedByUserId(userId);
            // Removes every delegation row the query ties to this user id, in whichever role the
            // query matches.
            logger.Info(Resources.BLayerCommon.UserDelegation_DeleteAllReferencedByUserId_All_Delegation_recored_were_deleted + " - UserId - " + userId.ToString());
        }

        /// <summary>
        /// Adds the delegation.
        /// </summary>
        /// <param name="primaryUserId">The primary user id.</param>
        /// <param name="delegateUserId">The delegate user id.</param>
        /// <param name="receiveNotifications">if set to <c>true</c> [receive notifications].</param>
        /// <param name="receiveSummary">if set to <c>true</c> [receive summary].</param>
        public void AddDelegation(int primaryUserId, int delegateUserId, bool receiveNotifications, bool receiveSummary)
        {
            // A new adapter is created per call, so each method opens its own connection and no
            // transaction spans the lookup and the write below.
            tblUserDelegationTableAdapter ta = new tblUserDelegationTableAdapter();

            // Check to see if a record for that user pair exists:
            tblUserDelegationDataTable dt = ta.GetByPrimaryAndDelegateUserId(primaryUserId, delegateUserId);
            // Only the first matching row is updated; the lookup and insert are not atomic, so two
            // concurrent calls for the same pair can both reach the insert.
            if (dt.Rows.Count > 0)
            {
                // If existing, set date modified and update flags.
                dt[0].DateModified = DateTime.Now;
                dt[0].RequiresNotifications = receiveNotifications;
                dt[0].RequiresSummary = receiveSummary;
                // Unlike the delete methods, neither the update nor the insert branch writes a log
                // entry.
                ta.Update(dt);
            }
            else
            {
                // Else insert a new delegation.
                ta.Insert(primaryUserId,
                    delegateUserId,
                    receiveNotifications,
                    receiveSummary,
                    System.DateTime.Now,
                    System.DateTime.Now,
                    -1);
            }
        }

        /// <summary>
        /// Gets the user delegation by the user delegation id.
        /// </summary>
        /// <param name="userDelegationId">The user delegation id.</param>
        /// <returns></returns>
        public tblUserDelegationRow GetByUserDelegationId(int userDelegationId)
        {
            tblUserDelegationDataTable dt = new tblUserDelegationTableAdapter().GetByUserDelegationId(userDelegationId);
            // A missing id throws rather than returning null, so callers need not check for an
            // empty result.
            if (dt.Rows.Count == 0)
            {
                throw new Exception(Resources.BLayerCommon.UserDelegation_GetByUserDelegationId_Unknown_UserDelegationId___ + userDelegationId.ToString());
            }
            // Ids are looked up one to one, so at most the first row is returned.
            return dt[0];
        }

        /// <summary>
        /// Gets the user delegations owned by the primary to others.
        /// </summary>
        /// <param name="primaryUserId">The primary user id.</param>
        /// <returns></returns>
        public tblUserDelegationDataTable GetByPrimaryUserId(int primaryUserId)
        {
            return new tblUserDelegationTableAdapter().GetByPrimaryUserId(primaryUserId);
        }

        /// <summary>
        /// Gets the user delegations that the delegated user id has been allocated to and manages.
        /// </summary>
        /// <param name="delegatedUserId">The delegated user id.</param>
        /// <returns></returns>
        public tblUserDelegationDataTable GetByDelegatedUserId(int delegatedUserId)
        {
            return new tblUserDelegationTableAdapter().GetByDelegateUserId(delegatedUserId);
        }
    }
}
