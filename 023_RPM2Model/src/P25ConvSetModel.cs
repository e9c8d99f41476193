using BusinessEngineRules_Helper;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// Conventional P25 channel set. Holds the band split, the link to a P25 group set, two
    /// priority channels and vote-scan settings, and keeps data errors on them up to date for
    /// display.
    /// </summary>
    public class P25ConvSetModel : SetModel
    {
        #region Private Variables
        private string _votingThershold;
        private bool _voteScan;
        private string _rSSIDelayTime;

        /// <summary>
        /// This is the most channels a set may hold while vote scan is on.
        /// </summary>
        private const int MAX_NUM_VOTESCAN_CHANNELS = 10;
        private P25GroupSetModel _p25GroupSet;
        private int _p25GroupSetRefId;

        private ChildDataElementModel _priority1Channel;
        private ChildDataElementModel _priority2Channel;
        private IPersonalitySynopsis _globalPersonalitySynopsis;
        private BusinessRules _bRule;
        private string _p25GroupName;
        #endregion Private Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="P25ConvSetModel"/> class.
        /// </summary>
        public P25ConvSetModel()
            : base()
        {
            ElementName = "P25 Conventional Frequency";
            Type = ModelSetType.P25CONV;
            // Default values are loaded whenever an instance of the model is created
            SetDefaultValues();
        }

        #region Public Methods

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The threshold and delay are stored as strings, and "0" passes validation when vote
            // scan is on.
            _votingThershold = "0";
            _voteScan = false;
            _rSSIDelayTime = "0";
            _p25GroupName = string.Empty;
        }

        /// <summary>
        /// Runs the xaml bound text box business rules.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base rules run first. Then vote scan is checked before the threshold and delay,
            // because those two depend on it.
            base.RunBusinessRule();
            ValidateVoteScan();
            ValidateVotingThershold();
            ValidateRSSIDelayTime();
            ValidateP25GroupSet();
            ValidateName<P25ConvSetModel>(this);
        }

        /// <summary>
        /// Assigns the reference on id.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // References are rebuilt from the stored id, for example after loading from YAML,
            // where the set itself is not serialized.
            AssignP25GroupSetOnRefID();
        }

        /// <summary>
        /// Validates the name.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="set"></param>
        public override void ValidateName<T>(T set)
        {
            if (CurrentPersonalityModel != null)
            {
                // Names are checked together across conventional and P25 conventional sets, so the
                // two kinds cannot share a name. 8 is passed as ValidateDataElementName expects
                // it.
                var listNames = CurrentPersonalityModel.GetSets<ConvSetModel>().Cast<DataElementModel>().Concat(CurrentPersonalityModel.GetSets<P25ConvSetModel>()).Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, listNames, 8);
            }
        }

        /// <summary>
        /// Assigns the duplicate channel reference.
        /// </summary>
        public override void AssignDuplicateChannelReference()
        {
            // Priority channels are matched again by Order against the current list, so they point
            // at this set's own channel objects. They become null when no channel has that order.
            _priority1Channel = _priority1Channel == null ? null : ListOfChannelOrGroup.Where(a => a.Order == _priority1Channel.Order).FirstOrDefault();
            _priority2Channel = _priority2Channel == null ? null : ListOfChannelOrGroup.Where(a => a.Order == _priority2Channel.Order).FirstOrDefault();

        }
        #endregion Public Methods

        #region Xaml Bound Variables 

        /// <summary>
        /// Gets or sets the band split.
        /// </summary>
        /// <value>
        /// The band split.
        /// </value>
        [CompareProperty("Band Split (MHz)", 2, false, "", "", false)]
        public string BandSplit { get; set; }

        /// <summary>
        /// Gets or sets the name of the p25 group.
        /// </summary>
        /// <value>
        /// The name of the p25 group.
        /// </value>
        [CompareProperty("P25 Group Set", 3, true, "", "", false)]
        public string P25GroupName
        {
            get
            {
                // The linked set's current name wins over the stored name, so renaming the group
                // set shows up here. The stored name is used only when no set is linked.
                if (_p25GroupSet != null)
                {
                    return _p25GroupSet.Name;
                }
                else
                {
                    return _p25GroupName;
                }
            }
            set
            {
                _p25GroupName = value;
            }
        }
        /// <summary>
        /// XAML bound property for display purpose
        /// </summary>
        public string TxMinFreq { get; set; }
        /// <summary>
        /// XAML bound property for display purpose
        /// </summary>
        public string TxMaxFreq { get; set; }
        /// <summary>
        /// XAML bound property for display purpose
        /// </summary>
        public string RxMinFreq { get; set; }
        /// <summary>
        /// XAML bound property for display purpose
        /// </summary>
        public string RxMaxFreq { get; set; }

        /// <summary>
        /// Gets or sets the priority1 channel.
        /// </summary>
        /// <value>
        /// The priority1 channel.
        /// </value>
        [Field(FieldName = "Priority1 Channel", SupportedRadios = ErrorHandlingForRadios.None)]
        public ChildDataElementModel Priority1Channel
        {
            get
            {
                return _priority1Channel;
            }
            set
            {
                _priority1Channel = value;
            }
        }

        /// <summary>
        /// Gets the name of the priority1 channel.
        /// </summary>
        /// <value>
        /// The name of the priority1 channel.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority 1 Channel", 4, true, "", "", false)]
        public string Priority1ChannelName
        {
            get
            {
                if (_priority1Channel != null)
                    return _priority1Channel.Order + " " + _priority1Channel.Name;

                else
                    return string.Empty;
            }

        }

        /// <summary>
        /// Gets or sets the priority2 channel.
        /// </summary>
        /// <value>
        /// The priority2 channel.
        /// </value>
        [Field(FieldName = "Priority2 Channel", SupportedRadios = ErrorHandlingForRadios.None)]
        public ChildDataElementModel Priority2Channel
        {
            get
            {
                return _priority2Channel;
            }
            set
            {
                _priority2Channel = value;
            }
        }

        /// <summary>
        /// Gets the name of the priority2 channel.
        /// </summary>
        /// <value>
        /// The name of the priority2 channel.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority 2 Channel", 5, true, "", "", false)]
        public string Priority2ChannelName
        {
            get
            {
                if (_priority2Channel != null)
                    return _priority2Channel.Order + " " + _priority2Channel.Name;
                else
                    return string.Empty;
            }

        }

        /// <summary>
        /// Gets or sets the p25 group set.
        /// </summary>
        /// <value>
        /// The p25 group set.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "P25 Group Set", SupportedRadios = ErrorHandlingForRadios.None)]
        public P25GroupSetModel P25GroupSet
        {
            set
            {
                // The old and new sets are passed before the field is overwritten, so the handler
                // can move from the previous group set to the new one.
                RegisterEvent(value, _p25GroupSet, ValidateP25GroupSet);
                _p25GroupSet = value;
                if (_p25GroupSet == null)
                {
                    P25GroupName = string.Empty;
                }
                else
                {
                    P25GroupName = _p25GroupSet.Name;
                }
                // The ref id is kept in step with the linked set, and is 0 when no set is linked.
                AssignRefIdOnP25GroupSet();
                // Talk groups on the channels are cleared only when the global changed-flag is
                // set. This keeps a plain reload from wiping valid talk group links.
                if (CommonFunctionalities.IsP25GrpSetChanged)
                {
                    ValidateTalkGroup();
                }
                // This may unlink the set again if it is not in the personality's SetList.
                ValidateP25GroupSet();
                //For changing the P25 group in P25 channel set
                if (CurrentPersonalityModel != null)
                {
                    // Zones and custom scan lists can refer to this set's channels, so they are
                    // revalidated after the group set changes.
                    CurrentPersonalityModel.ValidateZones();
                    CurrentPersonalityModel.ValidateCustomScanChannelList();
                }

            }
            get
            {
                return _p25GroupSet;
            }
        }

        /// <summary>
        /// Gets or sets the p25 group set reference identifier.
        /// </summary>
        /// <value>
        /// The p25 group set reference identifier.
        /// </value>
        public int P25GroupSetRefId
        {
            get
            {
                return _p25GroupSetRefId;
            }
            set
            {
                // Setting the id resolves the linked set straight away. If CurrentPersonalityModel
                // is null, the id is stored but no set is resolved.
                _p25GroupSetRefId = value;
                AssignP25GroupSetOnRefID();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [vote scan].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [vote scan]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Vote Scan", 7, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        [Field(FieldName = "VoteScan", SupportedRadios = ErrorHandlingForRadios.None)]
        public bool VoteScan
        {
            // Vote scan changes the rules for the threshold, the delay, the vote-scan hang time
            // and the P25 trunk systems, so all of them are rechecked here.
            set
            {
                _voteScan = value;
                ValidateVoteScan();
                ValidateVotingThershold();
                ValidateRSSIDelayTime();
                ValidateTimerOptions();
                ValidateSystemsForVoteScan();
            }
            get
            {
                return _voteScan;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show strongest voted chan].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show strongest voted chan]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Show Strongest Voted Chan", 8, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowStrongestVotedChan { get; set; }

        /// <summary>
        /// Gets or sets the voting thershold.
        /// </summary>
        /// <value>
        /// The voting thershold.
        /// </value>
        [CompareProperty("Voting Threshold (dBm)", 9, false, "", "", false)]
        [System.ComponentModel.DefaultValue("0")]
        [Field(FieldName = "Voting Threshold", SupportedRadios = ErrorHandlingForRadios.None)]
        public string VotingThershold
        {
            get
            {
                return _votingThershold;
            }
            set
            {
                _votingThershold = value;
                ValidateVotingThershold();
            }
        }

        /// <summary>
        /// Gets or sets the rssi delay time.
        /// </summary>
        /// <value>
        /// The rssi delay time.
        /// </value>
        [CompareProperty("RSSI Delay Time (ms)", 10, false, "", "", false)]
        [System.ComponentModel.DefaultValue("0")]
        [Field(FieldName = "RSSI Delay Time", SupportedRadios = ErrorHandlingForRadios.None)]
        public string RSSIDelayTime
        {
            get
            {
                return _rSSIDelayTime;
            }
            set
            {
                _rSSIDelayTime = value;
                ValidateRSSIDelayTime();
            }
        }

        /// <summary>
        /// Gets the business rule.
        /// </summary>
        /// <value>
        /// The business rule.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BusinessRules BusinessRule
        {
            get
            {
                // On the global page, the rules are rebuilt on every read from the display
                // frequency strings, which the GlobalPersonalitySynopsis setter fills in.
                if (CurrentPersonalityModel.IsGlobalPage)
                {
                    _bRule = new BusinessRules(_globalPersonalitySynopsis);
                    _bRule.TxMax = Convert.ToDouble(TxMaxFreq);
                    _bRule.RxMax = Convert.ToDouble(RxMaxFreq);
                    _bRule.TxMin = Convert.ToDouble(TxMinFreq);
                    _bRule.RxMin = Convert.ToDouble(RxMinFreq);
                    _bRule.RadioID = RadioId;
                }
                // To change the Personality Synopsis after pasting the P25 conventional
                if(_globalPersonalitySynopsis==null && CurrentPersonalityModel != null && !CurrentPersonalityModel.IsGlobalPage && CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    _bRule = new BusinessRules(CurrentPersonalityModel.PersonalitySynopsisModel);
                    _bRule.TxMax = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                    _bRule.RxMax = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                    _bRule.TxMin = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                    _bRule.RxMin = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                    _bRule.RadioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                }
                // When neither branch applies, the rules built last time are returned, and these
                // may be null.
                return _bRule;
            }
        }

        /// <summary>
        /// Gets or sets the global personality synopsis.
        /// </summary>
        /// <value>
        /// The global personality synopsis.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public override IPersonalitySynopsis GlobalPersonalitySynopsis
        {
            get
            {
                return _globalPersonalitySynopsis;
            }
            set
            {
                _globalPersonalitySynopsis = value;
                _bRule = new BusinessRules(_globalPersonalitySynopsis);
                TxMaxFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl.ToString();
                RxMaxFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl.ToString();
                TxMinFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl.ToString();
                RxMinFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl.ToString();
                RadioId = _globalPersonalitySynopsis.ActiveRadioTypeBandSplit.RadioID;
                // The band split text spans from the Tx minimum to the Rx maximum, each formatted
                // with 5 as the digits argument.
                BandSplit = _bRule.ConvertToDoubleWithDot(Convert.ToString(TxMinFreq), 5) + " - " + _bRule.ConvertToDoubleWithDot(Convert.ToString(RxMaxFreq), 5);
            }
        }


        #endregion Xaml Bound Variables 

        #region Validation

        /// <summary>
        /// Validates the voting thershold.
        /// </summary>
        public void ValidateVotingThershold()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("VotingThershold");
                if (_voteScan)
                {
                    if (VotingThershold != null && VotingThershold != "")
                    {
                        // A threshold of 0 is always accepted. Any other value is checked against
                        // 60 and 122, and it is only checked while vote scan is on.
                        int thershold;
                        if (!int.TryParse(VotingThershold, out thershold) || (thershold != 0 && !BusinessRule.ValidateRange(VotingThershold, 60, 122) && _voteScan))
                        {
                            SetDataError("VotingThershold", string.Format(Translate.Translate("TherSholdToolTip").ToString()), "txtVotingThershold");
                        }
                    }
                    else
                    {
                        // An empty or null threshold is reset to "0" through the field, not the
                        // setter, so this reset does not start another validation pass.
                        _votingThershold = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Validates the RSSI delay time.
        /// </summary>
        public void ValidateRSSIDelayTime()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RSSIDelayTime");
                if (_voteScan)
                {
                    if (RSSIDelayTime != null && RSSIDelayTime != "")
                    {
                        int rssi;
                        bool isNumber = int.TryParse(RSSIDelayTime, out rssi);
                        // The delay must lie between 0 and 255 and be a multiple of 5. For
                        // example, 125 passes, while 127 (not a step of 5) and 260 (too large)
                        // both fail.
                        if (!isNumber || (rssi < 0) || (rssi > 255 && VoteScan == true) || (Convert.ToInt16(rssi) % 5 != 0 && VoteScan == true))
                        {
                            SetDataError("RSSIDelayTime", string.Format(Translate.Translate("RSSIDelayToolTip").ToString()), "txtRSSIDelayTime");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the timer options.
        /// </summary>
        private void ValidateTimerOptions()
        {
            if (CurrentPersonalityModel != null)
            {
                TimerOptionsModel timerOptions = CurrentPersonalityModel.GetOption<TimerOptionsModel>(ViewModelEnum.TimerOptions);
                if (timerOptions != null)
                {
                    // Vote-scan hang time is validated by the timer options, so it is rechecked
                    // whenever vote scan is toggled.
                    timerOptions.ValidateVS_HangTime();
                }
            }
        }

        /// <summary>
        /// Determines whether [is mixed mode].
        /// </summary>
        /// <returns></returns>
        public bool IsMixedMode()
        {
            bool isMixedMode = false;

            // An empty list gives false. When vote scan is on and the list is empty, the loop
            // below runs no iterations, so the result is still false.
            if (ListOfChannelOrGroup == null || ListOfChannelOrGroup.Count == 0)
                isMixedMode = false;

            if (VoteScan)
            {
                bool isNonVoice = false;
                bool isVoice = false;

                // Every item is cast to P25ConvChannelModel. The loop stops at the first point
                // where both a voice and a non-voice channel have been seen.
                foreach (P25ConvChannelModel channelModel in ListOfChannelOrGroup)
                {
                    if (!channelModel.VoiceMode)
                        isNonVoice = true;
                    else if (channelModel.VoiceMode)
                        isVoice = true;

                    if (isNonVoice && isVoice)
                    {
                        isMixedMode = true;
                        break;
                    }
                }
            }
            return isMixedMode;
        }

        /// <summary>
        /// Validates the vote scan.
        /// </summary>
        public void ValidateVoteScan()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("VoteScan");
                // Mixed voice modes are only flagged while vote scan is on, because IsMixedMode
                // returns false otherwise.
                if (IsMixedMode())
                {
                    SetDataError("VoteScan", string.Format(Translate.Translate("ValidateMixedVoiceMode").ToString()), "chkVoteScan");
                }
                else if (VoteScan && ListOfChannelOrGroup.Count >= MAX_NUM_VOTESCAN_CHANNELS + 1)
                {
                    SetDataError("VoteScan", string.Format(Translate.Translate("ValidVoteScanChannel").ToString()), "chkVoteScan");
                }
                if (VoteScan)
                {
                    ValidateCustomScanForVoteScan();
                }
            }

        }

        /// <summary>
        /// Validates the p25 group set.
        /// </summary>
        public void ValidateP25GroupSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("P25GroupSet");
                // A group set that was removed from the personality is dropped here, and its event
                // is unregistered first.
                if (!CurrentPersonalityModel.SetList.Contains(_p25GroupSet))
                {
                    RegisterEvent(null, _p25GroupSet, ValidateP25GroupSet);
                    _p25GroupSet = null;
                }
            }
        }

        /// <summary>
        /// Validates the talk group.
        /// </summary>
        private void ValidateTalkGroup()
        {
            // Every channel with a talk group loses both the talk group and its name, because
            // those talk groups belong to the previous group set.
            ListOfChannelOrGroup.Cast<P25ConvChannelModel>().ToList().Where(a=>a.TalkGroup!=null).ToList().ForEach((a) => { a.TalkGroupName = string.Empty; a.TalkGroup = null; });
           
        }

        /// <summary>
        /// Validates the systems for vote scan.
        /// </summary>
        private void ValidateSystemsForVoteScan()
        {
            if (CurrentPersonalityModel != null)
            {
                foreach (P25TrunkSystemModel item in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                {
                    item.RunBusinessRule();
                }
            }
        }
        #endregion Validation

        #region Entity Framework

        /// <summary>
        /// Assigns the reference identifier on p25 group set.
        /// </summary>
        public void AssignRefIdOnP25GroupSet()
        {
            // 2 - reference to p25groupSet
            _p25GroupSetRefId = _p25GroupSet == null ? 0 : _p25GroupSet.RefID;
        }
        /// <summary>
        /// Assigns the p25 group set on reference identifier.
        /// </summary>
        public void AssignP25GroupSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // If no set has this id, or the match is not a P25GroupSetModel, the "as" cast
                // leaves the link null.
                _p25GroupSet = CurrentPersonalityModel.SetList.Where(a => a.RefID == _p25GroupSetRefId).FirstOrDefault() as P25GroupSetModel;
                RegisterEvent(_p25GroupSet, null, ValidateP25GroupSet);
            }
        }

        #endregion Entity Framework


        /// <summary>
        /// This only asks the personality to refresh its error details for this set, and it does
        /// nothing without a current personality.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
        }
    }

}
