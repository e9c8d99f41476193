/*
 * Checks how restricted access policies merge, that security keys compare names without case, and
 * that the settings a licence writes for a dongle read back into a fresh licence with every policy
 * and key intact. The Restricted helper builds an Edit-privilege restricted policy from two edit
 * flags and optional maxima. Each given maximum becomes a single range starting at 1. The
 * round-trip test writes XML to a string and reads it back, with no dongle involved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using AACComponent;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace AAC.Tests
{
    // Access policies, security keys and the settings a dongle stores, with no dongle attached.
    [TestClass]
    public class DongleSettingsTests
    {
        /// <summary>
        /// A null maximum leaves that list empty; for example, (true, true, 5, null) gives talk
        /// groups 1 to 5 and no unit-ID range at all.
        /// </summary>
        private static IAccessPolicy Restricted(bool talkGroupEdit, bool unitIdEdit, uint? talkGroupMax, uint? unitIdMax)
        {
            IAccessPolicy policy = AccessPolicyFactory.CreateRestricted();
            policy.Privilege = AccessPolicyPrivilege.Edit;
            policy.IsTalkGroupEditAllowed = talkGroupEdit;
            policy.IsUnitIdEditOverrideAllowed = unitIdEdit;
            if (talkGroupMax.HasValue)
                policy.TalkGroupIds.Add(AccessPolicyFactory.CreateAccessPolicyRange(1, talkGroupMax.Value));
            if (unitIdMax.HasValue)
                policy.UnitIds.Add(AccessPolicyFactory.CreateAccessPolicyRange(1, unitIdMax.Value));
            return policy;
        }

        [TestMethod]
        public void RestrictedPolicies_Merge_GrantsOnlyWhatOneOfThemGrants()
        {
            // One side allows no talk group or unit ID at all, the other only IDs 1 to 5.
            IAccessPolicy none = Restricted(false, false, null, null);
            IAccessPolicy some = Restricted(true, true, 5, 5);

            // Merge is checked in both orders, so the result must not depend on which side it is
            // called on.
            foreach (IAccessPolicy merged in new[] { none.Merge(some), some.Merge(none) })
            {
                // The range 1..5 is inclusive: 5 is allowed and 6 is not.
                Assert.IsTrue(merged.IsTalkGroupIdAllowed(5));
                Assert.IsFalse(merged.IsTalkGroupIdAllowed(6));
                Assert.IsTrue(merged.IsUnitIdAllowed(5));
                Assert.IsFalse(merged.IsUnitIdAllowed(6));
            }

            // Ranges of a side whose edit flag is off grant nothing, so they are not added.
            IAccessPolicy offWithRanges = Restricted(false, false, 100, 100);
            IAccessPolicy merged2 = offWithRanges.Merge(some);
            // 50 lies inside offWithRanges' 1..100 ranges but outside some's 1..5, so a refusal
            // shows the disabled side's ranges were dropped.
            Assert.IsFalse(merged2.IsTalkGroupIdAllowed(50));
            Assert.IsFalse(merged2.IsUnitIdAllowed(50));
        }

        [TestMethod]
        public void SecurityKeys_NamesDifferingOnlyInCase_AreOneKey()
        {
            // Lookup goes through the key's equality and hash code: the name's case is ignored,
            // but the number still has to match.
            var keys = new HashSet<ISecurityKey> { new SecurityKey("Alpha", 5) };
            Assert.IsTrue(keys.Contains(new SecurityKey("ALPHA", 5)));
            Assert.IsFalse(keys.Contains(new SecurityKey("ALPHA", 6)));
        }

        [TestMethod]
        public void StoredSettings_OfAClone_KeepEveryPolicyAndKey()
        {
            // A clone gives each pair its own equal copy of a shared policy; each copy must still
            // be written, and every security key read back.
            var license = new License { Id = "0123456789" };
            license.LicenseType = LicenseType.Master;
            // Same WACN with different system IDs gives two distinct keys for the assignment
            // dictionary.
            IWacnSystemIdPair first = WacnSystemIdPair.Create("BEE00", "001");
            IWacnSystemIdPair second = WacnSystemIdPair.Create("BEE00", "002");
            license.WacnSystemIdPairs.Add(first);
            license.WacnSystemIdPairs.Add(second);
            IAccessPolicy shared = Restricted(true, true, 5, null);
            shared.Name = "Some";
            license.AccessPolicyAssignments[first] = shared;
            // The same policy instance sits under both pairs before cloning.
            license.AccessPolicyAssignments[second] = shared;
            license.SecurityKeys.Add(new SecurityKey("a", 1));
            license.SecurityKeys.Add(new SecurityKey("b", 2));
            license.SecurityKeys.Add(new SecurityKey("c", 3));

            var written = new StringWriter();
            using (var writer = new XmlTextWriter(written))
                ((License)license.Clone()).WriteDongleSettings(writer);

            // The reading licence gets the same Id, type and pairs, because the assignments read
            // back are checked through those pair objects.
            var read = new License { Id = "0123456789" };
            read.LicenseType = LicenseType.Master;
            read.WacnSystemIdPairs.Add(first);
            read.WacnSystemIdPairs.Add(second);
            using (var reader = new XmlTextReader(new StringReader(written.ToString())))
                read.ReadDongleSettings(reader);

            foreach (IWacnSystemIdPair pair in new[] { first, second })
            {
                Assert.AreEqual("Some", read.AccessPolicyAssignments[pair].Name, pair.ToString());
                // 6 is past the talk-group range 1..5, so a refusal shows the range came back as
                // well as the name.
                Assert.IsFalse(read.AccessPolicyAssignments[pair].IsTalkGroupIdAllowed(6), pair.ToString());
            }
            // CollectionAssert.AreEqual compares in order, so a, b and c must also come back in
            // their written order.
            CollectionAssert.AreEqual(new[] { "a", "b", "c" }, read.SecurityKeys.Select(k => k.Name).ToArray());
        }
    }
}
