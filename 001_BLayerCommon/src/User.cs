/*
 * Reads and writes user accounts through table adapters for tblUser, tblRole and
 * tblSummaryFrequency, creating a new adapter for each call. Methods that add or delete users then
 * reset the LookupCache user list. UpdateLastSummaryRun reads SystemSetting, and the inserts that
 * create an administrator take the time-zone name from TimeZoneInfo. The summary-frequency table
 * is loaded once and kept in a static field for later description lookups. Lookups that must find
 * a row throw a general Exception with a resource message when none matches.
 */
using System;
using System.Security.Cryptography;
using System.DirectoryServices;
using NLog;
using System.Resources;

namespace BLayerCommon
{
    public class User
    {
        static Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Filled on the first FrequencyTable get. Nothing in this class clears it, so it stays for
        /// the life of the process.
        /// </summary>
        static UserProfile.tblSummaryFrequencyDataTable FreqTable;

        /// <summary>
        /// Numeric values match the ROLE* constants, so either form can be stored as the role id.
        /// </summary>
        public enum Role
        {
            User = 0,
            PowerUser = 1,
            Admin = 2
        }

        /// <summary>
        /// Active and Locked match ACCOUNTSTATUSOPEN and ACCOUNTSTATUSLOCKED.
        /// </summary>
        public enum AccountStatus
        {
            Active = 0,
            ResetPassword = 1,
            Locked = 2,
            NotApplicable = 999
        }

        /// <summary>
        /// These ids are the keys that GetSummaryFrequencyDesc looks up. The administrator inserts
        /// use 1, which is Daily.
        /// </summary>
        public enum SummaryFrequency
        {
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            Never = 4
        }

        /// <summary>
        /// Integer copies of Role, used where the adapters take plain int arguments.
        /// </summary>
        public const int ROLEUSER = 0;
        public const int ROLEPOWERUSER = 1;
        public const int ROLEADMIN = 2;

        /// <summary>
        /// Same value as AccountStatus.Active.
        /// </summary>
        public const int ACCOUNTSTATUSOPEN = 0;
        /// <summary>
        /// Mirrors AccountStatus.Locked. LockAccountStatus writes this constant.
        /// </summary>
        public const int ACCOUNTSTATUSLOCKED = 2;

        /// <summary>
        /// Throws if no row has this id. Otherwise it returns the first row.
        /// </summary>
        public UserProfile.tblUserRow GetUser(int userId)
        {
            UserProfile.tblUserDataTable dt;
            dt = new UserProfileTableAdapters.tblUserTableAdapter().GetByUserId(userId);
            if (dt.Rows.Count == 0)
                throw new Exception(BLayerCommon.Resources.BLayerCommon.User_GetUser_Unknown_userid___ + userId.ToString());
            return dt.Rows[0] as UserProfile.tblUserRow;
        }

        public static UserProfile.tblRoleDataTable GetRoleList()
        {
             return new UserProfileTableAdapters.tblRoleTableAdapter().GetData();
        }

