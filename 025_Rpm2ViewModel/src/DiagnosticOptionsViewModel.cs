/*
 * Binds a diagnostic-options screen to a DiagnosticOptionsModel. Each public property reads and
 * writes that model and raises change notifications so the view refreshes. The paired choices
 * System/Radio, Baudrate9600/Baudrate19200, Eight/Seven and One/Two work the same way: setting one
 * true clears its partner in the model. Two enable flags, _isEnableDiagFunction and
 * _isEnableBautrate, live only in this view model. The System, Radio and SysdiagnosticFunction
 * setters and the IsMobileRadioType getter recompute them, and the tooltip flags are derived from
 * them. Disposal unsubscribes from the event aggregator before the base class is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_Model;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    #region DiagnosticOptionsViewModel
    /// <summary>
    /// class DiagnosticOptionsViewModel
    /// </summary>
    public unsafe class DiagnosticOptionsViewModel : ErrorModelBase
    {
        #region Data Members
        private CDiagnosticOpts* _pDiagnosticOpts;

        private string _sysdiagnosticFunction, _parity;

        /// <summary>
        /// Of these fields, only _isEnableDiagFunction and _isEnableBautrate are read by properties
        /// in this class; the rest are assigned only in InitDefaultValues.
        /// </summary>
        private bool _system, _radio, _isEnableDiagFunction, _baudrate9600, _baudrate19200, _isEnableBautrate, _eight, _seven, _one, _two, _ipEcho;
        #endregion

        #region Private Members

        /// <summary>
        /// Diagnostic parameters for the radio
        /// </summary>
        private DiagnosticOptionsModel _currentDiagnosticOptionsModel;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the DiagnosticOptionsViewModel class.
        /// </summary>
        /// <param name="options"></param>
        /// <param name="option"></param>
        /// <param name="windowManager"></param>
        public DiagnosticOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            // If the lookup or the default setup throws, the base part is disposed and the
            // exception is rethrown, so the caller never receives a half-built instance.
            try
            {
                // The existing option is fetched by the DiagnosticOptionIDs key, and every
                // property below reads and writes through this one model reference.
                _currentDiagnosticOptionsModel = options.GetOption<DiagnosticOptionsModel>(ViewModelEnum.DiagnosticOptionIDs);
                InitDefaultValues();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the DiagnosticOptionsViewModel class.
        /// </summary>
        public DiagnosticOptionsViewModel()
        {
            try
            {
                // Here a new option is created rather than fetched, unlike the other constructor,
                // which looks up an existing one.
                DiagnosticOptionsModel diagnosticOptionsModel = CurrentPersonalityModel.CreateOption<DiagnosticOptionsModel>(ViewModelEnum.DiagnosticOptionIDs);
                _currentDiagnosticOptionsModel = diagnosticOptionsModel;
                // The back-reference is cleared on the new model only; the view model's own
                // CurrentPersonalityModel is left untouched.
                diagnosticOptionsModel.CurrentPersonalityModel = null;
                // This constructor sets CurrentElement itself, while the other constructor hands
                // its option to the base constructor instead.
                this.CurrentElement = _currentDiagnosticOptionsModel;
                InitDefaultValues();


            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Called only from Dispose(true); it logs entry and exit and unsubscribes this instance
        /// from the event aggregator.
        /// </summary>
        private void ReleaseResources()
        {
            // Dereferences PersonalityDistributor._currentPersViewModel, so disposal expects a
            // current personality view model to be set.
            Logger.TraceEnterMethod(Logger.ScreenType.Rpm2, "DiagnosticOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~DiagnosticOptionsViewModel()");
            this._eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.Rpm2, "DiagnosticOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~DiagnosticOptionsViewModel()");
        }
        #endregion

        #region Radio Type Change
        /// <summary>
        /// Refreshes the radio type dependent properties
        /// </summary>
        /// <param name="radio"></param>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel radio)
        {
            // After a radio or band split change, the view re-reads IsMobileRadioType, and that
            // getter also recomputes both enable flags.
            this.NotifyOfPropertyChange("IsMobileRadioType");
            this.NotifyOfPropertyChange("IsSysdiafuntooltip");
        }
        #endregion
        /// <summary>
        /// Passes straight through to the model with no validation.
        /// </summary>
        public bool IPEcho
        {
            get
            {
                return this.CurrentDiagnosticOptionsModel.IPEcho;
            }

            set
            {
                this.CurrentDiagnosticOptionsModel.IPEcho = value;
                this.RaisePropertyChanged("IPEcho");
            }
        }

        /// <summary>
        /// Derived properties like this one are excluded from YAML serialization, so only the
        /// model-backed values are persisted.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True when the active radio ID is an XL type, or when it equals one of the listed
                // Radios values converted to int.
                return CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100P_700)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_VHF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_P25_VHF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG200M_P25_UHF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_UHF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_P25_UHF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG200M_P25_VHF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_P25_RF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_RF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG200P_RF)
                    || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XGVP);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXGMobileToolTip
        {
            // Builds three translated lines; the second and third are separated by a comma before
            // the line break.
            get { return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", \n" + RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString(); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMobileRadioType
        {
            get
            {
                bool Enablecontorl = true;
                // Only XG200M_P25_UHF and XG200M_P25_VHF count as mobile here; any other radio
                // clears both enable flags and returns false.
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG200M_P25_UHF) && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG200M_P25_VHF))
                {
                    _isEnableDiagFunction = false;
                    _isEnableBautrate = false;
                    this.NotifyOfPropertyChange("IsEnableDiagFunction");
                    this.NotifyOfPropertyChange("IsEnableBautrate");
                    return false;
                }
                else
                {
                    // When System is off, both flags keep their previous values and no
                    // notification is raised, but the getter still returns true.
                    if (this.CurrentDiagnosticOptionsModel.System == Enablecontorl)
                    {
                        _isEnableDiagFunction = true;
                        // For example, on XG200M_P25_VHF with System on and function "Voter
                        // Monitor", both flags become true; with "Test Unit", the baud flag keeps
                        // its prior value.
                        if (this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction == "RSM Receiver" || this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction == "RSM Transmit" || this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction == "Voter Monitor")
                        {
                            _isEnableBautrate = true;
                        }
                        this.NotifyOfPropertyChange("IsEnableDiagFunction");
                        this.NotifyOfPropertyChange("IsEnableBautrate");
                    }
                    return true;
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]

        public List<string> SysdiagnosticFunctionList
        {

            get
            {
                // A new list with five fixed entries is built on each read; the first entry, "Test
                // Unit", matches the default set in InitDefaultValues.
                List<string> diag = new List<string>();
                diag.Add("Test Unit");
                diag.Add("Stand Alone TU");
                diag.Add("RSM Receiver");
                diag.Add("RSM Transmit");
                diag.Add("Voter Monitor");

                return diag;
            }
        }

        public string SysdiagnosticFunction
        {
            get { return this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction; }
            set
            {
                Boolean enable = true;
                // Any function other than the three serial ones forces parity to "None" and
                // disables the baud rate; the serial ones set parity to "Odd".
                if ((value != "RSM Receiver") && (value != "RSM Transmit") && (value != "Voter Monitor"))
                {
                    this.CurrentDiagnosticOptionsModel.Parity = "None";
                    _isEnableBautrate = false;
                }
                else
                {
                    // enable is always true, so the baud flag simply equals the model's System
                    // value; picking "RSM Receiver" in Radio mode leaves baud disabled.
                    this._isEnableBautrate = enable & this.CurrentDiagnosticOptionsModel.System;
                    this.CurrentDiagnosticOptionsModel.Parity = "Odd";
                }
                this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction = value;
                this.RaisePropertyChanged("SysdiagnosticFunction");
                this.RaisePropertyChanged("IsEnableBautrate");
                // Parity is notified because this setter changes it as a side effect.
                this.RaisePropertyChanged("Parity");
                this.NotifyOfPropertyChange("IsBaudratetooltip");
            }
        }
        public bool System
        {
            get { return this.CurrentDiagnosticOptionsModel.System; }
            set
            {
                // Setting System true clears Radio in the model; setting it false does not set
                // Radio true, so both can end up false.
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.Radio = false;
                }
                this.CurrentDiagnosticOptionsModel.System = value;
                // The baud flag is recomputed from the stored function whatever value was passed,
                // for example true for "RSM Transmit".
                if ((this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction == "RSM Receiver") || (this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction == "RSM Transmit") || (this.CurrentDiagnosticOptionsModel.SysdiagnosticFunction == "Voter Monitor"))
                {
                    _isEnableBautrate = true;
                }
                else
                {
                    _isEnableBautrate = false;
                }
                // The diagnostic function is enabled whether value is true or false.
                _isEnableDiagFunction = true;
                this.RaisePropertyChanged("System");
                this.RaisePropertyChanged("Radio");
                this.RaisePropertyChanged("IsEnableDiagFunction");
                this.RaisePropertyChanged("IsEnableBautrate");
                this.NotifyOfPropertyChange("IsSysdiafuntooltip");

            }
        }
        public bool Radio
        {
            get { return this.CurrentDiagnosticOptionsModel.Radio; }
            set
            {
                Boolean enable = false;
                // Setting Radio true clears System; in both cases the diagnostic function and the
                // baud rate are disabled.
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.System = false;
                }
                this.CurrentDiagnosticOptionsModel.Radio = value;
                _isEnableDiagFunction = false;
                _isEnableBautrate = enable;
                this.RaisePropertyChanged("System");
                this.RaisePropertyChanged("Radio");
                this.RaisePropertyChanged("IsEnableDiagFunction");
                this.RaisePropertyChanged("IsEnableBautrate");
                this.NotifyOfPropertyChange("IsSysdiafuntooltip");
            }
        }
        public bool IsEnableDiagFunction
        {
            get { return _isEnableDiagFunction; }
            set
            {
                // Writes the flag directly, with no check against radio type or mode.
                _isEnableDiagFunction = value;
                this.RaisePropertyChanged("IsEnableDiagFunction");
            }
        }
        public bool Baudrate19200
        {
            get { return this.CurrentDiagnosticOptionsModel.Baudrate19200; }
            set
            {
                // Only setting a rate true clears the other; both notifications are raised because
                // the partner may have changed.
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.Baudrate9600 = false;
                }
                this.CurrentDiagnosticOptionsModel.Baudrate19200 = value;
                this.RaisePropertyChanged("Baudrate19200");
                this.RaisePropertyChanged("Baudrate9600");
            }
        }
        public bool Baudrate9600
        {
            get { return this.CurrentDiagnosticOptionsModel.Baudrate9600; }
            set
            {
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.Baudrate19200 = false;
                }
                this.CurrentDiagnosticOptionsModel.Baudrate9600 = value;
                this.RaisePropertyChanged("Baudrate19200");
                this.RaisePropertyChanged("Baudrate9600");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]

        public bool IsEnableBautrate
        {
            get { return _isEnableBautrate; }
            set
            {
                // ANDs the value with the diagnostic-function flag, so baud cannot be turned on
                // while that flag is off; other setters write the field directly and bypass this.
                _isEnableBautrate = _isEnableDiagFunction & value;
                this.RaisePropertyChanged("IsEnableBautrate");
            }
        }
        public bool Eight
        {
            get { return this.CurrentDiagnosticOptionsModel.Eight; }
            set
            {
                // Same pairing as the baud rates: choosing eight data bits clears seven.
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.Seven = false;
                }
                this.CurrentDiagnosticOptionsModel.Eight = value;
                this.RaisePropertyChanged("Eight");
                this.RaisePropertyChanged("Seven");
            }
        }
        public bool Seven
        {
            get { return this.CurrentDiagnosticOptionsModel.Seven; }
            set
            {
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.Eight = false;
                }
                this.CurrentDiagnosticOptionsModel.Seven = value;
                this.RaisePropertyChanged("Eight");
                this.RaisePropertyChanged("Seven");
            }
        }
        public bool One
        {
            get { return this.CurrentDiagnosticOptionsModel.One; }
            set
            {
                // Same pairing for stop bits: choosing one clears two.
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.Two = false;
                }
                this.CurrentDiagnosticOptionsModel.One = value;
                this.RaisePropertyChanged("One");
                this.RaisePropertyChanged("Two");
            }
        }
        public bool Two
        {
            get { return this.CurrentDiagnosticOptionsModel.Two; }
            set
            {
                if (value)
                {
                    this.CurrentDiagnosticOptionsModel.One = false;
                }
                this.CurrentDiagnosticOptionsModel.Two = value;
                this.RaisePropertyChanged("One");
                this.RaisePropertyChanged("Two");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ParityList
        {

            get
            {
                // A new list is built on each read; the values the SysdiagnosticFunction setter
                // writes ("None" and "Odd") are both in it.
                List<string> parityList = new List<string>();
                parityList.Add("None");
                parityList.Add("Even");
                parityList.Add("Odd");

                return parityList;
            }
        }

        public string Parity
        {
            get { return this.CurrentDiagnosticOptionsModel.Parity; }
            set
            {
                // Any string is accepted; nothing checks it against ParityList.
                this.CurrentDiagnosticOptionsModel.Parity = value;
                this.RaisePropertyChanged("Parity");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSysdiafuntooltip
        {
            get
            {
                // C# evaluates & from left to right with both sides, so IsEnableDiagFunction is
                // read before IsMobileRadioType recomputes it and sees the earlier value.
                return (!IsEnableDiagFunction) & IsMobileRadioType;
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]

        public bool IsBaudratetooltip
        {
            get
            {
                // Same ordering: the baud flag is read first, then IsMobileRadioType may update it
                // for the next read.
                return (!IsEnableBautrate) & IsMobileRadioType;
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]

        public string ShowSysdiafuntoolTip
        {
            // Unlike ShowXGMobileToolTip, these fixed tooltip texts are not passed through the
            // translator.
            get { return "Enabled if diagnostic mode is System"; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowBaudrateToolTip
        {
            get { return "Enabled if System Diagnostic Function is\nRSM receiver\nRSM Transmit\nVoter Monitor"; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowBitsToolTip
        {
            get { return "Default Values are send to Radio"; }
        }

        /// <summary>
        ///This will return the CurrentDataElement for Diagnostic options section
        /// </summary>
        public DiagnosticOptionsModel CurrentDiagnosticOptionsModel
        {
            // There is no setter; the reference is assigned only in the constructors.
            get { return _currentDiagnosticOptionsModel; }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Writes only the private backing fields; the model values that the properties read are
        /// not changed.
        /// </summary>
        private void InitDefaultValues()
        {
            _ipEcho = true;
            _sysdiagnosticFunction = "Test Unit";
            _radio = true;
            _baudrate19200 = true;
            _parity = "None";
            _eight = true;
            _one = true;
        }

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // On the disposing path, the finally block runs the base disposal even if logging or
            // unsubscribing throws; the finalizer path skips ReleaseResources.
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

    }
    #endregion DiagnosticOptionsViewModel
}
