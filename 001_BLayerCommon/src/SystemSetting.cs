/*
 * Reads configuration values from the tblSetting table through a static in-memory cache. The first
 * lookup loads every row into settingList under a lock, and later lookups reuse that table. The
 * typed GetSetting overloads use the enum member name as the key and parse the stored text.
 * UpdateSetting writes the new value to the database and then clears the cache, so the next read
 * reloads every row.
 */
using System;
using System.Collections;
using NLog;

namespace BLayerCommon
{
    public class SystemSetting
    {
        /// <summary>
        /// Monitor for the first load of settingList.
        /// </summary>
        static private string threadLock = string.Empty;
        static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null means the settings are not yet loaded or were cleared. GetSetting fills it on the
        /// next call.
        /// </summary>
        static Hashtable settingList = null;

        /// <summary>
        /// Loads all settings under the lock the first time; the table is kept only once it is
        /// filled. The key lookup then runs outside the lock against the table taken under it.
        /// </summary>
        private static string GetSetting(string key)
        {
            Hashtable list;
            lock (threadLock)
            {
                list = settingList;
                if (list == null)
                {
                    //Read settings into memory
                    list = new Hashtable();

                    AdminDSTableAdapters.tblSettingTableAdapter settingAdapter = new AdminDSTableAdapters.tblSettingTableAdapter();
                    AdminDS.tblSettingDataTable dt = new AdminDS.tblSettingDataTable();
                    try
                    {
                        // If Fill throws, settingList stays null, so the next GetSetting call
                        // tries the load again.
                        settingAdapter.Fill(dt);
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    foreach (AdminDS.tblSettingRow r in dt)
                    {
                        // For duplicate keys the first row read wins and later rows are ignored.
                        // Keys compare by string equality, so case matters.
                        if (!list.ContainsKey(r.SettingKey))
                            list.Add(r.SettingKey, r.SettingValue);
                    }
                    // The cache is published only after every row is in it, so readers never see a
                    // partly filled table.
                    settingList = list;
                }
            }

            // An unknown key throws a general Exception with the formatted resource message, not
            // KeyNotFoundException.
            if (!list.ContainsKey(key))
                throw new Exception(string.Format(Resources.BLayerCommon.SettingKey0NotFound, key));
            else
                return list[key].ToString();
        }

        /// <summary>
        /// Dropping the table makes the next GetSetting read all settings from the database again.
        /// </summary>
        public static void ClearSettings()
        {  
            settingList = null;
        }

        /// <summary>
        /// Parses case-insensitively, so "true" and "False" work. Text such as "1" or "yes" throws
        /// FormatException.
        /// </summary>
        public static bool GetSetting(SettingKeyBoolean key)
        {
            return bool.Parse(GetSetting(key.ToString()));
        }

        /// <summary>
        /// A value such as "30" parses to 30. Empty or non-integer text throws FormatException.
        /// </summary>
        public static int GetSetting(SettingKeyInt key)
        {
            return int.Parse(GetSetting(key.ToString()));
        }

        /// <summary>
        /// decimal.Parse uses the current culture's decimal and group separators.
        /// </summary>
        public static decimal GetSetting(SettingKeyDecimal key)
        {
            return decimal.Parse(GetSetting(key.ToString()));
        }

        /// <summary>
        /// The enum member name is the database key, so renaming a member changes the key looked up
        /// and can break reads.
        /// </summary>
        public static string GetSetting(SettingKey key)
        {
            return GetSetting(key.ToString());
        }

        /// <summary>
        /// Every typed overload passes the key name and the raw text to the private UpdateSetting.
        /// The caller must format the value, e.g. "True" or "30".
        /// </summary>
        public static void UpdateSetting(SettingKey key, string value)
        {
            UpdateSetting(key.ToString(), value);
        }
        public static void UpdateSetting(SettingKeyBoolean key, string value)
        {
            UpdateSetting(key.ToString(), value);
        }
        public static void UpdateSetting(SettingKeyInt key, string value)
        {
            UpdateSetting(key.ToString(), value);
        }

        private static void UpdateSetting(string key, string value)
        {
            // This lookup throws for an unknown key before any write. An unchanged value skips the
            // write, but the comparison is exact text, so "true" versus "True" still writes.
            if (GetSetting(key) == value)
                return;

            AdminDSTableAdapters.tblSettingTableAdapter settingAdapter = new AdminDSTableAdapters.tblSettingTableAdapter();
            // The adapter takes the value first and the key second.
            settingAdapter.UpdateSettingValue(value, key);
            logger.Info(string.Format(Resources.BLayerCommon.SystemSetting0ChangedTo1, key, value));

            // The cache is cleared after the write, so the next read reloads and sees the new
            // value.
            ClearSettings();
        }

        /// <summary>
        /// Only the member names matter, because lookups use ToString. Order and numeric values
        /// have no effect.
        /// </summary>
        public enum SettingKeyBoolean
        {
            SupportRejections,
            RecordRejectCommentsInSAP,
            UsersToMaintainFilters,
            SuppressEmptyNotifs,
            OnlyAdminCanCreateUsers,
            SendNotificationToCreator,
            InvoiceNotifyCreator,
            InvoiceNotifyApprover,
            InvoiceAllUsersSeeAll,
            SupportDelegation,
            UsersMaintainDelegates,
            LogEachOutgoingEmail,
            UseSysAccountForAction,
            CreatorCannotRelease,
            SESrequiresStrat,
            ShowReleaseCombo,
            ExtendPastSessionPwdExp,
            AllowInvRelItem,
            UseReleaseInd,
            IgnoreIfOneRelease,
            DemoMode,
            EmailInfo,
            ApproveCommitThenWait,
            GlobalSendEmail,
            ShowOutsideQueue,
            SSOFailToWinAuth,
            KnownWorkflowTypesOnly,
            SSOOnlySendUserName,
            SupportForwardItem,
            ShowHighValueWarning,
            PreAuthenticate,
            SSOAppendURLParam,
            SSOAppendCredentials,
            POAllowForward,
            GetCDPosInfo,
            CheckRegisterLocalUser,
            WorkflowUseDecisions,
            ShowAttachments,
            CheckPwdStatus,
            SiteMinderUseSysAcct,
            VendorProcessEnable,
            SavePOCommentsToSAP,
            ShowPrevApprovals,
            SAPRetailMode,
			WorkflowButtons,
            CanContactClient,
			RejectCommentToContainer, 
			WorkflowDirect,
            PRHeaderItemEnable,
            DisplayWrkFlowPriority,
            WorkflowPRDisplayAll,
            ApplyDecisionNote,
            AttachmentURLBrowser,
            SAPUserNameLocked,
            ReleasePOsEnabled,
            WrkFlowReadCHCKWI,
            BasicAuthCred,
            PRHeaderDisplay,
			ShowPipeline,
            PROneStepApproval,
            SummaryFixedTime,
            SEOneStepApproval,
            PRAlwaysRefresh,
            ESEOptimise,
            ESEAltRefresh,
            POShowDownPmt,
            PreloadPODetails,
            POBulkApproval,
            POShowDownPmtSummary,
            SEBulkApproval,
            PRBulkApproval,
            RFCReadUseV2,
            F4CacheLookupV2,
            LoadAllUsersInBulkWorkflowProcess,
            use_extended_BAPI_functionality
        }

        public enum SettingKeyDecimal
        {
            HighValueWarningAmt
        }

        public enum SettingKeyInt
        {
            MaxCountInNotifEmail,
            RejectTableReadPageSize,
            BlockedInvoicePeriodCheck,
            MaxFailedPwdAttempt,
            SessionTimeoutMinutes,
            SRMMajorVersion,
            POWaitIfLockedTime,
            WaitIfLockedTime,
            SEDateFilter,
            RefreshPODetailsMinutes,
            WebServiceProcessingDelay
        }
        public enum SettingKey
        {
            ProcStatRejectedCode,
            UnitLabelOverrides,
            URLOverride,
            ShoppingCartObjKey,
            SRMApprovalStatusCode,
            SRMRejectStatusCode,
            CompanyCodeFilter,
            PurchApprovIndNotSetVal,
            FormAuthMethod,
            SRM_VendorCode,
            SiteMinderRedirect,
            SiteMinderUserKey,
            POBusObject,
            PRBusObject,
            SEBusObject,
            SalesOrderBusObject,
            SiteMinderSessionKey,
            VendorProcessPODocType ,
            VendorProcessPartnerFunc ,
            SiteMinderRedirectURL,
            SiteMinderDomain,
            UserDecisionApproveCode,
            UserDecisionRejectCode,
            ExpressPRBusObject,
            SiteMinderAuthURL,
            SiteMinderLoggedOutKey,
            InternalURL,
            WindowsAuthDomain,
            WindowsAuthLdapPath,
            WindowsAuthMethod,
            SOFormHeaderNote,
            SOHeaderNote,
            SOItemMaterialText,
            SOItemNote,
            SOItemPOText,
            WrkFlowStatusFilter,
            SRMPrefVendor,
            ApprovalAppendEmail,
            LicenseActivationKey,
            LicenseComputerKey,
            SSOAuthMethod,
            PurchaseOrderFilePath,
            ReqAttachmentRepository,
            SalesOrderFilePath,
            EXTERNAL_CENTRAL_ATTACHMENT_REPOSITORY
        }

        /// <summary>
        /// All members are static, so an instance carries no state.
        /// </summary>
        public SystemSetting()
        {

        }

    }
}
