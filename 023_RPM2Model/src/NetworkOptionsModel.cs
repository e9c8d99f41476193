/*
 * Holds a personality's network options as plain flags plus one Output string. Setters only store
 * values; there is no validation and no dependency between properties. CompareProperty attributes
 * give each property a label and an order number.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class NetworkOptionsModel : OptionsBase
    {
        #region Private Properties

        /// <summary>
        /// Each field backs one property below, and its setter just assigns the value.
        /// </summary>
        private bool _dualControlEnable;
        private bool _audioModeActive;
        private bool _switchingModeIndepen;
        private bool _speakerEnable;
        private bool _activeHigh;
        private bool _tXAudioBroadcast;
        private string _output;

        #endregion

        #region Public Properties

        /// <summary>
        /// Dual control enable/disable.
        /// </summary>
        [CompareProperty("Dual Control Enable/Disable", 1)]
        public bool DualControlEnable
        {
            get
            {
                return _dualControlEnable;
            }

            set
            {
                _dualControlEnable = value;

            }
        }
        /// <summary>
        /// Audio Mode Active/Parallel.
        /// </summary>
        [CompareProperty("Audio Mode Active/Parallel", 3)]
        public bool AudioModeActive
        {
            get
            {
                return _audioModeActive;
            }

            set
            {
                _audioModeActive = value;

            }
        }
        /// <summary>
        /// Switching Mode Independent/Slaved.
        /// </summary>
        [CompareProperty("Switching Mode Independent/Slaved", 5)]
        public bool SwitchingModeIndepen
        {
            get
            {
                return _switchingModeIndepen;
            }

            set
            {
                _switchingModeIndepen = value;

            }
        }
        /// <summary>
        /// Speaker enable/disable.
        /// </summary>
        [CompareProperty("Speaker Enable/Disable", 7)]
        public bool SpeakerEnable
        {
            get
            {
                return _speakerEnable;
            }

            set
            {
                _speakerEnable = value;

            }
        }
        /// <summary>
        /// Active Low/High.
        /// </summary>
        [CompareProperty("Active  Low/High", 9)]
        public bool ActiveHigh
        {
            get
            {
                return _activeHigh;
            }

            set
            {
                _activeHigh = value;

            }
        }

        /// <summary>
        /// Output.
        /// </summary>
        [CompareProperty("Output", 11)]

        public string Output
        {
            get
            {
                return _output;
            }

            set
            {
                _output = value;

            }
        }

        /// <summary>
        /// TX Audio broadcast.
        /// </summary>
        [CompareProperty("TX Audio Broadcast", 12)]
        public bool TXAudioBroadcast
        {
            get { return _tXAudioBroadcast; }
            set
            {
                _tXAudioBroadcast = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Only sets the display name; the constructor does not call SetDefaultValues, which
        /// supplies the field values.
        /// </summary>
        public NetworkOptionsModel() : base()
        {
            ElementName = "Network Options";
        }

        /// <summary>
        /// After the base defaults, audio mode and switching mode start true, every other flag
        /// starts false, and Output is "2".
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _dualControlEnable = false;
            _audioModeActive = true;
            _switchingModeIndepen = true;
            _speakerEnable = false;
            _activeHigh = false;
            _tXAudioBroadcast = false;
            _output = "2";
        }

        #endregion

    }
}
