/*
 * Models one channel-knob programmable switch: its function opcode, an index text, a voice
 * annunciation entry and, for the "SYSTEM" and "ZONE" opcodes, a selected SystemModel or
 * ZoneModel. The selection is held both as a model object and as an integer RefID. Setting the
 * object refreshes the ID at once, and setting the ID resolves the object when a personality is
 * attached; AssignReferenceOnID rebuilds both objects from the IDs. RunBusinessRule validates the
 * index and then the opcode. Both checks read sibling switches through a ParentModel cast to
 * ProgrammableSwitchesModel, and compare only the first four channel switches and the first volume
 * switch.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    /// <summary>
    /// Each instance is one entry of the parent's ChannelSwitches, and its place there, found with
    /// IndexOf, decides which of the four slots the cross-switch checks compare it against.
    /// </summary>
    public class ChannelProgrammableSwitchModel : ChildDataElementModel
    {
        #region "Variable Declaration"

        private string _position;
        /// <summary>
        /// The opcode decides which selection SelectedIndex exposes, and the validators compare
        /// this field across the sibling switches.
        /// </summary>
        private string _opcode;
        /// <summary>
        /// Text form of the selection: ValidateIndex overwrites it with the selected system or zone
        /// name, or sets it to null when that selection is no longer in the personality.
        /// </summary>
        private string _index;
        private string _selectedAudioFile;
        private ObservableCollection<VoiceDataProgramInfo> _audioDataList;
        /// <summary>
        /// Source of SelectedVAName; while it is null that label is an empty string.
        /// </summary>
        private VoiceDataProgramInfo _audioData;
        /// <summary>
        /// Untyped value last given to SelectedIndex. SelectedIndex returns it for any opcode other
        /// than "SYSTEM" or "ZONE", and ValidateIndex reuses it to hold the typed selection while
        /// checking.
        /// </summary>
        private object _selectedIndex;
        /// <summary>
        /// Typed selections used under the "SYSTEM" and "ZONE" opcodes, kept in step with the RefID
        /// fields below by the Assign methods.
        /// </summary>
        private SystemModel _selectedSystem;
        private ZoneModel _selectedZone;
        /// <summary>
        /// RefIDs of the selected system and zone, 0 when there is none. These integers carry the
        /// link through YAML, since SelectedSystem and SelectedZone are marked never to serialize.
        /// </summary>
        private int _selectedSystemRef;
        private int _selectedZoneRef;
        #endregion

        #region "Constructors"
        /// <summary>
        /// SetDefaultValues writes the opcode field directly, so a new switch starts at
        /// "SYSTEM/CHANNEL BANK" and no validation runs before it has a parent.
        /// </summary>
        public ChannelProgrammableSwitchModel()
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
        [CompareProperty("Position", 5, false, "", "", false)]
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
        [CompareProperty("Function", 6, false, "", "", false)]
        [Field(FieldName = "Opcode", SupportedRadios = (ErrorHandlingForRadios.Jedi | ErrorHandlingForRadios.Peak | ErrorHandlingForRadios.Eclipse))]
        [DefaultValue("SYSTEM/CHANNEL BANK")]
        public string Opcode
        {
            get
            {
                return _opcode;
            }

            // Unlike the volume switch's Opcode, this setter runs no validation. Errors follow a
            // change only after ValidateOpcode, SetOpcode or RunBusinessRule runs.
            set
            {
                _opcode = value;
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        /// 
        [CompareProperty("Value", 7, false, "", "", false)]
        [Field(FieldName = "Index", SupportedRadios = (ErrorHandlingForRadios.Jedi | ErrorHandlingForRadios.Peak | ErrorHandlingForRadios.Eclipse))]
        public string Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public VoiceDataProgramInfo AudioData
        {
            get
            {
                return _audioData;
            }

            set
            {
                _audioData = value;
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

        /// <summary>
        /// Gets or sets the selected audio file.
        /// </summary>
        /// <value>
        /// The selected audio file.
        /// </value>
        /// 
        public string SelectedAudioFile
        {
            get
            {
                return _selectedAudioFile;
            }

            set
            {
                _selectedAudioFile = value;
            }
        }



        /// <summary>
        /// Derived label that is not serialized: the audio entry's index and name joined by a
        /// space, so Index 3 and Name "Alarm" give "3 Alarm". It is an empty string when no audio
        /// data is set.
        /// </summary>
        [CompareProperty("Voice Annunciation", 8, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVAName
        {
            get
            {
                if (_audioData != null)
                    return _audioData.Index + " " + _audioData.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// Added for Cloning System configuration  and Group configuration
        /// </summary>
        public object SelectedIndex
        {
            get
            {
                // For "SYSTEM" and "ZONE" the typed field takes precedence over _selectedIndex, so
                // a selection restored through SelectedSystemRef or SelectedZoneRef shows here
                // even though _selectedIndex was never set.
                if (_opcode == "SYSTEM")
                {
                    return _selectedSystem;
                }
                if (_opcode == "ZONE")
                {
                    return _selectedZone;
                }
                return _selectedIndex;
            }
            set
            {
                // The raw value is always stored. Under "SYSTEM" it must be a SystemModel and
                // under "ZONE" a ZoneModel, or the cast throws. A null value, or any other opcode,
                // leaves the typed fields and RefIDs unchanged.
                _selectedIndex = value;
                if (_opcode == "SYSTEM" && _selectedIndex != null)
                {
                    _selectedSystem = ((SystemModel)_selectedIndex);
                    RegisterEvent((DataElementModel)value, _selectedSystem, ValidateIndex);
                    // Keeps the serialized RefID in step with the new typed selection.
                    AssignRefIdOnSelectedSystem();
                }
                else if (_opcode == "ZONE" && _selectedIndex != null)
                {
                    _selectedZone = (((ZoneModel)_selectedIndex));
                    RegisterEvent((DataElementModel)value, _selectedZone, ValidateIndex);
                    AssignRefIdOnSelectedZone();
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public SystemModel SelectedSystem
        {
            get
            {
                return _selectedSystem;
            }
            set
            {
                // RegisterEvent is given the new and the previous system, with ValidateIndex,
                // before the field changes, so the previous one is still at hand. The RefID is
                // then refreshed from the new value, or 0 for null.
                RegisterEvent(value, _selectedSystem, ValidateIndex);
                _selectedSystem = value;
                AssignRefIdOnSelectedSystem();
            }
        }

        public int SelectedSystemRef
        {
            get { return _selectedSystemRef; }
            set
            {
                _selectedSystemRef = value;
                // Setting the ID resolves the object at once only when a personality is attached;
                // otherwise _selectedSystem keeps its old value until AssignReferenceOnID runs.
                AssignSelectedSystemOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ZoneModel SelectedZone
        {
            get
            {
                return _selectedZone;
            }
            set
            {
                // Same order as SelectedSystem: register with the old zone still in the field,
                // then assign, then refresh the RefID.
                RegisterEvent(value, _selectedZone, ValidateIndex);
                _selectedZone = value;
                AssignRefIdOnSelectedZone();
            }
        }

        public int SelectedZoneRef
        {
            get { return _selectedZoneRef; }
            set
            {
                _selectedZoneRef = value;
                // Resolves the zone immediately only when a personality is attached, as with
                // SelectedSystemRef.
                AssignSelectedZoneOnRefID();
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Method to SetOpcode.
        /// </summary>
        public void SetOpcode()
        {
            // The error is cleared here even without a personality, because ValidateOpcode clears
            // it only when CurrentPersonalityModel is set. The field is reset rather than the
            // property, and the reset value is then revalidated.
            RemoveError("Opcode");
            _opcode = "SYSTEM/CHANNEL BANK";
            ValidateOpcode();
        }

        /// <summary>
        /// Returns false when this switch's selected system or zone name equals the name read, for
        /// the same opcode, from another of the first four channel switches. Switches with another
        /// opcode yield null, and two nulls count as equal. Example: slots 0 to 3 hold systems A, B
        /// and A plus a switch set to "SCAN". Slot 0 compares A with B, A and null, finds A and
        /// returns false. Slot 1 compares B with A, A and null and returns true.
        /// </summary>
        public bool ValidateForUniqueIndex()
        {
            if (((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches.Count > 3)
            {
                int index = ((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches.IndexOf(this);
                bool value = true;
                bool parameterValue = false;
                var compareChannelOneIndex = default(string);
                var compareChannelTwoIndex = default(string);
                var compareChannelThreeIndex = default(string);
                var compareChannelFourIndex = default(string);
                object Selected_index = null;

                // Only this switch's own opcode picks the branch. Under any other opcode all four
                // names stay null and slots 0 to 3 get false, so ValidateIndex calls this only for
                // "SYSTEM" and "ZONE".
                if (Opcode == "SYSTEM")
                {

                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[0], "SYSTEM");
                    // Each switch's selection is read for this opcode only, so a switch with another
                    // opcode gives null, and a "SYSTEM" selection is always a SystemModel.
                    if (Selected_index != null && Selected_index.ToString() != "RPM2_Model.ZoneModel" && (SystemModel)Selected_index != null)
                        compareChannelOneIndex = ((SystemModel)Selected_index).Name;

                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[1], "SYSTEM");
                    if (Selected_index != null && Selected_index.ToString() != "RPM2_Model.ZoneModel" && (SystemModel)Selected_index != null)
                        compareChannelTwoIndex = ((SystemModel)Selected_index).Name;

                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[2], "SYSTEM");
                    if (Selected_index != null && Selected_index.ToString() != "RPM2_Model.ZoneModel" && (SystemModel)Selected_index != null)
                        compareChannelThreeIndex = ((SystemModel)Selected_index).Name;

                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[3], "SYSTEM");
                    if (Selected_index != null && Selected_index.ToString() != "RPM2_Model.ZoneModel" && (SystemModel)Selected_index != null)
                        compareChannelFourIndex = ((SystemModel)Selected_index).Name;
                }
                else if (Opcode == "ZONE")
                {
                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[0], "ZONE");
                    if (Selected_index != null && Selected_index.ToString() == "RPM2_Model.ZoneModel" && (ZoneModel)Selected_index != null)
                        compareChannelOneIndex = ((ZoneModel)Selected_index).Name;

                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[1], "ZONE");
                    if (Selected_index != null && Selected_index.ToString() == "RPM2_Model.ZoneModel" && (ZoneModel)Selected_index != null)
                        compareChannelTwoIndex = ((ZoneModel)Selected_index).Name;

                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[2], "ZONE");
                    if (Selected_index != null && Selected_index.ToString() == "RPM2_Model.ZoneModel" && (ZoneModel)Selected_index != null)
                        compareChannelThreeIndex = ((ZoneModel)Selected_index).Name;

                    Selected_index = GetSelectionForOpcode(((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[3], "ZONE");
                    if (Selected_index != null && Selected_index.ToString() == "RPM2_Model.ZoneModel" && (ZoneModel)Selected_index != null)
                        compareChannelFourIndex = ((ZoneModel)Selected_index).Name;
                }

                // Each branch compares this slot's name with the other three. IndexOf returns -1
                // for a switch missing from the collection, and slots past the fourth match no
                // branch either, so those cases return true.
                if (index == 0)
                {
                    parameterValue = ((compareChannelOneIndex == compareChannelTwoIndex)
                        || (compareChannelOneIndex == compareChannelThreeIndex)
                        || (compareChannelOneIndex == compareChannelFourIndex));
                }
                else if (index == 1)
                {
                    parameterValue = ((compareChannelTwoIndex == compareChannelOneIndex)
                        || (compareChannelTwoIndex == compareChannelThreeIndex)
                        || (compareChannelTwoIndex == compareChannelFourIndex));
                }
                else if (index == 2)
                {
                    parameterValue = ((compareChannelThreeIndex == compareChannelOneIndex)
                        || (compareChannelThreeIndex == compareChannelTwoIndex)
                        || (compareChannelThreeIndex == compareChannelFourIndex));
                }
                else if (index == 3)
                {
                    parameterValue = ((compareChannelFourIndex == compareChannelOneIndex)
                        || (compareChannelFourIndex == compareChannelTwoIndex)
                        || (compareChannelFourIndex == compareChannelThreeIndex));
                }

                if (parameterValue)
                {
                    return false;
                }

                return value;


            }

            // With three or fewer channel switches the four-slot comparison cannot be made, so
            // uniqueness is not enforced.
            return true;
        }

        /// <summary>
        /// Validates the opcode.
        /// </summary>
        public void ValidateOpcode()
        {
            // Nothing is checked or cleared until a personality is attached.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Opcode");

                // Only VolumeSwitches[0] is compared, and it must be a
                // VolumeProgrammableSwitchModel. A channel feature clashes with the same feature's
                // ON/OFF form there, for example channel "SCAN" against volume "SCAN ON/OFF".
                // These branches set an error but fall through to the later checks.
                if (ParentModel is ProgrammableSwitchesModel && ((ProgrammableSwitchesModel)ParentModel).VolumeSwitches != null && ((ProgrammableSwitchesModel)ParentModel).VolumeSwitches.Count > 0)
                {
                    if (((VolumeProgrammableSwitchModel)((ProgrammableSwitchesModel)ParentModel).VolumeSwitches[0]).Opcode == "KEYPAD LOCK ON/OFF" && this.Opcode == "KEYPAD LOCK")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (((VolumeProgrammableSwitchModel)((ProgrammableSwitchesModel)ParentModel).VolumeSwitches[0]).Opcode == "SCAN ON/OFF" && this.Opcode == "SCAN")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (((VolumeProgrammableSwitchModel)((ProgrammableSwitchesModel)ParentModel).VolumeSwitches[0]).Opcode == "TALK-AROUND ON/OFF" && this.Opcode == "TALK-AROUND")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (((VolumeProgrammableSwitchModel)((ProgrammableSwitchesModel)ParentModel).VolumeSwitches[0]).Opcode == "BLUETOOTH ON/OFF" && this.Opcode == "BLUETOOTH")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                    else if (((VolumeProgrammableSwitchModel)((ProgrammableSwitchesModel)ParentModel).VolumeSwitches[0]).Opcode == "RADIO LOCK ON/OFF" && this.Opcode == "RADIO LOCK")
                    {
                        SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    }
                }

                // The channel-bank and duplicate-feature failures return at once, so the
                // channel-knob check below runs only when both pass.
                if (!ValidateOpcodeForChannelBank())
                {
                    SetDataError("Opcode", "All the positions of 'Channel Switch' must be selected as System/Channel Bank if any one of them is selected as System/Channel Bank", "Opcode");
                    return;
                }

                if (!ValidateSelectionForUniqueFeature())
                {
                    SetDataError("Opcode", this._opcode + string.Format(Translate.Translate("OneOrMoreSwitchErrMsg").ToString()), "Opcode");
                    return;
                }


                // When the parent's knob function is CHANKNOB_SYS_STR, a "SYSTEM" or "ZONE" opcode
                // on a channel switch is flagged. ProgrammableSwitchesModel reruns this method on
                // every channel switch whenever that function changes.
                if (ParentModel is ProgrammableSwitchesModel && ((ProgrammableSwitchesModel)ParentModel).ChannelKnobFunction == CommonFunctionalities.CHANKNOB_SYS_STR)
                {
                    if (Opcode == "SYSTEM" || Opcode == "ZONE")
                    {
                        SetDataError("Opcode", Translate.Translate("ChannelKnobOpcodeErrMsg").ToString(), "Opcode");
                    }
                }
            }
        }


        /// <summary>
        /// Clears the old Index error and then checks the system or zone selection only for those
        /// two opcodes; any other opcode returns with no error.
        /// </summary>
        public void ValidateIndex()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Index");
                if (!(_opcode == "SYSTEM" || _opcode == "ZONE"))
                {
                    return;
                }
                else
                {
                    // Reads through SelectedIndex so that the typed field for the current opcode
                    // is used, and keeps it in _selectedIndex.
                    _selectedIndex = SelectedIndex;
                    if (_selectedIndex != null)
                    {
                        if (_opcode == "SYSTEM")
                        {
                            // The selection is matched by Name against the personality's current
                            // list. If it is gone, the selection, the typed field and _index are
                            // dropped, RegisterEvent gets null as the new model and the dropped
                            // one as the old, and the code below then sets the empty-selection
                            // error.
                            if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == ((SystemModel)_selectedIndex).Name).FirstOrDefault() == null)
                            {
                                RegisterEvent(null, (SystemModel)_selectedIndex, ValidateIndex);
                                _selectedIndex = null;
                                _selectedSystem = null;
                                _index = null;
                            }

                            if (((SystemModel)_selectedIndex) != null)
                            {
                                _index = ((SystemModel)_selectedIndex).Name;
                                // The name goes into _index before the uniqueness check, so the
                                // error text can show it, starting with "Same A" for a system
                                // named A.
                                if (!ValidateForUniqueIndex())
                                {
                                    SetDataError("Index", "Same " + _index + string.Format(Translate.Translate("OneOrMoreIndexErrMsg").ToString()) + " for 'Channel Switch'");
                                }
                            }
                            else
                            {
                                _selectedIndex = null;
                                SetDataError("Index", _opcode + " selection cannot be empty for 'Channel Switch'");
                            }
                        }
                        else if (_opcode == "ZONE")
                        {
                            // Same name lookup as the system branch, against ZonesList.
                            if (CurrentPersonalityModel.ZonesList.Where(a => a.Name == ((ZoneModel)_selectedIndex).Name).FirstOrDefault() == null)
                            {
                                RegisterEvent(null, (ZoneModel)_selectedIndex, ValidateIndex);
                                _selectedIndex = null;
                                _selectedZone = null;
                                _index = null;
                            }

                            if (((ZoneModel)_selectedIndex) != null)
                            {
                                _index = ((ZoneModel)_selectedIndex).Name;
                                if (!ValidateForUniqueIndex())
                                {
                                    SetDataError("Index", "Same " + _index + string.Format(Translate.Translate("OneOrMoreIndexErrMsg").ToString()) + " for 'Channel Switch'");
                                }
                            }
                            else
                            {
                                _selectedIndex = null;
                                SetDataError("Index", _opcode + " selection cannot be empty for 'Channel Switch'");
                            }
                        }

                        // Runs whenever a selection existed on entry, even if it was just dropped
                        // or failed the uniqueness check.
                        var powerUpOption = CurrentPersonalityModel.GetOption<PowerUpOptionModel>(ViewModelEnum.PowerUpOption);
                        if (powerUpOption != null)
                        {
                            powerUpOption.IsPowerupWarningNeeded();
                        }
                    }
                    else if (Opcode == "ZONE" || Opcode == "SYSTEM")
                    {
                        // Reached only when nothing was selected at all under "SYSTEM" or "ZONE".
                        SetDataError("Index", _opcode + " selection cannot be empty for 'Channel Switch'");

                    }
                }
            }
        }
        /// <summary>
        /// Returns false when another of the first four switches uses "SYSTEM/CHANNEL BANK" but
        /// this one does not. Example: slot 0 is "SCAN" and slot 2 is "SYSTEM/CHANNEL BANK"; for
        /// slot 0 another slot has the bank opcode and its own differs, so the result is false. It
        /// returns true when no other slot uses it, when this slot uses it too, or when there are
        /// three or fewer switches.
        /// </summary>
        public bool ValidateOpcodeForChannelBank()
        {
            if (((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches.Count > 3)
            {
                int index = ((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches.IndexOf(this);
                string compareValue = "SYSTEM/CHANNEL BANK";
                string compareOpcode = "";
                bool parameterValue = false;
                // Reads each sibling's raw _opcode, so every one of the first four ChannelSwitches
                // entries must be a ChannelProgrammableSwitchModel or the cast throws.
                string compareChannelOneOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[0])._opcode;
                string compareChannelTwoOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[1])._opcode;
                string compareChannelThreeOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[2])._opcode;
                string compareChannelFourOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[3])._opcode;

                if (index == 0)
                {
                    compareOpcode = compareChannelOneOpcode;
                    parameterValue = ((compareValue == compareChannelTwoOpcode)
                        || (compareValue == compareChannelThreeOpcode)
                        || (compareValue == compareChannelFourOpcode));
                }
                else if (index == 1)
                {
                    compareOpcode = compareChannelTwoOpcode;
                    parameterValue = ((compareValue == compareChannelOneOpcode)
                        || (compareValue == compareChannelThreeOpcode)
                        || (compareValue == compareChannelFourOpcode));
                }
                else if (index == 2)
                {
                    compareOpcode = compareChannelThreeOpcode;
                    parameterValue = ((compareValue == compareChannelOneOpcode)
                        || (compareValue == compareChannelTwoOpcode)
                        || (compareValue == compareChannelFourOpcode));
                }
                else if (index == 3)
                {
                    compareOpcode = compareChannelFourOpcode;
                    parameterValue = ((compareValue == compareChannelOneOpcode)
                        || (compareValue == compareChannelTwoOpcode)
                        || (compareValue == compareChannelThreeOpcode));
                }
                if (parameterValue && compareOpcode != compareValue)
                {
                    return false;
                }

                return true;
            }

            return true;
        }
        /// <summary>
        /// Returns false only when this switch's opcode also appears on another of the first four
        /// slots and is one of the seven features listed below. Duplicates of any other opcode
        /// pass, for example all four set to "SYSTEM/CHANNEL BANK". Two slots both set to
        /// "BLUETOOTH" each get false.
        /// </summary>
        public bool ValidateSelectionForUniqueFeature()
        {
            if ((((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches.Count > 3))
            {
                int index = ((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches.IndexOf(this);
                string value = "";
                bool returnValue = true;
                bool parameterValue = false;
                string compareChannelOneOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[0]).Opcode;
                string compareChannelTwoOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[1]).Opcode;
                string compareChannelThreeOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[2]).Opcode;
                string compareChannelFourOpcode = ((ChannelProgrammableSwitchModel)((ProgrammableSwitchesModel)this.ParentModel).ChannelSwitches[3]).Opcode;
                if (index == 0)
                {
                    value = compareChannelOneOpcode;
                    parameterValue = ((compareChannelOneOpcode == compareChannelTwoOpcode)
                        || (compareChannelOneOpcode == compareChannelThreeOpcode)
                        || (compareChannelOneOpcode == compareChannelFourOpcode));
                }
                else if (index == 1)
                {
                    value = compareChannelTwoOpcode;
                    parameterValue = ((compareChannelTwoOpcode == compareChannelOneOpcode)
                        || (compareChannelTwoOpcode == compareChannelThreeOpcode)
                        || (compareChannelTwoOpcode == compareChannelFourOpcode));
                }
                else if (index == 2)
                {
                    value = compareChannelThreeOpcode;
                    parameterValue = ((compareChannelThreeOpcode == compareChannelOneOpcode)
                        || (compareChannelThreeOpcode == compareChannelTwoOpcode)
                        || (compareChannelThreeOpcode == compareChannelFourOpcode));
                }
                else if (index == 3)
                {
                    value = compareChannelFourOpcode;
                    parameterValue = ((compareChannelFourOpcode == compareChannelOneOpcode)
                        || (compareChannelFourOpcode == compareChannelTwoOpcode)
                        || (compareChannelFourOpcode == compareChannelThreeOpcode));
                }
                // With no duplicate the feature list is never consulted.
                if (!parameterValue)
                {
                    return true;
                }

                if (value.CompareTo("SCAN") == 0 || value.CompareTo("TALK-AROUND") == 0 || value.CompareTo("HIGH POWER TX") == 0
                    || value.CompareTo("LOW POWER TX") == 0 || value.CompareTo("KEYPAD LOCK") == 0 || value.CompareTo("RADIO LOCK") == 0
                    || value.CompareTo("BLUETOOTH") == 0)
                {
                    returnValue = false;
                }

                return returnValue;
            }

            return true;
        }

        #endregion Public Methods

        /// <summary>
        /// Added for Cloning : Method to Assign Selected System onto System Reference ID
        /// </summary>
        public void AssignSelectedSystemOnRefID()
        {
            // Takes the first system whose RefID equals the stored ID, or null when none does, so
            // a stored 0 clears the selection unless some system has RefID 0. RegisterEvent
            // receives the resolved system as the new model and null as the old.
            if (CurrentPersonalityModel != null)
            {
                var result = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _selectedSystemRef).ToList();
                _selectedSystem = result.Count() > 0 ? result[0] as SystemModel : null;
                RegisterEvent(_selectedSystem, null, ValidateIndex);
            }
        }

        /// <summary>
        /// Added for Cloning : Method to Assign Selected Zone onto Zone Reference ID
        /// </summary>
        public void AssignSelectedZoneOnRefID()
        {
            // Same lookup as for systems, against ZonesList and _selectedZoneRef.
            if (CurrentPersonalityModel != null)
            {
                var result = CurrentPersonalityModel.ZonesList.Where(a => a.RefID == _selectedZoneRef).ToList();
                _selectedZone = result.Count() > 0 ? result[0] as ZoneModel : null;
                RegisterEvent(_selectedZone, null, ValidateIndex);
            }
        }

        /// <summary>
        /// Added for Cloning : Method to Assign Reference ID on Selected System
        /// </summary>
        public void AssignRefIdOnSelectedSystem()
        {
            // 0 stands for no system; a system with RefID 7 stores 7, which
            // AssignSelectedSystemOnRefID later turns back into that system.
            _selectedSystemRef = _selectedSystem == null ? 0 : _selectedSystem.RefID;
        }

        /// <summary>
        /// Added for Cloning : Method to Assign Reference ID on Selected Zone
        /// </summary>
        public void AssignRefIdOnSelectedZone()
        {
            _selectedZoneRef = _selectedZone == null ? 0 : _selectedZone.RefID;
        }

        /// <summary>
        /// Yields a sibling's selection only if its opcode matches. It reads SelectedIndex, so the
        /// typed SystemModel or ZoneModel is returned.
        /// </summary>
        private static object GetSelectionForOpcode(object channelSwitch, string opcode)
        {
            var model = (ChannelProgrammableSwitchModel)channelSwitch;
            return model._opcode == opcode ? model.SelectedIndex : null;
        }
        /// <summary>
        /// Runs the business rule.
        /// </summary>

        public override void RunBusinessRule()
        {
            // The index is validated before the opcode, and both checks do nothing until
            // CurrentPersonalityModel is set.
            base.RunBusinessRule();
            ValidateIndex();
            ValidateOpcode();
        }

        /// <summary>
        /// Assign reference and ids to model.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Both lookups run whatever the opcode is, so a switch keeps its system and zone
            // references even while it is set to another function.
            base.AssignReferenceOnID();
            AssignSelectedSystemOnRefID();
            AssignSelectedZoneOnRefID();
        }
        /// <summary>
        /// Method to Set Default Values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Assigned to the field so that no validation runs from the constructor.
            _opcode = "SYSTEM/CHANNEL BANK";
        }

        public override string GetParentName()
        {
            return Position;
        }
    }
}
