/*
 * Handles the Make Global command for the set list that matches the given SetType, using state
 * kept elsewhere in BaseSetsViewModel. FindGlobalLocalOperation runs first and sets the two
 * selection flags that decide whether anything runs, and the errMsgInvalidName field is renewed
 * before any case reads it. In the first pass of each supported case, the selected sets are
 * filtered and those with no target file are handed to MakeGlobalSet at once. Sets whose file
 * exists are queued in objCollError and handled in a second pass only after one Yes/No prompt.
 * Message boxes then follow in a fixed order, and any exception ends the whole call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;


using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

using Caliburn.Micro;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// This promotes the selected local sets of the given type to files in the global set
        /// directory. Sets with no existing file are written at once, and sets whose file exists
        /// are written only after a Yes to one combined prompt. Non-editable sets, and for some
        /// types blocking dependencies, are reported in separate message boxes. Nothing is done
        /// when CommonFunctionalities.DefaultGlobalSetDir or the set name is null or empty, and no
        /// message says so.
        /// </summary>
        public void MakeGlobal(SetType setType)
        {
            // Any exception is logged with its stack trace and rethrown unchanged. TraceExitMethod
            // is then never logged for that call.
            try
            {
                // Entry is traced before any state is touched. The matching exit trace sits at the
                // end of the try block, so it is written for every path that returns normally,
                // including the AllGlobalMsg path and the unsupported set types.
                Logger.TraceEnterMethod(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()" });
                // Created on first use, so a null value means every set was editable and no "AAC
                // Global Set" box is shown.
                StringBuilder AACSetGlobal = null;
                // Created on first use, so a null value means no target file existed and the
                // Yes/No prompt is skipped.
                StringBuilder FileAlreadyMsg = null;
                // This is a field, not a local. It is renewed on every call so names gathered by
                // an earlier call are not shown again. Each case reads it after its loop and shows
                // it only if it holds non-blank text.
                errMsgInvalidName = new StringBuilder();
                // This holds the sets whose target file already exists, so they can be offered for
                // overwrite after the loop. Only one case runs per call, so every item has that
                // case's set type, and the typed foreach casts in the second pass rely on that.
                ObservableCollection<object> objCollError = new ObservableCollection<object>();
                // This builder and the list below are shared across the loop over P25 group sets.
                // They are cleared only after an error is shown, so the next set starts empty.
                StringBuilder strBuilderP25Err = null;
                // This list runs alongside strBuilderP25Err and holds the trunk set names already
                // appended, so each name is written into the message once per group set. Both stay
                // null unless the P25ChGrpSet case meets a group set whose P25GroupModelList is
                // not null.
                List<string> list = null;
                // This path is built again for each set that passes the earlier checks. It is used
                // only for the File.Exists test and is not passed to MakeGlobalSet.
                string fileName;
                // Declared once for the whole method and reused by every case. Its value matters
                // only between the existence check and the test that follows it.
                bool isSystemFile;

                // This must run before the check below, because it sets IsMakeLocalSelection and
                // IsMakeGlobalLocalSelection.
                FindGlobalLocalOperation(setType);

                // Only the flags set by the call above decide this. When neither is set, the user
                // gets one message and no selected set is processed for any set type.
                if (!IsMakeLocalSelection && !IsMakeGlobalLocalSelection)
                {
					// The translated text is shown with no caption or button argument, and no set
					// of any type is touched on this path.
					string globalTranslated = Translate.Translate("AllGlobalMsg").ToString();
					RPMMessageBox.Show(globalTranslated);
                }
				else {
					// Exactly one case runs per call. Every supported case keeps the same order:
					// the first pass over the selected sets, then the overwrite prompt and second
					// pass, then the AAC message where the case collects one, then the
					// invalid-name message.
					switch (setType) {
					case SetType.TRUNK:
					{
						// The typed foreach casts each item of SelectedTrunkSets to
						// TrunkSetViewModel. An item of another type would throw
						// InvalidCastException, which the outer catch logs and rethrows, ending
						// the whole call.
						foreach (TrunkSetViewModel trunkSetViewModel in SelectedTrunkSets) {
							// Editability is tested before Scope, so a non-editable set is listed
							// in the AAC message even when its Scope is already true.
							if (trunkSetViewModel.IsEditable) {
								// Scope false is treated as local here. Sets whose Scope is
								// already true are skipped silently.
								if (!trunkSetViewModel.Scope) {
                                    // The directory is read again for every set rather than once
                                    // before the loop. When it is null or empty, each set is
                                    // passed over with no entry in any message, so the user sees
                                    // only the messages for sets refused for other reasons.
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
									{
										// A set with a null or empty name is skipped here without
										// any log line or message entry, so it is not made global.
										if (!string.IsNullOrEmpty(trunkSetViewModel.Name))
                                        {
                                            // The set is processed only when this call returns
                                            // false. Nothing here adds to errMsgInvalidName, yet
                                            // it is shown after the loop.
                                            if (!IsValidateFileNameGlobalSet(trunkSetViewModel.Name))
                                            {
												// The path is the global set directory, a backslash,
												// the set name and ".trx". For example, directory
												// C:\G and name Alpha give C:\G\Alpha.trx. The
												// existence check uses this exact path.
												fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + trunkSetViewModel.Name + ".trx";
												// The flag is reset for each set, so a true value
												// left by the previous set cannot make this set
												// global when its file already exists.
												isSystemFile = false;
                                                // An existing file is not touched in this pass. The
                                                // set is queued for the overwrite prompt, and its
                                                // name goes into the prompt text.
                                                if (File.Exists(fileName))
												{
													if (FileAlreadyMsg == null) {
														FileAlreadyMsg = new StringBuilder();
                                                    }
                                                    // AppendLine of a string that starts with "\n"
                                                    // leaves a blank line before each name. The header
                                                    // is inserted at position 0 only after the loop.
                                                    FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", trunkSetViewModel.Name));
                                                    // The view model itself is queued, not its path, so
                                                    // the second pass calls MakeGlobalSet with the same
                                                    // object. A set that appears twice in the selection
                                                    // is queued twice and named twice in the prompt.
                                                    objCollError.Add(trunkSetViewModel);
												}
                                                else
												{
													// The flag is true only when no file of that name
													// exists. Only then is the set made global straight
													// away.
													isSystemFile = true;
												}
												// Only sets with no existing file reach
												// MakeGlobalSet in the first pass. For example,
												// selecting Alpha with no file and Beta whose file
												// exists makes Alpha global at once, and only Beta
												// is then offered in the prompt.
												if (isSystemFile)
												{
                                                    MakeGlobalSet(trunkSetViewModel, SetType.TRUNK);
                                                    // The log line is written only after MakeGlobalSet
                                                    // returns. If that call throws, the outer catch
                                                    // rethrows, the loop stops, and neither the
                                                    // overwrite prompt nor any message below is shown
                                                    // for the sets gathered so far.
                                                    Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", trunkSetViewModel.Name });
                                                }
                                            }
                                        }
									}
								}
							}
							else {
								// A non-editable set is never made global. It is only listed in
								// the AAC message shown after the loop.
								if (AACSetGlobal == null) {
									AACSetGlobal = new StringBuilder();
								}
								// The entry has the same form as the overwrite entries: a blank
								// line, then "Set Name - " and the name. The name checks apply
								// only to editable sets, so a null or empty name is still listed
								// and formats as an empty string.
								AACSetGlobal.AppendLine(string.Format("\nSet Name - {0}", trunkSetViewModel.Name));
                            }
                        }
                        // This second pass runs only if at least one target file existed and the
                        // user answered Yes. On No nothing more is done for those sets.
                        if (FileAlreadyMsg != null) {
                            // The translated header and a line break go in front of the collected
                            // names. With header H and names Alpha and Beta, the text is H, a line
                            // break, a blank line, "Set Name - Alpha" and a line end, then a blank
                            // line, "Set Name - Beta" and a final line end.
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            // Only a MessageBoxResult of Yes leads to the second pass. Any other
                            // result leaves the queued sets untouched, with no further message and
                            // no log line.
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // Scope and the file-name check were already passed in the first
                                // pass, so only editability, the directory and the name are
                                // checked again.
                                foreach (TrunkSetViewModel trunkSetViewModel in objCollError)
                                {
                                    if (trunkSetViewModel.IsEditable)
                                    {
                                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                        {
                                            if (!string.IsNullOrEmpty(trunkSetViewModel.Name))
                                            {
                                                // Only here, and only after the Yes answer, is a set
                                                // whose target file already exists passed to
                                                // MakeGlobalSet. The set type passed is the same as
                                                // in the first pass.
                                                MakeGlobalSet(trunkSetViewModel, SetType.TRUNK);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", trunkSetViewModel.Name });
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        if (AACSetGlobal != null)
                        {
                            // The same header key is used for every set type that reports
                            // non-editable sets, not only trunk sets.
                            AACSetGlobal.Insert(0, Translate.Translate("AACSetGlobalTrunk").ToString() + "\n");
                            // OK is the only button, so the result is not read. This box comes
                            // after the overwrite prompt, so a user who answered No still sees the
                            // list of non-editable sets.
                            RPMMessageBox.Show(AACSetGlobal.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }

                        // The invalid-name message comes last, after the overwrite prompt and the
                        // AAC message.
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            // The translated header is put in front of the names each time this
                            // runs. The field is renewed at the start of every call, so the header
                            // does not build up across calls.
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            // An empty caption is passed, unlike the "Global Set" and "AAC Global
                            // Set" captions of the other boxes.
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }

                        break;
                    }
                    case SetType.CONV:
                    {
                        // Conventional sets are not filtered by IsEditable, so this case never
                        // adds to the AAC message.
                        foreach (ConvSetViewModel convSet in SelectedConvSets)
                        {
							// With no editability check, Scope is the first filter in this case. A
							// set whose Scope is already true is skipped with no message and no
							// log line.
							if (!convSet.Scope)
							{
								if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir)) {
									if (!string.IsNullOrEmpty(convSet.Name)) {
										if (!IsValidateFileNameGlobalSet(convSet.Name)) {
											// The path follows the trunk pattern with the ".cvx"
											// extension. For directory C:\G and name Beta it is
											// C:\G\Beta.cvx, and only that exact path is tested.
											fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + convSet.Name + ".cvx";
											isSystemFile = false;
											if (File.Exists(fileName)) {
												if (FileAlreadyMsg == null) {
													FileAlreadyMsg = new StringBuilder();
                                                }
                                                FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", convSet.Name));
                                                // The item is queued as a ConvSetViewModel, the type
                                                // the second-pass foreach casts back to.
                                                objCollError.Add(convSet);
                                            }
                                            else {
                                                isSystemFile = true;
                                            }
                                            if (isSystemFile)
                                            {
                                                // A set with no file is handed to MakeGlobalSet
                                                // here, during the loop. It is made global whatever
                                                // answer the user later gives to the overwrite
                                                // prompt for the other sets.
                                                MakeGlobalSet(convSet, SetType.CONV);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", convSet.Name });
                                            }
                                            else
                                            {
                                                // This path is reached only when the file already
                                                // exists. The set may still be written in the
                                                // overwrite pass below.
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Global Set Not Created: ", convSet.Name });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The header is inserted only after every conventional set has been
                        // examined, so it appears once however many names follow.
                        if (FileAlreadyMsg != null) {
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            // Only in this case is the progress bar stopped before the Yes/No
                            // prompt is shown.
                            ProgressBar.StopProgressbar();
                            // One prompt covers every queued set, so a single answer applies to
                            // all of them. There is no choice for each set.
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // Every item in objCollError came from this case's first pass, so
                                // each cast to ConvSetViewModel matches. Editability is not
                                // checked here either, matching the first pass.
                                foreach (ConvSetViewModel convSet in objCollError)
                                {
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                    {
                                        if (!string.IsNullOrEmpty(convSet.Name))
                                        {
                                            MakeGlobalSet(convSet, SetType.CONV);
                                            Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", convSet.Name });
                                        }
                                    }
                                }
                            }
                        }

                        // This case has no AAC message, so the invalid-name box follows the
                        // overwrite prompt directly.
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }

                        break;
                        }
                    // This case has no braces of its own. The foreach variable edacsSet is scoped
                    // to its loop, which is why the EAGROUP case can use the same name for a
                    // different type.
                    case SetType.EGROUP:
                        // EDACS group sets follow the trunk-set flow but use the ".egx" extension.
                        foreach (EDACSGroupSet edacsSet in SelectedEdacsGroupSets)
                        {
                            // Sets are taken from SelectedEdacsGroupSets as EDACSGroupSet. As with
                            // trunk sets, editability is checked first, so a non-editable set goes
                            // to the AAC list whatever its Scope.
                            if (edacsSet.IsEditable)
                            {
                                if (!edacsSet.Scope)
                                {
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                    {
                                        if (!string.IsNullOrEmpty(edacsSet.Name))
                                        {
                                            if (!IsValidateFileNameGlobalSet(edacsSet.Name))
                                            {
												// For directory C:\G and name Gamma, the tested path
												// is C:\G\Gamma.egx.
												fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsSet.Name + ".egx";
												isSystemFile = false;
                                                if (File.Exists(fileName))
                                                {
                                                    if (FileAlreadyMsg == null)
                                                    {
                                                        FileAlreadyMsg = new StringBuilder();
                                                    }
                                                    FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", edacsSet.Name));
                                                    objCollError.Add(edacsSet);
                                                }
                                                else
                                                {
                                                    isSystemFile = true;
                                                }
                                                if (isSystemFile)
												{
                                                    MakeGlobalSet(edacsSet, SetType.EGROUP);
                                                    Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", edacsSet.Name });
                                                }
                                                else
                                                {
                                                    // For a set the user later agrees to overwrite, the
                                                    // log therefore holds a "Not Created" line followed
                                                    // by a "Created" line.
                                                    Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Global Set Not Created: ", edacsSet.Name });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AACSetGlobal == null)
                                {
                                    AACSetGlobal = new StringBuilder();
                                }
                                AACSetGlobal.AppendLine(string.Format("\nSet Name - {0}", edacsSet.Name));
                            }
                        }
                        if (FileAlreadyMsg != null)
                        {
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                foreach (EDACSGroupSet edacsSet in objCollError)
                                {
                                    // The second pass checks IsEditable again for each queued
                                    // EDACS set, as the trunk case does, although only editable
                                    // sets were queued.
                                    if (edacsSet.IsEditable)
                                    {
                                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                        {
                                            if (!string.IsNullOrEmpty(edacsSet.Name))
                                            {
                                                MakeGlobalSet(edacsSet, SetType.EGROUP);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", edacsSet.Name });
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        if (AACSetGlobal != null)
                        {
                            AACSetGlobal.Insert(0, Translate.Translate("AACSetGlobalTrunk").ToString() + "\n");
                            RPMMessageBox.Show(AACSetGlobal.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }

                        break;
                    // Phone call sets use the PhoneCallSet type and the ".phx" extension. Like
                    // conventional sets, they log "Global Set Not Created" when the file exists,
                    // but here the progress bar is not stopped before the prompt.
                    case SetType.PHONE:
                        // Phone call sets are not filtered by IsEditable, so none are reported as
                        // AAC.
                        foreach (PhoneCallSet phoneCallSet in SelectedPhoneCallSets)
                        {
							if (!phoneCallSet.Scope)
							{
								if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
								{
									if (!string.IsNullOrEmpty(phoneCallSet.Name))
                                    {
                                        if (!IsValidateFileNameGlobalSet(phoneCallSet.Name))
                                        {
											fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + phoneCallSet.Name + ".phx";
											isSystemFile = false;
                                            if (File.Exists(fileName))
                                            {
                                                if (FileAlreadyMsg == null)
                                                {
                                                    FileAlreadyMsg = new StringBuilder();
                                                }
                                                FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", phoneCallSet.Name));
                                                objCollError.Add(phoneCallSet);
                                            }
                                            else
                                            {
                                                isSystemFile = true;
                                            }
                                            if (isSystemFile)
                                            {
                                                MakeGlobalSet(phoneCallSet, SetType.PHONE);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", phoneCallSet.Name });
                                            }
                                            else
                                            {
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Global Set Not Created: ", phoneCallSet.Name });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (FileAlreadyMsg != null)
                        {
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            // The caption is "Global Set" in every case, so only the listed names
                            // show which sets the answer affects.
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // Phone call sets have no editability filter, so each queued set
                                // is checked again only for the directory and the name before
                                // MakeGlobalSet is called.
                                foreach (PhoneCallSet phoneCallSet in objCollError)
                                {
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                    {
                                        if (!string.IsNullOrEmpty(phoneCallSet.Name))
                                        {
                                            MakeGlobalSet(phoneCallSet, SetType.PHONE);
                                            Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", phoneCallSet.Name });
                                        }
                                    }
                                }
                            }
                        }
                        // As with conventional sets, there is no AAC step, so this is the last
                        // message for phone call sets.
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }
                        break;
                    // Individual call sets follow the trunk-set flow with the ".icx" extension.
                    case SetType.ICALL:
                        // Individual call sets come from SelectedIndividualCallSets as
                        // IndividualCallSet, with editability checked before Scope.
                        foreach (IndividualCallSet indvlSet in SelectedIndividualCallSets)
                        {
                            if (indvlSet.IsEditable)
                            {
                                if (!indvlSet.Scope)
                                {
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                    {
                                        if (!string.IsNullOrEmpty(indvlSet.Name))
                                        {
                                            if (!IsValidateFileNameGlobalSet(indvlSet.Name))
                                            {
												// For directory C:\G and name Delta, the tested path
												// is C:\G\Delta.icx.
												fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + indvlSet.Name + ".icx";
												isSystemFile = false;
                                                if (File.Exists(fileName))
                                                {
                                                    if (FileAlreadyMsg == null)
                                                    {
                                                        FileAlreadyMsg = new StringBuilder();
                                                    }
                                                    FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", indvlSet.Name));
                                                    objCollError.Add(indvlSet);
                                                }
                                                else
                                                {
                                                    isSystemFile = true;
                                                }
                                                if (isSystemFile)
                                                {
                                                    MakeGlobalSet(indvlSet, SetType.ICALL);
                                                    // This case writes no log line for a set whose file
                                                    // exists. Such a set appears in the log only if the
                                                    // second pass makes it global.
                                                    Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", indvlSet.Name });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AACSetGlobal == null) {
                                    AACSetGlobal = new StringBuilder();
                                }
                                AACSetGlobal.AppendLine(string.Format("\nSet Name - {0}", indvlSet.Name));
                            }
                        }
                        if (FileAlreadyMsg != null)
                        {
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                foreach (IndividualCallSet indvlSet in objCollError)
                                {
                                    if (indvlSet.IsEditable)
                                    {
                                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                        {
                                            if (!string.IsNullOrEmpty(indvlSet.Name))
                                            {
                                                MakeGlobalSet(indvlSet, SetType.ICALL);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", indvlSet.Name });
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        if (AACSetGlobal != null)
                        {
                            AACSetGlobal.Insert(0, Translate.Translate("AACSetGlobalTrunk").ToString() + "\n");
                            RPMMessageBox.Show(AACSetGlobal.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }
                        break;
                    // These conventional variants cannot be made global here. The call is only
                    // logged, and the user gets no message.
                    case SetType.P25CONV:
                    case SetType.tdmaConvSet:
                    case SetType.p25TDMAConvSet:
                        // The same log text is used by the TDMAConfigSet and default branches, so
                        // the log does not show which set type was refused.
                        Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Invalid set type selection" });
                        break;
                    case SetType.P25GROUP:
                        // This case goes through the selected P25 conventional sets, not P25 group
                        // sets. Each is written with the P25GrpSet type and the ".pcx" extension.
                        foreach (P25ConvSetViewModel p25ConvSet in SelectedP25ConvSets)
                        {
                            // Editability is not checked for this set type, so none are reported
                            // as AAC.
                            if (!p25ConvSet.Scope)
                            {
                                // A P25 conventional set whose linked group set is still local is
                                // refused. The error box is shown once for each such set, and the
                                // loop moves to the next one. A null P25GroupSetData does not
                                // block.
                                if (p25ConvSet.P25GroupSetData != null && !((SetModel)p25ConvSet.P25GroupSetData).Scope)
                                {
                                    // This check runs before the directory and name checks, so a
                                    // blocked set is refused even where a later check would have
                                    // skipped it silently. The message carries no set name, so
                                    // several blocked sets give several identical boxes.
                                    RPMMessageBox.Show(Translate.Translate("MakeGlobalErr").ToString(), "Global Set", MessageBoxButton.OK);
                                    // continue moves on to the next selected set, so the blocked
                                    // set is neither queued nor logged.
                                    continue;
                                }
                                if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                {
                                    if (!string.IsNullOrEmpty(p25ConvSet.Name))
                                    {
                                        if (!IsValidateFileNameGlobalSet(p25ConvSet.Name))
                                        {
											// For directory C:\G and name Echo, the tested path is
											// C:\G\Echo.pcx.
											fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25ConvSet.Name + ".pcx";
											isSystemFile = false;
                                            if (File.Exists(fileName))
											{
												if (FileAlreadyMsg == null) {
													FileAlreadyMsg = new StringBuilder();
                                                }
                                                FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", p25ConvSet.Name));
                                                objCollError.Add(p25ConvSet);
                                            }
                                            else
                                            {
                                                isSystemFile = true;
                                            }
                                            if (isSystemFile)
                                            {
                                                // The set type passed is P25GROUP, the value this
                                                // case was entered with, not one of the conventional
                                                // P25 set types.
                                                MakeGlobalSet(p25ConvSet, SetType.P25GROUP);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", p25ConvSet.Name });
                                            }
                                            else
                                            {
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Global Set Not Created: ", p25ConvSet.Name });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (FileAlreadyMsg != null)
                        {
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // Items are cast back to P25ConvSetViewModel. The Scope of the
                                // linked group set is not tested again here. A set reached this
                                // queue only after passing that test in the first pass.
                                foreach (P25ConvSetViewModel p25ConvSet in objCollError)
                                {
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                    {
                                        if (!string.IsNullOrEmpty(p25ConvSet.Name))
                                        {
                                            MakeGlobalSet(p25ConvSet, SetType.P25GROUP);
                                            Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", p25ConvSet.Name });
                                        }
                                    }
                                }
                            }

                        }
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }
                        break;
                    // P25 group sets come from SelectedP25GroupSets as P25GroupSet, with
                    // editability checked first as in the trunk case.
                    case SetType.P25ChGrpSet:
                        // P25 group sets are checked against their member groups' trunk sets
                        // before any file work is done.
                        foreach (P25GroupSet p25GroupSet in SelectedP25GroupSets)
                        {
                            if (p25GroupSet.IsEditable)
                            {
                                if (!p25GroupSet.Scope)
                                {
                                    //  If it has an associated trunk set which isn't global, the group set can't be made global. Give the trunk set names in the error message.
                                    if (p25GroupSet.P25GroupModelList != null)
                                    {
                                        // The builder and list are created on the first group set
                                        // whose P25GroupModelList is not null, then reused for
                                        // every later group set in this loop.
                                        if (strBuilderP25Err == null)
                                        {
                                            strBuilderP25Err = new StringBuilder();
                                        }
                                        if (list == null)
                                        {
                                            list = new List<string>();
                                        }
                                        // Every group in the list is examined, so all blocking
                                        // trunk set names are gathered before the group set is
                                        // refused, not just the first one.
                                        foreach (P25GroupModel p25Group in p25GroupSet.P25GroupModelList)
                                        {
                                            // Only groups whose trunk set is present and local
                                            // block the group set. Groups with no trunk set are
                                            // ignored.
                                            if (p25Group.TrunkedFrequencySet != null && !p25Group.TrunkedFrequencySet.Scope)
                                            {
                                                // Each blocking trunk set name is listed once,
                                                // separated by commas. For example, trunk sets A, B,
                                                // A give "A, B".
                                                if (strBuilderP25Err.Length == 0)
                                                {
                                                    // When the builder is empty the list is empty too,
                                                    // because both start empty and are cleared together,
                                                    // so the first name is added without a Contains
                                                    // test.
                                                    list.Add(p25Group.TrunkSetName);
                                                    strBuilderP25Err.Append(p25Group.TrunkSetName);
                                                }
                                                else
                                                {
                                                    // List Contains uses the default string comparison,
                                                    // which is case-sensitive, so names that differ only
                                                    // in case are both listed.
                                                    if (!list.Contains(p25Group.TrunkSetName))
                                                    {
                                                        list.Add(p25Group.TrunkSetName);
                                                        strBuilderP25Err.Append(", " + p25Group.TrunkSetName);
                                                    }
                                                }
                                            }
                                        }
                                        // If any local trunk set was found, the whole group set is
                                        // skipped and one message names them. The builder and list
                                        // are cleared so the next group set's message does not
                                        // include these names.
                                        if (strBuilderP25Err.Length > 0)
                                        {
                                            // The translated MakeGlobalP25GroupSetMsg text is the
                                            // format string, and the comma-separated trunk set
                                            // names are its single argument.
                                            string globalSetStatus = string.Format(Translate.Translate("MakeGlobalP25GroupSetMsg").ToString(), strBuilderP25Err.ToString());
                                            RPMMessageBox.Show(globalSetStatus, "Global Set", MessageBoxButton.OK);
                                            strBuilderP25Err.Clear();
                                            list.Clear();
                                            // continue skips the directory, name and file steps,
                                            // so a blocked group set is neither made global nor
                                            // queued for the overwrite prompt.
                                            continue;
                                        }
                                    }
                                    // A group set whose P25GroupModelList is null reaches this
                                    // point without any dependency check.
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                    {
                                        if (!string.IsNullOrEmpty(p25GroupSet.Name))
                                        {
                                            if (!IsValidateFileNameGlobalSet(p25GroupSet.Name))
                                            {
												// The target file for a P25 group set uses the
												// ".pgx" extension.
												fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25GroupSet.Name + ".pgx";
												isSystemFile = false;
                                                if (File.Exists(fileName))
                                                {
                                                    if (FileAlreadyMsg == null)
                                                    {
                                                        FileAlreadyMsg = new StringBuilder();
                                                    }
                                                    FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", p25GroupSet.Name));
                                                    // Only group sets that passed the trunk-set check
                                                    // get this far, so only they can be queued for the
                                                    // overwrite prompt.
                                                    objCollError.Add(p25GroupSet);
                                                }
                                                else
                                                {
                                                    isSystemFile = true;
                                                }
                                                if (isSystemFile)
                                                {
                                                    MakeGlobalSet(p25GroupSet, SetType.P25ChGrpSet);
                                                    Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", p25GroupSet.Name });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AACSetGlobal == null)
                                {
                                    AACSetGlobal = new StringBuilder();
                                }
                                AACSetGlobal.AppendLine(string.Format("\nSet Name - {0}", p25GroupSet.Name));
                            }
                        }
                        if (FileAlreadyMsg != null)
                        {
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                foreach (P25GroupSet p25GroupSet in objCollError)
                                {
                                    // The second pass checks editability, the directory and the
                                    // name again, but does not walk P25GroupModelList. The
                                    // trunk-set check applied only in the first pass.
                                    if (p25GroupSet.IsEditable)
                                    {
                                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                        {
                                            if (!string.IsNullOrEmpty(p25GroupSet.Name))
                                            {
                                                MakeGlobalSet(p25GroupSet, SetType.P25ChGrpSet);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", p25GroupSet.Name });
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        if (AACSetGlobal != null)
                        {
                            AACSetGlobal.Insert(0, Translate.Translate("AACSetGlobalTrunk").ToString() + "\n");
                            RPMMessageBox.Show(AACSetGlobal.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }
                        break;
                    // EDACS IP group sets follow the trunk-set flow with the ".eigx" extension.
                    case SetType.EAGROUP:
                        // EDACS IP group sets come from SelectedEdacsIpGroupSets as
                        // EdacsIpGroupSet. As with trunk sets, a set whose file exists gets no log
                        // line unless the second pass makes it global.
                        foreach (EdacsIpGroupSet edacsSet in SelectedEdacsIpGroupSets)
                        {
                            if (edacsSet.IsEditable)
                            {
                                if (!edacsSet.Scope)
                                {
                                    if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                    {
                                        if (!string.IsNullOrEmpty(edacsSet.Name))
                                        {
                                            if (!IsValidateFileNameGlobalSet(edacsSet.Name))
                                            {
												// For directory C:\G and name Foxtrot, the tested
												// path is C:\G\Foxtrot.eigx.
												fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsSet.Name + ".eigx";
												isSystemFile = false;
                                                if (File.Exists(fileName))
                                                {
                                                    if (FileAlreadyMsg == null)
                                                    {
                                                        FileAlreadyMsg = new StringBuilder();
                                                    }
                                                    FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", edacsSet.Name));
                                                    objCollError.Add(edacsSet);
                                                }
                                                else
                                                {
                                                    isSystemFile = true;
                                                }
                                                if (isSystemFile)
                                                {
                                                    MakeGlobalSet(edacsSet, SetType.EAGROUP);
                                                    Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", edacsSet.Name });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AACSetGlobal == null)
                                {
                                    AACSetGlobal = new StringBuilder();
                                }
                                AACSetGlobal.AppendLine(string.Format("\nSet Name - {0}", edacsSet.Name));
                            }
                        }
                        if (FileAlreadyMsg != null)
                        {
                            FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                            if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                foreach (EdacsIpGroupSet edacsSet in objCollError)
                                {
                                    if (edacsSet.IsEditable)
                                    {
                                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                        {
                                            if (!string.IsNullOrEmpty(edacsSet.Name))
                                            {
                                                MakeGlobalSet(edacsSet, SetType.EAGROUP);
                                                Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", edacsSet.Name });
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        if (AACSetGlobal != null)
                        {
                            AACSetGlobal.Insert(0, Translate.Translate("AACSetGlobalTrunk").ToString() + "\n");
                            RPMMessageBox.Show(AACSetGlobal.ToString(), "AAC Global Set", MessageBoxButton.OK);
                        }
                        if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                        {
                            errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                            RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                        }
                        break;
                    // TDMA config sets cannot be made global. The call is only logged.
                    case SetType.TDMAConfigSet:
                        Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Invalid set type selection" });
                        break;
                    case SetType.IDEN:
                        {
                            // Identity sets follow the trunk-set flow with the ".dcx" extension.
                            foreach (IdenSetViewModel idenSet in SelectedIdenSets)
                            {
                                // Identity sets come from SelectedIdenSets as IdenSetViewModel. A
                                // non-editable one is listed in the AAC message whatever its
                                // Scope.
                                if (idenSet.IsEditable)
                                {
                                    if (!idenSet.Scope)
                                    {
                                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                        {
                                            if (!string.IsNullOrEmpty(idenSet.Name))
                                            {
                                                if (!IsValidateFileNameGlobalSet(idenSet.Name))
                                                {
                                                    // For directory C:\G and name Golf, the tested path
                                                    // is C:\G\Golf.dcx.
                                                    fileName = CommonFunctionalities.DefaultGlobalSetDir + "\\" + idenSet.Name + ".dcx";
                                                    isSystemFile = false;
                                                    if (File.Exists(fileName))
                                                    {
                                                        if (FileAlreadyMsg == null)
                                                        {
                                                            FileAlreadyMsg = new StringBuilder();
                                                        }
                                                        FileAlreadyMsg.AppendLine(string.Format("\nSet Name - {0}", idenSet.Name));
                                                        objCollError.Add(idenSet);
                                                    }
                                                    else
                                                    {
                                                        isSystemFile = true;
                                                    }
                                                    if (isSystemFile)
                                                    {
                                                        MakeGlobalSet(idenSet, SetType.IDEN);
                                                        Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", idenSet.Name });
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (AACSetGlobal == null)
                                    {
                                        AACSetGlobal = new StringBuilder();
                                    }
                                    AACSetGlobal.AppendLine(string.Format("\nSet Name - {0}", idenSet.Name));
                                }
                            }
                            if (FileAlreadyMsg != null)
                            {
                                FileAlreadyMsg.Insert(0, Translate.Translate("FileAlreadyExistGlobalSet").ToString() + "\n");
                                if (RPMMessageBox.Show(FileAlreadyMsg.ToString(), "Global Set", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                {
                                    // Only IdenSetViewModel items were queued in this case, so
                                    // this cast matches every item.
                                    foreach (IdenSetViewModel idenSet in objCollError)
                                    {
                                        if (idenSet.IsEditable)
                                        {
                                            if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                                            {
                                                if (!string.IsNullOrEmpty(idenSet.Name))
                                                {
                                                    MakeGlobalSet(idenSet, SetType.IDEN);
                                                    Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Created Global Set: ", idenSet.Name });
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            if (AACSetGlobal != null)
                            {
                                AACSetGlobal.Insert(0, Translate.Translate("AACSetGlobalTrunk").ToString() + "\n");
                                RPMMessageBox.Show(AACSetGlobal.ToString(), "AAC Global Set", MessageBoxButton.OK);
                            }
                            if (errMsgInvalidName != null && errMsgInvalidName.ToString().Trim().Length > 0)
                            {
                                errMsgInvalidName.Insert(0, Translate.Translate("GlobalSetInvalid").ToString() + "\n");
                                RPMMessageBox.Show(errMsgInvalidName.ToString(), "", MessageBoxButton.OK);
                            }
                        }
                        break;
                    // Any other set type is only logged, and the user sees nothing.
                    default:
                        // Any SetType value with no case above falls here, including a numeric
                        // value that matches no named member.
                        Logger.Info(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", "Invalid set type selection" });
                        break;
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()" });
            }
            catch (Exception ex)
            {
                // The exception message and the stack trace are logged as separate items of the
                // object array, after the method name.
                Logger.Error(Logger.ScreenType.BaseSets, "BaseSetsViewModel", new object[] { "MakeGlobal()", ex.Message, ex.StackTrace });
                // throw with no operand rethrows the same exception with its original stack trace,
                // so callers see the failure from MakeGlobalSet or the file check unchanged. Sets
                // already handed to MakeGlobalSet before the failure are not revisited.
                throw;
            }
        }
    }
}
