/*
 * Backs a detailed page for one site list. It takes a site list model from an event-aggregator
 * message, wraps it and its items in SiteList and Site view models, and offers add, delete,
 * duplicate, rename and global save/cancel commands. Those commands delegate to the SiteList or to
 * the BaseList held in Baselist. The SelectedSiteList setter keeps SelectedSiteLists holding only
 * that one list. Deactivation tears the sites down on a background task, and a Closing handler
 * calls RevertNameIfError each time the page is about to be left.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime;
using System.Diagnostics;
using System.Security.Permissions;
using ProgressBar = RPM2_Utilities.ProgressBar;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class SiteListHyperlinkEA
    {
        /// <summary>
        /// Held as object; Handle casts it to SiteListModel, so the payload must be one for Handle
        /// to work.
        /// </summary>
        private object _list;

        public SiteListHyperlinkEA(object set)
        {
            _list = set;
        }

        public object SiteList => _list;
    }

    /// <summary>
    /// Implements IHandle so that, once subscribed, the aggregator delivers SiteListHyperlinkEA
    /// messages to Handle; only the parameterless constructor subscribes.
    /// </summary>
    public class SiteListOptionsDetailedPageViewModel : ViewModelBase, IHandle<SiteListHyperlinkEA>
    {
        #region Data Members
        /// <summary>
        /// Created only by the parameterless constructor; the other constructor leaves it null.
        /// </summary>
        public NameHolder _nameHolder;
        /// <summary>
        /// Set to true while Handle rebuilds the view models and back to false at the end of the
        /// try block, so it stays true if Handle throws.
        /// </summary>
        private bool _validationflag;
        private SiteList _selectedSiteList;
        private IDockAwareWindowManagers _windowManager;
        /// <summary>
        /// After the first assignment to SelectedSiteList it holds exactly that one value, which
        /// may be null.
        /// </summary>
        private ObservableCollection<object> _selectedSiteLists;
        private bool _isPageGlobal;
        /// <summary>
        /// Typed as object; IsPageGlobal and the save, cancel and add-global commands cast it to
        /// BaseList, so it must hold one before those run.
        /// </summary>
        private object _baseListViewmodel;
        #endregion

        #region Constructors
        /// <summary>
        /// Does not subscribe to the aggregator, create _nameHolder or register Closing; only the
        /// parameterless constructor does those.
        /// </summary>
        public SiteListOptionsDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            _selectedSiteLists = new ObservableCollection<object>();
            _windowManager = windowManager;
        }

        public SiteListOptionsDetailedPageViewModel()
        {
            // Subscribes only when a current personality view model exists; otherwise this
            // instance is not registered here for Handle messages.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);
            }

            _nameHolder = new NameHolder();
            _selectedSiteLists = new ObservableCollection<object>();

            _windowManager = PersonalityDistributor._windowManager;

            // Closing removes itself in its finally block, so each activation registers it again;
            // removing before adding keeps at most one registration if Closing never ran.
            AttemptingDeactivation += Closing;
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }
        #endregion

        public override ViewModelBase GetSelectedSet()
        {
            return SelectedSiteList;
        }

        #region Helper Methods
        /// <summary>
        /// Populate the Personality Synopsis with details for the View Model Being Activated
        /// Validate to see if the View Model is Active.
        /// Set Current personality Model for the data Element
        /// Get the Site List object from the Model
        /// If the object is Null Create SiteList with Model
        /// else check if the SelectedSiteList equals to the Model in the arguments
        /// if equals return
        /// if not create a new instance for selected site list
        /// Set all the View Model properties
        /// Create a Site List collection in the view model for data binding with Model Site List Collection
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(SiteListHyperlinkEA message)
        {
            // On a global set page the current list is dropped so a fresh SiteList is always
            // built; otherwise it is rebuilt only when the message names a different model than
            // the one already wrapped.
            try
            {
                _validationflag = true;
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    // Goes through the setter, so SelectedSiteLists briefly holds a single null
                    // and a change notification is raised.
                    SelectedSiteList = null;
                }

                // When the incoming model equals CurrentSiteListModel the existing SiteList and
                // its Site view models are kept untouched.
                if (SelectedSiteList == null || !(message.SiteList as SiteListModel).Equals(SelectedSiteList.CurrentSiteListModel))
                {
                    SelectedSiteList = new SiteList(message.SiteList as SiteListModel);
                    SelectedSiteList.Baselist = Baselist;
                    // A new collection replaces the old one instead of clearing it, and one Site
                    // is then added per model item in ListItem order.
                    SelectedSiteList.SiteCollection = new ObservableCollection<object>();
                    foreach (var site in SelectedSiteList.CurrentSiteListModel.ListItem)
                    {
                        // Fills in the personality and parent only where they are missing, so each
                        // item model links back to this list while existing links are left as they
                        // are.
                        if (site.CurrentPersonalityModel == null)
                        {
                            site.CurrentPersonalityModel = SelectedSiteList.CurrentPersonalityModel;
                        }

                        Site newSite = new Site(site as SiteModel);

                        newSite.ParentObject = SelectedSiteList;

                        newSite.Baselist = Baselist;

                        if (site.ParentModel == null)
                            site.ParentModel = SelectedSiteList.CurrentSiteListModel;

                        SelectedSiteList.SiteCollection.Add(newSite);
                    }
                }
                _validationflag = false;
            }
            catch (Exception ex)
            {
                // Logs the method name, message and stack trace at Fatal level, then rethrows with
                // throw so the caller still sees the original exception and stack.
                var arg = new object[3];
                arg[0] = "Handle(SiteListHyperLinkEA message)";
                arg[1] = ex.Message;
                arg[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.Fatal, nameof(SiteListOptionsDetailedPageViewModel), arg);
                throw;
            }
        }

        /// <summary>
        /// Add Site to List Instance
        /// </summary>
        public void CreateSite()
        {
            // Operates on SelectedSiteList, which Handle must have set first; the delete and
            // duplicate commands below depend on it the same way.
            SelectedSiteList.AddSite();
        }

        /// <summary>
        /// Delete the Site Instance
        /// </summary>
        public void DeleteSites()
        {
            SelectedSiteList.DeleteSites();

        }

        /// <summary>
        /// Duplicate the Site Instance
        /// </summary>
        public void DuplicateSites()
        {
            SelectedSiteList.DuplicateSites();
        }

        /// <summary>
        /// Notify the view for Site List Name Change
        /// </summary>
        public void ListNameChanged()
        {
            // Publishes only while this page is active, so an inactive instance raises no
            // breadcrumb update.
            if (IsActive)
            {
                _eventAggregator.Publish(LevelFourBreadCrumUpdate.SiteListsNameChanged);
            }
        }
        #endregion

        /// <summary>
        /// Opens the name change pop up.
        /// </summary>
        public void OpenNameChangePopUp()
        {
            // OldName and NewName both start as the current name; the pop-up receives the same
            // SiteList instance and reads its Name, so a list must be selected.
            var list = new NameChangePopUpViewModel(Translate.Translate(nameof(TranslationResources.SiteListNameChange)).ToString())
            {
                ScreenType = ViewModelEnum.SiteListsSelect,
                SelectedSiteList = _selectedSiteList,
                OldName = _selectedSiteList.Name,
                NewName = _selectedSiteList.Name
            };
            // Shown through the window manager as a modal dialog.
            _windowManager.ShowDialog(list, null, null);
        }

        /// <summary>
        /// Saves the default site list.
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        public void SaveDefaultSiteList()
        {
            try
            {
                // Does nothing unless a list is selected and has unsaved edits.
                if ((SelectedSiteList != null) && (SelectedSiteList.IsEdited == true))
                {
                    // RevertNameIfError runs before the list is handed to BaseList, just as
                    // Closing calls it before leaving the page.
                    SelectedSiteList.RevertNameIfError();
                    ProgressBar.ShowProgressBar("Saving Selected Global Site List(s)");
                    ((BaseList)_baseListViewmodel).SelectedSiteList = SelectedSiteList;
                    ((BaseList)_baseListViewmodel).SaveGlobalList(ListType.SITEALIAS);
                    ProgressBar.StopProgressbar();
                    // The confirmation shows DefaultGlobalSetDir, the folder SaveGlobalList is
                    // reported to have written to.
                    RPMMessageBox.Show(" File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            catch (Exception ex)
            {
                var arg = new object[3];
                arg[0] = "SaveDefaultSiteList()";
                arg[1] = ex.Message;
                arg[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.Fatal, nameof(SiteListOptionsDetailedPageViewModel), arg);
                throw;
            }
        }

        /// <summary>
        /// Cancels the default site list.
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        public void CancelDefaultSiteList()
        {
            try
            {
                if ((SelectedSiteList != null) && (SelectedSiteList.IsEdited == true))
                {
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Site List(s)");
                    // The personality's site-alias global list model is what CancelGlobalList
                    // works against.
                    var globalListModel = CurrentPersonalityModel.GetList<SiteListGridModel>(ModelListType.SITEALIAS);
                    (_baseListViewmodel as BaseList).SelectedSiteList = SelectedSiteList;
                    (_baseListViewmodel as BaseList).CancelGlobalList(globalListModel, ListType.SITEALIAS);

                    // The path is built from the folder, the list name and ".slx"; for a list
                    // named North this gives DefaultGlobalSetDir\North.slx.
                    string siteFileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + SelectedSiteList.Name + ".slx";
                    ProgressBar.StopProgressbar();
                    // If no saved file exists after cancelling, the list is treated as newly
                    // created and deleted, and SiteListsSelect is published; otherwise the saved
                    // file is reported as restored.
                    if (!File.Exists(siteFileName))
                    {
                        RPMMessageBox.Show("The newly created Global Site List is Deleted.", "Global Cancel", MessageBoxButton.OK);
                        _eventAggregator.Publish(ViewModelEnum.SiteListsSelect);
                    }
                    else
                    {
                        RPMMessageBox.Show(" File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                var arg = new object[3];
                arg[0] = "CancelDefaultSiteList()";
                arg[1] = ex.Message;
                arg[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.Fatal, nameof(SiteListOptionsDetailedPageViewModel), arg);
                throw;
            }
        }

        /// <summary>
        /// Adds the global list.
        /// </summary>
        /// <param name="eventArgs">The event arguments.</param>
        /// <exception cref="System.Exception"></exception>
        public void AddGlobalList(Object eventArgs)
        {
            // Any argument that is not SelectionChangedEventArgs becomes null and the method does
            // nothing.
            SelectionChangedEventArgs selectedSiteLists = eventArgs as SelectionChangedEventArgs;
            SiteList selectedSiteList = null;
            try
            {
                if (selectedSiteLists != null)
                {
                    foreach (var item in selectedSiteLists.AddedItems)
                    {
                        // Each added item is handled separately: a SiteList is added as a global
                        // list, while any other item, null included, empties and resets the
                        // current list.
                        selectedSiteList = item as SiteList;
                        if (selectedSiteList != null)
                        {
                            (Baselist as BaseList).SelectedSiteList = selectedSiteList;
                            var _siteGlobalListModel = CurrentPersonalityModel.GetList<SiteListGridModel>(ModelListType.SITEALIAS);
                            // The BaseList call returns a flag named isDuplicate; only when it is
                            // true is SiteListsSelect published and the progress bar stopped.
                            bool isDuplicate = (Baselist as BaseList).AddGlobalList(CurrentPersonalityModel, _siteGlobalListModel, ListType.SITEALIAS);
                            if (isDuplicate)
                            {
                                _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.SiteListsSelect);
                                ProgressBar.StopProgressbar();
                            }
                        }
                        else
                        {
                            // Removes sites from the end one by one and disposes those that
                            // implement IDisposable; the model's ListItem is cleared afterwards,
                            // so both view and model collections end empty.
                            while (SelectedSiteList.SiteCollection != null && SelectedSiteList.SiteCollection.Count > 0)
                            {
                                Site site = (Site)SelectedSiteList.SiteCollection[SelectedSiteList.SiteCollection.Count - 1];
                                SelectedSiteList.SiteCollection.Remove(site);
                                (site as IDisposable)?.Dispose();
                            }
                            SelectedSiteList.CurrentSiteListModel.ListItem.Clear();
                            SelectedSiteList.Scope = false;
                            // Scope is cleared and the name goes back to SiteListPrefix, and the
                            // name-change event then lets the breadcrumb pick up the new name.
                            SelectedSiteList.Name = SelectedSiteList.SiteListPrefix;
                            _eventAggregator.PublishOnUIThreadAsync(ViewModelEnum.SiteListsSelect);
                            _eventAggregator.Publish(LevelFourBreadCrumUpdate.SiteListsNameChanged);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var arg = new object[3];
                arg[0] = "AddGlobalList()";
                arg[1] = ex.Message;
                arg[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.Fatal, nameof(SiteListOptionsDetailedPageViewModel), arg);
                throw;
            }
        }

        /// <summary>
        /// Handles Asynchronous Deactivation
        /// </summary>
        /// <returns></returns>
        public string AsyncDeactivate()
        {
            // Becomes true only if at least one Site was deactivated, so the bulk "Site"
            // unsubscription is skipped for an empty list.
            bool dismiss = false;
            foreach (Site site in
                SelectedSiteList.SiteCollection)
            {
                site.ViewModelDeactivate(true);
                dismiss = true;
            }

            if (dismiss)
                _eventAggregator.BulkUnSubscribe("Site");

            // The list itself is deactivated after its sites; the whole method runs on a
            // thread-pool thread started by ViewModelDeactivate.
            SelectedSiteList.ViewModelDeactivate();
            // The string result only feeds the continuation in ViewModelDeactivate, which ignores
            // it.
            return null;
        }

        /// <summary>
        /// Handles Asynchronous Deactivation End part
        /// </summary>
        /// <param name="value"></param>
        public void AsyncDeactivateEnd(Task<string> value)
        {

        }

        /// <summary>
        /// Asynchronous Deactivation call
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // On a global page the base deactivation and unsubscription are skipped, so the page
            // stays subscribed, but the site teardown below still runs.
            if (!IsPageGlobal)
            {
                base.ViewModelDeactivate();
                _eventAggregator.BulkUnSubscribe(nameof(SiteListOptionsDetailedPageViewModel));
            }
            // A default CancellationToken can never be cancelled, so the continuation is not
            // cancelled.
            CancellationToken cancelToken = new CancellationToken();
            // The continuation runs only if AsyncDeactivate finished without fault, on the
            // caller's synchronization context; FromCurrentSynchronizationContext throws when
            // there is none, so this must be called from a thread that has one, such as the UI
            // thread.
            Task.Factory.StartNew(() => AsyncDeactivate())
              .ContinueWith(value => AsyncDeactivateEnd(value), cancelToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Returns the collection the SelectedSiteList setter maintains, holding at most the one
        /// selected list.
        /// </summary>
        public override ObservableCollection<object> GetSelectedSets()
        {
            return SelectedSiteLists;
        }
        /// <summary>
        /// Adds the detailed set grid header.</summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            // Returns false and adds nothing when pHeader is null; otherwise appends the
            // translated Name, Type and P25WAN headers in that order and returns true.
            bool isValid = false;
            if (pHeader != null)
            {
                pHeader.Add(Translate.Translate(nameof(TranslationResources.Name)).ToString());
                pHeader.Add(Translate.Translate(nameof(TranslationResources.Type)).ToString());
                pHeader.Add(Translate.Translate(nameof(TranslationResources.P25WAN)).ToString());
                isValid = true;
            }

            return isValid;
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSiteLists
        {
            get => _selectedSiteLists;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public SiteList SelectedSiteList
        {
            get => _selectedSiteList;
            set
            {
                // Clearing then adding keeps the collection equal to the single selection; only
                // SelectedSiteList is notified here because the collection raises its own change
                // events.
                _selectedSiteList = value;
                if (SelectedSiteLists != null)
                {
                    SelectedSiteLists.Clear();
                    SelectedSiteLists.Add(_selectedSiteList);
                }
                NotifyOfPropertyChange(nameof(SelectedSiteList));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSiteListSupported
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads the active radio ID through PersonalityDistributor on every call, so a
                // current personality view model must exist; it is true when any of the three
                // CommonFunctionalities checks passes or the ID equals the SlidingR7bandepRadio
                // value.
                if (CommonFunctionalities.IsUnityMobile(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID)
                              || CommonFunctionalities.IsXLPortable(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID)
                              || CommonFunctionalities.IsXLMobile(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID)
                              || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.SlidingR7bandepRadio))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The value comes from BaseList.IsGlobalPage, and is false while Baselist is null.
                if (_baseListViewmodel != null)
                {
                    return (_baseListViewmodel as BaseList).IsGlobalPage;
                }
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isPageGlobal = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public object Baselist
        {
            get
            {
                return _baseListViewmodel;
            }
            set
            {
                // Handle copies this value to each SiteList and Site it builds, so setting it
                // afterwards does not reach existing Site view models.
                _baseListViewmodel = value;
                NotifyOfPropertyChange(nameof(Baselist));
            }
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Runs on each attempt to deactivate the page and throws if SelectedSiteList is
                // null; the exception is logged and rethrown.
                SelectedSiteList.RevertNameIfError();
            }
            catch (Exception ex)
            {
                var args = new object[3];
                args[0] = "Closing()";
                args[1] = ex.Message;
                args[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.Fatal, nameof(SiteListOptionsDetailedPageViewModel), args);

                throw;
            }
            finally
            {
                // Removal happens even when RevertNameIfError throws, so Closing runs at most once
                // until the Activated handler adds it again.
                AttemptingDeactivation -= Closing;
            }
        }
    }
}
