/*
 * Drives AdminViewModel and the licence, password, security-key and access-policy view models it
 * hands out, checking what their IDataErrorInfo indexers and command CanExecute report for given
 * inputs. Each test builds a fresh AdminViewModel on the test thread's dispatcher inside a using
 * block, so it is disposed when the test ends. The licence view models come from admin.Licenses,
 * whose single entry is the PC licence. Validation messages are read through the indexer, and the
 * tests expect "" once a field's input is accepted.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using AACAdmin.ViewModels;
using AACComponent;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace AACAdmin.Tests
{
    // AAC Admin's view models as MainWindow starts them, over the licence stand-ins that always refuse
    // (no licence verifies, no dongle found). Only paths clear of WPF types run under Mono.
    [TestClass]
    public class AdminViewModelTests
    {
        /// <summary>
        /// Reads the message that the IDataErrorInfo indexer gives for the named property.
        /// </summary>
        private static string Error(IDataErrorInfo viewModel, string property) { return viewModel[property]; }

        [TestMethod]
        public void Start_ListsOnlyTheUnlicensedPc_NothingToWrite()
        {
            // Dispatcher.CurrentDispatcher returns the dispatcher for the test thread, creating
            // one if there is none yet, so no separate UI thread is needed.
            using (var admin = new AdminViewModel(Dispatcher.CurrentDispatcher))
            {
                // Single throws unless exactly one licence is listed, so this also checks that
                // nothing besides the PC licence appears.
                LicenseViewModel pc = admin.Licenses.Single();
                Assert.AreEqual(LicenseType.PC, pc.License.LicenseType);
                Assert.IsFalse(pc.IsLicenseValid);
                // AreEquivalent ignores order: the two built-in policies must both be present, and
                // no others.
                CollectionAssert.AreEquivalent(new[] { AccessPolicyViewModelSource.Unrestricted, AccessPolicyViewModelSource.ReadOnly },
                    admin.Policies.Select(p => p.AccessPolicySource).ToArray());

                // Selecting the unverified licence must leave it read-only: it is neither valid
                // nor editable, and the dongle write command is disabled.
                admin.SelectedLicense = pc;
                Assert.IsFalse(admin.IsValidLicenseSelected);
                Assert.IsFalse(admin.IsLicenseEditable);
                Assert.IsFalse(admin.DongleWriteCommand.CanExecute(null));
            }
        }

        [TestMethod]
        public void NewAccessPolicy_RangeEntries_AcceptOnlyNumbersWithinTheIdBounds()
        {
            using (var admin = new AdminViewModel(Dispatcher.CurrentDispatcher))
            {
                // Executing the new-policy command also selects the new policy, which is why
                // SelectedAccessPolicy is read right after; its default name ends in a three-digit
                // counter.
                admin.AccessPolicyNewCommand.Execute(null);
                AccessPolicyViewModel policy = admin.SelectedAccessPolicy;
                Assert.AreEqual("New Access Policy 001", policy.Name);

                // Non-numeric text, zero and one above the upper bound all give the same message;
                // each input is passed as the assert message so a failure names it.
                foreach (string rejected in new[] { "x", "0", "16777212" })
                {
                    policy.NewUnitIdMin = rejected;
                    Assert.AreEqual("Enter a unit ID from 1 to 16777211.", Error(policy, "NewUnitIdMin"), rejected);
                }
                // While the minimum is still invalid, adding a range stays disabled.
                Assert.IsFalse(policy.UnitIdAddCommand.CanExecute(null));

                // A minimum above the maximum (20 over 10) is accepted by both fields and enables
                // Add.
                policy.NewUnitIdMin = "20";
                policy.NewUnitIdMax = "10";
                Assert.AreEqual("", Error(policy, "NewUnitIdMin"));
                Assert.AreEqual("", Error(policy, "NewUnitIdMax"));
                Assert.IsTrue(policy.UnitIdAddCommand.CanExecute(null));

                // Talk group IDs use a different range that starts at zero; 65536 is one past its
                // top.
                policy.NewTalkGroupIdMin = "65536";
                Assert.AreEqual("Enter a talk group ID from 0 to 65535.", Error(policy, "NewTalkGroupIdMin"));
                policy.NewTalkGroupIdMin = "0";
                Assert.AreEqual("", Error(policy, "NewTalkGroupIdMin"));
            }
        }

        [TestMethod]
        public void PasswordRules_NeedThreeKindsOfCharacters_AndMatchingConfirmation()
        {
            using (var admin = new AdminViewModel(Dispatcher.CurrentDispatcher))
            {
                // ConfigureDialog mode sets a new password, so both the password rules and the
                // confirmation match are checked.
                var configure = new PasswordViewModel(admin.Licenses.Single(), PasswordViewModelMode.ConfigureDialog);
                // Eight lowercase letters are one kind of character and fail; "abcdefG1" adds an
                // uppercase letter and a digit, reaching the three kinds the rule needs.
                configure.Password = "abcdefgh";
                Assert.AreEqual("Invalid password", Error(configure, "Password"));
                configure.Password = "abcdefG1";
                Assert.AreEqual("", Error(configure, "Password"));
                // A confirmation that differs only in its last digit is reported on
                // ConfirmPassword, not on Password.
                configure.ConfirmPassword = "abcdefG2";
                Assert.AreEqual("The passwords entered do not match", Error(configure, "ConfirmPassword"));
                configure.ConfirmPassword = "abcdefG1";
                Assert.AreEqual("", Error(configure, "ConfirmPassword"));

                // Entering a password for an unprotected licence sets one: the same rules apply.
                var enter = new PasswordViewModel(admin.Licenses.Single(), PasswordViewModelMode.EnterDialog);
                Assert.IsTrue(enter.IsSettingPassword);
                // "Abcdefgh" has uppercase and lowercase letters but no third kind, so it still
                // fails.
                enter.Password = "Abcdefgh";
                Assert.AreEqual("Invalid password", Error(enter, "Password"));
            }
        }

        [TestMethod]
        public void SecurityKeysPasswords_CreateIsEnabledExactlyWhenBothPairsAreValid()
        {
            using (var admin = new AdminViewModel(Dispatcher.CurrentDispatcher))
            using (var passwords = new SecurityKeysPasswordsViewModel(Dispatcher.CurrentDispatcher, admin.Licenses.Single()))
            {
                Assert.IsFalse(passwords.ArePasswordsValid);
                passwords.AdminPassword = "abcdefG1";
                passwords.AdminPasswordConfirm = "abcdefG1";
                // "userPas2" meets the rules on its own (lowercase, uppercase, digit), yet the
                // pair stays invalid until its confirmation matches.
                passwords.UserPassword = "userPas2";
                Assert.IsFalse(passwords.ArePasswordsValid, "user confirmation missing");
                passwords.UserPasswordConfirm = "userPas3";
                Assert.IsFalse(passwords.ArePasswordsValid, "user passwords differ");
                passwords.UserPasswordConfirm = "userPas2";
                Assert.IsTrue(passwords.ArePasswordsValid);
                // Changing the admin password after both pairs matched turns the result back to
                // false, so ArePasswordsValid follows the current fields rather than staying true
                // once reached.
                passwords.AdminPassword = "abcdefgh";
                Assert.IsFalse(passwords.ArePasswordsValid, "admin password breaks the rules");
            }
        }

        [TestMethod]
        public void NewSecurityKey_AddNeedsNameAndMatchingNumericValues()
        {
            using (var admin = new AdminViewModel(Dispatcher.CurrentDispatcher))
            {
                LicenseViewModel license = admin.Licenses.Single();
                license.NewSecurityKeyName = "Key";
                // A name alone does not enable Add.
                Assert.IsFalse(license.SecurityKeyAddCommand.CanExecute(null), "values missing");

                license.NewSecurityKeyValue = "abc";
                license.NewSecurityKeyReenterValue = "abc";
                // Non-numeric text gets the range message for 1 to 65535.
                Assert.AreEqual("The value should be between 1 and 65535.", Error(license, "NewSecurityKeyValue"));
                Assert.IsFalse(license.SecurityKeyAddCommand.CanExecute(null), "values not numbers");
                // Setting the re-entered value to "" and back raises a change on that field alone;
                // Add must still be disabled because "abc" is not a number.
                license.NewSecurityKeyReenterValue = "";
                license.NewSecurityKeyReenterValue = "abc";
                Assert.IsFalse(license.SecurityKeyAddCommand.CanExecute(null), "re-entered value not a number");

                // Equal numbers within the range clear the messages on both fields.
                license.NewSecurityKeyValue = "12";
                license.NewSecurityKeyReenterValue = "12";
                Assert.AreEqual("", Error(license, "NewSecurityKeyValue"));
                Assert.AreEqual("", Error(license, "NewSecurityKeyReenterValue"));
            }
        }
    }
}
