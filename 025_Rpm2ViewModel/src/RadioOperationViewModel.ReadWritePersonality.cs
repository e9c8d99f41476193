/*
 * Reads radio personalities from connected radios or from files, and writes the selected
 * personalities to radios or to an export file. ClickReadSelected reads only the first selected
 * connection: virtual radios load a user-chosen XML file or an .ee/.fl file pair, while real
 * connections hand the read to the ConnectionManager singleton. ReadPersonalityInfoFromRadio fills
 * _radioVsPersColl with one personality list per connection name. BindPersonalities, called by
 * InitRead and InitWrite, then copies the list for the single selected connection into _persList,
 * so the lists must be filled first for anything to bind. WriteToRadio and WriteToFile filter
 * personalities and connections through license, frequency and export checks and user prompts.
 * They then set IsRadioOperationInProgress, raise the operation-changed event and call
 * ConnectionManager.WriteRadio, and the catch blocks undo the flag and event if an exception
 * occurs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_RadioOperations;
using static RPM2_Utilities.Translator;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Windows.Documents;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using System.Windows;
using System.Threading;
using System.ComponentModel;
using Microsoft.Win32;
using System.Xml;

namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        #region FUNCTIONS_EVENTS
        /// <summary>
        /// Function invoked for Read selected personalities
        /// </summary>
        public void ClickReadSelected()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "ClickReadSelected()");
                // The flag is set before any checks. This method clears it again only on the
                // virtual-radio paths; for real connections it is still set when the method
                // returns.
                _isReadOperationInProgress = true;
                // Only the first selected connection is read, even when several are selected.
                if (_selectedConnections != null && _selectedConnections.Count > 0)
                {
                    // The label of the radio being read is its ESN when that is non-empty,
                    // otherwise its connection name. For example, an empty ESN with connection
                    // "Virtual Radio 1" gives "Virtual Radio 1".
                    if (_selectedConnections[0].ESN.Length > 0)
                    {
                        _radioInRead = _selectedConnections[0].ESN;
                    }
                    else
                    {
                        _radioInRead = _selectedConnections[0].ConnectionName;
                    }
                    NotifyOfPropertyChange("IsReadOperationInProgress");

                    // A connection counts as a virtual radio when its name contains this
                    // substring. Such radios are read from files on disk instead of from a device.
                    if (_selectedConnections[0].ConnectionName.Contains("Virtual Radio"))
                    {
                        OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                        if (_selectedConnections != null && _selectedConnections.Count > 0)
                        {
                            // XL-type and XL portable virtual radios are stored as a single XML
                            // file. All other virtual radios use an .ee file with a matching .fl
                            // file.
                            if (CommonFunctionalities.IsXLType(_selectedConnections[0].con.RadioName) || _selectedConnections[0].con.RadioName == Radios.XL_Portable)
                            {
                                dlg.Filter = "(*.xml)|*.xml";
                                // The dialog starts in a folder named after the ESN under the
                                // accessible path. String.Concat adds no separator between the two
                                // parts.
                                dlg.InitialDirectory = String.Concat(CommonFunctionalities.GetAccessiblePath(), _selectedConnections[0].ESN);
                                // ShowDialog returns a nullable bool. Cancel or close gives false
                                // or null, which skips the read and falls through to the flag
                                // reset below.
                                var result = dlg.ShowDialog();
                                if (result == true)
                                {
                                    var radioFilePath = dlg.FileName;
                                    if (String.IsNullOrEmpty(radioFilePath)) return;
                                    StreamReader sr = new StreamReader(radioFilePath);
                                    var xmlStr = sr.ReadToEnd();
                                    var xmlDoc = new XmlDocument();
                                    // Setting XmlResolver to null stops the document from
                                    // resolving external entities or DTD references while it
                                    // loads.
                                    xmlDoc.XmlResolver = null;
                                    // Malformed XML throws an XmlException. The catch block below
                                    // logs it and rethrows it.
                                    xmlDoc.LoadXml(xmlStr);
                                    sr.Close();
                                    var toGetXMWFiles = true;
                                    var statusmsg = "";
                                    var radioOperation = RadioPersonalityDistributor._radioperations;
                                    // Extraction runs on the shared radio operations instance,
                                    // with "Virtual Radio" as the source name. toGetXMWFiles and
                                    // statusmsg are passed by reference so RadioExtracted can
                                    // update them.
                                    radioOperation.RadioExtracted(xmlDoc, "Virtual Radio", false, _selectedConnections[0].con.RadioName, ref toGetXMWFiles, ref statusmsg);
                                }
                            }
                            else
                            {
                                dlg.Filter = "(*.ee)|*.ee";
                                dlg.InitialDirectory = String.Concat(CommonFunctionalities.GetAccessiblePath(), _selectedConnections[0].ESN);
                                var result = dlg.ShowDialog();
                                if (result == true)
                                {
                                    var eeFilePath = dlg.FileName;
                                    if (String.IsNullOrEmpty(eeFilePath)) return;
                                    // The .fl file has to sit beside the .ee file under the same
                                    // name. If it is missing, the read flags are cleared and the
                                    // method returns without reading.
                                    var flFilePath = eeFilePath.Replace(".ee", ".fl");
                                    // string.Replace changes every occurrence of ".ee" in the
                                    // path. For "D:\\r\\a.ee" the companion file is "D:\\r\\a.fl".
                                    if (!String.IsNullOrEmpty(flFilePath) && File.Exists(flFilePath))
                                    {
                                        var toGetXMWFiles = true;
                                        // RadioExtractednEEandFL takes the base path without an
                                        // extension. For example, "D:\\r\\a.ee" becomes
                                        // "D:\\r\\a".
                                        eeFilePath = eeFilePath.Replace(".ee", "");
                                        var radioOperation = RadioPersonalityDistributor._radioperations;
                                        // The radio type passed is
                                        // CommonFunctionalities.VirtualRadioType rather than the
                                        // connection's own RadioName.
                                        radioOperation.RadioExtractednEEandFL(eeFilePath, "Virtual Radio", false, CommonFunctionalities.VirtualRadioType, ref toGetXMWFiles);
                                    }
                                    else
                                    {
                                        _isReadOperationInProgress = false;
                                        _radioInRead = "";
                                        NotifyOfPropertyChange("IsReadOperationInProgress");
                                        return;
                                    }
                                }
                            }
                        }
                        // This runs after a virtual read finishes and after a cancelled dialog, so
                        // the UI no longer shows a read in progress.
                        _isReadOperationInProgress = false;
                        _radioInRead = "";
                        NotifyOfPropertyChange("IsReadOperationInProgress");
                    }
                    else
                    {
                        Int32[] successPersonalityIndex = new Int32[1];

                        // Each slot of persNames matches a position in _persList, and unselected
                        // slots stay null. _persList must be non-null here; a null list throws,
                        // and the exception is logged and rethrown.
                        string[] persNames = new string[_persList.Count];
                        // index starts at -1 so that after the first increment it is the
                        // zero-based position in _filteredConnectionList.
                        int index = -1;

                        foreach (RadioConnection con in _filteredConnectionList)
                        {
                            index++;

                            // In COM mode, connections are matched by device path. There is no
                            // break in this branch, so every filtered connection with the same
                            // path starts a read and raises the event.
                            if (COM && con.COMDevicePath == _selectedConnections[0].COMDevicePath)
                            {
                                _radioInRead = _selectedConnections[0].ConnectionName;

                                string[] devicePath = new string[1];

                                ConnectionManager.GetConnectionManager().ExitProgramModeNumber = ExitProgramModeNumber;
                                ConnectionManager.GetConnectionManager().SaveBinaryFile = SaveBinaryFile;

                                devicePath[0] = " ";
                                ConnectionManager.GetConnectionManager().ReadRadio(con.COMDevicePath, devicePath);

                                raise_RadioOperationChanged(RPM2_RadioOperations.RadioOperation.PersonalityRead, true);
                            }

                            else if (con.ESN.Length > 0 && con.ESN == _selectedConnections[0].ESN)
                            {
                                int i = 0;
                                foreach (ReadRadioPersonalityInfo info in _persList)
                                {
                                    // Checked personalities are always requested. In COM mode,
                                    // every non-empty name is requested as well. Example outside
                                    // COM mode: [A checked, B unchecked, C checked] gives
                                    // persNames [A, null, C].
                                    if (info.CheckedPersName)
                                    {
                                        persNames[i] = info.PersName;
                                    }
                                    else if (COM && info.PersName.Length > 0)
                                    {
                                        persNames[i] = info.PersName;
                                    }

                                    i = i + 1;
                                }
                                successPersonalityIndex[0] = index;

                                // The exit-program-mode and binary-save settings are copied to the
                                // ConnectionManager singleton before each read so that the read
                                // uses the current values.
                                ConnectionManager.GetConnectionManager().ExitProgramModeNumber = ExitProgramModeNumber;
                                ConnectionManager.GetConnectionManager().SaveBinaryFile = SaveBinaryFile;

                                // The read uses the connection's type and radio serial number. The
                                // break stops the scan at the first matching ESN.
                                ConnectionManager.GetConnectionManager().ReadUSBandWifi(con.ConnectionType, con.con.RadioSerialNumber, persNames);

                                break;
                            }

                        }
                    }
                }
                else
                {
                    // With no selection nothing is read. The in-progress flag set above is still
                    // set when the method returns.
                    Logger.Log(RPMLogType.Error, GetType().FullName, "Selected connection is null or Connection list is 0");

                }
                Logger.TraceExitMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "ClickReadSelected()");
            }
            catch (Exception e)
            {
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e);
                Logger.Error(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "ClickReadSelected()", "throw Exception");
                // Exceptions are rethrown after logging, so the caller still sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Function invoked for reading personality model from connection list
        /// </summary>
        public void ReadPersonalityInfoFromRadio()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "ReadPersonalityInfoFromRadio()");
                ReadRadioPersonalityInfo rradio = null;
                ObservableCollection<ReadRadioPersonalityInfo> readlist = null;
                if (_connectionList != null)
                {
                    // The map is rebuilt from scratch on each call, so connections that are gone
                    // leave no stale lists behind.
                    _radioVsPersColl.Clear();
                    foreach (RadioConnection radioConnection in _connectionList)
                    {
                        // The 150 ms pause runs for every connection, including the ones skipped
                        // below. For example, four connections block the calling thread for at
                        // least 600 ms.
                        System.Threading.Thread.Sleep(150);
                        // Virtual radios and dual-programming-file connections get no entry.
                        // BindPersonalities therefore leaves _persList null when one of them is
                        // selected.
                        if (radioConnection.ConnectionName.Contains("Virtual Radio") || radioConnection.ConnectionType == RadioConnType.T_XG100PM_DUAL_PROG_FILE)
                            continue;
                        readlist = new ObservableCollection<ReadRadioPersonalityInfo>();

                        // The ConnectionManager indexer looks up the connection by name and type.
                        // Each mission plan name becomes one row in the list.
                        foreach (string persName in ConnectionManager.GetConnectionManager()[radioConnection.ConnectionName, radioConnection.ConnectionType].MissionPlanList)
                        {
                            rradio = new ReadRadioPersonalityInfo();
                            rradio.PersName = persName;
                            // IsNonComEnabled defaults to true. It is cleared only for the active
                            // plan when the selected radio type is neither OTAP nor
                            // dual-programming-file.
                            rradio.IsNonComEnabled = true;

                            if (ConnectionManager.GetConnectionManager()[radioConnection.ConnectionName, radioConnection.ConnectionType].ActiveMissionPlan == persName)
                            {
                                // The switch uses _selectedRadioType, the type chosen in the view
                                // model, not the type of the connection being scanned.
                                switch (_selectedRadioType)
                                {
                                    case RadioConnType.T_XG100PM_OTAP:
                                    case RadioConnType.T_XG100PM_DUAL_PROG_FILE:
                                        {
                                            rradio.ActivateName = Translate.Translate("Active").ToString();
                                            rradio.IsActiveFlag = true;

                                            break;
                                        }
                                    // For other radio types, the active plan is neither marked
                                    // active nor enabled for non-COM use.
                                    default:
                                        {
                                            rradio.IsActiveFlag = false;
                                            rradio.IsNonComEnabled = false;
                                            break;
                                        }
                                }
                            }
                            var radiotype = ConnectionManager.GetConnectionManager()[radioConnection.ConnectionName, radioConnection.ConnectionType].RadioName;

                            // Reactivating a personality is allowed only on XL-type or XL portable
                            // radios.
                            if ((radiotype == Radios.XL_Portable) || (CommonFunctionalities.IsXLType(radiotype)))
                                rradio.IsPersonReactivateAllowed = true;
                            else
                                rradio.IsPersonReactivateAllowed = false;
                            readlist.Add(rradio);
                        }
                        _radioVsPersColl.Add(radioConnection.ConnectionName, readlist);
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "ReadPersonalityInfoFromRadio()");
            }
            catch (Exception e)
            {
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e);
                throw;
            }

        }

        /// <summary>
        /// Function to bind personalities to the DG in the personality client screen
        /// </summary>
        public void BindPersonalities()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "BindPersonalities()");
                // _persList is reset first, so it stays null when no list is found for the
                // selection.
                _persList = null;
                _allPersonalities = false;

                // A list is bound only when exactly one connection is selected. Selecting several
                // connections leaves the list null.
                if ((SelectedConnections != null && SelectedConnections.Count == 1) && (_filteredConnectionList != null && _filteredConnectionList.Count > 0)
                    && _radioVsPersColl != null)
                {
                    string connName = SelectedConnections[0].ConnectionName;
                    if (_radioVsPersColl.ContainsKey(connName))
                        _persList = _radioVsPersColl[connName];

                    // The notifications fire even when no list was found, so the grid clears for
                    // an unknown connection.
                    NotifyOfPropertyChange("PersonalityList");
                    NotifyOfPropertyChange("ItemCount");
                    raise_PersonalityListChanged(null, null);
                }

                // count holds the number of unchecked personalities.
                int count = 0;
                if (_persList != null)
                {
                    foreach (ReadRadioPersonalityInfo info in _persList)
                    {
                        if (!info.CheckedPersName)
                            count++;
                    }

                    // AllPersonalities is true only when the list is non-empty and every entry is
                    // checked. For example, three entries all checked give true, while an empty
                    // list gives false.
                    if (_persList.Count > 0 && count == 0)
                        _allPersonalities = true;
                    else
                        _allPersonalities = false;

                }
                NotifyOfPropertyChange("AllPersonalities");
                Logger.TraceExitMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "BindPersonalities()");
            }
            catch (Exception e)
            {
                // Errors here are logged and swallowed, so callers such as InitRead carry on.
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e);
            }
        }

        /// <summary>
        /// Function used to initialise and read the read operation
        /// </summary>
        public void InitRead()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "ReadInit()");
                OperationName = Translate.Translate("PersonalityHeader").ToString();
                // Binding runs before IsReadEnabled is re-announced, so the bound list and
                // AllPersonalities are already current when that property is read.
                BindPersonalities();
                NotifyOfPropertyChange("IsReadEnabled");

                Logger.TraceExitMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "ReadInit()");
            }
            catch (Exception e)
            {
                // Unlike InitWrite, this method logs exceptions without rethrowing them.
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e);
            }


        }

        /// <summary>
        /// Function used to initialise the write operation
        /// </summary>
        public void InitWrite()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteInit()");
                OperationName = Translate.Translate("PersonalityHeader").ToString();
                BindPersonalities();
                // After binding, the selection-change handling runs directly with a null sender
                // and null event args.
                SelectedPersonalityChanged(null, null);
                Logger.TraceExitMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteInit()");
            }
            catch (Exception e)
            {
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e);
                // Unlike InitRead, this method rethrows after logging.
                throw;
            }
        }

        /// <summary>
        /// function to write personality to radio
        /// </summary>
        public void WriteToRadio()
        {
            bool flagframewfreqtoradio = true;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteToRadio()");
                string messageForCH = string.Empty;
                ObservableCollection<object> MultiPersonality = new ObservableCollection<object>();

                // Port polling for all ports is turned off before the write starts.
                _isPollPortAll = false;
                StringBuilder talkAroundConnFirmName = new StringBuilder();
                StringBuilder CHFirmName = new StringBuilder();
                // When no personality is selected, nothing is written and only the exit trace
                // runs.
                if (SelectedPersToWrite.Count > 0)
                {
                    List<string> tempPersNameList = new List<string>();
                    List<string> persNameColl = new List<string>();
                    List<Connection> cons = new List<Connection>();
                    List<Connection> unsuppfreqcon = new List<Connection>();

                    foreach (object obj in SelectedPersToWrite)
                    {
                        PersonalityModel model = obj as PersonalityModel;

                        //License check added for AAC
                        if (!AACPermissionToWrite(model))
                        {
                            // A single personality that fails the AAC check aborts the whole write
                            // before any connection is considered. When esnLockedToWansInfo is
                            // set, it is appended to the message.
                            if (!String.IsNullOrEmpty(esnLockedToWansInfo))
                            {
                                RPMMessageBox.Show("AAC License Violation. " + esnLockedToWansInfo, "Radio Personality Manager 2", MessageBoxButton.OK);
                            }
                            else
                            {
                                RPMMessageBox.Show("AAC License Violation. Radio programming not permitted for this personality.", "Radio Personality Manager 2", MessageBoxButton.OK);
                            }
                            return;
                        }

                        persNameColl.Add(model.Name);

                        // In COM mode this holds the radio name of the last selected personality,
                        // because each loop pass overwrites it.
                        if (COM)
                        {
                            messageForCH = model.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioName;
                        }
                        MultiPersonality.Add(obj);
                    }

                    // ret records the outcome of the out-of-range prompt and the connection types
                    // seen. Connections processed while it is still None are skipped in the next
                    // loop.
                    MessageBoxResult ret = MessageBoxResult.None;

                    foreach (RadioConnection con in SelectedConnections)
                    {
                        // Only the first connection with unsupported frequencies is prompted. An
                        // INPC connection gets an OK-only notice and the loop stops. Other types
                        // get a Yes/No question: Yes stops the loop, and No cancels the whole
                        // write.
                        if (con.IsUnSupFreq == true)
                        {
                            if (con.ConnectionType == RadioConnType.T_XG100PM_INPC)
                            {
                                ret = MessageBoxResult.Yes;
                                // The band split shown in the message comes from the first
                                // selected personality only.
                                ret = RPMMessageBox.Show("The selected personality bandsplit(" + ((PersonalitySynopsisViewModel)((PersonalityModel)SelectedPersToWrite[0]).PersonalitySynopsisModel).EffectiveBandSplitStr + ") does not support the selected radio frequency range(" + con.SupportedFrequencies + "). Write personality is not available", "Out of range frequency", MessageBoxButton.OK);
                                ChkWriteBtnVisibilility = true;
                                break;
                            }
                            else
                            {
                                ret = RPMMessageBox.Show("The personality contains out of range frequencies in \"Band Hunt Data\" or \"Frequency Sets\" for one or more selected radios(s).Do you want to write the personality?", "Out of range frequency", MessageBoxButton.YesNo);

                                if (ret == MessageBoxResult.Yes)
                                {
                                    ChkWriteBtnVisibilility = false;
                                    // Breaking here leaves ret as Yes, so later connections are
                                    // not prompted and all of them pass the None check below.
                                    break;
                                }
                                else
                                {
                                    ChkWriteBtnVisibilility = true;
                                    return;
                                }

                            }

                        }
                        // INPC, OTAP and dual-programming-file connections set ret to Yes. If no
                        // selected connection has one of these types and none was prompted, ret
                        // stays None and nothing is written.
                        if (con.ConnectionType == RadioConnType.T_XG100PM_INPC || con.ConnectionType == RadioConnType.T_XG100PM_OTAP || con.ConnectionType == RadioConnType.T_XG100PM_DUAL_PROG_FILE)
                            ret = MessageBoxResult.Yes;
                    }

                    foreach (RadioConnection con in SelectedConnections)
                    {
                        // The talkaround warning applies to OTAP or dual-programming-file
                        // connections that are not XL200M VCH/CH or XL portable. The supported
                        // frequencies must be non-empty, include the 900 band and include neither
                        // VHF nor UHF, and ValidateTalkaround must return true.
                        if ((con.ConnectionType == RadioConnType.T_XG100PM_OTAP || con.ConnectionType == RadioConnType.T_XG100PM_DUAL_PROG_FILE)
                                      && (!CommonFunctionalities.IsXL200M_VCH_CH(con.RadioName) && con.RadioName != Radios.XL_Portable && !String.IsNullOrEmpty(con.SupportedFrequencies)
                                      && !con.SupportedFrequencies.Contains(CommonFunctionalities.SingleBandVHF)
                                      && !con.SupportedFrequencies.Contains(CommonFunctionalities.SingleBandUHF)
                                      && con.SupportedFrequencies.Contains(CommonFunctionalities.SingleBand900) && ValidateTalkaround()))
                        {
                            // The names are joined as "R1 ,R2 ,R3" for the talkaround message.
                            if (talkAroundConnFirmName.Length == 0)
                                talkAroundConnFirmName.Append(con.ConnectionName);

                            else
                                talkAroundConnFirmName.Append(" ," + con.ConnectionName);

                            // These connections are still added to cons below. This list only
                            // records which ones to remove if the user declines the talkaround
                            // prompt.
                            unsuppfreqcon.Add(con.con);
                        }

                        // An INPC connection with unsupported frequencies is never written,
                        // because the user only received an OK notice for it.
                        if (con.ConnectionType == RadioConnType.T_XG100PM_INPC && con.IsUnSupFreq == true) continue;

                        if ((ret == MessageBoxResult.No) && (con.IsUnSupFreq == true))
                        {
                            ChkWriteBtnVisibilility = true;
                            continue;

                        }
                        else if (ret == MessageBoxResult.None)
                        {
                            ChkWriteBtnVisibilility = true;
                            continue;
                        }


                        cons.Add(con.con);
                    }

                    if (talkAroundConnFirmName.Length > 0)
                    {
                        MessageBoxResult talkAroundmessage = RPMMessageBox.Show(String.Format(Translate.Translate("TalkAroundMsg").ToString(), talkAroundConnFirmName.ToString()), "Talkaround", MessageBoxButton.YesNo);

                        // Declining or dismissing the prompt removes only the talkaround
                        // connections. The remaining connections are still written.
                        if ((talkAroundmessage == MessageBoxResult.No) || (talkAroundmessage == MessageBoxResult.None))
                        {
                            int loop = unsuppfreqcon.Count;
                            for (int j = 0; j < loop; j++)
                                if (cons.Contains(unsuppfreqcon[j]))
                                    cons.Remove(unsuppfreqcon[j]);

                            ChkWriteBtnVisibilility = true;
                        }
                    }

                    if (USB && CHFirmName.Length > 0)
                    {
                        int loop = CHFirmName.Length;
                        loop = loop - 1;
                        CHFirmName.Length = loop ;
                        ConnectionManager.ShowMessageBox(String.Format(Translate.Translate("CannotProgramForCH").ToString(), CHFirmName.ToString()), Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);
                    }

                    // The connection type depends on the mode: USB gives OTAP, otherwise COM gives
                    // INPC, and otherwise the dual-programming-file type is used.
                    RadioConnType connectionType = RadioConnType.T_XG100PM_OTAP;
                    if (USB)
                        connectionType = RadioConnType.T_XG100PM_OTAP;
                    else
                        connectionType = (COM == true) ? RadioConnType.T_XG100PM_INPC : RadioConnType.T_XG100PM_DUAL_PROG_FILE;

                    // When every connection was filtered out, the method returns before the
                    // in-progress flag is set or any event is raised.
                    if (cons.Count == 0)
                        return;

                    // The flag and the event are set before WriteRadio, so the catch block can
                    // roll them back. This method does not clear them on success.
                    IsRadioOperationInProgress = true;

                    raise_RadioOperationChanged(CurrentRadioOperation, true);
                    ConnectionManager.GetConnectionManager().SaveBinaryFile = SaveBinaryFile;
                    // persNameColl and MultiPersonality were filled in the same loop, so the names
                    // and personality objects line up by index.
                    ConnectionManager.GetConnectionManager().WriteRadio(connectionType, cons.ToArray(), tempPersNameList.ToArray(), persNameColl.ToArray(), MultiPersonality);
                }
                Logger.TraceExitMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteToRadio()");
            }
            catch (Exception e)
            {
                // The rollback runs only when the flag was set, so a failure before the write
                // started raises no false end-of-operation event.
                if (IsRadioOperationInProgress)
                {
                    IsRadioOperationInProgress = false;
                    raise_RadioOperationChanged(CurrentRadioOperation, false);
                }
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e);
                Logger.Error(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteToRadio()", "throw Exception");
                throw;
            }
        }

        /// <summary>
        /// function to write personality to file
        /// </summary>
        public void WriteToFile()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteToRadio()");
                ObservableCollection<object> MultiPersonality = new ObservableCollection<object>();
                if (SelectedPersToWrite.Count > 0)
                {
                    List<string> tempPersNameList = new List<string>();
                    List<string> persNameColl = new List<string>();
                    List<string> xl200PersNameList = new List<string>();
                    List<string> xlPorPersNameList = new List<string>();
                    List<Connection> tempList1 = new List<Connection>();

                    // An in-memory USB connection acts as the write target for the export. Its
                    // serial number is "File Writer" and its radio name is XG.
                    USBConnection sCon = new RPM2_RadioOperations.USBConnection();
                    sCon.Programmer.ProgEngine = new XGProgrammingEngine();
                    sCon.ProgEngine = sCon.Programmer.ProgEngine;
                    sCon.RadioInfo = (IBaseRadioInfo)new XGProgrammingEngine.RadioInformation();
                    sCon.RadioSerialNumber = "File Writer";
                    sCon.RadioName = Radios.XG;
                    // The engine and the connection point at each other, both directly and through
                    // the Programmer, so the engine can reach its connection from either path.
                    sCon.ProgEngine.XGConnection = sCon;
                    sCon.Programmer.ProgEngine.XGConnection = sCon.ProgEngine.XGConnection;
                    tempList1.Add(sCon);

                    string ret = "";
                    // The foreach casts each selected item to PersonalityModel, so an item of
                    // another type throws InvalidCastException.
                    foreach (PersonalityModel model in SelectedPersToWrite)
                    {
                        //License check added for AAC
                        if (!AACPermissionToWrite(model))
                        {
                            // The license, ESK and P25-WAN checks run in that order for each
                            // personality. The first one that fails aborts the whole export before
                            // anything is written.
                            RPMMessageBox.Show("AAC License Violation. Personality Export not permitted.", "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }

                        if (ContainsEskProtectedData(model))
                        {
                            RPMMessageBox.Show("ESK Protected data. Personality Export not permitted.", "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }

                        GeneralOptionsModel generalOptions = model.GetOption<GeneralOptionsModel>(ViewModelEnum.General);
                        // A personality with no general options passes this check.
                        if (generalOptions != null && generalOptions.P25WANLockout)
                        {
                            RPMMessageBox.Show("P25-WAN ESN lock. Personality Export not permitted.", "Radio Personality Manager 2", MessageBoxButton.OK);
                            return;
                        }

                        //Can't export personalities with errors for current radio or XG Radio Personality to XMZ file
                        bool currentRadioHasError = model.HasErrorForCurrentRadio();

                        string presName;
                        // Only error-free XL-type personalities are exported. Any other
                        // personality is skipped and sets the shared message shown after the loop.
                        if (!currentRadioHasError && CommonFunctionalities.IsXLType(model.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                        {
                            presName = model.Name;
                            // Portable and non-portable XL names go into separate lists. Each name
                            // is therefore checked only against names already accepted in the same
                            // family.
                            if (CommonFunctionalities.IsPortableType(model.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                            {
                                if (IsOKToAddForExport(presName, xlPorPersNameList))
                                {
                                    xlPorPersNameList.Add(presName);
                                    persNameColl.Add(presName);
                                    MultiPersonality.Add(model);
                                }
                            }
                            else
                            {
                                if (IsOKToAddForExport(presName, xl200PersNameList))
                                {
                                    xl200PersNameList.Add(presName);
                                    persNameColl.Add(presName);
                                    MultiPersonality.Add(model);
                                }
                            }
                        }
                        else
                        {
                            ret = "XG Radio Personalities and Personalities with errors can not be exported to XMZ files.";
                        }
                    }
                    // The rejection message is shown once however many personalities were skipped,
                    // and the export continues with the accepted ones.
                    if (ret != "")
                        ConnectionManager.ShowMessageBox(ret, Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);

                    // The file-change connection type routes WriteRadio to file output instead of
                    // a radio.
                    RadioConnType connectionType = RadioConnType.T_FILE_CHNG;

                    IsRadioOperationInProgress = true;
                    raise_RadioOperationChanged(CurrentRadioOperation, true);

                    // The export-success handler is attached before WriteRadio starts, so it is in
                    // place when the export reports back. Each call adds one more subscription.
                    ConnectionManager.NotifyExportSuccess += ReportExportSuccess;
                    ConnectionManager.GetConnectionManager().SaveBinaryFile = SaveBinaryFile;
                    // The only connection passed is the in-memory file-writer built above.
                    ConnectionManager.GetConnectionManager().WriteRadio(connectionType, tempList1.ToArray(), tempPersNameList.ToArray(), persNameColl.ToArray(), MultiPersonality);

                }
                Logger.TraceExitMethod(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteToFile()");
            }
            catch (Exception e)
            {
                // As in WriteToRadio, the progress flag and event are rolled back only if they
                // were set before the failure.
                if (IsRadioOperationInProgress)
                {
                    IsRadioOperationInProgress = false;
                    raise_RadioOperationChanged(CurrentRadioOperation, false);
                }
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e);
                Logger.Error(Logger.ScreenType.PersonalityClient, nameof(RadioOperationViewModel), "WriteToFile()", "throw Exception");
                throw;
            }
        }

        #endregion


    }
}
