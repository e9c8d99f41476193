/*
 * Wraps one VolumeProgrammableSwitchModel for binding. Each property reads and writes straight
 * through to that model and replaces rejected values before storing: positions A, B and A/B become
 * "Ø/O", unknown opcodes become "ENCRYPTION ON/OFF", and empty params become "OFF". Audio
 * selections are resolved by matching the model's stored Index against the shared audio file list,
 * so an entry whose Index is not in the list reads as null or empty. When a VACFileChangeMode
 * message arrives, Handle reloads that list and, in Update mode, rebinds each selection to the
 * entry with the same Index. The parameterless constructor adds a new switch model under the
 * personality's programmable switches option, while the other constructor wraps an existing model.
 */
#pragma warning disable 1591

namespace RPM2_ViewModel
{
    using Caliburn.Micro;

    using RPM2_Model;

    using RPM2_Utilities;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Yaml.Serialization;

    using VoiceAnnunciationUtilities;

    [DefaultMember("Item")]
    public class VolumeProgrammableSwitch : ErrorModelBase, IHandle<VACFileChangeMode>
    {
        /// <summary>
        /// When true, the AudioDataList setter notifies through NotifyOfPropertyChange instead of
        /// RaisePropertyChanged. It is never written to YAML.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _validationflag = false;

        /// <summary>
        /// Read only by SetDefaultErrorFields. The Position property reads and writes the model's
        /// value, not this field.
        /// </summary>
        private string _position;

        /// <summary>
        /// Set by the parameterless constructor. The Opcode property reads and writes the model's
        /// value, not this field.
        /// </summary>
        private string _opcode;

        private string _param;

        private List<string> _opcodeList;

        private VoiceDataProgramInfo _audioDataA;

        private VoiceDataProgramInfo _audioDataB;

        /// <summary>
        /// Items source for the audio selections. It is taken from
        /// VoiceAnnunciationUtility.AudioFiles at construction and replaced again by Handle.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _audioDataList;

        /// <summary>
        /// Backing model that every bindable property reads and writes. It stays null if the
        /// parameterless constructor finds no ProgrammableSwitchesModel.
        /// </summary>
        private VolumeProgrammableSwitchModel _currentVolumeProgrammableSwitchModel;

        public VolumeProgrammableSwitch(VolumeProgrammableSwitchModel elementModel)
            : base(elementModel)
        {
            // Wraps a model that already exists instead of adding a new one to the personality.
            this._currentVolumeProgrammableSwitchModel = elementModel;
            this._audioDataList = VoiceAnnunciationUtility.AudioFiles;
        }

        public VolumeProgrammableSwitch()
        {
            // A new switch model is appended to the parent's VolumeSwitches only when the option
            // comes back non-null. Otherwise the backing model and CurrentElement are left unset.
            ProgrammableSwitchesModel parent = this.CurrentPersonalityModel.CreateOption<ProgrammableSwitchesModel>(ViewModelEnum.ProgrammableSwitchesModel);
            if (parent != null)
            {
                this._currentVolumeProgrammableSwitchModel = this.CurrentPersonalityModel.AddCollections<VolumeProgrammableSwitchModel>(parent, parent.VolumeSwitches) as VolumeProgrammableSwitchModel;
                this._currentVolumeProgrammableSwitchModel.CurrentPersonalityModel = null;
                this.CurrentElement = this._currentVolumeProgrammableSwitchModel;
            }

            // These defaults are the same fallback values that the Opcode and Param setters
            // substitute for rejected input.
            this._opcode = "ENCRYPTION ON/OFF";
            this._param = "OFF";

            this._audioDataList = VoiceAnnunciationUtility.AudioFiles;
        }

