using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// DigitalVoiceOptions Class
    /// </summary>
    public class DigitalVoiceOptionsModel : OptionsBase
    {
        #region PrivateVariables

        private string _encryptionMode;
        private string _maxKeyBank;
        private bool _txDataPolarity;
        private bool _rxDataPolarity;
        private string _cueData1;
        private string _cueData2;
        private string _cueData3;
        private string _cueData4;
        private string _cueData5;
        private string _cueData6;
        private string _cueData7;
        private string _cueData8;
        private bool _singleKeyDES;
        private string _keyNumber;
        private string _keyID;
        private string _keyValue;
        private string _rxCallKeyNotFound;
        private ObservableCollection<ChildDataElementModel> _aRC4Keys;

        #endregion PrivateVariables

        /// <summary>
        /// Sets the ElementName to localized "Digital Voice Options"
        /// Check whenever TabName was getting changed when the language was swiched.
        /// </summary>
        public DigitalVoiceOptionsModel()
        {
            // DataContext is set when Digital Voice radio model is created thus the Translate function in the setter works
            ElementName = "Digital Voice Options";
            // Defaults are written to the backing fields rather than through the setters, so no
            // validation or cross-system refresh runs during construction.
            SetDefaultValues();
        }

        /// <summary>
        /// This sets the baseline values, and they should match the DefaultValue attributes on the
        /// properties. Bypassing the setters means KeyValue is not padded here.
        /// </summary>
        public override void SetDefaultValues()
        {
            _encryptionMode = "Forced On";
            _maxKeyBank = "0";
            _txDataPolarity = true;
            _rxDataPolarity = true;
            _cueData1 = "170";
            _cueData2 = "170";
            _cueData3 = "170";
            _cueData4 = "170";
            _cueData5 = "170";
            _cueData6 = "170";
            _cueData7 = "170";
            _cueData8 = "170";
            _keyID = string.Empty;
            _keyNumber = string.Empty;
            _keyValue = string.Empty;
            _rxCallKeyNotFound = "Unmute";
        }

        /// <summary>
        /// Assigns current model instance and its parent model reference on the model on which this function is performed, also performs on its children
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Children need both references before validating, because their rules bail out
            // without CurrentPersonalityModel and cast ParentModel to reach their siblings.
            foreach (ChildDataElementModel child in ARC4Keys)
            {
                child.CurrentPersonalityModel = CurrentPersonalityModel;
                child.ParentModel = this;
                child.AssignReferenceOnID();
            }
        }

        /// <summary>
        /// Runs the Business rule for key fields
        /// </summary>
        public override void RunBusinessRule()
        {
            // Child keys are validated before this model's own fields. Each child validates its
            // siblings too, so with n keys the grid is checked n times.
            foreach (ChildDataElementModel child in ARC4Keys)
            {
                child.RunBusinessRule();
            }
            ValidateMaxKeyBank();
            ValidateCUEData("txtCUEData1", _cueData1, "CUEData1");
            ValidateCUEData("txtCUEData2", _cueData2, "CUEData2");
            ValidateCUEData("txtCUEData3", _cueData3, "CUEData3");
            ValidateCUEData("txtCUEData4", _cueData4, "CUEData4");
            ValidateCUEData("txtCUEData5", _cueData5, "CUEData5");
            ValidateCUEData("txtCUEData6", _cueData6, "CUEData6");
            ValidateCUEData("txtCUEData7", _cueData7, "CUEData7");
            ValidateCUEData("txtCUEData8", _cueData8, "CUEData8");
            // The single DES checks only raise errors when SingleKeyDES is true. Each one clears
            // its field's error first, so turning DES off and re-running the rules removes them.
            ValidateKeyID();
            ValidateKeyNumber();
            ValidateKeyValue();
        }

        /// <summary>
        /// Method which validates the value which is entered in text box for max key bank
        /// </summary>
        private void ValidateMaxKeyBank()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MaxKeyBank");

                //If text is entered
                if (!string.IsNullOrEmpty(_maxKeyBank) && BRule.ValidateOnlyNumerics(_maxKeyBank))
                {
                    // The value is parsed as a double but only whole numbers pass
                    // ValidateOnlyNumerics in practice. The valid range is 0 to 8.
                    double enteredVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_maxKeyBank));
                    if (enteredVal < 0 || enteredVal > 8)
                    {
                        SetDataError("MaxKeyBank", $"{"MaxKeybankValidRange".Translate()}", "txtMaxKeyBank");
                    }
                }
                else
                {
                    SetDataError("MaxKeyBank", $"{"MaxKeybankValidRange".Translate()}", "txtMaxKeyBank");
                }
            }
        }

        /// <summary>
        /// Validates CUE Data values
        /// </summary>
        private void ValidateCUEData(string textBoxName, string cueData, string fieldName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(fieldName);

                //If text is entered
                if (!string.IsNullOrEmpty(cueData) && BRule.ValidateOnlyNumerics(cueData))
                {
                    double enteredVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(cueData));
                    // Each cue data value must fit in one byte, 0 to 255. The default 170 lies
                    // within it.
                    if (enteredVal < 0 || enteredVal > 255)
                    {
                        SetDataError(fieldName, $"{"CUEDataValidation".Translate()}", textBoxName);
                    }
                }
                else
                {
                    SetDataError(fieldName, $"{"CUEDataValidation".Translate()}", textBoxName);
                }
            }
        }

        /// <summary>
        /// Method to validate the Key number
        /// </summary>
        private void ValidateKeyNumber()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyNumber");
                // With DES off, neither branch runs, so the field stays clear whatever it holds.
                if (!string.IsNullOrEmpty(_keyNumber) && _singleKeyDES && BRule.ValidateOnlyNumerics(_keyNumber))
                {
                    double enteredVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_keyNumber));
                    // The single DES key number allows 0 to 4095, while ARC4 key numbers start at
                    // 1.
                    if (enteredVal < 0 || enteredVal > 4095)
                    {
                        SetDataError("KeyNumber", $"{"SingleDesKeyNumberErrMsg".Translate()}", "txtKeyNumber");
                    }
                }
                else if (_singleKeyDES)
                {
                    SetDataError("KeyNumber", $"{"KeyNumberMustErrmsg".Translate()}", "txtKeyNumber");
                }
            }
        }

        /// <summary>
        /// method to validate the Key ID
        /// </summary>
        private void ValidateKeyID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyID");

                if (!string.IsNullOrEmpty(_keyID) && _singleKeyDES && BRule.ValidateOnlyNumerics(_keyID))
                {
                    double enteredVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_keyID));
                    if (enteredVal < 0 || enteredVal > 65535)
                    {
                        SetDataError("KeyID", $"{"AnncIdMsg".Translate()}", "txtKeyID");
                    }
                }
                else if (_singleKeyDES)
                {
                    SetDataError("KeyID", $"{"KeyIDMustErrmsg".Translate()}", "txtKeyID");
                }
            }
        }

        /// <summary>
        /// Method to validate the key value
        /// </summary>
        private void ValidateKeyValue()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeyValue");

                // The setter always pads a non-empty value to exactly 16 characters, so the length
                // test mainly catches empty values and values set straight on the field. Values
                // are checked as hex text only, with no numeric range.
                if (string.IsNullOrEmpty(_keyValue) || _keyValue.Length < 16 || !BRule.ValidateHexValues(_keyValue))
                {
                    if (_singleKeyDES)
                    {
                        SetDataError("KeyValue", $"{"KeyValueMustErrmsg".Translate()}", "txtKeyValue");
                    }
                }
            }
        }

        #region Properties

        /// <summary>
        /// Property which stores the Encryption Mode.
        /// </summary>
        [CompareProperty("Encryption Mode", 1)]
        [DefaultValue("Forced On")]
        public string EncryptionMode
        {
            get
            {
                return _encryptionMode;
            }
            set
            {
                _encryptionMode = value;
            }
        }

        /// <summary>
        /// Property which stores the Max Key Bank.
        /// </summary>
        [CompareProperty("Max Key Bank", 2)]
        [DefaultValue("0")]
        [Field(FieldName = "Max Key Bank", SupportedRadios = ErrorHandlingForRadios.RadiosWithVisibilityAndEnable & ~ErrorHandlingForRadios.APCO25PhaseIIRadios)]
        public string MaxKeyBank
        {
            get
            {
                return _maxKeyBank;
            }
            set
            {
                _maxKeyBank = value;
                ValidateMaxKeyBank();
                // Changing the key bank must refresh the dependent conventional and EDACS systems
                // and EDACS IP sets, because their key-bank errors depend on this value.
                ValidateSystems();
                ValidateEdacsIPSet();
            }
        }

        /// <summary>
        /// Property which stores the Tx Data Polarity.
        /// </summary>
        [CompareProperty("TX Data Polarity Normal", 3)]
        [DefaultValue(true)]
        public bool TxDataPolarity
        {
            get
            {
                return _txDataPolarity;
            }
            set
            {
                _txDataPolarity = value;
            }
        }

        /// <summary>
        /// Property which stores the Tx Data Polarity Inverted.
        /// </summary>
        [CompareProperty("TX Data Polarity Inverted", 4)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool TxDataPolarityInverted
        {
            get
            {
                // This is always the negation of TxDataPolarity and has no setter. It is kept out
                // of YAML so that only the normal flag is stored.
                return !_txDataPolarity;
            }
        }

        /// <summary>
        /// Property which stores the RX Data Polarity.
        /// </summary>
        [CompareProperty("RX Data Polarity Normal", 5)]
        [DefaultValue(true)]
        public bool RxDataPolarity
        {
            get
            {
                return _rxDataPolarity;
            }
            set
            {
                _rxDataPolarity = value;
            }
        }

        /// <summary>
        /// Property which stores the RX Data Polarity Inverted.
        /// </summary>
        [CompareProperty("RX Data Polarity Inverted", 6)]
        [DefaultValue(true)]
        public bool RxDataPolarityInverted
        {
            get
            {
                // This is derived from RxDataPolarity just like the TX version. Unlike
                // TxDataPolarityInverted, it carries no YamlSerialize(Never) attribute.
                return !_rxDataPolarity;
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 1.
        /// </summary>
        [CompareProperty("Cue Data1", 7)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data1", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData1
        {
            get
            {
                return _cueData1;
            }
            set
            {
                _cueData1 = value;
                ValidateCUEData("txtCUEData1", _cueData1, "CUEData1");
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 2.
        /// </summary>
        [CompareProperty("Cue Data2", 8)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data2", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData2
        {
            get
            {
                return _cueData2;
            }
            set
            {
                _cueData2 = value;
                ValidateCUEData("txtCUEData2", _cueData2, "CUEData2");
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 3.
        /// </summary>
        [CompareProperty("Cue Data3", 9)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data3", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData3
        {
            get
            {
                return _cueData3;
            }
            set
            {
                _cueData3 = value;
                ValidateCUEData("txtCUEData3", _cueData3, "CUEData3");
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 4.
        /// </summary>
        [CompareProperty("Cue Data4", 10)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data4", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData4
        {
            get
            {
                return _cueData4;
            }
            set
            {
                _cueData4 = value;
                ValidateCUEData("txtCUEData4", _cueData4, "CUEData4");
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 5.
        /// </summary>
        [CompareProperty("Cue Data5", 11)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data5", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData5
        {
            get
            {
                return _cueData5;
            }
            set
            {
                _cueData5 = value;
                ValidateCUEData("txtCUEData5", _cueData5, "CUEData5");
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 6.
        /// </summary>
        [CompareProperty("Cue Data6", 12)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data6", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData6
        {
            get
            {
                return _cueData6;
            }
            set
            {
                _cueData6 = value;
                ValidateCUEData("txtCUEData6", _cueData6, "CUEData6");
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 7.
        /// </summary>
        [CompareProperty("Cue Data7", 13)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data7", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData7
        {
            get
            {
                return _cueData7;
            }
            set
            {
                _cueData7 = value;
                ValidateCUEData("txtCUEData7", _cueData7, "CUEData7");
            }
        }

        /// <summary>
        /// Property which stores the CUE Data 8.
        /// </summary>
        [CompareProperty("Cue Data8", 14)]
        [DefaultValue("170")]
        [Field(FieldName = "CUE Data8", SupportedRadios = ErrorHandlingForRadios.Viper | ErrorHandlingForRadios.Espree | ErrorHandlingForRadios.P7300Radios | ErrorHandlingForRadios.P5300Radios | ErrorHandlingForRadios.XL185Radios | ErrorHandlingForRadios.Lion | ErrorHandlingForRadios.SentryRadios | ErrorHandlingForRadios.Eclipse)]
        public string CUEData8
        {
            get
            {
                return _cueData8;
            }
            set
            {
                _cueData8 = value;
                ValidateCUEData("txtCUEData8", _cueData8, "CUEData8");
            }
        }

        /// <summary>
        /// gets or sets the Single Key Of DESEnable.
        /// </summary>
        [CompareProperty("Single Key DES", 16)]
        [DefaultValue(false)]
        public bool SingleKeyDES
        {
            get
            {
                return _singleKeyDES;
            }
            set
            {
                _singleKeyDES = value;
            }
        }

        /// <summary>
        /// gets or sets the Key Number.
        /// </summary>
        [CompareProperty("Key Number", 17)]
        [DefaultValue("")]
        [Field(FieldName = "Key Number", SupportedRadios = ErrorHandlingForRadios.RadiosWithVisibilityAndEnable & ~ErrorHandlingForRadios.AstroPRadios)]
        public string KeyNumber
        {
            get
            {
                return _keyNumber;
            }
            set
            {
                _keyNumber = value;
                ValidateKeyNumber();
            }
        }

        /// <summary>
        /// gets or sets the KeyID.
        /// </summary>
        [CompareProperty("Key ID", 18)]
        [DefaultValue("")]
        [Field(FieldName = "Key ID", SupportedRadios = ErrorHandlingForRadios.RadiosWithVisibilityAndEnable & ~ErrorHandlingForRadios.AstroPRadios)]
        public string KeyID
        {
            get
            {
                return _keyID;
            }
            set
            {
                _keyID = value;
                ValidateKeyID();
            }
        }

        /// <summary>
        /// gets or sets the Key Value.
        /// </summary>
        [CompareProperty("Key Value", 19)]
        [DefaultValue("")]
        [Field(FieldName = "Key Value", SupportedRadios = ErrorHandlingForRadios.RadiosWithVisibilityAndEnable & ~ErrorHandlingForRadios.AstroPRadios)]
        public string KeyValue
        {
            get
            {
                return _keyValue;
            }
            set
            {
                //If Key string is provided less than 16bys, when remaining bytes will be added from the upper side of the provided key string.
                _keyValue = "";
                if (!string.IsNullOrEmpty(value))
                {
                    string val = value;
                    // Input longer than 16 characters is cut to its first 16.
                    if (val.Length > 16)
                    {
                        val = val.Substring(0, 16);
                    }
                    int j = 0;
                    // Shorter input is repeated until it fills 16 characters. For example, "ABC"
                    // becomes "ABCABCABCABCABCA". Repeating the input keeps the length fixed at
                    // 16, so a short entry passes the length test as long as it is hex.
                    for (int i = 0; i < 16; i++)
                    {
                        if (val.Length == j)
                        {
                            j = 0;
                        }
                        _keyValue += val[j++];
                    }
                }
                ValidateKeyValue();
            }
        }

        /// <summary>
        /// Property which stores the P25 Receive Call Key Not Found.
        /// </summary>
        [CompareProperty("P25 Receive Call Key Not Found", 15)]
        [DefaultValue("Unmute")]
        public string RxCallKeyNotFound
        {
            get
            {
                return _rxCallKeyNotFound;
            }
            set
            {
                _rxCallKeyNotFound = value;
            }
        }

        /// <summary>
        /// gets or sets the ARC4 Keys.
        /// </summary>
        [CompareProperty("ARC4 Keys", 20, false, "", "ARC4KeyNumber")]
        public ObservableCollection<ChildDataElementModel> ARC4Keys
        {
            get
            {
                // The collection is created on first read, so callers always get a collection
                // rather than null, even after deserialisation leaves it unset.
                if (_aRC4Keys == null)
                {
                    _aRC4Keys = new ObservableCollection<ChildDataElementModel>();
                }
                return _aRC4Keys;
            }
            set
            {
                // A replaced collection does not get its parent references set here.
                // AssignReferenceOnID must run afterwards so the children can find their siblings.
                _aRC4Keys = value;
            }
        }

        /// <summary>
        /// When MaxKeyBank value changing and also checked that whether Max Keybank value exist conv/edacs
        /// If option.MaxKeyBank is only 0, validate systems with error msg. (Having existing Max Key Bank Validation Scenarios)
        /// If option.MaxKeyBank moves from 0 to other, remove "MaxKeyBank" error messages from the systems and clear all visible errors for other validation(e.g Key ID missing error).
        /// Now all inbuilt dependent systems validation scenarios will work.
        /// If option.MaxKeyBank value moves from other value to 0, clear all errors from Systems and trigger validations on all systems, which will generate the required inbuilt validation errors which were visible before.
        /// </summary>
        private void ValidateSystems()
        {
            if (CurrentPersonalityModel != null)
            {
                // For Conventional Systems
                foreach (ConvSystemModel convSys in CurrentPersonalityModel.GetSystems<ConvSystemModel>().Where(a => a.VocoderType == "ProVoice" && a.ProVoiceEncType == "DES"))
                {
                    convSys.ValidateKeybank();
                }

                // For EDACS WB Systems
                foreach (EDACSSystemModel edacsSys in CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Where(a => a.VocoderType == "ProVoice" && a.ProVoiceEncType == "DES"))
                {
                    edacsSys.ValidateKeyBank();
                    edacsSys.ValidateEdacsScanPrioritySystem();
                }

                // For EDACS IP Systems
                foreach (EDACSIPSystemModel edacsIPSys in CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Where(a => a.VocoderType == "ProVoice" && a.ProVoiceEncType == "DES"))
                {
                    edacsIPSys.ValidateKeyBank();
                    edacsIPSys.ValidateEdacsIPScanPrioritySystem();
                }
            }
        }

        /// <summary>
        /// When MaxKeyBank value changing and also checked that whether Max Keybank value exist EDACSWB/EDACSIP optionsset
        /// If option.MaxKeyBank has value changes to 0, validate EDACSWB/EDACSIP options set with error msg. (Having existing Max Key Bank Validation Scenarios)
        /// If option.MaxKeyBank moves from 0 to other, remove "MaxKeyBank" error messages from the EDACSWB/EDACSIP optionsset and also clear the visible errors for channel/grouplist(e.g Key ID missing error).
        /// Now all inbuilt dependent systems validation scenarios will work.
        /// </summary>
        private void ValidateEdacsIPSet()
        {
            if (CurrentPersonalityModel != null)
            {
                // For Edacs IP Opt-Set
                foreach (EdacsIpGroupSetModel set in CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>())
                {
                    // Every channel or group in every EDACS IP set is rechecked, without filtering
                    // by vocoder or encryption type.
                    set.ListOfChannelOrGroup.Cast<EdacsIpGroupModel>().ToList().ForEach(a => a.ValidateKeyBank());
                }
            }
        }

        #endregion Properties
    }
}
