/*
 * Routes each shell menu and toolbar command string to its action through one switch. The actions
 * open modal dialogs through the window manager, create or save personalities, user profiles and
 * VAC files, switch to radio operation screens, or activate docked panes. Pending personality
 * edits are pushed through raise_UpdatePersonality before the switch runs. After the switch, any
 * names gathered in _personalityNamesNotSaved are shown in one message. When a personality save
 * recorded entries in the path list, raise_FileSaved receives those "SavePath;ErrorCount" strings.
 * Exceptions from the switch are logged twice and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.CommonFunctionalities;
using RPM2_RadioOperations;

namespace RPM2_ViewModel
{
    public partial class RPMShellViewModel : Screen, IShell,IHandle<PersonalityStatus>,IHandle<OverrideViewModel>, IHandle<OverridesEventAgregator>, IHandle<FileWatcherEventAgg>
    {
        #region MenuItemClick
        /// <summary>
        /// selectedMenu must match a case label exactly, and menu and toolbar variants such as
        /// "Save" and "SaveTool" share a case. Any other string falls to default and does nothing,
        /// but it still runs the post-switch message check and the FileSaved check. The early
        /// returns in the limit checks and in the declined override save-as skip both of those
        /// checks.
        /// </summary>
        public void MenuItemClick(String selectedMenu)
        {
            // Cleared first so the warning shown after the switch lists only the personalities
            // that failed during this call.
            _personalityNamesNotSaved = "";
            // A failure while pushing pending personality edits is only logged, so the selected
            // command still runs afterwards.
            try
            {
                raise_UpdatePersonality(null, null);
            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
            }
            // status is never changed, so the comparison after the switch reduces to testing
            // isfilesaved alone.
            bool status = true;
            // Each entry is a personality SavePath and its error count joined by ';'. These
            // entries are handed to raise_FileSaved after the switch.
            List<string> path = new List<string>();
            try
            {
                // Only the Save branch and the two override save-as branches set this flag. Every
                // other command leaves FileSaved unraised.
                bool isfilesaved = false;
                switch (selectedMenu)
                {
                    case "RadioSettings":
                    case "SettingsTool":

                        // ShowDialog blocks until the settings dialog closes, so the directory
                        // checks below read the values the user left in it.
                        dynamic result = _windowManager.ShowDialog(appRef);

                        // With a watcher already running, it is retargeted only when the global
                        // sets directory has changed and that directory validates. An invalid new
                        // directory leaves the watcher on its old path.
                        if (GlobalViewModel.Instance._rPM2FileWatcher != null)
                        {
                            if ((GlobalViewModel.Instance._rPM2FileWatcher.Path != appRef.DefaultDirectoriesViewModelObject.GlobalSetsDir) && (appRef.DefaultDirectoriesViewModelObject.ValidateDirectory(appRef.DefaultDirectoriesViewModelObject.GlobalSetsDir)))
                                GlobalViewModel.Instance._rPM2FileWatcher.Path = appRef.DefaultDirectoriesViewModelObject.GlobalSetsDir;
                        }
                        else
                        {
                            // With no watcher yet, one is created only for a valid directory. This
                            // shell is then subscribed to the global event aggregator, the same
                            // aggregator handed to the watcher, so its IHandle handlers can
                            // receive the watcher's events. The subscription happens only on this
                            // creation path.
                            if (appRef.DefaultDirectoriesViewModelObject.ValidateDirectory(appRef.DefaultDirectoriesViewModelObject.GlobalSetsDir))
                            {
                                GlobalViewModel.Instance._rPM2FileWatcher = new RPM2FileWatcher(appRef.DefaultDirectoriesViewModelObject.GlobalSetsDir, "", GlobalViewModel.Instance._eventAggregator);
                                GlobalViewModel.Instance._eventAggregator.Subscribe(this);
                            }
                        }

                        break;
                    case "AddPersonalityTool":
                    case "NewPersonality":
                        {
                            // The limit is inclusive: with MaxPersCount at 10 and OpenedPersCount
                            // at 10, the message is shown and the method returns before anything
                            // is created.
                            if (OpenedPersCount >= RPM2_Utilities.CommonFunctionalities.MaxPersCount)
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
                                return;
                            }
                            else
                            {
                                // Reached only while fewer than MaxPersCount personalities are
                                // open.
                                CreateNewPeronality();
                            }
                        }
                        break;

                    case "NewUserProfile":
                    case "NewUserProfileTool":
                        {
                            // The same inclusive limit applies to user profiles, here against
                            // MaxUPCount, and it also returns straight out of the method.
                            if (OpenedUPCount >= RPM2_Utilities.CommonFunctionalities.MaxUPCount)
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("OpenedUPMaxLimit").ToString());
                                return;
                            }
                            else
                            {
                                CreateNewUserProfile();
                            }
                        }
                        break;

                    case "NewVoiceAnnunciation":
                    case "NewVoiceAnnunciationTool":
                        {
                            // Unlike personalities and user profiles, VAC creation has no
                            // open-count limit here.
                            CreateNewVAC();
                        }
                        break;

                    case "VoiceAnnunciationConfiguration":

                        // A new configuration view model is built on every open and given this
                        // shell's ListAllPersonalities, so the dialog starts from the
                        // personalities currently known to the shell.
                        vAConfigurationViewModel = new VAConfigurationViewModel();
                        vAConfigurationViewModel.ListAllPersonalities = this.ListAllPersonalities;
                        IDictionary<string, object> setting1 = new Dictionary<string, object>();
                        // The settings dictionary is passed to ShowDialog so the dialog window is
                        // kept out of the taskbar. The same pattern is repeated for every dialog
                        // below.
                        setting1.Add("ShowInTaskbar", false);

                        _windowManager.ShowDialog(vAConfigurationViewModel, null, setting1);
                        break;

                    case "AboutRPM2":
                        AboutViewModel aboutViewModel = new AboutViewModel();
                        IDictionary<string, object> setting2 = new Dictionary<string, object>();
                        setting2.Add("ShowInTaskbar", false);

                        _windowManager.ShowDialog(aboutViewModel, null, setting2);
                        break;

                    case "VoiceAnnunciationManagement":
                        // The connection manager's audio path is set to the default VAC path
                        // before the VA screen is activated, so that screen starts from it. This
                        // case passes true, while the plain "VA" command passes false.
                        ConnectionManager.GetConnectionManager().AudioConfigPath = RPM2_Utilities.CommonFunctionalities.DefaultVACPath;
                        ActivateRadioOperationsScreen(RadioOperationType.VA, true);
                        break;

                    case "SaveTool":
                    case "Save":
                        {
                            // Save acts on one document only, in priority order. An edited active
                            // personality is saved first. Otherwise an active user profile is
                            // saved, whether or not it is edited. Otherwise an edited active VAC
                            // is saved. An unedited active personality therefore lets the save
                            // fall through to the user profile branch.
                            if (activePersonality != null && activePersonality.IsPersonalityEdited)
                            {
                                if (SaveCurrentPersonality(activePersonality, System.Windows.MessageBoxResult.Yes, ""))
                                {
                                    // Only a successful personality save records a path entry and
                                    // sets isfilesaved, so only this branch of Save triggers
                                    // FileSaved.
                                    path.Add(activePersonality.SavePath + ";" + activePersonality._errPanelVM.ErrorCount);
                                    isfilesaved = true;
                                    SeterrTabdetails(activePersonality);
                                }
                            }
                            else if (activeUserProfile != null)
                            {
                                // A user profile save refreshes its tab details on success but
                                // adds nothing to the path list.
                                if (SaveUserProfile(activeUserProfile, System.Windows.MessageBoxResult.Yes, ""))
                                {
                                    SeterrTabdetails(activeUserProfile.Name);
                                }
                            }
                            else if (activeVAC != null && activeVAC.IsFileEdited)
                            {
                                activeVAC.SaveVAC(false);
                            }
                        }
                        break;

                    case "CloseAllButThis":
                        {
                            // The command does nothing when no personality, user profile or VAC is
                            // open.
                            if (_persnoalityPanelCollection.Count > 0 || userProfileCollection.Count > 0 || vaCollection.Count > 0)
                            {
                                // The panels to close are gathered first and removed later from
                                // this separate list, so _persnoalityPanelCollection is never
                                // changed while it is being enumerated.
                                ObservableCollection<PersonalityPanelViewModel> closedListPers = new ObservableCollection<PersonalityPanelViewModel>();

                                SaveWindowViewModel savedialog = new SaveWindowViewModel();
                                // Every non-active panel goes into closedListPers. Only edited
                                // ones, identified by model name, are listed in the save dialog.
                                foreach (PersonalityPanelViewModel item in _persnoalityPanelCollection)
                                {
                                    if (item != activePersonality)
                                    {
                                        closedListPers.Add(item);
                                        if (item.IsPersonalityEdited)
                                        {
                                            savedialog.SaveDataList.Add(item.CurrentPersonalityModel.Name);
                                        }
                                    }
                                }
                                // User profiles and VACs add only their edited, non-active items
                                // to the dialog list. Closing those items is left to
                                // UPCloseAllButThis and VACCloseAllButThis.
                                foreach (UserProfileViewModel item in userProfileCollection)
                                {
                                    if (item != activeUserProfile)
                                    {
                                        if (item.IsUserProfileEdited)
                                        {
                                            savedialog.SaveDataList.Add(item.Name);
                                        }
                                    }
                                }
                                foreach (VACViewModel item in vaCollection)
                                {
                                    if (item != activeVAC)
                                    {
                                        if (item.IsFileEdited)
                                        {
                                            savedialog.SaveDataList.Add(item.Name);
                                        }
                                    }
                                }
                                // Yes is the default, so when nothing is edited the dialog is
                                // skipped and the save-and-close path below runs as if the user
                                // had agreed.
                                MessageBoxResult dialogResult = MessageBoxResult.Yes;
                                if (savedialog.SaveDataList.Count > 0)
                                {
                                    IDictionary<string, object> settings = new Dictionary<string, object>();
                                    settings.Add("ShowInTaskbar", false);
                                    // The dialog blocks, and its Result decides both whether to
                                    // save and whether to close.
                                    _windowManager.ShowDialog(savedialog, null, settings);
                                    dialogResult = savedialog.Result;
                                }
                                bool savesuccess = true;
                                if (dialogResult == MessageBoxResult.Yes)
                                {
                                    // SaveCurrentPersonality is called for every non-active panel,
                                    // edited or not, and the loop stops at the first failure. For
                                    // example, with three other panels where the second fails, the
                                    // third is never saved and savesuccess becomes false.
                                    foreach (PersonalityPanelViewModel updatedPer in _persnoalityPanelCollection)
                                    {
                                        if (updatedPer != activePersonality)
                                        {
                                            if (!SaveCurrentPersonality(updatedPer, dialogResult, ""))
                                            {
                                                savesuccess = false;
                                                break;
                                            }
                                        }
                                    }
                                    var personality = activePersonality;
                                    if (personality != null)
                                    {
                                        // The active personality is refreshed after the saves even
                                        // though it was not saved itself.
                                        SeterrTabdetails(personality);
                                    }
                                    // User profiles and VACs are saved only when edited, and their
                                    // save results never change savesuccess.
                                    if (userProfileCollection.Count > 0)
                                    {
                                        foreach (UserProfileViewModel updatedUP in userProfileCollection)
                                        {
                                            if (updatedUP != activeUserProfile)
                                            {
                                                if (updatedUP.IsUserProfileEdited)
                                                {
                                                    SaveUserProfile(updatedUP, dialogResult, "");
                                                }
                                            }
                                        }
                                    }
                                    if (vaCollection.Count > 0)
                                    {
                                        foreach (VACViewModel vac in vaCollection)
                                        {
                                            if (vac != activeVAC)
                                            {
                                                if (vac.IsFileEdited)
                                                {
                                                    vac.SaveVAC(false);
                                                }
                                            }
                                        }
                                    }
                                }
                                
                                // Panels close when nothing needed saving, or when the user chose
                                // Yes or No. With No, the saves above are skipped and savesuccess
                                // stays true, so unsaved panels still close. Any other result, or
                                // a failed personality save, sets ClosePers false and closes
                                // nothing.
                                if (savedialog.SaveDataList.Count <= 0 || dialogResult == MessageBoxResult.Yes || dialogResult == MessageBoxResult.No)
                                {
                                    if (savesuccess)
                                    {
                                        foreach (PersonalityPanelViewModel updatedPer in closedListPers)
                                        {
                                            // A panel whose CanClosePers is false stays open. For
                                            // each one that closes, the panel and its personality
                                            // model are both removed so the two collections stay
                                            // in step.
                                            if (updatedPer.CanClosePers)
                                            {
                                                _persnoalityPanelCollection.Remove(updatedPer);
                                                personalityCollection.Remove(updatedPer.CurrentPersonalityModel);
                                            }
                                        }
                                        ClosePers = true;
                                    }
                                    else
                                    {
                                        ClosePers = false;
                                    }
                                }
                                else
                                {
                                    ClosePers = false;
                                }

                                // User profiles and VACs close on Yes or No without looking at
                                // savesuccess. Because Yes is the default, they also close when
                                // nothing was edited.
                                if (dialogResult == MessageBoxResult.Yes || dialogResult == MessageBoxResult.No)
                                {
                                    UPCloseAllButThis();
                                    VACCloseAllButThis();
                                }
                            }
                        }
                        break;

                    case "SaveAllTool":
                    case "SaveAll":
                        {
                            if (_persnoalityPanelCollection.Count > 0)
                            {
                                ClosePers = true;
                                // Each panel is saved with Yes, whether or not it is edited. The
                                // shared PersonalityDistributor._currentPersViewModel is pointed
                                // at that panel's view model just before its save.
                                foreach (PersonalityPanelViewModel updatedPer in _persnoalityPanelCollection)
                                {
                                    PersonalityDistributor._currentPersViewModel = updatedPer.PersonalityViewModelObj;
                                    if (!SaveCurrentPersonality(updatedPer, System.Windows.MessageBoxResult.Yes, ""))
                                    {
                                        ClosePers = true;
                                        break;
                                    }
                                    if (!updatedPer.IsPersonalityEdited)
                                        ClosePers = true;
                                }
                                // One header text is built from the shell error panel's count and
                                // applied to the active personality's tab and, when @global
                                // exists, to the global sets tab as well.
                                string errcount = SetErrorString(_errPanelVM.ErrorCount);
                                _errPanelVM.DisplayName = errcount;
                                var personality = activePersonality;
                                if (personality != null)
                                {
                                    _errPanelVM._personalityName = personality.PersonalityName;
                                    _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), errcount);
                                }
                                // This branch runs last, so afterwards the distributor holds the
                                // global sets view model and the error panel name is "Global
                                // Sets/Lists".
                                if (@global != null)
                                {
                                    PersonalityDistributor._currentPersViewModel = @global._personalityViewModel;
                                    _errPanelVM._personalityName = "Global Sets/Lists";
                                    _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), errcount);
                                }
                            }
                            // User profiles are saved only when edited, and only the active one
                            // has its tab details refreshed afterwards.
                            if (userProfileCollection.Count > 0)
                            {
                                foreach (UserProfileViewModel updatedUP in userProfileCollection)
                                {
                                    if (updatedUP.IsUserProfileEdited)
                                    {
                                        SaveUserProfile(updatedUP, System.Windows.MessageBoxResult.Yes, "");
                                    }
                                }
                                var up = activeUserProfile;
                                if (up != null)
                                {
                                    SeterrTabdetails(up.Name);
                                }

                            }
                            // VAC files are saved with false, the same argument as in Save. SaveAs
                            // passes true.
                            if (vaCollection.Count > 0)
                            {
                                foreach (VACViewModel vac in vaCollection)
                                {
                                    if (vac.IsFileEdited)
                                    {
                                        vac.SaveVAC(false);
                                    }
                                }
                            }
                        }
                        break;

                    case "SaveAs":
                        bool fileedited = false;
                        

                        if (activePersonality != null)
                        {
                            // The original path and edit flag are kept so they can be restored. A
                            // non-empty SavePath is replaced by the "Saveas" marker, and the
                            // original path goes to SaveCurrentPersonality as its third argument.
                            string sp = activePersonality.SavePath;
                            bool status1 = activePersonality.IsPersonalityEdited;
                            if (activePersonality.SavePath != null && activePersonality.SavePath != "")
                            {
                                activePersonality.SavePath = "Saveas";
                            }
                            // A personality whose display name lacks " *" is flagged as edited, so
                            // SaveCurrentPersonality sees an edited personality even when nothing
                            // changed.
                            if (!activePersonality.DisplayName.Contains(" *"))
                            {
                                activePersonality.IsPersonalityEdited = true;
                                if (activePersonality.DisplayName.Contains(" *"))
                                {
                                    activePersonality.DisplayName = activePersonality.DisplayName.Remove(activePersonality.DisplayName.LastIndexOf(" *"));
                                }
                            }
                            else
                                fileedited = true;

                            bool fileSaved = SaveCurrentPersonality(activePersonality, System.Windows.MessageBoxResult.Yes, sp);
                            // A SavePath still equal to "Saveas", or empty, after the call means
                            // no new path was set. The display name, edit flag and path are then
                            // put back. For example, an unedited personality at path P is marked
                            // edited with path "Saveas"; if the save leaves "Saveas", the flag
                            // returns to false and the path returns to P.
                            if (activePersonality.SavePath == "Saveas" || activePersonality.SavePath == "")
                            {
                                if (activePersonality.DisplayName.Contains(" *"))
                                {
                                    activePersonality.DisplayName = activePersonality.DisplayName.Remove(activePersonality.DisplayName.LastIndexOf(" *"));
                                }
                                activePersonality.IsPersonalityEdited = status1;
                                activePersonality.SavePath = sp;
                            }
                            // Tab details are refreshed whether or not the save-as took a new
                            // path.
                            SeterrTabdetails(activePersonality);
                        }
                        else if (activeUserProfile != null)
                        {
                            // User profiles use the same "Saveas" marker in FilePath and pass the
                            // original path to SaveUserProfile. Nothing is restored after the call
                            // in this branch.
                            string sp = activeUserProfile.FilePath;
                            bool isfilealreadyEdited = activeUserProfile.IsUserProfileEdited;
                            if (activeUserProfile.FilePath != null && activeUserProfile.FilePath != "")
                            {
                                activeUserProfile.FilePath = "Saveas";
                            }
                            if (activeUserProfile.DisplayName.Contains(" *"))
                                fileedited = true;

                            SaveUserProfile(activeUserProfile, System.Windows.MessageBoxResult.Yes, sp);
                            SeterrTabdetails(activeUserProfile.Name);
                        }
                        else if (activeVAC != null)
                        {
                            // A VAC save-as is handled entirely by SaveVAC, here called with true.
                            activeVAC.SaveVAC(true);
                        }
                        break;

                    case "ReadTool":
                    case "Read":
                        {
                            // Read and Code keep the selected connections for the current radio
                            // type before switching screens. VA, UP and LogXtract do not.
                            radioOperation.PreserveSelectedConnections(radioOperation.SelectedRadioType);
                            ActivateRadioOperationsScreen(RadioOperationType.Read, false);
                        }
                        break;

                    case "CodeTool":
                    case "Code":
                        {
                            radioOperation.PreserveSelectedConnections(radioOperation.SelectedRadioType);
                            ActivateRadioOperationsScreen(RadioOperationType.LoadCode, false);
                            // IsOverrideOpen is cleared after each radio screen activation from
                            // Code onward. Read leaves it untouched.
                            radioOperation.IsOverrideOpen = false;
                        }
                        break;

                    case "VA":
                    case "VATool":
                        {
                            ActivateRadioOperationsScreen(RadioOperationType.VA, false);
                            radioOperation.IsOverrideOpen = false;
                        }
                        break;

                    case "UP":
                    case "UPTool":
                        {
                            // User profile radio work goes through OpenedRadioTabforUserProfile
                            // instead of ActivateRadioOperationsScreen.
                            OpenedRadioTabforUserProfile(false);
                            radioOperation.IsOverrideOpen = false;
                        }
                        break;

                    case "LogXtract":
                    case "LogXtractTool":
                        {
                            ActivateRadioOperationsScreen(RadioOperationType.ExtractEvtLog, false);
                            radioOperation.IsOverrideOpen = false;
                        }
                        break;

                    case "PersonalityTool":
                    case "Personality":
                        {
                            radioOperation.PreserveSelectedConnections(radioOperation.SelectedRadioType);
                            // After WriteSelected runs, a "User Profile" operation is switched to
                            // USB with COM turned off.
                            WriteSelected();
                            if (radioOperation.OperationName == "User Profile")
                            {
                                radioOperation.COM = false; radioOperation.USB = true;
                            }
                            radioOperation.IsOverrideOpen = false;
                        }
                        break;

                    case "Fss":
                        {
                            // Each opening gets a fresh RPMEventAggregator for the feature data
                            // view model.
                            RPMEventAggregator eventAgg = new RPMEventAggregator();

                            //for connecting with RDT multiselect usb need to be enable  
                            if (!radioOperation.IsUSBRadiosRetrieved)
                            {
                                // The flag is set before the USB query runs, so the USB radio list
                                // is requested at most once per radioOperation, even if the query
                                // fails.
                                radioOperation.IsUSBRadiosRetrieved = true;
                                ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.USB);
                            }

                            // Connections stay visible only while the dialog is open and are
                            // hidden again after it closes.
                            ConnectionManager.IsConnectionVisible = true;

                            // The view model is disposed and nulled after every dialog, so this
                            // check normally creates a new one with the new aggregator.
                            if (featureData == null)
                            {
                                featureData = new FeatureDataViewModel(eventAgg);
                            }

                            IDictionary<string, object> setting = new Dictionary<string, object>();
                            setting.Add("ShowInTaskbar", false);

                            // The main window gets focus before and after the modal dialog, so
                            // focus returns to the shell when the dialog closes.
                            MainWindow.Focus();

                            _windowManager.ShowDialog(featureData, null, setting);
                            MainWindow.Focus();
                            // Disposing and nulling the view model means the next "Fss" command
                            // builds it again rather than reusing closed state.
                            if (featureData != null)
                            {
                                featureData.Dispose();
                                featureData = null;
                                ConnectionManager.IsConnectionVisible = false;
                            }
                        }
                        break;

                    case "SplashScreen":
                        {
                            // The splash screen case follows the same sequence as "Fss": fetch USB
                            // radios once, show connections, show the dialog, then dispose and
                            // hide.
                            RPMEventAggregator eventAgg = new RPMEventAggregator();

                            //for connecting with RDT multiselect usb need to be enable  
                            if (!radioOperation.IsUSBRadiosRetrieved)
                            {
                                radioOperation.IsUSBRadiosRetrieved = true;
                                ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.USB);
                            }

                            ConnectionManager.IsConnectionVisible = true;

                            if (splashScreen == null)
                            {
                                splashScreen = new InstallSplashScreenViewModel(eventAgg);
                            }

                            IDictionary<string, object> setting = new Dictionary<string, object>();
                            setting.Add("ShowInTaskbar", false);

                            MainWindow.Focus();

                            _windowManager.ShowDialog(splashScreen, null, setting);
                            MainWindow.Focus();
                            if (splashScreen != null)
                            {
                                splashScreen.Dispose();
                                splashScreen = null;
                                ConnectionManager.IsConnectionVisible = false;
                            }
                        }
                        break;

                    case "ErrorPanelTool":
                        // Each pane command activates a docked pane by a fixed name, and no
                        // document state changes.
                        _windowManager.ActivatePanes("Error");
                        break;

                    case "StatusPanelTool":
                        _windowManager.ActivatePanes("Status");
                        break;

                    case "HelpPanelTool":
                        _windowManager.ActivatePanes("Help");
                        break;

                    case "HelpfulTips":
                        _windowManager.ActivatePanes("HelpfulTips");
                        break;

                    case "HowDoI":
                        _windowManager.ActivatePanes("HowDoI");
                        break;
                    case "SystemScanOption":
                        _windowManager.ActivatePanes("SystemScanOption");
                        break;
                    case "OverrideLidAndSaveAs":
                        {
                            // An existing override dialog is kept only if it belongs to the active
                            // personality's model name. The systems branch always builds a new
                            // one, so a kept instance matters only in the no-systems branch.
                            if (oLIDAndSaveAs != null)
                            {
                                if (activePersonality != null)
                                    if (activePersonality.CurrentPersonalityModel != null)
                                        if (oLIDAndSaveAs.PersonalityName != activePersonality.CurrentPersonalityModel.Name)
                                            oLIDAndSaveAs = null;
                            }
                            // This line and those below read
                            // activePersonality.CurrentPersonalityModel directly, so an active
                            // personality is required at this point.
                            if (activePersonality.CurrentPersonalityModel.SystemsList != null && activePersonality.CurrentPersonalityModel.SystemsList.Count > 0)
                            {
                                oLIDAndSaveAs = new OverrideLIDAndSaveAsViewModel(OverRideScreen.SaveAs, activePersonality.CurrentPersonalityModel);

                                // The current ID and address values are copied before the dialog
                                // opens, so they can be written back if the user does not confirm.
                                string ConvDec = oLIDAndSaveAs.ConvMDCID, ConvDec_Dec = oLIDAndSaveAs.ConvMDCIDDec,
                                    EdacsUnitID = oLIDAndSaveAs.EdacsLID, EdacsIpLID = oLIDAndSaveAs.EdacsIpLID, P25ConvUnitID = oLIDAndSaveAs.P25ConvUnitID, P25ConvMDCID = oLIDAndSaveAs.P25ConvMDCID, P25ConvMDCIDDec = oLIDAndSaveAs.P25ConvMDCIDDec,
                                    P25TrunkUnitID = oLIDAndSaveAs.P25TrunkUnitID, BeOnHome = oLIDAndSaveAs.BeOnHomeUnitID, IndividualRSI = oLIDAndSaveAs.IndividualRSI,
                                    IPaddr0 = oLIDAndSaveAs.IPAddr0, IPaddr1 = oLIDAndSaveAs.IPAddr1, IPaddr2 = oLIDAndSaveAs.IPAddr2, IPaddr3 = oLIDAndSaveAs.IPAddr3;
                                // The model, name, systems data and lock state are set before
                                // ShowDialog, so the dialog opens with the active personality's
                                // data.
                                oLIDAndSaveAs.CurrentPersonalityModel = activePersonality.CurrentPersonalityModel;
                                oLIDAndSaveAs.PersonalityName = activePersonality.CurrentPersonalityModel.Name;
                                oLIDAndSaveAs.FillSystemsData();
                                oLIDAndSaveAs.IsPersonalityNotLocked = activePersonality.IsPersonalityNotLocked;
                                IDictionary<string, object> setting = new Dictionary<string, object>();
                                setting.Add("ShowInTaskbar", false);
                                _windowManager.ShowDialog(oLIDAndSaveAs, null, setting);
                                if (oLIDAndSaveAs.Result == MessageBoxResult.Yes)
                                {
                                    bool overrideSaveAsStatus = false;
                                    if (activePersonality != null)
                                    {
                                        string sp = activePersonality.SavePath;
                                        bool status1 = activePersonality.IsPersonalityEdited;
                                        if (activePersonality.SavePath != null && activePersonality.SavePath != "")
                                        {
                                            // The same "Saveas" marker steps as in SaveAs apply
                                            // here, but the save goes through
                                            // SaveCurrentPersonalityWithOverrideLID with the
                                            // dialog view model.
                                            activePersonality.SavePath = "Saveas";
                                        }
                                        if (activePersonality.DisplayName.Contains(" *"))
                                        {
                                            overrideSaveAsStatus = true;
                                        }
                                        else
                                        {
                                            activePersonality.IsPersonalityEdited = true;
                                            if (activePersonality.DisplayName.Contains(" *"))
                                            {
                                                activePersonality.DisplayName = activePersonality.DisplayName.Remove(activePersonality.DisplayName.LastIndexOf(" *"));
                                            }
                                        }
                                        // The synopsis view model's IsEdited flag is cleared just
                                        // before the override save. The cast result is used
                                        // without a null check.
                                        PersonalitySynopsisViewModel repsModel = activePersonality.CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
                                        repsModel.IsEdited = false;
                                        SaveCurrentPersonalityWithOverrideLID(activePersonality, System.Windows.MessageBoxResult.Yes, sp, oLIDAndSaveAs);
                                        // The save result is not checked, so every confirmed
                                        // override save-as records a path entry and sets
                                        // isfilesaved.
                                        path.Add(activePersonality.SavePath + ";" + activePersonality._errPanelVM.ErrorCount);
                                        isfilesaved = true;
                                        // When the marker is still in place after the save, the
                                        // display name, edit flag and original path are restored,
                                        // as in SaveAs.
                                        if (activePersonality.SavePath == "Saveas" || activePersonality.SavePath == "")
                                        {
                                            if (activePersonality.DisplayName.Contains(" *"))
                                            {
                                                activePersonality.DisplayName = activePersonality.DisplayName.Remove(activePersonality.DisplayName.LastIndexOf(" *"));
                                            }
                                            activePersonality.IsPersonalityEdited = status1;
                                            activePersonality.SavePath = sp;
                                        }
                                        SeterrTabdetails(activePersonality);
                                    }
                                }
                                else
                                {
                                    // Any result other than Yes writes the values copied before
                                    // the dialog back into the view model, so edits made in a
                                    // dismissed dialog do not persist on the kept instance.
                                    oLIDAndSaveAs.ConvMDCID = ConvDec;
                                    oLIDAndSaveAs.EdacsLID = EdacsUnitID;
                                    oLIDAndSaveAs.EdacsIpLID = EdacsIpLID;
                                    oLIDAndSaveAs.P25ConvUnitID = P25ConvUnitID;
                                    oLIDAndSaveAs.P25ConvMDCID = P25ConvMDCID;
                                    oLIDAndSaveAs.P25TrunkUnitID = P25TrunkUnitID;
                                    oLIDAndSaveAs.BeOnHomeUnitID = BeOnHome;
                                    oLIDAndSaveAs.IndividualRSI = IndividualRSI;
                                    oLIDAndSaveAs.IPAddr0 = IPaddr0;
                                    oLIDAndSaveAs.IPAddr1 = IPaddr1;
                                    oLIDAndSaveAs.IPAddr2 = IPaddr2;
                                    oLIDAndSaveAs.IPAddr3 = IPaddr3;
                                }
                            }
                            else
                            {
                                // With no systems in the personality, the user is asked whether to
                                // go on.
                                MessageBoxResult noSystemsResult = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ORASANoSysMsg").ToString(), MessageBoxButton.YesNo);
                                if (noSystemsResult == MessageBoxResult.Yes)
                                {
                                    // An instance kept from earlier is reused with only its button
                                    // text reset to the save-as form. CurrentPersonalityModel is
                                    // not reassigned on this path.
                                    if (oLIDAndSaveAs == null)
                                    {
                                        oLIDAndSaveAs = new OverrideLIDAndSaveAsViewModel(OverRideScreen.SaveAs, activePersonality.CurrentPersonalityModel);
                                    }
                                    else
                                    {
                                        oLIDAndSaveAs.SetOverRideButtonString(OverRideScreen.SaveAs);
                                    }
                                    string ConvDec = oLIDAndSaveAs.ConvMDCID, ConvDec_Dec = oLIDAndSaveAs.ConvMDCIDDec,
                                               EdacsUnitID = oLIDAndSaveAs.EdacsLID, EdacsIpLID = oLIDAndSaveAs.EdacsIpLID, P25ConvUnitID = oLIDAndSaveAs.P25ConvUnitID, P25ConvMDCID = oLIDAndSaveAs.P25ConvMDCID, P25ConvMDCIDDec = oLIDAndSaveAs.P25ConvMDCIDDec,
                                               P25TrunkUnitID = oLIDAndSaveAs.P25TrunkUnitID, BeOnHome = oLIDAndSaveAs.BeOnHomeUnitID, IndividualRSI = oLIDAndSaveAs.IndividualRSI,
                                               IPaddr0 = oLIDAndSaveAs.IPAddr0, IPaddr1 = oLIDAndSaveAs.IPAddr1, IPaddr2 = oLIDAndSaveAs.IPAddr2, IPaddr3 = oLIDAndSaveAs.IPAddr3;
                                    oLIDAndSaveAs.PersonalityName = activePersonality.CurrentPersonalityModel.Name;
                                    oLIDAndSaveAs.FillSystemsData();
                                    oLIDAndSaveAs.IsPersonalityNotLocked = activePersonality.IsPersonalityNotLocked;
                                    IDictionary<string, object> setting = new Dictionary<string, object>();
                                    setting.Add("ShowInTaskbar", false);
                                    _windowManager.ShowDialog(oLIDAndSaveAs, null, setting);
                                    // The confirmed path here repeats the systems branch, except
                                    // that the synopsis IsEdited flag is not cleared before
                                    // saving.
                                    if (oLIDAndSaveAs.Result == MessageBoxResult.Yes)
                                    {
                                        bool checkEdited = false;
                                        if (activePersonality != null)
                                        {
                                            string sp = activePersonality.SavePath;
                                            bool status1 = activePersonality.IsPersonalityEdited;
                                            if (activePersonality.SavePath != null && activePersonality.SavePath != "")
                                            {
                                                activePersonality.SavePath = "Saveas";
                                            }
                                            if (activePersonality.DisplayName.Contains(" *"))
                                            {
                                                checkEdited = true;
                                            }
                                            else
                                            {
                                                activePersonality.IsPersonalityEdited = true;
                                                if (activePersonality.DisplayName.Contains(" *"))
                                                {
                                                    activePersonality.DisplayName = activePersonality.DisplayName.Remove(activePersonality.DisplayName.LastIndexOf(" *"));
                                                }
                                            }
                                            SaveCurrentPersonalityWithOverrideLID(activePersonality, System.Windows.MessageBoxResult.Yes, sp, oLIDAndSaveAs);
                                            path.Add(activePersonality.SavePath + ";" + activePersonality._errPanelVM.ErrorCount);
                                            isfilesaved = true;
                                            if (activePersonality.SavePath == "Saveas" || activePersonality.SavePath == "")
                                            {
                                                if (activePersonality.DisplayName.Contains(" *"))
                                                {
                                                    activePersonality.DisplayName = activePersonality.DisplayName.Remove(activePersonality.DisplayName.LastIndexOf(" *"));
                                                }
                                                activePersonality.IsPersonalityEdited = status1;
                                                activePersonality.SavePath = sp;
                                            }
                                            SeterrTabdetails(activePersonality);
                                        }
                                    }
                                    else
                                    {
                                        // A dismissed dialog restores the copied values, exactly
                                        // as in the systems branch.
                                        oLIDAndSaveAs.ConvMDCID = ConvDec;
                                        oLIDAndSaveAs.EdacsLID = EdacsUnitID;
                                        oLIDAndSaveAs.EdacsIpLID = EdacsIpLID;
                                        oLIDAndSaveAs.P25ConvUnitID = P25ConvUnitID;
                                        oLIDAndSaveAs.P25ConvMDCID = P25ConvMDCID;
                                        oLIDAndSaveAs.P25TrunkUnitID = P25TrunkUnitID;
                                        oLIDAndSaveAs.BeOnHomeUnitID = BeOnHome;
                                        oLIDAndSaveAs.IndividualRSI = IndividualRSI;
                                        oLIDAndSaveAs.IPAddr0 = IPaddr0;
                                        oLIDAndSaveAs.IPAddr1 = IPaddr1;
                                        oLIDAndSaveAs.IPAddr2 = IPaddr2;
                                        oLIDAndSaveAs.IPAddr3 = IPaddr3;
                                    }
                                }
                                else
                                {
                                    // Answering No leaves the method, which skips the
                                    // unsaved-names message and FileSaved.
                                    return;
                                }
                            }
                        }
                        break;

                    case "Import":
                        // The CSV import wizard opens for the screen shown in the active personality.
                        if (activePersonality != null)
                            ImportViewModel.ShowImport(activePersonality.ActiveItem, _windowManager, "ViewMainImport");
                        break;

                    default:
                        break;
                }
                // Names of personalities that could not be saved during this command are reported
                // together in one message after the switch.
                if (!string.IsNullOrWhiteSpace(_personalityNamesNotSaved))
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("UnableToSaveSecuredPersMsg").ToString() + "\r\n" + _personalityNamesNotSaved, "", MessageBoxButton.OK);
                }
                // Cleared again so names from this command never carry into the next one.
                _personalityNamesNotSaved = "";

                // Since status is always true, FileSaved fires exactly when a personality save set
                // isfilesaved, and it carries the gathered path entries.
                if (isfilesaved == status)
                { this.raise_FileSaved(path, null); }
            }
            catch (Exception ex)
            {
                // The exception is written to both logs and then rethrown with its original stack,
                // so the caller still sees the failure.
                Log(RPMLogType.Error, GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionCommonMsg);
                Logger.Error(Logger.ScreenType.VM, "RPMShellViewModel", "MenuItemClick(String ^selectedMenu)", "throw Exception");
                throw;
            }
        }
        #endregion MenuItemClick
    }
}
