using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace ViewModel.Tests
{
    /// <summary>
    /// Values typed into the P25, tone, phone and option fields of a personality's model: a value the
    /// field cannot hold is shown as the field's error and does not throw out of the setter, and a
    /// value the radio takes is kept without an error.
    /// </summary>
    [TestClass]
    public class ModelEntryTests
    {
        class Synopsis : IPersonalitySynopsis
        {
            public ObservableCollection<IRadioBandSplitDefinitionViewModel> SelectedRadiosBandSplitsForModel { get; set; }
            public IRadioBandSplitDefinitionViewModel ActiveRadioTypeBandSplit { get; set; } = new RadioBandSplitDefinitionViewModel { RadioID = (int)Radios.ID_XL200_Radio };
            public IAddedRadioBandSplitDefinitionsViewModel AddedRadioBandSplitDefinitionForModel { get; set; }
            public object SelectedRadioType { get; set; } = "XL-200P";
        }

        /// <summary>A personality on an XL-200P; the translator is set first. The other test classes use it too.</summary>
        internal static PersonalityModel Personality()
        {
            Translator.Translate = new ResxTranslationProvider(RPM2_Utilities.Properties.Resources.ResourceManager);
            return new PersonalityModel { PersonalitySynopsisModel = new Synopsis() };
        }

        [TestMethod]
        public void NumbersTooLongForTheirFieldAreRangeErrors()
        {
            var personality = Personality();
            var groupSet = new P25GroupSetModel { CurrentPersonalityModel = personality };
            var group = new P25GroupModel { CurrentPersonalityModel = personality, ParentModel = groupSet };
            groupSet.ListOfChannelOrGroup.Add(group);
            group.GroupId = "99999999999";
            Assert.IsNotNull(group.HasPropertyError("GroupId"));

            var edacsSet = new EdacsIpGroupSetModel { CurrentPersonalityModel = personality };
            var edacsGroup = new EdacsIpGroupModel { CurrentPersonalityModel = personality, ParentModel = edacsSet };
            edacsSet.ListOfChannelOrGroup.Add(edacsGroup);
            edacsGroup.GroupId = "99999999999";
            Assert.IsNotNull(edacsGroup.HasPropertyError("GroupId"));

            var tone = new ToneFrequencySettingModel { CurrentPersonalityModel = personality };
            tone.InterDigitDelay = "99999999999999999999";
            Assert.IsNotNull(tone.HasPropertyError("InterDigitDelay"));
            tone.ToneLength = "99999999999";
            Assert.IsNotNull(tone.HasPropertyError("ToneLength"));

            var selfCheck = new SelfCheckOptionsModel { CurrentPersonalityModel = personality };
            selfCheck.IsSelfCheckEnabled = true;
            selfCheck.PeriodicSelfCheckTimer = "99999999999";
            Assert.IsNotNull(selfCheck.HasPropertyError("PeriodicSelfCheckTimer"));

            var proScan = new ProScanModelOptions { CurrentPersonalityModel = personality };
            proScan.Sensitivity = "99999";
            Assert.IsNotNull(proScan.HasPropertyError("Sensitivity"));

            var router = new RouterConfigMacAddOptionModel { CurrentPersonalityModel = personality, ParentModel = new RouterConfigOptionsModel() };
            router.IpAddress0 = "99999999999";
            Assert.IsNotNull(router.HasPropertyError("IpAddress0"));
        }

        [TestMethod]
        public void HexValuesWithASlashButNoXAreCheckedNotThrown()
        {
            var personality = Personality();
            var groupSet = new P25GroupSetModel { CurrentPersonalityModel = personality };
            groupSet.SystemIDHexBase = "12/18";
            Assert.AreEqual("12", groupSet.SystemIDHexBase);
            Assert.IsNull(groupSet.HasPropertyError("SystemIDHexBase"));
            groupSet.SystemIDHexBase = "10000";
            Assert.IsNotNull(groupSet.HasPropertyError("SystemIDHexBase"));

            var network = new P25NetworkModel { CurrentPersonalityModel = personality, ParentModel = new P25NetworksModel { CurrentPersonalityModel = personality } };
            network.WacnHexBase = "0X1A/26";
            Assert.IsNotNull(network.HasPropertyError("WacnHexBase"));

            var site = new SiteModel { CurrentPersonalityModel = personality, ParentModel = new SiteListModel { CurrentPersonalityModel = personality } };
            site.SiteIdHexBase = "12/18";
            Assert.AreEqual("12", site.SiteIdHexBase, "site");

            var preferred = new PreferredSysTableModel { CurrentPersonalityModel = personality };
            preferred.SiteIdHexBase = "12/18";
            Assert.AreEqual("12", preferred.SiteIdHexBase, "preferred");

            var trunk = new P25TrunkSystemModel { CurrentPersonalityModel = personality };
            trunk.FNELIDHexBase = "12/18";
            Assert.AreEqual("12", trunk.FNELIDHexBase, "trunk");
        }

        /// <summary>
        /// A P25 conventional system's MDC and FNE IDs typed as a hex/decimal pair with an uppercase
        /// or no "0x" keep their hex half.
        /// </summary>
        [TestMethod]
        public void P25ConvSystemIdPairsWithoutALowercaseXKeepTheirHex()
        {
            var model = new P25ConvSystemModel { CurrentPersonalityModel = Personality() };
            var system = new P25ConvSystem(model);
            system.FormatedMDCID = "1A/26";
            Assert.AreEqual("1A", model.FormatedMDCID);
            system.FormatedFNELID = "0XFFFFFC/16777212";
            Assert.AreEqual("FFFFFC", model.FormatedFNELID);
        }

        [TestMethod]
        public void EnteredNamesNumbersAndMacOctetsAreKept()
        {
            var personality = Personality();
            var calls = new PhoneCallSetModel { CurrentPersonalityModel = personality };
            var call = new PhoneCallModel { CurrentPersonalityModel = personality, ParentModel = calls };
            calls.ListOfChannelOrGroup.Add(call);
            call.CallName = "HOME";
            call.LongName = "HOME";
            Assert.AreEqual("HOME", call.LongName);

            var programmable = new ProgrammablePhoneCallModel { CurrentPersonalityModel = personality, ParentModel = new ProgrammablePhoneCallOptionsModel() };
            programmable.Number = "12-3";
            Assert.AreEqual("12-3", programmable.Number);
            Assert.IsNotNull(programmable.HasPropertyError("Number"));

            var mac = new RouterConfigMacAddOptionModel { CurrentPersonalityModel = personality, ParentModel = new RouterConfigOptionsModel() };
            mac.MacAddress0 = "AB";
            Assert.IsNull(mac.HasPropertyError("MacAddress0"));
        }

        /// <summary>A stored agency count above the saved agencies still opens the agency screen.</summary>
        [TestMethod]
        public void AgencyScreenOpensWhenTheCountExceedsTheSavedAgencies()
        {
            var personality = Personality();
            var agencies = personality.CreateOption<AgencyDataOptionsModel>(ViewModelEnum.AgencyDataOptions);
            personality.AddCollections<FleetModel>(agencies, agencies.Agencies);
            agencies.NoOfAgencies = "3";
            Assert.AreEqual(1, new AgencyDataOptionsViewModel(personality, agencies, null).Agencies.Count);
        }

        /// <summary>Turning Data on for a G-Star channel leaves no G-Star signalling in its model.</summary>
        [TestMethod]
        public void DataOnAGStarChannelClearsItsSignalling()
        {
            var personality = Personality();
            var set = new ConvSetModel { CurrentPersonalityModel = personality };
            var channel = new ConvChannelModel { CurrentPersonalityModel = personality, ParentModel = set, Signalling = 3 };
            set.ListOfChannelOrGroup.Add(channel);
            new ConvChannelViewModel(channel).Data = true;
            Assert.AreEqual(0, channel.Signalling);
        }

        /// <summary>A saved ARC4 key is the typed key repeated to 16 characters, not the star mask; the key, made from its model, then disposes.</summary>
        [TestMethod]
        public void SavedArc4KeyIsTheTypedKey()
        {
            var personality = Personality();
            PersonalityDistributor.GetBaseParameters();
            var key = new DigitalVoiceOptionARC4Key(new DigitalVoiceARC4KeysModel { CurrentPersonalityModel = personality, ParentModel = new DigitalVoiceOptionsModel() });
            key.ARC4KeyValue = "ab12";
            key.SaveKey();
            Assert.AreEqual("AB12AB12AB12AB12", key.ARC4KeyValue);
            key.Dispose();
        }

        /// <summary>
        /// A duplicated IDEN entry is in the set's model, so it is saved; an add refused at the set's
        /// sixteen entries gives import no entry (AddData is null), not the last entry to overwrite.
        /// </summary>
        [TestMethod]
        public void DuplicatedIdenEntryIsInTheSetModel()
        {
            var personality = Personality();
            personality.PersonalitySynopsisModel = new PersonalitySynopsisViewModel { ActiveRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel { RadioID = (int)Radios.ID_XL200_Radio } };
            var set = new DefaultChannelIdenSetModel { CurrentPersonalityModel = personality };
            var idenSet = new IdenSetViewModel(set);
            var entry = new DefaultChannelIdenElementModel { CurrentPersonalityModel = personality, ParentModel = set };
            set.ListOfChannelOrGroup.Add(entry);
            idenSet.IdenChannels.Add(new IdenElementViewModel(entry));
            idenSet.SelectedIdenChannel = (IdenElementViewModel)idenSet.IdenChannels[0];
            idenSet.OnDuplicate(null);
            Assert.AreEqual(2, set.ListOfChannelOrGroup.Count);
            Assert.AreSame(set, set.ListOfChannelOrGroup[1].ParentModel);

            while (idenSet.IdenChannels.Count < 16)
                idenSet.OnDuplicate(null);
            Assert.IsNull(idenSet.AddData());
        }

        /// <summary>
        /// A P25 group set refreshed from its global copy keeps its own group, with the copy's
        /// values and its own record ID.
        /// </summary>
        [TestMethod]
        public void RefreshedP25GroupSetKeepsItsGroupsAndTheirIds()
        {
            var personality = Personality();
            personality.PersonalitySynopsisModel = new PersonalitySynopsisViewModel { ActiveRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel { RadioID = (int)Radios.ID_XL200_Radio } };
            personality.PersonalityEventAggregator = new RPMEventAggregator();
            P25GroupSet Set(string longName, int refId)
            {
                var model = new P25GroupSetModel { CurrentPersonalityModel = personality };
                var group = new P25GroupModel { CurrentPersonalityModel = personality, ParentModel = model, Order = "1", RefID = refId, LongName = longName };
                model.ListOfChannelOrGroup.Add(group);
                var groupSet = new P25GroupSet(model);
                groupSet.P25Groups.Add(new P25Group(group));
                return groupSet;
            }
            var set = Set("NORTH", 11);
            var kept = (P25GroupModel)set.CurrentP25GroupSetModel.ListOfChannelOrGroup[0];
            new BaseSetsViewModel(personality, null).CopyP25GroupSet(set, Set("SOUTH", 22), System.IO.Path.GetTempPath());
            CollectionAssert.AreEqual(new[] { kept }, set.CurrentP25GroupSetModel.ListOfChannelOrGroup);
            Assert.AreEqual(11, kept.RefID);
            Assert.AreEqual("SOUTH", kept.LongName);
        }

        /// <summary>The priority 2 group's name reads as the set lists it ("Order  Name") and, written back, finds its group.</summary>
        [TestMethod]
        public void Priority2GroupNameWrittenBackFindsItsGroup()
        {
            var personality = Personality();
            personality.PersonalitySynopsisModel = new PersonalitySynopsisViewModel { ActiveRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel { RadioID = (int)Radios.ID_XL200_Radio } };
            personality.PersonalityEventAggregator = new RPMEventAggregator();
            var model = new P25GroupSetModel { CurrentPersonalityModel = personality };
            var group = new P25GroupModel { CurrentPersonalityModel = personality, ParentModel = model, Order = "1", Name = "NORTH" };
            model.ListOfChannelOrGroup.Add(group);
            var set = new P25GroupSet(model);
            set.P25Groups.Add(new P25Group(group));
            set.SelectedPriority2GroupData = group;
            CollectionAssert.Contains(set.P25Priority2GroupsNames, set.SelectedPriority2GroupName);
            set.SelectedPriority2GroupName = set.SelectedPriority2GroupName;
            Assert.AreSame(set.P25Groups[0], set.SelectedPriority2Group);
        }

        /// <summary>Closes every dialog with nothing chosen, so a Yes/No prompt reads as No.</summary>
        class NoWindows : IDockAwareWindowManagers
        {
            public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null) => false;
            public void ShowDockedWindow(object viewModel, object context, ValueType selectWhenShown, string location, string name) { }
            public void ShowFloatingWindow(object viewModel, object context, ValueType selectWhenShown) { }
            public void ShowDocumentWindow(object viewModel, object context, ValueType selectWhenShown, ValueType close, string name) { }
            public void ActivatePanes(object viewModel) { }
            public void SetTabHeader(string context, string error) { }
            public void Activate(object panel) { }
        }

        /// <summary>
        /// During an import, a network name that the user, asked whether the global list becomes
        /// local, does not take is dropped, and error updates are on again after it.
        /// </summary>
        [TestMethod]
        public void NetworkNameNotTakenDuringImportLeavesErrorUpdatesOn()
        {
            var personality = Personality();
            var networks = new P25NetworksViewModel(false) { Scope = true, Baselist = new BaseList() };
            var model = new P25NetworkModel { CurrentPersonalityModel = personality, ParentModel = new P25NetworksModel { CurrentPersonalityModel = personality }, Name = "NORTH" };
            var network = new P25NetworkViewModel(model) { ParentObject = networks };
            PersonalityDistributor._windowManager = new NoWindows();
            ImportViewModel.ImportInitiated = true;
            try { network.Name = "SOUTH"; }
            finally
            {
                ImportViewModel.ImportInitiated = false;
                PersonalityDistributor._windowManager = null;
                typeof(RPMMessageBox).GetField("_windowManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            Assert.AreEqual("NORTH", network.Name);
            Assert.IsTrue(personality.isErrorUIUpdateNeeded);
        }

        /// <summary>
        /// A network made from a name and its IDs, before it has a model, keeps the IDs, and a blank
        /// name keeps its name; IDs typed with a "0x" prefix and no decimal half keep their hex.
        /// </summary>
        [TestMethod]
        public void NetworkNamesAndIdsAreKept()
        {
            Personality();
            var named = new P25NetworkViewModel("north", "1A", "2B");
            named.Name = " ";
            Assert.AreEqual("NORTH", named.Name);
            Assert.AreEqual("0x1A/26", named.WacnHexBase);
            Assert.AreEqual("0x2B/43", named.SystemIDHexBase);
            Assert.AreEqual("0xFFFFF/1048575", new P25NetworkViewModel("south", 1048575, 4095).WacnHexBase);

            var personality = Personality();
            var network = new P25NetworkViewModel(new P25NetworkModel { CurrentPersonalityModel = personality, ParentModel = new P25NetworksModel { CurrentPersonalityModel = personality } });
            network.SystemIDHexBase = "0x1A";
            network.WacnHexBase = "0x2B";
            Assert.AreEqual("26", network.SystemId);
            Assert.AreEqual("43", network.Wacn);
        }

        /// <summary>A value missing from a system's 0-ended array is not found; nothing past the 0 is read.</summary>
        [TestMethod]
        public unsafe void ValueMissingFromAZeroEndedArrayIsNotFound()
        {
            var system = new BaseSystem(new TrunkSystemModel { CurrentPersonalityModel = Personality() });
            uint* values = stackalloc uint[] { 5, 7, 0, 9 };
            Assert.AreEqual(1, system.FindUintArrayIndex(values, 7));
            Assert.AreEqual(-1, system.FindUintArrayIndex(values, 9));
        }

        /// <summary>A folder on a network share keeps its leading double backslash.</summary>
        [TestMethod]
        public void NetworkShareFolderKeepsItsPrefix()
        {
            var directories = new DefaultDirectoriesViewModel { GlobalSetsDir = @"\\server\share\sets" };
            Assert.AreEqual(@"\\server\share\sets", directories.GlobalSetsDir);
        }
    }
}
