/*
 * Serializes ZoneModel and ScanModel objects with the YAML serializer and checks the text: the
 * type tag at the start, which members are written and under what names. Each model is filled
 * through an object initializer and serialized directly.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using System.Yaml.Serialization;

namespace Model.Tests
{
    // Only paths clear of Translator run under Mono: every setter that validates, and the
    // PersonalityModel constructor itself, reach RPM2_Utilities.Translator (a WPF converter type).
    [TestClass]
    public class ModelFileShapeTests
    {
        [TestMethod]
        public void Zone_IsSavedWithItsReferencesAsIdsOnly()
        {
            // The references are plain numbers; runtime-only members must not appear as keys,
            // which the check for the name followed by a colon tests.
            var zone = new ZoneModel { RefID = 3, SelectedSystemRef = 5, SelectedChannelGroupRef = 7 };
            string yaml = new YamlSerializer().Serialize(zone);
            StringAssert.StartsWith(yaml, "!RPM2_Model.ZoneModel");
            StringAssert.Contains(yaml, "RefID: 3");
            StringAssert.Contains(yaml, "SelectedSystemRef: 5");
            StringAssert.Contains(yaml, "SelectedChannelGroupRef: 7");
            foreach (string runtimeOnly in new[] { "SelectedSystemItem", "SelectedChannelItem", "ZoneEventAggregator", "VoiceAnnunciationUtility", "CurrentPersonalityModel" })
                Assert.IsFalse(yaml.Contains(runtimeOnly + ":"), runtimeOnly);
        }

        [TestMethod]
        public void ScanOptions_KeepTheirOwnMinimizeScanDataAndSaveItOnce()
        {
            // Two separate instances show the flag belongs to each instance: setting one leaves
            // the other false.
            var personalityScan = new ScanModel { MinimizeScanData = true };
            var globalScan = new ScanModel();
            Assert.IsTrue(personalityScan.MinimizeScanData);
            Assert.IsFalse(globalScan.MinimizeScanData);
            string yaml = new YamlSerializer().Serialize(personalityScan);
            StringAssert.Contains(yaml, "MinimizeScanData: true");
            // Only the property is written; the backing field's name must not appear.
            Assert.IsFalse(yaml.Contains("_minimizeScanData"));
        }
    }
}
