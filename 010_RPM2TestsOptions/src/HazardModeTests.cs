/*
 * Unit tests for the hazard mode options model. They check that a model built directly and one
 * made by a personality both start disabled, with no voice annunciation selections and empty
 * display names. They check that a personality returns null for the option until CreateOption has
 * made it. They also check that each name property shows the index, a space and then the name, and
 * goes back to empty when its selection is cleared.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;
using VoiceAnnunciationUtilities;

namespace RPM2.Tests.Options
{
    [TestClass]
    public class HazardModeTests
    {
        [TestMethod]
        public void HazardModeInit()
        {
            // The same default checks run again below on a model made by the personality, so both
            // ways of creating the model must give matching defaults.
            HazardModeOptionsModel model = new HazardModeOptionsModel();
            Assert.IsFalse(model.HazardModeEnable);
            Assert.IsFalse(model.FrontDisplayEnable);
            Assert.IsNull(model.HazardModeEntryVA);
            Assert.IsNull(model.HazardModeExitVA);
            Assert.IsNull(model.HazardModePowerOffVA);
            Assert.IsNull(model.HazardModeNonCompliantVA);
            Assert.AreEqual(string.Empty, model.EntryVAName);
            Assert.AreEqual(string.Empty, model.ExitVAName);
            Assert.AreEqual(string.Empty, model.PowerOffVAName);
            Assert.AreEqual(string.Empty, model.NonCompliantVAName);

            PersonalityModel personality = new PersonalityModel();
            // The personality has no hazard mode option yet, so GetOption yields null rather than
            // creating one.
            model = personality.GetOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOptions);
            Assert.IsNull(model);

            model = personality.CreateOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOptions);
            Assert.IsNotNull(model);
            Assert.IsFalse(model.HazardModeEnable);
            Assert.IsFalse(model.FrontDisplayEnable);
            Assert.IsNull(model.HazardModeEntryVA);
            Assert.IsNull(model.HazardModeExitVA);
            Assert.IsNull(model.HazardModePowerOffVA);
            Assert.IsNull(model.HazardModeNonCompliantVA);
            Assert.AreEqual(string.Empty, model.EntryVAName);
            Assert.AreEqual(string.Empty, model.ExitVAName);
            Assert.AreEqual(string.Empty, model.PowerOffVAName);
            Assert.AreEqual(string.Empty, model.NonCompliantVAName);

            // CreateOption stored the option, so a lookup with the same enum value now finds it.
            model = personality.GetOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOptions);
            Assert.IsNotNull(model);
        }

        [TestMethod]
        public void HazardModeVATests()
        {
            // The translation provider is set on the static Translator before any model is
            // created, and it stays set for any later test in the same process.
            Translator.Translate = new ResxTranslationProvider();

            PersonalityModel personality = new PersonalityModel();
            TempSynopsisModel synopsis = new TempSynopsisModel();
            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            // The synopsis, with its radio ID set, is attached before CreateOption so the option
            // is created with it in place.
            personality.PersonalitySynopsisModel = synopsis;
            HazardModeOptionsModel model = personality.CreateOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOptions);
            Assert.IsNotNull(model);

            VoiceDataProgramInfo voice = new VoiceDataProgramInfo { Name = "Voice 1", Index = 1 };
            VoiceDataProgramInfo testValue = new VoiceDataProgramInfo { Name = "Test Value", Index = 2 };
            VoiceDataProgramInfo policeGroup = new VoiceDataProgramInfo { Name = "Police Group", Index = 3 };
            VoiceDataProgramInfo helloWorld = new VoiceDataProgramInfo { Name = "Hello World", Index = 4 };
            model.HazardModeEntryVA = voice;
            model.HazardModeExitVA = testValue;
            model.HazardModePowerOffVA = policeGroup;
            model.HazardModeNonCompliantVA = helloWorld;
            // For example, index 1 with the name "Voice 1" gives "1 Voice 1". These interpolated
            // strings have no placeholders, so they are plain literals.
            Assert.AreEqual($"1 Voice 1", model.EntryVAName);
            Assert.AreEqual($"2 Test Value", model.ExitVAName);
            Assert.AreEqual($"3 Police Group", model.PowerOffVAName);
            Assert.AreEqual($"4 Hello World", model.NonCompliantVAName);

            // Clearing each selection must reset its name to string.Empty rather than keep the
            // last text.
            model.HazardModeEntryVA = null;
            model.HazardModeExitVA = null;
            model.HazardModePowerOffVA = null;
            model.HazardModeNonCompliantVA = null;
            Assert.AreEqual(string.Empty, model.EntryVAName);
            Assert.AreEqual(string.Empty, model.ExitVAName);
            Assert.AreEqual(string.Empty, model.PowerOffVAName);
            Assert.AreEqual(string.Empty, model.NonCompliantVAName);
        }
    }
}
