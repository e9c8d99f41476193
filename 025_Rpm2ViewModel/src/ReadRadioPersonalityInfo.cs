/*
 * Holds the state of one radio personality entry: its name, a checked flag, remove and activate
 * choices, an active flag, two label strings and two enablement flags. The constructor sets the
 * starting name, the active flag, the NonCom flag and the activate label. Only CheckedPersName,
 * ActiveName, IsNonComEnabled and IsPersonReactivateAllowed call NotifyOfPropertyChange when set.
 * The other setters store the value without raising any notification from this class.
 */
using static RPM2_Utilities.Translator;
using System;

namespace RPM2_ViewModel
{
    public class ReadRadioPersonalityInfo : ViewModelBase
    {
        #region Fields
        private string _persName;
        private bool _checkedPersName;
        private bool _remove;
        private bool _activate;
        private bool _isActiveFlag;
        private string _activateName;
        private string _activeName;
        private bool _isNonComEnabled;
        private bool _isPersonReactivateAllowed;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor leaves _checkedPersName, _remove, _activate and
        /// _isPersonReactivateAllowed at false and _activeName at null, so ActiveName reads null
        /// until something sets it.
        /// </summary>
        public ReadRadioPersonalityInfo()
        {
            _persName = "New Personality1";
            _isActiveFlag = false;
            _isNonComEnabled = true;
            // The label goes through the ActivateName property rather than the field, but that
            // setter raises no notification, so the result is the same as a direct field write.
            ActivateName = Translate.Translate("Activate").ToString();
        }
        #endregion

        #region Properties
        public string PersName
        {
            get
            {
                return _persName;
            }
            set
            {
                _persName = value;
            }
        }
        public Boolean CheckedPersName
        {
            get
            {
                return _checkedPersName;
            }
            set
            {
                _checkedPersName = value;
                    // The property name is passed as a literal string, so it must be kept in step
                    // with the property if the property is renamed.
                    this.NotifyOfPropertyChange("CheckedPersName");
            }
        }
        public Boolean Remove
        {
            get
            {
                return _remove;
            }
            set
            {
                _remove = value;
            }
        }
        public Boolean Activate
        {
            get
            {
                return _activate;
            }
            set
            {
                _activate = value;
            }
        }
        public Boolean IsActiveFlag
        {
            get
            {
                return _isActiveFlag;
            }
            set
            {
                _isActiveFlag = value;
            }
        }
        public string ActivateName
        {
            get
            {
                return _activateName;
            }
            set
            {
                _activateName = value;
            }
        }
        public string ActiveName
        {
            get
            {
                return _activeName;
            }
            set
            {
                _activeName = value;
                this.NotifyOfPropertyChange("ActiveName");
            }
        }
        public Boolean IsNonComEnabled
        {
            // This flag starts true from the constructor, unlike the other boolean flags.
            get { return _isNonComEnabled; }
            set
            {
                _isNonComEnabled = value;
                this.NotifyOfPropertyChange("IsNonComEnabled");
            }
        }
        public Boolean IsPersonReactivateAllowed
        {
            get { return _isPersonReactivateAllowed; }
            set
            {
                _isPersonReactivateAllowed = value;
                this.NotifyOfPropertyChange("IsPersonReactivateAllowed");
            }
        }
        #endregion
    }
}
