using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_ViewModel;
using static ViewModel.Tests.ModelEntryTests;

namespace ViewModel.Tests
{
    /// <summary>
    /// Option screens of a personality: what they keep in the personality's model as systems are
    /// removed and as the screen is left.
    /// </summary>
    [TestClass]
    public class OptionsTests
    {
        /// <summary>
        /// The power-up system is listed with no channels until one is picked on the screen, and a
        /// system removed from the personality is no longer saved as the power-up system.
        /// </summary>
        [TestMethod]
        public void PowerUpSystemRemovedFromThePersonalityIsCleared()
        {
            var personality = Personality();
            var system = new ConvSystemModel { CurrentPersonalityModel = personality, Name = "North" };
            personality.SystemsList.Add(system);
            personality.CreateOption<PowerUpOptionModel>(ViewModelEnum.PowerUpMenu);
            var powerUp = new PowerUpOptionsViewModel(personality, null, null);
            powerUp.CurrentPowerUpOptionsModel.SelectedSystem = system;
            Assert.AreEqual(0, powerUp.ChannelGroupList.Count);

            personality.SystemsList.Remove(system);
            powerUp.Handle(new EventConvEmerOptions(true));
            Assert.IsNull(powerUp.CurrentPowerUpOptionsModel.SelectedSystem);
        }

        /// <summary>A menu slot left empty on the screen is filled from the slots below it when the screen is left.</summary>
        [TestMethod]
        public void EmptyMenuSlotIsFilledWhenTheMenusScreenIsLeft()
        {
            var personality = Personality();
            personality.CreateOption<ProgrammableMenusOptionsModel>(ViewModelEnum.ProgrammableMenusOptions);
            var menus = new ProgrammableMenusOptionsViewModel(personality, null, null);
            ProgrammableMenusConvList third = menus.ProgrammableMenuList[2].ConvMenu;
            menus.ProgrammableMenuList[1].ConvMenu = ProgrammableMenusConvList.No_Submenu;

            ((Caliburn.Micro.IActivate)menus).Activate();
            ((Caliburn.Micro.IDeactivate)menus).Deactivate(false);
            Assert.AreEqual(third, menus.ProgrammableMenuList[1].ConvMenu);
        }

        /// <summary>
        /// A duplicated programmable individual call is saved as a call of its own: renaming the copy
        /// leaves the original's name, and the saved list holds each once. The last call, selected
        /// with it, has no entry after it to take a copy and stays as it is.
        /// </summary>
        [TestMethod]
        public void DuplicatedIndividualCallIsSavedApartFromItsSource()
        {
            var personality = Personality();
            var option = personality.CreateOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptions);
            option.SelectedIndividualCallNumber = "3";
            personality.AddCollections<ProgrammableIndividualCallModel>(option, option.IndividualCalls);
            personality.AddCollections<ProgrammableIndividualCallModel>(option, option.IndividualCalls);
            personality.AddCollections<ProgrammableIndividualCallModel>(option, option.IndividualCalls);
            var calls = new ProgrammableIndividualCallOptionsViewModel(personality, option, null);
            var source = (ProgrammableIndividualCall)calls.IndividualCalls[0];
            var last = (ProgrammableIndividualCall)calls.IndividualCalls[2];
            // Only an editable row is duplicated, as a row the screen pads in is.
            source.IsEditable = true;
            last.IsEditable = true;
            source.CallName = "NORTH";
            source.UnitId = 100;
            calls.SelectedIndividualCalls.Add(source);
            calls.SelectedIndividualCalls.Add(last);
            calls.DuplicateCalls();

            var copy = (ProgrammableIndividualCall)calls.IndividualCalls[1];
            Assert.AreEqual("NORTH", copy.CallName);
            copy.CallName = "SOUTH";
            Assert.AreEqual("NORTH", source.CallName);
            CollectionAssert.AreEqual(new[] { source.CurrentProgrammableIndividualCallModel, copy.CurrentProgrammableIndividualCallModel, last.CurrentProgrammableIndividualCallModel }, option.IndividualCalls);
        }

