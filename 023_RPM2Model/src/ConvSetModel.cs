using BusinessEngineRules_Helper;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// Represents the conventional set model.
    /// </summary>
    public class ConvSetModel: SetModel
    {
        /// <summary>
        /// The maximum num votescan channels
        /// </summary>
        private const int MAX_NUM_VOTESCAN_CHANNELS = 10;

        /// <summary>
        /// The data CCT
        /// </summary>
        private string _dataCCT = null;

        /// <summary>
        /// The voting thershold
        /// </summary>
        private string _votingThershold = null;

        /// <summary>
        /// The RSSI delay time
        /// </summary>
        private string _rSSIDelayTime = null;

        /// <summary>
        /// The global personality synopsis
        /// </summary>
        private IPersonalitySynopsis _globalPersonalitySynopsis;

        /// <summary>
        /// The b rule
        /// </summary>
        private BusinessRules _bRule = null;

        /// <summary>
        /// The vote scan
        /// </summary>
        private bool _voteScan;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvSetModel"/> class.
        /// </summary>
        public ConvSetModel() : base()
        {
            // Sets the name shown in errors and the set type before the defaults are applied, so
            // later validation sees a fully tagged set.
            ElementName = "Conventional Frequency";
            Type = ModelSetType.CONV;
            SetDefaultValues();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Written straight to the fields so no validator runs while the object is still being
            // built and has no personality attached.
            _votingThershold = "0";
            _rSSIDelayTime = "0";
        }

        /// <summary>
        /// Gets or sets the band split.
        /// </summary>
        /// <value>
        /// The band split.
        /// </value>
        [CompareProperty("Band Split (MHz)", 2)]
        public string BandSplit { get; set; }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>
        /// The Tx minimum frequency
        /// </value>
        public string TxMinFreq { get; set; }

        /// <summary>
        /// Gets or sets the Tx maximum.
        /// </summary>
        /// <value>
        /// The Tx maximum frequency
        /// </value>
        public string TxMaxFreq { get; set; }

        /// <summary>
        /// Gets or sets the Rx minimum.
        /// </summary>
        /// <value>
        /// The Rx minimum frequency
        /// </value>
        public string RxMinFreq { get; set; }

        /// <summary>
        /// Gets or sets the Rx maximum.
        /// </summary>
        /// <value>
        /// The Rx maximum frequency
        /// </value>
        public string RxMaxFreq { get; set; }

        /// <summary>
        /// Gets or sets the radio identifier.
        /// </summary>
        /// <value>
        /// The radio identifier.
        /// </value>
        public override int RadioId { get; set; }

        /// <summary>
        /// Gets or sets the selected priority1 channel.
        /// </summary>
        /// <value>
        /// The selected priority1 channel.
        /// </value>
        public ChildDataElementModel SelectedPriority1Channel { get; set; }

        /// <summary>
        /// Gets the name of the selected priority1 channel.
        /// </summary>
        /// <value>
        /// The name of the selected priority1 channel.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority 1 Channel", 4, true)]
        public string SelectedPriority1ChannelName
        {
            get
            {
                // Gives the comparer an "Order Name" label such as "3 Dispatch", or an empty
                // string when no channel is picked.
                if (SelectedPriority1Channel != null)
                {
                    return SelectedPriority1Channel.Order + " " + SelectedPriority1Channel.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the selected priority2 channel.
        /// </summary>
        /// <value>
        /// The selected priority2 channel.
        /// </value>
        public ChildDataElementModel SelectedPriority2Channel { get; set; }

        /// <summary>
        /// Gets the name of the selected priority2 channel.
        /// </summary>
        /// <value>
        /// The name of the selected priority2 channel.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority 2 Channel", 5, true)]
        public string SelectedPriority2ChannelName
        {
            get
            {
                if (SelectedPriority2Channel != null)
                {
                    return SelectedPriority2Channel.Order + " " + SelectedPriority2Channel.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the selected alternate PTT channel.
        /// </summary>
        /// <value>
        /// The selected alternate PTT channel.
        /// </value>
        public ChildDataElementModel SelectedAlternatePTTChannel { get; set; }

        /// <summary>
        /// Gets the name of the selected alternate PTT channel.
        /// </summary>
        /// <value>
        /// The name of the selected alternate PTT channel.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Alternate PTT Channel", 6, true)]
        public string SelectedAlternatePTTChannelName
        {
            get
            {
                if (SelectedAlternatePTTChannel != null)
                {
                    return SelectedAlternatePTTChannel.Order + " " + SelectedAlternatePTTChannel.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the data CCT.
        /// </summary>
        /// <value>
        /// The data CCT.
        /// </value>
        [CompareProperty("Data CCT", 7)]
        [DefaultValue("0")]
        [Field(FieldName = "Data CCT", SupportedRadios = ErrorHandlingForRadios.XL)]
        public string DataCCT
        {
            get { return _dataCCT; }
            set
            {
                // The raw value is stored first so the validator reads the new text; an empty or
                // null entry is then replaced with "0".
                _dataCCT = value;
                ValidateDataCCT();
            }
        }

        /// <summary>
        /// Gets or sets the vote scan.
        /// </summary>
        /// <value>
        /// The vote scan.
        /// </value>
        [CompareProperty("Vote Scan", 8)]
        [Field(FieldName = "Vote Scan", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [DefaultValue(false)]
        public bool VoteScan
        {
            get
            {
                return _voteScan;
            }

            set
            {
                // Changing vote scan affects the threshold, the RSSI delay, the timer hang time
                // and every P25 trunk system, so all of them are checked again here.
                _voteScan = value;
                ValidateVoteScan();
                ValidateVotingThreshold();
                ValidateRSSIDelayTime();
                ValidateTimerOptions();
                ValidateSystemsForVoteScan();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show strongest].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show strongest]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Show Strongest Voted Chan", 9)]
        [DefaultValue(false)]
        public bool ShowStrongest { get; set; }

        /// <summary>
        /// Gets or sets the voting thershold.
        /// </summary>
        /// <value>
        /// The voting thershold.
        /// </value>
        [CompareProperty("Voting Thershold (dBm)", 10)]
        [DefaultValue("0")]
        [Field(FieldName = "Voting Threshold", SupportedRadios = ErrorHandlingForRadios.NONE)]
        public string VotingThershold
        {
            get { return _votingThershold; }
            set
            {
                // Stored before validating because ValidateVotingThreshold reads the field, not
                // the argument.
                _votingThershold = value;
                ValidateVotingThreshold();
            }
        }

        /// <summary>
        /// Gets or sets the RSSI delay time.
        /// </summary>
        /// <value>
        /// The RSSI delay time.
        /// </value>
        [CompareProperty("RSSI Delay Time (ms)", 11)]
        [DefaultValue("0")]
        [Field(FieldName = "RSSI Delay Time", SupportedRadios = ErrorHandlingForRadios.NONE)]
        public string RSSIDelayTime
        {
            get { return _rSSIDelayTime; }
            set
            {
                _rSSIDelayTime = value;
                ValidateRSSIDelayTime();
            }
        }

        /// <summary>
        /// Gets the b rule.
        /// </summary>
        /// <value>
        /// The b rule.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BusinessRules BusinessRule
        {
            get
            {
                // On the global page the limits come from this set's own frequency strings, which
                // are filled in by the GlobalPersonalitySynopsis setter.
                if (CurrentPersonalityModel.IsGlobalPage)
                {
                    _bRule = new BusinessRules(_globalPersonalitySynopsis);
                    _bRule.TxMax = Convert.ToDouble(TxMaxFreq);
                    _bRule.RxMax = Convert.ToDouble(RxMaxFreq);
                    _bRule.TxMin = Convert.ToDouble(TxMinFreq);
                    _bRule.RxMin = Convert.ToDouble(RxMinFreq);
                    _bRule.RadioID = RadioId;
                }

                // On a normal page with no global synopsis, the limits come from the current
                // personality's effective band split instead.
                if (_globalPersonalitySynopsis == null && CurrentPersonalityModel != null && !CurrentPersonalityModel.IsGlobalPage
                    && CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    _bRule = new BusinessRules(CurrentPersonalityModel.PersonalitySynopsisModel);
                    _bRule.TxMax = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel
                        .EffectiveBandSplitForModel.TxHighDbl;
                    _bRule.RxMax = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel
                        .EffectiveBandSplitForModel.RxHighDbl;
                    _bRule.TxMin = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel
                        .EffectiveBandSplitForModel.TxLowDbl;
                    _bRule.RxMin = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel
                        .EffectiveBandSplitForModel.RxLowDbl;
                    _bRule.RadioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                }

                // If neither branch runs, the last rules object built is returned, which may be
                // null.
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
                // The rules object is rebuilt at once so that ConvertToDoubleWithDot is ready for
                // the band split text below.
                _bRule = new BusinessRules(_globalPersonalitySynopsis);
                // Throws if the value is null, because its members are dereferenced with no check.
                TxMaxFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl.ToString();
                RxMaxFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl.ToString();
                TxMinFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl.ToString();
                RxMinFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl.ToString();
                RadioId = _globalPersonalitySynopsis.ActiveRadioTypeBandSplit.RadioID;

                // The band split text runs from the Tx minimum to the Rx maximum, each formatted
                // with 5 decimals.
                BandSplit = _bRule.ConvertToDoubleWithDot(System.Convert.ToString(TxMinFreq), 5) + " - " + _bRule.ConvertToDoubleWithDot(System.Convert.ToString(RxMaxFreq), 5);
            }
        }

        /// <summary>
        /// Validates the name.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="set">The set.</param>
        public override void ValidateName<T>(T set)
        {
            if (CurrentPersonalityModel != null)
            {
                // Conventional and P25 conventional sets share one name space, so names are
                // checked across both lists.
                var convSetModels = CurrentPersonalityModel.GetSets<ConvSetModel>().Cast<DataElementModel>().Concat(CurrentPersonalityModel.GetSets<P25ConvSetModel>().Cast<DataElementModel>()).ToList();
                // The 8 is passed through to the personality's name check as it stands.
                CurrentPersonalityModel.ValidateDataElementName(this, convSetModels, 8);
            }
        }

        /// <summary>
        /// Validates the data CCT.
        /// </summary>
        public void ValidateDataCCT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(DataCCT));
                // A non-empty value is checked against the business rule range; an empty or null
                // value becomes "0" with no error.
                if (_dataCCT != null && _dataCCT != string.Empty)
                {
                    if (!BusinessRule.ValidateDataCCT(BusinessRule.ConvertToDouble(_dataCCT)))
                    {
                        SetDataError(nameof(DataCCT), Translate.Translate("DataCCTErrorToolTip").ToString(), "txtDataCCT");
                    }
                }
                else
                {
                    // Written to the field, not the property, so the validator is not called
                    // again.
                    _dataCCT = "0";
                }
            }
        }

        /// <summary>
        /// Validates the vote scan.
        /// </summary>
        public void ValidateVoteScan()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(VoteScan));
                // With vote scan on, at most 10 channels are allowed, which matches
                // MAX_NUM_VOTESCAN_CHANNELS; a count of 11 or more is an error.
                if (VoteScan && ListOfChannelOrGroup.Count >= 11)
                {
                    SetDataError(nameof(VoteScan), Translate.Translate("ValidVoteScanChannel").ToString(), "chkVoteScan");
                }

                if (VoteScan)
                {
                    ValidateCustomScanForVoteScan();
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
                // Hang time depends on vote scan, so the timer options are checked again when it
                // changes.
                TimerOptionsModel options = CurrentPersonalityModel.GetOption<TimerOptionsModel>(ViewModelEnum.TimerOption);
                if (options != null)
                {
                    options.ValidateVS_HangTime();
                }
            }
        }

        /// <summary>
        /// Validates the voting threshold.
        /// </summary>
        public void ValidateVotingThreshold()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(VotingThershold));
                // The threshold is only checked while vote scan is on; with it off, any stored
                // value is left without an error.
                if (VoteScan && _votingThershold != null && _votingThershold != string.Empty)
                {
                    // Text that is not a whole number is reported as an error.
                    int value;
                    bool parsed = int.TryParse(_votingThershold, out value);
                    // The valid range is 60 to 122 inclusive, and 0 is also accepted. For example,
                    // 59 is an error while 0 and 60 are not.
                    if (!parsed || value < 60 || value > 122)
                    {
                        if (!parsed || value != 0)
                        {
                            SetDataError(nameof(VotingThershold), string.Format(Translate.Translate("VotingThresholdErrMsg").ToString()), "txtVotingThershold");
                        }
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
                RemoveError(nameof(RSSIDelayTime));
                if (VoteScan && _rSSIDelayTime != null && _rSSIDelayTime != string.Empty)
                {
                    int value;
                    // The delay must be 0 to 255 in steps of 5. For example, 250 passes, while 253
                    // and 260 fail.
                    if (!int.TryParse(_rSSIDelayTime, out value) || value < 0 || value > 255 || Convert.ToInt16(value) % 5 != 0)
                    {
                        SetDataError(nameof(RSSIDelayTime), string.Format(Translate.Translate("RSSIDelayToolTip").ToString()), "txtRSSIDelayTime");
                    }
                }
            }
        }

        /// <summary>
        /// Validates the systems for vote scan.
        /// </summary>
        private void ValidateSystemsForVoteScan()
        {
            if (CurrentPersonalityModel != null)
            {
                // Each P25 trunk system runs its own full rule set again, since its checks depend
                // on vote scan in the conventional sets.
                foreach (P25TrunkSystemModel p25TrunkSystem in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                {
                    p25TrunkSystem.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Runs the business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            // The base rules run first, and then each field check clears and sets only its own
            // error.
            base.RunBusinessRule();
            ValidateDataCCT();
            ValidateVoteScan();
            ValidateVotingThreshold();
            ValidateRSSIDelayTime();
            ValidateName<ConvSetModel>(this);
        }

        /// <summary>
        /// Assigns the duplicate channel reference.
        /// </summary>
        public override void AssignDuplicateChannelReference()
        {
            // Swaps each selected channel for the entry with the same Order in this set's own
            // list. First throws if there is no such entry.
            SelectedAlternatePTTChannel = SelectedAlternatePTTChannel == null ? null : ListOfChannelOrGroup.First(a => a.Order == SelectedAlternatePTTChannel.Order);
            SelectedPriority1Channel = SelectedPriority1Channel == null ? null : ListOfChannelOrGroup.First(a => a.Order == SelectedPriority1Channel.Order);
            SelectedPriority2Channel = SelectedPriority2Channel == null ? null : ListOfChannelOrGroup.First(a => a.Order == SelectedPriority2Channel.Order);
        }

        /// <summary>
        /// Validates the additional string.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Lets the personality refresh the error details it shows for this set.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
    }
}
