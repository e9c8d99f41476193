/*
 * Handles the shell's document tabs for personalities, global sets, user profiles and voice
 * annunciation (VAC) files: opening a VAC file, reacting when the selected tab changes, closing a
 * tab with a save prompt, and handling the Specify and Clear override buttons. PersonalityChange
 * runs on tab switches and points the shared error panel, PersonalityDistributor's current view
 * models and the radio operation state at whichever kind of view was selected. PersonalityClose
 * prompts to save edited documents, then removes them from the shell's collections, disposes their
 * models and unlocks their files. ActivationProcessed finishes a pending open by raising FileSaved
 * with the file's path and error count, while ClickSpecify and ClickClear build or reset a panel's
 * override model and hand it to UpdateOverride.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RPM2_Model;
using RPM2_RadioOperations;

namespace RPM2_ViewModel
{
    public partial class RPMShellViewModel : Screen, IShell,
                    IHandle<PersonalityStatus>,
                    IHandle<OverrideViewModel>,
                    IHandle<OverridesEventAgregator>,
                    IHandle<FileWatcherEventAgg>
    {

        #region Open VAC

        /// <summary>
        /// Opens a VAC file in its own document window, or brings forward the window that already
        /// shows it, so one file never gets two view models in vaCollection.
        /// </summary>
        public void OpenVoiceAnnunciation(string openpath)
        {
            // When the radio operation is in WIFI mode, USB is switched on before the VAC window
            // appears.
            if (radioOperation.WIFI)
                radioOperation.USB = true;
            // Looks for an already open VAC with the same path; String.Compare with ignoreCase
            // true treats paths differing only in letter case as the same file.
            foreach (VACViewModel vai in vaCollection)
            {
                if (String.Compare(vai.VACFile.FilePath, openpath, true) == 0)
                {
                    _windowManager.Activate(vai);
                    // The personality list is reassigned on reactivation as well, so a reopened
                    // window sees personalities opened since it was first shown.
                    vai.ListAllPersonalities = ListAllPersonalities;
                    return;
                }
            }
            // The display name is the file name without extension in upper case, e.g. a path
            // ending in alerts.vac gives the name ALERTS.
            VACViewModel vai1 = new VACViewModel(System.IO.Path.GetFileNameWithoutExtension(openpath).ToUpper(), openpath);
            // The view model is kept and shown only when OpenVAC reports success; on failure
            // nothing is added to vaCollection and no window opens.
            if (vai1.OpenVAC())
            {
                vaCollection.Add(vai1);

                vai1.ListAllPersonalities = ListAllPersonalities;
                _windowManager.ShowDocumentWindow(vai1, null, true, true, "VAC");
            }
        }

        #endregion

        #region Personality change

        /// <summary>
        /// Runs when the selected document tab changes and makes the shell follow the newly
        /// selected view. Each branch decides which error list the shared error panel shows, what
        /// PersonalityDistributor holds as current, and how Save and Save As are enabled. A null
        /// selection changes nothing except hiding the radio screen and clearing the unsaved names.
        /// </summary>
        public void PersonalityChange(object selectedView)
        {
            try
            {
                // The radio screen is hidden first and shown again only at the end if the
                // selection turns out to be a RadioOperationViewModel.
                IsRadioScreenVisible = false;
                _personalityNamesNotSaved = "";
                Exception exception = null;
                if (selectedView != null)
                {
                    // Pending edits of the previous tab are pushed to listeners before the active
                    // fields are reassigned; a failure there is logged and the tab switch still
                    // goes on.
                    try
                    {
                        raise_UpdatePersonality(null, null);
                    }
                    catch (Exception exp)
                    {
                        exception = exp;
                        Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
                    }

                    // Each of these casts yields null when selectedView is not of that type, so
                    // every active field whose type does not match is cleared rather than left
                    // pointing at the previous tab.
                    activePersonality = selectedView as PersonalityPanelViewModel;
                    global = selectedView as GlobalViewModel;
                    UserProfileViewModel userprofileVM = selectedView as UserProfileViewModel;
                    activeUserProfile = userprofileVM;
                    if (userprofileVM != null)
                    {
                        // Removing the handler before adding it keeps a profile that is selected
                        // several times from getting the same handler attached more than once.
                        activeUserProfile.ErrorCountChanged -= HandleErrorCountChangeInUserProfiles;
                        activeUserProfile.ErrorCountChanged += HandleErrorCountChangeInUserProfiles;
                    }
                    VACViewModel vaVM = selectedView as VACViewModel;
                    activeVAC = vaVM;
                    PersonalityPanelViewModel tempPersonalityPanel = activePersonality;
                    if (tempPersonalityPanel != null)
                    {
                        // The shell's error panel becomes the personality's own panel, and
                        // PersonalityDistributor is pointed at this personality so shared code
                        // works on the selected one.
                        _errPanelVM = tempPersonalityPanel._errPanelVM;
                        _errPanelVM.SetHandleErrorsPanelList(tempPersonalityPanel.ErrorList);
                        this.SeterrTabdetails(activePersonality);
                        activePersonality._errPanelVM.NotifyOfPropertyChange(() => activePersonality._errPanelVM.ListOfErrors);
                        PersonalityDistributor._currentPersViewModel = activePersonality.PersonalityViewModelObj;
                        PersonalityDistributor.CurrentPersonalitySynopsisVM = activePersonality.CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
                        // IsGlobalSetPage is false here and true in the global branch, telling
                        // synopsis code whether it is being edited from the Global Sets/Lists
                        // page.
                        PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage = false;
                        _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.RadioTypes);
                        _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.ListOfErrors);
                        _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.SelectedRadioType);
                        // On the Specify or QuickKey screen, every open panel's override state is
                        // reset: override errors and the CSV with ESN list are cleared, the
                        // Specify label is restored and the Clear button is disabled and dimmed to
                        // 0.6 opacity.
                        if (activePersonality.ActiveScreenType == ViewModelEnum.SpecifyPersonality || activePersonality.ActiveScreenType == ViewModelEnum.QuickKeyScreen)
                        {
                            // The level click is made only for a panel still in the collection, so
                            // a panel that was already removed is not driven.
                            if (_persnoalityPanelCollection.Contains(activePersonality))
                                activePersonality.pers1LevelClick();
                            foreach (PersonalityPanelViewModel p in _persnoalityPanelCollection)
                            {
                                p.IsHavingOverrideError = false;
                                p.PersonalityViewModelObj.overrideCSVwithESNList = null;
                                p.SpecifyStringValue = Translate.Translate("Specify").ToString();
                                p.ClearButtonEnable = false;
                                p.ClearButtonOpacity = "0.6";
                            }
                        }
                        // License details from the personality's general options are copied into
                        // the shared AACUtility instance; each field is assigned only when it
                        // differs from the current value.
                        GeneralOptionsModel _generalOptions = activePersonality.CurrentPersonalityModel.CreateOption<GeneralOptionsModel>(ViewModelEnum.Options);
                        activePersonality.CurrentPersonalityModel.AACUtility = AACUtility.Instance;
                        if (activePersonality.CurrentPersonalityModel.AACUtility.LicenseId != _generalOptions.LicenseId)
                        {
                            activePersonality.CurrentPersonalityModel.AACUtility.LicenseId = _generalOptions.LicenseId;
                        }
                        if (activePersonality.CurrentPersonalityModel.AACUtility.LicenseName != _generalOptions.LicenseName)
                        {
                            activePersonality.CurrentPersonalityModel.AACUtility.LicenseName = _generalOptions.LicenseName;
                        }
                        if (activePersonality.CurrentPersonalityModel.AACUtility.LicenseProgId != _generalOptions.LicenseProgId)
                        {
                            activePersonality.CurrentPersonalityModel.AACUtility.LicenseProgId = _generalOptions.LicenseProgId;
                        }
                        if (activePersonality.CurrentPersonalityModel.AACUtility.LicenseType != _generalOptions.LicenseType)
                        {
                            activePersonality.CurrentPersonalityModel.AACUtility.LicenseType = _generalOptions.LicenseType;
                        }
                        if (activePersonality.CurrentPersonalityModel.AACUtility.PersonalityLockOut != _generalOptions.PersonalityLockOut)
                        {
                            activePersonality.CurrentPersonalityModel.AACUtility.PersonalityLockOut = _generalOptions.PersonalityLockOut;
                        }
                        // Save permission depends on the personality's security keys; a null
                        // sender to raise_DisableSaveAndSaveAs marks saving as not permitted,
                        // while the shell as sender marks it as allowed.
                        ObservableCollection<AACSecurityKey> securityKeys = (activePersonality.PersSynopsis as PersonalitySynopsisViewModel).SecurityKeys;
                        bool isSavePermited = AllowPersonalitySave(securityKeys);
                        if (!isSavePermited)
                        {
                            raise_DisableSaveAndSaveAs(null, null);
                        }
                        else
                        {
                            raise_DisableSaveAndSaveAs(this, null);
                        }

                        raise_DisableOverrideLidAndSaveAs(activePersonality, null);
                    }
                    else
                    {
                        // Global Sets/Lists branch: the error panel lists global errors and the
                        // tab header shows the fixed name with the error string built from the
                        // error count.
                        GlobalViewModel tempGlobalPanel = global;
                        if (tempGlobalPanel != null)
                        {
                            _errPanelVM.SetHandleErrorsPanelList(tempGlobalPanel.ErrorList);
                            string error = SetErrorString(_errPanelVM.ErrorCount);
                            _errPanelVM.DisplayName = error;
                            _errPanelVM._personalityName = "Global Sets/Lists";
                            _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), error);
                            global._errPanelVM1.NotifyOfPropertyChange(() => global._errPanelVM1.ListOfErrors);
                            // When the global synopsis has no effective band split, it borrows the
                            // one from the previously current personality synopsis. This must
                            // happen before the next lines replace CurrentPersonalitySynopsisVM
                            // with the global one, or the borrowed value would no longer be
                            // reachable.
                            if (global._personalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel == null)
                            {
                                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.AddedRadioBandSplitDefinitionForModel != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                                {
                                    global._personalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel = PersonalityDistributor.CurrentPersonalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel;
                                }
                            }
                            PersonalityDistributor.CurrentPersonalitySynopsisVM = global._personalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
                            PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage = true;
                            _errPanelVM.CurrentPersonalityModel = global._personalityModel;
                            // The P25 group set's make-global flag is cleared each time the global
                            // page is entered.
                            if (global.p25GroupSetGridViewModel != null && global.p25GroupSetGridViewModel.BaseSet != null)
                            {
                                global.p25GroupSetGridViewModel.BaseSet.IsP25GrpSetMakeGlobal = false;
                            }
                            // Global sets load only the first time; later visits just refresh the
                            // detailed page.
                            if (!global._isGlobalSetsLoaded)
                            {
                                global.LoadGlobalSets();
                            }
                            global.RefreshGlobalDetailedPage();
                            _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.RadioTypes);
                            _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.ListOfErrors);
                            _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.SelectedRadioType);
                        }
                        else
                        {
                            // User profile branch: the error panel shows the profile's error list,
                            // the profile becomes PersonalityDistributor's current profile, and
                            // the profile itself is the sender for the save-state event.
                            UserProfileViewModel tempUpPanel = activeUserProfile;
                            if (tempUpPanel != null)
                            {
                                _errPanelVM.SetHandleErrorsPanelList(tempUpPanel._errHandle);
                                _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.RadioTypes);
                                _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.ListOfErrors);
                                _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.SelectedRadioType);
                                activeUserProfile._errPanelVM1.NotifyOfPropertyChange(() => activeUserProfile._errPanelVM1.ListOfErrors);
                                PersonalityDistributor._currentUPViewModel = activeUserProfile;
                                this.SeterrTabdetails(activeUserProfile.Name);
                                raise_DisableSaveAndSaveAs(activeUserProfile, null);
                            }
                            else
                            {
                                // A VAC tab has no error list of its own, so only default error
                                // text is set; any other view gets an empty error list, leaving
                                // the panel with no entries.
                                if (vaVM != null)
                                {
                                    raise_DisableSaveAndSaveAs(this, null);
                                    SetDefaultError();
                                }
                                else
                                {
                                    SetDefaultError();
                                    HandleErrorsPanelList handleErrList = new HandleErrorsPanelList();
                                    _errPanelVM.SetHandleErrorsPanelList(handleErrList);
                                    _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.RadioTypes);
                                    _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.ListOfErrors);
                                    _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.SelectedRadioType);
                                }
                            }
                        }
                    }
                    // The radio operation check is separate from the branches above, so radio
                    // screen state is set whatever branch ran before it.
                    if (selectedView is RadioOperationViewModel)
                    {
                        // The radio screen takes its Specify view model from the selected view's
                        // personality when it has one; otherwise the previous SpecifyViewModel
                        // stays.
                        radioOperation.IsOverrideOpen = false;
                        if ((selectedView as RadioOperationViewModel).CurrentPersonalityModel != null)
                            radioOperation.SpecifyViewModel = (selectedView as RadioOperationViewModel).CurrentPersonalityModel.OverridePersonality as OverrideViewModel;
                        radioOperation.IsRadioOperationFocused = true;
                        radioOperation.AllPersonalities = false;
                        IsRadioScreenVisible = true;
                        // The radio screen shows zero errors: the current personality is cleared,
                        // the error panel gets an empty list and the tab header gets an empty name
                        // with the error string built from "0".
                        string error = SetErrorString("0");
                        PersonalityDistributor._currentPersViewModel = null;
                        _errPanelVM.DisplayName = error;
                        _errPanelVM._personalityName = "";
                        HandleErrorsPanelList handleErrList = new HandleErrorsPanelList();
                        _errPanelVM.SetHandleErrorsPanelList(handleErrList);
                        _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.RadioTypes);
                        _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.ListOfErrors);
                        _errPanelVM.NotifyOfPropertyChange(() => _errPanelVM.SelectedRadioType);
                        _windowManager.SetTabHeader(SetPersErrorString(""), error);
                    }
                    else
                    {
                        // Leaving the radio screen clears its focus flag and hides the connection
                        // view.
                        radioOperation.IsRadioOperationFocused = false;
                        ConnectionManager.IsConnectionVisible = false;
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged to both logs and then rethrown with the original stack trace,
                // so the caller still sees the failure.
                Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
                var arr2 = new object[] { "PersonalityChange(Object^ selectedView)", "throw Exception" };
                Logger.Error(Logger.ScreenType.WritePersonality, "RPMShellViewModel", arr2);
                throw;
            }

        }
        #endregion

        #region Personality Close
        /// <summary>
        /// Closes a document tab, asking to save first when its content was edited. ClosePers tells
        /// the caller whether the tab may actually close; user profile and VAC closes can be
        /// cancelled from the dialog, leaving the document open and in its collections.
        /// </summary>
        public void PersonalityClose(object closedView)
        {
            PersonalityPanelViewModel closedPersonality = null;
            ExpanderCollection expandCollection = null;
            try
            {
                try
                {
                    // Pending edits are pushed first so the IsPersonalityEdited and
                    // IsUserProfileEdited checks below reflect the latest changes; a failure is
                    // only logged.
                    raise_UpdatePersonality(null, null);
                }
                catch (Exception exception)
                {
                    Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
                }

                closedPersonality = closedView as PersonalityPanelViewModel;

                MessageBoxResult result = MessageBoxResult.None;
                expandCollection = ExpanderCollection.Instance;
                // Edited personality: the save dialog result goes to SaveCurrentPersonality, and
                // the personality is torn down only when that call returns true and no personality
                // name was left unsaved.
                if (closedPersonality != null && closedPersonality.IsPersonalityEdited)
                {
                    result = DisplaySaveDialog(closedPersonality.CurrentPersonalityModel.Name, Translate.Translate("SaveListPers").ToString());
                    if (SaveCurrentPersonality(closedPersonality, result, string.Empty))
                    {
                        // Names that could not be saved, collected in _personalityNamesNotSaved,
                        // are reported and the personality is kept open with its models still
                        // alive.
                        if (!(_personalityNamesNotSaved == null) && !(_personalityNamesNotSaved.Trim() == string.Empty))
                        {
                            RPMMessageBox.Show(Translate.Translate("UnableToSaveSecuredPersMsg").ToString() + "\r\n" + _personalityNamesNotSaved, string.Empty, MessageBoxButton.OK);
                        }
                        else
                        {
                            if (radioOperation != null)
                                radioOperation.IsOverrideOpen = false;
                            // Teardown order: drop the expander entry and remove the model and
                            // panel from the shell's collections, then dispose the synopsis, the
                            // model and the panel synopsis if they are disposable, then unlock the
                            // file on SavePath and unsubscribe all handlers from the panel's event
                            // aggregator.
                            if (expandCollection != null && ExpanderCollection.Personality.ContainsKey(closedPersonality.CurrentPersonalityModel))
                            {
                                ExpanderCollection.Personality.Remove(closedPersonality.CurrentPersonalityModel);
                            }
                            personalityCollection.Remove(closedPersonality.CurrentPersonalityModel);
                            _persnoalityPanelCollection.Remove(closedPersonality);
                            if (closedPersonality.CurrentPersonalityModel.PersonalitySynopsisModel is IDisposable)
                            {
                                (closedPersonality.CurrentPersonalityModel.PersonalitySynopsisModel as IDisposable).Dispose();
                            }
                            if (closedPersonality.CurrentPersonalityModel is IDisposable)
                            {
                                (closedPersonality.CurrentPersonalityModel as IDisposable).Dispose();
                            }
                            if (closedPersonality.PersSynopsis is IDisposable)
                            {
                                (closedPersonality.PersSynopsis as IDisposable).Dispose();
                            }
                            FileAccessRights.UnlockFile(closedPersonality.SavePath);
                            closedPersonality._eventAggregator.UnsubscribeAll();
                        }
                    }
                }
                else if (closedView is UserProfileViewModel)
                {
                    UserProfileViewModel userprof = closedView as UserProfileViewModel;
                    if (userprof.IsUserProfileEdited)
                    {
                        // Edited user profile: a save window listing the profile's name is shown
                        // without a taskbar entry; Cancel or no choice at all sets ClosePers false
                        // and returns, keeping the profile open.
                        SaveWindowViewModel SWVM = new SaveWindowViewModel();
                        SWVM.SaveLabelContent = Translate.Translate("SaveListUPs").ToString();

                        SWVM.SaveDataList.Add(userprof.Name);

                        Dictionary<string, object> o = new Dictionary<string, object>();
                        o.Add("ShowInTaskbar", false);
                        bool? dialogResult = _windowManager.ShowDialog(SWVM, null, o);
                        if (SWVM.Result != MessageBoxResult.Cancel && SWVM.Result != MessageBoxResult.None)
                        {
                            SaveUserProfile(userprof, SWVM.Result, userprof.FilePath);
                        }
                        else
                        {
                            ClosePers = false;
                            return;
                        }

                    }
                    // The profile is removed from the radio operation's selection as well as both
                    // profile collections, so it cannot still be chosen for radio operations after
                    // closing.
                    ClosePers = true;
                    radioOperation.SelectedUserProfiles.Remove(userprof);
                    userProfileCollection.Remove(userprof);
                    errorFreeUserProfileCollection.Remove(userprof);
                }
                else if (closedView is VACViewModel)
                {
                    VACViewModel vai = closedView as VACViewModel;
                    // CloseVAC is set before the prompt and reset only on Cancel; a No answer
                    // closes without saving and discards the edits.
                    vai.CloseVAC = true;
                    if (vai.IsFileEdited)
                    {
                        result = DisplaySaveDialog(vai.Name, Translate.Translate("SaveListVA").ToString());
                        if (result == MessageBoxResult.Yes)
                        {
                            vai.SaveVAC(false);
                        }
                        else if (result == MessageBoxResult.Cancel)
                        {
                            vai.CloseVAC = false;
                            return;
                        }
                    }
                    // A closed VAC leaves vaCollection, so opening the same path later builds a
                    // new view model.
                    vaCollection.Remove(vai);
                }
                else
                {
                    // Reached by an unedited personality, or any other view type; a personality is
                    // torn down only when CanClosePers is true. Unlike the edited path, its error
                    // list is cleared first and the local reference is set to null after teardown.
                    if (closedPersonality != null && closedPersonality.CanClosePers)
                    {
                        if (expandCollection != null && ExpanderCollection.Personality.ContainsKey(closedPersonality.CurrentPersonalityModel))
                        {
                            ExpanderCollection.Personality.Remove(closedPersonality.CurrentPersonalityModel);
                        }
                        ClosePers = true;

                        //Reset Specify flags if personality is closed
                        if (activePersonality == null)
                        {
                            // The Specify-open flag on the radio operation is reset only when no
                            // personality is active any more.
                            radioOperation.IsOverrideOpen = false;
                        }
                        closedPersonality.ErrorList.ListOfErrors.Clear();
                        personalityCollection.Remove(closedPersonality.CurrentPersonalityModel);
                        _persnoalityPanelCollection.Remove(closedPersonality);
                        if (closedPersonality.CurrentPersonalityModel.PersonalitySynopsisModel is IDisposable)
                        {
                            (closedPersonality.CurrentPersonalityModel.PersonalitySynopsisModel as IDisposable).Dispose();
                        }
                        if (closedPersonality.CurrentPersonalityModel is IDisposable)
                        {
                            (closedPersonality.CurrentPersonalityModel as IDisposable).Dispose();
                        }
                        if (closedPersonality.PersSynopsis is IDisposable)
                        {
                            (closedPersonality.PersSynopsis as IDisposable).Dispose();
                        }
                        FileAccessRights.UnlockFile(closedPersonality.SavePath);
                        closedPersonality._eventAggregator.UnsubscribeAll();
                        closedPersonality = null;
                    }
                }
            }
            catch (Exception exception)
            {
                Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
                var arr2 = new object[] { "PersonalityClose(Object^ closedView)", "throw Exception" };
                Logger.Error(Logger.ScreenType.WritePersonality, "RPMShellViewModel", arr2);
                throw;
            }
            finally
            {
                // Runs on every exit, including the early returns after Cancel and rethrown
                // exceptions, so memory from disposed models is reclaimed right after a close.
                GC.Collect();
            }
        }

        #endregion

        #region Close baseview

        /// <summary>
        /// Ends the process only when CloseApplication is set: the progress bar is stopped and the
        /// connection view hidden before Environment.Exit(0) terminates it; otherwise nothing
        /// happens.
        /// </summary>
        public void Closing()
        {
            try
            {
                if (this.CloseApplication)
                {
                    ProgressBar.StopProgressbar();
                    ConnectionManager.IsConnectionVisible = false;
                    System.Environment.Exit(0);
                }
            }
            catch (Exception exception)
            {
                // Failures while closing are logged and not rethrown.
                Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
            }
        }
        #endregion 

        #region events
        /// <summary>
        /// Backing delegate for FileSaved, written only through the synchronized accessors below
        /// and read by raise_FileSaved.
        /// </summary>
        private RoutedEventHandler _fileSaved;

        public event RoutedEventHandler FileSaved
        {
            // MethodImplOptions.Synchronized locks on the instance, so concurrent add and remove
            // calls cannot lose a handler while the delegate chain is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _fileSaved = (RoutedEventHandler)Delegate.Combine(_fileSaved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _fileSaved = (RoutedEventHandler)Delegate.Remove(_fileSaved, value);
            }
        }
        #endregion

        #region Events raised

        /// <summary>
		/// Raise the event FileSaved, if not null
		/// </summary>
		/// <param name="value0">First variable declared against the event FileSaved</param>
		/// <param name="value1">Second variable declared agains the event FileSaved</param>
		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void raise_FileSaved(object value0, RoutedEventArgs value1)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            RoutedEventHandler eh = this._fileSaved;
            if (eh != null)
            {
                eh(value0, value1);
            }
        }


        #endregion

        #region ActivationProcessed
        /// <summary>
        /// Completes work after a personality tab is activated. The persopen flag makes the first
        /// part run once per open: it sends the saved path and error count through FileSaved,
        /// clears the edited marker and runs a write that was queued for after the open. The
        /// warning about a changed preferred system tab is checked on every call.
        /// </summary>
        public void ActivationProcessed(object selectedMenu, EventArgs e)
        {
            PersonalityViewModel persPanelVM;
            try
            {
                if (persopen)
                {
                    this.SeterrTabdetails(activePersonality);
                    List<string> M_saveID = new List<string>();
                    persopen = false;
                    // The error panel is read once into a local and null-checked; with no panel
                    // HasPersError is false.
                    ErrorsPanelViewModel _errPanelVM = this._errPanelVM;
                    if (_errPanelVM != null)
                    {
                        HasPersError = _errPanelVM.GetHandleErrorsPanelList().HasPersonalityErrors;
                    }
                    else
                    {
                        HasPersError = false;
                    }


                    if (!isCopyOpen)
                    {
                        // The FileSaved payload is a one-item list holding "SavePath;ErrorCount",
                        // e.g. a path and 3 errors give "path;3".
                        M_saveID.Add((activePersonality.SavePath + ";") + activePersonality._errPanelVM.ErrorCount);
                        raise_FileSaved(M_saveID, null);
                        // Removes the trailing " *" edited marker from the tab name, e.g. "Fleet
                        // *" becomes "Fleet"; LastIndexOf cuts at the last marker only.
                        if (activePersonality.SetName != null && activePersonality.DisplayName.Contains(" *"))
                        {
                            activePersonality.DisplayName = activePersonality.DisplayName.Remove(activePersonality.DisplayName.LastIndexOf(" *"));
                        }
                        activePersonality.IsPersonalityEdited = false;
                    }
                    // After this point isCopyOpen is true, so the FileSaved notification and
                    // marker cleanup above run once per open until the flag is reset.
                    isCopyOpen = true;

                    // A write requested before the open finished runs now, and the flag is cleared
                    // after it so it does not run again on the next activation.
                    if (Module1.WriteAfterOpenPending)
                    {
                        WriteSelected();
                        Module1.WriteAfterOpenPending = false;
                    }
                    if (PersonalityDistributor._currentPersViewModel != null)
                    {
                        // Only the first volume switch has its opcode validated, and only when the
                        // options and the switch list exist and the list is not empty.
                        if (PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts != null &&
                            PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.VolumeSwitches != null
                            && PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.VolumeSwitches.Count > 0)
                        {
                            PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.VolumeSwitches[0].CurrentVolumeProgrammableSwitchModel.ValidateOpcode();
                        }
                    }
                }
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    persPanelVM = PersonalityDistributor._currentPersViewModel;
                    if (persPanelVM.sytemsMainView != null)
                    {
                        // When the preferred system tab was changed and no PC open is in progress,
                        // the user is warned once; the flag is reset and the personality is marked
                        // edited and announced through its event aggregator, so a later close asks
                        // to save.
                        if (PersonalityDistributor._currentPersViewModel.sytemsMainView.IsPreferredSystemTabChanged && !PersonalityDistributor._currentPersViewModel.PCOpenInProgress)
                        {
                            RPMMessageBox.Show(Translate.Translate("PrefWanwarningmessage").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            persPanelVM = PersonalityDistributor._currentPersViewModel;
                            persPanelVM.sytemsMainView.IsPreferredSystemTabChanged = false;
                            PersonalityDistributor._currentPersViewModel.perSynop.IsEdited = true;
                            PersonalityDistributor._currentPersViewModel._eventAggregator.Publish(PersonalityStatus.IsEdited);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
                // Unlike Closing, errors here are logged and then rethrown.
                throw;
            }
        }
        #endregion

        #region User Actions
        /// <summary>
        /// Click specify online validation method
        /// </summary>
        /// <param name="persName"></param>
        public void ClickSpecify(PersonalityPanelViewModel persName)
        {
            // Starts from the personality's current override model; a new one is created when none
            // exists, and an override already entered is re-added so the update runs as an Add.
            OverrideViewModel specModel = null;
            PersonalityPanelViewModel panelVm = null;
            try
            {
                var arr1 = new object[] { "ClickSpecify()", "Clicked Specify from WritePersonality page for slected " + persName.Level1DisplayName + " personality." };
                Logger.Info(Logger.ScreenType.Overrides, "OverrideViewModel", arr1);
                CurrentSelectedOverridePers = persName;
                OverrideAction override1 = OverrideAction.None;
                specModel = persName.CurrentPersonalityModel.OverridePersonality as OverrideViewModel;
                if (specModel == null)
                {
                    //Create new Override model if null
                    specModel = new OverrideViewModel();
                }
                else if (specModel.IsEnteredOverride == true)
                {
                    override1 = OverrideAction.Add;
                    AddOverrid(persName, specModel);
                }
                // panelVm starts as a new empty panel, so when persName is not in the open panel
                // collection, UpdateOverride receives that empty panel.
                panelVm = new PersonalityPanelViewModel();
                foreach (PersonalityPanelViewModel panel in _persnoalityPanelCollection)
                {
                    if (panel == persName)
                    {
                        // For the matching panel, GetOverride supplies the override model, which
                        // is tied to the panel's personality and stored back as its
                        // OverridePersonality.
                        specModel = GetOverride(persName);
                        if (specModel != null)
                        {
                            specModel.CurrentPersonalityModel = panel.CurrentPersonalityModel;


                            // An override that was entered but is incomplete clears the panel's
                            // IsHavingError flag.
                            if (specModel.InComplete && specModel.IsEnteredOverride)
                            {
                                panel.IsHavingError = false;
                            }
                            panel.CurrentPersonalityModel.OverridePersonality = specModel;
                        }
                        panelVm = panel;
                        break;
                    }
                }
                // override1 stays None unless an entered override was found above, in which case
                // the update runs as an Add.
                UpdateOverride(panelVm, override1);
            }
            catch (Exception exception)
            {
                Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
                var arr2 = new object[] { "ClickSpecify(PersonalityPanelViewModel^ persn)", "throw Exception" };
                Logger.Error(Logger.ScreenType.WritePersonality, "RPMShellViewModel", arr2);
                throw;
            }
        }

        /// <summary>
        /// Click clear action method
        /// </summary>
        /// <param name="persName"></param>
        public void ClickClear(PersonalityPanelViewModel persName)
        {
            // Clears the override of one panel: the override model and CSV with ESN list are
            // removed from its personality and the Specify and Clear buttons go back to their
            // initial state.
            OverrideViewModel specModel;
            PersonalityPanelViewModel panelVm = null;
            specModel = null;
            try
            {
                foreach (PersonalityPanelViewModel panel in _persnoalityPanelCollection)
                {
                    if (persName == panel)
                    {
                        specModel = GetOverride(panel);
                        panel.CurrentPersonalityModel.OverridePersonality = null;
                        panel.CurrentPersonalityModel.CsvWithESNList = null;
                        // The panel is marked as having an override error and validation is
                        // enabled again, while Clear is dimmed to 0.6 opacity and disabled.
                        panel.IsHavingOverrideError = true;
                        panel.IsOverrideValidateEnable = true;
                        panel.ClearButtonOpacity = "0.6";
                        panel.ClearButtonEnable = false;
                        panel.SpecifyStringValue = Translate.Translate("Specify").ToString();
                        // When an override model existed, all its identifier flags and
                        // IsEnteredOverride are reset before ClearOverride and an UpdateOverride
                        // with Clear; the loop stops after that panel.
                        if (specModel != null)
                        {
                            specModel._boolConvmdcid = false;
                            specModel._boolp25mdcid = false;
                            specModel._boolp25unitid = false;
                            specModel._boolp25trnkunitid = false;
                            specModel._boolipaddr = false;
                            specModel._booledacsLID = false;
                            specModel._booledacsIpLID = false;
                            specModel._boolbeonhomeunitid = false;
                            specModel._boolgstarid = false;
                            specModel.IsEnteredOverride = false;

                            ClearOverride(persName);
                            UpdateOverride(panel, OverrideAction.Clear);
                            break;
                        }
                    }
                }

                // The click is logged after the loop whether or not a matching panel was found.
                var arr1 = new object[] { "ClickClear()", "Clicked Clear from WritePersonality page for slected " + persName.Level1DisplayName + " personality." };
                Logger.Info(Logger.ScreenType.Overrides, "OverrideViewModel", arr1);
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed here, unlike ClickSpecify, which rethrows.
                Log(RPMLogType.Error, this.GetType().FullName, exception, string.Empty);
            }
        }
        #endregion
    }
}
