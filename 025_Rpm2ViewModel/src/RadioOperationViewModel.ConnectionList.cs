/*
 * Builds the radio connection list for the radio operations screen and removes selected
 * personalities or load codes. The refresh methods ask the shared connection manager singleton to
 * discover COM or WIFI radios. ReadConnections turns the manager's bound collection for one
 * connection type into RadioConnection rows in _connectionList. ShowConnections then copies those
 * rows into _filteredConnectionList for binding and tries to keep the first selected connection.
 * The removal methods branch on RadioOperation: personality operations work on _radioVsPersColl
 * through the manager, and load code operations rebuild _loadCodeList. The refresh methods and
 * FilterRadios log exceptions and swallow them; the other methods log and rethrow.
 */
namespace RPM2_ViewModel
{
	using Caliburn.Micro;
	using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
	using Microsoft.VisualBasic;
	using RPM2_Model;
	using RPM2_RadioOperations;
	using RPM2_Utilities;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Composition;
	using System.Data;
	using System.Windows;

	public partial class RadioOperationViewModel : ViewModelBase, IDisposable
	{
        #region Methods

        /// <summary>
        /// Starts a COM refresh. With discovery enabled, the manager probes radios and
        /// RadioRefreshConnection(false) runs afterwards. Without discovery, the manager only lists
        /// the ports and the refresh button is re-enabled. In both cases ConnectionChange(COM,
        /// true) runs between these two steps.
        /// </summary>
        public void RefreshCOMConnections()
		{
			// These flags are set before the try block, so they stay set even if the refresh later
			// fails. The same flag is mirrored on the manager so it can see that the refresh came
			// from the serial port view.
			_isRefreshClickedonSerialPort = true;
			IsFormatFlashButtonEnabled = true;
			ConnectionManager.GetConnectionManager().IsRefreshClickedonSerialPort = true;
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RefreshCOMConnections()");
				// Creates the filtered list only if it is missing. An existing list is kept here;
				// ShowConnections replaces it later.
				if (_filteredConnectionList == null)
				{
					_filteredConnectionList = new System.Collections.ObjectModel.ObservableCollection<RadioConnection>();
				}
				if (EnableCOMDiscovery)
				{
					RPM2_RadioOperations.ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.COM);
				}
				else
				{
					ConnectionManager.GetConnectionManager().AddCOMPorts();
					// Only the plain port listing re-enables refresh at this point. The discovery
					// path leaves IsRefreshEnabled as it is.
					IsRefreshEnabled = true;
				}
				ConnectionChange(RadioConnType.COM, true);
				if (EnableCOMDiscovery)
				{
					RadioRefreshConnection(false);
				}
				Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RefreshConnections()");
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName, ex, string.Empty);
			}
		}

		/// <summary>
		/// Marks that a WIFI refresh was requested, then asks the manager for WIFI radio info.
		/// Exceptions are logged and not rethrown.
		/// </summary>
		public void RefreshWIFIConnections()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RefreshWIFIConnections()");
				_refreshWifi = true;

				ConnectionManager.GetConnectionManager().GetRadioInfo(RadioConnType.WIFI);

				Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RefreshWIFIConnections()");
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName, ex, string.Empty);
			}
		}

		/// <summary>
		/// Removes in bulk for the current operation. For preset and update operations, it sends
		/// the checked personalities of the first selected connection to the manager in one remove
		/// call. For load code operations, it drops every checked load code from the local list.
		/// </summary>
		public void ClickRemoveAll()
		{
			List<string> listPersNames = null;
			int radioIndex = -1;
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClickRemoveAll()");

				// The manager call takes an array of connections; only the first selected
				// connection is ever placed in this single slot.
				Connection[] connection = new Connection[1];
				listPersNames = new List<string>();

				if (Enum.Equals(RadioOperation, RadioOperationType.PresetOperation) || Enum.Equals(RadioOperation, RadioOperationType.UpdateOperation))
				{
					if (_radioVsPersColl != null)
					{
						foreach (KeyValuePair<string, System.Collections.ObjectModel.ObservableCollection<ReadRadioPersonalityInfo>> kv in _radioVsPersColl)
						{
							radioIndex++;
							// Only the entry whose key matches the first selected connection's
							// name is processed. The break after it ends the search, so later
							// entries are never visited.
							if (kv.Key == _selectedConnections[0].ConnectionName)
							{
								foreach (ReadRadioPersonalityInfo readRadioPersonalityInfo in kv.Value)
								{
									if (readRadioPersonalityInfo.CheckedPersName == true)
									{
										// An active personality is removed only if
										// CheckRemoveConditions approves it. The second argument
										// tells it whether the selected radio's type equals that
										// one literal type string. If the check fails, the
										// personality is skipped and the others are still
										// collected.
										if (readRadioPersonalityInfo.IsActiveFlag)
										{
											if (!CheckRemoveConditions(readRadioPersonalityInfo.PersName, _selectedConnections[0].RadioType == "Unity XG-100 Mobile/CH 100"))
												continue;
										}
										listPersNames.Add(readRadioPersonalityInfo.PersName);
										connection[0] = _selectedConnections[0].con;
									}
								}
								break;
							}
						}
						// With no names collected, the manager is not called and connection[0]
						// stays null; the property notifications below still fire.
						if (listPersNames.Count > 0)
						{
							// The connection type comes from the USB flag alone: USB when it is
							// set, WIFI otherwise.
							var type = USB ? RadioConnType.USB : RadioConnType.WIFI;
							ConnectionManager.GetConnectionManager().ActivateorRemoveFiles(type, connection, listPersNames.ToArray(), false, false);
						}
					}

					NotifyOfPropertyChange("ItemCount");
					NotifyOfPropertyChange("PersonalityList");
					NotifyOfPropertyChange("AllPersonalities");
				}
				else if (Enum.Equals(RadioOperation, RadioOperationType.LoadCode))
				{
					if (_loadCodeList != null)
					{
						// Keeps only the unchecked items. For example, A (checked), B (unchecked),
						// C (checked) becomes just B. The list is replaced rather than edited in
						// place, then the select-all flag is cleared and the view is rebound.
						var _externalSelectedLoadCodes = new System.Collections.ObjectModel.ObservableCollection<LoadCodeInfo>();
						foreach (LoadCodeInfo loadCodeItem in _loadCodeList)
						{
							if (!loadCodeItem.IsChecked)
							{
								_externalSelectedLoadCodes.Add(loadCodeItem);
							}
						}
						_loadCodeList = _externalSelectedLoadCodes;
						AllLoadCodes = false;
						NotifyOfPropertyChange("AllLoadCodes");
					}
					BindLoadCode();
				}
				Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClickRemoveAll()");
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName, ex, string.Empty);
				Logger.Error(Logger.ScreenType.Undefined, "RadioOperationViewModel", "ClickRemoveAll()", "throw Exception");
				throw;
			}
		}

		/// <summary>
		/// Removes one list item. The item is cast according to RadioOperation, so an item of the
		/// wrong type raises InvalidCastException, which is logged and rethrown. A null item is
		/// ignored, and in other operations nothing happens.
		/// </summary>
		public void ClickRemove(object listItem)
		{
			LoadCodeInfo loadCodeInfo = null;
			ReadRadioPersonalityInfo persInfo = null;
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClickRemove(Object^ listItem)");
				if (listItem != null)
				{
					if (Enum.Equals(RadioOperation, RadioOperationType.PresetOperation) || Enum.Equals(RadioOperation, RadioOperationType.UpdateOperation))
					{
						persInfo = ((ReadRadioPersonalityInfo)listItem);
						RemoveFromRadioInfoColl(persInfo);
					}
					else if (Enum.Equals(RadioOperation, RadioOperationType.LoadCode))
					{
						loadCodeInfo = ((LoadCodeInfo)listItem);
						RemoveLoadCodeCollection(loadCodeInfo);
					}
				}
				Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClickRemove(Object^ listItem)");
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName, ex, string.Empty);
				Logger.Error(Logger.ScreenType.Undefined, "RadioOperationViewModel", "ClickRemove(Object^ listItem)", "throw Exception");
				throw;
			}
		}

		/// <summary>
		/// Rebinds the connections with an empty search string, which clears any filter text passed
		/// to BindConnections.
		/// </summary>
		public void FilterConnection()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "FilterConnection()");
				BindConnections("");

				Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "FilterConnection()");
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName, ex, string.Empty);
				Logger.Error(Logger.ScreenType.Undefined, "RadioOperationViewModel", "FilterConnection()", "throw Exception");
				throw;
			}
		}

		/// <summary>
		/// Rebuilds _filteredConnectionList as a copy of _connectionList and tries to restore the
		/// selection by matching COMDevicePath.
		/// </summary>
		public void ShowConnections()
		{
			RadioConnection selected = null;
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ShowConnections()");
				
				// A new collection is assigned here, not a cleared one. The notification right
				// after it makes the view drop the old list, even if nothing is added later.
				_filteredConnectionList = new System.Collections.ObjectModel.ObservableCollection<RadioConnection>();
				selected = null;
				// The current first selection is remembered only when polling of all ports is off.
				// When polling is on, selected stays null and no selection is restored.
				if (!_isPollPortAll && (SelectedConnections != null) && (SelectedConnections.Count > 0))
				{
					selected = SelectedConnections[0];
				}

				NotifyOfPropertyChange("FilteredConnectionList");

				if (_connectionList != null && _connectionList.Count > 0)
				{
					foreach (RadioConnection conn in _connectionList)
					{
						_filteredConnectionList.Add(conn);
					}

					// Restoration only runs if SelectedConnections is empty by this point, because
					// this method never clears it. Every row with a matching COMDevicePath is
					// added, so several rows sharing one path would all become selected.
					if (_filteredConnectionList.Count > 0 && SelectedConnections.Count == 0 && selected != null)
					{
						foreach (RadioConnection conn in _filteredConnectionList)
						{
							if (selected.COMDevicePath == conn.COMDevicePath)
							{
								SelectedConnections.Add(conn);
							}
						}
					}
				}

				NotifyOfPropertyChange("FilteredConnectionList");
				NotifyOfPropertyChange("ConnectionCount");

				Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ShowConnections()");
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName, ex, string.Empty);
				throw;
			}
		}

		/// <summary>
		/// Rebuilds _connectionList and the USB and WIFI radio counts from the manager's bound
		/// collection for one connection type. The sender must be a boxed RadioConnType, because
		/// the unboxing cast throws otherwise. USB and WIFI rows are keyed by serial number. COM
		/// rows are keyed by device path.
		/// </summary>
		public void ReadConnections(object sender)
		{
			RadioConnection radioConn = null;
			System.Collections.ObjectModel.ObservableCollection<Connection> connList = null;
			USBConnection usbConn;
			COMConnection comConn;
			WIFIConnection wifiConn;
			string[] fwSplit = null;
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ReadConnections()");
				radioConn = null;
				connList = null;
				_connectionList = new System.Collections.ObjectModel.ObservableCollection<RadioConnection>();
				RadioConnType connType = (RadioConnType)sender;
				// The counts are reset on every call, and only the branch that runs increments its
				// count. A COM read leaves both counts at zero.
				_wifiRadiosCount = 0;
				_usbRadiosCount = 0;
				if (Enum.Equals(connType, RadioConnType.USB))
				{
					connList = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.USB);
					foreach (Connection con in connList)
					{
						// Virtual radios are skipped, so they never appear in the list or in the
						// USB count.
						if (con.RadioName != Radios.VIRTUAL_RADIO)
						{
							radioConn = new RadioConnection(RadioConnType.USB);
							radioConn.con = con;
							usbConn = con as USBConnection;

							radioConn.ConnectionType = RadioConnType.USB;
							radioConn.ESN = usbConn.RadioSerialNumber;
							radioConn.AES = usbConn.AesVersion;
							radioConn.DES = usbConn.DesVersion;
							radioConn.SupportedFrequencies = usbConn.FrequencySup;
							radioConn.MsgforTooltip = usbConn.MsgTooltip;
							radioConn.AudioFiles = usbConn.AudioFiles;
							radioConn.AudioConfigFileNameInRadio = usbConn.AudioFileName;   // audio config file in radio

							if (usbConn.UserProfileList != null)
							{
								radioConn.UserProfiles = usbConn.UserProfileList;
								radioConn.ActiveUPName = usbConn.ActiveUserProfile;
							}

							radioConn.FirmwareVersion = usbConn.FirmwareVersion;
							DateTime date = usbConn.FirmwareDate;
							radioConn.FirmwareDate = date;
							// The firmware checks run in order and the first match wins: HPK, then
							// LPK, then both. A radio matching none of them gets NA.
							if (CommonFunctionalities.IsHPKFirmwareType(usbConn.RadioName))
							{
								radioConn.RadioFirmSupType = "HPK";
							}
							else if (CommonFunctionalities.IsLPKFirmwareType(usbConn.RadioName))
							{
								radioConn.RadioFirmSupType = "LPK";
							}
							else if (CommonFunctionalities.IsHPKAndLPKFirmwareType(usbConn.RadioName))
							{
								radioConn.RadioFirmSupType = "HPK,LPK";
							}
							else
							{
								radioConn.RadioFirmSupType = "NA";
							}
							// Only a radio of that one model takes its MRU ESN from the XG
							// programming engine's RadioName. This requires ProgEngine to be an
							// XGProgrammingEngine for that model, or the cast throws. All other
							// radios get NA.
							if (usbConn.RadioName == Radios.CH100_MRU)
							{
								radioConn.MRUESN = ((XGProgrammingEngine)con.ProgEngine).RadioName;
								radioConn.CH100SWVersion = usbConn.ChSWVersion;
							}
							else
							{
								radioConn.MRUESN = "NA";
								radioConn.CH100SWVersion = "NA";
							}

							radioConn.RadioName = usbConn.RadioName;
							radioConn.LTE_PN = usbConn.LtePN;

							// The radio type comes from the configured virtual radio type instead
							// of the real one only when all three conditions hold: mimic mode is
							// on, the serial contains the virtual radio marker, and the export
							// flag is not set.
							if (CommonFunctionalities.UseMimicRadio > 0 && usbConn.RadioSerialNumber.Contains("Virtual Radio") && !IsRadio02ExportClicked)
							{
								radioConn.RadioType = CommonFunctionalities.GetXLTypeFromEnum(CommonFunctionalities.VirtualRadioType);
							}
							else
							{
								radioConn.RadioType = CommonFunctionalities.GetXLTypeFromEnum(usbConn.RadioName);
							}
							radioConn.RadioList.Clear();
							// Each mission plan becomes one list row, and rows whose name equals
							// the active mission plan are flagged active. For example, plans [P1,
							// P2] with P2 active produce two rows with P2 marked, and
							// Personalities is set to 2.
							if (usbConn.MissionPlanList != null)
							{
								string strRadioName;
								ConnectionRadioName rName;

								foreach (string missionPlan in usbConn.MissionPlanList)
								{
									strRadioName = missionPlan;
									rName = new ConnectionRadioName();
									rName.RadioName = strRadioName;
									if (usbConn.ActiveMissionPlan == strRadioName)
									{
										rName.Active = true;
									}
									radioConn.RadioList.Add(rName);
								}
								radioConn.Personalities = usbConn.MissionPlanList.Count;
							}
							radioConn.ConnectionName = con.RadioSerialNumber;

							radioConn.IsBusy = con.IsBusy;
							// The friendly name NONE is shown as NA only for that one model. The
							// comparison ignores case.
							if (usbConn.RadioName == Radios.CH100_MRU && con.FriendlyName != null && con.FriendlyName.ToUpper() == "NONE")
							{
								radioConn.FriendlyName = "NA";
							}
							else
							{
								radioConn.FriendlyName = con.FriendlyName;
							}
							_usbRadiosCount++;

							// Whether Contains finds an existing row depends on how
							// RadioConnection defines equality, because a new object is built on
							// each pass.
							if (!_connectionList.Contains(radioConn))
							{
								_connectionList.Add(radioConn);
							}
						}
						radioConn = null;
					}
				}
				else if (connType == RadioConnType.COM)
				{
					string[] strTemp;
					Radios type;
					string strRadioName;
					ConnectionRadioName rName;
					connList = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.COM);
					foreach (Connection con in connList)
					{
						radioConn = new RadioConnection(RadioConnType.COM);
						radioConn.con = con;
						comConn = con as COMConnection;
						// USB_LTE radios use the SC20_MRU description for their displayed type,
						// but RadioName still keeps the original value.
						type = comConn.RadioName == Radios.USB_LTE ? Radios.SC20_MRU : comConn.RadioName;
						radioConn.RadioName = comConn.RadioName;
						if (comConn.IsCOMPortAvailable && comConn.RadioSerialNumber.Length > 0)
						{
							// Reads the DescriptionAttribute of the enum member by reflection.
							// Every Radios member that reaches this line needs that attribute,
							// because element [0] is read directly. Without an available port and
							// a serial number, the type is left empty.
							radioConn.RadioType = (type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0] as DescriptionAttribute).Description;
						}
						else
						{
							radioConn.RadioType = string.Empty;
						}
						radioConn.ConnectionType = RadioConnType.COM;
						radioConn.ESN = comConn.RadioSerialNumber;
						radioConn.COMDevicePath = comConn.COMDevicePath;
						radioConn.ReadFirmwareVersions = new DataTable();
						radioConn.ReadFirmwareVersions.Columns.Add("Firmware");
						radioConn.ReadFirmwareVersions.Columns.Add("Version");

						if (comConn.FirmwareReadVersions != null)
						{
							char[] spliterstring = new char[] { '\n' };
							// FirmwareReadVersions is treated as newline-separated lines of the
							// form name:value, which are split on the first and later colons.
							fwSplit = comConn.FirmwareReadVersions.Split(spliterstring);
							char[] delimiterstring = new[] { ':' };
							// Only when the firmware version contains the value after the first
							// ':' in the third line is the table filled. Line index 2 is read,
							// so the guard requires at least three lines.
							if (fwSplit != null && fwSplit.Length >= 3 && comConn.FirmwareVersion.Trim().Contains(fwSplit[2].Split(delimiterstring, StringSplitOptions.RemoveEmptyEntries)[1].Trim().ToString()))
							{
								// Every line with at least a name and a value is processed. Normal
								// entries become table rows, while AES and DES lines fill the AES
								// and DES fields instead. Values marked not-applicable or none are
								// dropped, and so are the ECP lines. Values are not trimmed, so a
								// line such as Boot: 1.0 stores " 1.0" with its leading space.
								foreach (string _subItem in fwSplit)
								{
									strTemp = _subItem.Split(delimiterstring, StringSplitOptions.RemoveEmptyEntries);
									if (strTemp != null && strTemp.Length >= 2)
									{
										if (!strTemp[1].ToLower().Contains(CommonFunctionalities.NOTAPPLICABLE) && !strTemp[1].ToLower().Contains(CommonFunctionalities.None.ToLower()) && !strTemp[0].ToLower().Contains(CommonFunctionalities.AES_MODULE) && !strTemp[0].ToLower().Contains(CommonFunctionalities.DES_MODULE) && !strTemp[0].ToLower().Contains(CommonFunctionalities.ECP_XGP))
										{
											radioConn.ReadFirmwareVersions.Rows.Add(strTemp[0], strTemp[1]);
										}
										else if (strTemp[0].ToLower().Contains(CommonFunctionalities.AES_MODULE))
										{
											radioConn.AES = strTemp[1];
										}
										else if (strTemp[0].ToLower().Contains(CommonFunctionalities.DES_MODULE))
										{
											radioConn.DES = strTemp[1];
										}
									}
								}
							}

						}
						radioConn.dTxMax = comConn.dTxMax;
						radioConn.dTxMin = comConn.dTxMin;
						radioConn.dRxMax = comConn.dRxMax;
						radioConn.dRxMin = comConn.dRxMin;
						double dFrequency = comConn.dTxMin;
						// The frequency range is shown only when one of the two transmit bounds is
						// positive. For example, dTxMin 136 and dTxMax 174 give "136.00000 -
						// 174.00000".
						if (dFrequency > 0 || comConn.dTxMax > 0)
						{
							radioConn.SupportedFrequencies = string.Format("{0}.00000" + " - " + "{1}.00000", dFrequency, comConn.dTxMax);
						}

						radioConn.FirmwareVersion = comConn.FirmwareVersion;
						radioConn.RadioList.Clear();
						radioConn.AudioFiles = comConn.COMEngine.AudioFilesList;
						radioConn.AudioConfigFileNameInRadio = comConn.COMEngine.AudioConfigFileNameInRadio;     // audio config file in radio
						if (comConn.MissionPlanList != null)
						{
							foreach (string missionPlan in comConn.MissionPlanList)
							{
								strRadioName = missionPlan;
								rName = new ConnectionRadioName();
								rName.RadioName = strRadioName;
								if (comConn.ActiveMissionPlan == strRadioName)
								{
									rName.Active = true;
								}
								radioConn.RadioList.Add(rName);
							}
							radioConn.Personalities = comConn.MissionPlanList.Count;
						}
						radioConn.ConnectionName = comConn.COMDevicePath;
						radioConn.IsCOMPortAvailable = comConn.IsCOMPortAvailable;
						radioConn.FriendlyName = con.FriendlyName;
						// Ports that are available always allow discovery. An unavailable port
						// takes the view model's current discovery setting.
						if (radioConn.IsCOMPortAvailable)
						{
							radioConn.EnableCOMDiscovery = true;
						}
						else
						{
							radioConn.EnableCOMDiscovery = EnableCOMDiscovery;
						}
						if (!_connectionList.Contains(radioConn))
						{
							_connectionList.Add(radioConn);
						}
						radioConn = null;
					}
				}
				else
				{
					connList = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.WIFI);
					foreach (Connection con in connList)
					{
						// Null entries in the bound collection are logged at debug level and
						// skipped, without stopping the loop.
						if (con != null)
						{
							if (con.RadioName != Radios.VIRTUAL_RADIO)
							{
								radioConn = new RadioConnection(RadioConnType.WIFI);
								radioConn.con = con;
								wifiConn = con as WIFIConnection;
								radioConn.ConnectionType = RadioConnType.WIFI;
								radioConn.ESN = wifiConn.RadioSerialNumber;
								radioConn.AES = wifiConn.AesVersion;
								radioConn.IsBusy = wifiConn.IsBusy;
								radioConn.DES = wifiConn.DesVersion;
								radioConn.SupportedFrequencies = wifiConn.FrequencySup;
								radioConn.MsgforTooltip = wifiConn.MsgTooltip;
								radioConn.AudioFiles = wifiConn.AudioFiles;
								if (wifiConn.UserProfileList != null)
								{
									radioConn.UserProfiles = wifiConn.UserProfileList;
									radioConn.ActiveUPName = wifiConn.ActiveUserProfile;
								}
								radioConn.FirmwareVersion = wifiConn.FirmwareVersion;
								DateTime date = wifiConn.FirmwareDate;
								radioConn.FirmwareDate = date;
								radioConn.IpAddress = wifiConn.IpAddress;
								radioConn.RadioType = CommonFunctionalities.GetXLTypeFromEnum(wifiConn.RadioName);
								radioConn.RadioName = wifiConn.RadioName;
								radioConn.RadioList.Clear();
								if (wifiConn.MissionPlanList != null)
								{
									radioConn.Personalities = wifiConn.MissionPlanList.Count;
									foreach (string missionPlan in wifiConn.MissionPlanList)
									{
										var _mpRadioName = missionPlan;
										var _radioName = new ConnectionRadioName();
										_radioName.RadioName = _mpRadioName;
										if (wifiConn.ActiveMissionPlan == _mpRadioName)
										{
											_radioName.Active = true;
										}
										radioConn.RadioList.Add(_radioName);
									}
								}
								// WIFI rows use the serial number as their connection name, like
								// USB rows, and the IP address is kept as a separate field.
								string espSerialNumber = con.RadioSerialNumber;
								radioConn.ConnectionName = espSerialNumber;
								radioConn.FriendlyName = con.FriendlyName;
								_wifiRadiosCount++;
								if (!_connectionList.Contains(radioConn))
								{
									_connectionList.Add(radioConn);
								}
							}
						}
						else
						{
							Logger.Log(RPMLogType.Debug, "ReadConnections()", "Connection obj was null in Binded List");
						}
						radioConn = null;
					}
				}

				Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ReadConnections()");
			}
			catch (Exception ex)
			{
				// The message includes the sender value so the log shows which connection type was
				// being read.
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName + ". Parameters-> sender: " + sender.ToString(), ex, string.Empty);
				throw;
			}
		}

		/// <summary>
		/// Applies the search text to the connection list, and for preset operations also rebinds
		/// the personalities so they follow the new filter. Exceptions are logged and swallowed
		/// here, unlike in FilterConnection.
		/// </summary>
		public void FilterRadios(string searchString)
		{
			try
			{
				BindConnections(searchString);
				if (Enum.Equals(RadioOperation, RadioOperationType.PresetOperation))
				{
					BindPersonalities();
				}
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.SYSTEM_LOG, this.GetType().FullName, ex, string.Empty);
			}
		}

		#endregion Methods
	}
}
