/*
 * Unit tests for the conventional system scan option model that PersonalityModel.CreateOption
 * builds. The setup matches the mandown tests: a static translator, then a synopsis with a fixed
 * radio ID attached to a fresh PersonalityModel. Intialization checks the defaults. RangeCheck
 * validates CCLoopCount with ScanType set to "ProScan", then switches ScanType to "Wide Area" and
 * validates PriorityScanTime. Validity is read through HasPropertyError, where null means
 * accepted.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2.Tests.Options
{
    [TestClass]
    public class SystemScanTests
    {
        [TestMethod]
        public void Intialization()
        {
            // Each test assigns the static translator itself before building the model, so the
            // tests do not depend on run order.
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel personalityModel = new PersonalityModel();
            var personality = new TempSynopsisModel();
            personality.ActiveRadioTypeBandSplit.RadioID = 146;
            personalityModel.PersonalitySynopsisModel = personality;
            SystemScanOptionsModel optionModel = personalityModel.CreateOption<SystemScanOptionsModel>(ViewModelEnum.OPTIONS_CONVENTIONAL_SYSTEM_SCAN);
            Assert.IsNotNull(optionModel);
            // The scan type defaults to the text "Disabled", and the numeric settings are strings.
            Assert.AreEqual("Disabled", optionModel.ScanType);
            // The default loop count of 2 lies inside the 1 to 16 range that RangeCheck accepts.
            Assert.AreEqual("2", optionModel.CCLoopCount);
            // The default priority scan time of 1 is exactly the lower bound accepted later.
            Assert.AreEqual("1", optionModel.PriorityScanTime);
            Assert.IsFalse(optionModel.PriorityScan);
            Assert.IsFalse(optionModel.ToneSuppress);
        }

        [TestMethod]
        public void RangeCheck()
        {
            Translator.Translate = new ResxTranslationProvider();
            var personalityModel = new PersonalityModel();
            var personality = new TempSynopsisModel();
            personality.ActiveRadioTypeBandSplit.RadioID = 146;
            personalityModel.PersonalitySynopsisModel = personality;
            SystemScanOptionsModel optionModel = personalityModel.CreateOption<SystemScanOptionsModel>(ViewModelEnum.OPTIONS_CONVENTIONAL_SYSTEM_SCAN);
            // The loop count cases below are checked with ScanType set to "ProScan" rather than
            // the "Disabled" default.
            optionModel.ScanType = "ProScan";

            // CC loop count
            Assert.IsNull(optionModel.HasPropertyError("CCLoopCount"));
            optionModel.CCLoopCount = "";
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Empty

            optionModel.CCLoopCount = null;
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Null

            optionModel.CCLoopCount = "abcd";
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Alphabets

            optionModel.CCLoopCount = "-5";
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Negative

            // "1" passes and "0" fails further down, so unlike the mandown delays, zero is out of
            // range here.
            optionModel.CCLoopCount = "1";
            Assert.IsNull(optionModel.HasPropertyError("CCLoopCount")); // Min

            // With "17" rejected, the accepted loop counts are the whole numbers 1 through 16.
            optionModel.CCLoopCount = "16";
            Assert.IsNull(optionModel.HasPropertyError("CCLoopCount")); // Max

            optionModel.CCLoopCount = "0.5";
            // "0.5" is rejected as a decimal, and it would also fall below the minimum of 1.
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Decimals

            optionModel.CCLoopCount = "0";
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Out of range

            optionModel.CCLoopCount = "17";
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Out of range

            optionModel.CCLoopCount = "తెలుగు";
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Different language

            optionModel.CCLoopCount = "*$#&";
            Assert.IsNotNull(optionModel.HasPropertyError("CCLoopCount")); // Special characters

            // Wide area
            optionModel.ScanType = "Wide Area";

            // The loop count is left holding the invalid "*$#&" from the last case. The priority
            // scan time still has its default of 1, so it starts with no error.
            Assert.IsNull(optionModel.HasPropertyError("PriorityScanTime"));
            optionModel.PriorityScanTime = "";
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Empty

            optionModel.PriorityScanTime = null;
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Null

            optionModel.PriorityScanTime = "abcd";
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Alphabets

            optionModel.PriorityScanTime = "-5";
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Negative

            optionModel.PriorityScanTime = "1";
            // The priority scan time uses the same 1 to 16 whole number range as the loop count.
            Assert.IsNull(optionModel.HasPropertyError("PriorityScanTime")); // Min

            optionModel.PriorityScanTime = "16";
            Assert.IsNull(optionModel.HasPropertyError("PriorityScanTime")); // Max

            optionModel.PriorityScanTime = "0.5";
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Decimals

            optionModel.PriorityScanTime = "0";
            // Zero is rejected here as well, with "0" failing as the value just below the minimum.
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Out of range

            optionModel.PriorityScanTime = "17";
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Out of range

            optionModel.PriorityScanTime = "తెలుగు";
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Different language

            optionModel.PriorityScanTime = "*$#&";
            Assert.IsNotNull(optionModel.HasPropertyError("PriorityScanTime")); // Special characters
        }
    }
}
