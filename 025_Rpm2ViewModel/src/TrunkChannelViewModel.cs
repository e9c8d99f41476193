/*
 * Presents one trunked frequency channel of a trunk set to the UI, reading and writing a
 * TrunkChannelModel and keeping its own validation and error-panel state. Edits to the
 * frequencies, the NPSPAC flag and the order pass through CompareChildValues, which asks the
 * parent TrunkSetViewModel whether to accept the change. Accepted edits then raise property
 * notifications, and frequency edits also raise FrequencyChanged. Messages from the event
 * aggregator about names, general options and the personality synopsis refresh the error-panel
 * name and the NPSPAC enabling state. Error-count changes flow through ErrCountChanged into
 * CheckInComplete, and Dispose publishes a channel-delete message before unsubscribing.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class TrunkChannelViewModel : ErrorModelBase, IHandle<NameHolder>, IHandle<OptionsGeneralOptionsViewModel>, IHandle<PersonalitySynopsisViewModel>
    {
        /// <summary>
        /// The public fields from here down to _nameHolder carry YamlSerialize Never, so they are
        /// left out when the object is written to YAML. The copy constructor copies many of them by
        /// hand.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PropVsRadioCollection _propertyVsRadioColl;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> _addedRadios;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string activeRadioType;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _dontDelete;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool focusFlag;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public RPM2_Utilities.AddedRadioCollectionType _radioCollectionMode;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sTxMin;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sTxMax;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sRxMin;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string sRxMax;

        /// <summary>
        /// txMin is read by IsRxFreqEnabled, which enables the receive frequency only while txMin
        /// is 800 or below.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txMin;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txMax;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int rxMin;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int rxMax;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txLowDbl;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int txHighDbl;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool txChannelSpace;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool rxChannelSpace;

        /// <summary>
        /// _nameHolder identifies the owner shown in the error panel. SetDefaultErrorFields reads
        /// its name, guid and object, and Handle(NameHolder) replaces it when an equal holder is
        /// published.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;

        private string _Order;

        /// <summary>
        /// _rxFreq is used only by the copy constructor and IsRxFreqEnabled. The RxFreq property
        /// reads and writes the model's value, not this field.
        /// </summary>
        private string _txFreq;

        private string _rxFreq;

        private bool _npspac;

        private string _radioTypeForTrunkGS;

        private string _4800Baud;

        private bool bTxtoRxValidation;

        private int activeRadioId;

        private bool _inComplete;

        /// <summary>
        /// m_isnewrange and the two NPSPAC flags below feed the NPSPAC check in IsNpspacEnable. The
        /// two flags also decide which message ShowNpspacToolTip returns.
        /// </summary>
        private bool m_isnewrange;

        private bool m_IsNpspacEnabledInPreference;

        private bool m_IsNpspacEnabledInOptions;

        private RPM2_Model.TrunkChannelModel _currentTrunkChannelModel;

        /// <summary>
        /// This field is stored and returned through BaseSet. Nothing else in this class reads it.
        /// </summary>
        private object _baseSetsViewmodel;

        /// <summary>
        /// Builds a copy of another channel for the owner named by nameHolder. Value fields and
        /// strings are copied, while the model and the _addedRadios list are shared by reference,
        /// so edits through either view model reach the same model object. The event aggregator is
        /// taken from the current personality view model, and SubscribeEvents runs near the end, so
        /// the copy receives messages as soon as construction succeeds.
        /// </summary>
        public TrunkChannelViewModel(TrunkChannelViewModel copyTrunkChannel, NameHolder nameHolder) : base(copyTrunkChannel)
        {
            bool constructed = false;
            try {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
                {
                    "TrunkChannelViewModel(const TrunkChannelViewModel^, NameHolder^):ErrorModelBase((ErrorModelBase^)copyTrunkChannel)"
                });
                base._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._nameHolder = nameHolder;
                this._currentTrunkChannelModel = copyTrunkChannel._currentTrunkChannelModel;
                this.activeRadioType = copyTrunkChannel.activeRadioType;
                this.activeRadioId = copyTrunkChannel.activeRadioId;
                this._addedRadios = copyTrunkChannel._addedRadios;
                this._radioTypeForTrunkGS = copyTrunkChannel._radioTypeForTrunkGS;
                this.txHighDbl = copyTrunkChannel.txHighDbl;
                this.txLowDbl = copyTrunkChannel.txLowDbl;
                this.sTxMin = copyTrunkChannel.sTxMin;
                this.sTxMax = copyTrunkChannel.sTxMax;
                this.sRxMin = copyTrunkChannel.sRxMin;
                this.sRxMax = copyTrunkChannel.sRxMax;
                this.m_IsNpspacEnabledInOptions = copyTrunkChannel.m_IsNpspacEnabledInOptions;
                this.m_IsNpspacEnabledInPreference = copyTrunkChannel.m_IsNpspacEnabledInPreference;
                this.m_isnewrange = copyTrunkChannel.m_isnewrange;
                this.txMin = copyTrunkChannel.txMin;
                this.txMax = copyTrunkChannel.txMax;
                this.rxMin = copyTrunkChannel.rxMin;
                this.rxMax = copyTrunkChannel.rxMax;
                this._npspac = copyTrunkChannel._npspac;
                this._Order = copyTrunkChannel._Order;
                this._txFreq = copyTrunkChannel._txFreq;
                this._rxFreq = copyTrunkChannel._rxFreq;
                this._inComplete = copyTrunkChannel._inComplete;
                this._4800Baud = copyTrunkChannel._4800Baud;
                this.rxChannelSpace = copyTrunkChannel.rxChannelSpace;
                this.txChannelSpace = copyTrunkChannel.txChannelSpace;
                this.bTxtoRxValidation = copyTrunkChannel.bTxtoRxValidation;
                // SetDefaultErrorFields runs after _nameHolder is assigned so that the panel
                // fields name the new owner. The next line then copies the source's additional
                // error text over the text this call wrote.
                this.SetDefaultErrorFields();
                base._errorPanelFields._additionalErrorString = copyTrunkChannel._errorPanelFields._additionalErrorString;
                // CopyErrorFromChild receives the source's owner and child guids, followed by the
                // new owner's guid, this object's guid and both objects. UpdateNameInErrorPanel
                // then shows the new owner's current name.
                base.CopyErrorFromChild(copyTrunkChannel._nameHolder._guid, copyTrunkChannel._guid, nameHolder._guid, base.Guid, this._nameHolder.@object, this);
                base.UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
                base.IsErrorCountChanged += new EventHandler(this.ErrCountChanged);
                this.SubscribeEvents();
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
                {
                    "Handle(NameHolder^)"
                });
                // constructed is set only after every step has succeeded. If any step throws, the
                // finally block disposes the partly built object.
                constructed = true;
            } finally {
                if (!constructed) {
                    // base.Dispose is called non-virtually, so this class's Dispose override and
                    // ReleaseResources do not run for an object whose construction failed.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Built by the reader of a saved personality: adds its channel model to the set being read
        /// (named by the current personality's TempNameHolder, as P25Group() finds its set), and
        /// clears the model's personality link as TrunkSetViewModel() does.
        /// </summary>
        public TrunkChannelViewModel()
            : this(PersonalityDistributor._currentPersModel.AddChannel<RPM2_Model.TrunkChannelModel>(((TrunkSetViewModel)PersonalityDistributor._currentPersViewModel.TempNameHolder.@object).CurrentTrunkSetModel, false))
        {
            // Setting ParentObject makes CompareChildValues send later edits through this set's
            // IsGlobalSetModified check.
            ParentObject = (TrunkSetViewModel)PersonalityDistributor._currentPersViewModel.TempNameHolder.@object;
            _currentTrunkChannelModel.CurrentPersonalityModel = null;
        }

        /// <summary>
        /// Wraps an existing model; the parameterless constructor also ends up here. The NPSPAC
        /// preference and range flags are read from the global CommonFunctionalities settings. The
        /// options flag comes from the personality's general options and stays false when those
        /// options are absent. Unlike the copy constructor, this one calls neither SubscribeEvents
        /// nor SetDefaultErrorFields.
        /// </summary>
        public TrunkChannelViewModel(RPM2_Model.TrunkChannelModel set) : base(set)
        {
            bool constructed = false;
            try {
                this._currentTrunkChannelModel = set;
                this.m_IsNpspacEnabledInPreference = RPM2_Utilities.CommonFunctionalities.UseNPSPAC;
                this.m_isnewrange = RPM2_Utilities.CommonFunctionalities.IsRangeNew;
                RPM2_Model.GeneralOptionsModel option = this.CurrentPersonalityModel.GetOption<RPM2_Model.GeneralOptionsModel>(RPM2_Utilities.ViewModelEnum.OptionsGeneralVM);
                if (option != null) {
                    this.m_IsNpspacEnabledInOptions = option.OverrideDefaultNPSPAC;
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Attaches ErrCountChanged to the base error-count event and registers with the event
        /// aggregator. From then on, NameHolder, OptionsGeneralOptionsViewModel and
        /// PersonalitySynopsisViewModel messages reach the Handle methods below.
        /// </summary>
        public void SubscribeEvents()
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "SubscribeEvents()"
            });
            base.IsErrorCountChanged += new EventHandler(this.ErrCountChanged);
            this._eventAggregator.Subscribe(this);
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        /// <summary>
        /// Reverses both registrations made by SubscribeEvents. ReleaseResources calls this during
        /// disposal.
        /// </summary>
        public void UnSubscribeEvents()
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "UnSubscribeEvents()"
            });
            base.IsErrorCountChanged -= this.ErrCountChanged;
            this._eventAggregator.Unsubscribe(this);
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler SelectAllTextEvent;

        [SpecialName]
        protected virtual void raise_SelectAllTextEvent(object value0, EventArgs value1) { SelectAllTextEvent?.Invoke(value0, value1); }

        /// <summary>
        /// FrequencyChanged is raised by the TxFreq and RxFreq setters after the model holds the
        /// new value. It carries the old and new values parsed as doubles, plus a label naming
        /// which frequency changed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<FrequencyChangedEventArgs> FrequencyChanged;

        /// <summary>
        /// When there are no subscribers, the null-conditional call does nothing.
        /// </summary>
        [SpecialName]
        protected virtual void raise_FrequencyChanged(object value0, FrequencyChangedEventArgs value1) { FrequencyChanged?.Invoke(value0, value1); }

        /// <summary>
        /// Runs from Dispose(true). The delete message is published before deactivation and
        /// unsubscribing, so listeners receive it while this channel is still registered.
        /// </summary>
        private void ReleaseResources()
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "~TrunkChannelViewModel()"
            });
            this._eventAggregator.Publish(new ChannelDeleteEventAggregator(this));
            this.ViewModelDeactivate();
            this.UnSubscribeEvents();
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        /// <summary>
        /// Copies the NPSPAC preference and range flags from the synopsis. Both setters raise
        /// notifications for IsNpspacEnable and ShowNpspacToolTip, so the NPSPAC control
        /// re-evaluates. A null message changes nothing.
        /// </summary>
        public virtual void Handle(PersonalitySynopsisViewModel persSynop)
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(OptionsGeneralOptionsViewModel^)"
            });
            if (persSynop != null)
            {
                this.IsNpspacEnabledInPreference = persSynop.IsNpspacEnabledInPreference;
                this.IsRangeNew = persSynop.IsRangeNew;
                RPM2_Utilities.Logger.Debug(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
                {
                    "Handle(OptionsGeneralOptionsViewModel^)",
                    "this->m_IsNpspacEnabledInOptions",
                    this.m_IsNpspacEnabledInOptions.ToString()
                });
            }
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        /// <summary>
        /// Stores the general options' NPSPAC override flag. This handler raises no property
        /// notification itself, so IsNpspacEnable and ShowNpspacToolTip pick up the flag on their
        /// next read, for example after a frequency edit. A null message changes nothing.
        /// </summary>
        public virtual void Handle(OptionsGeneralOptionsViewModel optsGeneralOpts)
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(OptionsGeneralOptionsViewModel^)"
            });
            if (optsGeneralOpts != null)
            {
                this.m_IsNpspacEnabledInOptions = optsGeneralOpts.OptsGOOverrideNPSPAC;
                RPM2_Utilities.Logger.Debug(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
                {
                    "Handle(OptionsGeneralOptionsViewModel^)",
                    "this->m_IsNpspacEnabledInOptions",
                    this.m_IsNpspacEnabledInOptions.ToString()
                });
            }
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        /// <summary>
        /// Reacts only to a holder equal to its own by NameHolder.Equals. It then keeps the
        /// incoming instance and shows that holder's current name in the error panel.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
            if (this._nameHolder.Equals(message))
            {
                this._nameHolder = message;
                this._errorPanelFields.Name = message._currentName;
                RPM2_Utilities.Logger.Debug(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
                {
                    "Handle(NameHolder^)",
                    "_errorPanelFields->Name",
                    this._errorPanelFields.Name
                });
            }
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        /// <summary>
        /// Fills the error-panel fields that identify this channel. The owner's name, guid and
        /// object come from _nameHolder when it is set, while the child guid and child object are
        /// this channel. Field, Detail and ControlName start empty, and the additional text is
        /// fixed.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "SetDefaultErrorFields()"
            });
            this._errorPanelFields.Element = "Trunked Frequency";
            if (this._nameHolder != null)
            {
                RPM2_Utilities.Logger.Debug(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
                {
                    "SetDefaultErrorFields()",
                    "_errorPanelFields->Name",
                    this._errorPanelFields.Name
                });
                this._errorPanelFields.Name = this._nameHolder._currentName;
                this._errorPanelFields.Guid = this._nameHolder._guid;
                this._errorPanelFields.ErrObject = this._nameHolder.@object;
            }
            this._errorPanelFields.ChildGuid = base.Guid;
            this._errorPanelFields.ErrChildObject = this;
            this._errorPanelFields.AdditionalErrorString = " for Channel 0000";
            this._errorPanelFields.Field = "";
            this._errorPanelFields.Detail = "";
            this._errorPanelFields.ControlName = "";
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        /// <summary>
        /// Checks both frequencies against a radio range, inclusive at both ends. Each limit is
        /// cast to uint and then divided by 1,000,000 before the comparison, so a limit of
        /// 851012500 compares as 851.0125, and any fraction in the stored limit is dropped by the
        /// cast. fr is dereferenced without a null check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
        {
            return (uint)fr->dblMaxTxFreq / 1000000.0 >= txFreq && (uint)fr->dblMinTxFreq / 1000000.0 <= txFreq && (uint)fr->dblMaxRxFreq / 1000000.0 >= rxFreq && (uint)fr->dblMinRxFreq / 1000000.0 <= rxFreq;
        }

        /// <summary>
        /// Applies the IsValidRange comparison to the transmit limits only. IsRxValidRange below
        /// does the same for the receive limits.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsTxValidRange(CRadioFreqRange* fr, double txFreq)
        {
            return (uint)fr->dblMaxTxFreq / 1000000.0 >= txFreq && (uint)fr->dblMinTxFreq / 1000000.0 <= txFreq;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsRxValidRange(CRadioFreqRange* fr, double rxFreq)
        {
            return (uint)fr->dblMaxRxFreq / 1000000.0 >= rxFreq && (uint)fr->dblMinRxFreq / 1000000.0 <= rxFreq;
        }

        /// <summary>
        /// The getter reads the model directly. The setter acts only when CompareChildValues
        /// accepts the value. It keeps the old string, stores the new one, and raises
        /// FrequencyChanged before the property notifications.
        /// </summary>
        [RPM2_Utilities.ImportExportAttributes("Transmit Frequency (MHz)", true, "")]
        public string TxFreq
        {
            get
            {
                return this.CurrentTrunkChannelModel.TxFreq;
            }
            set
            {
                if (this.CurrentTrunkChannelModel != null && CompareChildValues(this.CurrentTrunkChannelModel.TxFreq, value))
                {
                    string oldTxFreq = this.CurrentTrunkChannelModel.TxFreq;
                    this.CurrentTrunkChannelModel.TxFreq = value;
                    double oldVal = 0.0;
                    double newVal = 0.0;
                    // A string that does not parse yields 0.0, so changing from an empty string to
                    // "851.0125" reports 0.0 to 851.0125. double.TryParse here uses the current
                    // culture's number format.
                    double.TryParse(oldTxFreq, out oldVal);
                    double.TryParse(value, out newVal);
                    this.raise_FrequencyChanged(this, new FrequencyChangedEventArgs(oldVal, newVal, "Tx Frequency"));
                    base.NotifyOfPropertyChange("TxFreq");
                    base.NotifyOfPropertyChange("RxFreq");
                    // IsNpspacEnable reads TxFreq, so it and the tooltip derived from it are
                    // refreshed after every transmit edit.
                    base.NotifyOfPropertyChange("IsNpspacEnable");
                    base.RaisePropertyChanged("ShowNpspacToolTip");
                }
            }
        }

        [RPM2_Utilities.ImportExportAttributes("Receive Frequency (MHz)", true, "")]
        public string RxFreq
        {
            get
            {
                return this.CurrentTrunkChannelModel.RxFreq;
            }
            set
            {
                // The receive frequency changes only when a model exists and the parent's IsGlobalSetModified
                // check accepts the new value. With no parent, every value is accepted.
                if (this.CurrentTrunkChannelModel != null && CompareChildValues(this.CurrentTrunkChannelModel.RxFreq, value))
                {
                    string oldRxFreq = this.CurrentTrunkChannelModel.RxFreq;
                    this.CurrentTrunkChannelModel.RxFreq = value;
                    double oldVal = 0.0;
                    double newVal = 0.0;
                    // Parsing follows the TxFreq setter. The event label "Rx Frequency" tells
                    // handlers which value changed.
                    double.TryParse(oldRxFreq, out oldVal);
                    double.TryParse(value, out newVal);
                    FrequencyChangedEventArgs value2 = new FrequencyChangedEventArgs(oldVal, newVal, "Rx Frequency");
                    this.raise_FrequencyChanged(this, value2);
                    base.NotifyOfPropertyChange("RxFreq");
                    // IsRxFreqEnabled is notified after each receive edit, and reading it can
                    // reset _rxFreq.
                    base.NotifyOfPropertyChange("IsRxFreqEnabled");
                    base.NotifyOfPropertyChange("IsNpspacEnable");
                    base.RaisePropertyChanged("ShowNpspacToolTip");
                }
            }
        }

        /// <summary>
        /// Enabled whenever txMin is 800 or below. Otherwise the getter also resets a non-empty
        /// _rxFreq below 800 to "000.00000" before returning false: txMin 806 with _rxFreq "450.0"
        /// resets it, while "851.0" is left unchanged. Only the local field is reset, not the
        /// model's RxFreq.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRxFreqEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.txMin <= 800)
                {
                    return true;
                }
                if (this._rxFreq != "" && this.bRule.ConvertToDouble(this._rxFreq) < 800.0)
                {
                    this._rxFreq = "000.00000";
                }
                return false;
            }
        }

        /// <summary>
        /// Baud4800 is held only in this view model, not in the model. The copy constructor copies
        /// it.
        /// </summary>
        public string Baud4800
        {
            get
            {
                return this._4800Baud;
            }
            set
            {
                this._4800Baud = value;
                base.RaisePropertyChanged("Baud4800");
            }
        }

        [RPM2_Utilities.ImportExportAttributes("NPSPAC", false, "")]
        public bool Npspac
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.CurrentTrunkChannelModel.NPSPAC;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Npspac updates the model only after the parent's IsGlobalSetModified check passes. When there is
                // no parent, the change is always accepted.
                if (this.CurrentTrunkChannelModel != null && CompareChildValues(this.CurrentTrunkChannelModel.NPSPAC, value))
                {
                    this.CurrentTrunkChannelModel.NPSPAC = value;
                    base.RaisePropertyChanged("Npspac");
                }
            }
        }

        /// <summary>
        /// Always false on the current synopsis's global set page. Otherwise the result comes from
        /// bRule.setupNpspacControl, which receives the preference flag (re-read from the global
        /// setting by IsNpspacEnabledInPreference), the options flag, both frequencies converted to
        /// doubles, and the range flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public unsafe bool IsNpspacEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (PersonalityDistributor.CurrentPersonalitySynopsisVM == null || !PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage) && this.bRule.setupNpspacControl(2541u, null, this.IsNpspacEnabledInPreference, this.m_IsNpspacEnabledInOptions, this.bRule.ConvertToDouble(this.TxFreq), this.bRule.ConvertToDouble(this.RxFreq), false, true, this.m_isnewrange);
            }
        }

        /// <summary>
        /// True only when NPSPAC is enabled and bRule classifies the transmit frequency as a
        /// standard or non-standard NPSPAC frequency. When it returns true, the getter also raises
        /// a change notification for IsNpspacEnable.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNpspacEnableTxFreq
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.IsNpspacEnable && (this.bRule.IsStandardNPSAC(this.TxFreq) || this.bRule.IsNonStandardNPSAC(this.TxFreq)))
                {
                    base.RaisePropertyChanged("IsNpspacEnable");
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Setting the range flag notifies IsNpspacEnable and ShowNpspacToolTip, because
        /// IsNpspacEnable passes m_isnewrange into the NPSPAC check.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRangeNew
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_isnewrange;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_isnewrange = value;
                base.NotifyOfPropertyChange("IsRangeNew");
                base.NotifyOfPropertyChange("IsNpspacEnable");
                base.NotifyOfPropertyChange("ShowNpspacToolTip");
            }
        }

        /// <summary>
        /// Returns the first applicable reason that NPSPAC is unavailable, checked in this order:
        /// global set page, preference off, options override off, then the combined check failing.
        /// When NPSPAC is available the tooltip is empty. The preference test reads the stored
        /// field, not the property that refreshes it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowNpspacToolTip
        {
            get
            {
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return RPM2_Utilities.Translator.Translate.Translate("NPSPACGlobalerr").ToString();
                }
                if (!this.m_IsNpspacEnabledInPreference)
                {
                    return RPM2_Utilities.Translator.Translate.Translate("NPSPACerr").ToString();
                }
                if (!this.m_IsNpspacEnabledInOptions)
                {
                    return RPM2_Utilities.Translator.Translate.Translate("NPSPACOptionsErr").ToString();
                }
                if (!this.IsNpspacEnable)
                {
                    return RPM2_Utilities.Translator.Translate.Translate("BSpliterr").ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Called with no arguments, string.Format returns the translated text with only doubled
        /// braces collapsed. A placeholder such as {0} in that text would throw FormatException.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowRxFreqToolTip
        {
            get
            {
                return string.Format(RPM2_Utilities.Translator.Translate.Translate("RxFreqErrMsg").ToString());
            }
        }

        /// <summary>
        /// Order holds the channel number, labelled Channel Number for model comparison, with a
        /// default of "0001", and is excluded from YAML.
        /// </summary>
        [DefaultValue("0001")]
        [CompareProperty("Channel Number", 6, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string Order
        {
            get
            {
                return this.CurrentTrunkChannelModel.Order;
            }
            set
            {
                // A null model skips the parent comparison and still raises the notification. A
                // model that is present changes only when the parent's IsGlobalSetModified check passes.
                if (this.CurrentTrunkChannelModel == null || CompareChildValues(this.CurrentTrunkChannelModel.Order, value))
                {
                    if (value == null || value == "")
                    {
                        this._Order = "0";
                    }
                    if (this.CurrentTrunkChannelModel != null)
                    {
                        this.CurrentTrunkChannelModel.Order = value;
                    }
                    base.NotifyOfPropertyChange("Order");
                }
            }
        }

        /// <summary>
        /// The getter reloads the field from the global UseNPSPAC setting on every read. A value
        /// assigned through the setter therefore lasts only until the next read, although the
        /// setter's notifications still fire.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNpspacEnabledInPreference
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_IsNpspacEnabledInPreference = RPM2_Utilities.CommonFunctionalities.UseNPSPAC;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_IsNpspacEnabledInPreference = value;
                base.NotifyOfPropertyChange("IsNpspacEnabledInPreference");
                base.NotifyOfPropertyChange("IsNpspacEnable");
                base.NotifyOfPropertyChange("ShowNpspacToolTip");
            }
        }

        /// <summary>
        /// True while the base error list holds at least one error. Reading this property also
        /// stores the result in _inComplete, which is the value CheckInComplete compares against. A
        /// read just before CheckInComplete therefore makes that call see no change and skip its
        /// notifications.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._inComplete = (base._errors != null && base._errors.Count > 0);
            }
        }

        /// <summary>
        /// Acts only when the error state flips, for example from no errors to one. It then
        /// notifies InComplete, publishes this channel on the event aggregator, and raises
        /// ErrorEventTrunkSet with null event arguments.
        /// </summary>
        public void CheckInComplete()
        {
            if (this._inComplete != (base._errors != null && base._errors.Count > 0))
            {
                this._inComplete = (base._errors != null && base._errors.Count > 0);
                base.NotifyOfPropertyChange("InComplete");
                this._eventAggregator.Publish(this);
                this.raise_ErrorEventTrunkSet(this, null);
            }
        }

        /// <summary>
        /// TxFocus always returns true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool TxFocus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string RadioTypeForTrunkGS
        {
            get
            {
                return this._radioTypeForTrunkGS;
            }
            set
            {
                this._radioTypeForTrunkGS = value;
                base.RaisePropertyChanged("RadioTypeForTrunkGS");
            }
        }

        /// <summary>
        /// Writes the model directly, bypassing CompareChildValues, FrequencyChanged and all the
        /// notifications the TxFreq setter raises. SetRxFreq, by contrast, goes through the RxFreq
        /// setter and gets all of them.
        /// </summary>
        public void SetTxFreq(string value)
        {
            this.CurrentTrunkChannelModel.TxFreq = value;
        }

        public void SetRxFreq(string value)
        {
            this.RxFreq = value;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler ErrorEventTrunkSet;

        [SpecialName]
        protected virtual void raise_ErrorEventTrunkSet(object value0, EventArgs value1)
        {
            if (this.ErrorEventTrunkSet != null)
            {
                this.ErrorEventTrunkSet(value0, value1);
            }
        }

        /// <summary>
        /// Read-only, and assigned only in the constructors. The copy constructor shares the
        /// source's instance.
        /// </summary>
        public RPM2_Model.TrunkChannelModel CurrentTrunkChannelModel
        {
            get
            {
                return this._currentTrunkChannelModel;
            }
        }

        public object BaseSet
        {
            get
            {
                return this._baseSetsViewmodel;
            }
            set
            {
                this._baseSetsViewmodel = value;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Handler for the base class's error-count event. It passes every count change to
        /// CheckInComplete, which ignores changes that leave the error state the same.
        /// </summary>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "ErrCountChanged(Object^, EventArgs^)"
            });
            this.CheckInComplete();
            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.TSET, "TrunkChannelViewModel", new object[]
            {
                "Handle(NameHolder^)"
            });
        }

        /// <summary>
        /// When disposing, base disposal sits in finally, so it still runs if ReleaseResources
        /// throws. When disposing is false, only the base is disposed and no delete message is
        /// published.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try {
                    this.ReleaseResources();
                } finally {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Accepts every change when there is no parent. Otherwise ParentObject must be a
        /// TrunkSetViewModel, or the cast throws InvalidCastException, and its IsGlobalSetModified
        /// result decides.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CompareChildValues(string field, string value)
        {
            return this.ParentObject == null || ((TrunkSetViewModel)this.ParentObject).IsGlobalSetModified(field, value);
        }

        /// <summary>
        /// Boolean overload used by the Npspac setter. It follows the same no-parent and cast rules
        /// as the string version.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CompareChildValues([MarshalAs(UnmanagedType.U1)] bool field, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            return this.ParentObject == null || ((TrunkSetViewModel)this.ParentObject).IsGlobalSetModified(field, value);
        }
    }
}
