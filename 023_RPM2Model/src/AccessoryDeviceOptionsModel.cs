/*
 * Holds a personality's accessory-device settings as plain fields behind properties, each tagged
 * with a CompareProperty label and order and with a DefaultValue. The constructor sets ElementName
 * and then calls SetDefaultValues, which writes the backing fields directly, so no setter code
 * runs during initialization. FRSMFailureVAName is a read-only "index name" view of the
 * FRSMFailureVA reference and is kept out of YAML serialization. None of the setters validate
 * input or raise change notifications; they only store the value.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.ComponentModel;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;
namespace RPM2_Model
{
    /// <summary>
    /// Plain data holder pairing an option's internal name with its display text, a key and a radio
    /// type; it has no behavior of its own.
    /// </summary>
    public class Option
    {
        public string OptionName { get; set; }
        public string OptionNameForDisplay { get; set; }
        public string Key { get; set; }
        public RadioTypes RadioType { get; set; }
    }
    /// <summary>
    /// This is the AccessoryDeviceOptions Settings Model class decleares all the  collections and their properties.
    /// </summary>
    public class AccessoryDeviceOptionsModel : OptionsBase
    {
        private string _pTTMode;
        private string _noiseCancellation;
        private string _microphoneSelection;

        VoiceDataProgramInfo _frsmFailureVA;                        // FRSM Failure Voice annunciation
        private bool _frsmFailureIndication;                                   // FRSM Failure Indication
        private SelectionModeType _selectedVolumeControl;

        public AccessoryDeviceOptionsModel()
        {
            ElementName = "Accessory Device Options";
            SetDefaultValues();            
        }

        /// <summary>
        /// Common function to set default values of the application
        /// </summary>
        public override void SetDefaultValues()
        {
            // Each literal here matches the DefaultValue attribute on its property; keep the two
            // in step when a default changes.
            _pTTMode = "BOTH";//Both mode
            _noiseCancellation = "ON";
            _microphoneSelection = "TOP";
            _frsmFailureIndication = false;
            // Group matches the DefaultValue on SelectedVolumeControl, and the false written to
            // the FRSM flag above matches its attribute too.
            _selectedVolumeControl = SelectionModeType.Group;
        }

        /// <summary>
        /// Property for defining PTT Mode
        /// </summary>
        [CompareProperty("PTT Mode", 1, false, "", "", false)]
        [DefaultValue("BOTH")]
        public string PTTMode
        {
            get { return _pTTMode; }
            set
            {
                _pTTMode = value;
            }
        }

        /// <summary>
        /// Property for defining Noise Cancellation Settings 
        /// </summary>
        [CompareProperty("Noise Cancellation", 2, false, "", "", false)]
        [DefaultValue("ON")]
        public string NoiseCancellationList
        {
            get { return _noiseCancellation; }
            set
            {
                _noiseCancellation = value;
            }
        }

        /// <summary>
        /// Property for defining Microphone Selection Settings
        /// </summary>
        [CompareProperty("Microphone Selection", 3, false, "", "", false)]
        [DefaultValue("TOP")]
        public string MicrophoneSelection
        {
            get { return _microphoneSelection; }
            set
            {
                _microphoneSelection = value;
            }
        }

        [CompareProperty("Voice Annunciation", 4, true, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FRSMFailureVAName
        {
            get
            {
                // Builds the text from the index and the name with one space between them, so
                // index 3 and name Alarm give "3 Alarm"; it returns an empty string when no voice
                // data has been assigned.
                if (_frsmFailureVA != null)
                    return _frsmFailureVA.Index + " " + _frsmFailureVA.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// FRSM Failure Indication
        /// </summary>
        [CompareProperty("FRSM Failure Indication", 5, false, "", "", false)]
        [DefaultValue(false)]
        public bool FRSMFailureIndication
        {
            get { return _frsmFailureIndication; }
            set
            {
                _frsmFailureIndication = value;
            }
        }

        /// <summary>
        /// NFPA Dongle PTT
        /// </summary>
        [CompareProperty("NFPA Dongle PTT", 6, false, "", "", false)]
        [DefaultValue(false)]
        public bool NFPADonglePTT
        {
            // Auto-property not touched by SetDefaultValues, so a new model starts with the bool
            // default false, which agrees with its DefaultValue(false).
            get;
            set;
        }

        /// <summary>
        /// Stored reference behind FRSMFailureVAName; unlike that string it carries no
        /// CompareProperty or YamlSerialize attribute.
        /// </summary>
        public VoiceDataProgramInfo FRSMFailureVA
        {
            get { return _frsmFailureVA; }
            set { _frsmFailureVA = value; }
        }

        [CompareProperty("Volume Control Selection", 6, false, "", "", false)]
        [DefaultValue(SelectionModeType.Group)]
        public SelectionModeType SelectedVolumeControl
        {
            get
            {
                return _selectedVolumeControl;
            }

            set
            {
                _selectedVolumeControl = value;
            }
        }
    }
}
