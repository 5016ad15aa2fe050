using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BLayer;
using BLayerCommon;
using ExpressApproval.Tests.BLayerCommon;
using SapStandIn;
using Xunit;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>
    /// Setup shared by the business-layer tests on the stand-in SAP: each test starts from the data file,
    /// a first refresh (ServiceHelper.ApplicationName answered by the started site) and an empty mail folder.
    /// </summary>
    public abstract class StandInSapTest
    {
        protected static readonly string MailDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mail");
        protected readonly UserProfile.tblUserRow a1 = new User().GetByName("approver1"), a2 = new User().GetByName("approver2");

        protected StandInSapTest()
        {
            SapSystem.Reload();
            CacheEngine.ResetCache();
            Db.Scalar("UPDATE tblUser SET LastSummaryRun = now()");
            Assert.True(CacheEngine.PeriodicRefresh());
            Directory.CreateDirectory(MailDir);
            foreach (string f in Directory.GetFiles(MailDir)) File.Delete(f);
        }

        protected static List<string> Mails(string to) =>
            Directory.GetFiles(MailDir).Select(File.ReadAllText).Select(m => m.Replace("\r\n ", " "))
                .Where(m => m.Contains("To: " + to)).ToList();

        /// <summary>Runs the action with the setting switched to the value, then puts the old value back.</summary>
        protected static void With(SystemSetting.SettingKeyBoolean key, bool value, Action action)
        {
            bool old = SystemSetting.GetSetting(key);
            SystemSetting.UpdateSetting(key, value.ToString());
            try { action(); }
            finally { SystemSetting.UpdateSetting(key, old.ToString()); }
        }

        protected static void With(SystemSetting.SettingKeyInt key, int value, Action action)
        {
            int old = SystemSetting.GetSetting(key);
            SystemSetting.UpdateSetting(key, value.ToString());
            try { action(); }
            finally { SystemSetting.UpdateSetting(key, old.ToString()); }
        }
    }
}
