/*
 * Tests licensing when no licence is present. A manager built as the RPM2 application builds it,
 * installed in the shared factory, reports no start-up licence, and the client component refuses
 * the write-personality and load-code decrements. A licence file for another application is
 * refused on import, and an AacPC file that does not validate loads as invalid. A
 * password-protected Master licence locks at ten wrong attempts and unlocks on a new password. The
 * file test overwrites the machine's real PC licence path and restores it in finally, so other
 * code using that path should not run alongside it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AACComponent;
using Jalvelin.AAC;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace AAC.Tests
{
    // The licence libraries are stand-ins that always refuse (no licence verifies, no dongle found).
    [TestClass]
    public class AacLicensingTests
    {
        // The test host has no entry assembly; the shared manager is made as RPM2.exe makes it.
        private static IAacLicenseManager ManagerAsRpm2()
        {
            // The concrete manager type is reached by name through reflection and built with the
            // string "RPM2" as its one constructor argument.
            Type type = typeof(AacLicenseManagerFactory).Assembly.GetType("AACComponent.AacLicenseManager");
            var manager = (IAacLicenseManager)Activator.CreateInstance(type, "RPM2");
            // Swapping the factory's private field makes later calls through
            // AacClientComponent.Instance use this manager, which the first test's decrement
            // checks rely on.
            typeof(AacLicenseManagerFactory).GetField("aacLicenseManager", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(AacClientComponent.aacLicenseMgrFactory, manager);
            return manager;
        }

        [TestMethod]
        public void NoLicence_NoStartUpLicenceAndWriteDecrementRefused()
        {
            IAacLicenseManager manager = ManagerAsRpm2();
            Assert.IsFalse(manager.IsStartUpLicensePresent);
            Assert.AreEqual(0, manager.GetLicenses().Count);
            Assert.IsFalse(AacClientComponent.Instance.IsLicensesAvailable());
            Assert.IsFalse(AacClientComponent.Instance.DecrementWritePersonality(Environment.MachineName));
            Assert.IsFalse(AacClientComponent.Instance.DecrementLoadCode(Environment.MachineName));
        }

        [TestMethod]
        public void LicenceFile_NotAacPcOrNotValidating_IsRejected()
        {
            string other = Path.GetTempFileName();
            string pcPath = LicenseManager.GetPCLicenseFilePath();
            // The existing bytes are kept before the file is overwritten below, so the finally
            // block can restore them.
            byte[] found = File.Exists(pcPath) ? File.ReadAllBytes(pcPath) : null;
            try
            {
                File.WriteAllText(other, "<License><Application><Name>AacMaster</Name></Application></License>");
                Assert.ThrowsException<InvalidOperationException>(() => LicenseManager.ImportLicense(other));

                Directory.CreateDirectory(Path.GetDirectoryName(pcPath));
                File.WriteAllText(pcPath, "<License><Application><Name>AacPC</Name></Application></License>");
                using (var lm = new LicenseManager())
                {
                    lm.Initialize();
                    // Single also asserts that exactly one PC licence was loaded from the file;
                    // only its validity is refused.
                    Assert.IsFalse(lm.Licenses.Single(l => l.LicenseType == LicenseType.PC).IsValid);
                }
            }
            finally
            {
                File.Delete(other);
                // The machine's own PC licence, if there was one, is put back.
                if (found != null)
                    File.WriteAllBytes(pcPath, found);
                else
                    File.Delete(pcPath);
            }
        }

        [TestMethod]
        public void DonglePassword_LockedOutAtTenWrongAttempts_NewPasswordClearsCount()
        {
            var license = new License { Id = "0123456789" };
            license.LicenseType = LicenseType.Master;
            license.IsPasswordProtected = true;
            license.Password = "right";

            // After one failed check, the count is set directly to probe the threshold: 9 stays
            // unlocked, 10 locks.
            Assert.IsFalse(license.Authenticate("wrong"));
            license.IncorrectPasswordAttempts = 9;
            Assert.IsFalse(license.IsLocked);
            license.IncorrectPasswordAttempts = 10;
            Assert.IsTrue(license.IsLocked);

            Assert.IsTrue(license.Authenticate("right"));
            // The new password clears the attempt count, so IsLocked turns false again even though
            // the count had reached 10.
            license.Password = "new";
            Assert.IsFalse(license.IsLocked);
        }
    }
}
