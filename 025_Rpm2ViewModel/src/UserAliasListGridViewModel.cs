/*
 * Backs the grid of user alias lists, both inside an open personality and on the global-sets page;
 * IsGlobalPage, read from the shared BaseList, picks which behavior applies. The lists, the
 * checked selection and the single selected list all live in the BaseList. Most BaseList
 * operations take no list argument, so callers set SelectedList first and then call delete, save,
 * cancel, use, make-global or make-local. Duplication and import both go through
 * DuplicateUserAliasList: it checks the limits, runs AsyncDuplicateSets on a background task over
 * a snapshot of the selection, and adds each copy on the UI thread. AsyncDuplicateEnd then runs on
 * the UI scheduler to stop the progress bar. Changes reach the view and other screens through
 * property-change notifications and ViewModelEnum messages on the event aggregators.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Yaml.Serialization;

using Convert = System.Convert;
using ProgressBar = RPM2_Utilities.ProgressBar;
using ScreenType = RPM2_Utilities.Logger.ScreenType;

namespace RPM2_ViewModel
{
    public class UserAliasListGridViewModel : ViewModelBase, ImportExport, IDisposable
    {
        /// <summary>
        /// Backing collection used only when no BaseList exists yet. UserAliasLists then creates a
        /// BaseList around it. Once a BaseList is present, UserAliasLists reads that BaseList's own
        /// collection instead.
        /// </summary>
        private ObservableCollection<object>
            _userAliasLists;

        private ObservableCollection<object>
            _selectedUserAliasLists;

        private bool _isGlobalPage;

        private AliasList _importUserAliasList;

        private AliasList _selectedList;

        private bool _isToShowLoadingProgessBar;

        /// <summary>
        /// The shared BaseList holds the lists, the checked selection, the selected list and the
        /// IsGlobalPage flag, and it performs the list operations. Replacing it through Baselist
        /// switches all of that state at once.
        /// </summary>
        private BaseList _baseList;

        /// <summary>
        /// The personality's USERALIAS grid model. The BaseList add, delete, cancel and use
        /// operations receive it as their model argument.
        /// </summary>
        private UserAliasListGridModel _currentUserAliasListModel;

        /// <summary>
        /// Backing field for RenamingList. AsyncDuplicateSets sets it to each copy it adds, so
        /// after a run it holds the last one.
        /// </summary>
        private AliasList _renamingList;
        /// <summary>
        /// Initializes a new instance of the <see cref="UserAliasListGridViewModel"/> class.
        /// </summary>
        /// <param name="personality">The personality.</param>
        /// <param name="windowManager">The window manager for Popup window.</param>
        public UserAliasListGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Creates the USERALIAS grid model only when the personality lacks one, so an existing
            // model and its lists are reused. This constructor leaves _baseList unset;
            // UserAliasLists creates one on first access, or the Baselist setter supplies one.
            if (!CurrentPersonalityModel.ListList.ContainsKey(ModelListType.USERALIAS))
            {
                CurrentPersonalityModel.CreateList<UserAliasListGridModel>(ModelListType.USERALIAS);
            }

            _currentUserAliasListModel = personality.GetList<UserAliasListGridModel>(ModelListType.USERALIAS);

            _userAliasLists = new ObservableCollection<object>();
            _selectedUserAliasLists = new ObservableCollection<object>();
            this._dockAwareWindowManager = windowManager;
            
            _isToShowLoadingProgessBar = true; 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserAliasListGridViewModel"/> class.
        /// </summary>
        public UserAliasListGridViewModel()
        {
            Logger.TraceEnterMethod(ScreenType.ListScreen, GetType().Name, "UserAliasListGridViewModel()");

            // Unlike the other constructor, this one always creates a fresh USERALIAS grid model
            // instead of looking for an existing one. It then clears that model's
            // CurrentPersonalityModel link.
            UserAliasListGridModel audList = CurrentPersonalityModel.CreateList<UserAliasListGridModel>(
                ModelListType.USERALIAS);
            _currentUserAliasListModel = audList;
            audList.CurrentPersonalityModel = null;


            // This constructor builds its own BaseList and marks it as not global, so IsGlobalPage
            // is false for this instance until Baselist is replaced.
            _baseList = new BaseList();
            _userAliasLists = new ObservableCollection<object>();
            
            _selectedUserAliasLists = new ObservableCollection<object>();
            this._baseList.IsGlobalPage = false;
            this._isToShowLoadingProgessBar = true;
            Logger.TraceExitMethod(ScreenType.ListScreen, GetType().Name, "UserAliasListGridViewModel()");
        }


        /// <summary>
        /// Called from Dispose(true). It removes this instance from its event aggregator so it
        /// stops receiving published messages.
        /// </summary>
        private void UnsubscribeEventAggregator() {
            this._eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Adds the user alias list.
        /// </summary>
        /// <param name="viewModel">The alias list.</param>
        public void AddUserAliasList(AliasList viewModel)
        {
            try
            {
                Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "AddUserAliasList(AliasList^ aliasList)");

                // Appends an already built list straight to the BaseList collection; no model is
                // created here.
                _baseList.UserAliasLists.Add(viewModel);

                // HasUserAliasList is computed from UserAliasLists and has no setter to raise its
                // own change, so both names are raised after every edit to the collection.
                RaisePropertyChanged("UserAliasLists");
                RaisePropertyChanged("HasUserAliasList");

                // The count label and the limit flag are shown only on the global page, so they
                // are refreshed only there.
                if(IsGlobalPage)
                {
                    NotifyOfPropertyChange("UserAliasListCountForGlobal");
                    NotifyOfPropertyChange("IsUserAliasCountReached");
                }
                // A list was just added, so HasUserAliasList is true and USERALIASLIST is
                // published. This overload publishes synchronously and on both pages.
                ViewModelEnum vModelEnum = HasUserAliasList ? ViewModelEnum.USERALIASLIST : 
                    ViewModelEnum.NOUSERALIASLIST;
                this._eventAggregator.Publish(vModelEnum);

                Logger.Info(ScreenType.ModelViewModelConversion, this.GetType().Name, "AddUserAliasList(AliasList^ aliasList)",
                    "User Alias List", viewModel.Name, "is added.");
                Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "AddUserAliasList(AliasList^ aliasList)");
            }
            catch(Exception e)
            {
                // The error is logged and rethrown, so the caller still sees the failure; this
                // same pattern ends most methods below.
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "AddUserAliasList()", 
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Adds the user alias list.
        /// </summary>
        public void AddUserAliasList()
        {
            try
            {
                Logger.TraceEnterMethod(ScreenType.ListScreen, this.GetType().Name, "AddUserAliasList()");
                // BaseList creates the new list from the grid model and adds it to UserAliasLists.
                _baseList.AddList(this.CurrentUserAliasListModel, ListType.USERALIAS);
                RaisePropertyChanged("UserAliasLists");
                RaisePropertyChanged("HasUserAliasList");
                // Unlike the other overload, the present/absent message is published only on the
                // global page, and asynchronously on the UI thread.
                if(IsGlobalPage)
                {
                    ViewModelEnum vModelEnum = HasUserAliasList ? ViewModelEnum.USERALIASLIST : 
                        ViewModelEnum.NOUSERALIASLIST;
                    this._eventAggregator.PublishOnUIThreadAsync(vModelEnum);
                }
               
                // In a personality, the first entry of UserAliasLists is opened. This relies on
                // AddList having left at least one list in the collection.
                if (!IsGlobalPage)
                {
                    HyperLinkClick(UserAliasLists[0]);
                }
                else
                {
                    NotifyOfPropertyChange("UserAliasListCountForGlobal");
                    NotifyOfPropertyChange("IsUserAliasCountReached");
                }
            }
            catch(Exception e)
            {
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "AddUserAliasList()", 
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Hyperlinks the click.
        /// </summary>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // A non-AliasList argument gives null here, and the next statement then throws a
                // NullReferenceException, which is logged and rethrown. Otherwise the synopsis
                // level-4 name shows the clicked list's grid model name.
                SelectedList = clicked as AliasList;

                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).
                        Level4Name = SelectedList.CurrentUserAliasListModel.Name;

                // IsEventAttached is true only while OperationHyperLinkHandling is published, and
                // it is false again before the hyperlink message goes out.
                CurrentPersonalityModel.IsEventAttached = true;
                CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.OperationHyperLinkHandling);
                CurrentPersonalityModel.IsEventAttached = false;

                // Subscribers on the personality aggregator receive the clicked list's model
                // inside a UserAliasListHyperlinkEA message.
                CurrentPersonalityModel.PersonalityEventAggregator.Publish(
                        new UserAliasListHyperlinkEA(SelectedList.CurrentUserAliasListModel));
        
            }
            catch (Exception e)
            {   
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "HyperLinkClick()",
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// On the global page, set operations apply only to the checked lists. In a personality,
        /// they apply to every list in the grid.
        /// </summary>
        public override ObservableCollection<object> GetSelectedSets()
        {
            return IsGlobalPage ?  SelectedUserAliasLists : UserAliasLists;
        }
        /// <summary>
        /// Displays the not set selected error message.
        /// </summary>
        public override object DispNoSetSelectedErrMsg()
        {
             return Translate.Translate("NoUserAliasListSelected");
        }

        /// <summary>
        /// Appends the translated Name and Type column titles in that order and returns true. A
        /// null pHeader adds nothing and returns false.
        /// </summary>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
             bool headerAdded = false;

             if(pHeader != null)
             {
                pHeader.Add(Translate.Translate("Name").ToString());
                pHeader.Add(Translate.Translate("Type").ToString());
                headerAdded = true;
             }
             return headerAdded;
        }

        /// <summary>
        /// Adds the data.
        /// </summary>
        /// <returns></returns>
        public virtual object AddData()
        {
            Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "AddData()");
            AddUserAliasList();
            Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "AddData()");
            // Returns the last entry of the BaseList collection as the added item. If
            // AddUserAliasList throws, the exception propagates and nothing is returned.
            return _baseList.UserAliasLists[_baseList.UserAliasLists.Count - 1];
        }

        /// <summary>
        /// Completes the import.
        /// </summary>
        /// <param name="data">The imported personality.</param>
        public virtual void CompleteImport(object data)
        {
            try
            {
                UserAliasListGridModel userAliasListModel;

                Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "CompleteImport(Object^ data)");

                // data must be a PersonalityModel. Any other type throws InvalidCastException,
                // which is logged and rethrown below.
                userAliasListModel = ((PersonalityModel)data).GetList<UserAliasListGridModel>
                                                (ModelListType.USERALIAS);

                if (userAliasListModel != null)
                {
                    // Each imported list model is wrapped in an AliasList and added to the
                    // selection, so the duplication step treats the imported lists as the checked
                    // ones.
                    int listCount = userAliasListModel.ListCollection.Count;
                    for (int index = 0; index < listCount; index += 1)
                    {
                        UserAliasListModel userAliasListmodelTemp = userAliasListModel.ListCollection[index] as UserAliasListModel;
                        // Reading SelectedUserAliasLists at the loop index relies on the selection
                        // being empty when the import starts; only then is that entry the wrapper
                        // just added.
                        SelectedUserAliasLists.Add(new AliasList(userAliasListmodelTemp));
                        (SelectedUserAliasLists[index] as AliasList).CurrentUserAliasListModel =
                                userAliasListmodelTemp;
                    }

                }
                // Runs the import through the normal duplication path with bImportOperation true.
                // That path adds a per-list alias-count check and shows the import progress text.
                DuplicateUserAliasList(true);

                if (userAliasListModel != null)
                {
                    // Removes the imported lists from the source personality. Iterating from the
                    // end means each removal leaves the indices still to be visited unchanged.
                    for (int i = userAliasListModel.ListCollection.Count - 1; i >= 0; i--)
                        ((PersonalityModel)data).RemoveList<P25NetworksModel>(userAliasListModel, userAliasListModel.ListCollection[i]);
                }

                // Clearing is harmless to the background work, because DuplicateUserAliasList
                // already passed a copy of the selection to the task.
                SelectedUserAliasLists.Clear();

                Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "CompleteImport(Object^ data)");
            }
            catch (Exception ex)
            {
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "CompleteImport()",
                                                ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Duplicates the user alias list.
        /// </summary>
        public void DuplicateUserAliasList()
        {
            Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "DuplicateSiteList()");
            // This is the non-import path: there is no per-list alias-count check, and the
            // duplicate progress text is shown.
            DuplicateUserAliasList(false);
            Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "DuplicateSiteList()");
        }

        /// <summary>
        /// Duplicates the user alias list.
        /// </summary>
        /// <param name="bImportOperation">Whether the duplication is part of an import.</param>
        public void DuplicateUserAliasList(bool bImportOperation)
        {
            string textForProgressMessage;
            Exception errorFromAsyncOperation = null;

            try
            {
                Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "DuplicateUserAliasList(bool bImportOperation)");

                // With no selection, nothing starts: no task, no progress bar and no message.
                if (SelectedUserAliasLists != null && SelectedUserAliasLists.Count > 0)
                {
                    // On the global page, the total number of lists is capped. For example, if
                    // MaxUserAliasCount were 10 with 8 lists present, checking 3 gives 11 and
                    // shows the message, while checking 2 gives 10 and passes.
                    if (SelectedUserAliasLists.Count + UserAliasLists.Count > CommonFunctionalities.MaxUserAliasCount && IsGlobalPage)
                    {
                        RPMMessageBox.Show(string.Format(Translate.Translate("TryToExceedGlobalUserListLimit").ToString(), CommonFunctionalities.MaxUserAliasCount),
                            "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                    else if ((SelectedUserAliasLists.Count > 1) && (!IsGlobalPage))
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToExceedUserAliasListLimit").ToString(),
                                       "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }

                    // During an import, any single list holding more aliases than
                    // MaxUserAliasCount stops the whole operation before anything is copied.
                    foreach (AliasList aliasList in SelectedUserAliasLists)
                    {
                        if ((bImportOperation) && aliasList.AliasCollection.Count > CommonFunctionalities.MaxUserAliasCount)
                        {
                            RPMMessageBox.Show(string.Format(Translate.Translate("TryToExceedUserAliasLimit").ToString(), CommonFunctionalities.MaxUserAliasCount),
                                "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }
                    }

                    // FromCurrentSynchronizationContext needs a synchronization context, so this
                    // must be called on the UI thread. The continuation below is scheduled on that
                    // thread.
                    TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    CancellationToken cancelToken = CancellationToken.None;

                    // The snapshot is taken here, before CompleteImport clears the selection.
                    List<object> selectedAliasListCopy = SelectedUserAliasLists.ToList();
                    // The copies are made on a thread-pool task. The task returns only after every
                    // copy has been added through the dispatcher.
                    Task<string> mainTask = Task.Factory.StartNew<string>(
                        () => AsyncDuplicateSets(selectedAliasListCopy));
                    // AsyncDuplicateEnd, which stops the progress bar, runs whether
                    // AsyncDuplicateSets finishes or throws.
                    Task continueTask = mainTask.ContinueWith(new Action<Task<string>>(
                        AsyncDuplicateEnd), cancelToken,
                        TaskContinuationOptions.None, uiScheduler);


                    // Only the progress text depends on whether this is an import or a duplicate.
                    if(bImportOperation)
                    {
                        textForProgressMessage = Translate.Translate("ImportUserAliasLists").ToString();
                    }
                    else
                    {
                        textForProgressMessage = Translate.Translate("DuplicateSelectedUserAliasLists").ToString();
                    }
                    // The progress bar is shown here and is stopped by AsyncDuplicateEnd.
                    ProgressBar.ShowProgressBarInUIThread(textForProgressMessage);
                    NotifyOfPropertyChange("UserAliasListCountForGlobal");
                    NotifyOfPropertyChange("IsUserAliasCountReached");
                }

                Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "DuplicateUserAliasList(bool bImportOperation)");
            }
            catch (Exception exceptionError)
            {
                // Only failures during validation or task start are caught here. Failures inside
                // the background task are logged by AsyncDuplicateEnd instead of being rethrown.
                errorFromAsyncOperation = exceptionError;
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "DuplicateUserAliasList()",
                    errorFromAsyncOperation.Message, errorFromAsyncOperation.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Saves the given user alias lists as global lists on the UI thread.
        /// </summary>
        /// <param name="userAliasListCollection">The user alias lists.</param>
        public void DuplicateOfGlobalUserAliasList(ObservableCollection<object> userAliasListCollection)
        {
            // Dispatcher.Invoke blocks the calling background thread until the global files have
            // been written on the UI thread.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<ObservableCollection<object>>(AsyncDuplicateOfGlobaluserAliasList), userAliasListCollection);
        }

        /// <summary>
        /// Saves the given user alias lists as global lists.
        /// </summary>
        /// <param name="userAliasListCollection">The user alias lists.</param>
        public void AsyncDuplicateOfGlobaluserAliasList(ObservableCollection<object> userAliasListCollection)
        {
            StringBuilder existingNames = null;
            string globalFilePath;
            ObservableCollection<object> existingLists = new ObservableCollection<object>();
            // Each entry is cast to AliasList. Null entries, entries with an empty name, and a
            // missing global directory are all skipped by the check below.
            foreach (AliasList aliasList in userAliasListCollection)
            {
                if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && aliasList != null && !string.IsNullOrEmpty(aliasList.Name))
                {
                    // The file name is the list name with a .ulx extension, inside
                    // DefaultGlobalSetDir. For example, directory D and name UASL0002 give
                    // D\UASL0002.ulx.
                    globalFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + aliasList.Name + ".ulx";
                    // An existing global file is never overwritten. That list's name is appended
                    // to existingNames and the list is added to existingLists instead.
                    if (!File.Exists(globalFilePath))
                    {
                        // Scope is set to true before the save. It is reset to false when
                        // GlobalSetYAMLSerialization returns false, so a failed save leaves Scope
                        // false.
                        aliasList.Scope = true;
                        YAMLPersSerializer obj = new YAMLPersSerializer();
                        if (!obj.GlobalSetYAMLSerialization(aliasList, globalFilePath, false))
                        {
                            aliasList.Scope = false;
                        }
                        Logger.Info(ScreenType.ModelViewModelConversion, this.GetType().Name, "AsyncDuplicateOfGlobaluserAliasList()", "Created User Alias List : ", aliasList.Name);
                    }
                    else
                    {
                        if (existingNames == null)
                        {
                            existingNames = new StringBuilder();
                        }
                        existingNames.AppendLine(string.Format("\n User Alias List Name - {0}", aliasList.Name));
                        existingLists.Add(aliasList);
                    }
                }
            }
        }

        /// <summary>
        /// Asynchronous Duplicate Sets
        /// </summary>
        public string AsyncDuplicateSets()
        {
            // The public overload snapshots the current selection and runs the copy synchronously
            // on the calling thread.
            return AsyncDuplicateSets(SelectedUserAliasLists.ToList());
        }

        private string AsyncDuplicateSets(List<object> selectedAliasListCopy)
        {
            Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "AsyncDuplicateSets()");

            string uniqueName;
            StringBuilder errorMessage = null;

            UserAliasListModel duplicateUserAliasList;
            UserAliasListModel existsUserAliasListModel = null;

            AliasList duplicateUserAliasListViewModel = null;
            ObservableCollection<object> userAliasListCollectionForgolbal = new ObservableCollection<object>();


            // Overwrite is forced on at every run, and this loop never turns it off. An import
            // whose name matches an existing list therefore merges into that list rather than
            // getting a generated name.
            ImportViewModel._overwrite = true;

            // The loop runs over a snapshot of the selection taken before the task started, so
            // later changes to SelectedUserAliasLists (an import clears it) neither empty it nor
            // raise a modified-collection error during the loop.
            UserAliasListGridModel containedUserAliasList = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS);
            foreach (AliasList userAliasList in selectedAliasListCopy)
            {
                ObservableCollection<ListChildModel> containUserAliases = containedUserAliasList.ListCollection;

                // The default name is generated from UserAliasLists. Each copy is added through
                // the dispatcher before the next iteration, so the next call sees it and produces
                // a different name.
                uniqueName = GenerateUniqueName();
                existsUserAliasListModel = null;


                // An import keeps the imported list's own name, unless a match below changes it.
                if (ImportViewModel.ImportInitiated)
                {
                    uniqueName = userAliasList.Name;
                    // On the global page, an existing list matches only when its name is equal. In
                    // a personality, the first existing list model is taken as the match whatever
                    // its name.
                    foreach (UserAliasListModel value in containUserAliases)
                    {
                        if (IsGlobalPage && value.Name == userAliasList.Name)
                        {
                            existsUserAliasListModel = value;
                            if (ImportViewModel._overwrite) break;
                            uniqueName = GenerateUniqueName();
                            break;
                        }
                        else if (!IsGlobalPage)
                        {
                            existsUserAliasListModel = value;
                            if (ImportViewModel._overwrite) break;
                            uniqueName = GenerateUniqueName();
                            break;
                        }
                    }
                }


                // Merge path: the imported aliases are folded into the matched existing list, and
                // continue then skips the copy code below. Without a match, control falls through
                // to the copy path.
                if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                {
                    if (existsUserAliasListModel != null)
                    {
                        if (ImportViewModel.ImportInitiated && ImportViewModel._overwrite)
                        {
                            // The imported list's properties are applied onto a wrapper of the
                            // existing model.
                            AliasList cuser = new AliasList(existsUserAliasListModel);
                            ImportBase.SetOverrideProperty(cuser, new AliasList(userAliasList.CurrentUserAliasListModel));
                            // The counter starts at the existing alias count and rises with each
                            // appended alias, so the cap holds across the loop. For example, with
                            // a limit of 10, 8 existing aliases and 5 unmatched imports, 2 are
                            // appended and 3 are skipped.
                            int aliasCountInPers = Convert.ToInt32(existsUserAliasListModel.ListItem.Count);
                            foreach (UserAliasModel userAlias in userAliasList.CurrentUserAliasListModel.ListItem)
                            {
                                bool status = false;
                                // Matching of individual aliases happens only on the global page.
                                // In a personality, every imported alias is appended while there
                                // is room.
                                if (IsGlobalPage)
                                {
                                    foreach (UserAliasModel containUserAlias in existsUserAliasListModel.ListItem)
                                    {
                                        // An alias matches when the names are equal, or when both
                                        // names are null, empty or whitespace. The matched
                                        // existing alias takes the imported alias's properties and
                                        // does not count toward the cap.
                                        if (userAlias.Name == containUserAlias.Name || !((!string.IsNullOrEmpty(userAlias.Name) && !string.IsNullOrWhiteSpace(userAlias.Name)) || (!string.IsNullOrEmpty(containUserAlias.Name) && !string.IsNullOrWhiteSpace(containUserAlias.Name))))
                                        {
                                            ImportBase.SetOverrideProperty(new UserAlias(containUserAlias), new UserAlias(userAlias));
                                            status = true;
                                            break;
                                        }
                                    }
                                    if (status)
                                        continue;
                                }

                                if (aliasCountInPers < CommonFunctionalities.MaxUserAliasCount)
                                {
                                    aliasCountInPers++;
                                    // The error-UI flag is false only during the single
                                    // DuplicateListItem call and is restored to true right after
                                    // it.
                                    CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                                    this.CurrentPersonalityModel.DuplicateListItem<UserAliasModel>(existsUserAliasListModel, userAlias, ImportViewModel.ImportInitiated);
                                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // Only the first alias of the imported list is run through
                            // ValidateNameForOpenPers.
                            if (userAliasList.CurrentUserAliasListModel.ListItem.Count > 0)
                            {
                                ((UserAliasModel)userAliasList.CurrentUserAliasListModel.ListItem[0]).ValidateNameForOpenPers();
                            }

                            // On the merge path, no new entry is added to UserAliasLists. On the
                            // global page, the wrapper of the existing model is marked edited and
                            // given the current date and time as its created and modified stamps.
                            duplicateUserAliasListViewModel = new AliasList(existsUserAliasListModel);
                            if (IsGlobalPage)
                            {
                                duplicateUserAliasListViewModel.Baselist = this.Baselist;
                                duplicateUserAliasListViewModel.IsEdited = true;
                                duplicateUserAliasListViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                                duplicateUserAliasListViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            }
                            continue;
                        }
                    }
                }
                // Copy path: DuplicateList creates a new list model in the personality's USERALIAS
                // list using the prefix UASL, with the error-UI flag off during the call.
                CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                duplicateUserAliasList = this.CurrentPersonalityModel.DuplicateList<UserAliasListModel>(ModelListType.USERALIAS,
                    userAliasList.CurrentUserAliasListModel, "UASL", ImportViewModel.ImportInitiated) as UserAliasListModel;
                CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                if (duplicateUserAliasList.ListItem.Count > 0)
                {
                    ((UserAliasModel)duplicateUserAliasList.ListItem[0]).ValidateNameForOpenPers();
                }
                // The generated or imported name chosen above replaces whatever name DuplicateList
                // assigned.
                duplicateUserAliasList.Name = uniqueName;
                // Removes aliases from the end until MaxUserAliasCount remain. For example, with a
                // limit of 10 and 13 aliases, the index starts at 12, removes 12, 11 and 10, and
                // stops at 9, leaving 10.
                if (duplicateUserAliasList.ListItem.Count > CommonFunctionalities.MaxUserAliasCount)
                {
                    int availableCountForRemove = duplicateUserAliasList.ListItem.Count - 1;
                    if (availableCountForRemove >= CommonFunctionalities.MaxUserAliasCount)
                    {
                        do
                        {
                            this.CurrentPersonalityModel.RemoveListItems<UserAliasModel>(duplicateUserAliasList, duplicateUserAliasList.ListItem[availableCountForRemove]);
                            availableCountForRemove--;
                        } while (availableCountForRemove >= CommonFunctionalities.MaxUserAliasCount);
                    }

                }
                // On import, the copy takes the source model's name, replacing the name set above.
                if (ImportViewModel.ImportInitiated)
                {
                    duplicateUserAliasList.Name = userAliasList.CurrentUserAliasListModel.Name;
                }
                duplicateUserAliasListViewModel = new AliasList(duplicateUserAliasList);
                // Renaming the copy later is checked against the other lists by
                // ViewModelIsNameUnique.
                duplicateUserAliasListViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(ViewModelIsNameUnique);
                if (IsGlobalPage)
                {
                    duplicateUserAliasListViewModel.Baselist = this.Baselist;
                    duplicateUserAliasListViewModel.IsEdited = true;
                    duplicateUserAliasListViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                    duplicateUserAliasListViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                }

                // The copy is added on the UI thread. Invoke waits for the add to finish, so the
                // next GenerateUniqueName call and the next iteration see it.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(this._baseList.AddList), duplicateUserAliasListViewModel);
                RenamingList = duplicateUserAliasListViewModel;
                // In a personality, copies of lists whose Scope is set are collected here. After
                // the loop they are saved as global files.
                if (userAliasList.Scope && !IsGlobalPage)
                {
                    userAliasListCollectionForgolbal.Add(duplicateUserAliasListViewModel);
                }

                Logger.Info(ScreenType.ListScreen, this.GetType().Name, "AsyncDuplicateSets()",
                    "User Alias List", userAliasList.Name, " is duplicated");
            }

            // Called even when nothing was collected; the save loop then does nothing.
            DuplicateOfGlobalUserAliasList(userAliasListCollectionForgolbal);
      
            if (errorMessage != null) return errorMessage.ToString();
            return null;
        }

        /// <summary>
        /// Asynchronous Duplicate End
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "AsyncDuplicateEnd(Task<String^>^ value)");
            // Runs on the UI scheduler whether the task finished or faulted. A fault is logged
            // through its base exception and is not rethrown.
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "AsyncDuplicateSets()",
                                                baseException.Message, baseException.StackTrace);
            }

            // The progress bar started by DuplicateUserAliasList is stopped on both outcomes.
            ProgressBar.StopProgressBarInUIThread();
            // A message is published only when the count is exactly one or zero. With two or more
            // lists, no message is sent.
            if(UserAliasLists.Count == 1)
            {
                this._eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.USERALIASLIST);
            }
            else if (UserAliasLists.Count == 0)
            {
                this._eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.NOUSERALIASLIST);
            }

            Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "AsyncDuplicateEnd(Task<String^>^ value)");
        }

        /// <summary>
        /// Generates the name of the unique.
        /// </summary>
        /// <returns></returns>
        public string GenerateUniqueName()
        {
            Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "GenerateUniqueName()");
            CommonFunctionalities commonFunctionalities = new CommonFunctionalities();
            // Names are UASL followed by a 4-digit suffix. An empty grid gives UASL0001; otherwise
            // CommonFunctionalities.GetUniqueName picks the name from a copy of the current lists.
            string startString = "UASL";
            if(UserAliasLists.Count > 0)
            {
                ObservableCollection<object> tempColl = new ObservableCollection<object>();
                // Each entry is cast to AliasList while it is copied, so a non-AliasList entry
                // throws InvalidCastException.
                foreach(AliasList borderTemplate in UserAliasLists)
                {
                    tempColl.Add(borderTemplate);
                }
                startString = CommonFunctionalities.GetUniqueName(tempColl,
                    startString,4);
            }
            else
            {
                startString = startString + "0001";
            }



            Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "GenerateUniqueName()");
            return startString;
        }

        /// <summary>
        /// Views the model is name unique.
        /// </summary>
        /// <param name="sender">The renamed alias list.</param>
        /// <param name="args">The name validation arguments.</param>
        public void ViewModelIsNameUnique(object sender, ValidStringEventArgs args)
        {
            Exception caughtException = null;
            try {
                Logger.TraceEnterMethod(ScreenType.Service, this.GetType().Name, "ViewModelIsNameUnique(Object^ sender, ValidStringEventArgs^ args)");
                AliasList existingList;
                existingList = null;
                // The result stays valid unless a clash is found.
                args.Valid = true;
                // A sender that is not in UserAliasLists is always reported valid.
                if (UserAliasLists.Contains((AliasList)sender))
                {
                    for (int index = 0; index < UserAliasLists.Count; index++)
                    {
                        existingList = (AliasList)UserAliasLists[index];
                        // The reference comparison skips the renamed list itself.
                        if (existingList != sender)
                        {
                            // Both names are upper-cased before comparing, so uasl0001 and
                            // UASL0001 count as a clash.
                            if (string.Compare(args.Name.ToUpper(), existingList.Name.ToUpper(), StringComparison.InvariantCulture) == 0)
                            {
                                // While a personality is opening, a clash is resolved by giving
                                // the other list a generated name and the scan continues.
                                // Otherwise the first clash marks the name invalid and stops the
                                // scan.
                                if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                                {
                                    existingList.Name = GenerateUniqueName();
                                }
                                else
                                {
                                    args.Valid = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "ViewModelIsNameUnique(Object^ sender, ValidStringEventArgs^ args)");
            }
            catch (Exception exception)
            {
                caughtException = exception;
                // Stops any running progress bar before logging and rethrowing.
                ProgressBar.StopProgressbar();
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "ViewModellsNameUnique()",
                    caughtException.Message, caughtException.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Call save function in Global Model
        /// It saves all the visible list together only
        /// </summary>
        public void SaveGlobalUserAliasLists()
        {
            try
            {
                // GlobalViewModel is unsubscribed for the duration of the save. The finally block
                // resubscribes it even when the save throws.
                GlobalViewModel.Instance._eventAggregator.Unsubscribe(GlobalViewModel.Instance);

                if (SelectedUserAliasLists != null && SelectedUserAliasLists.Count > 0)
                {
                    int count = 0; 
                    string mstr;
                    AliasList userAliasList;

                    // The progress bar is shown up front only if some checked list is edited. When
                    // none is, nothing is saved and no message appears, but the selection is still
                    // cleared.
                    bool isAnyUserAlias = false;
                    foreach (AliasList borderTemplate in SelectedUserAliasLists)
                    {
                        if (borderTemplate.IsEdited) { isAnyUserAlias = true; break; }
                    }

                    if (isAnyUserAlias)
                    {
                        ProgressBar.ShowProgressBar(Translate.Translate("GlobalUserAliasListSaveMsg").ToString());
                    }

                    for (int i = 0; i < SelectedUserAliasLists.Count; i++)
                    {
                        object selectedItem = SelectedUserAliasLists[i];

                        if (selectedItem != null)
                        {
                            userAliasList = (AliasList)selectedItem;
                            if (userAliasList != null && userAliasList.IsEdited)
                                {
                                    if (!isAnyUserAlias)
                                    {
                                        ProgressBar.ShowProgressBar(Translate.Translate("GlobalUserAliasListSaveMsg").ToString());
                                        isAnyUserAlias = true;
                                    }
                                // SaveGlobalList takes no list argument. The list to save is
                                // handed over by setting SelectedList, which writes
                                // BaseList.SelectedUserAliasList.
                                SelectedList = userAliasList;
                                _baseList.SaveGlobalList(ListType.USERALIAS);
                                count++;
                            }

                        }


                    }

                    // The message wording is singular for one saved file and plural for more. No
                    // message is shown when nothing was saved.
                    ProgressBar.StopProgressbar();
                    if (count > 0)
                    {
                        mstr = "";
                        if (count == 1)
                        {
                            mstr = " File saved successfully " +
                                "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            mstr = " Files are saved successfully " +
                                "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(mstr, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // The checked selection is cleared after saving.
                    SelectedUserAliasLists.Clear();
                }

            }
            catch (Exception e)
            {
                ProgressBar.StopProgressbar();
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "SaveGlobalUserAliasList()",
                    e.Message, e.StackTrace);
                throw;
            }
            finally
            {
                GlobalViewModel.Instance._eventAggregator.Subscribe(GlobalViewModel.Instance);
            }
        }

        /// <summary>
        /// Call cancel function in Global Model
        /// It cancel all the visible list together
        /// </summary>
        public void CancelGlobalUserAliasLists()
        {
            try
            {
                if (SelectedUserAliasLists != null && SelectedUserAliasLists.Count > 0)
                {
                    int count = 0;
                    // Unlike the save, the progress bar is shown whenever something is checked,
                    // even if no list is edited.
                    ProgressBar.ShowProgressBar(Translate.Translate("GlobalUserAliasListDeleteMsg").ToString());
                    foreach (object var in SelectedUserAliasLists)
                    {
                        // Only edited lists are reverted. Each one is handed over through
                        // SelectedList before CancelGlobalList is called.
                        if (((AliasList)var).IsEdited)
                        {
                            SelectedList = (AliasList)var;
                            _baseList.CancelGlobalList(CurrentUserAliasListModel, ListType.USERALIAS);
                            count++;
                        }
                    }

                    ProgressBar.StopProgressbar();

                    // The selection is cleared only after the loop has finished enumerating it.
                    SelectedUserAliasLists.Clear();
                    if (count > 0)
                    {
                        string mstr = "";
                        if (count == 1)
                        {
                            mstr = " File reverted successfully " +
                                "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        else
                        {
                            mstr = " Files are reverted successfully " +
                                "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        }
                        RPMMessageBox.Show(mstr, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }

                    NotifyOfPropertyChange("HasUserAliasList");
                    NotifyOfPropertyChange("UserAliasListCountForGlobal");
                    NotifyOfPropertyChange("IsUserAliasCountReached");
                }
            }
            catch (Exception e)
            {
                ProgressBar.StopProgressbar();
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "CancelGlobalUserAliasLists()",
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Remove the user alias list
        /// </summary>
        public void DeleteUserAliasList()
        {
            try
            {
                Logger.TraceEnterMethod(ScreenType.Service, GetType().Name, "DeleteUserAliasList()");
                if (UserAliasLists != null)
                {
                    // If the user declines, nothing is deleted, but the update message below is
                    // still published.
                    if (this._baseList.DeleteConfirmationDialogHandle())
                    {
                        ProgressBar.ShowProgressBar(Translate.Translate("DeleteUserALiasList").ToString());
                        if (SelectedUserAliasLists != null && SelectedUserAliasLists.Count > 0)
                        {
                            foreach (AliasList aliasList in SelectedUserAliasLists)
                            {
                                // Each alias gets the current personality model before its list is
                                // deleted.
                                foreach (UserAliasModel alias in aliasList.CurrentUserAliasListModel.ListItem)
                                {
                                    alias.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }
                                // DeleteList acts on the list handed over through SelectedList.
                                // The wrapper is disposed after removal.
                                SelectedList = aliasList;
                                _baseList.DeleteList(this.CurrentUserAliasListModel, ListType.USERALIAS);
                                ((IDisposable)aliasList).Dispose();
                                RaisePropertyChanged("UserAliasLists");
                            }
                        }
                        ProgressBar.StopProgressbar();
                        NotifyOfPropertyChange("HasUserAliasList");
                        NotifyOfPropertyChange("UserAliasListCountForGlobal");
                        NotifyOfPropertyChange("IsUserAliasCountReached");
                    }
                    // On the global page, UPDATEUSERALIASLIST or NOUSERALIASLIST is published
                    // depending on whether lists remain. In a personality, UPDATEUSERALIASLIST is
                    // always published.
                    if (IsGlobalPage)
                    {
                        ViewModelEnum vModelEnum = (UserAliasLists.Count > 0) ? ViewModelEnum.UPDATEUSERALIASLIST : ViewModelEnum.NOUSERALIASLIST;
                        this._eventAggregator.PublishOnUIThreadAsync(vModelEnum);
                    }
                    else
                    {
                        this._eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.UPDATEUSERALIASLIST);
                    }
                }
                Logger.TraceExitMethod(ScreenType.Service, this.GetType().Name, "DeleteUserAliasList()");
            }
            catch (Exception e)
            {
                ProgressBar.StopProgressbar();
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "DeleteUserAliasList()",
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Add one global UserAliasList
        /// </summary>
        public void AddGlobalUserAliasList(object eventArgs)
        {
            try
            {
                Logger.TraceEnterMethod(ScreenType.ListScreen, this.GetType().Name, "AddGlobalUserAliasList()");

                // The argument is expected to be a SelectionChangedEventArgs. Any other type gives
                // null, and the loop then throws a NullReferenceException, which is logged and
                // rethrown.
                SelectionChangedEventArgs testevent = eventArgs as SelectionChangedEventArgs;                

                AliasList selecteduserAliasList = null;

                foreach(object temp in testevent.AddedItems)
                {
                    selecteduserAliasList = temp as AliasList;
                    // An added item that is not an AliasList causes a new local list to be created
                    // instead.
                    if(selecteduserAliasList == null)
                    {
                        AddUserAliasList();
                    }
                    else
                    {
                        // If a list with the same name and Scope set already exists, the method
                        // returns immediately and any remaining added items are not processed.
                        foreach (AliasList existingList in UserAliasLists) {
                            if (existingList.Name == ((AliasList)temp).Name && existingList.Scope) return;
                        }
                        SelectedList = selecteduserAliasList;
                        // AddGlobalList returns whether the list was added. On false, no
                        // notification, message or progress stop follows.
                        bool result = _baseList.AddGlobalList(CurrentPersonalityModel,
                            CurrentUserAliasListModel, ListType.USERALIAS);
                        if (result)
                        {
                            RaisePropertyChanged("UserAliasLists");
                            RaisePropertyChanged("HasUserAliasList");
                            if (HasUserAliasList)
                                this._eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.UPDATEUSERALIASLIST);
                            else
                                this._eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.NOUSERALIASLIST);

                            // In a personality with an active page, the first list is opened after
                            // the add.
                            if(!IsGlobalPage && !IsGlobalPage && IsActive)
                            {
                            HyperLinkClick(UserAliasLists[0]);
                            }
                            ProgressBar.StopProgressbar();
                        }

                        Logger.TraceExitMethod(ScreenType.ListScreen, this.GetType().Name, "AddGlobalUserAliasList()");

                    }

                }
            }
            catch (Exception e)
            {
                ProgressBar.StopProgressbar();
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "AddGlobalUserAliasList()",
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Get Global UserAliasList
        /// </summary>
        public void UseGlobalList()
        {
            try
            {
                Logger.TraceEnterMethod(ScreenType.ModelViewModelConversion, this.GetType().Name, "UseGlobalList()");

                if (SelectedUserAliasLists != null && SelectedUserAliasLists.Count > 0)
                {
                    // Only the first checked list is used, handed over through SelectedList.
                    SelectedList = (AliasList)SelectedUserAliasLists[0];
                    _baseList.UseGlobalList(CurrentUserAliasListModel, ListType.USERALIAS);
                    _eventAggregator.PublishOnUIThreadAsync(
                        ViewModelEnum.USERALIASLIST);
                    HyperLinkClick(SelectedUserAliasLists[0]);
                }

                Logger.TraceExitMethod(ScreenType.ModelViewModelConversion, this.GetType().Name, "UseGlobalList()");
            }
            catch (Exception e)
            {
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "UseGlobalList()",
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Make Global UserAliasList
        /// </summary>
        public void MakeGlobalList()
        {
            try
            {
                Logger.TraceEnterMethod(ScreenType.ModelViewModelConversion, this.GetType().Name, "MakeGlobalList()");

                if (SelectedUserAliasLists != null && SelectedUserAliasLists.Count > 0)
                {
                    SelectedList = (AliasList)SelectedUserAliasLists[0];
                    // The flag is set on the global alias grid's BaseList before MakeGlobalList
                    // runs.
                    GlobalViewModel.Instance.AliasListGridViewModel.Baselist.IsUserAliasMakeGlobal = true;
                    _baseList.MakeGlobalList(ListType.USERALIAS);
                    _eventAggregator.PublishOnUIThreadAsync(
                        ViewModelEnum.USERALIASLIST);
                }

                Logger.TraceExitMethod(ScreenType.ModelViewModelConversion, this.GetType().Name, "MakeGlobalList()");
            }
            catch (Exception e)
            {
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "MakeGlobalList()",
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Make Local UserAliasList
        /// </summary>
        public void MakeLocalList()
        {
            try
            {
                Logger.TraceEnterMethod(ScreenType.ModelViewModelConversion, this.GetType().Name, "MakeLocalList()");

                if (SelectedUserAliasLists != null && SelectedUserAliasLists.Count > 0)
                {
                    // Only the first checked list is made local, handed over through SelectedList.
                    SelectedList = (AliasList)SelectedUserAliasLists[0];
                    _baseList.MakeLocalList(ListType.USERALIAS);
                    _eventAggregator.PublishOnUIThreadAsync(
                        ViewModelEnum.USERALIASLIST);
                }

                Logger.TraceExitMethod(ScreenType.ModelViewModelConversion, this.GetType().Name, "MakeLocalList()");
            }
            catch (Exception e)
            {
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "MakeLocalList()",
                    e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Deletes the user alias list stored in a file
        /// </summary>
        /// <param name="fullPath"></param>
        public void RemoveAliasList(string fullPath)
        {
            try
            {
                // If the file does not exist, nothing happens and no notification is raised.
                if (File.Exists(fullPath))
                {
                    List<string> Validextension = new List<string>();
                    {
                        Validextension.Add(".ulx");
                    }

                    string extension;
                    // The extension is lower-cased before the check, so a .ULX file is accepted.
                    extension = Path.GetExtension(Path.GetFileName(fullPath)).ToLower();
                    if (Validextension.Contains(extension))
                    {
                        // The file is deserialized and handed over as SelectedList, then deleted
                        // through the BaseList.
                        object deserializedList = (new YAMLPersSerializer()).GlobalSetYAMLDeSerialization(fullPath);
                        SelectedList = deserializedList as AliasList;
                        Baselist.DeleteList(CurrentUserAliasListModel, ListType.USERALIAS);
                    }

                    // These notifications are raised for any existing file, whatever its
                    // extension.
                    NotifyOfPropertyChange("HasUserAliasList");
                    NotifyOfPropertyChange("UserAliasListCountForGlobal");
                    NotifyOfPropertyChange("IsUserAliasCountReached");
                }
            }
            catch (Exception e)
            {
                Logger.Error(ScreenType.ListScreen, this.GetType().Name, "RemoveAliasList()",
                    e.Message, e.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Unsubscribe the user alias list view model from event aggregator,
		/// when deactivated.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // On the global page, deactivation does nothing.
            if (!IsGlobalPage)
            {
                base.ViewModelDeactivate();
                bool isListAvailable = false;
                foreach (AliasList userAliasList in UserAliasLists)
                {
                    // Every list is deactivated. The bulk unsubscribe then uses the type name of
                    // the first entry, and only runs when at least one list existed.
                    userAliasList.ViewModelDeactivate(true);
                    isListAvailable = true;
                }
                if (isListAvailable)
                  this._eventAggregator.BulkUnSubscribe(UserAliasLists[0].GetType().Name);
                // The BaseList collection is emptied, so UserAliasLists and HasUserAliasList
                // report no lists afterwards.
                _baseList.UserAliasLists.Clear();
            }
        }

        /// <summary>
        /// Gets the current user alias list model.
        /// </summary>
        /// <value>The current user alias list model.</value>
        public UserAliasListGridModel CurrentUserAliasListModel
        {
            get
            {
                return _currentUserAliasListModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has user alias list.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has user alias list; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasUserAliasList
        {
            get
            {
                // Computed on each read, so callers raise its change themselves after editing the
                // collection.
                return UserAliasLists.Count > 0;
            }

        }

        /// <summary>
        /// Gets a value indicating whether user alias lists are supported.
        /// </summary>
        /// <value>
        ///     <c>true</c> if current radio is XL portable
        ///     <c>true</c> if current radio is XL mobile
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUserAliasListSupported
        {
            get
            {                
                // True when the current personality's active radio ID is an XL portable or an XL
                // mobile. It reads the static current personality, not this instance's model.
                return (CommonFunctionalities.IsXLPortable(PersonalityDistributor._currentPersViewModel
                    .perSynop.ActiveRadioTypeBandSplit.RadioID) ||  CommonFunctionalities.IsXLMobile(PersonalityDistributor._currentPersViewModel
                    .perSynop.ActiveRadioTypeBandSplit.RadioID)
                      ); 
            }
        }

        /// <summary>
        /// Gets a value indicating whether the maximum number of user alias lists is reached.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the maximum is reached; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUserAliasCountReached
        {
            get
            {
                // Reached at MaxUserAliasCount or more lists. A null collection reads as not
                // reached.
                if(UserAliasLists != null && UserAliasLists.Count >= CommonFunctionalities.MaxUserAliasCount)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets the user alias lists.
        /// </summary>
        /// <value>The user alias lists.</value>
        public ObservableCollection<object> UserAliasLists
        {
            get
            {
                // Creates a BaseList around _userAliasLists on first access when none exists.
                // Afterwards the BaseList's collection is returned.
                BaseList baseList = _baseList;
                if (baseList == null)
                {
                    BaseList newBaseList = new BaseList();
                    _baseList = newBaseList;
                    newBaseList.UserAliasLists = _userAliasLists;
                    return _userAliasLists;
                }
                return baseList.UserAliasLists;
            }
        }

        /// <summary>
        /// Gets or sets the selected user alias list.
        /// </summary>
        /// <value>The selected user alias list.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public AliasList SelectedList
        {
            get
            {
                // Reads and writes the selected list stored in the BaseList, which is how list
                // operations receive their target.
                return _baseList.SelectedUserAliasList;
            }
            set
            {
                _baseList.SelectedUserAliasList = value;
                NotifyOfPropertyChange("SelectedList");
            }
        }

        /// <summary>
        /// Gets or sets the selected user alias lists.
        /// </summary>
        /// <value>The selected user alias lists.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedUserAliasLists
        {
            get
            {
                // Returns null when there is no BaseList; callers check for null before using it.
                if (Baselist != null)
                {
                    return Baselist.SelectedAliasLists;
                }
                return null;
            }
            set
            {
                if (Baselist != null)
                {
                    Baselist.SelectedAliasLists = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is global page.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is global page; otherwise, <c>false</c>.
        /// </value>
        public bool IsGlobalPage
        {
            get
            {
               return Baselist.IsGlobalPage;
            }
        }


        /// <summary>
        /// Gets the user alias list count for global.
        /// </summary>
        /// <value>
        /// The user alias list count for global.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string UserAliasListCountForGlobal
        {
            get
            {
                // Returns the count in parentheses, for example (3) for three lists, and an empty
                // string when there are none.
                if (_baseList != null && UserAliasLists != null && UserAliasLists.Count > 0)
                    return "(" + Convert.ToString(UserAliasLists.Count) + ")";
                return string.Empty;
            }

        }

        /// <summary>
        /// Gets the global sets personality.
        /// </summary>
        /// <value>
        /// The global sets personality instance.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public GlobalSetsPersonality GlobalSetsObj
        {
            get
            {
                return GlobalSetsPersonality.Instance;
            }

        }

        /// <summary>
        /// Gets or sets the base list.
        /// </summary>
        /// <value>
        /// The base list.
        /// </value>
        public BaseList Baselist
        {
            get
            {
                return _baseList;
            }
            set
            {
                // Replacing the BaseList switches the lists, the selection and IsGlobalPage
                // together.
                _baseList = value;
                NotifyOfPropertyChange("Baselist");
            }
        }

        /// <summary>
        /// Gets or sets the renaming list.
        /// </summary>
        /// <value>
        /// The renaming list.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public AliasList RenamingList
        {
            get
            {
                return _renamingList;
            }
            set
            {
                _renamingList = value;
                NotifyOfPropertyChange("SelectedUserAliasLists");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only managed cleanup is done: the event aggregator subscription is dropped.
            if (disposing) { UnsubscribeEventAggregator(); }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        /// <remarks>
        /// Class Holding unmanaged resource should overload Dispose(Boolean) method to release unmanaged resources
        /// </remarks>
        public sealed override void Dispose()
        {
            // Sealed, so subclasses customize cleanup through Dispose(bool). SuppressFinalize
            // skips finalization once cleanup has run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
