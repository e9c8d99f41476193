/*
 * Backs the voice annunciation management screen. One tab opens a VAC file from disk, unpacks its
 * clips beside it and builds a queue of files to program into a serial radio. The other tab lists
 * the clips on the radio for extracting to disk or deleting. Radio state comes from the
 * ConnectionManager singleton. Results arrive as radio events, subscribed in the constructors and
 * removed in Dispose, and their handlers marshal list changes and dialogs onto the WPF dispatcher.
 * Programming must call CreateAudioConfigMapFile before UpdateAudioFilesListToProgram, because the
 * second only adds to a queue that the first starts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using RPM2_RadioOperations;
using RPM2_Utilities;
using VoiceAnnunciation;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    public partial class VAManagementViewModel : ViewModelBase, IDisposable
    {
        #region Class Members

        private ObservableCollection<VoiceDataProgramInfo> _audioFiles;
        /// <summary>
        /// Serial radios bound in the ConnectionManager, rebound on every refresh. The entry at
        /// _selectedIndex is the radio whose clips RadioAudioInfoList shows.
        /// </summary>
        private ObservableCollection<Connection> _conList;
        private bool _isAllManageAudioEnabled;
        private bool _isAllProgramAudioEnabled;
        /// <summary>
        /// Set to true for the length of the bulk check and uncheck loops, so the per-item
        /// AudioFileChecked, AudioFileUnChecked, ManageAudioFileChecked and
        /// ManageAudioFileUnChecked handlers return at once instead of recomputing the tri-state
        /// header box for every item.
        /// </summary>
        private bool _isTempFlagAudioAll;
        /// <summary>
        /// Index into _conList of the radio picked in VAConSelectionChanged. Initialize resets it
        /// to 0, so a full refresh falls back to the first radio.
        /// </summary>
        private int _selectedIndex;
        private bool _isExtractAndSaveEnabled;
        private readonly IDockAwareWindowManagers _windowManager;
        /// <summary>
        /// Name of the VAC configuration file reported by the selected radio. It is empty when the
        /// radio has none, and the extract buttons and the manage header checkbox are disabled in
        /// that case.
        /// </summary>
        private string _vacFileinRadio;
        /// <summary>
        /// Queue of full paths for one programming run. The temp map file goes in first,
        /// uppercased, and checked clips that fit in flash follow it.
        /// </summary>
        private List<string> _programmableFiles;
        /// <summary>
        /// Free flash bytes last reported by the programming engine. UpdateAudioFilesListToProgram
        /// draws it down as it queues files, and it never drops below zero.
        /// </summary>
        private uint _availbleFlashSizeToProgram;
        /// <summary>
        /// Folder made by CreateAudioConfigMapFile for the generated map file. The remove, failure
        /// and refresh handlers delete it.
        /// </summary>
        private string _tempFolder;
        private string _defaultAudioConfigPath;
        /// <summary>
        /// Name and folder of the configuration file the engine extracted from the radio. They are
        /// read by CheckExistsinConfigFile, which deletes that folder afterwards.
        /// </summary>
        private string _audioConfigFileNameInRadio;
        private string _audioConfigFileNameInRadioPath;
        private string _activeConnectionName;
        /// <summary>
        /// Caption for the next dialog. It is set by the event handlers before they call
        /// ShowDeleteConfirmDialog, which copies it into DisplayName.
        /// </summary>
        private string _title;
        /// <summary>
        /// Hex text of the four checksum bytes read from the last configuration file parsed by
        /// PrepareAudioFileListFromConfig.
        /// </summary>
        private string _strDownloadedConfigFileCRC;
        /// <summary>
        /// Gate for the programming-complete dialog. ProgramAudio sets it and Dispose clears it, so
        /// a completion event that arrives without a programming run started here shows no dialog.
        /// </summary>
        private bool _isActiveWin;

        public VAManagementViewModel(IDockAwareWindowManagers windowManager)
        {
            // Initialize and SubscribeEvents run before the window manager is stored, so nothing
            // on those paths can show a dialog.
            Initialize();
            SubscribeEvents();
            _windowManager = windowManager;
        }

        //default for design view support
        public VAManagementViewModel()
        {
            // Leaves _windowManager unset, while ShowDeleteConfirmDialog,
            // DisplayDeleteConfirmDialog and the RPMMessageBox calls that take the manager all
            // pass or dereference it.
            Initialize();
            SubscribeEvents();
        }

        /// <summary>
        /// Resets all view state and rebinds the radio list. It runs on construction and again from
        /// RefreshRadioInfo after the radio info has been reloaded.
        /// </summary>
        private void Initialize()
        {
            DisplayName = "Voice Annunciation Management";
            // The header checkbox fields are written directly, so no change notice is raised for
            // them here.
            _isAllManageAudioChecked = false;
            _isAllProgramAudioChecked = false;
            _availbleFlashSizeToProgram = 0;
            _programmableFiles = new List<string>();
            _selectedIndex = 0;
            _tempFolder = string.Empty;
            _activeConnectionName = string.Empty;
            string vacDir = CommonFunctionalities.DefaultVACPath;
            _defaultAudioConfigPath = vacDir;
            // Points the ConnectionManager at the default VAC folder, so that later radio
            // operations read and write there.
            ConnectionManager.GetConnectionManager().AudioConfigPath = _defaultAudioConfigPath;
            _audioConfigFileNameInRadio = string.Empty;
            _audioConfigFileNameInRadioPath = string.Empty;
            _title = string.Empty;
            // Goes through the setter, so an empty name also clears the manage header checkbox and
            // re-raises the extract-enabled properties.
            VACFileinRadio = string.Empty;
            _strDownloadedConfigFileCRC = string.Empty;
            _programmableFiles.Clear();
            EnableView = true;
            // The collection is created only once and cleared afterwards, so a view bound to the
            // existing instance stays bound across refreshes.
            if (_radioAudioInfoList == null)
            {
                _radioAudioInfoList = new ObservableCollection<RadioAudioInfomation>();
            }
            RadioAudioInfoList.Clear();
            if (_conList != null)
            {
                _conList.Clear();
            }
            // _conList is reassigned through the field, so ConnectionList is raised by hand at the
            // end of this method.
            _conList = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.ELECTRIC_SERIAL);
            if ((_conList != null) && (_conList.Count > 0))
            {
                Connection con = _conList[0];
                // The first radio becomes the active one; VAConSelectionChanged compares against
                // this serial number to skip reselecting it.
                _activeConnectionName = con.RadioSerialNumber;
            }
            
            ToggleProgramButtonState();
            RaisePropertyChanged("ConnectionList");
        }

        /// <summary>
        /// The outcome depends only on the connections and on the program header checkbox. With no
        /// radio the program button is disabled. With a radio, false disables it, while true and
        /// the indeterminate null both enable it. For example, one radio plus one clip of three
        /// checked gives null, so the button is enabled.
        /// </summary>
        private void ToggleProgramButtonState()
        {
            if (IsProgramButtonEnabled == true)
            {
                if ((_conList == null) || (_conList.Count <= 0))
                {
                    IsProgramButtonEnabled = false;
                }
            }
            if ((_conList != null) && (_conList.Count > 0))
            {
                if (IsAllProgramAudioChecked == false)
                {
                    IsProgramButtonEnabled = false;
                }
                else if (IsAllProgramAudioChecked == true)
                {
                    IsProgramButtonEnabled = true;
                }
                else
                {
                    IsProgramButtonEnabled = true;
                }
            }
            else
            {
                IsProgramButtonEnabled = false;
            }
        }
        #endregion

        #region Event Subscriber
        /// <summary>
        /// Dispatcher.Invoke runs DelegateMethod on the UI thread and waits for it. WPF raises an
        /// error when a bound ObservableCollection such as RadioAudioInfoList is changed from
        /// another thread.
        /// </summary>
        private void FillRadioAudioInfo(Connection con)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<Connection>(DelegateMethod), con);
        }

        /// <summary>
        /// Serves both RadioRemoved and RadioDataModified. A non-null sender is the programming
        /// engine, and only its free flash size is taken. A null sender triggers a full reload
        /// through RefreshRadioInfo. In both cases the clip list is then rebuilt for the radio at
        /// _selectedIndex.
        /// </summary>
        void VAM_RefreshRadioList_RefreshRadioList(object sender, object radioType)
        {
            try
            {
                if (sender != null)
                {
                    VAProgrammingEngine VADLE = (VAProgrammingEngine)sender;
                    _availbleFlashSizeToProgram = Convert.ToUInt32(VADLE.AvailableFlashSizeToProgram);
                }
                else
                {
                    // RefreshRadioInfo calls Initialize, which resets _selectedIndex to 0, so the
                    // clips filled below come from the first radio.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, RefreshRadioInfo);
                }
                _conList = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.ELECTRIC_SERIAL);
                if ((_conList != null) && (_conList.Count > 0))
                {
                    // This relies on _selectedIndex still being in range of the rebound list.
                    Connection con = _conList[_selectedIndex];
                    FillRadioAudioInfo(con);
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "VAM_RefreshRadioList_RefreshRadioList()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Runs when the radio reports a configuration file to remove. Every branch deletes the
        /// temp map folder. A full reload of the radio info follows only when the VAC chosen for
        /// programming has the same name as the one on the radio.
        /// </summary>
        void VAM_RemoveOldConfigFile(object sender, object radioType)
        {
            try
            {
                // This compares the selected VAC file name as stored, which OpenVAC sets from
                // Path.GetFileName, against the name reported by the radio.
                if (_selectedVACFile.FileName == _vacFileinRadio)
                {
                    if (!string.IsNullOrEmpty(_tempFolder))
                    {
                        CommonUtils.DeleteFolderWithFiles(_tempFolder);
                    }
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, RefreshRadioInfo);
                }
                else if (string.IsNullOrEmpty(_vacFileinRadio))
                {
                    if (!string.IsNullOrEmpty(_tempFolder))
                    {
                        CommonUtils.DeleteFolderWithFiles(_tempFolder);
                    }
                    return;
                }
                else
                {
                    int connIndex = _selectedIndex;
                    List<string> filesToRemove = new List<string>();
                    filesToRemove.Add(_vacFileinRadio);
                    if (!string.IsNullOrEmpty(_tempFolder))
                    {
                        CommonUtils.DeleteFolderWithFiles(_tempFolder);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "VAM_RemoveOldConfigFile()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Takes the name and folder of the configuration file the engine pulled from the radio,
        /// then marks which listed clips that file references.
        /// </summary>
        void VAM_ExtractedConfigFileRadio(object sender, object radioType)
        {
            if (sender != null)
            {
                VAProgrammingEngine VADLE = (VAProgrammingEngine)sender;                
                _audioConfigFileNameInRadio = VADLE.AudioConfigFileNameInRadio;
                _audioConfigFileNameInRadioPath = VADLE.AudioConfigFileNameInRadioPath;
                // The field is passed by ref, so CheckExistsinConfigFile works on the live bound
                // collection.
                CheckExistsinConfigFile(ref _radioAudioInfoList);
            }
        }

        /// <summary>
        /// After an extract-and-save, rebuilds the VAC file in the engine's audio folder from the
        /// extracted configuration file and the clips beside it, then tells the user where the
        /// files went.
        /// </summary>
        void VAM_ExtractSaveConfigFileRadio(object sender, object radioType)
        {
            try
            {
                if (sender != null)
                {
                    VAProgrammingEngine VADLE = (VAProgrammingEngine)sender;                    
                    _title = "File(s) Saved";
                    string vacDir = VADLE.AudioConfigPath;
                    string msg = "Audio File(s) successfully extracted at \n" + vacDir;
                    Dictionary<string, string> mapFileList = new Dictionary<string, string>();
                    // The folder and the name are joined with no separator added, so the engine's
                    // AudioConfigPath is used exactly as given.
                    mapFileList = PrepareAudioFileListFromConfig(vacDir + _vacFileinRadio);
                    // With no map entries the extracted configuration file is left as it is.
                    if (mapFileList.Count > 0)
                    {
                        PrepareAudioConfigFile(vacDir + _vacFileinRadio, mapFileList);
                    }
                    EnableView = true;
                    // The dialog must be created on the UI thread, and the handler waits until the
                    // user closes it.
                    System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, () => DelegateShowDialog(msg));
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "VAM_ExtractSaveConfigFileRadio()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Shows an information dialog with the current _title and no Yes/No choice.
        /// </summary>
        public void DelegateShowDialog(string msg)
        {
            ShowDeleteConfirmDialog(msg, false);
        }

        /// <summary>
        /// Reports a finished programming run. The file name comes from the engine, or from the
        /// radio's known VAC name when the engine gives none. The dialog appears only while
        /// _isActiveWin is set.
        /// </summary>
        void VAM_ProgramCompleted(object sender, object radioType)
        {
            try
            {
                if (sender != null)
                {
                    VAProgrammingEngine VADLE = (VAProgrammingEngine)sender;
                    string filename = VADLE.AudioConfigFileNameInRadio;
                    _title = "File(s) Programmed";
                    if (string.IsNullOrEmpty(filename))
                    {
                        filename = VACFileinRadio;
                    }
                    string msg = " Audio File(s) (" + filename + ") successfully Programmed to radio.";
                    // The view is re-enabled whether or not the dialog appears, which undoes
                    // EnableView = false in ProgramAudio.
                    EnableView = true;
                    if (_isActiveWin)
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, () => DelegateShowDialog(msg));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "VAM_ProgramCompleted()", e.Message, e.StackTrace });
                throw;
            }
        }
        /// <summary>
        /// Lists the clips on the radio (configuration files left out, sorted as the radio
        /// operations screen lists them) and notes its configuration file name.
        /// </summary>
        private void DelegateMethod(Connection con)
        {
            RadioAudioInfoList.Clear();
            VACFileinRadio = con.AudioFileName;
            if (con.AudioFiles != null)
            {
                // Sorts the connection's own array in place, so the connection keeps the sorted
                // order too.
                Array.Sort(con.AudioFiles);
                // The match is case-insensitive and on a substring, so any name containing .vac in
                // any case is kept out of the clip list.
                foreach (string audio in con.AudioFiles.Where(a => !a.ToUpper().Contains(".VAC")))
                {
                    RadioAudioInfoList.Add(new RadioAudioInfomation { AudioFileName = audio });
                }
            }
            // The program button depends on the radio list, so it is re-evaluated after the clips
            // change.
            ToggleProgramButtonState();
        }

        /// <summary>A failed radio action drops the temp folder and gives the view back.</summary>
        void VAM_RadioActionFailed(object sender, object radioType)
        {
            if (!string.IsNullOrEmpty(_tempFolder))
            {
                CommonUtils.DeleteFolderWithFiles(_tempFolder);
            }
            EnableView = true;
        }

        /// <summary>
        /// Turns the config file extracted from the radio into a VAC file at the same path: its
        /// index map lists the clips, whose data are the audio files extracted beside it.
        /// </summary>
        private void PrepareAudioConfigFile(string configFile, Dictionary<string, string> fileList)
        {
            // Hands the work to the shared implementation on RadioOperationViewModel.
            RadioOperationViewModel.PrepareAudioConfigFile(configFile, fileList);
        }
        #endregion Event Subscriber

        #region

        /// <summary>
        /// Shows a modal confirmation through the window manager and returns the user's answer once
        /// the dialog closes. bShowYesNo both picks the dialog's button set and shows the "do not
        /// ask again" style checkbox.
        /// </summary>
        private MessageBoxResult ShowDeleteConfirmDialog(string showMsg, bool bShowYesNo)
        {
            var confirmDialog = new DeleteConfirmWindowViewModel(bShowYesNo);
            confirmDialog.ShowMessage = showMsg;
            confirmDialog.DisplayName = _title;
            confirmDialog.DeleteCheckboxVisibility = bShowYesNo ? Visibility.Visible : Visibility.Collapsed;
            Dictionary<string, object> opts = new Dictionary<string, object>();
            opts.Add("ShowInTaskbar", false);
            _windowManager.ShowDialog(confirmDialog, null, opts);
            return confirmDialog.Result;
        }

        /// <summary>
        /// Returns the whole dialog view model instead of just the answer, so the callers can read
        /// both Result and the DeleteCheckBox state to stop further prompts.
        /// </summary>
        private DeleteConfirmWindowViewModel DisplayDeleteConfirmDialog(string showMsg)
        {
            var confirmDialog = new DeleteConfirmWindowViewModel();
            confirmDialog.ShowMessage = showMsg;
            confirmDialog.DisplayName = _title;
            confirmDialog.DeleteCheckboxVisibility = Visibility.Visible;
            Dictionary<string, object> opts = new Dictionary<string, object>();
            
            opts.Add("ShowInTaskbar", false);
            _windowManager.ShowDialog(confirmDialog, null, opts);
            return confirmDialog;
        }

        /// <summary>
        /// Full reload. It restores the default VAC folder on the manager, has the manager re-read
        /// VA info from the serial radios, and then rebuilds all view state in Initialize.
        /// </summary>
        private void RefreshRadioInfo()
        {
            ConnectionManager.GetConnectionManager().AudioConfigPath = CommonFunctionalities.DefaultVACPath;
            ConnectionManager.GetConnectionManager().GetVARadioInfo(RadioConnType.ELECTRIC_SERIAL);
            Initialize();
        }

        /// <summary>
        /// Wires each radio event to its handler. RadioRemoved comes from the manager and the rest
        /// from its UsbRadio. RadioRemoved and RadioDataModified share one handler.
        /// </summary>
        private void SubscribeEvents()
        {
            ConnectionManager.GetConnectionManager().RadioRemoved += new RadioActionDelegate(VAM_RefreshRadioList_RefreshRadioList);
            var radioConnection = ConnectionManager.GetConnectionManager().UsbRadio;
            radioConnection.RadioDataModified += new RadioDataChangedDelegate(VAM_RefreshRadioList_RefreshRadioList);
            radioConnection.RemoveConfigFile += new RadioDataChangedDelegate(VAM_RemoveOldConfigFile);
            radioConnection.RadioConfigFileExtracted += new RadioDataChangedDelegate(VAM_ExtractedConfigFileRadio);
            radioConnection.RadioConfigFileExtractedSaved += new RadioDataChangedDelegate(VAM_ExtractSaveConfigFileRadio);
            radioConnection.RadioProgramCompleted += new RadioDataChangedDelegate(VAM_ProgramCompleted);
            radioConnection.RadioOperationFailed += new RadioDataChangedDelegate(VAM_RadioActionFailed);
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when they share
        /// target and method, so these calls detach exactly what SubscribeEvents attached.
        /// </summary>
        private void UnSubscribeEvents()
        {
            ConnectionManager.GetConnectionManager().RadioRemoved -= new RadioActionDelegate(VAM_RefreshRadioList_RefreshRadioList);
            var radioConnection = ConnectionManager.GetConnectionManager().UsbRadio;
            radioConnection.RadioDataModified -= new RadioDataChangedDelegate(VAM_RefreshRadioList_RefreshRadioList);
            radioConnection.RemoveConfigFile -= new RadioDataChangedDelegate(VAM_RemoveOldConfigFile);
            radioConnection.RadioConfigFileExtracted -= new RadioDataChangedDelegate(VAM_ExtractedConfigFileRadio);
            radioConnection.RadioConfigFileExtractedSaved -= new RadioDataChangedDelegate(VAM_ExtractSaveConfigFileRadio);
            radioConnection.RadioProgramCompleted -= new RadioDataChangedDelegate(VAM_ProgramCompleted);
            radioConnection.RadioOperationFailed -= new RadioDataChangedDelegate(VAM_RadioActionFailed);
        }

        /// <summary>
        /// Builds the list of clip names to extract. When isChecked is true only clips marked
        /// ExistsInConfig are taken. A clip with no file of the same name in the default folder is
        /// added at once, and one that would be overwritten is added only if the user answers Yes.
        /// </summary>
        private void CheckForDownloadFilesExistence(ref List<string> filestoDownload, bool isChecked)
        {
            try
            {
                if (string.IsNullOrEmpty(_defaultAudioConfigPath))
                {
                    // An empty path falls back to the default VAC folder before any file names are
                    // built from it.
                    _defaultAudioConfigPath = CommonFunctionalities.DefaultVACPath;
                }
                string tmpfilepath = string.Empty;
                MessageBoxResult result = MessageBoxResult.No;
                bool promptData = true;
                DeleteConfirmWindowViewModel confirmDialog = null;
                foreach (RadioAudioInfomation config in RadioAudioInfoList)
                {
                    if (isChecked && !config.ExistsInConfig)
                    {
                        continue;
                    }
                    string fileName = config.AudioFileName;
                    // Clips are stored on disk with an .ILBC extension, while VAC entries keep
                    // their own name. Only the disk check uses the extension; the name added to
                    // the list is the bare AudioFileName.
                    if (!fileName.ToUpper().Contains(".VAC"))
                    {
                        fileName = config.AudioFileName + ".ILBC";
                    }
                    tmpfilepath = _defaultAudioConfigPath + "\\" + fileName;
                    if (File.Exists(tmpfilepath))
                    {
                        string msg = "Extracting creates or overwrites audio or config files in the path: " + _defaultAudioConfigPath + "\n\nDo you want to overwrite " + fileName + "?";
                        // The first collision always prompts. When the user ticks the dialog's
                        // checkbox, promptData turns false and every later collision reuses that
                        // same dialog's answer. For example, with three clips already on disk,
                        // ticking the box and choosing Yes once queues all three.
                        if (promptData)
                        {
                            confirmDialog = DisplayDeleteConfirmDialog(msg);
                        }
                        promptData = (!confirmDialog.DeleteCheckBox) ? promptData : false;
                        if (confirmDialog.Result == MessageBoxResult.Yes)
                        {
                            filestoDownload.Add(config.AudioFileName);
                        }
                    }
                    else
                    {
                        filestoDownload.Add(config.AudioFileName);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "CheckForDownloadFilesExistence()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Formats a folder path for a message box by packing its backslash-separated parts into
        /// lines of at most 70 characters, with each part ending in a backslash. The result starts
        /// with a newline. For example, C:\Data\Audio becomes a newline followed by C:\Data\Audio\.
        /// </summary>
        private string splitPathToMultiLine(string strAudioDataDirPath)
        {
            try
            {
                string[] lines = strAudioDataDirPath.Split('\\');
                // Room for at most three lines.
                string[] line = new string[3];
                int i = 0, j = 0;
                while (j < lines.Length)
                {
                    // Concatenating with a null entry yields just the other text, so the first
                    // part on an empty line needs no special case.
                    if (((line[i] + lines[j]) + "\\").Length > 70)
                    {
                        i++;
                        // When the part does not fit, the line index moves on and j is stepped
                        // back, so the same part is tried again at the start of the next line.
                        j--;
                    }
                    else
                    {
                        line[i] = (line[i] + lines[j]) + "\\";
                    }
                    j++;
                }
                strAudioDataDirPath = "";
                int k = 0;
                // Stops at the first unused slot, so unfilled lines add nothing.
                while ((k < line.Length) && (line[k] != null))
                {
                    strAudioDataDirPath = strAudioDataDirPath + "\n" + line[k];
                    k++;
                }
                return strAudioDataDirPath;
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "splitPathToMultiLine()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Returns the file length in bytes cast to int, or 0 when the file does not exist.
        /// </summary>
        private int GetAudioConfigFileSize(string audioConfigFileName)
        {
            int ileSize = 0;
            FileInfo fileInfo = new FileInfo(audioConfigFileName);
            if (fileInfo.Exists)
            {
                ileSize = (int)fileInfo.Length;
            }
            return ileSize;
        }

        /// <summary>
        /// Marks each non-VAC clip in AudioFiles as referenced or not by the configuration file
        /// extracted from the radio, then deletes the extraction folder. Nothing runs unless a
        /// configuration file name is known.
        /// </summary>
        private void CheckExistsinConfigFile(ref ObservableCollection<RadioAudioInfomation> AudioFiles)
        {
            string tmpFileList = null;
            try
            {
                if ((AudioFiles != null) && !string.IsNullOrEmpty(_audioConfigFileNameInRadio))
                {
                    tmpFileList = string.Empty;
                    bool isConfigAvailable = false;
                    Dictionary<string, string> mapfileList = new Dictionary<string, string>();
                    if (!string.IsNullOrEmpty(_audioConfigFileNameInRadio))
                    {
                        tmpFileList = _audioConfigFileNameInRadioPath + "\\" + _audioConfigFileNameInRadio;
                        // If the extracted file is missing, isConfigAvailable stays false and
                        // ExistsInConfig keeps its old value on every clip.
                        if (File.Exists(tmpFileList))
                        {
                            mapfileList = PrepareAudioFileListFromConfig(tmpFileList);
                            isConfigAvailable = true;
                        }
                    }
                    tmpFileList = "";
                    foreach (RadioAudioInfomation rData in AudioFiles)
                    {
                        if (rData.AudioFileName.ToUpper().Contains(".VAC"))
                        {
                            continue;
                        }
                        if (isConfigAvailable)
                        {
                            bool existsvalue = false;
                            string fileName = null;
                            foreach (KeyValuePair<string, string> fileConfig in mapfileList)
                            {
                                // Map values are file names. A value such as Hello.ilbc is reduced
                                // to Hello and matched against the clip name without regard to
                                // case, so a clip named HELLO counts as present.
                                fileName = Path.GetFileNameWithoutExtension(fileConfig.Value);
                                if (rData.AudioFileName.ToUpper().Equals(fileName.ToUpper()))
                                {
                                    existsvalue = true;
                                    break;
                                }
                            }

                            rData.ExistsInConfig = existsvalue ? true : false;
                        }
                    }
                    // The extraction folder is deleted even when the configuration file was not
                    // found in it.
                    CommonUtils.DeleteFolderWithFiles(_audioConfigFileNameInRadioPath);
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "CheckExistsinCofigFile()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Parses a configuration map file into an index-to-file-name dictionary. The file must
        /// hold at least 20 bytes. Bytes 16 to 19 are kept as hex in _strDownloadedConfigFileCRC,
        /// and the rest, from byte 20, is read as ASCII text. A missing file gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> PrepareAudioFileListFromConfig(string strAudioConfigmapFile)
        {
            Dictionary<string, string> configfiles = new Dictionary<string, string>();
            try
            {
                if (File.Exists(strAudioConfigmapFile))
                {
                    string configdata = "";
                    string[] contents = new string[0];
                    FileStream fsSource = new FileStream(strAudioConfigmapFile, FileMode.Open);
                    if (fsSource != null)
                    {
                        byte[] audioData;
                        int filesize = (int)fsSource.Length;
                        byte[] data = new byte[filesize];
                        // A single Read call is expected to fill the whole buffer with the file's
                        // contents.
                        fsSource.Read(data, 0, filesize);
                        audioData = new byte[filesize - 20];
                        byte[] crcTemp = new byte[4];
                        Buffer.BlockCopy(data, 16, crcTemp, 0, 4);
                        _strDownloadedConfigFileCRC = CommonUtils.ByteArrayToHex(crcTemp);
                        Buffer.BlockCopy(data, 20, audioData, 0, audioData.Length);
                        configdata = new ASCIIEncoding().GetString(audioData);
                    }
                    fsSource.Close();
                    // Entries are separated by semicolons, and empty entries, such as the one
                    // after a trailing semicolon, are dropped. This is the Index#Name; layout that
                    // CreateAudioConfigMapFile writes.
                    contents = configdata.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] line = new string[0];
                    foreach (string config in contents)
                    {
                        if (config.Contains("#"))
                        {
                            // Only the first two #-separated parts are used. For example,
                            // 3#Bye.ilbc maps key 3 to Bye.ilbc, and an entry with an empty side
                            // is skipped.
                            line = config.Split(new char[] { '#' });
                            if ((!string.IsNullOrEmpty(line[0])) && (!string.IsNullOrEmpty(line[1])))
                            {
                                // A repeated key makes Dictionary.Add throw, and the exception is
                                // logged and rethrown by the catch below.
                                configfiles.Add(line[0], line[1]);
                            }
                        }
                    }
                }
                return configfiles;
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "PrepareAudioFileListFromConfig()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Writes the index map for the selected VAC file into a new temp folder under the VAC's
        /// file name and queues its path as the first file to program. Clips with index 1 named
        /// Hello and index 2 named Bye give the text 1#Hello;2#Bye;.
        /// </summary>
        private void CreateAudioConfigMapFile()
        {
            try
            {
                _tempFolder = CommonUtils.CreateTempFolder();
                string tmpfilepath = _tempFolder + "\\" + Path.GetFileName(_selectedVACFile.FileName);
                string mapFile = "";
                foreach (var audioFiles in _selectedVACFile.AudioFiles)
                {
                    mapFile = mapFile + audioFiles.Index + "#" + audioFiles.Name + ";";
                }
                // The checksum is generated over the map text and written along with it, in the
                // format that PrepareAudioFileListFromConfig later reads back.
                CommonUtils.WriteConfigStreamData(tmpfilepath, CommonUtils.GenerateCRC(mapFile), mapFile);
                _programmableFiles.Add(tmpfilepath.ToUpper());
            }
            catch (Exception e)
            {
                EnableView = true;
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "CreateAudioConfigMapFile()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Runs only after CreateAudioConfigMapFile has queued the map, because it returns without
        /// doing anything while _programmableFiles is empty. It takes the size of the index file in
        /// the temp folder off the free flash, then queues checked clips in order while they
        /// fit.
        /// </summary>
        private void UpdateAudioFilesListToProgram()
        {
            try
            {
                string fileName = string.Empty;
                uint fileSize = 0;
                string maxsizefiles = string.Empty;
                bool exceedsSize = false;
                if (_programmableFiles.Count > 0)
                {
                    int configFileSize = 0;
                    configFileSize = this.GetAudioConfigFileSize(_tempFolder + "\\" + Path.GetFileName(_selectedVACFile.FileName));
                    // Unsigned subtraction is clamped so that it cannot wrap. For example, 1000
                    // bytes free and a 200-byte map leave 800, while a 1200-byte map leaves 0
                    // rather than a huge value.
                    this._availbleFlashSizeToProgram = (this._availbleFlashSizeToProgram > (uint)configFileSize) ? this._availbleFlashSizeToProgram - (uint)configFileSize : 0;
                    foreach (VoiceDataProgramInfo audioFiles in _selectedVACFile.AudioFiles)
                    {
                        fileName = string.Empty;
                        fileSize = 0;
                        if (audioFiles.IsChecked == true)
                        {
                            // Clip files are looked up under each entry's FilePath and
                            // strFileName, not under the VAC folder.
                            fileName = audioFiles.FilePath + @"\" + audioFiles.strFileName;
                            FileInfo fileInfo = new FileInfo(fileName);
                            if (fileInfo.Exists)
                            {
                                // A clip whose file is missing counts as size 0 and is queued
                                // while any flash is left.
                                fileSize = (uint)fileInfo.Length;
                            }
                            // The comparison is strict: with 800 bytes free, a 300-byte clip is
                            // queued and leaves 500, a following 600-byte clip is skipped, and a
                            // clip of exactly 500 bytes would be skipped too.
                            if (this._availbleFlashSizeToProgram > fileSize)
                            {
                                _programmableFiles.Add(fileName);
                                this._availbleFlashSizeToProgram -= fileSize;
                            }
                            else
                            {
                                maxsizefiles = maxsizefiles + "  " + Path.GetFileName(fileName);
                                exceedsSize = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                EnableView = true;
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "UpdateAudioFilesListToProgram()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Switches the manage tab to the radio with the given serial number. Reselecting the
        /// active radio does nothing, and an unknown serial leaves the selection unchanged.
        /// </summary>
        public void VAConSelectionChanged(string connection)
        {
            if (_activeConnectionName.CompareTo(connection) == 0)
            {
                return;
            }
            if ((_conList != null) && (_conList.Count > 0))
            {
                for (int i = 0; i < _conList.Count; i++)
                {
                    Connection con = _conList[i];
                    if (con.RadioSerialNumber.Equals(connection))
                    {
                        // The stored index is what the refresh handler uses to decide which
                        // radio's clips to reload.
                        _selectedIndex = i;
                        FillRadioAudioInfo(con);
                        _activeConnectionName = con.RadioSerialNumber;
                        break;
                    }
                }
            }
        }        
        #endregion

        #region Wrapper methods         
        /// <summary>
        /// Opens a VAC file from disk, selects it for programming and unpacks each listed clip into
        /// the VAC's folder. For every clip, the first line that starts with the clip's name holds
        /// its data, Base64-encoded between the [ILBC_START] and [ILBC_END] markers. A missing file
        /// does nothing.
        /// </summary>
        public void OpenVAC(string vacFilePath)
        {
            try
            {
                if (File.Exists(vacFilePath))
                {                    
                    SelectedVACFile = new VACFileInfo(1, Path.GetFileName(vacFilePath), vacFilePath, false, false);
                    ProgramAudioFilePath = vacFilePath;
                    string vacDirectory = Path.GetDirectoryName(vacFilePath);
                    // The clip list is copied before looping, so the loop is not tied to the
                    // selected file's own collection.
                    List<VoiceDataProgramInfo> audioInfo = new List<VoiceDataProgramInfo>(_selectedVACFile.AudioFiles);
                    string vacFilePathForWarning = splitPathToMultiLine(vacDirectory);
                    string[] audiodataLines = File.ReadAllLines(vacFilePath);
                    foreach (VoiceDataProgramInfo tmpaudiofile in audioInfo)
                    {
                        foreach (string str in audiodataLines)
                        {
                            if (str.StartsWith(tmpaudiofile.Name))
                            {
                                // 12 is the length of the text [ILBC_START], so the substring
                                // starts right after that marker and ends at [ILBC_END].
                                int ileLength = str.IndexOf("[ILBC_END]") - str.IndexOf("[ILBC_START]") - 12;
                                int stringStart = str.IndexOf("[ILBC_START]") + 12;
                                string strdata = str.Substring(stringStart, ileLength);
                                // A clip name that resolves outside the VAC folder, such as one
                                // with ..\ in it, is skipped and nothing is written for it.
                                if (!IsPathInsideFolder(vacDirectory, vacDirectory + @"\" + tmpaudiofile.Name))
                                {
                                    break;
                                }
                                MessageBoxResultCustom msgResult = MessageBoxResultCustom.Yes;
                                if (File.Exists(vacDirectory + @"\" + tmpaudiofile.Name))
                                {
                                    string msg = "Opening " + tmpaudiofile.Name + " creates or overwrites audio files in the path:" + vacFilePathForWarning + "\n\nDo you want to overwrite " + Path.GetFileName(vacFilePath) + "?";
                                    msgResult = RPMMessageBox.Show(vacFilePath, msg, "Radio Personality Manager 2");
                                }
                                // An existing file is kept unless the user answered Yes or the box
                                // returned None. When no file exists the write always goes ahead.
                                if ((File.Exists(vacDirectory + @"\" + tmpaudiofile.Name) && (msgResult != MessageBoxResultCustom.Yes) && (msgResult != MessageBoxResultCustom.None)))
                                {
                                    break;
                                }

                                else
                                {
                                    byte[] strByte = System.Convert.FromBase64String(strdata);
                                    File.WriteAllBytes(vacDirectory + @"\" + tmpaudiofile.Name, strByte);
                                    // Every branch breaks, so only the first matching line per
                                    // clip is used.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "OpenVAC()", e.Message, e.StackTrace });
                throw;
            }
        }        
        #endregion

        /// <summary>
        /// Returns true only if filePath, once made absolute, lies strictly inside folder. The
        /// added trailing separator makes C:\Data not match C:\Data2\x, and the length check
        /// rejects the folder itself.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string filePath)
        {
            string baseDir = Path.GetFullPath(folder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }

        #region AudioFiles Tab

        /// <summary>
        /// Checks every clip of the selected VAC file while the bulk flag holds off the per-item
        /// handlers.
        /// </summary>
        public void AudioFileAllChecked()
        {
            _isTempFlagAudioAll = true;
            foreach (var audioFile in _selectedVACFile.AudioFiles)
            {
                if (audioFile.IsChecked == false)
                {
                    audioFile.IsChecked = true;
                }
            }
            _isTempFlagAudioAll = false;
        }

        /// <summary>
        /// Same as AudioFileAllChecked in reverse, except that it allows for no VAC file being
        /// selected.
        /// </summary>
        public void AudioFileAllUnChecked()
        {
            _isTempFlagAudioAll = true;
            if (_selectedVACFile != null)
            {
                foreach (var audioFile in _selectedVACFile.AudioFiles)
                {
                    if (audioFile.IsChecked == true)
                    {
                        audioFile.IsChecked = false;
                    }
                }
            }
            _isTempFlagAudioAll = false;
        }

        /// <summary>
        /// Recomputes the program header checkbox after one clip is checked. All checked gives true
        /// through the setter, which also updates the program button. Otherwise the field is set to
        /// the indeterminate null and the button is enabled directly.
        /// </summary>
        public void AudioFileChecked()
        {
            if (_isTempFlagAudioAll != true)
            {
                bool isChecked = true;
                foreach (var audioFile in _selectedVACFile.AudioFiles)
                {
                    if (audioFile.IsChecked == false)
                    {
                        isChecked = false;
                        break;
                    }
                }

                if (isChecked == true)
                {
                    IsAllProgramAudioChecked = true;
                }
                else
                {
                    _isAllProgramAudioChecked = null;
                    RaisePropertyChanged("IsAllProgramAudioChecked");
                    IsProgramButtonEnabled = true;
                }
            }
        }
       
        /// <summary>
        /// Recomputes the program header after one clip is unchecked. If none are left checked it
        /// goes to false through the setter, which disables the program button. Otherwise the field
        /// goes to null without a change notice.
        /// </summary>
        public void AudioFileUnChecked()
        {
            if (_isTempFlagAudioAll != true)
            {
                bool isChecked = true;
                if (_selectedVACFile != null)
                {
                    foreach (var audioFile in _selectedVACFile.AudioFiles)
                    {
                        if (audioFile.IsChecked == true)
                        {
                            isChecked = false;
                            break;
                        }
                    }
                }
                if (isChecked == true)
                {
                    IsAllProgramAudioChecked = false;
                }
                else
                {
                    _isAllProgramAudioChecked = null;
                }
            }
        }

        private bool? _isAllProgramAudioChecked;
        /// <summary>
        /// Tri-state header for the program tab. The setter turns null into false, so only the
        /// field writes in the per-item handlers produce the indeterminate state. Every set
        /// re-evaluates the program button.
        /// </summary>
        public bool? IsAllProgramAudioChecked
        {
            get
            {
                return _isAllProgramAudioChecked;
            }
            set
            {
                if (value == null)
                    value = false;
                _isAllProgramAudioChecked = value;
                RaisePropertyChanged("IsAllProgramAudioChecked");
                ToggleProgramButtonState();
            }
        }    

        /// <summary>
        /// Prepares a programming run for the selected VAC file. It clears the queue, writes and
        /// queues the map file, queues the checked clips that fit in flash, and tells the user to
        /// follow the status panel. _isActiveWin is set first so that the completion dialog shows.
        /// </summary>
        public void ProgramAudio()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ProgramAudio()" });
                _isActiveWin = true;
                // With no selected file name there is nothing to program, and the queue and the
                // view stay as they were.
                if (string.IsNullOrEmpty(_selectedVACFile.FileName))
                {
                    Logger.TraceExitMethod(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ProgramAudio()" });
                    return;
                }
                _programmableFiles.Clear();

                // Order matters: UpdateAudioFilesListToProgram does nothing unless this call has
                // already queued the map file.
                CreateAudioConfigMapFile();

                UpdateAudioFilesListToProgram();

                int connIndex = _selectedIndex;              
                
                RPMMessageBox.Show(_windowManager, RPM2_Utilities.Translator.Translate.Translate("TaskDetail").ToString());                

                Logger.Debug(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ProgramAudio()", "Refer to Status Panel for Detailed Info." });
                if (_programmableFiles.Count > 0)
                {
                    // The view stays disabled until VAM_ProgramCompleted or VAM_RadioActionFailed
                    // sets EnableView back.
                    EnableView = false;
                }
                Logger.TraceExitMethod(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ProgramAudio()" });
            }
            catch (Exception e)
            {
                EnableView = true;
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ProgramAudio()", e.Message, e.StackTrace });
                throw;
            }
        }
        #endregion

        #region Manage Tab
        /// <summary>
        /// Checks every clip listed for the radio, holding off the per-item manage handlers with
        /// the bulk flag.
        /// </summary>
        public void ManageAudioFileAllChecked()
        {
            _isTempFlagAudioAll = true;
            foreach (RadioAudioInfomation audioFile in RadioAudioInfoList)
            {
                if (audioFile.IsChecked == false)
                {
                    audioFile.IsChecked = true;
                }
            }
            _isTempFlagAudioAll = false;
        }

        /// <summary>
        /// Unchecks every clip listed for the radio under the same bulk flag.
        /// </summary>
        public void ManageAudioFileAllUnChecked()
        {
            _isTempFlagAudioAll = true;
            foreach (RadioAudioInfomation audioFile in RadioAudioInfoList)
            {
                if (audioFile.IsChecked == true)
                {
                    audioFile.IsChecked = false;
                }
            }
            _isTempFlagAudioAll = false;
        }

        /// <summary>
        /// Recomputes the manage header after one clip is checked. All checked gives true through
        /// the setter. Otherwise it gives the indeterminate null, and the delete button is enabled.
        /// </summary>
        public void ManageAudioFileChecked()
        {
            if (_isTempFlagAudioAll != true)
            {
                bool isChecked = true;
                foreach (var audioFile in RadioAudioInfoList)
                {
                    if (audioFile.IsChecked == false)
                    {
                        isChecked = false;
                        break;
                    }
                }
                if (isChecked == true)
                {
                    IsAllManageAudioChecked = true;
                }
                else
                {
                    _isAllManageAudioChecked = null;
                    RaisePropertyChanged("IsAllManageAudioChecked");
                    IsDeleteButtonEnabled = true;
                }
            }
        }

        /// <summary>
        /// Recomputes the manage header after one clip is unchecked. None checked gives false,
        /// which disables delete through the setter. Otherwise it gives null with a change notice.
        /// </summary>
        public void ManageAudioFileUnChecked()
        {
            if (_isTempFlagAudioAll != true)
            {
                bool isChecked = true;
                foreach (var audioFiles in RadioAudioInfoList)
                {
                    if (audioFiles.IsChecked == true)
                    {
                        isChecked = false;
                        break;
                    }
                }
                if (isChecked == true)
                {
                    IsAllManageAudioChecked = false;
                }
                else
                {
                    _isAllManageAudioChecked = null;
                    RaisePropertyChanged("IsAllManageAudioChecked");
                }
            }
        }

        private bool? _isAllManageAudioChecked;
        /// <summary>
        /// Tri-state header for the manage tab. Null passed to the setter is stored as false, and
        /// the delete button then follows the stored value, so only false disables it.
        /// </summary>
        public bool? IsAllManageAudioChecked
        {
            get
            {
                return _isAllManageAudioChecked;
            }
            set
            {
                if (value == null)
                    value = false;
                _isAllManageAudioChecked = value;
                RaisePropertyChanged("IsAllManageAudioChecked");
                if (value == false)
                {
                    IsDeleteButtonEnabled = false;
                }
                else if (value == true)
                {
                    IsDeleteButtonEnabled = true;
                }
                else
                {
                    IsDeleteButtonEnabled = true;
                }
            }
        }

        /// <summary>
        /// Gathers every clip referenced by the radio's configuration file that can be written
        /// without an unwanted overwrite. If the radio has a VAC file and something was gathered,
        /// it disables the view, shows the status notice and adds the VAC file name to the list.
        /// </summary>
        public void ExtractAndSaveAllFiles()
        {
            try
            {
                int connIndex = _selectedIndex;
                List<string> filesToDownload = new List<string>();
                // Passing true limits the list to clips that CheckExistsinConfigFile marked as
                // present in the configuration.
                CheckForDownloadFilesExistence(ref filesToDownload, true);
                if (!string.IsNullOrEmpty(_vacFileinRadio) && filesToDownload.Count > 0)
                {
                    EnableView = false;
                    RPMMessageBox.Show(_windowManager, RPM2_Utilities.Translator.Translate.Translate("TaskDetail").ToString());                    
                    filesToDownload.Add(_vacFileinRadio); 
                }
            }
            catch (Exception e)
            {
                EnableView = true;
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ExtractAndSaveAllFiles()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Like ExtractAndSaveAllFiles but driven by the user's checkboxes. Every checked clip is
        /// taken, with no check against the configuration file, and its overwrite test always uses
        /// the .ILBC name.
        /// </summary>
        public void ExtractAndSaveSelectedFiles()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()" });
                int connIndex = _selectedIndex;
                List<string> filesToDownload = new List<string>();
                string tmpfilepath = string.Empty;
                MessageBoxResult result = MessageBoxResult.No;
                bool promptData = true;
                DeleteConfirmWindowViewModel confirmDialog = null;                
                foreach (RadioAudioInfomation config in RadioAudioInfoList)
                {
                    if (!config.IsChecked)
                    {
                        continue;
                    }
                    string fileName = config.AudioFileName + ".ILBC";
                    tmpfilepath = _defaultAudioConfigPath + "\\" + fileName;
                    if (File.Exists(tmpfilepath))
                    {
                        string msg = "Extracting creates or overwrites audio or config files in the path: " + _defaultAudioConfigPath + "\n\nDo you want to overwrite " + fileName + "?";
                        // The overwrite prompt works as in CheckForDownloadFilesExistence: the
                        // first collision prompts, and a ticked checkbox makes the remaining
                        // collisions reuse that answer.
                        if (promptData)
                        {
                            confirmDialog = DisplayDeleteConfirmDialog(msg);
                        }
                        promptData = (!confirmDialog.DeleteCheckBox) ? promptData : false;
                        if (confirmDialog.Result == MessageBoxResult.Yes)
                        {
                            filesToDownload.Add(config.AudioFileName);
                        }
                    }
                    else
                    {
                        filesToDownload.Add(config.AudioFileName);
                    }
                }
                // The view is disabled only when the radio has a VAC file and at least one clip
                // survived the overwrite prompts.
                if (!string.IsNullOrEmpty(_vacFileinRadio) && filesToDownload.Count > 0)
                {
                    EnableView = false;
                    RPMMessageBox.Show(_windowManager, RPM2_Utilities.Translator.Translate.Translate("TaskDetail").ToString());
                    Logger.Debug(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()", "Refer to Status Panel for Detailed Info." });                    
                }
                Logger.TraceExitMethod(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()" });
            }
            catch (Exception e)
            {
                EnableView = true;
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "ExtractAndSaveSelectedFiles()", e.Message, e.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Collects the checked clips and asks the user with a Yes/No dialog. The status notice
        /// appears only on Yes.
        /// </summary>
        public void DeleteSelectedFiles()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "DeleteSelectedFiles()" });
                int connIndex = _selectedIndex;
                List<string> filesToRemove = new List<string>();
                foreach (var audioFiles in RadioAudioInfoList)
                {
                    if (audioFiles.IsChecked)
                    {
                        filesToRemove.Add(audioFiles.AudioFileName);
                    }
                }
                string confirmMsg = "Do you want to delete the selected audio file(s) ?";
                if (ShowDeleteConfirmDialog(confirmMsg, true) == MessageBoxResult.Yes)
                {                    
                    RPMMessageBox.Show(_windowManager, RPM2_Utilities.Translator.Translate.Translate("TaskDetail").ToString());
                    Logger.Debug(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "DeleteSelectedFiles()", "Refer to Status Panel for Detailed Info." });
                }
                Logger.TraceExitMethod(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "DeleteSelectedFiles()" });
                // The delete button is disabled after every call, whatever the user answered.
                IsDeleteButtonEnabled = false;
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.Operation, "VAManagementViewModel", new object[] { "DeleteSelectedFiles()", e.Message, e.StackTrace });
                throw;
            }
        }

        private bool _isDeleteButtonEnabled;
        public bool IsDeleteButtonEnabled
        {
            get
            {
                return _isDeleteButtonEnabled;
            }
            set
            {
                _isDeleteButtonEnabled = value;
                RaisePropertyChanged("IsDeleteButtonEnabled");
            }
        }

        private bool _isProgramButtonEnabled;
        public bool IsProgramButtonEnabled
        {
            get
            {
                return _isProgramButtonEnabled;
            }
            set
            {
                _isProgramButtonEnabled = value;
                RaisePropertyChanged("IsProgramButtonEnabled");
            }
        }
        #endregion

        #region Event Handler
        public string DefaultAudioConfigPath
        {
            get
            {
                return _defaultAudioConfigPath;
            }
            set
            {
                _defaultAudioConfigPath = value;
                RaisePropertyChanged("DefaultAudioConfigPath");
            }
        }
        /// <summary>
        /// Path of the VAC file opened for programming. Clearing it also drops the selected file
        /// and unchecks the program header. IsAllProgramAudioEnabled is raised here because its
        /// value depends on this path.
        /// </summary>
        public string ProgramAudioFilePath
        {
            get
            {
                return _programAudioFilePath;
            }
            set
            {
                _programAudioFilePath = value;
                if (string.IsNullOrEmpty(value))
                {
                    SelectedVACFile = null;
                    IsAllProgramAudioChecked = false;
                }
                RaisePropertyChanged("ProgramAudioFilePath");
                RaisePropertyChanged("IsAllProgramAudioEnabled");
            }
        }
        private string _programAudioFilePath;

        /// <summary>
        /// Name of the radio's VAC file. Clearing it unchecks the manage header. The extract and
        /// manage-enabled properties are re-raised because both depend on this name.
        /// </summary>
        public string VACFileinRadio
        {
            get
            {
                return _vacFileinRadio;
            }
            set
            {
                _vacFileinRadio = value;
                if (string.IsNullOrEmpty(value))
                {                    
                    IsAllManageAudioChecked = false;
                }
                RaisePropertyChanged("VACFileinRadio");
                RaisePropertyChanged("IsExtractAndSaveEnabled");
                RaisePropertyChanged("IsAllManageAudioEnabled");
            }
        }

        private VACFileInfo _selectedVACFile;
        public VACFileInfo SelectedVACFile
        {
            get
            {
                return _selectedVACFile;
            }
            set
            {
                _selectedVACFile = value;
                RaisePropertyChanged("SelectedVACFile");
            }
        }

        /// <summary>
        /// Extraction needs a VAC file on the radio.
        /// </summary>
        public bool IsExtractAndSaveEnabled
        {
            get
            {
                return (!string.IsNullOrEmpty(VACFileinRadio));
            }            
        }

        public bool IsAllProgramAudioEnabled
        {
            get
            {
                return (!string.IsNullOrEmpty(ProgramAudioFilePath));
            }            
        }

        public bool IsAllManageAudioEnabled
        {
            get
            {
                return (!string.IsNullOrEmpty(VACFileinRadio));
            }
        }

        private bool _enableView;
        /// <summary>
        /// False while a radio operation is running. It is set back to true by the completion and
        /// failure handlers and by the catch blocks of the user actions.
        /// </summary>
        public bool EnableView
        {
            get
            {
                return _enableView;
            }
            set
            {
                _enableView = value;
                RaisePropertyChanged("EnableView");
            }
        }

        ObservableCollection<RadioAudioInfomation> _radioAudioInfoList;
        public ObservableCollection<RadioAudioInfomation> RadioAudioInfoList
        {
            get
            {
                return _radioAudioInfoList;
            }
            set
            {
                _radioAudioInfoList = value;
                RaisePropertyChanged("RadioAudioInfoList");
            }
        }

        /// <summary>
        /// The radio list bound by the view. Initialize and the refresh handler write the backing
        /// field directly rather than using this setter.
        /// </summary>
        public ObservableCollection<Connection> ConnectionList
        {
            get
            {
                return _conList;
            }
            set
            {
                _conList = value;
                RaisePropertyChanged("ConnectionList");
            }
        }
        #endregion 

        /// <summary>
        /// Sealed override of the base Dispose. Finalization is suppressed because all cleanup
        /// happens here.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Detaching the radio events stops the long-lived ConnectionManager from calling into this
        /// view model after it closes. _isActiveWin is cleared so that no programming dialog is
        /// shown.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                UnSubscribeEvents();
                _isActiveWin = false;
            }
        }
    }
}
