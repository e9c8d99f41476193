/*
 * Saves, reverts and classifies the global sets a user has selected in this view model.
 * SaveGlobalSets and CancelGlobalSets walk the shared _selectedSets collection and act only on
 * sets whose IsEdited flag is set. Each reports how many it handled in a message box and then
 * empties the collection. SaveGlobalSet picks a file extension from the set's Type and writes the
 * set as YAML into CommonFunctionalities.DefaultGlobalSetDir, leaving IsEdited false only for a
 * written set, and SaveGlobalSets reads that flag back to count successes.
 * FindGlobalLocalOperation checks the Scope of the selected sets of one type and raises flags
 * telling whether the selection holds global sets, local sets or both.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// Keeps the given collection in the modelColl field and runs AsyncMakeGlobalOfDuplicate
        /// with that same collection as its argument, through the application's UI dispatcher.
        /// </summary>
        public void MakeGlobalOfDuplicate(ObservableCollection<Object> modelColl)
        {
            this.modelColl = modelColl;
            // Dispatcher.Invoke is synchronous, so this call blocks until
            // AsyncMakeGlobalOfDuplicate has run on the dispatcher thread at Normal priority; the
            // delegate's parameter type must match the ObservableCollection<object> argument
            // passed here.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<ObservableCollection<object>>(AsyncMakeGlobalOfDuplicate), modelColl);
        }

        /// <summary>
        /// To find Global,Local and Mixed selection
        /// </summary>
        public void FindGlobalLocalOperation(SetType setType)
        {
            try
            {
                // Trace entry; any failure later in the method reaches the catch block below,
                // which logs it under this same method name.
                Logger.TraceEnterMethod(Logger.ScreenType.Motorola, typeof(BaseSetsViewModel).Name, "FindGlobalLocalOperation()");
                // These three fields are cleared at the start of every call, before any selection
                // is examined.
                _selection_only_make_global = false;
                _selection_only_make_local = false;
                _selection_mixed_global_local = false;
                IViewModelBase viewModel = CurrentPersonalityModel.GetActivePage();
                // Only the selection collection that belongs to the given set type is examined.
                // Each case that has a collection runs the same scan, differing only in the
                // collection read and the type each item is cast to.
                switch (setType)
                {
                    case SetType.CONV:
                    // A null or empty selection sets none of the flags for this type.
                    if (SelectedConvSets != null && SelectedConvSets.Count > 0)
                    {
                        foreach (var item in SelectedConvSets)
                        {
                            // Scope true counts the item as global and false as local. An item
                            // that is not a ConvSetViewModel makes the cast throw
                            // InvalidCastException, which is logged and rethrown by the catch
                            // block.
                            if (((ConvSetViewModel)item).Scope)
                            {
                                // Inside this method the three selection properties are only ever
                                // set to true, never back to false.
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            // The scan stops at the first point where both kinds have been seen.
                            // For example, with a selection of global, local, global, the first
                            // item sets the global flag, the second sets the local flag and the
                            // mixed flag and breaks, and the third item is never read.
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                    // Same scan over the EDACS group selection, with each item cast to
                    // EDACSGroupSet.
                    case SetType.EGROUP:
                    if (SelectedEdacsGroupSets != null && SelectedEdacsGroupSets.Count > 0)
                    {
                        foreach (var item in SelectedEdacsGroupSets)
                        {
                            if (((EDACSGroupSet)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                    // Same scan over the phone call selection, with each item cast to
                    // PhoneCallSet.
                    case SetType.PHONE:
                    if (SelectedPhoneCallSets != null && SelectedPhoneCallSets.Count > 0)
                    {
                        foreach (var item in SelectedPhoneCallSets)
                        {
                            if (((PhoneCallSet)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                    // Same scan over the individual call selection, with each item cast to
                    // IndividualCallSet.
                    case SetType.ICALL:
                    if (SelectedIndividualCallSets != null && SelectedIndividualCallSets.Count > 0)
                    {
                        foreach (var item in SelectedIndividualCallSets)
                        {
                            if (((IndividualCallSet)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                    // For P1Rx, Network and NxdnNetwork no selection is read, so only the three
                    // cleared fields change.
                    case SetType.P1Rx:
                            break;
                    case SetType.Network:
                            break;
                    case SetType.NxdnNetwork:
                            break;
                    // Same scan over the P25 conventional selection, with each item cast to
                    // P25ConvSetViewModel.
                    case SetType.P25CONV:
                    if (SelectedP25ConvSets != null && SelectedP25ConvSets.Count > 0)
                    {
                        foreach (var item in SelectedP25ConvSets)
                        {
                            if (((P25ConvSetViewModel)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                    // Same scan over the P25 group selection, with each item cast to P25GroupSet.
                    case SetType.P25GROUP:
                    if (SelectedP25GroupSets != null && SelectedP25GroupSets.Count > 0)
                    {
                        foreach (var item in SelectedP25GroupSets)
                        {
                            if (((P25GroupSet)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                    // Same scan over the EDACS IP group selection, with each item cast to
                    // EdacsIpGroupSet.
                    case SetType.EAGROUP:
                    if (SelectedEdacsIpGroupSets != null && SelectedEdacsIpGroupSets.Count > 0)
                    {
                        foreach (var item in SelectedEdacsIpGroupSets)
                        {
                            if (((EdacsIpGroupSet)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                        break;
                    // Lineardeckmap, like P1Rx, reads no selection and sets no flag.
                    case SetType.Lineardeckmap:
                        break;
                    // Same scan over the Dcm selection, with each item cast to IdenSetViewModel.
                    case SetType.Dcm:
                    if (SelectedIdenSets != null && SelectedIdenSets.Count > 0)
                    {
                        foreach (var item in SelectedIdenSets)
                        {
                            if (((IdenSetViewModel)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                    // Same scan over the trunk selection, with each item cast to
                    // TrunkSetViewModel.
                    case SetType.TRUNK:
                    if (SelectedTrunkSets != null && SelectedTrunkSets.Count > 0)
                    {
                        foreach (var item in SelectedTrunkSets)
                        {
                            if (((TrunkSetViewModel)item).Scope)
                            {
                                IsMakeGlobalSelection = true;
                            }
                            else
                            {
                                IsMakeLocalSelection = true;
                            }
                            if (IsMakeGlobalSelection && IsMakeLocalSelection)
                            {
                                IsMakeGlobalLocalSelection = true;
                                break;
                            }
                        }
                    }
                            break;
                }

                Logger.TraceExitMethod(Logger.ScreenType.Motorola, typeof(BaseSetsViewModel).Name, "MakeGlobal()");
            }
            catch (Exception ex)
            {
                // The exception is logged with its message and stack trace and then rethrown with
                // a bare throw, so callers receive the original exception with its stack trace
                // intact.
                Logger.Error(Logger.ScreenType.Motorola, typeof(BaseSetsViewModel).Name, "FindGlobalLocalOperation()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Finish the edit and Save the GlobalSet
        /// Method to Save Global Sets from Radio Personality Document Tree
        /// </summary>
        public void SaveGlobalSets()
        {
            try
            {
                // The local variable refers to the same collection object as the field; it is not
                // a copy of the items, so the loop and the Clear below work on the one shared
                // collection.
                ObservableCollection<object> selectedSets = this._selectedSets;
                if (selectedSets != null && selectedSets.Count > 0)
                {
                    int savedsetCount = 0;
                    // The bar shown here covers the whole loop. SaveGlobalSet also calls
                    // StopProgressbar at its end, once for every edited set it is given.
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    foreach (var set in _selectedSets)
                    {

                        // Every item must be a BaseSetViewModel or the cast throws. Sets that are
                        // not edited are skipped and are neither written nor counted.
                        if (((BaseSetViewModel)set).IsEdited)
                        {
                            // SaveGlobalSet returns nothing. Success is read back from the
                            // IsEdited flag, which it leaves cleared only when the file was
                            // written.
                            this.SaveGlobalSet(set);
                            if (!((BaseSetViewModel)set).IsEdited)
                                savedsetCount++;
                        }

                    }
                    ProgressBar.StopProgressbar();
                    // The count includes only edited sets that SaveGlobalSet left no longer marked
                    // as edited. The dialog appears only when this count is at least one, and the
                    // wording changes for one versus many.
                    if (savedsetCount > 0)
                    {
                        string dialogMessage = "";
                        // For example, three selected sets where two are edited and one of those
                        // writes fail give a count of 1, so the singular wording is used.
                        if (savedsetCount == 1)
                            dialogMessage = " File saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        else
                            dialogMessage = " Files are saved successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        RPMMessageBox.Show(dialogMessage, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // The selection is emptied whenever it was non-empty, even if no set was
                    // saved. If any save throws, this line is not reached and the selection is
                    // kept.
                    _selectedSets.Clear();
                }

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Motorola, typeof(BaseSetsViewModel).Name, "SaveGlobalSets()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Save Global Set File using YamlPerstSerializer
        /// </summary>
        public void SaveGlobalSet(object @object)
        {
            try
            {
                // The argument must be a BaseSetViewModel, because its Type selects the case
                // below, and each case then casts it again to its concrete class.
                SetType type = ((BaseSetViewModel)@object).Type;
                // The flag stays false while the set is written and is set back to true at the
                // end. An exception skips that reset and leaves it false.
                _isToShowLoadingProgessBar = false;
                // filepath stays null for the types that write nothing and for sets skipped by the
                // directory and name check.
                string filepath = null;
                switch (type)
                {
                    case SetType.CONV:
                        // The as cast gives null if the object's class does not match its Type,
                        // and reading Name on null then throws NullReferenceException, which the
                        // catch block logs and rethrows.
                        ConvSetViewModel convSet = @object as ConvSetViewModel;
                        // An empty global set directory or an empty set name writes nothing and
                        // leaves IsEdited as it was, so SaveGlobalSets does not count the set.
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(convSet.Name))
                        {
                            // The path is the directory, a backslash, the set name and a fixed
                            // extension for the type; for example a directory "Sets" and name
                            // "Alpha" give "Sets\Alpha.cvx". A file already at that path is passed
                            // to the serializer with the same path.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + convSet.Name + ".cvx";
                            // The date and time are formatted in the current culture's short
                            // formats and joined by two spaces.
                            convSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            // For this type, and for EdacsGroup, P25Conv, P25Group, EdacsIp, Dcm
                            // and Trunk, IsEdited is cleared before serializing, so the file holds
                            // it cleared. A write that returns false marks the set edited again.
                            convSet.IsEdited = false;
                            // Each save creates its own serializer instance, so no serializer
                            // state is kept between saves.
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(convSet, filepath, false))
                            { 
                            // The timestamp is read from the file system after the write, so it is
                            // the file's own last write time rather than the ModifiedDate string
                            // set above.
                            convSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                            }
                            else
                            {
                                convSet.IsEdited = true;
                            }
                        }
                        break;
                    case SetType.EGROUP:
                        EDACSGroupSet edacsGrpSet = @object as EDACSGroupSet;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(edacsGrpSet.Name))
                        {
                            // EDACS group sets are written with the .egx extension, following the
                            // same steps as the CONV case.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsGrpSet.Name + ".egx";
                            edacsGrpSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            // The flag is cleared before the write. If the serializer throws
                            // rather than returning false, the flag stays cleared and the
                            // exception propagates.
                            edacsGrpSet.IsEdited = false;
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(edacsGrpSet, filepath, false))
                            {
                                edacsGrpSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                            }
                            else
                            {
                                edacsGrpSet.IsEdited = true;
                            }
                        }
                        break;
                    case SetType.PHONE:
                        PhoneCallSet phoneSet = @object as PhoneCallSet;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(phoneSet.Name))
                        {
                            // Phone call sets are written with the .phx extension.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + phoneSet.Name + ".phx";
                            // For Phone and IndivCall sets, IsEdited is cleared only when the
                            // serializer call succeeds. If it fails or throws, the set stays
                            // marked as edited.
                            phoneSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(phoneSet, filepath, false))
                            {
                                // The timestamp is read before the flag is cleared, so if reading
                                // it throws, the set stays marked as edited.
                                phoneSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                                phoneSet.IsEdited = false;
                            }
                        }
                        break;
                    case SetType.ICALL:
                        IndividualCallSet indSet = @object as IndividualCallSet;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(indSet.Name))
                        {
                            // Individual call sets are written with the .icx extension, and the
                            // flag is handled as for phone sets.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + indSet.Name + ".icx";
                            indSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(indSet, filepath, false))
                            {
                                indSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                                indSet.IsEdited = false;
                            }
                        }
                        break;
                    // P1Rx, Network, NxdnNetwork and Lineardeckmap sets are not written by this
                    // method, so they stay edited and SaveGlobalSets does not count them as saved.
                    case SetType.P1Rx:
                        break;
                    case SetType.Network:
                        break;
                    case SetType.NxdnNetwork:
                        break;
                    case SetType.P25CONV:
                        P25ConvSetViewModel p25ConvSet = @object as P25ConvSetViewModel;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(p25ConvSet.Name))
                        {
                            // P25 conventional sets are written with the .pcx extension.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25ConvSet.Name + ".pcx";
                            p25ConvSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            p25ConvSet.IsEdited = false;
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(p25ConvSet, filepath, false))
                            {
                                p25ConvSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                            }
                            else
                            {
                                p25ConvSet.IsEdited = true;
                            }
                        }
                        break;
                    case SetType.P25GROUP:
                        P25GroupSet p25GroupSet = @object as P25GroupSet;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(p25GroupSet.Name))
                        {
                            // P25 group sets are written with the .pgx extension.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25GroupSet.Name + ".pgx";
                            p25GroupSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            p25GroupSet.IsEdited = false;
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(p25GroupSet, filepath, false))
                            {
                                p25GroupSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                            }
                            else
                            {
                                p25GroupSet.IsEdited = true;
                            }
                        }
                        break;
                    case SetType.EAGROUP:
                        EdacsIpGroupSet edacsIpGroupSet = @object as EdacsIpGroupSet;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(edacsIpGroupSet.Name))
                        {
                            // EDACS IP group sets are written with the four-letter .eigx
                            // extension.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsIpGroupSet.Name + ".eigx";
                            edacsIpGroupSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            edacsIpGroupSet.IsEdited = false;
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(edacsIpGroupSet, filepath, false))
                            {
                                edacsIpGroupSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                            }
                            else
                            {
                                edacsIpGroupSet.IsEdited = true;
                            }
                        }
                        break;
                    case SetType.Lineardeckmap:
                        break;
                    case SetType.Dcm:
                        IdenSetViewModel idenSet = @object as IdenSetViewModel;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(idenSet.Name))
                        {
                            // Sets of type Dcm are cast to IdenSetViewModel and written with the
                            // .dcx extension.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + idenSet.Name + ".dcx";
                            idenSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            idenSet.IsEdited = false;
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(idenSet, filepath, false))
                            {
                                idenSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                            }
                            else
                            {
                                idenSet.IsEdited = true;
                            }
                        }
                        break;
                    case SetType.TRUNK:
                        TrunkSetViewModel trunkSet = @object as TrunkSetViewModel;
                        if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !String.IsNullOrEmpty(trunkSet.Name))
                        {
                            // Trunk sets are written with the .trx extension.
                            filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + trunkSet.Name + ".trx";
                            trunkSet.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
                            trunkSet.IsEdited = false;
                            YAMLPersSerializer _ypSerializer = new YAMLPersSerializer();
                            if (_ypSerializer.GlobalSetYAMLSerialization(trunkSet, filepath, false))
                            {
                                trunkSet.GsFileDateTime = File.GetLastWriteTime(filepath);
                            }
                            else
                            {
                                trunkSet.IsEdited = true;
                            }
                        }
                        break;
                }
                // The bar is stopped after every type, including those that write nothing, but
                // only when no exception was thrown.
                ProgressBar.StopProgressbar();
                _isToShowLoadingProgessBar = true;
            }
            catch (Exception ex)
            {
                // Failures from the casts, the serializer or the file timestamp are logged here
                // and rethrown to SaveGlobalSets, which logs them again under its own name.
                Logger.Error(Logger.ScreenType.Motorola, typeof(BaseSetsViewModel).Name, "SaveGlobalSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Cancel Global Sets from Radio Personality Document Tree
        /// </summary>
        public void CancelGlobalSets()
        {
            try
            {
                // The local variable and the field refer to the same collection, so the null and
                // count checks apply to the one iterated below.
                ObservableCollection<object> selectedSets = this._selectedSets;
                if (selectedSets != null && selectedSets.Count > 0)
                {
                    int cancelledSetCount = 0;
                    // The bar covers the whole loop and is stopped once after it.
                    ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
                    foreach (var set in _selectedSets)
                    {
                        // Only edited sets are handed to CancelGlobalSet. Unedited sets are
                        // skipped and not counted.
                        if (((BaseSetViewModel)set).IsEdited)
                        {
                            this.CancelGlobalSet(set);
                            // Every edited set is counted once CancelGlobalSet returns, with no
                            // check of its flag afterwards, unlike SaveGlobalSets, which counts
                            // only sets that SaveGlobalSet left no longer edited.
                            cancelledSetCount++;
                        }
                    }
                    ProgressBar.StopProgressbar();
                    // Raised once after the loop rather than once for each set, so views bound to
                    // SetCollection are told to re-read it a single time.
                    RaisePropertyChanged("SetCollection");
                    if (cancelledSetCount > 0)
                    {
                        string dialogMessage = "";
                        // For example, two edited sets among the selection give a count of 2 and
                        // the plural wording. When no set was edited, no dialog is shown.
                        if (cancelledSetCount == 1)
                            dialogMessage = " File reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        else
                            dialogMessage = " Files are reverted successfully " + "at\n" + CommonFunctionalities.DefaultGlobalSetDir;
                        RPMMessageBox.Show(dialogMessage, "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    // The selection is emptied after a non-empty run whether or not any set was
                    // reverted. An exception from CancelGlobalSet skips this and leaves the
                    // selection in place.
                    _selectedSets.Clear();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its message and stack trace under this method's
                // name and then rethrown unchanged to the caller.
                Logger.Error(Logger.ScreenType.Motorola, typeof(BaseSetsViewModel).Name, "CancelGlobalSets()", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
