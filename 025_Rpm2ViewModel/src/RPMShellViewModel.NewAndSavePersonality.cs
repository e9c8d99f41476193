/*
 * Covers part of the shell's personality lifecycle: creating a new unsaved personality and opening
 * it as a document tab, asking whether to save edited global sets and lists, and writing a
 * personality to a .prsx file through YAMLPersSerializer. CreateNewPeronality wires one new
 * RPMEventAggregator and one HandleErrorsPanelList into the model, synopsis, options and panel
 * view models. It then registers the panel in the shell's collections and in the static
 * PersonalityDistributor. SaveCurrentPersonality turns the user's Yes/No/Cancel answer into the
 * ClosePers and CanClosePers flags; SavePersonalityRadioOperation calls it with Yes and raises a
 * second FileSaved event on success. Handle reacts to outside edits of the watched override CSV by
 * resetting each open panel's override state.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_Utilities.Properties;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Collections.Generic;
using static RPM2_Utilities.CommonFunctionalities;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Shell View Model
    /// </summary>
    public partial class RPMShellViewModel : Screen, IShell, IHandle<PersonalityStatus>, IHandle<OverrideViewModel>, IHandle<OverridesEventAgregator>, IHandle<FileWatcherEventAgg>
    {
        #region Personality Methods
        /// <summary>
        /// Creates a new personality when user clicks on 'New Personality' dialogue
        /// </summary>
        public void CreateNewPeronality()
        {
            // Any exception is logged and rethrown; nothing added to the shell collections before
            // the failure is removed here.
            try
            {
                // When the number of open personalities has reached MaxPersCount, a translated
                // message is shown and the method returns before the error panel or any collection
                // is touched.
                if (OpenedPersCount >= CommonFunctionalities.MaxPersCount)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
                    return;
                }
                // An empty current file path means the new personality is not tied to any file
                // yet.
                CommonFunctionalities.CurrentPersFilePath = string.Empty;
                // Each personality gets its own error list, which replaces the list the shared
                // error panel showed. The radio filter is reset to "All", and both properties are
                // raised so bound views refresh.
                HandleErrorsPanelList lstHandleErrorsPanelList = new HandleErrorsPanelList();
                _errPanelVM.SetHandleErrorsPanelList(lstHandleErrorsPanelList);
                _errPanelVM.NotifyOfPropertyChange("RadioTypes");
                _errPanelVM.SelectedRadioType = "All";
                _errPanelVM.NotifyOfPropertyChange("SelectedRadioType");

                HasPersError = false;
                // This one aggregator is shared by the error list and by every view model built
                // below, so all layers of this personality use the same message channel.
                RPMEventAggregator eventAggregator = new RPMEventAggregator();
                lstHandleErrorsPanelList._eventAggregator = eventAggregator;
                PropVsRadioCollection personalityPropVsRadioCollection = new PropVsRadioCollection();

                // The name is derived from the translated "NewPers" base and checked against
                // personalityCollection; default(int) passes 0 as the third argument.
                var persName = GetUniqueName(personalityCollection, Translator.Translate.Translate("NewPers").ToString(), default(int));
                // Personality
                PersonalityModel personality = new PersonalityModel(eventAggregator);

                // Synopsis of personality
                PersonalitySynopsisViewModel synopsisVM = new PersonalitySynopsisViewModel(personality, _windowManager, eventAggregator, lstHandleErrorsPanelList, _errPanelVM);
                // The model and its synopsis reference each other; SaveCurrentPersonality later
                // casts this property back to PersonalitySynopsisViewModel.
                personality.PersonalitySynopsisModel = synopsisVM;

                // Options of personality
                PersonalityViewModel optionsOfPersonalityVM = new PersonalityViewModel(synopsisVM, _errPanelVM, lstHandleErrorsPanelList, eventAggregator);

                // Active Personality PanelVM
                PersonalityPanelViewModel personalityVM = new PersonalityPanelViewModel(optionsOfPersonalityVM, personality, eventAggregator, _windowManager, lstHandleErrorsPanelList, persName, personalityPropVsRadioCollection, _errPanelVM);

                personalityVM.CurrentPersonalityModel = personality;
                // License data starts empty: LicenseType is -1, the id, name and prog-id strings
                // are empty, and lockout is off.
                personalityVM.CurrentPersonalityModel.AACUtility.LicenseType = -1;
                personalityVM.CurrentPersonalityModel.AACUtility.LicenseId = string.Empty;
                personalityVM.CurrentPersonalityModel.AACUtility.LicenseName = string.Empty;
                personalityVM.CurrentPersonalityModel.AACUtility.LicenseProgId = string.Empty;
                personalityVM.CurrentPersonalityModel.AACUtility.PersonalityLockOut = false;

                personalityVM.CurrentPersonalityModel.Name = persName;
                // A fresh OverrideViewModel gives the new personality an empty override state.
                personality.OverridePersonality = new OverrideViewModel();
                // The new panel becomes the active personality before the error title and tab
                // header are built.
                activePersonality = personalityVM;
                // The title is built from the panel's current ErrorCount and reused below as the
                // tab header text.
                var title1 = SetErrorString(_errPanelVM.ErrorCount);
                _errPanelVM.DisplayName = title1;
                if (_errPanelVM != null)
                {
                    // HasPersError mirrors the HasPersonalityErrors flag of the error list that
                    // was just installed.
                    HasPersError = _errPanelVM.GetHandleErrorsPanelList().HasPersonalityErrors;
                }
                else
                    HasPersError = false;
                _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), title1);
                // Adding the model here means the next call to GetUniqueName sees this name in
                // personalityCollection.
                personalityCollection.Add(personality);

                personalityVM.CanClosePers = true;
                // The shell subscribes to this personality's aggregator, so the IHandle messages
                // it publishes reach the shell.
                eventAggregator.Subscribe(this);
                // A new personality counts as edited, so it is treated as unsaved until
                // SaveCurrentPersonality clears the flag.
                activePersonality.IsPersonalityEdited = true;
                eventAggregator.CurrentPersonalityViewModel = optionsOfPersonalityVM;
                _persnoalityPanelCollection.Add(personalityVM);
                // Code that reads the static PersonalityDistributor._currentPersModel now sees
                // this personality.
                PersonalityDistributor._currentPersModel = personalityVM.CurrentPersonalityModel;
                // Options are created only after the model, panel, aggregator and distributor are
                // wired, and before the window is shown.
                optionsOfPersonalityVM.CreateOptions(personality, _windowManager);

                _windowManager.ShowDocumentWindow(personalityVM, null, true, true, "Pers");

            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, this.GetType().FullName, ex, Resources.ExceptionCommonMsg);
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        #endregion Personality
  
       /// <summary>
        /// GlobalSets Save Functionality
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GlobalSetsSaveFunctionality()
        {
            // The result starts as true, so when nothing is edited the method returns true without
            // showing a dialog.
            bool result = true;
            ObservableCollection<object> _selectedSets = null;
            ObservableCollection<object> _selectedP25WanLists = null;
            ObservableCollection<object> _selectedSiteLists = null;
            ObservableCollection<object> _selectedAliasLists = null;
            try
            {
                // Sets of every kind share one collection because they are saved in a single call;
                // each list kind has its own collection because lists are saved one item at a
                // time.
                _selectedSets = new ObservableCollection<object>();
                _selectedP25WanLists = new ObservableCollection<object>();
                _selectedSiteLists = new ObservableCollection<object>();
                _selectedAliasLists = new ObservableCollection<object>();
                // SaveDataList collects the names of all edited items in loop order; for example,
                // an edited conventional set "A" and an edited alias list "B" give ["A", "B"].
                SaveWindowViewModel savewindow = new SaveWindowViewModel();
                savewindow.SaveLabelContent = Translator.Translate.Translate("SaveListGlobal").ToString();
                GlobalViewModel global = GlobalViewModel.Instance;
                // The singleton is also kept in the shell's global field.
                this.global = global;
                // Each loop below picks only the items whose IsEdited flag is set.
                foreach (ConvSetViewModel conv in global.GlobalSetsViewModelObj.ConvFreqSetsList)
                {
                    if (conv.IsEdited)
                    {
                        savewindow.SaveDataList.Add(conv.Name);
                        _selectedSets.Add(conv);
                    }
                }

                foreach (BaseSetViewModel iden in global.GlobalSetsViewModelObj.IdenSets)
                {
                    if (iden.IsEdited)
                    {
                        savewindow.SaveDataList.Add(iden.Name);
                        _selectedSets.Add(iden);
                    }
                }
                foreach (EDACSGroupSet edp in global.GlobalSetsViewModelObj.EDACSGroupSets)
                {
                    if (edp.IsEdited)
                    {
                        savewindow.SaveDataList.Add(edp.Name);
                        _selectedSets.Add(edp);
                    }
                }
                foreach (EdacsIpGroupSet edp in global.GlobalSetsViewModelObj.EdacsIpGroupSets)
                {
                    if (edp.IsEdited)
                    {
                        savewindow.SaveDataList.Add(edp.Name);
                        _selectedSets.Add(edp);
                    }
                }
                foreach (BaseSetViewModel icpset in global.GlobalSetsViewModelObj.IndividualCallSets)
                {
                    if (icpset.IsEdited)
                    {
                        savewindow.SaveDataList.Add(icpset.Name);
                        _selectedSets.Add(icpset);
                    }
                }
                foreach (P25GroupSet tgp in global.GlobalSetsViewModelObj.P25GroupSets)
                {
                    if (tgp.IsEdited)
                    {
                        savewindow.SaveDataList.Add(tgp.Name);
                        _selectedSets.Add(tgp);
                    }
                }
                foreach (BaseSetViewModel p25conv in global.GlobalSetsViewModelObj.P25ConvSets)
                {
                    if (p25conv.IsEdited)
                    {
                        savewindow.SaveDataList.Add(p25conv.Name);
                        _selectedSets.Add(p25conv);
                    }
                }
                foreach (BaseSetViewModel phone in global.GlobalSetsViewModelObj.PhoneCallSets)
                {
                    if (phone.IsEdited)
                    {
                        savewindow.SaveDataList.Add(phone.Name);
                        _selectedSets.Add(phone);
                    }
                }

                foreach (BaseSetViewModel trunk in global.GlobalSetsViewModelObj.TrunkSets)
                {
                    if (trunk.IsEdited)
                    {
                        savewindow.SaveDataList.Add(trunk.Name);
                        _selectedSets.Add(trunk);
                    }
                }
                // The edited lists go into per-kind collections, because each kind is saved with
                // its own ListType.
                foreach (P25NetworksViewModel p25WANList in global.GlobalListsViewModelObj.P25WANLists)
                {
                    if (p25WANList.IsEdited)
                    {
                        savewindow.SaveDataList.Add(p25WANList.Name);
                        _selectedP25WanLists.Add(p25WANList);
                    }
                }
                if (global.GlobalListsViewModelObj.SiteLists.Count != 0)
                {
                    foreach (SiteList siteList in global.GlobalListsViewModelObj.SiteLists)
                    {
                        if (siteList.IsEdited)
                        {
                            savewindow.SaveDataList.Add(siteList.Name);
                            _selectedSiteLists.Add(siteList);
                        }
                    }
                }
                foreach (AliasList aliasList in global.GlobalListsViewModelObj.UserAliasLists)
                {
                    if (aliasList.IsEdited)
                    {
                        savewindow.SaveDataList.Add(aliasList.Name);
                        _selectedAliasLists.Add(aliasList);
                    }
                }
                // The dialog opens only when at least one edited name was collected; the settings
                // keep it out of the taskbar.
                if (savewindow.SaveDataList != null && savewindow.SaveDataList.Count > 0)
                {
                    var settings = new Dictionary<string, object>();
                    settings.Add("ShowInTaskbar", false);
                    var showdialog = _windowManager.ShowDialog(savewindow, null, settings);
                    // On Yes, every edited set is saved in one SaveGlobalSets call, and then every
                    // edited list is saved one by one.
                    if (savewindow.Result == MessageBoxResult.Yes)
                    {
                        global.GlobalSetsViewModelObj.SelectedSets = _selectedSets;
                        
                        global.GlobalSetsViewModelObj.SaveGlobalSets();
                        
                        if (_selectedP25WanLists != null)
                        {
                            foreach (var item in _selectedP25WanLists)
                            {
                                var item1 = item as P25NetworksViewModel;
                                // SaveGlobalList works on the selected list of its kind, so the
                                // selection must be set before each call. After the loop, the
                                // selection stays on the last list saved.
                                global.GlobalListsViewModelObj.SelectedP25WANList = item1;
                                
                                global.GlobalListsViewModelObj.SaveGlobalList(ListType.P25WAN);
                            }
                        }
                        if (_selectedSiteLists != null)
                        {
                            foreach (var item in _selectedSiteLists)
                            {
                                var item1 = item as SiteList;
                                global.GlobalListsViewModelObj.SelectedSiteList = item1;
                                
                                // Site lists are saved with ListType.SITEALIAS.
                                global.GlobalListsViewModelObj.SaveGlobalList(ListType.SITEALIAS);
                            }
                        }
                        if (_selectedAliasLists != null)
                        {
                            foreach (var item in _selectedAliasLists)
                            {
                                var item1 = item as AliasList;
                                global.GlobalListsViewModelObj.SelectedUserAliasList = item1;
                                // User alias lists are saved with ListType.USERALIAS.
                                global.GlobalListsViewModelObj.SaveGlobalList(ListType.USERALIAS);
                            }
                        }

                        result = true;
                    }
                    else if (savewindow.Result == MessageBoxResult.No)
                    {
                        // On No, nothing is saved but true is returned, so the caller carries on
                        // without saving.
                        result = true;
                    }
                    else
                    {
                        // Any other result, such as a cancelled or closed dialog, returns false.
                        result = false;
                    }
                }
               return result;
            }
            catch (Exception ex)
            {
                // The error is logged with an empty message and rethrown.
                Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
                throw;
            }
        }

        /// <summary>
        /// Returns true when the caller may close the personality. Yes writes the file and asks for
        /// a path when needed, No allows closing without writing, and Cancel or None blocks
        /// closing. MarshalAs U1 marshals the bool as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveCurrentPersonality(PersonalityPanelViewModel pers, MessageBoxResult result, string lastsavepath)
        {
            string pernameToDisplay = string.Empty;
            // The progress text defaults to "SavingPersonality" and switches to
            // "SavePersonalityAs" when SavePath holds the "SAVEAS" marker in any letter case.
            string LoadingMsg = (Translator.Translate.Translate("SavingPersonality")).ToString();
            if (pers.SavePath != null && pers.SavePath != "")
            {
                if (pers.SavePath.ToUpper() == "SAVEAS")
                {
                    LoadingMsg = (Translator.Translate.Translate("SavePersonalityAs")).ToString();
                }
                FileInfo file = new FileInfo(pers.SavePath);
                // A read-only file clears SavePath, so the branch below asks for a new location
                // instead of writing to it.
                if (file.IsReadOnly)
                {
                    pers.SavePath = "";
                }
             }
            FileAccessRights ObjFileAccessRights = new FileAccessRights(lastsavepath);
            if ((ObjFileAccessRights == null) && ObjFileAccessRights.HasError && !ObjFileAccessRights.canRead() && !ObjFileAccessRights.canReadData())
            {
                RPMMessageBox.Show("Unable to read the file from the location : " + lastsavepath, "Unable to Access File", MessageBoxButton.OK);
                return false;
            }
            // tempPerson keeps the distributor's current view model so it can be restored after
            // serialization, both on success and after an IOException.
            PersonalityViewModel tempPerson = null;            
            try
            {
                if (result == MessageBoxResult.Yes)
                {
                    // The name shown in the dialog is cut at the last " *" found in DisplayName.
                    // For example, when both are "Site A *", index 6 gives "Site A".
                    pernameToDisplay = pers.CurrentPersonalityModel.Name;
                    if(pernameToDisplay.Contains(" *"))
                    {
                        pernameToDisplay = pers.CurrentPersonalityModel.Name.Remove(pers.DisplayName.LastIndexOf(" *"));
                    }  
                    // A path ending in .prs is dropped, so the user is asked for a .prsx location
                    // instead of writing to that file.
                    if ((pers.SavePath != null) && (pers.SavePath.ToLower().EndsWith(".prs")))
                    {
                        pers.SavePath = null;
                    }
                    // With no path, SaveDlg asks using the display name. With the "Saveas" marker,
                    // it starts at lastsavepath when one is given. Any other path is used as it
                    // is.
                    if (pers.SavePath == null || pers.SavePath == "")
                    {
                        pers.SavePath = CommonFunctionalities.SaveDlg(pernameToDisplay, true, "", "prsx");
                    }
                    else
                    {
                        if (pers.SavePath != null && pers.SavePath == "Saveas" && lastsavepath == "")
                        {
                            pers.SavePath = CommonFunctionalities.SaveDlg(pernameToDisplay, true, "", "prsx");
                        }
                        else if (pers.SavePath != null && pers.SavePath == "Saveas" && lastsavepath != "")
                        {
                            pers.SavePath = CommonFunctionalities.SaveDlg(pernameToDisplay, true, lastsavepath, "prsx");
                        }
                    }
                    // An empty path after the dialog goes to the else branch, which blocks closing
                    // and restores SaveTempPath.
                    if (pers.SavePath != "")
                    {
                        // The shell stops listening to this personality while it is serialized and
                        // resubscribes afterwards, after an IOException too.
                        pers._eventAggregator.Unsubscribe(this);
                        // The extension is forced to .prsx; for example, "C:\p\Site.xml" becomes
                        // "C:\p\Site.xml.prsx", while "Site.PRSX" is kept because the check
                        // ignores case.
                        if (pers.SavePath.Substring(pers.SavePath.LastIndexOf(".")).ToLower() != ".prsx")
                        {
                            pers.SavePath = pers.SavePath + "." + "prsx";

                        }
                        RPM2_Utilities.ProgressBar.ShowProgressBar(LoadingMsg);
                        // For an edited personality, the name comes from the file name: "C:\p\Site
                        // A.prsx" gives "Site A" for both PersonalityName and the model's Name.
                        if (pers.IsPersonalityEdited == true)
                        {
                            var name = Path.GetFileNameWithoutExtension(pers.SavePath);
                            
                            pers.PersonalityName = name;
                            pers.CurrentPersonalityModel.Name = Path.GetFileNameWithoutExtension(pers.SavePath);
                        }

                        // The edit flags are cleared, and RevertNameIfError runs on the open
                        // detail page's data before the model is written.
                        pers.IsPersonalityEdited = false;
                        ValidateNameError(pers);
                        PersonalitySynopsisViewModel s = pers.CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
                        s.IsEdited = false;

                        // hasError is true when ErrorCount, converted to int, is above zero; a
                        // count of 3 gives true and 0 gives false. With no error panel it stays
                        // false.
                        bool hasError = false;
                        if (pers._errPanelVM != null)
                        {
                            hasError = (Convert.ToInt32(pers._errPanelVM.ErrorCount) > 0) ? true : false;
                        }

                        var saveSuccess = new List<string>();

                        var pSer = new YAMLPersSerializer();

                        // The static current view model points at this panel's options view model
                        // during serialization, so code that reads PersonalityDistributor sees
                        // this personality. It is restored afterwards.
                        tempPerson = PersonalityDistributor._currentPersViewModel;
                        PersonalityDistributor._currentPersViewModel = pers.PersonalityViewModelObj;
                        // When lastsavepath is given, that file is unlocked. Otherwise the target
                        // path is unlocked, unless it is the "Saveas" marker.
                        if (!string.IsNullOrEmpty(lastsavepath))
                        {
                            FileAccessRights.UnlockFile(lastsavepath);
                        }
                        else if (!string.IsNullOrEmpty(pers.SavePath) && pers.SavePath != "Saveas")
                        {
                            FileAccessRights.UnlockFile(pers.SavePath);
                        }
                        pSer.YAMLSerialization(pers.CurrentPersonalityModel, pers.SavePath, hasError);

                        // radioAssigned counts error entries with a non-empty RadioType. The
                        // FileSaved payload is "path;count", for example "C:\p\Site A.prsx;2".
                        int radioAssigned = 0;
                        foreach (var item in pers.ErrorList.ListOfErrors)
                        {
                            if (!String.IsNullOrEmpty(item.RadioType))
                            {
                                radioAssigned++;
                            }
                        }

                        saveSuccess.Add(pers.SavePath + ";" + radioAssigned);
                        raise_FileSaved(saveSuccess, null);
                        PersonalityDistributor._currentPersViewModel = tempPerson;
                        // On success, closing is allowed, the shell resubscribes to the aggregator
                        // and the progress bar stops before true is returned.
                        ClosePers = true;
                        pers.CanClosePers = true;
                        pers._eventAggregator.Subscribe(this);
                        RPM2_Utilities.ProgressBar.StopProgressbar();
                        return true;
                    }
                    else
                    {
                        // With no path chosen, closing is blocked, and a path stored in
                        // SaveTempPath is moved back into SavePath and then cleared.
                        ClosePers = false;
                        pers.CanClosePers = false;
                        if (string.IsNullOrEmpty(pers.SavePath) && !string.IsNullOrEmpty(pers.SaveTempPath))
                        {
                            pers.SavePath = pers.SaveTempPath;
                            pers.SaveTempPath = string.Empty;
                        }
                        return false;
                    }
                }
                else if (result == MessageBoxResult.No)
                {

                    // On No, the list of unsaved names is cleared and closing is allowed without
                    // writing anything.
                    _personalityNamesNotSaved = string.Empty;
                    ClosePers = true;
                    pers.CanClosePers = true;
                    return true;
                }
                else if (result == MessageBoxResult.Cancel || result == MessageBoxResult.None)
                {
                    // Cancel or None blocks closing for both the shell and the panel.
                    ClosePers = false;
                    pers.CanClosePers = false;
                    return false;
                }
                // Any other answer returns false without changing the close flags.
                return false;
            }
            catch (IOException ex)
            {
                // The progress bar is stopped first, so the message box below is not shown behind
                // it.
                RPM2_Utilities.ProgressBar.StopProgressbar();
                // to allow the shutdown once an exception occurs.
                pers.IsPersonalityEdited = true;
                // The log text holds the message, the inner exception and the stack trace; the
                // user sees only the message.
                string msg1 = "Error in SaveCurrentPersonality" + "\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPM2_Utilities.RPMLogType.Error, this.GetType().FullName, msg1);
                RPMMessageBox.Show(ex.Message, MessageBoxButton.OK);
                // The distributor is restored and closing is blocked; the method then goes on to
                // return false.
                PersonalityDistributor._currentPersViewModel = tempPerson;
                // Unsubscribing first keeps a single subscription when the failure came before
                // the unsubscribe above.
                pers._eventAggregator.Unsubscribe(this);
                pers._eventAggregator.Subscribe(this);
                ClosePers = false;
                pers.CanClosePers = false;
            }
            catch (Exception ex)
            {
                // Other exceptions are logged and rethrown; the progress bar, subscription and
                // distributor stay as they were when the failure happened.
                Log(RPMLogType.Error, this.GetType().FullName, ex, Resources.ExceptionCommonMsg);
                throw;
            }
            return false;
        }        

        /// <summary>
        /// Picks the open detail view model from the panel's Level2/Level3 display names and calls
        /// RevertNameIfError on its data. The comparison is exact and case-sensitive, so an unknown
        /// pair, or an ActiveItem of another type, does nothing. Only "Zones" ignores Level3.
        /// </summary>
        public void ValidateNameError(PersonalityPanelViewModel pers)
        {
            object ActiveItem = pers.ActiveItem;            

            // For example, Level2 "Systems" with Level3 "BeON" matches only when ActiveItem is a
            // BeOnSystemDetailViewModel.
            if (pers.Level2DisplayName == "Systems" && pers.Level3DisplayName == "Conventional")
            {
                ConvSystemDetailViewModel conventionalSystemViewModel = ActiveItem as ConvSystemDetailViewModel;
                if (conventionalSystemViewModel != null)
                {
                    conventionalSystemViewModel.ConvSystemData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Systems" && pers.Level3DisplayName == "BeON")
            {
                BeOnSystemDetailViewModel be = ActiveItem as BeOnSystemDetailViewModel;
                if (be != null)
                {
                    be.BeOnSystemData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Systems" && pers.Level3DisplayName == "EDACS")
            {
                EDACSSystemDetailViewModel sytemViewModel = ActiveItem as EDACSSystemDetailViewModel;
                if (sytemViewModel != null)
                {
                    sytemViewModel.EDACSSystemData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Systems" && pers.Level3DisplayName == "EDACSIP")
            {
                EDACSIPSystemDetailViewModel SytemViewModel = ActiveItem as EDACSIPSystemDetailViewModel;
                if (SytemViewModel != null)
                {
                    SytemViewModel.EDACSIPSystemData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Systems" && pers.Level3DisplayName == "P25 Conventional")
            {
                P25ConvSystemDetailViewModel systemViewModel = ActiveItem as P25ConvSystemDetailViewModel;
                if (systemViewModel != null)
                {
                    systemViewModel.P25ConvSystemData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Systems" && pers.Level3DisplayName == "P25 Trunked")
            {
                P25TrunkSystemDetailsViewModel systemViewModel = ActiveItem as P25TrunkSystemDetailsViewModel;
                if (systemViewModel != null)
                {
                    systemViewModel.P25TrunkSystemData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "Conventional Frequency")
            {
                // Conventional frequency pages revert the selected set rather than a data
                // property.
                ConvFrequencyDetailedPageViewModel convFrqyVM = ActiveItem as ConvFrequencyDetailedPageViewModel;
                if (convFrqyVM != null)
                {
                    convFrqyVM.SelectedConvSet.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "Default Channel IDEN")
            {
                DefaultChannelIDENSetDetailedViewModel IDENFrqyVM = ActiveItem as DefaultChannelIDENSetDetailedViewModel;
                if (IDENFrqyVM != null)
                {
                    IDENFrqyVM.SelectedIDENSet.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "EDACS Group")
            {
                EDACSGroupSetDetailedPageViewModel EDACSGroupADFDetailVM = ActiveItem as EDACSGroupSetDetailedPageViewModel;
                if (EDACSGroupADFDetailVM != null)
                {
                    EDACSGroupADFDetailVM.EDACSGroupSetData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "EDACS IP Group")
            {
                EdacsIpGroupSetDetailedPageViewModel EDACSIPADFDetailVM = ActiveItem as EdacsIpGroupSetDetailedPageViewModel;
                if (EDACSIPADFDetailVM != null)
                {
                    EDACSIPADFDetailVM.EdacsIpGroupSetData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "ICALL/Alias")
            {
                IndividualCallSetDetailedPageViewModel individualCallADFDetailVM = ActiveItem as IndividualCallSetDetailedPageViewModel;
                if (individualCallADFDetailVM != null)
                {
                    individualCallADFDetailVM.IndividualCallSetData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "P25 Group")
            {
                P25GroupSetDetailedPageViewModel groupADFDetailVM = ActiveItem as P25GroupSetDetailedPageViewModel;
                if (groupADFDetailVM != null)
                {
                    groupADFDetailVM.P25GroupSetData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "P25 Conventional Frequency")
            {
                P25ConvFrequencyDetailedPageViewModel p25ConvFrqyVM = ActiveItem as P25ConvFrequencyDetailedPageViewModel;
                if (p25ConvFrqyVM != null)
                {
                    p25ConvFrqyVM.SelectedP25ConvSet.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "Phone Call")
            {
                PhoneCallSetDetailedPageViewModel PhoneADFDetailVM = ActiveItem as PhoneCallSetDetailedPageViewModel;
                if (PhoneADFDetailVM != null)
                {
                    PhoneADFDetailVM.PhoneCallSetData.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Sets" && pers.Level3DisplayName == "Trunked Frequency")
            {
                TrunkFrequencyDetailedPageViewModel trunkSetADFDetailVM = ActiveItem as TrunkFrequencyDetailedPageViewModel;
                if (trunkSetADFDetailVM != null)
                {
                    trunkSetADFDetailVM.SelectedTrunkSet.RevertNameIfError();
                }
            }
            else if (pers.Level2DisplayName == "Zones")
            {
                // Any Zones page is handled the same way, whatever its Level3 name.
                ZonesDetailedGridViewModel ZoneADFDetailVM = ActiveItem as ZonesDetailedGridViewModel;
                if (ZoneADFDetailVM != null)
                {
                    ZoneADFDetailVM.ZoneData.RevertNameIfError();
                }
            }
        }
        /// <summary>
        /// The result parameter is not read; the save always runs with Yes. On success, a second
        /// FileSaved event carries "path;ErrorCount", in addition to the "path;radio count" event
        /// raised inside SaveCurrentPersonality.
        /// </summary>
        public void SavePersonalityRadioOperation(PersonalityPanelViewModel pers, MessageBoxResult result, string lastsavepath)
        {
            //Save functionality
            var saveSuccess = new List<string>();
            if (SaveCurrentPersonality(pers, MessageBoxResult.Yes, lastsavepath) == true)
            {
                saveSuccess.Add(pers.SavePath + ";" + pers._errPanelVM.ErrorCount);
                raise_FileSaved(saveSuccess, null);
            }
        }

        /// <summary>
        /// Called for every file-watcher message; it acts only when the changed file is the one
        /// watched for the override CSV.
        /// </summary>
        public virtual void Handle(FileWatcherEventAgg message)
        {
            // For example, with Path "C:\csv" and Filter "ovr.csv", a message for "C:\csv\ovr.csv"
            // matches, while "C:\csv\other.csv" is ignored.
            if (Path.GetDirectoryName(message.FullPath) == OverrideCSVWatcher.Path && Path.GetFileName(message.FullPath) == OverrideCSVWatcher.Filter)
            {
                // Clearing Path and Filter before disposal means later messages for the same file
                // no longer match, so the warning is shown only once.
                OverrideCSVWatcher.Path = "";
                OverrideCSVWatcher.Filter = "";
                (OverrideCSVWatcher as IDisposable)?.Dispose();

                RPMMessageBox.Show("The imported csv has been modified from outside. Import again to override.", "Override from CSV", MessageBoxButton.OK);
                // Every open panel goes back to the "Specify" text, and its ESN override list is
                // cleared when present. Its clear button is dimmed to 0.6 opacity and disabled
                // until the CSV is imported again.
                foreach (PersonalityPanelViewModel pers in _persnoalityPanelCollection)
                {
                    pers.SpecifyStringValue = Translator.Translate.Translate("Specify").ToString();
                    if (pers.PersonalityViewModelObj.overrideCSVwithESNList != null)
                        pers.PersonalityViewModelObj.overrideCSVwithESNList.Clear();
                    pers.ClearButtonOpacity = "0.6";
                    pers.ClearButtonEnable = false;
                }

            }
        }
    }
}
