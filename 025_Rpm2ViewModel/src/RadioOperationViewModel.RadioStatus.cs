/*
 * Keeps the radio connection lists, the selection and the in-use flags of the radio operation
 * screen in step with connection and operation callbacks, and lets the user edit friendly names.
 * Callbacks are marshalled synchronously onto the WPF dispatcher thread. There,
 * RefreshConnectionListUSB and UpdateRadioOperationStatus rebuild _filteredConnectionList, restore
 * the earlier selection by connection name and re-read personality data. In-use flags on
 * RadioConnection objects are set per event or recomputed from ConnectionManager.RadiosInProgress,
 * and IsRadioOperationInProgress is derived from the flags of the selected connections. The
 * friendly-name flow shows a popup, keeps only changed, non-blank names and writes them as a
 * connection-name to friendly-name dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Caliburn.Micro;
using RPM2_RadioOperations;
using RPM2_Utilities;
using RPMShellViewModel = RPM2_ViewModel.RPMShellViewModel;

namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>The method's name as the trace log shows it, e.g. "ReadConnections()".</summary>
        private static string GetMethodInfo(MethodBase method) => method == null ? string.Empty : method.Name + "()";

        #region Friendlyname
        /// <summary>
        /// Lets the user rename the selected radios through a modal popup and writes only the names
        /// that changed. Any selected connection failing IsXLTypeWithoutRadio02 aborts the whole
        /// action with an alert before the popup is built, and only radios passing IsXLType become
        /// popup rows. Exceptions are logged and rethrown to the caller.
        /// </summary>
        public void UpdateFriendlyName()
        {
            #region Local Variable Declaration
            FriendlyNamePopUpViewModel myForm = null;
            ObservableCollection<RadioConnection> selectedConnectionList = null;
            #endregion

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.VM, GetType().Name, GetMethodInfo(MethodBase.GetCurrentMethod()));


                // One non-qualifying radio in the selection is enough to stop, so nothing is
                // written for the other radios either.
                foreach (RadioConnection rc in SelectedConnections)
                {
                    if (!CommonFunctionalities.IsXLTypeWithoutRadio02(rc.RadioType))
                    {
                        RPMMessageBox.Show("Please select Daytona Radio only", "Radio Selection Alert", MessageBoxButton.OK);
                        return;
                    }
                }


                //Copy the selected connections to check for its validity from the popup
                selectedConnectionList = SelectedConnections;
                myForm = new FriendlyNamePopUpViewModel();
                myForm.FriendlyNameViewModelList = new ObservableCollection<FriendlyNameViewModel>();//This list will be passed to FriendlyName popup.
                // Records each radio's name as shown before editing, keyed by connection name, so
                // the removal loop after the dialog can drop rows the user left unchanged.
                // Dictionary.Add throws on a repeated connection name, which the catch block logs
                // and rethrows.
                myForm.FriendlyNameWithESN = new Dictionary<string, string>();
                foreach (RadioConnection rc in selectedConnectionList)
                {
                    FriendlyNameViewModel fnv = new FriendlyNameViewModel();
                    if (CommonFunctionalities.IsXLType(rc.RadioType))
                    {
                        // Stays empty unless truncation is needed; e.g. a 20-character name keeps
                        // its first 16 characters, while a name of 16 or fewer is used as it is.
                        string Is16D = string.Empty;

                        //Check for friendly name length only in case of XL Type radio.
                        if (rc.FriendlyName.Length > 16)//if length is more than 16 chars, which happens sometimes due to Radio issue, restrict friendly name length to 16
                            Is16D = rc.FriendlyName.Substring(0, 16);

                        string friendlyName;
                        if (!String.IsNullOrEmpty(Is16D))//if friendly name is set to have 16 chars restrict friendly name length to 16
                            friendlyName = Is16D;
                        else
                            friendlyName = rc.FriendlyName;

                        fnv.FriendlyName = friendlyName;
                        fnv.ConnectionName = rc.ConnectionName;
                        fnv.publish1 += myForm.NotifyMe;

                        myForm.FriendlyNameViewModelList.Add(fnv);
                        myForm.FriendlyNameWithESN.Add(fnv.ConnectionName, fnv.FriendlyName);
                    }
                }

                // The dialog is shown only when at least one XL-type radio made it into the popup
                // list.
                if (myForm != null && myForm.FriendlyNameViewModelList != null && myForm.FriendlyNameViewModelList.Count > 0)
                {
                    //Show the popup to edit the friendly names
                    bool? result = WindowManager.ShowDialog(myForm);
                }
                bool chk = false;
                // Only an OK result can lead to a write; any other result leaves the radios
                // untouched.
                if (myForm.Result == MessageBoxResult.OK)
                {
                    foreach (RadioConnection selectedConnection in SelectedConnections)
                    {
                        // chk is reset for each selected connection, so after the loop it tells
                        // only whether the last connection in SelectedConnections still has a row
                        // in the popup list; that value gates both the alert and the write below.
                        chk = false;
                        foreach (FriendlyNameViewModel selectedConnectionInPopupWIndow in myForm.FriendlyNameViewModelList)
                        {
                            if (selectedConnection.ConnectionName == selectedConnectionInPopupWIndow.ConnectionName)
                            {
                                chk = true;
                            }

                        }

                    }

                    if (!chk)
                    {
                        RPMMessageBox.Show("Selected Radio(s) got disconnected, Please re-select the Radio(s)", "Radio to Write Unavailable Alert", MessageBoxButton.OK);
                    }

                    //Remove the radios from friendly name write list if the Friendly name is Empty.
                    for (int i = 0; i < myForm.FriendlyNameViewModelList.Count; i++)
                    {
                        // Drops rows whose name is blank or whitespace, or still equal to the
                        // value recorded in FriendlyNameWithESN before the dialog, so only real
                        // edits reach the radios.
                        if (String.IsNullOrEmpty(myForm.FriendlyNameViewModelList[i].FriendlyName) ||
                            String.IsNullOrWhiteSpace(myForm.FriendlyNameViewModelList[i].FriendlyName) ||
                            (myForm.FriendlyNameWithESN[myForm.FriendlyNameViewModelList[i].ConnectionName] == myForm.FriendlyNameViewModelList[i].FriendlyName))
                        {
                            myForm.FriendlyNameViewModelList.RemoveAt(i);
                            // After RemoveAt the later rows shift down by one, hence the step
                            // back: with rows A, B, C and B removed at index 1, i becomes 0, the
                            // loop raises it to 1 and C is checked next.
                            i = i - 1;
                        }//Remove from list if FriendlyName is empty and if it is not modified
                    }//end of for loop

                    // Writes only when an edited row remains and chk held; the connection type
                    // comes from the USB flag, so anything that is not USB is sent as WIFI.
                    if ((myForm.FriendlyNameViewModelList.Count > 0) && chk)
                    {

                        //To implement Friendly Name
                        RadioConnType radioType = USB ? RadioConnType.USB : RadioConnType.WIFI;    //As friendly name update is being done for USB/WiFi only.
                        // The dictionary maps connection name to new friendly name and is built
                        // from the rows left after the removal loop.
                        ConnectionManager.GetConnectionManager().WriteFriendlyName(radioType, FriendlyNameToDictionary(myForm));  //Write Friendlyname with dictionary                      
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.VM, GetType().Name, GetMethodInfo(MethodBase.GetCurrentMethod()));
            }
            catch (Exception ex)
            {
                // The failure is logged twice, once with the exception and once as a trace line,
                // then rethrown so the caller sees it.
                RPMShellViewModel.Log(RPMLogType.Exception, this.GetType().FullName, ex);
                Logger.Error(Logger.ScreenType.VM, this.GetType().Name, GetMethodInfo(MethodBase.GetCurrentMethod()), "throw Exception");
                throw;
            }

            return;
        }


        /// <summary>
        /// Function to fetch the Friendlyname and ESN from the FriendlyNameViewModelList 
        /// and convert it to dictionary for passing to Aac
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Dictionary<string, string> FriendlyNameToDictionary(FriendlyNamePopUpViewModel value)
        {
            // Created outside the try so the catch block can return whatever was added before a
            // failure.
            Dictionary<string, string> FriendlyNameList = new Dictionary<string, string>();
            try
            {                
                ObservableCollection<FriendlyNameViewModel> tempFriendlyNameViewModelList;
                tempFriendlyNameViewModelList = value.FriendlyNameViewModelList;
                string fn;
                string esn;
                foreach (FriendlyNameViewModel fnv in tempFriendlyNameViewModelList)
                {

                    fn = string.Empty;
                    esn = string.Empty;
                    // Rows missing either value are skipped rather than written as empty entries.
                    if (fnv.FriendlyName != null && fnv.FriendlyName != string.Empty &&
                        fnv.ConnectionName != null && fnv.ConnectionName != string.Empty)
                    {
                        fn = fnv.FriendlyName;
                        esn = fnv.ConnectionName;
                        FriendlyNameList.Add(esn, fn);
                    }
                }
                return FriendlyNameList;

            }
            catch (Exception ex)
            {                
                // A failure, such as Add meeting a connection name already in the dictionary, is
                // logged and not rethrown; the caller receives the entries added up to that point.
                RPMShellViewModel.Log(RPMLogType.Exception, this.GetType().FullName, ex);
                return FriendlyNameList;
            }
        }
        #endregion

        #region Radio Operation Events

        /// <summary>
        /// Callback for radio operations, which may arrive off the UI thread. Dispatcher.Invoke
        /// runs UpdateRadioOperationStatus synchronously on the dispatcher thread: operation is
        /// passed as the first argument and the two array items fill the remaining parameters, so
        /// the handler receives operation, radioType and radioName in that order.
        /// </summary>
        public void RadioOperationCompleted(RadioOperation operation, RadioConnType radioType, string radioName)
        {
            object[] objRadioLists = new object[2] { radioType, radioName };
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<RadioOperation, RadioConnType, string>(UpdateRadioOperationStatus), operation, objRadioLists);
        }

        /// <summary>
        /// Applies one radio operation event to the view model. Started and Completed update the
        /// in-use flag of the named connection, the per-radio record for USB and WIFI,
        /// IsRadioOperationInProgress and the RadioOperationChanged event. Any other operation
        /// value becomes CurrentRadioOperation and triggers a personality re-read. It is reached
        /// through the dispatcher from RadioOperationCompleted.
        /// </summary>
        public void UpdateRadioOperationStatus(RadioOperation operation, RadioConnType radioType, string radioName)
        {
            try
            {
                if (operation == RPM2_RadioOperations.RadioOperation.Started)
                {
                    if (radioType == RadioConnType.USB || radioType == RadioConnType.WIFI)
                    {
                        // For USB and WIFI a radio is recorded in _usbRadioInUseStatus once; a
                        // repeated Started for the same name finds the entry and leaves the
                        // dictionary alone. TryGetValue writes into _currentRadioOperation either
                        // way: the stored value when found, the enum's default when not, which is
                        // then overwritten with Started. A null radioName skips the lookup and
                        // leaves the field as it was.
                        if (radioName != null && !_usbRadioInUseStatus.TryGetValue(radioName, out _currentRadioOperation))
                        {
                            _currentRadioOperation = RPM2_RadioOperations.RadioOperation.Started;
                            _usbRadioInUseStatus.Add(radioName, RPM2_RadioOperations.RadioOperation.Started);
                        }
                    }
                    else
                    {
                        _currentRadioOperation = RPM2_RadioOperations.RadioOperation.Started;
                    }
                    // A null or empty name marks no connection, but the event below is still
                    // raised.
                    if (radioName != null && radioName.Length > 0)
                    {
                        SetRadioInUse(radioName, true);

                        ValidateIsRadioOperationInProgress();
                    }

                    // The second argument is true on start and false on completion.
                    raise_RadioOperationChanged(CurrentRadioOperation, true);
                }
                else if (operation == RPM2_RadioOperations.RadioOperation.Completed)
                {
                    // The in-use flag is cleared before the per-radio record is removed, so
                    // IsRadioOperationInProgress already reflects the completion.
                    if (radioName != null && radioName.Length > 0)
                    {
                        SetRadioInUse(radioName, false);

                        ValidateIsRadioOperationInProgress();
                    }

                    if (radioType == RadioConnType.USB || radioType == RadioConnType.WIFI)
                    {
                        // Only a radio recorded at Started is removed; a name never recorded
                        // leaves _currentRadioOperation holding the enum's default from
                        // TryGetValue.
                        if (radioName != null && _usbRadioInUseStatus.TryGetValue(radioName, out _currentRadioOperation))
                        {
                            _currentRadioOperation = RPM2_RadioOperations.RadioOperation.Completed;
                            _usbRadioInUseStatus.Remove(radioName);
                        }
                    }
                    else
                    {
                        _currentRadioOperation = RPM2_RadioOperations.RadioOperation.Completed;
                    }

                    // _isAutomaticConnectionUpdate is set by RadioConnectionChanged on a Refreshed
                    // event; while it is true, every completion re-reads personality data from the
                    // radios.
                    if (_isAutomaticConnectionUpdate)
                    {
                        ReadPersonalityInfoFromRadio();
                        BindPersonalities();
                        NotifyOfPropertyChange(() => PersonalityList);
                    }

                    // A pending read ends when the completed radio is the one in _radioInRead, or
                    // when the event carries an empty name, which is taken as ending any read.
                    // E.g. with _radioInRead "R1", a completion for "R2" keeps the read flag set
                    // but still raises RadioOperationChanged with false and clears
                    // AllPersonalities.
                    if (_isReadOperationInProgress == true && radioName != null)
                    {
                        bool isReadInProgress = false;

                        if (radioName.Length > 0)
                        {
                            if (_radioInRead.Equals(radioName))
                            {
                                isReadInProgress = true;
                            }
                        }
                        else if (radioName.Length == 0)
                        {
                            isReadInProgress = true;
                        }

                        if (isReadInProgress)
                        {
                            _isReadOperationInProgress = false;
                            _radioInRead = "";

                            NotifyOfPropertyChange(() => IsReadOperationInProgress);
                        }

                        raise_RadioOperationChanged(CurrentRadioOperation, false);

                        AllPersonalities = false;
                        NotifyOfPropertyChange(() => AllPersonalities);
                    }
                    else if (_isRadioOperationInProgress == false && radioName != null)
                    {
                        // With no read pending, the false notification is raised only while
                        // _isRadioOperationInProgress is false.
                        raise_RadioOperationChanged(CurrentRadioOperation, false);
                    }
                }
                else
                {
                    // Any other operation value is stored as it is through the
                    // CurrentRadioOperation property.
                    CurrentRadioOperation = operation;

                    // After a personality activation on USB the connections are read again. The
                    // earlier selection is saved first so UpdateSelectedConnections can map it
                    // onto the new objects, and that restore runs only when more than one
                    // connection is listed.
                    if (operation == RPM2_RadioOperations.RadioOperation.PersonalityActivated && SelectedRadioType == RadioConnType.USB)
                    {
                        _previousSelectedConnections = this.SelectedConnections;
                        ReadConnections(radioType);
                        BindConnections(string.Empty);

                        if (_filteredConnectionList != null && _filteredConnectionList.Count > 1)
                        {
                            UpdateSelectedConnections();
                        }
                    }

                    // Personality data is re-read for every operation other than Started and
                    // Completed.
                    ReadPersonalityInfoFromRadio();
                    BindPersonalities();
                    NotifyOfPropertyChange(() => PersonalityList);
                }

            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Handles connection added, removed and refreshed callbacks; events for a connection type
        /// other than the one selected on screen are ignored. A Refreshed event records whether the
        /// refresh was automatic, which later decides whether RefreshConnectionListUSB rebuilds the
        /// list and whether completions re-read personalities. The work is marshalled synchronously
        /// to the dispatcher thread, as in RadioOperationCompleted.
        /// </summary>
        public void RadioConnectionChanged(RadioConnectionOperation operation, RadioConnType radioType, string radioName, bool automaticConnection)
        {
            try
            {
                if (SelectedRadioType == radioType)
                {
                    if (operation == RadioConnectionOperation.Refreshed)
                    {
                        _isAutomaticConnectionUpdate = automaticConnection;
                    }
                    object[] radioInfoToRead = new object[2] { radioType, radioName };
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<RadioConnectionOperation, RadioConnType, string>(RefreshConnectionListUSB), operation, radioInfoToRead);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion
        #region Radio In Use

        /// <summary>
        /// Sets the in-use flag on the first connection in FilteredConnectionList that matches
        /// radioName, then stops. Matching depends on SelectedRadioType: for USB the event name
        /// must contain the connection name, for WIFI the connection name must contain the event
        /// name, and for other types the two must be equal. E.g. for USB an event name "R1-A"
        /// matches connection "R1". A null radioName throws for USB and WIFI, so callers check it
        /// first.
        /// </summary>
        public void SetRadioInUse(string radioName, bool isRadioInUse)
        {
            if (FilteredConnectionList != null && FilteredConnectionList.Count > 0)
            {
                foreach (RadioConnection rc in FilteredConnectionList)
                {
                    bool isEqual = false;
                    if (SelectedRadioType == RadioConnType.USB)
                    {
                        isEqual = radioName.Contains(rc.ConnectionName);
                    }
                    else if (SelectedRadioType == RadioConnType.WIFI)
                    {
                        isEqual = rc.ConnectionName.Contains(radioName);
                    }
                    else
                    {
                        isEqual = (rc.ConnectionName == radioName);
                    }

                    if (isEqual)
                    {
                        rc.IsRadioInUse = isRadioInUse;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes IsRadioOperationInProgress from scratch: it becomes true when at least one
        /// selected connection is flagged in use, and stays false for a null or empty selection.
        /// Radios in use that are not selected do not count.
        /// </summary>
        public void ValidateIsRadioOperationInProgress()
        {
            IsRadioOperationInProgress = false;

            if (SelectedConnections != null && SelectedConnections.Count > 0)
            {
                foreach (RadioConnection rc in SelectedConnections)
                {
                    if (rc.IsRadioInUse)
                    {
                        IsRadioOperationInProgress = true;
                        break;
                    }
                }
            }
        }
        #endregion

        #region Radio Initialization

        /// <summary>
        /// Applies one connection change on the dispatcher thread, then refreshes the bound list,
        /// the count and the personalities. It handles whichever radioType it is given, including
        /// WIFI. The current selection is saved before the connections of radioType are read, and
        /// the Added branch looks the new radio up in _connectionList, so that read comes before
        /// the switch.
        /// </summary>
        public void RefreshConnectionListUSB(RadioConnectionOperation operation, RadioConnType radioType, string radioName)
        {
            try
            {
                // The add, remove and refresh helpers use _filteredConnectionList without a null
                // check, so it is created here first.
                if (_filteredConnectionList == null)
                {
                    _filteredConnectionList = new ObservableCollection<RadioConnection>();
                }

                this._previousSelectedConnections = this.SelectedConnections;
                ReadConnections(radioType);

                switch (operation)
                {
                    case RadioConnectionOperation.Added:
                        RadioAddConnection(radioName, radioType);
                        if (_isAutomaticConnectionUpdate)
                        {
                            UpdateSelectedConnections();
                            ReadPersonalityInfoFromRadio();
                            BindPersonalities();
                            NotifyOfPropertyChange(() => PersonalityList);
                        }
                        break;
                    case RadioConnectionOperation.Removed:
                        RadioRemoveConnection(radioName);
                        break;
                    case RadioConnectionOperation.Refreshed:
                        // For WIFI, a refresh made before the connection manager has retrieved the
                        // WIFI radios discards the whole list instead of pruning it. A refresh
                        // flagged automatic leaves the list untouched.
                        bool isFullListRefreshRequired = false;
                        if (radioType == RadioConnType.WIFI)
                        {
                            if (ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved == false)
                            {
                                isFullListRefreshRequired = true;
                            }
                        }
                        if (_isAutomaticConnectionUpdate == false)
                        {
                            RadioRefreshConnection(isFullListRefreshRequired);
                        }
                        break;
                }

                NotifyOfPropertyChange(() => FilteredConnectionList);
                NotifyOfPropertyChange(() => ConnectionCount);
                // Personalities are read and bound only when at least one connection remains
                // listed.
                if (_filteredConnectionList != null && _filteredConnectionList.Count > 0)
                {
                    ReadPersonalityInfoFromRadio();
                    BindPersonalities();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Puts the radio named radioName from _connectionList into _filteredConnectionList,
        /// matching by exact connection name; a name not in _connectionList changes nothing. If the
        /// filtered list already holds that name, the old object is replaced only for WIFI, or when
        /// its RadioType equals the non-empty description of Radios.DMR. Otherwise the existing
        /// object stays.
        /// </summary>
        public void RadioAddConnection(string radioName, RadioConnType radioType)
        {
            RadioConnection radioToAdd = null;
            if ((_connectionList != null) && (_connectionList.Count > 0))
            {
                foreach (RadioConnection rc in _connectionList)
                {
                    if (rc.ConnectionName == radioName)
                    {
                        radioToAdd = rc;
                        break;
                    }
                }
            }

            if (radioToAdd != null)
            {
                RadioConnection associatedRadio = null;
                foreach (RadioConnection fc in _filteredConnectionList)
                {
                    if (fc.ConnectionName == radioName)
                    {
                        associatedRadio = fc;
                        break;
                    }
                }

                if (associatedRadio != null)
                {                                                                             
                    string data = CommonFunctionalities.GetDescriptionFromEnumValue(Radios.DMR);
                    if ((radioType == RadioConnType.WIFI) ||
                        ((String.IsNullOrEmpty(data)) == false && (associatedRadio.RadioType == data)))
                    {
                        _filteredConnectionList.Remove(associatedRadio);
                        _filteredConnectionList.Add(radioToAdd);
                    }

                }
                else
                {
                    _filteredConnectionList.Add(radioToAdd);
                }

                // With refresh disabled, the remembered selection for the added radio's connection
                // type is dropped.
                if (!this.IsRefreshEnabled && radioType == RadioConnType.USB)
                {
                    this.PreviouslySelectedUSBConnections = null;
                }

                if (!this.IsRefreshEnabled && radioType == RadioConnType.WIFI)
                {
                    this.PreviouslySelectedWIFIConnections = null;
                }

                // With refresh enabled and exactly one radio read, the whole filtered list becomes
                // the selection, is preserved for the selected type and is announced with
                // ConnectionsChanged; e.g. when the added radio is the only one read, it ends up
                // selected.
                if (IsRefreshEnabled && _connectionList != null && _connectionList.Count == 1)
                {
                    this.SelectedConnections = this._filteredConnectionList;
                    PreserveSelectedConnections(SelectedRadioType);
                    raise_ConnectionsChanged(null, null);
                }

                // Syncs the new object's in-use flag with the radios the connection manager has in
                // progress.
                UpdateAddedRadioInUse(radioToAdd);
            }
        }

        /// <summary>
        /// Removes the first connection in _filteredConnectionList whose name equals radioName; an
        /// unknown name is ignored and the selection is not touched.
        /// </summary>
        public void RadioRemoveConnection(string radioName)
        {
            RadioConnection radioToRemove = null;
            if ((_filteredConnectionList != null) && _filteredConnectionList.Count > 0)
            {
                foreach (RadioConnection rc in _filteredConnectionList)
                {
                    if (rc.ConnectionName == radioName)
                    {
                        radioToRemove = rc;
                        break;
                    }
                }
            }

            if (radioToRemove != null)
            {
                _filteredConnectionList.Remove(radioToRemove);
            }
        }

        /// <summary>
        /// Rebuilds the filtered list for a non-automatic refresh. When a partial refresh is
        /// allowed and radios are in progress, only those radios are kept: a listed connection
        /// whose name is not contained in any in-progress key is removed from both the filtered
        /// list and _selectedConnections. Otherwise the filtered list is emptied, and the selection
        /// is cleared as well when refresh is disabled.
        /// </summary>
        public void RadioRefreshConnection(bool isFullListRefreshRequired)
        {
            if (_filteredConnectionList != null)
            {
                if (!isFullListRefreshRequired && ConnectionManager.GetConnectionManager().RadiosInProgress.Count > 0)
                {
                    if (_filteredConnectionList.Count > 0)
                    {
                        // Removals are collected first because an ObservableCollection throws when
                        // changed during enumeration. E.g. with in-progress key "K-R1" and
                        // filtered connections R1 and R2, only R2 is removed.
                        ObservableCollection<RadioConnection> radiosToRemove = new ObservableCollection<RadioConnection>();
                        foreach (RadioConnection rc in _filteredConnectionList)
                        {
                            bool isMatchFound = false;
                            foreach (var radioInProgress in ConnectionManager.GetConnectionManager().RadiosInProgress)
                            {
                                if (radioInProgress.Key.Contains(rc.ConnectionName))
                                {
                                    isMatchFound = true;
                                    break;
                                }
                            }

                            if (!isMatchFound)
                            {
                                radiosToRemove.Add(rc);
                            }
                        }

                        if (radiosToRemove.Count > 0)
                        {
                            foreach (RadioConnection rtd in radiosToRemove)
                            {
                                _filteredConnectionList.Remove(rtd);
                                _selectedConnections.Remove(rtd);
                            }
                        }
                    }
                }
                else
                {
                    _filteredConnectionList.Clear();

                    if (!IsRefreshEnabled)
                    {
                        _selectedConnections.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Asks the connection manager for radio info for the selected connection type, then
        /// subscribes to events and makes the connection list visible. COM radios are requested
        /// only when they were not already loaded automatically. USB radios are requested every
        /// time and IsUSBRadiosRetrieved is set. For other types no request is made here. Errors
        /// are logged and rethrown.
        /// </summary>
        public void InitiateRadioConfigure()
        {
            try
            {

                if (SelectedRadioType == RadioConnType.COM)
                {
                    if (_isCOMRadioLoadedAutomatically == false)
                    {
                        ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.COM);
                    }
                }
                else if (SelectedRadioType == RadioConnType.USB)
                {
                    ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.USB);
                    IsUSBRadiosRetrieved = true;
                }

                SubscribeEvents();
                ConnectionManager.IsConnectionVisible = true;
            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.VM, this.GetType().Name, GetMethodInfo(MethodBase.GetCurrentMethod()), "throw Exception");
                throw;
            }
        }

        /// <summary>
        /// Raises RadioScreenUpdated for every view; the Read view also refreshes
        /// IsRadioSingleSelect first.
        /// </summary>
        public void UpdateView(RadioViewEnum radioViewEnum)
        {
            if (radioViewEnum == RadioViewEnum.Read)
            {
                NotifyOfPropertyChange(() => IsRadioSingleSelect);
            }
            raise_RadioScreenUpdated(radioViewEnum);
        }

        /// <summary>
        /// Restores the selection saved in _previousSelectedConnections onto the objects in the
        /// current filtered list, matched by connection name and kept in saved order. Saved radios
        /// no longer listed are dropped: with R1 and R3 saved and R2 and R3 listed, the new
        /// selection is just the listed R3 object. Afterwards the in-use flags of the selection are
        /// recomputed and the Preferred view is refreshed. Nothing changes when either list is null
        /// or empty.
        /// </summary>
        public void UpdateSelectedConnections()
        {
            if (_previousSelectedConnections != null && _previousSelectedConnections.Count > 0)
            {
                if (_filteredConnectionList != null && _filteredConnectionList.Count > 0)
                {
                    ObservableCollection<RadioConnection> filteredConnections = new ObservableCollection<RadioConnection>();

                    foreach (RadioConnection prc in _previousSelectedConnections)
                    {
                        foreach (RadioConnection cn in _filteredConnectionList)
                        {
                            if (cn.ConnectionName == prc.ConnectionName)
                            {
                                filteredConnections.Add(cn);
                                break;
                            }
                        }
                    }

                    this.SelectedConnections = filteredConnections;

                    FixRadiosInUse();

                    UpdateView(RadioViewEnum.Preferred);
                }
            }
        }

        /// <summary>
        /// Raises change notifications for the selection and write-button properties;
        /// IsReadOperationInProgress is notified only when the caller asks for it.
        /// </summary>
        public void NotifyofProperties(bool isReadNotifyRequired)
        {
            NotifyOfPropertyChange(() => IsAnyPersonalitySelected);
            NotifyOfPropertyChange(() => IsAnyCodeSelected);
            NotifyOfPropertyChange(() => ChkWriteBtnVisibilility);
            if (isReadNotifyRequired)
            {
                NotifyOfPropertyChange(() => IsReadOperationInProgress);
            }

        }
        /// <summary>
        /// Event handler that re-evaluates AACValidation whenever it fires; sender and arguments
        /// are not used.
        /// </summary>
        public void AAC_LicensesChanged(Object sender, EventArgs e)
        {
            NotifyOfPropertyChange(() => AACValidation);
        }
        #endregion

        #region Radios In Use

        /// <summary>
        /// Recomputes the in-use flag of every listed connection from RadiosInProgress, using the
        /// same type-specific matching as SetRadioInUse. Each flag is reset and then set again when
        /// any in-progress key matches. When nothing is in progress or the list is empty, the
        /// method returns without resetting, so existing flags stay as they are.
        /// </summary>
        public void UpdateRadiosInUse()
        {
            if (ConnectionManager.GetConnectionManager().RadiosInProgress != null && ConnectionManager.GetConnectionManager().RadiosInProgress.Count > 0
                && FilteredConnectionList != null && FilteredConnectionList.Count > 0)
            {
                foreach (RadioConnection rc in FilteredConnectionList)
                {
                    rc.IsRadioInUse = false;
                    foreach (var radioInProgress in ConnectionManager.GetConnectionManager().RadiosInProgress)
                    {
                        bool isMatchFound = false;
                        if (SelectedRadioType == RadioConnType.USB)
                        {
                            isMatchFound = radioInProgress.Key.Contains(rc.ConnectionName);
                        }
                        else if (SelectedRadioType == RadioConnType.WIFI)
                        {
                            isMatchFound = rc.ConnectionName.Contains(radioInProgress.Key);
                        }
                        else
                        {
                            isMatchFound = radioInProgress.Key.Equals(rc.ConnectionName);
                        }

                        if (isMatchFound)
                        {
                            rc.IsRadioInUse = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same recomputation as UpdateRadiosInUse, but over SelectedConnections. Here
        /// every selected flag is reset even when RadiosInProgress is null or empty, so a selected
        /// connection is flagged only if it matches a radio in progress.
        /// </summary>
        public void FixRadiosInUse()
        {
            if (SelectedConnections != null && SelectedConnections.Count > 0)
            {
                foreach (RadioConnection rc in SelectedConnections)
                {
                    rc.IsRadioInUse = false;
                    if (ConnectionManager.GetConnectionManager().RadiosInProgress != null)
                    {
                        foreach (var radioInProgress in ConnectionManager.GetConnectionManager().RadiosInProgress)
                        {
                            bool isMatchFound = false;
                            if (SelectedRadioType == RadioConnType.USB)
                            {
                                isMatchFound = radioInProgress.Key.Contains(rc.ConnectionName);
                            }
                            else if (SelectedRadioType == RadioConnType.WIFI)
                            {
                                isMatchFound = rc.ConnectionName.Contains(radioInProgress.Key);
                            }
                            else
                            {
                                isMatchFound = radioInProgress.Key.Equals(rc.ConnectionName);
                            }

                            if (isMatchFound)
                            {
                                rc.IsRadioInUse = true;
                                break;
                            }
                        }
                    }
                }

                //To refresh the UI
                SelectedConnections = SelectedConnections;
            }
        }

        /// <summary>
        /// Sets the in-use flag of one newly added connection from RadiosInProgress. Only USB and
        /// WIFI matching is done: for any other selected type no key matches, so the flag ends up
        /// false. When nothing is in progress, the flag is left as it was read.
        /// </summary>
        public void UpdateAddedRadioInUse(RadioConnection newlyAddedConnection)
        {
            if (ConnectionManager.GetConnectionManager().RadiosInProgress != null && ConnectionManager.GetConnectionManager().RadiosInProgress.Count > 0)
            {
                newlyAddedConnection.IsRadioInUse = false;
                foreach (var radioInProgress in ConnectionManager.GetConnectionManager().RadiosInProgress)
                {
                    bool isMatchFound = false;
                    if (SelectedRadioType == RadioConnType.USB)
                    {
                        isMatchFound = radioInProgress.Key.Contains(newlyAddedConnection.ConnectionName);
                    }
                    else if (SelectedRadioType == RadioConnType.WIFI)
                    {
                        isMatchFound = newlyAddedConnection.ConnectionName.Contains(radioInProgress.Key);
                    }

                    if (isMatchFound)
                    {
                        newlyAddedConnection.IsRadioInUse = true;
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
