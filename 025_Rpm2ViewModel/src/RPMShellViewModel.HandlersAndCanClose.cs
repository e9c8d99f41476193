/*
 * Handles the shell's override, override-reset and personality-status messages, and decides
 * whether the application may close. The three Handle methods respond to published messages and
 * keep each personality panel's OverridePersonality, override button state and edited flag in step
 * with _overrideDic and the active panel. CanClose collects edited personalities, user profiles
 * and VA collections into a save dialog. It may first ask about running progress or global sets,
 * saves everything on Yes, and answers the callback with true or false. On its main approval path
 * it also ends the process.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using RPM2_Utilities;


namespace RPM2_ViewModel
{
    public partial class RPMShellViewModel : Screen, IShell, IHandle<PersonalityStatus>, IHandle<OverrideViewModel>, IHandle<OverridesEventAgregator>, IHandle<FileWatcherEventAgg>
    {
        /// <summary>
        /// Resets all overrides by emptying _overrideDic and returning every panel to its
        /// unspecified state. It then enables override validation only for panels whose personality
        /// has an active band split on the radio named in the message. When _overrideDic is null
        /// nothing happens, and panels keep their current overrides.
        /// </summary>
        public virtual void Handle(OverridesEventAgregator message)
        {
            if (!(_overrideDic == null))
            {
                _overrideDic.Clear();
                foreach (var persPanelVm in _persnoalityPanelCollection)
                {
                    persPanelVm.CurrentPersonalityModel.OverridePersonality = null;
                    persPanelVm.SpecifyStringValue = Translator.Translate.Translate("Specify").ToString();
                    persPanelVm.ClearButtonEnable = false;
                    // The clear button is disabled and dimmed to opacity 0.6 because the panel no
                    // longer has an override to clear.
                    persPanelVm.ClearButtonOpacity = "0.6";

                    bool activeBandsPresent = false;
                    // Example: if the message's RadioType converts to 3 and one of the panel's
                    // active band splits has RadioID 3, the loop stops there and validation is
                    // enabled. With no match, or no active splits, the flag stays false.
                    foreach (RadioBandSplitDefinitionViewModel rds in (persPanelVm.PersonalityViewModelObj).perSynop.ActiveSelectedRadiosBandSplits)
                    {
                        if (rds.RadioID == (int)message.RadioType)
                        {
                            activeBandsPresent = true;
                            persPanelVm.IsOverrideValidateEnable = true;
                            break;
                        }
                    }
                    // This assignment sets the panel's final value, whichever way the loop ended.
                    persPanelVm.IsOverrideValidateEnable = activeBandsPresent;
                }
            }
        }

        /// <summary>
        /// Runs when an override selection closes. The panel held in CurrentSelectedOverridePers
        /// receives the message as its override, and the other panels are re-synced with their
        /// existing overrides. A final pass then copies the _overrideDic entries onto the panels.
        /// </summary>
        public virtual void Handle(OverrideViewModel message)
        {
            PersonalityPanelViewModel activePersPanelvm = activePersonality;
            // If there is an active panel, writing its personality is switched off; otherwise the
            // radio operation's override-open flag is cleared instead.
            if (activePersPanelvm != null)
            {
                activePersPanelvm.PersonalityViewModelObj.writePersonality._writeEnabled = false;
            }
            else
            {
                radioOperation.IsOverrideOpen = false;
            }


            OverrideViewModel emptyOverride = new OverrideViewModel();
            foreach (var persPanelVm in _persnoalityPanelCollection)
            {
                // This is a reference comparison that picks the one panel that receives the
                // message.
                if (CurrentSelectedOverridePers == persPanelVm)
                {
                    OverrideViewModel ov = GetOverride(persPanelVm);
                    // The message is applied only when the selected panel already has an override
                    // from GetOverride; otherwise the panel is left unchanged in this pass.
                    if (ov != null)
                    {

                        persPanelVm.CurrentPersonalityModel.OverridePersonality = message;
                        UpdateOverride(persPanelVm, OverrideAction.OverrideSelectionClosed);
                    }
                }
                else
                {
                    OverrideViewModel ov = GetOverride(persPanelVm);
                    if (ov != null)
                    {
                        // The existing override is pointed back at the panel's current model. A
                        // panel with no override loses any remaining OverridePersonality.
                        ov.CurrentPersonalityModel = persPanelVm.CurrentPersonalityModel;
                    }
                    else
                    {
                        persPanelVm.CurrentPersonalityModel.OverridePersonality = null;
                    }

                }
            }
           
            // Second pass: for each panel that is a key in _overrideDic, the dictionary value
            // replaces whatever the first pass assigned, so the dictionary has the last word.
            // Panels without an entry keep their first-pass value.
            foreach (var persPanelVm in _persnoalityPanelCollection)
            {
                if (_overrideDic != null)
                {
                    foreach (KeyValuePair<PersonalityPanelViewModel, OverrideViewModel> kvp in _overrideDic)
                    {
                        if (kvp.Key == persPanelVm)
                        {
                            persPanelVm.CurrentPersonalityModel.OverridePersonality = kvp.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the active panel as edited when a Loaded status arrives. Any other status, or
        /// having no active panel, leaves the flags unchanged.
        /// </summary>
        public virtual void Handle(PersonalityStatus message)
        {
            if (activePersonality != null)
            {
                if (activePersonality.IsPersonalityEdited == false && message == PersonalityStatus.Loaded)
                {
                    activePersonality.IsPersonalityEdited = true;
                }
            }
        }

        /// <summary>
        /// Caliburn.Micro close guard: passing true to the callback allows closing and passing
        /// false vetoes it. CloseApplication is raised for the duration of the check and lowered on
        /// each veto path.
        /// </summary>
        public override void CanClose(System.Action<bool> callback)
        {
            try
            {
                CloseApplication = true;
                // This is reset before any save runs. Its contents later decide whether a list of
                // unsaved names is shown instead of closing.
                _personalityNamesNotSaved = "";
                bool needToPromptToSaveChanges = false;
                SaveWindowViewModel saveUnsavedItemList = new SaveWindowViewModel();

                //Check if there are any unsaved personalities
                foreach (PersonalityPanelViewModel persPanelVm in _persnoalityPanelCollection)
                {
                    // Only names are collected here; they fill the list shown by the save dialog.
                    if (persPanelVm.IsPersonalityEdited)
                    {
                        saveUnsavedItemList.SaveDataList.Add(persPanelVm.CurrentPersonalityModel.Name);
                        needToPromptToSaveChanges = true;
                    }
                }
                //Check if there are any unsaved UserProfiles
                foreach (UserProfileViewModel upvm in userProfileCollection)
                {
                    if (upvm.IsUserProfileEdited)
                    {
                        saveUnsavedItemList.SaveDataList.Add(upvm.Name);
                        needToPromptToSaveChanges = true;
                    }
                }
                //Check if there are any unsaved VA Collections
                foreach (VACViewModel vac in vaCollection)
                {
                    if (vac.IsFileEdited)
                    {
                        saveUnsavedItemList.SaveDataList.Add(vac.Name);
                        needToPromptToSaveChanges = true;
                    }
                }

                MessageBoxResult result = MessageBoxResult.None;

                // While the progress count is above zero, a Yes/No confirmation comes first.
                // Answering No, or a dismissed box (None), vetoes closing before anything is
                // saved.
                if(status.CurrentProgressCount > 0)
                {
                    result = RPMMessageBox.Show(Translator.Translate.Translate("CloseApplication").ToString(), Translator.Translate.Translate("RPM2Header").ToString(), MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.No || result == MessageBoxResult.None)
                    {
                      callback(false);
                      CloseApplication = false;
                      return;
                    }
                }

              // A false result from GlobalSetsSaveFunctionality also vetoes closing, before the
              // unsaved-items dialog appears.
              if(GlobalSetsSaveFunctionality() == false)
              {
                callback(false);
                CloseApplication = false;
                return;
              }
            
              if (needToPromptToSaveChanges)
                {
                    List<string> fileNames = new List<string>();

                    var dict = new Dictionary<string, object>();
                    dict.Add("ShowInTaskbar", false);
                    // The dialog is shown modally and kept off the taskbar. Its return value is
                    // not used; the user's choice is read from the dialog's Result.
                    bool? dialogResult = _windowManager.ShowDialog(saveUnsavedItemList, null, dict);

                    result = saveUnsavedItemList.Result;
                    bool saveFailed = false;
                    // Example outcomes: Yes saves and then closes if nothing failed. No skips
                    // saving and, because the name list is still empty from the reset, closes and
                    // discards the edits. Cancel or None vetoes.
                    if (result == MessageBoxResult.Yes)
                    {
                        bool savedSucessfully = false;
                        // Every panel is saved here, not only the edited ones collected above.
                        foreach (PersonalityPanelViewModel perspanelvm in _persnoalityPanelCollection)
                        {
                            PersonalityDistributor._currentPersViewModel = perspanelvm.PersonalityViewModelObj;
                            // On the first failed save, saveFailed is set and the loop stops. The
                            // remaining personalities are not saved, and closing is vetoed further
                            // down.
                            if(!SaveCurrentPersonality(perspanelvm, result, ""))
                            {
                                saveFailed = true;
                                break;
                            }
                            saveFailed = false;
                            savedSucessfully = true;
                            // Each entry has the form "SavePath;ErrorCount", for example a path
                            // followed by ";2" for two errors. The list is passed to the FileSaved
                            // event.
                            fileNames.Add(perspanelvm.SavePath + ";" + perspanelvm._errPanelVM.ErrorCount);
                            // After each save, the tab header is refreshed for the active panel
                            // and then for the global view.
                            // PersonalityDistributor._currentPersViewModel ends up pointing at the
                            // global one when it exists.
                            PersonalityPanelViewModel persMvm = activePersonality;
                            if (persMvm != null)
                            {
                                PersonalityDistributor._currentPersViewModel = persMvm.PersonalityViewModelObj;
                                _errPanelVM._personalityName = activePersonality.CurrentPersonalityModel.Name;
                                _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), SetErrorString(_errPanelVM.ErrorCount));
                            }
                            GlobalViewModel globalvm = global;
                            if (globalvm != null)
                            {
                                PersonalityDistributor._currentPersViewModel = globalvm._personalityViewModel;
                                _errPanelVM._personalityName = "Global Sets/Lists";
                                _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), SetErrorString(_errPanelVM.ErrorCount));
                            }

                        }

                        // The event is raised if at least one personality was saved, even if a
                        // later save failed.
                        if (savedSucessfully == true)
                        {
                            RoutedEventArgs e = new RoutedEventArgs();
                            this.raise_FileSaved(fileNames, e);
                        }
                        if (!saveFailed)
                        {
                            // The panel collection is cleared only when no names were recorded in
                            // _personalityNamesNotSaved during the saves.
                            personalityCollection.Clear();
                            
                            if (_personalityNamesNotSaved == null || _personalityNamesNotSaved.Trim() == "")
                            {
                                _persnoalityPanelCollection.Clear();
                            }
                        }

                        // Edited user profiles and VA collections are saved even when a
                        // personality save failed. The distributor and activeVAC are set to each
                        // item before its save.
                        if (userProfileCollection.Count > 0)
                        {
                            foreach (UserProfileViewModel upvm in userProfileCollection)
                            {
                                PersonalityDistributor._currentUPViewModel = upvm;
                                if (upvm.IsUserProfileEdited)
                                {
                                    SaveUserProfile(upvm, result, "");
                                }
                            }
                        }

                        if (vaCollection.Count > 0)
                        {
                            foreach (VACViewModel vac in vaCollection)
                            {
                                if (vac.IsFileEdited)
                                {
                                    activeVAC = vac;
                                    vac.SaveVAC(false);
                                }
                            }
                        }

                    }

                    if (!saveFailed)
                    {
                        // This point is reached for Yes without a failure, or for No.
                        if (result != MessageBoxResult.Cancel && result != MessageBoxResult.None)
                        {
                            if (_personalityNamesNotSaved != null && _personalityNamesNotSaved.Trim() != "")
                            {
                                // The names are listed and the method returns without calling the
                                // callback in either direction.
                                RPMMessageBox.Show(Translator.Translate.Translate("UnableToSaveSecuredPersMsg").ToString() + "\r\n" + _personalityNamesNotSaved, "", MessageBoxButton.OK);
                                return;
                            }
                            else
                            {
                                callback(true);
                                // Right after the callback approves, Environment.Exit(0) ends the
                                // process with exit code 0.
                                System.Environment.Exit(0);
                                return;
                            }
                            
                        }
                    }

                    // A failed save, Cancel or None ends here with a veto.
                    CloseApplication = false;
                    callback(false);
                }
                else
                {
                    // Nothing was edited, so closing is allowed unless _personalityNamesNotSaved
                    // holds names. In that case the names are listed and the callback is not
                    // called.
                    if(_personalityNamesNotSaved != null && _personalityNamesNotSaved.Trim() != "")
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("UnableToSaveSecuredPersMsg").ToString() + "\r\n" + _personalityNamesNotSaved, "", MessageBoxButton.OK);
                    }
                    else
                    {
                        Logger.Log(RPMLogType.Info, "Application Closed: ", "RPMShellViewModel::CanClose()");
                        callback(true);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged through both loggers and then rethrown; the callback is not
                // invoked on this path.
                Log(RPMLogType.Error, this.GetType().FullName, e, string.Empty);

                object[] paramArray = { "CanClose(System::Action<bool>^ callback)", "throw Exception" };

                Logger.Error(Logger.ScreenType.View, "RPMShellViewModel", paramArray);
                throw;
            }
        }
    }
}