        public void UpdateLastSummaryRun(int userId)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            // With SummaryFixedTime on, a run at 14:37 records 08:00 of the same day. Otherwise it
            // records the exact current time.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SummaryFixedTime)){
                userAdapter.UpdateLastSummaryRun(DateTime.Now.Date.AddHours(8),userId);
            } else { 
                userAdapter.UpdateLastSummaryRun(DateTime.Now,userId);
            }
        }

        /// <summary>
        /// Stores the count exactly as given, so the caller computes the next value: passing 3
        /// stores 3.
        /// </summary>
        public void IncrementPwdFailedCount(int userId, int pwdFailedCountNo)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            userAdapter.UpdatePwdFailedCount(pwdFailedCountNo, userId);
        }
        public void ResetPwdFailedCount(int userId)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            userAdapter.UpdatePwdFailedCount(0, userId);
        }
        public void LockAccountStatus(int userId)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            // Writes 2, the Locked status.
            userAdapter.UpdateAccountStatus(ACCOUNTSTATUSLOCKED, userId);
        }

        /// <summary>
        /// Two separate updates: the status becomes Active (0), then the failed-password count is
        /// set to 0.
        /// </summary>
        public void UnLockAccountStatus(int userId)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            userAdapter.UpdateAccountStatus((int)AccountStatus.Active, userId);
            ResetPwdFailedCount(userId);
        }

        public UserProfile.tblUserDataTable GetUserList()
        {
            return new UserProfileTableAdapters.tblUserTableAdapter().GetData();
        }

        public UserProfile.tblUserDataTable GetUserList(string wildcardSearch)
        {
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            // Appends "%" for a prefix match, so "smi" searches "smi%". Wildcards typed by the
            // caller, such as "%" or "_", pass through unchanged.
            return adapter.SearchForUser(wildcardSearch + "%");
        }

        public UserProfile.tblUserDataTable GetRegisteredUsersList()
        {
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            UserProfile.tblUserDataTable dt = new UserProfile.tblUserDataTable();
            // Fills a new table rather than returning adapter data, so the result holds only the
            // rows FillByRegisteredUsers selects.
            adapter.FillByRegisteredUsers(dt);
            return dt ;
        }

        /// <summary>
        /// userName is used only in the log line. The delete is by id alone.
        /// </summary>
        public void DeleteByUserId(int userId, string userName)
        {
            new UserProfileTableAdapters.tblUserTableAdapter().DeleteByUserId(userId);
            // The cached user list is reset after the delete so later lookups reload it.
            LookupCache.ResetUserSystemListCache();

            logger.Info(Resources.BLayerCommon.User_DeleteByUserId_User_Deleted_ + " UserId = " + userId.ToString() + ". UserName = " + userName); 
        }

        public void InsertByName(string userName)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            // The count is nullable. A null count does not equal 0, so it takes the
            // ordinary-insert branch.
            int? userCount = userAdapter.UserCount();

            //if no records exist in user table, add administrator (first time only)
            if (userCount == 0)
            {
                // The very first user becomes an administrator: notifications from 09:00 to 17:00
                // today, frequency 1, the local zone's standard name and a last summary run one
                // year ago. Arguments are positional and must follow the adapter's Insert order.
                userAdapter.Insert(userName,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    System.DateTime.Today.AddHours(9),
                    System.DateTime.Today.AddHours(17),
                    1,
                    false,
                    (BLayerCommon.TimeZoneInfo.LocalTimeZone).StdName,
                    System.DateTime.Today.AddYears(-1),
                    false,
                    string.Empty,
                    ROLEADMIN,
                    string.Empty,
                    string.Empty,
                    ACCOUNTSTATUSOPEN,
                    0);
            }
            else
                userAdapter.InsertByUserName(userName);
            
            // Reset after either branch so the new user appears in cached lists.
            LookupCache.ResetUserSystemListCache();

        }
        /// <summary>
        /// Inserts an administrator with the same defaults as the first-user case, but without
        /// checking how many users already exist.
        /// </summary>
        public void InsertAdministrator(string userName)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            // Reading LocalTimeZone may trigger the one-time load of time zones from the registry.
            userAdapter.Insert(userName,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    System.DateTime.Today.AddHours(9),
                    System.DateTime.Today.AddHours(17),
                    1,
                    false,
                    (BLayerCommon.TimeZoneInfo.LocalTimeZone).StdName,
                    System.DateTime.Today.AddYears(-1),
                    false,
                    string.Empty,
                    ROLEADMIN,
                    string.Empty,
                    string.Empty,
                    ACCOUNTSTATUSOPEN,
                    0);

            LookupCache.ResetUserSystemListCache();
        }
        /// <summary>
        /// Creates a user with the caller's values, status Open and role roleId. It then returns
        /// the stored row by reading it back by name.
        /// </summary>
        public UserProfile.tblUserRow Insert(string UserName, string FirstName, string LastName, string EmailAddress, DateTime NotificationsFrom, DateTime NotificationsTo, int SummaryFrequencyId, int roleId, string UserTimeZone, string sapUserName, bool suppressNotifications)
        {
             UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
             userAdapter.Insert(UserName,
                    FirstName,
                    LastName,
                    EmailAddress,
                    NotificationsFrom,
                    NotificationsTo,
                    SummaryFrequencyId,
                    true,
                    UserTimeZone,
                    System.DateTime.Today.AddYears(-1),
                    suppressNotifications,
                    sapUserName,
                    roleId,
                    string.Empty,
                    string.Empty,
                    ACCOUNTSTATUSOPEN,
                    0);

            LookupCache.ResetUserSystemListCache();
            // GetByName throws if the row is not found. If several users share the name, it
            // returns whichever row comes first.
            return GetByName(UserName);
        }

        // Return true if a user with the given user name is in the user list.
        public bool Exists(string userName)
        {
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            UserProfile.tblUserDataTable dt;
            dt = adapter.GetByUserName(userName);
            if (dt.Rows.Count == 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// True when at least one row has the id.
        /// </summary>
        public bool Exists(int userId)
        {
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            UserProfile.tblUserDataTable dt;
            dt = adapter.GetByUserId(userId);
            if (dt.Rows.Count == 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// True when at least one row has this SAP user name. Several users may share one.
        /// </summary>
        public bool ExistsBySAPUserName(string SAPUserName)
        {            
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            UserProfile.tblUserDataTable dt;
            dt = adapter.GetBySAPUserName(SAPUserName);
            if (dt.Rows.Count == 0)
                return false ;
            else
                return true;
        }
        /// <summary>
        /// A null count from the adapter is reported as 0 users.
        /// </summary>
        public static int TotalNoUsers()
        {
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            int? totalUsers = adapter.TotalUsers();
            if (totalUsers != null)
                return (int)totalUsers;
            else
                return 0;
        }

        /// <summary>
        /// Throws when no row matches. Otherwise it returns the first match.
        /// </summary>
        public UserProfile.tblUserRow GetByName(string userName)
        {
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            UserProfile.tblUserDataTable dt;
            dt = adapter.GetByUserName(userName);
            if (dt.Rows.Count == 0)
                throw new Exception(BLayerCommon.Resources.BLayerCommon.User_GetByName_User_not_found_in_system___ + userName);
            else
                return dt[0];
        }  

        /// <summary>
        /// Stores pwd exactly as passed. No transformation happens here.
        /// </summary>
        public void UpdateExtendedSessionPwd(int userId, string pwd)
        {
            UserProfileTableAdapters.tblUserTableAdapter userAdapter = new UserProfileTableAdapters.tblUserTableAdapter();
            userAdapter.UpdateExtSessionPwd(pwd, userId);
        }

        /// <summary>
        /// Throws when no user has this SAP user name. Otherwise it returns the first match.
        /// </summary>
        public UserProfile.tblUserRow GetBySAPUserName(string SAPUserName)
        {   
            UserProfileTableAdapters.tblUserTableAdapter adapter = new UserProfileTableAdapters.tblUserTableAdapter();
            UserProfile.tblUserDataTable dt;
            dt = adapter.GetBySAPUserName(SAPUserName);
            if (dt.Rows.Count == 0)
                throw new Exception(BLayerCommon.Resources.BLayerCommon.User_GetBySAPUserName_User_s_SAP_User_Name_not_found_in_system___ + SAPUserName);
            else
                return dt[0];
        }


        /// <summary>
        /// Scans the cached table in row order. For example, id 4 returns the Description of the
        /// row whose id is 4, and an id with no row throws.
        /// </summary>
        public static string GetSummaryFrequencyDesc(int summaryFrequencyId)
        {
            foreach (UserProfile.tblSummaryFrequencyRow row in FrequencyTable)
            {
                if (row.SummaryFrequencyId == summaryFrequencyId)
                    return row.Description;
            }
            throw new Exception(Resources.BLayerCommon.User_GetSummaryFrequencyDesc_Invalid_summaryFrequencyId___ + summaryFrequencyId.ToString());
        }

        /// <summary>
        /// Loads the table through the adapter on the first get and returns the same instance
        /// afterwards.
        /// </summary>
        public static UserProfile.tblSummaryFrequencyDataTable FrequencyTable
        {
            get
            {
                if (FreqTable == null)
                {
                    UserProfileTableAdapters.tblSummaryFrequencyTableAdapter adapter = new UserProfileTableAdapters.tblSummaryFrequencyTableAdapter();
                    FreqTable = adapter.GetData();
                }

                return FreqTable;
            }
        }
    }
}
