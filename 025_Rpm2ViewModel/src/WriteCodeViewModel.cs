/*
 * Backs a Write Code screen with two row lists: radio connection rows and code rows. Each ends
 * with a placeholder row ("Choose Connection" or "Choose Type") whose drop-down offers every
 * choice not yet taken by another row. Each row list has a pool of prebuilt items, one per radio
 * serial number or per Code1 to Code6. Picking a choice in the placeholder row moves that pool
 * item in as a new row above it and strikes the choice from the other drop-downs. Deleting or
 * switching a row returns choices to them, and a radio removal rebuilds the radio lists on the UI
 * thread.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace RPM2_ViewModel
{

    /// <summary>
    /// Exported to MEF under its concrete type, so an importer must ask for WriteCodeViewModel
    /// itself.
    /// </summary>
    [Export(typeof(WriteCodeViewModel))]
    public class WriteCodeViewModel : ViewModelBase
    {
        public bool _playSound;
        /// <summary>
        /// Radio rows on screen; the placeholder row is kept last and is dropped only when every
        /// radio has its own row.
        /// </summary>
        public ObservableCollection<RadioConnection> _radioConnectionList;
        public RadioConnection _radioConnect;

        /// <summary>
        /// Radio pool: index 0 is a placeholder item, then one item per radio with ConnectionName
        /// set to its serial number; ConnectionSelected inserts these same instances into the row
        /// list.
        /// </summary>
        public ObservableCollection<RadioConnection> _radioConnDataBlockList;
        public RadioConnection _radioConnDB;

        public RadioConnection _selectedConn;

        /// <summary>
        /// Code rows and their pool, mirroring the radio lists; pool index 0 holds only "Choose
        /// Type", then one item per Code1 to Code6.
        /// </summary>
        public ObservableCollection<CodeCollection> _codeList;
        public CodeCollection _Code;
        public ObservableCollection<CodeCollection> _codeDataBlockList;
        public CodeCollection _codeDB;

        /// <summary>
        /// The collections are created before InitDefaultValues, because GetRadioConnections and
        /// GetCodeCollection add to them rather than assigning them.
        /// </summary>
        public WriteCodeViewModel()
        {
            DisplayName = "Write Code";
            _radioConnectionList = new System.Collections.ObjectModel.ObservableCollection<RadioConnection>();
            _radioConnDataBlockList = new System.Collections.ObjectModel.ObservableCollection<RadioConnection>();

            _codeList = new ObservableCollection<CodeCollection>();
            _codeDataBlockList = new ObservableCollection<CodeCollection>();

            // Any radio removal rebuilds the radio rows and pool through
            // VAM_RefreshRadioList_RefreshRadioList; the code rows are left unchanged.
            ConnectionManager.GetConnectionManager().RadioRemoved += new RadioActionDelegate(VAM_RefreshRadioList_RefreshRadioList);

            InitDefaultValues();
        }

        /// <summary>
        /// Handles a drop-down change on a radio row; connection is the previously selected entry
        /// and newConnection the new one. A pick on the placeholder row promotes the matching pool
        /// item to a real row, while a change on an existing row swaps the two radios in the other
        /// rows' drop-downs.
        /// </summary>
        public void ConnectionSelected(object connection, object newConnection)
        {
            try
            {
                RadioConnection connDB;
                ConnectedRadioList selectedConn = (ConnectedRadioList)connection;
                ConnectedRadioList connected = (ConnectedRadioList)newConnection;

                // Example with radios A and B and rows [P{P,A,B}]: choosing A gives [A{A,B},
                // P{P,B}] with SNo 1 and 2. Choosing B next gives [A{A}, B{B}], and P is dropped
                // because its list has shrunk to {P}.
                if (selectedConn.ConnectedRadioName == "Choose Connection")
                {
                    foreach (RadioConnection item in _radioConnDataBlockList)
                    {
                        if (item.ConnectionName != null && item.ConnectionName.Equals(connected.ConnectedRadioName))
                        {
                            item.ReadVersoin = true;
                            // The pool item's list is rebuilt from the placeholder row without the
                            // placeholder entry, so it offers the radios still free, including its
                            // own.
                            item.ConnectionList.Clear();
                            foreach (ConnectedRadioList list in _radioConnectionList[_radioConnectionList.Count - 1].ConnectionList)
                            {
                                if (list.ConnectedRadioName != "Choose Connection")
                                {
                                    item.ConnectionList.Add(list);
                                }
                            }

                            // Renumbers SNo and strikes the chosen radio from every current row.
                            // The promoted item is not in the list yet, so it keeps its own entry.
                            // The break after Remove is required because changing a collection
                            // while a foreach enumerates it throws on the next step.
                            for (int index = 0; index < _radioConnectionList.Count; index++)
                            {
                                RadioConnection removeConnection = _radioConnectionList[index];
                                removeConnection.SNo = index + 1;
                                foreach (ConnectedRadioList radioList in removeConnection.ConnectionList)
                                {
                                    if (radioList.Equals(newConnection))
                                    {
                                        removeConnection.ConnectionList.Remove(radioList);
                                        break;
                                    }
                                }
                            }

                            // Inserting at Count - 1 keeps the placeholder row last; the SNo is
                            // the count before insertion, which equals the new row's one-based
                            // position.
                            item.SelectedConn = connected;
                            item.SNo = _radioConnectionList.Count;
                            _radioConnectionList.Insert(_radioConnectionList.Count - 1, item);
                            // Resets the placeholder row to the placeholder entry it just left,
                            // ready for the next pick.
                            _radioConnectionList[_radioConnectionList.Count - 1].SelectedConn = selectedConn;
                            connDB = _radioConnectionList[_radioConnectionList.Count - 1];
                            // A list of one holds only the placeholder, so every radio now has a
                            // row and the placeholder row is removed.
                            if (connDB.ConnectionList.Count == 1)
                            {
                                _radioConnectionList.Remove(connDB);
                                break;
                            }
                            connDB.SNo = _radioConnectionList.Count;
                            break;
                            
                        }
                    }
                }
                else
                {
                    // Switching an existing row: every row whose SelectedConn does not already
                    // name the new radio loses it from its drop-down and regains the radio just
                    // released.
                    foreach (RadioConnection conn in _radioConnectionList)
                    {
                        if (!conn.SelectedConn.ConnectedRadioName.Equals(connected.ConnectedRadioName))
                        {
                            conn.ConnectionList.Remove(connected);
                            conn.ConnectionList.Add(selectedConn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with screen, class and method names, then rethrown with a bare throw, so
                // callers still see the failure with its original stack trace.
                Logger.Error(Logger.ScreenType.WriteCode, "WriteCodeViewModel", "ConnectionSelected()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Takes a serial number string and updates the first row whose ConnectionName matches. It
        /// clears ReadVersoin, which promotion set, and assigns FirmwareVersion its own value so
        /// the setter runs again. An unknown serial changes nothing.
        /// </summary>
        public void ReadVersions(object connection)
        {
            string selectedConn = (string)connection;
            foreach (RadioConnection item in _radioConnectionList)
            {
                if(item.ConnectionName != null && item.ConnectionName.Equals(selectedConn))
                {
                    item.ReadVersoin = false;
                    item.FirmwareVersion = item.FirmwareVersion;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the row whose selected radio has connItem's name, then returns that radio to
        /// every remaining row's drop-down and keeps a placeholder row last. Rows with a null
        /// ConnectionName are never matched.
        /// </summary>
        public void DeleteConnection(object connection)
        {
            try
            {
                ConnectedRadioList connItem = (ConnectedRadioList)connection;
                foreach (RadioConnection conn in _radioConnectionList)
                {
                    if (conn.ConnectionName != null && conn.SelectedConn.ConnectedRadioName.Equals(connItem.ConnectedRadioName))
                    {
                        // The break right after Remove is required, because the foreach over the
                        // same collection would throw on its next step.
                        _radioConnectionList.Remove(conn);
                        // Removing the only row leaves the list empty, so a fresh placeholder row
                        // with just "Choose Connection" is built; the loop below then adds the
                        // freed radio to it.
                        if (_radioConnectionList.Count == 0)
                        {
                            RadioConnection conns = new RadioConnection(RadioConnType.ManagedRadio);
                            _radioConnect = conns;
                            conns.SNo = 1;
                            ConnectedRadioList list = new ConnectedRadioList();
                            list.ConnectedRadioName = "Choose Connection";
                            list.ConnectionType = RadioConnType.NONE;
                            _radioConnect.ConnectionList.Add(list);
                            _radioConnect.SelectedConn = list;
                            _radioConnectionList.Add(_radioConnect);
                        }
                        // A radio row in last place means the placeholder row was dropped when all
                        // radios were taken, so it is added back. For example, deleting B from
                        // [A{A}, B{B}] leaves [A{A}] plus a new placeholder row, and after the
                        // loop below the rows are A{A,B} and P{P,B}.
                        if (_radioConnectionList[_radioConnectionList.Count - 1].ConnectionName != null)
                        {
                            RadioConnection conns = new RadioConnection(RadioConnType.ManagedRadio);
                            _radioConnect = conns;
                            conns.SNo = 1;
                            ConnectedRadioList list = new ConnectedRadioList();
                            list.ConnectedRadioName = "Choose Connection";
                            list.ConnectionType = RadioConnType.NONE;
                            _radioConnect.ConnectionList.Add(list);
                            _radioConnect.SelectedConn = list;
                            _radioConnectionList.Add(_radioConnect);
                        }
                        break;
                    }
                }

                // Every remaining row, the placeholder included, gets the freed radio back and is
                // renumbered from 1.
                for (int index = 0; index < _radioConnectionList.Count; index++)
                {
                    RadioConnection removeConnection = _radioConnectionList[index];
                    removeConnection.ConnectionList.Add(connItem);
                    int no = index + 1;
                    removeConnection.SNo = no;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.WriteCode, "WriteCodeViewModel", "DeleteConnection()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Same promotion and swap scheme as ConnectionSelected, applied to code rows whose entries
        /// are the strings "Choose Type" and Code1 to Code6.
        /// </summary>
        public void CodeSelected(object code, object newCode)
        {
            try
            {
                string prevCode = (string)code;
                string connectedCode = (string)newCode;
                if (prevCode == "Choose Type")
                {
                    // Example: from [P{Choose Type, Code1..Code6}], choosing Code3 fills the Code3
                    // pool item with Code1..Code6 and strikes Code3 from P. The result is [Code3
                    // row, P{Choose Type, Code1, Code2, Code4, Code5, Code6}] with SNo 1 and 2.
                    foreach (CodeCollection codeItem in _codeDataBlockList)
                    {
                        if (codeItem.Code != null && codeItem.Code.Equals(connectedCode))
                        {
                            // The pool item's Codes is appended to here, not cleared first;
                            // GetCodeCollection creates it empty.
                            foreach (var list in _codeList[_codeList.Count - 1].Codes)
                            {
                                if (list != "Choose Type")
                                {
                                    codeItem.Codes.Add(list);
                                }
                            }

                            for (int index = 0; index < _codeList.Count; index++)
                            {
                                CodeCollection removeConnection = _codeList[index];
                                removeConnection.SNo = index + 1;
                                foreach (string radioList in removeConnection.Codes)
                                {
                                    if (radioList.Equals(connectedCode))
                                    {
                                        removeConnection.Codes.Remove(radioList);
                                        break;
                                    }
                                }
                            }

                            codeItem.SelectedCode = connectedCode;
                            codeItem.SNo = _codeList.Count;
                            // The row goes in before the placeholder row so that row stays last.
                            // Once the placeholder's Codes shrinks to the lone "Choose Type",
                            // every code is taken and that row is removed.
                            _codeList.Insert(_codeList.Count - 1, codeItem);
                            CodeCollection codeDB = _codeList[_codeList.Count - 1];
                            if (codeDB.Codes.Count == 1)
                            {
                                _codeList.Remove(codeDB);
                                break;
                            }
                            codeDB.SNo = _codeList.Count;
                            break;

                        }
                    }
                }
                else
                {
                    // Switching a code row: every row not already showing the new code loses it
                    // from its drop-down and regains the code just released.
                    foreach (var item in _codeList)
                    {
                        if (!item.SelectedCode.Equals(connectedCode))
                        {
                            item.Codes.Remove(connectedCode);
                            item.Codes.Add(prevCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.WriteCode, "WriteCodeViewModel", "CodeSelected()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Stores the path on the first row whose SelectedCode equals code; if no row matches,
        /// every PathName stays unchanged.
        /// </summary>
        public void UpdateCodePath(object code, object pathName)
        {
            string code2 = (string)code;
            var pathName2 = (string)pathName;

            foreach(var item in _codeList)
            {
                if (item.SelectedCode.Equals(code2))
                {
                    item.PathName = pathName2;
                    break;
                }
            }
        }

        /// <summary>
        /// The setter calls StatusPlaySound on every assignment, true or false, and raises no
        /// property change.
        /// </summary>
        public bool PlaySound
        {
            set
            {
                _playSound = value;
                CommonFunctionalities.StatusPlaySound();
            }
            get
            {
                return _playSound;
            }
        }

        /// <summary>
        /// Replacing the collection raises RadioConnectionList so bound views switch to the new
        /// instance; changes inside it reach views through ObservableCollection's own
        /// notifications.
        /// </summary>
        public ObservableCollection<RadioConnection> RadioConnectionList
        {
            set
            {
                _radioConnectionList = value;
                RaisePropertyChanged("RadioConnectionList");
            }
            get
            {
                return _radioConnectionList;
            }
        }

        /// <summary>
        /// Unlike RadioConnectionList, this setter raises no change notification.
        /// </summary>
        public ObservableCollection<RadioConnection> RadioConnDataBlockList
        {
            set
            {
                _radioConnDataBlockList = value;
            }
            get
            {
                return _radioConnDataBlockList;
            }
        }

        public ObservableCollection<CodeCollection> CodeList
        {
            set
            {
                _codeList = value;
                RaisePropertyChanged("CodeList");
            }
            get
            {
                return _codeList;
            }
        }


        /// <summary>
        /// Stored value only; nothing else in this class reads _selectedConn or raises a
        /// notification for it.
        /// </summary>
        public RadioConnection SelectedConn
        {
            set
            {
                _selectedConn = value;
            }
            get
            {
                return _selectedConn;
            }
        }

        /// <summary>
        /// Radio rows are built before code rows. The two are independent, and RadioRemoved later
        /// rebuilds only the radio part.
        /// </summary>
        private void InitDefaultValues()
        {
            GetRadioConnections();
            GetCodeCollection();
        }

        private void CreateNewConnection()
        {
            _radioConnectionList.Add(_radioConnect);
        }

        /// <summary>
        /// Builds the radio pool and the single placeholder row from the USB-bound connections that
        /// ConnectionManager reports. The pool gets a placeholder item, then one item per
        /// connection. The placeholder row's list gets "Choose Connection" followed by the same
        /// serials in the same order.
        /// </summary>
        private void GetRadioConnections()
        {
            try
            {
                ObservableCollection<RPM2_RadioOperations.Connection> connections = null;
                connections = RPM2_RadioOperations.ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.USB);
                _radioConnDB = new RadioConnection(RadioConnType.ManagedRadio);
                ConnectedRadioList dbConnection = new ConnectedRadioList();
                dbConnection.ConnectedRadioName = "Choose Connection";
                dbConnection.ConnectionType = RadioConnType.NONE;
                _radioConnDB.ConnectionList.Add(dbConnection);
                _radioConnDataBlockList.Add(_radioConnDB);

                RadioConnection radioConnect = new RadioConnection(RadioConnType.ManagedRadio);
                _radioConnect = radioConnect;
                radioConnect.SNo = 1;
                ConnectedRadioList dataRadio = new ConnectedRadioList();
                dataRadio.ConnectedRadioName = "Choose Connection";
                dataRadio.ConnectionType = RadioConnType.NONE;
                _radioConnect.ConnectionList.Add(dataRadio);
                foreach (RPM2_RadioOperations.Connection conn in connections)
                {
                    dataRadio = new ConnectedRadioList();
                    dataRadio.ConnectedRadioName = conn.RadioSerialNumber;
                    // Managed radios get a bare item. USB radios also carry firmware, ESN and
                    // AES/DES versions from the USBConnection, with BootApp, ECP and BurnApp set
                    // to a single space.
                    if (conn.RadioType == RadioConnType.ManagedRadio)
                    {
                        _radioConnDB = new RadioConnection(RadioConnType.ManagedRadio);
                        dataRadio.ConnectionType = RadioConnType.ManagedRadio;
                    }
                    else if (conn.RadioType == RadioConnType.USB)
                    {
                        _radioConnDB = new RadioConnection(RadioConnType.USB);
                        dataRadio.ConnectionType = RadioConnType.USB;
                        var connection = (conn as USBConnection);
                        _radioConnDB.FirmwareVersion = conn.FirmwareVersion;
                        _radioConnDB.ESN = connection.RadioSerialNumber;
                        _radioConnDB.BootApp = " ";
                        _radioConnDB.AES = connection.AesVersion;
                        _radioConnDB.ECP = " ";
                        _radioConnDB.BurnApp = " ";
                        _radioConnDB.DES = connection.DesVersion;
                    }
                    _radioConnect.ConnectionList.Add(dataRadio);
                    // ConnectionSelected and ReadVersions match on ConnectionName, so it is set to
                    // the same serial as the drop-down entry's ConnectedRadioName.
                    _radioConnDB.ConnectionName = conn.RadioSerialNumber;
                    _radioConnDataBlockList.Add(_radioConnDB);
                }
                // Index 0 is the placeholder entry, so the row starts on "Choose Connection" and
                // the first pick goes through ConnectionSelected's promotion branch.
                _radioConnect.SelectedConn = _radioConnect.ConnectionList[0];
                _radioConnectionList.Add(_radioConnect);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.WriteCode, "WriteCodeViewModel", "GetRadioConnections()", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Pool index 0 is a "Choose Type" item with no Code. Items 1 to 6 have Code set to Code1
        /// to Code6 and an empty Codes list, which fills when the item is promoted. The one
        /// starting row holds "Choose Type" plus all six codes and starts selected on "Choose
        /// Type".
        /// </summary>
        private void GetCodeCollection()
        {
            _codeDB = new CodeCollection();
            _codeDB.Codes.Add("Choose Type");
            _codeDataBlockList.Add(_codeDB);

            _Code = new CodeCollection();
            _Code.SNo = 1;
            _Code.Codes.Add("Choose Type");
            for (int index = 1; index <= 6; index++)
            {
                _codeDB = new CodeCollection();
                _codeDB.Code = "Code" + index;
                _Code.Codes.Add("Code" + index);
                _codeDataBlockList.Add(_codeDB);
            }
            _Code.SelectedCode = "Choose Type";
            _codeList.Add(_Code);
        }

        /// <summary>
        /// Handler for ConnectionManager.RadioRemoved; both arguments are ignored.
        /// Dispatcher.Invoke runs the rebuild on the application's UI thread, where WPF requires
        /// changes to bound collections, and blocks the raising thread until it finishes.
        /// </summary>
        public void VAM_RefreshRadioList_RefreshRadioList(object sender, object radioType)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(RefreshRadioInfo));
        }

        public void RefreshRadioInfo()
        {
            // The old instances are cleared first so any view still bound to them empties. New
            // instances are then created, and RadioConnectionList is announced before they are
            // filled, which works because later Adds raise their own notifications.
            // RadioConnDataBlockList gets no notification, and the code rows stay as they were.
            _radioConnectionList.Clear();
            _radioConnDataBlockList.Clear();
            _radioConnectionList = new System.Collections.ObjectModel.ObservableCollection<RadioConnection>();
            _radioConnDataBlockList = new System.Collections.ObjectModel.ObservableCollection<RadioConnection>();
            this.RaisePropertyChanged("RadioConnectionList");
            GetRadioConnections();
        }
    }
}
