/*
 * Handles the voice-file side of radio operations: choosing which audio files to download, reading
 * the audio config map stored in a radio's folder, writing a new map for programming, budgeting
 * flash space, listing load-code types, and disposal. CheckExistsinConfigFile reads the map
 * through PrepareAudioFileListFromConfig and sets ExistsInConfig on matching entries, which
 * CheckForDownloadFilesExistence then uses as a filter when its flag is set.
 * CreateAudioConfigMapFile writes the map into _tempFolder and adds it to _programmableFiles.
 * UpdateAudioFilesListToProgram does nothing unless _programmableFiles already holds an entry,
 * such as that map file, and then spends _availbleFlashSizeToProgram on it and on the checked
 * voice files.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using VoiceAnnunciationUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Text;
using System.Windows;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Fills filestoDownload with the names from RadioAudioInfoList that should be fetched. A
        /// name with no local copy is added at once. A name with a local copy is added only if the
        /// user answers Yes to an overwrite prompt.
        /// </summary>
        void CheckForDownloadFilesExistence(ref List<String> filestoDownload, Boolean isChecked)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CheckForDownloadFilesExistence(List<String^>^ %filestoDownload, bool checkIsChecked)");
            try
            {
                // With no path set, local copies are looked for in the default voice-annunciation
                // folder.
                if (String.IsNullOrEmpty(_defaultAudioConfigPath))
                    _defaultAudioConfigPath = CommonFunctionalities.DefaultVACPath;
                string audioFilePath = string.Empty;
                // applyToAll starts true, so the first existing file always prompts. Once the
                // dialog's checkbox is ticked it turns false, and every later collision reuses
                // that same dialog's Result without asking again. This is also why
                // viewModelDeleteConfirmAudio is never null when it is read below.
                bool applyToAll = true;
                DeleteConfirmWindowViewModel viewModelDeleteConfirmAudio = null;
                foreach (RadioAudioInfomation rAudioInfo in this.RadioAudioInfoList)
                {
                    // When isChecked is true, only entries that CheckExistsinConfigFile found in
                    // the radio's map are considered.
                    if (isChecked && (!rAudioInfo.ExistsInConfig))
                        continue;

                    string audioFileName = rAudioInfo.AudioFileName;
                    // The test is a case-insensitive substring check. For example, "Alarm" becomes
                    // "Alarm.ILBC" for the local lookup, while "Set.vac" is used unchanged.
                    if (!audioFileName.ToUpper().Contains(".VAC"))
                    {
                        audioFileName = rAudioInfo.AudioFileName + ".ILBC";
                    }

                    audioFilePath = _defaultAudioConfigPath + "\\" + audioFileName;
                    if (File.Exists(audioFilePath))
                    {
                        string message = string.Format(Translate.Translate("ExtractOverwriteConfirm").ToString(), _defaultAudioConfigPath, audioFileName);

                        if (applyToAll)
                        {
                            viewModelDeleteConfirmAudio = DisplayDeleteConfirmDialog(message);
                            applyToAll = (!viewModelDeleteConfirmAudio.DeleteCheckBox) ? true : false;
                        }

                        // The bare AudioFileName is added, not the name with the ".ILBC" suffix
                        // that was used for the file check.
                        if (viewModelDeleteConfirmAudio.Result == MessageBoxResult.Yes)
                            filestoDownload.Add(rAudioInfo.AudioFileName);
                    }
                    else
                    {
                        // No local file exists, so there is nothing to overwrite and no prompt is
                        // shown.
                        filestoDownload.Add(rAudioInfo.AudioFileName);
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CheckForDownloadFilesExistence(List<String^>^ %filestoDownload, bool checkIsChecked)");
            }
            catch (Exception ex)
            {
                // On failure, entries already added to filestoDownload stay in the list.
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CheckForDownloadFilesExistence(List<String^>^ %filestoDownload, bool checkIsChecked)");
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> FilestTDownload: " + filestoDownload, ex);
            }
        }

        /// <summary>
        /// Returns the file length in bytes, or 0 when the file does not exist or reading its info
        /// throws.
        /// </summary>
        Int32 GetAudioConfigFileSize(String audioConfigFileName)
        {
            Int32 fileSize = 0;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "GetAudioConfigFileSize(String^ audioConfigFileName)");
                FileInfo fileInfo = new FileInfo(audioConfigFileName);
                if (fileInfo.Exists)
                {
                    fileSize = (Int32)fileInfo.Length;
                }

                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "GetAudioConfigFileSize(String^ audioConfigFileName)");
                return fileSize;
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> AudioConfigFileName: " + audioConfigFileName, ex);
                return fileSize;
            }
        }

        /// <summary>
        /// Marks each non-.VAC entry in AudioFiles with whether its name appears in the radio's
        /// config map. It records the matching names under radioName in _isExistAudioList, then
        /// deletes the radio config folder, so the map can only be read once per download.
        /// </summary>
        void CheckExistsinConfigFile(ref ObservableCollection<RadioAudioInfomation> AudioFiles, String radioName)
        {
            ObservableCollection<String> _isExistAudioList1;
            String audioConfigFile = null;
            Boolean configFilePresent;

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CheckExistsinConfigFile(ObservableCollection<RadioAudioInfomation^>^ %rAudioInfo)");

                // The map is cleared on every call, even when AudioFiles is null or no map name is
                // known, so results from a previous radio never carry over.
                this._isExistAudioList.Clear();

                if (null != AudioFiles && !String.IsNullOrEmpty(_audioConfigFileNameInRadio))
                {
                    audioConfigFile = String.Empty;
                    configFilePresent = false;

                    Dictionary<String, String> configFileList = new Dictionary<String, String>();

                    if (!String.IsNullOrEmpty(_audioConfigFileNameInRadio))
                    {
                        audioConfigFile = _audioConfigFileNameInRadioPath + "\\" + _audioConfigFileNameInRadio;
                        if (File.Exists(audioConfigFile))
                        {
                            // When the map file is absent, configFilePresent stays false, and the
                            // loop below leaves every ExistsInConfig value as it was.
                            configFileList = PrepareAudioFileListFromConfig(audioConfigFile);
                            configFilePresent = true;
                        }
                    }

                    audioConfigFile = String.Empty;
                    foreach (RadioAudioInfomation rAudioInfo in AudioFiles)
                    {
                        // .VAC entries are skipped and keep their current ExistsInConfig value.
                        if (rAudioInfo.AudioFileName.ToUpper().Contains(".VAC"))
                            continue;

                        if (configFilePresent)
                        {
                            Boolean isFound = false;
                            foreach (KeyValuePair<String, String> config in configFileList)
                            {
                                // Map values carry extensions, while AudioFileName is compared
                                // without one. For example, the value "Alarm.ilbc" matches an
                                // entry named "alarm", because both sides are upper-cased.
                                String fileName = Path.GetFileNameWithoutExtension(config.Value);
                                if (rAudioInfo.AudioFileName.ToUpper().Equals(fileName.ToUpper()))
                                {
                                    isFound = true;
                                    break;
                                }
                            }
                            rAudioInfo.ExistsInConfig = (isFound) ? true : false;

                            if (isFound)
                            {
                                _isExistAudioList1 = null;
                                // The first match for a radio creates its list, and later matches
                                // append to it.
                                if (!this._isExistAudioList.ContainsKey(radioName))
                                {
                                    _isExistAudioList1 = new ObservableCollection<String>();
                                    _isExistAudioList1.Add(rAudioInfo.AudioFileName);
                                    this._isExistAudioList.Add(radioName, _isExistAudioList1);
                                }
                                else
                                {
                                    // Walks the dictionary to find radioName's list. At most one
                                    // key can equal radioName, so each match is appended once.
                                    foreach (KeyValuePair<String, ObservableCollection<String>> uiFiles in this._isExistAudioList)
                                    {
                                        _isExistAudioList1 = null;
                                        if (uiFiles.Key == radioName)
                                        {
                                            _isExistAudioList1 = uiFiles.Value;
                                            _isExistAudioList1.Add(rAudioInfo.AudioFileName);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Delete the existing configuration file from radio dir
                    CommonUtils.DeleteFolderWithFiles(_audioConfigFileNameInRadioPath);

                    // The folder deletion above runs only after all matching is done, because the
                    // map file lives inside that folder.
                    Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CheckExistsinConfigFile(ObservableCollection<RadioAudioInfomation^>^ %rAudioInfo)");
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> RadioName: " + radioName, ex);
            }
        }
        
        /// <summary>
        /// Parses a binary map file into an index-to-filename dictionary. Bytes 16 to 19 hold a
        /// CRC, and the ASCII text from byte 20 onward holds entries of the form "index#filename;".
        /// Any failure yields whatever entries were collected up to that point.
        /// </summary>
        Dictionary<String, String> PrepareAudioFileListFromConfig(String strAudioConfigmapFile)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "PrepareAudioFileListFromConfig(String^ strAudioConfigmapFile)");
            Dictionary<String, String> audioConfigMap = new Dictionary<String, String>();
            try
            {
                if (File.Exists(strAudioConfigmapFile))
                {
                    String strAudioFile = String.Empty;
                    String[] audiosConfigmap = new String[0];
                    Int32 length;
                    FileStream fs = new FileStream(strAudioConfigmapFile, FileMode.Open);
                    if (null != fs)
                    {
                        // The whole file is read into memory with a single Read call.
                        length = (Int32)fs.Length;
                        byte[] btConfigFileStream = new byte[length];
                        fs.Read(btConfigFileStream, 0, length);

                        // The payload is everything after the 20-byte header. A file shorter than
                        // 20 bytes gives a negative size here, which throws and leads to an empty
                        // map being returned.
                        byte[] data = new byte[length - 20];
                        byte[] crc = new byte[4];
                        Buffer.BlockCopy(btConfigFileStream, 16, crc, 0, 4);
                        // Side effect: the CRC of the map just read is stored as hex in
                        // _strDownloadedConfigFileCRC.
                        _strDownloadedConfigFileCRC = CommonUtils.ByteArrayToHex(crc);
                        Buffer.BlockCopy(btConfigFileStream, 20, data, 0, data.Length);

                        ASCIIEncoding ascii = new ASCIIEncoding();
                        strAudioFile = ascii.GetString(data);
                    }
                    fs.Close();

                    char[] delimiterChars = { ';' };
                    // RemoveEmptyEntries drops the empty piece after the trailing ';'. For
                    // example, "1#a.ilbc;2#b.ilbc;" yields "1#a.ilbc" and "2#b.ilbc".
                    audiosConfigmap = strAudioFile.Split(delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);//index#filename;index#filename
                    
                    //remove the extra entries;
                    String[] filesList = new String[0];
                    foreach (String audioConfig in audiosConfigmap)
                    {
                        // Pieces without '#' are ignored.
                        if (audioConfig.Contains("#"))
                        {
                            char[] split = { '#' };
                            // "3#x.ilbc" splits into key "3" and value "x.ilbc". Any parts after a
                            // second '#' are ignored.
                            filesList = audioConfig.Split(split);
                            if (!String.IsNullOrEmpty(filesList[0]) && !String.IsNullOrEmpty(filesList[1]))
                            {
                                // A repeated index makes Add throw. The catch then returns the
                                // dictionary holding only the entries added before the duplicate.
                                audioConfigMap.Add(filesList[0], filesList[1]);
                            }
                        }
                    }

                    return audioConfigMap;
                }

                return audioConfigMap;
            }
            catch (Exception ex)
            {
                // The partly filled dictionary is returned, so callers cannot tell a parse failure
                // from a short map.
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "PrepareAudioFileListFromConfig(String^ strAudioConfigmapFile)");
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> AudioConfigMapFile: " + strAudioConfigmapFile, ex);
                return audioConfigMap;
            }
        }

        /// <summary>
        /// Builds the audio config map text for the selected VAC file, writes it with its CRC into
        /// _tempFolder, and queues that file for programming.
        /// </summary>
        void CreateAudioConfigMapFile()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CreateAudioConfigMapFile()");

                if (!String.IsNullOrEmpty(AudioConfigPathName))
                    OpenVAC(AudioConfigPathName, false);//Read and get the index save.

                // The map takes the selected VAC file's name, and it is the same path
                // UpdateAudioFilesListToProgram measures.
                String configMap = _tempFolder + "\\" + Path.GetFileName(_selectedVACFile.FileName);
                String audioFileList = String.Empty;

                //index#filename01.ilbc;index#filename02.ilbc
                foreach (VoiceDataProgramInfo voice in _selectedVACFile.AudioFiles)
                {
                    // Index 1 "a.ilbc" and index 2 "b.ilbc" give "1#a.ilbc;2#b.ilbc;", the same
                    // text format that PrepareAudioFileListFromConfig parses.
                    audioFileList += voice.Index + "#" + voice.Name + ";";
                }

                // write config stream to temp folder
                CommonUtils.WriteConfigStreamData(configMap, CommonUtils.GenerateCRC(audioFileList), audioFileList);

                // The upper-cased path is stored. A non-empty _programmableFiles is what lets
                // UpdateAudioFilesListToProgram add voice files afterwards.
                _programmableFiles.Add(configMap.ToUpper());
                
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CreateAudioConfigMapFile()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Adds the checked voice files from _tempFolder to _programmableFiles while flash space
        /// remains, reducing _availbleFlashSizeToProgram by each size taken.
        /// </summary>
        void UpdateAudioFilesListToProgram()
        {
            String fileSource = null;
            UInt32 len;
            FileInfo fileInfo;
            String strTempFileList=null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "UpdateAudioFilesListToProgram()");
                len = 0;
                int cfgfileSize = 0;
                String strTemp = "";
                fileSource = strTemp;
                bool fileNotWrite = false;
                strTempFileList = strTemp;

                // Without a queued map file, no voice files are added.
                if (_programmableFiles.Count > 0)//map file is there
                {
                    //write the audio config map file size and check for the available flash.
                    //if flash size exceeded dont include the voice files apart from updating config file
                    cfgfileSize = GetAudioConfigFileSize(_tempFolder + "\\" + Path.GetFileName(_selectedVACFile.FileName));
                    // The map file's size is charged against the flash budget before any voice
                    // file.
                    _availbleFlashSizeToProgram = _availbleFlashSizeToProgram - (UInt32)cfgfileSize;

                    foreach (VoiceDataProgramInfo voice in _selectedVACFile.AudioFiles)
                    {
                        len = 0;
                        // Unchecked voices use no space and are never queued.
                        if (voice.IsChecked)
                        {
                            fileSource = _tempFolder +"\\"+voice.strFileName;
                            fileInfo = new FileInfo(fileSource);
                            // A missing file keeps len at 0, so it is still queued as long as any
                            // space remains.
                            if (fileInfo.Exists)
                            {
                                len = (UInt32)fileInfo.Length;
                            }
                            // The comparison is strict. With 1000 bytes left, a 400-byte file is
                            // queued and leaves 600, but a following 600-byte file is rejected,
                            // because 600 > 600 is false.
                            if (_availbleFlashSizeToProgram > len)
                            {
                                _programmableFiles.Add(fileSource);
                                _availbleFlashSizeToProgram = _availbleFlashSizeToProgram - len;
                            }
                            else
                            {
                                // Rejected file names are collected with two-space separators, and
                                // fileNotWrite records that at least one file did not fit.
                                strTempFileList = strTempFileList + "  " + Path.GetFileName(fileSource);
                                fileNotWrite = true;
                            }
                        }
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "UpdateAudioFilesListToProgram()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Shows the format-flash prompt on the UI thread and returns the user's answer through
        /// response.
        /// </summary>
        void FormatFlashMessage(String userMessage, ref Boolean response)
        {
            FormatFlashParams param = new FormatFlashParams(userMessage, response);
            // Dispatcher.Invoke is synchronous, so param._response has been set by
            // DelegateFormatFlashMessage before the next line reads it.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<FormatFlashParams>(DelegateFormatFlashMessage), param);
            response = param._response;
        }

        /// <summary>
        /// Rebuilds _radioCodes for the connection type and notifies the view. An empty string
        /// comes first, then translated load-code names: six for APX, two for PPCPS, and nine for
        /// any other type.
        /// </summary>
        void GetLoadCodeTypes(RadioConnType connectionType)
        {
            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "GetLoadCodeTypes(RPM2_Utilities::RadioConnType connectionType)");

                // A new list is created on each call, so entries from a previous connection type
                // are discarded.
                _radioCodes = new List<String>();
                _radioCodes.Add("");
                if (connectionType == RadioConnType.APX)
                {
                    _radioCodes.Add(Translate.Translate("LoadCodeRdFirmware").ToString());
        			_radioCodes.Add(Translate.Translate("LoadCodeEncryption").ToString());
        			_radioCodes.Add(Translate.Translate("LoadCodeLTEPEMSoftware").ToString());
        			_radioCodes.Add(Translate.Translate("LoadCodeLTECCMSoftware").ToString());
        			_radioCodes.Add(Translate.Translate("LoadCodeLTECCMApplication").ToString());
        			_radioCodes.Add(Translate.Translate("LoadCodeCH100Firmware").ToString());
                }
                else if (RadioConnType.PPCPS == connectionType)
                {
                    _radioCodes.Add(Translate.Translate("LoadCodeRdFirmware").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeEncryption").ToString());
                }
                else
                {
                    _radioCodes.Add(Translate.Translate("LoadCodeBurnApp").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeBootApp").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeRdFirmware").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeCH25MainApp").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeCH721MainApp").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeMCU").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeHHC731MainApp").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeOTP").ToString());
                    _radioCodes.Add(Translate.Translate("LoadCodeEncryption").ToString());
                }
                
                // Raising the change for RadioCodes makes bound views pick up the replaced list.
                NotifyOfPropertyChange(() => RadioCodes);

                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "GetLoadCodeTypes(RPM2_Utilities::RadioConnType connectionType)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex); 
            }
        }

        /// <summary>
        /// Managed cleanup goes through ReleaseResources only when called with true. Subclasses
        /// override this method to add their own cleanup.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Sealed, so derived classes cannot change this entry point. It runs the managed cleanup,
        /// then tells the garbage collector to skip finalization of this object.
        /// </summary>
        public sealed override void Dispose()//Implementing IDisposable.Dispose
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
