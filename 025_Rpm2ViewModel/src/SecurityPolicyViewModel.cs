/*
 * Binds four security-policy booleans to a view by passing each read and write through to the
 * SecurityPolicyModel in _CurrentSecurityPolicyModel and raising a change notification. Both
 * constructors create that model through CreateOption; if creation fails, the base object is
 * disposed before the exception is rethrown. Two read-only flags test the active radio ID of the
 * current personality against a fixed radio list and the XL family check. Dispose(true)
 * unsubscribes from the event aggregator, then disposes the base even if unsubscribing throws.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Yaml.Serialization;
    using Caliburn.Micro;
    using RPM2_Model;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;

    /// <summary>
    /// Defines the <see cref="SecurityPolicyViewModel" />
    /// </summary>
    [DefaultMember("Item")]
    public class SecurityPolicyViewModel : ErrorModelBase
    {
        private bool _enableKErasureonUnitDisable;
        private bool _enableKErasureonZeroize;
        private bool _disableKErasureonUnitDisable;
        private bool _zeroizeKeystoresonUnitDisable;

        /// <summary>
        /// Model behind every policy property; written only by the constructors and read through
        /// CurrentSecurityPolicyModel.
        /// </summary>
        private SecurityPolicyModel _CurrentSecurityPolicyModel;

        /*************************************************************/
        /* Description   : Parameterized Constructor                 */
        /* Parameter     : @options [PersonalityModel]               */
        /*                 @option [OptionsBase]                     */
        /*                 @windowManager   [IWindowManager]         */
        /*************************************************************/
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityPolicyViewModel"/> class.
        /// </summary>
        /// <param name="options">The options<see cref="PersonalityModel"/></param>
        /// <param name="option">The option<see cref="OptionsBase"/></param>
        /// <param name="windowManager">The windowManager<see cref="IDockAwareWindowManagers"/></param>
        public SecurityPolicyViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager = null)
            : base(options, option, windowManager)
        {
            // Set in the catch so the finally disposes the base directly, which skips Cleanup,
            // before the exception is rethrown.
            bool IsExceptionRaised = false;

            try
            {
                // Creates the model from the supplied personality model; unlike the default
                // constructor, it leaves CurrentElement unset and does not clear the model's
                // CurrentPersonalityModel.
                _CurrentSecurityPolicyModel = options.CreateOption<SecurityPolicyModel>(ViewModelEnum.SecurityPolicyViewModel);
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
                    base.Dispose(true);
                }
            }
        }

        /*************************************************************/
        /* Description   : Default Constructor                       */
        /*************************************************************/
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityPolicyViewModel"/> class.
        /// </summary>
        public SecurityPolicyViewModel()
        {
            bool IsExceptionRaised = false;

            try
            {

                _CurrentSecurityPolicyModel = CurrentPersonalityModel.CreateOption<SecurityPolicyModel>(ViewModelEnum.SecurityPolicyViewModel);
                // Clears the new model's own CurrentPersonalityModel reference, then makes the
                // model this view model's CurrentElement.
                _CurrentSecurityPolicyModel.CurrentPersonalityModel = null;
                CurrentElement = _CurrentSecurityPolicyModel;

                // Logged only after the model has been created and assigned, tagged with the
                // current personality view model's name.
                object[] args = { PersonalityDistributor._currentPersViewModel.Name, "Subscribed SecurityPolicyViewModel()" };

                Logger.Info(Logger.ScreenType.Personality, "SecurityPolicyViewModel", args);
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
            // Called only from Dispose(true); afterwards this instance no longer receives event
            // aggregator messages. No trace entries are written here.
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Gets or sets a value indicating whether EnableKErasureonUnitDisable
        /// </summary>
        public bool EnableKErasureonUnitDisable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CurrentSecurityPolicyModel.EnableKErasureonUnitDisable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Writes through to the model with no check against the other erasure flags; each
                // of these four properties is set independently.
                CurrentSecurityPolicyModel.EnableKErasureonUnitDisable = value;
                RaisePropertyChanged("EnableKErasureonUnitDisable");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether EnableKErasureonZeroize
        /// </summary>
        public bool EnableKErasureonZeroize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CurrentSecurityPolicyModel.EnableKErasureonZeroize;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                CurrentSecurityPolicyModel.EnableKErasureonZeroize = value;
                RaisePropertyChanged("EnableKErasureonZeroize");
            }
        }

        /// <summary>
        /// Gets  or sets a value indicating whether DisableKErasureonUnitDisable
        /// </summary>
        public bool DisableKErasureonUnitDisable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CurrentSecurityPolicyModel.DisableKErasureonUnitDisable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                CurrentSecurityPolicyModel.DisableKErasureonUnitDisable = value;
                RaisePropertyChanged("DisableKErasureonUnitDisable");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ZeroizeKeystoresonUnitDisable
        /// </summary>
        public bool ZeroizeKeystoresonUnitDisable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Maps to the model's ZeroizeAllKeystoresonUnitDisable, whose name differs from
                // this property's; the setter's nameof ties the notification to this property's
                // name.
                return CurrentSecurityPolicyModel.ZeroizeAllKeystoresonUnitDisable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                CurrentSecurityPolicyModel.ZeroizeAllKeystoresonUnitDisable = value;
                RaisePropertyChanged(nameof(ZeroizeKeystoresonUnitDisable));
            }
        }

        /*************************************************************/
        /* Description   : Property to check Supported Radio Types   */
        /* Parameter     : none                                      */
        /*************************************************************/
        /// <summary>
        /// Gets a value indicating whether IsSupportedRadioType
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Returns false only when the ID matches none of the twelve listed IDs and is not
                // an XL type. Example: a Maestro ID fails the seventh test, so the condition is
                // false and the result is true.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio))
                    && (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG75M_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75PE))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Maestro))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.MaestroP25))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL185P_Radio))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200PD)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsXLRadioType
        /// </summary>
        public bool IsXLRadioType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Delegates to IsXLType on the active radio ID; unlike IsSupportedRadioType, it
                // carries no YamlSerialize attribute.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Gets the CurrentSecurityPolicyModel
        /// </summary>
        public SecurityPolicyModel CurrentSecurityPolicyModel
        {
            get
            {
                return _CurrentSecurityPolicyModel;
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
        #endregion FUNCTIONS

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, Cleanup runs first and the finally makes base.Dispose(true) run
            // even if it throws; with false, only base.Dispose(false) runs.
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
