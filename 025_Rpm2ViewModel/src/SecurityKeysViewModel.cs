/*
 * Builds the list of security keys offered by the licenses that the AAC license manager reports,
 * for binding and for sharing through AACUtility.Instance. Each constructor creates a license
 * manager, subscribes to its key-change event and fills the list at once. Every later change event
 * refills it through the same method. SetSecurityKeys keeps the raw keys for duplicate checks,
 * their wrapped AACSecurityKey items for display, and the licenses already processed. Keys met
 * again under a license not yet processed are gathered and reported in one message box.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Caliburn.Micro;
using static Jalvelin.AAC.AacClientComponent;
using RPM2_Utilities;
using RPM2_Utilities.Properties;
using static RPM2_Utilities.Translator;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;
using System.Windows.Threading;


namespace RPM2_ViewModel
{
    class SecurityKeysViewModel : ViewModelBase 
    {
        #region Private Varible

        /// <summary>
        /// Holds one item per accepted key, built from the license id, key name, key value cast to
        /// int, license name and false; the same collection object is handed to
        /// AACUtility.Instance.SecurityKeys.
        /// </summary>
        private ObservableCollection<AACSecurityKey> _scurityKeys;
        private IDockAwareWindowManagers _windowManager;
        private static SecurityKeysViewModel instance = null;
        private AACComponent.IAacLicenseManager _licenseManager;
        /// <summary>
        /// Raw keys accepted so far, kept in step with _scurityKeys; Contains on it decides whether
        /// a key counts as already added.
        /// </summary>
        private ObservableCollection<AACComponent.IAacSecurityKey> _aacSecKey;
        /// <summary>
        /// Licenses whose keys have been processed; duplicates found under these licenses are not
        /// reported again on later refreshes.
        /// </summary>
        private List<AACComponent.IAacLicense> _authenticatedLicense; 
        #endregion

        #region Public Methods
        public SecurityKeysViewModel(IDockAwareWindowManagers windowManager)
        {
            try
            {
                this.DisplayName = Translate.Translate("SecurityKeys").ToString();
                this._windowManager = windowManager;

                _licenseManager = aacLicenseMgrFactory.CreateLicenseManager();
                _licenseManager.SecurityKeysChanged += licenseManager_SecurityKeysChanged;
                // Must exist before SetSecurityKeys runs, because its first loop reads this list's
                // Count.
                this._authenticatedLicense = new List<AACComponent.IAacLicense>();

                SetSecurityKeys();
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, Resources.ExceptionLicense);
                Logger.Error(Logger.ScreenType.SecurityKeysViewModel, "SecurityKeysViewModel",
                                "SecurityKeysViewModel(IDockAwareWindowManagers^ windowManager)",
                                "throw Exception");
                // Rethrown after logging, so a failure here makes construction fail.
                throw;
            }
        }

        /// <summary>
        /// Used by Instance; leaves _windowManager unset.
        /// </summary>
        public SecurityKeysViewModel()         
        {
            try
            {
                this.DisplayName = Translate.Translate("SecurityKeys").ToString();


                _licenseManager = aacLicenseMgrFactory.CreateLicenseManager();
                _licenseManager.SecurityKeysChanged += licenseManager_SecurityKeysChanged;
                this._authenticatedLicense = new List<AACComponent.IAacLicense>();
                SetSecurityKeys();
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, Resources.ExceptionLicense);
                Logger.Error(Logger.ScreenType.SecurityKeysViewModel, "SecurityKeysViewModel",
                                "SecurityKeysViewModel(void)",
                                "throw Exception");
                throw;
            }
        }


        public void SetSecurityKeys()
        {
            AACComponent.IAacLicense lLic = null;
            string lValidation = null;
            int i;
            IEnumerator<AACComponent.IAacSecurityKey> lSecEnum = null;
            IEnumerator<AACComponent.IAacLicense> lLicEnum = null;
            AACComponent.IAacSecurityKey lSecurityKey = null;
            try
            {
                if (_scurityKeys == null)
                {
                    _scurityKeys = new ObservableCollection<AACSecurityKey>();
                }

                // Neither collection is cleared here, so keys accepted on earlier calls stay
                // listed and are counted as seen.
                if (_aacSecKey == null)
                {
                    _aacSecKey = new ObservableCollection<AACComponent.IAacSecurityKey>();                
                }
                lValidation = string.Empty;

                // Drops licenses the manager no longer returns. Stepping i back keeps the next
                // element, which shifts into slot i, from being skipped: with [A,B,C] and B gone,
                // B is removed at i=1, i becomes 0, and the loop increment brings it back to 1 to
                // check C.
                for (i= 0; i<this._authenticatedLicense.Count; i++)
                {
                    if (!this._licenseManager.GetLicenses().Contains(this._authenticatedLicense[i]))
                    {
                        this._authenticatedLicense.Remove(this._authenticatedLicense[i]);
                        i = i-1;
                    }
                }

                using (lLicEnum = _licenseManager.GetLicenses().GetEnumerator())
                {
                    while (lLicEnum.MoveNext())
                    {
                        lLic = lLicEnum.Current;

                        // Only licenses with at least one key, whose keys are authenticated, and
                        // which are neither expired nor locked out, contribute keys.
                        if (lLic.SecurityKeys != null && lLic.SecurityKeys.Count > 0 &&
                            lLic.AreSecurityKeysAuthenticated && !lLic.IsExpired && !lLic.IsLockedOut)
                        {
                            // Licenses that need no authentication pass; the others must already
                            // be authenticated.
                            if (!lLic.IsAuthenticationRequired || lLic.IsAuthenticated)
                            {
                                using (lSecEnum = lLic.SecurityKeys.GetEnumerator())
                                {
                                    while (lSecEnum.MoveNext())
                                    {
                                        lSecurityKey = lSecEnum.Current;

                                        // A new key goes into both collections together, so their
                                        // positions match.
                                        if (!this._aacSecKey.Contains(lSecurityKey))
                                        {
                                            _aacSecKey.Add(lSecurityKey);
                                            _scurityKeys.Add(new AACSecurityKey(lLic.Id, lSecurityKey.Name,
                                                                     (int)lSecurityKey.Value, lLic.Name, false));
                                        }
                                        else if (!_authenticatedLicense.Contains(lLic))
                                        {
                                            // Builds a comma-separated name list, so keys K1 then
                                            // K2 give "K1,K2".
                                            if (lValidation.Length == 0)
                                            {
                                                lValidation = lValidation + lSecurityKey.Name;
                                            }
                                            else
                                            {
                                                    lValidation = lValidation + "," + lSecurityKey.Name;
                                            }
                                        }
                                    }
                                }
                                // Recorded only after its keys are handled, so on the first pass a
                                // key repeated in this license is reported, but on later refreshes
                                // the same key is skipped silently.
                                if(!_authenticatedLicense.Contains(lLic))
                                {
                                    _authenticatedLicense.Add(lLic);

                                }


                            }
                        }
                    }
                }
                

                // At most one message per call, listing every duplicate found in that pass.
                if (!string.IsNullOrEmpty(lValidation))
                {
                    RPMMessageBox.Show("Security keys with names : " + lValidation + 
                        " has been already added over another dongle on same name and value.\n Those duplicate security keys will not be added again.", 
                        "Security key", MessageBoxButton.OK);
                }
                // Raised even when the collection object is unchanged, so bindings re-read the
                // property.
                NotifyOfPropertyChange("ScurityKeys");
                AACUtility.Instance.SecurityKeys = _scurityKeys;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.SecurityKeysViewModel, "SecurityKeysViewModel",
                             "SetSecurityKeys()", ex.Message, ex.StackTrace);
                // Rethrown after logging, so the constructor or the event handler sees the
                // failure.
                throw;
            }
        }
        #endregion

        #region Public Varible

        /// <summary>
        /// Kept out of YAML serialization.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<AACSecurityKey> ScurityKeys
        {
            get { return _scurityKeys; }
            // Replacing the collection here does not update AACUtility.Instance.SecurityKeys; a
            // null value makes the next SetSecurityKeys call create a new empty collection.
            set 
            {
                this._scurityKeys = value;
                this.RaisePropertyChanged("ScurityKeys");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public static SecurityKeysViewModel Instance
        {
            get
            {
                // Created on first read through the parameterless constructor, which already loads
                // the keys.
                if (null == instance)
                {
                    instance = new SecurityKeysViewModel();
                }
                return instance;
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Refreshes the list on every key-change event from the license manager; errors are logged
        /// and passed back to the code that raised the event.
        /// </summary>
        private void licenseManager_SecurityKeysChanged(object sender, EventArgs e)
        {
            try
            {
                SetSecurityKeys();
            }
            catch (Exception ex)
            {
               
                Logger.Error(Logger.ScreenType.SecurityKeysViewModel, "SecurityKeysViewModel",
                              "licenseManager_SecurityKeysChanged()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion
    }
}
