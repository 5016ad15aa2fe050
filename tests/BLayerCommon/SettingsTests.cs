/*
 * Tests SystemSetting, which reads typed values from tblSetting and keeps them cached;
 * ClearSettings drops the cache so that the next read goes back to the table. Tests that change
 * the table directly put it back in finally blocks and clear the cache again, so later tests in
 * the shared database read the seeded values.
 */
using System;
using BLayerCommon;
using Xunit;

namespace ExpressApproval.Tests.BLayerCommon
{
    [Collection("Database")]
    public class SettingsTests
    {
        [Fact]
        public void GetSettingParsesEachKind()
        {
            SystemSetting.ClearSettings();
            Assert.Equal("http://127.0.0.1:8080/", SystemSetting.GetSetting(SystemSetting.SettingKey.InternalURL));
            Assert.True(SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportRejections));
            Assert.Equal(20, SystemSetting.GetSetting(SystemSetting.SettingKeyInt.MaxCountInNotifEmail));
            Assert.Equal(10000m, SystemSetting.GetSetting(SystemSetting.SettingKeyDecimal.HighValueWarningAmt));
        }

        [Fact]
        public void KeyMissingFromTableThrows()
        {
            // Prefixing the key with x hides it from the lookup without deleting the row.
            Db.Scalar("UPDATE tblSetting SET SettingKey = 'x' || SettingKey WHERE SettingKey = 'SSOAuthMethod'");
            SystemSetting.ClearSettings();
            try
            {
                var e = Assert.Throws<Exception>(() => SystemSetting.GetSetting(SystemSetting.SettingKey.SSOAuthMethod));
                Assert.Equal("Setting key SSOAuthMethod not found", e.Message);
            }
            finally
            {
                Db.Scalar("UPDATE tblSetting SET SettingKey = 'SSOAuthMethod' WHERE SettingKey = 'xSSOAuthMethod'");
                SystemSetting.ClearSettings();
            }
        }

        [Fact]
        public void FailedFirstReadKeepsNoEmptyTable()
        {
            // Renaming the table makes the first read after ClearSettings fail.
            Db.Scalar("ALTER TABLE tblSetting RENAME TO tblSettingAway");
            SystemSetting.ClearSettings();
            try
            {
                Assert.ThrowsAny<Exception>(() => SystemSetting.GetSetting(SystemSetting.SettingKey.InternalURL));
            }
            finally
            {
                Db.Scalar("ALTER TABLE tblSettingAway RENAME TO tblSetting");
            }
            // This read works without another ClearSettings, so the failed load cannot have left
            // an empty table cached.
            Assert.Equal("http://127.0.0.1:8080/", SystemSetting.GetSetting(SystemSetting.SettingKey.InternalURL));
        }

        [Fact]
        public void UpdateSettingStoresAndNextReadSeesIt()
        {
            // The new value is seen both through the cache and in the table; it is put back to 365
            // at the end.
            SystemSetting.UpdateSetting(SystemSetting.SettingKeyInt.SEDateFilter, "30");
            Assert.Equal(30, SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SEDateFilter));
            Assert.Equal("30", Db.Scalar("SELECT SettingValue FROM tblSetting WHERE SettingKey = 'SEDateFilter'"));
            SystemSetting.UpdateSetting(SystemSetting.SettingKeyInt.SEDateFilter, "365");
        }

        [Fact]
        public void UnchangedValueWritesNothing()
        {
            SystemSetting.ClearSettings();
            Assert.False(SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DemoMode));
            // The table is changed behind the cache, so the cache still holds False.
            Db.Scalar("UPDATE tblSetting SET SettingValue = 'True' WHERE SettingKey = 'DemoMode'");
            // UpdateSetting compares against the cached value; False equals it, so nothing is
            // written and the table keeps True.
            SystemSetting.UpdateSetting(SystemSetting.SettingKeyBoolean.DemoMode, "False");
            Assert.Equal("True", Db.Scalar("SELECT SettingValue FROM tblSetting WHERE SettingKey = 'DemoMode'"));
            Db.Scalar("UPDATE tblSetting SET SettingValue = 'False' WHERE SettingKey = 'DemoMode'");
            SystemSetting.ClearSettings();
        }
    }
}
