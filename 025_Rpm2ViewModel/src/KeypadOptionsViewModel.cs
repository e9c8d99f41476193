/*
 * Binds the keypad option checkboxes of a personality to a KeypadOptionsModel and gives the view
 * read-only facts about the active radio, so it can decide what to show. Each checkbox property
 * reads and writes straight through CurrentKeypadOptionsModel and raises a change notification, so
 * the model holds the state, not this class. The radio-dependent flags read the active radio ID
 * from CurrentPersonalityModel's synopsis on every get and cache nothing, so they follow a change
 * of radio. Tooltip strings are rebuilt from translated radio names on each read. Disposal
 * unsubscribes from the event aggregator before the base class disposes.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Odbc;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using static RPM2_Utilities.Translator;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using RPM2_Utilities;
using System.Reflection;
using Caliburn.Micro;
using RPM2_Model;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel deserves to hold options to manage information flow between models and views
    /// </summary>
    [global::System.Reflection.DefaultMemberAttribute("Item")]
    public class KeypadOptionsViewModel : ErrorModelBase
    {

        #region Private Variables

        private bool _isRampwrapChecked;
        private bool _isIndividualChecked;
        private bool _isHookswitchDisableScanChecked;
        private bool _isHookswitchDisableCGChecked;
        private bool _isHookswitchDisableType99Checked;
        private bool _isRemoveType99MonitorKeyChecked;
        private bool _isPhonekeypadChecked;

        #endregion


        #region Public Variables

        /// <summary>
        /// Backing store for CurrentKeypadOptionsModel, and every checkbox property dereferences
        /// it. It must be set by a constructor before the view binds, otherwise those getters and
        /// setters throw NullReferenceException.
        /// </summary>
        public KeypadOptionsModel _CurrentKeypadOptionsModel;
        #endregion

        #region Constructor

        /// <summary>
        /// Active Constructor
        /// </summary>
        /// <param name="options"></param>
        /// <param name="option"></param>
        /// <param name="windowManager"></param>
        /// 
        public KeypadOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            try
            {
                // Looks up the existing keypad option on the supplied personality rather than
                // creating one. If the lookup throws, the catch disposes this instance and the
                // field stays null.
                _CurrentKeypadOptionsModel = options.GetOption<KeypadOptionsModel>(ViewModelEnum.Keypad);
             }
            catch
            {
                // A constructor cannot abandon its object, so the caller still receives this
                // instance, already disposed, and nothing is logged on this path.
                this.Dispose();
            }
        }

        /// <summary>
        /// Constructor - Used for Normal mode
        /// </summary>
        public KeypadOptionsViewModel() : base()
        {
            try
            {
               //Create Keypad Model by passing Keypad option enumeration
                _CurrentKeypadOptionsModel = CurrentPersonalityModel.CreateOption<KeypadOptionsModel>(ViewModelEnum.Keypad);
           
                    // Clears the new model's CurrentPersonalityModel link right after CreateOption
                    // returns and before the model becomes CurrentElement.
                    _CurrentKeypadOptionsModel.CurrentPersonalityModel = null;
                    CurrentElement = _CurrentKeypadOptionsModel;
                // Runs only when creation and the assignments above succeeded, because any
                // exception jumps straight to the catch.
                SetDefaultErrorFields();
            }
            catch (Exception ex)
            {             
                    // On failure it logs the error and a trace-exit record with the constructor
                    // name, message and stack trace, shows the message to the user, and then
                    // disposes the instance; the model may be null afterwards.
                    Logger.Error(Logger.ScreenType.NONSCREEN, this.ToString(), new object[] { "KeypadOptionsViewModel()", ex.Message, ex.StackTrace });                
                    Logger.TraceExitMethod(Logger.ScreenType.NONSCREEN, this.ToString(), new object[] { "KeypadOptionsViewModel()" });            
                RPMMessageBox.Show(ex.Message);
                this.Dispose();
            }
            }       
        #endregion
        #region Preivate Methods

//To clear memory
        private void CleanUp()
        {                 
            // Detaches this view model from _eventAggregator so it stops receiving published
            // messages; it is called only from Dispose(true).
            _eventAggregator.Unsubscribe(this);
       
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Sets the error panel identity to a fixed element and display name, this object's Guid,
        /// and empty child details, so errors reported from this view carry no child reference. It
        /// is virtual so derived view models can supply their own labels.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = "Stealth Mode Options";
            this._errorPanelFields.Name = "Stealth Mode Options";
            this._errorPanelFields.Guid = Guid;
            this._errorPanelFields.ChildGuid = string.Empty;
            this._errorPanelFields.ErrChildObject = null;
        }


        public bool IsRampwrapChecked
        {
            // Like every checkbox property below, the value lives only in
            // CurrentKeypadOptionsModel. The setter writes the model first and then raises
            // PropertyChanged, so bound views read back the stored value. There is no equality
            // check, so assigning the same value again still raises the event.
            get { return CurrentKeypadOptionsModel.IsRampwrapChecked; }
            set
            {
                CurrentKeypadOptionsModel.IsRampwrapChecked = value;
                RaisePropertyChanged(P => IsRampwrapChecked);
            }
        }
        public bool IsIndividualChecked
        {

            get { return CurrentKeypadOptionsModel.IsIndividualChecked; }
            set
            {
                CurrentKeypadOptionsModel.IsIndividualChecked = value;
                RaisePropertyChanged(P => IsIndividualChecked);
            }
        }
        public bool IsHookswitchDisableScanChecked
        {
            get { return CurrentKeypadOptionsModel.IsHookswitchDisableScanChecked; }
            set
            {
                CurrentKeypadOptionsModel.IsHookswitchDisableScanChecked = value;
                RaisePropertyChanged(P => IsHookswitchDisableScanChecked);
            }
        }
        public bool IsHookswitchDisableCGChecked
        {
            get { return CurrentKeypadOptionsModel.IsHookswitchDisableCGChecked; }
            set
            {
                CurrentKeypadOptionsModel.IsHookswitchDisableCGChecked = value;
                RaisePropertyChanged(P => IsHookswitchDisableCGChecked);
            }
        }
        public bool IsHookswitchDisableType99Checked
        {
            get { return CurrentKeypadOptionsModel.IsHookswitchDisableType99Checked; }
            set
            {
                CurrentKeypadOptionsModel.IsHookswitchDisableType99Checked = value;
                RaisePropertyChanged(P => IsHookswitchDisableType99Checked);
            }
        }
        public bool IsRemoveType99MonitorKeyChecked
        {
            get { return CurrentKeypadOptionsModel.IsRemoveType99MonitorKeyChecked; }
            set
            {
                CurrentKeypadOptionsModel.IsRemoveType99MonitorKeyChecked = value;
                RaisePropertyChanged(P => IsRemoveType99MonitorKeyChecked);
            }
        }

        public bool IsPhonekeypadChecked
        {
            get { return CurrentKeypadOptionsModel.IsPhonekeypadChecked; }
            set
            {
                CurrentKeypadOptionsModel.IsPhonekeypadChecked = value;
                RaisePropertyChanged(P => IsPhonekeypadChecked);
            }
        }

        /// <summary>
        /// Each tooltip is composed on every read: the translation of the key "Enfor", a line
        /// break, then translated radio names joined by ", ", mostly two per line. This one lists
        /// seven radios: the six of ShowUnity721RadioToolTip plus ID_XG100M_CH721_Radio.
        /// YamlSerializeMethod.Never keeps these computed values out of YAML output.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowUnity100RadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                       Translate.Translate(Radios.XG_15P.ToString()).ToString() + ", " + Translate.Translate(Radios.ID_XG25M_Radio.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.XG_25P.ToString()).ToString() + ", " + Translate.Translate(Radios.XG_75P.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.XG_75PE.ToString()).ToString() + ", " + Translate.Translate(Radios.ID_XG75M_Radio.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.ID_XG100M_CH721_Radio.ToString()).ToString();
            }
        }

        /// <summary>
        /// Lists eight radios: the seven of ShowUnity100RadioToolTip, with ID_XG100M_CH100_Radio
        /// inserted on its own line before ID_XG100M_CH721_Radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowRampWrapToolTip
        {
            get
            {

                return Translate.Translate("Enfor").ToString() + "\n" +
                       Translate.Translate(Radios.XG_15P.ToString()).ToString() + ", " + Translate.Translate(Radios.ID_XG25M_Radio.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.XG_25P.ToString()).ToString() + ", " + Translate.Translate(Radios.XG_75P.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.XG_75PE.ToString()).ToString() + ", " + Translate.Translate(Radios.ID_XG75M_Radio.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.ID_XG100M_CH100_Radio.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.ID_XG100M_CH721_Radio.ToString()).ToString();
            }
        }

        /// <summary>
        /// The shortest list: six radios in three lines of two, with no separator after
        /// ID_XG75M_Radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowUnity721RadioToolTip
        {
            get
            {

                return Translate.Translate("Enfor").ToString() + "\n" +
                       Translate.Translate(Radios.XG_15P.ToString()).ToString() + ", " + Translate.Translate(Radios.ID_XG25M_Radio.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.XG_25P.ToString()).ToString() + ", " + Translate.Translate(Radios.XG_75P.ToString()).ToString() + ", \n" +
                       Translate.Translate(Radios.XG_75PE.ToString()).ToString() + ", " + Translate.Translate(Radios.ID_XG75M_Radio.ToString()).ToString();                
            }
        }

        /// <summary>
        /// True only when the active radio ID equals the numeric value of
        /// Radios.ID_XG100M_CH721_Radio; Convert.ToInt32 turns the enum member into its underlying
        /// number for the comparison.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnity100RadioSupported
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100M_CH721_Radio));
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLMobile
        {
            get
            {
                // Delegates to CommonFunctionalities.IsXL200M_VCH_CH with the active radio ID.
                // Walking the synopsis chain throws NullReferenceException if
                // CurrentPersonalityModel or any link after it is null.
                return (CommonFunctionalities.IsXL200M_VCH_CH(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVisibleKeypad
        {
            get
            {
                // Equivalent to IsXLMobile || IsUnity100RadioSupported, written out in full so
                // each test reads the radio ID directly.
                return (((CommonFunctionalities.IsXL200M_VCH_CH(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                  || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100M_CH721_Radio))));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityMobile
        {
            get
            {
                // True for a radio accepted by either IsXL200M_VCH_CH or
                // CommonFunctionalities.IsUnityMobile; the || skips the second test once the first
                // is true.
                return ((CommonFunctionalities.IsXL200M_VCH_CH(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                  || (CommonFunctionalities.IsUnityMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)));

            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnity721RadioSupported
        {
            get
            {
                // True only for Radios.ID_XG100M_CH100_Radio, compared as an integer in the same
                // way as IsUnity100RadioSupported.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100M_CH100_Radio));
            }
        }


        public KeypadOptionsModel CurrentKeypadOptionsModel
        {

            // Read-only view of the public field; with no setter here, the model changes only when
            // the field itself is assigned.
            get { return _CurrentKeypadOptionsModel; }
        }

        /// <summary>
        /// Remove the CurrentViewModel Object
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Remove Current View Model
            base.ViewModelDeactivate();            
        }

        /// <summary>
        /// Used so that NXG Harmonization Mobile files can be created for XG 200M VCH.
        /// </summary>
        public bool IsXGUnityMobile
        {
            get
            {
                // The widest mobile test: XL mobile, Unity mobile, or XG mobile type, as judged by
                // CommonFunctionalities. Unlike the flags above, it carries no YamlSerialize
                // attribute.
                return ((CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                  || (CommonFunctionalities.IsUnityMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                  || (CommonFunctionalities.IsXGMobileType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)));

            }
        }

        /// <summary>
        /// Used so that NXG Harmonization Mobile files can be created for XG 200M VCH.
        /// </summary>
        public bool IsXGMobile
        {
            get
            {
                // Same as IsXGUnityMobile without the Unity-mobile test, so a radio matched only
                // by CommonFunctionalities.IsUnityMobile gives false here.
                return ((CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                  || (CommonFunctionalities.IsXGMobileType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)));

            }
        }

        public string ShowXGMobileUnityTooltip
        {
            get
            {
                // The text comes from bRule on every read instead of being assembled from
                // translations here.
                return bRule.TooltipForKeypadHook();
            }
        }

        public string ShowXGMobileTooltip
        {
            get
            {
                // Also taken from bRule on each read; like ShowXGMobileUnityTooltip, it has no
                // YamlSerialize attribute.
                return bRule.XGMobile200MTooltip();
            }
        }
        #endregion

        /// <summary>
        /// overriden Dispose() to call unsubscribe for events cleanup
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true. The finally still calls
            // base.Dispose(true) if unsubscribing throws, and the disposing == false path skips
            // CleanUp and goes straight to base.Dispose(false).
            if (disposing)
            {
                try
                {
                    CleanUp();
                }
                finally { base.Dispose(true); }
            }
            else
                base.Dispose(false);
        }
    }    
}
