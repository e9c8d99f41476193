/*
 * Manages the list of voice annunciation configuration (.VAC) files for the audio configuration
 * screen. It loads valid files from the default audio folder, and lets the user add, open, delete,
 * save, save-as and save-all those files; it also asks about unsaved edits when the screen closes.
 * GenerateConfigFile writes a .VAC as header, CRC, clip-list and clip-data sections, with each
 * clip's bytes stored as base64 between [ILBC_START] and [ILBC_END]. OpenVAC and
 * ExtractClipsToConfigFolder cut those bytes back out into files. Each VACFileInfo's IsNew and
 * IsEdited flags decide where a save goes and whether clips are extracted to VATemp first. After a
 * write, UpdateRecentData is raised and matching personality panels receive a VACModifiedEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;
using Microsoft.VisualBasic.FileIO;
using Caliburn.Micro;
using System.IO.Ports;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    public partial class VAConfigurationViewModel : ViewModelBase, IDisposable
    {
        #region VAConfigurationViewModel Data Members

        /// <summary>
        /// Entries shown in the audio menu; Index values are kept 1-based and contiguous in
        /// collection order by UpdateVACIndex and by the Count + 1 rule used when adding.
        /// </summary>
        private ObservableCollection<VACFileInfo> _vACFiles;
        /// <summary>
        /// Target of most commands; may be null after a delete empties the list, and DeleteVAC uses
        /// IndexOf on it, which gives -1 for null.
        /// </summary>
        private VACFileInfo _selectedVACFile;
        /// <summary>
        /// Personality panels scanned by PublishEventAggregator to find those whose voice
        /// annunciation uses a saved or deleted file path.
        /// </summary>
        private ObservableCollection<PersonalityPanelViewModel> _persnoalityPanelCollection;
        /// <summary>
        /// Default folder: new entries are saved here, ListVACFiles reads only from here, and
        /// CheckFileSavedOrNot builds its overwrite checks from it.
        /// </summary>
        private string _strAudioDataDirPath;
        private string m_strConfigFile;
        /// <summary>
        /// Backing field for ConfigName, the name typed for a new configuration that AddVAC turns
        /// into a file name.
        /// </summary>
        private string _conficName;
        /// <summary>
        /// Backing field for VACFileSaveMessage, the text that GenerateConfigFile appends one line
        /// to for each save attempt.
        /// </summary>
        private string m_strVACFileSaveMessage;
        #endregion

        #region VAConfigurationViewModel Definition

        /// <summary>
        /// Sets the translated display name, makes sure the default audio folder exists and fills
        /// the list from it, so the screen opens already populated.
        /// </summary>
        public VAConfigurationViewModel()
        {
            //Initialize common data members
            DisplayName = RPM2_Utilities.Translator.Translate.Translate("VoiceAnnuncitionConfiguration").ToString();
            _vACFiles = new ObservableCollection<VACFileInfo>();
            m_strConfigFile = "";

            string audioPath = CommonFunctionalities.DefaultVACPath;
            _strAudioDataDirPath = audioPath;

            // The folder is created only when a non-empty default path is configured, so
            // ListVACFiles can enumerate it on a fresh install.
            if (audioPath != "" && !(Directory.Exists(_strAudioDataDirPath)))
            {
                Directory.CreateDirectory(_strAudioDataDirPath);
            }
            // Must run after _vACFiles and _strAudioDataDirPath are set, because it clears the
            // collection and reads the folder.
            ListVACFiles();        
        }
        #endregion

        #region Event Publisher/Handler
        /// <summary>
        /// Raised with the affected VACFileInfo as sender and null arguments after open, save,
        /// save-as, save-all and disk deletes, so listeners can refresh recently used data.
        /// </summary>
        public event RoutedEventHandler UpdateRecentData;
        #endregion

        #region Public Execution Methods

        /// <summary>
        /// Add a audio configuration file to Audio menu
        /// </summary>
        public void AddVAC()
        {

            //Add new menu data to the collection
            VACFileInfo vacFile = new VACFileInfo();
            // New entries take the next 1-based position; with 3 files listed, the new one gets
            // Index 4.
            vacFile.Index = this.VACFiles.Count + 1;
            // IsNew and IsEdited both set means nothing exists on disk yet; SaveVAC will build its
            // path from the default folder and write it there.
            vacFile.IsNew = true;
            vacFile.IsEdited = true;
            string menuName = GenerateUniqueName() + ".VAC";
            // ConfigName must be non-null here. A name already ending in .VAC in any case is kept
            // as typed, so "voice.vac" stays "voice.vac", while "voice" becomes "VOICE.VAC".
            if (ConfigName.ToUpper().EndsWith(".VAC"))
            {
                vacFile.FileName = ConfigName ;
            }
            else
            {           
                vacFile.FileName = ConfigName.ToUpper() + ".VAC";
            }
                                   
            // The new entry is selected immediately so the following clip commands act on it.
            this.VACFiles.Add(vacFile);
            this.SelectedVACFile = vacFile;            
        }

        public void OpenVAC()
        {
            // An empty result means the dialog was cancelled and nothing further happens.
            string fileName = CommonFunctionalities.OpenDlg(true, "Select Audio Config file (*.VAC)|*.VAC");


            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    // The name is upper-cased and stripped of its extension so the 12-character
                    // limit and the name check apply to the bare name only.
                    string filesaveName = System.IO.Path.GetFileNameWithoutExtension(fileName).ToUpper();
                    string directoryPath = System.IO.Path.GetDirectoryName(fileName);

                    // To validate the CRC value and make the user to select the valid vac file
                    if (!CommonUtils.ValidateCRCValueFromAudioConfig(fileName))
                    {
                        // A file whose CRC entry does not match its clip list is refused before
                        // anything is renamed on disk or extracted.
                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("InvalidAudioConfigfile").ToString(), "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                        return;
                    }

                    //Validation
                    bool isValidFileName = CommonUtils.ValidateInput(filesaveName);

                    // A true result from CommonUtils.ValidateInput is treated as rejection here,
                    // so the file is refused with a message.
                    if (isValidFileName)
                    {
                        RPMMessageBox.Show("Invalid Audio Config file. \nPlease browse valid Audio Config file", "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }

                    // If config file selected more than 12 characters, then truncate the vac name and save the config file in given destination folder
                    if (filesaveName.Length > 12)
                    {
                        // Keeps the first 12 characters; for example "VOICEPROMPTS01" (14
                        // characters) becomes "VOICEPROMPTS.VAC" in the same folder.
                        String changedStr = filesaveName.Substring(0, 12);
                        String newName = directoryPath + "\\" + changedStr + ".VAC";

                        // The helper decides whether to go ahead with the shortened name; when it
                        // returns false the open is abandoned and the file is left untouched.
                        if (CommonUtils.TruncateAudioConfigNameHelper(filesaveName, directoryPath, "Radio Personality Manager 2"))
                        {
                            // An existing file with the shortened name is deleted first because
                            // File.Move does not overwrite; the selected file is then renamed on
                            // disk and the rest of the method uses the new path.
                            if (File.Exists(newName))
                                CommonFunctionalities.DeleteFile(newName);

                            File.Move(fileName, newName);
                            filesaveName = changedStr;
                            fileName = newName;
                        }
                        else
                            return;
                    }


                    // Stays true unless an entry with the same path is already listed, in which
                    // case that entry is reused instead of being added twice.
                    bool isNew = true;
                    // Check audio config file exists already in collection
                    foreach (var vac in _vACFiles)
                    {
                        // Paths are compared as exact strings, so the same file reached with
                        // different letter case counts as a different entry.
                        if (vac.FilePath == fileName)
                        {
                            vac.IsEdited = false;
                            SelectedVACFile = vac;
                            UpdateRecentData?.Invoke(vac, null);
                            PublishEventAggregator(_selectedVACFile.FilePath);
                            isNew = false;
                            break;
                        }
                    }

                    // Add new menu data to the collection
                    if (isNew)
                    {
                        // The new entry takes the next Index; its clip list is read from the entry
                        // just added through AudioFiles.
                        VACFileInfo vacFile = new VACFileInfo(this.VACFiles.Count + 1, 
                                                                Path.GetFileName(fileName), 
                                                                fileName, 
                                                                false, 
                                                                false);
                        this.VACFiles.Add(vacFile);

                        // Check the files exists in the audio config, newly added the VACFiles
                        List<VoiceDataProgramInfo> filesNotInFileSystem = new List<VoiceDataProgramInfo>();
                        // The clip list of the new entry is copied so the extraction loop below
                        // works over a fixed set of clips.
                        if (VACFiles[VACFiles.Count - 1].AudioFiles != null && VACFiles[VACFiles.Count - 1].AudioFiles.Count > 0)
                        {
                            foreach (VoiceDataProgramInfo vdpInfo in VACFiles[VACFiles.Count - 1].AudioFiles)
                            {
                                filesNotInFileSystem.Add(vdpInfo);
                            }
                        }
                        // The folder is broken into lines of at most 70 characters so it fits in
                        // the overwrite prompt.
                        string splitpartdirectoryPath = this.splitPathToMultiLine(directoryPath);

                        // Extract the files from the audio config file, while adding the audio config files
                        string[] allLines = File.ReadAllLines(fileName);
                        
                        // Starts as Yes, so the first clip whose target file already exists
                        // triggers a prompt; YesToAll and NoToAll then stop further prompts.
                        MessageBoxResultCustom question = MessageBoxResultCustom.Yes;
                        foreach (VoiceDataProgramInfo vdpInfo in filesNotInFileSystem)
                        {
                            string str = "";
                            foreach (var line in allLines)
                            {
                                // The first line that starts with the clip name is taken as that
                                // clip's data line.
                                if (line.StartsWith(vdpInfo.Name))
                                {
                                    // Clips whose name resolves outside the .VAC file's folder get
                                    // no target path, and this clip is skipped.
                                    string targetPath = GetPathInFolder(directoryPath, vdpInfo.Name);
                                    if (targetPath == null)
                                        break;

                                    // "[ILBC_START]" is 12 characters long. With the start marker
                                    // at 10 and "[ILBC_END]" at 30, endindex is -22, length is 8
                                    // and beginIndex is 22, so characters 22 to 29 are taken: the
                                    // base64 text between the markers.
                                    int endindex = -1 * (12) - line.IndexOf("[ILBC_START]"); ;
                                    int length = line.IndexOf("[ILBC_END]") + endindex;
                                    int beginIndex = line.IndexOf("[ILBC_START]") + 12;
                                    str = line.Substring(beginIndex, length);

                                    // Only with Yes, No or Cancel as the last answer is the user
                                    // asked again, and only when the target file already exists; a
                                    // missing target is written without asking.
                                    switch (question)
                                    {
                                        case MessageBoxResultCustom.YesToAll:
                                            // for overwrite all files immediately
                                            break;
                                        case MessageBoxResultCustom.NoToAll:
                                            // If we select No to All, we do not break the foreach
                                            break;
                                        default:
                                            if (File.Exists(targetPath))
                                            {
                                                string Message = "Opening " + vdpInfo.Name + 
                                                                 " creates or overwrites audio files in the path:"
                                                                 + splitpartdirectoryPath + 
                                                                 "\n\nDo you want to overwrite "+
                                                                 Path.GetFileName(fileName) + "?";
                                                question = RPMMessageBox.Show(fileName, Message, "Radio Personality Manager 2");
                                            }
                                            break;
                                    }

                                    // An existing target is kept whenever the last answer was not
                                    // Yes or YesToAll. After NoToAll this skips every later
                                    // existing file without a prompt, while new files are still
                                    // written.
                                    if (File.Exists(targetPath) && 
                                        question != MessageBoxResultCustom.YesToAll && 
                                        question != MessageBoxResultCustom.Yes)
                                    {
                                        break;
                                    }

                                    // Convert string to byte array
                                    Byte[] data22 = Convert.FromBase64String(str);
                                    // Write byte array to the Audio config files
                                    File.WriteAllBytes(targetPath, data22);
                                    // Stops scanning lines once the clip's line has been handled,
                                    // whether or not it was written.
                                    break;
                                }
                            }
                        }

                        // Only newly added entries reach this point; an entry found already in the
                        // list was reported inside the search loop.
                        if (VACFiles[VACFiles.Count - 1] != null)
                            UpdateRecentData?.Invoke(VACFiles[VACFiles.Count - 1], null);                        
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged with the method name and stack, then rethrown so the
                    // caller still sees the exception.
                    object[] errorParams = { "OpenVAC()", ex.Message, ex.StackTrace };
                    Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                    throw;
                }
            }
        }

        /// <summary>
        /// Delete the existing audio configuration file from Audio menu
        /// </summary>
        public void DeleteVAC()
        {
            try
            {
                // -1 when nothing is selected or the selection is not in the list; the method then
                // does nothing.
                int Index = _vACFiles.IndexOf(_selectedVACFile);
                if (Index >=0) // Exception when you select delete audio config file without audioConfig file selected
                {
                    if (RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("VACDeleteCon").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo ) == MessageBoxResult.Yes)
                    {
                        // Only an entry that was saved before has a file to delete; a never-saved
                        // entry is just dropped from the list, and listeners are told only about
                        // disk deletes.
                        if (!this._selectedVACFile.IsNew)
                        {
                            CommonFunctionalities.DeleteFile(this._selectedVACFile.FilePath);
                            UpdateRecentData?.Invoke(SelectedVACFile, null);
                            PublishEventAggregator(_selectedVACFile.FilePath);
                        }
                        // The entry is removed from the collection and then disposed, so it must
                        // not be used afterwards.
                        this.VACFiles.Remove(this._selectedVACFile);
                        var tempFile = _selectedVACFile;
                        if (tempFile != null)
                            ((IDisposable)tempFile).Dispose();

                        // Renumbers the remaining entries so Index stays 1..n after the gap left
                        // by the removal.
                        UpdateVACIndex();
                        // Deleted menu is inserted selected automatically Start
                        if (this._vACFiles.Count > Index)
                        {
                            // Picks the entry now at the deleted position, or the first one if the
                            // last was deleted. For example, with 3 entries and the one at
                            // position 2 deleted, 2 remain and the first becomes selected; if none
                            // remain, the selection is cleared.
                            this.SelectedVACFile = this.VACFiles[Index];
                        }
                        else if (this._vACFiles.Count > 0)
                        {
                            this.SelectedVACFile = _vACFiles[0];
                        }
                        else
                        {
                            this.SelectedVACFile = null;
                        }
                        // Save All availability depends on the edited entries, which may have just
                        // changed.
                        RaisePropertyChanged("IsEnableSaveAll");
                    }
                }
            }
            catch (Exception ex)
            {
                object[] errorParams = { "SaveVAC()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                throw;
            }
        }

        /// <summary>
        /// Save an active audio configuration file with the existing ILBC audio files
        /// </summary>
        public void SaveVAC()
        {
            // Nothing happens without a selection or when the selection has no unsaved edits.
            if (_selectedVACFile != null && _selectedVACFile.IsEdited)
            {
                
                    if (this._selectedVACFile.IsNew)
                    {
                        // A new entry is always saved into the default audio folder under its
                        // FileName; declining the overwrite prompt abandons the save with the
                        // flags unchanged.
                        _selectedVACFile.FilePath = this._strAudioDataDirPath + "\\" + _selectedVACFile.FileName;
                        if (File.Exists(_selectedVACFile.FilePath) )
                        {
                            if(RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("AudioConfigFileexists").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo ) == MessageBoxResult.No)
                                return;
                        }
                    }

                    // For Edit VA Config File and existing in Recently Opened Files
                    if (!this._selectedVACFile.IsNew)
                    {

                        // The file being rewritten is also where clips without an
                        // IlbcSourceFilePath come from, so their bytes are first extracted to
                        // VATemp, and GenerateConfigFile reads them from there.
                        string configFilesPath = ExtractClipsToConfigFolder(_selectedVACFile.FilePath, _selectedVACFile.AudioFiles);
                    
                    //Call Generate VA files
                    GenerateConfigFile(_selectedVACFile.FileName, _selectedVACFile.FilePath, _selectedVACFile.AudioFiles, configFilesPath);

                    }
                    else
                    {
                        //Call Generate VA files
                        GenerateConfigFile(_selectedVACFile.FileName, _selectedVACFile.FilePath, _selectedVACFile.AudioFiles,"");
                    }

                    // Update config files in VACFiles list                    
                    this._selectedVACFile.IsNew = false;
                    // Clearing both flags marks the entry as saved, so later saves take the
                    // extract-then-rewrite path and Save All skips it.
                    this._selectedVACFile.IsEdited = false;

                    // Another saved entry with the same file name (case-insensitive) and a
                    // different Index now duplicates the file just written, so it is removed,
                    // disposed and the list renumbered.
                    foreach (VACFileInfo vacFile in _vACFiles)
                    {
                        if (vacFile.IsNew == false && _selectedVACFile.Index != vacFile.Index && vacFile.FileName.ToUpper() == _selectedVACFile.FileName.ToUpper())
                        {
                            // The loop ends right after Remove because enumerating an
                            // ObservableCollection after changing it throws.
                            _vACFiles.Remove(vacFile);
                            var tempVACFile = vacFile;
                            if (vacFile != null)
                                vacFile.Dispose();

                            UpdateVACIndex();
                            break;
                        }
                    }

                    // Listeners and personality panels using this path learn that the file
                    // changed.
                    UpdateRecentData?.Invoke(SelectedVACFile, null);
                    PublishEventAggregator(_selectedVACFile.FilePath);
                    RaisePropertyChanged("IsEnableSaveAll");
            }
        }

        /// <summary>
        /// Save as an active audio configuration file with the existing ILBCs to a new audio configuration file
        /// </summary>
        public void SaveAsVAC()
        {
            try
            {
                // A selection is required; _selectedVACFile.FileName is read here, so with none
                // the exception is logged and rethrown by the catch below. An empty result means
                // the dialog was cancelled.
                string strTemp = CommonFunctionalities.VASaveDlg(_selectedVACFile.FileName, true, "");
                
                // When the dialog is cancelled, only the Save All state is refreshed.
                if (strTemp.Length != 0)
                {
                    string fileName = "";
                    string filesaveName = Path.GetFileNameWithoutExtension(strTemp).ToUpper();
                    string directoryPath = Path.GetDirectoryName(strTemp);

                    // If config file selected more than 12 characters, then truncate the vac name and save the config file in given destination folder
                    if (filesaveName.Length > 12)
                    {
                        // When the helper agrees, names longer than 12 characters keep their first
                        // 12, for example "VOICEPROMPTS01" becomes "VOICEPROMPTS"; otherwise the
                        // save is abandoned.
                        if (CommonUtils.TruncateAudioConfigNameHelper(filesaveName, directoryPath, "Radio Personality Manager 2"))
                        {
                            filesaveName = filesaveName.Substring(0, 12);
                        }
                        else
                            return;
                    }

                    // Validation
                    bool isValid = CommonUtils.ValidateInput(filesaveName);
                    // As in OpenVAC, a true result from CommonUtils.ValidateInput means the name
                    // is rejected.
                    if (isValid)
                    {
                        RPMMessageBox.Show(filesaveName + " contains invalid characters." +
                                         "\nPlease enter valid Audio Filename", "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }

                    // Config File Path with file extension
                    fileName = directoryPath + "\\" + filesaveName + ".VAC";

                    // Check Audio config file exists already in collection
                    foreach (VACFileInfo vacFile in _vACFiles)
                    {
                        // A different saved entry that already points at the target name in the
                        // same folder (folder compared case-insensitively) is dropped from the
                        // list, since the new file replaces it.
                        if ((vacFile.IsNew == false && _selectedVACFile.Index != vacFile.Index && vacFile.FileName == Path.GetFileName(fileName).ToUpper()) && Path.GetDirectoryName(vacFile.FilePath).ToUpper() == directoryPath.ToUpper())
                        {
                            _vACFiles.Remove(vacFile);
                            var tempVACFile = vacFile;
                            if (vacFile != null)
                                vacFile.Dispose();

                            break;
                        }
                    }

                    // As in SaveVAC, a saved source file has its clips extracted to VATemp first
                    // so clips without a source path can be read back while writing the new file.
                    if (!_selectedVACFile.IsNew)
                    {
                        string configFilesPath = ExtractClipsToConfigFolder(_selectedVACFile.FilePath, _selectedVACFile.AudioFiles);

                        //Call Generate VA files
                        GenerateConfigFile(filesaveName, fileName, _selectedVACFile.AudioFiles, configFilesPath);

                    }
                    else
                    {
                        //Call Generate VA files
                        GenerateConfigFile(filesaveName, fileName, _selectedVACFile.AudioFiles,"");
                    }


                    // Remove the Current VAC with the new one

                    string currentAudioPath = _strAudioDataDirPath;
                    // A never-saved entry has no FilePath, so the default folder stands in for its
                    // location when deciding whether the target is the same file.
                    if (_selectedVACFile.FilePath != null)
                    {
                        currentAudioPath = System.IO.Path.GetDirectoryName(_selectedVACFile.FilePath);
                    }

                    // When the target has the selected entry's name and folder, the old entry is
                    // removed so only the new entry below represents that file; otherwise the
                    // source entry stays in the list with its own flags.
                    if (System.IO.Path.GetFileNameWithoutExtension(_selectedVACFile.FileName) == System.IO.Path.GetFileNameWithoutExtension(fileName) && currentAudioPath.ToUpper() == directoryPath.ToUpper())
                    {
                        _vACFiles.Remove(_selectedVACFile);
                        var tempVACFile = _selectedVACFile;
                        if(tempVACFile != null)
                            tempVACFile.Dispose();
                    }
                    // Renumbering happens before the add, so the new entry's Count + 1 Index
                    // follows the remaining ones.
                    UpdateVACIndex();

                    // Add new menu data to the collection
                    VACFileInfo newVACFile = new VACFileInfo(this.VACFiles.Count + 1,
                                                                Path.GetFileName(fileName).ToUpper(),
                                                                fileName,
                                                                false,
                                                                false);
                    // The new entry is added and selected, so later commands act on the saved
                    // copy.
                    this.VACFiles.Add(newVACFile);
                    this.SelectedVACFile = newVACFile;

                    UpdateRecentData?.Invoke(SelectedVACFile, null);
                }
                // Runs on both the saved and the cancelled path.
                RaisePropertyChanged("IsEnableSaveAll");
            }
            catch (Exception ex)
            {
                object[] errorParams = { "SaveAsVAC()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                throw;
            }
        }

        /// <summary>
        /// Save all configuration files from audio menu
        /// </summary>
        public void SaveAllVAC()
        {

            VACFileInfo vacFile = null;
            string strfile = null;
            VACFileInfo fileForeachIterator = null;
            try
            {
                // Cleared so that the summary lists only files written by this Save All;
                // GenerateConfigFile appends one line for each write.
                VACFileSaveMessage = string.Empty; 
                // The position of the selection is kept because the list is rebuilt from disk at
                // the end.
                int current_sltNode = _vACFiles.IndexOf(_selectedVACFile);
                foreach (VACFileInfo vacFileIterator in _vACFiles)
                {
                    fileForeachIterator = vacFileIterator;
                    vacFile = fileForeachIterator;
                    if (vacFile.IsEdited == true)
                    {
                        // As in SaveVAC, new entries go to the default folder; answering No to an
                        // overwrite prompt leaves the whole method, so later entries are not saved
                        // and the list is not reloaded.
                        if (vacFile.IsNew)
                        {
                            vacFile.FilePath = this._strAudioDataDirPath + "\\" + vacFile.FileName;
                            if (File.Exists(vacFile.FilePath))
                            {
                                if(RPMMessageBox.Show(vacFile.FileName + " " + RPM2_Utilities.Translator.Translate.Translate("AudioConfigFileexists").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo ) == MessageBoxResult.No)
                                    return;
                            }
                        }
                        // Entries with no clips (or a null clip list) are reported and left
                        // edited, matching the clip requirement of IsEnableSaveAll.
                        if (vacFile.AudioFiles != null && vacFile.AudioFiles.Count > 0)
                        {
                            // For Edit VA Config File and existing in Recently Opened Files
                            if (!vacFile.IsNew)
                            {

                                string configFilesPath = ExtractClipsToConfigFolder(vacFile.FilePath, vacFile.AudioFiles);

                                //Call generate VA files
                                GenerateConfigFile(vacFile.FileName, vacFile.FilePath, vacFile.AudioFiles, configFilesPath);

                            }
                            else
                            {
                                //Call generate VA files
                                GenerateConfigFile(vacFile.FileName, vacFile.FilePath, vacFile.AudioFiles,"");
                            }

                            // Update config files in VACFiles list                    
                            vacFile.IsNew = false;
                            vacFile.IsEdited = false;

                            UpdateRecentData?.Invoke(vacFile, null);
                            PublishEventAggregator(vacFile.FilePath);
                        }
                        else
                        {
                            // The message names the file that was skipped; the loop then moves on
                            // to the next entry.
                            strfile = vacFile.FileName + " Audio Config file will not be saved! \nAt least one audio file should be available in config to save!";
                            RPMMessageBox.Show(strfile, "Radio Personality Manager 2", MessageBoxButton.OK);
                            continue;
                        }
                    }
                }

              
                // The summary is shown only when at least one save added a line.
                if (!string.IsNullOrEmpty(VACFileSaveMessage) && !string.IsNullOrWhiteSpace(VACFileSaveMessage))
                {
                    VACFileSaveMessage = "The following file(s) are saved successfully \n" + VACFileSaveMessage;
                    RPMMessageBox.Show(VACFileSaveMessage, "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            
                RaisePropertyChanged("IsEnableSaveAll");
                // Reloads from the default folder only, so entries opened from other folders and
                // unsaved new entries are no longer listed afterwards.
                ListVACFiles();
                // Clamps the old position to the new list; for example, position 4 with 3 reloaded
                // files gives 2, and an empty list gives -1, which clears the selection.
                if (current_sltNode > _vACFiles.Count - 1)
                    current_sltNode = _vACFiles.Count - 1;
                
                SelectedVACFile = current_sltNode >= 0 ? _vACFiles[current_sltNode] : null;

            }
            catch (Exception ex)
            {
                object[] errorParams = { "SaveAllVAC()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                throw;
            }
        }

        /// <summary>
        /// Close the active configuration file
        /// </summary>
        public bool CloseVAC()
        {
            // Walks every edited entry and asks about it; stops at the first Cancel and returns
            // false, leaving later entries unasked.
            bool isClose = true;
            foreach (var vacFile in _vACFiles)
            {
                if (vacFile.IsEdited)
                {
                    // CheckFileSavedOrNot returns false only when the user picks Cancel.
                    isClose = CheckFileSavedOrNot(vacFile);                    
                    if (!isClose)
                        break;
                }
            }
            return isClose;
        }

        /// <summary>
        /// Used to add one or more audio configuration file
        /// </summary>
        public void AddAudioFiles()
        {
            // A selection is required. Clip edits are delegated to the entry, and Save All is
            // re-evaluated because it depends on edited entries having clips.
            _selectedVACFile.AddAudioFiles();
            RaisePropertyChanged("IsEnableSaveAll");
        }

        /// <summary>
        /// Used to delete an audio configuration file
        /// </summary>
        public void DeleteAudioFiles()
        {
            _selectedVACFile.DeleteAudioFiles();
            RaisePropertyChanged("IsEnableSaveAll");
        }

        /// <summary>
        /// Used to replace an ILBC audio configuration file with another ILBC file
        /// </summary>
        public void ReplaceAudioFiles()
        {
            // Delegated to the selected entry; unlike add and delete, Save All availability is not
            // refreshed here.
            _selectedVACFile.ReplaceAudioFiles();
        }
        #endregion

        #region Private Execution Methods

        /// <summary>
        /// Top level OK button action to call add and edit audio config methods to adds menus in menu collection. This bubbling process used to perform next level of ok and cancel execution
        /// </summary>
        public void ConfigOk()
        {
            // OK in the new-configuration dialog adds the entry named by ConfigName, so ConfigName
            // must be set first.
            AddVAC();
        }

        /// <summary>
        ///     Top level Cancel button action to call add audio config. This bubbling process will be next level of ok and cancel executions
        /// </summary>
        public void ConfigCancel()
        {
        }

        /// <summary>
        /// Get unique audio configuration file name
        /// </summary>
        public string GenerateUniqueName()
        {
            CommonFunctionalities cm = new CommonFunctionalities();
            string initName = "VACONFIG";
            string UniqueName;            
            // With existing entries, the name is built by CommonFunctionalities.GetUniqueFileName
            // from the "VACONFIG" prefix, the FileName of each entry, 3 digits and the .VAC
            // extension.
            if (VACFiles.Count > 0)
            {
                ObservableCollection<object> obj = new ObservableCollection<object>();
                foreach (var file in this.VACFiles)
                {
                    object o = file;
                    obj.Add(file);
                }

                // The entries are copied into an object collection because the helper takes
                // objects and reads them through the property name "FileName".
                UniqueName = CommonFunctionalities.GetUniqueFileName(obj, initName, "FileName",
                    3, ".VAC");
            }
            else
            {
                // With an empty list, the first name is "VACONFIG001".
                UniqueName = initName + "001";
            }

            return UniqueName;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Replacing the collection notifies the view; the internal methods work on the field that
        /// this setter replaces.
        /// </summary>
        public ObservableCollection<VACFileInfo> VACFiles
        {
            get { return _vACFiles; }
            set { _vACFiles = value; RaisePropertyChanged("VACFiles"); }
        }

        /// <summary>
        /// Setting this notifies the view; null is allowed and means no selection.
        /// </summary>
        public VACFileInfo SelectedVACFile
        {
            get { return _selectedVACFile; }
            set
            {
                _selectedVACFile = value;                
                RaisePropertyChanged("SelectedVACFile");
            }
        }

        /// <summary>
        /// Uses Caliburn's NotifyOfPropertyChange, unlike the other properties;
        /// PublishEventAggregator reads the same field.
        /// </summary>
        public ObservableCollection<PersonalityPanelViewModel> ListAllPersonalities
        {
            get
            {
                return this._persnoalityPanelCollection;
            }
            set
            {
				this._persnoalityPanelCollection = value;
                NotifyOfPropertyChange("ListAllPersonalities");
            }
        }

        /// <summary>
        /// Read by AddVAC when the OK action creates a new entry.
        /// </summary>
        public string ConfigName
        {
            get { return _conficName; }
            set
            {
                _conficName = value;
                // Send Property NotifyChange - if it needed
                RaisePropertyChanged("ConfigName");
            }
        }

        /// <summary>
        /// True when at least one entry has unsaved edits and one or more clips; computed on each
        /// read, so callers raise its change after edits. AudioFiles is read without a null check.
        /// </summary>
        public bool IsEnableSaveAll
        {
            get
            {
                foreach (var vacFile in _vACFiles)
                {
                    if(vacFile.IsEdited && vacFile.AudioFiles.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Holds no notification; SaveAllVAC clears and shows it, while other saves only append to
        /// it.
        /// </summary>
        public string VACFileSaveMessage
        {
            get { return m_strVACFileSaveMessage; }
            set { m_strVACFileSaveMessage = value; }
        }

        #endregion

        #region Caliburn.Micro Events
        /// <summary>
        /// Caliburn's close check: false from CloseVAC, meaning a Cancel answer, keeps the screen
        /// open.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            callback(CloseVAC());
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Update audiofile list
        /// </summary>
        private void ListVACFiles()
        {
            try
            {
                // The list is rebuilt from scratch, so in-memory entries that are not valid files
                // in the default folder are dropped.
                _vACFiles.Clear();
                // Only files matching *.VAC in the default folder itself are read, not subfolders.
                string[] allAudioConfigFiles = Directory.GetFiles(_strAudioDataDirPath, "*.VAC");

                
                for (int i = 0; i < allAudioConfigFiles.Length; i++)
                {
                    bool isValid = true;
                    string filesaveName = Path.GetFileNameWithoutExtension(Path.GetFileName(allAudioConfigFiles[i].ToString())).ToUpper();
                    string directoryPath = Path.GetDirectoryName(allAudioConfigFiles[i].ToString());


                    // Files whose CRC does not match are left out silently, unlike OpenVAC, which
                    // shows a message.
                    isValid = CommonUtils.ValidateCRCValueFromAudioConfig(allAudioConfigFiles[i].ToString());
                    if (!isValid)
                    {
                        continue;
                    }
                                  
                    // Validation
                    bool isValidFileName = CommonUtils.ValidateInput(filesaveName);

                    // Names rejected by CommonUtils.ValidateInput (a true result) are also left
                    // out silently.
                    if (isValidFileName)
                    {
                        continue;
                    }

                    // If config file selected more than 12 characters, in the application ignore to load it from predefined directory
                    if (filesaveName.Length > 12)
                    {
                        // Names longer than 12 characters are not loaded from this folder; OpenVAC
                        // is the path that offers to shorten them.
                        continue; 
                    }
                    else
                    { 
                        string fileName = allAudioConfigFiles[i].ToString();
                        // Index counts only the accepted files, so skipped files leave no gaps.
                        _vACFiles.Add(new VACFileInfo(this._vACFiles.Count + 1, Path.GetFileName(fileName), fileName, false, false));
                    }
                }   
            }
            catch (Exception ex)
            {
                object[] errorParams = { "ListVACFiles()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                throw;
            }
        }

        /// <summary>
        /// Check audio file save or not
        /// </summary>
        private bool CheckFileSavedOrNot(VACFileInfo vACFile)
        {
            // Asks about one edited entry and returns whether closing may continue: true after
            // saving, No, a declined overwrite or an empty clip list; false only for Cancel.
            string comment;
            bool isClose = true;
            string strFileName;
            try
            {
                comment = "Audio Config file is not saved!";
                strFileName = "";
                String strAudioFilePath = this._strAudioDataDirPath;
                // Unedited entries need no prompt and return true.
                if (vACFile.IsEdited)
                {
                    strFileName = vACFile.FileName;
                    strAudioFilePath = this._strAudioDataDirPath + "\\" + strFileName;

                    // The prompt warns when a never-saved entry would overwrite a file already in
                    // the default folder.
                    if (vACFile.IsNew && File.Exists(strAudioFilePath))
                    {
                        comment += " Saving " + strFileName + " overwrites the existing file!";
                    }
                    comment = strFileName + " " + comment + " Do you want to save ?";
                    MessageBoxResult result = RPMMessageBox.Show(comment, "Radio Personality Manager 2", MessageBoxButton.YesNoCancel);
                    // Yes saves the entry here the same way SaveVAC does.
                    if (result == MessageBoxResult.Yes) //save
                    {

                        if (vACFile.IsNew)
                        {                            
                            vACFile.FilePath = this._strAudioDataDirPath + "\\" + vACFile.FileName;
                            if (File.Exists(this._strAudioDataDirPath + "\\" + vACFile.FileName))
                            {
                                if(RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("AudioConfigFileexists").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo ) == MessageBoxResult.No)
                                {
                                    // Declining the overwrite lets closing continue without saving
                                    // this entry.
                                    return true;
                                }
                            }
                        }

                        // An entry with an empty clip list is not written, but closing still
                        // continues.
                        if (vACFile != null && vACFile.AudioFiles != null && vACFile.AudioFiles.Count <= 0)
                        {
                            RPMMessageBox.Show(vACFile.FileName + " Audio Config file will not be saved! \nAt least one audio file should be available in config to save!", "Radio Personality Manager 2", MessageBoxButton.OK);
                            return true;
                        }

                        // As in SaveVAC, the clips of an already saved file are extracted to VATemp
                        // before the file is generated.
                        string configFilesPath = "";
                        // Only saved entries have a file to extract clips from; new entries pass
                        // an empty folder, so their clips must carry their own source paths.
                        if (!vACFile.IsNew)
                        {
                            configFilesPath = ExtractClipsToConfigFolder(vACFile.FilePath, vACFile.AudioFiles);
                        }
                        // Writes the file; any exception is logged and rethrown by the catch
                        // below.
                        this.GenerateConfigFile(vACFile.FileName, vACFile.FilePath, vACFile.AudioFiles, configFilesPath);

                        // Update Data in Collection
                        vACFile.IsNew = false;   //There is a SaveAs Method for which IsNew will be false
                        vACFile.IsEdited = false;    //For Edit and Save Method
                        PublishEventAggregator(vACFile.FilePath);
                    }
                    else
                    {
                        // No means discard and continue closing; Cancel stops the close.
                        if (result != MessageBoxResult.Cancel)
                        {
                            // No -- Close current tab and go to next tab
                            isClose = true;
                        }
                        else  // cancel
                        {
                            // False makes CloseVAC stop asking and CanClose report that the screen
                            // stays open.
                            isClose = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                object[] errorParams = { "CheckFileSavedOrNot()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                throw;
            }
            return isClose;
        }

        /// <summary>
        /// The CRC entry of a configuration file: the checksum of "Index#Name;" for each clip,
        /// as CommonUtils.ValidateCRCValueFromAudioConfig recomputes it.
        /// </summary>
        private string GenerateCRC(ObservableCollection<VoiceDataProgramInfo> audioFiles)
        {
            // Clips with Index 1 "A.ILBC" and Index 2 "B.ILBC" give the key "1#A.ILBC;2#B.ILBC;".
            // Order matters, so the same clips in another order give another key; a null or empty
            // list gives an empty key.
            string key = string.Empty;
            if (audioFiles != null)
            {
                foreach (VoiceDataProgramInfo audioFile in audioFiles)
                {
                    key += audioFile.Index + "#" + audioFile.Name + ";";
                }
            }
            // The checksum itself is computed by CommonUtils.GenerateCRC from the key.
            return CommonUtils.GenerateCRC(key);
        }

        /// <summary>
        /// Generate configuration file
        /// </summary>
        private void GenerateConfigFile(string fileName, string filePath, ObservableCollection<VoiceDataProgramInfo> audioFiles, string ilbcSourcePath)
        {
            

            try
            {

                // Sections are added as named dictionaries and then written together by
                // FileParser.Save.
                FileParser fileParse = new FileParser();

                // Adding HEADER_START section to file
                fileParse.Sections.Add("HEADER_START", new Dictionary<string, string>());
                // The header records format version 1.0.
                fileParse.Sections["HEADER_START"].Add("MajorVersion", "1");
                fileParse.Sections["HEADER_START"].Add("MinorVersion", "0");
                fileParse.Sections.Add("HEADER_END", new Dictionary<string, string>());

                // Adding CRC_START section with CRC value of all ILBC files to file
                fileParse.Sections.Add("CRC_START", new Dictionary<string, string>());
                // The CRC covers only clip indexes and names, not the clip bytes.
                fileParse.Sections["CRC_START"].Add("CRC", this.GenerateCRC(audioFiles));
                fileParse.Sections.Add("CRC_END", new Dictionary<string, string>());

                // Adding AUDIOFILES_START section 
                fileParse.Sections.Add("AUDIOFILES_START", new Dictionary<string, string>());
                // The clip-list end marker and both data sections are added only when there are
                // clips; an empty list leaves AUDIOFILES_START open.
                if (audioFiles != null && audioFiles.Count > 0)
                {
                    // Adding ILBC files
                    foreach (VoiceDataProgramInfo vdpInfo in audioFiles)
                    {
                        int number = vdpInfo.Index;
                        // Keys are the clip indexes as text; two clips with the same Index make
                        // Dictionary.Add throw, and the save fails through the catch.
                        fileParse.Sections["AUDIOFILES_START"].Add(number.ToString(), vdpInfo.Name);
                    }
                    // Adding AUDIOFILES_End section 
                    fileParse.Sections.Add("AUDIOFILES_END", new Dictionary<string, string>());

                    // Adding AUDIOFILESDATA_START section 
                    fileParse.Sections.Add("AUDIOFILESDATA_START", new Dictionary<string, string>());

                    // Adding AUDIOFILESDATA
                    foreach (VoiceDataProgramInfo vdpInfo in audioFiles)
                    {
                        // Need to set the Ilbc source file path when remain empty
                        if (String.IsNullOrEmpty(vdpInfo.IlbcSourceFilePath) && !string.IsNullOrEmpty(ilbcSourcePath))
                        {
                            // Fills in the extraction folder only for clips with no source path,
                            // and keeps it on the clip object, so later saves read from the same
                            // folder.
                            vdpInfo.IlbcSourceFilePath = ilbcSourcePath;
                        }
                        // Clip bytes are read from the source folder joined with the clip name.
                        string ilbcSourceFilePath = vdpInfo.IlbcSourceFilePath + "\\" + vdpInfo.Name;
                        // A clip name that appears twice makes Add throw in this section too.
                        if (File.Exists(ilbcSourceFilePath))
                        {

                            // Convert base 64string from byte array
                            FileStream fs = File.OpenRead(ilbcSourceFilePath);
                            byte[] data = new byte[fs.Length];
                            fs.Read(data, 0, data.Length);
                            string str64 = System.Convert.ToBase64String(data);
                            fileParse.Sections["AUDIOFILESDATA_START"].Add(vdpInfo.Name, "[ILBC_START]" + str64 + "[ILBC_END]");
                            fs.Dispose();
                        }
                        else
                        {
                            // A missing clip file is reported and logged, but the save continues;
                            // that clip stays in the list and CRC with no data line.
                            RPMMessageBox.Show(string.Format("Unable to convert audio file at {0}. Data is either corrupt or missing.", ilbcSourceFilePath));
                            object[] errorParams = { "GenerateConfigFile() - Missing ILBC data at: " + ilbcSourceFilePath };
                            Logger.Error(Logger.ScreenType.ViewModel, "VACConfigurationViewModel", errorParams);

                        }
                    }

                    // Adding AUDIOFILESDATA_End section 
                    fileParse.Sections.Add("AUDIOFILESDATA_END", new Dictionary<string, string>());
                }

                string vacFilePath;
                // A path that CommonUtils.IsValidExtFile rejects gets ".VAC" appended.
                if (!CommonUtils.IsValidExtFile(filePath))
                {
                    filePath = filePath + ".VAC";
                }

                vacFilePath = null;
                // With an empty fileName, the file is written under the default folder; otherwise
                // filePath, possibly extended above, is used.
                if (string.IsNullOrEmpty(fileName))
                {
                    if (!CommonUtils.IsValidExtFile(filePath))
                        fileName = fileName + ".VAC";

                    vacFilePath = "";
                    vacFilePath = this._strAudioDataDirPath + "\\" + fileName;
                }
                else
                {
                    vacFilePath = filePath;
                }

                // The file is written only after all sections are built, so a failure while
                // reading clips leaves the old file untouched.
                fileParse.Save(vacFilePath);
                // Adds one line with the folder and the file name part of fileName; SaveAsVAC
                // passes the bare name, so its line has no extension.
                VACFileSaveMessage += Path.GetDirectoryName(vacFilePath) + "\\" + Path.GetFileName(fileName) + "\n";
            }
            catch (Exception ex)
            {
                // The failure is recorded in the save message before logging and rethrowing.
                VACFileSaveMessage += "Error on Saving " + Path.GetFileName(fileName) + "\n" ;
                object[] errorParams = { "GenerateConfigFile()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                throw;
            }
        }


        /// <summary>
        /// Publish event aggregator
        /// </summary>
        /// <param name="filePath"></param>
        private void PublishEventAggregator(string filePath)
        {
            // Panels are checked only when a collection has been set and it is not empty.
            if (_persnoalityPanelCollection != null && _persnoalityPanelCollection.Count > 0)
            {
                foreach (var pnl in _persnoalityPanelCollection)
                {
                    // Only panels whose voice annunciation path equals the given path exactly,
                    // including case, are notified.
                    if (pnl.PersonalityViewModelObj.voiceAnnunciation != null &&
                         pnl.PersonalityViewModelObj.voiceAnnunciation.VACFilePath == filePath)
                    {
                        //Update personality definition
                        _eventAggregator = pnl._eventAggregator;                        
                        // The panel's aggregator is stored in the inherited _eventAggregator
                        // field, which therefore points at the last notified panel's aggregator,
                        // and a VACModifiedEvent is published on it.
                        _eventAggregator.Publish(new VACModifiedEvent(true));
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers entries 1..n in collection order; AddVAC, SaveAsVAC and OpenVAC rely on Count
        /// + 1 being the next free Index, and SaveVAC's duplicate check compares Index values.
        /// </summary>
        private void UpdateVACIndex()
        {
            if (_vACFiles != null && _vACFiles.Count > 0)
            {
                int index = 1;
                foreach (VACFileInfo vacFile in _vACFiles)
                {
                    vacFile.Index = index;
                    index++;
                }
            }
        }

        /// <summary>
        /// Splits a Windows path on backslashes into up to three lines of at most 70 characters
        /// each, for message boxes. For example, "C:\Users\x" becomes "\nC:\Users\x\": every line
        /// is prefixed by a newline and every segment ends with a backslash.
        /// </summary>
        private string splitPathToMultiLine(string strAudioDataDirPath)
        {
            try
            {
                int indx = 0;
                String[] pathSplitBySlash = strAudioDataDirPath.Split('\\');
                string[] addOnPathString = new String[3];
                int i = 0;

                for (i = 0; i < pathSplitBySlash.Length; i++)
                {
                    // When adding the segment would pass 70 characters, the next line is started
                    // and the same segment is tried again there.
                    if ((addOnPathString[indx] + pathSplitBySlash[i] + "\\").Length > 70)
                    {
                        indx += 1;
                        // Stepping i back makes the loop retry this segment on the new line. A
                        // path that needs more than three lines goes past the array's end, and the
                        // exception is logged and rethrown.
                        i -= 1;
                    }
                    else
                    {
                        addOnPathString[indx] = addOnPathString[indx] + pathSplitBySlash[i] + "\\";
                    }
                }

                strAudioDataDirPath = "";
                for (int j = 0; j < addOnPathString.Length; j++)
                {
                    if (addOnPathString[j] == null)
                        break;
                    // Unused lines are null, so joining stops at the first empty slot.
                    strAudioDataDirPath = strAudioDataDirPath + "\n" + addOnPathString[j];
                }
            }
            catch (Exception ex)
            {
                object[] errorParams = { "splitPathToMultiLine()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.View, "VAConfigurationViewModel", errorParams);
                throw;
            }
            return strAudioDataDirPath;
        }

        /// <summary>
        /// Returns the full path of the named file inside the folder, or null when the name leads outside of it
        /// </summary>
        private static string GetPathInFolder(string folder, string name)
        {
            // The folder is made absolute and given exactly one trailing backslash so the prefix
            // test cannot match a sibling such as "C:\AB" for "C:\A".
            string baseFull = Path.GetFullPath(folder).TrimEnd('\\') + "\\";
            // GetFullPath resolves ".." parts; for example, folder "C:\A" with name "..\b"
            // resolves to "C:\b". A rooted name replaces the folder in Path.Combine.
            string full = Path.GetFullPath(Path.Combine(baseFull, name));
            // "C:\b" does not start with "C:\A\", so null is returned; the comparison ignores
            // case, as Windows paths do.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) ? full : null;
        }

        /// <summary>
        /// Extracts the clips of a saved .VAC file into VATemp\VAConfigFiles, where GenerateConfigFile
        /// finds the clips that have no IlbcSourceFilePath, and returns that folder
        /// </summary>
        private static string ExtractClipsToConfigFolder(string vacFilePath, IEnumerable<VoiceDataProgramInfo> audioFiles)
        {
            //Creating VATemp\\VAConfigFiles folder
            string configFilesPath = CommonFunctionalities.GetAccessiblePath() + "\\VATemp\\VAConfigFiles";
            // CreateDirectory does nothing when the folder already exists, so earlier extractions
            // stay and files with the same name are overwritten.
            Directory.CreateDirectory(configFilesPath);

            //Extracting the Audio files from the .VAC file
            string[] allLines = File.ReadAllLines(vacFilePath);
            // Iterates a copy of the clip list rather than the live collection. Clips with no
            // matching line are skipped.
            foreach (VoiceDataProgramInfo vACAudioFileName in new List<VoiceDataProgramInfo>(audioFiles))
            {
                foreach (var line in allLines)
                {
                    if (line.StartsWith(vACAudioFileName.Name))
                    {
                        // The same marker arithmetic as in OpenVAC: the 12 characters of
                        // "[ILBC_START]" are skipped and the text up to "[ILBC_END]" is decoded.
                        int endindex = -1 * (12) - line.IndexOf("[ILBC_START]");
                        int length = line.IndexOf("[ILBC_END]") + endindex;
                        int beginIndex = line.IndexOf("[ILBC_START]") + 12;
                        string str = line.Substring(beginIndex, length);
                        // Convert string to byte array
                        Byte[] data22 = Convert.FromBase64String(str);
                        // Write byte array to the Audio config files
                        string targetPath = GetPathInFolder(configFilesPath, vACAudioFileName.Name);
                        // A clip whose name resolves outside the extraction folder is decoded but
                        // not written.
                        if (targetPath != null)
                            File.WriteAllBytes(targetPath, data22);
                        // Only the first line that starts with the clip name is used.
                        break;
                    }
                }
            }
            return configFilesPath;
        }

        #endregion
        #region Dispose

        /// <summary>
        /// Holds nothing to release; subclasses can override it to clean up.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Sealed, so subclasses extend cleanup through Dispose(bool); finalization is suppressed
        /// after it runs.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion 

    }
}
