/*
 * Keeps the lists of connected USB and WIFI radios for a radio operation screen, the user's
 * selection among them, and the feature or bitmap file picked for each radio. The constructor
 * attaches handlers to the connection manager returned by GetConnectionManager and then reads both
 * lists. Add and remove events re-read the lists on the UI dispatcher, and a removal also rebuilds
 * the selection from the radios still present. Changes are announced by publishing
 * RadioCollectionEventAggregator messages whose integer code says what changed, so
 * _eventAggregator must be assigned before any publishing path runs. Dispose detaches the handlers
 * again.
 */
using System;
using Caliburn.Micro;
using System.Collections.ObjectModel;
using System.Windows;
using RPM2_Model;
using System.Linq;
using System.Collections.Generic;
using System.Yaml.Serialization;
using static RPM2_Utilities.Translator;
using System.Windows.Threading;
using RPM2_RadioOperations;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Message sent through the event aggregator whose only payload is an integer code.
    /// RadioCollectionViewModel publishes these codes: 1 when the selection is set, 2 when a
    /// feature file is chosen or cleared, 3 after a list refresh, 4 when a radio is removed on a
    /// non-VNA screen, and 5 when a radio is removed on the VNA file update screen. The attribute
    /// marks it never to be YAML-serialized.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class RadioCollectionEventAggregator
    {
        /// <summary>Names of the codes above.</summary>
        public static class RadioCollectionChanges { public const int CollectionSelectedItemsChanged = 1; }
        /// <summary>
        /// Stores the code as given; there is no range check, so any int is accepted.
        /// </summary>
        public RadioCollectionEventAggregator(int changes)
        {
            _changes = changes;
        }
        int _changes;
        public int Changes
        {
            get
            {
                return _changes;
            }
            set
            {
                _changes = value;
            }
        }
    }
    /// <summary>
    /// Class for providing radio connection data.
    /// </summary>
    public partial class RadioCollectionViewModel : ViewModelBase, IDisposable
    {
        #region "Fields"
        /// <summary>
        /// Public and null until assigned from outside. RefreshConnectionList,
        /// RefreshConnectionListRadioRemove, RadioConnectionChanged, BrowseFeatureFile,
        /// ClearFeatureFile and the SelectedConnections setter all publish through it, so it must
        /// be set before any of them runs.
        /// </summary>
        public RPM2_Utilities.IRPMEventAggregator _eventAggregator = null;
        /// <summary>
        /// Holds the chosen file per radio of the USB list, keyed by ConnectionName, which
        /// ReadConnectionList fills with the radio serial number. A value can be empty when a
        /// rejected file was picked, and ClearFeatureFile removes the entry.
        /// </summary>
        public Dictionary<string, string> USBFileList = new Dictionary<string, string>();
        /// <summary>
        /// Works like USBFileList for the WIFI list. Which of the two is used depends on IsUSB at
        /// the time of the call, not on the radio's own connection type.
        /// </summary>
        public Dictionary<string, string> WIFIFileList = new Dictionary<string, string>();
        /// <summary>
        /// This is the list exposed as ConnectionList, and it is the same object as either the USB
        /// list or the WIFI list, chosen by IsUSB in ReadConnections.
        /// </summary>
        private ObservableCollection<RadioConnection> _connectionList = null;
        /// <summary>
        /// These hold the last lists read for each connection type. ReadConnections replaces only
        /// the list its sender type asks for, so the other list keeps its last contents.
        /// </summary>
        private ObservableCollection<RadioConnection> _connectionUSBList = null;
        private ObservableCollection<RadioConnection> _connectionWIFIList = null;
        /// <summary>
        /// Set by the view through SelectedConnections, and never set back to null once assigned.
        /// </summary>
        private ObservableCollection<RadioConnection> _selectedConnections = null;
        /// <summary>
        /// Reference to the selection as it stood before the latest ReadConnections.
        /// UpdateSelectedConnections uses it to rebuild the selection after a removal.
        /// </summary>
        private ObservableCollection<RadioConnection> _previousSelectedConnections = null;
        /// <summary>
        /// The operation this screen performs. It picks the dialog filter and file check in
        /// BrowseFeatureFile and decides between codes 4 and 5 on removal.
        /// </summary>
        private RPM2_Utilities.RadioOperationType _type;
        /// <summary>
        /// False by default, so right after construction ConnectionList holds the WIFI radios.
        /// </summary>
        private bool _isUsb = false;
        #endregion "Fields"
        #region "Constructors"
        /// <summary>
        /// Raised with null event args, and only when a selection has been rebuilt after a removal.
        /// </summary>
        public event EventHandler RadioScreenUpdated;
        /// <summary>
        /// Instantiates an instance of RadioCollectionViewModel class and initializes the fields with default values
        /// </summary>
        public RadioCollectionViewModel()
        {
            // Handlers are attached before the first read, so manager events raised from then on
            // reach this object. Both lists are read once here. Any failure is logged and
            // rethrown, so no instance is produced.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "RadioCollectionViewModel()");

                //Subscribe for events
                SubscribeEvents();

                //Collect all the connected radios
                ReadConnections(RPM2_Utilities.RadioConnType.Both);

                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "RadioCollectionViewModel()");
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "RadioCollectionViewModel", new object[] { "RadioCollectionViewModel(void)", "throw Exception" });
                throw;
            }
        }           
        
        /// <summary>
        /// Releases the radio connection event subscriptions.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            // Called from Dispose(true). Detaching the three handlers stops the manager from
            // holding delegates that point at this view model. Failures are logged and rethrown.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "~RadioCollectionViewModel()");
                UnSubscribeEvents();
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "~RadioCollectionViewModel()");
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "RadioCollectionViewModel", new object[] { "RadioCollectionViewModel(void)", "throw Exception" });
                throw;
            }
        }

        #endregion "Constructors"
        #region "Methods"

        /// <summary>
        ///  Method to Refresh Radio Connection list
        /// </summary>
        ///<param name="sender">object</param>
        ///<param name="radioType">object</param>
        public void RefreshConnectionList(object sender, object radioType)
        {
            // Dispatcher.Invoke waits until DelegateMethod has finished on the UI thread. As a
            // result the bound collections are replaced on the thread that owns them, and the
            // lists are complete before code 3 is published on the caller's thread. radioType must
            // hold a RadioConnType value.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "RefreshConnectionList(Object^ sender, Object^ radioType)");
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<Object>(DelegateMethod), radioType);
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "RefreshConnectionList(Object^ sender, Object^ radioType)");
                _eventAggregator.Publish(new RadioCollectionEventAggregator(3));
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        ///  Delegate method to Read the connections 
        /// </summary>
        ///<param name="sender">object</param>
        public void DelegateMethod(object sender)
        {
            // Dispatcher target for RefreshConnectionList. Its argument is the radio type, passed
            // on to ReadConnections unchanged.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "DelegateMethod(Object^ sender)");
                ReadConnections(sender);              
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "DelegateMethod(Object^ sender)");
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        ///  Method to RefreshConnectionListRadioRemove Radio Connection list
        /// </summary>
        ///<param name="sender">object</param>
        ///<param name="radioType">object</param>
        public void RefreshConnectionListRadioRemove(object sender, object radioType)
        {
            // Follows the same path as RefreshConnectionList, except that the read also rebuilds
            // the selection from the radios still connected. It is also attached directly to the
            // manager's RadioRemoved event, and it publishes code 3 after the read.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "RefreshConnectionListRadioRemove(Object^ sender, Object^ radioType)");
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<Object>(DelegateMethodRadioRemove), radioType);
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "RefreshConnectionListRadioRemove(Object^ sender, Object^ radioType)");
                _eventAggregator.Publish(new RadioCollectionEventAggregator(3));
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        ///  Delegate method to Read the connections 
        /// </summary>
        ///<param name="sender">object</param>
        public void DelegateMethodRadioRemove(object sender)
        {
            // Dispatcher target for RefreshConnectionListRadioRemove. Passing true makes
            // ReadConnections call UpdateSelectedConnections.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "DelegateMethodRadioRemove(Object^ sender)");
                ReadConnections(sender, true);
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "DelegateMethodRadioRemove(Object^ sender)");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to refresh the radio connection status.
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="radioType"></param>
        /// <param name="radioName"></param>
        /// <param name="automaticConnection"></param>
        public void RadioConnectionChanged(RadioConnectionOperation operation, RPM2_Utilities.RadioConnType radioType, string radioName, bool automaticConnection)
        {
            // Handler for the manager's RadioConnectionChanged event. Added re-reads the list of
            // the given type. Removed re-reads the list and rebuilds the selection; the rebuild
            // may publish 1, then 3 follows, then 5 on the VNA file update screen or 4 on any
            // other screen. Any other operation value does nothing.
            try
            {
                //Refresh the radio connections already listed.
                if (operation == RadioConnectionOperation.Added)
                {
                    RefreshConnectionList(null, radioType);
                }
                else if (operation == RadioConnectionOperation.Removed)
                {
                    RefreshConnectionListRadioRemove(null, radioType);
                    if (Type == RPM2_Utilities.RadioOperationType.VnAFileUpdate)
                    {
                        //VNA page
                        _eventAggregator.Publish(new RadioCollectionEventAggregator(5));
                    }
                    else
                    {
                        //Radio Download and Config backup screen
                        _eventAggregator.Publish(new RadioCollectionEventAggregator(4));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the connected radios again: the USB list unless sender is WIFI, the WIFI list
        /// unless sender is USB. ConnectionList then shows the USB or the WIFI list as IsUSB says.
        /// After a radio is removed, the radios still connected stay selected.
        /// </summary>
        public void ReadConnections(object sender, bool isRadioRemoved = false)
        {
            // sender must hold a RadioConnType value, and an object of an unrelated type makes the
            // cast throw InvalidCastException. For example, USB re-reads only the USB list, WIFI
            // re-reads only the WIFI list, and Both re-reads the two.
            RPM2_Utilities.RadioConnType type = (RPM2_Utilities.RadioConnType)sender;
            // The snapshot is taken before any read so the old selection can be matched against
            // the new list. The old collection stays intact because the rebuild assigns a new
            // collection rather than changing it.
            _previousSelectedConnections = _selectedConnections;
            if (type != RPM2_Utilities.RadioConnType.WIFI)
                _connectionUSBList = ReadConnectionList(RPM2_Utilities.RadioConnType.USB);
            if (type != RPM2_Utilities.RadioConnType.USB)
                _connectionWIFIList = ReadConnectionList(RPM2_Utilities.RadioConnType.WIFI);
            // Chooses by IsUSB even when only the other list was read, so a change of IsUSB takes
            // effect here on the next read. The two notifications tell bound views to fetch the
            // new list and count.
            _connectionList = IsUSB ? _connectionUSBList : _connectionWIFIList;
            NotifyOfPropertyChange("ConnectionList");
            NotifyOfPropertyChange("ConnectionCount");
            // The selection is rebuilt only after a removal. After an add, the selection keeps its
            // old objects.
            if (isRadioRemoved)
                UpdateSelectedConnections();
        }

        /// <summary>
        /// The radios of one connection type, virtual radios left out.
        /// </summary>
        private ObservableCollection<RadioConnection> ReadConnectionList(RPM2_Utilities.RadioConnType type)
        {
            // Builds new RadioConnection objects on every call, and this method does not copy
            // FeatureDataPath or Status from earlier objects. Null entries and the virtual radio
            // are skipped. ConnectionName and ESN both take the serial number, which the rest of
            // the class uses as the key for matching radios. IsBusy is a snapshot taken at read
            // time.
            ObservableCollection<RadioConnection> list = new ObservableCollection<RadioConnection>();
            foreach (Connection con in ConnectionManager.GetConnectionManager().GetRadioBindedCollection(type))
            {
                if (con == null || con.RadioName == RPM2_Utilities.Radios.VIRTUAL_RADIO)
                    continue;
                RadioConnection radio = new RadioConnection(type);
                radio.con = con;
                radio.ConnectionType = type;
                radio.ESN = con.RadioSerialNumber;
                radio.ConnectionName = con.RadioSerialNumber;
                radio.FriendlyName = con.FriendlyName;
                radio.RadioName = con.RadioName;
                radio.RadioType = RPM2_Utilities.CommonFunctionalities.GetXLTypeFromEnum(con.RadioName);
                radio.FirmwareVersion = con.FirmwareVersion;
                radio.IsBusy = con.IsBusy;
                list.Add(radio);
            }
            return list;
        }

        /// <summary>
        /// Method to Update Wifi radio is busy status
        /// </summary>
        /// <param name="radioSerialNumber"></param>
        public void RadioStateChanged(string radioSerialNumber)
        {
            // Handler for the manager's RadioStateChanged event. It looks up the WIFI connection
            // for the serial number and copies its busy flag to each entry of the current
            // ConnectionList whose ConnectionName equals that serial. Errors are logged with the
            // stack trace and rethrown, and in that case the exit trace is not written.
            RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Utilities, "RadioCollectionViewModel", "RadioStateChanged");
            try
            {
                // Get the WIFI connection data
                RPM2_RadioOperations.Connection radioConnection = RPM2_RadioOperations.ConnectionManager.GetConnectionManager()[radioSerialNumber, RPM2_Utilities.RadioConnType.WIFI];

                //Update IsRadioBusy property of the connection based on the radio Busy info.
                foreach (var item in _connectionList)
                {
                    if (item.ConnectionName == radioConnection.RadioSerialNumber)
                    {
                        item.IsBusy = radioConnection.IsBusy;
                    }
                }

                NotifyOfPropertyChange("ConnectionList");
            }
            catch (Exception ex)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Library, "Exception in RadioCollectionViewModel::RadioStateChanged: ", new object[] { ex.StackTrace });
                throw;
            }

            RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Utilities, "RadioCollectionViewModel", "RadioStateChanged");
        }

        /// <summary>
        /// Method to Browse the feature data of the radio.
        /// </summary>
        /// <param name="radioConnection"></param>
        public void BrowseFeatureFile(object radioConnection)
        {
            // radioConnection must be a RadioConnection, or the cast throws.
            RadioConnection radio = (RadioConnection)radioConnection;
            string fileName = string.Empty;

            //Get the feature file for the connection
            if (Type == RPM2_Utilities.RadioOperationType.VideoDataUpdate)
            {
                fileName =RPM2_Utilities.CommonFunctionalities.OpenDlg(false, "BMP files (*.bmp)|*.bmp");
            }
            else
            {
                fileName =RPM2_Utilities.CommonFunctionalities.OpenDlg(false, "FSS files (*.fss)|*.fss");
            }
            // An empty result leaves the radio, both file lists and the aggregator untouched.
            if (!string.IsNullOrEmpty(fileName))
            {
                
                // The extension is everything from the last dot, compared in lower case. For
                // example, cfg.FSS gives .FSS, lowered to .fss, which is accepted for FeatureData.
                // A name with no dot gives an empty extension and is rejected for VideoDataUpdate
                // and FeatureData. Other operation types skip the check.
                int extensionIndex = fileName.LastIndexOf(".");
                string fileExtension = extensionIndex >= 0 ? fileName.Substring(extensionIndex) : string.Empty;
                if (((Type == RPM2_Utilities.RadioOperationType.VideoDataUpdate) && (fileExtension.ToLower() != ".bmp"))
                    || ((Type == RPM2_Utilities.RadioOperationType.FeatureData) && (fileExtension.ToLower() != ".fss")))
                {

                     RPMMessageBox.Show(Translate.Translate("InvalidFile").ToString(), MessageBoxButton.OK);
                    // A rejected file is still recorded as an empty path on the radio and in the
                    // file list below, and code 2 is still published.
                    fileName = string.Empty;
                }
                radio.FeatureDataPath = fileName;
                // The dictionary is chosen by IsUSB. An existing key is overwritten, otherwise a
                // new one is added, so each radio has at most one entry per list.
                if (IsUSB)
                {
                    if (USBFileList.ContainsKey(radio.ConnectionName))
                    {
                        USBFileList[radio.ConnectionName] = fileName;
                    }
                    else
                    {
                        USBFileList.Add(radio.ConnectionName,fileName);
                    }
                }
                else
                {
                    if (WIFIFileList.ContainsKey(radio.ConnectionName))
                    {
                        WIFIFileList[radio.ConnectionName] = fileName;
                    }
                    else
                    {
                        WIFIFileList.Add(radio.ConnectionName, fileName);
                    }
                }
                //Notify for a change in feature list. 
                _eventAggregator.Publish(new RadioCollectionEventAggregator(2));
               
            }
        }

        /// <summary>
        /// Method to clear the feature data of the radio.
        /// </summary>
        /// <param name="radioConnection"></param>
        public void ClearFeatureFile(object radioConnection)
        {
            // Resets the radio's path, error text and status, then drops its entry from the file
            // list chosen by IsUSB if one exists. Code 2 is published even when no entry existed.
            RadioConnection radio = (RadioConnection)radioConnection;

            radio.FeatureDataPath = string.Empty;
            radio.FeatureDataErrorMessage = string.Empty;
            radio.Status = string.Empty;

            if (IsUSB == true)
            {
                if (USBFileList.ContainsKey(radio.ConnectionName))
                {
                    USBFileList.Remove(radio.ConnectionName);
                }
            }
            else if ((IsUSB == false) && (WIFIFileList.ContainsKey(radio.ConnectionName)))
            {
                WIFIFileList.Remove(radio.ConnectionName);
            }
            //Notify for a change in feature list. 
            _eventAggregator.Publish(new RadioCollectionEventAggregator(2));
        }

        /// <summary>
        /// Method to check the radio status.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="type"></param>
        /// <param name="radioBusyMessage"></param>
        /// <returns></returns>
        public bool IsRadioBusy(RadioConnection connection, RPM2_Utilities.RadioConnType type,string radioBusyMessage)
        {
            // Matches the manager's RadiosInProgress keys against this radio by substring, not
            // equality. For USB the key must contain the connection name, and for WIFI the
            // connection name must contain the key. For example, USB radio ABC123 and key ABC123-1
            // count as busy. The first match writes radioBusyMessage and the Failed status onto
            // the connection and ends the loop. No match, or an empty set, returns false and
            // leaves the connection unchanged.
            bool busy = false;

            foreach (KeyValuePair<string, RPM2_Utilities.RadioConnType> item in ConnectionManager.GetConnectionManager().RadiosInProgress)
            {
                if (type == RPM2_Utilities.RadioConnType.USB)
                {
                    busy = item.Key.Contains(connection.ConnectionName);
                }
                else
                {
                    busy = connection.ConnectionName.Contains(item.Key);
                }
                if (busy == true)
                {
                    connection.FeatureDataErrorMessage = radioBusyMessage;
                    connection.Status = RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                    break;
                }
            }
            return busy;
        }

        /// <summary>
        /// Clears the status and error text of every radio in ConnectionList but leaves feature
        /// paths and file lists as they are. ConnectionList must not be null.
        /// </summary>
        public void ClearConnectioStatus()
        {
            foreach (var connection in ConnectionList)
            {
                connection.Status = string.Empty;
                connection.FeatureDataErrorMessage = string.Empty;
            }
        }

        #endregion "Methods"
        #region "Properties"

        /// <summary>
        /// Property that returns the list of radios connected.
        /// </summary>
        public ObservableCollection<RadioConnection> ConnectionList
        {
            get
            {
                return _connectionList;
            }
            // Swaps the list without raising a property change; ReadConnections raises that change
            // itself.
            set
            {
                _connectionList = value;
            }
        }

        /// <summary>
        /// Property that returns/sets the list of radios selected.
        /// </summary>
        public ObservableCollection<RadioConnection> SelectedConnections
        {
            get
            {
                return _selectedConnections;
            }
            // Null is ignored, so the last selection is kept. Every non-null set publishes code 1,
            // even when the same collection is set again.
            set
            {
                if (value != null)
                {
                    _selectedConnections = value;

                    //Notify of the change in number selected radios.
                    _eventAggregator.Publish(new RadioCollectionEventAggregator(1));
                }
            }
        }

        /// <summary>
        /// Property that returns number of radios connected.
        /// </summary>
        public int ConnectionCount
        {
            get
            {
                // Returns zero while no list has been read.
                return _connectionList?.Count ?? 0;
            }
        }

        /// <summary>
        /// Property that returns the number of radios selected.
        /// </summary>
        public int SelectedConnectionCount
        {
            get { return _selectedConnections?.Count ?? 0; }
        }

        /// <summary>
        /// Property that returns the number of radios with feature data file path.
        /// </summary>
        public int FeaturePathCount
        {
            // Counts radios of the whole ConnectionList, selected or not, whose FeatureDataPath is
            // non-empty. A list must have been read first, because the loop needs a non-null
            // collection.
            get
            {
                int count = 0;

                foreach (var selection in _connectionList)
                {
                    if (selection.FeatureDataPath != null && selection.FeatureDataPath.Length > 0)
                        count++;
                }

                return count;
            }
        }

        /// <summary>
        /// Property that returns/sets the type.
        /// </summary>
        public RPM2_Utilities.RadioOperationType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Property that returns if list is USB or WIFI.
        /// </summary>
        public bool IsUSB
        {
            // Setting this does not swap ConnectionList by itself; the switch happens on the next
            // ReadConnections. It also picks USBFileList or WIFIFileList in the feature file
            // methods.
            get
            {
                return _isUsb;
            }
            set
            {
                _isUsb = value;
            }
        }

        #endregion "Properties"

        #region "Private Methods"
        /// <summary>
        /// Method to subscribe events.
        /// </summary>
        private void SubscribeEvents()
        {
            // Attaches three handlers to the manager. A removal can arrive through either
            // RadioConnectionChanged or RadioRemoved, and both lead to a list read with a
            // selection rebuild. Failures are logged and rethrown.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "SubscribeEvents()");
                               
                //Subscribe for radio connection events.
                ConnectionManager.GetConnectionManager().RadioConnectionChanged += RadioConnectionChanged;
                ConnectionManager.GetConnectionManager().RadioRemoved += RefreshConnectionListRadioRemove;
                ConnectionManager.GetConnectionManager().RadioStateChanged += RadioStateChanged;

                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "SubscribeEvents()");
            }
            catch (Exception)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "RadioCollectionViewModel", new object[] { "RadioCollectionViewModel(void)", "throw Exception" });
                throw;
            }
        }

        /// <summary>
        /// Method to unsubscribe events.
        /// </summary>
        private void UnSubscribeEvents()
        {
            // Detaches the same three handlers that SubscribeEvents attaches. Each += there needs
            // a matching -= here, or the manager keeps calling into a disposed view model.
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "UnSubscribeEvents()");
                //Unsubscribe for radio connection events.
                ConnectionManager.GetConnectionManager().RadioConnectionChanged -= RadioConnectionChanged;
                ConnectionManager.GetConnectionManager().RadioRemoved -= RefreshConnectionListRadioRemove;
                ConnectionManager.GetConnectionManager().RadioStateChanged -= RadioStateChanged;
                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Library, "RadioCollectionViewModel", "UnSubscribeEvents()");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Keeps, in the order of the old selection, the new RadioConnection objects whose
        /// ConnectionName matches a previously selected radio; the first match per name wins. For
        /// example, with an old selection of A and B, if B is removed and the list now holds A and
        /// C, the selection becomes the new A. If the old selection or the new list is empty,
        /// nothing changes and no event is raised, so the selection still holds the old objects.
        /// </summary>
        private void UpdateSelectedConnections()
        {
            if (_previousSelectedConnections != null && _previousSelectedConnections.Count > 0)
            {
                if (this._connectionList != null && _connectionList.Count > 0)
                {
                    ObservableCollection<RadioConnection> selectedConnections = new ObservableCollection<RadioConnection>();
                    foreach (RadioConnection selectedConnection in _previousSelectedConnections)
                    {
                        foreach (RadioConnection connection in _connectionList)
                        {
                            if (connection.ConnectionName == selectedConnection.ConnectionName)
                            {
                                selectedConnections.Add(connection);
                                break;
                            }
                        }
                    }
                    // Going through the property publishes code 1 before RadioScreenUpdated is
                    // raised.
                    SelectedConnections = selectedConnections;
                    RadioScreenUpdated?.Invoke(this, null);
                }
            }
        }
        #endregion "Private Methods"
        
        #region IDisposable Support
        /// <summary>
        /// Only the managed path releases the subscriptions; with disposing false nothing is done.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // code to dispose managed state (managed objects).
                ReleaseSubscriptions();
            }
        }

        // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
        public void Dispose()
        {
            // Releases the subscriptions through the managed path, then calls SuppressFinalize as
            // the standard dispose pattern does.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
