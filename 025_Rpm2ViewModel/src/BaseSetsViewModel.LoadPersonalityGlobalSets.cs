/*
 * Refreshes a personality's global sets from files in the default global set directory, and also
 * handles navigation to a set, set-name uniqueness checks and adding an imported trunk set.
 * HyperLinkClick makes the clicked set the selection, copies its name into the synopsis, then
 * publishes two events on the personality's event aggregator with IsEventAttached toggled between
 * them. viewModel_IsNameUnique answers the IsNameUnique event that ImportP25TrunkSet subscribes on
 * each imported set, by scanning the collections that share a name space with the set's type.
 * LoadPersonalityGlobalSets walks every set collection and reloads each set whose Scope is true
 * from a file named after the set. It collects the sets it cannot reload into two lists, sets
 * their Scope to false and reports them in message boxes. IsUseGlobalOperation is true while the
 * scan and reports run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using RPM2_Utilities;
using RPM2_Model;
using System.IO;
using System.Diagnostics;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region HyperLink
        /// <summary>
        /// Handles a click on a set hyperlink: selects the set, names it in the synopsis and tells
        /// the set list window to show it.
        /// </summary>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // The argument arrives as object; the cast yields null when it is not a
                // BaseSetViewModel.
                BaseSetViewModel tBaseSetViewModel = clicked as BaseSetViewModel;
                // SelectedSet is assigned before the next line because that line, and every
                // publish below, reads SelectedSet.CurrentSetModel rather than the local variable.
                this.SelectedSet = tBaseSetViewModel;
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name =
                    SelectedSet.CurrentSetModel.Name;

                // Each set type maps to one list view enum and one hyperlink event type; a Type
                // with no branch here only updates the selection and the synopsis name.
                if (tBaseSetViewModel.Type == SetType.CONV) //Conv
                {
                    // IsEventAttached is true only while the list view enum is published.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_ConvSetListViewModel);
                    // The flag is cleared before the hyperlink event, so that event is always
                    // published with IsEventAttached false.
                    CurrentPersonalityModel.IsEventAttached = false;
                    // The hyperlink event carries the selected set's model, not the view model
                    // that was clicked.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new ConSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.TRUNK)
                {
                    // Trunk sets pair Enum_THoppingSetListViewModel with TrunkSetHyperlinkEA,
                    // using the same flag order as the conventional branch.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_THoppingSetListViewModel);
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new TrunkSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.P25GROUP)
                {
                    // P25 group sets pair Enum_P25GroupSetListViewModel with
                    // P25GroupSetHyperlinkEA.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_P25GroupSetListViewModel);
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new P25GroupSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.P25CONV)
                {
                    // P25 conventional sets pair Enum_P25ConvSetListViewModel with
                    // P25ConSetHyperlinkEA.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_P25ConvSetListViewModel);
                    
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new P25ConSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.PHONE)
                {
                    // Phone call sets pair Enum_PhoneCallSetListViewModel with
                    // PhoneSetHyperlinkEA.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_PhoneCallSetListViewModel);
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new PhoneSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.ICALL)
                {
                    // Individual call sets pair Enum_IndiviualCallSetListViewModel with
                    // ICallSetHyperlinkEA.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_IndiviualCallSetListViewModel);
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new ICallSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.IDEN)
                {
                    // IDEN sets pair Enum_IdenSetListViewModel with IdenSetHyperlinkEA.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_IdenSetListViewModel);
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new IdenSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.EGROUP)
                {
                    // SetType.EGROUP pairs Enum_EDACSGroupSetListViewModel with
                    // EDACSGroupSetHyperlinkEA.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_EDACSGroupSetListViewModel);
                    
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new EDACSGroupSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
                else if (tBaseSetViewModel.Type == SetType.EAGROUP)
                {
                    // SetType.EAGROUP pairs Enum_EDACSIPGroupSetListViewModel with
                    // EdacsIpGroupSetHyperlinkEA.
                    CurrentPersonalityModel.IsEventAttached = true;
                    //The Event is being published purely to make set list window navigation, so that selected set is visible even after list is scrolled.
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_EDACSIPGroupSetListViewModel);
                    
                    CurrentPersonalityModel.IsEventAttached = false;
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(new EdacsIpGroupSetHyperlinkEA(SelectedSet.CurrentSetModel));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad argument, is logged with the method name, message
                // and stack trace, then rethrown so the caller still sees it.
                Logger.Error(Logger.ScreenType.Console, "BaseSetsViewModel", new object[] { "HyperLinkClick()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        #endregion

        #region Callback
        /// <summary>
        /// Handler for a set's IsNameUnique event: args.Valid ends false when any other set in the
        /// same name space already has exactly args.Name, and stays true otherwise.
        /// </summary>
        public void viewModel_IsNameUnique(object viewModel, ValidStringEventArgs args)
        {
            // Valid starts true, so an unrecognised SetType string or empty collections leave the
            // name accepted.
            args.Valid = true;

            // SetType is matched as an exact, case-sensitive string, not as the SetType enum.
            if (args.SetType == "TRUNK")
            {
                // Trunk names are checked only against the trunk set collection.
                for (int i = 0; i < _TrunkSets.Count; ++i)
                {
                    TrunkSetViewModel localViewModel = _TrunkSets[i] as TrunkSetViewModel;

                    // viewModel is typed object, so this is a reference comparison; the set that
                    // raised the event is skipped and keeping its own name does not count as a
                    // clash.
                    if (localViewModel != viewModel)
                    {
                        // InvariantCulture comparison is case-sensitive, so "North" against an
                        // existing "north" returns nonzero and the name stays valid.
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            // break ends only this loop; one match is enough to reject the name.
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "CONV" || args.SetType == "P25CONV")
            {
                // Conventional and P25 conventional sets share one name space, so either type is
                // checked against both collections.
                for (int i = 0; i < _convFreqSetsList.Count; ++i)
                {
                    ConvSetViewModel localViewModel = _convFreqSetsList[i];

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }

                // This loop runs even when the first loop already found a match; it can only set
                // Valid to false again, so the result does not change.
                for (int i = 0; i < _p25ConvSets.Count; ++i)
                {
                    P25ConvSetViewModel localViewModel = _p25ConvSets[i] as P25ConvSetViewModel;

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "PHONE")
            {
                // Phone call set names are checked only among phone call sets.
                for (int i = 0; i < _pPhoneCallSets.Count; ++i)
                {
                    PhoneCallSet localViewModel = _pPhoneCallSets[i] as PhoneCallSet;

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "ICALL")
            {
                // Individual call set names are checked only among individual call sets.
                for (int i = 0; i < _individualCallSets.Count; ++i)
                {
                    IndividualCallSet localViewModel = _individualCallSets[i] as IndividualCallSet;

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "IDEN")
            {
                // IDEN set names are checked only among IDEN sets.
                for (int i = 0; i < _idenSets.Count; ++i)
                {
                    IdenSetViewModel localViewModel = _idenSets[i] as IdenSetViewModel;

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
            else if (args.SetType == "EIPGS" || args.SetType == "EDSG" || args.SetType == "P25G")
            {
                // EIPGS, EDSG and P25G share one name space: a new P25 group set named like an
                // existing EDACS IP group set is rejected.
                for (int i = 0; i < _edacsIpGroupSets.Count; ++i)
                {
                    EdacsIpGroupSet localViewModel = _edacsIpGroupSets[i];

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }

                // Second collection of the shared group name space; it runs whatever the first
                // loop found.
                for (int i = 0; i < _eDACSGroupSets.Count; ++i)
                {
                    EDACSGroupSet localViewModel = _eDACSGroupSets[i];

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }

                // Third collection of the shared group name space; all three lists are always
                // scanned for these types.
                for (int i = 0; i < _p25GroupSets.Count; ++i)
                {
                    P25GroupSet localViewModel = _p25GroupSets[i];

                    if (localViewModel != viewModel)
                    {
                        if (string.Compare(args.Name, localViewModel.Name, StringComparison.InvariantCulture) == 0)
                        {
                            args.Valid = false;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Adds a trunk set read from outside the personality as a local set, then refreshes the
        /// views and the channel-count binding.
        /// </summary>
        public void ImportP25TrunkSet(TrunkSetViewModel tsetViewModel)
        {
            try
            {
                // The uniqueness handler is attached first, so name checks the set raises from
                // here on are answered against this personality's collections.
                tsetViewModel.IsNameUnique += new EventHandler<ValidStringEventArgs>(this.viewModel_IsNameUnique);

                // Both the enum Type and the TypeOfSet string are set; "TRUNK" is the same text
                // viewModel_IsNameUnique tests for.
                tsetViewModel.Type = SetType.TRUNK;
                tsetViewModel.TypeOfSet = "TRUNK";
                tsetViewModel.Name = tsetViewModel.Name;
                tsetViewModel.ItemsCount = tsetViewModel.ItemsCount;
                // Scope false marks the imported set as local, so LoadPersonalityGlobalSets skips
                // it and never looks for a .trx file for it.
                tsetViewModel.Scope = false;

                // The set is added before the log and the view refresh, so both see it in the
                // collection.
                AddSet(tsetViewModel);

                Logger.Info(Logger.ScreenType.Console, "BaseSetsViewModel",
                    new object[] { "ImportP25TrunkSet(TrunkSetViewModel^ tsetViewModel)", "Trunk Frequency Set ", tsetViewModel.Name, "is added." });

                HandleViews();

                // _count goes up by one for each set imported through this method.
                _count++;

                // The trunk set list view is requested when TrunkSets holds any set; otherwise the
                // null view is published.
                if (TrunkSets.Count > 0)
                {
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_TrunkSetListViewModel);

                    Logger.Info(Logger.ScreenType.Console, "BaseSetsViewModel",
                        new object[] { "ImportP25TrunkSet(TrunkSetViewModel^ tsetViewModel)", "Trunk Frequency Set ", tsetViewModel.Name, "is added." });
                }
                else
                {
                    CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.Enum_NullViewModel);

                    Logger.Info(Logger.ScreenType.Console, "BaseSetsViewModel",
                        new object[] { "ImportP25TrunkSet(TrunkSetViewModel^ tsetViewModel)", "Trunk Frequency Set ", tsetViewModel.Name, "is added." });
                }
                // Raised last, after the add, so bindings re-read IsChannelsCountReached.
                RaisePropertyChanged("IsChannelsCountReached");
            }
            catch (Exception ex)
            {
                // Logged with the method name, then rethrown unchanged.
                Logger.Error(Logger.ScreenType.Console, "BaseSetsViewModel", new object[] { "ImportP25TrunkSet()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        #endregion

        #region Copy Global sets operations

        /// <summary>
        /// This method creates the new copy of the Global sets for a Unit and imports them in the unit's personality.
        /// </summary>
        public void LoadPersonalityGlobalSets()
        {
            try
            {
                // With a null or empty directory the method does nothing at all: no files are
                // read, no Scope changes and no messages are shown.
                if (CommonFunctionalities.DefaultGlobalSetDir != null && CommonFunctionalities.DefaultGlobalSetDir != "")
                {
                    // Stays true through the scans and message boxes and is cleared at the end of
                    // this block.
                    IsUseGlobalOperation = true;
                    // Sets marked global (Scope true) whose file is missing; each is reported and
                    // switched to local.
                    ObservableCollection<object> NonGlobalsets = new ObservableCollection<object>();
                    // Non-editable sets of the types that check IsEditable, listed whatever their
                    // Scope; each is reported and switched to local.
                    ObservableCollection<object> NonImportedGlobalsets = new ObservableCollection<object>();
                    // One serializer instance is reused for every file read in this pass.
                    YAMLPersSerializer serializer = new YAMLPersSerializer();
                    // fullpath is rebuilt for each set before use, so its earlier value never
                    // carries over.
                    string fullpath = "";

                    // Trunk sets: the first of nine per-type passes, each using its own file
                    // extension.
                    for (int iCounter = 0; iCounter < TrunkSets.Count; iCounter++)
                    {
                        // Direct cast: an element that is not a TrunkSetViewModel throws
                        // InvalidCastException, which is logged and rethrown below.
                        TrunkSetViewModel tempSetViewModel = (TrunkSetViewModel)TrunkSets[iCounter];
                        // Only editable trunk sets are reloaded; the rest go to the license
                        // report.
                        if (tempSetViewModel.IsEditable)
                        {
                            if (tempSetViewModel.Scope == true)
                            {
                                // Path is directory, backslash, set name and extension: a
                                // directory "Globals" and a set "North" give "Globals\North.trx".
                                fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".trx");
                                // File.Exists also returns false for an invalid path or an
                                // unreadable location, so those sets are reported as not found
                                // too.
                                if (System.IO.File.Exists(fullpath) == true)
                                {
                                    // The file is deserialized to an object and cast with as, so a
                                    // file holding another type yields null.
                                    object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                    TrunkSetViewModel setViewModel = localSet as TrunkSetViewModel;
                                    // The arguments are the set in the personality, the object
                                    // read from the file and the file path.
                                    CopyTrunkSet(tempSetViewModel, setViewModel, fullpath);
                                    // Disposes the deserialized object once the copy is done when
                                    // it implements IDisposable; with null or a non-disposable
                                    // object the using does nothing.
                                    using (localSet as IDisposable) { }
                                }
                                else
                                    NonGlobalsets.Add(tempSetViewModel);
                            }
                        }
                        else NonImportedGlobalsets.Add(tempSetViewModel);
                    }

                    // Conventional sets have no IsEditable check, so they never reach the license
                    // report.
                    for (int iCounter = 0; iCounter < ConvFreqSetsList.Count; iCounter++)
                    {
                        ConvSetViewModel tempSetViewModel = ConvFreqSetsList[iCounter];
                        if (tempSetViewModel.Scope == true)
                        {
                            fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".cvx");
                            if (System.IO.File.Exists(fullpath) == true)
                            {
                                object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                ConvSetViewModel setViewModel = localSet as ConvSetViewModel;
                                CopyConvSet(tempSetViewModel, setViewModel, fullpath);
                                using (localSet as IDisposable) { }
                            }
                            else
                                NonGlobalsets.Add(tempSetViewModel);
                        }
                    }

                    // P25 group sets use the .pgx extension and the IsEditable gate.
                    for (int iCounter = 0; iCounter < P25GroupSets.Count; iCounter++)
                    {
                        P25GroupSet tempSetViewModel = P25GroupSets[iCounter];
                        if (tempSetViewModel.IsEditable)
                        {
                            if (tempSetViewModel.Scope == true)
                            {
                                fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".pgx");
                                if (System.IO.File.Exists(fullpath) == true)
                                {
                                    object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                    P25GroupSet setViewModel = localSet as P25GroupSet;
                                    CopyP25GroupSet(tempSetViewModel, setViewModel, fullpath);
                                    using (localSet as IDisposable) { }
                                }
                                else
                                    NonGlobalsets.Add(tempSetViewModel);
                            }
                        }
                        else NonImportedGlobalsets.Add(tempSetViewModel);
                    }

                    // EDACS IP group sets use the .eigx extension and the IsEditable gate.
                    for (int iCounter = 0; iCounter < EdacsIpGroupSets.Count; iCounter++)
                    {
                        EdacsIpGroupSet tempSetViewModel = EdacsIpGroupSets[iCounter];
                        if (tempSetViewModel.IsEditable)
                        {
                            if (tempSetViewModel.Scope == true)
                            {
                                fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".eigx");
                                if (System.IO.File.Exists(fullpath) == true)
                                {
                                    object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                    EdacsIpGroupSet setViewModel = localSet as EdacsIpGroupSet;
                                    CopyEdacsIpGroupSet(tempSetViewModel, setViewModel, fullpath);
                                    using (localSet as IDisposable) { }
                                }
                                else
                                    NonGlobalsets.Add(tempSetViewModel);
                            }
                        }
                        else NonImportedGlobalsets.Add(tempSetViewModel);
                    }

                    // P25 conventional sets use .pcx and, like conventional sets, skip the
                    // IsEditable check.
                    for (int iCounter = 0; iCounter < P25ConvSets.Count; iCounter++)
                    {
                        P25ConvSetViewModel tempSetViewModel = (P25ConvSetViewModel)P25ConvSets[iCounter];
                        if (tempSetViewModel.Scope == true)
                        {
                            fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".pcx");
                            if (System.IO.File.Exists(fullpath) == true)
                            {
                                object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                P25ConvSetViewModel setViewModel = localSet as P25ConvSetViewModel;
                                CopyP25ConvSet(tempSetViewModel, setViewModel, fullpath);
                                using (localSet as IDisposable) { }
                            }
                            else
                                NonGlobalsets.Add(tempSetViewModel);
                        }
                    }

                    // IDEN sets use the .dcx extension and the IsEditable gate.
                    for (int iCounter = 0; iCounter < IdenSets.Count; iCounter++)
                    {
                        IdenSetViewModel tempSetViewModel = (IdenSetViewModel)IdenSets[iCounter];
                        if (tempSetViewModel.IsEditable)
                        {
                            if (tempSetViewModel.Scope == true)
                            {
                                fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".dcx");
                                if (System.IO.File.Exists(fullpath) == true)
                                {
                                    object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                    IdenSetViewModel setViewModel = localSet as IdenSetViewModel;
                                    CopyIDENSet(tempSetViewModel, setViewModel, fullpath);
                                    using (localSet as IDisposable) { }
                                }
                                else
                                    NonGlobalsets.Add(tempSetViewModel);
                            }
                        }
                        else NonImportedGlobalsets.Add(tempSetViewModel);
                    }

                    // Individual call sets use the .icx extension and the IsEditable gate.
                    for (int iCounter = 0; iCounter < IndividualCallSets.Count; iCounter++)
                    {
                        IndividualCallSet tempSetViewModel = (IndividualCallSet)IndividualCallSets[iCounter];
                        if (tempSetViewModel.IsEditable)
                        {
                            if (tempSetViewModel.Scope == true)
                            {
                                fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".icx");
                                if (System.IO.File.Exists(fullpath) == true)
                                {
                                    object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                    IndividualCallSet setViewModel = localSet as IndividualCallSet;
                                    CopyICALLSet(tempSetViewModel, setViewModel, fullpath);
                                    using (localSet as IDisposable) { }
                                }
                                else
                                    NonGlobalsets.Add(tempSetViewModel);
                            }
                        }
                        else NonImportedGlobalsets.Add(tempSetViewModel);
                    }

                    // Phone call sets use .phx and have no IsEditable check.
                    for (int iCounter = 0; iCounter < PhoneCallSets.Count; iCounter++)
                    {
                        PhoneCallSet tempSetViewModel = (PhoneCallSet)PhoneCallSets[iCounter];
                        if (tempSetViewModel.Scope == true)
                        {
                            fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".phx");
                            if (System.IO.File.Exists(fullpath) == true)
                            {
                                object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                PhoneCallSet setViewModel = localSet as PhoneCallSet;
                                CopyPCALLSet(tempSetViewModel, setViewModel, fullpath);
                                using (localSet as IDisposable) { }
                            }
                            else
                                NonGlobalsets.Add(tempSetViewModel);
                        }
                    }

                    // EDACS group sets use the .egx extension and the IsEditable gate.
                    for (int iCounter = 0; iCounter < EDACSGroupSets.Count; iCounter++)
                    {
                        EDACSGroupSet tempSetViewModel = EDACSGroupSets[iCounter];
                        if (tempSetViewModel.IsEditable)
                        {
                            if (tempSetViewModel.Scope == true)
                            {
                                fullpath = string.Concat(string.Concat(string.Concat(CommonFunctionalities.DefaultGlobalSetDir, "\\"), tempSetViewModel.Name), ".egx");
                                if (System.IO.File.Exists(fullpath) == true)
                                {
                                    object localSet = serializer.GlobalSetYAMLDeSerialization(fullpath);
                                    EDACSGroupSet setViewModel = localSet as EDACSGroupSet;
                                    CopyEDACSGroupSet(tempSetViewModel, setViewModel, fullpath);
                                    using (localSet as IDisposable) { }
                                }
                                else
                                    NonGlobalsets.Add(tempSetViewModel);
                            }
                        }
                        else NonImportedGlobalsets.Add(tempSetViewModel);
                    }
                    // Builds one message listing missing global files, one line per set type that
                    // had any.
                    if (NonGlobalsets.Count > 0)
                    {
                        StringBuilder tempString = new StringBuilder();
                        tempString.AppendLine("The following Global sets are not found; using Local copy for each: ");
                        // Each type's name list starts null; in C# null plus a string gives that
                        // string, so the first name needs no special case.
                        string tempCVPSet=null;
                        string tempIGSSet = null;
                        string tempIDENSet = null;
                        string tempP25GSSet = null;
                        string tempEGISet = null;
                        string tempIndiSet = null;
                        string tempPSet = null;
                        string tempTHSet = null;
                        string tempEDSet = null;
                        // Each entry is cast to BaseSetViewModel to read Type, Name and Scope
                        // whatever its concrete set class.
                        foreach (BaseSetViewModel setModel in NonGlobalsets)
                        {
                            // Scope is set to false before listing, so the set is local from now
                            // on and the next call will not look for its file.
                            setModel.Scope = false;
                            // Names are grouped by Type; an entry whose Type matches no branch
                            // still has its Scope cleared but is not named in the message.
                            if (setModel.Type == SetType.TRUNK)
                                tempTHSet = tempTHSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.CONV)
                                tempCVPSet = tempCVPSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.P25CONV)
                                tempIGSSet = tempIGSSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.P25GROUP)
                                tempP25GSSet = tempP25GSSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.EAGROUP)
                                tempEGISet = tempEGISet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.IDEN)
                                tempIDENSet = tempIDENSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.ICALL)
                                tempIndiSet = tempIndiSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.PHONE)
                                tempPSet = tempPSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.EGROUP)
                                tempEDSet = tempEDSet + setModel.Name + ", ";
                        }
                        // Remove drops the trailing ", ": "A, B, " becomes "A, B".
                        if (!string.IsNullOrEmpty(tempCVPSet))
                        {
                            tempCVPSet = tempCVPSet.Remove(tempCVPSet.Length - 2);
                            // Lines come out in this fixed type order, not in the order the
                            // collections were scanned.
                            tempString.AppendLine("Global Conventional Set - " + tempCVPSet);
                        }
                        if (!string.IsNullOrEmpty(tempIGSSet))
                        {
                            tempIGSSet = tempIGSSet.Remove(tempIGSSet.Length - 2);
                            tempString.AppendLine("Global P25 Conventional Set - " + tempIGSSet);
                        }
                        if (!string.IsNullOrEmpty(tempIDENSet))
                        {
                            tempIDENSet = tempIDENSet.Remove(tempIDENSet.Length - 2);
                            tempString.AppendLine("Global IDEN Set - " + tempIDENSet);
                        }
                        if (!string.IsNullOrEmpty(tempP25GSSet))
                        {
                            tempP25GSSet = tempP25GSSet.Remove(tempP25GSSet.Length - 2);
                            tempString.AppendLine("Global P25 Group Set - " + tempP25GSSet);
                        }
                        if (!string.IsNullOrEmpty(tempEGISet))
                        {
                            tempEGISet = tempEGISet.Remove(tempEGISet.Length - 2);
                            // SetType.EAGROUP is shown as the Edacs Ip group line and
                            // SetType.EGROUP as the EDACS group line further down.
                            tempString.AppendLine("Global Edacs Ip Group Set - " + tempEGISet);
                        }
                        if (!string.IsNullOrEmpty(tempIndiSet))
                        {
                            tempIndiSet = tempIndiSet.Remove(tempIndiSet.Length - 2);
                            tempString.AppendLine("Global Individual Call Set - " + tempIndiSet);
                        }
                        if (!string.IsNullOrEmpty(tempPSet))
                        {
                            tempPSet = tempPSet.Remove(tempPSet.Length - 2);
                            tempString.AppendLine("Global Phone Call Set - " + tempPSet);
                        }
                        if (!string.IsNullOrEmpty(tempTHSet))
                        {
                            tempTHSet = tempTHSet.Remove(tempTHSet.Length - 2);
                            // Trunk sets appear under the "Global Trunk Call Set" label.
                            tempString.AppendLine("Global Trunk Call Set - " + tempTHSet);
                        }
                        if (!string.IsNullOrEmpty(tempEDSet))
                        {
                            tempEDSet = tempEDSet.Remove(tempEDSet.Length - 2);
                            tempString.AppendLine("Global EDACS Group Set - " + tempEDSet);
                        }
                        // One message box covers all missing files, shown only when at least one
                        // was missing.
                        RPMMessageBox.Show(tempString.ToString());
                    }

                    // Builds a second message for the non-editable sets, with the same grouping
                    // and trailing-separator trimming as the first.
                    if (NonImportedGlobalsets.Count > 0)
                    {
                        StringBuilder tempString = new StringBuilder();
                        tempString.AppendLine("License restrictions prevent the following sets from being imported; using Local copy for each:");

                        string tempCVPSet = null;
                        string tempIGSSet = null;
                        string tempIDENSet = null;
                        string tempP25GSSet = null;
                        string tempEGISet = null;
                        string tempIndiSet = null;
                        string tempPSet = null;
                        string tempTHSet = null;
                        string tempEDSet = null;
                        foreach (BaseSetViewModel setModel in NonImportedGlobalsets)
                        {
                            // Scope is cleared here too, so a non-editable set stays local after
                            // this call.
                            setModel.Scope = false;
                            if (setModel.Type == SetType.TRUNK)
                                tempTHSet = tempTHSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.CONV)
                                tempCVPSet = tempCVPSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.P25CONV)
                                tempIGSSet = tempIGSSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.P25GROUP)
                                tempP25GSSet = tempP25GSSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.EAGROUP)
                                tempEGISet = tempEGISet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.IDEN)
                                tempIDENSet = tempIDENSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.ICALL)
                                tempIndiSet = tempIndiSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.PHONE)
                                tempPSet = tempPSet + setModel.Name + ", ";
                            else if (setModel.Type == SetType.EGROUP)
                                tempEDSet = tempEDSet + setModel.Name + ", ";
                        }
                        if (!string.IsNullOrEmpty(tempCVPSet))
                        {
                            // Same trimming as above: "X, " becomes "X".
                            tempCVPSet = tempCVPSet.Remove(tempCVPSet.Length - 2);
                            tempString.AppendLine("Global Conventional Set - " + tempCVPSet);
                        }
                        if (!string.IsNullOrEmpty(tempIGSSet))
                        {
                            tempIGSSet = tempIGSSet.Remove(tempIGSSet.Length - 2);
                            tempString.AppendLine("Global P25 Conventional Set - " + tempIGSSet);
                        }
                        if (!string.IsNullOrEmpty(tempIDENSet))
                        {
                            tempIDENSet = tempIDENSet.Remove(tempIDENSet.Length - 2);
                            tempString.AppendLine("Global IDEN Set - " + tempIDENSet);
                        }
                        if (!string.IsNullOrEmpty(tempP25GSSet))
                        {
                            tempP25GSSet = tempP25GSSet.Remove(tempP25GSSet.Length - 2);
                            tempString.AppendLine("Global P25 Group Set - " + tempP25GSSet);
                        }
                        if (!string.IsNullOrEmpty(tempEGISet))
                        {
                            tempEGISet = tempEGISet.Remove(tempEGISet.Length - 2);
                            tempString.AppendLine("Global Edacs Ip Group Set - " + tempEGISet);
                        }
                        if (!string.IsNullOrEmpty(tempIndiSet))
                        {
                            tempIndiSet = tempIndiSet.Remove(tempIndiSet.Length - 2);
                            tempString.AppendLine("Global Individual Call Set - " + tempIndiSet);
                        }
                        if (!string.IsNullOrEmpty(tempPSet))
                        {
                            tempPSet = tempPSet.Remove(tempPSet.Length - 2);
                            tempString.AppendLine("Global Phone Call Set - " + tempPSet);
                        }
                        if (!string.IsNullOrEmpty(tempTHSet))
                        {
                            tempTHSet = tempTHSet.Remove(tempTHSet.Length - 2);
                            tempString.AppendLine("Global Trunk Call Set - " + tempTHSet);
                        }
                        if (!string.IsNullOrEmpty(tempEDSet))
                        {
                            tempEDSet = tempEDSet.Remove(tempEDSet.Length - 2);
                            tempString.AppendLine("Global EDACS Group Set - " + tempEDSet);
                        }

                        // Shown after the missing-file box, so both boxes can appear one after the
                        // other in one call.
                        RPMMessageBox.Show(tempString.ToString());
                    }
                    // Reached only when the scans and both reports finish without throwing.
                    IsUseGlobalOperation = false;

                }
            }
            catch(Exception ex)
            {
                // Logged with the method name; the exception is rethrown to the caller.
                Logger.Error(Logger.ScreenType.Console, "BaseSetsViewModel", new object[] { "LoadPersonalityGlobalSets()", ex.Message, ex.StackTrace });
                throw;
            }
        }
        #endregion
    }
}
