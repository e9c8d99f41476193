/*
 * Loads the voice clips listed in a voice configuration file into a temporary folder. It keeps two
 * header checkboxes in step with their item checkboxes: one for the selected file's clip list and
 * one for RadioAudioInfoList. It also sends extract or delete requests for chosen clips to the
 * connection manager. The bulk check and uncheck methods raise _isTempFlagAudioAll around their
 * loops so the per-item handlers skip their header recomputation. The extract and delete methods
 * collect names, build a connection list from SelectedConnections, pick USB, then COM, then BOTH,
 * and call ExtractVA or DeleteVA. Caught exceptions are logged rather than rethrown.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Threading;
    using Caliburn.Micro;
    using Microsoft.VisualBasic;
    using RPM2_Model;
    using RPM2_RadioOperations;
    using RPM2_Utilities;
    using MessageBoxResult = System.Windows.MessageBoxResult;
    
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Loads a voice configuration file and writes each listed clip's decoded audio into a
        /// temporary folder. Nothing runs unless Module1.VacFileExists returns true for the path. Any
        /// exception ends the whole load and is only logged, so clips after the failing one are not
        /// written.
        /// </summary>
        public void OpenVAC(string vacFilePath, [MarshalAs(UnmanagedType.U1)] bool isBrowseAudioConfigFile)
        {
            DirectoryInfo ofilesPath = null;
            DirectoryInfo tempFolder = null;
            DirectoryInfo tempExtractFolder = null;
            string lines;
            string fileName = null;
            string message = null;
            int startIndex;
            int endIndex;
            string audioCoded;
            string[] filestream = null;
            string tempfolderName = null;
            byte[] contents = null;
            List<VoiceAnnunciationUtilities.VoiceDataProgramInfo> lstVoiceDataPrgInfo = null;
            VoiceAnnunciationUtilities.VoiceDataProgramInfo voiceDataPrgInfo = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "OpenVAC(String^ vacFilePath , bool isBrowseAudioConfigFile)" });
                // When this check fails, nothing else runs, not even the exit trace, and the
                // method returns without a message.
                if (Module1.VacFileExists(ref vacFilePath))
                {
                    // A new VACFileInfo replaces the selection only when there is none or the user
                    // browsed for this file. Otherwise the earlier selection, and its clip list,
                    // stays in place and drives the loop below.
                    if (this.SelectedVACFile == null || isBrowseAudioConfigFile)
                    {
                        this.SelectedVACFile = new VACFileInfo(1, Path.GetFileName(vacFilePath), vacFilePath, false, false);
                    }

                    this.ProgramAudioFilePath = vacFilePath;
                    this.AudioConfigPathName = vacFilePath;
                    // The accessible root and its VATemp folder are created if missing, so the
                    // clip folder chosen below always has existing parents.
                    ofilesPath = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath());
                    if (!ofilesPath.Exists)
                    {
                        ofilesPath.Create();
                    }

                    tempExtractFolder = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\VATemp");
                    if (!tempExtractFolder.Exists)
                    {
                        tempExtractFolder.Create();
                    }

                    tempFolder = null;
                    // Browsed files share the fixed VAConfigFiles folder, and File.WriteAllBytes
                    // overwrites clips with the same names from an earlier browse. Other loads
                    // write into a subfolder named by CommonFunctionalities.GenerateUniqueID.
                    if (isBrowseAudioConfigFile)
                    {
                        tempFolder = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\VATemp\\VAConfigFiles");
                        if (!tempFolder.Exists)
                        {
                            tempFolder.Create();
                        }
                    }
                    else
                    {
                        tempFolder = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\VATemp\\" + CommonFunctionalities.GenerateUniqueID());
                        if (!tempFolder.Exists)
                        {
                            VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(tempFolder.ToString());
                            tempFolder.Create();
                        }
                        else
                        {
                            tempFolder.Create();
                        }
                    }

                    if (tempFolder != null)
                    {
                        // _tempFolder holds the clip folder path, and tempfolderName copies it as
                        // the destination for every clip written below.
                        this._tempFolder = tempFolder.ToString();
                    }

                    tempfolderName = this._tempFolder;
                    // The clip names come from the selected file's AudioFiles. When the selection
                    // was kept from an earlier call, they may belong to that file rather than to
                    // vacFilePath.
                    lstVoiceDataPrgInfo = new List<VoiceAnnunciationUtilities.VoiceDataProgramInfo>(this._selectedVACFile.AudioFiles);
                    // The file is read once, and each clip then scans all its lines from the top.
                    filestream = File.ReadAllLines(vacFilePath);
                    foreach (var item in lstVoiceDataPrgInfo)
                    {
                        voiceDataPrgInfo = item;
                        foreach (string line in filestream)
                        {
                            lines = line;
                            // A line belongs to a clip when it starts with the clip's name. Both
                            // branches below break, so only the first matching line is used.
                            if (lines.StartsWith(voiceDataPrgInfo.Name))
                            {
                                // "[ILBC_START]" is 12 characters long, so this is the payload
                                // length between the markers. For example, START at index 20 and
                                // END at index 132 give 132 - 12 - 20 = 100.
                                endIndex = (lines.IndexOf("[ILBC_END]") + (-12 - lines.IndexOf("[ILBC_START]")));
                                // A missing END marker makes IndexOf return -1, so the result is
                                // negative. END placed right after START gives 0. Both cases count
                                // as missing audio data.
                                if (endIndex <= 0)
                                {
                                    // The message shows the clip name up to its first dot, so
                                    // "Alert.ILBC" is shown as "Alert".
                                    fileName = voiceDataPrgInfo.Name.Substring(0, voiceDataPrgInfo.Name.IndexOf("."));
                                    message = string.Format("Audio Data missing for entry {0}. Please reload audio files to Voice Config file.", fileName);
                                    RPMMessageBox.Show(message);
                                    RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Voice_Annunciation, "RadioOperationViewModel", new object[] { string.Format("OpenVAC() - Missing ILBC data for item {0} in file {1}", fileName, vacFilePath) });
                                    // Only this clip is skipped, and the outer loop goes on to the
                                    // next clip.
                                    break;
                                }

                                // Continuing the example, startIndex is 20 + 12 = 32 and
                                // Substring(32, 100) takes characters 32 to 131, which ends right
                                // before "[ILBC_END]".
                                startIndex = lines.IndexOf("[ILBC_START]") + 12;
                                audioCoded = lines.Substring(startIndex, endIndex);
                                // A payload that is not valid Base64 throws here, and the catch
                                // then ends the load for every remaining clip.
                                contents = Convert.FromBase64String(audioCoded);
                                // Each clip is written under its own name from the list, replacing
                                // any file of that name already in the folder.
                                File.WriteAllBytes(tempfolderName + "\\" + voiceDataPrgInfo.Name, contents);
                                break;
                            }
                        }
                    }

                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "OpenVAC(String^ vacFilePath, bool isBrowseAudioConfigFile)" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName + ". Parameters-> VacFilePath: " + vacFilePath, ex, string.Empty);
            }
        }

        public void AudioFileAllChecked()
        {
            VoiceAnnunciationUtilities.VoiceDataProgramInfo audioDataInfo = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileAllChecked()" });
                // While this flag is set, AudioFileChecked and AudioFileUnChecked return without
                // touching the header, so the loop below does not recompute the header once per
                // item.
                this._isTempFlagAudioAll = true;
                if (this._selectedVACFile != null)
                {
                    foreach (VoiceAnnunciationUtilities.VoiceDataProgramInfo item in this._selectedVACFile.AudioFiles)
                    {
                        audioDataInfo = item;
                        // Only unchecked items are assigned, so items that are already checked see
                        // no redundant set.
                        if (!audioDataInfo.IsChecked)
                        {
                            audioDataInfo.IsChecked = true;
                        }
                    }
                }

                // The flag is cleared here only on the normal path. The header itself is not set
                // by this method.
                this._isTempFlagAudioAll = false;
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileAllChecked()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void AudioFileAllUnChecked()
        {
            VoiceAnnunciationUtilities.VoiceDataProgramInfo audioDataInfo = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileAllUnChecked()" });
                // This raises the same guard as AudioFileAllChecked, here around clearing every
                // item.
                this._isTempFlagAudioAll = true;
                if (this._selectedVACFile != null)
                {
                    foreach (VoiceAnnunciationUtilities.VoiceDataProgramInfo item in this._selectedVACFile.AudioFiles)
                    {
                        audioDataInfo = item;
                        if (audioDataInfo.IsChecked)
                        {
                            audioDataInfo.IsChecked = false;
                        }
                    }
                }

                this._isTempFlagAudioAll = false;
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileAllUnChecked()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void AudioFileChecked()
        {
            bool allChecked;
            VoiceAnnunciationUtilities.VoiceDataProgramInfo audioDataInfo = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileChecked()" });
                // Nothing, including the exit trace, runs while a bulk check or uncheck holds the
                // guard flag.
                if (!this._isTempFlagAudioAll)
                {
                    allChecked = true;
                    // The scan stops at the first unchecked clip, because one is enough to rule
                    // out the all-checked state.
                    foreach (VoiceAnnunciationUtilities.VoiceDataProgramInfo item in this._selectedVACFile.AudioFiles)
                    {
                        audioDataInfo = item;
                        if (!audioDataInfo.IsChecked)
                        {
                            allChecked = false;
                            break;
                        }
                    }

                    // An empty clip list leaves allChecked true, so the box becomes checked.
                    if (allChecked)
                    {
                        // All clips checked: the header goes through its property setter.
                        this.IsAllProgramAudioChecked = true;
                    }
                    else
                    {
                        // A mixed state writes null, the indeterminate value, straight to the
                        // backing field and raises the change notification by hand so the bound
                        // header redraws. The program button is then enabled because at least one
                        // clip is checked.
                        this._isAllProgramAudioChecked = default(Nullable<bool>);
                        this.NotifyOfPropertyChange("IsAllProgramAudioChecked");
                        this.IsProgramButtonEnabled = true;
                    }

                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileChecked()" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void AudioFileUnChecked()
        {
            VoiceAnnunciationUtilities.VoiceDataProgramInfo audioDataInfo = null;
            bool noneChecked;
            VACFileInfo vfileInfo;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileUnChecked()" });
                if (!this._isTempFlagAudioAll)
                {
                    noneChecked = true;
                    // A null selection skips the scan, leaving noneChecked true, so the header is
                    // set to false.
                    vfileInfo = this._selectedVACFile;
                    if (vfileInfo != null)
                    {
                        foreach (VoiceAnnunciationUtilities.VoiceDataProgramInfo item in vfileInfo.AudioFiles)
                        {
                            audioDataInfo = item;
                            if (audioDataInfo.IsChecked)
                            {
                                noneChecked = false;
                                break;
                            }
                        }
                    }

                    if (noneChecked)
                    {
                        // No clip is checked, including the case of an empty list: the header goes
                        // to false through its property setter.
                        this.IsAllProgramAudioChecked = false;
                    }
                    else
                    {
                        // Some clips are still checked, so the header becomes indeterminate.
                        // Unlike AudioFileChecked, this path leaves the program button as it is.
                        this._isAllProgramAudioChecked = default(Nullable<bool>);
                        this.NotifyOfPropertyChange("IsAllProgramAudioChecked");
                    }

                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "AudioFileUnChecked()" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void ManageAudioFileAllChecked()
        {
            RadioAudioInfomation radioAudioInfomation = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileAllChecked()" });
                // This guard makes ManageAudioFileChecked and ManageAudioFileUnChecked return
                // early while every RadioAudioInfoList item is set.
                this._isTempFlagAudioAll = true;
                foreach (RadioAudioInfomation item in this.RadioAudioInfoList)
                {
                    radioAudioInfomation = item;
                    if (!radioAudioInfomation.IsChecked)
                    {
                        radioAudioInfomation.IsChecked = true;
                    }
                }

                this._isTempFlagAudioAll = false;
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileAllChecked()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void ManageAudioFileAllUnChecked()
        {
            RadioAudioInfomation radioAudioInfomation = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileAllUnChecked()" });
                // The same guard as in ManageAudioFileAllChecked, here around clearing every radio
                // clip.
                this._isTempFlagAudioAll = true;
                foreach (RadioAudioInfomation item in this.RadioAudioInfoList)
                {
                    radioAudioInfomation = item;
                    if (radioAudioInfomation.IsChecked)
                    {
                        radioAudioInfomation.IsChecked = false;
                    }
                }

                this._isTempFlagAudioAll = false;
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileAllUnChecked()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void ManageAudioFileChecked()
        {
            bool allChecked;
            RadioAudioInfomation radioAudioInfomation = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileChecked()" });
                // This mirrors AudioFileChecked for RadioAudioInfoList, with
                // IsAllManageAudioChecked as the header and the delete button in place of the
                // program button.
                if (!this._isTempFlagAudioAll)
                {
                    allChecked = true;
                    foreach (RadioAudioInfomation item in this.RadioAudioInfoList)
                    {
                        radioAudioInfomation = item;
                        if (!radioAudioInfomation.IsChecked)
                        {
                            allChecked = false;
                            break;
                        }
                    }

                    // An empty RadioAudioInfoList leaves allChecked true, so the header becomes
                    // checked.
                    if (allChecked)
                    {
                        this.IsAllManageAudioChecked = true;
                    }
                    else
                    {
                        // Mixed state: the header goes to indeterminate null through the backing
                        // field. The delete button is enabled because at least one item is
                        // checked.
                        this._isAllManageAudioChecked = default(Nullable<bool>);
                        this.NotifyOfPropertyChange("IsAllManageAudioChecked");
                        this.IsDeleteButtonEnabled = true;
                    }

                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileChecked()" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void ManageAudioFileUnChecked()
        {
            bool noneChecked;
            RadioAudioInfomation radioAudioInfomation = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileUnChecked()" });
                if (!this._isTempFlagAudioAll)
                {
                    // An empty list, or one with nothing checked, leaves noneChecked true and
                    // clears the header. Any checked item makes the header indeterminate instead.
                    noneChecked = true;
                    foreach (RadioAudioInfomation item in this.RadioAudioInfoList)
                    {
                        radioAudioInfomation = item;
                        if (radioAudioInfomation.IsChecked)
                        {
                            noneChecked = false;
                            break;
                        }
                    }

                    if (noneChecked)
                    {
                        this.IsAllManageAudioChecked = false;
                    }
                    else
                    {
                        this._isAllManageAudioChecked = default(Nullable<bool>);
                        this.NotifyOfPropertyChange("IsAllManageAudioChecked");
                    }

                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ManageAudioFileUnChecked()" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void ExtractAndSaveAllFiles()
        {
            List<string> deleteFileList = null;
            List<Connection> selectedConlist = null;
            RadioConnType connectionType;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ExtractAndSaveAllFiles()" });
                try
                {
                    deleteFileList = new List<string>();
                    // CheckForDownloadFilesExistence fills deleteFileList through the ref
                    // parameter, and every name it adds is passed to ExtractVA.
                    this.CheckForDownloadFilesExistence(ref deleteFileList, true);
                    // Nothing is sent unless the radio's configuration file name is known and at
                    // least one clip name was collected.
                    if (!string.IsNullOrEmpty(this._vacFileinRadio) && deleteFileList.Count > 0)
                    {
                        // The radio's configuration file name is added after the clip names, so it
                        // is extracted together with them.
                        deleteFileList.Add(this._vacFileinRadio);
                        selectedConlist = new List<Connection>();
                        foreach (RadioConnection radioConnection in this.SelectedConnections)
                        {
                            selectedConlist.Add(radioConnection.con);
                        }

                        connectionType = RadioConnType.BOTH;
                        // USB takes precedence over COM. If both flags are true, the type is USB.
                        // BOTH remains only when neither flag is set.
                        connectionType = this.USB ? RadioConnType.USB : (this.COM ? RadioConnType.COM : connectionType);
                        if (this.COM)
                        {
                            // For COM, the operation status is raised using the device path of the
                            // first selected connection only.
                            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, ((COMConnection)selectedConlist[0]).COMDevicePath, connectionType);
                        }

                        ConnectionManager.GetConnectionManager().ExtractVA(connectionType, selectedConlist.ToArray(), deleteFileList.ToArray());
                        RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ExtractAndSaveAllFiles()" });
                    }
                }
                catch (Exception)
                {
                    // Exceptions from the extraction are swallowed here with only an exit trace.
                    // The outer catch therefore logs only failures raised outside this inner
                    // block.
                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "RadioOperationViewModel", new object[] { "ExtractAndSaveAllFiles()" });
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void ExtractAndSaveSelectedFiles()
        {
            List<string> deleteFileList = null;
            List<Connection> selectedConlist = null;
            RadioConnType connectionType;
            DeleteConfirmWindowViewModel deleteConfirmationView = null;
            RadioAudioInfomation radioAudioInfo = null;
            bool chAllProAudio = true;
            string folderPath = string.Empty;
            string audioFileName = null;
            string displayMsg = null;
            RadioConnection radioConnection = null;
            Exception ex = null;
            // This trace runs before the try, so an exception raised by it is not caught by this
            // method.
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()" });
            try
            {
                deleteFileList = new List<string>();
                folderPath = string.Empty;
                chAllProAudio = true;
                deleteConfirmationView = null;
                foreach (RadioAudioInfomation item in this.RadioAudioInfoList)
                {
                    radioAudioInfo = item;
                    if (!radioAudioInfo.IsChecked)
                    {
                        continue;
                    }

                    // Clip names are stored without an extension, and ".ILBC" is appended to test
                    // for an existing local copy in _defaultAudioConfigPath.
                    audioFileName = radioAudioInfo.AudioFileName + ".ILBC";
                    folderPath = this._defaultAudioConfigPath + "\\" + audioFileName;
                    if (File.Exists(folderPath))
                    {
                        displayMsg = string.Format(RPM2_Utilities.Translator.Translate.Translate("ExtractOverwriteConfirm").ToString(), this._defaultAudioConfigPath, audioFileName);
                        // A dialog is shown only until the user ticks its checkbox. After that,
                        // deleteConfirmationView keeps the last dialog, and its Result is reused
                        // for every later existing file.
                        if (chAllProAudio)
                        {
                            deleteConfirmationView = this.DisplayDeleteConfirmDialog(displayMsg);
                        }

                        // Once the checkbox is ticked, chAllProAudio stays false for the rest of
                        // the loop. For example, if the first existing file gets Yes with the box
                        // ticked, the second existing file is added without a dialog.
                        chAllProAudio = !deleteConfirmationView.DeleteCheckBox && chAllProAudio;
                        if (deleteConfirmationView.Result == MessageBoxResult.Yes)
                        {
                            // The extension-free name is queued, matching the form used by
                            // RadioAudioInfoList.
                            deleteFileList.Add(radioAudioInfo.AudioFileName);
                        }
                    }
                    else
                    {
                        // A clip with no local copy is queued without asking.
                        deleteFileList.Add(radioAudioInfo.AudioFileName);
                    }
                }

                // Unlike ExtractAndSaveAllFiles, only the confirmed clip names are sent here, and
                // the radio's configuration file name is not added.
                if (!string.IsNullOrEmpty(this._vacFileinRadio) && deleteFileList.Count > 0)
                {
                    selectedConlist = new List<Connection>();
                    foreach (RadioConnection connection in this.SelectedConnections)
                    {
                        radioConnection = connection;
                        selectedConlist.Add(radioConnection.con);
                    }

                    connectionType = RadioConnType.BOTH;
                    // The precedence is the same as in ExtractAndSaveAllFiles: USB first, then
                    // COM, otherwise BOTH.
                    connectionType = this.USB ? RadioConnType.USB : (this.COM ? RadioConnType.COM : connectionType);
                    if (this.COM)
                    {
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, ((COMConnection)selectedConlist[0]).COMDevicePath, connectionType);
                    }

                    ConnectionManager.GetConnectionManager().ExtractVA(connectionType, selectedConlist.ToArray(), deleteFileList.ToArray());
                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()" });
                }
                else
                {
                    RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()" });
                }
            }
            catch (Exception exp)
            {
                ex = exp;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Diagnostics, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()", "throw Exception" });
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()" });
                // The exception is logged to file after an error entry and the exit trace, and it
                // is not rethrown.
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }

        public void DeleteSelectedFiles()
        {
            List<string> deleteFileList = null;
            RadioAudioInfomation radioAudioInfo = null;
            RadioConnType connectionType;
            string displayMsg, vacFileinRadioMsg;
            DeleteConfirmWindowViewModel deleteConfirmationView = null;
            bool chAllProgAudio = true;
            List<Connection> selectedConlist = null;
            RadioConnection radioConnection = null;
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.End_User, "VAManagementViewModel", new object[] { "DeleteSelectedFiles()" });
                deleteFileList = new List<string>();
                chAllProgAudio = true;
                deleteConfirmationView = null;
                foreach (RadioAudioInfomation item in this.RadioAudioInfoList)
                {
                    radioAudioInfo = item;
                    if (radioAudioInfo.IsChecked)
                    {
                        displayMsg = string.Format(RPM2_Utilities.Translator.Translate.Translate("AreYouSureAudioFileDelMsgParam").ToString(), radioAudioInfo.AudioFileName);
                        if (chAllProgAudio)
                        {
                            // Every checked clip gets its own question until the dialog's checkbox
                            // is ticked. The last answer then applies to the remaining checked
                            // clips.
                            deleteConfirmationView = this.DisplayDeleteConfirmDialog(displayMsg);
                        }

                        chAllProgAudio = !deleteConfirmationView.DeleteCheckBox && chAllProgAudio;
                        if (deleteConfirmationView.Result == MessageBoxResult.Yes)
                        {
                            deleteFileList.Add(radioAudioInfo.AudioFileName);
                        }
                    }
                }

                // When every listed clip was confirmed, the user is also asked about the
                // configuration file on the radio. An empty RadioAudioInfoList also satisfies this
                // check, since 0 equals 0, so only the configuration file is offered for deletion.
                if (this.RadioAudioInfoList.Count == deleteFileList.Count)
                {
                    vacFileinRadioMsg = string.Format(RPM2_Utilities.Translator.Translate.Translate("AreYouSureVACFileDelMsgParam").ToString(), this.VACFileinRadio);
                    if (RPMMessageBox.Show(vacFileinRadioMsg, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        deleteFileList.Add(this.VACFileinRadio);
                    }
                    else
                    {
                        // Declining at this point cancels the whole deletion, including the clips
                        // already confirmed, and skips the exit trace.
                        return;
                    }
                }

                selectedConlist = new List<Connection>();
                foreach (RadioConnection connection in this.SelectedConnections)
                {
                    radioConnection = connection;
                    selectedConlist.Add(radioConnection.con);
                }

                connectionType = RadioConnType.BOTH;
                connectionType = this.USB ? RadioConnType.USB : (this.COM ? RadioConnType.COM : connectionType);
                // If every clip was declined, no request is sent, but the exit trace is still
                // written.
                if (deleteFileList.Count > 0)
                {
                    if (this.COM)
                    {
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, ((COMConnection)selectedConlist[0]).COMDevicePath, connectionType);
                    }

                    // The clip names and, if confirmed, the configuration file name go to DeleteVA
                    // in one call over all selected connections.
                    ConnectionManager.GetConnectionManager().DeleteVA(connectionType, selectedConlist.ToArray(), deleteFileList.ToArray());
                }

                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.End_User, "VAManagementViewModel", new object[] { "DeleteSelectedFiles()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.FILE, this.GetType().FullName, ex, string.Empty);
            }
        }
    }
}
