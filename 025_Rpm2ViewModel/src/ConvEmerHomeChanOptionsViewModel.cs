/*
 * Backs a settings screen for conventional emergency and home channel options. Every bindable
 * value is read from and written to one ConvEmerHomeChanOptionsModel; the private fields only
 * mirror it on each get or set. Selections come in two parallel forms: the view-model properties
 * (SelectedSystem, SelectedChannel, SelectedEdacsSystem) take objects from the current
 * personality's systems view and push their models, while the ...Data properties bind to model
 * objects directly. Event handlers re-run those setters or clear the channel when systems, sets or
 * channels change, and Dispose(true) unsubscribes them. Radio-ID checks decide which controls are
 * visible.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public partial class ConvEmerHomeChanOptionsViewModel : ErrorModelBase, IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<P25ConvFreqSetEvent>, IHandle<ConvFreqSetEvent>, IHandle<ESKAfterHiddingSystem>, IHandle<EventSetChangedInSystem>, IHandle<EDACSSystem>, IHandle<ConvHomeP25GroupSet>
    {
        /// <summary>
        /// Takes the existing option from the personality with GetOption rather than creating one.
        /// It fills the same two dropdown lists as the parameterless constructor, but it does not
        /// default the GSTAR ID range or clear any selections.
        /// </summary>
        public ConvEmerHomeChanOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager) : base(options, option, windowManager)
        {
            _currentConvEmerHomeChanOptionsModel = options.GetOption<ConvEmerHomeChanOptionsModel>(ViewModelEnum.ConvEmerHomeChanOptionsModel);
            _emergencyGSTARList = new List<string>
            {
                "Disable",
                "Program",
                "Select"
            };
            _gSTARList = new List<string>
            {
                "Disable",
                "Key",
                "UnKey",
                "Both"
            };
        }
        /// <summary>
        /// Creates a fresh option model in the current personality and makes it the element being
        /// edited. It then resets the selections and dropdown lists to their defaults, logging
        /// entry, creation and exit under the current personality's name.
        /// </summary>
        public ConvEmerHomeChanOptionsViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "ConvEmerHomeChanOptionsViewModel()"
            });
            ConvEmerHomeChanOptionsModel convEmerHomeChanOptionsModel = this.CurrentPersonalityModel.CreateOption<ConvEmerHomeChanOptionsModel>(ViewModelEnum.ConvEmerHomeChanOptionsModel);
            this._currentConvEmerHomeChanOptionsModel = convEmerHomeChanOptionsModel;
            convEmerHomeChanOptionsModel.CurrentPersonalityModel = null;
            this.CurrentElement = this._currentConvEmerHomeChanOptionsModel;
            Logger.Info(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "Subscribed ConvEmerHomeChanOptionsViewModel()"
            });
            // Setting the selections through their setters, rather than their fields, also raises
            // change notifications. SelectedEdacsGroup's setter acts only on EDACSGroup instances,
            // so passing null there leaves the model's group as it is.
            if (this.CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.ConvEmerHomeChanOptionsModel))
            {
                this.SelectedSystem = null;
                this.SelectedChannel = null;
                this.SelectedEdacsSystem = null;
                this.SelectedEdacsGroup = null;
            }
            this._isEdacsGroupSelectionCanceled = false;
            // Both mirror fields are still false on a new instance, so this always marks the
            // standard range. It sets only the field and does not write the model.
            if (!this._gSTARIDStandard && !this._gSTARIDExtended)
            {
                this._gSTARIDStandard = true;
            }
            // The order of entries is the order shown in the dropdown. "Disable" is also the value
            // the EmergencyGSTAR setter falls back to.
            this._emergencyGSTARList = new List<string>
            {
                "Disable",
                "Program",
                "Select"
            };
            // "Key" is the value the GSTAR setter falls back to on null or empty input.
            this._gSTARList = new List<string>
            {
                "Disable",
                "Key",
                "UnKey",
                "Both"
            };
            Logger.Info(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "Conventional Emergency Home Channel Options created with initial default values"
            });
            Logger.TraceExitMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "ConvEmerHomeChanOptionsViewModel()"
            });
        }

        /// <summary>
        /// Removes this instance from the event aggregator so the Handle methods stop receiving
        /// messages. It is called only from Dispose(true).
        /// </summary>
        private void Destructor()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "~ConvEmerHomeChanOptionsViewModel()"
            });
            this._eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "~ConvEmerHomeChanOptionsViewModel()"
            });
        }

        /// <summary>
        /// Reassigns the stored selections through their setters. This rewrites the model from the
        /// current view-model objects and raises change notifications, with no values changed.
        /// </summary>
        public virtual void Handle(ConvHomeP25GroupSet set)
        {
            this.SelectedSystem = this._selectedSystem;
            this.SelectedChannel = this._selectedChannel;
        }

        /// <summary>
        /// Assigning each selection to itself re-runs the setter logic. The EDACS system list is
        /// re-notified so the bound list is rebuilt.
        /// </summary>
        public virtual void Handle(EDACSSystem set)
        {
            this.SelectedEdacsSystem = this.SelectedEdacsSystem;
            this.SelectedEdacsGroup = this.SelectedEdacsGroup;
            base.NotifyOfPropertyChange("EdacsSystemList");
        }

        /// <summary>
        /// The flag is raised for the duration of the self-reassignments so the setters use
        /// NotifyOfPropertyChange instead of RaisePropertyChanged. The system list is refreshed
        /// afterwards so a system that was just hidden drops out, unless it is the selected one.
        /// </summary>
        public virtual void Handle(ESKAfterHiddingSystem modEvent)
        {
            this._validationflag = true;
            this.SelectedSystem = this.SelectedSystem;
            this.SelectedChannel = this.SelectedChannel;
            this._validationflag = false;
            base.NotifyOfPropertyChange("SystemList");
        }

        /// <summary>
        /// Compares by reference. A null assignment stores null in the field, but it does not clear
        /// the model's SelectedChannel, because that setter writes the model only for non-null
        /// values.
        /// </summary>
        public virtual void Handle(P25ConvFreqSetEvent modEvent)
        {
            if ((object)modEvent.P25ConvChannel == this.SelectedChannel)
            {
                this.SelectedChannel = null;
            }
        }

        public virtual void Handle(ConvFreqSetEvent modEvent)
        {
            // As for P25 channels: a reference comparison, clearing the selection.
            if ((object)modEvent.ConvChannel == this.SelectedChannel)
            {
                this.SelectedChannel = null;
            }
        }

        /// <summary>
        /// Refreshes the selection only when the changed system Equals the selected one. Unlike the
        /// ConvSystem handler, the flag is set around the whole method and SystemList is not
        /// re-notified.
        /// </summary>
        public virtual void Handle(P25ConvSystem set)
        {
            this._validationflag = true;
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(set))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            this._validationflag = false;
        }

        /// <summary>
        /// Same refresh as for P25 systems, plus a SystemList refresh, all done while the flag is
        /// raised.
        /// </summary>
        public virtual void Handle(ConvSystem set)
        {
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(set))
            {
                this._validationflag = true;
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
                base.NotifyOfPropertyChange("SystemList");
                this._validationflag = false;
            }
        }

        /// <summary>
        /// Re-checks the channel selection after a set in some system changes, and refreshes the
        /// channel and EDACS group lists. Any exception is logged and rethrown with its original
        /// stack.
        /// </summary>
        public virtual void Handle(EventSetChangedInSystem sys)
        {
            IEnumerator<object> enumerator;
            object current;

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel",
                    "Handle(EventSetChangedInSystem^ sys)");
                // Skipped while a personality is being opened. Nothing is refreshed or cleared in
                // that case.
                if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                {
                    return;
                }

                var baseSystem = (BaseSystem)sys.System;
                var name = baseSystem.Name;
                // Only acts when the changed system matches the selected one by both Type and
                // Name.
                if (this.SelectedSystem != null && ((BaseSystem)this.SelectedSystem).Type == baseSystem.Type &&
                    name == ((BaseSystem)this.SelectedSystem).Name)
                {
                    bool pass = false;
                    // Looks for a channel in the rebuilt list with the same Order as the selected
                    // one. For example, a selected conventional channel with Order 3 against new
                    // channels ordered 1, 2 and 4 finds no match, so the selection is cleared. A
                    // selected channel of the wrong view-model type never matches.
                    using (enumerator = this.ChannelList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            current = enumerator.Current;
                            if (baseSystem.Type == SystemType.CONVENTIONAL)
                            {
                                if (!(this.SelectedChannel is ConvChannelViewModel) || current == null || !(((ConvChannelViewModel)this.SelectedChannel).Order == ((ConvChannelViewModel)current).Order))
                                {
                                    continue;
                                }
                                pass = true;
                                break;
                            }
                            else if (baseSystem.Type == SystemType.P25CONVSYS && this.SelectedChannel is P25ConvChannelViewModel && current != null && ((P25ConvChannelViewModel)this.SelectedChannel).Order == ((P25ConvChannelViewModel)current).Order)
                            {
                                pass = true;
                                break;
                            }
                        }
                    }
                    if (!pass)
                    {
                        this.SelectedChannel = null;
                    }
                }
                PersonalityViewModel currentPersViewModel = PersonalityDistributor._currentPersViewModel;
                // Under global operation the current selections are pushed through their setters
                // again. Otherwise the channel is kept only if the freshly built ChannelList still
                // Contains it, a check that uses the items' Equals.
                if (currentPersViewModel.baseSetViewModel.IsUseGlobalOperation)
                {
                    this.SelectedChannel = this.SelectedChannel;
                    this.SelectedEdacsGroup = this.SelectedEdacsGroup;
                }
                else if (this.SelectedChannel != null && !this.ChannelList.Contains(this.SelectedChannel))
                {
                    this.SelectedChannel = null;
                }
                base.NotifyOfPropertyChange("ChannelList");
                base.NotifyOfPropertyChange("EdacsGroupList");
                Logger.TraceExitMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel",
                    "Handle(EventSetChangedInSystem^ sys)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CommonLogger, "ConvEmerHomeChanOptionsViewModel",
                    "Handle(EventSetChangedInSystem^ sys)", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The base handling runs first, so the model then re-checks its system and channel against
        /// the updated band split definitions.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            base.Handle(message);
            this.CurrentConvEmerHomeChanOptionsModel.ValidateSelectedSystem();
            this.CurrentConvEmerHomeChanOptionsModel.ValidateSelectedChannel();
        }

        /// <summary>
        /// Points the error panel at this options element by its display name and Guid, with no
        /// child object, so reported errors lead back to this screen.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "SetDefaultErrorFields()"
            });
            this._errorPanelFields.Element = "Conventional Emergency/Home Channel Options";
            this._errorPanelFields.Name = "Conventional Emergency/Home Channel Options";
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrChildObject = null;
            Logger.TraceExitMethod(Logger.ScreenType.Window, "ConvEmerHomeChanOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "SetDefaultErrorFields()"
            });
        }


        /// <summary>
        /// Rebuilt on every get, so callers receive a new collection each time. It holds only
        /// conventional and P25 conventional systems. Hidden systems are left out unless one is the
        /// current selection, which keeps that selection displayable. If the systems view or its
        /// list is null or empty, the collection is empty.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemList
        {
            get
            {
                ObservableCollection<object> observableCollection = new ObservableCollection<object>();
                if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null)
                {
                    if (PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList != null)
                    {
                        if (PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList.Count > 0)
                        {
                            foreach (object obj in PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList)
                            {
                                // The cast throws InvalidCastException if the systems list holds
                                // anything that is not a BaseSystem.
                                var baseSystem = (BaseSystem)obj;
                                if ((baseSystem.Type == SystemType.CONVENTIONAL || baseSystem.Type == SystemType.P25CONVSYS) && (!baseSystem.IsHidden || this.SelectedSystem == baseSystem))
                                {
                                    observableCollection.Add(baseSystem);
                                }
                            }
                        }
                    }
                }
                return observableCollection;
            }
        }


        public object SelectedSystem
        {
            get
            {
                return this._selectedSystem;
            }
            set
            {
                // Accepts null or the exact ConvSystem or P25ConvSystem view-model types, compared
                // by full type name, so subclasses are not accepted. Any other value is ignored
                // without notification.
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvSystem" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem")
                {
                    this._selectedSystem = value;
                    if (value != null)
                    {
                        // Only non-null values are written through. Setting null leaves the
                        // model's SelectedSystem unchanged.
                        this.CurrentConvEmerHomeChanOptionsModel.SelectedSystem = (this._selectedSystem as BaseSystem).CurrentSystemModel;
                    }
                    if (this._validationflag)
                    {
                        base.NotifyOfPropertyChange("SelectedSystem");
                    }
                    else
                    {
                        this.RaisePropertyChanged("SelectedSystem");
                    }
                    // ChannelList and SelectedChannel are always re-notified so the channel list
                    // is rebuilt for the new system. The selected channel itself is not cleared
                    // here.
                    base.NotifyOfPropertyChange("ChannelList");
                    base.NotifyOfPropertyChange("SelectedChannel");
                }
            }
        }

        /// <summary>
        /// Rebuilt on every get from the selected system's channel set. It is empty when no system
        /// is selected.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ChannelList
        {
            get
            {
                ObservableCollection<object> observableCollection = new ObservableCollection<object>();
                object objSys = this._selectedSystem;
                if (objSys != null)
                {
                    observableCollection = this.GetChannelsFromSystem(objSys);
                }
                return observableCollection;
            }
        }

        public object SelectedChannel
        {
            get
            {
                return this._selectedChannel;
            }
            // Nothing checks the value's type. A non-null value must be an ErrorModelBase or the
            // cast throws, and if its CurrentElement is not a ChildDataElementModel the model
            // receives null.
            set
            {
                this._selectedChannel = value;
                if (value != null)
                {
                    this.CurrentConvEmerHomeChanOptionsModel.SelectedChannel = (((ErrorModelBase)value).CurrentElement as ChildDataElementModel);
                }
                if (this._validationflag)
                {
                    base.NotifyOfPropertyChange("SelectedChannel");
                }
                else
                {
                    this.RaisePropertyChanged("SelectedChannel");
                }
            }
        }

        /// <summary>
        /// True for the UnityPortable radio ID or any ID that CommonFunctionalities.IsXLType
        /// accepts.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityPortable) || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// This screen sets the flag to true only when the user declines an EDACS group prompt. The
        /// parameterless constructor resets it to false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEdacsGroupSelectionCanceled
        {
            get
            {
                return this._isEdacsGroupSelectionCanceled;
            }
            set
            {
                this._isEdacsGroupSelectionCanceled = value;
            }
        }

        /// <summary>
        /// Plain ushort accessor for m_System. It is independent of SelectedSystem and the model.
        /// </summary>
        public ushort GetSystem()
        {
            return this.m_System;
        }


        /// <summary>
        /// Despite the parameter name, this stores a single ushort.
        /// </summary>
        public void SetSystem(ushort SystemList)
        {
            this.m_System = SystemList;
        }


        public ushort GetChannel()
        {
            return this.m_Channel;
        }


        public void SetChannel(ushort ChannelList)
        {
            this.m_Channel = ChannelList;
        }


        /// <summary>
        /// Clearing the selection before the refresh matters. A hidden system stays in SystemList
        /// only while it is selected, so it drops out of the list here.
        /// </summary>
        public void EditData()
        {
            this.SelectedSystem = null;
            base.NotifyOfPropertyChange("SystemList");
        }


        /// <summary>
        /// DefaultValue is metadata only and does not initialise anything; the real value always
        /// comes from the model. The same holds for each DefaultValue attribute below.
        /// </summary>
        [DefaultValue(false)]
        public bool StealthEmergency
        {
            get
            {
                // The getter copies the model value into the mirror field, so the field is fresh
                // only after a read or a write.
                bool stealthEmergency = this.CurrentConvEmerHomeChanOptionsModel.StealthEmergency;
                this._stealthEmergency = stealthEmergency;
                return stealthEmergency;
            }
            set
            {
                this._stealthEmergency = value;
                this.CurrentConvEmerHomeChanOptionsModel.StealthEmergency = value;
                this.RaisePropertyChanged("StealthEmergency");
            }
        }


        [DefaultValue(false)]
        public bool ConvEDACSEmer
        {
            get
            {
                bool convEDACSEmer = this.CurrentConvEmerHomeChanOptionsModel.ConvEDACSEmer;
                this._convEDACSEmer = convEDACSEmer;
                return convEDACSEmer;
            }
            // The model value is written first. EmerRepeat is then reassigned from the model and
            // the current EDACS group is revalidated, which can open a Yes/No prompt when that
            // group differs from the group set's own choice.
            set
            {
                this._convEDACSEmer = value;
                this.CurrentConvEmerHomeChanOptionsModel.ConvEDACSEmer = value;
                this.EmerRepeat = this.CurrentConvEmerHomeChanOptionsModel.EmerRepeat;
                this.ValidateSelectedEDACSGroup(this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsGroup);
                this.RaisePropertyChanged("ConvEDACSEmer");
                // Other panels depend on this flag, so the EDACS group data, system data and
                // channel data bindings are all refreshed.
                this.RaisePropertyChanged("IsEmerGSTARSItemIsSelect");
                base.NotifyOfPropertyChange("EdacsGroupDataList");
                base.NotifyOfPropertyChange("SelectedEdacsGroupData");
                base.NotifyOfPropertyChange("SelectedSystemData");
                base.NotifyOfPropertyChange("SelectedChannelData");
            }
        }


        [DefaultValue(false)]
        public bool P25CRepeatEmer
        {
            get
            {
                bool p25CRepeatEmer = this.CurrentConvEmerHomeChanOptionsModel.P25CRepeatEmer;
                this._p25CRepeatEmer = p25CRepeatEmer;
                return p25CRepeatEmer;
            }
            set
            {
                this._p25CRepeatEmer = value;
                this.CurrentConvEmerHomeChanOptionsModel.P25CRepeatEmer = value;
                this.RaisePropertyChanged("P25CRepeatEmer");
            }
        }


        [DefaultValue(false)]
        public bool RepeatEmerIndefini
        {
            get
            {
                bool repeatEmerIndefini = this.CurrentConvEmerHomeChanOptionsModel.RepeatEmerIndefini;
                this._repeatEmerIndefini = repeatEmerIndefini;
                return repeatEmerIndefini;
            }
            // Writes the model, then pushes the model's EmerRepeat back through its setter so that
            // field is re-notified after this change.
            set
            {
                this._repeatEmerIndefini = value;
                this.CurrentConvEmerHomeChanOptionsModel.RepeatEmerIndefini = value;
                this.EmerRepeat = this.CurrentConvEmerHomeChanOptionsModel.EmerRepeat;
                this.RaisePropertyChanged("RepeatEmerIndefini");
            }
        }


        [DefaultValue("360")]
        public string StartDelay
        {
            get
            {
                string startDelay = this.CurrentConvEmerHomeChanOptionsModel.StartDelay;
                this._startDelay = startDelay;
                return startDelay;
            }
            // Stored as a string without parsing or range checks here.
            set
            {
                this._startDelay = value;
                this.CurrentConvEmerHomeChanOptionsModel.StartDelay = value;
                this.RaisePropertyChanged("StartDelay");
            }
        }


        [DefaultValue("5")]
        public string EmerRepeat
        {
            get
            {
                string emerRepeat = this.CurrentConvEmerHomeChanOptionsModel.EmerRepeat;
                this._emerRepeat = emerRepeat;
                return emerRepeat;
            }
            // ValidateEmerRepeat only raises a notification, so EmerRepeat is notified twice.
            // IsEmerGSTARSItemIsSelect is refreshed with it.
            set
            {
                this._emerRepeat = value;
                this.CurrentConvEmerHomeChanOptionsModel.EmerRepeat = value;
                this.ValidateEmerRepeat();
                this.RaisePropertyChanged("EmerRepeat");
                base.NotifyOfPropertyChange("IsEmerGSTARSItemIsSelect");
            }
        }


        [DefaultValue("Disable")]
        public string EmergencyGSTAR
        {
            get
            {
                string selectedEmergencyGSTAR = this.CurrentConvEmerHomeChanOptionsModel.SelectedEmergencyGSTAR;
                this._emergencyGSTAR = selectedEmergencyGSTAR;
                return selectedEmergencyGSTAR;
            }
            // Null or empty input becomes "Disable", the first entry of EmergencyGSTARList. Any
            // other string is stored as given.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "Disable";
                }
                this._emergencyGSTAR = value;
                this.CurrentConvEmerHomeChanOptionsModel.SelectedEmergencyGSTAR = value;
                this.RaisePropertyChanged("EmergencyGSTAR");
                // Re-notifies IsEmerGSTARSItemIsSelect, which reads the mirror field just written,
                // along with the system and channel data bindings.
                base.NotifyOfPropertyChange("IsEmerGSTARSItemIsSelect");
                base.NotifyOfPropertyChange("SelectedSystemData");
                base.NotifyOfPropertyChange("SelectedChannelData");
            }
        }

        /// <summary>
        /// Set only by the constructors unless replaced through this setter. No change notification
        /// is raised.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> EmergencyGSTARList
        {
            get
            {
                return this._emergencyGSTARList;
            }
            set
            {
                this._emergencyGSTARList = value;
            }
        }


        [DefaultValue("Key")]
        public string GSTAR
        {
            get
            {
                string selectedGSTAR = this.CurrentConvEmerHomeChanOptionsModel.SelectedGSTAR;
                this._gSTAR = selectedGSTAR;
                return selectedGSTAR;
            }
            // Null or empty input becomes "Key". Other strings are stored without checking them
            // against GSTARList.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "Key";
                }
                this._gSTAR = value;
                this.CurrentConvEmerHomeChanOptionsModel.SelectedGSTAR = value;
                this.RaisePropertyChanged("GSTAR");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> GSTARList
        {
            get
            {
                return this._gSTARList;
            }
            set
            {
                this._gSTARList = value;
            }
        }


        [DefaultValue(true)]
        public bool GSTARIDStandardRange
        {
            get
            {
                bool gSTARIDStandardRange = this.CurrentConvEmerHomeChanOptionsModel.GSTARIDStandardRange;
                this._gSTARIDStandard = gSTARIDStandardRange;
                return gSTARIDStandardRange;
            }
            // Makes the two ranges exclusive one way: setting standard to true clears extended in
            // the model. Setting it to false leaves extended alone, so the model can end with both
            // false.
            set
            {
                this._gSTARIDStandard = value;
                this.CurrentConvEmerHomeChanOptionsModel.GSTARIDStandardRange = value;
                if (this._gSTARIDStandard)
                {
                    if (this.CurrentConvEmerHomeChanOptionsModel.GSTARIDExtendedRange)
                    {
                        this.CurrentConvEmerHomeChanOptionsModel.GSTARIDExtendedRange = false;
                    }
                    this.RaisePropertyChanged("GSTARIDExtendedRange");
                }
                this.RaisePropertyChanged("GSTARIDStandardRange");
                // Reassigning GSTARID from the model re-runs its setter, so the ID is rewritten
                // and re-notified under the new range.
                this.GSTARID = this.CurrentConvEmerHomeChanOptionsModel.GSTARID;
            }
        }


        [DefaultValue(false)]
        public bool GSTARIDExtendedRange
        {
            get
            {
                bool gSTARIDExtendedRange = this.CurrentConvEmerHomeChanOptionsModel.GSTARIDExtendedRange;
                this._gSTARIDExtended = gSTARIDExtendedRange;
                return gSTARIDExtendedRange;
            }
            // Mirror image of GSTARIDStandardRange: setting extended to true clears standard in
            // the model.
            set
            {
                this._gSTARIDExtended = value;
                this.CurrentConvEmerHomeChanOptionsModel.GSTARIDExtendedRange = value;
                if (this._gSTARIDExtended)
                {
                    if (this.CurrentConvEmerHomeChanOptionsModel.GSTARIDStandardRange)
                    {
                        this.CurrentConvEmerHomeChanOptionsModel.GSTARIDStandardRange = false;
                    }
                    this.RaisePropertyChanged("GSTARIDStandardRange");
                }
                this.RaisePropertyChanged("GSTARIDExtendedRange");
                this.GSTARID = this.CurrentConvEmerHomeChanOptionsModel.GSTARID;
            }
        }

        [DefaultValue("0")]
        public string GSTARID
        {
            get
            {
                string gSTARID = this.CurrentConvEmerHomeChanOptionsModel.GSTARID;
                this._gSTARID = gSTARID;
                return gSTARID;
            }
            // Null or empty input is ignored, and the last mirrored value is written back instead.
            // For example, clearing the box while "12" is stored writes "12" again. Only a
            // non-empty string replaces the ID.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._gSTARID = value;
                }
                this.CurrentConvEmerHomeChanOptionsModel.GSTARID = this._gSTARID;
                this.ValidateGSTARID();
                this.RaisePropertyChanged("GSTARID");
            }
        }


        [DefaultValue(false)]
        public bool EnableAlphaNumericGSTAR
        {
            get
            {
                bool enableAlphaNumericGSTAR = this.CurrentConvEmerHomeChanOptionsModel.EnableAlphaNumericGSTAR;
                this._enablealphaNumericGSTAR = enableAlphaNumericGSTAR;
                return enableAlphaNumericGSTAR;
            }
            // Enabling or disabling re-runs the Zone, Troop, Vehicle ID and GSTARID setters with
            // their model values, which reapplies the upper-casing and raises each notification.
            set
            {
                this._enablealphaNumericGSTAR = value;
                this.CurrentConvEmerHomeChanOptionsModel.EnableAlphaNumericGSTAR = value;
                this.RaisePropertyChanged("EnableAlphaNumericGSTAR");
                this.AlphaNumericZone = this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericZone;
                this.AlphaNumericTroop = this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericTroop;
                this.AlphaNumericVehicleID = this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericVehicleID;
                this.GSTARID = this.CurrentConvEmerHomeChanOptionsModel.GSTARID;
            }
        }


        public string AlphaNumericZone
        {
            get
            {
                string alphaNumericZone = this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericZone;
                this._alphaNumericZone = alphaNumericZone;
                return alphaNumericZone;
            }
            // Stored upper-cased with the current culture, so "ab" becomes "AB"; null passes
            // through. The validation call receives the original value but only raises a
            // notification.
            set
            {
                this._alphaNumericZone = value;
                if (value != null)
                {
                    this._alphaNumericZone = value.ToUpper();
                }
                this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericZone = this._alphaNumericZone;
                this.ValidateAlphaNumericZone(value);
                this.RaisePropertyChanged("AlphaNumericZone");
            }
        }


        public string AlphaNumericTroop
        {
            get
            {
                string alphaNumericTroop = this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericTroop;
                this._alphaNumericTroop = alphaNumericTroop;
                return alphaNumericTroop;
            }
            // Upper-cased like the zone. No validation call is made.
            set
            {
                this._alphaNumericTroop = value;
                if (value != null)
                {
                    this._alphaNumericTroop = value.ToUpper();
                }
                this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericTroop = this._alphaNumericTroop;
                this.RaisePropertyChanged("AlphaNumericTroop");
            }
        }


        [DefaultValue("0")]
        public string AlphaNumericVehicleID
        {
            get
            {
                string alphaNumericVehicleID = this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericVehicleID;
                this._alphaNumericVehicleID = alphaNumericVehicleID;
                return alphaNumericVehicleID;
            }
            // Stored as given. The validation call only raises a notification.
            set
            {
                this._alphaNumericVehicleID = value;
                this.CurrentConvEmerHomeChanOptionsModel.AlphaNumericVehicleID = value;
                this.ValidateAlphaNumericVehicleID();
                this.RaisePropertyChanged("AlphaNumericVehicleID");
            }
        }


        /// <summary>
        /// Reads the mirror field, not the model, so the result reflects the last EmergencyGSTAR
        /// read or write. The check is a substring match: "Select" gives true, while "Disable" or
        /// null gives false.
        /// </summary>
        public bool IsEmerGSTARSItemIsSelect
        {
            get
            {
                bool result = false;
                if (!string.IsNullOrEmpty(this._emergencyGSTAR))
                {
                    result = (this._emergencyGSTAR.Contains("Select") ? true : false);
                }
                return result;
            }
        }


        /// <summary>
        /// The getter returns the model's group object. The setter accepts only the exact
        /// EDACSGroup view-model type and stores that group's model, ignoring null and every other
        /// type without notification.
        /// </summary>
        public object SelectedEdacsGroup
        {
            get
            {
                return this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsGroup;
            }
            set
            {
                if (value != null && value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup")
                {
                    this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsGroup = (value as EDACSGroup).CurrentEdacsGroupModel;
                }
            }
        }


        public object SelectedEdacsSystem
        {
            get
            {
                return this._selectedEdacsSystem;
            }
            // Accepts null or an exact EDACSSystem. It raises no notification, and null does not
            // clear the model's EDACS system.
            set
            {
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.EDACSSystem")
                {
                    this._selectedEdacsSystem = value;
                    if (value != null)
                    {
                        this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsSystem = (this._selectedEdacsSystem as EDACSSystem).CurrentEDACSSystemModel;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilt on every get from the EDACS systems list, keeping only systems whose Type is
        /// TRUNKED. Hidden systems are not filtered out here.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> EdacsSystemList
        {
            get
            {
                ObservableCollection<object> observableCollection = new ObservableCollection<object>();
                if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null)
                {
                    if (PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList != null)
                    {
                        if (PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList.Count > 0)
                        {
                            foreach (object obj in PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList)
                            {
                                var baseSystem = (BaseSystem)obj;
                                if (baseSystem.Type == SystemType.TRUNKED)
                                {
                                    observableCollection.Add(baseSystem);
                                }
                            }
                        }
                    }
                }
                return observableCollection;
            }
        }


        /// <summary>
        /// Built from the selected EDACS system through GetChannelsFromSystem, which yields its
        /// groups for a trunked system.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> EdacsGroupList
        {
            get
            {
                ObservableCollection<object> observableCollection = new ObservableCollection<object>();
                object objSys = this._selectedEdacsSystem;
                if (objSys != null)
                {
                    observableCollection = this.GetChannelsFromSystem(objSys);
                }
                return observableCollection;
            }
        }


        /// <summary>
        /// Plain ushort accessors for the EDACS system and group numbers. They do not touch the
        /// selections or the model.
        /// </summary>
        public ushort GetEdacsSystem()
        {
            return this.m_EdacsSystem;
        }


        public void SetEdacsSystem(ushort SystemList)
        {
            this.m_EdacsSystem = SystemList;
        }


        public ushort GetEdacsGroup()
        {
            return this.m_EdacsGroup;
        }


        public void SetEdacsGroup(ushort ChannelList)
        {
            this.m_EdacsGroup = ChannelList;
        }


        /// <summary>
        /// Visible only for a fixed set of radio IDs. Each visibility property below has its own ID
        /// set, and the sets differ, so a new radio must be added to each list that should show the
        /// control.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsStealthEmerVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConvEDACSEmerVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS2500);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25CRepeatEmerToneVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS2500);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEDACSEmerGrpVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS2500);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEDACSEmerSysVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS2500);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsStartDelayVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS2500);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEmergencyRepeatVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS2500);
            }
        }

        /// <summary>
        /// True only for a single radio ID.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRepeatEmerIndentVisible => CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTS2500);

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEmergencyGSTARVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS2500);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGSTARVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGSTARIDVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M);
            }
        }

        /// <summary>
        /// Besides the listed IDs, this is also true for any ID that IsUnityPortableType accepts,
        /// which includes the XL types.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConvHomeEmergSysVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS5000) || radioID == Convert.ToInt32(Radios.XTS2500) || radioID == Convert.ToInt32(Radios.UnityPortable) || this.IsUnityPortableType;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConvHomeEmergChanVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M) || radioID == Convert.ToInt32(Radios.XTS5000) || radioID == Convert.ToInt32(Radios.XTS2500) || radioID == Convert.ToInt32(Radios.UnityPortable) || this.IsUnityPortableType;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAlphaNumericGSTARVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsZoneVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsTroopVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVehicleIDVisible
        {
            get
            {
                int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return radioID == Convert.ToInt32(Radios.XG75) || radioID == Convert.ToInt32(Radios.XG75PE) || radioID == Convert.ToInt32(Radios.XG25L) || radioID == Convert.ToInt32(Radios.MA5) || radioID == Convert.ToInt32(Radios.MA3) || radioID == Convert.ToInt32(Radios.XG25P) || radioID == Convert.ToInt32(Radios.MA10) || radioID == Convert.ToInt32(Radios.MA9) || radioID == Convert.ToInt32(Radios.XG100M);
            }
        }

        /// <summary>
        /// Joins translated entries: the first key on its own line, then the rest in
        /// comma-separated pairs, with each line break placed inside the joining strings.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string StarDelayToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n"
                    + Translator.Translate.Translate("XG_15P").ToString() + ", "
                    + Translator.Translate.Translate("XG_25M").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_25P").ToString() + ", "
                    + Translator.Translate.Translate("XG_75P").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_75PE").ToString() + ", "
                    + Translator.Translate.Translate("XG_75M").ToString() + ", \n"
                    + Translator.Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string RepeatEmerToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n"
                    + Translator.Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }

        /// <summary>
        /// Same layout as the start delay tooltip without its final entry.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string stealthemergencyToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n"
                    + Translator.Translate.Translate("XG_15P").ToString() + ", "
                    + Translator.Translate.Translate("XG_25M").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_25P").ToString() + ", "
                    + Translator.Translate.Translate("XG_75P").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_75PE").ToString() + ", "
                    + Translator.Translate.Translate("XG_75M").ToString();
            }
        }

        /// <summary>
        /// Same layout, beginning from a different entry.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ConvEDACSEmerToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n"
                    + Translator.Translate.Translate("XG_25M").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_25P").ToString() + ", "
                    + Translator.Translate.Translate("XG_75P").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_75PE").ToString() + ", "
                    + Translator.Translate.Translate("XG_75M").ToString() + ", \n"
                    + Translator.Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }

        /// <summary>
        /// A plain flag with no change notification. Binding updates rely on whoever sets it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConvEmerHomeSelected
        {
            get
            {
                return this._isConvEmerHomeSelected;
            }
            set
            {
                this._isConvEmerHomeSelected = value;
            }
        }


        /// <summary>
        /// A new collection on every get, taken from the personality's EDACS system models.
        /// </summary>
        public ObservableCollection<EDACSSystemModel> EdacsSystemDataList
        {
            get
            {
                return new ObservableCollection<EDACSSystemModel>(this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>());
            }
        }


        public EDACSSystemModel SelectedEdacsSystemData
        {
            get
            {
                return this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsSystem;
            }
            // Changing the system re-notifies the group list and the group selection. The model's
            // EDACS group is not cleared here.
            set
            {
                this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsSystem = value;
                base.NotifyOfPropertyChange("EdacsGroupDataList");
                this.RaisePropertyChanged("SelectedEdacsSystemData");
                base.NotifyOfPropertyChange("SelectedEdacsGroupData");
            }
        }


        /// <summary>
        /// Returns null rather than an empty collection when no EDACS system is selected or the
        /// system has no group set.
        /// </summary>
        public ObservableCollection<EdacsGroupModel> EdacsGroupDataList
        {
            get
            {
                if (this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsSystem == null)
                {
                    return null;
                }
                EdacsGroupSetModel set = this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsSystem.GroupSet;
                if (set == null)
                {
                    return null;
                }
                return new ObservableCollection<EdacsGroupModel>(this.CurrentPersonalityModel.GetChannelsOrGroups<EdacsGroupModel>(set));
            }
        }


        public ChildDataElementModel SelectedEdacsGroupData
        {
            get
            {
                return this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsGroup;
            }
            // Routed through ValidateSelectedEDACSGroup, which may prompt the user. The
            // notification afterwards makes the control re-read the model, so a declined choice
            // snaps back to the stored group.
            set
            {
                this.ValidateSelectedEDACSGroup(value);
                base.NotifyOfPropertyChange("SelectedEdacsGroupData");
            }
        }


        /// <summary>
        /// Model-level counterpart of SystemList, built from the personality's systems. It keeps
        /// only conventional and P25 conventional systems, and hidden ones only when they are the
        /// same reference as SelectedSystem.
        /// </summary>
        public ObservableCollection<SystemModel> SystemDataList
        {
            get
            {
                ObservableCollection<SystemModel> observableCollection = new ObservableCollection<SystemModel>();
                if (this.CurrentPersonalityModel.SystemsList != null)
                {
                    if (this.CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                        foreach (DataElementModel dataElementModel in this.CurrentPersonalityModel.SystemsList)
                        {
                            var systemModel = (SystemModel)dataElementModel;
                            if (systemModel.Type == ModelSystemType.CONVENTIONAL || systemModel.Type == ModelSystemType.P25CONVSYS)
                            {
                                if (!systemModel.IsHidden || this.SelectedSystem == systemModel)
                                {
                                    observableCollection.Add(systemModel);
                                }
                            }
                        }
                    }
                    return observableCollection;
                }
                return observableCollection;
            }
        }


        public SystemModel SelectedSystemData
        {
            get
            {
                return this.CurrentConvEmerHomeChanOptionsModel.SelectedSystem;
            }
            set
            {
                // The channel is cleared only when a different system is chosen. For example,
                // reselecting the current system keeps its channel. Notifications are raised in
                // both cases.
                if (this.CurrentConvEmerHomeChanOptionsModel.SelectedSystem != value)
                {
                    this.CurrentConvEmerHomeChanOptionsModel.SelectedSystem = value;
                    this.CurrentConvEmerHomeChanOptionsModel.SelectedChannel = null;
                }
                this.RaisePropertyChanged("SelectedSystemData");
                base.NotifyOfPropertyChange("ChannelDataList");
                base.NotifyOfPropertyChange("SelectedChannelData");
            }
        }


        /// <summary>
        /// Null when no system or system set exists; otherwise a new collection copied from the
        /// set's channels or groups.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> ChannelDataList
        {
            get
            {
                if (this.CurrentConvEmerHomeChanOptionsModel.SelectedSystem == null)
                {
                    return null;
                }
                SetModel set = this.CurrentConvEmerHomeChanOptionsModel.SelectedSystem.SystemsSet;
                if (set == null)
                {
                    return null;
                }
                return new ObservableCollection<ChildDataElementModel>(set.ListOfChannelOrGroup);
            }
        }


        public ChildDataElementModel SelectedChannelData
        {
            get
            {
                return this.CurrentConvEmerHomeChanOptionsModel.SelectedChannel;
            }
            set
            {
                // The shared static flag is raised only for the model write and lowered right
                // after it. SelectedSystemData is re-notified along with the channel.
                CommonFunctionalities.IsSystemRefered = true;
                this.CurrentConvEmerHomeChanOptionsModel.SelectedChannel = value;
                CommonFunctionalities.IsSystemRefered = false;
                base.NotifyOfPropertyChange("SelectedChannelData");
                base.NotifyOfPropertyChange("SelectedSystemData");
            }
        }


        /// <summary>
        /// Read-only. Only the constructors assign it, and every property of this screen reads and
        /// writes through it.
        /// </summary>
        public ConvEmerHomeChanOptionsModel CurrentConvEmerHomeChanOptionsModel
        {
            get
            {
                return this._currentConvEmerHomeChanOptionsModel;
            }
        }


        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }


        /// <summary>
        /// Builds the item list for a system view-model: EDACS groups for TRUNKED, channels for
        /// CONVENTIONAL and P25CONVSYS. Any other type, a null system or a missing set gives an
        /// empty collection.
        /// </summary>
        private ObservableCollection<object> GetChannelsFromSystem(object objSys)
        {
            ObservableCollection<object> observableCollection;
            try
            {
                observableCollection = new ObservableCollection<object>();
                if (objSys == null)
                {
                    return observableCollection;
                }
                BaseSystem baseSystem = null;
                PersonalityViewModel currentPersViewModel = PersonalityDistributor._currentPersViewModel;
                // The system is used only when the systems view has a non-empty SystemsList. This
                // applies to EDACS systems as well, even though they come from a different list.
                if (currentPersViewModel.sytemsMainView != null)
                {
                    PersonalityViewModel currentPersViewModel2 = PersonalityDistributor._currentPersViewModel;
                    if (currentPersViewModel2.sytemsMainView.SystemsList != null)
                    {
                        PersonalityViewModel currentPersViewModel3 = PersonalityDistributor._currentPersViewModel;
                        if (currentPersViewModel3.sytemsMainView.SystemsList.Count > 0)
                        {
                            baseSystem = (objSys as BaseSystem);
                        }
                    }
                }
                if (baseSystem != null)
                {
                    switch (baseSystem.Type)
                    {
                        case SystemType.TRUNKED:
                            {
                                // Each branch casts objSys to the concrete view-model type for its
                                // Type value. An object whose Type disagrees with its class
                                // throws, and the exception is logged and rethrown.
                                var edacssystem = (EDACSSystem)objSys;
                                if (edacssystem.GroupSet != null)
                                {
                                    foreach (object item in ((EDACSGroupSet)edacssystem.GroupSet).EDACSGroups)
                                    {
                                        observableCollection.Add(item);
                                    }
                                }
                                break;
                            }
                        case SystemType.CONVENTIONAL:
                            {
                                var convSystem = (ConvSystem)objSys;
                                if (convSystem.ConvSet != null)
                                {
                                    foreach (object item in convSystem.ConvSet.ConvChannels)
                                    {
                                        observableCollection.Add(item);
                                    }
                                }
                                break;
                            }
                        case SystemType.P25CONVSYS:
                            {
                                var p25ConvSystem = (P25ConvSystem)objSys;
                                if (p25ConvSystem.P25ConvSet != null)
                                {
                                    foreach (object item in ((P25ConvSetViewModel)p25ConvSystem.P25ConvSet).P25ConvChannels)
                                    {
                                        observableCollection.Add(item);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                object[] logParameterList = {
                "GetChannelsFromSystem()",
                ex.Message,
                ex.StackTrace
            };
                Logger.Error(Logger.ScreenType.CommonLogger, "ConvEmerHomeChanOptionsViewModel", logParameterList);
                throw;
            }
            return observableCollection;
        }


        /// <summary>
        /// These helpers only raise a change notification for their property; no value is checked.
        /// </summary>
        private void ValidateEmerRepeat()
        {
            base.NotifyOfPropertyChange("EmerRepeat");
        }


        private void ValidateGSTARID()
        {
            base.NotifyOfPropertyChange("GSTARID");
        }


        private void ValidateAlphaNumericZone(string value)
        {
            base.NotifyOfPropertyChange("AlphaNumericZone");
        }


        private void ValidateAlphaNumericTroop(string value)
        {
            base.NotifyOfPropertyChange("AlphaNumericTroop");
        }


        private void ValidateAlphaNumericVehicleID()
        {
            base.NotifyOfPropertyChange("AlphaNumericVehicleID");
        }


        /// <summary>
        /// Applies an EDACS emergency home group. When the chosen group differs from the one
        /// recorded on the selected system's group set, the user is asked Yes/No, with a different
        /// message depending on the set's Scope. Notification uses NotifyOfPropertyChange while the
        /// flag is set, and RaisePropertyChanged otherwise.
        /// </summary>
        private void ValidateSelectedEDACSGroup(object group)
        {
            if (group != null && this.SelectedEdacsSystemData != null && this.SelectedEdacsSystemData.SystemsSet != null)
            {
                if (((EdacsGroupSetModel)this.SelectedEdacsSystemData.SystemsSet).SelectedEmergencyHomeGroup != (group as EdacsGroupModel))
                {
                    MessageBoxResult messageBoxResult;
                    if (this.SelectedEdacsSystemData.SystemsSet.Scope)
                    {
                        messageBoxResult = RPMMessageBox.Show(Translator.Translate.Translate("GlobalEDACSEmerHomeGroupSelectionInfo").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo);
                    }
                    else
                    {
                        messageBoxResult = RPMMessageBox.Show(Translator.Translate.Translate("EDACSEmerHomeGroupSelectionInfo").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo);
                    }
                    // On Yes, Scope is cleared first and the model is written, then the set copies
                    // the group back from SelectedEdacsGroupData. That read returns the value just
                    // stored, so the two steps must stay in this order.
                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        if (this.SelectedEdacsSystemData.SystemsSet.Scope)
                        {
                            this.SelectedEdacsSystemData.SystemsSet.Scope = false;
                        }
                        this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsGroup = (group as EdacsGroupModel);
                        ((EdacsGroupSetModel)this.SelectedEdacsSystemData.SystemsSet).SelectedEmergencyHomeGroup = this.SelectedEdacsGroupData;
                    }
                    else
                    {
                        // On No the model keeps its previous group, and only the cancel flag
                        // records the refusal.
                        this.IsEdacsGroupSelectionCanceled = true;
                    }
                }
                else
                {
                    this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsGroup = (group as EdacsGroupModel);
                }
            }
            else
            {
                // Without a group or a selected system set there is no prompt. A value that is not
                // an EdacsGroupModel is stored as null.
                this.CurrentConvEmerHomeChanOptionsModel.SelectedEdacsGroup = (group as EdacsGroupModel);
            }
            if (this._validationflag)
            {
                base.NotifyOfPropertyChange("SelectedEdacsGroup");
                return;
            }
            this.RaisePropertyChanged("SelectedEdacsGroup");
        }

        /// <summary>
        /// True as soon as any P25 group set is marked as the conventional emergency home system. A
        /// null anywhere along the personality chain gives false.
        /// </summary>
        private bool IsConvEmerCheckedInP25GroupSet()
        {
            if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel.P25GroupSets != null)
            {
                foreach (P25GroupSet p25GroupSet in PersonalityDistributor._currentPersViewModel.baseSetViewModel.P25GroupSets)
                {
                    if (p25GroupSet.IsConvEmerHomeSys)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Links each view-model selection property to its model-bound ...Data counterpart in the
        /// base error dictionary. Entries are replaced rather than appended, so repeated calls do
        /// not duplicate them.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            this._dataErrors["SelectedEdacsSystem"] = new List<string>();
            this._dataErrors["SelectedEdacsSystem"].Add("SelectedEdacsSystemData");
            this._dataErrors["SelectedEdacsGroup"] = new List<string>();
            this._dataErrors["SelectedEdacsGroup"].Add("SelectedEdacsGroupData");
            this._dataErrors["SelectedSystem"] = new List<string>();
            this._dataErrors["SelectedSystem"].Add("SelectedSystemData");
            this._dataErrors["SelectedChannel"] = new List<string>();
            this._dataErrors["SelectedChannel"].Add("SelectedChannelData");
        }

        /// <summary>
        /// Dispose is marked so that corrupted-state exceptions raised during teardown reach this
        /// method's handlers instead of bypassing them. On an explicit dispose (disposing true), the
        /// event subscriptions are removed first. The finally block makes sure base disposal still
        /// runs if Destructor throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destructor();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            // The finalizer path skips Destructor, so only an explicit Dispose removes the event
            // subscriptions.
            base.Dispose(false);
        }

        /// <summary>
        /// When true, the selection setters notify with NotifyOfPropertyChange instead of
        /// RaisePropertyChanged. Handlers raise it only around their self-reassignments and lower
        /// it afterwards.
        /// </summary>
        public bool _validationflag;


        /// <summary>
        /// Written and read only through GetSystem and SetSystem, separately from the selections.
        /// </summary>
        private ushort m_System;


        private ushort m_Channel;

        private string _channel;


        private string _system;


        /// <summary>
        /// Holds the selected system view-model itself, while the model keeps that system's
        /// CurrentSystemModel.
        /// </summary>
        private object _selectedSystem;


        /// <summary>
        /// Holds the selected channel view-model; the model keeps the channel element derived from
        /// it.
        /// </summary>
        private object _selectedChannel;


        private ushort m_EdacsSystem;


        private ushort m_EdacsGroup;

        private string _edacsGroup;


        private string _edacsSystem;


        /// <summary>
        /// Holds the EDACS system view-model behind EdacsGroupList. The model keeps its
        /// CurrentEDACSSystemModel.
        /// </summary>
        private object _selectedEdacsSystem;


        private object _selectedEdacsGroup;


        /// <summary>
        /// The fields from here down mirror model values. Each is refreshed whenever its property
        /// is read or written, and nothing but IsEmerGSTARSItemIsSelect and the GSTAR ID setter
        /// reads them back.
        /// </summary>
        private bool _stealthEmergency;


        private bool _convEDACSEmer;


        private bool _p25CRepeatEmer;


        private bool _repeatEmerIndefini;


        private bool _gSTARIDStandard;


        private bool _gSTARIDExtended;


        private bool _enablealphaNumericGSTAR;


        private string _startDelay;


        private string _emerRepeat;


        private string _emergencyGSTAR;


        /// <summary>
        /// Dropdown source filled by the constructors. The shown code never changes it after that.
        /// </summary>
        private List<string> _emergencyGSTARList;


        private string _gSTAR;


        private List<string> _gSTARList;


        /// <summary>
        /// Also supplies the fallback that the GSTARID setter writes back when it gets null or
        /// empty input.
        /// </summary>
        private string _gSTARID;


        private string _alphaNumericZone;


        private string _alphaNumericTroop;


        private string _alphaNumericVehicleID;


        private bool _isEdacsGroupSelectionCanceled;


        private bool _isConvEmerHomeSelected;


        /// <summary>
        /// Backing field for CurrentConvEmerHomeChanOptionsModel, which every bindable property
        /// reads and writes through.
        /// </summary>
        private ConvEmerHomeChanOptionsModel _currentConvEmerHomeChanOptionsModel;
    }
}
