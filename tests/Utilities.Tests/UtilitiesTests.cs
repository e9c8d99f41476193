/*
 * Checks shared utilities against expected behaviour: event-aggregator subscription and
 * suppression, enum description lookups, and unit-ID clash checks. It also covers the gzip file
 * helpers, the external gzip utility wrapper, and the radio family predicates compared with the
 * error-rule table. Temporary files are deleted in finally blocks, and the gzip-controller test
 * restores the static utility name it swaps. That test writes a shell script and marks it
 * executable, so it needs /bin/sh and chmod.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Caliburn.Micro;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;
using RPM2_Utilities.CsvHelper;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;

namespace Utilities.Tests
{
    [TestClass]
    public class UtilitiesTests
    {
        /// <summary>
        /// Message type published in the aggregator tests; Listener keeps the text of the last Note
        /// it handled, which stays null until one arrives.
        /// </summary>
        public class Note { public string Text; }

        public class Listener : IHandle<Note>
        {
            public string Last;
            public void Handle(Note message) { Last = message.Text; }
        }

        [TestMethod]
        public void EventAggregator_DeliversOnlyToSubscribedHandlers()
        {
            var hub = new CustomisedEventAggregator();
            var listener = new Listener();
            hub.Subscribe(listener);
            hub.Publish(new Note { Text = "one" });
            Assert.AreEqual("one", listener.Last);

            hub.Unsubscribe(listener);
            hub.Publish(new Note { Text = "two" });
            Assert.AreEqual("one", listener.Last);
            // After its only listener is unsubscribed, the hub must report no handler for Note.
            Assert.IsFalse(hub.HandlerExistsFor(typeof(Note)));
        }

        [TestMethod]
        public void EventAggregator_UnsubscribeAllWhilePublishing_DeliversNothing()
        {
            var hub = new CustomisedEventAggregator();
            var listener = new Listener();
            hub.Subscribe(listener);
            // Publish takes a marshaller that is handed the delivery; here every subscription is
            // dropped before delivery runs, and the listener must still receive nothing.
            hub.Publish(new Note { Text = "late" }, deliver => { hub.UnsubscribeAll(); deliver(); });
            Assert.IsNull(listener.Last);
            Assert.IsFalse(hub.HandlerExistsFor(typeof(Note)));
        }

        [TestMethod]
        public void SuppressedAggregator_UnsubscribeOfAnEarlierSubscriber_Holds()
        {
            var hub = new RPMEventAggregator();
            var listener = new Listener();
            hub.Subscribe(listener);
            // The unsubscribe happens while events are suppressed and must still hold once
            // suppression is lifted.
            hub.SuppressRaisingEvents = true;
            hub.Unsubscribe(listener);
            hub.SuppressRaisingEvents = false;
            hub.Publish(new Note { Text = "after" });
            Assert.IsNull(listener.Last);
        }

        [TestMethod]
        public void SuppressedAggregator_PublishOnUIThreadAsync_Completes()
        {
            var hub = new RPMEventAggregator { SuppressRaisingEvents = true };
            // While suppressed, the returned Task must still complete within 5 seconds.
            Assert.IsTrue(hub.PublishOnUIThreadAsync(new Note { Text = "dropped" }).Wait(5000));
        }

        [TestMethod]
        public void ScreenCaptions_MatchTheirScreens()
        {
            // Each screen's description must map to its enum value and back again.
            Assert.AreEqual("NetworkConfiguration", CommonFunctionalities.GetDescriptionFromEnumValue(ViewModelEnum.NetworkConfiguration));
            Assert.AreEqual("BatterySettings", CommonFunctionalities.GetDescriptionFromEnumValue(ViewModelEnum.BatterySettings));
            Assert.AreEqual(ViewModelEnum.NetworkConfiguration, CommonFunctionalities.GetEnumValueFromDescription<ViewModelEnum>("NetworkConfiguration"));
            Assert.AreEqual(ViewModelEnum.BatterySettings, CommonFunctionalities.GetEnumValueFromDescription<ViewModelEnum>("BatterySettings"));
        }

        /// <summary>
        /// IIndividualCall stub whose digital and encrypted capabilities are always enabled;
        /// RaiseErrorForUnitID keeps only the last raise flag and radio set it was given.
        /// </summary>
        class Call : IIndividualCall
        {
            public int UnitId { get; set; }
            public bool P25Encrypted { get; set; }
            public bool Digital { get; set; }
            public bool Allcall { get; set; }
            public bool IsDigitalEnabled { get { return true; } }
            public bool IsEncryptedEnabled { get { return true; } }
            public bool IsDuplicate { get; set; }
            public bool Raised;
            public ErrorHandlingForRadios Radios;
            public void RaiseErrorForUnitID(bool raise, ErrorHandlingForRadios radio) { Raised = raise; Radios = radio; }
        }

        [TestMethod]
        public void UnitIdClash_GlobalSweepFlagsTheSameRadiosAsTheSubsetCheck()
        {
            // All four digital/encrypted combinations are tried with two calls sharing unit ID 5.
            // The sweep (passed true) and the subset check (passed false) must leave each call
            // with the same raise flag and radio set.
            foreach (bool digital in new[] { false, true })
                foreach (bool encrypted in new[] { false, true })
                {
                    // Two separate but identical lists, so one validation's results cannot show up
                    // in the other's calls.
                    var global = new List<IIndividualCall> { new Call { UnitId = 5, Digital = digital }, new Call { UnitId = 5, Digital = digital, P25Encrypted = encrypted } };
                    var subset = new List<IIndividualCall> { new Call { UnitId = 5, Digital = digital }, new Call { UnitId = 5, Digital = digital, P25Encrypted = encrypted } };
                    IndividualCallUtility.ValidateUnitID(global, true);
                    IndividualCallUtility.ValidateUnitID(subset, false);
                    for (int i = 0; i < 2; i++)
                    {
                        Assert.AreEqual(((Call)subset[i]).Raised, ((Call)global[i]).Raised, "digital " + digital + ", encrypted " + encrypted);
                        Assert.AreEqual(((Call)subset[i]).Radios, ((Call)global[i]).Radios, "digital " + digital + ", encrypted " + encrypted);
                    }
                }
        }

        [TestMethod]
        public void GZipFile_RoundTripsText()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Includes an accented Latin letter and a CJK character, so the round trip also
                // checks the text encoding.
                string text = "<Personality name=\"P1\">\u00e9\u4e2d</Personality>";
                CommonFunctionalities.WriteGZipFile(text, path);
                Assert.AreEqual(text, CommonFunctionalities.ReadGZipFile(path));
            }
            finally { File.Delete(path); }
        }

        [TestMethod]
        public void GZipController_UtilityFailures_ThrowTheirOwnExceptions()
        {
            // The static utility name is saved here and restored in finally, so later tests see
            // the original value.
            string utility = GZipController.AssemblyFileName;
            string script = Path.GetTempFileName();
            try
            {
                GZipController.AssemblyFileName = "absent-gzip-utility.exe";
                // A utility name that cannot be found must raise FileNotFoundException with a
                // message naming it.
                var missing = Assert.ThrowsException<FileNotFoundException>(() => GZipController.GZipFile(CompressionMode.Compress, "in.xml", "out.gz"));
                Assert.AreEqual("Unable to find gzip: absent-gzip-utility.exe", missing.Message);

                // A utility that exits with 3 (source file not found); an absolute name is used as it is.
                File.WriteAllText(script, "#!/bin/sh\nexit 3\n");
                // Marks the script executable; this step needs a Unix chmod.
                System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
                GZipController.AssemblyFileName = script;
                var notFound = Assert.ThrowsException<SourceFileNotFoundException>(() => GZipController.GZipFile(CompressionMode.Compress, "in.xml", "out.gz"));
                // The exception must carry the source path passed to GZipFile.
                Assert.AreEqual("in.xml", notFound.FilePath);
            }
            finally
            {
                GZipController.AssemblyFileName = utility;
                File.Delete(script);
            }
        }

        [TestMethod]
        public void RadioFamilyPredicates()
        {
            Assert.IsTrue(CommonFunctionalities.IsXLType(Radios.ID_XL200M_Radio));
            Assert.IsTrue(CommonFunctionalities.IsXLType(Radios.ID_XLCH200_Radio));
            Assert.IsFalse(CommonFunctionalities.IsXLType(Radios.ID_XG100P_Radio));
            Assert.IsTrue(CommonFunctionalities.IsUnityMobile(Radios.ID_XG100M_CH721_Radio));
            Assert.IsFalse(CommonFunctionalities.IsUnityMobile(Radios.ID_XL200M_Radio));
            // The ids the band split gives an XL radio are known to the XL tests and the error rules.
            Assert.IsTrue(CommonFunctionalities.IsXLPortable(Radios.ID_XL200_Radio) && CommonFunctionalities.IsXLType(Radios.XL_200_185));
            Assert.IsTrue(ErrorHandleHelper.SupportedRadioTypes.ContainsKey(Radios.ID_XL200_Radio) && ErrorHandleHelper.SupportedRadioTypes.ContainsKey(Radios.XL_200_185));
        }

        /// <summary>A rule naming an XL or Unity family fires for exactly the radios 013's family tests accept.</summary>
        [TestMethod]
        public void FamilyFlagsHoldTheRadiosTheirTestsAccept()
        {
            // Each entry pairs a family predicate with the error-rule flag naming that family.
            var families = new (Func<Radios, bool> accepts, ErrorHandlingForRadios flag)[]
            {
                (CommonFunctionalities.IsXLType, ErrorHandlingForRadios.XlTypes),
                (CommonFunctionalities.IsXLPortable, ErrorHandlingForRadios.eXLPortable),
                (CommonFunctionalities.IsXLMobile, ErrorHandlingForRadios.XL_Mobile),
                (CommonFunctionalities.IsUnityMobile, ErrorHandlingForRadios.XG100M),
            };
            // For every radio in SupportedRadioTypes, each predicate must accept it exactly when
            // all bits of its flag value lie inside the family flag, since (Value & flag) == Value
            // holds only then. A radio whose value has any bit outside the family flag must be
            // rejected.
            foreach (var radio in ErrorHandleHelper.SupportedRadioTypes)
                foreach (var family in families)
                    Assert.AreEqual(family.accepts(radio.Key), (radio.Value & family.flag) == radio.Value, radio.Key + " in " + family.flag);
        }
    }
}
