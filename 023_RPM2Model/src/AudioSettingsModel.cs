using System;
using System.ComponentModel;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    /// <summary>
    /// Class for Audio Settings
    /// </summary>
    public class AudioSettingsModel : OptionsBase
    {
        #region constants
        /// <summary>
        /// This value of 18 is the upper limit of the speaker minimum volume range that
        /// ValidateSpeakerMinVolume enforces.
        /// </summary>
        private const int AUDIOSETTING_SPEAKER_VOLUME_MIN = 18;
        private const int AUDIOSETTING_XG_SPEAKER_VOLUME_MIN = 40;
        #endregion

        #region Private data members

        private bool _speaker;
        private bool _ptt;
        private bool _noiseSuppression;
        private bool _voiceAssistMode;
        private bool _radioAndAccessory;
        private bool _accessoryOnly;
        private bool _tones;
        private int _externalALC;
        private int _externalMicGaindB;
        private int _internalALCLevel;
        private int _internalALCMaxGain;
        private int _externalALCLevel;
        private int _externalALCMaxGain;
        private bool _internalALC;
        private bool _bluetoothALC;
        private int _bluetoothALCMaxGain;
        private int _bluetoothMicGaindB;
        private int _internalMicGaindB;
        private bool _masterVolumeControl;
        private bool _loggingRecorder;
        private bool _noiseCancellation;
        private Int32 _speakerMinimumVolume;
        private bool _isAGCEnabled;
        private bool _parallelaudiomode;
        private string _analogExt;
        private string _analogSpeaker;
        private string _p25Ext;
        private string _p25Speaker;
        private string _provoiceExt;
        private string _provoiceSpeaker;
        private bool _keypadTones;

        private string _aGC;
        private bool _noiseCancellationTypeAB;
        private bool _masterMode;
        private bool _internalSpeaker;
        private bool _microphoneInALC;
        private bool _echoReductionwithXLPortablePTT;
        private bool _accessoryEchoSuppression;
        private int _microphoneInALCMaxGain;
        private int _microphoneInMicGain;
        private bool _usbMicInALC;
        private int _usbMicInALCMaxGain;
        private int _usbMicInMicGain;
        private bool _backMicEnable;
        private DualSpeakerModeType _selectedSpeakerMode;
        #endregion

        #region C'tor
        /// <summary>
        /// default constructor
        /// </summary>
        public AudioSettingsModel()
        {
            // This label names the section when configurations are compared.
            ElementName = "Audio Settings";
            SetDefaultValues();
        }
        /// <summary>
        /// Sets default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base defaults are applied first, and then this class sets its own fields on top
            // of them.
            base.SetDefaultValues();

            _speaker = true;
            _ptt = true;
            _radioAndAccessory = true;
            // AGC is stored as display text that includes the unit, and not as a number.
            _aGC = "0 dB";
            // The per-mode gains are stored as strings, and "0" matches each property's
            // DefaultValue attribute.
            _analogExt = "0";
            _analogSpeaker = "0";
            _p25Ext = "0";
            _p25Speaker = "0";
            _provoiceExt = "0";
            _provoiceSpeaker = "0";

            _internalALCMaxGain = 6;
            _externalALCMaxGain = 6;
            _noiseCancellation = false;

            _tones = false;
            _keypadTones = false;
            _externalMicGaindB = 0;
            _externalALCLevel = 0;
            // _externalALCMaxGain and _internalALCMaxGain are each assigned twice in this method,
            // and both assignments set 6, so the result is the same.
            _externalALCMaxGain = 6;
            _internalALCLevel = 0;
            _internalALCMaxGain = 6;
            _internalALC = false;

            _bluetoothALC = false;
            _bluetoothALCMaxGain = 6;
            _internalMicGaindB = 0;
            // The Bluetooth mic gain starts at -16, not 0, and this matches its DefaultValue
            // attribute.
            _bluetoothMicGaindB = -16;
            _speakerMinimumVolume = 0;
            // True selects Method B. MethodA is derived as the inverse of this flag, so clearing
            // it means Method A.
            _noiseCancellationTypeAB = true; //By default MethodB
            _masterMode = true;
            _internalSpeaker = false;

            _echoReductionwithXLPortablePTT = false;
            _accessoryEchoSuppression = false;
            _microphoneInALC = false;
            _microphoneInALCMaxGain = 6;
            _microphoneInMicGain = 0;
            _usbMicInALC = false;
            _usbMicInALCMaxGain = 6;
            _usbMicInMicGain = 0;
            _backMicEnable = false;
            // Fields assigned here bypass the setters, so the XL mobile overrides in the PTT,
            // Radio and Accessory, and Accessory Only setters do not apply at construction time.
            _selectedSpeakerMode = DualSpeakerModeType.Normal;
        }
        #endregion

        #region Properties
        /// <summary>
        /// To get or Set status of availability of speaker
        /// </summary>
        [CompareProperty("Speaker", 1)]
        [DefaultValue(true)]
        public bool Speaker
        {
            get
            {
                return _speaker;
            }
            set
            {
                _speaker = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of noisecancellation
        /// </summary>
        [CompareProperty("Noise Cancellation", 2)]
        [DefaultValue(false)]
        public bool NoiseCancellation
        {
            get
            {
                return _noiseCancellation;
            }
            set
            {
                _noiseCancellation = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of PTT
        /// </summary>
        [CompareProperty("PTT", 10)]
        [DefaultValue(true)]
        public bool Ptt
        {
            get
            {
                return _ptt;
            }
            set
            {
                // On an XL mobile radio, PTT is forced off no matter what value is assigned. The
                // chain dereferences PersonalitySynopsisModel without a null check.
                if (CurrentPersonalityModel != null && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // The incoming value is discarded, so for this radio a saved true value loads
                    // back as false.
                    _ptt = false;
                }
                else
                {
                    _ptt = value;
                }
            }
        }

        /// <summary>
        /// To get or Set status of availability of Noise suppression
        /// </summary>
        [CompareProperty("Noise Supression", 5)]
        [DefaultValue(false)]
        public bool NoiseSuppression
        {
            get
            {
                return _noiseSuppression;
            }
            set
            {
                _noiseSuppression = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of Radio and Accessory
        /// </summary>
        [CompareProperty("Radio and Accessory", 11)]
        [DefaultValue(true)]
        public bool RadioAndAccessory
        {
            get
            {
                // On an XL mobile radio, the getter reports true even if the stored field holds
                // false, for example a value set before the radio changed.
                if (CurrentPersonalityModel != null && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                return _radioAndAccessory;
            }
            set
            {
                if (CurrentPersonalityModel != null && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // The field is also forced to true, so it stays consistent if the radio type
                    // later changes.
                    _radioAndAccessory = true;
                }
                else
                {
                    _radioAndAccessory = value;
                }
            }
        }

        /// <summary>
        /// To get or Set status availability of Accessory only
        /// </summary>
        [CompareProperty("Accessory Only", 12)]
        [DefaultValue(false)]
        public bool AccessoryOnly
        {
            get
            {
                // On an XL mobile radio, Accessory Only always reads false, which is the opposite
                // of Radio and Accessory.
                if (CurrentPersonalityModel != null && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return _accessoryOnly;
            }
            set
            {
                if (CurrentPersonalityModel != null && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // The assigned value is ignored here and false is stored instead.
                    _accessoryOnly = false;
                }
                else
                {
                    _accessoryOnly = value;
                }
            }
        }

        /// <summary>
        /// To get or Set status of availability of Tones
        /// </summary>
        [CompareProperty("Tones", 7)]
        [DefaultValue(false)]
        public bool Tones
        {
            get
            {
                return _tones;
            }
            set
            {
                _tones = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of KeypadTones
        /// </summary>
        [CompareProperty("Keypad Tones", 8)]
        [DefaultValue(false)]
        public bool KeypadTones
        {
            get
            {
                return _keypadTones;
            }
            set
            {
                _keypadTones = value;
            }
        }


        /// <summary>
        /// To get or Set status of availability of External ALC
        /// </summary>
        [CompareProperty("External ALC", 14)]
        [DefaultValue(false)]
        public int ExternalALC
        {
            // This is an int even though its DefaultValue attribute is the bool false, so the
            // attribute does not describe the field's type.
            get
            {
                return _externalALC;
            }
            set
            {
                _externalALC = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of External Mic Gain
        /// </summary>
        [CompareProperty("External Mic Gain (db)", 17)]
        [DefaultValue(0)]
        public int ExternalMicGaindB
        {
            get
            {
                return _externalMicGaindB;
            }
            set
            {
                _externalMicGaindB = value;
            }
        }


        /// <summary>
        /// To get or Set status of availability of Internal ALC Level(db)
        /// </summary>
        [CompareProperty("Internal ALC Level", 25)]
        [DefaultValue(0)]
        public int InternalALCLevel
        {
            get
            {
                // The getter always returns 0 and ignores _internalALCLevel, so comparison and
                // saved output always see 0 whatever was assigned.
                return 0; //For 14.1 XL200P,15.1 MPA *
            }
            set
            {
                _internalALCLevel = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of Internal Mic Gain
        /// </summary>
        [CompareProperty("Internal ALC Max Gain", 26)]
        [DefaultValue(6)]
        public int InternalALCMaxGain
        {
            get
            {
                return _internalALCMaxGain;
            }
            set
            {
                _internalALCMaxGain = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of AGC
        /// </summary>
        [CompareProperty("AGC Level", 13)]
        [DefaultValue("0 dB")]
        public string AGC
        {
            get
            {
                return _aGC;

            }
            set
            {
                _aGC = value;


            }
        }

        /// <summary>
        /// To get or Set status of availability of External ALC Level(db)
        /// </summary>
        [CompareProperty("External ALC Level (db)", 15)]
        [DefaultValue(0)]
        public int ExternalALCLevel
        {
            get
            {
                // Like InternalALCLevel, this always reads 0, and the value written by the setter
                // is never returned.
                return 0; //For 14.1 XL200P,15.1 MPA *
            }
            set
            {
                _externalALCLevel = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of External ALC Max Gain(db)
        /// </summary>
        [CompareProperty("External ALC Max Gain (db)", 16)]
        [DefaultValue(6)]
        public int ExternalALCMaxGain
        {
            get
            {
                return _externalALCMaxGain;
            }
            set
            {
                _externalALCMaxGain = value;
            }

        }

        /// <summary>
        /// To get or Set status of availability of Microphone In ALC
        /// </summary>
        [CompareProperty("Microphone In ALC", 18)]
        [DefaultValue(false)]
        public bool MicrophoneInALC
        {
            get
            {
                return _microphoneInALC;
            }
            set
            {
                _microphoneInALC = value;
            }
        }


        /// <summary>
        /// To get or Set status of availability of Microphone In ALC Max Gain
        /// </summary>
        [CompareProperty("Microphone In ALC Max Gain (db)", 19)]
        [DefaultValue(6)]
        public int MicrophoneInALCMaxGain
        {
            get
            {
                return _microphoneInALCMaxGain;
            }
            set
            {
                _microphoneInALCMaxGain = value;
            }

        }

        /// <summary>
        /// To get or Set status of availability of Microphone In Mic Gain
        /// </summary>
        [CompareProperty("Microphone In Mic Gain (db)", 20)]
        [DefaultValue(0)]
        public int MicrophoneInMicGain
        {
            get
            {
                return _microphoneInMicGain;
            }
            set
            {
                _microphoneInMicGain = value;
            }

        }

        /// <summary>
        /// To get or Set status of availability of USB Mic In ALC
        /// </summary>
        [CompareProperty("USB Mic In ALC", 21)]
        [DefaultValue(false)]
        public bool USBMicInALC
        {
            get
            {
                return _usbMicInALC;
            }
            set
            {
                _usbMicInALC = value;
            }
        }


        /// <summary>
        /// To get or Set status of availability of USB Mic In ALC Max Gain
        /// </summary>
        [CompareProperty("USB Mic In ALC Max Gain (db)", 22)]
        [DefaultValue(6)]
        public int USBMicInALCMaxGain
        {
            get
            {
                return _usbMicInALCMaxGain;
            }
            set
            {
                _usbMicInALCMaxGain = value;
            }

        }

        /// <summary>
        /// To get or Set status of availability of USB Mic In Mic Gain
        /// </summary>
        [CompareProperty("USB Mic In Mic Gain (db)", 23)]
        [DefaultValue(0)]
        public int USBMicInMicGain
        {
            get
            {
                return _usbMicInMicGain;
            }
            set
            {
                _usbMicInMicGain = value;
            }

        }

        /// <summary>
        /// To get or Set status of availability of Internal ALC
        /// </summary>
        [CompareProperty("Internal ALC", 24)]
        [DefaultValue(false)]
        public bool InternalALC
        {
            get
            {
                return _internalALC;
            }
            set
            {
                _internalALC = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of Internal Mic Gain(db)
        /// </summary>
        [CompareProperty("Internal Mic Gain (db)", 27)]
        [DefaultValue(0)]
        public int InternalMicGaindB
        {
            get
            {
                return _internalMicGaindB;
            }
            set
            {
                _internalMicGaindB = value;
            }
        }

        /// <summary>
        /// To get or Set status of availability of Bluetooth ALC
        /// </summary>
        [CompareProperty("Bluetooth ALC", 38)]
        [DefaultValue(false)]
        public bool BluetoothALC
        {
            get
            {
                return _bluetoothALC;

            }
            set
            {
                _bluetoothALC = value;

            }
        }

        /// <summary>
        /// To get or Set status of availability of Bluetooth ALC Max Gain(db)
        /// </summary>
        [CompareProperty("Bluetooth ALC Max Gain (db)", 39)]
        [DefaultValue(6)]
        public int BluetoothALCMaxGain
        {
            get
            {
                return _bluetoothALCMaxGain;
            }
            set
            {
                _bluetoothALCMaxGain = value;
            }

        }

        /// <summary>
        /// To get or Set status of availability of Bluetooth Mic Gain(db)
        /// </summary>
        [CompareProperty("Bluetooth Mic Gain (db)", 40)]
        [DefaultValue(-16)]
        public int BluetoothMicGaindB
        {
            get
            {
                return _bluetoothMicGaindB;
            }
            set
            {
                _bluetoothMicGaindB = value;
            }
        }

        /// <summary>
        /// To get or Set availability of Echo Reduction with XL Portable PTT
        /// </summary>
        [CompareProperty("Echo Reduction with XL Portable PTT", 41)]
        [DefaultValue(false)]
        public bool EchoReductionwithXLPortablePTT
        {
            get
            {
                return _echoReductionwithXLPortablePTT;
            }
            set
            {
                _echoReductionwithXLPortablePTT = value;
            }
        }


        /// <summary>
        /// To get or Set availability of Echo Suppression Enable
        /// </summary>
        [CompareProperty("Accessory Echo Suppression", 42)]
        [DefaultValue(false)]
        public bool AccessoryEchoSuppression
        {
            get
            {
                return _accessoryEchoSuppression;
            }
            set
            {
                _accessoryEchoSuppression = value;
            }
        }

        /// <summary>
        /// To get or Set availability of Speaker Master Volume Control
        /// </summary>
        [CompareProperty("Speaker Master Volume Control", 29)]
        [DefaultValue(false)]
        public bool MasterVolumeControl
        {
            get
            {
                return _masterVolumeControl;
            }
            set
            {
                _masterVolumeControl = value;
            }
        }

        /// <summary>
        /// To get or Set availability of Speaker Logging Recorder
        /// </summary>
        [CompareProperty("Speaker Logging Recorder", 31)]
        [DefaultValue(false)]
        public bool LoggingRecorder
        {
            get
            {
                return _loggingRecorder;
            }
            set
            {
                _loggingRecorder = value;
            }
        }


        /// <summary>
        /// To get or Set availability of Speaker Minimum Volume
        /// </summary>
        [CompareProperty("Speaker Minimum Volume", 28)]
		[Field(FieldName = "Speaker Minimum Volume", SupportedRadios =ErrorHandlingForRadios.SUPPORTED_RADIO_XL200 | ErrorHandlingForRadios.SUPPORTED_RADIO_MPA)]
        [DefaultValue(0)]
        public int SpeakerMinimumVolume
        {
            get
            {
                return _speakerMinimumVolume;
            }
            // The setter stores the value first and then validates it, so an out-of-range volume
            // is kept and only flagged with an error.
            set
            {
                _speakerMinimumVolume = value;
                // Negative values pass this check, because only the upper bound is tested.
                ValidateSpeakerMinVolume();
            }
        }

        /// <summary>
        /// To get or Set status of Noise Cancellation is Type B
        /// </summary>
        [CompareProperty("Method B", 4)]
        public bool NoiseCancellationTypeAB
        {
            get
            {
                return _noiseCancellationTypeAB;
            }
            set
            {
                _noiseCancellationTypeAB = value;
            }
        }

        /// <summary>
        /// To get or Set status of Noise Cancellation is Type A
        /// </summary>
        [CompareProperty("Method A", 3)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool MethodA
        {
            get
            {
                return !_noiseCancellationTypeAB;
            }
        }

        /// <summary>
        /// To get or Set status of availability of VoiceAssistMode
        /// </summary>
        [CompareProperty("Voice Assist Mode", 6)]
        [DefaultValue(false)]
        public bool VoiceAssistMode
        {
            get
            {
                return _voiceAssistMode;
            }
            set
            {
                _voiceAssistMode = value;
            }
        }


        /// <summary>
        /// To get or Set status of availability of AGC
        /// </summary>
        [CompareProperty("AGC ", 12)]
        [DefaultValue(false)]
        public bool IsAGCEnabled
        {
            get
            {
                return _isAGCEnabled;
            }
            set
            {
                _isAGCEnabled = value;
            }
        }


        /// <summary>
        /// To get or Set availability of Speaker Parallel Audio Mode
        /// </summary>
        [CompareProperty("Speaker Parallel Audio Mode", 30)]
        [DefaultValue(false)]
        public bool ParallelAudioMode
        {
            get
            {
                return _parallelaudiomode;
            }
            set
            {
                _parallelaudiomode = value;
            }
        }

        /// <summary>
        /// To get or Set Analog Ext/int Mic Input Gain
        /// </summary>
        [CompareProperty("Analog Ext/int Mic Input Gain", 32)]
        [DefaultValue("0")]
        public string AnalogExt
        {
            get
            {
                return _analogExt;
            }
            set
            {
                _analogExt = value;
            }
        }

        /// <summary>
        /// To get or Set Analog Speaker Output Gain
        /// </summary>
        [CompareProperty("Analog Speaker Output Gain", 33)]
        [DefaultValue("0")]
        public string AnalogSpeaker
        {
            get
            {
                return _analogSpeaker;
            }
            set
            {
                _analogSpeaker = value;
            }
        }

        /// <summary>
        /// To get or Set P25 Ext/int Mic Input Gain
        /// </summary>
        [CompareProperty("P25 Ext/int Mic Input Gain", 34)]
        [DefaultValue("0")]
        public string P25Ext
        {
            get
            {
                return _p25Ext;
            }
            set
            {
                _p25Ext = value;
            }
        }

        /// <summary>
        /// To get or Set P25 Speaker Output Gain
        /// </summary>
        [CompareProperty("P25 Speaker Output Gain", 35)]
        [DefaultValue("0")]
        public string P25Speaker
        {
            get
            {
                return _p25Speaker;
            }
            set
            {
                _p25Speaker = value;
            }
        }

        /// <summary>
        /// To get or Set Provoice Ext/int Mic Input Gain
        /// </summary>
        [CompareProperty("Provoice Ext/int Mic Input Gain", 36)]
        [DefaultValue("0")]
        public string ProvoiceExt
        {
            get
            {
                return _provoiceExt;
            }
            set
            {
                _provoiceExt = value;
            }
        }

        /// <summary>
        /// To get or Set Provoice Speaker Output Gain
        /// </summary>
        [CompareProperty("Provoice Speaker Output Gain", 37)]
        [DefaultValue("0")]
        public string ProvoiceSpeaker
        {
            get
            {
                return _provoiceSpeaker;
            }
            set
            {
                _provoiceSpeaker = value;
            }
        }

        /// <summary>
        /// To get or Set Master Mode
        /// </summary>
        [CompareProperty("Master Mode", 9)]
        [DefaultValue(true)]
        public bool MasterMode
        {
            get
            {
                return _masterMode;
            }
            set
            {
                _masterMode = value;
            }
        }

        /// <summary>
        /// To get or Set Internal Speaker
        /// </summary>
        [CompareProperty("Internal Speaker", 9)]
        [DefaultValue(false)]
        public bool InternalSpeaker
        {
            get
            {
                return _internalSpeaker;
            }
            set
            {
                _internalSpeaker = value;
            }
        }

        /// <summary>
        /// To get or Set Backmic Enabled
        /// </summary>
        [CompareProperty("Enable ESM Back Microphone", 43)]
        [DefaultValue(false)]
        public bool BackMicEnable
        {
            get
            {
                return _backMicEnable;
            }
            set
            {
                _backMicEnable = value;
            }
        }

        /// <summary>
        /// To get or Set SelectedSpeakerMode
        /// </summary>
        [CompareProperty("SelectedSpeakerMode", 44)]
        [DefaultValue(DualSpeakerModeType.Normal)]
        public DualSpeakerModeType SelectedSpeakerMode
        {
            get
            {
                return _selectedSpeakerMode;
            }
            set
            {
                _selectedSpeakerMode = value;
            }
        }
        #endregion

        #region Properties with Validation

        /// <summary>
        /// Ensures speaker minimum volume does not exceed its upper bound
        /// </summary>
        private void ValidateSpeakerMinVolume()
        {
            // No error is tracked until the model is attached to a personality.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SpeakerMinimumVolume");
                // The limit is exclusive above 18, so 18 is accepted and 19 produces the error.
                if (_speakerMinimumVolume > AUDIOSETTING_SPEAKER_VOLUME_MIN)
                {
                    // Unlike the other messages, this one is an untranslated format string. With
                    // the current constant it reads "Minimum Volume Range 0 to 18".
                    SetDataError("SpeakerMinimumVolume", String.Format("Minimum Volume Range 0 to {0}", AUDIOSETTING_SPEAKER_VOLUME_MIN), "txtMinimumVolume");
                    return;
                }
            }
        }
        #endregion

        #region Execution of business rules
        /// <summary>
        /// Refresh errors when tab is loaded
        /// </summary>
        public override void RunBusinessRule()
        {
            // The base rules run before this class's own check.
            base.RunBusinessRule();
            // This checks the stored value again when the tab loads, because values loaded into
            // the field skip the setter.
            ValidateSpeakerMinVolume();
        }

        /// <summary>
        /// Action on Change of Radio
        /// </summary>
        public override void ActionOnRadioChange()
        {
            // This guard checks PersonalitySynopsisModel for null, but the property accessors
            // above do not.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                // Only the field is changed, and it is not changed back when switching away from
                // an XL mobile radio.
                _noiseCancellationTypeAB = true; //For XL200PM radio only method B supported
            }
        }
        #endregion
    }
}
