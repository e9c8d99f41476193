/*
 * Wraps an MCPTTSystemModel as a system view model. It can wrap an existing model or add a new
 * "MCPTT" system to the current personality. Both constructors fill the translated network strings
 * before SetDefaultValues, because the network selection list is built from those strings. Bound
 * properties pass through to the model. AutoRegister keeps private copies of the credentials so
 * they can be put back when auto registration is switched off. AddSetData turns the system into
 * one row of text columns. The Handle methods react to radio band split and man-down messages,
 * which arrive only when the first constructor found a current personality view model and
 * subscribed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class MCPTTSystem : BaseSystem
    {
        public BaseSetsViewModel _baseSetsViewModel;
        public MCPTTSystemModel _currentMCPTTSystemModel;
        private string _networkSelWiFiString;
        private string _networkSelLTEString;
        private ObservableCollection<string> _networkSelection;
        private ObservableCollection<MCPTTProviderType> _providerlist;

        private string _usernameHolder;
        private string _pwHolder;

        public MCPTTSystem(SystemModel system)  //construct corresponding viewmodel from existing model.
            : base(system)
        {
            try
            {
                // If the given system is not an MCPTTSystemModel, the field ends up null and every
                // property that reads CurrentMCPTTSystemModel will throw.
                _currentMCPTTSystemModel = system as MCPTTSystemModel;

                // Must run before SetDefaultValues, otherwise the network selection list would be
                // built from null strings.
                InitRegxStrings();
                SetDefaultValues();
                //initialize eventAggregator
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    // Baseset and the event subscription are set up only when a current
                    // personality view model exists; otherwise this instance receives no Handle
                    // calls.
                    _baseSetsViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    _eventAggregator.Subscribe(this);
                }

                Type = SystemType.MCPTTSYS;
            }
            catch
            {
                // deallocate any initialized resources and re-throw
                Dispose();
                throw;
            }
        }
        public MCPTTSystem() /*construct corresponding viewmodel newly created model*/
        {
            try
            {
                //create system model
                _currentMCPTTSystemModel = CurrentPersonalityModel.AddSystem<MCPTTSystemModel>("MCPTT", false);
                // AddSystem registers the new model with the personality. The model's personality
                // link is then cleared, and it becomes both CurrentSystemModel and CurrentElement.
                // This constructor neither subscribes to the event aggregator nor sets Type.
                _currentMCPTTSystemModel.CurrentPersonalityModel = null;
                CurrentSystemModel = _currentMCPTTSystemModel;
                CurrentElement = _currentMCPTTSystemModel;

                InitRegxStrings();
                SetDefaultValues();
            }
            catch
            {
                // deallocate any initialized resources and re-throw
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Adds nothing to the base error dictionary update.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            base.UpdateDataErrorDictionary();
        }

        private void ReleaseResources()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Only the disposing path runs ReleaseResources(); the finally block makes sure base.Dispose(true)
            // runs even if ReleaseResources() throws.
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else base.Dispose(false);
        }

        /// <summary>
        /// Lists LTE before WiFi and fills the provider choices from the MCPTTProviderType enum.
        /// The credential holders start empty, so switching AutoRegister off before it was ever on
        /// restores nothing.
        /// </summary>
        public void SetDefaultValues()
        {
            _networkSelection = new ObservableCollection<string>
            {
                _networkSelLTEString,
                _networkSelWiFiString
            };

            _providerlist = new ObservableCollection<MCPTTProviderType>(CommonFunctionalities.EnumToList<MCPTTProviderType>());

            _usernameHolder = string.Empty;
            _pwHolder = string.Empty;
        }
        #region Serializable Properties
        public BaseSetsViewModel Baseset
        {
            get
            {
                return _baseSetsViewModel;
            }
            set
            {
                _baseSetsViewModel = value;
            }
        }

        public MCPTTSystemModel CurrentMCPTTSystemModel
        {
            get { return _currentMCPTTSystemModel; }
        }

        /// <summary>
        /// DefaultValue here only describes serialization; the actual value always comes from the
        /// model.
        /// </summary>
        [DefaultValue("")]
        public string AuthUsername
        {
            get { return CurrentMCPTTSystemModel.AuthUsername; }
            set
            {
                CurrentMCPTTSystemModel.AuthUsername = value;
                RaisePropertyChanged("AuthUsername");
            }
        }

        [DefaultValue("")]
        public string AuthDomain
        {
            get { return CurrentMCPTTSystemModel.AuthDomain; }
            set
            {
                CurrentMCPTTSystemModel.AuthDomain = value;
                RaisePropertyChanged("AuthDomain");
            }
        }

        [DefaultValue("")]
        public string AuthPassword
        {
            get { return CurrentMCPTTSystemModel.AuthPassword; }
            set
            {
                CurrentMCPTTSystemModel.AuthPassword = value;
                RaisePropertyChanged("AuthPassword");
            }
        }

        [DefaultValue(default(bool))]
        public bool EnableMandown
        {
            get { return CurrentMCPTTSystemModel.EnableMandown; }
            set
            {
                CurrentMCPTTSystemModel.EnableMandown = value;
                RaisePropertyChanged("EnableMandown");
            }
        }

        /// <summary>
        /// Switching on copies the current username and password into the holders. Switching off
        /// writes them back only if they are non-empty. For example, with AuthUsername "u1",
        /// turning AutoRegister on stores "u1", and turning it off later sets AuthUsername back to
        /// "u1" even if it was cleared in between.
        /// </summary>
        public bool AutoRegister
        {
            get { return CurrentMCPTTSystemModel.AutoRegister; }
            set
            {
                if (value)
                {
                    _usernameHolder = AuthUsername;
                    _pwHolder = AuthPassword;
                }
                else
                {
                    if (!string.IsNullOrEmpty(_usernameHolder))
                        AuthUsername = _usernameHolder;
                    if (!string.IsNullOrEmpty(_pwHolder))
                        AuthPassword = _pwHolder;
                }

                // The model flag changes only after the credentials are captured or restored, and
                // the credential notices make the view re-read both fields.
                CurrentMCPTTSystemModel.AutoRegister = value;
                RaisePropertyChanged("AutoRegister");
                RaisePropertyChanged("AuthUsername");
                RaisePropertyChanged("AuthPassword");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> NetworkSelection
        {
            get { return _networkSelection; }
            // Has a setter but no change notification, so replacing the collection after binding
            // is not reported to the view.
            set { _networkSelection = value; }
        }
        [DefaultValue("")]
        public string SelectedNetworkSelection
        {
            get { return CurrentMCPTTSystemModel.SelectedNetworkSelection; }
            set
            {
                CurrentMCPTTSystemModel.SelectedNetworkSelection = value;
                RaisePropertyChanged("SelectedNetworkSelection");
            }
        }
        public MCPTTProviderType MCPTTProvider
        {
            get { return CurrentMCPTTSystemModel.MCPTTProvider; }
            set
            {
                CurrentMCPTTSystemModel.MCPTTProvider = value;
                RaisePropertyChanged("SelectedNetworkSelection");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<MCPTTProviderType> ProviderList
        {
            get { return _providerlist; }
        }
        #endregion

        #region NON Serializable Properties
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool UnSupportedRadioType
        {
            get
            {
               // True when the active radio of the current personality passes IsXLPortable.
               return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }

        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMandownOptEnable
        {
            get
            {
                // True only when the personality has a Mandown option and its Global flag is set;
                // a missing option gives false.
                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.Mandown) &&
                    (CurrentPersonalityModel.OptionsList[ViewModelEnum.Mandown] as MandownOptionsModel).Global)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMandownToolTip
        {
            get
            {
                // Returns the tooltip text from bRule when the radio is not an XL portable, and an
                // empty string when it is.
                if (UnSupportedRadioType == false)
                {
                    return bRule.XLPortableRadioTooltip();
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion

        private void InitRegxStrings()
        {
            // Fetches the display text for the two network choices through the translator, so the
            // list shows the current language.
            _networkSelLTEString = Translate.Translate("MCPTTLTE").ToString();
            _networkSelWiFiString = Translate.Translate("MCPTTWiFi").ToString();
        }

        /// <summary>
        /// Appends ten values in a fixed order: name, translated type label, long name, voice
        /// announcement name, provider description, username, domain, password, network selection
        /// and man-down flag. Position is the only thing that tells the values apart. A null list
        /// gets nothing and the method returns false.
        /// </summary>
        public override bool AddSetData(List<string> pSetData)
        {
            var returnValue = false;
            if (pSetData != null)
            {
                pSetData.Add(Name);
                pSetData.Add(Translate.Translate("MCPTT_System").ToString());
                // check for empty string
                if (string.IsNullOrEmpty(LongName))
                {
                    // add a single space character
                    pSetData.Add(" ");
                }
                else
                {
                    pSetData.Add(LongName);
                }
                if (SelectedVA != null && !String.IsNullOrEmpty(SelectedVA.Name))
                {
                    pSetData.Add(SelectedVA.Name);
                }
                else
                {
                    // A missing voice announcement, or one without a name, still takes a column so
                    // later values keep their positions.
                    pSetData.Add("");
                }
                pSetData.Add(CommonFunctionalities.GetDescriptionFromEnumValue(MCPTTProvider));
                pSetData.Add(AuthUsername);
                pSetData.Add(AuthDomain);
                pSetData.Add(AuthPassword);
                pSetData.Add(SelectedNetworkSelection);
                // The man-down flag is written as the text "TRUE" or "FALSE", not as a bool.
                if (EnableMandown == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                returnValue = true;
            }

            return returnValue;
        }


        public override void Handle(AddedRadioBandSplitDefinitionsViewModel def)
        {
            // After refreshing the base properties for the new radio type, every radio-dependent
            // property here is re-announced so the view re-reads it.
            ReTriggerBaseProperty(def);
            NotifyOfPropertyChange("SelectedNetworkSelection");
            NotifyOfPropertyChange("UnSupportedRadioType");
            NotifyOfPropertyChange("ShowMandownToolTip");
            NotifyOfPropertyChange("IsRadioTypeSupported");
        }

        /// <summary>
        /// Writes the model field directly rather than through EnableMandown, so no EnableMandown
        /// change notice is raised.
        /// </summary>
        public virtual void Handle(MandownStatusEventAggregator isclicked)
        {
            if (isclicked.IsClicked == true)
            {
                _currentMCPTTSystemModel.EnableMandown = true;
            }
            else
            {
                _currentMCPTTSystemModel.EnableMandown = false;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        /// <summary>
        /// Check to see if this radio type is supported by this system
        /// </summary>
        /// <returns>True if supported, else false</returns>
        public override bool IsRadioTypeSupported()
        {
            // Reads the active radio from PersonalityDistributor's current view model rather than
            // from CurrentPersonalityModel.
            return CommonFunctionalities.IsXLType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID);
        }
        public virtual void SetDefaultErrorFields()
        {
            // The error entry points at the system itself, so the child fields are empty and
            // ESKSecuredError mirrors IsHidden.
            _errorPanelFields.Element = "MCPTT System";
            _errorPanelFields.Name = Name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ESKSecuredError = IsHidden;
        }

        public void RunBRule()
        {
            // Business rules run only when a model is attached.
            if(CurrentMCPTTSystemModel != null)
            {
                CurrentMCPTTSystemModel.RunBusinessRule();
            }
        }
    }
}
