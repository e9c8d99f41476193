/*
 * Backs the user profile screen by wrapping a UserProfileData object, setting its defaults and
 * running its validations on construction. It turns validation results into entries in a shared
 * error list and keeps a running error count. Up and down methods step the microphone gains, the
 * speaker minimum volume and the brightness values by one, then raise property notifications.
 * Errors go through the inherited _errorPanelFields record, which carries this profile's identity
 * when each entry is added or removed. Changes to the error count reach listeners through
 * ErrorCountChanged.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using RPM2_ViewModel;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class UserProfileViewModel : ErrorModelBase
    {
        #region Private Variables
        private static int TOPBRIGHTNESS_MAX = 30;
        private static double TOPBRIGHTNESS_INCREMENT = 0.5;
        public ErrorsPanelViewModel _errPanelVM1;
        public HandleErrorsPanelList _errHandle;
        private string _filePath;
        private string _name;
        private UserProfileData _userprofileData;
        /// <summary>
        /// Hosting Boolean to expose IsUserProfileEdited public property.
        /// </summary>
        private bool _isUserProfileEdited;
        /// <summary>
        /// Hosting Boolean to expose IsChecked public property.
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// Hosting integer to expose ErrorCount public property.
        /// </summary>       
        private int _errorCount;
        #endregion

        #region Constructor
        public UserProfileViewModel(ErrorsPanelViewModel errPanelVM, HandleErrorsPanelList errHandle, IRPMEventAggregator eventAggregator)
        {
            // The flag turns true only after setup completes; if any step throws, the finally
            // block disposes the base before the exception propagates. errHandle is dereferenced,
            // so a null error list throws here and triggers that disposal.
            bool bFailure = false;
            try
            {
                _errPanelVM1 = errPanelVM;
                _errHandle = errHandle;
                _eventAggregator = eventAggregator;
                errHandle.IsUserProfile = true;
                _userprofileData = new UserProfileData();
                SetDefaultValues();
                bFailure = true;
            }
            finally
            {
                if (!bFailure)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Leaves _errPanelVM1 and _errHandle null; SetDefaultValues reaches the panel through a
        /// null-conditional call, and the same dispose-on-failure guard applies.
        /// </summary>
        public UserProfileViewModel()
        {
            bool bFailure = false;
            try
            {
                _userprofileData = new UserProfileData();
                SetDefaultValues();
                bFailure = true;
            }
            finally
            {
                if (!bFailure)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion
        /// <summary>
        /// Fills the shared error record with this profile's identity and clears the child fields,
        /// so later errors are attributed to the profile itself rather than a child object.
        /// </summary>
        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "User Profile";
            _errorPanelFields.Name = "User Profile";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
        public void SetDefaultValues()
        {
            //This is the begining of setting a default value for all data parameters.
            _userprofileData.ParentViewModel = this;
            // The parent link and error identity are set before the four validations run, so
            // anything they report carries this profile's Guid; the panel's ListOfErrors is
            // refreshed once afterwards.
            SetDefaultErrorFields();
            _userprofileData.ValidateFBT();
            _userprofileData.ValidateTBT();
            _userprofileData.ValidateFrontBrightness();
            _userprofileData.ValidateTopBrightness();
            _errPanelVM1?.NotifyWithoutRaise("ListOfErrors");
        }

        protected override void RemoveDataError(string fieldName)
        {
            base.RemoveDataError(fieldName);
        }

        /// <summary>
        /// Records a field error when doValidation is true. Separately, for any non-empty error, it
        /// completes the shared record, appends it to the error list and increments ErrorCount. A
        /// null or empty error adds nothing, and hasError is only ever set to true here.
        /// </summary>
        protected override void SetDataErrorForRadios(string fieldName, string error, string ErrFieldName, string ErrControlName, bool doValidation, ref bool hasError)
        {

            try
            {
                if (doValidation == true)
                {
                    SetFieldDataError(fieldName, error);
                }
                if (!String.IsNullOrEmpty(error))
                {
                    //ErrorPanelFields Fields
                    _errorPanelFields.Field = ErrFieldName;
                    // Detail is the message followed by whatever AdditionalErrorString currently
                    // holds on the shared record.
                    _errorPanelFields.Detail = error + _errorPanelFields.AdditionalErrorString;
                    _errorPanelFields.ControlName = ErrControlName;
                    _errorPanelFields.GridColumnName = fieldName;
                    _errorPanelFields.AllFlag = false;
                    hasError = true;

                    //To add error into error list. updating not-resolved error counts.
                    _errHandle.AddErrorToList(_errorPanelFields);
                    //notify errors changes
                    _errHandle.NotifyOfPropertyChange("ListOfErrors");
                    ErrorCount++;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name, message and stack trace, then rethrown
                // so the caller still sees the original exception.
                string[] data = { "SetDataErrorForRadios()", ex.Message, ex.StackTrace };

                Logger.Error(Logger.ScreenType.UserProfile, nameof(UserProfileViewModel), data);

                throw;
            }
        }

        /// <summary>
        /// Clears an error only when hasError is false, matching it by the record's Guid, ChildGuid
        /// and field name; the count is decremented but never goes below zero.
        /// </summary>
        protected override void RemoveErrorFromErrorPanel(string ErrFieldName, ref bool hasError)
        {
            if (!hasError)
            {
                _errHandle.RemoveErrorFromList(_errorPanelFields.Guid, _errorPanelFields.ChildGuid, ErrFieldName);
                if (ErrorCount > 0)
                    ErrorCount--;
            }
        }

        public event EventHandler ErrorCountChanged;
        #region User Profile on Mouse Events
        public void ExternalMicUp()
        {
            // Steps up only from -12 through 11, so the gain tops out at 12: 11 becomes 12, while
            // 12 or any value outside -12..12 is left as is.
            if ((this.UserprofileData.ExternalMicGaindB < 12) && (this.UserprofileData.ExternalMicGaindB >= -12))
            {
                this.UserprofileData.ExternalMicGaindB = this.UserprofileData.ExternalMicGaindB + 1;
                NotifyWithoutRaise("ExternalMicGaindB");
            }
        }
        public void ExternalMicDown()
        {
            // Mirror of the up step: only values from -11 through 12 are lowered, so -11 becomes
            // -12 and -12 stays.
            if ((this.UserprofileData.ExternalMicGaindB <= 12) && (this.UserprofileData.ExternalMicGaindB > -12))
            {
                this.UserprofileData.ExternalMicGaindB = this.UserprofileData.ExternalMicGaindB - 1;
                NotifyWithoutRaise("ExternalMicGaindB");
            }
        }
        public void InternalMicUp()
        {
            // Same -12..12 window as the external microphone.
            if ((this.UserprofileData.InternalMicGaindB < 12) && (this.UserprofileData.InternalMicGaindB >= -12))
            {
                this.UserprofileData.InternalMicGaindB = this.UserprofileData.InternalMicGaindB + 1;
                NotifyWithoutRaise("InternalMicGaindB");
            }
        }
        public void InternalMicDown()
        {
            if ((this.UserprofileData.InternalMicGaindB <= 12) && (this.UserprofileData.InternalMicGaindB > -12))
            {
                this.UserprofileData.InternalMicGaindB = this.UserprofileData.InternalMicGaindB - 1;
                NotifyWithoutRaise("InternalMicGaindB");
            }
        }
        public void SpeakerVolumUp()
        {
            // The volume rises only while below CommonFunctionalities.MinimumVolumeUp, so it stops
            // at that value.
            if (this.UserprofileData.SpeakerMinimumVolume < CommonFunctionalities.MinimumVolumeUp)
            {
                this.UserprofileData.SpeakerMinimumVolume = this.UserprofileData.SpeakerMinimumVolume + 1;
                NotifyWithoutRaise("SpeakerMinimumVolume");
            }
        }
        public void SpeakerVolumDown()
        {
            // Lowers only while above MinimumVolumeDown, stopping at it.
            if (this.UserprofileData.SpeakerMinimumVolume > CommonFunctionalities.MinimumVolumeDown)
            {
                this.UserprofileData.SpeakerMinimumVolume = this.UserprofileData.SpeakerMinimumVolume - 1;
                NotifyWithoutRaise("SpeakerMinimumVolume");
            }
        }
        public void IncrementFrontBrightness()
        {
            // Brightness is stored as text, so it is parsed, stepped by one and written back; no
            // range is checked here, and non-numeric text makes Convert.ToInt32 throw a
            // FormatException. nameof yields the bare name FrontBrightness for the notification.
            this.UserprofileData.FrontBrightness = Convert.ToString(Convert.ToInt32(this.UserprofileData.FrontBrightness) + 1);
            NotifyWithoutRaise(nameof(this.UserprofileData.FrontBrightness));
        }
        public void DecrementFrontBrightness()
        {
            this.UserprofileData.FrontBrightness = Convert.ToString(Convert.ToInt32(this.UserprofileData.FrontBrightness) - 1);
            NotifyWithoutRaise(nameof(this.UserprofileData.FrontBrightness));
        }
        public void IncrementTopBrightness()
        {
            // Same parse-and-step as front brightness, also without a bound in this method.
            this.UserprofileData.TopBrightness = Convert.ToString(Convert.ToInt32(this.UserprofileData.TopBrightness) + 1);
            NotifyWithoutRaise(nameof(this.UserprofileData.TopBrightness));
        }
        public void DecrementTopBrightness()
        {
            this.UserprofileData.TopBrightness = Convert.ToString(Convert.ToInt32(this.UserprofileData.TopBrightness) - 1);
            NotifyWithoutRaise(nameof(this.UserprofileData.TopBrightness));
        }
        #endregion
        #region Public Properties
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                base.NotifyOfPropertyChange(() => this.FilePath);
            }
        }
        /// <summary>
        /// Hosting object to expose ErrorList public property.
        /// </summary>
        public HandleErrorsPanelList ErrorList
        {
            get
            {
                return (this._errHandle);
            }

            set
            {
                _errHandle = value;
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // Only one leading underscore is removed: "_Home" becomes "Home", "__Home" becomes
                // "_Home".
                if (value.StartsWith("_"))
                {
                    value = value.Remove(0, 1);
                }
                _name = value;
                NotifyOfPropertyChange(() => this.Name);

            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                base.NotifyOfPropertyChange(() => IsChecked);
            }
        }
        /// <summary>
        /// Gets and sets the IsUserProfileEdited.
        /// </summary>
        public bool IsUserProfileEdited
        {
            get { return _isUserProfileEdited; }
            set
            {
                _isUserProfileEdited = value;
                // The " *" marker is appended at most once and is not removed when the flag is set
                // back to false.
                if (value && !DisplayName.Contains(" *"))
                {
                    DisplayName = DisplayName + " *";
                }
                NotifyWithoutRaise(nameof(IsUserProfileEdited));
            }
        }

        /// <summary>
        /// Gets and sets the UserprofileData property.
        /// </summary>
        public UserProfileData UserprofileData
        {
            get { return _userprofileData; }
            set
            {
                _userprofileData = value;
                NotifyWithoutRaise("UserprofileData");
            }
        }

        public string InternalALCTooltipEnabled
        {
            get
            {
                // Both tooltip properties return the same fixed text.
                return "Enabled if \"ALC\" is Checked";
            }
        }
        public string ExternalALCTooltipEnabled
        {
            get
            {
                return "Enabled if \"ALC\" is Checked";
            }
        }
        /// <summary>
        /// Gets and sets ErrorCount.
        /// </summary>
        public int ErrorCount
        {
            get
            {
                return (this._errorCount);
            }
            set
            {
                this._errorCount = value;
                // Listeners receive the new count as the boxed sender with null event arguments,
                // so they read the value from sender.
                this.ErrorCountChanged?.Invoke(value, null);
            }
        }
        #endregion Public Properties
    }
}
