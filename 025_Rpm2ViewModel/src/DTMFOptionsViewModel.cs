/*
 * Exposes a DTMF options model to a data-bound view. Each bindable property reads and writes
 * straight through to the DTMFOptionsModel held in _currentDTMFOptionsModel, then raises change
 * notifications so the view refreshes. Either constructor obtains that model from a personality
 * model; if that throws, the base object is disposed before the exception propagates. Read-only
 * flags compare the active radio ID of the current personality against fixed radio lists, and two
 * tooltip properties assemble translated text. Dispose(true) unsubscribes from the event
 * aggregator and then disposes the base.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Yaml.Serialization;
    using Caliburn.Micro;
    using Jalvelin.PersonalityComparer.ModelComparer;
    using RPM2_Model;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;

    /// <summary>
    /// Defines the <see cref="DTMFOptionsViewModel" />
    /// </summary>
    [DefaultMember("Item")]
    public class DTMFOptionsViewModel : ErrorModelBase
    {
        private bool _sideTone;
        private bool _sideToneMuted;
        /// <summary>
        /// Cleared when SideToneMuted is set true and assigned by the SideToneAudible setter; the
        /// SideToneAudible getter derives its result from the model, not from this field.
        /// </summary>
        private bool _sideToneAudible;
        private bool _noPreEmphasisFilter;
        private string _dTMFstartDelay;
        private string _pauseDelay;
        private string _interdigitDelay;
        private string _hangDelay;
        private string _zeroNineToneLength;
        private string _starYashToneLength;
        /// <summary>
        /// Model that every bindable property reads and writes; it is written only in the
        /// constructors and exposed read-only through CurrentDTMFOptionsModel.
        /// </summary>
        private DTMFOptionsModel _currentDTMFOptionsModel;

        /*************************************************************/
        /* Description   : Parameterized Constructor                 */
        /* Parameter     : @options [PersonalityModel]               */
        /*                 @option [OptionsBase]                     */
        /*                 @windowManager   [IWindowManager]         */
        /*************************************************************/
        /// <summary>
        /// Initializes a new instance of the <see cref="DTMFOptionsViewModel"/> class.
        /// </summary>
        /// <param name="options">The options<see cref="PersonalityModel"/></param>
        /// <param name="option">The option<see cref="OptionsBase"/></param>
        /// <param name="windowManager">The windowManager<see cref="IDockAwareWindowManagers"/></param>
        public DTMFOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            // Records whether the try block threw so the finally block knows to dispose; the
            // original exception is rethrown unchanged by the bare throw.
            bool IsExceptionRaised = false;

            try
            {
                // Obtains the model through GetOption on the supplied personality model, keyed by
                // ViewModelEnum.DTMFOptionsViewModel, whereas the default constructor calls
                // CreateOption; CurrentElement and the error panel fields are not set on this
                // path.
                _currentDTMFOptionsModel = options.GetOption<DTMFOptionsModel>(ViewModelEnum.DTMFOptionsViewModel);
            }
            catch (Exception)
            {
                IsExceptionRaised = true;
                throw;
            }
            finally
            {
                // On failure this calls base.Dispose(true) directly rather than the override, so
                // Cleanup and its event aggregator unsubscribe do not run for the partly built
                // object.
                if (IsExceptionRaised)
                {
                    base.Dispose(true);
                }
            }
        }

        /*************************************************************/
        /* Description   : Default Constructor                       */
        /*************************************************************/
        /// <summary>
        /// Initializes a new instance of the <see cref="DTMFOptionsViewModel"/> class.
        /// </summary>
        public DTMFOptionsViewModel()
        {
            bool IsExceptionRaised = false;

            try
            {
                // No personality model is passed in here, so CurrentPersonalityModel comes from
                // the base class; CreateOption builds the options model under the same enum key.
                _currentDTMFOptionsModel = CurrentPersonalityModel.CreateOption<DTMFOptionsModel>(ViewModelEnum.DTMFOptionsViewModel);
                // Clears the new model's own CurrentPersonalityModel reference, then makes the
                // model this view model's CurrentElement.
                _currentDTMFOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentDTMFOptionsModel;

                // Runs after the base constructor so Guid is available to copy into the error
                // panel fields; only this constructor calls it.
                SetDefaultErrorFields();
            }
            catch (Exception)
            {
                IsExceptionRaised = true;
                throw;
            }
            finally
            {
                if (IsExceptionRaised)
                {
                    // Same failure handling as the parameterized constructor: the base is disposed
                    // and the exception rethrown.
                    base.Dispose(true);
                }
            }
        }

        #region FUNCTIONS

        /*************************************************************/
        /* Description   : Destructor                                */
        /*************************************************************/
        private void Cleanup()
        {
            // Runs only from Dispose(true). The args array carries the current personality view
            // model's name and a method label for the enter and exit trace entries.
            object[] args = { PersonalityDistributor._currentPersViewModel.Name, "~DTMFOptionsViewModel()" };

            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "DTMFOptionsViewModel", args);

            // Removes this instance from the event aggregator so it no longer receives published
            // messages once disposed.
            _eventAggregator.Unsubscribe(this);

            // A new array with the same contents is built for the exit trace.
            args = new object[] { PersonalityDistributor._currentPersViewModel.Name, "~DTMFOptionsViewModel()" };

            Logger.TraceExitMethod(Logger.ScreenType.Personality, "DTMFOptionsViewModel", args);
        }

        /*************************************************************/
        /* Description   : Set the default Error pannel fields       */
        /*************************************************************/
        public virtual void SetDefaultErrorFields()
        {
            // Enter and exit traces wrap the assignments, each tagged with the current personality
            // view model's name. The method is virtual, so a subclass override replaces these
            // defaults.
            object[] args = { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" };

            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "DTMFOptionsViewModel", args);

            // Labels the error panel with fixed element and name text and ties it to this view
            // model's Guid; the child Guid is reset to empty and the child object to null.
            _errorPanelFields.Element = "DTMF Options";
            _errorPanelFields.Name = "DTMF Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;

            args = new object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" };

            Logger.TraceExitMethod(Logger.ScreenType.Personality, "DTMFOptionsViewModel", args);
        }
        #endregion FUNCTIONS

        #region VALIDATIONFUNCTIONS

        #region Property "SideToneMuted"

        /************************************************************/
        /* Description: Property SideToneMuted                      */
        /*                                                          */
        /* Parameter: true or false                                 */
        /************************************************************/
        /// <summary>
        /// Gets or sets a value indicating whether SideToneMuted
        /// </summary>
        public bool SideToneMuted
        {
            // The U1 marshaling attributes on these boolean accessors describe a one-byte
            // representation for interop and do not change managed behavior.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CurrentDTMFOptionsModel.SideToneMuted;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Muting clears the local audible flag; setting false leaves that flag as it was.
                if (value)
                {
                    _sideToneAudible = false;
                }

                CurrentDTMFOptionsModel.SideToneMuted = value;
                // Both notifications are raised because SideToneAudible is computed from the same
                // model flag, so a view bound to it would otherwise show a stale value.
                RaisePropertyChanged("SideToneMuted");
                NotifyOfPropertyChange("SideToneAudible");
            }
        }
        #endregion "SideToneMuted"

        #region Property "SideToneAudible"

        /// <summary>
        /// Registers this property with the personality comparer under the label Side Tone Audible
        /// as a boolean value.
        /// </summary>
        [CompareProperty("Side Tone Audible", VarType.TypeBool, false, "", "", false)]
        public bool SideToneAudible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Derived as the negation of the model's SideToneMuted; the double
                // Convert.ToBoolean leaves the value unchanged. Example: SideToneMuted true gives
                // false.
                return Convert.ToBoolean(!Convert.ToBoolean(CurrentDTMFOptionsModel.SideToneMuted));
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Setting true unmutes the model. Setting false leaves the model untouched, so if
                // SideToneMuted was false the getter still returns true afterwards, because only
                // the model value feeds the getter.
                if (value)
                {
                    CurrentDTMFOptionsModel.SideToneMuted = false;
                }

                // SideToneMuted is also notified because the model flag may have just changed.
                _sideToneAudible = value;
                RaisePropertyChanged("SideToneAudible");
                NotifyOfPropertyChange("SideToneMuted");
            }
        }
        #endregion

        #region Property "NoPreEmphasisFilter"

        /************************************************************/
        /* Description: Property NoPreEmphasisFilter                */
        /*                                                          */
        /* Parameter: true or false                                 */
        /************************************************************/
        /// <summary>
        /// Gets or sets a value indicating whether NoPreEmphasisFilter
        /// </summary>
        public bool NoPreEmphasisFilter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CurrentDTMFOptionsModel.NoPreEmphasisFilter;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Pass-through to the model; no radio-type check is made here, and
                // IsNoPreEmphasisRadioAvailable is computed separately.
                CurrentDTMFOptionsModel.NoPreEmphasisFilter = value;
                RaisePropertyChanged("NoPreEmphasisFilter");
            }
        }
        #endregion

        /*************************************************************/
        /* Description   : Property to check Unity portable radio    */
        /*                 type                                      */
        /* Parameter     : none                                      */
        /*************************************************************/
        /// <summary>
        /// Gets a value indicating whether IsUnityPortableType
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True when the active radio ID equals the XG100P ID or IsXLType accepts it, false
                // for every other ID. Convert.ToInt32 turns each Radios member into its numeric
                // value for the comparison.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio))
                    || (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /************************************************************/
        /* Description: Property DTMFstartDelay                     */
        /* Input      : string value                                */
        /************************************************************/
        /// <summary>
        /// Gets or sets the DTMFstartDelay
        /// </summary>
        public string DTMFstartDelay
        {
            get
            {
                return CurrentDTMFOptionsModel.DTMFstartDelay;
            }

            set
            {
                // Stores the raw string with no parsing or range check. ValidateStartDelay then
                // raises a notification for this same property before RaisePropertyChanged raises
                // another, so listeners see two change events per assignment.
                CurrentDTMFOptionsModel.DTMFstartDelay = value;
                ValidateStartDelay();
                RaisePropertyChanged("DTMFstartDelay");
            }
        }

        /************************************************************/
        /* Description: Property PauseDelay                         */
        /* Input      : string value                                */
        /************************************************************/
        public string PauseDelay
        {
            get
            {
                return CurrentDTMFOptionsModel.PauseDelay;
            }

            set
            {
                // Same sequence as DTMFstartDelay: store the raw string, then two change
                // notifications.
                CurrentDTMFOptionsModel.PauseDelay = value;
                ValidatePauseDelay();
                RaisePropertyChanged("PauseDelay");
            }
        }

        /************************************************************/
        /* Description: Property InterdigitDelay                    */
        /* Input      : string value                                */
        /************************************************************/
        public string InterdigitDelay
        {
            get
            {
                return CurrentDTMFOptionsModel.InterdigitDelay;
            }

            set
            {
                // Same store-then-notify-twice sequence as the other delay properties.
                CurrentDTMFOptionsModel.InterdigitDelay = value;
                ValidateInterdigitDelay();
                RaisePropertyChanged("InterdigitDelay");
            }
        }

        /************************************************************/
        /* Description: Property HangDelay                          */
        /* Input      : string value                                */
        /************************************************************/
        public string HangDelay
        {
            get
            {
                return CurrentDTMFOptionsModel.HangDelay;
            }

            set
            {
                // Same store-then-notify-twice sequence; no value is checked.
                CurrentDTMFOptionsModel.HangDelay = value;
                ValidateHangDelay();
                RaisePropertyChanged("HangDelay");
            }
        }

        /************************************************************/
        /* Description: Property ZeroNineToneLength                 */
        /* Input      : string value                                */
        /************************************************************/
        public string ZeroNineToneLength
        {
            get
            {
                return CurrentDTMFOptionsModel.ZeroNineToneLength;
            }

            set
            {
                // Same sequence as the delay properties, applied to this tone length.
                CurrentDTMFOptionsModel.ZeroNineToneLength = value;
                ValidateZeroNineToneLength();
                RaisePropertyChanged("ZeroNineToneLength");
            }
        }

        /************************************************************/
        /* Description: Property StarYashToneLength                 */
        /* Input      : string value                                */
        /************************************************************/
        public string StarYashToneLength
        {
            get
            {
                return CurrentDTMFOptionsModel.StarYashToneLength;
            }

            set
            {
                // Same sequence as ZeroNineToneLength.
                CurrentDTMFOptionsModel.StarYashToneLength = value;
                ValidateStarYashToneLength();
                RaisePropertyChanged("StarYashToneLength");
            }
        }


        /*************************************************************/
        /* Description   : Property to check Supported Radio Types   */
        /* Parameter     : none                                      */
        /*************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Returns false only when the radio ID differs from all nine listed IDs and is not
                // an XL type; any match returns true. Example: an XG75P personality passes the
                // first test, fails the second, so the whole condition is false and the result is
                // true.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.MaestroP25))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75PE))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG75M_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Maestro))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
                    && (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /*************************************************************/
        /* Description   : Property to check Side Tone is available  */
        /* Parameter     : none                                      */
        /*************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSideToneSupportRadioAvailable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Same shape as IsSupportedRadioType but with twelve explicit IDs, adding XL185P,
                // XL200PD and XG100P, and ending with !IsUnityPortableType, which also covers
                // every XL type. Example: an XL ID outside the explicit list fails the last test,
                // giving true.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.MaestroP25))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Maestro))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75PE))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG75M_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL185P_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200PD))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio))
                    && (!IsUnityPortableType))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /*************************************************************/
        /* Description   : Property to check NoPreEmphasis is avail  */
        /* Parameter     : none                                      */
        /*************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNoPreEmphasisRadioAvailable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Uses the same twelve IDs and Unity portable test as
                // IsSideToneSupportRadioAvailable, so the two flags always return the same value;
                // editing one list does not change the other.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.MaestroP25))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Maestro))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75PE))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG75M_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL185P_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200PD))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio))
                    && (!IsUnityPortableType))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /*************************************************************/
        /* Description   : Property to provide tool tip message for  */
        /*                 start delay                               */
        /* Parameter     : none                                      */
        /*************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string DTMFStartDelayToolTip
        {
            get
            {
                // Concatenates the translation of the first key with seven further keys, each
                // converted with ToString; the embedded newline and comma separators fix where the
                // tooltip wraps. The text is rebuilt and retranslated on every read.
                return ((Translate.Translate("Enfor")).ToString()
                        + "\n" + (Translate.Translate("XG_15P")).ToString()
                        + ", " + (Translate.Translate("XG_25M")).ToString()
                        + ", \n" + (Translate.Translate("XG_25P")).ToString()
                        + ", " + (Translate.Translate("XG_75P")).ToString()
                        + ", \n" + (Translate.Translate("XG_75PE")).ToString()
                        + ", \n" + (Translate.Translate("XG_75M")).ToString()
                        + ", " + (Translate.Translate("ID_XL_Radio")).ToString());
            }
        }

        /*************************************************************/
        /* Description   : Property to provide tool tip message for   */
        /*                 side tone                                 */
        /* Parameter     : none                                      */
        /*************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SideToneToolTip
        {
            get
            {
                // Built the same way from the first key and nine further keys with its own
                // separator pattern; it adds XG100M_CH100_721 and ID_XG100P, which the start-delay
                // tooltip lacks.
                return ((Translate.Translate("Enfor")).ToString()
                        + "\n" + (Translate.Translate("XG_15P")).ToString()
                        + ", " + (Translate.Translate("XG_25M")).ToString()
                        + "\n" + (Translate.Translate("XG_25P")).ToString()
                        + ", " + (Translate.Translate("XG_75P")).ToString()
                        + "\n" + (Translate.Translate("XG_75PE")).ToString()
                        + ", " + (Translate.Translate("XG_75M")).ToString()
                        + "\n" + (Translate.Translate("XG100M_CH100_721")).ToString()
                        + "\n" + (Translate.Translate("ID_XG100P")).ToString()
                        + "\n" + (Translate.Translate("ID_XL_Radio")).ToString());
            }
        }

        /// <summary>
        /// Read-only access to the backing field; no setter exists, so only the constructors decide
        /// which model instance is used.
        /// </summary>
        public DTMFOptionsModel CurrentDTMFOptionsModel
        {
            get
            {
                return _currentDTMFOptionsModel;
            }
        }

        /*************************************************************/
        /* Description   : OverridePointOf View Deactivation         */
        /*************************************************************/
        public override void ViewModelDeactivate()
        {
            // Only forwards to the base deactivation.
            base.ViewModelDeactivate();
        }

        /*************************************************************/
        /* Description   : Raise property changed for dependent field*/
        /* Parameter     : none                                      */
        /*                 none                                      */
        /*************************************************************/
        private void ValidateStartDelay()
        {
            // No value is checked despite the name: it only raises a change notification for the
            // property it is named after.
            NotifyOfPropertyChange("DTMFstartDelay");
        }

        /*************************************************************/
        /* Description   : Raise property changed for dependent field*/
        /* Parameter     : none                                      */
        /*                 none                                      */
        /*************************************************************/
        private void ValidatePauseDelay()
        {
            // Notification only, like ValidateStartDelay.
            NotifyOfPropertyChange("PauseDelay");
        }

        /*************************************************************/
        /* Description   : Raise property changed for dependent field*/
        /* Parameter     : none                                      */
        /*                 none                                      */
        /*************************************************************/
        private void ValidateInterdigitDelay()
        {
            NotifyOfPropertyChange("InterdigitDelay");
        }

        /*************************************************************/
        /* Description   : Raise property changed for dependent field*/
        /* Parameter     : none                                      */
        /*                 none                                      */
        /*************************************************************/
        private void ValidateHangDelay()
        {
            // Notification only; no range or format check on HangDelay.
            NotifyOfPropertyChange("HangDelay");
        }

        /*************************************************************/
        /* Description   : Raise property changed for dependent field*/
        /* Parameter     : none                                      */
        /*                 none                                      */
        /*************************************************************/
        private void ValidateZeroNineToneLength()
        {
            NotifyOfPropertyChange("ZeroNineToneLength");
        }

        /*************************************************************/
        /* Description   : Raise property changed for dependent field*/
        /* Parameter     : none                                      */
        /*                 none                                      */
        /*************************************************************/
        private void ValidateStarYashToneLength()
        {
            // Notification only, like the other Validate methods.
            NotifyOfPropertyChange("StarYashToneLength");
        }
        #endregion VALIDATIONFUNCTIONS

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, Cleanup unsubscribes and traces, and the finally makes
            // base.Dispose(true) run even if Cleanup throws, after which that exception
            // propagates. With false, Cleanup is skipped and false is passed on.
            if (disposing)
            {
                try
                {
                    Cleanup();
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
}
