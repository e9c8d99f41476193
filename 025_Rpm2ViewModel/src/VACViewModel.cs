/*
 * Backs one VAC document. The constructor either points at an existing file or starts a new empty
 * one, OpenVAC checks and loads it, and the Add/Delete/Replace methods forward to VACFile while
 * marking the document dirty. SaveVAC picks the target path and, for an already saved file, first
 * pulls the encoded clips into a temporary folder with ExtractILBCFiles. It then hands off to
 * GenerateConfigFile, which writes a sectioned text file holding a CRC, the index-to-name list and
 * each clip's base64 data. ExportVAC instead packs a binary header, CRC bytes and the clip list
 * for the radio, and builds a package from the clip files. A successful open or save raises
 * UpdateRecentData, and an open also notifies personalities that use the same path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    public partial class VACViewModel : ViewModelBase, IDisposable
    {
        public bool CloseVAC = false;
        /// <summary>
        /// Default VAC folder, set once by VerifyDirtectory in the constructor; GenerateConfigFile
        /// saves there when it is given no file name.
        /// </summary>
        string _strAudioDataDirPath;
        VACFileInfo _vacFile;
        /// <summary>
        /// Backing field for VACFileSaveMessage; GenerateConfigFile appends one line per save
        /// attempt instead of replacing it.
        /// </summary>
        string m_strVACFileSaveMessage;

        #region PublicMethods
        /// <summary>
        /// Name and DisplayName are set before IsFileEdited, because setting IsFileEdited to true
        /// appends " *" to whatever DisplayName already holds. A null fileName or filePath throws
        /// here, through Name's StartsWith or filePath.Length.
        /// </summary>
        public VACViewModel(string fileName, string filePath)
        {
            VerifyDirtectory();
            this.Name = fileName;
            this.DisplayName = fileName;
            // A non-empty path means an existing file: VACFile stays unassigned until OpenVAC
            // runs, so OpenVAC must be called before AddAudioFiles, DeleteAudioFiles or
            // ReplaceAudioFiles, which dereference VACFile.
            if (filePath.Length != 0)
            {
                IsFileEdited = false;
                FilePath = filePath;
            }
            else
            {
                // A new document starts dirty with an empty path, which keeps IsExportEnabled
                // false until a save gives it a path.
                IsFileEdited = true;
                FilePath = String.Empty;
                VACFile = new VACFileInfo();
                VACFile.IsNew = true;
                VACFile.IsEdited = true;
            }
            
            NotifyOfPropertyChange("AudioCount");
        }

        public void AddAudioFiles()
        {
            VACFile.AddAudioFiles();
            
            // Checked first because the IsFileEdited setter appends " *" on every true assignment;
            // setting it again would show "NAME * *".
            if (IsFileEdited == false)
            {
                IsFileEdited = true;
            }

            NotifyOfPropertyChange("AudioCount");
            // IsExportEnabled depends on the clip count, so it is raised together with AudioCount.
            NotifyOfPropertyChange("IsExportEnabled");
        }

        public void DeleteAudioFiles()
        {
            VACFile.DeleteAudioFiles();
            
            if (IsFileEdited == false)
            {
                IsFileEdited = true;
            }

            NotifyOfPropertyChange("AudioCount");
            NotifyOfPropertyChange("IsExportEnabled");
        }

        public void ReplaceAudioFiles()
        {
             VACFile.ReplaceAudioFiles();
            
            if (IsFileEdited == false)
            {
                IsFileEdited = true;
            }

            NotifyOfPropertyChange("AudioCount");
        }
        #endregion

        #region Open/Save VAC

        /// <summary>
        /// Returns false, after showing a message, when the CRC check fails, when the name fails
        /// ValidateInput, or when any step inside the inner try throws. A name longer than 12
        /// characters may be shortened by renaming the file on disk before VACFile is loaded from
        /// the final path.
        /// </summary>
        public bool OpenVAC()
        {
            bool status = true;
            try
            {
                try
                {
                    // Check CRC
                    string s = Path.GetFileNameWithoutExtension(FilePath).ToUpper();
                    string directoryPath = Path.GetDirectoryName(FilePath);

                    // The checksum is tested before the name, so a file with a bad CRC is rejected
                    // whatever its name.
                    status = CommonUtils.ValidateCRCValueFromAudioConfig(FilePath);

                    if (!status)
                    {
                        MessageBoxResult result = RPMMessageBox.Show(
                            Translate.Translate("InvalidAudioConfigfile").ToString(),
                            "Radio Personality Manager 2", MessageBoxButton.OK);

                        return false;
                    }
                    // A true result from ValidateInput rejects the name.
                    if (CommonUtils.ValidateInput(s))
                    {

                        MessageBoxResult result = RPMMessageBox.Show(
                            Translate.Translate("InvalidVACWhileBrowse").ToString(),
                            "Radio Personality Manager 2", MessageBoxButton.OK);

                        return false;
                    }
                    // Example: VOICEPROMPTS01 (14 characters) becomes VOICEPROMPTS. The rename
                    // only happens when TruncateAudioConfigNameHelper returns true; otherwise the
                    // long name is kept.
                    if (s.Length > 12)
                    {
                        string audioConfigName = s.Substring(0, 12);
                        string vacFilePath = directoryPath + "\\" + audioConfigName + ".VAC";
                        var vacResult = CommonUtils.TruncateAudioConfigNameHelper(s, directoryPath, "Radio Personality Manager 2");

                        if (vacResult == true)
                        {
                            // An existing file that already holds the shortened name is deleted
                            // first, since File.Move fails when the destination exists.
                            if (File.Exists(vacFilePath))
                                CommonFunctionalities.DeleteFile(vacFilePath);

                            File.Move(FilePath, vacFilePath);
                            s = audioConfigName;
                            // FilePath, Name and DisplayName follow the moved file, so later saves
                            // and the recent list use the new path.
                            this.FilePath = vacFilePath;
                            this.Name = audioConfigName;
                            this.DisplayName = audioConfigName;
                        }
                    }

                    VACFile = new VACFileInfo(1, Name, this.FilePath, false, false);

                    var audioFiles = new List<VoiceDataProgramInfo>();

                    if (this.VACFile.AudioFiles != null && this.VACFile.AudioFiles.Count > 0)
                    {
                        foreach (var item in this.VACFile.AudioFiles)
                        {
                            audioFiles.Add(item);
                        }
                    }
                    // Listeners receive VACFile as the sender and null event args.
                    if(UpdateRecentData!=null)
                        UpdateRecentData(VACFile, null);
                    // Uses FilePath after any rename, so personalities are matched against the
                    // shortened path.
                    PublishEventAggregator(FilePath);

                    NotifyOfPropertyChange("AudioCount");
                }
                catch (Exception ex)
                {
                    // Any failure while opening is shown to the user and reported as false rather
                    // than thrown.
                    MessageBoxResult result = RPMMessageBox.Show(ex.Message);
                    status = false;
                }
            }
            catch (Exception exception)
            {
                // The inner catch absorbs every exception from the open steps, so this handler
                // only logs and rethrows one raised while showing that error message.
                object[] logParams = new object[3];
                logParams[0] = "OpenVAC()";
                logParams[1] = exception.Message;
                logParams[2] = exception.StackTrace;
                Logger.Error(Logger.ScreenType.VaLogs, "VAConfigurationViewModel", logParams);
                throw;
            }
            
            return status;      
        }

        /// <summary>
        /// A plain save of a file already on disk rewrites it after extracting its encoded clips; a
        /// new file or Save As asks for a path first. In Save As, the current name and path are
        /// captured before they are overwritten and then passed to GenerateConfigFile, which still
        /// writes to the new VACFile.FilePath.
        /// </summary>
        public void SaveVAC(bool isSaveAs)
        {
            string fileName=null;
            object[] logParams;
            Exception ex;
            string vacFileName = null;
            vacFileName = string.Empty;
            fileName = string.Empty;
            string vacFilePath = null;
            ex = null;

            try
            {
                string ilbcSourcePath = string.Empty;

                // Must run before VACFile.FileName and FilePath are replaced below.
                if (isSaveAs)
                {
                    vacFileName = VACFile.FileName;
                    vacFilePath = VACFile.FilePath;
                }

                // Avoid saving VAC if VA List is empty
                if (VACFile.AudioFiles != null && VACFile.AudioFiles.Count <= 0)
                {
                    // An empty clip list aborts the save with a message; a null list passes this
                    // check.
                    MessageBoxResult result = RPMMessageBox.Show(
                        String.Format(Translate.Translate("AtleastOneAudioRequired").ToString(), Name),
                        "Radio Personality Manager 2", MessageBoxButton.OK);
                    return;
                }

                if ((VACFile.IsNew == false) && (isSaveAs == false))
                {
                    // Extraction reads the saved file's clip data before GenerateConfigFile writes
                    // the new file.
                    ilbcSourcePath = ExtractILBCFiles();
                }
                else
                {
                    fileName = CommonFunctionalities.VASaveDlg(Name, true, String.Empty);
                    // An empty name ends the save with nothing changed.
                    if (fileName.Length == 0)
                    {
                        return;
                    }
                    // The extension test ignores case, so "radio.vac" is kept and "radio.txt"
                    // becomes "radio.txt.VAC".
                    if (fileName.Substring(fileName.LastIndexOf(".")).ToLower() != ".vac")
                    {
                        fileName = fileName + ".VAC";
                    }
                    if (CommonUtils.ValidateInput(Path.GetFileNameWithoutExtension(fileName)))
                    {
                        MessageBoxResult result = RPMMessageBox.Show(
                            String.Format(Translate.Translate("InavlidVACFile").ToString(),
                                Path.GetFileNameWithoutExtension(fileName)), "Radio Personality Manager 2",
                            MessageBoxButton.OK);
                        
                        return;
                    }
                    // As in OpenVAC, names are cut to 12 characters, but here with no prompt: a
                    // new file named VOICEPROMPTS01 is saved as VOICEPROMPTS.VAC.
                    if (Path.GetFileNameWithoutExtension(fileName).Length > 12)
                    {
                        string audioConfigName = Path.GetFileNameWithoutExtension(fileName).Substring(0, 12);
                        fileName = Path.GetDirectoryName(fileName) + "\\" + audioConfigName + ".VAC";
                    }
                    // Save As of a saved file extracts from the old path, so this must come before
                    // VACFile.FilePath is changed on the next line.
                    if (isSaveAs && (VACFile.IsNew == false))
                    {
                        ilbcSourcePath = ExtractILBCFiles();
                    }
                    VACFile.FilePath = fileName;
                    VACFile.FileName = Path.GetFileNameWithoutExtension(fileName).ToUpper();
                    this.FilePath = fileName;
                    // Name is stored in upper case, so DisplayName shows the upper-case name after
                    // the save.
                    this.Name = Path.GetFileNameWithoutExtension(fileName).ToUpper();
                }

                if (isSaveAs)
                {
                    GenerateConfigFile(vacFileName, vacFilePath,VACFile.AudioFiles, ilbcSourcePath, isSaveAs);
                }
                else
                {
                    GenerateConfigFile(this.VACFile.FileName, this.VACFile.FilePath, VACFile.AudioFiles, ilbcSourcePath, false);
                }
                
                // Resetting DisplayName to Name drops the " *" marker, which setting IsFileEdited
                // to false does not remove.
                VACFile.IsNew = false;
                this.IsFileEdited = false;
                this.DisplayName = this.Name;
                NotifyOfPropertyChange("AudioCount");

                if(UpdateRecentData!=null)
                    UpdateRecentData(VACFile,null);
            }
            catch (Exception exception)
            {
                ex = exception;
                logParams = new object[3];
                logParams[0] = "GenerateConfigFile()";
                logParams[1] = ex.Message;
                logParams[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VaLogs, "VAConfigurationViewModel", logParams);
                throw;
            }
        }

        /// <summary>
        /// The CRC entry of a configuration file: the checksum of "Index#Name;" for each clip,
        /// as CommonUtils.ValidateCRCValueFromAudioConfig recomputes it.
        /// </summary>
        private string GenerateCRC(ObservableCollection<VoiceDataProgramInfo> audioFiles)
        {
            string key = string.Empty;
            if (audioFiles != null)
            {
                foreach (VoiceDataProgramInfo audioFile in audioFiles)
                {
                    // Example: clips 1 "A.ILBC" and 2 "B.ILBC" give the key "1#A.ILBC;2#B.ILBC;";
                    // a null list hashes an empty key.
                    key += audioFile.Index + "#" + audioFile.Name + ";";
                }
            }
            return CommonUtils.GenerateCRC(key);
        }

        
        /// <summary>
        /// Writes the sections HEADER, CRC, AUDIOFILES (index to name) and AUDIOFILESDATA (name to
        /// base64 ILBC wrapped in [ILBC_START] and [ILBC_END]), each as a START/END pair, to a path
        /// picked from its arguments. The AUDIOFILES END marker and both data sections are added
        /// only when there is at least one clip. Every failure adds an error line to
        /// VACFileSaveMessage and is logged and rethrown.
        /// </summary>
        public void GenerateConfigFile(string fileName, string filePath, ObservableCollection<VoiceDataProgramInfo> audioFiles,string ilbcSourcePath, bool isSaveAs)
        {
            VoiceDataProgramInfo current = null;
            IEnumerator<VoiceDataProgramInfo> enumerator = null;
            IEnumerator<VoiceDataProgramInfo> enumeratorAudioFile = null;
            VoiceDataProgramInfo audioFile = null;
            object[] logParams;
            try
            {
                var fileParser = new FileParser();

                fileParser.Sections.Add("HEADER_START", new Dictionary<string, string>());
                fileParser.Sections["HEADER_START"].Add("MajorVersion", "1");
                fileParser.Sections["HEADER_START"].Add("MinorVersion", "0");

                fileParser.Sections.Add("HEADER_END", new Dictionary<string, string>());

                fileParser.Sections.Add("CRC_START", new Dictionary<string, string>());
                // The CRC covers only indexes and names, not the audio data.
                fileParser.Sections["CRC_START"].Add("CRC", this.GenerateCRC(audioFiles));
                fileParser.Sections.Add("CRC_END", new Dictionary<string, string>());

                fileParser.Sections.Add("AUDIOFILES_START", new Dictionary<string, string>());
                if (audioFiles != null && audioFiles.Count > 0)
                {
                    enumeratorAudioFile = audioFiles.GetEnumerator();

                    while (enumeratorAudioFile.MoveNext())
                    {
                        audioFile = enumeratorAudioFile.Current;
                        // Keys go into a Dictionary, so two clips with the same Index throw
                        // ArgumentException and abort the save.
                        fileParser.Sections["AUDIOFILES_START"].Add(audioFile.Index.ToString(), audioFile.Name);
                    }

                    fileParser.Sections.Add("AUDIOFILES_END", new Dictionary<string, string>());
                    fileParser.Sections.Add("AUDIOFILESDATA_START", new Dictionary<string, string>());

                    ProgressBar.ShowProgressBar("Generating VAC file");

                    //select from list of audio files not from ilbc encrypted files directory . the encrypted files will be used if file is saved as
                    enumerator = audioFiles.GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        current = enumerator.Current;

                        // A clip with no source folder of its own is read from the folder
                        // ExtractILBCFiles filled, which holds the clips of the file already on
                        // disk.
                        if (String.IsNullOrEmpty(current.IlbcSourceFilePath) && !string.IsNullOrEmpty(ilbcSourcePath))
                        {
                            current.IlbcSourceFilePath = ilbcSourcePath;
                        }

                        // The ILBC name is upper-cased, while the WAV name swaps a case-sensitive
                        // ".ILBC" for ".WAV"; for "HELLO.ILBC" in folder D this gives D\HELLO.ILBC
                        // and D\HELLO.WAV.
                        var filePath1 = current.IlbcSourceFilePath + "\\" + current.Name.ToUpper();
                        var wavFilePath = current.IlbcSourceFilePath + "\\" + current.Name.Replace(".ILBC", ".WAV");                      
                        if (!String.IsNullOrEmpty(filePath1))
                        {

                            // When a WAV sits beside the clip, it is re-encoded to replace the old
                            // ILBC, and filePath1 becomes the path the encoder returns.
                            if (File.Exists(wavFilePath))
                            {
                                File.Delete(filePath1);
                                Thread.Sleep(250);
                                var obj = new ILBCEncodeDecode();
                                filePath1 = obj.Encode(wavFilePath);                               
                            }                                                       
                        }

                        // The whole file is read into memory and embedded as base64.
                        if (File.Exists(filePath1))
                        {
                            var fileStream = File.OpenRead(filePath1);
                            byte[] contentData = new byte[fileStream.Length];
                            fileStream.Read(contentData, 0, contentData.Length);
                            string base64String = Convert.ToBase64String(contentData);

                            // Clip names are dictionary keys too, so a repeated name throws.
                            fileParser.Sections["AUDIOFILESDATA_START"].Add(current.Name,
                                "[ILBC_START]" + base64String + "[ILBC_END]");
                            fileStream.Close();
                        }
                        else
                        {
                            // A missing clip is reported and logged, but the save continues; the
                            // clip stays in the CRC and the index list with no data entry.
                            RPMMessageBox.Show(
                                string.Format(
                                    "Unable to convert audio file at {0}. Data is either corrupt or missing.",
                                    filePath1));
                            logParams = new object[1];
                            logParams[0] = "GenerateConfigFile() - Missing ILBC data at: " + filePath1;
                            Logger.Error(Logger.ScreenType.Shared, "VACViewModel", logParams);
                        }
                    }

                    fileParser.Sections.Add("AUDIOFILESDATA_END", new Dictionary<string, string>());
                }

                // A path without a valid extension gets ".VAC" appended.
                if (!CommonUtils.IsValidExtFile(filePath))
                {
                    filePath = filePath + ".VAC";
                }

                var savePath = string.Empty;
                // With no file name, the file goes to the default VAC folder; otherwise it goes to
                // filePath. Save As overrides both with VACFile.FilePath, which SaveVAC has
                // already set to the new target.
                if (string.IsNullOrEmpty(fileName))
                {
                    if (!CommonUtils.IsValidExtFile(filePath))
                    {
                        fileName = fileName + ".VAC";
                    }
                    savePath = _strAudioDataDirPath + "\\" + fileName;
                }
                else
                {
                    savePath = filePath;
                }

                if(isSaveAs)
                {
                    savePath = VACFile.FilePath;

                }
                fileParser.Save(savePath);

                // The line combines the folder of the path written with the file name passed in.
                VACFileSaveMessage = VACFileSaveMessage + Path.GetDirectoryName(savePath) + "\\" +
                                     Path.GetFileName(fileName) + "\n";
            }
            catch (Exception exception)
            {
                var ex = exception;
                VACFileSaveMessage = VACFileSaveMessage +
                                     Translate.Translate("ErrorOnSaveVAC").ToString() + Path.GetFileName(fileName) + "\n";
                logParams = new object[3];
                logParams[0] = "GenerateConfigFile()";
                logParams[1] = ex.Message;
                logParams[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VaLogs, "VAConfigurationViewModel", logParams);
                throw;
            }
            finally
            {
                // Runs on every path, including an empty list where the bar was never shown.
                ProgressBar.StopProgressbar();
            }
        }
        
        /// <summary>
        /// Builds the same "Index#Name;" key as GenerateCRC, encodes it as ASCII and returns the
        /// raw Crc32 hash bytes. An empty list returns an empty list; a null list throws, and the
        /// exception is logged and rethrown.
        /// </summary>
        public List<Byte> GenerateCRCBytes(ObservableCollection<VoiceDataProgramInfo> audioFiles)
        {
            string key = null;
            IEnumerator<VoiceDataProgramInfo> enumerator = null;
            object[] logParams;
            VoiceDataProgramInfo current = null;
            Crc32 crc32 = null;
            byte[] keyByte = null;
            byte[] resultBytes = null;
            Exception ex = null;
            try
            {
                var crcBytes = new List<Byte>();

                if (audioFiles.Count > 0)
                {
                    key = string.Empty;

                    enumerator = audioFiles.GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        current = enumerator.Current;
                        key = key + current.Index.ToString();
                        key = key + "#" + current.Name;
                        key = key + ";";
                    }

                    crc32 = new Crc32();

                    // Encoding.ASCII turns each non-ASCII character into '?', so names that differ
                    // only in such characters give the same hash.
                    keyByte = System.Text.Encoding.ASCII.GetBytes(key);

                    resultBytes = crc32.ComputeHash(keyByte);

                    for (int i = 0; i < resultBytes.Length; i++)
                    {
                        byte index = resultBytes[i];
                        crcBytes.Add(index);
                    }
                }

                return crcBytes;
            }
            catch (Exception exception)
            {
                ex = exception;
                logParams = new object[3];
                logParams[0] = "GenerateCRCBytes()";
                logParams[1] = ex.Message;
                logParams[2] = ex.StackTrace;
                Logger.Error(Logger.ScreenType.VaLogs, "VAConfigurationViewModel", logParams);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Raised after a successful open and after each completed save, with VACFile as the
        /// sender.
        /// </summary>
        public event EventHandler UpdateRecentData;
        public VACFileInfo VACFile
        {
            get
            {
                return _vacFile;
            }
            set
            {
                _vacFile = value;
            }
        }
        string _name;

        public string VACFileSaveMessage
        {
            get
            {
                return m_strVACFileSaveMessage;
            }
            set
            {
                m_strVACFileSaveMessage = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // If the VAC name contains a leading _, remove it!
                if (value.StartsWith("_"))
                {
                    // Only one leading underscore is removed: "_RADIO" becomes "RADIO" and
                    // "__RADIO" becomes "_RADIO"; a null value throws at StartsWith.
                    value = value.Remove(0, 1);
                }

                _name = value;
                NotifyOfPropertyChange("Name");
            }
        }

        string _filePath;

        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
                NotifyOfPropertyChange("FilePath");
                // IsExportEnabled depends on FilePath, so it is raised together with it.
                NotifyOfPropertyChange("IsExportEnabled");
            }
        }

        bool _isFileEdited;

        public bool IsFileEdited
        {
            get
            {
                return _isFileEdited;
            }
            set
            {
                _isFileEdited = value;
                // Only a true value touches DisplayName, appending " *" each time; callers check
                // the flag first to avoid a double marker, and clearing the flag leaves the marker
                // for SaveVAC to reset.
                if (value)
                {
                    DisplayName = DisplayName + " *";
                }
            }
        }

        ObservableCollection<PersonalityPanelViewModel> _persnoalityPanelCollection;

        public ObservableCollection<PersonalityPanelViewModel> ListAllPersonalities
        {
            get
            {
                return _persnoalityPanelCollection;
            }
            set
            {
                _persnoalityPanelCollection = value;
                NotifyOfPropertyChange("ListAllPersonalities");
            }
        }

        public int AudioCount
        {
            get
            {
                // Zero when no document is loaded or its list is null.
                if (this.VACFile != null && this.VACFile.AudioFiles != null)
                {
                    return this.VACFile.AudioFiles.Count;
                }
                return 0;
            }
        }

        public bool IsExportEnabled
        {
            get
            {
                // Export needs at least one clip and a saved path, so a new document cannot be
                // exported until it is saved.
                if (VACFile != null && VACFile.AudioFiles != null && VACFile.AudioFiles.Count > 0 &&
                    !string.IsNullOrEmpty(FilePath))
                {
                    return true;
                }
                return false;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #region ExportVAC

        /// <summary>
        /// Byte layout: 16 header bytes (the first is 1, the rest 0), then the CRC bytes, then for
        /// each clip its ASCII index, '#', ASCII name and ';'. Example: clip 3 named HI.ILBC adds
        /// the bytes of "3#HI.ILBC;". With no clips, only the header is written. The package is
        /// built only after the VAC bytes export succeeds, and any failure message gets the "Unable
        /// to Create VAC Export." prefix.
        /// </summary>
        public void ExportVAC()
        {
            var vacBytes = new List<byte>();
            var audioFilePaths = new List<string>();
            int j;

            for (int i = 0; i < 16; i++)
            {
                if (i == 0)
                {
                    vacBytes.Add((byte)Convert.ToInt32(1));
                }
                else
                {
                    vacBytes.Add((byte)Convert.ToInt32(0));
                }
            }
            
            if (VACFile.AudioFiles != null && VACFile.AudioFiles.Count > 0)
            {
                List<Byte> crcBytes = this.GenerateCRCBytes(VACFile.AudioFiles);

                if (crcBytes != null)
                {                    
                    foreach (byte crcByte in crcBytes)
                    {
                        vacBytes.Add(crcByte);
                    }
                }

                foreach (VoiceDataProgramInfo audioFile in VACFile.AudioFiles)
                {                    
                    var name = audioFile.Index.ToString();
                    byte[] Indexbyte = System.Text.Encoding.ASCII.GetBytes(name);

                    for (j = 0; j < Indexbyte.Length; j++)
                    {
                        byte currentByte = Indexbyte[j];
                        vacBytes.Add(currentByte);
                    }

                    // To separate index & file name we use # delimiter and same will be used while generating crc.
                    vacBytes.Add(Convert.ToByte('#'));

                    // Clip paths collected here feed the package built after the VAC bytes are
                    // exported.
                    audioFilePaths.Add(audioFile.FilePath + "\\" + audioFile.Name);

                    var audioNameByte = System.Text.Encoding.ASCII.GetBytes(audioFile.Name);

                    for (j = 0; j < audioNameByte.Length; j++)
                    {
                        byte currentByte = audioNameByte[j];
                        vacBytes.Add(currentByte);
                    }

                    // To separate name and name & next data we use ; delimiter
                    vacBytes.Add(Convert.ToByte(';'));
                }
            }

            string message = "Export Successful!";

            bool retVal = CommonFunctionalities.ExportRadioReadyVACFile(vacBytes.ToArray(), VACFile.FileName);

            if (retVal)
            {
                retVal = CommonFunctionalities.GenerateAPZPackageForRadio(audioFilePaths, VACFile.FileName, true);
                if (retVal == false)
                {
                    message = "Please ensure VAC file exists and all referenced audio files are present in audio directory.";
                }
            }
            else
            {
                message = "Unable to build encrypted VAC file.";
                
            }
            
            if (!retVal)
            {
                message = "Unable to Create VAC Export.\n" + message;
            }

            RPMMessageBox.Show(message, "Radio Personality Manager 2", MessageBoxButton.OK);
        }
        #endregion ExportVAC

        protected virtual void Dispose(bool disposing)
        {
        }
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region PrivateMethods

        /// <summary>
        /// An empty DefaultVACPath skips directory creation and is kept as it is.
        /// </summary>
        void VerifyDirtectory()
        {
            _strAudioDataDirPath = CommonFunctionalities.DefaultVACPath;
            if (_strAudioDataDirPath != String.Empty && !Directory.Exists(_strAudioDataDirPath))
            {
                Directory.CreateDirectory(_strAudioDataDirPath);
            }
        }

        /// <summary>
        /// Paths are compared case-insensitively. Each matching panel's aggregator becomes
        /// _eventAggregator and receives a VACModifiedEvent(true), so several matching panels each
        /// get one event.
        /// </summary>
        private void PublishEventAggregator(string filePath)
        {
            if (_persnoalityPanelCollection != null && _persnoalityPanelCollection.Count > 0)
            {
                foreach (PersonalityPanelViewModel personalityPanelViewModel in _persnoalityPanelCollection)
                {
                    if (personalityPanelViewModel.PersonalityViewModelObj.voiceAnnunciation != null &&
                        personalityPanelViewModel.PersonalityViewModelObj.voiceAnnunciation.VACFilePath != null &&
                        personalityPanelViewModel.PersonalityViewModelObj.voiceAnnunciation.VACFilePath.ToLower() ==
                        filePath.ToLower())
                    {
                        _eventAggregator = personalityPanelViewModel._eventAggregator;
                        _eventAggregator.Publish(new VACModifiedEvent(true));
                    }
                }
            }
        }

        /// <summary>
        /// Decodes each clip's ILBC data from the file currently at VACFile.FilePath into a
        /// temporary folder and returns that folder's path. If the file does not exist, the folder
        /// is still created and returned with nothing written to it.
        /// </summary>
        private string ExtractILBCFiles()
        {
            DirectoryInfo tempDir = null;
            object[] logParams;
            int i;
            Exception ex = null;
            string data = null;
            string[] lines;
            VoiceDataProgramInfo file = null;
            string t = null;
            byte[] vs = null;
            string result;
            List<VoiceDataProgramInfo> audioFiles = null;
            lines = null;
            file = null;
            t = null;
            data = null;
            vs = null;
            try
            {
                tempDir = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\" +
                                            CommonFunctionalities.VATemporaryDir + "\\" + CommonFunctionalities.VAExpandedDirBeforeWrite);
                if (!tempDir.Exists)
                {
                    tempDir.Create();
                }
                if (File.Exists(VACFile.FilePath))
                {

                    audioFiles = new List<VoiceDataProgramInfo>(VACFile.AudioFiles);
                    lines = File.ReadAllLines(VACFile.FilePath);

                    foreach (VoiceDataProgramInfo file_loopVariable in audioFiles)
                    {
                        file = file_loopVariable;
                        var reader = lines;
                        for (i = 0; i < reader.Length; i++)
                        {
                            t  = reader[i];
                            // The first line starting with the clip's name is taken; a clip with
                            // no such line gets no file.
                            if (t.StartsWith(file.Name))
                            {
                                // 12 is the length of "[ILBC_START]". With the start marker at p
                                // and the end marker at q, the data runs from p + 12 for q - p -
                                // 12 characters: p = 7 and q = 23 give start 19 and length 4.
                                int fromIndex = -12 - t.IndexOf("[ILBC_START]");
                                int length = t.IndexOf("[ILBC_END]") + fromIndex;
                                int startIndex = t.IndexOf("[ILBC_START]") + 12;
                                data = t.Substring(startIndex, length);
                                vs = Convert.FromBase64String(data);
                                // Each clip is written under its own name, overwriting any earlier
                                // copy in the folder.
                                File.WriteAllBytes(tempDir + "\\" + file.Name, vs);
                                break;
                            }
                        }
                    }
                }
                // DirectoryInfo.ToString returns the path it was built from, which
                // GenerateConfigFile uses as the clips' source folder.
                result = tempDir.ToString();
            }
            catch (Exception exception)
            {
                ex = exception;
                logParams = new object[3];
                logParams[0] = "ExtractILBCFiles()";
                logParams[1] = exception.Message;
                logParams[2] = exception.StackTrace;
                Logger.Error(Logger.ScreenType.VaLogs, "VAConfigurationViewModel", logParams);
                throw;
            }
            return result;
        }
        #endregion
    }
}
