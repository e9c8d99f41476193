/*
 * Keeps the global sets (TrunkSetViewModel, ConvSetViewModel, P25ConvSetViewModel, P25GroupSet,
 * EdacsIpGroupSet, IndividualCallSet, PhoneCallSet and IdenSetViewModel) that are stored as YAML
 * files in a working directory. Assigning a new GlobalSetsDir clears _globalSets and refills it by
 * deserializing every matching file, then starts a file watcher on that directory. AddGlobalSet
 * creates an empty set with a generated name and appends it to both _globalSets and
 * _globalSetsForView. SaveGlobalSet writes each set in SelectedGlobalSets back to the directory
 * under a type-specific extension. HyperLinkClick opens a set's detailed page by publishing
 * messages on the event aggregator that the constructor creates and shares, and the code tells set
 * kinds apart by comparing the full name of each object's runtime type.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Yaml.Serialization;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public partial class GlobalSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds every set the view model knows about, whether loaded from the directory or created
        /// by AddGlobalSet. FindCount, GenerateUniqueName, IsNameUnique and the count properties
        /// all scan this list, and LoadGlobalSetsFromDir clears it before each reload.
        /// </summary>
        private ObservableCollection<object> _globalSets;
        /// <summary>
        /// Holds the sets for the current view. AddGlobalSet appends each new set here as well as
        /// to _globalSets, so the set appears without reloading the directory.
        /// </summary>
        private ObservableCollection<object> _globalSetsForView;
        /// <summary>
        /// Holds the sets chosen for saving. SaveGlobalSet writes each of them and then clears the
        /// collection after its success message.
        /// </summary>
        private ObservableCollection<object> _selectedGlobalSets;

        /// <summary>
        /// Like the other helper view models below, this field is marked never to be serialized to
        /// YAML. The constructor hands this error panel to the PersonalityViewModel.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ErrorsPanelViewModel _errPanelVM1;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public HandleErrorsPanelList _errHandle;

        /// <summary>
        /// Holds the one aggregator created in the constructor. It is shared with _errHandle, the
        /// PersonalityViewModel and each file watcher, and HyperLinkClick publishes on it. This
        /// instance also subscribes to it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public IRPMEventAggregator _eventAggregator;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public PersonalityViewModel _personalityViewModel;

        /// <summary>
        /// Replaced with a new watcher each time GlobalSetsDir changes to a different path.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public RPM2FileWatcher _rPM2FileWatcher;

        /// <summary>
        /// This detailed-page view model and the ones below start as null. HyperLinkClick creates
        /// each one the first time a set of the matching kind is opened and reuses it afterwards.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public TrunkFrequencyDetailedPageViewModel globalTfsDetailedPage;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ConvFrequencyDetailedPageViewModel globalCfsDetailedPage;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25ConvFrequencyDetailedPageViewModel globalP25CfsDetailedPage;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25GroupSetDetailedPageViewModel globalP25GroupSetDetailedPageViewModel;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public DefaultChannelIDENSetDetailedViewModel globalDefaultChannelIDENSetDetailedPageViewModel;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public PhoneCallSetDetailedPageViewModel globalPCSDetailedPageViewModel;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public IndividualCallSetDetailedPageViewModel globalIndividualCallSetDetailedPageViewModel;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EdacsIpGroupSetDetailedPageViewModel globalEdacsIpGroupSetDetailedPageViewModel;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDACSGroupSetDetailedPageViewModel globalEdacsGroupSetDetailedPageViewModel;

        private TrunkSetViewModel _selectedGlobalTrunkSet;
        private ConvSetViewModel _selectedGlobalConvSet;
        private P25ConvSetViewModel _selectedGlobalP25ConvSet;
        private P25GroupSet _selectedGlobalP25GroupSet;
        private PhoneCallSet _selectedGlobalPhoneCallSet;
        private IndividualCallSet _selectedGlobalIndividualCallSet;
        private IdenSetViewModel _selectedGlobalIdenSet;
        private BaseSetViewModel _selectedSet;

        private bool _hasGlobalSets;
        private bool _isGlobalSets;

        private string _activeGlobalSetName;
        private GlobalSetsEnum _activeGlobalSetScreen;
        /// <summary>
        /// Names the working directory for loading and saving. While it is null or empty,
        /// SaveGlobalSet skips every write.
        /// </summary>
        private string _globalSetsDir;

        public GlobalSetsViewModel()
        {
            // Builds the collections and a fresh aggregator, then wires the error handler and the
            // PersonalityViewModel to that same aggregator, so messages published by any of them
            // reach the same subscribers.
            _globalSets = new ObservableCollection<object>();
            _globalSetsForView = new ObservableCollection<object>();
            _selectedGlobalSets = new ObservableCollection<object>();

            _eventAggregator = new RPMEventAggregator();
            _errPanelVM1 = new ErrorsPanelViewModel();
            _errHandle = new HandleErrorsPanelList();
            _errHandle._eventAggregator = _eventAggregator;
            _errHandle.IsGlobalSets = true;
            _personalityViewModel = new PersonalityViewModel(new PersonalitySynopsisViewModel(), _errPanelVM1,
                _errHandle, _eventAggregator);
            // Seeds the synopsis radio selection with "All". AddGlobalSet calls
            // OkRadiosButtonClick on this same synopsis before it creates trunk, conventional and
            // P25 conventional sets.
            _personalityViewModel.perSynop.SelectedRadios.Add("All");
            // These are static fields, so each new GlobalSetsViewModel replaces the
            // PersonalityViewModel they point to for every caller. LoadGlobalSetsFromDir reads
            // PersonalityDistributor's field and depends on it being set here.
            YAMLPersSerializer._currentPersViewModel = _personalityViewModel;
            PersonalityDistributor._currentPersViewModel = _personalityViewModel;

            // Subscribes last, after every field above is assigned, so the instance is fully wired
            // before it can take part in aggregator traffic.
            _eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// To create Add new Global Set
        /// </summary>
        /// <param name="setType"></param>
        public void AddGlobalSet(RPMDataType setType)
        {
            // Adds one empty set of the requested kind, with a name from GenerateUniqueName,
            // IsNameUnique hooked for later renames, Scope set to true and ItemsCount set to "0".
            // TRUNK, CONV and P25CONV sets are created only when OkRadiosButtonClick returns true.
            // The other kinds are always created. A setType with no branch adds nothing, but the
            // method still raises the total-count and HasGlobalSets notifications at the end.
            if (setType == RPMDataType.TRUNK)
            {
                // When the radio check returns false, no trunk set is created. The notifications
                // at the end of the method are still raised.
                if (_personalityViewModel.perSynop.OkRadiosButtonClick())
                {
                    // The prefix is "TRNK", while TypeOfSet is "TRUNK". GenerateUniqueName matches
                    // on the prefix, so with no trunk sets yet the new name is "TRNK0001".
                    string type = "TRNK";
                    TrunkSetViewModel trunk = new TrunkSetViewModel();
                    // IsNameUnique checks a name only against other sets of the same runtime type
                    // and skips the sender, so a set never clashes with its own name.
                    trunk.IsNameUnique += IsNameUnique;
                    trunk.Scope = true;
                    trunk.Type = SetType.TRUNK;
                    trunk.TypeOfSet = "TRUNK";
                    // The name is generated before the set is added to _globalSets, so the new set
                    // is not counted against itself when GenerateUniqueName looks at existing
                    // trunk sets.
                    trunk.Name = GenerateUniqueName(type);
                    trunk.ItemsCount = "0";
                    // Adding the set to both collections makes it counted, savable and visible
                    // without reading the directory again.
                    _globalSets.Add(trunk);
                    _globalSetsForView.Add(trunk);
                    // Refreshes only the trunk count label. The total and HasGlobalSets are raised
                    // once, after whichever branch ran.
                    RaisePropertyChanged("TrunkSetCount");
                }
            }
            else if (setType == RPMDataType.CONV)
            {
                if (_personalityViewModel.perSynop.OkRadiosButtonClick())
                {
                    // With no ConvSetViewModel present yet, GenerateUniqueName returns "CONV0001"
                    // for this prefix.
                    string type = "CONV";
                    ConvSetViewModel convFS = new ConvSetViewModel();
                    convFS.IsNameUnique += IsNameUnique;
                    convFS.Scope = true;
                    convFS.Type = SetType.CFS;
                    convFS.TypeOfSet = "CONV";
                    convFS.Name = GenerateUniqueName(type);
                    convFS.ItemsCount = "0";
                    _globalSets.Add(convFS);
                    _globalSetsForView.Add(convFS);
                    RaisePropertyChanged("ConVFreqSetCount");
                }
            }
            else if (setType == RPMDataType.P25G)
            {
                // P25 group sets skip the OkRadiosButtonClick gate that trunk, conventional and
                // P25 conventional sets go through.
                string type = "P25G";
                P25GroupSet p25gSetType = new P25GroupSet();
                p25gSetType.IsNameUnique += IsNameUnique;
                p25gSetType.Scope = true;
                p25gSetType.Name = GenerateUniqueName(type);
                p25gSetType.ItemsCount = "0";
                p25gSetType.Type = SetType.P25GROUP;
                p25gSetType.TypeOfSet = "P25G";
                _globalSets.Add(p25gSetType);
                _globalSetsForView.Add(p25gSetType);
                RaisePropertyChanged("P25GroupSetCount");
            }
            else if (setType == RPMDataType.EIPGS)
            {
                // This prefix takes the short suffix, so the first such set is named "EIPGS001".
                string type = "EIPGS";
                EdacsIpGroupSet eipGSetType = new EdacsIpGroupSet();
                eipGSetType.IsNameUnique += IsNameUnique;
                eipGSetType.Scope = true;
                eipGSetType.Name = GenerateUniqueName(type);
                eipGSetType.ItemsCount = "0";
                eipGSetType.Type = SetType.EAGROUP;
                eipGSetType.TypeOfSet = "EIPGS";
                _globalSets.Add(eipGSetType);
                _globalSetsForView.Add(eipGSetType);
                RaisePropertyChanged("EdacsIpGroupSetsCount");
            }
            else if (setType == RPMDataType.ICALL)
            {
                // The first individual call set is named "ICALL001"; later ones come from
                // GetUniqueName using the existing ICALL names.
                string type = "ICALL";
                IndividualCallSet individual = new IndividualCallSet();
                individual.IsNameUnique += IsNameUnique;
                individual.Scope = true;
                individual.Name = GenerateUniqueName(type);
                individual.Type = SetType.ICALL;
                individual.TypeOfSet = "ICALL";
                individual.ItemsCount = "0";
                _globalSets.Add(individual);
                _globalSetsForView.Add(individual);
                RaisePropertyChanged("IndividualCallSetCount");
            }
            else if (setType == RPMDataType.P25CONV)
            {
                if (_personalityViewModel.perSynop.OkRadiosButtonClick())
                {
                    // The prefix "P25C" selects GenerateUniqueName's P25 conventional branch,
                    // which counts RPMDataType.P25CONV sets, so the first set is "P25C0001".
                    // TypeOfSet, by contrast, is "P25CONV".
                    string type = "P25C";
                    P25ConvSetViewModel p25convset = new P25ConvSetViewModel();
                    p25convset.IsNameUnique += IsNameUnique;
                    p25convset.Scope = true;
                    p25convset.Name = GenerateUniqueName(type);
                    p25convset.ItemsCount = "0";
                    p25convset.Type = SetType.P25CONV;
                    p25convset.TypeOfSet = "P25CONV";
                    _globalSets.Add(p25convset);
                    _globalSetsForView.Add(p25convset);
                    RaisePropertyChanged("P25ConvFreqSetCount");
                }
            }
            else if (setType == RPMDataType.PHONE)
            {
                // The first phone call set is named "PHONE001".
                string type = "PHONE";
                PhoneCallSet phone = new PhoneCallSet();
                phone.IsNameUnique += IsNameUnique;
                phone.Scope = true ;
                phone.Name = GenerateUniqueName(type);
                phone.ItemsCount = "0";
                phone.Type = SetType.PHONE;
                phone.TypeOfSet = "PHONE";
                _globalSets.Add(phone);
                _globalSetsForView.Add(phone);
                RaisePropertyChanged("PhoneCallSetCount");
            }
            else if (setType == RPMDataType.IDEN)
            {
                // The first IDEN set is named "IDEN0001".
                string type = "IDEN";
                IdenSetViewModel idenEditorData = new IdenSetViewModel();
                idenEditorData.IsNameUnique += IsNameUnique;
                idenEditorData.Scope = true ;
                idenEditorData.Type = SetType.IDEN;
                idenEditorData.TypeOfSet = "IDEN";
                idenEditorData.Name = GenerateUniqueName(type);
                idenEditorData.ItemsCount = "0";
                _globalSets.Add(idenEditorData);
                _globalSetsForView.Add(idenEditorData);
                RaisePropertyChanged("IDENSetCount");
            }

            // Raised on every call, including calls where the radio check failed and nothing was
            // added.
            RaisePropertyChanged("SetsCollectionCount");
            RaisePropertyChanged("HasGlobalSets");
        }

        /// <summary>
        ///  To Save Available Global Set
        /// </summary>
        public void SaveGlobalSet()
        {
            // Writes each selected set to "<directory>\<Name>.<extension>" through
            // YAMLPersSerializer, choosing the extension from the set's runtime type name. A set
            // is skipped without notice when the directory or its Name is empty, and so is a type
            // that matches no branch. An exception stops the loop and shows its message.
            // SelectedGlobalSets is then left uncleared, so sets that were not yet written stay
            // selected.
            try
            {
                // With an empty selection, nothing is written and no message appears.
                if (_selectedGlobalSets != null && _selectedGlobalSets.Count > 0)
                {
                    foreach (var item in _selectedGlobalSets)
                    {
                        // Matching the full type name string counts only the exact class; an
                        // object of a derived class would fall through every branch. The
                        // extensions used here (.trx, .cvx, .pgx, .icx, .pcx, .phx, .dcx) are the
                        // same ones LoadGlobalSetsFromDir searches for, so a saved set is found
                        // again on the next load.
                        if (item.GetType().ToString() == "RPM2_ViewModel.TrunkSetViewModel")
                        {
                            TrunkSetViewModel trunk = item as TrunkSetViewModel;
                            if (!string.IsNullOrEmpty(_globalSetsDir))
                            {
                                if (!string.IsNullOrEmpty(trunk.Name))
                                {
                                    // For example, directory "C:\Sets" and name "TRNK0001" give
                                    // "C:\Sets\TRNK0001.trx". The Name is used as it stands, so it
                                    // must be usable as a file name.
                                    var loc = _globalSetsDir + "\\" + trunk.Name + ".trx";
                                    new YAMLPersSerializer().GlobalSetYAMLSerialization(trunk, loc, false);
                                }
                            }
                        }
                        else if (item.GetType().ToString() == "RPM2_ViewModel.ConvSetViewModel")
                        {
                            ConvSetViewModel convFS = item as ConvSetViewModel;
                            if (!string.IsNullOrEmpty(_globalSetsDir))
                            {
                                if (!string.IsNullOrEmpty(convFS.Name))
                                {
                                    // A ConvSetViewModel named "CONV0002" is written as
                                    // "CONV0002.cvx" in the working directory.
                                    var loc = _globalSetsDir + "\\" + convFS.Name + ".cvx";
                                    new YAMLPersSerializer().GlobalSetYAMLSerialization(convFS, loc, false);
                                }
                            }
                        }
                        else if (item.GetType().ToString() == "RPM2_ViewModel.P25GroupSet")
                        {
                            P25GroupSet p25gSetType = item as P25GroupSet;
                            if (!string.IsNullOrEmpty(_globalSetsDir))
                            {
                                if (!string.IsNullOrEmpty(p25gSetType.Name))
                                {
                                    // A P25GroupSet goes to a ".pgx" file named after the set.
                                    var p25gs = _globalSetsDir + "\\" + p25gSetType.Name + ".pgx";
                                    new YAMLPersSerializer().GlobalSetYAMLSerialization(p25gSetType, p25gs, false);
                                }
                            }
                        }
                        else if (item.GetType().ToString() == "RPM2_ViewModel.IndividualCallSet")
                        {
                            IndividualCallSet individual = item as IndividualCallSet;
                            if (!string.IsNullOrEmpty(_globalSetsDir))
                            {
                                if (!string.IsNullOrEmpty(individual.Name))
                                {
                                    // An IndividualCallSet goes to a ".icx" file named after the
                                    // set.
                                    var indiv = _globalSetsDir + "\\" + individual.Name + ".icx";
                                    new YAMLPersSerializer().GlobalSetYAMLSerialization(individual, indiv, false);
                                }
                            }
                        }
                        else if (item.GetType().ToString() == "RPM2_ViewModel.P25ConvSetViewModel")
                        {
                            P25ConvSetViewModel p25convset = item as P25ConvSetViewModel;
                            if (!string.IsNullOrEmpty(_globalSetsDir))
                            {
                                if (!string.IsNullOrEmpty(p25convset.Name))
                                {
                                    // A P25ConvSetViewModel goes to a ".pcx" file named after the
                                    // set.
                                    var p25c = _globalSetsDir + "\\" + p25convset.Name + ".pcx";
                                    new YAMLPersSerializer().GlobalSetYAMLSerialization(p25convset, p25c, false);
                                }
                            }
                        }
                        else if (item.GetType().ToString() == "RPM2_ViewModel.PhoneCallSet")
                        {
                            PhoneCallSet phone = item as PhoneCallSet;
                            if (!string.IsNullOrEmpty(_globalSetsDir))
                            {
                                if (!string.IsNullOrEmpty(phone.Name))
                                {
                                    // A PhoneCallSet goes to a ".phx" file named after the set.
                                    var phonex = _globalSetsDir + "\\" + phone.Name + ".phx";
                                    new YAMLPersSerializer().GlobalSetYAMLSerialization(phone, phonex, false);
                                }
                            }
                        }
                        else if (item.GetType().ToString() == "RPM2_ViewModel.IdenSetViewModel")
                        {
                            IdenSetViewModel iden = item as IdenSetViewModel;
                            if (!string.IsNullOrEmpty(_globalSetsDir))
                            {
                                if (!string.IsNullOrEmpty(iden.Name))
                                {
                                    var idenx = _globalSetsDir + "\\" + iden.Name + ".dcx"; // file extension for Default channel
                                    new YAMLPersSerializer().GlobalSetYAMLSerialization(iden, idenx, false);
                                }
                            }
                        }
                    }
                    // The wording follows the size of the selection, not the number of files
                    // actually written. One selected set gives the singular text; two or more give
                    // the plural.
                    if (SelectedGlobalSets.Count == 1)
                    {
                        RPMMessageBox.Show(" File saved successfully " + "at\n" + _globalSetsDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    else
                    {
                        RPMMessageBox.Show(" Files are saved successfully " + "at\n" + _globalSetsDir, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // Runs only if every write in the loop returned without throwing, so a failed
                    // save keeps the selection for another attempt.
                    SelectedGlobalSets.Clear();
                }
            }
            catch (Exception ex)
            {
                // Every failure, from the cast through the serializer, ends here and is shown to
                // the user instead of being rethrown.
                RPMMessageBox.Show(ex.Message, "Radio Personality Manager 2", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// To open GlobalSets Detailed pages
        /// </summary>
        /// <param name="clicked"></param>
        public void HyperLinkClick(object clicked)
        {
            // Opens a set's detailed page by publishing two messages on the shared aggregator: the
            // set cast to its concrete class, then the GlobalSetsEnum value for its screen. The
            // matching detailed-page view model is created on first use and kept for later clicks.
            // The argument must be a BaseSetViewModel, because trn.Type is read without a null
            // check.
            BaseSetViewModel trn = clicked as BaseSetViewModel;
            // SelectedSet holds the clicked set only while the messages are published and is reset
            // at the end. Anything that reads it during publishing sees the set being opened.
            SelectedSet = trn; //#CLONE
            // The branch is chosen by the Type value that AddGlobalSet assigns, such as
            // SetType.CFS for a ConvSetViewModel, not by the runtime type.
            if (trn.Type == SetType.CFS)
            {
                if (globalCfsDetailedPage == null)
                {
                    globalCfsDetailedPage = new ConvFrequencyDetailedPageViewModel();
                }
                // The set is published before the screen value. New branches should keep that
                // order so subscribers see the same sequence for every kind.
                _eventAggregator.Publish(clicked as ConvSetViewModel);
                _eventAggregator.Publish(GlobalSetsEnum.CFS);
            }
            else if (trn.Type == SetType.TRUNK)
            {
                if (globalTfsDetailedPage == null)
                {
                    globalTfsDetailedPage = new TrunkFrequencyDetailedPageViewModel();
                }
                _eventAggregator.Publish(clicked as TrunkSetViewModel);
                _eventAggregator.Publish(GlobalSetsEnum.TFS);

            }
            else if (trn.Type == SetType.P25GROUP)
            {
                if (globalP25GroupSetDetailedPageViewModel == null)
                {
                    globalP25GroupSetDetailedPageViewModel = new P25GroupSetDetailedPageViewModel();
                }
                _eventAggregator.Publish(clicked as P25GroupSet);
                _eventAggregator.Publish(GlobalSetsEnum.P25GS);

            }
            else if (trn.Type == SetType.EGROUP)
            {
                // An EGROUP set is matched here, but AddGlobalSet never creates one. Such a set
                // reaches this branch only from elsewhere.
                if (globalEdacsGroupSetDetailedPageViewModel == null)
                {
                    globalEdacsGroupSetDetailedPageViewModel = new EDACSGroupSetDetailedPageViewModel();
                }
                _eventAggregator.Publish(clicked as EDACSGroupSet);
                _eventAggregator.Publish(GlobalSetsEnum.EDACSGS);

            }
            else if (trn.Type == SetType.EAGROUP)
            {
                if (globalEdacsIpGroupSetDetailedPageViewModel == null)
                {
                    globalEdacsIpGroupSetDetailedPageViewModel = new EdacsIpGroupSetDetailedPageViewModel();
                }
                _eventAggregator.Publish(clicked as EdacsIpGroupSet);
                _eventAggregator.Publish(GlobalSetsEnum.EIPGS);
            }
            else if (trn.Type == SetType.P25CONV)
            {
                if (globalP25CfsDetailedPage == null)
                {
                    globalP25CfsDetailedPage = new P25ConvFrequencyDetailedPageViewModel();
                }
                _eventAggregator.Publish(clicked as P25ConvSetViewModel);
                _eventAggregator.Publish(GlobalSetsEnum.P25CFS);

            }
            else if (trn.Type == SetType.PHONE)
            {
                if (globalPCSDetailedPageViewModel == null)
                {
                    globalPCSDetailedPageViewModel = new PhoneCallSetDetailedPageViewModel();
                }
                _eventAggregator.Publish(clicked as PhoneCallSet);
                _eventAggregator.Publish(GlobalSetsEnum.PHONE);

            }
            else if (trn.Type == SetType.ICALL)
            {
                if (globalIndividualCallSetDetailedPageViewModel == null)
                {
                    globalIndividualCallSetDetailedPageViewModel = new IndividualCallSetDetailedPageViewModel();
                }
                _eventAggregator.Publish(clicked as IndividualCallSet);
                _eventAggregator.Publish(GlobalSetsEnum.ICALL);

            }
            else if (trn.Type == SetType.IDEN)
            {
                if (globalDefaultChannelIDENSetDetailedPageViewModel == null)
                {
                    globalDefaultChannelIDENSetDetailedPageViewModel = new DefaultChannelIDENSetDetailedViewModel();
                }
                _eventAggregator.Publish(clicked as IdenSetViewModel);
                _eventAggregator.Publish(GlobalSetsEnum.IDEN);
            }
            // Reset after both publishes, so SelectedSet points at a set only for the duration of
            // one click.
            SelectedSet = null;//#CLONE
        }

        /// <summary>
        /// To set Working dir for GlobalSets
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string GlobalSetsDir
        {
            get { return _globalSetsDir; }
            set
            {
                // Only a different value does any work. Assigning the same path again neither
                // reloads the sets nor recreates the watcher.
                if (value != _globalSetsDir)
                {
                    _globalSetsDir = value;
                    NotifyOfPropertyChange("Level2DisplayName"); // #Cloning
                    // The reload runs before the watcher is created, so the watcher starts on a
                    // directory whose sets are already in _globalSets.
                    LoadGlobalSetsFromDir();
                    // Replaces the previous watcher reference on each change and passes it
                    // _eventAggregator, the same aggregator HyperLinkClick publishes on.
                    _rPM2FileWatcher = new RPM2FileWatcher(_globalSetsDir, "", _eventAggregator);
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGlobalSets
        {
            get { return _isGlobalSets; }
            set
            {
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                _isGlobalSets = value;
                RaisePropertyChanged("IsGlobalSets");
            }
        }

        public ObservableCollection<object> GlobalSets
        {
            // Returns the live collection, not a copy. Changes made through it are seen by
            // FindCount, GenerateUniqueName and IsNameUnique, but the count labels refresh only
            // when their notifications are raised.
            get { return _globalSets; }
        }

        public ObservableCollection<object> GlobalSetsForView
        {
            get { return _globalSetsForView; }
        }

        /// <summary>
        /// To get All Selected Global Sets
        /// </summary>
        public ObservableCollection<object> SelectedGlobalSets
        {
            // Returns the live collection, which the view fills. SaveGlobalSet reads it and clears
            // it after a full save.
            get { return _selectedGlobalSets; }
        }


        /// <summary>
        /// To open GlobalSet Detailed pages for clone
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BaseSetViewModel SelectedSet //#CLONE
        {
            get { return _selectedSet; }
            set
            {
                // No equality check is made, so assigning null twice still raises two
                // notifications.
                _selectedSet = value;
                RaisePropertyChanged("SelectedSet");
            }
        }

        /// <summary>
        /// To set SetsCollection count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SetsCollectionCount
        {
            get
            {
                // For example, three sets of any kinds give "(3)". An empty collection gives an
                // empty string, so the label shows nothing.
                if (_globalSets != null && _globalSets.Count > 0)
                {
                    return "(" + Convert.ToString(_globalSets.Count) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set TrunkSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string TrunkSetCount
        {
            get
            {
                // FindCount runs twice when sets exist, once for the test and once for the text.
                // Two TrunkSetViewModel objects give "(2)", and none give "".
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.TRUNK) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.TRUNK)) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set ConVFreqSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ConVFreqSetCount
        {
            get
            {
                // Counts only exact ConvSetViewModel objects; P25ConvSetViewModel objects are
                // counted separately by P25ConvFreqSetCount.
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.CONV) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.CONV)) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set P25ConvFreqSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string P25ConvFreqSetCount
        {
            get
            {
                // Counts exact P25ConvSetViewModel objects, for example "(1)" after one
                // AddGlobalSet(RPMDataType.P25CONV) that passed the radio check.
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.P25CONV) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.P25CONV)) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set IDENSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IDENSetCount
        {
            get
            {
                // Counts exact IdenSetViewModel objects and returns an empty string when there are
                // none.
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.IDEN) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.IDEN)) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set PhoneCallSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PhoneCallSetCount
        {
            get
            {
                // Counts exact PhoneCallSet objects and returns an empty string when there are
                // none.
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.PHONE) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.PHONE)) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set IndividualCallSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IndividualCallSetCount
        {
            get
            {
                // Counts exact IndividualCallSet objects and returns an empty string when there
                // are none.
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.ICALL) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.ICALL)) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set P25GroupSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string P25GroupSetCount
        {
            get
            {
                // Counts exact P25GroupSet objects and returns an empty string when there are
                // none.
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.P25G) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.P25G)) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// To set EdacsIpGroupSetCount count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EdacsIpGroupSetCount
        {
            get
            {
                // Counts exact EdacsIpGroupSet objects and returns an empty string when there are
                // none.
                if (_globalSets != null && _globalSets.Count > 0 && FindCount(RPMDataType.EIPGS) > 0)
                {
                    return "(" + Convert.ToString(FindCount(RPMDataType.EIPGS)) + ")";
                }
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public GlobalSetsEnum ActiveGlobalSetScreen
        {
            get { return _activeGlobalSetScreen; }
            set
            {
                // The view data is rebuilt through LoadDataForView before HasGlobalSets and
                // ActiveGlobalSetScreen are raised, so bindings refreshed by those notifications
                // read the new data.
                _activeGlobalSetScreen = value;
                LoadDataForView();
                RaisePropertyChanged("HasGlobalSets");
                RaisePropertyChanged("ActiveGlobalSetScreen");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ActiveGlobalSetName
        {
            get { return _activeGlobalSetName; }
            set
            {
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                _activeGlobalSetName = value;
                RaisePropertyChanged("ActiveGlobalSetName");
            }
        }

        public override void ViewModelDeactivate()
        {
            // Adds nothing beyond the base deactivation.
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// To find particular type of Global Set Count
        /// </summary>
        /// <param name="setType"></param>
        /// <returns></returns>
        private int FindCount(RPMDataType setType)
        {
            // Counts the sets in _globalSets whose runtime type's full name matches the single
            // class tied to setType. It returns 0 for an empty collection or for a setType with no
            // branch. For example, two TrunkSetViewModel objects and one ConvSetViewModel give 2
            // for TRUNK and 1 for CONV. Each call walks the whole list once.
            if (_globalSets != null && _globalSets.Count < 1)
            {
                return 0;
            }

            // i grows by one per exact match, so the result never exceeds _globalSets.Count.
            int i = 0;
            if (setType == RPMDataType.TRUNK)
            {
                foreach (var item in _globalSets)
                {
                    // Objects of derived classes fail this string comparison and are not counted.
                    if (item.GetType().ToString() == "RPM2_ViewModel.TrunkSetViewModel")
                    {
                        i = i + 1;
                    }
                }
            }
            else if (setType == RPMDataType.CONV)
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.ConvSetViewModel")
                    {
                        i = i + 1;
                    }
                }
            }
            else if (setType == RPMDataType.P25G)
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.P25GroupSet")
                    {
                        i = i + 1;
                    }
                }
            }
            else if (setType == RPMDataType.ICALL)
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.IndividualCallSet")
                    {
                        i = i + 1;
                    }
                }
            }
            else if (setType == RPMDataType.P25CONV)
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.P25ConvSetViewModel")
                    {
                        i = i + 1;
                    }
                }
            }
            else if (setType == RPMDataType.PHONE)
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.PhoneCallSet")
                    {
                        i = i + 1;
                    }
                }
            }
            else if (setType == RPMDataType.IDEN)
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.IdenSetViewModel")
                    {
                        i = i + 1;
                    }
                }
            }
            else if (setType == RPMDataType.EIPGS)
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroupSet")
                    {
                        i = i + 1;
                    }
                }
            }

            return i;
        }

        /// <summary>
        /// To Load Available Global Sets in particular directory
        /// </summary>
        private void LoadGlobalSetsFromDir()
        {
            // Rebuilds _globalSets from every file in _globalSetsDir with one of the listed
            // extensions, then refreshes the view data and raises the count notifications. Each
            // file is deserialized on its own, and a failure is logged and skipped so the
            // remaining files still load. Each set's Name is replaced with its upper-cased file
            // name, so the file name wins over any name stored inside the file.
            object cfs = null;
            string[] files;
            string tName;
            Exception dataex = null;
            // Works through the PersonalityViewModel that the constructor stored in
            // PersonalityDistributor, so the constructor must have run before this method.
            PersonalityDistributor._currentPersViewModel.OpenInProgress = true;
            // These are the extensions SaveGlobalSet writes, so every saved set is found again
            // here.
            files = new string[] { "cvx", "trx", "icx", "pcx", "dcx", "pgx", "phx" };
            var trunkFiles = CommonFunctionalities.GetGlobalSetFileNames(_globalSetsDir, files);
            // The file list is fetched before the clear. Sets added by AddGlobalSet but never
            // saved are dropped from _globalSets here.
            _globalSets.Clear();
            YAMLPersSerializer yamlConFS = new YAMLPersSerializer();
            cfs = null;
            for (int i = 0; i < trunkFiles.Length; i++)
            {
                // For example, "C:\Sets\trnk0002.trx" gives "TRNK0002": GetFileName strips the
                // directory, GetFileNameWithoutExtension drops ".trx", and ToUpper upper-cases the
                // rest.
                tName = (System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(trunkFiles[i]))).ToUpper();
                try
                {
                    cfs = yamlConFS.GlobalSetYAMLDeSerialization(trunkFiles[i]);
                }
                catch (Exception datafailex)
                {
                    // dataex keeps only the latest failure and is not rethrown. continue moves on
                    // to the next file, so a damaged file leaves no entry behind.
                    dataex = datafailex;
                    Logger.Error(Logger.ScreenType.GlobalSetsScreenType, "GlobalSetsViewModel - LoadGlobalSetsFromDir", dataex);
                    continue;
                }

                // The class is chosen by the deserialized object's type name, not by the file
                // extension. A ".trx" file holding a ConvSetViewModel therefore loads as a
                // conventional set, and an object of an unlisted type is dropped.
                if (cfs.GetType().ToString() == "RPM2_ViewModel.TrunkSetViewModel")
                {
                    TrunkSetViewModel trunk = cfs as TrunkSetViewModel;
                    // Overwrites whatever name the YAML held, so two files differing only in
                    // letter case would produce two sets with the same upper-cased name.
                    trunk.Name = tName;
                    trunk.ItemsCount = trunk.ItemsCount;
                    _globalSets.Add(trunk);
                }
                else if (cfs.GetType().ToString() == "RPM2_ViewModel.ConvSetViewModel")
                {
                    ConvSetViewModel convFS = cfs as ConvSetViewModel;
                    convFS.Name = tName;
                    convFS.ItemsCount = convFS.ItemsCount;
                    _globalSets.Add(convFS);
                }
                else if (cfs.GetType().ToString() == "RPM2_ViewModel.P25GroupSet")
                {
                    P25GroupSet p25gSetType = cfs as P25GroupSet;
                    p25gSetType.Name = tName;
                    p25gSetType.ItemsCount = p25gSetType.ItemsCount;
                    _globalSets.Add(p25gSetType);
                }
                else if (cfs.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroupSet")
                {
                    EdacsIpGroupSet eipGSetType = cfs as EdacsIpGroupSet;
                    eipGSetType.Name = tName;
                    eipGSetType.ItemsCount = eipGSetType.ItemsCount;
                    _globalSets.Add(eipGSetType);
                }
                else if (cfs.GetType().ToString() == "RPM2_ViewModel.IndividualCallSet")
                {
                    IndividualCallSet individual = cfs as IndividualCallSet;
                    individual.Name = tName;
                    individual.ItemsCount = individual.ItemsCount;
                    _globalSets.Add(individual);
                }
                else if (cfs.GetType().ToString() == "RPM2_ViewModel.P25ConvSetViewModel")
                {
                    P25ConvSetViewModel p25convset = cfs as P25ConvSetViewModel;
                    p25convset.Name = tName;
                    p25convset.ItemsCount = p25convset.ItemsCount;
                    _globalSets.Add(p25convset);
                }
                else if (cfs.GetType().ToString() == "RPM2_ViewModel.PhoneCallSet")
                {
                    PhoneCallSet phone = cfs as PhoneCallSet;
                    phone.Name = tName;
                    phone.ItemsCount = phone.ItemsCount;
                    _globalSets.Add(phone);
                }
                else if (cfs.GetType().ToString() == "RPM2_ViewModel.IdenSetViewModel")
                {
                    IdenSetViewModel iden = cfs as IdenSetViewModel;
                    iden.Name = tName;
                    iden.ItemsCount = iden.ItemsCount;
                    _globalSets.Add(iden);
                }
            }
            // Runs after every file is processed, so the view data and the count notifications
            // reflect the complete reload in one pass.
            LoadDataForView();
            RaisePropertyChanged("SetsCollectionCount");
            RaisePropertyChanged("HasGlobalSets");
            RaisePropertyChanged("TrunkSetCount");
            RaisePropertyChanged("ConVFreqSetCount");
            RaisePropertyChanged("P25GroupSetCount");
            RaisePropertyChanged("IndividualCallSetCount");
            RaisePropertyChanged("P25ConvFreqSetCount");
            RaisePropertyChanged("PhoneCallSetCount");
            RaisePropertyChanged("IDENSetCount");
        }

        /// <summary>
        /// To generate unique name for global set config files
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GenerateUniqueName(string type)
        {
            // Returns the prefix plus a numeric suffix. When no set of that kind exists, the first
            // number is appended directly. Otherwise the existing sets of that exact runtime type
            // are gathered and passed to CommonFunctionalities.GetUniqueName with the digit width.
            // A prefix matching no branch comes back unchanged.
            var result = type.ToString();
            if (result.Equals("TRNK"))
            {
                // The match is on "TRNK" exactly. A caller passing "TRUNK" would fall through
                // every branch and get the bare prefix back.
                if (FindCount(RPMDataType.TRUNK) > 0)
                {
                    // Only sets of the same kind are passed on, so existing CONV names never block
                    // a new TRNK name.
                    var fcsList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.TrunkSetViewModel")
                        {
                            fcsList.Add(item);
                        }
                    }
                    // GenerateUniqueName uses a four-digit suffix for these types. ICALL, PHONE and
                    // EIPGS use three digits instead, for example "ICALL001".
                    result = CommonFunctionalities.GetUniqueName(fcsList, result, 4);
                }
                else
                {
                    // This is the first trunk set: "TRNK" + "0001" = "TRNK0001".
                    result += "0001";
                }
            }
            else if (result.Equals("CONV"))
            {
                if (FindCount(RPMDataType.CONV) > 0)
                {
                    var confsList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.ConvSetViewModel")
                        {
                            confsList.Add(item);
                        }
                    }
                    // Only ConvSetViewModel names are considered, so a P25ConvSetViewModel cannot
                    // affect the number chosen here.
                    result = CommonFunctionalities.GetUniqueName(confsList, result, 4);
                }
                else
                {
                    result += "0001";
                }
            }
            else if (result.Equals("IDEN"))
            {
                if (FindCount(RPMDataType.IDEN) > 0)
                {
                    var idenList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.IdenSetViewModel")
                        {
                            idenList.Add(item);
                        }
                    }
                    // Existing IdenSetViewModel names are the only ones GetUniqueName sees for the
                    // "IDEN" prefix.
                    result = CommonFunctionalities.GetUniqueName(idenList, result, 4);
                }
                else
                {
                    result += "0001";
                }
            }
            else if (result.Equals("P25C"))
            {
                // The "P25C" prefix is counted through RPMDataType.P25CONV, which FindCount ties
                // to P25ConvSetViewModel.
                if (FindCount(RPMDataType.P25CONV) > 0)
                {
                    var p25convsetList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.P25ConvSetViewModel")
                        {
                            p25convsetList.Add(item);
                        }
                    }
                    result = CommonFunctionalities.GetUniqueName(p25convsetList, result, 4);
                }
                else
                {
                    result += "0001";
                }
            }
            else if (result.Equals("P25G"))
            {
                if (FindCount(RPMDataType.P25G) > 0)
                {
                    var p25gSetList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.P25GroupSet")
                        {
                            p25gSetList.Add(item);
                        }
                    }
                    // Only P25GroupSet objects are collected for the "P25G" prefix.
                    result = CommonFunctionalities.GetUniqueName(p25gSetList, result, 4);
                }
                else
                {
                    result += "0001";
                }
            }
            else if (result.Equals("ICALL"))
            {
                if (FindCount(RPMDataType.ICALL) > 0)
                {
                    var iCallList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.IndividualCallSet")
                        {
                            iCallList.Add(item);
                        }
                    }
                    result = CommonFunctionalities.GetUniqueName(iCallList, result, 3);
                }
                else
                {
                    // This is the first individual call set: "ICALL" + "001" = "ICALL001".
                    result += "001";
                }
            }
            else if (result.Equals("PHONE"))
            {
                if (FindCount(RPMDataType.PHONE) > 0)
                {
                    var phoneList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.PhoneCallSet")
                        {
                            phoneList.Add(item);
                        }
                    }
                    result = CommonFunctionalities.GetUniqueName(phoneList, result, 3);
                }
                else
                {
                    // This is the first phone call set: "PHONE" + "001" = "PHONE001".
                    result += "001";
                }
            }
            else if (result.Equals("EIPGS"))
            {
                if (FindCount(RPMDataType.EIPGS) > 0)
                {
                    var eipgSetList = new ObservableCollection<object>();
                    foreach (var item in _globalSets)
                    {
                        if (item.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroupSet")
                        {
                            eipgSetList.Add(item);
                        }
                    }
                    result = CommonFunctionalities.GetUniqueName(eipgSetList, result, 3);
                }
                else
                {
                    // This is the first such set: "EIPGS" + "001" = "EIPGS001".
                    result += "001";
                }
            }
            // When no branch matched, the prefix is returned exactly as given, with no suffix.
            return result;
        }

        /// <summary>
        /// To validate global set is unique
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void IsNameUnique(object sender, ValidStringEventArgs args)
        {
            // Starts from valid and switches to invalid at the first other set of the same runtime
            // type whose Name equals args.Name under a case-sensitive invariant-culture
            // comparison. The sender is excluded by reference, so a set may keep its own name. For
            // example, renaming a trunk set to "TRNK0002" while another TrunkSetViewModel has that
            // name is invalid, but "trnk0002" is still valid. A SetType with no branch is always
            // valid.
            args.Valid = true;
            // The strings compared here, "TRUNK", "CONV", "P25CONV", "P25G", "PHONE", "ICALL" and
            // "IDEN", are the same values AddGlobalSet writes into TypeOfSet.
            if (args.SetType == "TRUNK")
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.TrunkSetViewModel")
                    {
                        TrunkSetViewModel tier = item as TrunkSetViewModel;
                        // != on these references compares identity, so only the sending set itself
                        // is skipped. break stops at the first clash, because one is enough to
                        // reject the name.
                        if (tier != sender && (String.Compare(args.Name, tier.Name,
                                                                     StringComparison.InvariantCulture)) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "CONV")
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.ConvSetViewModel")
                    {
                        ConvSetViewModel cap = item as ConvSetViewModel;
                        // Only exact ConvSetViewModel objects are compared, so a P25 conventional
                        // set with the same name does not make this name invalid.
                        if (cap != sender && (String.Compare(args.Name, cap.Name,
                                                                     StringComparison.InvariantCulture)) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "P25CONV")
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.P25ConvSetViewModel")
                    {
                        P25ConvSetViewModel cap = item as P25ConvSetViewModel;
                        // Only exact P25ConvSetViewModel objects are compared, and the sender is
                        // skipped by reference.
                        if (cap != sender && (String.Compare(args.Name, cap.Name,
                                                                     StringComparison.InvariantCulture)) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "P25G")
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.P25GroupSet")
                    {
                        P25GroupSet cap = item as P25GroupSet;
                        // Only exact P25GroupSet objects are compared, and the sender is skipped
                        // by reference.
                        if (cap != sender && (String.Compare(args.Name, cap.Name,
                                                                     StringComparison.InvariantCulture)) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "PHONE")
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.PhoneCallSet")
                    {
                        PhoneCallSet psg = item as PhoneCallSet;
                        // Only exact PhoneCallSet objects are compared, and the sender is skipped
                        // by reference.
                        if (psg != sender && (String.Compare(args.Name, psg.Name,
                                                                     StringComparison.InvariantCulture)) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "ICALL")
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.IndividualCallSet")
                    {
                        IndividualCallSet isg = item as IndividualCallSet;
                        // Only exact IndividualCallSet objects are compared, and the sender is
                        // skipped by reference.
                        if (isg != sender && (String.Compare(args.Name, isg.Name,
                                                                     StringComparison.InvariantCulture)) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "IDEN")
            {
                foreach (var item in _globalSets)
                {
                    if (item.GetType().ToString() == "RPM2_ViewModel.IdenSetViewModel")
                    {
                        IdenSetViewModel iden = item as IdenSetViewModel;
                        // Only exact IdenSetViewModel objects are compared, and the sender is
                        // skipped by reference.
                        if (iden != sender && (String.Compare(args.Name, iden.Name,
                                                                     StringComparison.InvariantCulture)) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
        }
    }
}
