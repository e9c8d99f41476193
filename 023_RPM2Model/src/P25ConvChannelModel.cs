/*
 * Holds the settings of one P25 conventional channel inside a P25ConvSetModel and checks them as
 * they change. Most setters store the new value and then call a Validate method, which clears that
 * field's earlier error with RemoveError and records a new one with SetDataError if needed.
 * RunBusinessRule runs the same checks in a single pass. Frequency, key and channel-guard rules go
 * through the parent set's BusinessRule object, cached in p25conv, and most checks do nothing
 * while CurrentPersonalityModel is null. The talk group link is kept both as an object and as a
 * RefID, and setting either side rebuilds the other.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// P25 channel model
    /// </summary>
    public class P25ConvChannelModel : SetChildItemBase, IChannelName
    {
        #region Properties

        /// <summary>
        /// Receive frequency text. The validators rewrite it in place through
        /// ConvertToDoubleWithDot and BusinessRuleForRx, so it can differ from what was assigned.
        /// </summary>
        private string _rxFreq;

        /// <summary>
        /// Bounds that ValidateKey passes to ValidateRange for the DES-CFB key. The NAC checks use
        /// the same 0x0001 to 0x0FFF limits, written there as literals.
        /// </summary>
        private const int SYSID_MIN = 0x0001;
        private const int SYSID_MAX = 0x0FFF;

        /// <summary>
        /// Transmit frequency text. ValidateTxFreq rewrites it in place, and so do the BusinessRule
        /// calls that receive it by ref.
        /// </summary>
        private string _txFreq;
        /// <summary>
        /// Channel guard text. BusinessRuleForChannelGuard receives these by ref and may rewrite
        /// them, for example by cutting them to one decimal.
        /// </summary>
        private string _txCG;
        private string _rxCG;
        /// <summary>
        /// Linked talk group object. The TalkGroup setter and AssignTalkGroupOnRefId keep it in
        /// step with _talkGroupRefId and _talkGroupName.
        /// </summary>
        private P25GroupModel _talkGroup;
        /// <summary>
        /// NAC values stored as hexadecimal text and checked by ValidateTxNacHex and
        /// ValidateRxNacHex.
        /// </summary>
        private string _txNacHex;
        private string _rxNacHex;
        private bool _enableMandown;
        private bool _ste;
        private bool _backlight;
        private bool _scan;
        private bool _cct;
        private bool _txBusy;
        private bool _hazardmode;
        private bool _alertTone;
        private bool _fixPower;
        /// <summary>
        /// Bandwidth code read by BwWide (0), BwNarrow (1) and BwC4FM (2); ValidateKey also reads
        /// it.
        /// </summary>
        private int _bandWidth;
        private string _sqMode;
        private bool _voiceMode;
        private string _power;
        private string _key;
        private bool _dESCFB;
        private bool _data;
        private bool _linearSimulcast;
        private string _longName;
        /// <summary>
        /// Signalling code read by None (0), GStar (1), MDC (2), SignallingDESCFB (3) and
        /// EnhancedId (4). Only code 3 can trigger the key check.
        /// </summary>
        private int _signalling;
        private bool _isChkMDCSTE;
        private bool _isChkGStarSTE;
        private bool _isChkGStarCG;
        private bool _sa;
        private bool _rxDefaultNAC;
        private bool _unitReg;
        private bool _channelSteering;
        private bool _npspac;
        private string _selectedIntelligentLighting;
        private bool _allowTalkaround;
        private bool _txBusyOverride;
        private int _talkGroupRefId;
        private string _talkGroupName;
        /// <summary>
        /// Cached parent set whose BusinessRule does the frequency, guard and key work. It is
        /// fetched again from ParentModel before use, because it may still be null when the model
        /// is built.
        /// </summary>
        private P25ConvSetModel p25conv;

        private bool _excludeAnalog;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public P25ConvChannelModel()
        {
            ElementName = "P25 Conventional Frequency";

            SetDefaultValues();
        }

        /// <summary>
        /// Set default value on Adding P25 Conventional
        /// </summary>
        public override void SetDefaultValues()
        {
            // Fields are written directly rather than through the properties, so no validation
            // runs while defaults are applied. The values match the DefaultValue attributes on the
            // properties below.
            _longName = "";
            _rxFreq = "000.00000";
            _txFreq = "000.00000";
            _rxCG = "";
            _txCG = "";
            // NAC defaults are hex text: 0x659 is 1625, inside the 0x001 to 0xFFF range that the
            // NAC checks accept.
            _txNacHex = "659";
            _rxNacHex = "659";
            _power = "High";
            _sqMode = "Normal Squelch";

            // The lighting default depends on the active radio. Radios for which IsXLType is true
            // start at "Default". All other radios start at "White", as does the case where no
            // personality or synopsis is loaded.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                _selectedIntelligentLighting = "Default";
            else
                _selectedIntelligentLighting = "White";

            _rxDefaultNAC = false;
            _voiceMode = true;
            // 2 selects C4FM; see BwC4FM.
            _bandWidth = 2;
            // 0 selects no signalling; see None.
            _signalling = 0;
            _isChkMDCSTE = false;
            _isChkGStarSTE = false;
            _isChkGStarCG = false;
            _key = "1";
            _ste = false;
            _cct = true;
            _sa = false;
            _enableMandown = true;
            _scan = false;
            _unitReg = false;
            _allowTalkaround = true;
            _alertTone = true;
            _backlight = true;
            _fixPower = false;
            _npspac = false;
            _channelSteering = false;
            _txBusy = false;
            _txBusyOverride = false;
            _data = false;
            _linearSimulcast = false;
            _talkGroupName = "";
            _hazardmode = true;

            // This is null when there is no parent yet or the parent is not a P25ConvSetModel.
            // RunBusinessRule and the frequency setters fetch it again.
            p25conv = ParentModel as P25ConvSetModel;
        }

        #region Validations

        /// <summary>
        /// Method to assign values from personality and validate
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base rules run first. p25conv is then refreshed so that the checks below use the
            // current parent's BusinessRule.
            base.RunBusinessRule();
            p25conv = ParentModel as P25ConvSetModel;
            // Frequencies are checked before the other fields. Each later check clears its own
            // error before deciding, so the order among them does not change the result.
            ValidateEFBAlone();
            ValidateTxCG();
            ValidateRxCG();
            ValidateKey();
            ValidateRxNacHex();
            ValidateTxNacHex();
            ValidateLongName();
        }

        /// <summary>
        /// It will be called when Order Textbox has lost focus
        /// </summary>
        internal override void ValidateOrder()
        {
            // A zone that has this channel selected may depend on the channel's order and name.
            // After the base check, every such zone is therefore re-validated through
            // ValidateZoneChannel.
            base.ValidateOrder();
            ValidateZoneChannel();

        }

        /// <summary>
        /// It will be called when Channel Name Textbox has lost focus
        /// </summary>
        /// <typeparam name="T">Model type which is used to get All Models</typeparam>
        /// <param name="model">Instance of Model</param>
        public override void ValidateName<T>(T model)
        {
            base.ValidateName(model);
            ValidateZoneChannel();
        }

        /// <summary>
        /// This method is used in business rule to validate tx, rx
        /// </summary>
        public override void ValidateEFBAlone()
        {
            // The frequency checks dereference p25conv.BusinessRule, so they run only when the
            // parent is a P25ConvSetModel that has one.
            if (p25conv == null && ParentModel != null)
                p25conv = ParentModel as P25ConvSetModel;

            if (p25conv != null && p25conv.BusinessRule != null)
            {

                // Tx is checked first with isAssignmentNeeded false, so it does not re-check Rx
                // itself. Rx is then checked with its stored value.
                ValidateTxFreq();
                ValidateRxFreq(_rxFreq);
            }
        }
        /// <summary>
        /// Resolves the talk group object from the stored TalkGroupRefId, the reverse of
        /// AssignRefIdOnTalkGroup.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            AssignTalkGroupOnRefId();
        }

        /// <summary>
        /// This method is used in Personality to get channel info in Additional string
        /// </summary>
        /// <returns></returns>

        public override string GetAdditionalString()
        {
            // Example: Order 4 and ChannelName "BASE" give " for Channel 4 - Channel Name =
            // 'BASE'"; with an empty name the result is only " for Channel 4".
            string additionalString = " for Channel " + Order;

            if (!string.IsNullOrEmpty(ChannelName))
            {
                additionalString += " - Channel Name = '" + ChannelName + "'";
            }
            return additionalString;
        }

        /// <summary>
        /// This method is used to validate additional string
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Asks the personality model to refresh the error details it holds for this
                // element; nothing happens without a current personality.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting the long name runs ValidateLongName, which also upper-cases the stored value.
        /// Reading LongName back can therefore give a different case than was assigned.
        /// </summary>
        [CompareProperty("Channel Long Name", 3)]
        [DefaultValue("")]
        [Field(FieldName = "Channel Long Name", SupportedRadios = ErrorHandlingForRadios.APX7000 | ErrorHandlingForRadios.APX4000 | ErrorHandlingForRadios.APXDaytona)]
        public string LongName
        {
            get { return _longName; }
            set
            {
                _longName = value;
                ValidateLongName();
            }
        }

        /// <summary>
        /// Property for storing Tx Frequency
        /// </summary>		
        [CompareProperty("Transmit Frequency (MHz)", 4)]
        [DefaultValue("000.00000")]
        [Field(FieldName = "Transmit Frequency", SupportedRadios = default(ErrorHandlingForRadios))]
        public string TxFreq
        {
            get { return _txFreq; }
            set
            {
                // The raw text is stored first; ValidateTxFreq then normalizes the field and may
                // rewrite it.
                _txFreq = value;

                // ValidateTxFreq reads p25conv.BusinessRule once a personality is loaded, so the
                // parent is looked up here if it was not cached yet.
                if (p25conv == null && ParentModel != null)
                    p25conv = ParentModel as P25ConvSetModel;

                // Passing true makes the Tx check also re-run the Rx check, because the band-split
                // rule and BusinessRuleForRx both involve the transmit frequency.
                ValidateTxFreq(true);
            }
        }

        /// <summary>
        /// Property for storing Rx Frequency
        /// </summary>		
        [CompareProperty("Receive Frequency (MHz)", 5)]
        [DefaultValue("000.00000")]
        [Field(FieldName = "Receive Frequency", SupportedRadios = default(ErrorHandlingForRadios))]
        public string RxFreq
        {
            get { return _rxFreq; }
            set
            {
                _rxFreq = value;

                if (p25conv == null && ParentModel != null)
                    p25conv = ParentModel as P25ConvSetModel;

                // The Rx path re-runs the Tx check only when it clears an earlier band-split
                // error, through the TxFreq self-assignment in BusinessRuleForRxTemp.
                ValidateRxFreq(_rxFreq);
            }
        }

        /// <summary>
        /// The object itself is not written to YAML. TalkGroupRefId holds the link, and
        /// AssignTalkGroupOnRefId resolves it back to an object.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25GroupModel TalkGroup
        {
            get { return _talkGroup; }
            set
            {
                // RegisterEvent receives the new group, the old group and the
                // ValidateReferenceExist handler before the field changes, so it can still see the
                // previous group.
                RegisterEvent(value, _talkGroup, ValidateReferenceExist);
                _talkGroup = value;
                // The name and RefID are copied from the group so that the three stay consistent.
                // A null group leaves an empty name and RefID 0.
                if (_talkGroup == null)
                {
                    TalkGroupName = string.Empty;
                }
                else
                {
                    TalkGroupName = _talkGroup.Name;
                }

                AssignRefIdOnTalkGroup();
            }
        }
        public string TalkGroupName
        {
            get { return _talkGroupName; }
            set { _talkGroupName = value; }
        }

        public int TalkGroupRefId
        {
            get
            {
                return _talkGroupRefId;
            }

            set
            {
                _talkGroupRefId = value;
                // Setting the id immediately looks the group up in the parent's group set.
                // TalkGroupName is not updated on this path.
                AssignTalkGroupOnRefId();
            }
        }

        /// <summary>
        /// TalkGroups
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Talk Group", 5, isGlobal: true)]
        public string TalkGroupOrderName
        {
            get
            {
                // Example: a group with Order 3 named "OPS" gives "3 OPS"; with no group the
                // result is an empty string.
                if (_talkGroup != null)
                {
                    return _talkGroup.Order + " " + _talkGroup.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Property for storing Tx Channel Guard
        /// </summary>		
        [CompareProperty("Transmit Channel Guard", 8)]
        [DefaultValue("")]
        [Field(FieldName = "Transmit Channel Guard", SupportedRadios = default(ErrorHandlingForRadios))]
        public string TxCG
        {
            get { return _txCG; }
            set
            {
                // The raw text is stored and then validated; the validation may rewrite it through
                // the ref, for example from "." to ".0".
                _txCG = value;
                ValidateTxCG();
            }
        }

        /// <summary>
        /// Property for storing Rx Channel Guard
        /// </summary>		
        [CompareProperty("Receive Channel Gaurd", 9)]
        [DefaultValue("")]
        [Field(FieldName = "Receive Channel Guard", SupportedRadios = default(ErrorHandlingForRadios))]
        public string RxCG
        {
            get { return _rxCG; }
            set
            {
                _rxCG = value;
                ValidateRxCG();
            }
        }

        /// <summary>
        /// The Rx NAC error is reported only while VoiceMode is true; the Tx NAC check does not
        /// look at VoiceMode.
        /// </summary>
        [DefaultValue("659")]
        [Field(FieldName = "RxNAC", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("Receive NAC", 11)]
        public string RxNacHex
        {
            get { return _rxNacHex; }
            set
            {
                _rxNacHex = value;
                ValidateRxNacHex();
            }
        }

        [DefaultValue("659")]
        [Field(FieldName = "TxNAC", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("Transmit NAC", 10)]
        public string TxNacHex
        {
            get { return _txNacHex; }
            set
            {
                _txNacHex = value;
                ValidateTxNacHex();
            }
        }

        [CompareProperty("Power", 12)]
        [DefaultValue("High")]
        public string Power
        {
            get { return _power; }
            set
            {
                _power = value;
            }
        }

        [CompareProperty("SQ Mode", 13)]
        [DefaultValue("Normal Squelch")]
        public string SqMode
        {
            get { return _sqMode; }
            set
            {
                _sqMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected intelligent lighting.
        /// </summary>
        /// <value>
        /// The selected intelligent lighting.
        /// </value>
        [CompareProperty("Visual Channel Identification", 14)]
        public string SelectedIntelligentLighting
        {
            // ChangePropertyValues may replace "Orange" or "White" with "Default", depending on
            // the active radio.
            get { return _selectedIntelligentLighting; }
            set { _selectedIntelligentLighting = value; }
        }

        [CompareProperty("Receive Default NAC", 15)]
        [DefaultValue(false)]
        public bool RxDefaultNAC
        {
            get { return _rxDefaultNAC; }
            set
            {
                _rxDefaultNAC = value;
            }
        }

        [DefaultValue(true)]
        [CompareProperty("Voice Mode P25", 17)]
        public bool VoiceMode
        {
            get { return _voiceMode; }
            set
            {
                _voiceMode = value;
            }
        }

        [CompareProperty("Voice Mode Analog", 16)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool VmAnalog
        {
            get
            {
                // Analog voice is derived as the inverse of VoiceMode; there is no separate field
                // for it.
                if (!_voiceMode)
                    return true;
                return false;
            }
        }

        [DefaultValue(2)]
        public int BandWidth
        {
            get { return _bandWidth; }
            set
            {
                _bandWidth = value;
            }
        }
        [CompareProperty("Bandwidth Wide", 18)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool BwWide
        {
            get
            {
                // At most one of BwWide, BwNarrow and BwC4FM is true, and only for codes 0, 1 and
                // 2. Any other _bandWidth value makes all three false.
                if (_bandWidth != 0)
                    return false;
                return true;
            }
        }
        [CompareProperty("Bandwidth Narrow", 19)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool BwNarrow
        {
            get
            {
                if (_bandWidth != 1)
                    return false;
                return true;
            }
        }
        [CompareProperty("Bandwidth C4FM", 20)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool BwC4FM
        {
            get
            {
                if (_bandWidth != 2)
                    return false;
                return true;
            }
        }

        [DefaultValue(0)]
        public int Signalling
        {
            get { return _signalling; }
            set
            {
                // The key rule depends on the signalling code, so the key is re-checked whenever
                // the code changes.
                _signalling = value;
                ValidateKey();
            }
        }
        [CompareProperty("Signalling Options None", 21)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool None
        {
            get
            {
                // Likewise, codes outside 0 to 4 make all five signalling flags false.
                if (_signalling != 0)
                    return false;
                return true;
            }
        }
        [CompareProperty("Signalling Options G-STAR", 22)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool GStar
        {
            get
            {
                if (_signalling != 1)
                    return false;
                return true;
            }
        }
        [CompareProperty("Signalling Options MDC", 23)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool MDC
        {
            get
            {
                if (_signalling != 2)
                    return false;
                return true;
            }
        }

        [CompareProperty("Signalling Options DES - CFB", 23)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool SignallingDESCFB
        {
            get
            {
                if (_signalling != 3)
                    return false;
                return true;
            }
        }

        [CompareProperty("Signalling Options Enhanced Id", 23)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnhancedId
        {
            get
            {
                if (_signalling != 4)
                    return false;
                return true;
            }
        }


        [DefaultValue(false)]
        public bool DESCFB
        {
            get { return _dESCFB; }
            set
            {
                // ValidateKey reads Signalling rather than this flag, so this call only re-checks
                // the key against the current signalling code.
                _dESCFB = value;
                ValidateKey();
            }
        }

        [CompareProperty("G-STAR STE", 23)]
        [DefaultValue(false)]
        public bool IsChkGStarSTE
        {
            get { return _isChkGStarSTE; }
            set { _isChkGStarSTE = value; }
        }

        [CompareProperty("G-STAR CG", 24)]
        [DefaultValue(false)]
        public bool IsChkGStarCG
        {
            get { return _isChkGStarCG; }
            set { _isChkGStarCG = value; }
        }

        [CompareProperty("MDC STE", 26)]
        [DefaultValue(false)]
        public bool IsChkMDCSTE
        {
            get { return _isChkMDCSTE; }
            set { _isChkMDCSTE = value; }
        }

        [CompareProperty("Key", 28)]
        [DefaultValue("1")]
        [Field(FieldName = "DES_CFB Key", SupportedRadios = default(ErrorHandlingForRadios))]
        public string Key
        {
            get { return _key; }
            set
            {
                // The key text is checked only for DES-CFB signalling (code 3), and only with
                // VoiceMode false and a bandwidth other than 1.
                _key = value;
                ValidateKey();
            }
        }

        [CompareProperty("STE", 30)]
        [DefaultValue(false)]
        public bool STE
        {
            get { return _ste; }
            set
            {
                _ste = value;
            }
        }


        [CompareProperty("CCT", 31)]
        [DefaultValue(true)]
        public bool CCT
        {
            get { return _cct; }
            set
            {
                _cct = value;
            }
        }

        [CompareProperty("Situational Awareness", 31)]
        [DefaultValue(false)]
        public bool Sa
        {
            get { return _sa; }
            set
            {
                _sa = value;
            }
        }

        [CompareProperty("Mandown", 32)]
        [DefaultValue(true)]
        public bool EnableMandown
        {
            get { return _enableMandown; }
            set
            {
                _enableMandown = value;
            }
        }

        [CompareProperty("Scan", 32)]
        [DefaultValue(false)]
        public bool Scan
        {
            get { return _scan; }
            set
            {
                _scan = value;
            }
        }

        /// <summary>
        /// Unit Reg is not supported on Conventional Channels, uses zone to store UnitReg.
        /// </summary>
        [CompareProperty("Unit Reg", 33)]
        [DefaultValue(false)]
        public bool UnitReg
        {
            get { return _unitReg; }
            set
            {
                _unitReg = value;
            }
        }

        [CompareProperty("Allow Talkaround", 34)]
        [DefaultValue(true)]
        public bool AllowTalkaround
        {
            get { return _allowTalkaround; }
            set
            {
                _allowTalkaround = value;
            }
        }

        [CompareProperty("Alert Tones", 34)]
        [DefaultValue(true)]
        public bool AlertTone
        {
            get { return _alertTone; }
            set
            {
                _alertTone = value;
            }
        }

        [CompareProperty("Backlight", 35)]
        [DefaultValue(true)]
        public bool BackLight
        {
            get { return _backlight; }
            set
            {
                _backlight = value;
            }
        }

        [CompareProperty("Fix Power", 36)]
        [DefaultValue(false)]
        public bool FixPower
        {
            get { return _fixPower; }
            set
            {
                _fixPower = value;
            }
        }

        [CompareProperty("NPSPAC", 37)]
        [DefaultValue(false)]
        public bool Npspac
        {
            get { return _npspac; }
            set
            {
                _npspac = value;
            }
        }

        [CompareProperty("Channel Steering", 38)]
        [DefaultValue(false)]
        public bool ChannelSteering
        {
            get { return _channelSteering; }
            set
            {
                _channelSteering = value;
            }
        }

        [CompareProperty("TX Busy", 39)]
        [DefaultValue(false)]
        public bool TxBusy
        {
            get { return _txBusy; }
            set
            {
                _txBusy = value;
            }
        }

        [CompareProperty("TX Busy Override", 40)]
        [DefaultValue(false)]
        public bool TxBusyOverride
        {
            get { return _txBusyOverride; }
            set
            {
                _txBusyOverride = value;
            }
        }

        [CompareProperty("Data", 41)]
        [DefaultValue(false)]
        public bool Data
        {
            get { return _data; }
            set
            {
                _data = value;
            }
        }

        [CompareProperty("Data Reg Type", 42)]
        public string DataRegType { get; set; }

        /// <summary>
        /// Linear Simulcast
        /// </summary>
        [DefaultValue(false)]
        public bool LinearSimulcast
        {
            get
            {
                return _linearSimulcast;
            }
            set
            {
                if (_linearSimulcast != value)
                {
                    _linearSimulcast = value;
                }
            }
        }

        [CompareProperty("Hazard Mode", 43)]
        [DefaultValue(true)]
        public bool HazardMode
        {
            get { return _hazardmode; }
            set { _hazardmode = value; }
        }

        [CompareProperty("Exclude Analog Voice Receive", 44)]
        [DefaultValue(false)]
        public bool ExcludeAnalogRcv
        {
            get
            {
                return _excludeAnalog;
            }
            set
            {
                _excludeAnalog = value;
            }
        }

        #endregion

        /// <summary>
        /// Method to validate Rx frequency.
        /// </summary>
        /// <param name="value">Frequency value.</param>
        public void ValidateRxFreq(string value)
        {
            if (CurrentPersonalityModel != null)
            {
                string actualRxFrequency = value;
                // The stored _rxFreq, not the value argument, is normalized with
                // ConvertToDoubleWithDot using 5 as the precision. The result is what the
                // band-split and business rules then check.
                _rxFreq = p25conv.BusinessRule.ConvertToDoubleWithDot(_rxFreq, 5);

                BusinessRuleForRxTemp(_rxFreq);

                double receiveFrequency = 0;
                double originalValue = 0;
                double.TryParse(actualRxFrequency, out receiveFrequency);
                double.TryParse(_rxFreq, out originalValue);

            }
        }

        /// <summary>
        /// Method to test the rx business rule for instantly throwing error 
        /// </summary>
        /// <param name="value">Receive frequency</param>
        private void BusinessRuleForRxTemp(string value)
        {
            // The band-split rule rejects a channel when one frequency lies in 764 to 805 MHz and
            // the other in 806 to 870 MHz, in either direction. Example: Rx 770.00000 with Tx
            // 851.00000 is rejected; Rx 770 with Tx 800 is not. This first block runs when the
            // pair is acceptable, and it clears a band-split error left from an earlier pair.
            if (!((p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 870) ||
                  (p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 870)))
            {
                //Remove tx error if set previously
                if (CurrentPersonalityModel.ListOfError.ContainsKey(this))
                {
                    // Errors are matched by their exact text, so this string must stay identical
                    // to the message set below.
                    if (CurrentPersonalityModel.ListOfError[this].Any(a => a._detail == "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel"))
                    {
                        RemoveError("TxFreq");
                        RemoveError("RxFreq");
                        // Assigning TxFreq to itself runs its setter, so the transmit frequency is
                        // re-checked now that the shared error on both fields has been cleared.
                        TxFreq = TxFreq;
                    }
                }
            }

            // When the pair crosses the two bands, both fields get the same error and
            // BusinessRuleForRx is not consulted at all.
            if ((p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 870)
                || (p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 870))
            {
                RemoveError("TxFreq");
                SetDataError("TxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtTxFreq", false, "");

                RemoveError("RxFreq");
                SetDataError("RxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtRxFreq", false, "");
            }
            else
            {
                // Business rule request start here......
                _rxFreq = value;
                // The old Rx error is cleared before BusinessRuleForRx runs. That rule gets both
                // frequency fields by ref and may rewrite either; a non-empty returned message
                // becomes the Rx error.
                RemoveError("RxFreq");

                string inputFocusErrorMsgBox = p25conv.BusinessRule.BusinessRuleForRx(value, ref _txFreq, ref _rxFreq);
                if (!String.IsNullOrEmpty(inputFocusErrorMsgBox))
                {
                    SetDataError("RxFreq", inputFocusErrorMsgBox, "txtRxFreq", false, "");
                }
                // Business rule request end here......
            }
        }

        /// <summary>
        /// Validates the Tx Freq
        /// </summary>
        public void ValidateTxFreq(bool isAssignmentNeeded = false)
        {
            if (CurrentPersonalityModel != null)
            {
                // Same pattern as ValidateRxFreq: normalize the stored transmit frequency, then
                // run the band-split rule and BusinessRuleForTx on the result.
                string actualTransmitFrequency = _txFreq;

                _txFreq = p25conv.BusinessRule.ConvertToDoubleWithDot(_txFreq, 5);

                // isAssignmentNeeded is true only from the TxFreq setter. ValidateEFBAlone passes
                // false because it calls ValidateRxFreq itself right after.
                BusinessRuleForTxTemp(_txFreq, isAssignmentNeeded);

                double transmitFrequency = 0;
                double originalValue = 0;

                double.TryParse(actualTransmitFrequency, out transmitFrequency);
                double.TryParse(_txFreq, out originalValue);
            }
        }

        /// <summary>
        /// Method to test the tx business rule for instantly throwing error 
        /// </summary>
        /// <param name="value">Transmit frequency</param>
        /// <param name="isAssignmentNeeded">if set to <c>true</c> [is assignment needed].</param>
        private void BusinessRuleForTxTemp(string value, bool isAssignmentNeeded)
        {
            if (!((p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 870) ||
                 (p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 870)))
            {
                //Remove tx error if set previously
                if (CurrentPersonalityModel.ListOfError.ContainsKey(this))
                {
                    if (CurrentPersonalityModel.ListOfError[this].Any(a => a._detail == "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel"))
                    {
                        RemoveError("TxFreq");
                        RemoveError("RxFreq");
                        // Only the setter path re-checks Rx here, after the band-split error has
                        // been removed from both fields.
                        if (isAssignmentNeeded)
                        {
                            ValidateRxFreq(_rxFreq);
                        }
                    }
                }
            }

            // As on the Rx side, a pair that crosses the bands marks both fields and skips
            // BusinessRuleForTx.
            if ((p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 870)
                || (p25conv.BusinessRule.ConvertToDouble(TxFreq) >= 764 && p25conv.BusinessRule.ConvertToDouble(TxFreq) <= 805 && p25conv.BusinessRule.ConvertToDouble(RxFreq) >= 806 && p25conv.BusinessRule.ConvertToDouble(RxFreq) <= 870))
            {
                RemoveError("TxFreq");
                SetDataError("TxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtTxFreq", false, "");

                RemoveError("RxFreq");
                SetDataError("RxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtRxFreq", false, "");
            }
            else
            {
                // Business rule request start here......
                _txFreq = value;
                RemoveError("TxFreq");
                // BusinessRuleForTx receives both frequency fields by ref and may rewrite either
                // one. A non-empty returned message becomes the Tx error.
                string inputFocusErrorMsgBox = p25conv.BusinessRule.BusinessRuleForTx(value, ref _txFreq, ref _rxFreq);

                if (!String.IsNullOrEmpty(inputFocusErrorMsgBox))
                {
                    SetDataError("TxFreq", inputFocusErrorMsgBox, "txtTxFreq", false, "");
                }
                // Business rule request end here......

                if (isAssignmentNeeded)
                {
                    // Rx is re-checked after a Tx change that passed the band-split rule, because
                    // BusinessRuleForRx also receives the transmit frequency.
                    ValidateRxFreq(_rxFreq);
                }
            }
        }

        public void ValidateTxCG()
        {
            if (CurrentPersonalityModel != null)
            {
                // The field is passed by ref so that the rule can rewrite the stored text as well
                // as flag it.
                BusinessRuleForChannelGuard(ref _txCG, true);

            }
        }
        public void ValidateRxCG()
        {
            if (CurrentPersonalityModel != null)
            {
                BusinessRuleForChannelGuard(ref _rxCG, false);

            }
        }

        /// <summary>
        /// Validates one channel guard field, chosen by isTxCG. Its error is always cleared first,
        /// and an empty value is accepted. After truncation, a value passes only if it has exactly
        /// three characters with no dot and MatchChannelGuard accepts it, or four or five
        /// characters with a dot and a value between 67 and the active radio's maximum.
        /// </summary>
        private void BusinessRuleForChannelGuard(ref string value, bool isTxCG)
        {
            if (CurrentPersonalityModel != null)
            {
                string property = isTxCG ? "TxCG" : "RxCG";
                string controlToFocus = isTxCG ? "txtTxCG" : "txtRxCG";

                RemoveError(property);

                if (!string.IsNullOrEmpty(value))
                {
                    if (!p25conv.BusinessRule.ValidateOnlyNumericsForFloatValue(value))
                    {
                        // A lone "." is stored back as ".0" through the ref before the error is
                        // set.
                        if (value == ".")
                        {
                            value = ".0";
                        }
                        SetDataError(property, Translate.Translate("ChannelGaurdValidRange").ToString(), controlToFocus, false, "");
                        return;
                    }

                    double tempValidationPurpose = p25conv.BusinessRule.ConvertToDouble(value);

                    // Dotted values are cut, not rounded, to one decimal and formatted with the
                    // invariant culture so the separator stays a dot. Example: "123.45" becomes
                    // 123.4 and is stored as "123.4".
                    if (value.Contains("."))
                    {
                        value = string.Format(CultureInfo.InvariantCulture, "{0:0.0}", Math.Truncate(tempValidationPurpose * 10) / 10);
                    }

                    double general = tempValidationPurpose + 0.001; //0.001 value is added for comparison with 250.8 and 250.8 in decimal places. That given value will be in decimal(250.7999999). So this handles.              
                    // The upper bound depends on the active radio, which is why
                    // ActionOnRadioChange runs these checks again.
                    double channelGuardMaxValue = CommonFunctionalities.GetChannelGuardMaxValue(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                    // Length examples after truncation: "67" (two characters) fails; "1234" and
                    // "12345" without a dot fail; "100" goes on to MatchChannelGuard; "67.0" and
                    // "250.8" go on to the range check; anything longer than five characters
                    // fails.
                    if (value.Length < 3
                        || (value.Length == 4 && !value.Contains("."))
                        || (value.Length == 5 && !value.Contains("."))
                        || (value.Length > 5))
                    {
                        SetDataError(property, Translate.Translate("ChannelGaurdError").ToString(), controlToFocus, false, "");
                    }
                    else if (value.Contains("."))
                    {
                        // The 0.001 offset applies at both ends. "67.0" gives 67.001 and passes;
                        // "66.9" gives 66.901 and fails. The comparison uses the untruncated
                        // number, so "66.99" gives 66.991 and also fails.
                        if (general < 67 || general > (channelGuardMaxValue + 0.001))
                        {
                            // The range message depends on the radio: radios for which IsXLType is
                            // true get the "Daytona" variant of the text.
                            string errorMessage = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                                ? Translate.Translate("ChannelGaurdValidRangeDaytona").ToString()
                                : Translate.Translate("ChannelGaurdValidRange").ToString();

                            SetDataError(property, errorMessage, controlToFocus, false, "");
                        }
                    }
                    else if (!p25conv.BusinessRule.MatchChannelGuard(tempValidationPurpose))
                    {
                        // A three-character value without a dot is valid only if MatchChannelGuard
                        // accepts its number.
                        SetDataError(property, Translate.Translate("ChannelGaurdError").ToString(), controlToFocus, false, "");
                    }
                }
            }
        }

        private void ValidateKey()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Key");
                // All four conditions must hold for an error. With VoiceMode true or BandWidth 1,
                // any key is accepted. Key validity is decided by ValidateRange with the 0x0001
                // and 0x0FFF bounds.
                if (this.Signalling == 3 && !VoiceMode &&
                    BandWidth != 1 &&
                    !p25conv.BusinessRule.ValidateRange(this.Key, SYSID_MIN, SYSID_MAX))
                {
                    SetDataError("Key", string.Format(Translate.Translate("DESCFBKeyErr").ToString()), "txtKey", false, "");
                }
            }
        }


        private void ValidateTxNacHex()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("TxNacHex");
                uint result = 0;

                // Example: "659" parses to 0x659 and passes, while "1000" parses to 0x1000, above
                // 0xFFF, and enters this block.
                if (!uint.TryParse(TxNacHex, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out result) || result > 0x0FFF || result < 0x0001)
                {

                    // result is 0 when parsing fails or the text is "0", and those cases set no
                    // error. Only parsed values above 0xFFF reach SetDataError.
                    if (result != 0)
                    {
                        SetDataError("TxNacHex", string.Format(Translate.Translate("SysIdInfo").ToString()), "TxNAC", false, "");
                    }
                }

            }
        }

        private void ValidateRxNacHex()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RxNacHex");
                uint result = 0;

                if (!uint.TryParse(RxNacHex, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out result) || result > 0x0FFF || result < 0x0001)
                {

                    // Besides the range rule, the Rx error is raised only while VoiceMode is true.
                    if (result != 0 && VoiceMode)
                    {
                        SetDataError("RxNacHex", string.Format(Translate.Translate("SysIdInfo").ToString()), "RxNAC", false, "");
                    }
                }
            }
        }

        private void ValidateLongName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("LongName");
                if (!string.IsNullOrEmpty(_longName))
                {
                    // The stored name is upper-cased in place, so LongName returns the upper-case
                    // form afterwards.
                    _longName = _longName.ToUpper();

                    // Several LongName errors can be recorded in one pass. The length check does
                    // not stop the method, while a failed alphanumeric check returns before the
                    // special-character check.
                    if (this._longName.Length > CommonFunctionalities.LongNameLength)
                    {
                        SetDataError("LongName", string.Format(Translate.Translate("LongName").ToString()), "txtLongName", false, "");
                    }
                    if (LongName.Length > 0 && !string.IsNullOrWhiteSpace(this._longName) && !CommonFunctionalities.AtleastOneAlphaNumeric(LongName))
                    {
                        SetDataError("LongName", string.Format(Translate.Translate("LongNameError").ToString()), "txtLongName", false, "");
                        return;
                    }

                    if (!RPM2_Utilities.CommonFunctionalities.ValidateSpecialCharacters(_longName))
                    {
                        SetDataError("LongName", Translate.Translate("UnsupportedCharacters").ToString(), "txtLongName", false, "");
                    }

                }
            }
        }

        #region TGC-437

        /// <summary>
        /// Handler attached to the linked group through RegisterEvent. It drops the link when the
        /// parent's group set no longer contains that group, and clears it when the set is empty.
        /// TalkGroupName and TalkGroupRefId are left unchanged.
        /// </summary>
        private void ValidateReferenceExist()
        {
            if (CurrentPersonalityModel != null)
            {
                P25ConvSetModel P25ConvSetModel = ParentModel as P25ConvSetModel;
                P25GroupSetModel P25GroupSet = null;
                if (P25ConvSetModel != null && P25ConvSetModel.P25GroupSet != null)
                {
                    P25GroupSet = P25ConvSetModel.P25GroupSet;

                }
                if (P25GroupSet != null)
                {
                    // Cast<P25GroupModel> throws InvalidCastException if any item in the set is of
                    // another type.
                    List<P25GroupModel> P25ModelSet = P25GroupSet.ListOfChannelOrGroup.Cast<P25GroupModel>().ToList();
                    if (P25ModelSet.Count > 0)
                    {
                        if (!P25ModelSet.Contains(_talkGroup))
                        {
                            // The handler is detached from the group before the field is cleared,
                            // so the removed group no longer calls back into this channel.
                            RegisterEvent(null, _talkGroup, ValidateReferenceExist);
                            {
                                _talkGroup = null;
                                return;
                            }
                        }
                    }
                    else
                    {
                        _talkGroup = null;
                    }
                }
            }
        }

        internal override void ChangePropertyValues()
        {
            base.ChangePropertyValues();

            // Runs only on a non-global page and only when the parent set's Scope is false.
            if (CurrentPersonalityModel.IsGlobalPage == false && ParentModel != null && (!((P25ConvSetModel)(ParentModel)).Scope))
            {
                // On the radios matched here, "Orange" is not kept on XL mobile radios and "White"
                // is not kept on XL portable ones; both fall back to "Default".
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && this.SelectedIntelligentLighting == "Orange")
                {
                    this.SelectedIntelligentLighting = "Default";
                }
                else if (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && this.SelectedIntelligentLighting == "White")
                {
                    this.SelectedIntelligentLighting = "Default";
                }
            }
        }

        /// <summary>
        /// Action On RadioChange
        /// </summary>
        public override void ActionOnRadioChange()
        {

            if (CurrentPersonalityModel.IsGlobalPage == false && ParentModel != null && (!((P25ConvSetModel)(ParentModel)).Scope))
            {
                // The channel guard maximum depends on the radio, so both guard fields are
                // re-checked after a radio change. Their errors are reset, and the text may be
                // rewritten through the ref.
                BusinessRuleForChannelGuard(ref _rxCG, false);
                BusinessRuleForChannelGuard(ref _txCG, true);
            }
        }

        public void ValidateZoneChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                List<ZoneModel> zoneSetList = CurrentPersonalityModel.GetZones<ZoneModel>();
                // Only zones whose selected channel is this exact instance are re-validated; a
                // null zone list is skipped.
                zoneSetList?.ForEach(x =>
                {
                    if (x.SelectedChannelItem == this)
                    {
                        x.ValidateSelectedChannel();
                    }
                });
            }
        }

        #endregion

        public void AssignRefIdOnTalkGroup()
        {
            // RefID 0 stands for no linked talk group.
            _talkGroupRefId = _talkGroup == null ? 0 : _talkGroup.RefID;
        }

        public void AssignTalkGroupOnRefId()
        {
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.SetList != null && (ParentModel as P25ConvSetModel).P25GroupSet != null)
            {
                // The first group with a matching RefID wins. If none matches, _talkGroup becomes
                // null.
                List<ChildDataElementModel> talkGroup = (ParentModel as P25ConvSetModel).P25GroupSet.ListOfChannelOrGroup.Where(a => a.RefID == _talkGroupRefId).ToList();
                _talkGroup = talkGroup.Count() > 0 ? talkGroup[0] as P25GroupModel : null;
                // The handler is attached to the found group with no old group to detach; the link
                // is re-registered on every lookup.
                RegisterEvent(_talkGroup, null, ValidateReferenceExist);
            }
        }

        public string GetChannelName()
        {
            // Satisfies IChannelName by returning the inherited ChannelName.
            return ChannelName;
        }

    }
}