        /// <summary>A canned message inserted above another is saved in the order the screen shows.</summary>
        [TestMethod]
        public void InsertedCannedMessageIsSavedInScreenOrder()
        {
            var personality = Personality();
            personality.PersonalitySynopsisModel = new PersonalitySynopsisViewModel { ActiveRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel { RadioID = (int)Radios.ID_XL200_Radio } };
            var option = personality.CreateOption<RadioTextLinkMessagesModel>(ViewModelEnum.RadioTextLinkMessages);
            var messages = new RadioTextLinkMessagesViewModel(personality, option, null);
            messages.CreateCannedMessage();
            messages.InsertCannedMessages(0);

            CollectionAssert.AreEqual(new[] { messages.CannedMessages[0].CurrentCannedMessageModel, messages.CannedMessages[1].CurrentCannedMessageModel }, option.CannedMessages);
        }

        /// <summary>A site copied from a loaded global site list keeps its site ID.</summary>
        [TestMethod]
        public void CopiedSiteKeepsItsSiteId()
        {
            var personality = Personality();
            var list = new SiteListModel { CurrentPersonalityModel = personality };
            var model = new SiteModel { CurrentPersonalityModel = personality, ParentModel = list };
            list.ListItem.Add(model);
            PersonalityDistributor.GetBaseParameters();
            var site = new Site(model);
            site.SiteIdHexBase = "1F";
            Assert.AreEqual("0x1F/31", new Site(site, null, "SITE2").SiteIdHexBase);
        }

