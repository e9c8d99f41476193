using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_ViewModel;
using static ViewModel.Tests.ModelEntryTests;

namespace ViewModel.Tests
{
    /// <summary>
    /// Text typed into a numeric field of a personality's model is checked by the field's setter:
    /// text that is not a number, or a number too large for the field, is shown as the field's
    /// error and does not throw out of the setter.
    /// </summary>
    [TestClass]
    public class ModelValidationTests
    {
        [TestMethod]
        public void VotingThresholdThatIsNotANumberIsAnError()
        {
            var set = new ConvSetModel { CurrentPersonalityModel = Personality() };
            set.VoteScan = true;
            set.VotingThershold = "6a";
            Assert.IsNotNull(set.HasPropertyError("VotingThershold"));
            set.VotingThershold = "60";
            Assert.IsNull(set.HasPropertyError("VotingThershold"));
        }

        [TestMethod]
        public void NumbersTooLargeForTheirFieldAreRangeErrors()
        {
            var personality = Personality();
            var dtmf = new DTMFOptionsModel { CurrentPersonalityModel = personality };
            dtmf.DTMFstartDelay = "99999999999";
            Assert.IsNotNull(dtmf.HasPropertyError("DTMFstartDelay"));

            var siren = new SirenAndLightsOptionsModel { CurrentPersonalityModel = personality };
            siren.TimeOut = "40000";
            Assert.IsNotNull(siren.HasPropertyError("TimeOut"));

            var edacs = new EDACSSystemModel { CurrentPersonalityModel = personality };
            edacs.Site = "40000";
            Assert.IsNotNull(edacs.HasPropertyError("Site"));

            var arc4Key = new DigitalVoiceARC4KeysModel { CurrentPersonalityModel = personality, ParentModel = new DigitalVoiceOptionsModel() };
            arc4Key.ARC4KeyValue = "12345678901234567";
            Assert.IsNotNull(arc4Key.HasPropertyError("ARC4KeyValue"));
        }

        /// <summary>
        /// An ARC4 key number out of range, too long or not a number keeps its error while another
        /// key's number is edited; a duplicate number or ID error goes when the pair stops matching.
        /// </summary>
        [TestMethod]
        public void Arc4KeyErrorsFollowTheEditsOfAnotherKey()
        {
            var options = new DigitalVoiceOptionsModel { CurrentPersonalityModel = Personality() };
            var first = new DigitalVoiceARC4KeysModel();
            var second = new DigitalVoiceARC4KeysModel();
            options.ARC4Keys.Add(first);
            options.ARC4Keys.Add(second);
            options.AssignReferenceOnID();
            foreach (string bad in new[] { "5000", "12345678901", "5a" })
            {
                first.ARC4KeyNumber = bad;
                second.ARC4KeyNumber = "7";
                Assert.IsNotNull(first.HasPropertyError("ARC4KeyNumber"), bad);
            }
            first.ARC4KeyID = "70000";
            second.ARC4KeyID = "70000";
            first.ARC4KeyID = "5";
            Assert.IsNull(first.HasPropertyError("ARC4KeyID"));
            Assert.AreEqual(Translator.Translate.Translate("AnncIdMsg"), second.HasPropertyError("ARC4KeyID"));
            first.ARC4KeyNumber = "7";
            Assert.IsNotNull(second.HasPropertyError("ARC4KeyNumber"));
            first.ARC4KeyNumber = "8";
            Assert.IsNull(first.HasPropertyError("ARC4KeyNumber"));
            Assert.IsNull(second.HasPropertyError("ARC4KeyNumber"));
        }

        [TestMethod]
        public void MobilePowerThatIsNotANumberIsAnError()
        {
            var system = new ConvSystemModel { CurrentPersonalityModel = Personality() };
            system.Mobile_900Low = "x";
            Assert.IsNotNull(system.HasPropertyError("Mobile_900Low"));
        }

        /// <summary>A channel switch whose opcode goes from ZONE to SYSTEM reports an empty system selection.</summary>
        [TestMethod]
        public void ChannelSwitchChangedFromZoneToSystemHasAnEmptySelection()
        {
            var personality = Personality();
            var zone = new ZoneModel { CurrentPersonalityModel = personality, Name = "Z1" };
            personality.ZonesList.Add(zone);
            var switches = new ProgrammableSwitchesModel { CurrentPersonalityModel = personality };
            for (int i = 0; i < 4; i++)
                switches.ChannelSwitches.Add(new ChannelProgrammableSwitchModel { CurrentPersonalityModel = personality, ParentModel = switches, Opcode = "NONE" });
            var channelSwitch = (ChannelProgrammableSwitchModel)switches.ChannelSwitches[0];
            channelSwitch.Opcode = "ZONE";
            channelSwitch.SelectedIndex = zone;
            channelSwitch.ValidateIndex();
            Assert.IsNull(channelSwitch.HasPropertyError("Index"));

            channelSwitch.Opcode = "SYSTEM";
            channelSwitch.ValidateIndex();
            Assert.IsNotNull(channelSwitch.HasPropertyError("Index"));
        }

        [TestMethod]
        public void KeystoreIndexMinusOneDoesNotThrow()
        {
            var personality = Personality();
            var edacs = new EDACSSystemModel { CurrentPersonalityModel = personality };
            edacs.KeystoreIndex = -1;
            var edacsIp = new EDACSIPSystemModel { CurrentPersonalityModel = personality };
            edacsIp.KeystoreIndex = -1;
            var p25Conv = new P25ConvSystemModel { CurrentPersonalityModel = personality };
            p25Conv.KeystoreIndex = -1;
        }

        /// <summary>A user profile's front timeout typed as "cont" is stored as continuous and is valid.</summary>
        [TestMethod]
        public void ContinuousFrontTimeoutOfAUserProfileIsValid()
        {
            Personality();
            var profile = new UserProfileViewModel().UserprofileData;
            profile.FBT = "cont";
            Assert.AreEqual("CONTINUOUS", profile.FBT);
            Assert.AreEqual(string.Empty, ((System.ComponentModel.IDataErrorInfo)profile)["FBT"]);
        }

        /// <summary>A voice annunciation model loaded without a toggling list is wired up and validated.</summary>
        [TestMethod]
        public void VoiceAnnunciationWithoutTogglingListIsWiredUpAndValidated()
        {
            var voiceAnnunciation = new VoiceAnnunciationModel { CurrentPersonalityModel = Personality() };
            voiceAnnunciation.AssignReferenceOnID();
            voiceAnnunciation.RunBusinessRule();
            Assert.AreEqual(0, voiceAnnunciation.VATogglingEventsList.Count);
        }

        /// <summary>An audio config file that is there but fails its CRC check is an error while voice announcement is on.</summary>
        [TestMethod]
        public void VoiceAnnunciationConfigFileFailingItsCrcIsAnError()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".VAC");
            System.IO.File.WriteAllText(path, "[CRC_START]\r\nCRC#00000000\r\n[AUDIOFILES_START]\r\n1#HELLO.ILBC\r\n");
            try
            {
                var voiceAnnunciation = new VoiceAnnunciationModel { CurrentPersonalityModel = Personality(), EnableVoiceAnnunciation = true };
                voiceAnnunciation.VACFilePath = path;
                Assert.IsNotNull(voiceAnnunciation.HasPropertyError("VACFilePath"));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }
    }
}
