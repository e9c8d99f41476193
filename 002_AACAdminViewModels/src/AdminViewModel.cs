/*
 * Manages licenses and access policies for an admin window, tying the view to the license manager
 * and to child view models. The constructor adds two built-in policies, loads the custom policy
 * files stored under the common application data folder, then starts a license manager and wraps
 * each license it reports in a LicenseViewModel. Dongle add and remove events are queued onto the
 * dispatcher, and the licenses and policies collections are updated there. Child view models
 * report through PropertyChanged, which this class turns into the Has*Changes and Has*Errors
 * flags. Commands check the selected license or policy before they can run, and Request* events
 * ask the view to show dialogs and message boxes. Writing the selected dongle runs on a
 * BackgroundWorker, while writing many dongles is handed to the view through RequestWriteDongles.
 */
using AACComponent;
using LicenseManager = AACComponent.LicenseManager;
using SecurityDevice;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TinyLogLib;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Owns a LicenseManager and a BackgroundWorker, so it follows the dispose pattern. Call
    /// Dispose to unhook the manager's events and release both objects.
    /// </summary>
    public sealed class AdminViewModel : ViewModel, IDisposable
    {
        /// <summary>
        /// The order of the steps matters. The worker handlers are attached before any write can
        /// start. The built-in policies go into the list before the stored files are loaded. The
        /// policy folder is created before LoadAccessPolicies reads it. The manager's events are
        /// subscribed before Initialize, so anything Initialize raises reaches this object.
        /// </summary>
        public AdminViewModel(Dispatcher dispatcher)
        {
            // The dispatcher is used to queue work onto its thread from device events and reload
            // requests. It is also passed to every child view model this class creates.
            this.dispatcher = dispatcher;

            // Setup background worker
            dongleWriteWorker.DoWork += dongleWriteWorker_DoWork;
            dongleWriteWorker.RunWorkerCompleted += dongleWriteWorker_RunWorkerCompleted;

            // Default policies
            policies.Add(new AccessPolicyViewModel(AccessPolicyFactory.CreateUnrestricted(), AccessPolicyViewModelSource.Unrestricted));
            policies.Add(new AccessPolicyViewModel(AccessPolicyFactory.CreateReadOnly(), AccessPolicyViewModelSource.ReadOnly));

            // Init the privilege list
            accessPolicyPrivileges.Add(new AccessPolicyPrivilegeViewModel(AccessPolicyPrivilege.CreateAndEdit, StringsResource.res_CreateAndEdit));
            accessPolicyPrivileges.Add(new AccessPolicyPrivilegeViewModel(AccessPolicyPrivilege.Edit, StringsResource.res_Edit));
            accessPolicyPrivileges.Add(new AccessPolicyPrivilegeViewModel(AccessPolicyPrivilege.ReadOnly, StringsResource.res_ReadOnly));

            // Load stored policies
            EnsureAccessPolicyDirectoryExists();
            LoadAccessPolicies();

            // Setup license manager
            licenseManager = new LicenseManager();
            licenseManager.DongleAdded += licenseManager_DongleAdded;
            licenseManager.DongleRemoved += licenseManager_DongleRemoved;
            // Initialize runs after both handlers are attached, so dongle events raised during or
            // after it are handled by this object.
            licenseManager.Initialize();

            // ToList copies the manager's licenses before the loop, so the loop works on a fixed
            // list. Each one is wrapped by CreateLicenseViewModel.
            foreach (ILicense l in licenseManager.Licenses.ToList())
            {
                LicenseViewModel licenseViewModel = CreateLicenseViewModel(l);
                // CreateLicenseViewModel returns null when construction threw, in which case it
                // has already logged the error. That license is then left out of the list.
                if (licenseViewModel != null)
                {
                    licenses.Add(licenseViewModel);
                }
            }
        }

        // Use C# destructor syntax for finalization code
        ~AdminViewModel()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

        /// <summary>
        /// Each command property creates its RelayCommand on first read and returns the same
        /// instance after that. The second delegate, where one is given, is the check that decides
        /// whether the command can execute.
        /// </summary>
        public ICommand AccessPolicyCancelCommand
        {
            get
            {
                if (accessPolicyCancelCommand == null)
                {
                    accessPolicyCancelCommand = new RelayCommand(OnAccessPolicyCancel, OnCanAccessPolicyCancel);
                }
                return accessPolicyCancelCommand;
            }
        }

        public ICommand AccessPolicyCopyCommand
        {
            get
            {
                if (accessPolicyCopyCommand == null)
                {
                    accessPolicyCopyCommand = new RelayCommand(OnAccessPolicyCopy, OnCanAccessPolicyCopy);
                }
                return accessPolicyCopyCommand;
            }
        }

        public ICommand AccessPolicyDeleteCommand
        {
            get
            {
                if (accessPolicyDeleteCommand == null)
                {
                    accessPolicyDeleteCommand = new RelayCommand(OnAccessPolicyDelete, OnCanAccessPolicyDelete);
                }
                return accessPolicyDeleteCommand;
            }
        }

        /// <summary>
        /// Only an execute delegate is passed here, so no can-execute check based on the selection
        /// is attached to this command.
        /// </summary>
        public ICommand AccessPolicyNewCommand
        {
            get
            {
                if (accessPolicyNewCommand == null)
                {
                    accessPolicyNewCommand = new RelayCommand(OnAccessPolicyNew);
                }
                return accessPolicyNewCommand;
            }
        }

        public ICommand AccessPolicySaveAllCommand
        {
            get
            {
                if (accessPolicySaveAllCommand == null)
                {
                    accessPolicySaveAllCommand = new RelayCommand(OnAccessPolicySaveAll, OnCanAccessPolicySaveAll);
                }
                return accessPolicySaveAllCommand;
            }
        }

        public ICommand AccessPolicySaveCommand
        {
            get
            {
                if (accessPolicySaveCommand == null)
                {
                    accessPolicySaveCommand = new RelayCommand(OnAccessPolicySave, OnCanAccessPolicySave);
                }
                return accessPolicySaveCommand;
            }
        }

        public ObservableCollection<AccessPolicyPrivilegeViewModel> AccessPolicyPrivileges
        {
            get { return accessPolicyPrivileges; }
        }

        /// <summary>
        /// Returns true when no other policy has the same name, compared without regard to case
        /// under the current culture. The policy passed as exclude and any policy bound to a
        /// license (License not null) are skipped. For example, "Policy A" clashes with a custom
        /// "policy a". It serves both as each policy's IsNameUnique handler and as the check that
        /// generates names for new policies.
        /// </summary>
        public bool AccessPolicyViewModel_IsNameUnique(string name, AccessPolicyViewModel exclude)
        {
            bool isUnique = null == policies.FirstOrDefault(x =>
            {
                // Skipping license-bound policies means a policy read from a dongle can share a
                // name with a custom policy without either being flagged.
                return (x != exclude) && (x.License == null) && (string.Compare(name, x.Name, StringComparison.CurrentCultureIgnoreCase) == 0);
            });

            return isUnique;
        }

        /// <summary>
        /// Turns child policy changes into the aggregate flags the view binds to. A Name change
        /// revalidates every custom name, because renaming one policy can create a clash with
        /// another policy or resolve one.
        /// </summary>
        private void AccessPolicyViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HasChanges":
                    RaisePropertyChanged("HasAccessPolicyChanges");
                    break;
                case "HasErrors":
                    RaisePropertyChanged("HasAccessPolicyErrors");
                    break;
                case "Name":
                    // This changes will changes conditions so we need to validate all the AP names
                    ValidateAccessPolicyNames();
                    break;
                default:
                    break;
            }
        }

        private void AccessPolicyViewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            // The result is written back into the event args, so the child policy that raised the
            // request can read the user's answer as soon as the call returns.
            e.Result = RaiseRequestShowMessageBox(e.Message, e.Buttons, e.Image);
        }
        private void AccessPolicyViewModel_TalkGroupIdAdded(object sender, EventArgs e)
        {
            // Passes the child's notification on as this object's own event, so the view needs
            // only one subscription.
            RaiseTalkGroupIdAdded();
        }

        private void AccessPolicyViewModel_UnitIdAdded(object sender, EventArgs e)
        {
            RaiseUnitIdAdded();
        }

        public ICommand ActivateLicenseForAnotherPCCommand
        {
            get
            {
                if (activateLicenseForAnotherPCCommand == null)
                {
                    activateLicenseForAnotherPCCommand = new RelayCommand(OnActivateLicenseForAnotherPC);
                }
                return activateLicenseForAnotherPCCommand;
            }
        }

        /// <summary>
        /// Connects a policy to this object. Name checks come back to
        /// AccessPolicyViewModel_IsNameUnique, property changes update the aggregate flags, and
        /// message box requests are passed on to the view. Call it before the policy is added to
        /// the list.
        /// </summary>
        private void AddAccessPolicyViewModelEventHandlers(AccessPolicyViewModel viewModel)
        {
            viewModel.IsNameUnique += AccessPolicyViewModel_IsNameUnique;
            viewModel.PropertyChanged += AccessPolicyViewModel_PropertyChanged;
            viewModel.RequestShowMessageBox += AccessPolicyViewModel_RequestShowMessageBox;

            viewModel.TalkGroupIdAdded += AccessPolicyViewModel_TalkGroupIdAdded;
            viewModel.UnitIdAdded += AccessPolicyViewModel_UnitIdAdded;
        }

        public ICommand ConfigurePasswordCommand
        {
            get
            {
                if (configurePasswordCommand == null)
                {
                    configurePasswordCommand = new RelayCommand(OnConfigurePassword, OnCanConfigurePassword);
                }
                return configurePasswordCommand;
            }
        }

        public ICommand ImportSecurityKeysCommand
        {
            get
            {
                if (importSecurityKeysCommand == null)
                {
                    importSecurityKeysCommand = new RelayCommand(OnImportSecurityKeys, OnCanImportSecurityKeys);
                }
                return importSecurityKeysCommand;
            }
        }

        /// <summary>
        /// Sets the import flag before asking for the dialog.
        /// CreateSecurityKeysPasswordsViewModelForSelectedLicense reads this flag to build the
        /// password view model in import mode. Nothing here sets it back; that is done through
        /// IsImportingSecurityKeys.
        /// </summary>
        public void OnImportSecurityKeys(object obj)
        {
            isImportingSecurityKeys = true;
            RaiseRequestShowSecurityKeysEnterPasswordDialog();
        }

        /// <summary>
        /// Starts from a health check: the license is valid, the dongle is not corrupted, the demo
        /// has not expired and the license is not locked. For a password-protected license, the
        /// result is replaced by IsAuthenticated alone instead of being combined with it. The
        /// command then also requires a master license.
        /// </summary>
        public bool OnCanImportSecurityKeys(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = SelectedLicense.IsLicenseValid && !SelectedLicense.IsDongleCorrupted && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked;
                // selectedLicense is the field behind SelectedLicense, so both names read the same
                // value here and in the checks below.
                if (selectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }

            if (retVal)
            {
                // Only reached when the checks above passed, so the master requirement narrows the
                // result and cannot widen it.
                retVal = selectedLicense.IsMaster;
            }
            return retVal;
        }

        public ICommand CreateSecurityKeysCommand
        {
            get
            {
                if (createSecurityKeysCommand == null)
                {
                    createSecurityKeysCommand = new RelayCommand(OnCreateSecurityKeys, OnCanCreateSecurityKeys);
                }
                return createSecurityKeysCommand;
            }
        }

        public void OnCreateSecurityKeys(object obj)
        {
            RaiseRequestShowCreateSecurityKeysPasswordsDialog();
        }

        /// <summary>
        /// Uses the same health and authentication logic as the import check. It then also requires
        /// a master license whose security-key passwords have not been set yet, so creating keys is
        /// offered only once per master.
        /// </summary>
        public bool OnCanCreateSecurityKeys(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = SelectedLicense.IsLicenseValid && !SelectedLicense.IsDongleCorrupted && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked;
                if (selectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }

            if (retVal)
            {
                retVal = SelectedLicense.IsMaster && !SelectedLicense.AreSecurityKeysPasswordsSet;
            }
            return retVal;
        }

        public ICommand CopySecurityKeysCommand
        {
            get
            {
                if (copySecurityKeysCommand == null)
                {
                    copySecurityKeysCommand = new RelayCommand(OnCopySecurityKeys, OnCanCopySecurityKeys);
                }
                return copySecurityKeysCommand;
            }
        }

        public ICommand ChangeSecurityKeysPasswordsCommand
        {
            get
            {
                if (changeSecurityKeysPasswordsCommand == null)
                {
                    changeSecurityKeysPasswordsCommand = new RelayCommand(OnChangeSecurityKeysPasswords, OnCanChangeSecurityKeysPasswords);
                }
                return changeSecurityKeysPasswordsCommand;
            }
        }

        public void OnChangeSecurityKeysPasswords(object obj)
        {

        }

        public ICommand ChangeSecurityKeysAdminPasswordCommand
        {
            get
            {
                if (changeSecurityKeysAdminPasswordCommand == null)
                {
                    changeSecurityKeysAdminPasswordCommand = new RelayCommand(OnChangeSecurityKeysAdminPassword, OnCanChangeSecurityKeysAdminPassword);
                }
                return changeSecurityKeysAdminPasswordCommand;
            }
        }

        public void OnChangeSecurityKeysAdminPassword(object obj)
        {
            RaiseRequestShowChangeSecurityKeysAdminPasswordDialog();
        }

        public ICommand ChangeSecurityKeysUserPasswordCommand
        {
            get
            {
                if (changeSecurityKeysUserPasswordCommand == null)
                {
                    changeSecurityKeysUserPasswordCommand = new RelayCommand(OnChangeSecurityKeysUserPassword, OnCanChangeSecurityKeysUserPassword);
                }
                return changeSecurityKeysUserPasswordCommand;
            }
        }

        public void OnChangeSecurityKeysUserPassword(object obj)
        {
            RaiseRequestShowChangeSecurityKeysUserPasswordDialog();
        }

        /// <summary>
        /// Passes the shared licenses and policies collections into the child, so it sees the same
        /// lists as this object. Refresh, reload, property, policy-selection and message box events
        /// are hooked only after the constructor succeeds. Any exception is logged with the license
        /// id and null is returned, so callers must check the result for null.
        /// </summary>
        private LicenseViewModel CreateLicenseViewModel(ILicense license)
        {
            LicenseViewModel licenseViewModel = null;
            try
            {
                licenseViewModel = new LicenseViewModel(dispatcher, license, licenses, policies);

                licenseViewModel.RequestRefreshLicense += LicenseViewModel_RequestRefreshLicense;
                licenseViewModel.RequestReloadLicense += LicenseViewModel_RequestReloadLicense;

                licenseViewModel.PropertyChanged += LicenseViewModel_PropertyChanged;

                licenseViewModel.SelectedAccessPolicyChanged += LicenseViewModel_SelectedAccessPolicyChanged;

                licenseViewModel.RequestShowMessageBox += LicenseViewModel_RequestShowMessageBox;
            }
            catch
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, StringsResource.res_UnableToCreateVMForDongle_0, license.Id));
            }

            return licenseViewModel;
        }

        /// <summary>
        /// Expects a license to be selected. The copy targets are every other distribution license
        /// for which HaveTheSameWacnSystemIdPairs returns true when given the selected license. The
        /// dialog gets a clone of the source license, so work in the dialog does not touch the
        /// selected license's object. Returns null when there are no targets.
        /// </summary>
        public CopyDonglesViewModel CreateCopyDonglesViewModelForSelectedLicense()
        {
            CopyDonglesViewModel viewModel = null;
            var destinationDongles = licenses.Where(x => { return (x != SelectedLicense) && x.IsDistribution && x.HaveTheSameWacnSystemIdPairs(SelectedLicense); }).ToList();
            if (destinationDongles.Count > 0)
            {
                viewModel = new CopyDonglesViewModel(dispatcher, (ILicense)SelectedLicense.License.Clone(), destinationDongles);
            }
            return viewModel;
        }

        /// <summary>
        /// Targets are found only when the selected license is a master. A target is any other
        /// master or distribution license that is valid, not corrupted, and either unprotected or
        /// authenticated. Returns null when the source is not a master or no target qualifies, so
        /// the caller can skip the dialog.
        /// </summary>
        public CopySecurityKeysViewModel CreateCopySecurityKeysViewModelForSelectedLicense()
        {
            CopySecurityKeysViewModel viewModel = null;
            IList<LicenseViewModel> compatibleLicenses = null;

            if (selectedLicense.IsMaster)
            {
                // The password test (!p || (p && a)) reduces to "not protected, or authenticated".
                compatibleLicenses = licenses.Where(x => { return (x != selectedLicense) && (x.IsMaster || x.IsDistribution) && x.IsLicenseValid && !x.IsDongleCorrupted && ((!x.IsPasswordProtected) || (x.IsPasswordProtected && x.IsAuthenticated)); }).ToList();
            }

            if ((compatibleLicenses != null) && (compatibleLicenses.Count > 0))
            {
                viewModel = new CopySecurityKeysViewModel(dispatcher, (ILicense)SelectedLicense.License.Clone(), compatibleLicenses);
            }
            return viewModel;
        }

        /// <summary>
        /// Returns null when nothing is selected. If construction throws, the error is logged and
        /// null is returned. The import mode comes from the isImportingSecurityKeys field, which
        /// OnImportSecurityKeys sets.
        /// </summary>
        public SecurityKeysPasswordsViewModel CreateSecurityKeysPasswordsViewModelForSelectedLicense(bool isImporting = false)
        {
            SecurityKeysPasswordsViewModel viewModel = null;
            var targetLicense = selectedLicense;
            try
            {
                if (targetLicense != null)
                {
                    viewModel = new SecurityKeysPasswordsViewModel(dispatcher, SelectedLicense, isImportingSecurityKeys);
                }
            }
            catch
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, StringsResource.res_UnableToCreateCreateSecKeysPswdsVM, targetLicense.Id));
            }

            return viewModel;
        }

        /// <summary>
        /// Builds the password view model for the admin password change with import mode off. It
        /// returns null on no selection or on failure, like the creation variant.
        /// </summary>
        public SecurityKeysPasswordsViewModel ChangeSecurityKeysAdminPasswordsViewModelForSelectedLicense()
        {
            SecurityKeysPasswordsViewModel viewModel = null;
            var targetLicense = SelectedLicense;
            try
            {
                if (targetLicense != null)
                {
                    viewModel = new SecurityKeysPasswordsViewModel(dispatcher, SelectedLicense, false);
                }
            }
            catch
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, StringsResource.res_UnableToCreateChangeSecKeysPswdsVM, targetLicense.Id));
            }

            return viewModel;
        }

        /// <summary>
        /// Works like the admin variant and uses the same log message on failure. Import mode is
        /// off.
        /// </summary>
        public SecurityKeysPasswordsViewModel ChangeSecurityKeysUserPasswordsViewModelForSelectedLicense()
        {
            SecurityKeysPasswordsViewModel viewModel = null;
            var targetLicense = selectedLicense;
            try
            {
                if (targetLicense != null)
                {
                    viewModel = new SecurityKeysPasswordsViewModel(dispatcher, SelectedLicense, false);
                }
            }
            catch
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, StringsResource.res_UnableToCreateChangeSecKeysPswdsVM, targetLicense.Id));
            }

            return viewModel;
        }

        /// <summary>
        /// After Dispose(true) has run, the finalizer is no longer needed, so it is suppressed.
        /// </summary>
        public void Dispose()
        {
            // Call the private Dispose(bool) helper and indicate
            // that we are explicitly disposing
            this.Dispose(true);

            // Tell the garbage collector not to call the finalizer,
            // since all the resources this instance holds have been released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposed is set first, so a second call does nothing. The dongle event handlers also
        /// read this flag before queuing work. The manager's events are unhooked before it is
        /// disposed, so it cannot call back into a half-released object. When called from the
        /// finalizer (disposing false), no managed objects are touched.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

                // Perform cleanup of managed resources if explicitly disposing
                if (disposing)
                {
                    if (licenseManager != null)
                    {
                        licenseManager.DongleAdded -= licenseManager_DongleAdded;
                        licenseManager.DongleRemoved -= licenseManager_DongleRemoved;

                        licenseManager.Dispose();
                        licenseManager = null;
                    }
                    if (dongleWriteWorker != null)
                    {
                        dongleWriteWorker.Dispose();
                        dongleWriteWorker = null;
                    }
                }
            }
        }

        public ICommand DongleCancelCommand
        {
            get
            {
                if (dongleCancelCommand == null)
                {
                    dongleCancelCommand = new RelayCommand(OnDongleCancel, OnCanDongleCancel);
                }
                return dongleCancelCommand;
            }
        }

        public ICommand DongleCopyCommand
        {
            get
            {
                if (dongleCopyCommand == null)
                {
                    dongleCopyCommand = new RelayCommand(OnDongleCopy, OnCanDongleCopy);
                }
                return dongleCopyCommand;
            }
        }

        public ICommand DongleEraseCommand
        {
            get
            {
                if (dongleEraseCommand == null)
                {
                    dongleEraseCommand = new RelayCommand(OnDongleErase, OnCanDongleErase);
                }
                return dongleEraseCommand;
            }
        }

        public ICommand DongleWriteCommand
        {
            get
            {
                if (dongleWriteCommand == null)
                {
                    dongleWriteCommand = new RelayCommand(OnDongleWrite, OnCanDongleWrite);
                }
                return dongleWriteCommand;
            }
        }

        public ICommand DongleWriteAllCommand
        {
            get
            {
                if (dongleWriteAllCommand == null)
                {
                    dongleWriteAllCommand = new RelayCommand(OnDongleWriteAll, OnCanDongleWriteAll);
                }
                return dongleWriteAllCommand;
            }
        }

        /// <summary>
        /// Runs on a worker thread. The result starts as false, so a state change or an exception
        /// leaves no success value behind. The license is re-read from the dongle before writing,
        /// and the write goes ahead only if CanProceedWithWrite still holds. It uses whatever
        /// SelectedLicense is when the worker runs.
        /// </summary>
        private void dongleWriteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = false;

            // Attempt to refresh selected license status from what's written on the dongle
            SelectedLicense.RefreshStateFromDongle();
            if (SelectedLicense.CanProceedWithWrite)
            {
                // WriteAllDongleSettingsFor returns whether the write succeeded. That bool becomes
                // the Result the completion handler casts.
                e.Result = LicenseManager.WriteAllDongleSettingsFor(SelectedLicense.License);
            }
            else
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, "Unable to write to dongle {0} because its state has changed.", SelectedLicense.Id));
            }
        }

        /// <summary>
        /// Handles the end of a dongle write. When the worker was started from the UI thread, as
        /// OnDongleWrite does through a command, this handler runs on that thread.
        /// </summary>
        private void dongleWriteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool success = false;
                // Result is read only in the else branch, because reading it after the worker
                // threw would rethrow the error instead of returning a value.
                if (e.Error != null)
                {
                    TinyLog.Singleton.LogError(string.Format("Unhandled exception when writing to dongle:{0}{1}", Environment.NewLine, e.Error.ToString()));
                }
                else
                {
                    success = (bool)e.Result;
                    if (success)
                    {
                        SelectedLicense.ApplyWrite();
                    }
                }
                // A thrown exception and a false write result both end up here, so the user sees
                // one "unable to write" message in either case.
                if (!success)
                {
                    RaiseRequestShowMessageBox(string.Format("Unable to write to \"{0}\" ({1}).", SelectedLicense.Name, SelectedLicense.Id), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                // In finally, so the busy flag is cleared and the command states are re-checked
                // even if ApplyWrite or the message box throws.
                IsWritingToSelected = false;
                CommandManager.InvalidateRequerySuggested();
            }

            // We've just given ourselves a reason to need a refresh
            SelectedLicense.Refresh();
        }

        /// <summary>
        /// Creates the storage folder only when it is missing. The new folder gets two explicit
        /// allow rules that are inherited by subfolders and files (ContainerInherit | ObjectInherit
        /// with PropagationFlags.None). The access rules are set only when the folder is created,
        /// so an existing folder keeps the access rules it already has.
        /// </summary>
        private static void EnsureAccessPolicyDirectoryExists()
        {
            // Make sure we have write permissions on APs folder
            if (!System.IO.Directory.Exists(storageDirectory))
            {
                DirectorySecurity directorySecurity = new DirectorySecurity();

                // Grants the built-in Administrators group full control.
                FileSystemAccessRule accessRule = new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);
                directorySecurity.AddAccessRule(accessRule);

                // Grants the built-in Users group reading, writing, appending, executing,
                // attribute and extended-attribute access, deleting, and reading permissions.
                // ChangePermissions and TakeOwnership are not in the list, so members cannot alter
                // the folder's security.
                accessRule = new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                    FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile | FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);

                directorySecurity.AddAccessRule(accessRule);
                System.IO.Directory.CreateDirectory(storageDirectory, directorySecurity);
            }

            // Create our folder for storing AP files
            if (!System.IO.Directory.Exists(apStorageDirectory))
            {
                // The Policies subfolder is created without its own security object, so it takes
                // the inheritable rules of its parent.
                System.IO.Directory.CreateDirectory(apStorageDirectory);
            }
        }

        public ICommand EraseSecurityKeysCommand
        {
            get
            {
                if (eraseSecurityKeysCommand == null)
                {
                    eraseSecurityKeysCommand = new RelayCommand(OnEraseSecurityKeys, OnCanEraseSecurityKeys);
                }
                return eraseSecurityKeysCommand;
            }
        }

        public ICommand LicenseExportCommand
        {
            get
            {
                if (licenseExportCommand == null)
                {
                    licenseExportCommand = new RelayCommand(OnLicenseExport, OnCanLicenseExport);
                }
                return licenseExportCommand;
            }
        }

        public ICommand LicenseImportCommand
        {
            get
            {
                if (licenseImportCommand == null)
                {
                    licenseImportCommand = new RelayCommand(OnLicenseImport, OnCanLicenseImport);
                }
                return licenseImportCommand;
            }
        }

        /// <summary>
        /// Forces a full collection and waits for pending finalizers to finish. It is called just
        /// before policy files are deleted or written.
        /// </summary>
        private static void FlushGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// A license can be updated when it is valid, its dongle is not corrupted, the demo has not
        /// expired, it is not locked, and it is unprotected or authenticated. The multiple-licenses
        /// update command is enabled only if this returns at least one license.
        /// </summary>
        public IList<LicenseViewModel> GetUpdatableLicenses()
        {
            var updatableLicenses = Licenses.Where(x => { return x.IsLicenseValid && !x.IsDongleCorrupted && !x.IsDemoExpired && !x.IsLocked && ((!x.IsPasswordProtected) || (x.IsAuthenticated)); }).ToList();

            return updatableLicenses;
        }

        /// <summary>
        /// Only editable policies count, so changes on non-editable ones never mark the policies as
        /// unsaved. The flag is re-raised whenever a child policy's HasChanges changes.
        /// </summary>
        public bool HasAccessPolicyChanges
        {
            get
            {
                return null != policies.FirstOrDefault(x => { return x.IsEditable && x.HasChanges; });
            }
        }

        public bool HasAccessPolicyErrors
        {
            get
            {
                return null != policies.FirstOrDefault(x => { return x.IsEditable && x.HasErrors; });
            }
        }

        /// <summary>
        /// Corrupted dongles are left out, so changes on them do not count as pending license
        /// changes.
        /// </summary>
        public bool HasLicenseChanges
        {
            get
            {
                return null != licenses.FirstOrDefault(x => { return !x.IsDongleCorrupted && x.HasChanges; });
            }
        }

        /// <summary>
        /// True when any license has assigned policies with unsaved edits. OnDongleWrite and
        /// OnDongleWriteAll check the same condition before writing.
        /// </summary>
        public bool HasLicenseAccessPolicyAssignmentWithChanges
        {
            get
            {
                return null != licenses.FirstOrDefault(x => { return x.HasAccessPolicyAssignmentWithChanges; });
            }
        }

        /// <summary>
        /// Only editable licenses are checked for errors.
        /// </summary>
        public bool HasLicenseErrors
        {
            get
            {
                return null != licenses.FirstOrDefault(x => { return x.IsEditable && x.HasErrors; });
            }
        }

        public ICommand InstallUpdateLicenseCommand
        {
            get
            {
                if (installUpdateLicenseCommand == null)
                {
                    installUpdateLicenseCommand = new RelayCommand(OnInstallUpdateLicense, OnCanInstallUpdateLicense);
                }
                return installUpdateLicenseCommand;
            }
        }

        /// <summary>
        /// Shows "update" when the selected license object is valid and "install" otherwise,
        /// including when nothing is selected. This matches the branch taken in
        /// OnInstallUpdateLicense. The SelectedLicense setter raises a change for this text.
        /// </summary>
        public string InstallUpdateLicenseText
        {
            get
            {
                string retVal = StringsResource.res_InstallLicense;
                if ((SelectedLicense != null) && (SelectedLicense.License.IsValid))
                {
                    retVal = StringsResource.res_UpdateLicense;
                }
                return retVal;
            }
        }

        public bool IsAccessPolicyEditable
        {
            get
            {
                bool isEditable = false;
                if (SelectedAccessPolicy != null)
                {
                    isEditable = SelectedAccessPolicy.IsEditable;
                }
                return isEditable;
            }
        }

        /// <summary>
        /// Has no change notification. It is set by OnImportSecurityKeys and can be cleared by the
        /// view after the import dialog.
        /// </summary>
        public bool IsImportingSecurityKeys
        {
            get
            {
                return isImportingSecurityKeys;
            }

            set
            {
                isImportingSecurityKeys = value;
            }
        }

        /// <summary>
        /// False when nothing is selected, otherwise the selected license's own IsEditable. The
        /// SelectedLicense setter raises a change for it.
        /// </summary>
        public bool IsLicenseEditable
        {
            get
            {
                bool isEditable = false;
                if (SelectedLicense != null)
                {
                    isEditable = SelectedLicense.IsEditable;
                }
                return isEditable;
            }
        }

        public bool IsLicenseSelected
        {
            get
            {
                return SelectedLicense != null;
            }
        }

        public bool IsValidLicenseSelected
        {
            get
            {
                return SelectedLicense != null && SelectedLicense.IsLicenseValid;
            }
        }

        /// <summary>
        /// Raises a change on every set. OnDongleWrite sets it before starting the worker, and the
        /// completion handler clears it in its finally block.
        /// </summary>
        public bool IsWritingToSelected
        {
            get
            {
                return isWritingToSelected;
            }
            set
            {
                isWritingToSelected = value;
                RaisePropertyChanged("IsWritingToSelected");
            }
        }

        public ObservableCollection<LicenseViewModel> Licenses
        {
            get { return licenses; }
        }

        /// <summary>
        /// The manager's events are not assumed to arrive on the UI thread, so the work is queued
        /// on the dispatcher. Everything inside touches the bound licenses collection and must run
        /// there. Exceptions are logged instead of escaping the dispatcher callback.
        /// </summary>
        private void licenseManager_DongleAdded(object sender, LicenseEventArgs e)
        {
            if (disposed == false)
            {
                dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    try
                    {
                        LicenseViewModel licenseViewModel = CreateLicenseViewModel(e.License);
                        if (licenseViewModel != null)
                        {
                            // This will update the view since it's bound to this UI thread and the licenses collection.
                            licenses.Add(licenseViewModel);

                            // If we added a Master dongle, we need to reload the grid binding.
                            if (e.License.LicenseType == AACComponent.LicenseType.Master)
                            {
                                if (SelectedLicense != null)
                                {
                                    // A distribution license's form depends on whether a
                                    // compatible master exists (IsCompatibleMasterAvailable feeds
                                    // the password checks), so a newly arrived master makes the
                                    // selected distribution form rebind.
                                    if (SelectedLicense.IsDistribution)
                                    {
                                        // Refresh the form only, since we know nothing changed.
                                        RefreshSelectedLicense();
                                    }
                                }
                            }

                            // Now, recheck errors and changes flags on all distribution licenses.
                            foreach (LicenseViewModel l in licenses.Where(x => x.IsDistribution).ToList())
                            {
                                // Called on every distribution license, because the master just
                                // added can change what each of them may show.
                                l.UpdateRevealErrorsAndChanges();
                            }
                            // Device changes do not pass through WPF input, so the command states
                            // are re-checked here explicitly.
                            CommandManager.InvalidateRequerySuggested();
                        }
                    }
                    catch (Exception ex)
                    {
                        TinyLog.Singleton.LogError(string.Format("Error while adding license to internal list:{0}{1}", Environment.NewLine, ex.ToString()));
                    }
                }));
            }
        }

        /// <summary>
        /// Also queued on the dispatcher. The license is matched by Id, not by reference, because
        /// the manager may report a different object for the same dongle. Policies bound to the
        /// removed license are dropped, then the distribution licenses and the selected form are
        /// refreshed. The view model is disposed last.
        /// </summary>
        private void licenseManager_DongleRemoved(object sender, LicenseEventArgs e)
        {
            if (disposed == false)
            {
                dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate ()
                {
                    try
                    {
                        // Find the license by id, even if it's not the same actually "found" license that was removed.
                        LicenseViewModel licenseViewModel = licenses.FirstOrDefault(x => { return x.Id == e.License.Id; });
                        if (licenseViewModel != null)
                        {
                            // Remove the license from licenses
                            licenses.Remove(licenseViewModel);

                            // Remove policies not matching any license
                            policies.SuspendCollectionChangedNotifications();
                            try
                            {
                                for (int i = 0; i < policies.Count; i++)
                                {
                                    AccessPolicyViewModel apViewModel = policies[i];
                                    if (apViewModel.License != null)
                                    {
                                        if (apViewModel.License.Id == licenseViewModel.Id)
                                        {
                                            // RemoveAt(i--) keeps the index on the element that
                                            // moves into the freed slot. For example, with [A
                                            // bound, B], A is removed at i = 0, i becomes -1 and
                                            // then 0 again, so B is still checked.
                                            policies.RemoveAt(i--);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // In finally, so notifications resume even if a removal throws.
                                policies.ResumeCollectionChangedNotifications(true);
                            }

                            // Now, recheck errors and changes flags on all distribution licenses.
                            foreach (LicenseViewModel l in licenses.Where(x => x.IsDistribution).ToList())
                            {
                                l.UpdateRevealErrorsAndChanges();
                            }

                            // Removing a master can change what the selected distribution license
                            // may show, just as adding one can.
                            if (licenseViewModel.IsMaster == true)
                            {
                                if (SelectedLicense != null)
                                {
                                    if (SelectedLicense.IsDistribution)
                                    {
                                        // Refresh the form only, since we know nothing changed.
                                        RefreshSelectedLicense();
                                    }
                                }
                            }

                            // Disposed only after its Id and IsMaster have been read above.
                            licenseViewModel.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        TinyLog.Singleton.LogError(string.Format("Error while removing license from internal list:{0}{1}", Environment.NewLine, ex.ToString()));
                    }
                }));
            }
        }

        /// <summary>
        /// Turns child license changes into the aggregate flags. It also refreshes the selected
        /// form or policy when the change affects what they show. Properties not listed are
        /// ignored.
        /// </summary>
        private void LicenseViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HasChanges":
                    RaisePropertyChanged("HasLicenseChanges");

                    // If we modified the license then the modifications are also applied to the SelectedAccessPolicy.
                    if ((SelectedAccessPolicy != null) && (SelectedAccessPolicy.AccessPolicySource == AccessPolicyViewModelSource.Dongle) && (SelectedAccessPolicy.LicenseViewModel == SelectedLicense))
                    {
                        // Refresh SelectedAccessPolicy to grey out the editor controls if needed
                        RefreshSelectedAccessPolicy();
                    }
                    break;
                case "HasErrors":
                    RaisePropertyChanged("HasLicenseErrors");
                    break;
                case "HasAccessPolicyAssignmentWithChanges":
                    RaisePropertyChanged("HasLicenseAccessPolicyAssignmentWithChanges");
                    break;
                // Refresh selected license if something relevant changed.
                case "IsAuthenticated":
                case "IsEditable":
                    // Refreshes only when the sender is the selected license, compared by
                    // reference. Changes on other licenses are not shown in the form.
                    if (SelectedLicense == sender)
                    {
                        RefreshSelectedLicense();
                    }
                    break;
                case "CanRevealErrorsAndChanges":
                    // If Distribution licenses are now supported, we show SelectedAccessPolicy. If fails, then reset it.
                    if (SelectedAccessPolicy != null && !SelectedAccessPolicy.CanShow)
                    {
                        SelectedAccessPolicy = null;
                    }

                    // Now, recheck errors and changes flags on all distribution licenses.
                    if (SelectedLicense == sender)
                    {
                        // Only a selected master causes the distribution licenses to be
                        // re-checked, because they depend on its state.
                        if (SelectedLicense.IsMaster)
                        {
                            foreach (LicenseViewModel l in licenses.Where(x => x.IsDistribution).ToList())
                            {
                                l.UpdateRevealErrorsAndChanges();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebinds the form only when the request comes from the selected license. Requests from
        /// other licenses are ignored here.
        /// </summary>
        private void LicenseViewModel_RequestRefreshLicense(object sender, EventArgs e)
        {
            var licenseViewModel = sender;
            if (licenseViewModel == SelectedLicense)
            {
                RefreshSelectedLicense();
            }
        }

        /// <summary>
        /// May be raised off the UI thread, so every UI update checks the dispatcher and queues the
        /// work if needed. A PC license is re-read by the manager and copied from its original. A
        /// dongle license is read again and swapped in, and if that read returns null the view
        /// model keeps its current license object. When queued, the update is scheduled before the
        /// form refresh at the same priority, so the refresh sees the new data.
        /// </summary>
        private void LicenseViewModel_RequestReloadLicense(object sender, EventArgs e)
        {
            var licenseViewModel = sender as LicenseViewModel;
            if (licenseViewModel != null)
            {
                // PC license is the only one to check Filesystem (the rest reads directly from the dongle)
                if (licenseViewModel.License.LicenseType == LicenseType.PC)
                {
                    licenseManager.RefreshPCLicense();
                    if (!dispatcher.CheckAccess())
                    {
                        dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            // This is the PC license, use the original
                            licenseViewModel.UpdateLicenseFromOriginal();
                            licenseViewModel.RefreshName();
                        }));
                    }
                    else
                    {
                        // This is the PC license, use the original
                        licenseViewModel.UpdateLicenseFromOriginal();
                        licenseViewModel.RefreshName();
                    }
                }
                else
                {
                    // Static call that reads the license info straight from the dongle with the
                    // given id and type.
                    ILicense license = LicenseManager.ReadLicenseInfo(licenseViewModel.Id, licenseViewModel.License.LicenseType, false);
                    if (license != null)
                    {
                        if (!dispatcher.CheckAccess())
                        {
                            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                // This is a WSGK/WSMK/WSDK dongle, create a new license object
                                licenseViewModel.UpdateLicense(license);
                                licenseViewModel.RefreshName();
                            }));
                        }
                        else
                        {
                            // This is a WSGK/WSMK/WSDK dongle, create a new license object
                            licenseViewModel.UpdateLicense(license);
                            licenseViewModel.RefreshName();
                        }
                    }
                }

                // A reloaded master can change how distribution forms look, so the form is
                // refreshed then too, not only when the reloaded license is selected.
                if ((licenseViewModel == SelectedLicense) || (licenseViewModel.IsMaster == true))
                {
                    if (!dispatcher.CheckAccess())
                    {
                        dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            RefreshSelectedLicense();
                        }));
                    }
                    else
                    {
                        RefreshSelectedLicense();
                    }
                }
            }
        }

        private void LicenseViewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            e.Result = RaiseRequestShowMessageBox(e.Message, e.Buttons, e.Image);
        }

        /// <summary>
        /// Passes the child's policy-selection change on as
        /// SelectedLicenseSelectedAccessPolicyChanged.
        /// </summary>
        void LicenseViewModel_SelectedAccessPolicyChanged(object sender, EventArgs e)
        {
            RaiseSelectedLicenseSelectedAccessPolicyChanged();
        }

        /// <summary>
        /// Every file in the Policies folder is passed to LoadFrom, with no filter on extension.
        /// Files that give null are skipped silently. Handlers are hooked before a policy is added,
        /// so its first name check already finds this object.
        /// </summary>
        private void LoadAccessPolicies()
        {
            if (System.IO.Directory.Exists(apStorageDirectory))
            {
                foreach (string fileName in System.IO.Directory.GetFiles(apStorageDirectory))
                {
                    AccessPolicyViewModel policyViewModel = AccessPolicyViewModel.LoadFrom(fileName);
                    if (policyViewModel != null)
                    {
                        AddAccessPolicyViewModelEventHandlers(policyViewModel);
                        policies.Add(policyViewModel);
                    }
                }
            }
        }

        /// <summary>
        /// Gives other code access to the shared logger without referring to it directly.
        /// </summary>
        public void LogError(string message)
        {
            TinyLog.Singleton.LogError(message);
        }

        /// <summary>
        /// Expects a selected policy. Cancel discards the pending edits. The selection is then
        /// cleared and restored so the form rebinds to the reverted values. Names are revalidated
        /// because the old name may clash or stop clashing. If the reverted policy has no errors,
        /// its file is written back if it is missing.
        /// </summary>
        private void OnAccessPolicyCancel(object obj)
        {
            SelectedAccessPolicy.Cancel();

            // Force refresh of the form, since we know nothing changed. 
            // Trick to rebind the form (we close and reopen the "file" in the UI).
            var ap = SelectedAccessPolicy;
            SelectedAccessPolicy = null;
            SelectedAccessPolicy = ap;

            ValidateAccessPolicyNames();

            // The resume call passes true, the same flag used after every policy change in this
            // class.
            policies.ResumeCollectionChangedNotifications(true);

            if (!ap.HasErrors)
            {
                ap.EnsureSavedFileIsPresent(apStorageDirectory);
            }
        }

        /// <summary>
        /// Copies the pending policy, with its unsaved edits, into a new editable custom policy.
        /// SelectedLicense is cleared around the Add and then restored, which runs the whole setter
        /// again, including CheckDongleAuthentication, once the new policy is in the list.
        /// </summary>
        private void OnAccessPolicyCopy(object obj)
        {
            AccessPolicyViewModel pendingPolicy = new AccessPolicyViewModel((IAccessPolicy)SelectedAccessPolicy.PendingPolicy.Clone(), AccessPolicyViewModelSource.Custom, true);
            AddAccessPolicyViewModelEventHandlers(pendingPolicy);

            var selectLicense = SelectedLicense;

            SelectedLicense = null;

            policies.Add(pendingPolicy);

            SelectedLicense = selectLicense;

            SelectedAccessPolicy = pendingPolicy;

            // Assigns the property its own value so its setter runs for the new copy, just as the
            // Name self-assignment below runs name validation.
            pendingPolicy.IsIdenSetEditAllowed = pendingPolicy.IsIdenSetEditAllowed;

            // Validate to set error messages
            pendingPolicy.Name = pendingPolicy.Name;

            RaiseAccessPolicyCreated();
        }

        /// <summary>
        /// Shows one of two confirmations, depending on whether any license IsAffectedByDelete for
        /// this policy. Either answer of Yes leads to the same delete routine, and No leaves
        /// everything unchanged.
        /// </summary>
        private void OnAccessPolicyDelete(object obj)
        {
            // Because applying an assigned AP to a license of a different product key level doesn't make sense, we only check if selectedAccessPolicy is still
            // used by any compatible licenses (same WSGK/WSMK/WSDK).
            if (licenses.FirstOrDefault(x => x.IsAffectedByDelete(SelectedAccessPolicy)) != null)
            {
                if (MessageBoxResult.Yes == RaiseRequestShowMessageBox(string.Format(StringsResource.res_AccessPolicyDeleteInUse, Environment.NewLine), MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    OnAccessPolicyDelete();
                }
            }
            else if (MessageBoxResult.Yes == RaiseRequestShowMessageBox(StringsResource.res_AccessPolicyDeleteQuery, MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
                OnAccessPolicyDelete();
            }
        }

        /// <summary>
        /// Deletes the selected policy. The file is removed first, then license references are
        /// cleared and the policy is dropped from the list. After that, any custom policy that is
        /// valid, unchanged and has the same name (ignoring case) is saved again. Example: with
        /// "Alpha" and "alpha" clashing, deleting one clears the other's error, and its file is
        /// written. On an exception, the steps already done stay done and the user is told.
        /// </summary>
        private void OnAccessPolicyDelete()
        {
            try
            {
                FlushGC();

                // Delete from storage
                SelectedAccessPolicy.Delete(apStorageDirectory);

                // Reset references
                foreach (var license in licenses)
                {
                    // Each license clears its references to the policy before it leaves the list,
                    // so no license keeps pointing to a deleted policy.
                    license.UpdateAccessPolicyReferencesForDelete(SelectedAccessPolicy);
                }

                var apViewModel = SelectedAccessPolicy;

                // Determine which AP will be selected (remember the selected AP maybe a "clone" of from the list)
                selectedAccessPolicy = null;

                // The field, not the property, was cleared just above, so no selection change
                // notification is raised. apViewModel still holds the reference needed for this
                // Remove and for the name match below.
                policies.Remove(apViewModel);

                ValidateAccessPolicyNames();


                foreach (var policy in policies)
                {
                    if ((policy.AccessPolicySource == AccessPolicyViewModelSource.Custom) && (policy.HasErrors == false) && (policy.HasChanges == false))
                    {
                        if (string.Compare(apViewModel.Name, policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            policy.Save(apStorageDirectory);
                        }
                    }
                }

                // Update flags
                RaisePropertyChanged("HasAccessPolicyChanges");
                RaisePropertyChanged("HasAccessPolicyErrors");

            }
            catch (Exception ex)
            {
                RaiseRequestShowMessageBox(StringsResource.res_AccessPolicyCannotBeDeleted, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                TinyLog.Singleton.LogError("Unable to delete access policy.");
                TinyLog.Singleton.LogException(ex);
            }
        }

        /// <summary>
        /// Creates a restricted custom policy with the first free default name. The suffix uses
        /// format D3, so names run "New Access Policy 001", "002" and so on, and past 999 the
        /// number simply gets longer. If 001 and 002 are taken, in any letter case, the loop stops
        /// at 003.
        /// </summary>
        private void OnAccessPolicyNew(object obj)
        {
            // Create a new pending policy and switch the AP form to edit it
            AccessPolicyViewModel pendingPolicy = new AccessPolicyViewModel(AccessPolicyFactory.CreateRestricted(), AccessPolicyViewModelSource.Custom, true);
            AddAccessPolicyViewModelEventHandlers(pendingPolicy);
            int suffix = 1;
            string name;
            do
            {
                name = string.Format("New Access Policy {0:D3}", suffix++);
            } while (!AccessPolicyViewModel_IsNameUnique(name, null));
            pendingPolicy.Name = name;
            policies.Add(pendingPolicy);
            SelectedAccessPolicy = pendingPolicy;

            // Runs the setter with the current value, so the new policy's edit permission state is
            // set up as it is for copies.
            pendingPolicy.IsIdenSetEditAllowed = pendingPolicy.IsIdenSetEditAllowed;

            RaiseAccessPolicyCreated();
        }

        /// <summary>
        /// obj is either a policy passed in by save-all or by a dongle write, or the command
        /// parameter. Anything that is not an AccessPolicyViewModel, including null, makes it save
        /// the selected policy.
        /// </summary>
        private void OnAccessPolicySave(object obj)
        {
            // This call can overload from two different sources

            AccessPolicyViewModel policy = obj as AccessPolicyViewModel;
            if (policy == null)
            {
                policy = SelectedAccessPolicy;
            }

            FlushGC();

            // Apply pending policy to main policy (also updates the summary leaving the form empty which useful when saving many APs)
            policy.Apply(apStorageDirectory);

            // Save as a file on disk
            policy.Save(apStorageDirectory);

            // After updating one AP, check if assigned to any license
            foreach (var license in licenses)
            {
                // Saving one policy can change whether any license's assigned policies still have
                // unsaved edits, so every license re-checks its assignments.
                license.RefreshAccessPolicyAssignments();
            }

            policies.ResumeCollectionChangedNotifications(true);
        }

        /// <summary>
        /// ToList takes a snapshot first, so saving one policy cannot change which policies this
        /// loop visits.
        /// </summary>
        private void OnAccessPolicySaveAll(object obj)
        {
            foreach (var pending in policies.Where(x => x.CanApply).ToList())
            {
                OnAccessPolicySave(pending);
            }
        }

        private void OnActivateLicenseForAnotherPC(object obj)
        {
            RaiseRequestPromptForPCLicenseToActivate();
        }

        /// <summary>
        /// Each of these checks returns false when nothing is selected and otherwise defers to the
        /// selected policy's own flag.
        /// </summary>
        private bool OnCanAccessPolicyCancel(object obj)
        {
            return (SelectedAccessPolicy != null) && SelectedAccessPolicy.CanCancel;
        }

        private bool OnCanAccessPolicyCopy(object obj)
        {
            return (SelectedAccessPolicy != null) && SelectedAccessPolicy.CanCopy;
        }

        private bool OnCanAccessPolicyDelete(object obj)
        {
            // Deleting requires an editable policy, so policies that are not editable cannot be
            // deleted through this command.
            return (SelectedAccessPolicy != null && SelectedAccessPolicy.IsEditable);
        }

        private bool OnCanAccessPolicySave(object obj)
        {
            return (SelectedAccessPolicy != null) && SelectedAccessPolicy.CanApply;
        }

        private bool OnCanAccessPolicySaveAll(object obj)
        {
            return null != policies.FirstOrDefault(x => { return x.CanApply; });
        }

        /// <summary>
        /// Requires a valid license whose demo has not expired. An unlocked license qualifies when
        /// it is protected or not a distribution. An unprotected distribution needs a compatible
        /// master. A locked license qualifies only as a distribution with a compatible master. For
        /// example, a locked master gives false and a locked distribution next to its master gives
        /// true.
        /// </summary>
        private bool OnCanConfigurePassword(object obj)
        {
            bool retVal = false;
            if (selectedLicense != null)
            {
                if (selectedLicense.IsLicenseValid && !selectedLicense.IsDemoExpired)
                {
                    if (!selectedLicense.IsLocked)
                    {
                        if (selectedLicense.IsPasswordProtected)
                        {
                            retVal = true;
                        }
                        else if (selectedLicense.IsDistribution)
                        {
                            retVal = selectedLicense.IsCompatibleMasterAvailable;
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                    else if (selectedLicense.IsDistribution && selectedLicense.IsCompatibleMasterAvailable)
                    {
                        retVal = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Starts from master, not corrupted, demo not expired and not locked. For a protected
        /// license, the result is replaced by IsAuthenticated. It then also requires security-key
        /// admin authentication. The admin and user password checks below follow the same shape.
        /// </summary>
        public bool OnCanChangeSecurityKeysPasswords(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = SelectedLicense.IsMaster && !SelectedLicense.IsDongleCorrupted && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked;
                if (selectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }

            if (retVal)
            {
                retVal = selectedLicense.IsSecurityKeysAdminAuthenticated;
            }

            return retVal;
        }

        public bool OnCanChangeSecurityKeysAdminPassword(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = SelectedLicense.IsMaster && !SelectedLicense.IsDongleCorrupted && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked;
                if (selectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }

            if (retVal)
            {
                retVal = selectedLicense.IsSecurityKeysAdminAuthenticated;
            }

            return retVal;
        }

        /// <summary>
        /// Unlike the admin variant, this one has no master requirement, so a non-master license
        /// can change the user password once admin-authenticated.
        /// </summary>
        public bool OnCanChangeSecurityKeysUserPassword(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = !SelectedLicense.IsDongleCorrupted && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked;
                if (selectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }

            if (retVal)
            {
                retVal = selectedLicense.IsSecurityKeysAdminAuthenticated;
            }
            return retVal;
        }

        /// <summary>
        /// Beyond the health and password checks, the selected master must already hold security
        /// keys and be admin-authenticated before keys can be copied.
        /// </summary>
        public bool OnCanCopySecurityKeys(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = SelectedLicense.IsMaster && !SelectedLicense.IsDongleCorrupted && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked;
                if (SelectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }

            if (retVal)
            {
                retVal = selectedLicense.HasSecurityKeys && selectedLicense.IsSecurityKeysAdminAuthenticated;
            }

            return retVal;
        }

        private bool OnCanDongleCancel(object obj)
        {
            return (SelectedLicense != null) && SelectedLicense.CanCancel;
        }

        private bool OnCanDongleCopy(object obj)
        {
            return (SelectedLicense != null) && SelectedLicense.CanCopy;
        }

        /// <summary>
        /// CanWrite is a method on the license, so each check calls it again.
        /// </summary>
        private bool OnCanDongleWrite(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = SelectedLicense.CanWrite();
            }
            return retVal;
        }

        /// <summary>
        /// True when at least one license reports CanWrite. OnDongleWriteAll uses the same filter
        /// to pick what to write.
        /// </summary>
        private bool OnCanDongleWriteAll(object obj)
        {
            int count = licenses.Where(x => { return x.CanWrite(); }).Count();

            return count > 0;
        }

        /// <summary>
        /// Erasing a dongle needs only a valid license that has a dongle. No password or lock state
        /// is checked here.
        /// </summary>
        private bool OnCanDongleErase(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                if (selectedLicense.IsLicenseValid && selectedLicense.HasDongle)
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same health and password logic as the other security-key checks, with the added
        /// needs of a dongle and existing security keys.
        /// </summary>
        private bool OnCanEraseSecurityKeys(object obj)
        {
            bool retVal = false;
            if (selectedLicense != null)
            {
                retVal = selectedLicense.IsLicenseValid && selectedLicense.HasDongle && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked && !SelectedLicense.IsDongleCorrupted;
                if (selectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }

            if (retVal)
            {
                retVal = selectedLicense.HasSecurityKeys;
            }

            return retVal;
        }

        /// <summary>
        /// License validity is not required, because the same command also installs a license where
        /// none is valid. For a protected license, the result is replaced by IsAuthenticated.
        /// </summary>
        private bool OnCanInstallUpdateLicense(object obj)
        {
            bool retVal = false;
            if (SelectedLicense != null)
            {
                retVal = !SelectedLicense.IsDongleCorrupted && !SelectedLicense.IsDemoExpired && !SelectedLicense.IsLocked;
                if (selectedLicense.IsPasswordProtected)
                {
                    retVal = SelectedLicense.IsAuthenticated;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Export and import work on the PC license file path, so both are enabled only for a valid
        /// license that has no dongle.
        /// </summary>
        private bool OnCanLicenseExport(object obj)
        {
            return SelectedLicense != null && SelectedLicense.IsLicenseValid && !SelectedLicense.HasDongle;
        }

        private bool OnCanLicenseImport(object obj)
        {
            return SelectedLicense != null && SelectedLicense.IsLicenseValid && !SelectedLicense.HasDongle;
        }

        /// <summary>
        /// Enabled only while admin authentication has not happened yet, since the action asks for
        /// that password.
        /// </summary>
        private bool OnCanShowSecurityKeys(object obj)
        {
            bool retVal = false;
            if (selectedLicense != null)
            {
                if (selectedLicense.IsLicenseValid && selectedLicense.HasDongle && !selectedLicense.IsSecurityKeysAdminAuthenticated)
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Enabled whenever the list holds at least one license.
        /// </summary>
        private bool OnCanViewLicenseReport(object obj)
        {
            return Licenses.Count > 0;
        }

        private bool OnCanUpdateMultipleLicenses(object obj)
        {
            return GetUpdatableLicenses().Count > 0;
        }

        /// <summary>
        /// Expects a selected license. If it is protected and authenticated, the configure dialog
        /// opens. If it is protected but not authenticated, the form is rebound, and through the
        /// SelectedLicense setter CheckDongleAuthentication may prompt for the password. If it is
        /// unprotected, the enter-password dialog is requested.
        /// </summary>
        private void OnConfigurePassword(object obj)
        {
            // Refresh state
            if (selectedLicense.IsPasswordProtected)
            {
                if (selectedLicense.IsAuthenticated)
                {
                    RaiseRequestShowConfigurePasswordDialog();
                }
                else
                {
                    RefreshSelectedLicense();
                }
            }
            else
            {
                RaiseRequestShowEnterPasswordDialog();
            }
        }

        public void OnCopySecurityKeys(object obj)
        {
            RaiseRequestShowCopySecurityKeysDialog();
        }

        /// <summary>
        /// Expects a selected license. Cancel drops pending edits, the selection is cleared and
        /// restored to rebind the form, and license notifications are resumed with true.
        /// </summary>
        private void OnDongleCancel(object obj)
        {
            SelectedLicense.Cancel();

            // Force refresh of the form, since we know nothing changed. 
            // Trick to rebind the form (we close and reopen the "file" in the UI).
            var license = SelectedLicense;
            SelectedLicense = null;
            SelectedLicense = license;

            licenses.ResumeCollectionChangedNotifications(true);
        }

        /// <summary>
        /// After the user confirms, the dongle is erased by a static manager call. The view model
        /// is reloaded from the license whether or not the erase succeeded, so the form shows what
        /// the dongle now holds, and then the outcome is reported.
        /// </summary>
        private void OnDongleErase(object obj)
        {
            if (MessageBoxResult.Yes == RaiseRequestShowMessageBox(StringsResource.res_EraseDongleWarning, MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
                RaiseRequestShowWaitCursor();

                bool isErased = LicenseManager.EraseDongleContents(selectedLicense.License);
                SelectedLicense.ReloadViewModelFromLicense();
                if (isErased == true)
                {
                    RaiseRequestShowMessageBox(StringsResource.res_DongleContentsErased, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    RaiseRequestShowMessageBox(StringsResource.res_DongleContentsNotErased, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        private void OnDongleCopy(object obj)
        {
            RaiseRequestShowCopyDongleDialog();
        }

        /// <summary>
        /// Unsaved policies assigned to the selected license are either saved first or the write is
        /// cancelled. The write itself runs on the background worker. IsWritingToSelected is set
        /// before the worker starts, and the completion handler clears it.
        /// </summary>
        private void OnDongleWrite(object obj)
        {
            // First, we check for unsaved access policy changes.
            if (SelectedLicense.HasAccessPolicyAssignmentWithChanges)
            {
                if (MessageBoxResult.Yes == RaiseRequestShowMessageBox(string.Format(StringsResource.res_SaveAccessPoliciesChangesBeforeWriteDongle, Environment.NewLine), MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    foreach (var policy in SelectedLicense.GetAccessPolicyAssignmentsWithChanges())
                    {
                        OnAccessPolicySave(policy);
                    }
                }
                else
                {
                    // We abort the operation for now, to give a chance to the user to modify policies and save them.
                    return;
                }
            }

            // Apply any pending policies, so the verification is based on what we're trying to write. 
            licenses.ResumeCollectionChangedNotifications(true);

            IsWritingToSelected = true;

            // RunWorkerAsync throws InvalidOperationException if the worker is still busy with an
            // earlier write.
            dongleWriteWorker.RunWorkerAsync();

            // This line runs as soon as the worker has started, not when the write finishes.
            SelectedLicense.IsCopyingSecurityKeys = false;
        }

        /// <summary>
        /// The dongles to write are fixed up front by CanWrite. Only those with unsaved assigned
        /// policies are used for the single save-or-abort question. The view then receives the full
        /// list through RequestWriteDongles and performs the writes.
        /// </summary>
        private void OnDongleWriteAll(object obj)
        {
            var donglesToWrite = licenses.Where(x => { return x.CanWrite(); }).ToList();

            var dongleWithAccessPolicyAssignmentWithChanges = donglesToWrite.Where(x => { return x.HasAccessPolicyAssignmentWithChanges; }).ToList();
            if (dongleWithAccessPolicyAssignmentWithChanges.Count > 0)
            {
                if (MessageBoxResult.Yes == RaiseRequestShowMessageBox(string.Format(StringsResource.res_SaveAccessPoliciesChangesBeforeWriteDongles, Environment.NewLine), MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    foreach (var license in dongleWithAccessPolicyAssignmentWithChanges)
                    {
                        foreach (var policy in license.GetAccessPolicyAssignmentsWithChanges())
                        {
                            OnAccessPolicySave(policy);
                        }
                    }
                }
                else
                {
                    // We abort the operation for now, to give a chance to the user to modify policies and save them.
                    return;
                }
            }

            licenses.ResumeCollectionChangedNotifications(true);

            // Now go do the actual writes.
            RaiseRequestWriteDongles(donglesToWrite);
        }

        /// <summary>
        /// Refuses while the license has unsaved changes. After the user confirms, it asks for the
        /// admin password and reads IsSecurityKeysAdminAuthenticated right after that request
        /// returns. So the erase happens only if authentication is complete by the time the handler
        /// returns. Either failure shows the not-erased message.
        /// </summary>
        private void OnEraseSecurityKeys(object obj)
        {
            bool isErased = false;
            if (selectedLicense.HasChanges)
            {
                RaiseRequestShowMessageBox(StringsResource.res_UnsavedChangesToDongle_SecurityKeys, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                if (MessageBoxResult.Yes == RaiseRequestShowMessageBox(StringsResource.res_EraseSecurityKeysOperationCannotBeUndone, MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    RaiseRequestShowWaitCursor();

                    RaiseRequestShowSecurityKeysAuthenticatePasswordDialog();
                    if (SelectedLicense.IsSecurityKeysAdminAuthenticated)
                    {
                        isErased = selectedLicense.EraseSecurityKeys();
                    }
                    if (isErased == true)
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_SecurityKeysErased, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_SecurityKeysNotErased, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between update and install on the same validity test as
        /// InstallUpdateLicenseText. An update with pending changes needs a Yes first, and No stops
        /// here without opening the dialog.
        /// </summary>
        private void OnInstallUpdateLicense(object obj)
        {
            if (SelectedLicense.License.IsValid)
            {
                // License is present and valid, so the command is Update
                MessageBoxResult result = MessageBoxResult.Yes;
                if (SelectedLicense.HasChanges)
                {
                    result = RaiseRequestShowMessageBox(StringsResource.res_SaveChangesBeforeUpdateLicense, MessageBoxButton.YesNo, MessageBoxImage.Question);
                }
                if (result == MessageBoxResult.Yes)
                {
                    // Go update the license of the dongle.
                    RaiseRequestShowUpdateLicenseDialog();
                }
            }
            else
            {
                // License is missing or is not valid, so the command is Install
                RaiseRequestShowInstallLicenseDialog();
            }
        }

        /// <summary>
        /// Copies the PC license file to a path the user picks, starting on the desktop with the
        /// .dlsc filter, and overwrites any existing file. A null or empty path from the dialog
        /// means the user cancelled. Copy errors are logged at debug level and shown to the user.
        /// </summary>
        private void OnLicenseExport(object obj)
        {
            string fullPathSource = LicenseManager.GetPCLicenseFilePath();
            string title = StringsResource.res_ExportLicenseFileDialogTitle;
            string fileName = System.IO.Path.GetFileName(fullPathSource);
            string defaultExt = "dlsc";
            string filter = StringsResource.res_LicenseFiles + " (*.dlsc) | *.dlsc";
            string defaultExportFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            string fullPathDestination = RaiseRequestShowSaveFileDialog(title, fileName, defaultExt, filter, defaultExportFolder);
            if (!string.IsNullOrEmpty(fullPathDestination))
            {
                try
                {
                    // Created the source file
                    System.IO.File.Copy(fullPathSource, fullPathDestination, true);
                }
                catch (Exception ex)
                {
                    TinyLog.Singleton.LogDebug(string.Format(CultureInfo.InvariantCulture, "Exception in OnLicenseExport() - {0}", ex.Message));
                    RaiseRequestShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Replaces the PC license with the chosen file, reloads the selected view model, and
        /// reports whether the imported license is valid. A cancelled dialog does nothing.
        /// Exceptions are logged and shown, and nothing after the failing step runs.
        /// </summary>
        private void OnLicenseImport(object obj)
        {
            string fullPathDestination = LicenseManager.GetPCLicenseFilePath();
            string title = StringsResource.res_ImportLicenseFileDialogTitle;
            string fileName = System.IO.Path.GetFileName(fullPathDestination);
            string defaultExt = "dlsc";
            string filter = StringsResource.res_LicenseFiles + " (*.dlsc) | *.dlsc";
            string defaultImportPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            string fullPathSource = RaiseRequestShowOpenFileDialog(title, fileName, defaultExt, filter, defaultImportPath);
            if (!string.IsNullOrEmpty(fullPathSource))
            {
                try
                {
                    // Replace the PC license
                    LicenseManager.ImportLicense(fullPathSource);

                    // Reload the license
                    SelectedLicense.ReloadViewModelFromLicense();

                    // Check if the license is correct
                    if (SelectedLicense.License.IsValid)
                    {
                        // Success
                        RaiseRequestShowMessageBox(StringsResource.res_LicenseImportSuccessful, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        SelectedLicense.Refresh();
                    }
                    else
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_ImportedLicenseNotValid, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                catch (Exception ex)
                {
                    TinyLog.Singleton.LogDebug(string.Format(CultureInfo.InvariantCulture, "Exception in OnLicenseImport() - {0}", ex.Message));

                    RaiseRequestShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        private void OnShowHelpTableOfContents(object obj)
        {
            RaiseRequestShowHelpTableOfContents();
        }

        /// <summary>
        /// Requests the admin password dialog. OnCanShowSecurityKeys enables this only before admin
        /// authentication.
        /// </summary>
        private void OnShowSecurityKeys(object obj)
        {
            RaiseRequestShowSecurityKeysAuthenticatePasswordDialog();
        }

        private void OnUpdateLicenseForAnotherPC(object obj)
        {
            RaiseRequestPromptForPCLicenseToUpdate();
        }

        private void OnUpdateMultipleLicenses(object obj)
        {
            RaiseRequestShowUpdateMultipleLicensesDialog();
        }

        private void OnViewLicenseReport(object obj)
        {
            RaiseRequestShowLicenseReportWindow();
        }

        public ObservableCollection<AccessPolicyViewModel> Policies
        {
            get { return policies; }
        }

        /// <summary>
        /// Each Raise helper checks for subscribers and invokes the event on the caller's thread,
        /// passing this object as sender.
        /// </summary>
        private void RaiseAccessPolicyCreated()
        {
            if (AccessPolicyCreated != null)
            {
                AccessPolicyCreated(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestPromptForPCLicenseToActivate()
        {
            if (RequestPromptForPCLicenseToActivate != null)
            {
                RequestPromptForPCLicenseToActivate(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestPromptForPCLicenseToUpdate()
        {
            if (RequestPromptForPCLicenseToUpdate != null)
            {
                RequestPromptForPCLicenseToUpdate(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowConfigurePasswordDialog()
        {
            if (RequestShowConfigurePasswordDialog != null)
            {
                RequestShowConfigurePasswordDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowCopyDongleDialog()
        {
            if (RequestShowCopyDongleDialog != null)
            {
                RequestShowCopyDongleDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowLicenseReportWindow()
        {
            if (RequestShowLicenseReportWindow != null)
            {
                RequestShowLicenseReportWindow(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowEnterPasswordDialog()
        {
            if (RequestShowEnterPasswordDialog != null)
            {
                RequestShowEnterPasswordDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowSecurityKeysAuthenticatePasswordDialog()
        {
            if (RequestShowSecurityKeysAuthenticatePasswordDialog != null)
            {
                RequestShowSecurityKeysAuthenticatePasswordDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowSecurityKeysEnterPasswordDialog()
        {
            if (RequestShowSecurityKeysEnterPasswordDialog != null)
            {
                RequestShowSecurityKeysEnterPasswordDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowCreateSecurityKeysPasswordsDialog()
        {
            if (RequestShowCreateSecurityKeysPasswordsDialog != null)
            {
                RequestShowCreateSecurityKeysPasswordsDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowCopySecurityKeysDialog()
        {
            if (RequestShowCopySecurityKeysDialog != null)
            {
                RequestShowCopySecurityKeysDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowChangeSecurityKeysAdminPasswordDialog()
        {
            if (RequestShowChangeSecurityKeysAdminPasswordDialog != null)
            {
                RequestShowChangeSecurityKeysAdminPasswordDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowChangeSecurityKeysUserPasswordDialog()
        {
            if (RequestShowChangeSecurityKeysUserPasswordDialog != null)
            {
                RequestShowChangeSecurityKeysUserPasswordDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowHelpTableOfContents()
        {
            if (RequestShowHelpTableOfContents != null)
            {
                RequestShowHelpTableOfContents(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowInstallLicenseDialog()
        {
            if (RequestShowInstallLicenseDialog != null)
            {
                RequestShowInstallLicenseDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowUpdateLicenseDialog()
        {
            if (RequestShowUpdateLicenseDialog != null)
            {
                RequestShowUpdateLicenseDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowUpdateMultipleLicensesDialog()
        {
            if (RequestShowUpdateMultipleLicensesDialog != null)
            {
                RequestShowUpdateMultipleLicensesDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestShowWaitCursor()
        {
            if (RequestShowWaitCursor != null)
            {
                RequestShowWaitCursor(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The list is wrapped in WriteDonglesEventArgs so the view's handler gets exactly the
        /// dongles OnDongleWriteAll chose.
        /// </summary>
        private void RaiseRequestWriteDongles(IList<LicenseViewModel> donglesToWrite)
        {
            if (RequestWriteDongles != null)
            {
                RequestWriteDongles(this, new WriteDonglesEventArgs(donglesToWrite));
            }
        }

        private void RaiseSelectedLicenseSelectedAccessPolicyChanged()
        {
            if (SelectedLicenseSelectedAccessPolicyChanged != null)
            {
                SelectedLicenseSelectedAccessPolicyChanged(this, EventArgs.Empty);
            }
        }

        private void RaiseTalkGroupIdAdded()
        {
            if (TalkGroupIdAdded != null)
            {
                TalkGroupIdAdded(this, EventArgs.Empty);
            }
        }

        private void RaiseUnitIdAdded()
        {
            if (UnitIdAdded != null)
            {
                UnitIdAdded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Setting the selection to null and back makes bindings see two changes, so the policy
        /// form rebinds even though the object is the same.
        /// </summary>
        internal void RefreshSelectedAccessPolicy()
        {
            if (SelectedAccessPolicy != null)
            {
                // Force refresh of the form, since we know nothing changed. 
                // Trick to rebind the form (we close and reopen the "file" in the UI).
                var policy = SelectedAccessPolicy;
                SelectedAccessPolicy = null;
                SelectedAccessPolicy = policy;
            }
        }

        /// <summary>
        /// Rebinds the license form the same way. Because it goes through the setter,
        /// CheckDongleAuthentication runs again and may prompt for a password. It also raises
        /// IsValidLicenseSelected, which the setter does not.
        /// </summary>
        public void RefreshSelectedLicense()
        {
            if (SelectedLicense != null)
            {
                // Force refresh of the form, since we know nothing changed. 
                // Trick to rebind the form (we close and reopen the "file" in the UI).
                var license = SelectedLicense;
                SelectedLicense = null;
                SelectedLicense = license;
                CommandManager.InvalidateRequerySuggested();
                RaisePropertyChanged("IsValidLicenseSelected");
            }
        }

        /// <summary>
        /// Writes each license that has changes and no errors, in list order, on the calling
        /// thread. It stops at the first failure, shows a message and returns false. Example: if A
        /// succeeds and B fails, A is applied, C is not attempted, and the result is false.
        /// </summary>
        public bool SaveLicenses()
        {
            foreach (LicenseViewModel license in licenses)
            {
                if (license.HasChanges && !license.HasErrors)
                {
                    if (LicenseManager.WriteAllDongleSettingsFor(license.License))
                    {
                        license.ApplyWrite();
                        // Only the selected license needs the form rebound after its write is
                        // applied.
                        if (license == SelectedLicense)
                        {
                            RefreshSelectedLicense();
                        }
                    }
                    else
                    {
                        RaiseRequestShowMessageBox(string.Format(StringsResource.res_UnableToWriteToTheDongle_0_Settings, license.Id), MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Saves editable policies that have changes and no errors. It calls Save without Apply,
        /// unlike OnAccessPolicySave.
        /// </summary>
        public void SavePolicies()
        {
            foreach (var policy in policies)
            {
                if (policy.IsEditable && policy.HasChanges && !policy.HasErrors)
                {
                    policy.Save(apStorageDirectory);
                }
            }
        }

        public AccessPolicyViewModel SelectedAccessPolicy
        {
            get
            {
                return selectedAccessPolicy;
            }
            // There is no equality check, so assigning the same policy still raises both
            // notifications. The refresh routines rely on clearing to null first.
            set
            {
                selectedAccessPolicy = value;
                RaisePropertyChanged("IsAccessPolicyEditable");
                RaisePropertyChanged("SelectedAccessPolicy");
            }
        }

        public LicenseViewModel SelectedLicense
        {
            get
            {
                return selectedLicense;
            }
            // Raises every property that depends on the selection, tells the view the selected
            // license's policy selection may have changed, then checks whether a password prompt
            // is needed. The prompt check runs on every set, including the reassignment in the
            // refresh routines.
            set
            {
                selectedLicense = value;
                RaisePropertyChanged("IsLicenseEditable");
                RaisePropertyChanged("SelectedLicense");
                RaisePropertyChanged("InstallUpdateLicenseText");
                RaisePropertyChanged("IsLicenseSelected");
                RaisePropertyChanged("SelectedLicenseHasDongle");
                RaisePropertyChanged("SelectedLicenseIsDistribution");
                RaisePropertyChanged("SelectedLicenseSupportsDistributionEditing");
                RaiseSelectedLicenseSelectedAccessPolicyChanged();
                CheckDongleAuthentication(selectedLicense);
            }
        }

        public ICommand ShowHelpTableOfContentsCommand
        {
            get
            {
                if (showHelpTableOfContentsCommand == null)
                {
                    showHelpTableOfContentsCommand = new RelayCommand(OnShowHelpTableOfContents);
                }
                return showHelpTableOfContentsCommand;
            }
        }

        public ICommand ShowSecurityKeysCommand
        {
            get
            {
                if (showSecurityKeysCommand == null)
                {
                    showSecurityKeysCommand = new RelayCommand(OnShowSecurityKeys, OnCanShowSecurityKeys);
                }
                return showSecurityKeysCommand;
            }
        }

        /// <summary>
        /// Prompts only for a protected license that is not locked, not expired in demo or custom
        /// terms, and not yet authenticated. Even then it does so only for a non-distribution
        /// license or a distribution with no compatible master. For example, a distribution next to
        /// its compatible master is not prompted.
        /// </summary>
        private void CheckDongleAuthentication(LicenseViewModel license)
        {
            if (license != null)
            {
                // License is potentially protected, but we didn't authenticate yet.
                if (license.IsPasswordProtected && !license.IsLocked && !license.IsDemoExpired && !license.IsCustomExpirationExpired && !license.IsAuthenticated)
                {
                    // License is not a distribution, or no master available may be sharing the password setting.
                    if ((!license.IsDistribution) || !license.IsCompatibleMasterAvailable)
                    {
                        RaiseRequestShowEnterPasswordDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Nullable, so bindings can tell "nothing selected" (null) from false.
        /// </summary>
        public bool? SelectedLicenseHasDongle
        {
            get
            {
                bool? value = null;
                if (SelectedLicense != null)
                {
                    value = SelectedLicense.HasDongle;
                }
                return value;
            }
        }

        public bool? SelectedLicenseIsDistribution
        {
            get
            {
                bool? value = null;
                if (SelectedLicense != null)
                {
                    value = SelectedLicense.IsDistribution;
                }
                return value;
            }
        }

        public bool SelectedLicenseSupportsDistributionEditing
        {
            get
            {
                return (SelectedLicense != null) && SelectedLicense.SupportsDistributionEditing;
            }
        }

        public ICommand UpdateLicenseForAnotherPCCommand
        {
            get
            {
                if (updateLicenseForAnotherPCCommand == null)
                {
                    updateLicenseForAnotherPCCommand = new RelayCommand(OnUpdateLicenseForAnotherPC);
                }
                return updateLicenseForAnotherPCCommand;
            }
        }

        public ICommand UpdateMultipleLicensesCommand
        {
            get
            {
                if (updateMultipleLicensesCommand == null)
                {
                    updateMultipleLicensesCommand = new RelayCommand(OnUpdateMultipleLicenses, OnCanUpdateMultipleLicenses);
                }
                return updateMultipleLicensesCommand;
            }
        }

        /// <summary>
        /// Before validating, it records policies that have errors but no changes, which covers
        /// saved policies that currently clash. Only custom policies are then revalidated. Any
        /// recorded policy that is now valid and unchanged is saved again.
        /// </summary>
        private void ValidateAccessPolicyNames()
        {
            var knownMatches = policies.Where(x => { return x.HasErrors && !x.HasChanges; }).ToList();
            foreach (var policy in policies)
            {
                if (policy.AccessPolicySource == AccessPolicyViewModelSource.Custom)
                {
                    policy.ValidateName();
                }
            }

            // Now, force re-save of known matches to reset errors state if it's no longer conflicting.
            foreach (var policy in knownMatches)
            {
                if ((policy.HasErrors == false) && (policy.HasChanges == false))
                {
                    policy.Save(apStorageDirectory);
                }
            }
        }

        public ICommand ViewLicenseReportCommand
        {
            get
            {
                if (viewLicenseReportCommand == null)
                {
                    viewLicenseReportCommand = new RelayCommand(OnViewLicenseReport, OnCanViewLicenseReport);
                }
                return viewLicenseReportCommand;
            }
        }

        // Path to licenses store
        static readonly string storageDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Jalvelin\AAC";
        /// <summary>
        /// Policy files are kept in a Policies subfolder. Every file found there at startup is
        /// loaded.
        /// </summary>
        static readonly string apStorageDirectory = storageDirectory + @"\Policies";

        /// <summary>
        /// Backing fields for the lazily created command properties.
        /// </summary>
        ICommand accessPolicyCancelCommand;
        ICommand accessPolicyCopyCommand;
        ICommand accessPolicyDeleteCommand;
        ICommand accessPolicyNewCommand;
        ICommand accessPolicySaveCommand;
        ICommand accessPolicySaveAllCommand;

        /// <summary>
        /// Filled in the constructor and exposed read-only for the privilege picker.
        /// </summary>
        ObservableCollection<AccessPolicyPrivilegeViewModel> accessPolicyPrivileges = new ObservableCollection<AccessPolicyPrivilegeViewModel>();

        ICommand activateLicenseForAnotherPCCommand;

        ICommand configurePasswordCommand;
        ICommand copySecurityKeysCommand;
        ICommand changeSecurityKeysPasswordsCommand;
        ICommand changeSecurityKeysAdminPasswordCommand;
        ICommand changeSecurityKeysUserPasswordCommand;

        /// <summary>
        /// Set once by Dispose(bool), and read by the dongle event handlers before they queue work.
        /// </summary>
        bool disposed = false;

        ICommand dongleCancelCommand;
        ICommand dongleCopyCommand;
        ICommand dongleEraseCommand;
        ICommand dongleWriteCommand;
        ICommand dongleWriteAllCommand;

        /// <summary>
        /// Supplied by the constructor. Every change to the bound collections that starts from
        /// device events or reloads goes through it.
        /// </summary>
        Dispatcher dispatcher;

        ICommand eraseSecurityKeysCommand;

        ICommand installUpdateLicenseCommand;

        /// <summary>
        /// Set to true by OnImportSecurityKeys. Otherwise it changes only through
        /// IsImportingSecurityKeys.
        /// </summary>
        bool isImportingSecurityKeys;
        bool isWritingToSelected;
        /// <summary>
        /// Created in the constructor and set to null by Dispose(true).
        /// </summary>
        LicenseManager licenseManager;
        ICommand importSecurityKeysCommand;
        /// <summary>
        /// Shared with every LicenseViewModel this class creates. Its change notifications can be
        /// suspended, and the resume call with true follows cancels, saves and writes.
        /// </summary>
        SuspendableObservableCollection<LicenseViewModel> licenses = new SuspendableObservableCollection<LicenseViewModel>();
        ICommand licenseExportCommand;
        ICommand licenseImportCommand;

        /// <summary>
        /// Holds the two built-ins first, then loaded, new and copied custom policies, plus any
        /// that license view models add to this shared list.
        /// </summary>
        SuspendableObservableCollection<AccessPolicyViewModel> policies = new SuspendableObservableCollection<AccessPolicyViewModel>();

        /// <summary>
        /// Backing fields for the two selections. Most code goes through the properties, but
        /// OnAccessPolicyDelete clears the policy field directly.
        /// </summary>
        AccessPolicyViewModel selectedAccessPolicy;
        LicenseViewModel selectedLicense;
        ICommand showSecurityKeysCommand;

        ICommand showHelpTableOfContentsCommand;
        ICommand createSecurityKeysCommand;
        ICommand updateLicenseForAnotherPCCommand;

        ICommand updateMultipleLicensesCommand;

        /// <summary>
        /// One worker serves single-dongle writes. Dispose releases it and sets it to null.
        /// </summary>
        BackgroundWorker dongleWriteWorker = new BackgroundWorker();
        ICommand viewLicenseReportCommand;

        /// <summary>
        /// The view subscribes to these to show dialogs, cursors and windows.
        /// </summary>
        public event EventHandler AccessPolicyCreated;
        public event EventHandler RequestPromptForPCLicenseToActivate;
        public event EventHandler RequestPromptForPCLicenseToUpdate;
        public event EventHandler RequestShowLicenseReportWindow;
        public event EventHandler RequestShowConfigurePasswordDialog;
        public event EventHandler RequestShowCopyDongleDialog;
        public event EventHandler RequestShowEnterPasswordDialog;
        public event EventHandler RequestShowSecurityKeysEnterPasswordDialog;
        public event EventHandler RequestShowSecurityKeysAuthenticatePasswordDialog;
        public event EventHandler RequestShowCreateSecurityKeysPasswordsDialog;
        public event EventHandler RequestShowCopySecurityKeysDialog;
        public event EventHandler RequestShowChangeSecurityKeysAdminPasswordDialog;
        public event EventHandler RequestShowChangeSecurityKeysUserPasswordDialog;
        public event EventHandler RequestShowHelpTableOfContents;
        public event EventHandler RequestShowInstallLicenseDialog;
        public event EventHandler RequestShowUpdateLicenseDialog;
        public event EventHandler RequestShowUpdateMultipleLicensesDialog;
        public event EventHandler RequestShowWaitCursor;
        /// <summary>
        /// Carries the list chosen by OnDongleWriteAll, so the view can write several dongles.
        /// </summary>
        public event EventHandler<WriteDonglesEventArgs> RequestWriteDongles;
        public event EventHandler SelectedLicenseSelectedAccessPolicyChanged;
        public event EventHandler TalkGroupIdAdded;
        public event EventHandler UnitIdAdded;
    }
}
