/*
 * Exposes one WMM options entry of a wireless LAN configuration as bindable string properties,
 * reading each value from the wrapped WMMOptionsModel and writing changes back to it. Every value
 * setter runs the same pipeline: during a personality open it turns an empty value on a default
 * entry into "Default", checks the result against a fixed list of allowed strings, stores it in
 * the model, copies it to the matching default entry of the parent configuration, and raises a
 * change notification. SetDefaultValuesForWMMOptions writes the backing fields and then replays
 * them through those setters. Dispose unsubscribes from the event aggregator before base disposal.
 */
using RPM2_Model;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public partial class WMMOptions : ErrorModelBase
    {
        #region Member variables

        /// <summary>
        /// When true, setters notify through NotifyOfPropertyChange; when false, through
        /// RaisePropertyChanged.
        /// </summary>
        public bool _validationFlag;
        /// <summary>
        /// Allowed values for each setter; a value not in its list is stored as an empty string
        /// unless it is "Default".
        /// </summary>
        private List<string> _cwMinList;
        private List<string> _cwMaxList;
        private List<string> _aifsnList;
        private List<string> _txOpLimitList;
        private List<string> _acmList;

        /// <summary>
        /// Backing fields are caches: getters overwrite them with the model's current value, so the
        /// model is the source of truth.
        /// </summary>
        private string _acOption;
        private string _cwMin;
        private string _cwMax;
        private string _aifsn;
        private string _txOpLimit;
        private string _acm;
        private bool _isDefaultWMMOptions;

        //Model
        private WMMOptionsModel _currentWMMOptionsModel;

        #endregion

        #region Constructor
        /// <summary>
        /// Wraps an existing model, which is also passed to the base class, and builds the
        /// allowed-value lists.
        /// </summary>
        public WMMOptions(WMMOptionsModel wMMOption)
            : base(wMMOption)
        {
            // The model must be non-null here, because every property accessor dereferences
            // CurrentWMMOptionsModel.
            _currentWMMOptionsModel = wMMOption;

            _cwMinList = new List<string>();
            _cwMinList.Add("2");
            _cwMinList.Add("3");
            _cwMinList.Add("4");
            _cwMinList.Add("5");
            _cwMinList.Add("7");
            _cwMinList.Add("15");

            _cwMaxList = new List<string>();
            _cwMaxList.Add("3");
            _cwMaxList.Add("4");
            _cwMaxList.Add("5");
            _cwMaxList.Add("7");
            _cwMaxList.Add("10");
            _cwMaxList.Add("15");
            _cwMaxList.Add("63");
            _cwMaxList.Add("1023");

            _aifsnList = new List<string>();
            _aifsnList.Add("2");
            _aifsnList.Add("3");
            _aifsnList.Add("7");

            _txOpLimitList = new List<string>();

            _txOpLimitList.Add("0");
            _txOpLimitList.Add("47");
            _txOpLimitList.Add("94");
            _txOpLimitList.Add("102");
            _txOpLimitList.Add("188");

            _acmList = new List<string>();
            _acmList.Add("0");
        }
        /// <summary>
        /// Builds a new entry by getting the wireless LAN configuration option from the current
        /// personality and adding a fresh WMMOptionsModel to its WmmOptionItems collection.
        /// </summary>
        public WMMOptions()
        {
            WLANConfigModel configModel = CurrentPersonalityModel.CreateOption<WLANConfigModel>(ViewModelEnum.Wireless_LAN_Configuration_114);

            // If no configuration comes back, no model is attached and only the value lists are
            // built.
            if (configModel != null)
            {
                _currentWMMOptionsModel = CurrentPersonalityModel.AddCollections<WMMOptionsModel>(configModel, configModel.WmmOptionItems) as WMMOptionsModel;
                // The new entry keeps no personality reference of its own; it is tied to the
                // configuration through the collection it was added to.
                _currentWMMOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentWMMOptionsModel;
            }

            // These lists must match the ones in the other constructor, since the setters accept
            // only what these lists contain.
            _cwMinList = new List<string>();
            _cwMinList.Add("2");
            _cwMinList.Add("3");
            _cwMinList.Add("4");
            _cwMinList.Add("5");
            _cwMinList.Add("7");
            _cwMinList.Add("15");

            _cwMaxList = new List<string>();
            _cwMaxList.Add("3");
            _cwMaxList.Add("4");
            _cwMaxList.Add("5");
            _cwMaxList.Add("7");
            _cwMaxList.Add("10");
            _cwMaxList.Add("15");
            _cwMaxList.Add("63");
            _cwMaxList.Add("1023");

            _aifsnList = new List<string>();
            _aifsnList.Add("2");
            _aifsnList.Add("3");
            _aifsnList.Add("7");

            _txOpLimitList = new List<string>();

            _txOpLimitList.Add("0");
            _txOpLimitList.Add("47");
            _txOpLimitList.Add("94");
            _txOpLimitList.Add("102");
            _txOpLimitList.Add("188");

            _acmList = new List<string>();
            _acmList.Add("0");
            
        }

        
        #endregion
        private void Unsubscribe()
        {
            _eventAggregator.Unsubscribe(this);
        }
        #region Override Methods

        /// <summary>
        /// Fills the error panel with the fixed configuration name and this view model's Guid, with
        /// no child element, so errors are reported against this object.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Wireless LAN Configuration";
            _errorPanelFields.Name = "Wireless LAN Configuration";
            _errorPanelFields.AdditionalErrorString = "for 000";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
        #endregion
        #region public members

        /// <summary>
        /// Takes any string with no check against a list; the value setters use it to find the
        /// matching default entry.
        /// </summary>
        public string AcOption
        {
            get
            {
                
                string acOption = CurrentWMMOptionsModel.AcOption;

                _acOption = acOption;
                
                return acOption;
            }
            set
            {
                _acOption = value;
                CurrentWMMOptionsModel.AcOption = value;

                if (_validationFlag)
                {
                    NotifyOfPropertyChange("AcOption");                   
                }
                else
                {
                    RaisePropertyChanged("AcOption");
                }               
            }
        }
       
        /// <summary>
        /// Setter example: "7" is in the list and is stored; "8" is not and becomes empty; null
        /// also becomes empty, because the list holds no null.
        /// </summary>
        public string CwMin
        {
            get
            {
                
                string cwmin =  CurrentWMMOptionsModel.CwMin;

                _cwMin = cwmin;
                
                return cwmin;
            }
            set
            {
                // The empty-to-"Default" substitution applies only when a personality is attached,
                // a personality open is in progress, and this entry is a default entry.
                if (CurrentPersonalityModel != null)
                {
                    var val = CurrentPersonalityModel;
                    if (PersonalityModel.IsPersOpenInprogress)
                    {
                        if (IsDefaultWMMOptions == true)
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "Default";
                            }
                        }
                    }
                }
                _cwMin = value;

                // "Default" bypasses the list check and is stored as is.
                if ((value != "Default") &&!_cwMinList.Contains(_cwMin))
                    _cwMin = string.Empty;

                CurrentWMMOptionsModel.CwMin = _cwMin;

                // The default entry is looked up by this entry's model AcOption, and it gets the
                // same validated value, so a default entry found this way also receives the value.
                WMMOptionsModel wmmDefaultOption = GetDefaultWMMOptionItem(AcOption);
                if (wmmDefaultOption != null)
                    wmmDefaultOption.CwMin = _cwMin;

                // Notification comes last, after both the model and the default entry hold the new
                // value.
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("CwMin");
                }
                else
                {
                    RaisePropertyChanged("CwMin");
                }
            }
        }
        
        /// <summary>
        /// Same pipeline as CwMin, checked against the CwMax list; for example "1023" is kept and
        /// "1024" becomes empty.
        /// </summary>
        public string CwMax
        {
            get
            {
                
                string cwmax = CurrentWMMOptionsModel.CwMax;

                _cwMax = cwmax;
                
                return cwmax;
            }
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    var val = CurrentPersonalityModel;
                    if (PersonalityModel.IsPersOpenInprogress)
                    {
                        if (IsDefaultWMMOptions == true)
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "Default";
                            }
                        }
                    }
                }

                _cwMax = value;

                if ((value != "Default") && !_cwMaxList.Contains(_cwMax))
                    _cwMax = string.Empty;

                CurrentWMMOptionsModel.CwMax = _cwMax;

                WMMOptionsModel wmmDefaultOption = GetDefaultWMMOptionItem(AcOption);
                if (wmmDefaultOption != null)
                    wmmDefaultOption.CwMax = _cwMax;

                if (_validationFlag)
                {
                    NotifyOfPropertyChange("CwMax");
                }
                else
                {
                    RaisePropertyChanged("CwMax");
                }
            }
        }
        
        /// <summary>
        /// Same pipeline as CwMin, checked against the Aifsn list of "2", "3" and "7".
        /// </summary>
        public string Aifsn
        {
            get
            {
                
                string aifsn = CurrentWMMOptionsModel.Aifsn;

                _aifsn = aifsn;
               
                return aifsn;
            }
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    var val = CurrentPersonalityModel;
                    if (PersonalityModel.IsPersOpenInprogress)
                    {
                        if (IsDefaultWMMOptions == true)
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "Default";
                            }
                        }
                    }
                }
                _aifsn = value;

                if ((value != "Default") && !_aifsnList.Contains(_aifsn))
                    _aifsn = string.Empty;

                CurrentWMMOptionsModel.Aifsn = _aifsn;

                WMMOptionsModel wmmDefaultOption = GetDefaultWMMOptionItem(AcOption);
                if (wmmDefaultOption != null)
                    wmmDefaultOption.Aifsn = _aifsn;

                if (_validationFlag)
                {
                    NotifyOfPropertyChange("Aifsn");
                }
                else
                {
                    RaisePropertyChanged("Aifsn");
                }
            }
        }
        
        /// <summary>
        /// Unlike the count-style setters, this one converts the input through decimal before the
        /// list check, so "047" or "+94" become "47" and "94" and are accepted.
        /// </summary>
        public string TxOpLimit
        {
            get
            {
                
                string txOpLimit = CurrentWMMOptionsModel.TxOpLimit;

                _txOpLimit = txOpLimit;
                
                return txOpLimit;
            }
            set
            {

                if (CurrentPersonalityModel != null)
                {
                    var val = CurrentPersonalityModel;
                    if (PersonalityModel.IsPersOpenInprogress)
                    {
                        if (IsDefaultWMMOptions == true)
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "Default";
                            }
                        }
                    }
                }
                // Convert.ToDecimal throws on text that is not a number, so a non-numeric value
                // other than "Default" or empty fails here before anything is stored.
                if (!string.IsNullOrEmpty(value) && value != "Default")
                {
                    decimal d = System.Convert.ToDecimal(value);
                    // Decimal keeps trailing zeros, so "47.0" becomes "47.0", which is not in the
                    // list and ends up empty.
                    _txOpLimit = d.ToString();
                }
                else
                {
                    _txOpLimit = value;
                }
                
                // The check runs on the normalized value; an empty or null input also fails the
                // check and is stored as empty.
                if ((_txOpLimit != "Default") && !_txOpLimitList.Contains(_txOpLimit))
                    _txOpLimit = string.Empty;
                
                CurrentWMMOptionsModel.TxOpLimit = _txOpLimit;

                WMMOptionsModel wmmDefaultOption = GetDefaultWMMOptionItem(AcOption);
                if (wmmDefaultOption != null)
                    wmmDefaultOption.TxOpLimit = _txOpLimit;

                if (_validationFlag)
                {
                    NotifyOfPropertyChange("TxOpLimit");
                }
                else
                {
                    RaisePropertyChanged("TxOpLimit");
                }
            }
        }
       
        /// <summary>
        /// Same decimal normalization as TxOpLimit; only "0" (or equivalents such as "00") or
        /// "Default" survive the list check.
        /// </summary>
        public string Acm
        {
            get
            {
                
                string acm = CurrentWMMOptionsModel.Acm;

                _acm = acm;
               
                return acm;
            }
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    var val = CurrentPersonalityModel;
                    if (PersonalityModel.IsPersOpenInprogress)
                    {
                        if (IsDefaultWMMOptions == true)
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "Default";
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(value) && value != "Default")
                {
                    decimal d = System.Convert.ToDecimal(value);
                    _acm = d.ToString();
                }
                else
                {
                    _acm = value;
                }

                if ((_acm != "Default") && !_acmList.Contains(_acm))
                    _acm = string.Empty;

                CurrentWMMOptionsModel.Acm = _acm;

                WMMOptionsModel wmmDefaultOption = GetDefaultWMMOptionItem(AcOption);
                if (wmmDefaultOption != null)
                    wmmDefaultOption.Acm = _acm;

                if (_validationFlag)
                {
                    NotifyOfPropertyChange("Acm");
                }
                else
                {
                    RaisePropertyChanged("Acm");
                }
            }
        }

        /// <summary>
        /// Marks whether this entry is a default entry; the setters read it to decide on the
        /// "Default" substitution, and GetDefaultWMMOptionItem uses the model flag to find default
        /// entries.
        /// </summary>
        public bool IsDefaultWMMOptions
        {
            get
            {
                bool isDefaultWMMOptions = CurrentWMMOptionsModel.IsDefaultWMMOptions;

                _isDefaultWMMOptions = isDefaultWMMOptions;

                return isDefaultWMMOptions;
            }
            // The setter raises no change notification, unlike the value properties.
            set
            {
                _isDefaultWMMOptions = value;
                CurrentWMMOptionsModel.IsDefaultWMMOptions = value;
            }
        }
        #endregion
        #region Bind Collection members

        /// <summary>
        /// The lists are left out of YAML serialization because they are fixed choices, not saved
        /// settings.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> CwMinList
        {
            get
            {
                // Returns the list instance itself, so a caller that adds to it also widens what
                // the CwMin setter accepts.
                return _cwMinList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> CwMaxList
        {
            get
            {
                return _cwMaxList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> AifsnList
        {
            get
            {
                return _aifsnList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> TxOpLimitList
        {
            get
            {
                return _txOpLimitList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> AcmList
        {
            get
            {
                return _acmList;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The acOption argument is stored only in _acOption, which the setters do not read; the
        /// default-entry lookups use the model's AcOption.
        /// </summary>
        public void SetDefaultValuesForWMMOptions(string acOption, string cWMax, string cWMin, string aIFSN, string aCM, string txOpLimit)
        {
            _acOption = acOption;
            _cwMin = cWMin;
            _cwMax = cWMax;
            _aifsn = aIFSN;
            _txOpLimit = txOpLimit;
            _acm = aCM;

            // Each call sends its field through the matching setter, so the values are checked,
            // written to the model and default entry, and announced.
            ValidateAcm();
            ValidateAifsn();
            ValidateCWMax();
            ValidateCWMin();
            ValidateTxOpLimit();
        }

        /// <summary>
        /// Each runs a field written directly by SetDefaultValuesForWMMOptions through its setter,
        /// which checks it against its list and stores it in the model and the default entry.
        /// </summary>
        private void ValidateAcm() { Acm = _acm; }
        private void ValidateAifsn() { Aifsn = _aifsn; }
        private void ValidateCWMax() { CwMax = _cwMax; }
        private void ValidateCWMin() { CwMin = _cwMin; }
        private void ValidateTxOpLimit() { TxOpLimit = _txOpLimit; }

        /// <summary>
        /// Gets the parent configuration from the model, then returns the first item in its
        /// WmmOptionItems that is flagged default and has the same AcOption as this view model, or
        /// null when there is no parent, the list is empty, or nothing matches.
        /// </summary>
        public WMMOptionsModel GetDefaultWMMOptionItem(string acOption)
        {
            // The direct cast throws if the parent model is some other type; a null parent passes
            // the cast and leads to null.
            WLANConfigModel wLANConfig = (WLANConfigModel)CurrentWMMOptionsModel.ParentModel;

            if (wLANConfig != null && wLANConfig.WmmOptionItems != null && wLANConfig.WmmOptionItems.Count > 0)
            {
                foreach (WMMOptionsModel wmmOption in wLANConfig.WmmOptionItems)
                {
                    // The comparison uses the AcOption property, which reads the current model
                    // value.
                    if (wmmOption.AcOption == AcOption && wmmOption.IsDefaultWMMOptions == true)
                    {
                        return wmmOption;
                    }
                }
            }

            return null;
        }

        #endregion
        /// <summary>
        /// Read-only; the model can only be set by the constructors.
        /// </summary>
        public WMMOptionsModel CurrentWMMOptionsModel
        {
            get
            {
                return _currentWMMOptionsModel;
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour and only delegates.
        /// </summary>
        public override void ViewModelDeactivate()
        {
           
            base.ViewModelDeactivate();
        }
        #region Utility Methods
        /// <summary>
        /// On an explicit dispose, the event aggregator subscription is dropped first; the finally
        /// block makes base disposal run even if unsubscribing throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Unsubscribe();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // When not disposing, the event aggregator is left untouched and only base cleanup
                // runs.
                base.Dispose(false);
            }
        }

        #endregion
    }
}
