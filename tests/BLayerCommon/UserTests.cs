/*
 * Exercises the user store against a real database through its inserts, lookups, existence checks,
 * lists, summary stamps and account lockout. The tests rely on the seeded users admin, approver1
 * and approver2. They also rely on settings and rows that the whole database shares, so a test
 * that changes either puts it back in a finally block.
 */
using System;
using System.Linq;
using BLayerCommon;
using Xunit;

namespace ExpressApproval.Tests.BLayerCommon
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another. This matters because the first
    /// test below empties tblUser for a while.
    /// </summary>
    [Collection("Database")]
    public class UserTests
    {
        readonly User users = new User();

        [Fact]
        public void InsertByNameMakesFirstUserAdministratorAndLaterOnesDefaultUsers()
        {
            // Copies every user into tblUser_saved and empties tblUser, so InsertByName sees no
            // users and makes its first user an administrator.
            Db.Scalar("CREATE TABLE tblUser_saved AS SELECT * FROM tblUser; DELETE FROM tblUser");
            try
            {
                users.InsertByName("firstuser");
                users.InsertByName("seconduser");
                var first = users.GetByName("firstuser");
                Assert.Equal(User.ROLEADMIN, first.RoleId);
                Assert.Equal("AUS Eastern Standard Time", first.TimeZone);
                Assert.Equal(DateTime.Today.AddHours(9), first.NotificationsFrom);
                Assert.Equal(User.ROLEUSER, users.GetByName("seconduser").RoleId);
            }
            finally
            {
                // Runs even when an assert fails. It puts the saved rows back and drops the copy,
                // because without them the seeded users that the other tests look up would be
                // gone.
                Db.Scalar("DELETE FROM tblUser; INSERT INTO tblUser SELECT * FROM tblUser_saved; DROP TABLE tblUser_saved");
            }
        }

        [Fact]
        public void InsertAdministratorAddsAnAdministratorBesideOthers()
        {
            // Eight hex digits of a new GUID keep the name unique over repeated runs, since this
            // test leaves its user in place.
            string name = "adm" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Unlike InsertByName, this gives the administrator role even though other users
            // already exist.
            users.InsertAdministrator(name);
            var row = users.GetByName(name);
            Assert.Equal(User.ROLEADMIN, row.RoleId);
            Assert.Equal(global::BLayerCommon.TimeZoneInfo.LocalTimeZone.StdName, row.TimeZone);
        }

        [Fact]
        public void InsertReturnsTheStoredRowWithItsId()
        {
            var row = Db.NewUser("SAPX1");
            Assert.True(row.UserId > 0);
            Assert.Equal("SAPX1", row.SAPUserName);
            Assert.Equal(2, row.SummaryFrequencyId);
            Assert.Equal(DateTime.Today.AddYears(-1), row.LastSummaryRun);
            Assert.Equal(row.UserName, users.GetUser(row.UserId).UserName);
            users.DeleteByUserId(row.UserId, row.UserName);
        }

        [Fact]
        public void LookupsFindUsersAndThrowForUnknownOnes()
        {
            Assert.Equal("APPROVER1", users.GetByName("approver1").SAPUserName);
            Assert.Equal("approver2", users.GetBySAPUserName("APPROVER2").UserName);
            // Assert.Throws checks the exact type, so an unknown id, name or SAPUserName must
            // raise a plain Exception and not a subclass of it.
            Assert.Throws<Exception>(() => users.GetUser(-1));
            Assert.Throws<Exception>(() => users.GetByName("nobody"));
            Assert.Throws<Exception>(() => users.GetBySAPUserName("NOBODY"));
        }

        [Fact]
        public void ExistsChecksNameIdAndSapUserName()
        {
            int id = users.GetByName("admin").UserId;
            Assert.True(users.Exists("admin") && users.Exists(id) && users.ExistsBySAPUserName("ADMIN"));
            Assert.False(users.Exists("nobody") || users.Exists(-1) || users.ExistsBySAPUserName("NOBODY"));
        }

        [Fact]
        public void UserListsAndCounts()
        {
            var all = users.GetUserList();
            Assert.Equal(all.Count, User.TotalNoUsers());
            // The filter must give exactly approver1 and approver2 in this order, so any further
            // user matching "approver" would break this assert.
            Assert.Equal(new[] { "approver1", "approver2" }, users.GetUserList("approver").Select(r => r.UserName));
            // A user with an empty SAPUserName counts as unregistered and is left out of
            // GetRegisteredUsersList.
            var noSap = Db.NewUser("");
            Assert.DoesNotContain(users.GetRegisteredUsersList(), r => r.UserId == noSap.UserId);
            Assert.Contains(users.GetRegisteredUsersList(), r => r.UserName == "approver1");
            Assert.Equal(3, User.GetRoleList().Count);
            users.DeleteByUserId(noSap.UserId, noSap.UserName);
        }

        [Fact]
        public void DeleteByUserIdRemovesTheUser()
        {
            var row = Db.NewUser();
            users.DeleteByUserId(row.UserId, row.UserName);
            Assert.False(users.Exists(row.UserId));
        }

        [Fact]
        public void UpdateLastSummaryRunStampsEightOClockWhenFixedTimeIsOn()
        {
            var row = Db.NewUser();
            SystemSetting.UpdateSetting(SystemSetting.SettingKeyBoolean.SummaryFixedTime, "True");
            try
            {
                users.UpdateLastSummaryRun(row.UserId);
                Assert.Equal(DateTime.Today.AddHours(8), users.GetUser(row.UserId).LastSummaryRun);
            }
            finally
            {
                // The setting holds for the whole database, so it is turned off again even when
                // the assert above fails.
                SystemSetting.UpdateSetting(SystemSetting.SettingKeyBoolean.SummaryFixedTime, "False");
            }
            // With the setting off, the stamp is the current time, checked here to within a
            // minute.
            users.UpdateLastSummaryRun(row.UserId);
            Assert.True((DateTime.Now - users.GetUser(row.UserId).LastSummaryRun).Duration() < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void UpdateExtendedSessionPwdStoresIt()
        {
            var row = Db.NewUser();
            users.UpdateExtendedSessionPwd(row.UserId, "secret");
            Assert.Equal("secret", users.GetUser(row.UserId).ExtSessionPwd);
        }

        [Fact]
        public void SummaryFrequencies()
        {
            Assert.Equal(4, User.FrequencyTable.Count);
            Assert.Equal("Weekly", User.GetSummaryFrequencyDesc((int)User.SummaryFrequency.Weekly));
            // An id outside the frequency table, such as 99, throws instead of giving an empty
            // description.
            Assert.Throws<Exception>(() => User.GetSummaryFrequencyDesc(99));
        }

        [Fact]
        public void AccountLockout()
        {
            var row = Db.NewUser();
            // The fresh row starts with no failures, so afterwards the count reads 3.
            users.IncrementPwdFailedCount(row.UserId, 3);
            users.LockAccountStatus(row.UserId);
            var locked = users.GetUser(row.UserId);
            Assert.Equal(3, locked.PwdFailedCount);
            Assert.Equal((int)User.AccountStatus.Locked, locked.AccountStatus);
            // Unlocking also clears the failure count, so a later lockout starts again from zero.
            users.UnLockAccountStatus(row.UserId);
            var open = users.GetUser(row.UserId);
            Assert.Equal((int)User.AccountStatus.Active, open.AccountStatus);
            Assert.Equal(0, open.PwdFailedCount);
            users.IncrementPwdFailedCount(row.UserId, 2);
            users.ResetPwdFailedCount(row.UserId);
            Assert.Equal(0, users.GetUser(row.UserId).PwdFailedCount);
        }
    }
}
