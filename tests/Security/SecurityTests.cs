/*
 * Checks that the encryption helper's Encrypt and Decrypt give the text back and that its password
 * hashes are salted. It also checks that LicenseMgr, loaded here with empty keys, reports no valid
 * licence and no enabled feature.
 */
using System;
using Common.Security;
using Xunit;

namespace ExpressApproval.Tests.Security
{
    public class SecurityTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            string cipher = Encryption.Encrypt("Approver secret 1");
            Assert.NotEqual("Approver secret 1", cipher);
            Assert.Equal("Approver secret 1", Encryption.Decrypt(cipher));
        }

        [Fact]
        public void HashPasswordIsSaltedAndVerifiesOnlyItsOwnPassword()
        {
            string hash = new Encryption().HashPassword("pw1");
            // A second hash of the same password differs, which shows a new salt each time, yet
            // the first hash still verifies.
            Assert.NotEqual(hash, new Encryption().HashPassword("pw1"));
            Assert.True(new Encryption().VerifyPassword("pw1", hash));
            Assert.False(new Encryption().VerifyPassword("pw2", hash));
            // Two passwords that differ only in one accented letter must not verify against each
            // other, so such characters are not folded together.
            Assert.False(new Encryption().VerifyPassword("p\u00f6ssword", new Encryption().HashPassword("p\u00e4ssword")));
        }

        [Fact]
        public void LicenceIsRefusedAndNoFeatureIsEnabled()
        {
            string activationKey = string.Empty, computerKey = string.Empty;
            LicenseMgr.LoadLicense("ExpressApproval", ref activationKey, ref computerKey);
            Assert.True(LicenseMgr.IsLicenseLoaded);
            // The load succeeds but the licence is invalid, so a known feature reads false while
            // an unknown feature name throws.
            Assert.False(LicenseMgr.IsValidLicense);
            Assert.False(LicenseMgr.IsFeatureEnabled("ExpressApproval", "PurchaseOrder"));
            Assert.Throws<Exception>(() => LicenseMgr.IsFeatureEnabled("ExpressApproval", "Unknown"));
        }

        [Fact]
        public void UnknownApplicationHasNoLicence()
        {
            string activationKey = string.Empty, computerKey = string.Empty;
            var ex = Assert.Throws<Exception>(() => LicenseMgr.LoadLicense("NoSuchApp", ref activationKey, ref computerKey));
            Assert.Contains("NoSuchApp", ex.Message);
        }
    }
}