        /// <summary>
        /// Fills the shared error panel fields so that a reported error points at this switch. It
        /// uses the Programmable Switches category, _position as the name and this view model's
        /// Guid, with no child guid or child object.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Others, "VolumeProgrammableSwitch", new object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });
            this._errorPanelFields.Element = "Programmable Switches";
            this._errorPanelFields.Name = this._position;
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = string.Empty;
            this._errorPanelFields.ErrChildObject = null;
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Others, "VolumeProgrammableSwitch", new object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });
        }

        private void doNothing()
        {
        }

        /// <summary>
        /// Handle changing of VAC File.
        /// </summary>
        virtual public void Handle(VACFileChangeMode FileChangeMode)
        {
            // Reacts to a VAC file change. It refreshes EnableVA, reloads AudioDataList from
            // VoiceAnnunciationUtility.AudioFiles, and in Update mode repoints each existing
            // selection at the new list's entry with the same Index.
            Logger.TraceEnterMethod(Logger.ScreenType.Others, "VolumeProgrammableSwitch", new Object[] { "Handle(VACFileChangeMode)" });
            // EnableVA depends on the voice annunciation model's file path, so it is re-raised
            // whenever the file changes.
            this.RaisePropertyChanged("EnableVA");

            if (AudioDataA != null)
            {
                // The Index is read through the current list before that list is replaced. It is
                // then used to find the counterpart in the new list.
                int curIndex = this.AudioDataA.Index;
                this.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                this.SelectedAudioFileA = String.Empty;

                // Only Update rebinds the stored entry. For example, a stored Index 3 is replaced
                // by the new list's item with Index 3. If no item matches, or the mode is anything
                // else, the model keeps its old entry, and the getter returns null whenever that
                // Index is absent from the new list.
                if (FileChangeMode == VACFileChangeMode.Update)
                {
                    Logger.Debug(Logger.ScreenType.Others, "VolumeProgrammableSwitch", new Object[] { "Handle(VACFileChangeMode)", "VACFileChangeMode::Update" });
                    foreach (var item in this.AudioDataList)
                    {
                        if(item.Index == curIndex)
                        {
                            this.AudioDataA = item;
                            break;
                        }
                    }
                }
            }
            else
            {
                // The list is reloaded even when no A selection exists, so the combo boxes still
                // receive the new files.
                this.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
            }

            if (AudioDataB != null)
            {
                // Same rebinding as for A. The list is reloaded again here, so a change
                // notification for AudioDataList is raised once per branch.
                int curIndex = this.AudioDataB.Index;
                this.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                this.SelectedAudioFileB = String.Empty;

                if (FileChangeMode == VACFileChangeMode.Update)
                {
                    Logger.Debug(Logger.ScreenType.Others, "VolumeProgrammableSwitch", new Object[] { "Handle(VACFileChangeMode)", "VACFileChangeMode::Update" });
                    foreach (var item in this.AudioDataList)
                    {
                        if (item.Index == curIndex)
                        {
                            this.AudioDataB = item;
                            break;
                        }
                    }
                }
            }
            else
            {
                this.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
            }

            Logger.TraceExitMethod(Logger.ScreenType.Others, "VolumeProgrammableSwitch", new Object[] { "Handle(VACFileChangeMode)" });
        }

        /// <summary>
        /// Position Property
        /// </summary>
        public string Position
        {
            get
            {
                // A null position is defaulted and written into the model, so even a read can
                // change the model.
                if (CurrentVolumeProgrammableSwitchModel.Position == null)
                {
                    CurrentVolumeProgrammableSwitchModel.Position = "Ø/O";
                }
                return this.CurrentVolumeProgrammableSwitchModel.Position;
            }

            set
            {
                // Only these three exact strings are replaced with "Ø/O". Any other value,
                // including null, is stored unchanged.
                if (value == "A" || value == "B" || value == "A/B")
                {
                    value = "Ø/O";
                }

                this.CurrentVolumeProgrammableSwitchModel.Position = value;
                // Both notification mechanisms fire for Position.
                NotifyOfPropertyChange(() => this.Position);
                this.RaisePropertyChanged("Position");
            }
        }

        /// <summary>
        /// Gets or sets the Opcode values.
        /// </summary>
        public string Opcode
        {
            get
            {
                return this.CurrentVolumeProgrammableSwitchModel.Opcode;
            }

            set
            {
                // OpcodeList is rebuilt on every access. Any value not among its entries,
                // including null, is stored as "ENCRYPTION ON/OFF".
                if (!this.OpcodeList.Contains(value))
                    value = "ENCRYPTION ON/OFF";

                this.CurrentVolumeProgrammableSwitchModel.Opcode = value;
                this.RaisePropertyChanged("Opcode");

                // After the opcode changes, ValidateOpcode is called on each non-null channel
                // switch under the same parent ProgrammableSwitchesModel.
                foreach (ChannelProgrammableSwitchModel item in (this.CurrentVolumeProgrammableSwitchModel.ParentModel as ProgrammableSwitchesModel).ChannelSwitches)
                {
                    if (item != null)
                    {
                        item.ValidateOpcode();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Param values.
        /// </summary>
        public string Param
        {
            get
            {
                return this.CurrentVolumeProgrammableSwitchModel.Param;
            }

            set
            {
                // Null and empty strings become "OFF". Whitespace and every other value are stored
                // as given.
                if (string.IsNullOrEmpty(value))
                    value = "OFF";
                this.CurrentVolumeProgrammableSwitchModel.Param = value;
                this.RaisePropertyChanged("Param");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> OpcodeList
        {
            get
            {
                // A fresh list of eleven opcodes is returned on each get. Changes a caller makes
                // to it never reach later reads or the Opcode setter's check.
                List<string> opcodeList = new List<string>();
                opcodeList.Add("BLUETOOTH ON/OFF");
                opcodeList.Add("ECHO REDUCTION ON/OFF");
                opcodeList.Add("EMER CHECK-IN TIMER ON/OFF");
                opcodeList.Add("ENCRYPTION ON/OFF");
                opcodeList.Add("HAZARD MODE ON/OFF");
                opcodeList.Add("KEYPAD LOCK ON/OFF");
                opcodeList.Add("RADIO LOCK ON/OFF");
                opcodeList.Add("SCAN ON/OFF");
                opcodeList.Add("STEALTH MODE ON/OFF");
                opcodeList.Add("TALK-AROUND ON/OFF");
                opcodeList.Add("TX DISABLED ON/OFF");
                return opcodeList;
            }
        }

        /// <summary>
        /// Gets or sets the audio file A.
        ///  </summary>
        public string SelectedAudioFileA
        {
            get
            {
                // Builds display text as Index, a space, then Name. For example, Index 5 with Name
                // "Alert" gives "5 Alert". The result is empty when nothing is selected, when the
                // list is null, or when no list entry shares the stored Index.
                if (this.CurrentVolumeProgrammableSwitchModel.AudioDataA != null)
                {
                    if (this.AudioDataList != null)
                    {
                        foreach (VoiceDataProgramInfo voiceDataProgramInfo in this.AudioDataList)
                        {
                            if (voiceDataProgramInfo.Index == this.CurrentVolumeProgrammableSwitchModel.AudioDataA.Index)
                            {
                                return voiceDataProgramInfo.Index + " " + voiceDataProgramInfo.Name;
                            }
                        }

                        return string.Empty;
                    }

                    return string.Empty;

                }
                return string.Empty;
            }

            // Assigned values are discarded. The text comes only from the model's AudioDataA and
            // the list.
            set { }
        }

        /// <summary>
        /// Gets or sets the audio file B.
        /// </summary>
        public string SelectedAudioFileB
        {
            get
            {
                // Same lookup as SelectedAudioFileA, but against the model's AudioDataB.
                if (this.CurrentVolumeProgrammableSwitchModel.AudioDataB != null)
                {
                    if (this.AudioDataList != null)
                    {
                        foreach (VoiceDataProgramInfo voiceDataProgramInfo in this.AudioDataList)
                        {
                            if (voiceDataProgramInfo.Index == this.CurrentVolumeProgrammableSwitchModel.AudioDataB.Index)
                            {
                                return voiceDataProgramInfo.Index + " " + voiceDataProgramInfo.Name;
                            }
                        }

                        return string.Empty;
                    }

                    return string.Empty;

                }
                return string.Empty;
            }

            // Assigned values are discarded. The text follows AudioDataB.
            set { }
        }

        /// <summary>
        /// Gets or sets the audio file A.
        ///  </summary>
        public VoiceDataProgramInfo AudioDataA
        {
            get
            {
                // Returns the list's own object whose Index equals the stored one, not the stored
                // instance. It returns null when nothing is stored, the list is null, or no entry
                // matches.
                if (this.CurrentVolumeProgrammableSwitchModel.AudioDataA != null)
                {
                    if (this.AudioDataList != null)
                    {
                        foreach (VoiceDataProgramInfo voiceDataProgramInfo in this.AudioDataList)
                        {
                            if (voiceDataProgramInfo.Index == this.CurrentVolumeProgrammableSwitchModel.AudioDataA.Index)
                            {
                                return voiceDataProgramInfo;
                            }
                        }

                        return null;
                    }

                    return null;
                }
                return null;
            }

            set
            {
                // Stores the value unchanged, and null clears the selection. SelectedAudioFileA is
                // raised too, because its text is derived from this selection.
                this.CurrentVolumeProgrammableSwitchModel.AudioDataA = value;
                RaisePropertyChanged("AudioDataA");
                RaisePropertyChanged("SelectedAudioFileA");
            }
        }

        /// <summary>
        /// Gets or sets the audio file B.
        /// </summary>
        public VoiceDataProgramInfo AudioDataB
        {
            get
            {
                // Resolves the model's AudioDataB against the list by Index, the same way
                // AudioDataA does.
                if (this.CurrentVolumeProgrammableSwitchModel.AudioDataB != null)
                {
                    if (this.AudioDataList != null)
                    {
                        foreach (VoiceDataProgramInfo voiceDataProgramInfo in this.AudioDataList)
                        {
                            if (voiceDataProgramInfo.Index == this.CurrentVolumeProgrammableSwitchModel.AudioDataB.Index)
                            {
                                return voiceDataProgramInfo;
                            }
                        }

                        return null;
                    }

                    return null;
                }
                return null;
            }

            set
            {
                // Stores the value unchanged and also raises SelectedAudioFileB, whose text
                // depends on it.
                this.CurrentVolumeProgrammableSwitchModel.AudioDataB = value;
                RaisePropertyChanged("AudioDataB");
                RaisePropertyChanged("SelectedAudioFileB");
            }
        }

        /// <summary>
        /// Gets or sets the combo box ItemSource.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<VoiceDataProgramInfo> AudioDataList
        {
            get
            {
                return this._audioDataList;
            }

            set
            {
                this._audioDataList = value;

                // _validationflag chooses which notification mechanism announces the new list.
                if (_validationflag == true)
                    NotifyOfPropertyChange(() => this.AudioDataList);
                else
                    RaisePropertyChanged("AudioDataList");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableVA
        {
            get
            {
                // The property is true only when the voice annunciation option exists, is enabled,
                // and has a VAC file path that is neither null nor empty.
                VoiceAnnunciationModel model = this.CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationModel);
                if ((model != null) && (model.EnableVoiceAnnunciation == true) && (model.VACFilePath != "") && (model.VACFilePath != null))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Read-only; only the constructors assign it.
        /// </summary>
        public VolumeProgrammableSwitchModel CurrentVolumeProgrammableSwitchModel
        {
            get
            {
                return this._currentVolumeProgrammableSwitchModel;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// The attribute lets corrupted-state exceptions reach this method on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    doNothing();
                }
                finally
                {
                    // Placed in finally so that base disposal with true still runs if the
                    // preceding step throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path only the base class is disposed, with false.
                base.Dispose(false);
            }
        }
    }

    #pragma warning restore 1591
}
