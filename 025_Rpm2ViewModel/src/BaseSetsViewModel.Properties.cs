/*
 * Loads global sets from the default global set folder, checks whether trunk and P25 group sets
 * are referenced by other sets, sends navigation messages for the selected sets, and exposes the
 * properties the set views bind to. The loaders read file names by extension from
 * CommonFunctionalities.DefaultGlobalSetDir, creating that folder when it is configured but
 * missing. They then either pass each file to LoadNewGlobalSet or read it from YAML into a trunk
 * set view model that joins both the trunk list and the combined set collection. The per-type
 * collections and _setsCollection feed the count strings and limit flags below, and SetsCount's
 * setter raises the change notifications for all of those computed values. Most binding-only
 * properties are marked so that YAML serialization skips them.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Serialization;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    /// <summary>
    /// BaseSetsViewModel class
    /// </summary>
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region Methods

        /// <summary>
        /// Loads each global set file whose extension is in the list below by passing its path to
        /// LoadNewGlobalSet, in the order GetGlobalSetFileNames returns the paths. Any exception is
        /// logged with its message and stack trace and then rethrown with throw, which keeps the
        /// original stack for the caller.
        /// </summary>
        public void LoadGlobalSetsFromPersonalityChange()
        {
            //Below code is hard coded for reaching bussiness rule for seeing GS in personality.
            try
            {
                // Extensions passed to GetGlobalSetFileNames; files with an extension that is not
                // in this list are not loaded by this method.
                string[] instances = new string[] { "cvx", "trx", "icx", "pcx", "dcx", "pgx", "egx", "phx", "eigx" };
                // The folder is created only when a directory is configured and does not exist
                // yet; a null or empty setting skips creation but is still passed on to
                // GetGlobalSetFileNames.
                if (!(string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir)) && !(Directory.Exists(CommonFunctionalities.DefaultGlobalSetDir)))
                {
                    Directory.CreateDirectory(CommonFunctionalities.DefaultGlobalSetDir);
                }
                string[] fileNames = CommonFunctionalities.GetGlobalSetFileNames(CommonFunctionalities.DefaultGlobalSetDir, instances);
                for (int i = 0; i < fileNames.Length; i++)
                {
                    // Files are loaded one at a time, so an exception from one file ends the loop
                    // and the files after it are not loaded before the exception reaches the catch
                    // below.
                    LoadNewGlobalSet(fileNames[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "LoadGlobalSetsFromPersonalityChange()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Publisher of page index based 
        /// focus on
        /// Tree navigation selection
        /// </summary>
        public void PublishIndexPage()
        {
            // The selection is copied into a list before the loop runs; Cast throws
            // InvalidCastException if any selected item is not a BaseSetViewModel.
            List<BaseSetViewModel> lstselectedSets = _selectedSets.ToList().Cast<BaseSetViewModel>().ToList();

            // One message is published for each selected set, so a selection that spans several
            // types sends several page requests, in the order of the selection.
            foreach (var item in lstselectedSets)
            {
                // A selected set whose Type matches none of these branches publishes nothing.
                if (item.Type == SetType.CONV)
                {
                    // For each type, an empty collection of that type selects the list page and a
                    // non-empty one selects the detailed page. For example, a CONV selection with
                    // ConvFreqSetsList.Count of 0 publishes SetsPage, and with a count of 3 it
                    // publishes SetDetailedPage. The returned task is not awaited.
                    _eventAggregator.PublishOnUIThreadAsync(ConvFreqSetsList.Count <= 0 ? ViewModelEnum.SetsPage : ViewModelEnum.SetDetailedPage);
                }
                else if (item.Type == SetType.P25CONV)
                {
                    _eventAggregator.PublishOnUIThreadAsync(P25ConvSets.Count <= 0 ? ViewModelEnum.P25ConvFreqSetsPage : ViewModelEnum.P25ConvFreqDetailedPage);
                }
                else if (item.Type == SetType.TRUNK)
                {
                    // Trunk selections fall back to GlobalSetsPage when TrunkSets is empty.
                    _eventAggregator.PublishOnUIThreadAsync(TrunkSets.Count <= 0 ? ViewModelEnum.GlobalSetsPage : ViewModelEnum.TrunkSetDetailedPage);
                }
                else if (item.Type == SetType.P25GROUP)
                {
                    _eventAggregator.PublishOnUIThreadAsync(P25GroupSets.Count <= 0 ? ViewModelEnum.P25GroupSetsPage : ViewModelEnum.P25GroupDetailedPage);
                }
                else if (item.Type == SetType.PHONE)
                {
                    _eventAggregator.PublishOnUIThreadAsync(PhoneCallSets.Count <= 0 ? ViewModelEnum.PhoneCallSetsPage : ViewModelEnum.PhoneCallDetailsedPage);
                }
                else if (item.Type == SetType.ICALL)
                {
                    _eventAggregator.PublishOnUIThreadAsync(IndividualCallSets.Count <= 0 ? ViewModelEnum.IndividualCallSetsPage : ViewModelEnum.IndividualCallDetailsedPage);
                }
                else if (item.Type == SetType.IDEN)
                {
                    _eventAggregator.PublishOnUIThreadAsync(IdenSets.Count <= 0 ? ViewModelEnum.IdenGlobalSetsPage : ViewModelEnum.IdenDetailedPage);
                }
                else if (item.Type == SetType.EGROUP)
                {
                    _eventAggregator.PublishOnUIThreadAsync(EDACSGroupSets.Count <= 0 ? ViewModelEnum.EdacsSetsPage : ViewModelEnum.EdacsGroupSetDetailsPage);
                }
                else if (item.Type == SetType.EAGROUP)
                {
                    _eventAggregator.PublishOnUIThreadAsync(EdacsIpGroupSets.Count <= 0 ? ViewModelEnum.EdacsIpGroupSetsPage : ViewModelEnum.EdacsIpGroupSetDetailsPage);
                }
            }
        }

        /// <summary>
        /// LoadTrunkSetOperation
        /// This function load all the 'TRX' extention GS in personality from "GlobalSets" folder.
        /// </summary>
        public void LoadTrunkSetsFromDir()
        {
            // Holds the most recently built trunk view model from one loop pass to the next.
            TrunkSetViewModel vTrunkSet = null;
            try
            {
                // Should load in all personalities.
                // Get GS only relevant to "TRX".
                string[] instances = new string[] { "trx" };
                if (!(string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir)) && !(Directory.Exists(CommonFunctionalities.DefaultGlobalSetDir)))
                {
                    Directory.CreateDirectory(CommonFunctionalities.DefaultGlobalSetDir);
                }
                string[] fileNames = CommonFunctionalities.GetGlobalSetFileNames(CommonFunctionalities.DefaultGlobalSetDir, instances);
                // Only the trunk list is emptied before loading; the combined _setsCollection is
                // appended to without being cleared first.
                _TrunkSets.Clear();
                for (int i = 0; i < fileNames.Length; i++)
                {
                    // The file name without its folder or extension, upper-cased, becomes the set
                    // name; for example Sets\site1.trx gives SITE1.
                    string gsName = Path.GetFileNameWithoutExtension(Path.GetFileName(fileNames[i])).ToUpper();
                    // Files that deserialize to anything other than a TrunkSetModel are skipped by
                    // the type check below.
                    object pModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(fileNames[i]);
                    if (pModel is TrunkSetModel)
                    {
                        // The view model wraps what DuplicateSet returns for the deserialized
                        // model. CurrentPersonalityModel must not be null here, and if the result
                        // is not a TrunkSetModel the as cast yields null and the next line throws
                        // when it reads SelectedRadioforGlobal.
                        TrunkSetModel model = CurrentPersonalityModel.DuplicateSet<TrunkSetModel>(pModel as TrunkSetModel, "TRUNK", true) as TrunkSetModel;
                        // IsLoadingGlobalPage is set true at construction and stays true until the
                        // set has been added, so it covers the business rules and both collection
                        // additions.
                        vTrunkSet = new TrunkSetViewModel(model) { TypeOfSet = "TRUNK", IsLoadingGlobalPage = true, BaseSet = this, Name = gsName, RadioTypeForGS = model.SelectedRadioforGlobal };
                        vTrunkSet.RunGlobalSetBussinessRules();
                        // The edited flag is cleared after the business rules have run, so the
                        // newly loaded set starts out unedited.
                        vTrunkSet.IsEdited = false;
                        vTrunkSet.GlobalSetFilePath = fileNames[i];
                        // SelectedSet is overwritten on each pass, so after the loop it holds the
                        // last trunk set that was loaded.
                        SelectedSet = vTrunkSet;
                        _TrunkSets.Add(vTrunkSet);
                        _setsCollection.Add(vTrunkSet);
                        vTrunkSet.IsLoadingGlobalPage = false;
                        vTrunkSet.Dispose();
                    }
                }

                // These notifications are raised once, after the loop, so the count bindings
                // refresh to the final totals. If a file fails partway through, they are skipped
                // because the exception jumps to the catch.
                RaisePropertyChanged("SetsCollectionCount");
                RaisePropertyChanged("HasGlobalSets");
                RaisePropertyChanged("TrunkSetCount");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "LoadTrunkSetsFromDir()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns true only when the trunk set is scoped and a scoped P25 group set holds a group
        /// whose TrunkedFrequencySet is non-null and whose TrunkSetName equals the trunk set's
        /// Name, using an ordinal, case-sensitive comparison. A null personality model, an unscoped
        /// trunk set or a null list each give false. trunkSet must not be null when a personality
        /// model is present, because its Scope is read.
        /// </summary>
        public bool IsTrunkSetReferencedInOther(TrunkSetViewModel trunkSet)
        {
            if (CurrentPersonalityModel != null && trunkSet.Scope)
            {
                List<P25GroupSetModel> p25GroupSetList = CurrentPersonalityModel.GetSets<P25GroupSetModel>();
                if (p25GroupSetList != null)
                {
                    foreach (P25GroupSetModel item in p25GroupSetList)
                    {
                        // Unscoped P25 group sets are ignored, even if their groups name this
                        // trunk set.
                        if (item.Scope)
                        {
                            // The foreach casts each entry to P25GroupModel, so an entry of any
                            // other type throws InvalidCastException.
                            foreach (P25GroupModel item1 in item.ListOfChannelOrGroup)
                            {
                                // A group with a matching name but no TrunkedFrequencySet does not
                                // count as a reference.
                                if (item1.TrunkedFrequencySet != null)
                                {
                                    if (item1.TrunkSetName == trunkSet.Name)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }

                    }

                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the given P25 group set is scoped and a scoped P25 conventional set
        /// names it in P25GroupName, compared case-sensitively. It returns false when the
        /// personality model is null or has no P25 conventional sets.
        /// </summary>
        public bool IsP25GrpReferencedInOther(P25GroupSet trunkSet)
        {
            if (CurrentPersonalityModel != null && trunkSet.Scope)
            {
                List<P25ConvSetModel> p25ConvSetList = CurrentPersonalityModel.GetSets<P25ConvSetModel>();
                if (p25ConvSetList != null && p25ConvSetList.Count > 0)
                {
                    foreach (P25ConvSetModel item in p25ConvSetList)
                    {
                        if (item.Scope && item.P25GroupName == trunkSet.Name)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the base deactivation on the calling thread, then deactivates each set in
        /// SetCollection on a background task without waiting for it. This method therefore returns
        /// before the sets are deactivated, and exceptions thrown inside the task do not reach the
        /// caller.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            Task.Factory.StartNew<string>(AsyncDeactivate);
        }

        /// <summary>
        /// Returns string only so that it fits StartNew&lt;string&gt;, and the value is always
        /// null. The foreach casts each item in SetCollection to ErrorModelBase. Because this runs
        /// on another thread, a change to the collection during enumeration makes the enumerator
        /// throw InvalidOperationException.
        /// </summary>
        public String AsyncDeactivate()
        {
            foreach (ErrorModelBase item in SetCollection)
            {
                item.ViewModelDeactivate();
            }

            return null;
        }

        #endregion Methods

        #region Properties
        /// <summary>
        /// Read-only view of the make-global flag; like the other properties carrying
        /// YamlSerializeMethod.Never, it is left out of YAML serialization.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMakeGlobalOperation
        {
            get
            {
                return _isMakeGlobalOperation;
            }
        }

        /// <summary>
        /// IsGlobalPage changes the result of each count-limit flag below, but its setter notifies
        /// only for itself; those flags refresh when SetsCount is assigned.
        /// </summary>
        public bool IsGlobalPage
        {
            get
            {
                return _isGlobalPage;
            }
            set
            {
                _isGlobalPage = value;
                NotifyOfPropertyChange("IsGlobalPage");
            }
        }

        public ObservableCollection<ConvSetViewModel> ConvFreqSetsList
        {
            get { return _convFreqSetsList; }
        }

        /// <summary>
        /// Several per-type collections hold object, so code that reads their items must cast them;
        /// PublishIndexPage and the count strings use only their Count.
        /// </summary>
        public ObservableCollection<object> P25ConvSets
        {
            get { return _p25ConvSets; }
        }

        public ObservableCollection<object> IdenSets
        {
            get
            { return _idenSets; }
        }

        public ObservableCollection<object> TrunkSets
        {
            get { return _TrunkSets; }
        }
        /// <summary>
        /// Combined collection of the loaded sets across all types, which HasSets and
        /// SetsCollectionCount read; its setter replaces the collection without raising a change
        /// notification.
        /// </summary>
        [CompareNodeItemData("", "")]
        public ObservableCollection<object> SetCollection
        {
            get { return _setsCollection; }
            set { _setsCollection = value; }
        }

        public ObservableCollection<P25GroupSet> P25GroupSets
        {
            get { return _p25GroupSets; }
        }

        public ObservableCollection<EDACSGroupSet> EDACSGroupSets
        {
            get { return _eDACSGroupSets; }
        }

        public ObservableCollection<object> IndividualCallSets
        {
            get { return _individualCallSets; }
            set { _individualCallSets = value; }
        }

        public ObservableCollection<EdacsIpGroupSet> EdacsIpGroupSets
        {
            get { return _edacsIpGroupSets; }
        }
        /// <summary>
        /// Assigning a new selection collection raises a notification, but adding items to or
        /// removing them from the current collection raises only that collection's own events.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SelectedSets
        {
            get
            {
                return _selectedSets;
            }
            set
            {
                _selectedSets = value;
                NotifyOfPropertyChange("SelectedSets");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedConvSets
        {
            get
            {
                return _selectedConvSets;
            }
            set
            {
                _selectedConvSets = value;
                NotifyOfPropertyChange("SelectedConvSets");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedP25ConvSets
        {
            get
            {
                return _selectedP25ConvSets;
            }
            set
            {
                _selectedP25ConvSets = value;
                NotifyOfPropertyChange("SelectedP25ConvSets");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedIdenSets
        {
            get
            {
                return _selectedIdenSets;
            }
            set
            {
                _selectedIdenSets = value;
                NotifyOfPropertyChange("SelectedIdenSets");
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedTrunkSets
        {
            get
            {
                return _selectedTrunkSets;
            }
            set
            {
                _selectedTrunkSets = value;
                NotifyOfPropertyChange("SelectedTrunkSets");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedPhoneCallSets
        {
            get
            {
                return _selectedPhoneCallSets;
            }
            set
            {
                _selectedPhoneCallSets = value;
                NotifyOfPropertyChange("SelectedPhoneCallSets");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedP25GroupSets
        {
            get
            {
                return _selectedP25GroupSets;
            }
            set
            {
                _selectedP25GroupSets = value;
                NotifyOfPropertyChange("SelectedP25GroupSets");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedIndividualCallSets
        {
            get
            {
                return _selectedIndividualCallSets;
            }
            set
            {
                _selectedIndividualCallSets = value;
                NotifyOfPropertyChange("SelectedIndividualCallSets");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedEdacsGroupSets
        {
            get
            {
                return _selectedEdacsGroupSets;
            }
            set
            {
                _selectedEdacsGroupSets = value;
                NotifyOfPropertyChange("SelectedEdacsGroupSets");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedEdacsIpGroupSets
        {
            get
            {
                return _selectedEdacsIpGroupSets;
            }
            set
            {
                _selectedEdacsIpGroupSets = value;
                NotifyOfPropertyChange("SelectedEdacsIpGroupSets");
            }
        }

        /// <summary>
        /// Both feature lists are replaced without any change notification.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<ViewModelFunctionalityEnum> TFSFunctionality
        {
            get
            {
                return tfsFunctionality;
            }
            set
            {
                tfsFunctionality = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<ViewModelFunctionalityEnum> BaseSetFunctionality
        {
            get
            {
                return basesetFunctionality;
            }
            set
            {
                basesetFunctionality = value;
            }

        }
       
        [YamlSerialize(YamlSerializeMethod.Never)]
        public TrunkSetViewModel SelectedTrunkSet
        {
            get
            {
                return _selectedTrunkSet;
            }
            set
            {
                _selectedTrunkSet = value;
                NotifyOfPropertyChange("SelectedTrunkSet");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDACSGroupSet SelectedEdacsGroupSet
        {
            get
            {
                return _selectedEdacsGroupSet;
            }
            set
            {
                _selectedEdacsGroupSet = value;
                NotifyOfPropertyChange("SelectedEdacsGroupSet");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public EdacsIpGroupSet SelectedEdacsIpGroupSet
        {
            get
            {
                return _selectedEdacsIpGroupSet;
            }
            set
            {
                _selectedEdacsIpGroupSet = value;
                NotifyOfPropertyChange("SelectedEdacsIpGroupSet");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ConvSetViewModel SelectedConvSet
        {
            get
            {
                return _selectedConvSet;
            }
            set
            {
                _selectedConvSet = value;
                NotifyOfPropertyChange("SelectedConvSet");
            }
        }
        /// <summary>
        /// Header count text: three P25 group sets give (3), while a null or empty collection gives
        /// an empty string. The other count strings below follow the same rule for their own
        /// collections.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string P25GroupSetsCount
        {
            get
            {
                if (P25GroupSets != null && P25GroupSets.Count > 0)
                {
                    return "(" + Convert.ToString(P25GroupSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EDACSGroupSetsCount
        {
            get
            {
                if (EDACSGroupSets != null && EDACSGroupSets.Count > 0)
                {
                    return "(" + Convert.ToString(EDACSGroupSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }

        public ObservableCollection<Object> PhoneCallSets
        {
            get
            {
                return _pPhoneCallSets;
            }
        }

        public ObservableCollection<object> SiteListOption
        {
            get { return _pSiteListOption; }
        }
        /// <summary>
        /// Reading this property also publishes navigation messages on the personality's aggregator
        /// while the view model is active: SetCreationPage when exactly one set exists, and
        /// WheneverSetIsEmpty when none exist. These messages go out every time a binding re-reads
        /// the property, for example after SetsCount is assigned, and CurrentPersonalityModel must
        /// not be null in those active cases.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasSets
        {
            get
            {
                if (_setsCollection.Count == 1 && IsActive)
                {
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.SetCreationPage);
                }
                if (_setsCollection.Count > 0)
                {
                    return true;
                }
                else
                {
                    if (IsActive)
                    {
                        CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.WheneverSetIsEmpty);
                    }
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowNoTrunkPage
        {
            get
            {
                return _showNoTrunkPage;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowTrunkSetGridPage
        {
            get
            {
                return _showTrunkSetGridPage;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowTrunkDetailedPage
        {
            get
            {
                return _showTrunkDetailedPage;
            }
        }

        /// <summary>
        /// Unlike the three trunk page flags above, which only return their fields, this flag can
        /// be set and notifies its binding.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ShowDetailedGrid
        {
            get { return _showDetailedGrid; }
            set
            {
                _showDetailedGrid = value;
                RaisePropertyChanged("ShowDetailedGrid");
            }
        }

        /// <summary>
        /// Assigning any value, even the current one, raises notifications for HasSets and for each
        /// computed count string and limit flag, because those properties have no setters of their
        /// own. A new computed property must have its name added here for its bindings to refresh,
        /// and raising HasSets can trigger that getter's navigation messages.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int SetsCount
        {
            get { return _setsCount; }
            set
            {
                _setsCount = value;
                RaisePropertyChanged("SetsCount");
                RaisePropertyChanged("HasSets");
                RaisePropertyChanged("TrunkSetCount");
                RaisePropertyChanged("SetsCollectionCount");
                RaisePropertyChanged("ConVFreqSetCount");
                RaisePropertyChanged("P25ConvFreqSetCount");
                RaisePropertyChanged("IDENSetCount");
                RaisePropertyChanged("IsConvCountReached");
                RaisePropertyChanged("IsP25ConvCountReached");
                RaisePropertyChanged("IsTrunkCountReached");
                RaisePropertyChanged("IsP25GroupSetCountReached");
                RaisePropertyChanged("P25GroupSetsCount");
                RaisePropertyChanged("IsIdenCountReached");
                RaisePropertyChanged("IsPhoneCallsCountReached");
                RaisePropertyChanged("PhoneCallSetCount");
                RaisePropertyChanged("IsIndividualCallsCountReached");
                RaisePropertyChanged("IndividualCallSetCount");
                RaisePropertyChanged("IsEDACSGroupSetCountReached");
                RaisePropertyChanged("IsEdacsIpGroupSetCountReached");
                RaisePropertyChanged("EDACSGroupSetsCount");
                RaisePropertyChanged("EdacsIpGroupSetsCount");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SetsCollectionCount
        {
            get
            {
                if (_setsCollection != null && _setsCollection.Count > 0)
                {
                    return "(" + Convert.ToString(_setsCollection.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Checks TrunkSets for null but counts through _TrunkSets, which is the collection that
        /// the TrunkSets getter returns.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string TrunkSetCount
        {
            get
            {
                if (TrunkSets != null && _TrunkSets.Count > 0)
                {
                    return "(" + Convert.ToString(_TrunkSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ConVFreqSetCount
        {
            get
            {
                if (ConvFreqSetsList != null && ConvFreqSetsList.Count > 0)
                {
                    return "(" + Convert.ToString(ConvFreqSetsList.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string P25ConvFreqSetCount
        {
            get
            {
                if (P25ConvSets != null && P25ConvSets.Count > 0)
                {
                    return "(" + Convert.ToString(P25ConvSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IDENSetCount
        {
            get
            {
                if (IdenSets != null && IdenSets.Count > 0)
                {
                    return "(" + Convert.ToString(IdenSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PhoneCallSetCount
        {
            get
            {
                if (PhoneCallSets != null && PhoneCallSets.Count > 0)
                {
                    return "(" + Convert.ToString(PhoneCallSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IndividualCallSetCount
        {
            get
            {
                if (IndividualCallSets != null && IndividualCallSets.Count > 0)
                {
                    return "(" + Convert.ToString(IndividualCallSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EdacsIpGroupSetsCount
        {
            get
            {
                if (EdacsIpGroupSets != null && EdacsIpGroupSets.Count > 0)
                {
                    return "(" + Convert.ToString(EdacsIpGroupSets.Count) + ")";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// SelectedSet raises no change notification, so a binding to it does not refresh when
        /// LoadTrunkSetsFromDir or other code assigns it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BaseSetViewModel SelectedSet
        {
            get { return _selectedSet; }
            set
            {
                _selectedSet = value;
            }
        }
        /// <summary>
        /// Returns false only when a personality model exists, it already has 512 or more CONV
        /// sets, and the page is not the global page. For example, 512 sets on a personality page
        /// give false, 511 give true, and any count on the global page gives true. The four flags
        /// after this one apply the same 512 check to their own set types.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConvCountReached
        {
            get
            {
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.CONV) >= 512 && !(IsGlobalPage))
                    return false;
                else
                    return true;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25ConvCountReached
        {
            get
            {
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.P25CONV) >= 512 && !(IsGlobalPage))
                    return false;
                else
                    return true;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsIdenCountReached
        {
            get
            {
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.IDEN) >= 512 && !(IsGlobalPage))
                    return false;
                else
                    return true;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsTrunkCountReached
        {
            get
            {
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.TRUNK) >= 512 && !(IsGlobalPage))
                    return false;
                else
                    return true;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25GroupSetCountReached
        {
            get
            {
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.P25GROUP) >= 512 && !(IsGlobalPage))
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Unlike the flags above, the global page returns true at once, and below the 512 limit
        /// the result is IsEdacsSetSupportRadio rather than true. For example, 10 EGROUP sets on a
        /// personality page return whatever IsEdacsSetSupportRadio holds, while 512 return false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEDACSGroupSetCountReached
        {
            get
            {
                if (IsGlobalPage)
                {
                    return true;
                }
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.EGROUP) >= 512 && !(IsGlobalPage))
                    return false;
                else
                    return IsEdacsSetSupportRadio;
            }
        }
        /// <summary>
        /// Uses the same rule as the EDACS group flag, applied to the count of EAGROUP sets.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEdacsIpGroupSetCountReached
        {
            get
            {
                if (IsGlobalPage)
                {
                    return true;
                }
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(ModelSetType.EAGROUP) >= 512 && !(IsGlobalPage))
                    return false;
                else
                    return IsEdacsSetSupportRadio;
            }
        }
        #endregion Properties
    }
}