        /// <summary>A stored tone of 1050 Hz counts as valid where the decimal separator is a comma.</summary>
        [TestMethod]
        public void StoredToneFrequencyIsValidUnderACommaCulture()
        {
            var tone = new ToneFrequencySetting(new ToneFrequencySettingModel { CurrentPersonalityModel = Personality(), ToneFrequency = "1050.00" });
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { Assert.IsTrue(tone.FreqValid()); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        /// <summary>The display screen's business rules leave an empty, null or fractional stored brightness as it is.</summary>
        [TestMethod]
        public void DisplayBusinessRulesLeaveABrightnessThatIsNotWhole()
        {
            var personality = Personality();
            var option = personality.CreateOption<DisplaySettingsOptionsModel>(ViewModelEnum.DisplaySettingsOptionsViewModel);
            var display = new DisplaySettingsOptionsViewModel(personality, null, null);
            foreach (string value in new[] { "", null, "4.5" })
            {
                option.FrontBrightness = option.TopBrightness = value;
                display.RunBusinessRule();
                Assert.AreEqual(value, option.FrontBrightness);
                Assert.AreEqual(value, option.TopBrightness);
            }
        }

        /// <summary>Picking the encode type that is already selected keeps that type's tones.</summary>
        [TestMethod]
        public void ReselectingTheSameEncodeTypeKeepsItsTones()
        {
            var personality = Personality();
            var sequence = new ToneSequenceOption(new ToneSequencesModel { CurrentPersonalityModel = personality });
            EncodeType type = sequence.ToneEncodeType;
            var model = personality.AddCollections<ToneFrequencySettingModel>(type.CurrentEncodeTypeModel, type.CurrentEncodeTypeModel.ToneFrequencyList, false);
            type.ToneFrequencyList.Add(new ToneFrequencySetting((ToneFrequencySettingModel)model));

            sequence.ToneEncodeType = type;
            CollectionAssert.AreEqual(new[] { model }, type.CurrentEncodeTypeModel.ToneFrequencyList);
        }

        /// <summary>
        /// A row marked as repeating another row's ARC4 key number or ID loses the mark when that
        /// other row takes a new value.
        /// </summary>
        [TestMethod]
        public void Arc4KeyRowNoLongerRepeatedLosesItsDuplicateError()
        {
            var personality = Personality();
            PersonalityDistributor._currentPersModel = personality;
            PersonalityDistributor.GetBaseParameters();
            try
            {
                var screen = new DigitalVoiceOptionsViewModel();
                var edited = new DigitalVoiceOptionARC4Key(new DigitalVoiceARC4KeysModel { ARC4KeyNumber = "5", ARC4KeyID = "9", CurrentPersonalityModel = personality });
                var other = new DigitalVoiceOptionARC4Key(new DigitalVoiceARC4KeysModel { ARC4KeyNumber = "5", ARC4KeyID = "9", CurrentPersonalityModel = personality });
                screen.ARC4Keys.Add(edited);
                screen.ARC4Keys.Add(other);
                screen.IsKeynumPresent(edited, new ValidateSubGroupOfMGEventArgs("5"));
                screen.IsKeyIDPresent(edited, new ValidateSubGroupOfMGEventArgs("9"));
                Assert.IsNotNull(other.GetFieldDataError("ARC4KeyNumber"));
                Assert.IsNotNull(other.GetFieldDataError("ARC4KeyID"));

                screen.IsKeynumPresent(edited, new ValidateSubGroupOfMGEventArgs("7"));
                screen.IsKeyIDPresent(edited, new ValidateSubGroupOfMGEventArgs("8"));
                Assert.IsNull(other.GetFieldDataError("ARC4KeyNumber"));
                Assert.IsNull(other.GetFieldDataError("ARC4KeyID"));
            }
            finally
            {
                PersonalityDistributor._currentPersModel = null;
            }
        }

        /// <summary>Cue data that is not a whole number is told as an error of the digital voice screen.</summary>
        [TestMethod]
        public void CueDataThatIsNotANumberIsAnError()
        {
            var personality = Personality();
            personality.PersonalitySynopsisModel.ActiveRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel { RadioID = (int)Radios.ID_M7300_Radio };
            PersonalityDistributor._currentPersModel = personality;
            try
            {
                var screen = new DigitalVoiceOptionsViewModel();
                screen.CUEData1 = "1a";
                Assert.IsTrue(screen.IsCUEDataHasErrors);
            }
            finally
            {
                PersonalityDistributor._currentPersModel = null;
            }
        }

        /// <summary>The WLAN screen lists the four WMM access categories for the default access mode.</summary>
        [TestMethod]
        public void WlanScreenListsTheFourWmmCategoriesForTheDefaultMode()
        {
            PersonalityDistributor._currentPersModel = Personality();
            // The screen's constructor only logs the open personality's name.
            PersonalityDistributor._currentPersViewModel = (PersonalityViewModel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PersonalityViewModel));
            try
            {
                var wlan = new WLANConfigOptionsViewModel();
                wlan.PrepareDefaultWMMOptions();
                wlan.InitDefaultValues();
                Assert.AreEqual(4, wlan.WmmOptionItems.Count);
            }
            finally
            {
                PersonalityDistributor._currentPersModel = null;
                PersonalityDistributor._currentPersViewModel = null;
            }
        }

        /// <summary>
        /// A zone and a P25 conventional channel copied with their copy constructors keep the source's
        /// model, and the channel its set page, as a conventional channel's copy does.
        /// </summary>
        [TestMethod]
        public void CopiedZoneAndP25ConvChannelKeepTheirModel()
        {
            var personality = Personality();
            PersonalityDistributor._currentPersModel = personality;
            var screen = (PersonalityViewModel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PersonalityViewModel));
            screen._eventAggregator = new RPMEventAggregator();
            screen._errHandle = new HandleErrorsPanelList();
            screen.perSynop = new PersonalitySynopsisViewModel();
            PersonalityDistributor._currentPersViewModel = screen;
            try
            {
                var zone = new Zone(new ZoneModel { CurrentPersonalityModel = personality, Name = "EAST" });
                Assert.AreEqual("EAST", new Zone(zone, "WEST").Name);

                var channel = new P25ConvChannelViewModel(new P25ConvChannelModel { CurrentPersonalityModel = personality, Order = "0001" });
                channel.BaseSet = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BaseSetsViewModel));
                channel._nameHolder = new NameHolder();
                var copy = new P25ConvChannelViewModel(channel, new NameHolder());
                Assert.AreSame(channel.BaseSet, copy.BaseSet);
                Assert.AreEqual("0001", copy.Order);
            }
            finally
            {
                PersonalityDistributor._currentPersModel = null;
                PersonalityDistributor._currentPersViewModel = null;
            }
        }

        /// <summary>An EDACS IP group set page given a link without a set keeps the set it shows.</summary>
        [TestMethod]
        public void EdacsIpGroupSetPageKeepsItsSetOnALinkWithoutOne()
        {
            var personality = Personality();
            var page = new EdacsIpGroupSetDetailedPageViewModel(personality, null);
            page.Handle(new EdacsIpGroupSetHyperlinkEA(null));
            Assert.IsNull(page.EdacsIpGroupSetData);

            var set = new EdacsIpGroupSet(new EdacsIpGroupSetModel { CurrentPersonalityModel = personality });
            page.EdacsIpGroupSetData = set;
            page.Handle(new EdacsIpGroupSetHyperlinkEA(null));
            Assert.AreSame(set, page.EdacsIpGroupSetData);
        }

        /// <summary>An EDACS or EDACS IP group set drops its priority talk group while priority talk is off (call timeout 0).</summary>
        [TestMethod]
        public void PriorityTalkGroupIsClearedWhilePriorityTalkIsOff()
        {
            var personality = Personality();
            personality.CreateOption<TimerOptionsModel>(ViewModelEnum.TIMEOPTIONSET_VIEWMODEL).PriorityCallTimeout = "0";
            var ipSet = new EdacsIpGroupSetModel { CurrentPersonalityModel = personality, SelectedPriorityTalkGroup = new EdacsIpGroupModel() };
            Assert.IsFalse(new EdacsIpGroupSet(ipSet).IsPriorityTalkEnable);
            Assert.IsNull(ipSet.SelectedPriorityTalkGroup);

            var set = new EdacsGroupSetModel { CurrentPersonalityModel = personality, SelectedPriorityTalkGroup = new EdacsGroupModel() };
            Assert.IsFalse(new EDACSGroupSet(set).IsPriorityTalkEnable);
            Assert.IsNull(set.SelectedPriorityTalkGroup);
        }

        /// <summary>Two EDACS IP group sets added on the global sets screen get names of their own.</summary>
        [TestMethod]
        public void GlobalEdacsIpGroupSetsGetNamesOfTheirOwn()
        {
            PersonalityDistributor._currentPersModel = Personality();
            try
            {
                var global = new GlobalSetsViewModel();
                global.AddGlobalSet(RPMDataType.EIPGS);
                global.AddGlobalSet(RPMDataType.EIPGS);
                Assert.AreEqual("EIPGS001", ((EdacsIpGroupSet)global.GlobalSets[0]).Name);
                Assert.AreEqual("EIPGS002", ((EdacsIpGroupSet)global.GlobalSets[1]).Name);
            }
            finally
            {
                PersonalityDistributor._currentPersModel = null;
                PersonalityDistributor._currentPersViewModel = null;
            }
        }

        /// <summary>A system removed from the personality is no longer the system of a zone knob.</summary>
        [TestMethod]
        public void ZoneKnobDropsASystemRemovedFromThePersonality()
        {
            var personality = Personality();
            var model = new ConvSystemModel { CurrentPersonalityModel = personality, Name = "North" };
            personality.SystemsList.Add(model);
            var system = new ConvSystem(model);
            var knob = new ZonesKnob(new ZoneKnobModel { CurrentPersonalityModel = personality });
            knob.SelectedSystem = system;

            personality.SystemsList.Remove(model);
            knob.Handle(new SystemDeleteEventAggregator(system));
            Assert.IsNull(knob.SelectedSystem);
            Assert.IsNull(knob.SelectedSystemData);
        }

        /// <summary>A knob added to a zone that already holds the most knobs adds no knob to the zone's model.</summary>
        [TestMethod]
        public void KnobRefusedAtTheLimitAddsNoKnobModel()
        {
            var personality = Personality();
            personality.PersonalitySynopsisModel.ActiveRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel { RadioID = (int)Radios.PORTABLE_RADIO };
            var model = new ZoneModel { CurrentPersonalityModel = personality, Name = "EAST" };
            var zone = new Zone(model);
            for (int i = 0; i <= zone.MaxZoneKnobs; i++)
                zone.AddZoneKnobs();

            Assert.AreEqual(zone.MaxZoneKnobs, zone.KnobCollections.Count);
            Assert.AreEqual(zone.MaxZoneKnobs, model.KnobList.Count);
        }

        /// <summary>Deleting a selected programmable phone call clears it in place; the list keeps the chosen ten calls.</summary>
        [TestMethod]
        public void DeletedPhoneCallLeavesTheChosenCount()
        {
            var personality = Personality();
            personality.PersonalityEventAggregator = new RPMEventAggregator();
            var option = personality.CreateOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.ProgrammablePhoneCallOptions);
            var calls = new ProgrammablePhoneCallOptionsViewModel(personality, null, null);
            calls.SelectedProgrammablePhoneCallOptions.Add(calls.iProgrammablePhoneCallOptions[0]);
            calls.DeleteCalls();
            Assert.AreEqual(10, calls.iProgrammablePhoneCallOptions.Count);
            Assert.AreEqual(10, option.IprogrammablePhoneCallOptions.Count);
        }
    }
}
