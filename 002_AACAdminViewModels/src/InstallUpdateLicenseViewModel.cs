namespace AACAdmin.ViewModels
{
   using System;
   using System.ComponentModel;
   using System.Globalization;
   using System.IO;
   using System.Windows;
   using System.Windows.Input;
   using AACComponent;
   using LicenseManager = AACComponent.LicenseManager;
   using TinyLogLib;

   /// <summary>
   ///   A view model that represents the attributes of the installation/update dialog.
   /// </summary>
   public sealed class InstallUpdateLicenseViewModel : ViewModel, IDisposable
   {
      /// <summary>
      ///   The install command.
      /// </summary>
      private ICommand installLicenseCommand;

      /// <summary>
      /// The update command.
      /// </summary>
      private ICommand updateLicenseCommand;

      /// <summary>
      ///   The export command.
      /// </summary>
      private ICommand exportLicenseCommand;

      /// <summary>
      ///   The import command.
      /// </summary>
      private ICommand importLicenseCommand;

      /// <summary>
      ///   The installation code.
      /// </summary>
      private string installationCode;

      /// <summary>
      ///   Indicates if the object has been disposed.
      /// </summary>
      private bool disposed;

      /// <summary>
      ///   The License authorization state.
      /// </summary>
      private LicenseViewModel licenseViewModel;

      /// <summary>
      ///   The background worker.
      /// </summary>
      private BackgroundWorker worker;

      /// <summary>
      ///   A string set by the background thread which represents the result of a license installation.
      /// </summary>
      private string installationStatus;

      /// <summary>
      /// The state of the license.
      /// </summary>
      private InstallUpdateLicenseViewModelAction state;

      /// <summary>
      ///   Occurs when the dialog should be closed (by clients).
      /// </summary>
      public event EventHandler RequestCloseProgressDialog;

      /// <summary>
      /// Occurs when the install dialog should be closed.
      /// </summary>
      public event EventHandler RequestCloseInstallDialog;

      /// <summary>
      ///   Occurs when the dialog should be displayed (by clients).
      /// </summary>
      public event EventHandler RequestShowProgressDialog;

      /// <summary>
      ///   Initializes a new instance of the <see cref="InstallUpdateLicenseViewModel"/> class.
      /// </summary>
      /// <param name="licenseViewModel">
      ///   The License authorization state.
      /// </param>
      public InstallUpdateLicenseViewModel(LicenseViewModel licenseViewModel)
      {
         // No null check is made here. GetLicenseTypeText, IsPCLicense, IsInstallCodeValid and the
         // worker all dereference this and its License.
         this.licenseViewModel = licenseViewModel;

         // Instantiate the background worker and wire up the events.
         worker = new BackgroundWorker();
         // The handlers are attached once, for the life of the worker. worker_RunWorkerCompleted
         // disposes the worker after a single run.
         worker.DoWork += worker_DoWork;
         worker.RunWorkerCompleted += worker_RunWorkerCompleted;
      }

      /// <summary>
      /// Finalizes an instance of the <see cref="InstallUpdateLicenseViewModel"/> class.
      /// </summary>
      ~InstallUpdateLicenseViewModel()
      {
         // From the finalizer, disposing is false, so the worker, a managed object, is not
         // touched.
         Dispose(false);
      }

      /// <summary>
      /// The dispose.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         // The finalizer is no longer needed once the managed resources have been released here.
         GC.SuppressFinalize(this); 
      }

      /// <summary>
      /// The dispose.
      /// </summary>
      /// <param name="disposing">
      /// The dispose true to dispose of managed resources.
      /// </param>
      private void Dispose(bool disposing)
      {
         // The flag is set before anything is released, so a second Dispose or the finalizer does
         // nothing.
         if (!this.disposed)
         {
            // Indicate that the instance has been disposed.
            this.disposed = true;

            if (disposing)
            {
               // Dispose of any IDisposable members here.
               if (this.worker != null)
               {
                  this.worker.Dispose();

                  // Set the resource reference to null.
                  this.worker = null;
               }
            }
         }
      }

      /// <summary>
      /// The state of the install/update/activate license operation. One of
      /// <see cref="InstallUpdateLicenseViewModelAction"/>
      /// </summary>
      public InstallUpdateLicenseViewModelAction State
      {
         get
         {
            return state;
         }

         set
         {
            state = value;
         }
      }

      /// <summary>
      ///   Gets the action text.
      /// </summary>
      public String ActionText
      {
         get
         {
            String actionText = string.Empty;
            // With state None, no branch matches and the text is empty.
            if (state == InstallUpdateLicenseViewModelAction.ActivateForAnother)
            {
               actionText = string.Format (
                  StringsResource.res_InstallUpdateDialogLicenseActivating, GetLicenseTypeText ());
            }
            else if (state == InstallUpdateLicenseViewModelAction.UpdateForAnother)
            {
               actionText = string.Format (
                  StringsResource.res_InstallUpdateDialogLicenseUpdatingForAnother, GetLicenseTypeText ());
            }
            else if (state == InstallUpdateLicenseViewModelAction.Update)
            {
               actionText = string.Format (StringsResource.res_InstallUpdateDialogLicenseUpdating, GetLicenseTypeText ());
            }
            else if (state == InstallUpdateLicenseViewModelAction.Install)
            {
               actionText = string.Format (
                  StringsResource.res_InstallUpdateDialogLicenseInstalling, GetLicenseTypeText ());
            }

            return actionText;
         }
      }

      /// <summary>
      /// Starts the background thread for things like interaction with a dongle.
      /// </summary>
      public void DoWork()
      {
         // BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called while a
         // run is still in progress.
         if (worker == null)
         {
            disposed = false;
            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
         }

         worker.RunWorkerAsync();
      }

      /// <summary>
      /// Gets the error text.
      /// </summary>
      public String ErrorText
      {
         get
         {
            return StringsResource.res_InvalidInstallationCode;
         }
      }

      /// <summary>
      /// Round 2 - Activate a license for another PC.
      /// </summary>
      /// <param name="fileName">
      /// The file name of a license to activate.
      /// </param>
      public void ActivateLicense(String fileName)
      {
         this.state = InstallUpdateLicenseViewModelAction.ActivateForAnother;
         this.ActivateLicenseFileName = fileName;
         // State and file name are set before the event is raised, so handlers that read Title,
         // ActionText or the worker's branch see the new action.
         RaiseRequestShowProgressDialog();
      }

      /// <summary>
      /// Gets or sets the name of the file containing licensing information for activating a license for another PC.
      /// </summary>
      public String ActivateLicenseFileName
      {
         get;
         set;
      }

      /// <summary>
      /// Doctors the text to deal with differences between an install versus an update.
      /// </summary>
      /// <returns>
      /// The <see cref="string"/>. The text to be displayed.
      /// </returns>
      private String GetInstallUpdateText()
      {
         // None and any unlisted state give an empty string. The words are literals here, unlike
         // the resource strings used elsewhere.
         String doctoredText = String.Empty;

         // "Activate" is the corresponding text when activating a license for another PC.
         if (this.state == InstallUpdateLicenseViewModelAction.Install)
         {
            doctoredText = "Install";
         }
         else if (this.state == InstallUpdateLicenseViewModelAction.ActivateForAnother)
         {
            doctoredText = "Activate";
         }
         else if (this.state == InstallUpdateLicenseViewModelAction.UpdateForAnother || state == InstallUpdateLicenseViewModelAction.Update)
         {
            doctoredText = "Update";
         }

         return doctoredText;
      }

      /// <summary>
      /// A simple method to convert LicenseType enumeration to a description.
      /// </summary>
      /// <returns>
      /// A string rep of the license type.
      /// </returns>
      private String GetLicenseTypeText()
      {
         String licenseType = String.Empty;

         // A license type that is not listed below gives an empty string, which is then formatted
         // into titles and instructions.
         switch (licenseViewModel.License.LicenseType)
         {
            case LicenseType.PC:
               licenseType = StringsResource.res_PC;
               break;

            case LicenseType.Master:
               licenseType = StringsResource.res_MasterDongle;
               break;

            case LicenseType.Distribution:
               licenseType = StringsResource.res_DistributionDongle;
               break;
         }

         return licenseType;
      }

      /// <summary>
      ///   Gets a value indicating whether or not the view model has errors.
      /// </summary>
      public override Boolean HasErrors
      {
         get
         {
            Boolean hasErrors = false;

            // Note that the view state initializes to the default state which is null.
            if (installationCode != null)
            {
               // While the code is still null (its initial value), no error is reported, so an
               // untouched field is not flagged. Examples: null gives false, "" gives true, "ABC"
               // gives false. The code's validity against the license is not checked here.
               hasErrors = string.IsNullOrEmpty(installationCode);
            }

            return hasErrors;
         }
      }

      /// <summary>
      ///   Gets or sets the installation code.
      /// </summary>
      public String InstallationCode
      {
         get
         {
            return installationCode;
         }

         set
         {
            installationCode = value;
            // The change is announced as HasErrors, because that is the property whose value
            // depends on the code.
            RaisePropertyChanged("HasErrors");
         }
      }

      /// <summary>
      ///   Gets the install license command, referenced by user controls in XAML.
      /// </summary>
      public ICommand InstallLicenseCommand
      {
         get
         {
            if (installLicenseCommand == null)
            {
               // The command is created on first access and reused afterwards, so XAML bindings
               // always get the same instance.
               installLicenseCommand = new RelayCommand(OnInstallLicense, OnCanInstallLicense);
            }

            return installLicenseCommand;
         }
      }

      /// <summary>
      ///   Gets the instructions.
      /// </summary>
      public String Instructions
      {
         get
         {
            return string.Format(StringsResource.res_InstallUpdateLicenseInstruction, GetLicenseTypeText());
         }
      }

      /// <summary>
      ///   Gets a value indicating whether or not the current license file is for a PC license.
      /// </summary>
      public Boolean IsPCLicense
      {
         get
         {
            return licenseViewModel.License.LicenseType == LicenseType.PC;
         }
      }

      /// <summary>
      /// Determines if an installation code is valid for the current license.
      /// </summary>
      /// <param name="installCode">
      /// The install code.
      /// </param>
      /// <returns>
      /// A value indicating whether or not the supplied install code is valid. 
      /// </returns>
      public Boolean IsInstallCodeValid(String installCode)
      {
         return LicenseManager.IsValidInstallCode(licenseViewModel.License, installCode);
      }

      /// <summary>
      ///   Determines if the install license method can be invoked.
      /// </summary>
      /// <param name="obj">
      ///   The install license object.
      /// </param>
      /// <returns>
      ///   A value indicating whether or not the method can be invoked.
      /// </returns>
      private Boolean OnCanInstallLicense(object obj)
      {
         // This only requires a non-empty code. Whether the code fits the license is decided by
         // IsInstallCodeValid or by LicenseManager.InstallLicense during the run.
         return !string.IsNullOrEmpty(installationCode);
      }

      /// <summary>
      /// Determines if the update license method can be invoked.
      /// </summary>
      /// <param name="obj">The update license object.</param>
      /// <returns>A value indicating whether or not the method can be invoked.</returns>
      private bool OnCanUpdateLicense(object obj)
      {
         // Update is allowed only while the current license is valid. A null view model disables
         // the command instead of throwing.
         return licenseViewModel != null && licenseViewModel.License.IsValid;
      }

      /// <summary>
      ///   Sets the command state to install, and requests the progress dialog be shown.
      /// </summary>
      /// <param name="obj">
      ///   The obj.
      /// </param>
      private void OnInstallLicense(object obj)
      {
         // The state is set before the event so that Title and ActionText already describe the
         // install when the progress dialog is shown.
         state = InstallUpdateLicenseViewModelAction.Install;
         RaiseRequestShowProgressDialog();
      }

      /// <summary>
      /// Sets the command state to update, and requests the progress dialog be shown.
      /// </summary>
      /// <param name="obj">
      /// The obj.
      /// </param>
      private void OnUpdateLicense(object obj)
      {
         state = InstallUpdateLicenseViewModelAction.Update;
         RaiseRequestShowProgressDialog();
      }

      /// <summary>
      /// Request that the progress dialog be closed.
      /// </summary>
      private void RaiseRequestCloseProgressDialog()
      {
         if (this.RequestCloseProgressDialog != null)
         {
            this.RequestCloseProgressDialog(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Request that the progress dialog be shown.
      /// </summary>
      private void RaiseRequestShowProgressDialog()
      {
         if (this.RequestShowProgressDialog != null)
         {
            this.RequestShowProgressDialog(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Request that the install dialog be closed.
      /// </summary>
      private void RaiseRequestCloseInstallDialog()
      {
         if (this.RequestCloseInstallDialog != null)
         {
            this.RequestCloseInstallDialog(this, EventArgs.Empty);
         }
      }

      /// <summary>
      ///   Gets the title.
      /// </summary>
      public String Title
      {
         get
         {
            // For example, Install with a PC license gives "Install " plus res_PC plus " License".
            // With state None, the first word is empty and the title starts with a space.
            return string.Format("{0} {1} License", GetInstallUpdateText(), GetLicenseTypeText());
         }
      }

      /// <summary>
      /// Round 1 - Update the license for another PC.
      /// </summary>
      /// <param name="fileName">
      /// The file name of a license to update.
      /// </param>
      public void UpdatePCLicenseForAnother(String fileName)
      {
         this.state = InstallUpdateLicenseViewModelAction.UpdateForAnother;
         this.UpdateForAnotherLicenseFileName = fileName;
         RaiseRequestShowProgressDialog();
      }

      /// <summary>
      /// Gets or sets the name of the file containing licensing information for updating a license for another PC.
      /// </summary>
      public String UpdateForAnotherLicenseFileName
      {
         get;
         set;
      }

      /// <summary>
      ///   Gets the update license command, referenced by user controls in XAML.
      /// </summary>
      public ICommand UpdateLicenseCommand
      {
         get
         {
            if (updateLicenseCommand == null)
            {
               updateLicenseCommand = new RelayCommand(OnUpdateLicense, OnCanUpdateLicense);
            }

            return updateLicenseCommand;
         }
      }

      /// <summary>
      /// Actually performs the installation from a background thread. Needs to set
      /// the string value passed in with a user-visible result.
      /// </summary>
      /// <param name="installationStatus">
      /// The installation status. Could be informational or an error at this point.
      /// </param>
      /// <returns>
      /// A value indicating whether or not the license was installed/updated/whatever successfully.
      /// </returns>
      private Boolean WorkerDoSpecificWork(out string installationStatus)
      {
         Boolean success = false;
         // With state None, no branch runs, so the result is false with an empty status. The
         // completion handler then shows an empty message with the error icon.
         installationStatus = string.Empty;

         if (state == InstallUpdateLicenseViewModelAction.ActivateForAnother)
         {
            // These two actions work on a named file rather than on licenseViewModel.License, so
            // the file name must be set before DoWork runs.
            success = LicenseManager.ActivateLicenseForAnotherPC(ActivateLicenseFileName, out installationStatus);
         }
         else if (state == InstallUpdateLicenseViewModelAction.UpdateForAnother)
         {
            success = LicenseManager.UpdateLicenseForAnotherPC(UpdateForAnotherLicenseFileName, out installationStatus);
         }
         else if (state == InstallUpdateLicenseViewModelAction.Update)
         {
            // The dongle state is re-read first, because it may have changed since the view was
            // built. The write happens only if CanProceedWithWrite still holds.
            licenseViewModel.RefreshStateFromDongle();
            if (licenseViewModel.CanProceedWithWrite)
            {
               success = LicenseManager.UpdateLicense(licenseViewModel.License, out installationStatus);
            }
            else
            {
               // The invariant culture keeps this logged message independent of the user's locale.
               // The same text is also shown to the user.
               installationStatus = string.Format(
                  CultureInfo.InvariantCulture,
                  "Unable to update license {0} because its state has changed.",
                  licenseViewModel.Id);
               TinyLog.Singleton.LogError(installationStatus);
            }
         }
         else if (state == InstallUpdateLicenseViewModelAction.Install)
         {
            // Ensure that the state of masters/distribution dongles has not changed since the view was last built.
            licenseViewModel.RefreshStateFromDongle();
            if (licenseViewModel.CanProceedWithInstall)
            {
               Boolean validInstallationCode;
               success = LicenseManager.InstallLicense(
                  licenseViewModel.License, installationCode, out installationStatus, out validInstallationCode);
            }
            else
            {
               installationStatus = string.Format(
                  CultureInfo.InvariantCulture,
                  "Unable to install to license {0} because its state has changed.",
                  licenseViewModel.Id);
               TinyLog.Singleton.LogError(installationStatus);
            }
         }

         return success;
      }

      /// <summary>
      /// Perform install/update/activateForAnother in the background.
      /// </summary>
      /// <param name="sender">
      /// The sender.
      /// </param>
      /// <param name="e">
      /// The DoWorkEventArgs, containing data related to this event.
      /// </param>
      private void worker_DoWork(object sender, DoWorkEventArgs e)
      {
         // installationStatus is written on the worker thread and read in
         // worker_RunWorkerCompleted. That handler runs only after this method returns, so the
         // message box always sees the final value.
         e.Result = WorkerDoSpecificWork(out installationStatus);
      }

      /// <summary>
      /// Invoked when the background thread has completed its job.
      /// </summary>
      /// <param name="sender">
      /// The sender.
      /// </param>
      /// <param name="e">
      /// The RunWorkerCompletedEventArgs, containing data related to this event.
      /// </param>
      private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         // The progress dialog is closed on both the error and the normal path, before any message
         // box is raised.
         RaiseRequestCloseProgressDialog();

         if (e.Error != null)
         {
            TinyLog.Singleton.LogError(
               string.Format("Unhandled exception in InstallUpdateLicenseViewModel:{0}{1}", Environment.NewLine, e.Error));
            RaiseRequestShowMessageBox(
               StringsResource.res_BackGroundWorkerUnhandledException, MessageBoxButton.OK, MessageBoxImage.Hand);
         }
         else
         {
            // e.Result is read only when Error is null, because RunWorkerCompleted's Result
            // rethrows the worker's exception when one was raised. The cast expects the boxed bool
            // set in worker_DoWork.
            if ((bool)e.Result)
            {
               RaiseRequestShowMessageBox(installationStatus, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
               RaiseRequestShowMessageBox(installationStatus, MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            // The "for another" actions work on license files meant for a different PC, so the
            // local license view is reloaded and refreshed only for Install and Update.
            if (state != InstallUpdateLicenseViewModelAction.ActivateForAnother
                && state != InstallUpdateLicenseViewModelAction.UpdateForAnother)
            {
               licenseViewModel.ReloadViewModelFromLicense();
               licenseViewModel.Refresh();
            }
         }

         // This disposes the worker and sets it to null after each run. A later call to DoWork
         // creates a new worker.
         Dispose(true);
      }

      /// <summary>
      ///   Gets the export command, referenced by user controls in XAML.
      /// </summary>
      public ICommand ExportLicenseCommand
      {
         get
         {
            if (exportLicenseCommand == null)
            {
               exportLicenseCommand = new RelayCommand(OnExportLicense, OnCanExportLicense);
            }

            return exportLicenseCommand;
         }
      }

      /// <summary>
      /// Determines if the export license method can be invoked.
      /// </summary>
      /// <param name="obj">The export license command.</param>
      /// <returns>A value indicating whether or not the method can be invoked.</returns>
      private Boolean OnCanExportLicense(object obj)
      {
         Boolean canExport = false;
         // Export is offered only for a PC license that LicenseManager reports as deferred.
         if (this.IsPCLicense && LicenseManager.IsDeferredPCLicense())
         {
            canExport = true;
         }

         return canExport;
      }

      /// <summary>
      /// Copies the current PC license to disk.
      /// </summary>
      /// <param name="obj">The export license command.</param>
      private void OnExportLicense(object obj)
      {
         String sourceFileName = LicenseManager.GetPCLicenseFilePath();

         String title = StringsResource.res_ExportLicenseFileDialogTitle;
         String initFileName = Path.GetFileName(sourceFileName);
         // The extension and filter match the ones used by import, so exported files can be picked
         // up there.
         String defaultExt = "dlsc";
         String filter = StringsResource.res_LicenseFiles + " (*.dlsc) | *.dlsc";
         String initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

         String destFileName = RaiseRequestShowSaveFileDialog(title, initFileName, defaultExt, filter, initialDirectory);

         // A null or empty result means the save dialog was cancelled, so nothing is copied.
         if (!String.IsNullOrEmpty(destFileName))
         {
            try
            {
               // The last argument allows an existing file at the chosen path to be overwritten.
               // Any copy failure is logged and shown, not rethrown.
               File.Copy(sourceFileName, destFileName, true);
            }
            catch (Exception x)
            {
               TinyLog.Singleton.LogDebug(
                  string.Format(CultureInfo.InvariantCulture, "Exception in OnExportLicense() - {0}", x.Message));
               RaiseRequestShowMessageBox(x.Message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
         }
      }

      /// <summary>
      ///   Gets the import command, referenced by user controls in XAML.
      /// </summary>
      public ICommand ImportLicenseCommand
      {
         get
         {
            if (importLicenseCommand == null)
            {
               importLicenseCommand = new RelayCommand(OnImportLicense, OnCanImportLicense);
            }

            return importLicenseCommand;
         }
      }

      /// <summary>
      /// Determines if the import license method can be invoked.
      /// </summary>
      /// <param name="obj">The import license command.</param>
      /// <returns>A value indicating whether or not the method can be invoked.</returns>
      private Boolean OnCanImportLicense(object obj)
      {
         // Import is allowed for any PC license, whether or not it is deferred or valid.
         return this.IsPCLicense;
      }

      /// <summary>
      /// Copies a license created by a license server to replace the current PC license.
      /// </summary>
      /// <param name="obj">The import license command.</param>
      private void OnImportLicense(object obj)
      {
         // The current PC license path is both the import destination and the source of the
         // default file name offered in the dialog.
         string destFileName = LicenseManager.GetPCLicenseFilePath();

         String title = StringsResource.res_ImportLicenseFileDialogTitle;
         String fileName = Path.GetFileName(destFileName);
         String defaultExt = "dlsc";
         String filter = StringsResource.res_LicenseFiles + " (*.dlsc) | *.dlsc";
         String initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

         String sourceFileName = RaiseRequestShowOpenFileDialog(title, fileName, defaultExt, filter, initialDirectory);

         // A null or empty result means the open dialog was cancelled, so the current license is
         // left unchanged.
         if (!String.IsNullOrEmpty(sourceFileName))
         {
            try
            {
               // The view model is reloaded before IsValid is read, because the license it holds
               // still describes the file that was replaced.
               LicenseManager.ImportLicense(sourceFileName);
               this.licenseViewModel.ReloadViewModelFromLicense();
               if (this.licenseViewModel.License.IsValid)
               {
                  RaiseRequestShowMessageBox(
                     StringsResource.res_LicenseImportSuccessful, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                  // The install dialog closes only when the imported license is valid. Otherwise
                  // it stays open and only a warning is shown.
                  RaiseRequestCloseInstallDialog();
                  this.licenseViewModel.Refresh();
               }
               else
               {
                  RaiseRequestShowMessageBox(
                     StringsResource.res_ImportedLicenseNotValid, MessageBoxButton.OK, MessageBoxImage.Exclamation);
               }
            }
            catch (Exception x)
            {
               TinyLog.Singleton.LogDebug(
                  string.Format(CultureInfo.InvariantCulture, "Exception in OnImportLicense() - {0}", x.Message));
               RaiseRequestShowMessageBox(
                  x.Message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
         }
      }

      /// <summary>
      /// Possible settings for the command state.
      /// </summary>
      public enum InstallUpdateLicenseViewModelAction
      {
         /// <summary>
         /// No copy operation.
         /// </summary>
         None,

         /// <summary>
         /// Install a license on a PC into whose hardware ID has been inserted in the license file.
         /// </summary>
         Install,

         /// <summary>
         /// Update a license on a PC for which it is already installed.
         /// </summary>
         Update,

         /// <summary>
         /// Round 2 - Activate a set of license for another PC - the hardware ID was inserted into the license
         /// across LM master and client.
         /// </summary>
         ActivateForAnother,

         /// <summary>
         /// Round 1 - Update a set of license for another PC - the target already has a license.
         /// </summary>
         UpdateForAnother
      }
   }
}
