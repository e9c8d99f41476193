/*
 * Presents a stealth-mode options model to a view as bindable properties. Each boolean property
 * reads and writes straight through to the StealthModeOptionsModel created from the personality
 * model at construction, then raises a change notification under its own name. Read-only
 * properties, excluded from YAML serialization, build translated tooltips and decide from the
 * active radio ID which options apply. Dispose unsubscribes from the event aggregator and then
 * hands off to the base disposal.
 */
using System;
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;
using System.Reflection;
using System.Runtime.ExceptionServices;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;
namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class StealthModeOptionsViewModel : ErrorModelBase
    {
        private bool _isPersistenceEnabled;
        private bool _isLCDEnabled;
        private bool _isLEDEnabled;
        private bool _isBacklightEnabled;
        private bool _isSideAlertTonesEnabled;
        private bool _isMobileMainAudioPathEnabled;
        private bool _isVoiceAnnunciationEnabled;
        private bool _isChanGroupKnobEnabled;
        private bool _isTopDisplayEnabled;
        private bool _isTopDisplayMinBrightness;
        /// <summary>
        /// Set by each constructor, and every bindable property dereferences it, so it must be
        /// non-null before any getter or setter runs.
        /// </summary>
        public StealthModeOptionsModel _CurrentStealthModeOptionsModel;
        

        /// <summary>
        /// Builds the model through options.CreateOption with the StealthMode key. Unlike the
        /// parameterless constructor, it does not clear the model's CurrentPersonalityModel, set
        /// CurrentElement or call SetDefaultErrorFields.
        /// </summary>
        public StealthModeOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            _CurrentStealthModeOptionsModel = options.CreateOption<StealthModeOptionsModel>(ViewModelEnum.StealthMode);            
        }

        public StealthModeOptionsViewModel()
            : base()
        {              
            // Reads CurrentPersonalityModel from the base, so base() must already have set it, or
            // this line throws NullReferenceException.
            _CurrentStealthModeOptionsModel = CurrentPersonalityModel.CreateOption<StealthModeOptionsModel>(ViewModelEnum.StealthMode);            

            // Clears the new model's personality back-reference before the model is made the
            // current element.
            this._CurrentStealthModeOptionsModel.CurrentPersonalityModel = null;
            this.CurrentElement = this._CurrentStealthModeOptionsModel;
            
            // Because the method is virtual, a subclass override runs here, before the subclass
            // constructor body.
            SetDefaultErrorFields();
        }

        #region "Activate / Deactivate / Dispose events"

        /// <summary>
        /// Called only from Dispose(true), so finalization never touches the aggregator.
        /// </summary>
        private void UnsubscribeFromEventAggregator()
        {
            this._eventAggregator.Unsubscribe(this);
        }

        public virtual void SetDefaultErrorFields()
        {
            // Both trace arrays read PersonalityDistributor._currentPersViewModel.Name, so that
            // static must be set whenever this method runs.
            Object[] objGb1 = { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" };
            Logger.TraceEnterMethod(Logger.ScreenType.PersonalityViewModel, "StealthModeOptionsViewModel", objGb1);
            _errorPanelFields.Element = "Stealth Mode Options";
            _errorPanelFields.Name = "Stealth Mode Options";
            // Uses this view model's Guid for the error panel. ChildGuid is empty and
            // ErrChildObject is null, so no child element is attached to these fields.
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            Object[] objGb2 = { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" };
            Logger.TraceExitMethod(Logger.ScreenType.PersonalityViewModel, "StealthModeOptionsViewModel", objGb2);
        }



        /// <summary>
        /// Every option property follows this pattern: write to the model, then raise a
        /// notification with a literal name. Renaming a property means changing the string too, or
        /// bound views will not refresh. The notification fires even when the value is unchanged.
        /// </summary>
        public bool IsPersistenceEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsPersistenceEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsPersistenceEnabled = value;
                this.RaisePropertyChanged("IsPersistenceEnabled");
            }
        }

        public bool IsLCDEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsLCDEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsLCDEnabled = value;
                this.RaisePropertyChanged("IsLCDEnabled");
            }
        }
        public bool IsLEDEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsLEDEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsLEDEnabled = value;
                this.RaisePropertyChanged("IsLEDEnabled");
            }
        }
        public bool IsBacklightEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsBacklightEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsBacklightEnabled = value;
                this.RaisePropertyChanged("IsBacklightEnabled");
            }
        }
        public bool IsSideAlertTonesEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsSideAlertTonesEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsSideAlertTonesEnabled = value;
                this.RaisePropertyChanged("IsSideAlertTonesEnabled");
            }
        }
        public bool IsMobileMainAudioPathEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsMobileMainAudioPathEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsMobileMainAudioPathEnabled = value;
                this.RaisePropertyChanged("IsMobileMainAudioPathEnabled");
            }
        }
        public bool IsVoiceAnnunciationEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsVoiceAnnunciationEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsVoiceAnnunciationEnabled = value;
                this.RaisePropertyChanged("IsVoiceAnnunciationEnabled");
            }
        }
        public bool IsChanGroupKnobEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsChanGroupKnobEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsChanGroupKnobEnabled = value;
                this.RaisePropertyChanged("IsChanGroupKnobEnabled");
            }
        }

        public bool IsTopDisplayEnabled
        {
            get { return this.CurrentStealthModeOptionsModel.IsTopDisplayEnabled; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsTopDisplayEnabled = value;
                this.RaisePropertyChanged("IsTopDisplayEnabled");
            }
        }
        public bool IsTopDisplayMinBrightness
        {
            get { return this.CurrentStealthModeOptionsModel.IsTopDisplayMinBrightness; }
            set
            {
                this.CurrentStealthModeOptionsModel.IsTopDisplayMinBrightness = value;
                this.RaisePropertyChanged("IsTopDisplayMinBrightness");
            }
        }

        /// <summary>
        /// Never serialized, because it is rebuilt from translations on every read. With
        /// translations "A" for Enfor and "B" for ID_XL_Radio, the result is "A\nB".
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string XLRadioToolTip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString() + "\n" + (Translate.Translate("ID_XL_Radio")).ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string XLPortableToolTip
        {
            get
            {
                // Same layout as XLRadioToolTip, differing only in the second translation key.
                return (Translate.Translate("Enfor")).ToString() + "\n" + (Translate.Translate("ID_XL_RadioHideXL200M")).ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string MobileMainAudioEnableToolTip
        {
            get
            {
                // Appends three translated keys after the line break, separated by ", ". With
                // translations A, B, C and D, the result is "A\nB, C, D".
                return (Translate.Translate("Enfor")).ToString() + "\n" + (Translate.Translate("XG_25M")).ToString() + ", " + (Translate.Translate("XG_75M")).ToString() + ", " + (Translate.Translate("ID_XL_185M_200M")).ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLRadioType
        {
            get
            {
                // Evaluated on each read rather than cached, so it follows changes to the active
                // radio type. The chain PersonalitySynopsisModel.ActiveRadioTypeBandSplit must be
                // non-null.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLPortableType
        {
            get
            {
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True for the two radio IDs taken from the Radios enum, or for any ID that
                // IsXLType accepts. So whenever IsXLRadioType is true, this is true as well.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT4900M)) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XT5600M)) ||
                        (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMobileMainAudioEnableforRadioType
        {
            get
            {
                // True when the active radio ID passes either the IsXGMobileType check or the
                // IsXLMobile check.
                return (CommonFunctionalities.IsXGMobileType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                       (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)));
            }
        }

        /// <summary>
        /// Read-only wrapper; the field can still be reassigned directly because it is public.
        /// </summary>
        public StealthModeOptionsModel CurrentStealthModeOptionsModel
        {
            get
            {
                return this._CurrentStealthModeOptionsModel;
            }
        }

        #endregion

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Empty body, so calling it changes no values.
        /// </summary>
        public void InitDefaultValues()
        {
        }

        #region IDisposable Members

        /// <summary>
        /// On .NET Framework this attribute lets the method see corrupted-state exceptions. There
        /// is no catch block here; the try/finally only guarantees that base disposal runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // If unsubscribing throws, the finally block still calls base.Dispose(true)
                    // and the exception then propagates.
                    UnsubscribeFromEventAggregator();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: the aggregator is not touched, since managed references may
                // already have been finalized.
                base.Dispose(false);
            }
        }
        #endregion
    }
}
