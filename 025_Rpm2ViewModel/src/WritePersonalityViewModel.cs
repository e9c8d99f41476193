/*
 * Lets the user pick USB-connected radios and personalities, then writes the chosen personalities
 * to the chosen radios through ConnectionManager. On construction, and whenever ConnectionManager
 * reports a removed radio, GetRadioConnections rebuilds RadioConnDataBlockList with one
 * RadioConnection per bound connection, each holding that radio's mission plans as
 * ConnectionRadioName entries. Selecting exactly one connection copies its entries into RadioList,
 * which drives PersonalityCount and the per-radio delete and activate actions. WriteToRadio passes
 * the selected connections and personality names to WriteRadio, and PublishClear sends an
 * overrides event on the current personality view model's aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Cmn = RPM2_Utilities.CommonFunctionalities;
using RPM2_RadioOperations;

namespace RPM2_ViewModel
{
    public class WritePersonalityViewModel : ViewModelBase
    {
        #region "Members"
        public bool _writeEnabled = true;
        #endregion

        #region Constructor
        /// <summary>
        /// The RadioRemoved handler is attached after the first fill; each later removal rebuilds
        /// the lists through RefreshRadioInfo.
        /// </summary>
        public WritePersonalityViewModel()
        {
            PersonalityDistributor._currentPersViewModel.overrideWritePersonality = null;
            InitDefaultValues();
            ConnectionManager.GetConnectionManager().RadioRemoved += (new RadioActionDelegate(this.VAM_RefreshRadioList_RefreshRadioList));

        }
        #endregion

        #region Methods
        /// <summary>
        /// Matches the string parameter against ConnectionName and copies the first match's radios
        /// into RadioList, making that entry SelectedConn. RadioList is cleared first so entries
        /// from an earlier choice never mix in; with no match it stays empty and SelectedConn keeps
        /// its old value.
        /// </summary>
        public void ConnSelectionChanged(object connection)
        {
            try
            {
                string connectionname = (string)connection;
                RadioList.Clear();
                foreach (var item in _radioConnDataBlockList)
                {
                    if (item.ConnectionName.Equals(connectionname))
                    {
                        foreach (var radioName in item.RadioList)
                        {
                            RadioList.Add(radioName);
                        }
                        SelectedConn = item;
                        break;
                    }
                }
                NotifyOfPropertyChange("PersonalityCount");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.PERSVIEW, "WritePersonalityViewModel", "ConnSelectionChanged()", e.Message, e.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Looks up the named radio in the selected connection; an active radio needs a Yes from
        /// CheckRemoveConditions, and a No ends the search before the name is collected.
        /// SelectedConn must be set, because its RadioList is read directly.
        /// </summary>
        public void DeleteRadio(object paramRadio)
        {
            try
            {
                int[] result = new int[1];
                string radioName = (string)paramRadio;
                List<string> removeList = new List<string>();
                foreach (var radio in _selectedConn.RadioList)
                {
                    if (radio.RadioName.Equals(radioName))
                    {
                        if(radio.Active)
                        {
                            if(!CheckRemoveConditions(radio.RadioName))
                            {
                                break;
                            }
                        }
                        result[0] = 0;
                        removeList.Add(radio.RadioName);
                        break;
                    }
                }
                RaisePropertyChanged("PersonalityCount");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.PERSVIEW, "WritePersonalityViewModel", "DeleteRadio()", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Finds the first radio in the selected connection whose name matches; like DeleteRadio it
        /// requires SelectedConn to be set.
        /// </summary>
        public void ActivateRadio(object paramRadio)
        {
            try
            {
                int[] result = new int[1];
                string radioName = (string)paramRadio;
                List<string> lstActivate = new List<string>();
                foreach (var radio in _selectedConn.RadioList)
                {
                    if (radio.RadioName.Equals(radioName))
                    {
                        result[0] = 0;
                        lstActivate.Add(radio.RadioName);
                        break;
                    }
                }

            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.PERSVIEW, "WritePersonalityViewModel", "ActivateRadio()", e.Message, e.StackTrace);
                throw;
            }
        }

        public void WriteToRadio()
        {
            try
            {
                // Nothing is written while no personality is selected; each selected item is cast
                // to PersonalityViewModel for its Name, so the selection is expected to hold only
                // those.
                if (SelectedPersToWrite.Count > 0)
                {
                    List<string> objIndex;
                    List<string> persNames;
                    List<RadioConnection> connection;

                    // holders for the personalities and the connection that are slated to be written
                    objIndex = new List<string>();
                    persNames = new List<string>();
                    connection = new List<RadioConnection>();

                    foreach (var pers in SelectedPersToWrite)
                    {
                        persNames.Add((pers as PersonalityViewModel).Name);
                    }

                    // SelectedConns must be non-null here; its items are copied so WriteRadio
                    // receives a fixed array of their underlying con objects.
                    foreach (var conns in SelectedConns)
                    {
                        connection.Add(conns);
                    }

                    // objIndex goes in as an empty array and persNames follow the order of
                    // SelectedPersToWrite, e.g. a selection of A then B passes ["A","B"]; the
                    // status sound plays only if WriteRadio returns without throwing.
                    ConnectionManager.GetConnectionManager().WriteRadio(RadioConnType.USB, connection.Select(r => r.con).ToArray(), objIndex.ToArray(), persNames.ToArray(), SelectedPersToWrite);
                    CommonFunctionalities.StatusPlaySound();

                }

            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.PERSVIEW, "WritePersonalityViewModel", "WriteRadio()", e.Message, e.StackTrace);
                throw;
            }
        }
        
        public void PublishClear()
        {
            try
            {
                // PORTABLERADIO is the fallback when no connection, or one without a con object,
                // is selected; otherwise the selected radio's RadioName value goes into the event.
                Radios radios = Radios.PORTABLERADIO;

                if (SelectedConn != null && SelectedConn.con != null)
                {
                    radios = SelectedConn.con.RadioName;
                }

                OverridesEventAgregator e = new OverridesEventAgregator(true, radios);
                PersonalityDistributor._currentPersViewModel._eventAggregator.Publish(e);
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.PERSVIEW, "WritePersonalityViewModel", "PublishClear()", e.Message, e.StackTrace);
                throw;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// After each GetRadioConnections this holds the single _radioConnect entry, whose
        /// ConnectionList names every bound connection by serial number.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RadioConnection> _radioConnectionList = new ObservableCollection<RadioConnection>();
        /// <summary>
        /// One RadioConnection per bound connection, rebuilt by GetRadioConnections and searched by
        /// ConnectionName in ConnSelectionChanged.
        /// </summary>
        private ObservableCollection<RadioConnection> _radioConnDataBlockList = new ObservableCollection<RadioConnection>();
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RadioConnection> RadioConnDataBlockList
        {
            get { return _radioConnDataBlockList; }
            set
            {
                _radioConnDataBlockList = value;
                RaisePropertyChanged("RadioConnDataBlockList");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public RadioConnection _radioConnect;
        /// <summary>
        /// Entry being built in the current step of GetRadioConnections; after the loop it still
        /// points at the last one, whose RadioList RefreshRadioInfo clears.
        /// </summary>
        private RadioConnection _radioConnDB;

        #region added varriables
        private ObservableCollection<object> _selectedPerstowrite = new ObservableCollection<object>();
        #endregion

        private RadioConnection _selectedConn;

        private ObservableCollection<RadioConnection> _selectedConns;

        private ObservableCollection<ConnectionRadioName> _radioList = new ObservableCollection<ConnectionRadioName>();
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ConnectionRadioName> RadioList
        {
            get { return _radioList; }
            set
            {
                _radioList = value;
                RaisePropertyChanged("RadioList");
           }
        }

        private List<string> _personalities = new List<string>();
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> Personalities
        {
            get { return _personalities; }
            set
            {
                _personalities = value;
                RaisePropertyChanged("Personalities");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RadioConnection> SelectedConns
        {
            get { return _selectedConns; }
            set
            {
                // RadioList is filled only when exactly one connection is selected; with none or
                // several it stays empty. The value must be non-null because its Count is read.
                _selectedConns = value;
                RadioList.Clear();
                if (_selectedConns.Count==1)
                {
                    ConnSelectionChanged(_selectedConns[0].ConnectionName);
                }
               
                RaisePropertyChanged("SelectedConns");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public RadioConnection SelectedConn
        {
            get { return _selectedConn; }
            set
            {
                _selectedConn = value;
                RaisePropertyChanged("SelectedConn");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedPersToWrite
        {
            get { return _selectedPerstowrite; }
            set
            {
                _selectedPerstowrite = value;
                RaisePropertyChanged("SelectedPersToWrite");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int PersonalityCount
        {
            get
            {
                // Example: one selected connection with three mission plans gives 3, and two
                // selected connections give 0 whatever their plans.
                if (_selectedConns != null && _selectedConns.Count == 1)
                {
                    return RadioList.Count;
                }
                return 0;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ConnectionCount
        {
            get
            {
                if (_radioConnDataBlockList != null)
                {
                    return RadioConnDataBlockList.Count;
                }
                return 0;
            }
        }
        #endregion Properties

        #region DelegateAndEventHandlers
        public void VAM_RefreshRadioList_RefreshRadioList(object sender, Object radioType)
        {
            // Dispatcher.Invoke runs RefreshRadioInfo on the UI thread and blocks the caller until
            // it finishes, so the bound collections change on the thread that owns them whichever
            // thread raised RadioRemoved.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(RefreshRadioInfo));
        }
        #endregion

        #region RefreshRadioInfo Method
        public void RefreshRadioInfo()
        {
            //For Plugin radio list refresh
            _radioConnectionList.Clear();
            // The old collections are emptied before being replaced, so views still bound to them
            // show nothing; the new instances reach bindings through the notifications at the end
            // of GetRadioConnections.
            _radioConnDataBlockList.Clear();
            if (_radioConnDB != null)
                _radioConnDB.RadioList.Clear();
            RadioList.Clear();
            //For Plugin radio list refresh

            _radioConnectionList = new ObservableCollection<RadioConnection>();
            _radioConnDataBlockList = new ObservableCollection<RadioConnection>();
            GetRadioConnections();
        }
        #endregion
        #region addedMethods
        private void InitDefaultValues()
        {
            GetRadioConnections();
            GetOpenedPersonalities();

        }

        /// <summary>
        /// The Current connected Radios are detected and added to the combo box
        /// </summary>
        private void GetRadioConnections()
        {
            try
            {
                _radioConnDB = new RadioConnection(RadioConnType.DATABASE);

                ObservableCollection<Connection> connList = null;
                // Only connections bound as USB are requested; the loop still handles an entry of
                // DATABASE type if the collection returns one.
                connList = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.USB);

                ConnectedRadioList dummyConn;
                string selectrmstr;
                selectrmstr = "Choose Connection";

                dummyConn = new ConnectedRadioList() { ConnectedRadioName = selectrmstr, ConnectionType = RadioConnType.NONE };


                // _radioConnect is a DATABASE-type RadioConnection with SNo 1 that holds the
                // connection list. Each group of property sets on these objects is bracketed by
                // setting _validationflag to true and then false, a pairing to keep when adding
                // assignments.
                RadioConnection conn = new RadioConnection(RadioConnType.DATABASE);
                _radioConnect = conn;
                _radioConnect._validationflag = true;
                _radioConnect.SNo = 1;
                _radioConnect._validationflag = false;
                
                dummyConn = new ConnectedRadioList() { ConnectedRadioName = selectrmstr, ConnectionType = RadioConnType.NONE };

                foreach (var c in connList)
                {
                    // The serial number names both this ConnectedRadioList entry and, at the end
                    // of the step, the RadioConnection's ConnectionName, which
                    // ConnSelectionChanged matches on.
                    dummyConn = new ConnectedRadioList();
                    dummyConn.ConnectedRadioName = c.RadioSerialNumber;
                    if (c.RadioType == RadioConnType.DATABASE)
                    {
                        _radioConnDB = new RadioConnection(RadioConnType.DATABASE);
                        dummyConn.ConnectionType = RadioConnType.DATABASE;
                    }
                    else if (c.RadioType == RadioConnType.USB)
                    {
                        _radioConnDB = new RadioConnection(RadioConnType.USB);
                        dummyConn.ConnectionType = RadioConnType.USB;

                        _radioConnDB.con = c;

                        // The USB branch treats c as a USBConnection and copies its serial number,
                        // AES and DES versions and radio type; BootApp, ECP, BurnApp and
                        // FriendlyName are set to a single space.
                        USBConnection UConn = c as USBConnection;
                        _radioConnDB._validationflag = true;
                        _radioConnDB.ESN = UConn.RadioSerialNumber;
                        _radioConnDB.BootApp = " ";
                        _radioConnDB.AES = UConn.AesVersion;
                        _radioConnDB.ECP = " ";
                        _radioConnDB.BurnApp = " ";
                        _radioConnDB.DES = UConn.DesVersion;

                        _radioConnDB.RadioList.Clear();
                        // Personalities is the mission plan count, so it equals the number of
                        // entries added to RadioList below, e.g. three plans give 3 and three
                        // ConnectionRadioName items.
                        _radioConnDB.Personalities = UConn.MissionPlanList.Count;

                        _radioConnDB.RadioType = Cmn.GetXLTypeFromEnum(UConn.RadioName);
                        _radioConnDB.FriendlyName = " ";

                        _radioConnDB._validationflag = false;

                        foreach (string name in UConn.MissionPlanList)
                        {
                            ConnectionRadioName rName = new ConnectionRadioName();
                            rName.RadioName = name;
                            // Only plans whose name equals ActiveMissionPlan are marked Active; if
                            // two plans share that name, both are marked.
                            if (UConn.ActiveMissionPlan == name)
                            {
                                rName._validationflag = true;
                                rName.Active = true;
                                rName._validationflag = false;
                            }
                            _radioConnDB._validationflag = true;
                            _radioConnDB.RadioList.Add(rName);
                            _radioConnDB._validationflag = false;
                        }
                    }

                    _radioConnect._validationflag = true;
                    _radioConnect.ConnectionList.Add(dummyConn);
                    _radioConnect._validationflag = false;

                    _radioConnDB.ConnectionName = c.RadioSerialNumber;
                    _radioConnDataBlockList.Add(_radioConnDB);
                }

                // The first listed connection becomes the default choice; with no bound
                // connection, SelectedConn of _radioConnect stays unset.
                if (_radioConnect.ConnectionList.Count > 0)
                {
                    _radioConnect._validationflag = true;
                    _radioConnect.SelectedConn = _radioConnect.ConnectionList[0];
                    _radioConnect._validationflag = false;
                }

                _radioConnectionList.Add(_radioConnect);
                // These notifications make bindings re-read the properties, which is needed after
                // RefreshRadioInfo has swapped in new collection instances.
                NotifyOfPropertyChange("RadioList");
                NotifyOfPropertyChange("RadioConnDataBlockList");
                NotifyOfPropertyChange("ConnectionCount");
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.PERSVIEW, "WritePersonalityViewModel", "GetRadioConnections()", e.Message, e.StackTrace);
                throw;
            }
        }

        private void GetOpenedPersonalities()
        {
            // Appends ten labels, "Pers 1" to "Pers 10", to the existing list, so a second call
            // would leave twenty entries.
            for (int i = 1; i <= 10; ++i)
            {
                _personalities.Add("Pers " + i);
            }
        }

        private bool CheckRemoveConditions(string personalityName)
        {
            // The translated text is formatted with the personality name in place of {0}, and the
            // method returns true only when the user answers Yes.
            var dialogResult = Translate.Translate("ReadPersonalityRemoveConfirm").ToString();
            return (RPMMessageBox.Show(string.Format(dialogResult, personalityName), System.Windows.MessageBoxButton.YesNo) == MessageBoxResult.Yes);
        }
        #endregion Methods
    }
}
