/*
 * Drives the detail page for one user alias list. Event-aggregator messages select a list, and
 * Handle then builds a UserAlias view model for each model element. The page's commands delegate
 * to the selected AliasList, or to the owning BaseList for saving, cancelling and adding global
 * lists. SelectedUserAliasLists mirrors the single selection for callers that expect a collection.
 * Deactivation unsubscribes this view model and then tears down its aliases on a background task.
 * The Closing handler is re-armed on every activation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
namespace RPM2_ViewModel
{
    /// <summary>
    /// Event-aggregator message carrying a user alias list as a plain object; Handle casts it back
    /// to UserAliasListModel, and YAML serialization skips it.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class UserAliasListHyperlinkEA
    {
        object _list;
        public UserAliasListHyperlinkEA(object set)
        {
            this._list = set;
        }
        public object UserAliasList
        {
            get
            {
                return (_list);
            }
        }
    }
    /// <summary>
    /// User Alias Property ViewModel
    /// </summary>
    public class UserAliasListDetailedPageViewModel : ViewModelBase, IHandle<UserAliasListHyperlinkEA>
    {
        public  NameHolder _nameHolder;
        private bool _validationflag;
        /// <summary>
        /// Initialised from CommonFunctionalities.MaxUserAliasCount; the parameterless constructor
        /// assigns the same value again.
        /// </summary>
        public int MAX_USERALIAS_COUNT = RPM2_Utilities.CommonFunctionalities.MaxUserAliasCount;
        /// <summary>
        /// Only creates the selection collection and stores the window manager; unlike the
        /// parameterless constructor, it neither subscribes to the event aggregator nor registers
        /// Closing.
        /// </summary>
        public UserAliasListDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            _selectedUserAliasLists = new ObservableCollection<object>();
            _dockAwareWindowManager = windowManager;
              
        }

        /// <summary>
        /// Takes the current personality view model's event aggregator when one exists, then
        /// subscribes so Handle receives UserAliasListHyperlinkEA messages.
        /// </summary>
        public UserAliasListDetailedPageViewModel()
        {
            MAX_USERALIAS_COUNT = RPM2_Utilities.CommonFunctionalities.MaxUserAliasCount;
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _nameHolder = new NameHolder();
            }
            _eventAggregator.Subscribe(this);
            _selectedUserAliasLists = new ObservableCollection<object>();
            _isPageGlobal = false;
            AttemptingDeactivation += Closing;
            // Closing detaches itself on the first deactivation attempt, so each activation
            // re-adds it; removing it first leaves exactly one subscription when activations
            // repeat.
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }
        public override ViewModelBase GetSelectedSet()
        {
            return SelectedUserAliasList;
        }
        ObservableCollection<object> _selectedUserAliasLists;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedUserAliasLists
        {
            get
            {
                return this._selectedUserAliasLists;
            }
        }
        AliasList _selectedUserAliasList;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public AliasList SelectedUserAliasList
        {
            get
            {
                return this._selectedUserAliasList;
            }
            // Keeps SelectedUserAliasLists as a one-item mirror: it is cleared and the new value
            // added, even when that value is null, before the change is announced.
            set
            {
                this._selectedUserAliasList = value;

                var list = _selectedUserAliasLists;
                if (list != null)
                {
                    list.Clear();

                    _selectedUserAliasLists.Add(this._selectedUserAliasList);
                }
                NotifyOfPropertyChange("SelectedUserAliasList");
            }
        }
        /// <summary>
        /// Rebuilds the alias view models when a message names a different list. On the global set
        /// page the selection is cleared first, which forces a rebuild even for the same list.
        /// _validationflag is raised during the rebuild.
        /// </summary>
        public virtual void Handle(UserAliasListHyperlinkEA message)
        {
			UserAliasListModel useraliaslist = null;
			IEnumerator<ChildDataElementModel> elements = null;
		            UserAlias useralias = null;
		            ChildDataElementModel model = null;
		
            try
            {
                _validationflag = true;
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    this.SelectedUserAliasList = null;
                };
                useraliaslist = message.UserAliasList as UserAliasListModel;

                // A rebuild happens when nothing is selected, when the message does not carry a
                // UserAliasListModel, or when Equals says it differs from the current list's
                // model.
                if (SelectedUserAliasList == null || useraliaslist == null || !useraliaslist.Equals(this.SelectedUserAliasList.CurrentUserAliasListModel))
                {
                    SelectedUserAliasList = new AliasList(useraliaslist);
                    _selectedUserAliasList.Baselist = this.Baselist;
                    _selectedUserAliasList.Scope = useraliaslist.Scope;
                    SelectedUserAliasList.AliasCollection = new System.Collections.ObjectModel.ObservableCollection<object>();
                    // Enumerated by hand so the finally can dispose the enumerator even if
                    // wrapping an element throws.
                    elements = SelectedUserAliasList.CurrentUserAliasListModel.ListItem.GetEnumerator();
                    try
                    {
                        while (elements.MoveNext())
                        {
                            model = elements.Current;

                            // A child model without a personality model or parent takes them from
                            // the selected list, so every UserAlias shares that list's context.
                            if (model.CurrentPersonalityModel == null)
                            {
                                model.CurrentPersonalityModel = this.SelectedUserAliasList.CurrentPersonalityModel;
                            }
                            useralias = new UserAlias(model as UserAliasModel);
                            // Removing before adding attaches the list's IsUnitIdPresent check
                            // exactly once to each alias.
                            useralias.IsUnitIdPresent -= new EventHandler<ValidateSubGroupOfMGEventArgs>(SelectedUserAliasList.IsUnitIdPresent);
                            useralias.IsUnitIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(SelectedUserAliasList.IsUnitIdPresent);
                            useralias.ParentObject = SelectedUserAliasList;
                            useralias.Baselist = this.Baselist;
                            if (model.ParentModel == null)
                            {
                                model.ParentModel = useraliaslist;
                            }
                            SelectedUserAliasList.AliasCollection.Add(useralias);
                        }
                    }
                    finally
                    {
                        if (elements != null)
                        {
                            elements.Dispose();
                        }
                    }
                    
                }
               _validationflag = false;
            }
                catch (Exception exc)
                {
                    // As in the other handlers here, the method name, message and stack trace are
                    // logged and the exception is rethrown unchanged.
                    object[] defaultUserAliasListHandlePars = new object[3] { "Handle(UserAliasListHperLinkEA message)", exc.Message, exc.StackTrace };
                    RPM2_Utilities.Logger.Error(Logger.ScreenType.ModelError, "UserAliasListDetailedPageViewModel", defaultUserAliasListHandlePars);
                    throw;
                }
        }
        
        /// <summary>
        /// This and the next two commands delegate to SelectedUserAliasList, so a list must be
        /// selected before they are called.
        /// </summary>
        public void CreateAlias()
        {
            this.SelectedUserAliasList.AddAlias();            
        }

        public void DeleteAliases()
        {
            this.SelectedUserAliasList.DeleteAliases();            
        }

        public void DuplicateAliases()
        {
            this.SelectedUserAliasList.DuplicateAliases();            
        }

        public void ListNameChanged()
        {

            // Publishes a breadcrumb refresh only while the page is active; a rename on an
            // inactive page publishes nothing.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.User_Alias);
            }
        }
        /// <summary>
        /// Save user alias
        /// </summary>
        public void SaveDefaultUserAliasList()
        {
            try
            {
                // Runs only for a selected, edited list. A name in error is reverted before
                // Baselist writes the list as a global user alias list, with a progress bar shown
                // during the save.
                if (SelectedUserAliasList != null && SelectedUserAliasList.IsEdited == true)
                {
                    SelectedUserAliasList.RevertNameIfError();
                    RPM2_Utilities.ProgressBar.ShowProgressBar((RPM2_Utilities.Translator.Translate.Translate("GlobalUserAliasListSaveMsg")).ToString());
                    ((BaseList)Baselist).SelectedUserAliasList = SelectedUserAliasList;
                    ((BaseList)Baselist).SaveGlobalList(ListType.USERALIAS);
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                    RPMMessageBox.Show(" File saved successfully " + "at\n" + RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir,
                                        "Radio Personality Manager 2", MessageBoxButton.OK);
                    
                }
            }
            catch (Exception exc)
            {
                object[] defaultUserAliasListSaveDefaultPars = new object[3] { "SaveDefaultUserAliasList()", exc.Message, exc.StackTrace };
                RPM2_Utilities.Logger.Error(Logger.ScreenType.ModelError, "UserAliasListDetailedPageViewModel", defaultUserAliasListSaveDefaultPars);
                throw;
            }
        }


        /// <summary>
        /// Cancel user alias
        /// </summary>
        public void CancelDefaultUserAliasList()
        {
            try
            {
                // Like saving, runs only for an edited selection; Baselist restores the list using
                // the personality's user alias grid model.
                if (SelectedUserAliasList != null && SelectedUserAliasList.IsEdited == true)
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar(((RPM2_Utilities.Translator.Translate.Translate("GlobalUserAliasListDeleteMsg"))).ToString());
                    UserAliasListGridModel userAliasList = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS);
                    ((BaseList)Baselist).SelectedUserAliasList = SelectedUserAliasList;
                    ((BaseList)Baselist).CancelGlobalList(userAliasList, ListType.USERALIAS);
                    // The file checked is the list name plus .ulx in the default global set
                    // directory; a list named Alpha gives DefaultGlobalSetDir\Alpha.ulx.
                    string defaultUserAliasListSaveDirPath = CommonFunctionalities.DefaultGlobalSetDir + @"\" + SelectedUserAliasList.Name + ".ulx";
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                    // With no such file the user gets the cancel message and the grid view is
                    // requested; otherwise the user is told the file was reverted.
                    if (!File.Exists(defaultUserAliasListSaveDirPath))
                    {
                        RPMMessageBox.Show(((RPM2_Utilities.Translator.Translate.Translate("UserAliasListCancelMsg"))).ToString(), "Global Cancel", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.UserAliasList_Grid);                        
                    }
                    else
                    {
                        RPMMessageBox.Show(((RPM2_Utilities.Translator.Translate.Translate("WANListFileRevertedSuccess"))).ToString() + "\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);

                    }
                }

            }
            catch (System.Exception exc)
            {
                object[] defaultUserAliasListCancelDefaultPars = new object[3] { "CancelDefaultUserAliasList()", exc.Message, exc.StackTrace };
                Logger.Error(Logger.ScreenType.ModelError, "UserAliasListDetailedPageViewModel", defaultUserAliasListCancelDefaultPars);
                throw;
            }
        }
        #region Global list related functions

        bool _isPageGlobal;
        /// <summary>
        /// Handles a selection change: each added AliasList is added as a global list through
        /// Baselist, and any other added item resets the selected list instead.
        /// </summary>
        public void AddGlobalList(object eventArgs)
        {
			IEnumerator item =null;
		            UserAlias useralias = null;
            try
            {
                SelectionChangedEventArgs e = eventArgs as SelectionChangedEventArgs;
                 AliasList list = null;
                if (e != null)
                {
                     // A non-generic IEnumerator is not IDisposable by type, so the finally casts
                     // it before disposing.
                     item = e.AddedItems.GetEnumerator();

                    try
                    {
                        while (item.MoveNext())
                        {
                            list = item.Current as AliasList;

                            if (list != null)
                            {
                                ((BaseList)Baselist).SelectedUserAliasList = list;
                                UserAliasListGridModel userAliasList = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS);
                                bool result = ((BaseList)Baselist).AddGlobalList(CurrentPersonalityModel, userAliasList, ListType.USERALIAS);
                                // The grid refresh and the progress bar stop happen only when
                                // Baselist reports success.
                                if (result)
                                {
                                    _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.UserAliasList_Grid);
                               
                                    RPM2_Utilities.ProgressBar.StopProgressbar();
                                }
                            }
                            else
                            {
                                // Aliases are removed from the end one at a time and each is
                                // disposed by the empty using block. Then the model's items are
                                // cleared, and the list is reset to non-global scope with the name
                                // UASL01.
                                while (SelectedUserAliasList.AliasCollection != null && SelectedUserAliasList.AliasCollection.Count > 0)
                                {
                                    useralias = (UserAlias)SelectedUserAliasList.AliasCollection[SelectedUserAliasList.AliasCollection.Count-1];
                                    SelectedUserAliasList.AliasCollection.Remove(useralias);
                                    using (useralias)
                                    {
                                    }
                                }
                                SelectedUserAliasList.CurrentUserAliasListModel.ListItem.Clear();
                                string str = "UASL";
                           
                                SelectedUserAliasList.Scope = false;
                                SelectedUserAliasList.Name = str + "01";
                                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.UserAliasList_Grid);
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable = item as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                }

            }
            catch (Exception exc)
            {
                object[] defaultUserAliasListGridAddPars = new object[3] { "AddGlobalList()", exc.Message, exc.StackTrace };
                Logger.Error(Logger.ScreenType.ModelError, "UserAliasListDetailedPageViewModel", defaultUserAliasListGridAddPars);
                throw;
            }
        }

        #endregion

        #region ErrorModel Related functions
        /// <summary>
        /// Runs on a background task: it deactivates every alias, then removes their subscriptions
        /// in one call keyed by the first alias's type name. The flag keeps index 0 from being read
        /// on an empty collection. Always returns null.
        /// </summary>
        public string AsyncDeactivate()
        {
            var database = this.SelectedUserAliasList.AliasCollection;
            bool unSubscribe = false;
            foreach (var item in database)
            {
                ((UserAlias)item).ViewModelDeactivate(true);
                unSubscribe = true;
            }
            if (unSubscribe)
            {
                _eventAggregator.BulkUnSubscribe(database[0].GetType().Name);
            }
            return null;
        }

        /// <summary>
        /// Runs as the continuation of AsyncDeactivate and shows a message only when the task
        /// produced a non-null string.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {
            if (value.Result != null)
            {
                string str = value.Result.ToString();
                str.Insert(0, ((RPM2_Utilities.Translator.Translate.Translate("AACSetDuplicateTrunk"))).ToString() + "\n");
                RPMMessageBox.Show(str.ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Does nothing on a global page. Otherwise the base deactivates, this view model's
        /// subscriptions are removed, and alias teardown starts on a background task. Its
        /// continuation runs on the synchronization context captured here, and only if the task ran
        /// to completion.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            var cancelToken = CancellationToken.None;
            if (!IsPageGlobal)
            {
               base.ViewModelDeactivate();
               _eventAggregator.BulkUnSubscribe("UserAliasListDetailedPageViewModel");

                Task.Factory.StartNew(() => AsyncDeactivate()).ContinueWith(i => AsyncDeactivateEnd(i), cancelToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
        #endregion

        #region Properties specific to DetailedPageViewModel

        /// <summary>
        /// Holds the owning list view model as an object; each use in this class casts it to
        /// BaseList.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public object Baselist
        {
            get
            {
                return _baseListViewmodel;
            }
            set
            {
                _baseListViewmodel = value;
                NotifyOfPropertyChange("Baselist");
            }
        }

        object _baseListViewmodel;

        #endregion
        #region  Common Interface

        public override ObservableCollection<object> GetSelectedSets()
        {
            return SelectedUserAliasLists;
        }

        /// <summary>
        /// Appends the translated Name and Type headers; with a null pHeader it adds nothing and
        /// returns false.
        /// </summary>
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            bool found = false;
            if (pHeader != null)
            {
                pHeader.Add((RPM2_Utilities.Translator.Translate.Translate("Name")).ToString());
                
                pHeader.Add((RPM2_Utilities.Translator.Translate.Translate("Type")).ToString());
                found = true;
            }

            return found;
        }

        #endregion

        #region Properties
        #region  Xml
        /// <summary>
        /// The getter reads IsGlobalPage from Baselist, so Baselist must be set before this is
        /// read; the setter stores _isPageGlobal.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {

                return ((BaseList)Baselist).IsGlobalPage;
            }
            set
            {
                this._isPageGlobal = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Detaches itself first, so later deactivation attempts skip it until the next activation
        /// re-adds it; then it reverts a name in error on the selected list.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            AttemptingDeactivation -= Closing;
            try
            {
                SelectedUserAliasList.RevertNameIfError();
            }
            catch (Exception exc)
            {
                object[] defaultUserAliasListClosePars = new object[3] { "Closing()", exc.Message, exc.StackTrace };
                RPM2_Utilities.Logger.Error(Logger.ScreenType.ModelError, "UserAliasListDetailedPageViewModel", defaultUserAliasListClosePars);
                throw;
            }
        }
    }
}
