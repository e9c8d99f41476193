/*
 * Holds the default directory paths for a preferences screen and tracks, for each path, whether it
 * names an existing directory. Most path setters normalize the string with
 * ValidateDefaultDirectory and store it. They then set the matching flag with ValidateDirectory
 * and raise DirectoryChanged through DefaultDirectoriesErrorCheck. ValidateDirectoriesPath checks
 * the paths again in one pass and returns whether every flag holds.
 * ValidateApplicationPreDirectoryPath answers the opposite question: whether any non-empty path is
 * missing on disk. All flags start true, so nothing shows as invalid until a path is assigned or a
 * validation pass runs.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using System;
using System.ComponentModel.Composition;
using System.IO;

namespace RPM2_ViewModel
{
    /// <summary>
    /// This class holds the default directories and checks that they exist
    /// </summary>
    public class DefaultDirectoriesViewModel : Screen
    {
        #region Field Definitions
        /// <summary>
        /// Each path field holds the normalized string from ValidateDefaultDirectory, or null until
        /// its property is first set.
        /// </summary>
        private string _globalSetsDir;
        private string _personalityDir;
        private string _radioFirmwareDir;
        private string _backupDir;
        private string _maintenanceDir;
        private string _exportDir;
        private string _audioAndConfigDir;
        private string _splashScreenDir;

        private string _userProfileDir;

        /// <summary>
        /// A flag is true when the last check found the directory, or when no check has run since
        /// the constructor set it true.
        /// </summary>
        private bool _isValidMaintenanceDir;
        private bool _isValidGlobalSetDir;
        private bool _isValidPersonalityDir;
        private bool _isValidRadioFirmwareDir;
        private bool _isValidBackupDir;
        private bool _isValidExportDir;
        private bool _isValidSplashScreenDir;
        private bool _isValidAudioAndConfigDir;

        private bool _defaultDirectoriesError;
        private bool _isPostBack;

        private bool _isValidUserProfileDir;
        #endregion Field Definitions

        /// <summary>
        /// Raised with empty EventArgs, so a handler must read the IsValid properties itself to
        /// learn which path changed state.
        /// </summary>
        public event EventHandler DirectoryChanged;

        #region Constructors
        public IRPMEventAggregator _eventAggregator;

        /// <summary>
        /// The flags are set through their properties, so each raises a change notification. The
        /// path fields stay null, which ValidateDirectory reports as invalid.
        /// </summary>
        public DefaultDirectoriesViewModel()
        {
            IsValidBackupDir = true;
            IsValidExportDir = true;
            IsValidGlobalSetDir = true;
            IsValidMaintenanceDir = true;
            IsValidPersonalityDir = true;
            IsValidRadioFirmwareDir = true;
            IsValidAudioAndConfigDir = true;
            DefaultDirectoriesError = false;
            IsValidSplashScreenDir = true;
            IsValidUserProfileDir = true;
        }
        #endregion Constructors

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// Recomputes the flags through their public setters, so each one raises a notification. It
        /// returns true only when all nine flags are true. Any exception is logged with its stack
        /// trace and rethrown to the caller.
        /// </summary>
        public bool ValidateDirectoriesPath(bool enableFileBackup)
        {
            try
            {

                // A path that is null or was never set fails here, because ValidateDirectory
                // returns false for null.
                if (ValidateDirectory(GlobalSetsDir) == false)
                {
                    IsValidGlobalSetDir = false;
                }
                else
                {
                    IsValidGlobalSetDir = true;
                }

                if (ValidateDirectory(PersonalityDir) == false)
                {
                    IsValidPersonalityDir = false;
                }
                else
                {
                    IsValidPersonalityDir = true;
                }

                if (ValidateDirectory(RadioFirmwareDir) == false)
                {
                    IsValidRadioFirmwareDir = false;
                }
                else
                {
                    IsValidRadioFirmwareDir = true;
                }

                // When backup is disabled the backup path is not checked and its flag is forced
                // true, so an unset backup path cannot fail the result.
                if (enableFileBackup == true)
                {
                    if (ValidateDirectory(BackupDir) == false)
                    {
                        IsValidBackupDir = false;
                    }
                    else
                    {
                        IsValidBackupDir = true;
                    }
                }
                else
                {
                    IsValidBackupDir = true;
                }

                if (ValidateDirectory(MaintenanceDir) == false)
                {
                    IsValidMaintenanceDir = false;
                }
                else
                {
                    IsValidMaintenanceDir = true;
                }


                if (ValidateDirectory(ExportDir) == false)
                {
                    IsValidExportDir = false;
                }
                else
                {
                    IsValidExportDir = true;
                }


                if (ValidateDirectory(AudioAndConfigDir) == false)
                {
                    IsValidAudioAndConfigDir = false;
                }
                else
                {
                    IsValidAudioAndConfigDir = true;
                }

                if (ValidateDirectory(UserProfileDir) == false)
                {
                    IsValidUserProfileDir = false;
                }
                else
                {
                    IsValidUserProfileDir = true;
                }


                // IsValidSplashScreenDir is not recomputed above. It still counts here with its
                // current value, which is true from the constructor unless changed through its
                // setter.
                if (IsValidGlobalSetDir == false || IsValidPersonalityDir == false || IsValidRadioFirmwareDir == false ||
                    IsValidBackupDir == false || IsValidMaintenanceDir == false || IsValidExportDir == false || IsValidAudioAndConfigDir == false ||
                    IsValidSplashScreenDir == false || IsValidUserProfileDir == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.SCR_Preferences, "DefaultDirectoriesViewModel", new object[] { "ValidateDirectoriesPath()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Returns true only when the normalized path names an existing directory. Null, empty,
        /// missing and the bare "\" all return false. Forward slashes become backslashes first, so
        /// "C:/Data/Sets" is checked as "C:\Data\Sets". Only the local parameter is rewritten; the
        /// caller's string stays as it was.
        /// </summary>
        public bool ValidateDirectory(string path)
        {
            if (path != null)
            {
                if (path.Contains("/") || path.Contains(@"\"))
                {
                    path = path.Replace(@"/", @"\");

                    if (path.Contains(@"\"))
                    {
                        // Each doubled backslash becomes one, but a leading UNC prefix is kept:
                        // "\\server\share" stays "\\server\share".
                        bool isUncPath = path.StartsWith(@"\\");
                        path = path.Replace(@"\\", @"\");
                        if (isUncPath)
                        {
                            path = @"\" + path;
                        }
                    }
                }
            }


            // A lone "\" is rejected explicitly; an input of "/" normalizes to exactly that
            // string.
            if (String.IsNullOrEmpty(path) || Directory.Exists(path) == false || path == @"\")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true when a directory is missing: it reports whether any of six paths is
        /// non-empty yet absent on disk. The else-if chain stops at the first missing path, and an
        /// empty path counts as acceptable. The backup and maintenance paths are not part of this
        /// check. Directory.Exists returns false for a null path, so a null path then reaches
        /// .Length and throws; the catch logs and rethrows it.
        /// </summary>
        public bool ValidateApplicationPreDirectoryPath()
        {
            try
            {
                bool directoryNotFound = false;

                if ((Directory.Exists(GlobalSetsDir) == false) && (GlobalSetsDir.Length > 0))
                {
                    directoryNotFound = true;
                }
                else if ((Directory.Exists(PersonalityDir) == false) && (PersonalityDir.Length > 0))
                {
                    directoryNotFound = true;
                }
                else if ((Directory.Exists(ExportDir) == false) && (ExportDir.Length > 0))
                {
                    directoryNotFound = true;
                }
                else if ((Directory.Exists(AudioAndConfigDir) == false) && (AudioAndConfigDir.Length > 0))
                {
                    directoryNotFound = true;
                }
                else if ((Directory.Exists(RadioFirmwareDir) == false) && (RadioFirmwareDir.Length > 0))
                {
                    directoryNotFound = true;
                }
                else if ((Directory.Exists(UserProfileDir) == false) && (UserProfileDir.Length > 0))
                {
                    directoryNotFound = true;
                }


                if (directoryNotFound == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.SCR_Preferences, "DefaultDirectoriesViewModel", new object[] { "ValidateApplicationPreDirectoryPath()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Api to validate the default directoy path
        /// </summary>
        /// <param name="path">The default path</param>
        /// <returns>The valid default path</returns>
        public string ValidateDefaultDirectory(string path)
        {
            if (path != null)
            {
                if (path.Contains("/") || path.Contains(@"\"))
                {
                    path = path.Replace(@"/", @"\");

                    if (path.Contains(@"\"))
                    {
                        bool isUncPath = path.StartsWith(@"\\");
                        path = path.Replace(@"\\", @"\");
                        if (isUncPath)
                        {
                            path = @"\" + path;
                        }
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// This method raises the DirectoryChanged event
        /// </summary>
        public void DefaultDirectoriesErrorCheck()
        {
            // With no subscribers the event is null and nothing is raised.
            if (DirectoryChanged != null)
            {
                DirectoryChanged(this, new EventArgs());
            }
        }

        #region Default Directory Field Properties
        public string GlobalSetsDir
        {
            get { return _globalSetsDir; }
            set
            {
                // The normalized string is stored, while the check below receives the raw value;
                // ValidateDirectory normalizes the same way, so both agree.
                _globalSetsDir = ValidateDefaultDirectory(value);

                NotifyOfPropertyChange(() => GlobalSetsDir);

                // This writes the backing field rather than the IsValidGlobalSetDir property, so
                // the notification is raised explicitly on the next line.
                _isValidGlobalSetDir = ValidateDirectory(value);

                NotifyOfPropertyChange(() => IsValidGlobalSetDir);

                // DirectoryChanged is raised after both notifications, so handlers see the updated
                // path and flag together.
                DefaultDirectoriesErrorCheck();
            }
        }

        public string PersonalityDir
        {
            get { return _personalityDir; }
            set
            {
                _personalityDir = ValidateDefaultDirectory(value);
                NotifyOfPropertyChange(() => PersonalityDir);

                _isValidPersonalityDir = ValidateDirectory(value);

                NotifyOfPropertyChange(() => IsValidPersonalityDir);

                DefaultDirectoriesErrorCheck();
            }
        }

        public string RadioFirmwareDir
        {
            get { return _radioFirmwareDir; }
            set
            {
                _radioFirmwareDir = ValidateDefaultDirectory(value);
                NotifyOfPropertyChange(() => RadioFirmwareDir);

                _isValidRadioFirmwareDir = ValidateDirectory(value);

                NotifyOfPropertyChange(() => IsValidRadioFirmwareDir);

                DefaultDirectoriesErrorCheck();
            }
        }

        public string BackupDir
        {
            get { return _backupDir; }
            set
            {
                // Unlike most path setters, this one only normalizes and notifies.
                // IsValidBackupDir and DirectoryChanged stay unchanged until
                // ValidateDirectoriesPath runs.
                _backupDir = ValidateDefaultDirectory(value);

                NotifyOfPropertyChange(() => BackupDir);
            }
        }

        public string MaintenanceDir
        {
            get { return _maintenanceDir; }
            set
            {
                // Like the backup path, assigning this path updates no validity flag and raises no
                // DirectoryChanged.
                _maintenanceDir = ValidateDefaultDirectory(value);
                NotifyOfPropertyChange(() => MaintenanceDir);
            }
        }

        public string ExportDir
        {
            get { return _exportDir; }
            set
            {
                _exportDir = ValidateDefaultDirectory(value);
                NotifyOfPropertyChange(() => ExportDir);

                _isValidExportDir = ValidateDirectory(value);

                NotifyOfPropertyChange(() => IsValidExportDir);

                DefaultDirectoriesErrorCheck();
            }
        }

        public string AudioAndConfigDir
        {
            get { return _audioAndConfigDir; }
            set
            {
                // The normalized path is also copied into the shared
                // CommonFunctionalities.DefaultVACPath, but only when it is non-empty, so clearing
                // this directory leaves the shared value at its previous path.
                string path = ValidateDefaultDirectory(value);

                _audioAndConfigDir = path;

                if (String.IsNullOrEmpty(path) == false)
                {
                    CommonFunctionalities.DefaultVACPath = _audioAndConfigDir;
                }

                NotifyOfPropertyChange(() => AudioAndConfigDir);

                // The flag is computed from the raw value, so an empty or null value marks the
                // directory invalid even though DefaultVACPath keeps its older value.
                _isValidAudioAndConfigDir = ValidateDirectory(value);

                NotifyOfPropertyChange(() => IsValidAudioAndConfigDir);

                DefaultDirectoriesErrorCheck();
            }
        }

        public string UserProfileDir
        {
            get { return _userProfileDir; }
            set
            {
                _userProfileDir = ValidateDefaultDirectory(value);
                NotifyOfPropertyChange(() => UserProfileDir);

                _isValidUserProfileDir = ValidateDirectory(value);

                NotifyOfPropertyChange(() => IsValidUserProfileDir);

                DefaultDirectoriesErrorCheck();
            }
        }


        public bool IsValidAudioAndConfigDir
        {
            get { return _isValidAudioAndConfigDir; }
            set
            {
                _isValidAudioAndConfigDir = value;

                NotifyOfPropertyChange(() => IsValidAudioAndConfigDir);
            }
        }

        public bool IsValidExportDir
        {
            get { return _isValidExportDir; }
            set
            {
                _isValidExportDir = value;

                NotifyOfPropertyChange(() => IsValidExportDir);
            }
        }

        /// <summary>
        /// No setter here changes this flag from a path; it changes only through this property.
        /// </summary>
        public bool IsValidSplashScreenDir
        {
            get { return _isValidSplashScreenDir; }
            set
            {
                _isValidSplashScreenDir = value;

                NotifyOfPropertyChange(() => IsValidSplashScreenDir);
            }
        }


        public bool IsValidBackupDir
        {
            get { return _isValidBackupDir; }
            set
            {
                _isValidBackupDir = value;

                NotifyOfPropertyChange(() => IsValidBackupDir);
            }
        }

        public bool IsValidRadioFirmwareDir
        {
            get { return _isValidRadioFirmwareDir; }
            set
            {
                _isValidRadioFirmwareDir = value;

                NotifyOfPropertyChange(() => IsValidRadioFirmwareDir);
            }
        }

        public bool IsValidPersonalityDir
        {
            get { return _isValidPersonalityDir; }
            set
            {
                _isValidPersonalityDir = value;

                NotifyOfPropertyChange(() => IsValidPersonalityDir);
            }
        }

        public bool IsValidGlobalSetDir
        {
            get { return _isValidGlobalSetDir; }
            set
            {
                _isValidGlobalSetDir = value;

                NotifyOfPropertyChange(() => IsValidGlobalSetDir);
            }
        }

        public bool IsValidMaintenanceDir
        {
            get { return _isValidMaintenanceDir; }
            set
            {
                _isValidMaintenanceDir = value;

                NotifyOfPropertyChange(() => IsValidMaintenanceDir);
            }
        }

        public bool DefaultDirectoriesError
        {
            get { return _defaultDirectoriesError; }
            set
            {
                _defaultDirectoriesError = value;

                NotifyOfPropertyChange(() => DefaultDirectoriesError);
            }
        }

        public bool IsPostBack
        {
            get { return _isPostBack; }
            set
            {
                _isPostBack = value;

                NotifyOfPropertyChange(() => IsPostBack);
            }
        }

        public bool IsValidUserProfileDir
        {
            get { return _isValidUserProfileDir; }
            set
            {
                _isValidUserProfileDir = value;

                NotifyOfPropertyChange(() => IsValidUserProfileDir);
            }
        }
        #endregion Default Directory Field Properties
    }
}
