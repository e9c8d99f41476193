/*
 * Drives voice-announcement audio programming, flash formatting, COM port polling, binding of
 * audio and user-profile lists, and load-code selection for the radio operation screen. Command
 * methods choose a connection type from the USB and COM flags, with Ethernet as the default, and
 * gather the Connection objects behind SelectedConnections. For COM they mark the radio as busy
 * through the ConnectionManager singleton, then hand the work to that manager. The binding methods
 * rebuild RadioAudioInfoList and RadioUserProfileList from the cached _connectionList entry that
 * matches the single selected radio, then raise property-change notifications so bound views
 * refresh. The checkbox helpers keep a tri-state select-all value in step with the individual
 * items, and _isTempFlagUPAll silences per-item recounting during bulk changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Conn = RPM2_RadioOperations.ConnectionManager;
using Caliburn.Micro;

namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        #region Public Methods

        /// <summary>
        /// It will program the audio files based on the VAC file.
        /// </summary>
        public void ProgramAudio()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "VAManagementViewModel", new object[] { "ProgramAudio()" });
                // Set before the file check, so it is true even when the method returns early
                // without programming anything.
                _isActiveWin = true;
                // Nothing is programmed until a VAC file has been chosen. The exit trace is
                // written here because this return skips the one at the end of the method.
                if (string.IsNullOrEmpty(_selectedVACFile.FileName))
                {
                    Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "VAManagementViewModel", new object[] { "ProgramAudio()" });
                    return;
                }

                // The list is emptied first so that only the files gathered by the next two calls
                // for this run are sent to the radios.
                _programmableFiles.Clear();
                CreateAudioConfigMapFile();
                UpdateAudioFilesListToProgram();

                List<RPM2_RadioOperations.Connection> selConList = new List<RPM2_RadioOperations.Connection>();
                foreach (var con in SelectedConnections)
                {
                    selConList.Add(con.con);
                }

                // USB takes precedence over COM if both flags are set, and Ethernet is used when
                // neither is set. For example, USB=false and COM=true gives COM.
                RadioConnType selectedType = RadioConnType.Ethernet;
                if (USB)
                {
                    selectedType = RadioConnType.USB;
                }
                else if (COM)
                {
                    selectedType = RadioConnType.COM;
                }

                // The radios are contacted only when at least one file ended up in the list. For
                // COM, only the first selected connection is marked busy by its device path, but
                // every selected connection is passed to ProgramVAFiles. With no selection,
                // selConList[0] throws and the catch below logs it.
                if (_programmableFiles.Count > 0)
                {
                    if (this.COM)
                    {
                        RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, (selConList[0] as RPM2_RadioOperations.COMConnection).COMDevicePath, selectedType);
                    }
                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().ProgramVAFiles(selectedType, selConList.ToArray(), _programmableFiles.ToArray());
                }

                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "VAManagementViewModel", new object[] { "ProgramAudio()" });

            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Formats the flash drive.
        /// </summary>
        public void FormatFlashDrive()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "FormatFlashDrive()" });
            try
            {
                // isConnectionInUse becomes true once any selected device path is a key in
                // ConnectionManager.Taskcollection, and it stays true after that. If any radio is
                // busy, the method does nothing and shows no prompt.
                bool isConnectionInUse = false;
                MessageBoxResult result = MessageBoxResult.None;
                var boundConnnections = new List<RPM2_RadioOperations.Connection>();
                foreach (var conn in SelectedConnections)
                {
                    isConnectionInUse = isConnectionInUse || RPM2_RadioOperations.ConnectionManager.Taskcollection.ContainsKey(conn.COMDevicePath);
                    boundConnnections.Add(conn.con);
                }

                if (!isConnectionInUse)
                {
                    // The format starts only if the user answers Yes to the translated
                    // confirmation. Any other answer leaves the radios untouched.
                    result = RPMMessageBox.Show(Translator.Translate.Translate("FormatFlashDriveConfirm").ToString(), Translator.Translate.Translate("RPM2Header").ToString(), MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        RadioConnType selectedType = RadioConnType.Ethernet;
                        if (USB)
                        {
                            selectedType = RadioConnType.USB;
                        }
                        else if (COM)
                        {
                            selectedType = RadioConnType.COM;
                        }
                        if (this.COM)
                        {
                            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, (boundConnnections[0] as RPM2_RadioOperations.COMConnection).COMDevicePath, selectedType);
                        }

                        RPM2_RadioOperations.ConnectionManager.GetConnectionManager().FormatFlashDrive(RadioConnType.COM, boundConnnections.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
            // This exit trace sits outside the try block, so it is written both on success and
            // after an exception has been logged.
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "FormatFlashDrive()" });
        }

        /// <summary>
        /// Polls the port selected.
        /// </summary>
        public void PollPortSelected()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "PollPortSelected()" });

                // Setting _isPollPortAll to false marks this as a single-port poll, unlike
                // PollPortAll. Only the first selected connection is polled.
                this._isPollPortAll = false;
                var boundConnnections = new List<RPM2_RadioOperations.Connection>();
                // The cast throws if the first selection is not a COMConnection, and it throws out
                // of range if nothing is selected. Either exception is logged by the catch below.
                // The radio is marked busy before the poll starts.
                var comConn = (RPM2_RadioOperations.COMConnection)this.SelectedConnections[0].con;
                boundConnnections.Add(this.SelectedConnections[0].con);
                RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, comConn.COMDevicePath, RadioConnType.COM);
                RPM2_RadioOperations.ConnectionManager.GetConnectionManager().PollCOMPort(boundConnnections.ToArray());

                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "PollPortSelected()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Polls the port all.
        /// </summary>
        public void PollPortAll()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "PollPortAll()" });

                // Every connection in ConnectionList is marked busy by its device path. Then
                // DiscoverAndPollPort runs, and it takes no connection list from here.
                this._isPollPortAll = true;
                foreach (var connection in this.ConnectionList)
                {
                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, connection.COMDevicePath, RadioConnType.COM);
                }
                RPM2_RadioOperations.ConnectionManager.GetConnectionManager().DiscoverAndPollPort();

                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "PollPortAll()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Polls the port.
        /// </summary>
        /// <param name="comPath">The com path.</param>
        public void PollPort(string comPath)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "PollPort()" });
                // The candidates come from the manager's COM-bound connections, not from
                // SelectedConnections. Only those whose device path equals comPath exactly, as an
                // ordinal string comparison, are kept.
                var Db_boundConnnections = RPM2_RadioOperations.ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.COM);

                var boundConnnections = new List<RPM2_RadioOperations.Connection>();
                foreach (var conn in Db_boundConnnections)
                {
                    if ((conn as COMConnection).COMDevicePath == comPath)
                    {
                        boundConnnections.Add(conn);
                    }
                }
                // If no bound connection has this path, no poll is issued.
                if (boundConnnections.Count > 0)
                {
                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().PollCOMPort(boundConnnections.ToArray());
                }

                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "PollPort()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }


        /// <summary>
        /// Delegates the format flash message.
        /// </summary>
        /// <param name="par">The par.</param>
        public void DelegateFormatFlashMessage(FormatFlashParams par)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "DelegateFormatFlashMessage(RPM2_ViewModel::FormatFlashParams^ par)" });
            // The Yes/No box blocks until the user answers. The answer is written back into
            // par._response, so the caller reads the choice from the same object after this
            // returns. Any result other than Yes gives false.
            par._response = (RPMMessageBox.Show(par._userMessage, MessageBoxButton.YesNo) == MessageBoxResult.Yes);
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "DelegateFormatFlashMessage(RPM2_ViewModel::FormatFlashParams^ par)" });

        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Binds the audio info list.
        /// </summary>
        public void BindAudioInfoList()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "BindAudioInfoList()" });

                // Both outputs are cleared first. With anything other than exactly one selection,
                // or with no matching radio, the view shows an empty list and no VAC name.
                VACFileinRadio = string.Empty;
                this.RadioAudioInfoList.Clear();
                var selectedType = RadioConnType.Ethernet;

                if (this.USB)
                {
                    selectedType = RadioConnType.USB;
                }
                else if (this.COM)
                {
                    selectedType = RadioConnType.COM;
                }

                if (this.SelectedConnections != null && this.SelectedConnections.Count == 1)
                {
                    foreach (var conn in _connectionList)
                    {
                        string connectionNo;
                        // COM radios are identified by device path and other radio types by ESN.
                        // The same key decides the match against the selected connection below.
                        if (selectedType == RadioConnType.COM)
                        {
                            connectionNo = conn.COMDevicePath;
                        }
                        else
                        {
                            connectionNo = conn.ESN;
                        }
                        // The radio's files are listed only when its type matches, it has reported
                        // audio files, and _isConnectionChanged is false. While that flag is set,
                        // the list stays empty.
                        if (conn.ConnectionType == selectedType && 
                            ((selectedType == RadioConnType.COM && connectionNo == this.SelectedConnections[0].COMDevicePath) ||
                            (selectedType != RadioConnType.COM && connectionNo == this.SelectedConnections[0].ESN)) &&
                            conn.AudioFiles != null && !_isConnectionChanged)
                        {
                            this.VACFileinRadio = conn.AudioConfigFileNameInRadio;
                            // The cached connection's own array is sorted in place, so the list
                            // appears in sorted order and later readers of AudioFiles see that
                            // order too.
                            Array.Sort(conn.AudioFiles);
                            RadioAudioInfomation item = null;
                            foreach (string audio in conn.AudioFiles)
                            {
                                item = new RadioAudioInfomation();
                                // Any name containing ".VAC", in any case, is treated as a config
                                // file and kept out of the list. For example, "alert.wav" is
                                // listed but "Site1.vac" is not.
                                if (audio.ToUpper().Contains(".VAC"))
                                {
                                    if (audio == conn.AudioConfigFileNameInRadio)
                                        this.VACFileinRadio = audio;
                                    continue;
                                }
                                item.AudioFileName = audio;
                                this.RadioAudioInfoList.Add(item);
                            }

                            // _isExistAudioList maps an ESN to file names. Each listed radio file
                            // whose name equals one of them exactly is flagged ExistsInConfig. The
                            // lookup uses conn.ESN even for COM radios.
                            foreach (var eachESNIndex in _isExistAudioList)
                            {
                                if (eachESNIndex.Key == conn.ESN)
                                {
                                    var _listOfDB = eachESNIndex.Value;
                                    foreach (var dbFile in _listOfDB)
                                    {
                                        foreach (var radioFile in RadioAudioInfoList)
                                        {
                                            if (radioFile.AudioFileName == dbFile)
                                            {
                                                radioFile.ExistsInConfig = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // These notifications are raised even when nothing matched, so the view also
                // refreshes after the lists have been cleared.
                this.NotifyOfPropertyChange("ItemCount");
                this.NotifyOfPropertyChange("RadioAudioInfoList");
                this.NotifyOfPropertyChange("VACFileinRadio");              
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "BindAudioInfoList()" });

            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Browses the audio config file.
        /// </summary>
        public void BrowseAudioConfigFile()
        {
            string fileName = null;
            Exception Exc = null;
            string fileExt = null;
            try
            {

                fileName = string.Empty;
                // An empty or null result means the dialog was cancelled, and nothing changes.
                fileName = RPM2_Utilities.CommonFunctionalities.OpenDlg(true, "VAC files (*.VAC)|*.vac");
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                // The extension is taken from the last dot, so "C:\a\b.VAC" gives ".VAC", which is
                // accepted after lower-casing. A name with no dot makes Substring(-1) throw, and
                // the catch below logs it.
                fileExt = fileName.Substring(fileName.LastIndexOf("."));
                if (fileExt.ToLower() != ".vac")
                {   
                    MessageBoxResult result = RPMMessageBox.Show(Translator.Translate.Translate("InvalidFile").ToString(), MessageBoxButton.OK);
                    // A rejected file also clears any previously chosen path, so
                    // AudioConfigPathName never holds a non-VAC file picked here.
                    this.AudioConfigPathName = string.Empty;
                    return;
                }
                this.AudioConfigPathName = fileName;
                OpenVAC(this.AudioConfigPathName, true);
            }
            catch (Exception ex)
            {
                Exc = ex;
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, Exc, string.Empty);
            }
        }

        /// <summary>
        /// Binds the user profile list.
        /// </summary>
        public void BindUserProfileList()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "BindUserProfileList()" });
            // Both variables hold the upper-cased None and Covert constants. Profile names are
            // compared against them exactly.
            var lowerCaseNone = CommonFunctionalities.None.ToUpper();
            var lowerCaseCovert = CommonFunctionalities.Covert.ToUpper();
            this.RadioUserProfileList.Clear();
            if (this.SelectedConnections != null && this.SelectedConnections.Count == 1)
            {
                // Only USB or Ethernet is considered here. A COM selection maps to Ethernet, and
                // radios are matched by ESN alone.
                var selectedType = this.USB ? RadioConnType.USB : RadioConnType.Ethernet;
                foreach (var conn in _connectionList)
                {
                    if (conn.ConnectionType == selectedType && conn.ESN == this.SelectedConnections[0].ESN && conn.UserProfiles != null)
                    {
                        Array.Sort(conn.UserProfiles);
                        foreach (string eachUP in conn.UserProfiles)
                        {
                            // The radio's covert entry is skipped here because it is inserted
                            // again at index 1 below. For profiles {"B","COVERT","A"} with "A"
                            // active, the list becomes NONE, COVERT, A (active), B.
                            if (eachUP == lowerCaseCovert)
                            {
                                // Handle 'covert' case !important.
                                continue;
                            }
                           
                            this.RadioUserProfileList.Add(new RadioUserProfileInformation(eachUP, conn.ActiveUPName == eachUP));
                        }


                        // Add 'none' in first base.
                        this.RadioUserProfileList.Insert(0, new RadioUserProfileInformation(lowerCaseNone, false));

                        // Add 'covert' in after the none & Indicate the state of covert !important.
                        this.RadioUserProfileList.Insert(1, new RadioUserProfileInformation(lowerCaseCovert, conn.ActiveUPName == lowerCaseCovert));
                    }
                }
            }
            // Any matched radio adds at least the two inserted entries, so a non-empty list means
            // a radio was found. This method has no try block, so exceptions reach the caller.
            this.IsAllManageUPEnabled = this.RadioUserProfileList != null && this.RadioUserProfileList.Count > 0 ? true : false;
            this.raise_UpdateRadioUserProfileList(this.RadioUserProfileList.Count, null);
            this.NotifyOfPropertyChange("ItemCount");
            this.NotifyOfPropertyChange("RadioUserProfileList");
            this.NotifyOfPropertyChange("IsAllManageUPEnabled");
            this.NotifyOfPropertyChange("IsAnyUPActive");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "BindUserProfileList()" });
        }

        /// <summary>
        /// Splits the PATH to multi line.
        /// </summary>
        /// <param name="strAudioDataDirPath">The string audio data dir path.</param>
        /// <returns></returns>
        public string splitPathToMultiLine(string strAudioDataDirPath)
        {
            // The path is split at backslashes and the segments are packed greedily into at most
            // three lines of up to 70 characters, with each segment followed by a backslash. For
            // example, "C:\Data\Audio" returns "\nC:\Data\Audio\".
            int audioDataDirPathStrings;
            string[] strings = strAudioDataDirPath.Split('\\');
            string[] final_str = new string[3];
            int counter = 0;
            int pathCounter;
            for (pathCounter = 0; pathCounter < (strings.Length); pathCounter++)
            {
                // When adding the segment would pass 70 characters, the method moves to the next
                // line and retries the same segment by undoing the loop's increment. A path
                // needing more than three lines, or a single segment of 70 or more characters,
                // makes counter reach 3 and throws IndexOutOfRangeException, which is not caught
                // here.
                if (((final_str[counter] + strings[pathCounter]) + '\\').Length > 70)
                {
                    counter++;
                    pathCounter--;
                }
                else
                {
                    final_str[counter] = (final_str[counter] + strings[pathCounter]) + '\\';
                }
            }
            String final_Display_String = "";
            // Output stops at the first unused line. Each line is prefixed with a newline, so the
            // result always begins with "\n" when the path has any content.
            for (audioDataDirPathStrings = 0; audioDataDirPathStrings < final_str.Length; audioDataDirPathStrings++)
            {
                if (final_str[audioDataDirPathStrings] == null)
                {
                    break;
                }
                else
                {
                    final_Display_String = final_Display_String + "\n" + final_str[audioDataDirPathStrings];
                }
            }
            return final_Display_String;
        }

        /// <summary>
        /// Anies the user profiles selected.
        /// </summary>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        public void AnyUserProfilesSelected(bool isChecked)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "AnyUserProfilesSelected()" });

                // Calls made while SelectAllUserProfiles is running its bulk loop are ignored, so
                // the count is not recomputed once per changed item.
                if (_isTempFlagUPAll)
                    return;
                // The delete button is enabled only if at least one profile is checked.
                this.IsUPDeleteButtonEnabled = false;
                int totalUPSelected = 0;
                foreach (var radionUp in RadioUserProfileList)
                {
                    if (radionUp.IsChecked)
                    {
                        totalUPSelected++;
                        this.IsUPDeleteButtonEnabled = true;
                    }
                }
                // This gives a tri-state result: all checked gives true, none gives false, and
                // some gives null for an indeterminate select-all box. For example, 2 of 5 checked
                // gives null, and an empty list gives false.
                if (totalUPSelected != 0 && totalUPSelected == RadioUserProfileList.Count)
                {
                    _isAllManageUPChecked = true;
                }
                else if (totalUPSelected == 0)
                {
                    _isAllManageUPChecked = false;
                }
                else
                {
                    _isAllManageUPChecked = null;
                }
                NotifyOfPropertyChange("IsAllManageUPChecked");
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "AnyUserProfilesSelected()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Selects all user profiles is any selected or not in the user profiles.
        /// </summary>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        public void SelectAllUserProfiles(bool isChecked)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "SelectAllUserProfiles()" });
                // The flag stays set for the whole loop and is cleared afterwards. In the end
                // every item has IsChecked equal to isChecked. Items are written only when
                // checking, or when they were already checked.
                _isTempFlagUPAll = true;
                foreach (var radioUP in RadioUserProfileList)
                {
                    if (!radioUP.IsChecked && isChecked)
                    {
                        radioUP.IsChecked = isChecked;
                    }
                    else if (radioUP.IsChecked)
                    {
                        radioUP.IsChecked = isChecked;
                    }
                }
                _isTempFlagUPAll = false;
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "SelectAllUserProfiles()" });
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Discovers the va.
        /// </summary>
        public void DiscoverVA()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "DiscoverVA()" });

                try
                {
                    // Discovery runs only in VA operation mode. Outside it, the method does
                    // nothing but trace.
                    if (this.RadioOperation == RadioOperationType.VA)
                    {
                        if (this.SelectedConnections != null && this.SelectedConnections.Count > 0)
                        {
                            var boundConnnections = new List<RPM2_RadioOperations.Connection>();
                            foreach (var conn in SelectedConnections)
                            {
                                boundConnnections.Add(conn.con);
                            }

                            // If the first selected radio is already in use, the query is skipped.
                            // For COM, the radio is marked busy first.
                            if (!this.SelectedConnections[0].IsRadioInUse)
                            {
                                if (this.SelectedRadioType == RadioConnType.COM)
                                {
                                    RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, (this.SelectedConnections[0].con as RPM2_RadioOperations.COMConnection).COMDevicePath, RadioConnType.COM);
                                }
                                // The manager's AudioConfigPath is reset to the default VAC path
                                // before the radio is queried. GetVASingleRadioInfo receives the
                                // first selection on its own plus all selected connections.
                                RPM2_RadioOperations.ConnectionManager.GetConnectionManager().AudioConfigPath = RPM2_Utilities.CommonFunctionalities.DefaultVACPath;
                                ConnectionManager.GetConnectionManager().GetVASingleRadioInfo(this.SelectedRadioType, this.SelectedConnections[0].con, boundConnnections.ToArray());
                            }
                        }
                        // The list is rebound in VA mode even when the query was skipped, so the
                        // view reflects whatever is already cached.
                        BindAudioInfoList();
                    }
                }
                catch (Exception)
                {
                    Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "DiscoverVA()" });

                    return;
                }

                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "RadioOperationViewModel", new object[] { "DiscoverVA()" });

            }

            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }

        }

        #endregion private Methods

        #region LoadCode properies

        public bool AllLoadCodes
        {
            get
            {
                return _allLoadCodes;
            }
            // Setting the value pushes it to every load code. If any item reads back unchecked
            // afterwards, the aggregate becomes false. A null list forces false.
            set
            {
                _allLoadCodes = value;
                var loadCodes = _loadCodeList;
                if (loadCodes != null)
                {
                    foreach (var item in loadCodes)
                    {
                        item.IsChecked = value;
                        if (!item.IsChecked)
                        {
                            _allLoadCodes = item.IsChecked;
                        }
                    }
                }
                else
                    _allLoadCodes = false;
                // Only AllLoadCodes is announced here, not the derived selection properties.
                NotifyOfPropertyChange("AllLoadCodes");
            }
        }

        public ObservableCollection<LoadCodeInfo> LoadCodeList
        {
            get
            {
                return _loadCodeList;
            }
            // Replacing the collection announces only LoadCodeList. The count and selection
            // properties computed from it raise no notification of their own here.
            set
            {
                _loadCodeList = value;
                NotifyOfPropertyChange("LoadCodeList");
            }
        }

        public int LoadCodeCount
        {
            get
            {
                // Returns 0 when no list has been assigned.
                return LoadCodeList != null ? LoadCodeList.Count : 0;
            }
        }

        public bool IsLoadCodeEnabled
        {
            get
            {
                // Returns true as soon as one checked load code is found, and false for a null or
                // empty list. This gives the same answer as IsAnyCodeSelected.
                var loadCodes = _loadCodeList;
                if (loadCodes != null && loadCodes.Count > 0)
                {
                    foreach (var item in _loadCodeList)
                    {
                        if (item.IsChecked)
                            return true;
                    }
                }
                return false;
            }
        }

        public List<string> RadioCodes
        {
            get
            {
                return _radioCodes;
            }
            set
            {
                _radioCodes = value;
                NotifyOfPropertyChange("RadioCodes");
            }
        }

        public string SelectedRadioCode
        {
            get
            {
                return _selectedRadioCode;
            }
            set
            {
                _selectedRadioCode = value;
                // Choosing a radio code clears the load code path, and that setter raises its own
                // notification.
                LoadCodePathName = "";
                NotifyOfPropertyChange("SelectedRadioCode");
            }
        }

        public string LoadCodePathName
        {
            get
            {
                return _loadCodePathName;
            }
            set
            {
                _loadCodePathName = value;
                NotifyOfPropertyChange("LoadCodePathName");
            }
        }

        public bool IsAnyCodeSelected
        {
            get
            {
                // The scan stops at the first checked item. A null list counts as nothing
                // selected.
                bool isSelected = false;
                var loadcodes = _loadCodeList;
                if (loadcodes != null)
                {
                    foreach (var item in loadcodes)
                    {
                        if (item.IsChecked)
                        {
                            isSelected = true;
                            break;
                        }
                    }
                }
                return isSelected;
            }
        }


        #endregion
    }
}
