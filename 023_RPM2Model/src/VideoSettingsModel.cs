/*
 * Stores video trigger settings: an enable flag, emergency trigger flags for body and dash
 * cameras, and four voice-announcement entries for camera on, off, connected and disconnected.
 * Each entry has a read-only companion string, built from its Index and Name, which the comparer
 * uses and YAML skips. The constructor applies the defaults, which set the three flags to false
 * and leave the four entries untouched, so they stay null until assigned. RunBusinessRule adds no
 * checks beyond the base ones.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.ComponentModel;
using VoiceAnnunciationUtilities;
using System.Yaml.Serialization;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class VideoSettingsModel : OptionsBase
    {
        private bool _videoEnable;
        private VoiceDataProgramInfo _cameraOnVA;
        private VoiceDataProgramInfo _cameraOffVA;
        private VoiceDataProgramInfo _cameraConnectedVA;
        private VoiceDataProgramInfo _cameraDisconnectedVA;
        private bool _bodyCameraEmergency;
        private bool _dashCameraEmergency;

        public VideoSettingsModel()
        {
            ElementName = "Video Settings";
            // Defaults are applied here, so a new instance already holds false in all three flags.
            SetDefaultValues();
        }

        [CompareProperty("Video Triggers Enabled", 1)]
        [DefaultValue(false)]
        public bool VideoEnable
        {
            get
            {
                return _videoEnable;
            }
            set
            {
                _videoEnable = value;
            }
        }

        /// <summary>
        /// Setting an entry runs no validation; null is allowed and shows as an empty name.
        /// </summary>
        public VoiceDataProgramInfo CameraOnVA
        {
            get { return _cameraOnVA; }
            set { _cameraOnVA = value; }
        }

        [CompareProperty("Camera On Voice Annunciation", 2, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string CameraOnVAName
        {
            // An entry with Index 2 and Name Siren gives "2 Siren"; a null entry gives an empty
            // string rather than throwing.
            get { if (_cameraOnVA != null) { return _cameraOnVA.Index + " " + _cameraOnVA.Name; } return string.Empty; }
        }

        public VoiceDataProgramInfo CameraOffVA
        {
            get { return _cameraOffVA; }
            set { _cameraOffVA = value; }
        }

        [CompareProperty("Camera Off Voice Annunciation", 3, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string CameraOffVAName
        {
            get { if (_cameraOffVA != null) { return _cameraOffVA.Index + " " + _cameraOffVA.Name; } return string.Empty; }
        }

        public VoiceDataProgramInfo CameraConnectedVA
        {
            get { return _cameraConnectedVA; }
            set { _cameraConnectedVA = value; }
        }

        [CompareProperty("Camera Connected Voice Annunciation", 4, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string CameraConnectedVAName
        {
            get { if (_cameraConnectedVA != null) { return _cameraConnectedVA.Index + " " + _cameraConnectedVA.Name; } return string.Empty; }
        }

        public VoiceDataProgramInfo CameraDisconnectedVA
        {
            get { return _cameraDisconnectedVA; }
            set { _cameraDisconnectedVA = value; }
        }

        [CompareProperty("Camera Disconnected Voice Annunciation", 5, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string CameraDisconnectedVAName
        {
            get { if (_cameraDisconnectedVA != null) { return _cameraDisconnectedVA.Index + " " + _cameraDisconnectedVA.Name; } return string.Empty; }
        }

        [CompareProperty("Body Cam Emergency Trigger", 6)]
        [DefaultValue(false)]
        public bool BodyCamEmergencyTrigger
        {
            get
            {
                return _bodyCameraEmergency;
            }
            set
            {
                _bodyCameraEmergency = value;
            }
        }

        [CompareProperty("Dash Cam Emergency Trigger", 7)]
        [DefaultValue(false)]
        public bool DashCamEmergencyTrigger
        {
            get
            {
                return _dashCameraEmergency;
            }
            set
            {
                _dashCameraEmergency = value;
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The four announcement entries are not reset here, so calling this again keeps any
            // chosen audio.
            _videoEnable = false;
            _bodyCameraEmergency = false;
            _dashCameraEmergency = false;
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        }
    }
}
