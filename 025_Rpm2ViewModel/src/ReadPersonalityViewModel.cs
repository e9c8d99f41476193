/*
 * Backs a screen that lists radios connected over USB, shows the personalities (mission plans)
 * stored on each one, and lets the user tick personalities to read, activate or remove. On
 * construction, and again on every RadioAdded or RadioRemoved event from the ConnectionManager
 * singleton, it rebuilds three things in order: the connection list, a dictionary from connection
 * name to that radio's personality items, and the list filtered by transport type. Selecting a
 * connection points the bound personality list at that radio's entry in the dictionary. The
 * instance must be disposed to detach its handlers from the manager.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Threading;
using RadioConnectionInfo = RPM2_RadioOperations.USBConnection;
using RPM2_RadioOperations;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported to MEF under its own type so composition can supply it. The public fields below
    /// back the bindable properties, and the methods read and write them directly.
    /// </summary>
    [Export(typeof(ReadPersonalityViewModel))]
    public class ReadPersonalityViewModel : ViewModelBase, IDisposable
    {
        public bool _activateVisibility;
        public bool _allPersonalities;
        public bool _playSound;
        public bool _usb;
        public bool _wifi;
        /// <summary>
        /// Keyed by ConnectionName, which ReadConnections sets to the radio serial number. Each
        /// value holds one item per mission plan on that radio, and ReadPersonalityInfoFromRadio
        /// rebuilds it.
        /// </summary>
        public Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>> _radioVsPersColl;
        /// <summary>
        /// USB connections from the last ReadConnections call; each call replaces it with a new
        /// collection rather than updating the old one.
        /// </summary>
        public ObservableCollection<RadioConnection> _connectionList;
        /// <summary>
        /// Personality items shown for the selected connection. It is the same collection instance
        /// stored in _radioVsPersColl, so check marks set on its items are seen through both.
        /// </summary>
        public ObservableCollection<ReadRadioPersonalityInfo> _persList;
        /// <summary>
        /// Subset of _connectionList that matches the USB choice. It stays null until
        /// FilterConnection first runs.
        /// </summary>
        public ObservableCollection<RadioConnection> _filteredConnectionList;
        public RadioConnection _selectedConnection;
        /// <summary>
        /// Records the action the user last triggered; each Click method sets it.
        /// </summary>
        public RPM2_Utilities.ReadPersonalityFuncs clickType;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does any work. The event handlers are managed references, so
        /// nothing is released on the finalizer path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnSubscribeEventsOnDispose();
            }
        }

        private void UnSubscribeEventsOnDispose()
        {
            UnSubscribeEvents();
        }

        public ReadPersonalityViewModel() : base()
        {
            try
            {
                this.DisplayName = RPM2_Utilities.Translator.Translate.Translate("Reads").ToString();
                this.SubscribeEvents();
                // The dictionary must exist before ReadPersonalityInfoFromRadio runs, because that
                // method calls Clear on it.
                _radioVsPersColl = new Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>>();
                _activateVisibility = true;
                // ReadConnections fills _connectionList, which ReadPersonalityInfoFromRadio then
                // iterates, so this order is required.
                this.ReadConnections();
                this.ReadPersonalityInfoFromRadio();
                // The USB setter raises no notification. The filtered list is not built here; it
                // appears only when FilterConnection runs through DelegateMethod.
                this.USB = true;
                NotifyOfPropertyChange("IsReadEnabled");
            }
            catch (Exception)
            {
                // Logs which member failed, then rethrows with a bare throw so the original stack
                // trace is kept.
                RPM2_Utilities.Logger.Error(Logger.ScreenType.Plan, "ReadPersonalityViewModel", new object[] { "ReadPersonalityViewModel(void)", "throw Exception" });
                throw;
            }
        }

        /// <summary>
        /// Collects the personalities of the selected connection for removal and then refreshes the
        /// bound count, list and select-all box.
        /// </summary>
        public void ClickRemoveAll()
        {
            try
            {
                // index counts dictionary entries in enumeration order, so it ends at the position
                // of the selected connection's entry. For entries A, B, C with B selected it
                // becomes 1.
                int index = -1;
                int[] radioIndex = new int[1];
                List<string> arrypNames = new List<string>();
                this.clickType = ReadPersonalityFuncs.REMOVEALL;
                Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>> collKey = _radioVsPersColl;
                if (collKey != null)
                {
                    foreach (KeyValuePair<string, ObservableCollection<ReadRadioPersonalityInfo>> keys in collKey)
                    {
                        index = index + 1;

                        if (keys.Key == this._selectedConnection.ConnectionName)
                        {
                            foreach (ReadRadioPersonalityInfo val in keys.Value)
                            {
                                // Inactive personalities are taken without asking. An active one
                                // is skipped unless the user confirms with Yes, so the user sees
                                // one prompt for each active personality.
                                if ((val.IsActiveFlag == true) && (!CheckRemoveConditions(val.PersName)))
                                {
                                    continue;
                                }
                                radioIndex[0] = index;
                                arrypNames.Add(val.PersName);
                            }
                            // Keys are unique, so once the selected connection's entry is handled
                            // the outer loop can stop.
                            break;
                        }
                    }
                }
                NotifyOfPropertyChange("PersonalityCount");
                NotifyOfPropertyChange("PersonalityList");
                NotifyOfPropertyChange("AllPersonalities");
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(Logger.ScreenType.Plan, "ReadPersonalityViewModel", new object[] { "ClickRemoveAll", "throw Exception" });
                throw;
            }
        }

        public void ClickRemove(object listItem)
        {
            try
            {
                this.clickType = ReadPersonalityFuncs.REMOVEITEM;
                // The cast throws InvalidCastException for anything other than a
                // ReadRadioPersonalityInfo; the handler below logs it and rethrows.
                ReadRadioPersonalityInfo val = (ReadRadioPersonalityInfo)listItem;
                RemoveFromRadioInfoColl(val);

            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(Logger.ScreenType.Plan, "ReadPersonalityViewModel", new object[] { "ClickRemove(Object^ listItem)", "throw Exception" });
                throw;
            }
        }

        /// <summary>
        /// Finds the item with the same PersName in the selected connection's entry and records its
        /// name and the entry's position, as ClickRemoveAll does for all items.
        /// </summary>
        public void RemoveFromRadioInfoColl(ReadRadioPersonalityInfo readVal)
        {
            try
            {
                int index = -1;
                int[] radioIndex = new int[1];
                List<string> arrypNames = new List<string>();
                Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>> collKey = _radioVsPersColl;
                if (collKey != null)
                {
                    foreach (KeyValuePair<string, ObservableCollection<ReadRadioPersonalityInfo>> keys in collKey)
                    {
                        index = index + 1;
                        if (keys.Key == this._selectedConnection.ConnectionName)
                        {
                            foreach (ReadRadioPersonalityInfo val in keys.Value)
                            {
                                // Matching is by PersName only. The inner break means only the
                                // first item with that name is considered.
                                if (readVal.PersName == val.PersName)
                                {
                                    // Removing an active personality needs user confirmation; if
                                    // the user answers No, the item is left out.
                                    if ((val.IsActiveFlag == true) && (!CheckRemoveConditions(val.PersName)))
                                    {
                                        break;
                                    }
                                    radioIndex[0] = index;
                                    arrypNames.Add(val.PersName);
                                    break;
                                }
                            }
                        }
                    }
                }
                NotifyOfPropertyChange("PersonalityCount");
                NotifyOfPropertyChange("PersonalityList");
                NotifyOfPropertyChange("AllPersonalities");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Records the name of the chosen personality and the position of the selected connection's
        /// dictionary entry. Unlike removal, there is no confirmation prompt.
        /// </summary>
        public void ClickActivate(object listItem)
        {
            try
            {
                int index = -1;
                int[] radioIndex = new int[1];
                List<string> arrypNames = new List<string>();
                ReadRadioPersonalityInfo value = (ReadRadioPersonalityInfo)listItem;
                this.clickType = ReadPersonalityFuncs.ACTIVATEITEM;
                Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>> collKey = _radioVsPersColl;
                if (collKey != null)
                {
                    foreach (KeyValuePair<string, ObservableCollection<ReadRadioPersonalityInfo>> keys in collKey)
                    {
                        index = index + 1;
                        if (keys.Key == this._selectedConnection.ConnectionName)
                        {
                            foreach (ReadRadioPersonalityInfo val in keys.Value)
                            {
                                if (value.PersName == val.PersName)
                                {
                                    radioIndex[0] = index;
                                    arrypNames.Add(val.PersName);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(Logger.ScreenType.Plan, "ReadPersonalityViewModel", new object[] { "ClickActivate(Object^ listItem)", "throw Exception" });
                throw;
            }
        }

        /// <summary>
        /// Sends the names of the checked personalities to the manager, which reads them from the
        /// selected radio.
        /// </summary>
        public void ClickReadSelected()
        {
            try
            {
                int pCntr, ind;

                ind = -1;
                int[] index = new int[1];
                // The array is sized to the whole list so its slots line up with item positions,
                // and unchecked slots stay null. For items X, Y, Z with only Y checked, the array
                // is [null, "Y", null].
                string[] persArrays = new string[_persList.Count];

                // ind is the connection's position in the filtered list, not in the dictionary
                // that the remove methods count through.
                foreach (RadioConnection cons in _filteredConnectionList)
                {
                    ind = ind + 1;
                    if (cons.ConnectionName == _selectedConnection.ConnectionName)
                    {
                        pCntr = 0;
                        foreach (ReadRadioPersonalityInfo val in _persList)
                        {
                            if (val.CheckedPersName == true)
                            {
                                persArrays[pCntr] = val.PersName;
                            }
                            // pCntr advances for every item, checked or not, which keeps that
                            // alignment.
                            pCntr = pCntr + 1;
                        }
                        index[0] = ind;

                        ConnectionManager.GetConnectionManager().ReadRadio(cons.ConnectionType, index, persArrays);
                        break;
                    }
                }

                // clickType is set only after the read request returns.
                this.clickType = ReadPersonalityFuncs.READSALECTED;
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(Logger.ScreenType.Plan, "ReadPersonalityViewModel", new object[] { "ClickReadSelected", "throw Exception" });
                throw;
            }
        }

        /// <summary>
        /// Builds one item list per known connection from the plan names the manager reports, and
        /// marks the plan that matches ActiveMissionPlan as active with a translated label.
        /// </summary>
        public void ReadPersonalityInfoFromRadio()
        {
            try
            {
                ReadRadioPersonalityInfo infoVal = null;
                if (_connectionList != null)
                {
                    // Clearing first matters because Dictionary.Add throws ArgumentException on a
                    // duplicate key, which a refresh would otherwise hit.
                    _radioVsPersColl.Clear();
                    foreach (RadioConnection con in _connectionList)
                    {
                        ObservableCollection<ReadRadioPersonalityInfo> collectList = null;
                        collectList = new ObservableCollection<ReadRadioPersonalityInfo>();
                        // Plan names come from the manager entry looked up with the USB type, and
                        // the cast requires that entry to be a USBConnection.
                        foreach (string s in ((USBConnection)ConnectionManager.GetConnectionManager()[con.ConnectionName, RPM2_Utilities.RadioConnType.USB]).MissionPlanList)
                        {
                            infoVal = new ReadRadioPersonalityInfo();
                            infoVal.PersName = s;

                            // The active check looks the entry up with the connection's own
                            // ConnectionType; ReadConnections creates only USB connections, so
                            // both lookups use the same type. Non-active items keep their default
                            // ActivateName and IsActiveFlag.
                            if (((USBConnection)ConnectionManager.GetConnectionManager()[con.ConnectionName, con.ConnectionType]).ActiveMissionPlan == s)
                            {
                                infoVal.ActivateName = RPM2_Utilities.Translator.Translate.Translate("Active").ToString();
                                infoVal.IsActiveFlag = true;
                            }
                            collectList.Add(infoVal);
                        }
                        _radioVsPersColl.Add(con.ConnectionName, collectList);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces _connectionList with a RadioConnection for each USB connection known to the
        /// manager, copying the radio's identity and version details.
        /// </summary>
        public void ReadConnections()
        {
            try
            {
                RadioConnection con = null;
                // Asks the manager for USB connections, and the loop also checks each one's
                // RadioType.
                ObservableCollection<Connection> collisionVal = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RPM2_Utilities.RadioConnType.USB);
                _connectionList = new ObservableCollection<RadioConnection>();
                foreach (RPM2_RadioOperations.Connection v in collisionVal)
                {
                    if (v.RadioType == RPM2_Utilities.RadioConnType.USB)
                    {
                        con = new RadioConnection(RPM2_Utilities.RadioConnType.USB);
                        con.con = v;
                        RadioConnectionInfo val = v as RadioConnectionInfo;
                        con.ConnectionType = RPM2_Utilities.RadioConnType.USB;
                        con._validationflag = true;
                        con.ESN = val.RadioSerialNumber;
                        con.AES = val.AesVersion;
                        con.DES = val.DesVersion;
                        con.FirmwareVersion = val.FirmwareVersion;
                        con.RadioType = CommonFunctionalities.GetXLTypeFromEnum(val.RadioName);
                        con.RadioList.Clear();
                        // Only the number of plans is stored here; ReadPersonalityInfoFromRadio
                        // reads the names later.
                        con.Personalities = val.MissionPlanList.Count;
                        // The serial number becomes the connection name, which keys
                        // _radioVsPersColl and drives every later lookup.
                        con.ConnectionName = v.RadioSerialNumber;
                        con.FriendlyName = " ";
                        con._validationflag = false;
                        // Contains uses RadioConnection's own equality, so a connection that
                        // counts as a duplicate by that rule is added once.
                        if (!this._connectionList.Contains(con))
                        {
                            this._connectionList.Add(con);
                        }
                        con = null;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the field directly rather than through the SelectedConnection setter, so no
        /// SelectedConnection notification is raised. BindPersonalities then swaps in that radio's
        /// list.
        /// </summary>
        public void ConnectionSelectionChanged(object connection)
        {
            RadioConnection con = (RadioConnection)connection;
            this._selectedConnection = con;
            BindPersonalities(con.ConnectionName);
        }

        /// <summary>
        /// Rebuilds the filtered list for the current transport choice, makes sure a connection is
        /// selected, binds its personalities, and notifies every dependent property.
        /// </summary>
        public void FilterConnection()
        {
            try
            {
                _filteredConnectionList = null;
                _persList = null;
                _filteredConnectionList = new ObservableCollection<RadioConnection>();
                if (_connectionList != null && _connectionList.Count > 0)
                {
                    foreach (RadioConnection con in _connectionList)
                    {
                        // USB true picks the USB type and anything else picks WIFI; the WIFI
                        // property is never consulted.
                        RPM2_Utilities.RadioConnType _type = (USB == true) ? RPM2_Utilities.RadioConnType.USB : RPM2_Utilities.RadioConnType.WIFI;
                        if (con.ConnectionType == _type)
                        {
                            _filteredConnectionList.Add(con);
                        }
                    }
                    if (_filteredConnectionList.Count > 0)
                    {
                        // An existing selection is kept. When there is none, the first filtered
                        // connection is selected, and its setter binds the list before
                        // BindPersonalities binds it again.
                        if (this.SelectedConnection == null)
                        {
                            this.SelectedConnection = _filteredConnectionList[0];
                        }
                        BindPersonalities(this.SelectedConnection.ConnectionName);
                    }
                    else
                    {
                        // _persList was set to null above, so this setter only clears the flag and
                        // notifies.
                        AllPersonalities = false;
                    }
                }
                // These notifications run even when _connectionList is empty, so the view shows
                // zero counts and no list.
                NotifyOfPropertyChange("AllPersonalities");
                NotifyOfPropertyChange("PersonalityCount");
                NotifyOfPropertyChange("PersonalityList");
                NotifyOfPropertyChange("FilteredConnectionList");
                NotifyOfPropertyChange("ConnectionCount");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Points _persList at the dictionary entry whose key equals the name. If no key matches,
        /// the list stays null and PersonalityCount reports 0. The select-all flag is reset through
        /// its field, so item check marks are not touched.
        /// </summary>
        public void BindPersonalities(string connectionName)
        {
            _persList = null;
            _allPersonalities = false;
            string conName = connectionName;
            Dictionary<string, ObservableCollection<ReadRadioPersonalityInfo>> sVal = _radioVsPersColl;
            if (sVal != null)
            {
                foreach (KeyValuePair<string, ObservableCollection<ReadRadioPersonalityInfo>> val in sVal)
                {
                    if (val.Key == conName)
                    {
                        _persList = val.Value;
                        NotifyOfPropertyChange("PersonalityList");
                        break;
                    }
                }
            }
            NotifyOfPropertyChange("PersonalityCount");
            NotifyOfPropertyChange("AllPersonalities");
        }

        /// <summary>
        /// Handles the manager's RadioAdded and RadioRemoved events. Dispatcher.Invoke runs
        /// DelegateMethod on the UI thread and blocks the caller until it finishes, because the
        /// collections it rebuilds are bound to the view.
        /// </summary>
        public void RefreshConnectionList(object sender, object radioType)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(DelegateMethod), sender);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the full rebuild in dependency order: connections, then the personality dictionary
        /// built from them, then the filtered list and bound selection.
        /// </summary>
        public void DelegateMethod(object sender)
        {
            try
            {
                this.ReadConnections();
                this.ReadPersonalityInfoFromRadio();
                this.FilterConnection();

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The setter pushes the value onto every item in the current list. The getter returns only
        /// the last value set, not the items' actual state.
        /// </summary>
        public bool AllPersonalities
        {
            get
            {
                return _allPersonalities;
            }
            set
            {
                _allPersonalities = value;

                if (_persList != null)
                {
                    foreach (ReadRadioPersonalityInfo val in _persList)
                    {
                        val.CheckedPersName = value;
                    }
                }
                NotifyOfPropertyChange("AllPersonalities");
            }

        }

        /// <summary>
        /// The setter clears the list, then binds the dictionary entry whose key equals the new
        /// connection's name. A null value or an unknown name leaves the list null. The flag is
        /// reset through its field, so item check marks keep their state.
        /// </summary>
        public RadioConnection SelectedConnection
        {
            get
            {
                return _selectedConnection;
            }
            set
            {
                _selectedConnection = value;
                PersonalityList = null;
                if (_radioVsPersColl != null)
                {
                    foreach (KeyValuePair<string, ObservableCollection<ReadRadioPersonalityInfo>> val in _radioVsPersColl)
                    {
                        RadioConnection con = _selectedConnection;
                        if (con != null)
                        {
                            if (val.Key == con.ConnectionName)
                            {
                                _allPersonalities = false;
                                PersonalityList = val.Value;
                                NotifyOfPropertyChange("AllPersonalities");
                            }
                        }
                    }
                }
                NotifyOfPropertyChange("SelectedConnection");
                NotifyOfPropertyChange("PersonalityCount");
            }
        }

        /// <summary>
        /// The setter raises no change notification.
        /// </summary>
        public ObservableCollection<RadioConnection> ConnectionList
        {
            get
            {

                return _connectionList;
            }
            set
            {
                _connectionList = value;
            }
        }

        public ObservableCollection<RadioConnection> FilteredConnectionList
        {
            get
            {
                return _filteredConnectionList;
            }
            set
            {
                _filteredConnectionList = value;
                NotifyOfPropertyChange("FilteredConnectionList");
            }
        }

        public ObservableCollection<ReadRadioPersonalityInfo> PersonalityList
        {
            get
            {
                return _persList;
            }
            set
            {
                _persList = value;
                NotifyOfPropertyChange("PersonalityList");
            }
        }

        /// <summary>
        /// Computed on each read and 0 when no list is bound. It raises no notification of its own,
        /// so the methods above notify it by name after changing the list.
        /// </summary>
        public int PersonalityCount
        {
            get
            {
                return (this.PersonalityList != null) ? this.PersonalityList.Count : 0;
            }
        }

        public int ConnectionCount
        {
            get
            {
                return _filteredConnectionList != null ? _filteredConnectionList.Count : 0;
            }
        }

        /// <summary>
        /// True as soon as any item in the bound list is checked, and false for a null or empty
        /// list. It is computed on every read.
        /// </summary>
        public bool IsReadEnabled
        {
            get
            {
                if (_persList != null && _persList.Count > 0)
                {
                    foreach (ReadRadioPersonalityInfo val in _persList)
                    {
                        if (val.CheckedPersName == true)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Each set is also forwarded to the manager through SetReadSound; no change notification
        /// is raised.
        /// </summary>
        public bool PlaySound
        {
            get
            {

                return _playSound;
            }
            set
            {
                _playSound = value;
                ConnectionManager.GetConnectionManager().SetReadSound(value);
            }
        }

        public bool ActivateVisibility
        {
            get
            {

                return _activateVisibility;
            }
            set
            {
                _activateVisibility = value;
                NotifyOfPropertyChange("ActivateVisibility");
            }
        }

        /// <summary>
        /// Setting this raises no notification and does not change WIFI. FilterConnection reads
        /// only this flag.
        /// </summary>
        public bool USB
        {
            get
            {

                return _usb;

            }
            set
            {
                _usb = value;
            }
        }

        public bool WIFI
        {
            get
            {

                return _wifi;

            }
            set
            {
                _wifi = value;
            }
        }

        /// <summary>
        /// Shows a Yes/No prompt with the personality name formatted into the translated text. It
        /// returns true only when the user answers Yes and the filtered list exists, so before
        /// FilterConnection has run every answer counts as No.
        /// </summary>
        private bool CheckRemoveConditions(string personalityName)
        {
            MessageBoxResult retVal = RPMMessageBox.Show(string.Format(RPM2_Utilities.Translator.Translate.Translate("ReadPersonalityRemoveConfirm").ToString(), personalityName), MessageBoxButton.YesNo);
            if ((_filteredConnectionList != null) && (retVal == MessageBoxResult.Yes))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both manager events go to the same refresh handler, so adding or removing a radio
        /// triggers the same rebuild.
        /// </summary>
        private void SubscribeEvents()
        {
            try
            {
                ConnectionManager.GetConnectionManager().RadioAdded += new RadioActionDelegate(RefreshConnectionList);
                ConnectionManager.GetConnectionManager().RadioRemoved += new RadioActionDelegate(RefreshConnectionList);
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(Logger.ScreenType.Plan, "ReadPersonalityViewModel", new object[] { "SubscribeEvents()", "throw Exception" });
                throw;
            }
        }

        /// <summary>
        /// A new delegate over the same instance method compares equal to the one added, so -=
        /// removes the handler. Without this, the manager singleton keeps this instance reachable
        /// and keeps invoking it.
        /// </summary>
        private void UnSubscribeEvents()
        {
            try
            {
                ConnectionManager.GetConnectionManager().RadioAdded -= new RadioActionDelegate(RefreshConnectionList);
                ConnectionManager.GetConnectionManager().RadioRemoved -= new RadioActionDelegate(RefreshConnectionList);
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(Logger.ScreenType.Plan, "ReadPersonalityViewModel", new object[] { "UnSubscribeEvents()", "throw Exception" });
                throw;
            }
        }
    }
}
