/*
 * Replaces selected local sets of one type with the copies saved in the global set directory, and
 * reports which sets could not be replaced. UseGlobalSet walks the selection for the given SetType
 * and skips sets already linked to a scoped global model. For every other set it reads
 * DefaultGlobalSetDir, the set name and a type extension through YAMLPersSerializer, wraps the
 * result in the matching view model and hands both to that type's Copy method. After each copy it
 * removes the deserialized model and its errors from CurrentPersonalityModel, reruns channel and
 * set rules on the local set, and raises a change notification. IsUseGlobalOperation stays raised
 * for the whole call, _updateProgBar shows per-set channel progress, and the P25 branches briefly
 * load group or trunk sets into GlobalViewModel.Instance to resolve references.
 */
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region public methods
        /// <summary>
        /// Uses the global set.
        /// </summary>
        /// <param name="setType">Type of the set.</param>
        /// <returns></returns>
        public string UseGlobalSet(SetType setType)
        {
            // Set true only when this call itself loads the global P25 group sets into
            // GlobalViewModel.Instance, and it then stays true for the rest of the call. While it
            // is true, the P25 conventional branch empties those sets again at the end of each
            // set, so the next set finds none and loads them afresh. Group sets that were already
            // present before the call leave it false and are never removed.
            bool isP25GroupSetsLoaded = false;
            // Same role as the P25 group flag, but for trunk sets. The P25 group branch loads them
            // to resolve the trunk links of its groups, and removes them again at the end of each
            // set only when this flag shows the load was made here.
            bool isTrunkSetsLoaded = false;
            // Any failure below is logged in catch and rethrown. The finally block lowers
            // IsUseGlobalOperation on every exit, including the early returns from inside the
            // switch.
            try
            {
                // Marks that a use-global operation is running for the duration of the work below.
                Logger.TraceEnterMethod(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), $"{nameof(UseGlobalSet)}()");
                // The flag is lowered twice: after the switch on the normal path, and again in
                // finally. The finally block also covers the early returns and exceptions.
                IsUseGlobalOperation = true;
                // Each builder stays null until its first entry, so null means there is nothing of
                // that kind to report.
                StringBuilder globalSetSB = null;
                // Collects the names of sets whose IsEditable is false. Only the trunk, EDACS
                // group, individual call, P25 group and iden branches write to it. Those branches
                // return it ahead of every other message.
                StringBuilder errorSetSB = null;
                // Used only by the P25 group pre-check. It lists trunk sets that are not scoped,
                // and its text goes into a translated message.
                StringBuilder preSolidifySB = null;
                // Gathers the names of skipped sets as one comma-separated line. It is reported
                // only after the switch, and only when no branch returned earlier.
                StringBuilder alreadyGlobalSetSB = null;
                StringBuilder parentSetNamesSB = null;
                // Remembers which trunk set names were already written into the pre-check builder,
                // so each name appears once in the message.
                List<string> trunkSetNames = null;
                // The counter is reset to 1 for each set, and the bar maximum is the channel count
                // of that set. The bar shows per-set progress, not progress over the whole
                // selection.
                int channelProgressBarCounter = 1;
                // Only the branch for setType runs, and each branch walks its own selection
                // collection, so one call never mixes set types. With an empty selection no loop
                // body runs, every builder stays null, and the method returns an empty string.
                switch (setType)
                {
                    case SetType.TRUNK:
                        // Every selected trunk set is handled before any message is built. Names
                        // from the whole selection end up in one message, in selection order.
                        foreach (var selectedTrunkSet in SelectedTrunkSets)
                        {
                            // Scope, GlobalSetModel and IsEditable are all read from this view
                            // model, not from its model.
                            var trunkSet = selectedTrunkSet as TrunkSetViewModel;
                            #region UseGlobalSet
                            // A set is processed unless it is already scoped and linked to a
                            // global model that is also scoped. Otherwise its name goes into the
                            // "already global" list.
                            if (!trunkSet.Scope || trunkSet.GlobalSetModel == null || !trunkSet.GlobalSetModel.Scope)
                            {
                                // _updateProgBar may be null when no bar is shown, and every
                                // progress update in this method is guarded the same way. For a
                                // set with 12 channels the maximum becomes 12 and the counter
                                // restarts at 1.
                                if (_updateProgBar != null)
                                {
                                    _updateProgBar.MaxValue = trunkSet.GetChannelsList().Count;
                                    channelProgressBarCounter = 1;
                                }

                                // A set that is not editable is never read from disk. It only goes
                                // into errorSetSB, and it still gets the change notification and
                                // the log entry below.
                                if (trunkSet.IsEditable)
                                {
                                    // A path is built only when both the directory and the name
                                    // are non-empty. Otherwise the set is neither replaced nor
                                    // listed as missing, and only the notification and log entry
                                    // follow.
                                    if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(trunkSet.Name))
                                    {
                                        // The path is the global set directory, a backslash, the
                                        // set name and a type-specific extension: trunk ".trx",
                                        // conventional ".cvx", EDACS ".egx", phone ".phx",
                                        // individual ".icx", P25 conventional ".pcx", P25 group
                                        // ".pgx", IP EDACS ".eigx", iden ".dcx".
                                        var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", trunkSet.Name, ".trx");
                                        // Only an existing file is read. A missing file adds the
                                        // set name to globalSetSB, which later gives the "not
                                        // found in global sets" message unless a locked set is
                                        // reported first.
                                        if (File.Exists(globalFilePath))
                                        {
                                            // A new serializer is created for each file that is
                                            // read.
                                            YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                            // The deserialized object is cast with "as" to the
                                            // model type expected for this extension.
                                            object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                            // The file name is upper-cased before the comparison
                                            // below, which ignores case. A set named "Fire"
                                            // whose file "Fire.trx" is found gives "FIRE" and
                                            // is still replaced.
                                            string globalSetName = System.IO.Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                            var globalSet = dataElement as TrunkSetModel;
                                            // The global model is attached to the current
                                            // personality before its view model is created.
                                            globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                            // CopyTrunkSet takes this wrapper as its source. Its
                                            // CurrentTrunkSetModel is the model whose errors and
                                            // set entry are removed after the copy.
                                            TrunkSetViewModel globalTrunkSetViewModel = new TrunkSetViewModel(globalSet);
                                            // globalSetName comes from the path that was built
                                            // from this same name. A plain name such as "Fire"
                                            // therefore always matches here, and the replacement
                                            // runs only inside this check.
                                            if (string.Equals(trunkSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                            {
                                                // CopyTrunkSet receives the local set, the global
                                                // wrapper and the file path, and decides there what
                                                // is copied. Every later step in this block acts on
                                                // the local trunkSet, which now holds the copied
                                                // content.
                                                CopyTrunkSet(trunkSet, globalTrunkSetViewModel, globalFilePath);
                                                // This call and the next one both target the
                                                // deserialized model and never the local trunkSet.
                                                // The local set's errors are instead recomputed by
                                                // the rules that follow.
                                                CurrentPersonalityModel.RemoveElementModelErrors<TrunkSetModel>(globalTrunkSetViewModel.CurrentTrunkSetModel);   // since UseGlobal, need to remove the error.
                                                // The model built from the file is removed from the
                                                // personality once its content is copied, so only
                                                // the local set, now holding the global content,
                                                // stays in the configuration.
                                                CurrentPersonalityModel.RemoveSet<TrunkSetModel>(globalTrunkSetViewModel.CurrentTrunkSetModel);                  // always remove this global set
                                                // The local set's channels are walked after the
                                                // copy, so each rule sees the copied values. The
                                                // counter starts at 1 and rises by one per channel,
                                                // so with 3 channels the bar shows 1, 2 and then 3.
                                                foreach (var channel in trunkSet.CurrentSetModel.ListOfChannelOrGroup)
                                                {
                                                    if (_updateProgBar != null)
                                                    {
                                                        _updateProgBar.CurrentValue = channelProgressBarCounter++; ;
                                                        // The status text is pushed again for each channel
                                                        // so the bar redraws at its new value. The text
                                                        // itself is not changed here.
                                                        ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                    }
                                                    // Each channel's own rule runs before the set-level
                                                    // rules below.
                                                    channel.RunBusinessRule();
                                                }

                                                // The set-level rule runs after every channel rule,
                                                // so it sees the already revalidated channels.
                                                // ValidateChildElementsForParent and
                                                // AssignDuplicateChannelReference then work on that
                                                // state.
                                                trunkSet.CurrentSetModel.RunBusinessRule();
                                                trunkSet.CurrentSetModel.ValidateChildElementsForParent();
                                                trunkSet.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                            }
                                        }
                                        else
                                        {
                                            // The first missing set creates the builder and later
                                            // missing sets reuse it. The message therefore lists
                                            // every missing name of the selection.
                                            if (globalSetSB == null)
                                            {
                                                globalSetSB = new StringBuilder();
                                            }
                                            // The leading "\n" plus AppendLine puts a blank line
                                            // between entries. Sets "A" and "B" give "\nSet Name -
                                            // A\r\n\nSet Name - B\r\n".
                                            globalSetSB.AppendLine(string.Format("\nSet Name - {0}", trunkSet.Name));
                                        }
                                    }
                                }
                                else
                                {
                                    // Sets that are not editable are not replaced and are listed
                                    // as locked.
                                    if (errorSetSB == null)
                                    {
                                        errorSetSB = new StringBuilder();
                                    }
                                    // Locked sets "A" and "B" give "\nSet Name - A\r\n\nSet Name -
                                    // B\r\n" before the header is inserted.
                                    errorSetSB.AppendLine(string.Format("\nSet Name - {0}", trunkSet.Name));
                                }

                                // The change notification is raised for every processed set,
                                // whether it was replaced, missing or locked, so the UI refreshes
                                // in each case.
                                trunkSet.CurrentElement.RaisePropertyChangedEvent();
                                // An info entry with the set name is written for every set that
                                // reaches here, whether it was replaced, missing, locked or
                                // skipped for an empty name.
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", trunkSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    // The first name is written without a separator and later
                                    // names get ", ", giving "A, B, C".
                                    alreadyGlobalSetSB.Append(trunkSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + trunkSet.Name);
                                }
                            }
                            #endregion
                        }

                        // Only one message is returned per call. Locked sets take precedence over
                        // missing files, and both take precedence over the "already global" list.
                        if (errorSetSB != null)
                        {
                            // The header is inserted at position 0 after all names were appended.
                            // With one locked set "Fire" the result is the translated text, "\n",
                            // then "\nSet Name - Fire" and a line break.
                            errorSetSB.Insert(0, $"{Translate.Translate("AACSetUseGlobalTrunk")}" + "\n");
                            return errorSetSB.ToString();
                        }

                        // Reached only when no trunk set was locked. Returning here also drops the
                        // already-global list, because the check for that list after the switch is
                        // never reached.
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        // With nothing locked or missing, control leaves the switch. The method
                        // then reports already-global sets or returns an empty string.
                        break;

                    case SetType.CONV:
                        // Conventional sets follow the trunk flow but have no IsEditable test, so
                        // a selection of them can only report missing files or already-global
                        // sets.
                        foreach (var selectedConvSet in SelectedConvSets)
                        {
                            var convSet = selectedConvSet as ConvSetViewModel;
                            #region UseGlobalSet
                            // Conventional sets have no editability check and are never reported
                            // as locked.
                            if (!convSet.Scope || convSet.GlobalSetModel == null || !convSet.GlobalSetModel.Scope)
                            {
                                // Set the progress bar's chan max count.
                                if (_updateProgBar != null)
                                {
                                    // The maximum comes from the model's channel list, which is
                                    // the same list the loop below walks after the copy.
                                    _updateProgBar.MaxValue = convSet.CurrentConvSetModel.ListOfChannelOrGroup.Count;
                                    channelProgressBarCounter = 1;
                                }

                                // With no global directory or an empty set name, the set is
                                // skipped without being reported.
                                if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(convSet.Name))
                                {
                                    // The path uses the local set's current name. A set renamed
                                    // locally therefore looks for a file under its new name and is
                                    // reported as missing when none exists.
                                    var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", convSet.Name, ".cvx");
                                    // When the file exists, the deserialized object and its
                                    // wrapper are disposed at the end of this block, whether or
                                    // not the copy ran. Each is disposed only if it implements
                                    // IDisposable.
                                    if (File.Exists(globalFilePath))
                                    {
                                        YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                        object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                        string globalSetName = Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                        var globalSet = dataElement as ConvSetModel;
                                        globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                        // The wrapper is created before the name check. When the
                                        // names do not match it is created and then only disposed.
                                        ConvSetViewModel globalConvSetViewModel = new ConvSetViewModel(globalSet);
                                        if (string.Equals(convSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                        {
                                            // CopyConvSet gets the local set, the wrapper and the
                                            // path. The error removal, set removal and rule runs
                                            // that follow keep the same order as in the trunk
                                            // branch.
                                            CopyConvSet(convSet, globalConvSetViewModel, globalFilePath);
                                            CurrentPersonalityModel.RemoveElementModelErrors<ConvSetModel>(globalConvSetViewModel.CurrentConvSetModel);   // since UseGlobal, need to remove the error.
                                            CurrentPersonalityModel.RemoveSet<ConvSetModel>(globalConvSetViewModel.CurrentConvSetModel);                  // always remove this global set
                                            // The walk covers the local model's channels after the
                                            // copy, advancing the bar once per channel.
                                            foreach (var channel in convSet.CurrentConvSetModel.ListOfChannelOrGroup)
                                            {
                                                if (_updateProgBar != null)
                                                {
                                                    _updateProgBar.CurrentValue = channelProgressBarCounter++;
                                                    ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                }
                                                channel.RunBusinessRule();
                                            }

                                            // Set-level rules run only after every channel rule
                                            // has finished.
                                            convSet.CurrentSetModel.RunBusinessRule();
                                            convSet.CurrentSetModel.ValidateChildElementsForParent();
                                            convSet.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                        }

                                        (dataElement as IDisposable)?.Dispose();
                                        (globalConvSetViewModel as IDisposable)?.Dispose();
                                    }
                                    else
                                    {
                                        if (globalSetSB == null)
                                        {
                                            globalSetSB = new StringBuilder();
                                        }
                                        globalSetSB.AppendLine(string.Format("\nSet Name - {0}", convSet.Name));
                                    }
                                }
                                // The notification is also raised for a set skipped for an empty
                                // directory or name, and for one whose file is missing.
                                convSet.CurrentElement.RaisePropertyChangedEvent();
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", convSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(convSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + convSet.Name);
                                }
                            }
                            #endregion
                        }

                        // Conventional selections have no locked-set message, so a missing file is
                        // the only message returned from inside this branch.
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        break;

                    case SetType.EGROUP:
                        // EDACS group sets follow the trunk flow, with the IsEditable test and the
                        // same translated key for locked sets.
                        foreach (var selectedEdacsGroupSet in SelectedEdacsGroupSets)
                        {
                            var edacsGroupSet = selectedEdacsGroupSet as EDACSGroupSet;
                            #region UseGlobalSet
                            // With Scope true, a GlobalSetModel present and that model's Scope
                            // true, all three tests are false and the set only goes to the
                            // already-global list. If any one of them differs, the set is
                            // processed.
                            if (!edacsGroupSet.Scope || edacsGroupSet.GlobalSetModel == null || !edacsGroupSet.GlobalSetModel.Scope)
                            {
                                if (_updateProgBar != null)
                                {
                                    // The maximum comes from the model's channel list, which the
                                    // loop below also walks.
                                    _updateProgBar.MaxValue = edacsGroupSet.CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Count;
                                    channelProgressBarCounter = 1;
                                }

                                // A locked EDACS group set is listed in errorSetSB and is never
                                // read from disk.
                                if (edacsGroupSet.IsEditable)
                                {
                                    if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(edacsGroupSet.Name))
                                    {
                                        // The path is the directory, a backslash, the set name and
                                        // ".egx", as in the other branches.
                                        var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", edacsGroupSet.Name, ".egx");
                                        if (File.Exists(globalFilePath))
                                        {
                                            YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                            object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                            string globalSetName = Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                            var globalSet = dataElement as EdacsGroupSetModel;
                                            globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                            // The wrapper is disposed at the end of this block
                                            // together with the deserialized object, when each
                                            // implements IDisposable.
                                            EDACSGroupSet globalEDACSGroupSetViewModel = new EDACSGroupSet(globalSet);
                                            if (string.Equals(edacsGroupSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                            {
                                                // CopyEDACSGroupSet receives the local set, the
                                                // wrapper and the path. The following calls then
                                                // clean up the deserialized model and revalidate the
                                                // local one.
                                                CopyEDACSGroupSet(edacsGroupSet, globalEDACSGroupSetViewModel, globalFilePath);
                                                CurrentPersonalityModel.RemoveElementModelErrors<EdacsGroupSetModel>(globalEDACSGroupSetViewModel.CurrentEdacsGroupSetModel); // since UseGlobal, need to remove the error
                                                CurrentPersonalityModel.RemoveSet<EdacsGroupSetModel>(globalEDACSGroupSetViewModel.CurrentEdacsGroupSetModel);                // always remove this global set
                                                // The local set's channels are revalidated one by
                                                // one after the copy, one bar step each.
                                                foreach (var channel in edacsGroupSet.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                                                {
                                                    if (_updateProgBar != null)
                                                    {
                                                        _updateProgBar.CurrentValue = channelProgressBarCounter++;
                                                        ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                    }
                                                    channel.RunBusinessRule();
                                                }

                                                // Set-level rule, parent validation and duplicate
                                                // reference assignment run in the same order as in
                                                // the trunk branch.
                                                edacsGroupSet.CurrentSetModel.RunBusinessRule();
                                                edacsGroupSet.CurrentSetModel.ValidateChildElementsForParent();
                                                edacsGroupSet.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                            }

                                            (dataElement as IDisposable)?.Dispose();
                                            (globalEDACSGroupSetViewModel as IDisposable)?.Dispose();
                                        }
                                        else
                                        {
                                            if (globalSetSB == null)
                                            {
                                                globalSetSB = new StringBuilder();
                                            }
                                            globalSetSB.AppendLine(string.Format("\nSet Name - {0}", edacsGroupSet.Name));
                                        }
                                    }
                                }
                                else
                                {
                                    if (errorSetSB == null)
                                    {
                                        errorSetSB = new StringBuilder();
                                    }
                                    errorSetSB.AppendLine(string.Format("\nSet Name - {0}", edacsGroupSet.Name));
                                }

                                // The change notification is raised for each processed EDACS group
                                // set, whatever the outcome.
                                edacsGroupSet.CurrentElement.RaisePropertyChangedEvent();
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", edacsGroupSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(edacsGroupSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + edacsGroupSet.Name);
                                }
                            }
                            #endregion
                        }

                        // Locked sets take precedence over missing files here, as in the trunk
                        // branch.
                        if (errorSetSB != null)
                        {
                            errorSetSB.Insert(0, $"{Translate.Translate("AACSetUseGlobalTrunk")}" + "\n");
                            return errorSetSB.ToString();
                        }

                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        break;

                    // Phone call sets have no IsEditable test, so they are never reported as
                    // locked.
                    case SetType.PHONE:
                        foreach (var selectedPhoneCallSet in SelectedPhoneCallSets)
                        {
                            var phoneCallSet = selectedPhoneCallSet as PhoneCallSet;
                            #region UseGlobalSet
                            if (!phoneCallSet.Scope || phoneCallSet.GlobalSetModel == null || !phoneCallSet.GlobalSetModel.Scope)
                            {
                                // Set the progress bar's chan max count.
                                if (_updateProgBar != null)
                                {
                                    // The maximum is the PhoneCalls count, while the loop walks
                                    // the model's channel list. The two counts may differ.
                                    _updateProgBar.MaxValue = phoneCallSet.PhoneCalls.Count;
                                    channelProgressBarCounter = 1;
                                }

                                if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(phoneCallSet.Name))
                                {
                                    // The phone call file uses the ".phx" extension.
                                    var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", phoneCallSet.Name, ".phx");
                                    if (File.Exists(globalFilePath))
                                    {
                                        YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                        object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                        string globalSetName = System.IO.Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                        var globalSet = dataElement as PhoneCallSetModel;
                                        globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                        // The wrapper's CurrentPCallSetModel is the deserialized
                                        // model that is cleaned up and removed after the copy.
                                        PhoneCallSet globalIndividualCallSetViewModel = new PhoneCallSet(globalSet);
                                        if (string.Equals(phoneCallSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                        {
                                            // CopyPCALLSet receives the local set, the wrapper and
                                            // the path. Everything after it in this block works on
                                            // the local phoneCallSet.
                                            CopyPCALLSet(phoneCallSet, globalIndividualCallSetViewModel, globalFilePath);
                                            CurrentPersonalityModel.RemoveElementModelErrors<PhoneCallSetModel>(globalIndividualCallSetViewModel.CurrentPCallSetModel); // since UseGlobal, need to remove the error
                                            CurrentPersonalityModel.RemoveSet<PhoneCallSetModel>(globalIndividualCallSetViewModel.CurrentPCallSetModel);                // always remove this global set
                                            // The loop walks the local model's channel list, one
                                            // bar step per entry.
                                            foreach (var channel in phoneCallSet.CurrentPCallSetModel.ListOfChannelOrGroup)
                                            {
                                                if (_updateProgBar != null)
                                                {
                                                    _updateProgBar.CurrentValue = channelProgressBarCounter++; ;
                                                    ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                }
                                                channel.RunBusinessRule();
                                            }

                                            // Set-level checks run after every channel rule, in
                                            // the same order as in the other branches.
                                            phoneCallSet.CurrentSetModel.RunBusinessRule();
                                            phoneCallSet.CurrentSetModel.ValidateChildElementsForParent();
                                            phoneCallSet.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                        }
                                    }
                                    else
                                    {
                                        if (globalSetSB == null)
                                        {
                                            globalSetSB = new StringBuilder();
                                        }
                                        globalSetSB.AppendLine(string.Format("\nSet Name - {0}", phoneCallSet.Name));
                                    }
                                }

                                // Raised for each processed phone call set, including ones whose
                                // file was missing.
                                phoneCallSet.CurrentElement.RaisePropertyChangedEvent();
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", phoneCallSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(phoneCallSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + phoneCallSet.Name);
                                }
                            }
                            #endregion
                        }

                        // Only the missing-file message can be returned from inside this branch.
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        break;

                    case SetType.ICALL:
                        // Individual call sets follow the trunk flow, including the IsEditable
                        // test.
                        foreach (var selectedICallSet in SelectedIndividualCallSets)
                        {
                            var iCallSet = selectedICallSet as IndividualCallSet;
                            #region UseGlobalSet
                            if (!iCallSet.Scope || iCallSet.GlobalSetModel == null || !iCallSet.GlobalSetModel.Scope)
                            {
                                // Set the progress bar's chan max count.
                                if (_updateProgBar != null)
                                {
                                    // The maximum is the IndividualCalls count, while the loop
                                    // walks the model's channel list.
                                    _updateProgBar.MaxValue = iCallSet.IndividualCalls.Count;
                                    channelProgressBarCounter = 1;
                                }

                                // A locked individual call set goes into errorSetSB and its file
                                // is never read.
                                if (iCallSet.IsEditable)
                                {
                                    if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(iCallSet.Name))
                                    {
                                        // The individual call file uses the ".icx" extension.
                                        var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", iCallSet.Name, ".icx");
                                        if (File.Exists(globalFilePath))
                                        {
                                            YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                            object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                            string globalSetName = System.IO.Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                            var globalSet = dataElement as IndividualCallSetModel;
                                            globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                            // The wrapper exposes the deserialized model as
                                            // CurrentICallSetModel. That model is cleaned up and
                                            // removed once its content is copied.
                                            IndividualCallSet globalIndividualCallSetViewModel = new IndividualCallSet(globalSet);
                                            if (string.Equals(iCallSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                            {
                                                // CopyICALLSet receives the local set, the wrapper
                                                // and the path.
                                                CopyICALLSet(iCallSet, globalIndividualCallSetViewModel, globalFilePath);
                                                CurrentPersonalityModel.RemoveElementModelErrors<IndividualCallSetModel>(globalIndividualCallSetViewModel.CurrentICallSetModel); // since UseGlobal, need to remove the error
                                                CurrentPersonalityModel.RemoveSet<IndividualCallSetModel>(globalIndividualCallSetViewModel.CurrentICallSetModel);                // always remove this global set
                                                // The local model's channels are revalidated after
                                                // the copy, each advancing the bar by one.
                                                foreach (var channel in iCallSet.CurrentICallSetModel.ListOfChannelOrGroup)
                                                {
                                                    if (_updateProgBar != null)
                                                    {
                                                        _updateProgBar.CurrentValue = channelProgressBarCounter++; ;
                                                        ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                    }

                                                    channel.RunBusinessRule();
                                                }

                                                // Set-level checks run after all channel rules.
                                                iCallSet.CurrentSetModel.RunBusinessRule();
                                                iCallSet.CurrentSetModel.ValidateChildElementsForParent();
                                                iCallSet.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                            }
                                        }
                                        else
                                        {
                                            if (globalSetSB == null)
                                            {
                                                globalSetSB = new StringBuilder();
                                            }
                                            globalSetSB.AppendLine(string.Format("\nSet Name - {0}", iCallSet.Name));
                                        }
                                    }
                                }
                                else
                                {
                                    // The first locked set creates the builder and each later one
                                    // adds its own "Set Name" line.
                                    if (errorSetSB == null)
                                    {
                                        errorSetSB = new StringBuilder();
                                    }
                                    errorSetSB.AppendLine(string.Format("\nSet Name - {0}", iCallSet.Name));
                                }

                                iCallSet.CurrentElement.RaisePropertyChangedEvent();
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", iCallSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(iCallSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + iCallSet.Name);
                                }
                            }
                            #endregion
                        }

                        if (errorSetSB != null)
                        {
                            // Locked individual call sets are reported with the same message key
                            // as locked iden sets.
                            errorSetSB.Insert(0, $"{Translate.Translate("AACSetGlobalIden")}" + "\n");
                            return errorSetSB.ToString();
                        }

                        // Reached only when no individual call set was locked.
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        break;

                    case SetType.P25CONV:

                        // P25 conventional sets need their group set and talkgroups resolved from
                        // global data before the copy. That resolution works on the deserialized
                        // set, not on the local one.
                        foreach (var selectedP25ConvSet in SelectedP25ConvSets)
                        {
                            var p25ConvSet = selectedP25ConvSet as P25ConvSetViewModel;
                            #region UseGlobalSet
                            if (!p25ConvSet.Scope || p25ConvSet.GlobalSetModel == null || !p25ConvSet.GlobalSetModel.Scope)
                            {
                                // Set the progress bar's chan max count.
                                if (_updateProgBar != null)
                                {
                                    _updateProgBar.MaxValue = p25ConvSet.GetChannelsList().Count;
                                    channelProgressBarCounter = 1;
                                }

                                if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(p25ConvSet.Name))
                                {
                                    // The P25 conventional file uses the ".pcx" extension.
                                    var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", p25ConvSet.Name, ".pcx");
                                    if (File.Exists(globalFilePath))
                                    {
                                        YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                        object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                        string globalSetName = System.IO.Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                        var globalSet = dataElement as P25ConvSetModel;
                                        // The global view model singleton holds the group sets
                                        // loaded from the directory. Those sets are separate from
                                        // CurrentPersonalityModel.
                                        var globalVM = GlobalViewModel.Instance;
                                        // The personality is attached before the group lookups and
                                        // before the wrapper is built.
                                        globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                        // Stays null unless one of the loaded global group sets
                                        // has a RefID equal to the conventional set's
                                        // P25GroupSetRefId.
                                        P25GroupSetModel p25GlobalGroupSet = null;

                                        // Global group sets are loaded from the directory only
                                        // when the global personality holds none. Sets already
                                        // present are used as they are and are not removed at the
                                        // end.
                                        if (globalVM.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<P25GroupSetModel>().Count == 0)
                                        {
                                            globalVM.GlobalSetsViewModelObj.LoadP25GroupSetsFromDir();
                                            // Marks that this call made the load, so the loaded
                                            // sets are removed again further down.
                                            isP25GroupSetsLoaded = true;
                                        }

                                        foreach (P25GroupSetModel p25GroupSetModel in globalVM.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<P25GroupSetModel>())
                                        {
                                            // The group set the global conventional set refers to
                                            // is found by RefID among the loaded global group
                                            // sets. It stays null when none matches.
                                            if (p25GroupSetModel.RefID == globalSet.P25GroupSetRefId)
                                            {
                                                p25GlobalGroupSet = p25GroupSetModel;
                                                // The first matching RefID wins, and later group
                                                // sets with the same RefID are not looked at.
                                                break;
                                            }
                                        }

                                        // The wrapper is built before the display-entry loop
                                        // because that loop assigns its P25GroupSetData.
                                        P25ConvSetViewModel globalP25ConvSetViewModel = new P25ConvSetViewModel(globalSet);

                                        // The display entry is matched by name. With a RefID match
                                        // the matched set's name is used; otherwise the group name
                                        // stored on the conventional set is used.
                                        foreach (var globalP25GroupSetObj in CurrentPersonalityModel.GlobalSets.GlobalP25GroupSetsForDisplay)
                                        {
                                            // Each display entry is cast to BaseSetViewModel only
                                            // to read its Name.
                                            BaseSetViewModel baseSetVM = (BaseSetViewModel)globalP25GroupSetObj;
                                            if (baseSetVM != null)
                                            {
                                                // When no group set was matched by RefID, the name
                                                // stored on the conventional model is used instead,
                                                // and the placeholder group set on the model is
                                                // cleared.
                                                if (p25GlobalGroupSet != null) // Not available on current p25Cnv model, need to grab from glob.
                                                {
                                                    // If the RefID matched a loaded set named "Ops", the
                                                    // display entry named "Ops" is attached and the loop
                                                    // stops.
                                                    if (baseSetVM.Name == p25GlobalGroupSet.Name)
                                                    {
                                                        // The display entry itself, not the loaded model,
                                                        // becomes the wrapper's group set data.
                                                        globalP25ConvSetViewModel.P25GroupSetData = globalP25GroupSetObj;
                                                        break;
                                                    }
                                                }
                                                else // Available on the p25 conv model.
                                                if (baseSetVM.Name == globalSet.P25GroupName)
                                                {
                                                    // Clear this out. It contains an empty default value.
                                                    globalSet.P25GroupSet = null;
                                                    // Now set the global.
                                                    globalP25ConvSetViewModel.P25GroupSetData = globalP25GroupSetObj;
                                                    // Only the first display entry with the stored group
                                                    // name is used.
                                                    break;
                                                }
                                            }
                                        }

                                        // Each channel gets its talkgroup resolved from the group
                                        // set attached to the model. A stored talkgroup name wins;
                                        // the RefID is used only when the name is null. A channel
                                        // with no match keeps its current TalkGroup.
                                        foreach (var channel in globalSet.ListOfChannelOrGroup)
                                        {
                                            // The bar advances over the deserialized set's
                                            // channels here. For this set type it is the only
                                            // progress shown.
                                            if (_updateProgBar != null)
                                            {
                                                _updateProgBar.CurrentValue = channelProgressBarCounter++;
                                                ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                            }
                                            // Each channel is cast to P25ConvChannelModel so its
                                            // talkgroup fields can be read and set.
                                            var globChannel = channel as P25ConvChannelModel;
                                            // With no group set attached to the deserialized
                                            // model, no talkgroup is resolved and every channel
                                            // keeps its deserialized TalkGroup.
                                            if (globalSet.P25GroupSet != null)
                                            {
                                                foreach (var groupElement in globalSet.P25GroupSet.ListOfChannelOrGroup)
                                                {
                                                    var trgObj = groupElement as P25GroupModel;
                                                    // A channel with TalkGroupName "TG1" takes the first
                                                    // group named "TG1". A channel with a null name
                                                    // takes the first group whose RefID equals its
                                                    // TalkGroupRefId.
                                                    if (globChannel.TalkGroupName != null && trgObj.Name == globChannel.TalkGroupName)
                                                    {
                                                        globChannel.TalkGroup = trgObj;
                                                        break;
                                                    }
                                                    else
                                                    if (globChannel.TalkGroupName == null && globChannel.TalkGroupRefId == trgObj.RefID)
                                                    {
                                                        globChannel.TalkGroup = trgObj;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        // Unlike the other set types, channels are not revalidated
                                        // one by one here. The progress bar already advanced in
                                        // the talkgroup loop above, and only the set-level rules
                                        // run.
                                        if (string.Equals(p25ConvSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                        {
                                            // CopyP25ConvSet receives a wrapper whose group set
                                            // data and channel talkgroups were resolved above, so
                                            // the local set receives those links.
                                            CopyP25ConvSet(p25ConvSet, globalP25ConvSetViewModel, globalFilePath);
                                            CurrentPersonalityModel.RemoveElementModelErrors<P25ConvSetModel>(globalP25ConvSetViewModel.CurrentP25ConvSetModel); // since UseGlobal, need to remove the error
                                            CurrentPersonalityModel.RemoveSet<P25ConvSetModel>(globalP25ConvSetViewModel.CurrentP25ConvSetModel);                // always remove this global set
                                            // Set-level checks run directly after the copy, since
                                            // this branch has no per-channel rule loop.
                                            p25ConvSet.CurrentSetModel.RunBusinessRule();
                                            p25ConvSet.CurrentSetModel.ValidateChildElementsForParent();
                                            p25ConvSet.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                        }

                                        // Removes every P25 group set held by the global view
                                        // model, not only the one used here. This returns it to
                                        // the empty state found before loading.
                                        if (isP25GroupSetsLoaded)
                                        {
                                            // Runs even when the names did not match, so the
                                            // loaded group sets never outlive this set.
                                            var globalSets = globalVM.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<P25GroupSetModel>();

                                            foreach (var modelToRemove in globalSets)
                                            {
                                                // Each set's errors are cleared first, then the set
                                                // itself is removed from the global personality.
                                                globalVM.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveElementModelErrors<P25GroupSetModel>(modelToRemove);
                                                globalVM.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveSet<P25GroupSetModel>(modelToRemove);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (globalSetSB == null)
                                        {
                                            globalSetSB = new StringBuilder();
                                        }
                                        globalSetSB.AppendLine(string.Format("\nSet Name - {0}", p25ConvSet.Name));
                                    }
                                }

                                // Raised for each processed P25 conventional set, whether it was
                                // replaced or its file was missing.
                                p25ConvSet.CurrentElement.RaisePropertyChangedEvent();
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", p25ConvSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(p25ConvSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + p25ConvSet.Name);
                                }
                            }
                            #endregion
                        }

                        // Only the missing-file message can be returned from inside this branch.
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        break;

                    case SetType.P25GROUP:
                        // P25 group sets add a pre-check on attached trunk sets and resolve trunk
                        // links by name before the copy.
                        foreach (var selectP25GroupSet in SelectedP25GroupSets)
                        {
                            var p25GroupSet = selectP25GroupSet as P25GroupSet;
                            #region UseGlobalSet
                            if (!p25GroupSet.Scope || p25GroupSet.GlobalSetModel == null || !p25GroupSet.GlobalSetModel.Scope)
                            {
                                // Set the progress bar's chan max count.
                                if (_updateProgBar != null)
                                {
                                    // The maximum counts groups, and the counter also advances
                                    // once per group in the resolution loop below.
                                    _updateProgBar.MaxValue = p25GroupSet.P25GroupModelList.Count;
                                    channelProgressBarCounter = 1;
                                }

                                // A locked P25 group set skips both the pre-check and the file
                                // read, and goes only into errorSetSB.
                                if (p25GroupSet.IsEditable)
                                {
                                    // Pre-check before anything is replaced. If any group points
                                    // at a trunk set that is not scoped, the method returns a
                                    // message listing those trunk sets and stops. Sets earlier in
                                    // the selection that were already replaced stay replaced, and
                                    // later ones are not touched.
                                    if (p25GroupSet.P25GroupModelList != null)
                                    {
                                        // Both collections are created on first use and shared
                                        // across the selection. The branch returns whenever the
                                        // builder ends up non-empty, so it is still empty when the
                                        // next set's check starts.
                                        if (preSolidifySB == null)
                                        {
                                            preSolidifySB = new StringBuilder();
                                        }

                                        if (trunkSetNames == null)
                                        {
                                            trunkSetNames = new List<string>();
                                        }

                                        // The check walks the local set's groups, not the groups
                                        // in the global file.
                                        foreach (P25GroupModel p25GroupModel in p25GroupSet.P25GroupModelList)
                                        {
                                            if (_updateProgBar != null)
                                            {
                                                // The status text is set to the pre-processing
                                                // message and is not set back afterwards, so later
                                                // progress updates show the same text.
                                                _updateProgBar.MessageText = "Pre-processing. Checking attached Trunk Sets.";
                                                ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                            }

                                            // A group with no trunk set is ignored, and so is a
                                            // group whose trunk set is scoped.
                                            if (p25GroupModel.TrunkedFrequencySet != null &&
                                                !p25GroupModel.TrunkedFrequencySet.Scope)
                                            {
                                                // The first name goes in without a separator, and
                                                // later ones are appended with ", " only if not yet
                                                // listed. Groups on trunk sets A, B, A give "A, B".
                                                if (preSolidifySB.Length == 0)
                                                {
                                                    // The name comes from the group's TrunkSetName, not
                                                    // from the trunk set object that was tested.
                                                    trunkSetNames.Add(p25GroupModel.TrunkSetName);
                                                    preSolidifySB.Append(p25GroupModel.TrunkSetName);
                                                }
                                                else if (!trunkSetNames.Contains(p25GroupModel.TrunkSetName))
                                                {
                                                    trunkSetNames.Add(p25GroupModel.TrunkSetName);
                                                    preSolidifySB.Append(", " + p25GroupModel.TrunkSetName);
                                                }
                                            }
                                        }

                                        // A non-empty list means at least one group depends on a
                                        // local trunk set. The formatted message inserts that
                                        // list.
                                        if (preSolidifySB.Length > 0)
                                        {
                                            // The translated text is used as a format string, with
                                            // the comma-separated trunk set names as its only
                                            // argument.
                                            var msg = string.Format(Translate.Translate("MakeGlobalP25GroupSetMsg")
                                                .ToString(), preSolidifySB.ToString());
                                            // Both collections are cleared before returning,
                                            // although the method exits right after.
                                            preSolidifySB.Clear();
                                            trunkSetNames.Clear();
                                            // Returns at once, before this set's file is read and
                                            // before any locked, missing or already-global report.
                                            return msg;
                                        }
                                    }

                                    // Reached only when the pre-check found nothing, or the set
                                    // has no group list.
                                    if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(p25GroupSet.Name))
                                    {
                                        // The P25 group file uses the ".pgx" extension.
                                        var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", p25GroupSet.Name, ".pgx");
                                        if (File.Exists(globalFilePath))
                                        {
                                            YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                            object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                            string globalSetName = System.IO.Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                            var globalSet = dataElement as P25GroupSetModel;
                                            var GlobalObj = GlobalViewModel.Instance;
                                            globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                            // Holds the stored trunk channel order of the group
                                            // being resolved and is overwritten for every group.
                                            string trunkModelselect = string.Empty;

                                            var localGlobalSetCopy = CurrentPersonalityModel.GetSets<TrunkSetModel>();

                                            // Global trunk sets are loaded only when the global
                                            // personality holds none, and only such a load is
                                            // undone at the end of this set.
                                            if (GlobalObj.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<TrunkSetModel>().Count == 0)
                                            {
                                                GlobalObj.GlobalSetsViewModelObj.LoadTrunkSetsFromDir();
                                                isTrunkSetsLoaded = true;
                                            }

                                            // Resolution runs over the deserialized groups with
                                            // one bar step each, so 5 groups move the counter from
                                            // 1 to 5.
                                            foreach (var channel in globalSet.ListOfChannelOrGroup)
                                            {
                                                if (_updateProgBar != null)
                                                {
                                                    _updateProgBar.CurrentValue = channelProgressBarCounter++;
                                                    ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                }

                                                // Each group gets the deserialized set as its parent
                                                // and the current personality before a P25Group
                                                // wrapper is built from it.
                                                var p25Group = channel as P25GroupModel;
                                                // The group is tied to the deserialized set and the
                                                // current personality before any wrapper is built.
                                                p25Group.ParentModel = globalSet;
                                                p25Group.CurrentPersonalityModel = CurrentPersonalityModel;
                                                // The P25Group wrapper receives the trunk set and
                                                // trunk channel assignments below, on top of its
                                                // model.
                                                P25Group copy = new P25Group(p25Group);
                                                // The trunk channel order stored on the group is
                                                // used below to pick the matching channel in the
                                                // trunk set found by name.
                                                trunkModelselect = p25Group.TrunkChannelOrder;
                                                // Groups with no trunk set name keep whatever trunk
                                                // links were deserialized.
                                                if (!string.IsNullOrEmpty(p25Group.TrunkSetName))
                                                {
                                                    // The trunk set is found by name among the display
                                                    // entries of CurrentPersonalityModel.GlobalSets, and
                                                    // the first entry with that name is used.
                                                    foreach (var backLocalCopyObj in CurrentPersonalityModel.GlobalSets.GlobalTrunkSetsForDisplay)
                                                    {
                                                        BaseSetViewModel localCopyBaseSetViewm = (BaseSetViewModel)backLocalCopyObj;
                                                        if (localCopyBaseSetViewm != null && localCopyBaseSetViewm.Name == p25Group.TrunkSetName)
                                                        {
                                                            // Trunk set validation is turned off while the trunk
                                                            // set and channel are assigned, then turned back on.
                                                            // A change in between should keep this pairing.
                                                            p25Group.IsValidateTrunkSet = false;
                                                            // The display entry is assigned through the wrapper,
                                                            // and the trunk channel is then read from the
                                                            // wrapper's TrunkedFrequencySet.
                                                            copy.TrunkedFrequencySet = backLocalCopyObj;
                                                            // The first trunk channel whose Order equals the
                                                            // stored order is taken. If none matches,
                                                            // TrunkedFrequencyChannel is left as it was.
                                                            foreach (TrunkChannelModel trunkChanObj in (copy.TrunkedFrequencySet as TrunkSetModel).ListOfChannelOrGroup)
                                                            {
                                                                // A stored order of "3" picks the first trunk
                                                                // channel whose Order is "3".
                                                                if (trunkChanObj.Order == trunkModelselect)
                                                                {
                                                                    copy.TrunkedFrequencyChannel = trunkChanObj;
                                                                    break;
                                                                }
                                                            }
                                                            // Validation is switched back on before leaving the
                                                            // name loop, whether or not a channel matched.
                                                            p25Group.IsValidateTrunkSet = true;
                                                            // Stops at the first trunk set whose name matches.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            // The view model is built after the groups are
                                            // resolved, so it wraps the updated models.
                                            P25GroupSet globalP25GroupSetViewModel = new P25GroupSet(globalSet);
                                            // The replacement runs only inside this name check.
                                            // The trunk set cleanup after it runs either way.
                                            if (string.Equals(p25GroupSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                            {
                                                // CopyP25GroupSet receives the wrapper whose groups
                                                // carry the resolved trunk links.
                                                CopyP25GroupSet(p25GroupSet, globalP25GroupSetViewModel, globalFilePath);
                                                CurrentPersonalityModel.RemoveElementModelErrors<P25GroupSetModel>(globalP25GroupSetViewModel.CurrentP25GroupSetModel); // since UseGlobal, need to remove the error
                                                CurrentPersonalityModel.RemoveSet<P25GroupSetModel>(globalP25GroupSetViewModel.CurrentP25GroupSetModel);                // always remove this global set
                                                // These RefID lookups run on the local set's groups
                                                // after the copy, against the local set's
                                                // personality, and differ from the name-based
                                                // resolution above.
                                                foreach (var channel in p25GroupSet.CurrentSetModel.ListOfChannelOrGroup)
                                                {
                                                    // The personality is set before the RefID lookups,
                                                    // because they resolve against it. The trunk set is
                                                    // assigned before the trunk channel, since the
                                                    // channel belongs to the set.
                                                    channel.CurrentPersonalityModel = p25GroupSet.CurrentPersonalityModel;
                                                    ((P25GroupModel)channel).AssignTrunkedFrequencySetOnRefID();
                                                    ((P25GroupModel)channel).AssignTrunkedFrequencyChannelOnRefID();
                                                    // Each group's rule runs only after both of its
                                                    // trunk references are reassigned.
                                                    channel.RunBusinessRule();
                                                }

                                                // Set-level rule, parent validation and duplicate
                                                // reference assignment run after every group is
                                                // revalidated.
                                                p25GroupSet.CurrentSetModel.RunBusinessRule();
                                                p25GroupSet.CurrentSetModel.ValidateChildElementsForParent();
                                                p25GroupSet.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                                // Only the P25 group branch marks the local set as
                                                // scoped after the copy.
                                                p25GroupSet.Scope = true;
                                            }

                                            // Removes every trunk set held by the global view
                                            // model, matching the load made above by this call.
                                            if (isTrunkSetsLoaded)
                                            {
                                                // The list is read from the global view model's
                                                // personality, not from CurrentPersonalityModel.
                                                var globalSets = GlobalObj.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<TrunkSetModel>();

                                                foreach (var modelToRemove in globalSets)
                                                {
                                                    GlobalObj.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveElementModelErrors<TrunkSetModel>(modelToRemove);
                                                    GlobalObj.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveSet<TrunkSetModel>(modelToRemove);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A missing P25 group file is reported only after the
                                            // whole selection has been handled.
                                            if (globalSetSB == null)
                                            {
                                                globalSetSB = new StringBuilder();
                                            }
                                            globalSetSB.AppendLine(string.Format("\nSet Name - {0}", p25GroupSet.Name));
                                        }
                                    }
                                }
                                else
                                {
                                    if (errorSetSB == null)
                                    {
                                        errorSetSB = new StringBuilder();
                                    }
                                    errorSetSB.AppendLine(string.Format("\nSet Name - {0}", p25GroupSet.Name));
                                }

                                p25GroupSet.CurrentElement.RaisePropertyChangedEvent();
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", p25GroupSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(p25GroupSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + p25GroupSet.Name);
                                }
                            }
                            #endregion
                        }

                        // Locked P25 group sets take precedence over missing files. Both come
                        // after any pre-check message, which returns earlier.
                        if (errorSetSB != null)
                        {
                            errorSetSB.Insert(0, $"{Translate.Translate("AACSetUseGlobalTrunk")}" + "\n");
                            return errorSetSB.ToString();
                        }
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        break;

                    case SetType.EAGROUP:
                        // IP EDACS group sets follow the conventional flow, with no IsEditable
                        // test and no locked-set message.
                        foreach (var selectedIpEdacsGroupSet in SelectedEdacsIpGroupSets)
                        {
                            var edacsIpGroup = selectedIpEdacsGroupSet as EdacsIpGroupSet;
                            #region UseGlobalSet
                            if (!edacsIpGroup.Scope || edacsIpGroup.GlobalSetModel == null || !edacsIpGroup.GlobalSetModel.Scope)
                            {
                                if (_updateProgBar != null)
                                {
                                    // IP EDACS sets have no editability check and are never
                                    // reported as locked.
                                    _updateProgBar.MaxValue = edacsIpGroup.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Count;
                                    channelProgressBarCounter = 1;
                                }

                                if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(edacsIpGroup.Name))
                                {
                                    // The IP EDACS group file uses the ".eigx" extension.
                                    var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", edacsIpGroup.Name, ".eigx");
                                    if (File.Exists(globalFilePath))
                                    {
                                        YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                        object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                        string globalSetName = Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                        var globalSet = dataElement as EdacsIpGroupSetModel;
                                        globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                        // The wrapper exposes the deserialized model as
                                        // CurrentIPEdacsGroupSetModel, which is cleaned up after
                                        // the copy.
                                        EdacsIpGroupSet globalIpEdacsGroupSetViewModel = new EdacsIpGroupSet(globalSet);
                                        if (string.Equals(edacsIpGroup.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                        {
                                            // CopyEdacsIpGroupSet receives the local set, the
                                            // wrapper and the path.
                                            CopyEdacsIpGroupSet(edacsIpGroup, globalIpEdacsGroupSetViewModel, globalFilePath);
                                            CurrentPersonalityModel.RemoveElementModelErrors<EdacsIpGroupSetModel>(globalIpEdacsGroupSetViewModel.CurrentIPEdacsGroupSetModel); // since UseGlobal, need to remove the error
                                            CurrentPersonalityModel.RemoveSet<EdacsIpGroupSetModel>(globalIpEdacsGroupSetViewModel.CurrentIPEdacsGroupSetModel);                // always remove this global set
                                            // The local model's channels are revalidated after the
                                            // copy, one bar step each.
                                            foreach (var channel in edacsIpGroup.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                                            {
                                                if (_updateProgBar != null)
                                                {
                                                    _updateProgBar.CurrentValue = channelProgressBarCounter++; ;
                                                    ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                }

                                                channel.RunBusinessRule();
                                            }

                                            // Set-level checks run after every channel rule.
                                            edacsIpGroup.CurrentSetModel.RunBusinessRule();
                                            edacsIpGroup.CurrentSetModel.ValidateChildElementsForParent();
                                            edacsIpGroup.CurrentSetModel.AssignDuplicateChannelReference();//updating channel indicies
                                        }
                                    }
                                    else
                                    {
                                        if (globalSetSB == null)
                                        {
                                            globalSetSB = new StringBuilder();
                                        }
                                        globalSetSB.AppendLine(string.Format("\nSet Name - {0}", edacsIpGroup.Name));
                                    }
                                }
                                edacsIpGroup.CurrentElement.RaisePropertyChangedEvent();
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", edacsIpGroup.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(edacsIpGroup.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + edacsIpGroup.Name);
                                }
                            }
                            #endregion
                        }

                        // Only the missing-file message can be returned from inside this branch.
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }
                        break;

                    case SetType.IDEN:
                        // Iden sets follow the trunk flow with the IsEditable test, and use their
                        // own translated key for locked sets.
                        foreach (var selectedIdenSet in SelectedIdenSets)
                        {
                            var defaultIdenSet = selectedIdenSet as IdenSetViewModel;
                            #region UseGlobalSet
                            if (!defaultIdenSet.Scope || defaultIdenSet.GlobalSetModel == null || !defaultIdenSet.GlobalSetModel.Scope)
                            {
                                // Set the progress bar's chan max count.
                                if (_updateProgBar != null)
                                {
                                    // Iden sets run the set-level rules but do not reassign
                                    // duplicate channel references.
                                    _updateProgBar.MaxValue = defaultIdenSet.GetChannelsList().Count;
                                    channelProgressBarCounter = 1;
                                }

                                // A locked iden set goes into errorSetSB and its file is never
                                // read.
                                if (defaultIdenSet.IsEditable)
                                {
                                    if (!string.IsNullOrEmpty(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(defaultIdenSet.Name))
                                    {
                                        // The iden file uses the ".dcx" extension.
                                        var globalFilePath = string.Concat(RPM2_Utilities.CommonFunctionalities.DefaultGlobalSetDir, "\\", defaultIdenSet.Name, ".dcx");
                                        if (File.Exists(globalFilePath))
                                        {
                                            YAMLPersSerializer yamlPersSerializerObj = new YAMLPersSerializer();
                                            object dataElement = yamlPersSerializerObj.GlobalSetYAMLDeSerialization(globalFilePath);
                                            string globalSetName = Path.GetFileNameWithoutExtension(Path.GetFileName(globalFilePath)).ToUpper();
                                            var globalSet = dataElement as DefaultChannelIdenSetModel;
                                            globalSet.CurrentPersonalityModel = CurrentPersonalityModel;
                                            // The wrapper exposes the deserialized model as
                                            // CurrentIdenSetModel, which is removed once its
                                            // content is copied.
                                            IdenSetViewModel globalIdenSetViewModel = new IdenSetViewModel(globalSet);
                                            if (string.Equals(defaultIdenSet.Name, globalSetName, StringComparison.OrdinalIgnoreCase))//compare the selected set name with global set name
                                            {
                                                // CopyIDENSet receives the local set, the wrapper
                                                // and the path.
                                                CopyIDENSet(defaultIdenSet, globalIdenSetViewModel, globalFilePath);
                                                CurrentPersonalityModel.RemoveElementModelErrors<DefaultChannelIdenSetModel>(globalIdenSetViewModel.CurrentIdenSetModel); // since UseGlobal, need to remove the error
                                                CurrentPersonalityModel.RemoveSet<DefaultChannelIdenSetModel>(globalIdenSetViewModel.CurrentIdenSetModel);                // always remove this global set
                                                // The local model's channels are revalidated after
                                                // the copy, each advancing the bar.
                                                foreach (var channel in defaultIdenSet.CurrentIdenSetModel.ListOfChannelOrGroup)
                                                {
                                                    if (_updateProgBar != null)
                                                    {
                                                        _updateProgBar.CurrentValue = channelProgressBarCounter++; ;
                                                        ProgressBar.UpdateStatusText(_updateProgBar.MessageText);
                                                    }

                                                    channel.RunBusinessRule();
                                                }

                                                // Only the set rule and parent validation run here,
                                                // after all channel rules.
                                                defaultIdenSet.CurrentSetModel.RunBusinessRule();
                                                defaultIdenSet.CurrentSetModel.ValidateChildElementsForParent();
                                            }
                                        }
                                        else
                                        {
                                            if (globalSetSB == null)
                                            {
                                                globalSetSB = new StringBuilder();
                                            }
                                            globalSetSB.AppendLine(string.Format("\nSet Name - {0}", defaultIdenSet.Name));
                                        }
                                    }
                                }
                                else
                                {
                                    if (errorSetSB == null)
                                    {
                                        errorSetSB = new StringBuilder();
                                    }
                                    errorSetSB.AppendLine(string.Format("\nSet Name - {0}", defaultIdenSet.Name));
                                }

                                defaultIdenSet.CurrentElement.RaisePropertyChangedEvent();
                                // The same log entry is written whether or not the set was
                                // actually replaced.
                                Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Created Global Set: ", defaultIdenSet.Name);
                            }
                            else
                            {
                                if (alreadyGlobalSetSB == null)
                                {
                                    alreadyGlobalSetSB = new StringBuilder();
                                    alreadyGlobalSetSB.Append(defaultIdenSet.Name);
                                }
                                else
                                {
                                    alreadyGlobalSetSB.Append(", " + defaultIdenSet.Name);
                                }
                            }
                            #endregion
                        }

                        if (errorSetSB != null)
                        {
                            // The header comes from the AACSetGlobalIden key and goes in front of
                            // the collected "Set Name" lines.
                            errorSetSB.Insert(0, $"{Translate.Translate("AACSetGlobalIden")}" + "\n");
                            return errorSetSB.ToString();
                        }

                        // Reached only when no iden set was locked.
                        if (globalSetSB != null)
                        {
                            globalSetSB.Insert(0, "The following sets are not found in global sets" + "\n");
                            return globalSetSB.ToString();
                        }

                        break;

                    // An unknown set type changes nothing and falls through to the final return,
                    // which gives an empty string unless something was already gathered.
                    default:
                        // The invalid choice is written both to the debug output and to the info
                        // log.
                        Debug.WriteLine("Invalid set type selection");
                        Logger.Info(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(MakeGlobal) + "()", "Invalid set type selection");
                        break;
                }
                // Reached only when no case returned a message.
                IsUseGlobalOperation = false;
                // The exit trace is written only on this path, after a branch finished without
                // returning a message.
                Logger.TraceExitMethod(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), $"{nameof(UseGlobalSet)}()");
                // Sets that were already global are reported only when no locked, missing or
                // pre-check message was returned first.
                if (alreadyGlobalSetSB != null)
                {
                    // Skipped sets "A" and "B" give "The following set(s) were already global:
                    // \nA, B".
                    alreadyGlobalSetSB.Insert(0, "The following set(s) were already global: \n");
                    return alreadyGlobalSetSB.ToString();
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its stack trace and rethrown unchanged, so callers see
                // the original exception.
                Logger.Error(Logger.ScreenType.GSet, nameof(BaseSetsViewModel), nameof(UseGlobalSet) + "()", ex.Message, ex.StackTrace);
                // The plain throw rethrows the caught exception with its original stack trace.
                throw;
            }
            finally
            {
                // Runs on every exit, so the flag never stays raised after the method returns or
                // throws.
                IsUseGlobalOperation = false;
            }
            // An empty string means every selected set was processed with nothing to report.
            return string.Empty;
        }

        #endregion //public methods
    }
}
