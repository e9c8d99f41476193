/*
 * Keeps a P25 trunk system view model in step with the sets, networks, conventional systems,
 * encryption data configurations and preferred system tables it references, by handling
 * event-aggregator messages about them. Most handlers first check that the message concerns the
 * object this system currently holds. If it does, they assign that same object back through its
 * property, which re-runs the setter's validation and change notification. Several handlers set
 * _validationFlag to true around that assignment, so setters raise NotifyOfPropertyChange rather
 * than RaisePropertyChanged, then set it back to false. AddSetData turns the system into an
 * ordered list of strings for reports, where each value's position decides its column.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public partial class P25TrunkSystem : TrunkSystem, IHandle<ConvSystem>, IHandle<P25ConvSystem>, 
        IHandle<TrunkSetViewModel>, IHandle<P25GroupSet>, IHandle<IdenSetViewModel>,
        IHandle<IndividualCallSet>, IHandle<PhoneCallSet>, IHandle<P25NetworkViewModel>,
        IHandle<AddedRadioBandSplitDefinitionsViewModel>, IHandle<VACFileChangeMode>, 
        IHandle<P25NetworksEventAggregator>, IHandle<P25SystemAndWanChangedEventAggregator>,
        IHandle<EDataConfiguration>, IHandle<EDataConfigurationsViewModel>,
        IHandle<PreferredSysTableEvent>, IHandle<P25TrunkSystem>, IHandle<SystemScanOptPriorityScan>,
        IHandle<P25TrunkCustomConvCheckEA>
    {
        /// <summary>
        /// Used to refresh the Properity when saving SYV file.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel def)
        {
            // The base-class properties are refreshed first. Then every property here whose value
            // depends on the active radio type or band split is notified, so bindings read it
            // again after the radio definitions change. Two of the names are passed as strings,
            // one of them a dotted path to a collection's Count.
            base.ReTriggerBaseProperty(def);
            NotifyOfPropertyChange(() => IsVAOptEnable);
            NotifyOfPropertyChange(() => IsEditable);
            NotifyOfPropertyChange(() => TrunkSet);
            NotifyOfPropertyChange(() => IsTrunkSetEditable);
            NotifyOfPropertyChange(() => IsGroupSetEditable);
            NotifyOfPropertyChange(() => IsIDENSetEditable);
            NotifyOfPropertyChange(() => RoamingEnhancedCC);
            NotifyOfPropertyChange(() => IsEncryptionDataConfigEnable);
            NotifyOfPropertyChange(() => IsEDataConfigEnabled);
            NotifyOfPropertyChange(() => IsEncryptionDataConfigEnable);
            NotifyOfPropertyChange(() => IsPowerVisible);
            NotifyOfPropertyChange(() => IsLCDDisplayEnabled);
            NotifyOfPropertyChange(() => IsControlChannelModulationEnable);
            NotifyOfPropertyChange(() => IsDaytonaRadioType);
            NotifyOfPropertyChange(() => TDMACapable);
            NotifyOfPropertyChange(() => IsKeystoreEnabled);
            NotifyOfPropertyChange(() => LinkLayerAuthEnable);
            NotifyOfPropertyChange(() => IsSupportedRadioType);
            NotifyOfPropertyChange(() => IsAutoRegistrationEnabled);
            NotifyOfPropertyChange(() => IsHomeP25WANEditable);
            NotifyOfPropertyChange(() => IsLoginRequired);
            NotifyOfPropertyChange("EnableRadioAndMiscInfoIcon");
            NotifyOfPropertyChange("SelectedSystemsScannedandProtected.Count");
            NotifyOfPropertyChange(() => SystemsScannedandProtected);
            NotifyOfPropertyChange(() => ShowNoSystemScanInfoIcon);
            NotifyOfPropertyChange(() => ShowSystemScanInfoIcon);
            NotifyOfPropertyChange(() => IsScanPrioritySystem);
            NotifyOfPropertyChange(() => IsP25conventionalFallbackEnabled);
            NotifyOfPropertyChange(() => IsP25WANEditable);
            NotifyOfPropertyChange(() => VRActivation);
            NotifyOfPropertyChange(() => RoamingEnhancedCCHasErrors);
            NotifyOfPropertyChange(() => IsBeonSystemEnable);
            NotifyOfPropertyChange(() => ValidateBandHunt);
            NotifyOfPropertyChange(() => IsTDMACapableEnabled);
            NotifyOfPropertyChange(() => VDOCCapable);
            NotifyOfPropertyChange(() => RoamingFixedProScan);
            NotifyOfPropertyChange(() => IsConfirmedTXEnable);
            NotifyOfPropertyChange(() => IsAdaptiveFilterEnabled);
            NotifyOfPropertyChange(() => IsRadioUnitMonitorEnabled);
            NotifyOfPropertyChange(() => IsDaytonaRadioType);
            NotifyOfPropertyChange(() => RTTRetries);
            NotifyOfPropertyChange(() => ERTTRetries);
        }

        /// <summary>
        /// Validating the P25Trunk Custom Conventional Name Check
        /// </summary>
        public virtual void Handle(P25TrunkCustomConvCheckEA customConvCheck)
        {
            // The message carries nothing used here. It only makes the model check its roaming
            // field again.
            CurrentP25TrunkSystemModel.ValidateRoamingField();
        }
        public virtual void Handle(SystemScanOptPriorityScan message)
        {
            // The scan-priority selection is set to null only when one exists, so the setter does
            // not run when there is nothing to clear. IsScanPrioritySystem is notified in both
            // cases.
            if (SelectedScanPrioritySystem != null)
            {
                SelectedScanPrioritySystem = null;
            }
            NotifyOfPropertyChange(() => IsScanPrioritySystem);
        }
        public virtual void Handle(P25TrunkSystem sys)
        {
            // Assigning the selected scan-priority system to itself runs its setter again, so a
            // change to that system is validated and shown. Messages about any other system are
            // ignored.
            if (sys.Equals(SelectedScanPrioritySystem))
            {
                SelectedScanPrioritySystem = SelectedScanPrioritySystem;
            }
        }
        public virtual void Handle(PreferredSysTableEvent _errors)
        {
            // Only tables that belong to this system's PTable are handled. The payload is cast to
            // PreferredSysTable, so any other payload type throws here.
            if (PTable.Contains((PreferredSysTable)_errors.PreffredTable))
            {
                // The count is reset, and then each table that has errors overwrites it. The
                // result is therefore the error count of the last such table in PTable order, not
                // a total. For example, tables with 2, 0 and 3 errors give 3, and tables with 2, 0
                // and 0 give 2. The count stays 0 only when no table has errors.
                P25PrefTableErrorsCount = 0;
                foreach (PreferredSysTable bx in PTable)
                {
                    if (bx.PreferredTableErrorsCount > 0)
                    {
                        P25PrefTableErrorsCount = bx.PreferredTableErrorsCount;
                    }
                }
                PrefTableErrorsCount = P25PrefTableErrorsCount == 0 ? false : true;
                // This system is published as a message so that subscribers to P25TrunkSystem
                // messages can react to its new error state.
                _eventAggregator.Publish(this);
            }
            // P25TrunkInComplete reads P25PrefTableErrorsCount, so it is notified even when the
            // table did not match.
            NotifyOfPropertyChange(() => P25TrunkInComplete);
        }
        public virtual void Handle(EDataConfigurationsViewModel eDataConfigurationOptionVM)
        {
            // When the edata configs are changed (renamed, deleted etc), update the edata config binding, which will 
            // reselect it as appropriate.
            _validationFlag = true;
            // The flag makes the EDataConfig setter use its NotifyOfPropertyChange path while it
            // is cleared. The flag is reset straight afterwards so later setter calls go back to
            // RaisePropertyChanged.
            EDataConfig = null;
            _validationFlag = false;
        }
        public virtual void Handle(EDataConfiguration eDataConfigurationOption)
        {
            // A null message, or a configuration other than the one held in _eDataConfig, is
            // ignored. The assignment runs while the flag is set, and validation runs only after
            // the flag is reset.
            if (eDataConfigurationOption != null && eDataConfigurationOption.Equals(_eDataConfig))
            {
                _validationFlag = true;
                EDataConfig = eDataConfigurationOption;
                _validationFlag = false;
                ValidateEdataConfig(eDataConfigurationOption);
            }
        }
        public virtual void Handle(P25SystemAndWanChangedEventAggregator P25NwSysWanIdEventAgg)
        {
            // Four conditions must all hold: no personality open is in progress, this system has a
            // WAN, the message's network is that same WAN, and the current personality is set to
            // validate. When they do, a change message carrying this system is published, and the
            // home unit ID is validated again against the stored _HomeIdUnitID.
            if (!PersonalityDistributor._currentPersViewModel.OpenInProgress && P25Wan != null &&
                (P25NwSysWanIdEventAgg != null && P25NwSysWanIdEventAgg.P25Network != null &&
                P25NwSysWanIdEventAgg.P25Network.Equals(P25Wan) && PersonalityDistributor._currentPersViewModel.ToValidate))
            {
                _eventAggregator.Publish(new P25TrunkSysChangedEventAggregator(this));
                ValidateHomeIdUnitID(_HomeIdUnitID);
            }
        }
        public virtual void Handle(P25NetworksEventAggregator P25NwEventAgg)
        {
            // When ClearReference is set, both the WAN and the home-ID WAN references are dropped.
            // Otherwise the networks collection-changed handler runs with null sender and
            // arguments, as if the collection had changed.
            if (P25NwEventAgg.ClearReference)
            {
                P25Wan = null;
                HomeIdP25Wan = null;
            }
            else
            {
                P25NetworksCollection_Changed(null, null);
            }
        }

        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
        }

        public virtual void Handle(P25ConvSystem set)
        {
            // Assigning the same conventional system back makes the priority-system setter
            // validate and notify again. This happens only when the message's system is the one
            // currently selected.
            if (set.Equals(SelectedConvPrioritySystem))
            {
                SelectedConvPrioritySystem = set;
            }
        }
        public virtual void Handle(ConvSystem set)
        {
            // Same re-assignment as the P25 conventional handler, for the general ConvSystem
            // message type.
            if (set.Equals(SelectedConvPrioritySystem))
            {
                SelectedConvPrioritySystem = set;
            }
        }
        public virtual void Handle(IdenSetViewModel set)
        {
            // The IDEN set is assigned back only when the changed set is the one this system uses,
            // which re-runs its setter.
            if (set.Equals(IDenSet))
            {
                IDenSet = set;
            }
        }
        public virtual void Handle(P25NetworkViewModel opt)
        {
            // If the changed network is this system's WAN, the collection-changed handler runs
            // while the flag is set. The home-ID WAN check that follows is separate, so both steps
            // run when the two references point to the same network.
            if (opt.Equals(P25Wan))
            {
                _validationFlag = true;
                P25NetworksCollection_Changed(null, null);
                _validationFlag = false;
            }
            if (opt.Equals(HomeIdP25Wan))
            {
                ValidateHomeIdP25Wan(opt);
            }
        }
        public virtual void Handle(PhoneCallSet set)
        {
            // The phone call set is assigned back only when it is the one this system references.
            if (set.Equals(PCallSet))
            {
                PCallSet = set;
            }
        }
        public virtual void Handle(IndividualCallSet set)
        {
            // The individual call set is assigned back only when it is the one this system
            // references.
            if (set.Equals(ICallSet))
            {
                ICallSet = set;
            }
        }
        public virtual void Handle(P25GroupSet set)
        {
            // The flag is set before the equality check. If the set matches, the GroupSet setter
            // therefore runs in NotifyOfPropertyChange mode, and the flag is cleared either way.
            _validationFlag = true;
            if (set.Equals(GroupSet))
            {
                GroupSet = set;
            }
            _validationFlag = false;
        }
        public virtual void Handle(TrunkSetViewModel set)
        {
            // Same pattern as the group set handler: the TrunkSet setter runs while the flag is
            // set only if the changed set is the one held here.
            _validationFlag = true;
            if (set.Equals(TrunkSet))
            {
                TrunkSet = set;
            }
            _validationFlag = false;
        }
        /// <summary>
        /// Gives true unless both this object and sys are P25 trunk systems with a selected WAN and
        /// they differ in WACN hex, system ID hex or home unit ID. A null sys, a non-trunk system,
        /// or a missing WAN on either side gives true. Unit IDs are compared as parsed integers, so
        /// "0012" and "12" count as equal. Convert.ToInt32 turns a null string into 0 and throws
        /// FormatException on non-numeric text. An object that is not a BaseSystem makes the cast
        /// throw.
        /// </summary>
        public bool IsIdsEqual(object sys)
        {
            bool result = true;
            if (sys != null && ((BaseSystem)sys).Type == SystemType.P25TRKSYS)
            {
                if (SelectedWAN != null && ((P25TrunkSystem)sys).SelectedWAN != null)
                {
                    if (SelectedWAN.WacnHexBase == ((P25TrunkSystem)sys).SelectedWAN.WacnHexBase &&
                        SelectedWAN.SystemIDHexBase == ((P25TrunkSystem)sys).SelectedWAN.SystemIDHexBase &&
                        Convert.ToInt32(HomeIdUnitID) == Convert.ToInt32(((P25TrunkSystem)sys).HomeIdUnitID))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each preferred table's Order becomes its 1-based position as text, padded to at least
        /// two digits. Index 0 becomes "01", index 8 becomes "09", index 9 becomes "10" and index
        /// 99 becomes "100". The position comes from IndexOf, so it relies on PTable's current
        /// order.
        /// </summary>
        public void ResetOrder()
        {
            foreach (PreferredSysTable _pr in PTable)
            {
                if ((PTable.IndexOf(_pr) + 1) >= 10)
                {
                    _pr.Order = Convert.ToString((PTable.IndexOf(_pr)) + 1);
                }
                else
                {
                    _pr.Order = "0" + Convert.ToString((PTable.IndexOf(_pr)) + 1);
                }
            }
        }

        /// <summary>
        /// Populates the parameter list with the relevant data associated with this instance of the class.
        /// </summary>
        public override bool AddSetData(List<string> pSetData)
        {
            // A null list gives false and adds nothing. Otherwise every value is appended in a
            // fixed order and the method returns true. Booleans are written as "TRUE" or "FALSE".
            // Adding, removing or reordering a single Add shifts every later column.
            bool retValue = false;

            if (pSetData != null)
            {
                pSetData.Add(Name);
                // The type column holds the translated text for the "P25TS" key, not a fixed
                // string.
                pSetData.Add(Translate.Translate("P25TS").ToString());
                pSetData.Add(P25WanName);
                pSetData.Add(HomeIdUnitID);
                if (BackLightLED)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (AlertTone)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(MobileRadioOption1);
                // Each delay column is appended only for XL-type radios. Rows for other radio
                // types are therefore four columns shorter from here on, and every later value
                // sits at a different position.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(MobileOption1Delay);
                }
                pSetData.Add(MobileRadioOption2);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(MobileOption2Delay);
                }
                pSetData.Add(PortableRadioOption1);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(PortableOption1Delay);
                }
                pSetData.Add(PortableRadioOption2);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(PortableOption2Delay);
                }
                pSetData.Add(PowerLevel);
                pSetData.Add(TrunkSetName);
                pSetData.Add(GroupSetName);
                pSetData.Add(IdenSetName);
                pSetData.Add(SelectedCustomScanName);
                pSetData.Add(HomeIdP25WanName);
                // An empty string stands in when no VA is selected or its name is empty, which
                // keeps the column present.
                if (SelectedVA != null && !String.IsNullOrEmpty(SelectedVA.Name))
                {
                    pSetData.Add(SelectedVA.Name);
                }
                else
                {
                    pSetData.Add("");
                }

                pSetData.Add(PhoneCallSetName);
                pSetData.Add(IndividualCallSetName);
                // An empty long name is written as a single space, not as an empty string.
                if (String.IsNullOrEmpty(LongName))
                {
                    pSetData.Add(" ");
                }
                else
                {
                    pSetData.Add(LongName);
                }
                pSetData.Add(SelectedConvPrioritySystemName);
                pSetData.Add(SelectedEsk);
                pSetData.Add(SelectedPower);
                pSetData.Add(SelectedLCDDisplay);

                // Each hex field gets a "0x" prefix and is uppercased, so a stored "1a3" is
                // written as "0x1A3".
                pSetData.Add("0x" + SystemNACHex.ToUpper());
                pSetData.Add("0x" + RFSSIDHex.ToUpper());
                pSetData.Add("0x" + SiteIdHex.ToUpper());
                pSetData.Add("0x" + FNELIDHex.ToUpper());
                pSetData.Add(ProVoiceEncType);
                // A missing system default key is written as "0" so the column is never empty.
                if (String.IsNullOrEmpty(SystemDfltKey))
                {
                    pSetData.Add("0");
                }
                else
                {
                    pSetData.Add(SystemDfltKey);
                }
                pSetData.Add(ICallKeyNum);
                pSetData.Add(PCallKeyNum);
                pSetData.Add(AllCallKeyNum);
                if (LinkLayerAuthEnable)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (LinkLayerAuthAuthnFne)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(AutoRegUnitReg);
                if (AutoRegSysDetermined)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(AutoRegTimer);
                if (VidaProvisioningCapable)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(SelectedAdvancedP25UserLogin);
                // A missing password is written as an empty string, which keeps the column in
                // place.
                if (!String.IsNullOrEmpty(Password))
                {
                    pSetData.Add(Password);
                }
                else
                {
                    pSetData.Add("");
                }
                if (P25conventionalFallbackEnable)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(MaximumLCWs);
                pSetData.Add(MinimumLCWs);
                pSetData.Add(P25ConventionalFallbackTrunkSetName);
                pSetData.Add(PTableCount.ToString());
                pSetData.Add(ScannedSystemsCount.ToString());

                if (RoamingFixedProScan)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (RoamingDynamicProScan)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (RoamingEnhancedCC)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(BandHuntStartFreq);
                pSetData.Add(BandHuntEndFreq);
                pSetData.Add(RadioTxtLink);
                pSetData.Add(RadioTxtLinkUDPPort);

                if (EmergencyDisplay)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (EmergencyAudio)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (SendEmergencyAlarm)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (EmergencyUserOnlyClr)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (CCTXRequest)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (VDOCCapable)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (TDMACapable)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (HVDTDMACapable)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (VRActivation)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (LinearSimulcast)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (VoidFailsoft)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (KeybackOnAnn)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (ConfirmedTX)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (RefreshProScanAdjacencyList)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (AdaptiveFilter)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (InBandAlias)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                // Radio types other than the three IDs compared here write the ten portable band
                // limits. Those three write the mobile limits instead. In both cases exactly ten
                // band columns are added.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P25_9000_New)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P25_XL_Multimatrix)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Astro25SPECTRAPurple)))
                {
                    pSetData.Add(Portable_VHFLow);
                    pSetData.Add(Portable_VHFHigh);
                    pSetData.Add(Portable_UHFLow);
                    pSetData.Add(Portable_UHFHigh);
                    pSetData.Add(Portable_700Low);
                    pSetData.Add(Portable_700High);
                    pSetData.Add(Portable_800Low);
                    pSetData.Add(Portable_800High);
                    pSetData.Add(Portable_900Low);
                    pSetData.Add(Portable_900High);
                }
                else
                {
                    pSetData.Add(Mobile_VHFLow);
                    pSetData.Add(Mobile_VHFHigh);
                    pSetData.Add(Mobile_UHFLow);
                    pSetData.Add(Mobile_UHFHigh);
                    pSetData.Add(Mobile_700Low);
                    pSetData.Add(Mobile_700High);
                    pSetData.Add(Mobile_800Low);
                    pSetData.Add(Mobile_800High);
                    //show the correct 900 low and high values in ProgramAllChannels Report
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.P25_9000_New))
                    {
                        pSetData.Add(Mobile_900Low);
                        pSetData.Add(Mobile_900High);
                    }
                    else
                    {
                        // Radio types among the three other than the first one compared use these
                        // two fixed strings in the 900 low and high slots. This keeps the band
                        // block at ten columns.
                        pSetData.Add("2");
                        pSetData.Add("30");
                    }
                }
                // When the not-scanned count is still zero and the personality holds more than one
                // P25 trunk system model, the not-scanned systems are worked out before the count
                // is written. In every other case the stored count is written as it is.
                if (NotScannedCount == 0 && CurrentPersonalityModel.GetSystems<RPM2_Model.P25TrunkSystemModel>().Count > 1)
                {
                    SetNotScannedSystems();
                    pSetData.Add(NotScannedCount.ToString());
                }
                else
                {
                    pSetData.Add(NotScannedCount.ToString());
                }
                pSetData.Add(ScannedCount.ToString());
                
                // An empty scan-priority system name becomes a single space, the same as the long
                // name column.
                if (String.IsNullOrEmpty(SelectedScanPrioritySystemName))
                {
                    pSetData.Add(" ");
                }
                else
                {
                    pSetData.Add(SelectedScanPrioritySystemName);
                }
                if (RadioUnitMonitor)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (BandSpaceTwoPointFive)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (BandSpaceFivePointZero)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (BandSpaceSixPointFive)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(SelectedBeOnSystemName);
                pSetData.Add(EDataConfigName);

                // This writes the 1-based position of this system's model in the personality's
                // SystemsList, so the third entry gives "3". If the model is not in the list, the
                // stored Order is written instead.
                int PriodicityCount = 1;
                if (CurrentPersonalityModel.SystemsList.Contains(CurrentP25TrunkSystemModel))
                {
                    foreach (DataElementModel dataElementModel in CurrentPersonalityModel.SystemsList)
                    {
                        if (dataElementModel.Equals(CurrentP25TrunkSystemModel))
                        {
                            pSetData.Add(Convert.ToString(PriodicityCount));
                            break;
                        }
                        PriodicityCount = PriodicityCount + 1;
                    }
                }
                else
                {
                    pSetData.Add(Convert.ToString(Order));
                }
                pSetData.Add(Convert.ToString(SelectedKeystore));
                // Each of these flags is compared with true explicitly but written the same way as
                // the other booleans.
                if (ConfirmedUnmuteDelay == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (DataInhibit == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (SystemNameToggleWithSiteName == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                // The retry values are passed through as stored strings, with no default for empty
                // values.
                pSetData.Add(RTTRetries);
                pSetData.Add(ERTTRetries);

                if (DefAllSysNever)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (TGDenied == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (EmergencyRegistration)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                retValue = true;
            }

            return retValue;
        }

        #region Properties
        /// <summary>
        /// This value is not written to YAML and is worked out again on each read. It is true for
        /// XL-type radios and for eleven other listed radio IDs.
        /// Handle(AddedRadioBandSplitDefinitionsViewModel) notifies it, because the active radio
        /// type can change.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                return (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.F4000_CEN_1ST)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.F4000_CEND_1ST)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75Railroad)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_100M)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_25P)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75P)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.P25_XL_Multimatrix)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Astro25SPECTRAPurple)));
            }
        }

        [DefaultValue("")]
        public string EfbLowFreq
        {
            get
            {
                return _EfbLowFreq;
            }
            // The field is assigned with no equality check, so every assignment raises a
            // notification. The flag decides which of the two mechanisms is used.
            set
            {
                _EfbLowFreq = value;
                if (_validationFlag)
                    NotifyOfPropertyChange("EfbLowFreq");   //We make sure the properties are updated after viewmodel and personality model updates
                else
                    RaisePropertyChanged("EfbLowFreq");
            }
        }
        [DefaultValue("")]
        public string EfbHighFreq
        {
            get
            {
                return _EfbHighFreq;
            }
            // Follows the same rules as the low-frequency setter.
            set
            {
                _EfbHighFreq = value;
                if (_validationFlag)
                    NotifyOfPropertyChange("EfbHighFreq");   //We make sure the properties are updated after viewmodel and personality model updates
                else
                    RaisePropertyChanged("EfbHighFreq");
            }
        }
        /// <summary>
        /// True when the system has validation errors or the preferred-table error count is
        /// positive. Each read also stores the result in _inComplete.
        /// </summary>
        public bool P25TrunkInComplete
        {
            get
            {
                if (_errors.Count > 0 || this.P25PrefTableErrorsCount > 0)
                {
                    _inComplete = true;
                    return true;
                }
                else
                {
                    _inComplete = false;
                    return false;
                }
            }
        }
        /// <summary>
        /// Each read calls GetTrunkSetCollection to refresh the backing collection before returning
        /// it. The setter discards its value, so the collection only changes through that refresh.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> TrunkSetCollection
        {
            get
            {
                GetTrunkSetCollection();
                return _trunkSetCollection;
            }
            set { }
        }


        /// <summary>
        /// Reading gives the name of the trunk set model in TrunkSetData, or "" when there is none.
        /// </summary>
        [DefaultValue("")]
        public string TrunkSetName
        {
            get
            {
                if (TrunkSetData != null)
                {
                    return ((TrunkSetModel)TrunkSetData).Name;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // Names are resolved only while an import is in progress, and other assignments
                // are ignored. An empty or null name clears the set. Otherwise the first set whose
                // name matches exactly (case-sensitive) is chosen. If no name matches,
                // TrunkSetData stays as it was.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (TrunkSetModel set in CurrentPersonalityModel.GetSets<TrunkSetModel>())
                        {
                            if (set.Name == value)
                            {
                                TrunkSetData = set;
                                break;
                            }
                        }
                    }
                    else
                    {
                        TrunkSetData = null;
                    }
                }
            }
        }

        public object P25ConventionalFallbackTrunkSet
        {
            get
            {
                object theBaseSetViewModel = _p25ConventionalFallbackTrunkSet;

                if (theBaseSetViewModel != null)
                {
                    return theBaseSetViewModel;
                }
                return null;
            }
            set
            {
                // A value that is not a TrunkSetViewModel is first registered as a global set, and
                // the result is used from then on. A null value clears the view-model field but
                // leaves the model's fallback set as it was.
                if (value != null && value.GetType() != typeof(TrunkSetViewModel))
                {
                    value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                }
                object oldSet = _p25ConventionalFallbackTrunkSet;
                _p25ConventionalFallbackTrunkSet = value;
                if (value != null)
                {
                    CurrentP25TrunkSystemModel.P25ConventionalFallbackTrunkSet = (value as TrunkSetViewModel).CurrentTrunkSetModel;
                }
                ValidateP25ConventionalFallbackTrunkSet();
                // Unique-frequency bookkeeping moves from the old set to the new one only when
                // three things hold: fallback is both enabled and allowed, the set really changed,
                // and no personality open is in progress. The old set's entries are removed before
                // the new set's are added.
                if (P25conventionalFallbackEnable && IsP25conventionalFallbackEnabled &&
                    oldSet != value && !PersonalityDistributor._currentPersViewModel.OpenInProgress)
                {
                    RemoveSetInfoFromUniqueFreqColl(oldSet, SetType.P25TrunkSet);
                    AddSetInfoToUniqueFreqColl(value, SetType.P25TrunkSet);
                }
                // The name and scope properties are derived from this set, so they are notified
                // before the set itself.
                NotifyOfPropertyChange(() => P25ConventionalFallbackTrunkSetName);
                NotifyOfPropertyChange(() => P25TrunkSetScope);
                if (_validationFlag)
                    NotifyOfPropertyChange("P25ConventionalFallbackTrunkSet");   //We make sure the properties are updated after viewmodel and personality model updates
                else
                    RaisePropertyChanged("P25ConventionalFallbackTrunkSet");
            }
        }
        #endregion
    }
}
