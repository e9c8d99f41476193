/*
 * Backs one voice-annunciation configuration entry: it loads the clip list named in a
 * configuration file into an observable row collection and lets a view add, replace and delete
 * rows. Added or replacing files go through the same path. Each file's extension, name, size and
 * WAV format are checked, the file is copied into a temporary expanded folder under the accessible
 * path, and a WAV is encoded to ILBC before a row is added or changed. Rejected files are gathered
 * into one translated message box rather than stopping the batch. Deleting renumbers the rows from
 * 1, and any change sets IsEdited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using VoiceAnnunciationUtilities;
using System.IO;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Microsoft.VisualBasic.FileIO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace RPM2_ViewModel
{
    public partial class VACFileInfo : ViewModelBase, IDisposable
    {
        #region Fields

        /// <summary>
        /// Set by the constructor after the clip list loads; nothing here reads it.
        /// </summary>
        bool _isNew;
        int _index;
        string _fileName;
        string _filePath;
        /// <summary>
        /// Set by every add, replace or delete that changes a row, and by the constructor's
        /// isEdited argument.
        /// </summary>
        bool _isEdited;
        /// <summary>
        /// Rows shown in the grid; the duplicate checks and new row indexes are computed from this
        /// collection.
        /// </summary>
        ObservableCollection<VoiceDataProgramInfo> _audioFiles = new ObservableCollection<VoiceDataProgramInfo>();
        /// <summary>
        /// The rows the user has picked; DeleteAudioFiles and ReplaceAudioFiles read it, and
        /// replacing needs exactly one entry.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _selectedAudioFiles = new ObservableCollection<VoiceDataProgramInfo>();

        /// <summary>
        /// Inclusive byte limit for an ILBC file; a length of 0 is also rejected, so accepted files
        /// are 1 to 6144 bytes.
        /// </summary>
        private int MAX_ILBC_SIZE = 6144;
        /// <summary>
        /// Inclusive byte limit for a WAV file before encoding; accepted files are 1 to 61440 bytes
        /// and must also pass ValidateWaveFile.
        /// </summary>
        private int MAX_WAV_SIZE = 61440;

        /// <summary>
        /// Folder recorded as FilePath on every row, both those loaded from the file and those
        /// added later; it is read once when the object is built.
        /// </summary>
        string strAudioDataDirPath = RPM2_Utilities.CommonFunctionalities.DefaultVACPath;
      
        #endregion //Fields

        /// <summary>
        /// FilePath must be assigned before LoadConfigData runs, because the loader reads the
        /// configuration file from that property.
        /// </summary>
        public VACFileInfo(int index, string fileName, string filePath, bool isNew, bool isEdited)
        {
            Index = index;
            FileName = fileName;
            FilePath = filePath;
            // Rows from the file are added before IsEdited is set, so loading itself never leaves
            // the entry marked edited unless the caller passes true.
            LoadConfigData();
            IsNew = isNew;
            IsEdited = isEdited;
        }

        /// <summary>
        /// Leaves FilePath unset and loads no rows; the collections are still created by their
        /// field initialisers.
        /// </summary>
        public VACFileInfo()
        {
        }
        
        #region Public_Methods

        /// <summary>
        /// This method adds audio files for Voice Annunciaton.
        /// </summary>
        public void AddAudioFiles()
        {
            // Stays true and is only the value that duplicate results are compared against.
            bool result = true;
            string strSelectedfiles = "";
            try
            {
                Dictionary<string[], string[]> selectedFileNames = new Dictionary<string[], string[]>();
                // The dialog result maps an array of full paths to the matching array of file
                // names; a null or empty result ends the method without a message.
                selectedFileNames = CommonFunctionalities.OpenDlgFileNames(true, "Supported Audio Files (*.wav;*.ilbc)|*.wav;*.ilbc", "*.WAV");

                if (selectedFileNames != null)
                {
                    if (selectedFileNames.Count > 0)
                    {
                        string[] sourcefilePath = null;
                        // Only the last key is kept, so the method works on one pair of parallel
                        // arrays, where files[i] is the full path of fileNames[i].
                        foreach (string[] selectedFiles in selectedFileNames.Keys)
                        {
                            sourcefilePath = selectedFiles;
                        }
                        string[] files = sourcefilePath;
                        string[] fileNames = selectedFileNames[sourcefilePath];

                        int i = 0;
                        if (!string.IsNullOrEmpty(files[0]))
                        {
                            // Strips the first file name and the trailing separator, e.g.
                            // C:\Clips\HELLO.wav with name HELLO.wav gives C:\Clips.
                            string strSelectedBasePath = files[0].Replace(fileNames[0], "");
                            strSelectedBasePath = strSelectedBasePath.Substring(0, strSelectedBasePath.Length - 1);
                            string sFileName = null;

                            // Each list collects names as ", a, b" so that the leading ", " can be
                            // cut off later when the message is built.
                            string invalidExtentions = "", invalidWavefiles = "", invalidWaveSizeFiles = "", invalidIlbcFiles = "", duplicateFiles = "", invalidFileName = "";
                            string errorMsg = "";

                            // Checks run in order: extension, characters, length, duplicate, then
                            // format and size; a file is listed under the first check it fails
                            // only.
                            for (i = 0; i <= files.Length - 1; i++)
                            {
                                // Files with an unsupported extension are listed and get no
                                // further checks.
                                if (!CommonUtils.ValidateAudioFIleExtention(fileNames[i].ToString()))
                                {
                                    invalidExtentions += ", " + fileNames[i].ToString();
                                }
                                else
                                {
                                    sFileName = System.IO.Path.GetFileNameWithoutExtension(fileNames[i].ToString());
                                    string strExtention = System.IO.Path.GetExtension(fileNames[i].ToString());
                            
                                    // A true result from ValidateInput puts the name in
                                    // strSelectedfiles, which is reported later under the
                                    // InvalidChar message.
                                    if (CommonUtils.ValidateInput(sFileName))
                                    {
                                        strSelectedfiles += ", " + sFileName;
                                    }
                                    else if (sFileName.Length > 16)
                                    {
                                        // Names longer than 16 characters are rejected here,
                                        // whereas ReplaceAudioFiles truncates them instead.
                                        invalidFileName += ", " + sFileName;
                                    }
                                    else
                                    {
                                        // Rows added earlier in this same loop are included, so
                                        // HELLO.wav and HELLO.ilbc picked together give one row
                                        // and one duplicate entry.
                                        bool isDuplicate = IsDuplicateFileExists(sFileName);
                                        if (isDuplicate == result)
                                        {
                                            duplicateFiles += ", " + sFileName;
                                        }
                                        else
                                        {
                                            // Creates the accessible path, its temporary folder
                                            // and the expanded folder in that order, because each
                                            // lies inside the one before it.
                                            DirectoryInfo directory = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath());
                                            if (!directory.Exists)
                                            {
                                                directory.Create();
                                            }

                                            DirectoryInfo solDirTmp = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\" + CommonFunctionalities.VATemporaryDir);
                                            if (!solDirTmp.Exists)
                                            {
                                                solDirTmp.Create();
                                            }

                                            DirectoryInfo solDir = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\" + CommonFunctionalities.VATemporaryDir + "\\" + CommonFunctionalities.VAExpandedDirBeforeWrite);
                                            if (!solDir.Exists)
                                            {
                                                solDir.Create();
                                            }

                                            // The extension test uses ToUpper, so .wav and .WAV
                                            // are both treated as WAV.
                                            if (strExtention.ToUpper() == ".WAV")
                                            {
                                                FileInfo info1 = new FileInfo(files[i]);

                                                // A WAV that fails the format check is skipped
                                                // before its size is read.
                                                if (!ValidateWaveFile(files[i]))
                                                {
                                                    invalidWavefiles += ", " + Path.GetFileName(files[i]);
                                                    continue;
                                                }

                                                // Example: a 61440-byte WAV is accepted, while 61441
                                                // bytes or an empty file goes to
                                                // invalidWaveSizeFiles.
                                                if (info1.Length <= MAX_WAV_SIZE && info1.Length != 0) // 61440
                                                {
                                                    // The copy keeps the original file name, and the
                                                    // encoder then reads that copy from the expanded
                                                    // folder.
                                                    CommonUtils.CopyFilesTo(files[i], solDir.ToString(), fileNames[i]);
                                                    string outputWAVFile = solDir.ToString() + "\\" + fileNames[i];
                                              
                                                    ILBCEncodeDecode coder = new ILBCEncodeDecode();
                                                    string strEncodedFile = null;
                                                    if (!string.IsNullOrEmpty(outputWAVFile))
                                                    {
                                                        // The path returned by Encode becomes the new row; a
                                                        // null or empty result adds nothing and reports
                                                        // nothing.
                                                        strEncodedFile = coder.Encode(outputWAVFile);
                                                    }

                                                    //Copy ILBC files in config file to view it in UI
                                                    if (!string.IsNullOrEmpty(strEncodedFile))
                                                    {
                                                        // Adds the row only if the encoded file exists on
                                                        // disk.
                                                        UpdateConfigFileNames(strEncodedFile);
                                                    }
                                                }
                                                else
                                                {
                                                    invalidWaveSizeFiles += ", " + Path.GetFileName(files[i]);
                                                    continue;
                                                }
                                            }

                                            // An ILBC file is not encoded; after the size check it
                                            // is copied and its copy is added as the row directly.
                                            if (strExtention.ToUpper() == ".ILBC")
                                            {
                                                sFileName = sFileName + strExtention; // Adding the file extention to display in UI.

                                                FileInfo info1 = new FileInfo(files[i]);
                                                // Example: a 6144-byte ILBC is accepted, while 6145
                                                // bytes or 0 bytes goes to invalidIlbcFiles.
                                                if (info1.Length <= MAX_ILBC_SIZE && info1.Length != 0) // 6144
                                                {
                                                    CommonUtils.CopyFilesTo(files[i], solDir.ToString(), fileNames[i]);
                                                    string outputIlbcFile = solDir.ToString() + "\\" + fileNames[i];
                                                    //Copy ILBC files in config file to view it in UI
                                                    UpdateConfigFileNames(outputIlbcFile);
                                                }
                                                else
                                                {
                                                    invalidIlbcFiles += ", " + Path.GetFileName(files[i]);
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The message is built from empty, one category after another, in a
                            // fixed order: extension, characters, WAV format, WAV size, ILBC size,
                            // duplicates and name length.
                            string ErrorCheck = "";
                            errorMsg = ErrorCheck;

                            if (invalidExtentions != ErrorCheck)
                            {
                                // Substring(2) removes the leading ", ", e.g. ", a.mp3, b.txt"
                                // becomes "a.mp3, b.txt"; later categories are joined with ".\n".
                                if (invalidExtentions.StartsWith(","))
                                    invalidExtentions = invalidExtentions.Substring(2, invalidExtentions.Length - 2);

                                if (errorMsg != "")
                                    errorMsg = errorMsg + ".\n";
                                errorMsg = errorMsg + Translate.Translate("InvalidFileExtention").ToString() + invalidExtentions;
                            }

                            if (strSelectedfiles != "")
                            {
                                if (strSelectedfiles.StartsWith(","))
                                    strSelectedfiles = strSelectedfiles.Substring(2, strSelectedfiles.Length - 2);

                                if (errorMsg != "")
                                    errorMsg = errorMsg + ".\n";
                                errorMsg = errorMsg + Translate.Translate("InvalidChar").ToString() + strSelectedfiles;
                            }

                            if (invalidWavefiles != "")
                            {
                                if (invalidWavefiles.StartsWith(","))
                                    invalidWavefiles = invalidWavefiles.Substring(2, invalidWavefiles.Length - 2);

                                if (errorMsg != "")
                                    errorMsg = errorMsg + ".\n";
                                errorMsg = errorMsg + Translate.Translate("InvalidWaveFormat").ToString() + invalidWavefiles;
                            }

                            if (invalidWaveSizeFiles != "")
                            {
                                if (invalidWaveSizeFiles.StartsWith(","))
                                    invalidWaveSizeFiles = invalidWaveSizeFiles.Substring(2, invalidWaveSizeFiles.Length - 2);

                                if (errorMsg != "")
                                    errorMsg = errorMsg + ".\n";
                                errorMsg = errorMsg + Translate.Translate("InvalidWaveSize").ToString() + invalidWaveSizeFiles;
                            }

                            if (invalidIlbcFiles != "")
                            {
                                if (invalidIlbcFiles.StartsWith(","))
                                    invalidIlbcFiles = invalidIlbcFiles.Substring(2, invalidIlbcFiles.Length - 2);

                                if (errorMsg != "")
                                    errorMsg = errorMsg + ".\n";
                                errorMsg = errorMsg + Translate.Translate("InvalidIlbcFile").ToString() + invalidIlbcFiles;
                            }

                            if (duplicateFiles != "")
                            {
                                if (duplicateFiles.StartsWith(","))
                                    duplicateFiles = duplicateFiles.Substring(2, duplicateFiles.Length - 2);

                                if (errorMsg != "")
                                    errorMsg = errorMsg + ".\n";
                                errorMsg = errorMsg + Translate.Translate("ExistFile").ToString() + duplicateFiles;
                            }

                            if (invalidFileName != "")
                            {
                                if (invalidFileName.StartsWith(","))
                                    invalidFileName = invalidFileName.Substring(2, invalidFileName.Length - 2);

                                if (errorMsg != "")
                                    errorMsg = errorMsg + ".\n";
                                errorMsg = errorMsg + Translate.Translate("InvalidFileNameLength").ToString() + invalidFileName;
                            }

                            // A single box lists every rejected file, with the FilevalidationMsg
                            // text at the end; files accepted before or after a rejected one stay
                            // added.
                            if (errorMsg != "")
                            {
                                errorMsg = errorMsg + ".\n" + Translate.Translate("FilevalidationMsg").ToString();
                                RPMMessageBox.Show(errorMsg, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                            }
                        }       
                    }                  
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the batch with its message shown, while rows already added
                // remain in the grid.
                RPMMessageBox.Show(ex.Message, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
            }
        }
              
        /// <summary>
        /// This method deletes audio files from datagrid.
        /// </summary>
        public void DeleteAudioFiles()
        {
            // Does nothing if no rows are selected, so IsEdited is left as it was.
            if (_selectedAudioFiles != null && _selectedAudioFiles.Count > 0)
            {
                foreach (VoiceDataProgramInfo info in _selectedAudioFiles)
                {
                    _audioFiles.Remove(info);
                    // A removed row is disposed only if it implements IDisposable.
                    IDisposable disposable = info as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                // After removal the rows are renumbered, e.g. indexes 1, 2, 3 with row 2 deleted
                // become 1, 2.
                IsEdited = true;
                UpdateIndex();
            }
        }
                    
        /// <summary>
        /// This method replaces the audio file with a new file. This method is enabled only when 1 file is selected from DataGrid.
        /// </summary>
        public void ReplaceAudioFiles()
        {
            bool result = true;
            try
            {
                // With zero rows or more than one row selected, the method returns without opening
                // a dialog or showing a message.
                if (1 == _selectedAudioFiles.Count)
                {
                    Dictionary<string, string> selectedFileNames = new Dictionary<string, string>();
                    // The dialog result maps a full path to a file name; only the last pair is
                    // kept by the loop below.
                    selectedFileNames = CommonFunctionalities.OpenDlgFileName(true, "Supported Audio Files (*.wav;*.ilbc)|*.wav;*.ilbc", "*.WAV");

                    if (selectedFileNames != null)
                    {
                        if (selectedFileNames.Count > 0)
                        {
                            string  sFilePath = null, selectedfile = null;

                            foreach (string files in selectedFileNames.Keys)
                            {
                                selectedfile = files;
                                sFilePath = selectedFileNames[files];
                            }

                            if (!string.IsNullOrEmpty(selectedfile))
                            {
                                // Same base-path derivation as in AddAudioFiles, e.g.
                                // C:\Clips\Beep.wav with name Beep.wav gives C:\Clips.
                                string strSelectedBasePath = selectedfile.Replace(sFilePath, "");
                                strSelectedBasePath = strSelectedBasePath.Substring(0, strSelectedBasePath.Length - 1);

                                string FileExtention = System.IO.Path.GetExtension(sFilePath);
                                // Removes the extension text from the name, e.g. Beep.wav becomes
                                // Beep.
                                string FileNameWithoutExt = sFilePath.Replace(FileExtention, "");
                                // Here a true result from ValidateInput stops the replacement with
                                // an English message, and nothing is copied.
                                if (CommonUtils.ValidateInput(FileNameWithoutExt))
                                {
                                    string str = FileNameWithoutExt + " contains invalid characters.\nPlease select valid Audio File";
                                    RPMMessageBox.Show(str, "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                                    return;
                                }

                                // A long name is not rejected: after the message it is replaced
                                // with the result of TruncateAudioFileNames, and that result is
                                // used for every later step.
                                if (FileNameWithoutExt.Length > 16)
                                {
                                    RPMMessageBox.Show(Translate.Translate("Filenameexceeds16char").ToString(), "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                                    FileNameWithoutExt = CommonUtils.TruncateAudioFileNames(FileNameWithoutExt, strSelectedBasePath);
                                }

                                // The name is checked against every row in the list, compared
                                // case-insensitively.
                                bool isDuplicate = IsDuplicateFileExists(FileNameWithoutExt);
                                // A match is allowed when it is the selected row itself, e.g. a
                                // selected BEEP.ILBC replaced by beep.wav passes, since the names
                                // compare equal without extension and case.
                                if (isDuplicate == result && _selectedAudioFiles[0].Name.Replace(System.IO.Path.GetExtension(_selectedAudioFiles[0].Name), "").ToUpper() != FileNameWithoutExt.ToUpper())
                                {
                                    RPMMessageBox.Show("Filename : " + FileNameWithoutExt + " already exists. Please select different Audio File.", "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK); ;
                                    return;
                                }

                                // Builds the same folder chain as AddAudioFiles, each folder only
                                // if it does not already exist.
                                DirectoryInfo directory = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath());
                                if (!directory.Exists)
                                {
                                    directory.Create();
                                }

                                DirectoryInfo solDirTmp = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\" + CommonFunctionalities.VATemporaryDir);
                                if (!solDirTmp.Exists)
                                {
                                    solDirTmp.Create();
                                }

                                DirectoryInfo solDir = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + "\\" + CommonFunctionalities.VATemporaryDir + "\\" + CommonFunctionalities.VAExpandedDirBeforeWrite);

                                if (!solDir.Exists)
                                {
                                    solDir.Create();
                                }
                                
                                string strExtention = System.IO.Path.GetExtension(selectedfile);

                                // Extensions other than .WAV and .ILBC, in any case, fall through
                                // both branches, so the row is left as it is and no message is
                                // shown.
                                if (strExtention.ToUpper() == ".WAV" )
                                {
                                    FileInfo info1 = new FileInfo(selectedfile);

                                    // A replacing WAV needs a valid format and a length of 1 to 61440 bytes.
                                    if (ValidateWaveFile(selectedfile) && info1.Length <= MAX_WAV_SIZE && info1.Length != 0)
                                    {
                                        CommonUtils.CopyFilesTo(selectedfile, solDir.ToString(), FileNameWithoutExt + strExtention);

                                        string sourceWAVFile = solDir.ToString() + "\\" + FileNameWithoutExt + strExtention;

                                        ILBCEncodeDecode coder = new ILBCEncodeDecode();
                                        string encodedFile = solDir.ToString() + "\\" + FileNameWithoutExt.ToUpper() + ".ILBC";

                                        if (!string.IsNullOrEmpty(sourceWAVFile))
                                        {
                                            // An ILBC from an earlier encode of the same name is
                                            // deleted first, with a 450 pause via Module1.Sleep,
                                            // so the existence check below reflects this encode.
                                            if (File.Exists(encodedFile))
                                            {
                                                File.Delete(encodedFile);
                                                Module1.Sleep(450);
                                            }
                                            encodedFile = coder.Encode(sourceWAVFile);
                                        }
                                        // The encoder's return value is overwritten; success is
                                        // judged only by whether NAME.ILBC, with the name in upper
                                        // case, now exists in the expanded folder.
                                        encodedFile = solDir.ToString() + "\\" + FileNameWithoutExt.ToUpper() + ".ILBC";
                                        if (File.Exists(encodedFile))
                                        {
                                            // Only the row equal to the selected one is changed:
                                            // its name becomes the ILBC file name, FilePath the
                                            // folder the user chose, and IlbcSourceFilePath the
                                            // expanded folder.
                                            foreach (VoiceDataProgramInfo selectedRow in _audioFiles)
                                            {
                                                if (selectedRow == _selectedAudioFiles[0])
                                                {
                                                    selectedRow.Name = System.IO.Path.GetFileName(encodedFile);
                                                    selectedRow.FilePath = strSelectedBasePath;
                                                    selectedRow.IlbcSourceFilePath = solDir.ToString();
                                                    IsEdited = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        RPMMessageBox.Show(Translate.Translate("InvalidWAVformat").ToString(), "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                                        return;
                                    }
                                }

                                else if (strExtention.ToUpper() == ".ILBC")
                                {
                                    FileInfo info1 = new FileInfo(selectedfile);

                                    // Uses the same 1 to 6144 byte range as AddAudioFiles; the
                                    // copy keeps the name's case, but the row name is taken from
                                    // an upper-cased path.
                                    if (info1.Length <= MAX_ILBC_SIZE && info1.Length != 0) // 6144
                                    {
                                        CommonUtils.CopyFilesTo(selectedfile, solDir.ToString(), FileNameWithoutExt + strExtention);
                                        string outputIlbcFile = solDir.ToString() + "\\" + (FileNameWithoutExt + strExtention).ToUpper();
                                        foreach (VoiceDataProgramInfo selectedRow in _audioFiles)
                                        {
                                            if (selectedRow == _selectedAudioFiles[0])
                                            {
                                                selectedRow.Name = System.IO.Path.GetFileName(outputIlbcFile);
                                                selectedRow.FilePath = strSelectedBasePath;
                                                selectedRow.IlbcSourceFilePath = solDir.ToString();
                                                IsEdited = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A rejected ILBC shows the same InvalidWAVformat message
                                        // as the WAV branch.
                                        RPMMessageBox.Show(Translate.Translate("InvalidWAVformat").ToString(), "Radio Personality Manager 2", System.Windows.MessageBoxButton.OK);
                                        return;
                                    }
                                }
                            }         
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown, and whatever copy or row change happened before it is
                // kept.
                RPMMessageBox.Show(ex.Message);

            }

        }     

        #endregion  //Public_Methods

        #region Properties
        /// <summary>
        /// These properties are plain field wrappers and raise no change notification when set.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
            }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Set to true by every successful add, replace or delete; no code here resets it to false.
        /// </summary>
        public bool IsEdited
        {
            get { return _isEdited; }
            set { _isEdited = value; }
        }

        /// <summary>
        /// A collection of Audio Files to be loaded to the Data Grid.
        /// </summary>
        public ObservableCollection<VoiceDataProgramInfo> AudioFiles
        {
            // Assigning a new collection swaps the one that every method here reads and changes,
            // since they all use the backing field.
            get { return _audioFiles; }
            set { _audioFiles = value; }
        }
       
        /// <summary>
        /// A collection of Selected Audio Files from the Data Grid.
        /// </summary>
        public ObservableCollection<VoiceDataProgramInfo> SelectedAudioFiles
        {
            // There is no setter, so the same instance stays in place and the selection changes
            // only through its contents.
            get { return _selectedAudioFiles; }
        }

        #endregion //Properties   

        #region Private_Methods

        /// <summary>
        /// This method checks for duplicates while adding multiple files.
        /// </summary>
        /// <param name="string fileName"></param>
        private bool IsDuplicateFileExists(string fileName)
        {
            int i = 0;
            bool IsDuplicateExists = false;
            // Stops at the first match, so the result is true if any row matches.
            for (i = 0; i < _audioFiles.Count; i++)
            {
                // The ".ILBC" strip is case-sensitive; rows added here have upper-cased names,
                // e.g. HELLO.ILBC becomes HELLO, which is then compared with fileName ignoring
                // case.
                string audioFileName = _audioFiles[i].Name.Replace(".ILBC","");
                if (fileName.ToUpper() == audioFileName.ToUpper())
                {
                    IsDuplicateExists = true;
                    break;
                }
            }
            return IsDuplicateExists;
        }

        /// <summary>
        /// This method checks for duplicates while replacing single file.
        /// </summary>
        /// <param name="string fileName, string filePath"></param>
        private bool IsDuplicateFileExists(string fileName, string filePath)
        {
            int i = 0;
            bool IsDuplicateExists = false;
            // Returns false when no row has the given FilePath; otherwise the first row with that
            // path triggers the name check over all rows.
            for (i = 0; i < _audioFiles.Count; i++)
            {
                string audioFilePath = _audioFiles[i].FilePath;
                if (filePath.ToUpper() == audioFilePath.ToUpper())
                {
                    IsDuplicateExists = this.IsDuplicateFileExists(fileName);
                    break;  
                }
            }
            return IsDuplicateExists;
        }

        /// <summary>
        /// This method validates the Wav file.
        /// </summary>
        /// <param name="strFile"></param>
        private bool ValidateWaveFile(string strFile)
        {
            bool result = false;

            // Any exception from the validator gives false, so an unreadable file counts as an
            // invalid WAV.
            try
            {
                result = new WaveFileValidator().ValidateWave(strFile);
            }
            catch (Exception)
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Lists the clips the configuration file at FilePath names in its AUDIOFILES_START
        /// section (index#name), with the audio data folder as their folder. A file not yet
        /// written lists none.
        /// </summary>
        private void LoadConfigData()
        {
            Dictionary<string, string> clips;
            // A missing file or a file without that section leaves the list empty, which is what a
            // new entry relies on.
            if (File.Exists(FilePath) && new FileParser(FilePath).Sections.TryGetValue("AUDIOFILES_START", out clips))
            {
                foreach (KeyValuePair<string, string> clip in clips)
                {
                    // Indexes are taken from the file as they are, with no renumbering; a key that
                    // is not a number makes Convert.ToInt32 throw out of the constructor.
                    _audioFiles.Add(new VoiceDataProgramInfo { Index = Convert.ToInt32(clip.Key), Name = clip.Value, FilePath = strAudioDataDirPath });
                }
            }
        }

        /// <summary>
        /// This method updates the config file with the details of the audio files. 
        /// </summary>
        /// <param name="ilbcFileName"></param>
        private void UpdateConfigFileNames(string ilbcFileName)
        {
            VoiceDataProgramInfo vdpi;
            vdpi = new VoiceDataProgramInfo();

            // Adds nothing when the file does not exist, e.g. when encoding produced no output.
            if (File.Exists(ilbcFileName))
            {
                vdpi.Index = (_audioFiles.Count + 1);

                // New rows are numbered count + 1 and named in upper case, e.g. C:\T\E\hello.ilbc
                // becomes HELLO.ILBC when two rows already exist, with index 3.
                vdpi.Name = System.IO.Path.GetFileName(ilbcFileName.ToUpper());
                vdpi.FilePath = strAudioDataDirPath;
                
                string strFileName = System.IO.Path.GetFileName(ilbcFileName);
                // Removes "\" plus the file name, so C:\T\E\HELLO.ILBC gives C:\T\E as the folder
                // where the clip's ILBC data is stored.
                string sourcefilepath = ilbcFileName.Replace("\\" + strFileName, "");

                vdpi.IlbcSourceFilePath = sourcefilepath;
                _audioFiles.Add(vdpi);
                IsEdited = true;
            }
        }

        //Copy of VM's BeNextindexToVAdataGridRows
        /// <summary>
        /// This method updates the index for the Data Grid.
        /// </summary>
        private void UpdateIndex()
        {
            // Numbers rows 1, 2, 3 in collection order; an empty or null collection is left as it
            // is.
            if (_audioFiles != null && _audioFiles.Count > 0)
            {
                int i = 1;
                foreach (VoiceDataProgramInfo info in _audioFiles)
                {
                    info.Index = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// Gives the current Windows user full control of the given file.
        /// </summary>
        private void SetPermission(string fileName)
        {
            var path = fileName;
            var fInfo = new FileInfo(path); // wraps our file

            // The new security object holds only the one allow rule added below, keyed by the
            // user's name in upper case, and that object is applied to the file.
            var security = new FileSecurity();


            // user current identity
            WindowsIdentity ident1 = WindowsIdentity.GetCurrent();
            // Add the FileSystemAccessRule to the security settings. 
            security.AddAccessRule(new FileSystemAccessRule(ident1.Name.ToUpper(), FileSystemRights.FullControl, AccessControlType.Allow));
            // Set the new access settings.
            fInfo.SetAccessControl(security);
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Dispose(true) calls this; it releases nothing.
        /// </summary>
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Releases only when disposing is true; a false call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Sealed, so derived classes can only hook in through Dispose(bool); finalization is
        /// suppressed after the release.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
