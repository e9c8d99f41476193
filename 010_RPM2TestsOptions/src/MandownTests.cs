/*
 * Unit tests for the mandown option model that PersonalityModel.CreateOption builds. Each test
 * first puts a ResxTranslationProvider into the static Translator.Translate. It then attaches a
 * TempSynopsisModel with a fixed radio ID to a fresh PersonalityModel and creates the option from
 * it. Intialization checks the default values. Rangechecks writes string values into the two delay
 * properties and reads HasPropertyError after each one, where null means the value is accepted and
 * non-null means it is rejected.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2.Tests.Options
{
    [TestClass]
    public class MandownTests
    {
        [TestMethod]
        public void Intialization()
        {
            // The translator is static, and each test assigns it before creating any model, so
            // neither test depends on the other having run first.
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel personalityModel = new PersonalityModel();
            var personality = new TempSynopsisModel();
            // The radio ID is set on the synopsis before the synopsis is attached and before
            // CreateOption runs.
            personality.ActiveRadioTypeBandSplit.RadioID = 146;
            personalityModel.PersonalitySynopsisModel = personality;
            // The generic type argument and the enum key both name the mandown option, so the
            // result can be assigned to MandownOptionsModel.
            MandownOptionsModel optionModel = personalityModel.CreateOption<MandownOptionsModel>(ViewModelEnum.OPTIONS_MONITORING_MANDOWN);
            Assert.IsNotNull(optionModel);
            Assert.IsFalse(optionModel.Global);
            Assert.IsFalse(optionModel.AccessoryMode);
            Assert.AreEqual("MOTION", optionModel.Usecase);
            Assert.AreEqual("MED", optionModel.MandownSensitivityLevel);
            // The delays are held as strings, so the defaults are compared as text. The detected
            // delay default of 240 is also the largest value Rangechecks accepts.
            Assert.AreEqual(optionModel.MandownDetectedDelay, "240");
            Assert.AreEqual(optionModel.MandownWarningDelay, "30");
        }

        [TestMethod]
        public void Rangechecks()
        {
            Translator.Translate = new ResxTranslationProvider();
            var personalityModel = new PersonalityModel();
            var personality = new TempSynopsisModel();
            personality.ActiveRadioTypeBandSplit.RadioID = 146;
            personalityModel.PersonalitySynopsisModel = personality;
            MandownOptionsModel optionModel = personalityModel.CreateOption<MandownOptionsModel>(ViewModelEnum.OPTIONS_MONITORING_MANDOWN);
            // The range checks run with Global set to true, not the default false asserted in
            // Intialization.
            optionModel.Global = true;

            // Mandown detected delay
            Assert.IsNull(optionModel.HasPropertyError("MandownDetectedDelay"));
            // Each case overwrites the same property and checks it at once, so the test relies on
            // HasPropertyError reflecting the value just set.
            optionModel.MandownDetectedDelay = "";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Empty

            optionModel.MandownDetectedDelay = null;
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Null

            optionModel.MandownDetectedDelay = "abcd";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Alphabets

            optionModel.MandownDetectedDelay = "-5";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Negative

            optionModel.MandownDetectedDelay = "0";
            // "0" is accepted while "-5" is rejected, so zero is the lower bound.
            Assert.IsNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Min

            optionModel.MandownDetectedDelay = "240";
            // With "241" rejected below, the accepted range is the whole numbers 0 through 240
            // inclusive.
            Assert.IsNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Max

            optionModel.MandownDetectedDelay = "0.5";
            // "0.5" lies inside the range but is still rejected, so only whole numbers pass.
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Decimals

            optionModel.MandownDetectedDelay = "241";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Out of range

            optionModel.MandownDetectedDelay = "తెలుగు";
            // Text in a non-Latin script must be rejected just like Latin letters.
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Different language

            optionModel.MandownDetectedDelay = "*$#&";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownDetectedDelay")); // Special characters

            // Mandown warning delay
            Assert.IsNull(optionModel.HasPropertyError("MandownWarningDelay"));
            // The warning delay goes through the same cases and the same 0 to 240 bounds, even
            // though its default is 30.
            optionModel.MandownWarningDelay = "";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Empty

            optionModel.MandownWarningDelay = null;
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Null

            optionModel.MandownWarningDelay = "abcd";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Alphabets

            optionModel.MandownWarningDelay = "-5";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Negative

            optionModel.MandownWarningDelay = "0";
            Assert.IsNull(optionModel.HasPropertyError("MandownWarningDelay")); // Min

            optionModel.MandownWarningDelay = "240";
            Assert.IsNull(optionModel.HasPropertyError("MandownWarningDelay")); // Max

            optionModel.MandownWarningDelay = "0.5";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Decimals

            optionModel.MandownWarningDelay = "241";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Out of range

            optionModel.MandownWarningDelay = "తెలుగు";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Different language

            // This ends the test with the warning delay still holding an invalid value; nothing
            // reads it afterwards.
            optionModel.MandownWarningDelay = "*$#&";
            Assert.IsNotNull(optionModel.HasPropertyError("MandownWarningDelay")); // Special characters
        }
    }
}
