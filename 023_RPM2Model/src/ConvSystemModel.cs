using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Yaml.Serialization;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    /// <summary>
    /// Represents the conventional system model.
    /// </summary>
    public class ConvSystemModel : SystemModel
    {
        /// <summary>
        /// The None Vocoder constant
        /// </summary>
        public const int VOC_NONE = 0;

        /// <summary>
        /// The ProVoice Vocoder constant
        /// </summary>
        public const int VOC_PROVOICE = 2;

        /// <summary>
        /// The conversetref
        /// </summary>
        private int _convSetRef = 0;

        /// <summary>
        /// The pcallsetref
        /// </summary>
        private int _pCallSetRef = 0;

        /// <summary>
        /// The convset
        /// </summary>
        private ConvSetModel _convSet;

        /// <summary>
        /// The pcallset
        /// </summary>
        private PhoneCallSetModel _pCallSet;

        /// <summary>
        /// The m t m toneseq
        /// </summary>
        private string _toneSeq;

        /// <summary>
        /// The m t m talkarndind
        /// </summary>
        private string _talkArndInd;

        /// <summary>
        /// The ProVoice vocoder
        /// </summary>
        private bool _proVoiceVocoder;

        /// <summary>
        /// The m t m mdciD_formated
        /// </summary>
        private string _formatedMDCID;

        /// <summary>
        /// The m t m DTMF
        /// </summary>
        private bool _dTMF;

        /// <summary>
        /// The m t m CGSel
        /// </summary>
        private bool _cgSel;

        /// <summary>
        /// The m t m toneset
        /// </summary>
        private string _toneSet;

        /// <summary>
        /// The m t m t99wcgl
        /// </summary>
        private bool _t99wcgl;

        /// <summary>
        /// The m t m t99s
        /// </summary>
        private bool _t99Super;

        /// <summary>
        /// The m t m t99g
        /// </summary>
        private bool _t99Group;

        /// <summary>
        /// The m t m t99i
        /// </summary>
        private bool _t99IndvDec;

        /// <summary>
        /// The m t m t99q
        /// </summary>
        private bool _t99QuickCall;

        /// <summary>
        /// The m t m vocodertype
        /// </summary>
        private string _vocoderType;

        /// <summary>
        /// The m t m ENCtype
        /// </summary>
        private string _proVoiceEncType;

        /// <summary>
        /// The m t m VOICEMode
        /// </summary>
        private string _voiceMode;

        /// <summary>
        /// The m t m keybank
        /// </summary>
        private string _keyBank;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvSystemModel"/> class.
        /// </summary>
        public ConvSystemModel() : base()
        {
            // Fixes the element name and system type before the defaults are applied.
            ElementName = "Conventional System";
            Type = ModelSystemType.CONVENTIONAL;
            SetDefaultValues();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are set first, and then the conventional fields are reset directly so
            // that no validator or event registration runs.
            base.SetDefaultValues();
            _convSet = null;
            _pCallSet = null;

            // Sets the tone sequence default to the character code 0x41, which is "A" and matches
            // the DefaultValue("A") attribute.
            _toneSeq = Convert.ToString((char)0x41);
            _talkArndInd = "Disabled";

            _formatedMDCID = "1";

            _dTMF = false;
            _cgSel = false;

            _toneSet = string.Empty;
            _t99wcgl = false;
            _t99Super = false;
            _t99Group = false;
            _t99IndvDec = false;
            _t99QuickCall = false;

            _vocoderType = "None";
            _proVoiceEncType = "Unencrypted";
            _voiceMode = "Analog";
            _keyBank = "1";
        }

        #region Loaded Properties

        /// <summary>
        /// Gets or sets the conventional set.
        /// </summary>
        /// <value>
        /// The conventional set.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Conventional Set", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [CompareProperty("Conventional Set", 21, true, "Name")]
        public ConvSetModel ConvSet
        {
            get { return _convSet; }

            set
            {
                // The change handler is moved from the old set to the new one, so that edits to
                // the set check this system again.
                RegisterEvent(value, _convSet, ValidateConvSet);
                _convSet = value;
                // Keeps ConvSetRef in step with the object, because only the reference number is
                // serialized and the object is marked YamlSerialize Never.
                AssignRefIdOnConvSet();
                ValidateConvSet();
                // A change of conventional set can affect vote scan, so all P25 trunk systems are
                // checked again, followed by zones and custom scan lists.
                ValidateSystemsForVoteScan();
                if (CurrentPersonalityModel != null)
                {
                    CurrentPersonalityModel.ValidateZones();
                    CurrentPersonalityModel.ValidateCustomScanChannelList();
                }
            }
        }

        /// <summary>
        /// Gets or sets the conventional set reference.
        /// </summary>
        /// <value>
        /// The conventional set reference.
        /// </value>
        public int ConvSetRef
        {
            get { return _convSetRef; }
            set
            {
                // Setting the reference, for example during loading, finds the matching set
                // object; this does nothing until a personality is attached.
                _convSetRef = value;
                AssignConvSetOnRefID();
            }
        }

        /// <summary>
        /// Gets or sets the phone call set.
        /// </summary>
        /// <value>
        /// The phone call set.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Phone Call Set", SupportedRadios = ErrorHandlingForRadios.MHz800)]
        [CompareProperty("Phone Call Set", 22, true, "Name")]
        public PhoneCallSetModel PCallSet
        {
            get { return _pCallSet; }

            set
            {
                // Same pattern as ConvSet: move the handler, sync the reference, then validate.
                RegisterEvent(value, _pCallSet, ValidatePCallSet);
                _pCallSet = value;
                AssignRefIdOnPCallSet();
                ValidatePCallSet();
            }
        }

        /// <summary>
        /// Gets or sets the phone call set reference.
        /// </summary>
        /// <value>
        /// The phone call set reference.
        /// </value>
        public int PCallSetRef
        {
            get { return _pCallSetRef; }
            set
            {
                _pCallSetRef = value;
                AssignPCallSetOnRefID();
            }
        }

        /// <summary>
        /// Gets or sets the tone seq.
        /// </summary>
        /// <value>
        /// The tone seq.
        /// </value>
        [CompareProperty("Default Sequence", 23)]
        [DefaultValue("A")]
        public string ToneSeq { get => _toneSeq; set => _toneSeq = value; }

        /// <summary>
        /// Gets or sets the talk arnd ind.
        /// </summary>
        /// <value>
        /// The talk arnd ind.
        /// </value>
        [CompareProperty("Talk-Around Indication", 25)]
        [DefaultValue("Disabled")]
        public string TalkArndInd { get => _talkArndInd; set => _talkArndInd = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [pro voice vocoder].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [pro voice vocoder]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        public bool ProVoiceVocoder { get => _proVoiceVocoder; set => _proVoiceVocoder = value; }

        /// <summary>
        /// Gets or sets the mdciD formated.
        /// </summary>
        /// <value>
        /// The mdciD formated.
        /// </value>
        [CompareProperty("MDC ID", 26)]
        [Field(FieldName = "MDC ID", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [DefaultValue("1")]
        public string FormatedMDCID
        {
            get { return _formatedMDCID; }
            set
            {
                _formatedMDCID = value;
                ValidateMDCID();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConvSystemModel" /> is DTMF.
        /// </summary>
        /// <value>
        ///   <c>true</c> if DTMF; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("DTMF", 27)]
        [DefaultValue(false)]
        public bool DTMF { get => _dTMF; set => _dTMF = value; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConvSystemModel" /> is CG sel.
        /// </summary>
        /// <value>
        ///   <c>true</c> if CG sel; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Channel Guard Selection", 28)]
        [DefaultValue(false)]
        public bool CgSel { get => _cgSel; set => _cgSel = value; }

        /// <summary>
        /// Gets or sets the tone set.
        /// </summary>
        /// <value>
        /// The tone set.
        /// </value>
        [CompareProperty("Decode Tone Table", 29)]
        [Field(FieldName = "Tone Encode", SupportedRadios = ErrorHandlingForRadios.NONE)]
        [DefaultValue("")]
        public string ToneSet
        {
            get { return _toneSet; }
            set
            {
                // The tone table and each T99 flag call ValidateToneGroup, because the check
                // depends on both.
                _toneSet = value;
                ValidateToneGroup();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T99wcgl].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [T99wcgl]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("T99 Mute Control", 30)]
        [DefaultValue(false)]
        public bool T99wcgl
        {
            get { return _t99wcgl; }
            set
            {
                _t99wcgl = value;
                ValidateToneGroup();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T99 super].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [T99 super]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Super Group", 31)]
        [DefaultValue(false)]
        public bool T99Super
        {
            get { return _t99Super; }
            set
            {
                _t99Super = value;
                ValidateToneGroup();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T99 group].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [T99 group]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Group", 32)]
        [DefaultValue(false)]
        public bool T99Group
        {
            get { return _t99Group; }
            set
            {
                _t99Group = value;
                ValidateToneGroup();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T99 indv dec].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [T99 indv dec]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Individual", 33)]
        [DefaultValue(false)]
        public bool T99IndvDec
        {
            get { return _t99IndvDec; }
            set
            {
                _t99IndvDec = value;
                ValidateToneGroup();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T99 quick call].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [T99 quick call]; otherwise, <c>false</c>.
        /// </value>
        [CompareProperty("Quick Call", 34)]
        [DefaultValue(false)]
        public bool T99QuickCall
        {
            get { return _t99QuickCall; }
            set
            {
                _t99QuickCall = value;
                ValidateToneGroup();
            }
        }

        /// <summary>
        /// Gets or sets the type of the vocoder.
        /// </summary>
        /// <value>
        /// The type of the vocoder.
        /// </value>
        [CompareProperty("None Vocoder/ProVoice Vocoder", 35)]
        [DefaultValue("None")]
        public string VocoderType
        {
            get { return _vocoderType; }
            set
            {
                // The key bank is only checked for ProVoice with DES, so changes to vocoder type
                // or encryption check it again.
                _vocoderType = value;
                ValidateKeybank();
            }
        }

        /// <summary>
        /// Gets or sets the type of the ProVoice enc.
        /// </summary>
        /// <value>
        /// The type of the ProVoice enc.
        /// </value>
        [CompareProperty("System Encryption", 36)]
        [DefaultValue("Unencrypted")]
        public string ProVoiceEncType
        {
            get { return _proVoiceEncType; }
            set
            {
                _proVoiceEncType = value;
                ValidateKeybank();
            }
        }

        /// <summary>
        /// Gets or sets the voice mode.
        /// </summary>
        /// <value>
        /// The voice mode.
        /// </value>
        [CompareProperty("Phone Call Voice Mode", 37)]
        [DefaultValue("Analog")]
        public string VoiceMode { get => _voiceMode; set => _voiceMode = value; }

        /// <summary>
        /// Gets or sets the key bank.
        /// </summary>
        /// <value>
        /// The key bank.
        /// </value>
        [CompareProperty("Key Bank", 38)]
        [Field(FieldName = "Key Bank", SupportedRadios = ErrorHandlingForRadios.MHz800)]
        [DefaultValue("1")]
        public string KeyBank
        {
            get { return _keyBank; }
            set
            {
                _keyBank = value;
                ValidateKeybank();
            }
        }

        #endregion

        /// <summary>
        /// Gets the systems set.
        /// </summary>
        /// <value>
        /// The systems set.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public override SetModel SystemsSet
        {
            get { return ConvSet; }
        }

        /// <summary>
        /// Validates the MDCID.
        /// </summary>
        public void ValidateMDCID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(FormatedMDCID));
                UInt32 result;
                // The ID is parsed as hexadecimal and must be between 1 and EFFF. For example,
                // "EFFF" passes, "F000" fails and "0" fails; text that is not hex also fails.
                if ((UInt32.TryParse(_formatedMDCID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out result) == false) || result > 0xEFFF || result < 0x1)
                {
                    SetDataError(nameof(FormatedMDCID), Translate.Translate("MDCIDmustBe").ToString(), "MDCID");
                }
            }
        }

        /// <summary>
        /// Validates the conv set.
        /// </summary>
        public void ValidateConvSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(ConvSet));
                // A set that has been removed from the personality is dropped: its handler is
                // unregistered and the field is cleared.
                if (!CurrentPersonalityModel.SetList.Contains(_convSet))
                {
                    RegisterEvent(null, _convSet, ValidateConvSet);
                    _convSet = null;
                }

                // A missing set is only an error once a system with this name is in the
                // personality's system list.
                if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == Name).Any() && _convSet == null)
                {
                    SetDataError(nameof(ConvSet), Translate.Translate("ConvSetSysErr").ToString(), "ConvSet");
                }
            }
        }

        /// <summary>
        /// Validates the p call set.
        /// </summary>
        public void ValidatePCallSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(PCallSet));
                if (!CurrentPersonalityModel.SetList.Contains(_pCallSet))
                {
                    RegisterEvent(null, _pCallSet, ValidatePCallSet);
                    _pCallSet = null;
                }
            }
        }

        /// <summary>
        /// Validates the tone group.
        /// </summary>
        public void ValidateToneGroup()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(ToneSet));
                // CreateOption is used here, not GetOption, so a decode table list is found even
                // when none has been configured yet.
                Type99DecodeModel toneModel = CurrentPersonalityModel.CreateOption<Type99DecodeModel>(ViewModelEnum.Type99Decode);
                ObservableCollection<ChildDataElementModel> decodeTables = toneModel != null ? toneModel.Tables : null;
                if (decodeTables != null && !string.IsNullOrEmpty(_toneSet))
                {
                    // The tone set is a 1-based table number, so "1" selects Tables[0]. Text that
                    // is not a number, or a number out of range, is reported as an error.
                    int decodeTone;
                    if (!int.TryParse(_toneSet, out decodeTone) || decodeTone < 1 || decodeTone > decodeTables.Count)
                    {
                        SetDataError(nameof(ToneSet), "Decode Tone Table is not valid", "DecodeToneTable");
                        return;
                    }

                    Ct99DecodeModel decodeTable = decodeTables[decodeTone - 1] as Ct99DecodeModel;
                    // Each enabled T99 mode needs certain tones to be nonzero, and which tones
                    // depends on the Jalvelin flag. Only the first failing mode is reported, because
                    // each error returns.
                    if (T99Super && decodeTable.Jalvelin)
                    {
                        if (decodeTable.ToneC == 0 || decodeTable.ToneD == 0)
                        {
                            SetDataError(nameof(ToneSet), "Tone C and Tone D is not valid as Super Group is enabled", "DecodeToneTable");
                            return;
                        }
                    }

                    if (T99Group)
                    {
                        if (decodeTable.Jalvelin)
                        {
                            if (decodeTable.ToneA == 0 || decodeTable.ToneD == 0)
                            {
                                SetDataError(nameof(ToneSet), "Tone A and Tone D is not valid as Group is enabled", "DecodeToneTable");
                                return;
                            }
                        }
                        else
                        {
                            if (decodeTable.ToneB == 0 || decodeTable.ToneC == 0)
                            {
                                SetDataError(nameof(ToneSet), "Tone B and Tone C is not valid as Group is enabled", "DecodeToneTable");
                                return;
                            }
                        }
                    }

                    if (T99IndvDec)
                    {
                        if (decodeTable.ToneA == 0 || decodeTable.ToneB == 0)
                        {
                            SetDataError(nameof(ToneSet), "Tone A and Tone B is not valid as Individual Call is enabled", "DecodeToneTable");
                            return;
                        }
                    }

                    if (T99QuickCall)
                    {
                        // In this branch, only a table with Jalvelin false can fail the Quick Call
                        // check.
                        if (!decodeTable.Jalvelin && !decodeTable.Jalvelin && decodeTable.ToneB == 0)
                        {
                            SetDataError(nameof(ToneSet), "Tone B is not valid as Quick Call is enabled", "DecodeToneTable");
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the keybank.
        /// </summary>
        public void ValidateKeybank()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(nameof(KeyBank));
                if (_vocoderType == "ProVoice" && _proVoiceEncType == "DES")
                {
                    DigitalVoiceOptionsModel digitalVoiceOption = CurrentPersonalityModel.GetOption<DigitalVoiceOptionsModel>(ViewModelEnum.DigitalVoiceOptions);
                    // When no digital voice options exist, the maximum is 0, so any key bank of 1
                    // or more is an error.
                    int maxKeyBank = digitalVoiceOption == null ? 0 : int.Parse(digitalVoiceOption.MaxKeyBank);
                    // A key bank that is empty or not a number is also an error.
                    int keyBank;
                    if (!int.TryParse(_keyBank, out keyBank) || keyBank > maxKeyBank)
                    {
                        SetDataError(nameof(KeyBank), "Key Bank is larger than the Max Key Bank given in Digital Voice Options", "KeyBank");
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
                // Same as the vote scan change in ConvSetModel: P25 trunk systems check themselves
                // again when the conventional set changes.
                foreach (P25TrunkSystemModel p25TrunkSystem in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                {
                    p25TrunkSystem.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Assigns the conv set on ref identifier.
        /// </summary>
        public void AssignConvSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Takes the first set with a matching RefID, or null when there is none or when it
                // is not a ConvSetModel. A reference of 0 only matches a set whose RefID is 0.
                List<DataElementModel> convs = CurrentPersonalityModel.SetList.Where(a => a.RefID == _convSetRef).ToList();
                _convSet = convs.Count() > 0 ? convs[0] as ConvSetModel : null;
                // Only registers the handler on the new set; no old set is passed, so nothing is
                // unregistered.
                RegisterEvent(_convSet, null, ValidateConvSet);
            }
        }

        /// <summary>
        /// Assigns the reference identifier on conv set.
        /// </summary>
        public void AssignRefIdOnConvSet()
        {
            // With no set the reference is stored as 0. This writes the field directly, so the
            // lookup in ConvSetRef is not triggered.
            _convSetRef = _convSet == null ? 0 : _convSet.RefID;
        }

        /// <summary>
        /// Assigns the p call set on ref identifier.
        /// </summary>
        public void AssignPCallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> convs = CurrentPersonalityModel.SetList.Where(a => a.RefID == _pCallSetRef).ToList();
                _pCallSet = convs.Count() > 0 ? convs[0] as PhoneCallSetModel : null;
                RegisterEvent(_pCallSet, null, ValidatePCallSet);
            }
        }

        /// <summary>
        /// Assigns the reference identifier on p call set.
        /// </summary>
        public void AssignRefIdOnPCallSet()
        {
            _pCallSetRef = _pCallSet == null ? 0 : _pCallSet.RefID;
        }

        /// <summary>
        /// Runs the business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // The MDC ID, conventional set, phone call set, tone table and key bank are each
            // checked and their own errors cleared or set.
            ValidateMDCID();
            ValidateConvSet();
            ValidatePCallSet();
            ValidateToneGroup();
            ValidateKeybank();
        }

        /// <summary>
        /// Assigns the reference on identifier.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Called after loading so the stored reference numbers are turned back into set
            // objects.
            AssignConvSetOnRefID();
            AssignPCallSetOnRefID();
        }

        /// <summary>
        /// Unregister items related to this page
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="method">The method.</param>
        internal override void UnRegisterEvent(DataElementModel model, System.Action method)
        {
            base.UnRegisterEvent(model, method);
        }

        /// <summary>
        /// Validates the additional string.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
    }
}
