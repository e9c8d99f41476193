/*
 * Clears the Scope flag on every selected set of the chosen kind, after first checking the
 * selection flags left by FindGlobalLocalOperation. If neither flag is set, it only shows the
 * all-local message and returns. The TRUNK and P25GROUP cases ask for a Yes/No confirmation first.
 * Most other cases run without asking. Several cases skip sets whose IsEditable is false, collect
 * their names, and show them afterwards in one message. Any exception is logged with its stack
 * trace and rethrown to the caller.
 */
using System;
using System.Text;
using System.Windows;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// Makes the local.
        /// </summary>
        /// <param name="setType">Type of the set.</param>
        public void MakeLocal(SetType setType)
        {
            // The catch below logs and then rethrows with a bare throw, so callers still see the
            // original exception and stack trace.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()");
                // Created lazily and left null unless a non-editable set is met; each case tests
                // it for null to decide whether to show the skipped-sets message. Only one case
                // runs per call, so names never mix between set types.
                StringBuilder unMakeLocalSetNames = null;

                // Runs with the same set type before the two selection flags are read on the next
                // line.
                FindGlobalLocalOperation(setType);
                // When both flags are false there is nothing to change, so the method returns
                // before any set is touched. It writes its own exit trace so enter and exit traces
                // stay paired.
                if (!IsMakeGlobalSelection && !IsMakeGlobalLocalSelection)
                {
                    RPMMessageBox.Show(Translate.Translate("AllLocalMsg").ToString());
                    Logger.TraceExitMethod(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()");
                    return;
                }

                switch (setType)
                {
                    case SetType.TRUNK:
                        // If the user answers No, the loop is skipped and the builder stays null,
                        // so no second message follows and no set changes.
                        if (RPMMessageBox.Show(Translate.Translate("MakeLocalMessage").ToString(), "Make Local",
                                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        
                        {
                            foreach (TrunkSetViewModel trunkSet in SelectedTrunkSets)
                            {
                                // A non-editable set keeps its Scope and is only listed by name.
                                // For example, selecting A (editable, Scope true) and B (not
                                // editable) sets A.Scope to false and lists B.
                                if (!trunkSet.IsEditable)
                                {
                                    if (unMakeLocalSetNames == null)
                                        unMakeLocalSetNames = new StringBuilder();
                                    // Each entry starts with "\n" and AppendLine adds a line end,
                                    // so names appear separated by blank lines.
                                    unMakeLocalSetNames.AppendLine($"\nSet Name - {trunkSet.Name}");
                                }
                                else if (trunkSet.Scope)
                                    trunkSet.Scope = false;
                                // This log line runs for every selected set, including ones that
                                // were skipped as non-editable.
                                Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Created Global Set: ", trunkSet.Name);
                            }
                        }
                        //To notify user that some default Identifier Operation set cannot be mode local.
                        if (unMakeLocalSetNames != null)
                        {
                            //Showing message to indicate the error.
                            unMakeLocalSetNames.Insert(0, Translate.Translate("AACSetLocalTrunk").ToString() + "\n");
                            // The translated header was inserted at index 0 after the loop, so it
                            // appears above the collected names.
                            RPMMessageBox.Show(unMakeLocalSetNames.ToString(), "AAC Local Set", MessageBoxButton.OK);
                        }

                        break;
                    case SetType.CONV:
                        // Conventional sets have no confirmation and no IsEditable check, so every
                        // selected set with Scope true is cleared.
                        foreach (ConvSetViewModel convSet in SelectedConvSets)
                        {
                            if (convSet.Scope)
                                convSet.Scope = false;
                            // Logged for each selected set, whether or not its Scope was already
                            // false.
                            Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", convSet.Name);
                        }
                        break;
                    case SetType.EGROUP:
                        // Same editable filter as the trunk case, but it runs without a
                        // confirmation prompt.
                        foreach (EDACSGroupSet trunkSet in SelectedEdacsGroupSets)
                        {
                            if (!trunkSet.IsEditable)
                            {
                                if (unMakeLocalSetNames == null)
                                    unMakeLocalSetNames = new StringBuilder();
                                unMakeLocalSetNames.AppendLine($"\nSet Name - {trunkSet.Name}");
                            }
                            else if (trunkSet.Scope)
                                trunkSet.Scope = false;
                            Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", trunkSet.Name);
                        }
                        //To notify user that some default Identifier Operation set cannot be mode local.
                        if (unMakeLocalSetNames != null)
                        {
                            //Showing message to indicate the error.
                            unMakeLocalSetNames.Insert(0, Translate.Translate("AACSetGlobalIden").ToString() + "\n");
                            // The header here uses the AACSetGlobalIden text and the "AAC Global
                            // Set" caption, not the trunk-specific text.
                            RPMMessageBox.Show(unMakeLocalSetNames.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        break;
                    case SetType.PHONE:
                        // Phone call sets are handled like conventional sets: no prompt, no
                        // editable check, and only sets with Scope true are written.
                        foreach (PhoneCallSet trunkSet in SelectedPhoneCallSets)
                        {
                            if (trunkSet.Scope)
                                trunkSet.Scope = false;
                            Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", trunkSet.Name);
                        }
                        break;
                    case SetType.ICALL:
                        // Individual call sets skip non-editable entries and collect their names,
                        // in the same way as the trunk case.
                        foreach (IndividualCallSet individualCallSet in SelectedIndividualCallSets)
                        {
                            if (!individualCallSet.IsEditable)
                            {
                                if (unMakeLocalSetNames == null)
                                    unMakeLocalSetNames = new StringBuilder();
                                unMakeLocalSetNames.AppendLine($"\nSet Name - {individualCallSet.Name}");
                            }
                            else if (individualCallSet.Scope)
                                individualCallSet.Scope = false;
                            Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", individualCallSet.Name);
                        }
                        //To notify user that some default Identifier Operation set cannot be mode local.
                        if (unMakeLocalSetNames != null)
                        {
                            //Showing message to indicate the error.
                            unMakeLocalSetNames.Insert(0, Translate.Translate("AACSetGlobalIden").ToString() + "\n");
                            // This message is shown only when at least one selected individual
                            // call set was non-editable.
                            RPMMessageBox.Show(unMakeLocalSetNames.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        break;
                    case SetType.P25StatusLocalSet:
                        // P25 status sets use the P25 conventional selection and clear Scope with
                        // no prompt and no editable check.
                        foreach (P25ConvSetViewModel convSet in SelectedP25ConvSets)
                        {
                            if (convSet.Scope)
                                convSet.Scope = false;
                            Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", convSet.Name);
                        }
                        break;

                    case SetType.P25GROUP:
                        // The P25 group case asks for confirmation like the trunk case. A No
                        // answer leaves the builder null, so the following message block does
                        // nothing.
                        if (RPMMessageBox.Show(Translate.Translate("MakeLocalMessage").ToString(), "Make Local",
                                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            foreach (P25GroupSet trunkSet in SelectedP25GroupSets)
                            {
                                // Non-editable P25 group sets are listed instead of changed.
                                if (!trunkSet.IsEditable)
                                {
                                    if (unMakeLocalSetNames == null)
                                        unMakeLocalSetNames = new StringBuilder();
                                    unMakeLocalSetNames.AppendLine($"\nSet Name - {trunkSet.Name}");
                                }
                                else if (trunkSet.Scope)
                                    trunkSet.Scope = false;
                                Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", trunkSet.Name);
                            }
                        }
                        // This check sits outside the confirmation block, but the builder can only
                        // be non-null if the user answered Yes.
                        if (unMakeLocalSetNames != null)
                        {
                            //Showing message to indicate the error.
                            unMakeLocalSetNames.Insert(0, Translate.Translate("AACSetGlobalIden").ToString() + "\n");
                            RPMMessageBox.Show(unMakeLocalSetNames.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        break;
                    case SetType.EdacsLocalIpGroup:
                        // EDACS IP group sets follow the same editable filter as EDACS group sets,
                        // with no prompt.
                        foreach (EdacsIpGroupSet trunkSet in SelectedEdacsIpGroupSets)
                        {
                            if (!trunkSet.IsEditable)
                            {
                                if (unMakeLocalSetNames == null)
                                    unMakeLocalSetNames = new StringBuilder();
                                unMakeLocalSetNames.AppendLine($"\nSet Name - {trunkSet.Name}");
                            }
                            else if (trunkSet.Scope)
                                trunkSet.Scope = false;
                            Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", trunkSet.Name);
                        }
                        //To notify user that some default Identifier Operation set cannot be mode local.
                        if (unMakeLocalSetNames != null)
                        {
                            //Showing message to indicate the error.
                            unMakeLocalSetNames.Insert(0, Translate.Translate("AACSetGlobalIden").ToString() + "\n");
                            // Names of skipped EDACS IP group sets are shown together under the
                            // shared header.
                            RPMMessageBox.Show(unMakeLocalSetNames.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        break;
                    case SetType.IDEN:
                        // IDEN sets skip non-editable entries. Only editable sets with Scope true
                        // are cleared.
                        foreach (IdenSetViewModel trunkSet in SelectedIdenSets)
                        {
                            if (!trunkSet.IsEditable)
                            {
                                if (unMakeLocalSetNames == null)
                                    unMakeLocalSetNames = new StringBuilder();
                                unMakeLocalSetNames.AppendLine($"\nSet Name - {trunkSet.Name}");
                            }
                            else if (trunkSet.Scope)
                                trunkSet.Scope = false;
                            Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()", "Made Local Set: ", trunkSet.Name);
                        }
                        //To notify user that some default Identifier Opertion set cannot be mode local.
                        if (unMakeLocalSetNames != null)
                        {
                            //Showing message to indicate the error.
                            unMakeLocalSetNames.Insert(0, Translate.Translate("AACSetGlobalIden").ToString() + "\n");
                            // Shown once, after all selected IDEN sets have been processed.
                            RPMMessageBox.Show(unMakeLocalSetNames.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        break;
                    default:
                        // An unhandled set type changes nothing; it only writes an info log entry.
                        Logger.Info(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeGlobal()", "Invalid set type selection");
                        break;
                }

                // Reached only on the normal path; the early return above writes its own exit
                // trace, and the catch block writes none.
                Logger.TraceExitMethod(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal()");
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace first; the bare throw on the next line keeps
                // the original stack for callers.
                Logger.Error(Logger.ScreenType.RPM, nameof(BaseSetsViewModel), "MakeLocal(SetType setType)", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
