/*
 * Tests a zone knob's defaults and how it accepts or rejects system and channel selections. The
 * first namespace holds minimal implementations of the personality synopsis, band split and radio
 * frequency interfaces. They form a chain: TempSynopsisModel owns a TempBandSplitModel with
 * RadioID 146, and a TempBandSplitDefinition whose TempRadioFrequency holds transmit and receive
 * bounds. Both tests set Translator.Translate first and attach a TempSynopsisModel to a
 * PersonalityModel. RangeChecks then runs the same three-step pattern for five system and channel
 * kinds: select a valid pair, select a rejected system, then select a rejected channel.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;
using RPM2_Model;

namespace RPM2.Tests
{
    /// <summary>
    /// Only ActiveRadioTypeBandSplit, AddedRadioBandSplitDefinitionForModel and SelectedRadioType
    /// are backed by fields. SelectedRadiosBandSplitsForModel throws on both get and set, so a test
    /// fails with NotImplementedException if the code it calls reads that collection.
    /// </summary>
    class TempSynopsisModel : IPersonalitySynopsis
    {
        /// <summary>
        /// Created in the constructor, so ActiveRadioTypeBandSplit returns a usable object until
        /// someone assigns null. The tests write RadioID through it.
        /// </summary>
        IRadioBandSplitDefinitionViewModel _bandsplitinfo;
        IAddedRadioBandSplitDefinitionsViewModel _bandsplitdefinition;
        /// <summary>
        /// Starts as string.Empty rather than null. The property is typed object, so any value can
        /// be assigned later.
        /// </summary>
        object _selectedRadioType;

        internal TempSynopsisModel()
        {
            _bandsplitinfo = new TempBandSplitModel();
            _bandsplitdefinition = new TempBandSplitDefinition();
            _selectedRadioType = string.Empty;
        }

        /// <summary>
        /// Throws on get and set.
        /// </summary>
        public ObservableCollection<IRadioBandSplitDefinitionViewModel> SelectedRadiosBandSplitsForModel
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public IRadioBandSplitDefinitionViewModel ActiveRadioTypeBandSplit
        {
            get => _bandsplitinfo;
            set => _bandsplitinfo = value;
        }

        public IAddedRadioBandSplitDefinitionsViewModel AddedRadioBandSplitDefinitionForModel
        {
            get => _bandsplitdefinition;
            set => _bandsplitdefinition = value;
        }

        public object SelectedRadioType
        {
            get => _selectedRadioType;
            set => _selectedRadioType = value;
        }
    }

    /// <summary>
    /// RadioID is the only member backed by a field. RadioName, IsEnabled and the collection and
    /// frequency members all throw. Code that reads anything but RadioID from this object therefore
    /// ends in NotImplementedException.
    /// </summary>
    class TempBandSplitModel : IRadioBandSplitDefinitionViewModel
    {
        private int _radioID;

        internal TempBandSplitModel()
        {
            // This default equals the value both tests assign again. Their explicit assignments
            // therefore leave RadioID at 146.
            _radioID = 146;
        }

        public string RadioName
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public int RadioID
        {
            get => _radioID;
            set { _radioID = value; }
        }

        public bool IsEnabled
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public ObservableCollection<string> EffectiveBandSplit
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public ObservableCollection<IRadioFrequency> RadioFrequencyListForModel
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public IRadioFrequency SelectedRadioFrequencyForModel
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }
    }
    /// <summary>
    /// EffectiveBandSplitForModel is backed by a field, while CollectionMode throws on get and set.
    /// </summary>
    class TempBandSplitDefinition : IAddedRadioBandSplitDefinitionsViewModel
    {
        private IRadioFrequency _radiofreq;

        internal TempBandSplitDefinition()
        {
            // Each instance builds its own TempRadioFrequency. Changing TxLow through one synopsis
            // therefore never alters another synopsis's bounds.
            _radiofreq = new TempRadioFrequency();
        }

        public AddedRadioCollectionType CollectionMode
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public IRadioFrequency EffectiveBandSplitForModel
        {
            get => _radiofreq;
            set => _radiofreq = value;
        }
    }
    /// <summary>
    /// Stores transmit and receive bounds as ulong values and exposes double views of them, plus an
    /// enabled flag.
    /// </summary>
    class TempRadioFrequency : IRadioFrequency
    {
        private ulong _txLow;
        private ulong _txHigh;
        private ulong _rxLow;
        private ulong _rxHigh;
        private Boolean _isEnabled;

        internal TempRadioFrequency()
        {
            // Transmit and receive both start with low 136 and high 941, and the frequency starts
            // enabled. Low is below high in both ranges.
            _txLow = 136;
            _txHigh = 941;
            _rxLow = 136;
            _rxHigh = 941;
            _isEnabled = true;
        }

        public ulong TxLow
        {
            get => _txLow;
            set => _txLow = value;
        }
        public ulong TxHigh
        {
            get => _txHigh;
            set => _txHigh = value;
        }
        public ulong RxLow
        {
            get => _rxLow;
            set => _rxLow = value;
        }
        public ulong RxHigh
        {
            get => _rxHigh;
            set => _rxHigh = value;
        }
        /// <summary>
        /// Each Dbl property converts the stored field on every read, so it follows later setter
        /// calls. For example, after TxLow = 150, TxLowDbl returns 150.0. A ulong converts to
        /// double exactly only up to 2^53, and larger values are rounded.
        /// </summary>
        public double TxLowDbl => (double)_txLow;
        public double TxHighDbl => (double)_txHigh;
        public double RxLowDbl => (double)_rxLow;
        public double RxHighDbl => (double)_rxHigh;
        public bool IsEnabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }
    }
}

namespace RPM2.Tests.Zones
{
    /// <summary>
    /// Covers both ZoneKnobModel defaults and range checks. Each test builds its own
    /// PersonalityModel, so no state carries over between tests.
    /// </summary>
    [TestClass]
    public class ZoneKnobModelTest
    {
        /// <summary>
        /// The personality model and synopsis are set up here, but the knob is created with new
        /// ZoneKnobModel() instead of through AddKnob. The assertions therefore show the knob's
        /// state before it belongs to any zone.
        /// </summary>
        [TestMethod]
        public void Initialization()
        {
            // arrange
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel tmpModel = new PersonalityModel();
            TempSynopsisModel tmpPersonality = new TempSynopsisModel();
            // Setting RadioID before attaching the synopsis gives the same result as the reverse
            // order used in RangeChecks. Both write to the one TempBandSplitModel object that the
            // synopsis holds.
            tmpPersonality.ActiveRadioTypeBandSplit.RadioID = 146;
            tmpModel.PersonalitySynopsisModel = tmpPersonality;
            // act
            ZoneKnobModel knob1 = new ZoneKnobModel();
            // assert
            Assert.AreEqual<string>("Zone Knob", knob1.ElementName);
            // A fresh knob has no system or channel selected. Its reference numbers are 0, and the
            // other test relies on that same pairing of null selection and zero reference.
            Assert.AreEqual<SystemModel>(null, knob1.SelectedSystem);
            Assert.AreEqual<ChildDataElementModel>(null, knob1.SelectedChannel);
            Assert.AreEqual<int>(0, knob1.SelectedChannelRef);
            Assert.AreEqual<int>(0, knob1.SelectedSystemRef);
        }
        /// <summary>
        /// For each system kind, the test checks three steps. First, a system and channel added
        /// through tmpModel are accepted. Next, a directly constructed system is rejected. Finally,
        /// a directly constructed channel is rejected while a valid system stays selected.
        /// </summary>
        [TestMethod]
        public void RangeChecks()
        {
            // arrange
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel tmpModel = new PersonalityModel();
            TempSynopsisModel tmpPersonality = new TempSynopsisModel();
            tmpModel.PersonalitySynopsisModel = tmpPersonality;
            tmpPersonality.ActiveRadioTypeBandSplit.RadioID = 146;
            // AddKnob places the knob in tmpZone. The "as" cast yields null if AddKnob returns
            // another type, and the first use of knob1 would then throw NullReferenceException.
            ZoneModel tmpZone = tmpModel.AddZone<ZoneModel>("ZoneMod", true);
            ZoneKnobModel knob1 = tmpModel.AddKnob<ZoneKnobModel>(tmpZone, true) as ZoneKnobModel;

            // Test EDACSSystem and EdacsGroup range checks
            EDACSSystemModel tmpEdacs1 = new EDACSSystemModel();
            EdacsGroupModel tmpEdacsGroup1 = new EdacsGroupModel();
            // The accepted path builds the system through AddSystem, then a group set through
            // AddSet and a group inside that set through AddChannel. Linking the set to the system
            // then lets the group belong to the system.
            EDACSSystemModel tmpEdacs2 = tmpModel.AddSystem<EDACSSystemModel>("EDACS", true) as EDACSSystemModel;
            tmpEdacs2.Type = ModelSystemType.TRUNKED;
            EdacsGroupSetModel tmpEdacsGroupSet = tmpModel.AddSet<EdacsGroupSetModel>("EDACSG") as EdacsGroupSetModel;
            EdacsGroupModel tmpEdacsGroup2 =
                tmpModel.AddChannel<EdacsGroupModel>(tmpEdacsGroupSet) as EdacsGroupModel;
            // Order is a string. Each block uses a different value, from "1" to "5", and a
            // different name.
            tmpEdacsGroup2.Order = "1";
            tmpEdacsGroup2.Name = "EDACSGRP";
            // The set is linked before any selection is made on the knob. The system is then
            // selected before its channel.
            tmpEdacs2.GroupSet = tmpEdacsGroupSet;
            // Configure a valid zone--succeeds
            knob1.SelectedSystem = tmpEdacs2;
            knob1.SelectedChannel = tmpEdacsGroup2;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannelRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannel.RefID);
            // Configure an invalid system--fails
            knob1.SelectedSystem = tmpEdacs1;
            Assert.IsNotNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedSystem);
            Assert.AreEqual<int>(0, knob1.SelectedSystemRef);
            // Add a valid zone, but with an invalid channel--fails
            knob1.SelectedSystem = tmpEdacs2;
            knob1.SelectedChannel = tmpEdacsGroup1;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNotNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedChannel);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreEqual<int>(0, knob1.SelectedChannelRef);

            // Test EDACSIPSystem and EdacsIpGroup range checks
            EDACSIPSystemModel tmpEdacsIP1 = new EDACSIPSystemModel();
            EdacsIpGroupModel tmpEdacsIpGroup1 = new EdacsIpGroupModel();
            EDACSIPSystemModel tmpEdacsIP2 = tmpModel.AddSystem<EDACSIPSystemModel>("EDACSIP", true) as EDACSIPSystemModel;
            tmpEdacsIP2.Type = ModelSystemType.EASYS;
            EdacsIpGroupSetModel tmpEdacsIpGroupSet = tmpModel.AddSet<EdacsIpGroupSetModel>("EDACSIPG") as EdacsIpGroupSetModel;
            EdacsIpGroupModel tmpEdacsIpGroup2 =
                tmpModel.AddChannel<EdacsIpGroupModel>(tmpEdacsIpGroupSet) as EdacsIpGroupModel;
            tmpEdacsIpGroup2.Order = "2";
            tmpEdacsIpGroup2.Name = "EDACSIPGRP";
            tmpEdacsIP2.GroupSet = tmpEdacsIpGroupSet;
            // Configure a valid zone--succeeds
            knob1.SelectedSystem = tmpEdacsIP2;
            knob1.SelectedChannel = tmpEdacsIpGroup2;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannelRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannel.RefID);
            // Configure an invalid system--fails
            knob1.SelectedSystem = tmpEdacsIP1;
            Assert.IsNotNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedSystem);
            Assert.AreEqual<int>(0, knob1.SelectedSystemRef);
            // Add a valid zone, but with an invalid channel--fails
            knob1.SelectedSystem = tmpEdacsIP2;
            knob1.SelectedChannel = tmpEdacsIpGroup1;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNotNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedChannel);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreEqual<int>(0, knob1.SelectedChannelRef);

            // Test P25TrunkSystem and P25Group range checks
            P25TrunkSystemModel tmpP25Trunk1 = new P25TrunkSystemModel();
            P25GroupModel tmpP25Group1 = new P25GroupModel();
            P25TrunkSystemModel tmpP25Trunk2 = tmpModel.AddSystem<P25TrunkSystemModel>("P25TRK", true) as P25TrunkSystemModel;
            tmpEdacsIP2.Type = ModelSystemType.P25TRKSYS;
            P25GroupSetModel tmpP25GroupSet = tmpModel.AddSet<P25GroupSetModel>("P25GRP") as P25GroupSetModel;
            P25GroupModel tmpP25Group2 =
                tmpModel.AddChannel<P25GroupModel>(tmpP25GroupSet) as P25GroupModel;
            tmpP25Group2.Order = "3";
            tmpP25Group2.Name = "P25GRP";
            tmpP25Trunk2.GroupSet = tmpP25GroupSet;
            // Configure a valid zone--succeeds
            knob1.SelectedSystem = tmpP25Trunk2;
            knob1.SelectedChannel = tmpP25Group2;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannelRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannel.RefID);
            // Configure an invalid system--fails
            knob1.SelectedSystem = tmpP25Trunk1;
            Assert.IsNotNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedSystem);
            Assert.AreEqual<int>(0, knob1.SelectedSystemRef);
            // Add a valid zone, but with an invalid channel--fails
            knob1.SelectedSystem = tmpP25Trunk2;
            knob1.SelectedChannel = tmpP25Group1;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNotNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedChannel);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreEqual<int>(0, knob1.SelectedChannelRef);

            // Test P25ConvSystem and P25ConvChannel range checks
            P25ConvSystemModel tmpP25Conv1 = new P25ConvSystemModel();
            P25ConvChannelModel tmpP25ConvChannel1 = new P25ConvChannelModel();
            P25ConvSystemModel tmpP25Conv2 = tmpModel.AddSystem<P25ConvSystemModel>("P25CONV", true) as P25ConvSystemModel;
            tmpP25Conv2.Type = ModelSystemType.P25CONVSYS;
            P25ConvSetModel tmpP25ConvSet = tmpModel.AddSet<P25ConvSetModel>("P25CONVSET") as P25ConvSetModel;
            P25ConvChannelModel tmpP25ConvChannel2 =
                tmpModel.AddChannel<P25ConvChannelModel>(tmpP25ConvSet) as P25ConvChannelModel;
            tmpP25ConvChannel2.Order = "4";
            tmpP25ConvChannel2.Name = "P25CONVCHAN";
            tmpP25Conv2.P25ConvSet = tmpP25ConvSet;
            // Configure a valid zone--succeeds
            knob1.SelectedSystem = tmpP25Conv2;
            knob1.SelectedChannel = tmpP25ConvChannel2;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannelRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannel.RefID);
            // Configure an invalid system--fails
            knob1.SelectedSystem = tmpP25Conv1;
            Assert.IsNotNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedSystem);
            Assert.AreEqual<int>(0, knob1.SelectedSystemRef);
            // Add a valid zone, but with an invalid channel--fails
            knob1.SelectedSystem = tmpP25Conv2;
            knob1.SelectedChannel = tmpP25ConvChannel1;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNotNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedChannel);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreEqual<int>(0, knob1.SelectedChannelRef);

            // Test ConvSystem and ConvChannel range checks
            ConvSystemModel tmpConv1 = new ConvSystemModel();
            ConvChannelModel tmpConvChannel1 = new ConvChannelModel();
            ConvSystemModel tmpConv2 = tmpModel.AddSystem<ConvSystemModel>("CONV", true) as ConvSystemModel;
            tmpConv2.Type = ModelSystemType.CONVENTIONAL;
            ConvSetModel tmpConvSet = tmpModel.AddSet<ConvSetModel>("CONVSET") as ConvSetModel;
            ConvChannelModel tmpConvChannel2 =
                tmpModel.AddChannel<ConvChannelModel>(tmpConvSet) as ConvChannelModel;
            tmpConvChannel2.Order = "5";
            tmpConvChannel2.Name = "CONVCHAN";
            tmpConv2.ConvSet = tmpConvSet;
            // Configure a valid zone--succeeds
            knob1.SelectedSystem = tmpConv2;
            knob1.SelectedChannel = tmpConvChannel2;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannelRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedChannel.RefID);
            // Configure an invalid system--fails
            knob1.SelectedSystem = tmpConv1;
            Assert.IsNotNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedSystem);
            Assert.AreEqual<int>(0, knob1.SelectedSystemRef);
            // Add a valid zone, but with an invalid channel--fails
            knob1.SelectedSystem = tmpConv2;
            knob1.SelectedChannel = tmpConvChannel1;
            Assert.IsNull(knob1.HasPropertyError("SelectedSystem"));
            Assert.IsNotNull(knob1.HasPropertyError("SelectedChannel"));
            Assert.IsNull(knob1.SelectedChannel);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystemRef);
            Assert.AreNotEqual<int>(0, knob1.SelectedSystem.RefID);
            Assert.AreEqual<int>(0, knob1.SelectedChannelRef);
        }
    }
}
