/*
 * Models one volume-knob programmable switch: its function opcode, a parameter and two voice
 * annunciation entries, A and B. Setting Opcode validates at once against every channel switch in
 * the parent, flagging the ON/OFF form of a feature that a channel switch already holds in its
 * plain form. The channel switch checks the same pairs from its side, but only against the first
 * volume switch. Validation does nothing until CurrentPersonalityModel is set, and then needs
 * ParentModel to be a ProgrammableSwitchesModel whose channel entries are all
 * ChannelProgrammableSwitchModel.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    /// <summary>
    /// Lives in the parent's VolumeSwitches; the channel switches look only at VolumeSwitches[0]
    /// when they check for conflicts.
    /// </summary>
    public class VolumeProgrammableSwitchModel : ChildDataElementModel
    {
        #region "Variable Declaration"

        private string _position;
        /// <summary>
        /// The default "ENCRYPTION ON/OFF" is not one of the five conflicting pairs in
        /// ValidateOpcode, so a new switch raises no opcode error.
        /// </summary>
        private string _opcode;
        private string _param;
        private string _selectedAudioFileA;
        private string _selectedAudioFileB;
        private VoiceDataProgramInfo _audioDataA;
        private VoiceDataProgramInfo _audioDataB;
        private ObservableCollection<VoiceDataProgramInfo> _audioDataList;
        #endregion

        #region "Constructors"
        /// <summary>
        /// Defaults are written to fields, so construction does not call ValidateOpcode.
        /// </summary>
        public VolumeProgrammableSwitchModel()
        {
            ElementName = "Programmable Switches";
            SetDefaultValues();
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        /// 

        [CompareProperty("Position", 1, false, "", "", false)]
        public string Position
        {
            get
            {
                return _position;
            }

            set
            {
                _position = value;
            }
        }

        /// <summary>
        /// Gets or sets the opcode.
        /// </summary>
        /// <value>
        /// The opcode.
        /// </value>
        /// 
        [CompareProperty("Function", 2, false, "", "", false)]
        [Field(FieldName = "Opcode", SupportedRadios = (ErrorHandlingForRadios.Jedi | ErrorHandlingForRadios.Peak | ErrorHandlingForRadios.Eclipse))]
        [DefaultValue("ENCRYPTION ON/OFF")]
        public string Opcode
        {
            get
            {
                return _opcode;
            }

            set
            {
                // Validation runs on every assignment, including the same value again. The channel
                // switches are not revalidated from here, so their own error for the same pair
                // stays until they run ValidateOpcode.
                _opcode = value;
                ValidateOpcode();
            }
        }

        /// <summary>
        /// Gets or sets the param.
        /// </summary>
        /// <value>
        /// The param.
        /// </value>
        /// 
        [DefaultValue("OFF")]
        public string Param
        {
            get
            {
                return _param;
            }

            set
            {
                _param = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected audio file A.
        /// </summary>
        /// <value>
        /// The selected audio file A.
        /// </value>
        /// 
        public string SelectedAudioFileA
        {
            get
            {
                return _selectedAudioFileA;
            }

            set
            {
                _selectedAudioFileA = value;
            }
        }

        /// <summary>
        /// Derived and not serialized: entry A's index and name joined by a space, for example "3
        /// Alarm", and an empty string when AudioDataA is null.
        /// </summary>
        [CompareProperty("Voice Annunciation", 3, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVANameA
        {
            get
            {
                if (_audioDataA != null)
                    return _audioDataA.Index + " " + _audioDataA.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the selected audio file B.
        /// </summary>
        /// <value>
        /// The selected audio file B.
        /// </value>
        /// 
        public string SelectedAudioFileB
        {
            get
            {
                return _selectedAudioFileB;
            }

            set
            {
                _selectedAudioFileB = value;
            }
        }

        /// <summary>
        /// Same label as SelectedVANameA, built from entry B.
        /// </summary>
        [CompareProperty("Voice Annunciation", 4, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVANameB
        {
            get
            {
                if (_audioDataB != null)
                    return _audioDataB.Index + " " + _audioDataB.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the data a.
        /// </summary>
        /// <value>
        /// The data a.
        /// </value>
        public VoiceDataProgramInfo AudioDataA
        {
            get
            {
                return _audioDataA;
            }

            set
            {
                _audioDataA = value;
            }
        }

        /// <summary>
        /// Gets or sets the data b.
        /// </summary>
        /// <value>
        /// The data b.
        /// </value>
        public VoiceDataProgramInfo AudioDataB
        {
            get
            {
                return _audioDataB;
            }

            set
            {
                _audioDataB = value;
            }
        }

        public ObservableCollection<VoiceDataProgramInfo> AudioDataList
        {
            get
            {
                return _audioDataList;
            }

            set
            {
                _audioDataList = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the opcode.
        /// </summary>
        public void ValidateOpcode()
        {
            // Without a personality the old error is kept and nothing is rechecked.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Opcode");
                // Every channel switch is compared, and each match sets the error again. Two
                // channel switches both set to "SCAN" with this one on "SCAN ON/OFF" therefore
                // reach the error twice with the same text.
                foreach (ChannelProgrammableSwitchModel model in ((ProgrammableSwitchesModel)ParentModel).ChannelSwitches)
                {
                    // Each pair is a feature against that feature's ON/OFF form, for SCAN, KEYPAD
                    // LOCK, TALK-AROUND, BLUETOOTH and RADIO LOCK; any other opcode on either side
                    // passes.
                    if (model.Opcode == "SCAN" && this.Opcode == "SCAN ON/OFF")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (model.Opcode == "KEYPAD LOCK" && this.Opcode == "KEYPAD LOCK ON/OFF")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (model.Opcode == "TALK-AROUND" && this.Opcode == "TALK-AROUND ON/OFF")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (model.Opcode == "BLUETOOTH" && this.Opcode == "BLUETOOTH ON/OFF")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (model.Opcode == "RADIO LOCK" && this.Opcode == "RADIO LOCK ON/OFF")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                }
            }
        }
        #endregion Public Methods

        /// <summary>
        /// Runs the business rule.
        /// </summary>

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // ParentModel.AssignReferenceOnID calls this after setting the personality and parent,
            // so the check has both when it runs.
            ValidateOpcode();
        }

        /// <summary>
        /// Method to Set Default Values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            _opcode = "ENCRYPTION ON/OFF";
            // Param starts at "OFF", matching its DefaultValue attribute, as the opcode matches
            // its own.
            _param = "OFF";
        }

        public override string GetParentName()
        {
            return Position;
        }
    }
}
