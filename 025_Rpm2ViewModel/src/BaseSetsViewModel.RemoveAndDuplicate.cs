/*
 * Removes and duplicates the radio configuration sets shown in the base sets grids: the combined
 * "SETS" grid and the "TRUNKSET" grid. OnRemove filters the selection and asks for confirmation.
 * It then removes editable sets through RemoveSet and lists the ones it kept in a message box.
 * OnDuplicate checks per-type count limits against the current personality model, runs
 * AsyncDuplicateSets on a worker thread and runs AsyncDuplicateEnd on the UI thread. The field
 * modelColl is filled by the worker and read by the continuation, so that copies of global sets
 * can be made global once all copies exist. AddSet keeps _setsCollection and the per-type lists in
 * step, and generate_UniqueName builds prefixed names from the sets already in the model.
 */
using RPM2_Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using RPM2_Utilities;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;
using static RPM2_Utilities.Translator;


namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// Handles the remove command for the grid named by gridName. Only "SETS" and "TRUNKSET"
        /// remove anything; for any other value the method only raises the SetCollection
        /// notification. Any exception is logged with this screen and method name and then rethrown
        /// to the caller.
        /// </summary>
        public void OnRemove(object gridName)
        {
            try
            {

                // The "as string" cast turns a parameter that is not a string into null, so such a
                // parameter matches neither branch and falls through to the final notification.
                if ((gridName as string) == "SETS")
                {
                    if (_selectedSets != null && _selectedSets.Count > 0)
                    {
                        // Sets collected here are the only ones that reach the confirmation dialog
                        // and the deletion loop.
                        ObservableCollection<object> setCollection;
                        setCollection = new ObservableCollection<object>();

                        // Builds a comma-separated list of trunk set names that cannot be deleted,
                        // for example "T1, T2, T3".
                        StringBuilder setNames = new StringBuilder();
                        // Trunk sets held back because other sets refer to them; they are dropped
                        // from the selection after the scan.
                        ObservableCollection<object> travRefOthrSets = new ObservableCollection<object>();
                        // On a personality page, trunk sets that other sets refer to are held
                        // back. On the global page the whole selection goes on unfiltered.
                        if (IsGlobalPage == false)
                        {
                            for (int i = 0; i < _selectedSets.Count; i++)
                            {
                                var obj = _selectedSets[i];
                                if (((BaseSetViewModel)obj).Type == SetType.TRUNK)
                                {
                                    var trunkSet = obj as TrunkSetViewModel;
                                    bool trunkSetesReferenceinOtherSets = false;
                                    // Only trunk sets are checked for references; every other type
                                    // passes straight into setCollection.
                                    trunkSetesReferenceinOtherSets = IsTrunkSetReferencedInOther(trunkSet);
                                    if (trunkSetesReferenceinOtherSets)
                                    {
                                        // The first name is appended without a separator and each
                                        // later one is preceded by ", ", so the list never starts
                                        // with a comma.
                                        if (setNames.Length == 0)
                                        {
                                            setNames.Append(trunkSet.Name);
                                        }
                                        else
                                        {
                                            setNames.Append(", " + trunkSet.Name);
                                        }

                                        travRefOthrSets.Add(trunkSet);
                                    }
                                    else
                                    {
                                        setCollection.Add(obj);
                                    }
                                }
                                else
                                {
                                    setCollection.Add(obj);
                                }
                            }
                            if (setNames.Length > 0)
                            {
                                // The translated text is a format string whose {0} placeholder
                                // receives the collected names.
                                RPMMessageBox.Show(string.Format(Translate.Translate("SetDeleteRestrictMsg").ToString(), setNames.ToString()), "Delete Global Set", MessageBoxButton.OK);
                            }
                            // Held-back trunk sets are taken out of SelectedSets so that they stay
                            // out of the selection after the warning.
                            foreach (TrunkSetViewModel item in travRefOthrSets)
                            {
                                SelectedSets.Remove(item);
                            }
                        }
                        else
                        {
                            // Here setCollection is the SelectedSets collection itself, not a
                            // copy, so the deletion loop walks that same collection.
                            setCollection = SelectedSets;
                        }
                        // When every selected set was held back, nothing else happens and no
                        // confirmation is asked.
                        if (setCollection.Count > 0)
                        {
                            if (DeleteConfirmationDialogHandle())
                            {
                                // Stays null until a set that cannot be deleted is met, so it also
                                // decides whether the closing report is shown.
                                StringBuilder lst = null;
                                ProgressBar.ShowProgressBar("Deleting Selected Set(s)");
                                for (int i = 0; i < setCollection.Count; i++)
                                {
                                    var obj = setCollection[i];
                                    // Each branch casts to the view model class for that Type. A
                                    // set whose class does not match its Type raises
                                    // InvalidCastException, which the catch block logs and
                                    // rethrows.
                                    if (((BaseSetViewModel)obj).Type == SetType.TRUNK)
                                    {
                                        if (((TrunkSetViewModel)obj).IsEditable)
                                        {
                                            RemoveSet(obj);
                                        }
                                        else
                                        {
                                            if (lst == null)
                                            {
                                                lst = new StringBuilder();
                                            }

                                            // Each entry begins with "\n" and AppendLine adds
                                            // another line break, so entries end up separated by
                                            // blank lines.
                                            lst.AppendLine(string.Format("\nSet Name - {0}", ((BaseSetViewModel)obj).Name));
                                        }
                                    }
                                    else if (((BaseSetViewModel)obj).Type == SetType.IDEN)
                                    {
                                        if (((IdenSetViewModel)obj).IsEditable)
                                        {
                                            RemoveSet(obj);
                                        }
                                        else
                                        {
                                            if (lst == null)
                                            {
                                                lst = new StringBuilder();
                                            }
                                            lst.AppendLine(string.Format("\nSet Name - {0}", ((BaseSetViewModel)obj).Name));
                                        }
                                    }
                                    else if (((BaseSetViewModel)obj).Type == SetType.ICALL)
                                    {
                                        // An individual call set is deleted only when the set and
                                        // every IndividualCall in it are editable. An empty call
                                        // list leaves the flag true, and the first call that is
                                        // not editable ends the scan.
                                        bool isEditable = true;

                                        foreach (IndividualCall item in ((IndividualCallSet)obj).IndividualCalls)
                                        {
                                            if (item.IsEditable == false)
                                            {
                                                isEditable = false;
                                                break;
                                            }
                                        }

                                        if (((IndividualCallSet)obj).IsEditable && isEditable)
                                        {
                                            RemoveSet(obj);
                                        }
                                        else
                                        {
                                            if (lst == null)
                                            {
                                                lst = new StringBuilder();
                                            }
                                            lst.AppendLine(string.Format("\nSet Name - {0}", ((BaseSetViewModel)obj).Name));
                                        }

                                    }
                                    else if (((BaseSetViewModel)obj).Type == SetType.P25GROUP)
                                    {
                                        // For an editable P25 group set, the code looks for a P25
                                        // conventional set with Scope set whose selected group set
                                        // has the same Name. The match is by name, not by
                                        // reference.
                                        if (((P25GroupSet)obj).IsEditable)
                                        {
                                            bool p25GSetAssociatedWithP25Convcoll = false;
                                            string p25GroupSetName = "";
                                            foreach (var item in _p25ConvSets)
                                            {
                                                if (obj != null && item != null && ((P25ConvSetViewModel)item).SelectedP25GroupSet != null)
                                                {
                                                    if ((((P25GroupSet)obj).Name == ((P25ConvSetViewModel)item).SelectedP25GroupSet.Name && ((P25ConvSetViewModel)item).Scope))
                                                    {
                                                        p25GSetAssociatedWithP25Convcoll = true;
                                                        p25GroupSetName = ((P25GroupSet)obj).Name;
                                                        break;
                                                    }
                                                }
                                            }
                                            // On a personality page a matching set triggers a
                                            // Yes/No question. With No, nothing changes, the set
                                            // stays and it is not added to the report. On the
                                            // global page, or when no conventional set matches,
                                            // the group set is removed at once.
                                            if (p25GSetAssociatedWithP25Convcoll && !this.IsGlobalPage)
                                            {
                                                var res = MessageBoxResult.None;
                                                res = RPMMessageBox.Show(p25GroupSetName + " is mapped in P25 Conventional Frequency Set(s). Deleting " + p25GroupSetName + " will change the referred global set as local set. Would you like to continue? ", "Global/Local?", MessageBoxButton.YesNo);
                                                if (res == MessageBoxResult.Yes)
                                                {
                                                    // The second pass repeats the same name and Scope
                                                    // test. This way every matching conventional set is
                                                    // cleared, not only the first one found by the
                                                    // earlier scan.
                                                    foreach (var item in _p25ConvSets)
                                                    {
                                                        if (obj != null && item != null && ((P25ConvSetViewModel)item).SelectedP25GroupSet != null)
                                                        {
                                                            if ((((P25GroupSet)obj).Name == ((P25ConvSetViewModel)item).SelectedP25GroupSet.Name && ((P25ConvSetViewModel)item).Scope))
                                                            {
                                                                ((P25ConvSetViewModel)item).Scope = false;
                                                            }
                                                        }
                                                    }
                                                    RemoveSet(obj);
                                                }
                                            }
                                            else
                                                RemoveSet(obj);
                                        }
                                        else
                                        {
                                            if (lst == null)
                                            {
                                                lst = new StringBuilder();
                                            }
                                            lst.AppendLine(string.Format("\nSet Name - {0}", ((BaseSetViewModel)obj).Name));
                                        }
                                    }
                                    else if (((BaseSetViewModel)obj).Type == SetType.EAGROUP)
                                    {
                                        if (((EdacsIpGroupSet)obj).IsEditable)
                                        {
                                            RemoveSet(obj);
                                        }
                                        else
                                        {
                                            if (lst == null)
                                            {
                                                lst = new StringBuilder();
                                            }
                                            lst.AppendLine(string.Format("\nSet Name - {0}", ((BaseSetViewModel)obj).Name));
                                        }
                                    }
                                    else if (((BaseSetViewModel)obj).Type == SetType.EGROUP)
                                    {
                                        if (((EDACSGroupSet)obj).IsEditable)
                                        {
                                            RemoveSet(obj);
                                        }
                                        else
                                        {
                                            if (lst == null)
                                            {
                                                lst = new StringBuilder();
                                            }
                                            lst.AppendLine(string.Format("\nSet Name - {0}", ((BaseSetViewModel)obj).Name));
                                        }
                                    }
                                    else
                                    {
                                        // All other types, such as CONV, P25CONV and PHONE, are
                                        // removed without any editability check.
                                        RemoveSet(obj);
                                    }
                                }

                                // The progress bar is stopped before the report of kept sets is
                                // shown.
                                ProgressBar.StopProgressbar();
                                if (lst != null)
                                {
                                    // The translated heading is put in front only after all names
                                    // are collected, so it appears once above the list.
                                    lst.Insert(0, Translate.Translate("AACSetDeleteBaseSet").ToString() + "\n");
                                    RPMMessageBox.Show(lst.ToString(), "AAC Delete", MessageBoxButton.OK);
                                }
                            }
                        }
                    }
                }
                else if ((gridName as string) == "TRUNKSET")
                {
                    // The trunk set grid removes every selected trunk set without reference
                    // checks, editability checks or a confirmation dialog.
                    if (_selectedTrunkSets != null && _selectedTrunkSets.Count > 0)
                    {
                        ProgressBar.ShowProgressBar("Deleting Selected Set(s)");
                        foreach (TrunkSetViewModel obj in _selectedTrunkSets)
                        {
                            RemoveSet(obj);
                        }
                        ProgressBar.StopProgressbar();
                    }
                }
                // Raised on every path that does not throw, including when nothing was removed.
                RaisePropertyChanged("SetCollection");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseSets, "BaseSetsViewModel", "OnRemove()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Returns true without asking when the ShowDeleteConfirmation setting is off. Otherwise it
        /// returns true only when the user answers Yes. PersonalitySynopsisModel must be a
        /// PersonalitySynopsisViewModel, because the "as" cast yields null for anything else and
        /// the call then throws.
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {
            bool result = false;
            string msg = Translate.Translate("AreYouSureRefDelMsg").ToString();
            result = false;
            if (CommonFunctionalities.ShowDeleteConfirmation)
            {
                if ((CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).DeleteConfirmShow(msg) == MessageBoxResult.Yes)
                    result = true;
            }
            else
                result = true;
            return result;
        }

        public bool DeleteConfirmationDialogHandleDelMsg()
        {
            string msg = Translate.Translate("AreYouSureSetDelMsg").ToString();
            return true;
        }
        /// <summary>
        /// Returns true as soon as any knob in any zone has a SelectedChannel equal to groupObj. It
        /// returns false when there is no zones view model or no knob matches. Every knob needs a
        /// non-null SelectedChannel, because Equals is called on it.
        /// </summary>
        public bool CheckForZonesReferencesToChannelGroup(object groupObj)
        {
            ZonesGridViewModel zonesGridViewModel = PersonalityDistributor._currentPersViewModel.zones;
            if (zonesGridViewModel != null)
            {
                foreach (Zone zone in zonesGridViewModel.ZonesList)
                {
                    foreach (ZonesKnob item in zone.KnobCollections)
                    {
                        if (item.SelectedChannel.Equals(groupObj))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the duplicate command. In the "SETS" branch, count records how many type limits
        /// the duplication would break. errorMsg keeps the message of the last limit found broken.
        /// </summary>
        public void OnDuplicate(object gridName)
        {
            int count = 0;
            string errorMsg = null;
            try
            {
                if ((gridName as string) == "SETS")
                {
                    if (_selectedSets != null && _selectedSets.Count > 0)
                    {
                        int conv = 0;
                        int p25Conv = 0;
                        int eIpGroupSets = 0;
                        int edacsGroup = 0;
                        int p25Group = 0;
                        int pCallsSets = 0;
                        int iCallsSets = 0;
                        int eIdenSets = 0;
                        int trunkSets = 0;
                        // Tallies the selection per set type so that each total can be added to
                        // the number of sets of that type already in the model.
                        foreach (BaseSetViewModel set in _selectedSets)
                        {
                            if (set.Type == SetType.CONV)
                            {
                                conv++;
                            }
                            if (set.Type == SetType.P25CONV)
                            {
                                p25Conv++;
                            }
                            else if (set.Type == SetType.TRUNK)
                            {
                                trunkSets++;
                            }
                            else if (set.Type == SetType.P25GROUP)
                            {
                                p25Group++;
                            }
                            else if (set.Type == SetType.PHONE)
                            {
                                pCallsSets++;
                            }
                            else if (set.Type == SetType.ICALL)
                            {
                                iCallsSets++;
                            }
                            else if (set.Type == SetType.IDEN)
                            {
                                eIdenSets++;
                            }
                            else if (set.Type == SetType.EGROUP)
                            {
                                edacsGroup++;
                            }
                            else if (set.Type == SetType.EAGROUP)
                            {
                                eIpGroupSets++;
                            }
                        }
                        // Limits are enforced only on a personality page: 512 for most types and
                        // 15 for phone call and individual call sets. The test is strictly
                        // greater, so 509 existing conventional sets plus 3 selected gives 512 and
                        // is allowed. 510 plus 3 gives 513 and is refused.
                        if (IsGlobalPage == false)
                        {
                            int zSetConv = CurrentPersonalityModel.GetSetsCount(ModelSetType.CONV);
                            int edacsGrupSets = CurrentPersonalityModel.GetSetsCount(ModelSetType.EGROUP);
                            int eIpGrupSets = CurrentPersonalityModel.GetSetsCount(ModelSetType.EAGROUP);
                            int eIdenSet = CurrentPersonalityModel.GetSetsCount(ModelSetType.IDEN);
                            int iCallsSet = CurrentPersonalityModel.GetSetsCount(ModelSetType.ICALL);
                            int p25GroupSet = CurrentPersonalityModel.GetSetsCount(ModelSetType.P25GROUP);
                            int p25ConvSets = CurrentPersonalityModel.GetSetsCount(ModelSetType.P25CONV);
                            int pCallsSet = CurrentPersonalityModel.GetSetsCount(ModelSetType.PHONE);
                            int trunkSetCount = CurrentPersonalityModel.GetSetsCount(ModelSetType.TRUNK);
                            if ((zSetConv + conv) > 512)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdCSetLmt").ToString();
                            }
                            if ((p25ConvSets + p25Conv) > 512)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdP25CSetLmt").ToString();
                            }
                            if ((edacsGrupSets + edacsGroup) > 512)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdESetLmt").ToString();
                            }
                            if ((eIpGrupSets + eIpGroupSets) > 512)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdEIPSetLmt").ToString();
                            }
                            if ((trunkSetCount + trunkSets) > 512)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdSetLmt").ToString();
                            }
                            if ((p25GroupSet + p25Group) > 512)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdP25GSetLmt").ToString();
                            }
                            if ((pCallsSet + pCallsSets) > 15)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdPhoneCallSetLmt").ToString();
                            }
                            if ((iCallsSet + iCallsSets) > 15)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToEcdIndvSetLmt").ToString();
                            }
                            if ((eIdenSet + eIdenSets) > 512)
                            {
                                count++;
                                errorMsg = Translate.Translate("TryToExceedEntriesSetLimit").ToString();
                            }
                                
                            // One broken limit shows its own message; two or more show one general
                            // message. In either case the method returns before anything is
                            // duplicated.
                            if (count == 1)
                            {
                                RPMMessageBox.Show(errorMsg, "Radio Personality Manager 2", MessageBoxButton.OK);
                                                return;
                            }
                            else if (count > 1)
                            {
                                RPMMessageBox.Show(Translate.Translate("Exceed512Msg").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                                                 return;
                            }
                        }
                        CancellationToken ct = new CancellationToken();
                        // The duplication runs on a worker thread; the continuation is queued on
                        // the UI synchronization context captured here, so this method must be
                        // called from the UI thread. AsyncDuplicateEnd runs whether
                        // AsyncDuplicateSets completes or faults, so the progress bar is always
                        // stopped. The token is a default one and never signals cancellation.
                        Task.Factory.StartNew<string>(AsyncDuplicateSets).ContinueWith(AsyncDuplicateEnd, ct, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                        // The continuation is queued on the UI thread, which is still busy running
                        // this method. So the bar is always shown before AsyncDuplicateEnd can
                        // stop it.
                        ProgressBar.ShowProgressBarInUIThread("Duplicating Selected Global Set(s)");
                    }

                }
                else if ((gridName as string) == "TRUNKSET")
                {
                    if (_selectedTrunkSets != null && _selectedTrunkSets.Count > 0)
                    {
                        // Trunk sets from the trunk grid are copied synchronously, with no limit
                        // check. Each copy is built from its source and given a name from
                        // generate_UniqueName("TRUNK").
                        foreach (TrunkSetViewModel set in _selectedTrunkSets)
                        {
                            TrunkSetViewModel t = new TrunkSetViewModel(set, generate_UniqueName("TRUNK"));

                            AddSet(t);
                            // Each copy is logged under its new name once it has been added.
                            Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new string[] { "OnDuplicate", "Trunk Set", t.Name, "is added from the Duplicate method" });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BaseSets, "BaseSetsViewModel", "OnDuplicate()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Copies every set in SelectedSets, of any type, as the set grids do for their own type.
        /// The last copy is kept in RenamingSet for the rename path of NameChangeValidation.
        /// </summary>
        public string AsyncDuplicateSets()
        {
            // A fresh collection is made for each run. It holds the copies that AsyncDuplicateEnd
            // will pass to MakeGlobalOfDuplicate.
            modelColl = new ObservableCollection<object>();
            // Walks a List copy of the selection, so later changes to SelectedSets do not disturb
            // the loop.
            foreach (BaseSetViewModel set in new List<object>(SelectedSets))
            {
                // Maps the set type to its name prefix, for example P25GROUP to "P25G" and EAGROUP
                // to "EIPGS". Any type not listed here falls through to "IDEN".
                string prefix = set.Type == SetType.TRUNK ? "TRUNK" : set.Type == SetType.CONV ? "CONV" : set.Type == SetType.P25CONV ? "P25C"
                    : set.Type == SetType.P25GROUP ? "P25G" : set.Type == SetType.EGROUP ? "EDSG" : set.Type == SetType.EAGROUP ? "EIPGS"
                    : set.Type == SetType.ICALL ? "ICALL" : set.Type == SetType.PHONE ? "PHONE" : "IDEN";
                // The model makes the copy of the set's model under the prefix, also taking the
                // import-in-progress flag into account.
                SetModel model = CurrentPersonalityModel.DuplicateSet<ChildDataElementModel>(set.CurrentSetModel, prefix, ImportViewModel.ImportInitiated);
                // Every set view model has a constructor taking its SetModel.
                BaseSetViewModel copy = (BaseSetViewModel)Activator.CreateInstance(set.GetType(), model);
                // Each copy gets the same uniqueness handler, the same TypeOfSet and a
                // back-reference to this view model. Name checks and later edits then behave as
                // they do for other sets.
                copy.IsNameUnique += viewModel_IsNameUnique;
                copy.TypeOfSet = set.TypeOfSet;
                copy.BaseSet = this;
                // Copies made on the global page are marked as edited.
                if (IsGlobalPage)
                    copy.IsEdited = true;
                // This method runs on a worker thread, so AddSet is run through the dispatcher on
                // the UI thread. Invoke waits for each add to finish before the loop continues.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<object>(AddSet), copy);
                RenamingSet = copy;
                // Copies of global sets made on a personality page are made global at the end.
                if (set.Scope && !IsGlobalPage)
                    modelColl.Add(copy);
            }
            // The returned value is not read by AsyncDuplicateEnd.
            return null;
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends. A fault is logged using its base exception
        /// rather than the wrapping AggregateException. Copies already added before a fault stay in
        /// the grids, and those in modelColl are still made global.
        /// </summary>
        public void AsyncDuplicateEnd(Task<string> value)
        {
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.BaseSets, "BaseSetsViewModel", "AsyncDuplicateSets()", baseException.Message, baseException.StackTrace);
            }
            // The bar is stopped before the copies are made global, on both the completed and the
            // faulted path.
            ProgressBar.StopProgressBarInUIThread();
            if (modelColl.Count > 0)
                MakeGlobalOfDuplicate(modelColl);
        }

        /// <summary>
        /// Builds an unused name from a type prefix. For TRUNK, IDEN, ICALL and PHONE with no
        /// existing sets of that type, the code appends "001" or "0001" directly, for example
        /// "TRUNK001" or "IDEN0001". In every other case CommonFunctionalities.GetUniqueName
        /// chooses the name from the existing sets. A prefix that matches no branch is returned
        /// unchanged.
        /// </summary>
        public string generate_UniqueName(string type)
        {
            string tempStr = type.ToString();
            if (tempStr.Equals("TRUNK"))
            {
                // Only trunk set models are passed in, so trunk names are checked against trunk
                // sets alone.
                var trunkSets = CurrentPersonalityModel.GetSets<TrunkSetModel>();

                if (trunkSets.Count > 0)
                {
                    var trunkSetCollection = new ObservableCollection<object>();
                    foreach (var item in trunkSets)
                    {
                        trunkSetCollection.Add(item);
                    }

                    //Find Non-repeating Trunk Name 
                    tempStr = CommonFunctionalities.GetUniqueName(trunkSetCollection, tempStr, 3);

                }
                else
                {
                    tempStr += "001";
                }

            }
            else if (tempStr.Equals("CONV") || tempStr.Equals("P25C"))
            {
                var convSet = new ObservableCollection<object>();
                var conv = CurrentPersonalityModel.GetSets<ConvSetModel>();
                var p25Conv = CurrentPersonalityModel.GetSets<P25ConvSetModel>();

                if (conv.Count > 0)
                    foreach (var item in conv)
                    {
                        convSet.Add(item);
                    }
               
               
                if (p25Conv.Count > 0)
                    foreach (var item in p25Conv)
                    {
                        convSet.Add(item);
                    }

                tempStr = CommonFunctionalities.GetUniqueName(convSet, tempStr, 4);
            }

            else if (tempStr.Equals("IDEN"))
            {
                // Iden names are checked against DefaultChannelIdenSetModel sets only, with 4 as
                // the last argument, matching the four-digit default suffix.
                var idenSets = CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel >();
                if (idenSets.Count > 0)
                {
                    var idenCollection = new ObservableCollection<object>();
                    foreach (var item in idenSets)
                    {
                        idenCollection.Add(item);
                    }

                    //Find Non-repeating Iden Name 
                    tempStr = CommonFunctionalities.GetUniqueName(idenCollection, tempStr, 4);
                }
                else
                {
                    tempStr += "0001";
                }
            }

            else if (tempStr.Equals("ICALL"))
            {
                // Individual call names are checked only against individual call sets, with the
                // three-digit default "001" when there are none.
                var inidCallSets = CurrentPersonalityModel.GetSets<IndividualCallSetModel>();
                if (inidCallSets.Count > 0)
                {
                    var iCallCollection = new ObservableCollection<object>();
                    foreach (var item in inidCallSets)
                    {
                        iCallCollection.Add(item);
                    }

                    //Find Non-repeating Individual Call Name 
                    tempStr = CommonFunctionalities.GetUniqueName(iCallCollection, tempStr, 3);
                }
                else
                {
                    tempStr += "001";
                }
            }
            else if (tempStr.Equals("PHONE"))
            {
                // Phone call names are checked only against phone call sets, falling back to
                // "PHONE001" when the model holds none.
                var phoneSets = CurrentPersonalityModel.GetSets<PhoneCallSetModel>();
                if (phoneSets.Count > 0)
                {
                    var pCallCollection = new ObservableCollection<object>();
                    foreach (var item in phoneSets)
                    {
                        pCallCollection.Add(item);
                    }

                    //Find Non-repeating Phone Call Name 
                    tempStr = CommonFunctionalities.GetUniqueName(pCallCollection, tempStr, 3);
                }
                else
                {
                    tempStr += "001";
                }
            }

            else if (tempStr.Equals("EDSG") || tempStr.Equals("P25G") || tempStr.Equals("EIPGS"))
            {
                ObservableCollection<object> GSetCollection = new ObservableCollection<object>();
                var p25Sets = CurrentPersonalityModel.GetSets<P25GroupSetModel>();
                var edacsSets = CurrentPersonalityModel.GetSets<EdacsGroupSetModel>();
                var edacsIPSets = CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>();
                if (edacsSets.Count > 0)
                {
                    foreach (var item in edacsSets)
                    {
                        GSetCollection.Add(item);
                    }
                }
                if (p25Sets.Count > 0)
                {
                    foreach (var item in p25Sets)
                    {
                        GSetCollection.Add(item);
                    }
                }

                if (edacsIPSets.Count > 0)
                {
                    foreach (var item in edacsIPSets)
                    {
                        GSetCollection.Add(item);
                    }
                }

                if (tempStr.Equals("EIPGS"))//IP Gset is Hard limited to 3
                    tempStr = CommonFunctionalities.GetUniqueName(GSetCollection, tempStr, 3);
                else
                    tempStr = CommonFunctionalities.GetUniqueName(GSetCollection, tempStr, 4);

            }

            return tempStr;
        }

        /// <summary>
        /// Adds a set view model to the combined collection and to the per-type list for its Type.
        /// Trunk sets go into _TrunkSets without a cast, and a Type matched by no branch goes only
        /// into the combined collection. The collections feed the grids, which is why
        /// AsyncDuplicateSets runs this method on the UI thread.
        /// </summary>
        public void AddSet(object obj)
        {
            _setsCollection.Add(obj);
            if (((BaseSetViewModel)obj).Type == SetType.CONV)
            {
                _convFreqSetsList.Add((ConvSetViewModel)obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.P25CONV)
            {
                _p25ConvSets.Add((P25ConvSetViewModel)obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.IDEN)
            {
                _idenSets.Add((IdenSetViewModel)obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.TRUNK)
            {
                _TrunkSets.Add(obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.P25GROUP)
            {
                _p25GroupSets.Add((P25GroupSet)obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.ICALL)
            {
                _individualCallSets.Add((IndividualCallSet)obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.PHONE)
            {
                _pPhoneCallSets.Add((PhoneCallSet)obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.EGROUP)
            {
                _eDACSGroupSets.Add((EDACSGroupSet)obj);
            }
            else if (((BaseSetViewModel)obj).Type == SetType.EAGROUP)
            {
                _edacsIpGroupSets.Add((EdacsIpGroupSet)obj);
            }



            // SetsCount is refreshed from SetCollection.Count after each single add.
            SetsCount = SetCollection.Count;
        }
    }
}
