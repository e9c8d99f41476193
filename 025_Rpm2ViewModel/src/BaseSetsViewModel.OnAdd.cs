/*
 * Adds a new channel set of a chosen kind to the current personality and keeps the bindable state
 * around that add. OnAdd is the main path. It creates the model set through
 * CurrentPersonalityModel.AddSet<T>, wraps it in the matching set view model, fills in scope,
 * dates, radio type and type tags, makes it the selected set, and passes it to AddSet. For trunk,
 * conventional and P25 conventional sets on the global page, it first runs a confirmation step
 * that can end the add before anything is created. The remaining members are flags, caches and
 * helpers that the set screens bind to or call: a count-limit check for phone and individual-call
 * sets, selection flags, a progress-bar factory and a set-name character check.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// The "phonecall" set count reached
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPhoneCallsCountReached
        {
            // Reads the live count from the personality model on every get, so bindings only see a
            // new value when a change notification for this name is raised elsewhere.
            get
            {
                // Returns false only when a personality model exists, it already holds 15 or more
                // PHONE sets, and the page is not the global page. For example, 15 sets on a local
                // page gives false, while 14 sets gives true. On the global page, or with no model
                // loaded, the result is always true.
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(RPM2_Model.ModelSetType.PHONE) >= 15 && IsGlobalPage == false)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// The "individual" set count reached
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsIndividualCallsCountReached
        {
            // Works like IsPhoneCallsCountReached, but counts ICALL sets instead of PHONE sets.
            get
            {
                // False only for a non-null model with 15 or more ICALL sets on a non-global page.
                // Every other case, including a null model or the global page, returns true.
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.GetSetsCount(RPM2_Model.ModelSetType.ICALL) >= 15 && IsGlobalPage == false)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// These three selection flags each wrap a private field and raise a change notification
        /// under their own property name. Nothing here makes them exclusive, so a caller that wants
        /// only one of them set must clear the others itself.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMakeLocalSelection
        {
            get { return _selection_only_make_local; }
            set { _selection_only_make_local = value; NotifyOfPropertyChange("IsMakeLocalSelection"); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMakeGlobalSelection
        {
            get { return _selection_only_make_global; }
            set { _selection_only_make_global = value; NotifyOfPropertyChange("IsMakeGlobalSelection"); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMakeGlobalLocalSelection
        {
            get { return _selection_mixed_global_local; }
            set { _selection_mixed_global_local = value; NotifyOfPropertyChange("IsMakeGlobalLocalSelection"); }
        }

        /// <summary>
        /// Global values of the sets
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public GlobalSetsPersonality GlobalSetsObj
        {
            // Always hands back the shared GlobalSetsPersonality singleton instead of a
            // per-instance copy, so every BaseSetsViewModel sees the same global set values.
            get { return GlobalSetsPersonality.Instance; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEdacsSetSupportRadio
        {
            // Has no setter and a constant result, so EDACS set support is shown for every radio
            // bound to this property.
            get { return true; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string DuplicatedSetNamesMsg
        {
            // Plain storage for a duplicate-name message. The setter raises no change
            // notification, so a bound view does not refresh when the text changes.
            get { return _duplicatedSetNamesMsg; }
            set { _duplicatedSetNamesMsg = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public BaseSetViewModel RenamingSet
        {
            get { return _renamingSet; }
            // Assigning the set being renamed raises a notification for SelectedSets, not for
            // RenamingSet, so views bound to the selected-sets list re-read and can show the
            // rename state.
            set
            {
                _renamingSet = value;
                NotifyOfPropertyChange("SelectedSets");
            }
        }

        /// <summary>
        /// Unlike the properties above, this flag and IsP25GrpSetMakeGlobal carry no
        /// YamlSerialize(Never) attribute, and their setters raise no change notification.
        /// </summary>
        public bool IsTrunkSetMakeGlobal
        {
            get { return _isTrunkSetMakeGlobal; }
            set { _isTrunkSetMakeGlobal = value; }
        }

        public bool IsP25GrpSetMakeGlobal
        {
            get { return _isP25GrpSetMakeGlobal; }
            set { _isP25GrpSetMakeGlobal = value; }
        }

        /// <summary>
        /// This methd will create new progress bar view model
        /// </summary>
        /// <returns></returns>
        public ProgressBarViewModel GetNewProgbarViewModel(string title)
        {
            // Builds a new progress-bar view model with the given title.
            ProgressBarViewModel retProgbarVM = new ProgressBarViewModel(title);
            // Keeps the new instance in _updateProgBar so later progress updates in this class
            // reach it. Each call replaces the instance stored by the previous call.
            _updateProgBar = retProgbarVM;
            return retProgbarVM;
        }

        /// <summary>
        /// Check if the "set" filename is valid or not
        /// </summary>
        /// <param name="Name">Name of the set</param>
        /// <returns>true if the file contains invalid chars</returns>
        public bool IsValidateFileNameGlobalSet(string Name)
        {
            // Despite its name, returns true when the name is invalid. It also logs entry to the
            // method through the shared trace logger.
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel",
                "IsValidateFileNameGlobalSet(Name)");
            // Starts out as valid. The flag only becomes true when a forbidden character is found.
            bool retBol = false;

            // Validated set name
            if (System.Text.RegularExpressions.Regex.IsMatch(Name, "[//:*?<>|]") || Name.Contains("\\"))
            {
                // The error builder is created lazily on the first invalid name and is never
                // cleared here. Repeated calls add to the same message, so one report can list
                // several bad names.
                if (errMsgInvalidName == null)
                    errMsgInvalidName = new StringBuilder();

                // Each bad name adds a line such as "Set Name - A:B" after an extra leading
                // newline, so names in the collected message are separated by blank lines.
                errMsgInvalidName.AppendLine(String.Format("\nSet Name - {0}", Name));
                retBol = true;
            }

            // Valid names return false and leave errMsgInvalidName untouched, whether it is null
            // or already holds text.
            return retBol;
        }

        /// <summary>
        /// Called when the "Add" button is pressed.  Determines which kind of set was selected to be added,
        /// uses the Add<T>() method and then places a view into the parameter SetCollection list.
        /// </summary>
        /// <param name="setType">Type of set (conv, trunk, ...)</param>
        public void OnAdd(RPM2_Utilities.RPMDataType setType)
        {
            // Only one branch of the if/else chain below runs for a given setType. A value that
            // matches no branch creates nothing, but it still reaches the SetCollection
            // notification at the end.
            try
            {
                // Gets the global view model singleton so the default-frequency selection flags of
                // the global grids can be read and reset.
                GlobalViewModel globalVM = GlobalViewModel.Instance;

                TrunkSetViewModel lTfsetViewModel = null;
                ConvSetViewModel cfsetViewModel = null;
                P25ConvSetViewModel p25cfsetViewModel = null;

                P25GroupSet p25GroupSetViewModel = null;
                EDACSGroupSet edacsGroupSetViewModel = null;

                PhoneCallSet phoneCallSetViewModel = null;

                IndividualCallSet iCallSetViewModel = null;
                EdacsIpGroupSet EIpGroupSetViewModel = null;

                IdenSetViewModel defaultIdenViewModel = null;

                // Holds the base name passed to AddSet<T>. It is assigned in each branch but is
                // not read again in this method.
                string SetName = "";

                // Gets the synopsis of the personality currently being handled. It is used for the
                // radio confirmation, as the GlobalPersonalitySynopsis link on model sets, and as
                // the source of the selected radio type.
                PersonalitySynopsisViewModel personalitySynopsisVM = PersonalityDistributor.CurrentPersonalitySynopsisVM;

                RPM2_Model.SetModel aTrSet = null;
                RPM2_Model.SetModel aCvSet = null;
                RPM2_Model.SetModel aP25CSet = null;

                RPM2_Model.SetModel aP25GroupSet = null;
                RPM2_Model.SetModel aEDSGSet = null;
                RPM2_Model.SetModel aEIPSet = null;
                RPM2_Model.SetModel aPCSet = null;

                RPM2_Model.SetModel aICallSet = null;
                RPM2_Model.SetModel aDCIdenSet = null;

                // Trunk frequency set. On the global page a confirmation has to pass first. Any
                // early return here happens before AddSet<T>, so no model set or view model is
                // created.
                if (setType == RPM2_Utilities.RPMDataType.TFSET)
                {
                    // The gate runs only on the global page. Local-page adds go straight to
                    // creating the set.
                    if (IsGlobalPage)
                    {
                        // During an import there is no radio button dialog to confirm, so the gate
                        // instead depends on whether default frequencies were selected in the
                        // trunk grid.
                        if (ImportViewModel.ImportInitiated)
                        {
                            if (globalVM.tFSetsGridView.IsDefaultFrequenciesSelected)
                            {
                                // The progress bar is stopped before the prompt so it does not
                                // stay over the dialog that Delegatemethod runs.
                                RPM2_Utilities.ProgressBar.StopProgressbar();
                                // Dispatcher.Invoke is synchronous, so Delegatemethod has finished
                                // on the UI thread before the next line reads
                                // _returnedValueofDelegateMethod.
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(Delegatemethod));
                                // A false result from the delegate step ends the add, and the
                                // trunk grid's default-frequency flag stays set.
                                if (!_returnedValueofDelegateMethod)
                                    return;
                                // The flag is cleared only after a positive answer, so later trunk
                                // sets in the same import skip this prompt.
                                globalVM.tFSetsGridView.IsDefaultFrequenciesSelected = false;
                            }
                        }
                        else
                        {
                            // Outside an import, the radio selection dialog has to be confirmed. A
                            // false result ends the add with nothing created.
                            if (!personalitySynopsisVM.OkRadiosButtonClick())
                                return;
                        }
                    }
                    string TrunkSet = "TRUNK";
                    SetName = TrunkSet;
                    // The model set is created and attached to the personality first. The view
                    // model built below wraps this same object.
                    aTrSet = CurrentPersonalityModel.AddSet<RPM2_Model.TrunkSetModel>(TrunkSet);

                    //To know whether the set is added from globalvm or not
                    if (IsGlobalPage)
                        aTrSet.GlobalPersonalitySynopsis = personalitySynopsisVM;

                    // Only the trunk and conventional branches raise HasSystems, since they are
                    // the ones that add frequency systems.
                    RaisePropertyChanged("HasSystems");

                    // Wraps the model set. The lines after this configure the wrapper before it is
                    // selected and added.
                    lTfsetViewModel = new TrunkSetViewModel(aTrSet);
                    lTfsetViewModel.BaseSet = this;
                    // Scope records whether the set belongs to the global page (true) or the local
                    // personality (false).
                    lTfsetViewModel.Scope = IsGlobalPage;



                    if (IsGlobalPage == true)
                    {
                        // On the global page, the created and modified stamps both come from the
                        // current local time. Each is the short date and short time in the current
                        // culture, joined by two spaces.
                        lTfsetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        lTfsetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // For getting the radio name for which a set will be created in the FirmwareFeatures dialog
                        lTfsetViewModel.RadioTypeForGS = (string)personalitySynopsisVM.SelectedRadioType;
                    }

                    // Subscribes this view model's uniqueness check, so name edits on the new set
                    // can be validated against the other sets.
                    lTfsetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    lTfsetViewModel.Type = SetType.TRUNK;
                    lTfsetViewModel.TypeOfSet = "TRUNK";
                    // Assigning Name and ItemsCount to themselves passes their current values back
                    // through their setters, so whatever those setters trigger runs once with the
                    // value unchanged.
                    lTfsetViewModel.Name = lTfsetViewModel.Name;
                    lTfsetViewModel.ItemsCount = lTfsetViewModel.ItemsCount;

                    // Copies the radio name of the personality's active radio type band split into
                    // the trunk model, whatever the page.
                    lTfsetViewModel.CurrentTrunkSetModel.SelectedRadioforGlobal = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioName;
                    if (IsGlobalPage == true)
                        lTfsetViewModel.IsEdited = true;

                    // A fallback for the local page, where the global block above did not set
                    // RadioTypeForGS. The selected radio type from the synopsis is used.
                    if (lTfsetViewModel.RadioTypeForGS == null)
                        lTfsetViewModel.RadioTypeForGS = (string)personalitySynopsisVM.SelectedRadioType;

                    // The new set becomes the current selection before it is added to the
                    // collection.
                    SelectedSet = lTfsetViewModel;

                    // Hands the configured view model to AddSet.
                    AddSet(lTfsetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "Trunk Frequency Set ", lTfsetViewModel.Name, "is added.");

                    // HandleViews runs after the add, and _count then records one more set added
                    // through this method.
                    HandleViews();
                    _count += 1;
                }
                else if (setType == RPM2_Utilities.RPMDataType.CONVFSET)
                {
                    // Conventional frequency set. It uses the same global-page gate as the trunk
                    // branch, but reads the cfsIndexGridView default-frequency flag.
                    if (IsGlobalPage)
                    {
                        if (ImportViewModel.ImportInitiated)
                        {
                            if (globalVM.cfsIndexGridView.IsDefaultFrequenciesSelected)
                            {
                                RPM2_Utilities.ProgressBar.StopProgressbar();
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(Delegatemethod));
                                if (!_returnedValueofDelegateMethod)
                                    return;
                                globalVM.cfsIndexGridView.IsDefaultFrequenciesSelected = false;
                            }
                        }
                        else
                        {
                            if (!personalitySynopsisVM.OkRadiosButtonClick())
                                return;
                        }
                    }
                    string conSetName = "CONV";
                    SetName = conSetName;
                    // Creates the conventional model set under the base name "CONV" and attaches
                    // it to the current personality.
                    aCvSet = CurrentPersonalityModel.AddSet<RPM2_Model.ConvSetModel>(conSetName);

                    //To know whether the set is added from globalvm or not
                    if (IsGlobalPage)
                        aCvSet.GlobalPersonalitySynopsis = personalitySynopsisVM;


                    RaisePropertyChanged("HasSystems");

                    cfsetViewModel = new ConvSetViewModel(aCvSet);
                    cfsetViewModel.BaseSet = this;
                    cfsetViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        cfsetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        cfsetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // For getting the radio name for which a set will be created in the FirmwareFeatures dialog
                        cfsetViewModel.RadioTypeForGS = (string)personalitySynopsisVM.SelectedRadioType;

                        // For storing radio type in ConvSetModel
                        cfsetViewModel.CurrentConvSetModel.GlobalPersonalitySynopsis = personalitySynopsisVM;
                    }

                    // Unlike the trunk branch, this one does not set Type or reassign Name. Those
                    // values come from whatever the view model already holds.
                    cfsetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    cfsetViewModel.TypeOfSet = "CONV";
                    // Self-assigning ItemsCount runs its setter once with the current count.
                    cfsetViewModel.ItemsCount = cfsetViewModel.ItemsCount;

                    if (IsGlobalPage == true)
                        cfsetViewModel.IsEdited = true;

                    SelectedSet = cfsetViewModel;

                    AddSet(cfsetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "Conventional Frequency Set ", cfsetViewModel.Name, "is added.");

                    HandleViews();
                    _count += 1;
                }
                else if (setType == RPM2_Utilities.RPMDataType.P25GroupSet)
                {
                    // P25 group set. There is no global-page confirmation gate, so the set is
                    // created immediately for either scope.
                    string P25GroupFSet = "P25G";
                    SetName = P25GroupFSet;
                    aP25GroupSet = CurrentPersonalityModel.AddSet<RPM2_Model.P25GroupSetModel>(P25GroupFSet);

                    if (IsGlobalPage)
                        aP25GroupSet.GlobalPersonalitySynopsis = personalitySynopsisVM;

                    p25GroupSetViewModel = new P25GroupSet(aP25GroupSet);
                    p25GroupSetViewModel.BaseSet = this;
                    p25GroupSetViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        p25GroupSetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        p25GroupSetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // For forcing support of all radios
                        p25GroupSetViewModel.RadioTypeForGS = "All";
                    }

                    p25GroupSetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    // On the global page, RadioTypeForGS is forced to "All" above instead of being
                    // taken from the synopsis selection.
                    p25GroupSetViewModel.Name = p25GroupSetViewModel.Name;
                    p25GroupSetViewModel.ItemsCount = p25GroupSetViewModel.ItemsCount;
                    p25GroupSetViewModel.Type = SetType.P25GROUP;
                    p25GroupSetViewModel.TypeOfSet = "P25G";
                    // System ID starts at "0" in both its decimal and hex forms, so the two views
                    // of the value agree.
                    p25GroupSetViewModel.SystemId = "0";
                    p25GroupSetViewModel.SystemIdHex = "0";

                    if (IsGlobalPage == true)
                        p25GroupSetViewModel.IsEdited = true;

                    SelectedSet = p25GroupSetViewModel;

                    // This branch stops after AddSet and logging. HandleViews is not called and
                    // _count does not change.
                    AddSet(p25GroupSetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "P25Group Frequency Set ", p25GroupSetViewModel.Name, "is added.");
                }

                else if (setType == RPM2_Utilities.RPMDataType.IndividualCallSet)
                {
                    // Individual-call set. It has no confirmation gate and uses "All" as its radio
                    // type on the global page.
                    string iCall = "ICALL";
                    SetName = iCall;
                    aICallSet = CurrentPersonalityModel.AddSet<RPM2_Model.IndividualCallSetModel>(iCall);

                    if (IsGlobalPage)
                        aICallSet.GlobalPersonalitySynopsis = personalitySynopsisVM;

                    iCallSetViewModel = new IndividualCallSet(aICallSet);
                    iCallSetViewModel.BaseSet = this;
                    iCallSetViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        iCallSetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        iCallSetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // Whenever individual call set is added from Global VM, the global radio type need be set as "All" by default
                        iCallSetViewModel.RadioTypeForGS = "All";
                    }

                    iCallSetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    iCallSetViewModel.Name = iCallSetViewModel.Name;
                    iCallSetViewModel.ItemsCount = iCallSetViewModel.ItemsCount;
                    // Type and TypeOfSet are set after the self-assignments, so the name and count
                    // setters run while the previous type values are still in place.
                    iCallSetViewModel.Type = SetType.ICALL;
                    iCallSetViewModel.TypeOfSet = "ICALL";

                    if (IsGlobalPage == true)
                        iCallSetViewModel.IsEdited = true;

                    SelectedSet = iCallSetViewModel;

                    AddSet(iCallSetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "Individual Call Frequency Set ", iCallSetViewModel.Name, "is added.");

                    HandleViews();
                    _count += 1;
                }

                else if (setType == RPM2_Utilities.RPMDataType.P25CFSET)
                {
                    // P25 conventional frequency set. The global-page gate matches the trunk and
                    // conventional branches but reads the p25CfsIndexGridView flag.
                    if (IsGlobalPage)
                    {
                        if (ImportViewModel.ImportInitiated)
                        {
                            if (globalVM.p25CfsIndexGridView.IsDefaultFrequenciesSelected)
                            {
                                RPM2_Utilities.ProgressBar.StopProgressbar();
                                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(Delegatemethod));
                                if (!_returnedValueofDelegateMethod)
                                    return;
                                globalVM.p25CfsIndexGridView.IsDefaultFrequenciesSelected = false;
                            }
                        }
                        else
                        {
                            if (!personalitySynopsisVM.OkRadiosButtonClick())
                                return;
                        }
                    }
                    string conSetName = "P25C";
                    SetName = conSetName;
                    // Creates the P25 conventional model set under the base name "P25C".
                    aP25CSet = CurrentPersonalityModel.AddSet<RPM2_Model.P25ConvSetModel>(conSetName);

                    if (IsGlobalPage)
                        aP25CSet.GlobalPersonalitySynopsis = personalitySynopsisVM;

                    p25cfsetViewModel = new P25ConvSetViewModel(aP25CSet);
                    p25cfsetViewModel.BaseSet = this;
                    p25cfsetViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        p25cfsetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        p25cfsetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // For getting the radio name for which a set will be created in the FirmwareFeatures dialog
                        p25cfsetViewModel.RadioTypeForGS = (string)personalitySynopsisVM.SelectedRadioType;
                    }

                    p25cfsetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    p25cfsetViewModel.ItemsCount = p25cfsetViewModel.ItemsCount;
                    // The voting threshold and RSSI delay time start as "0" strings on every new
                    // P25 conventional set.
                    p25cfsetViewModel.VotingThershold = "0";
                    p25cfsetViewModel.RSSIDelayTime = "0";
                    p25cfsetViewModel.Type = SetType.P25CONV;
                    p25cfsetViewModel.TypeOfSet = "P25CONV";
                    // Shares this object's P25GroupSets collection with the new set, so it can
                    // refer to the group sets this view model currently holds.
                    p25cfsetViewModel.P25GroupSets = this.P25GroupSets;
                    // Unlike the other branches, IsEdited is set to true here whether or not the
                    // page is global.
                    p25cfsetViewModel.IsEdited = true;
                    SelectedSet = p25cfsetViewModel;

                    AddSet(p25cfsetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "P25 Conventional Frequency Set ", p25cfsetViewModel.Name, "is added.");

                    HandleViews();
                    _count += 1;
                }
                else if (setType == RPM2_Utilities.RPMDataType.PhoneSet)
                {
                    // Phone-call set. Unlike most branches, no GlobalPersonalitySynopsis is
                    // attached to the model set, even on the global page.
                    string phoneCall = "PHONE";
                    SetName = phoneCall;
                    aPCSet = CurrentPersonalityModel.AddSet<RPM2_Model.PhoneCallSetModel>(phoneCall);

                    // The wrapper is built straight from the new model set. Its radio type becomes
                    // "All" only on the global page.
                    phoneCallSetViewModel = new PhoneCallSet(aPCSet);
                    phoneCallSetViewModel.BaseSet = this;
                    phoneCallSetViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        phoneCallSetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        phoneCallSetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // Whenever phone call set is added from Global VM, the global radio type need be set as "All" by default
                        phoneCallSetViewModel.RadioTypeForGS = "All";
                    }

                    phoneCallSetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    phoneCallSetViewModel.Name = phoneCallSetViewModel.Name;
                    phoneCallSetViewModel.ItemsCount = phoneCallSetViewModel.ItemsCount;
                    phoneCallSetViewModel.Type = SetType.PHONE;
                    phoneCallSetViewModel.TypeOfSet = "PHONE";

                    if (IsGlobalPage == true)
                        phoneCallSetViewModel.IsEdited = true;

                    SelectedSet = phoneCallSetViewModel;

                    AddSet(phoneCallSetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "Phone Call Set ", phoneCallSetViewModel.Name, "is added.");

                    HandleViews();
                    _count += 1;
                }
                else if (setType == RPM2_Utilities.RPMDataType.DefaultdmrIdenSet)
                {
                    // Default channel IDEN set, created under the base name "IDEN". On the global
                    // page its radio type is "All".
                    string defaultdmrIdenSet = "IDEN";
                    SetName = defaultdmrIdenSet;
                    aDCIdenSet = CurrentPersonalityModel.AddSet<RPM2_Model.DefaultChannelIdenSetModel>(defaultdmrIdenSet);

                    if (IsGlobalPage)
                        aDCIdenSet.GlobalPersonalitySynopsis = personalitySynopsisVM;

                    defaultIdenViewModel = new IdenSetViewModel(aDCIdenSet);
                    defaultIdenViewModel.BaseSet = this;
                    defaultIdenViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        defaultIdenViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        defaultIdenViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // Whenever iden set is added from Global VM, the global radio type need be set as "All" by default
                        defaultIdenViewModel.RadioTypeForGS = "All";
                    }

                    defaultIdenViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    defaultIdenViewModel.ItemsCount = defaultIdenViewModel.ItemsCount;
                    defaultIdenViewModel.Type = SetType.IDEN;
                    defaultIdenViewModel.TypeOfSet = "IDEN";

                    if (IsGlobalPage == true)
                        defaultIdenViewModel.IsEdited = true;

                    SelectedSet = defaultIdenViewModel;

                    AddSet(defaultIdenViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "Default Channel IDEN Set ", defaultIdenViewModel.Name, "is added.");

                    HandleViews();
                    _count += 1;
                }
                else if (setType == RPM2_Utilities.RPMDataType.EDACSGroupSet)
                {
                    // EDACS group set. On the global page, the radio type depends on whether an
                    // import is running.
                    string edacsGrpSet = "EDSG";
                    SetName = edacsGrpSet;
                    aEDSGSet = CurrentPersonalityModel.AddSet<RPM2_Model.EdacsGroupSetModel>(edacsGrpSet);

                    if (IsGlobalPage)
                        aEDSGSet.GlobalPersonalitySynopsis = personalitySynopsisVM;

                    edacsGroupSetViewModel = new EDACSGroupSet(aEDSGSet);
                    edacsGroupSetViewModel.BaseSet = this;
                    edacsGroupSetViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        // Creation and modification stamps use the same short-date, two-space,
                        // short-time format as the other branches.
                        edacsGroupSetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        edacsGroupSetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // For forcing support of all radios
                        string EdacsGlobalSetSupportedRadios = RPM2_Utilities.Translator.Translate.Translate("EdacsGlobalSetSupportedRadios").ToString();

                        // In the Import scenario, we need to force selection of all radios for the EDACS Group Set
                        if (ImportViewModel.ImportInitiated)
                            edacsGroupSetViewModel.RadioTypeForGS = "All";
                        else
                            edacsGroupSetViewModel.RadioTypeForGS = EdacsGlobalSetSupportedRadios;
                    }

                    // The translated supported-radio list is used only outside an import. During
                    // an import, "All" is used so every radio is selected.
                    edacsGroupSetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    edacsGroupSetViewModel.ItemsCount = edacsGroupSetViewModel.ItemsCount;
                    edacsGroupSetViewModel.Type = SetType.EGROUP;
                    edacsGroupSetViewModel.TypeOfSet = "EDSG";

                    if (IsGlobalPage == true)
                        edacsGroupSetViewModel.IsEdited = true;

                    SelectedSet = edacsGroupSetViewModel;

                    AddSet(edacsGroupSetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "EDACS Group Set ", edacsGroupSetViewModel.Name, "is added.");

                    HandleViews();
                    _count += 1;
                }
                else if (setType == RPM2_Utilities.RPMDataType.EdacsIpGroupSet)
                {
                    // EDACS IP group set. As in the phone branch, the model set gets no
                    // GlobalPersonalitySynopsis.
                    string edacsIpGrpSet = "EIPGS";
                    SetName = edacsIpGrpSet;
                    aEIPSet = CurrentPersonalityModel.AddSet<RPM2_Model.EdacsIpGroupSetModel>(edacsIpGrpSet);

                    // Wraps the model set. On the global page, RadioTypeForGS becomes "All" and
                    // IsEdited is set.
                    EIpGroupSetViewModel = new EdacsIpGroupSet(aEIPSet);
                    EIpGroupSetViewModel.BaseSet = this;
                    EIpGroupSetViewModel.Scope = IsGlobalPage;

                    if (IsGlobalPage == true)
                    {
                        EIpGroupSetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                        EIpGroupSetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                        // For forcing support of all radios
                        EIpGroupSetViewModel.RadioTypeForGS = "All";
                    }

                    EIpGroupSetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);
                    EIpGroupSetViewModel.ItemsCount = EIpGroupSetViewModel.ItemsCount;
                    EIpGroupSetViewModel.Type = SetType.EAGROUP;
                    EIpGroupSetViewModel.TypeOfSet = "EIPGS";

                    if (IsGlobalPage == true)
                        EIpGroupSetViewModel.IsEdited = true;

                    SelectedSet = EIpGroupSetViewModel;

                    AddSet(EIpGroupSetViewModel);

                    RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd(RPMDataType setType)", "EDACS IP Group Set ", EIpGroupSetViewModel.Name, "is added.");

                    HandleViews();
                    _count += 1;
                }

                // Raised after whichever branch ran, and also when setType matched no branch. A
                // branch that returned early skips it.
                RaisePropertyChanged("SetCollection");
            }
            catch (Exception Ex)
            {
                // Logs the message and stack trace under this class and method name before the
                // exception leaves.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.VIEWMODEL, "BaseSetsViewModel", "OnAdd()", Ex.Message, Ex.StackTrace);
                // The bare throw rethrows the original exception with its stack trace intact, so
                // the caller still sees the failure.
                throw;
            }
        }
    }
}
