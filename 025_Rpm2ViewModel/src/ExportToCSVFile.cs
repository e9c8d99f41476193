/*
 * Exports data shown on the application's screens to CSV files. HandleExportToCSVFile raises
 * GetActivePageEvent so a subscriber can supply the active view model, then routes on the screen
 * enum. Grid screens store that view model in m_pGridVM and export the selected sets with their
 * channels. Property pages store it in m_pDetailedPageVM and export the selected channels. A few
 * screens have their own exporter, which raises the event again itself. Each exporter builds a
 * list of string rows whose first row is the header and passes it to CreateExportFile, which asks
 * for a path and writes the file; ExportPersonality instead builds one multi-section text through
 * CreatePersCSV, ExportSystems, ExportSets and ExportZones.
 */
using RPM2_ModelHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using RPM2_Utilities;
using System.Resources;
using static RPM2_Utilities.Translator;
using System.IO;
using System.Windows;
using RPM2_Utilities.CsvHelper;
using RPM2_Model;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Keeps no exported data between calls. The two view-model fields carry the active screen from
    /// the routing switch in HandleExportToCSVFile to ExportGridDetails or ExportOnlyChannels. The
    /// personality export also assigns m_pGridVM, so that the header helpers can read it.
    /// </summary>
    public class ExportToCSVFile
    {
        #region Private Declarations
        /// <summary>
        /// Set by HandleExportToCSVFile on every call and exposed through CurrentScreenType; the
        /// export methods in this class take their data from the event arguments, not from this
        /// field.
        /// </summary>
        ViewModelEnum _currentScreenType;

        #endregion

        /// <summary>
        /// Grid-style view model whose selected sets are exported by ExportGridDetails.
        /// ExportSystems, ExportSets and ExportZones also assign it, because CreateSystemHeaderCSV
        /// and CreateSetCSV take their column headers from whatever it holds at call time.
        /// </summary>
        ViewModelBase m_pGridVM;
        /// <summary>
        /// Properties-page view model whose selected channels are exported by ExportOnlyChannels;
        /// set only by the routing switch in HandleExportToCSVFile.
        /// </summary>
        ViewModelBase m_pDetailedPageVM;

        #region Constructor
        /// <summary>
        /// Export to CSV file class constructor - initlializaes all local variables and others.
        /// </summary>
        public ExportToCSVFile()
        {
            // Both fields start null, because HandleExportToCSVFile treats null as "the active
            // screen is not of this kind" when it chooses which export to run.
            m_pGridVM = null;
            m_pDetailedPageVM = null;
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Export the current screen details.
        /// </summary>
        /// <param name="screenType">Current active page</param>
        public void HandleExportToCSVFile(ViewModelEnum screenType)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "HandleExportToCSVFile()");
            Logger.Info(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "HandleExportToCSVFile(ViewModelEnum screenType)", "Current Active Screen Enum: ", screenType);
            _currentScreenType = screenType;
            // A fresh argument object is passed to the event, and the subscriber is expected to
            // store the active screen's view model in ActiveScreenViewModel; with no subscriber
            // the invocation is skipped and the arguments keep their initial state.
            NotifyToGetActivePageArgs notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();
            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);

            // Only assigns a view-model field or calls a dedicated exporter; the actual grid or
            // channel export runs after the switch, depending on which field ended up non-null.
            switch (screenType)
            {
                // Grid and list screens: the active view model goes to m_pGridVM through "as", so
                // a view model that is not a ViewModelBase leaves it null and the call ends in the
                // logging branch below.
                case ViewModelEnum.BaseSetViewModel:
                case ViewModelEnum.ConvSetViewModel:
                case ViewModelEnum.TrunkSetViewModel:
                case ViewModelEnum.PhoneCallSet:
                case ViewModelEnum.IndividualCallSet:
                case ViewModelEnum.EdacsIpGroupSet:
                case ViewModelEnum.P25GroupSet:
                case ViewModelEnum.P25ConvSetViewModel:
                case ViewModelEnum.PersonalityPanelViewModel:
                case ViewModelEnum.EDACSSystem:
                case ViewModelEnum.EDACSGroupSet:
                case ViewModelEnum.EDACSSystemChannel:
                case ViewModelEnum.Zone:
                case ViewModelEnum.DefaultChannelIDENSet:
                case ViewModelEnum.SystemsViewModel:
                case ViewModelEnum.P25TrunkSystem:
                case ViewModelEnum.Zones:
                case ViewModelEnum.HideChannelControlViewModel:
                case ViewModelEnum.SavePersonalityViewModel:
                case ViewModelEnum.BeOnSystem:
                case ViewModelEnum.EDACSIPSystem:
                case ViewModelEnum.P25ConvSystem:
                case ViewModelEnum.ConvSystem:
                case ViewModelEnum.PhoneGridViewModel:
                case ViewModelEnum.IndividualCallGridViewModel:
                case ViewModelEnum.AddEdit25GroupSetGridViewModel:
                case ViewModelEnum.EDACSIPSystemsGridViewModel:
                case ViewModelEnum.BeOnSystemsGridViewModel:
                case ViewModelEnum.EDACSSystemsGridViewModel:
                case ViewModelEnum.IncidentCommandOptionsViewModel:
                case ViewModelEnum.ConvGridViewModel:
                case ViewModelEnum.P25ConvSystemsGridViewModel:
                case ViewModelEnum.TrunkSetsGridViewModel:
                case ViewModelEnum.P25TrunkSystemsGridViewModel:
                case ViewModelEnum.ConvSystemsGridViewModel:
                case ViewModelEnum.ConventionalSetsGridViewModel:
                case ViewModelEnum.EDACSGroupSetGridViewModel:
                case ViewModelEnum.P25GroupSetGridViewModel:
                case ViewModelEnum.EdacsIpGroupSetGridViewModel:
                case ViewModelEnum.IndividualCallSetGridViewModel:
                case ViewModelEnum.PhoneCallSetGridViewModel:
                case ViewModelEnum.ZonesGridViewModel:
                case ViewModelEnum.P25WanListGridViewModel:
                    m_pGridVM = notifyToGetActivePageArgs.ActiveScreenViewModel as ViewModelBase;
                    break;
                // Properties pages of a single system or channel: the active view model goes to
                // m_pDetailedPageVM, which leads to ExportOnlyChannels.
                case ViewModelEnum.EDACSSystemChannelProperties:
                case ViewModelEnum.EDACSSystemProperties:
                case ViewModelEnum.P25ConvSystemProperties:
                case ViewModelEnum.ConvSystemProperties:
                case ViewModelEnum.P25TrunkSystemChannelProperties:
                case ViewModelEnum.P25TrunkSystemProperties:
                case ViewModelEnum.ConvSystemChannelProperties:
                case ViewModelEnum.BeOnSystemProperties:
                case ViewModelEnum.EDACSIPSystemProperties:
                    m_pDetailedPageVM = notifyToGetActivePageArgs.ActiveScreenViewModel as ViewModelBase;
                    break;
                // Screens with no CSV export; both fields stay null, so the call ends in the
                // "Invalid current active screen" info log.
                case ViewModelEnum.QuickKeyAssignmentsViewModel:
                case ViewModelEnum.PersonalitySynopsisViewModel:
                case ViewModelEnum.PersonalityPropertiesViewModel:
                case ViewModelEnum.TopLevelVehicularOptions:
                case ViewModelEnum.EDACSOptionsViewModel:
                case ViewModelEnum.ExportToCSVFile:
                case ViewModelEnum.ImportDataViewModel:
                case ViewModelEnum.PersonalityInformationViewModel:
                case ViewModelEnum.TgidALsViewModel:
                case ViewModelEnum.TgidALsGridViewModel:
                case ViewModelEnum.VSEncStatusViewModel:
                case ViewModelEnum.GeneralSettingsViewModel:
                    break;
                // ExporteData raises GetActivePageEvent again and writes its own file. Neither
                // field is set here, so after it returns the info log line below is written as
                // well.
                case ViewModelEnum.EDataConfigurationsViewModel:
                    ExporteData();
                    break;
                case ViewModelEnum.HomePageViewModel:
                    break;
                case ViewModelEnum.CloningViewModel:
                    break;
                case ViewModelEnum.SignalingOptionsViewModel:
                    break;
                case ViewModelEnum.Contact:
                    break;
                case ViewModelEnum.StatusMessageOptionsViewModel:
                    break;
                case ViewModelEnum.HelpViewModel:
                    break;
                case ViewModelEnum.HelpWindow:
                    break;
                case ViewModelEnum.DisplayNotificationsViewModel:
                    break;
                case ViewModelEnum.TransportMonitor:
                    break;
                case ViewModelEnum.ViFEPMonitoring:
                    break;
                case ViewModelEnum.ENetConnectionsViewModel:
                    break;
                case ViewModelEnum.EncryptionSelectionViewModel:
                    break;
                case ViewModelEnum.EDACSKeyManagementViewModel:
                    break;
                case ViewModelEnum.KeyNamesListOptionsViewModel:
                    // Each dedicated exporter case here and below fetches the view model itself
                    // and calls CreateExportFile; the shared grid and channel paths are not used
                    // for these screens.
                    ExportKeyNamesList();
                    break;
                case ViewModelEnum.EDACSKeyLoadViewModel:
                    break;
                case ViewModelEnum.P25KeyManagementViewModel:
                    break;
                case ViewModelEnum.P25KeyLoadViewModel:
                    break;
                case ViewModelEnum.SystemInformationViewModel:
                    break;
                case ViewModelEnum.ResourceConfigurationViewModel:
                    break;
                case ViewModelEnum.SignalingOptsMDCViewModel:
                    ExportSignalingOptsMDC();
                    break;
                case ViewModelEnum.AddEditP25GroupSet:
                    break;
                case ViewModelEnum.AddEditSignalingOption:
                    break;
                case ViewModelEnum.AddEditKeyNamesListOption:
                    break;
                case ViewModelEnum.KeySelectionViewModel:
                    break;
                case ViewModelEnum.NumberOfCloningsViewModel:
                    break;
                case ViewModelEnum.CloneTableViewModel:
                    break;
                case ViewModelEnum.SelectedRadiosViewModel:
                    break;
                case ViewModelEnum.MDCOptsELFHeaderViewModel:
                    break;
                case ViewModelEnum.FeatureSpecificStatusOptionsViewModel:
                    ExportFeatureSpecificStatusOpts();
                    break;
                case ViewModelEnum.ApplySignalingOptsMDCViewModel:
                    break;
                case ViewModelEnum.ApplySignalingOptsEDACSViewModel:
                    break;
                case ViewModelEnum.ApplySignalingOptsLTRViewModel:
                    break;
                case ViewModelEnum.ApplySignalingOptsMPT1327ViewModel:
                    break;
                case ViewModelEnum.ApplySignalingOptsDTMFViewModel:
                    break;
                case ViewModelEnum.ApplySignalingOptsAnalogMDCViewModel:
                    break;
                case ViewModelEnum.ApplySignalingOptsEDACSMsgViewModel:
                    break;
                case ViewModelEnum.ApplySignalingOptsP25MsgViewModel:
                    break;
                case ViewModelEnum.CloningOperationReport:
                    break;
                case ViewModelEnum.AppSettingsViewModel:
                    break;
                case ViewModelEnum.RadioOperationsStatus:
                    break;
                case ViewModelEnum.AdmView:
                    break;
                case ViewModelEnum.GenericComboBoxViewModel:
                    break;
                case ViewModelEnum.TrunkingFunctionsViewModel:
                    break;
                case ViewModelEnum.TrunkingFunctionsEDACSViewModel:
                    break;
                case ViewModelEnum.TrunkingFunctionsP25ViewModel:
                    break;
                case ViewModelEnum.TrunkingFunctionsBeOnViewModel:
                    break;
                case ViewModelEnum.RadioServicesViewModel:
                    break;
                case ViewModelEnum.SelectedBandSplitsViewModel:
                    break;
                case ViewModelEnum.ExpandBandSplitViewModel:
                    break;
                case ViewModelEnum.TrunkingFunctionsEDACSLastUserViewModel:
                    break;
                case ViewModelEnum.TrunkingFunctionsP25BlockingStatusViewModel:
                    break;
                case ViewModelEnum.EGovernor:
                    break;
                case ViewModelEnum.StifleDetect:
                    break;
                case ViewModelEnum.ExportP25Wan:
                    break;
                case ViewModelEnum.PollP25Status:
                    break;
                case ViewModelEnum.SelectTargetSoftwareVersionViewModel:
                    break;
                case ViewModelEnum.SoftwareVersionUpgradeViewModel:
                    break;
                case ViewModelEnum.GenericBatchConfigureViewModel:
                    break;
                case ViewModelEnum.SelectFeatureIDsViewModel:
                    break;
                case ViewModelEnum.SelectVSellCtrlViewModel:
                    break;
                case ViewModelEnum.ApplyUnlockFeatureViewModel:
                    break;
                case ViewModelEnum.DefaultDisplayTable:
                    break;
                case ViewModelEnum.TrunkCommandsUnknownViewModel:
                    break;
                case ViewModelEnum.TrunkCommandsSpecificViewModel:
                    break;
                case ViewModelEnum.SelectedFAQViewModel:
                    break;
                case ViewModelEnum.TrunkCommandsP25ViewModel:
                    break;
                case ViewModelEnum.TrunkCommandsBeOnViewModel:
                    break;
                case ViewModelEnum.ImportPersonalityVersionLessThan920ViewModel:
                    break;
                case ViewModelEnum.IncCmdOptsMsgSensorViewModel:
                    ExportIncidentCommandOptsICSSensor();
                    break;
                case ViewModelEnum.IncCmdOptsMsgApplianceViewModel:
                    ExportIncidentCommandOptsICSAppliance();
                    break;
                case ViewModelEnum.IncCmdOptsMsgSeatViewModel:
                    ExportIncidentCommandOptsICSSeat();
                    break;
                // Any enum value not listed above falls here and is handled like the no-export
                // screens.
                default:
                    break;
            };

            // The grid export is checked first; within one call the switch assigns at most one of
            // the two fields, so the order matters only if a field already held a value on entry.
            if (null != m_pGridVM)
            {
                ExportGridDetails();
            }
            else
            if (null != m_pDetailedPageVM)
            {
                ExportOnlyChannels();
            }
            else
            {
                Logger.Info(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "HandleExportToCSVFile(ViewModelEnum screenType)", "Invalid current active screen Enum: ", screenType);
            }

            // Both fields are cleared so that the view models found for this screen are not picked
            // up by the next HandleExportToCSVFile call.
            this.m_pGridVM = null;
            this.m_pDetailedPageVM = null;
            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "HandleExportToCSVFile(ViewModelEnum screenType)");
        }

        /// <summary>
        /// Event to capture the active screen.
        /// </summary>
        public event EventHandler<NotifyToGetActivePageArgs> GetActivePageEvent;

        /// <summary>
        /// Creates the CSV file.
        /// </summary>
        /// <param name="headers">Header strings</param>
        /// <param name="fields">Fields in a sheet</param>
        /// <returns>RPM2_Utilities::CsvFile^</returns>
        public RPM2_Utilities.CsvHelper.CsvFile CreateCsvFile(List<String> headers, List<String> fields)
        {
            // Builds an in-memory CsvFile only; nothing is written to disk. Every header is added
            // in order, and all fields go into one CsvRecord, so the result always has exactly one
            // record, even when fields is empty. Example: headers ["A","B"] and fields ["1","2"]
            // give one header row and one record "1","2".
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "CreateCsvFile", "CreateCsvFile(List<String^>^ headers, List<String^>^ fields)");
            
            RPM2_Utilities.CsvHelper.CsvFile csvFile = new RPM2_Utilities.CsvHelper.CsvFile();
            foreach (String header in headers)
            {
                csvFile.Headers.Add(header);
            }
            CsvRecord csvRecord = new CsvRecord(); 
            foreach (String field in fields) 
            {
                csvRecord.Fields.Add(field);
            }
            csvFile.Records.Add(csvRecord);

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "CreateCsvFile", "CreateCsvFile(List<String^>^ headers, List<String^>^ fields)");
            return csvFile;
        }

        /// <summary>
        /// Exports the P25 wan.
        /// </summary>
        public void ExportP25Wan()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            // The networks come from the static PersonalityDistributor._currentPersViewModel, not
            // from GetActivePageEvent, so this method works only while that static view model is
            // set.
            var selectedNetworks = PersonalityDistributor._currentPersViewModel.p25Networks.SelectedNetworks;

            // An empty selection writes nothing and shows the translated "ExportP25Wan" message
            // instead.
            if (selectedNetworks.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();

                // Header texts are looked up by translation key, so the first CSV row follows the
                // current UI language.
                List<String> headers = new List<String>();
                headers.Add(Translate.Translate("Name").ToString());
                headers.Add(Translate.Translate("WACNHxBas10").ToString());
                headers.Add(Translate.Translate("SysIdHxBas10").ToString());
                records.Add(headers);
                StringBuilder message = null;
                var recordErr = false;
                // Editable networks become data rows of name, WACN hex and system ID hex.
                // Non-editable ones are not exported; they are listed in the message shown
                // afterwards.
                foreach (var network in selectedNetworks)
                {
                    if (network.IsEditable)
                    {
                        var fields = new List<String>();
                        fields.Add(network.Name);
                        fields.Add(network.WacnHex);
                        fields.Add(network.SystemIdHex);
                        records.Add(fields);
                        // Set whenever a data row is added, so when it is true the records hold at
                        // least one row besides the header.
                        recordErr = true;
                    }
                    else
                    {
                        // The builder is created lazily, so a null message afterwards means every
                        // selected network was editable.
                        if (message == null)
                        {
                            message = new StringBuilder();
                        }
                        // Each skipped network adds one line. Example: a network named N1 with
                        // WACN hex 1 and system ID hex 2 adds "Name - N1, WACN - 1 , SystemID -
                        // 2", preceded by a blank line from the leading newline.
                        message.AppendLine(String.Format("\nName - {0}, WACN - {1} , SystemID - {2}", network.Name, network.WacnHex, network.SystemIdHex));

                    }                    
                }
                if (message != null)
                {
                    // The translated heading is inserted at position 0, so it appears above all
                    // the collected network lines in one message box.
                    message.Insert(0, Translate.Translate("P25WanAacExport") + "\n");
                    RPMMessageBox.Show(message.ToString(), "RPM 2", MessageBoxButton.OK);
                }

                // When every selected network was non-editable, records holds only the header row
                // and no save dialog is opened.
                if (recordErr)
                {
                    CreateExportFile(records);
                }
              

            }
            else
            {
                RPMMessageBox.Show(Translate.Translate("ExportP25Wan").ToString());
            }
            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
        }


        public void ExporteData()
        {
           
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            // Raises GetActivePageEvent again instead of using the view model found by
            // HandleExportToCSVFile, then casts the result with "as" to
            // EDataConfigurationsViewModel before reading its selection.
            var notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();
            
            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);
            var selectedEDataConfigs = (notifyToGetActivePageArgs.ActiveScreenViewModel as EDataConfigurationsViewModel).SelectedEDataConfigs;

            // With no selected configuration nothing is written, and the translated "ExportEdata"
            // message is shown.
            if (selectedEDataConfigs.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> headers = new List<String>();
                headers.Add(Translate.Translate("Name").ToString());
                headers.Add(Translate.Translate("DeliveryMode").ToString());
                headers.Add(Translate.Translate("MNP").ToString());
                headers.Add(Translate.Translate("GatewayIPAddr").ToString());
                headers.Add(Translate.Translate("UDPPort").ToString());
                headers.Add(Translate.Translate("KeyNo").ToString());
                records.Add(headers);
                StringBuilder message = null;
                var recordErr = false;
                foreach (EDataConfiguration obj in selectedEDataConfigs)
                {
                    var fields = new List<String>();
                    fields.Add(obj.Name);
                    fields.Add(obj.SelectedDeliveryMode);

                    if (obj.MNP != null)
                        fields.Add(obj.MNP);
                    else
                        fields.Add("0");

                    if (obj.GatewayIPAddr != null)
                        fields.Add(obj.GatewayIPAddr);
                    else
                        fields.Add("0.0.0.0");

                    if (obj.UDPPort != null)
                        fields.Add(obj.UDPPort);
                    else
                        fields.Add("0");

                    if (obj.KeyNum != null)
                        fields.Add(obj.KeyNum);
                    else
                        fields.Add("0");

                    records.Add(fields);
                    recordErr = true;

                }
                if (message != null)
                {
                    message.Insert(0, Translate.Translate("P25WanAacExport") + "\n");
                    RPMMessageBox.Show(message.ToString(), "RPM 2", MessageBoxButton.OK);
                }

                // True whenever the selection was non-empty, since every configuration adds a row.
                if (recordErr)
                {
                    CreateExportFile(records);
                }


            }
            else
            {
                RPMMessageBox.Show(Translate.Translate("ExportEdata").ToString());
            }
            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
        }

        /// <summary>
        /// Exports the grid details.
        /// </summary>
        public void ExportGridDetails()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportGridDetails()");

            // Reads the selected sets from the grid view model stored by HandleExportToCSVFile; a
            // null or empty list leads to the error-message branch at the end.
            ObservableCollection<object> selectedItemList = m_pGridVM.GetSelectedSets();
            if (selectedItemList != null && selectedItemList.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> sets = new List<String>();
                // The grid first adds its set-level column headers to "sets"; when it returns
                // false nothing is exported and no message is shown.
                if (m_pGridVM.AddDetailedSetGridHeader(sets))
                {
                    bool recordErr = false;
                    bool bFirstRecord = false;
                    foreach (ViewModelBase item in selectedItemList)
                    {
                        // The channel column headers of the first selected item are appended to
                        // the same list, so the single header row is the set columns followed by
                        // the channel columns. Later items are assumed to share that layout.
                        if (!bFirstRecord)
                        {
                            item.AddChannelGridHeader(sets);
                            records.Add(sets);
                            bFirstRecord = true;
                        }
                        
                        var rowList = new List<String>();
                        // The set's own values form a separate row, added only when AddSetData
                        // returns true; its channel rows are still added either way.
                        if (item.AddSetData(rowList))
                        {
                            records.Add(rowList);
                        }
                        // Example: a selected set S with channels C1 and C2 yields a row for S
                        // followed by a row for C1 and a row for C2, all under the one header row.
                        ObservableCollection<object> channelList = item.GetChannelsList();
                        if (channelList != null && channelList.Count > 0)
                        {
                            foreach (var row in channelList)
                            {
                                if (row != null)
                                {
                                    List<String> fields = new List<String>();
                                    // Each channel row starts with the owning set's per-channel
                                    // values from AddChannelSetData, followed by the channel's own
                                    // values.
                                    item.AddChannelSetData(fields);
                                    ErrorModelBase channel = row as ErrorModelBase;
                                    // The owning set is stored as the channel's ParentObject
                                    // before AddChannelData runs, so the channel data can refer
                                    // back to its set.
                                    channel.ParentObject = item as ErrorModelBase;
                                    item.AddChannelData(channel, fields);
                                    records.Add(fields);
                                }
                            }
                        }
                        // Set after every selected item, so it is true whenever at least one set
                        // was selected.
                        recordErr = true;
                    }
                    if (recordErr)
                    {
                        CreateExportFile(records);
                    }
                    
                    Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportGridDetails()");
                }
            }
            else
            {
                // The message is shown only when the grid supplies one; a grid that returns null
                // gives a silent no-op. The method is called once for the check and again for the
                // text.
                if (m_pGridVM.DispNoSetSelectedErrMsg() != null)
                    RPMMessageBox.Show(m_pGridVM.DispNoSetSelectedErrMsg().ToString());
            }
        }

        public void ExportOnlyChannels()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportOnlyChannels");
            // Skips everything, including the trace calls, when no properties page was found.
            if (m_pDetailedPageVM != null)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> RowHeaders = new List<String>();

                // The set shown on the properties page; the null-conditional calls keep both
                // channel lists null when there is no selected set.
                ViewModelBase parent = m_pDetailedPageVM.GetSelectedSet();
                ObservableCollection<Object> channelList = parent?.GetChannelsList();
                ObservableCollection<Object> seletedChannelList = parent?.GetSelectedChannelsList();
                // Exporting needs a selected set, a non-empty channel list and at least one
                // selected channel; otherwise the page's error message is shown, if it supplies
                // one.
                if (parent != null && channelList != null && channelList.Count > 0
                    && seletedChannelList != null && seletedChannelList.Count > 0)
                {
                    // Returns without exporting, and without logging the exit trace, when the set
                    // cannot supply channel headers.
                    if (!parent.AddChannelGridHeader(RowHeaders))
                        return;

                    records.Add(RowHeaders);
                    if (seletedChannelList.Count > 0)
                    {
                        // Only the selected channels are exported, each formatted by the parent
                        // set's AddChannelData. Unlike the grid export, no set row and no per-set
                        // channel prefix is written.
                        foreach (var channel in seletedChannelList)
                        {
                            List<String> fields = new List<String>();
                            parent.AddChannelData(channel as ViewModelBase, fields);
                            records.Add(fields);
                        }

                        CreateExportFile(records);
                    }
                }
                else if (m_pDetailedPageVM.DispNoSetChnSelectedErrMsg() != null)
                {
                    RPMMessageBox.Show(m_pDetailedPageVM.DispNoSetChnSelectedErrMsg().ToString());
                }
                Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportOnlyChannels");
            }
        }

        /// <summary>
        /// Exports the key names list.
        /// </summary>
        public void ExportKeyNamesList()
        {

            // Logs under the ScrAnalogLTR screen type, unlike the other exporters here, which use
            // ScrRpm2.
            Logger.TraceEnterMethod(Logger.ScreenType.ScrAnalogLTR, "ExportToCSVFile", "ExportKeyNamesList(void)");
            var notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();

            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);

            // Fetches the active view model through the event and casts it with "as" to
            // KeyNamesListOptionsViewModel before reading its selected options.
            var selectedKeyNamesListOption = (notifyToGetActivePageArgs.ActiveScreenViewModel as KeyNamesListOptionsViewModel).SelectedKeyNamesListOption;


            if (selectedKeyNamesListOption.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> headers = new List<String>();
                // These two headers are fixed English text and are not passed through the
                // translator, so the file's first row is the same in every UI language.
                headers.Add("Key Name");
                headers.Add("Key Number");
                records.Add(headers);

                // One row per selected option: key name, then key number, in the order of the
                // selection.
                foreach (var item in selectedKeyNamesListOption)
                {
                    var fields = new List<String>();
                    fields.Add(item.KeyName);
                    fields.Add(item.KeyNumber);
                    records.Add(fields);
                }
                CreateExportFile(records);
            }
            else
            {
                // An empty selection writes nothing and shows the translated "ExportNoRowSelected"
                // message.
                RPMMessageBox.Show(Translate.Translate("ExportNoRowSelected").ToString());
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrAnalogLTR, "ExportToCSVFile", "ExportKeyNamesList(void)");
        }

        /// <summary>
        /// Export Signaling Options MDC
        /// </summary>
        public void ExportSignalingOptsMDC()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            var notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();

            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);

            // Exports every entry of Signals, not only selected ones; the view model is cast with
            // "as" to SignalingOptionsViewModel.
            var Signals = (notifyToGetActivePageArgs.ActiveScreenViewModel as SignalingOptionsViewModel).Signals;

            if (Signals.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> headers = new List<String>();
                headers.Add(Translate.Translate("CallName").ToString());
                headers.Add(Translate.Translate("Disp").ToString());
                headers.Add(Translate.Translate("IDHxBas10").ToString());
                records.Add(headers);

                var recordErr = false;
                // Each signal gives one row: name, display text and SystemIdHex, matching the
                // three translated headers above.
                foreach (var Signal in Signals)
                {
                    var fields = new List<String>();
                    fields.Add(Signal.Name);
                    fields.Add(Signal.Display);
                    fields.Add(Signal.SystemIdHex);
                    records.Add(fields);
                    recordErr = true;

                }

                // True whenever Signals was non-empty, so the save dialog opens once there is at
                // least one signal.
                if (recordErr)
                {
                    CreateExportFile(records);
                }
            }
            else
            {
                // With no signals nothing is written, and the translated "ExportMDCAliasList"
                // message is shown.
                RPMMessageBox.Show(Translate.Translate("ExportMDCAliasList").ToString());
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");

        }

        /// <summary>
        /// Export Incident Command Options ICS Sensor
        /// </summary>
        public void ExportIncidentCommandOptsICSSensor()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            var notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();

            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);

            // Exports the whole sensor collection of the incident command options view model,
            // obtained through the event and an "as" cast.
            var Sensors = (notifyToGetActivePageArgs.ActiveScreenViewModel as IncidentCommandOptionsViewModel).ICSSensorCollections;

            if (Sensors.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> headers = new List<String>();
                headers.Add(Translate.Translate("Sensor").ToString());
                headers.Add(Translate.Translate("Enabled").ToString());
                headers.Add(Translate.Translate("Warning").ToString());
                headers.Add(Translate.Translate("Critical").ToString());
                records.Add(headers);

                var recordErr = false;
                foreach (var Sensor in Sensors)
                {
                    var fields = new List<String>();
                    fields.Add(Sensor.Sensor);
                    string enablestate;
                    // The enabled flag is written as the literal text "true" or "false",
                    // independent of UI language, while the headers are translated.
                    if (Sensor.IsSensorEnabled)
                        enablestate = "true";
                    else
                        enablestate = "false";
                    fields.Add(enablestate);
                    // Warning and Critical are written as their string values, without conversion
                    // or defaults.
                    fields.Add(Sensor.Warning);
                    fields.Add(Sensor.Critical);
                    records.Add(fields);
                    recordErr = true;

                }

                if (recordErr)
                {
                    CreateExportFile(records);
                }
            }
            else
            {
                // An empty sensor collection writes nothing and shows the translated
                // "NoICSSensorRecords" message.
                RPMMessageBox.Show(Translate.Translate("NoICSSensorRecords").ToString());
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
        }

        /// <summary>
        /// Export Incident Command Options ICS Appliance
        /// </summary>
        public void ExportIncidentCommandOptsICSAppliance()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            var notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();

            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);

            // Exports the whole appliance collection of the same incident command options view
            // model.
            var Appliances = (notifyToGetActivePageArgs.ActiveScreenViewModel as IncidentCommandOptionsViewModel).ICSApplianceCollections;

            if (Appliances.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> headers = new List<String>();
                headers.Add(Translate.Translate("Code").ToString());
                headers.Add(Translate.Translate("Appliance").ToString());
                records.Add(headers);

                var recordErr = false;
                foreach (var Appliance in Appliances)
                {
                    var fields = new List<String>();
                    // The integer code is converted to text with ToString, so the column holds
                    // plain decimal digits. Example: code 12 is written as "12".
                    int Code = Appliance.Code;
                    fields.Add(Code.ToString());
                    fields.Add(Appliance.Appliance);
                    records.Add(fields);
                    recordErr = true;

                }

                if (recordErr)
                {
                    CreateExportFile(records);
                }
            }
            else
            {
                // An empty appliance collection writes nothing and shows the translated
                // "NoICSApplianceRecords" message.
                RPMMessageBox.Show(Translate.Translate("NoICSApplianceRecords").ToString());
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
        }

        /// <summary>
        /// Export Incident Command Options ICS Seat
        /// </summary>
        public void ExportIncidentCommandOptsICSSeat()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            var notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();

            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);

            // Exports the whole seat collection of the same incident command options view model,
            // in the same code-then-name layout as the appliances.
            var Seats = (notifyToGetActivePageArgs.ActiveScreenViewModel as IncidentCommandOptionsViewModel).ICSSeatCollections;

            if (Seats.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> headers = new List<String>();
                headers.Add(Translate.Translate("Code").ToString());
                headers.Add(Translate.Translate("Seat").ToString());
                records.Add(headers);

                var recordErr = false;
                foreach (var Seat in Seats)
                {
                    var fields = new List<String>();
                    // The seat code is converted to decimal text the same way as the appliance
                    // code.
                    int Code = Seat.Code;
                    fields.Add(Code.ToString());
                    fields.Add(Seat.Seat);
                    records.Add(fields);
                    recordErr = true;

                }

                if (recordErr)
                {
                    CreateExportFile(records);
                }
            }
            else
            {
                // An empty seat collection writes nothing and shows the translated
                // "NoICSSeatRecords" message.
                RPMMessageBox.Show(Translate.Translate("NoICSSeatRecords").ToString());
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
        }



        /// <summary>
        /// Exports every feature-specific status entry of the status message options view model as
        /// name-value rows.
        /// </summary>
        public void ExportFeatureSpecificStatusOpts()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
            var notifyToGetActivePageArgs = new NotifyToGetActivePageArgs();

            GetActivePageEvent?.Invoke(this, notifyToGetActivePageArgs);

            // The active view model comes from the event and is cast with "as" to
            // StatusMessageOptionsViewModel.
            var featureSpecificStatus = (notifyToGetActivePageArgs.ActiveScreenViewModel as StatusMessageOptionsViewModel).FeatureSpecificStatus;

            if (featureSpecificStatus.Count > 0)
            {
                List<List<String>> records = new List<List<String>>();
                List<String> headers = new List<String>();
                headers.Add(Translate.Translate("FeatureSpecificStatusName").ToString());
                headers.Add(Translate.Translate("FeatureSpecificStatusValue").ToString());
                
                records.Add(headers);

                var recordErr = false;
                foreach (var item in featureSpecificStatus)
                {
                    var fields = new List<String>();
                    // Each status entry gives one row: its name, then its value.
                    fields.Add(item.StatusName);
                    fields.Add(item.StatusValue);                    
                    records.Add(fields);
                    recordErr = true;

                }

                if (recordErr)
                {
                    CreateExportFile(records);
                }
            }
            else
            {
                // An empty collection writes nothing and shows the translated "NoRecords" message.
                RPMMessageBox.Show(Translate.Translate("NoRecords").ToString());
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportToCSVFile", "ExportToCSVFile(void)");
        }





        /// <summary>
        /// Creates export file.
        /// </summary>
        /// <param name="records">Records to export</param>
        public void CreateExportFile(List<List<String>> records)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "CreateExportFile", "CreateExportFile(List<List<String^>^>^ records)");
            // Null or empty records are only logged. Every caller in this class adds a header row
            // first, so a real call always has at least that row.
            if (records != null && records.Count > 0)
            {
                String name = "";
                // Opens a save dialog with an empty default name, filtered for CSV; an empty
                // return string is treated as a cancelled dialog, and nothing is written.
                var fullFileName = CommonFunctionalities.SaveDlg(name, true, name, "CSV");
                // Replacement text for null fields: a single space, so a null value still takes up
                // its column.
                String replaceSwitch = " ";
                if (fullFileName != "")
                {
                    // testCsv is used only to read the written file back after WriteCsv; csvFile
                    // is the file actually built and written.
                    RPM2_Utilities.CsvHelper.CsvFile testCsv = new RPM2_Utilities.CsvHelper.CsvFile();
                    RPM2_Utilities.CsvHelper.CsvWriter writer = new RPM2_Utilities.CsvHelper.CsvWriter();
                    RPM2_Utilities.CsvHelper.CsvFile csvFile = new RPM2_Utilities.CsvHelper.CsvFile();

                    // The counter marks the first record as the header row; every later record
                    // becomes a data record.
                    var i = 0;
                    foreach (var record in records)
                    {
                        if (i == 0)
                        {
                            // Header strings are copied as they are; null replacement applies to
                            // data fields only.
                            foreach (var headers in record)
                            {
                                csvFile.Headers.Add(headers);
                            }
                        }
                        else if (i > 0)
                        {
                            CsvRecord tempCsvRecord = new CsvRecord();

                            foreach (string tempVar2 in record)
                            {
                                string field;
                                // Example: a row ["A", null, "C"] becomes the fields "A", " ",
                                // "C".
                                if (tempVar2 == null)
                                {
                                    field = replaceSwitch;
                                }
                                else
                                {
                                    field = tempVar2;
                                }
                                tempCsvRecord.Fields.Add(field);
                            }

                            csvFile.Records.Add(tempCsvRecord);
                        }
                        i++;
                    }


                    try
                    {
                        // A name whose last extension is not ".csv" gets ".csv" appended; the
                        // check lowercases the extension first. Example: "out.txt" becomes
                        // "out.txt.csv", while "OUT.CSV" is kept as it is.
                        if (fullFileName.Substring(fullFileName.LastIndexOf(".")).ToLower() != ".csv")
                        {
                            fullFileName += ".csv";
                        }
                        // Writes the file with Encoding.Unicode, which is UTF-16 little-endian.
                        writer.WriteCsv(csvFile, fullFileName, System.Text.Encoding.Unicode);
                        // Reads the written file back into testCsv, with the same true flag used
                        // for headers; an error during this read is reported like a write error.
                        testCsv.Populate(fullFileName, true);
                        // The success message is shown only after both the write and the read-back
                        // succeed.
                        RPMMessageBox.Show(Translate.Translate("ExportMessage").ToString(),
                            "Export Message", MessageBoxButton.OK);
                    }

                    catch (Exception e)
                    {
                        // Any exception from the extension check, the write or the read-back is
                        // reported by its message, and its Source is written to the console; the
                        // method then returns normally.
                        RPMMessageBox.Show(e.Message);
                        Console.WriteLine(e.Source);
                    }
                }
            }
            else
            {
                Logger.Info(Logger.ScreenType.ScrRpm2, "CreateExportFile", "CreateExportFile(List<List<String^>^>^ records)", "Records are null or count is zero");
            }
            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "CreateExportFile", "CreateExportFile(List<List<String^>^>^ records)");
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the type of the current screen.
        /// </summary>
        /// <value>ViewModelEnum.</value>
        public ViewModelEnum CurrentScreenType
        {
            // Plain accessor over _currentScreenType; setting it does not trigger an export.
            get { return _currentScreenType; }
            set { _currentScreenType = value; }
        }

        /// <summary>
        /// Export the personalit details on click of the file.
        /// </summary>
        /// <param name="vmmodel">ViewModel base</param>
        public void ExportPersonality(ViewModelBase vmmodel)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportPersonality", "ExportPersonality(ViewModelBase^ model)");
            var name =  "";
            // Uses the same save dialog as CreateExportFile; a null or empty path skips the whole
            // export and only logs.
            var savePath = CommonFunctionalities.SaveDlg(name, true, name, "CSV");
            // The builder is filled by CreatePersCSV through a ref parameter and written out only
            // if that call succeeds.
            StringBuilder csv = new StringBuilder();
            if (!string.IsNullOrEmpty(savePath))
            {
                try
                {
                // The progress bar is shown inside the try, so the finally block below always
                // stops it, even when building or writing the text throws.
                ProgressBar.ShowProgressBar(Translate.Translate("ExpPersProgBarMsg").ToString());
                //Update the File's extension based on the selection
                if (savePath.Substring(savePath.LastIndexOf(".")).ToLower() != ".csv")
                {
                    // Same extension rule as CreateExportFile: "p.txt" becomes "p.txt.csv".
                    savePath = savePath + ".csv";
                }
                if (null != vmmodel)
                {
                    // The file is written only when CreatePersCSV returns true. When it returns
                    // false, the text built so far is not saved.
                    if (CreatePersCSV(vmmodel, ref csv))
                    {
                        // File.WriteAllText writes the whole text at once in UTF-8, unlike the
                        // grid exports, which use the UTF-16 CSV writer.
                        File.WriteAllText(savePath, csv.ToString());
                    }
                }
                // Shown whenever no exception occurred, under the translated "PersExp" title.
                RPMMessageBox.Show(Translate.Translate("ExportMessage").ToString(), Translate.Translate("PersExp").ToString(), MessageBoxButton.OK);
                }

                catch (Exception e)
                {
                    // Reports any failure by message and writes its Source to the console; the
                    // finally block then stops the progress bar.
                    RPMMessageBox.Show(e.Message);
                    Console.WriteLine(e.Source);
                }
                finally
                {
                    ProgressBar.StopProgressbar();
                }

                Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportPersonality", "ExportPersonality(ViewModelBase^ model)");
            }
            else
            {
                // Reached when the save dialog returns an empty path; only an info line is logged.
                Logger.Info(Logger.ScreenType.ScrRpm2, "ExportPersonality", "ExportPersonality(ViewModelBase^ model)", "Records are null or count is zero");
            }
        }


        /// <summary>
        /// Creates persCSV file.
        /// </summary>
        /// <param name="model">View model base</param>
        /// <param name="csv">String Builder object</param>
        /// <returns>Result</returns>
        public bool CreatePersCSV(ViewModelBase model, ref StringBuilder csv)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "CreatePersCSV", "CreatePersCSV(ViewModelBase^ model, StringBuilder^ %csv)");
            // A direct cast, so a view model of any other type throws InvalidCastException here
            // rather than returning false.
            var vmdl = (PersonalitySynopsisViewModel)model;
            var pm = vmdl.CurrentPersonalityModel;
            // Returns false before anything is appended when there is no current personality, so
            // the caller writes no file.
            if (null == pm)
            {
                return false;
            }


            // The title line uses the personality name with ".prsx" appended. Example: a
            // personality named P1 gives " ***** P1.prsx ***** ".
            var name = pm.Name + ".prsx";
            String VelocityVersion = String.Empty;

            int rel_ver_major = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.Major;
            VelocityVersion = rel_ver_major.ToString();

            // The text starts with a title line, then two header-and-value pairs: description
            // data, then band split data. Sections for systems, sets and zones follow.
            csv.AppendFormat(" ***** {0} ***** \r\n", name);
            csv.Append("Description,SavedOn,SavedBy,Version\r\n");
            RadioFrequency EffectiveSplit;
            // The effective band split supplies the four transmit and receive limits written
            // below.
            EffectiveSplit = vmdl.AddedRadioBandSplitDefinition.EffectiveBandSplit;
            var filePath = string.Empty;
            // The save path is read only when the synopsis has a parent; the parent is cast to
            // PersonalityPanelViewModel.
            if (null != (PersonalityPanelViewModel)vmdl.Parent)
            {
                filePath = ((PersonalityPanelViewModel)vmdl.Parent).SavePath;
            }
            string LastWrite = string.Empty;
            // SavedOn is the last write time of the saved file, formatted with the default
            // DateTime text, and is left empty when the personality has no save path.
            if (!string.IsNullOrEmpty(filePath))
            {
                var LastWriteTime = File.GetLastWriteTime(filePath);
                LastWrite = LastWriteTime.ToString();
            }
            // Values are joined with plain commas and no quoting, in the order Description,
            // SavedOn, SavedBy, Version, matching the header line above.
            csv.AppendFormat("{0},{1},{2},{3}\r\n", vmdl.Description, LastWrite, vmdl.Author, VelocityVersion);
            csv.Append("TxMin,TxMax,RxMin,RxMax,LastRadio\r\n");
            // Each limit is right-aligned to at least five characters. Example: 136.0 gives "
            // 136", while 136.5 gives "136.5"; values longer than five characters are not cut.
            csv.AppendFormat("{0,5},{1,5},{2,5},{3,5},{4}\r\n",EffectiveSplit.TxLowDbl,
                EffectiveSplit.TxHighDbl,EffectiveSplit.RxLowDbl,EffectiveSplit.RxHighDbl,
                vmdl.ActiveRadioTypeBandSplit.RadioID.ToString());


            // Sections are written in a fixed order: systems, sets, then zones. Each is written
            // only when its list exists and is non-empty, and a false result from any section
            // stops the export with false.
            if (null != pm.SystemsList && pm.SystemsList.Count > 0)
            {
                if (!ExportSystems(pm, ref csv))
                {
                    return false;
                }
            }

            if (null!= model.CurrentPersonalityModel.SetList && model.CurrentPersonalityModel.SetList.Count > 0)
            {
                if (!ExportSets(model.CurrentPersonalityModel,ref csv))
                {
                    return false;
                }
            }

            if (null != model.CurrentPersonalityModel.ZonesList && model.CurrentPersonalityModel.ZonesList.Count > 0)
            {
                if (!ExportZones(model.CurrentPersonalityModel,ref csv))
                {
                    return false;
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "CreatePersCSV", "CreatePersCSV(ViewModelBase^ model, StringBuilder^ %csv)");
            return true;
        }

        /// <summary>
        /// Exports the systems.
        /// </summary>
        /// <param name="model">Personality model</param>
        /// <param name="csv">String Builder object</param>
        /// <returns>Result</returns>
        public bool ExportSystems(PersonalityModel model, ref StringBuilder csv)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportSystems", "ExportSystems(PersonalityModel^ model, StringBuilder^ %csv)");
            SystemsViewModel parent;
            var EdacsHeaderAdded = false;
            var P25HeaderAdded = false;
            var ConvHeaderAdded = false;
            var EdacsIPHeaderAdded = false;
            var BeOnHeaderAdded = false;
            var P25ConvHeaderAdded = false;
            var tempPers = string.Empty;
            // Every system data row starts with this prefix. Example: a personality "P1" gives
            // rows starting "P1.prsx,".
            tempPers = model.Name + ".prsx,";
            // A systems view model used only as the parent argument for the grid view models built
            // below.
            parent = new SystemsViewModel(model, null);
            // Each system type's section is written once, when the first system of that type is
            // reached, and lists all systems of that type through GetSystems. Example: the order
            // [P25 trunk, EDACS, P25 trunk] gives a P25T section with both P25 systems, then an
            // EDACS section.
            for (int i = 0; i < model.SystemsList.Count; i++)
            {
                switch (((SystemModel)model.SystemsList[i]).Type)
                {
                    case ModelSystemType.TRUNKED:
                        if (!EdacsHeaderAdded)
                        {
                            csv.Append("*** EDACS SYSTEMS *** \r\n");
                            // m_pGridVM must be assigned before CreateSystemHeaderCSV, which reads
                            // its headers from this field; each section replaces it with the grid
                            // view model of its own system type.
                            this.m_pGridVM = new EDACSSystemsGridViewModel(model, parent, null);
                            CreateSystemHeaderCSV(model, ref csv);
                            foreach (var obj in model.GetSystems<EDACSSystemModel>())
                            {
                                var itemObj = new EDACSSystem(obj);
                                // Hidden systems are left out, and a system whose AddSetData
                                // returns false adds no row; its header line is still written.
                                if (!itemObj.IsHidden)
                                {
                                    var _set = new List<String>();
                                    if (itemObj.AddSetData(_set))
                                    {
                                        //Adding the sets to the CSV file.
                                        csv.AppendLine(tempPers + string.Join(",", _set));
                                    }
                                }
                            }
                            EdacsHeaderAdded = true;
                        }
                        break;
                    case ModelSystemType.CONVENTIONAL:
                        if (!ConvHeaderAdded)
                        {
                            csv.Append("*** CONV SYSTEMS *** \r\n");
                            // The conventional section builds ConvSystemsViewModel as its header
                            // source, while the other sections use their grid view models.
                            this.m_pGridVM = new ConvSystemsViewModel(model, parent, null);
                            CreateSystemHeaderCSV(model, ref csv);
                            foreach (var obj in model.GetSystems<ConvSystemModel>())
                            {
                                var itemObj = new ConvSystem(obj);
                                if (!itemObj.IsHidden)
                                {
                                    var _set = new List<String>();
                                    if (itemObj.AddSetData(_set))
                                    {
                                        //Adding the sets to the CSV file.
                                        csv.AppendLine(tempPers + string.Join(",", _set));
                                    }
                                }
                            }
                            ConvHeaderAdded = true;
                        }
                        break;

                    case ModelSystemType.P25CONVSYS:
                        if (!P25ConvHeaderAdded)
                        {
                            csv.Append("*** P25 CONV SYSTEMS *** \r\n");
                            this.m_pGridVM = new P25ConvSystemsGridViewModel(model, parent, null);
                            CreateSystemHeaderCSV(model, ref csv);
                            // Each item from GetSystems is explicitly typed as P25ConvSystemModel
                            // here, so the loop casts each element.
                            foreach (P25ConvSystemModel obj in model.GetSystems<P25ConvSystemModel>())
                            {
                                var itemObj = new P25ConvSystem(obj);
                                if (!itemObj.IsHidden)
                                {
                                    var _set = new List<String>();
                                    if (itemObj.AddSetData(_set))
                                    {
                                        //Adding the sets to the CSV file.
                                        csv.AppendLine(tempPers + string.Join(",", _set));
                                    }
                                }
                            }
                            P25ConvHeaderAdded = true;
                        }
                        break;

                    case ModelSystemType.EASYS:
                        if (!EdacsIPHeaderAdded)
                        {
                            csv.Append("*** EA SYSTEMS *** \r\n");
                            this.m_pGridVM = new EDACSIPSystemsGridViewModel(model, parent, null);
                            CreateSystemHeaderCSV(model, ref csv);
                            foreach (var obj in model.GetSystems<EDACSIPSystemModel>())
                            {
                                var itemObj = new EDACSIPSystem(obj);
                                if (!itemObj.IsHidden)
                                {
                                    var _set = new List<String>();
                                    if (itemObj.AddSetData(_set))
                                    {
                                        //Adding the sets to the CSV file.
                                        csv.AppendLine(tempPers + string.Join(",", _set));
                                    }
                                }
                            }
                            EdacsIPHeaderAdded = true;
                        }
                        break;

                    case ModelSystemType.P25TRKSYS:
                        if (!P25HeaderAdded)
                        {
                            csv.Append("*** P25T SYSTEMS *** \r\n");
                            this.m_pGridVM = new P25TrunkSystemsGridViewModel(model, parent, null);
                            CreateSystemHeaderCSV(model, ref csv);
                            foreach (var obj in model.GetSystems<P25TrunkSystemModel>())
                            {
                                var itemObj = new P25TrunkSystem(obj);
                                if (!itemObj.IsHidden)
                                {
                                    var _set = new List<String>();
                                    if (itemObj.AddSetData(_set))
                                    {
                                        //Adding the sets to the CSV file.
                                        csv.AppendLine(tempPers + string.Join(",", _set));
                                    }
                                }
                            }
                            P25HeaderAdded = true;
                        }
                        break;

                    case ModelSystemType.BEONSYS:
                        if (!BeOnHeaderAdded)
                        {
                            csv.Append("*** BEON SYSTEMS *** \r\n");
                            this.m_pGridVM = new BeOnSystemsGridViewModel(model, parent, null);
                            CreateSystemHeaderCSV(model, ref csv);
                            foreach (var obj in model.GetSystems<BeOnSystemModel>())
                            {
                                var itemObj = new BeOnSystem(obj);
                                if (!itemObj.IsHidden)
                                {
                                    var _set = new List<String>();
                                    if (itemObj.AddSetData(_set))
                                    {
                                        //Adding the sets to the CSV file.
                                        csv.AppendLine(tempPers + string.Join(",", _set));
                                    }
                                }
                            }
                            BeOnHeaderAdded = true;
                        }
                        break;
                    default:
                        break;
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportSystems", "ExportSystems(PersonalityModel^ model, StringBuilder^ %csv)");
            // Always returns true. The header helper's result is not checked, so a section can
            // have data rows without a column header line.
            return true;
        }

        /// <summary>
        /// Creates the system header CSV file.
        /// </summary>
        /// <param name="model">PersonalityModel object</param>
        /// <param name="csv">''String builder object</param>
        /// <returns>Result</returns>
        public bool CreateSystemHeaderCSV(PersonalityModel model, ref StringBuilder csv)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "CreateSystemHeaderCSV", "CreateSystemHeaderCSV(PersonalityModel^ model, StringBuilder^ %csv)");
            List<String> _systemRowHeader = new List<String>();
            var _tempStr = "Personality,";
            // Takes its columns from whatever grid view model is in m_pGridVM, so the caller must
            // assign it first; a false result leaves the text unchanged.
            if (!m_pGridVM.AddDetailedSetGridHeader(_systemRowHeader))
                return false;

            // The grid's first column header, whatever its text, is replaced with the fixed name
            // "SysName".
            _systemRowHeader.RemoveAt(0);
            _systemRowHeader.Insert(0, "SysName");

            // The translated text for the P25 group set column, if found, is replaced with the
            // fixed name "GrpSet", so this column does not depend on the UI language.
            var index = CommonFunctionalities.FindIndex(_systemRowHeader, Translate.Translate("P25GrpSet").ToString());

            if(index > -1)
            {
                _systemRowHeader.RemoveAt(index);
                _systemRowHeader.Insert(index,"GrpSet");
            }

            // The translated text for the trunk frequency set column, if found, is likewise
            // replaced with the fixed name "TrkSet".
            index = CommonFunctionalities.FindIndex(_systemRowHeader, Translate.Translate("TrnkFreqSet").ToString());

            if (index > -1)
            {
                _systemRowHeader.RemoveAt(index);
                _systemRowHeader.Insert(index, "TrkSet");
            }

            // The header row is "Personality," followed by the adjusted headers. Example:
            // ["SysName","GrpSet"] gives "Personality,SysName,GrpSet".
            csv.AppendLine( _tempStr + string.Join(",", _systemRowHeader));


            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "CreateSystemHeaderCSV", "CreateSystemHeaderCSV(PersonalityModel^ model, StringBuilder^ %csv)");
            return true;
        }


        /// <summary>
        /// Exports the sets.
        /// </summary>
        /// <param name="model">Personality model</param>
        /// <param name="csv">String Builder object</param>
        /// <returns>Result</returns>
        public bool ExportSets(PersonalityModel model, ref StringBuilder csv)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportSets", "ExportSets(PersonalityModel^ model, StringBuilder^ %csv)");
            TrunkSetsGridViewModel trunkGridParent;
            ConventionalSetsGridViewModel convGridParent;
            EDACSGroupSetGridViewModel edacsGroupParent;
            PhoneCallSetGridViewModel phoneCallSetGridParent;
            IndividualCallSetGridViewModel individualCallSetGridParent;
            EdacsIpGroupSetGridViewModel edacsIpParent;
            P25GroupSetGridViewModel Parent;
            P25ConvSetsGridViewModel p25ConvParent;
            DefaultChannelIDENSetGridViewModel dfltIDParent;

            var trunkHeaderAdded = false;
            var convHeaderAdded = false;
            var edacsGroupHeaderAdded = false;
            var phoneCallSetHeaderAdded = false;
            var individualCallSetHeaderAdded = false;
            var edacsIpGroupHeaderAdded = false;
            var p25GroupHeaderAdded = false;
            var p25ConvHeaderAdded = false;
            var dfltIdHeaderAdded = false;
            string _fName;
            // The prefix for every set row, such as "P1.prsx,", passed to CreateSetCSV as
            // persName.
            _fName = model.Name + ".prsx,";

            // Same one-section-per-type pattern as ExportSystems: the first set of each type
            // writes a section that covers all sets of that type from GetSets, and later sets of
            // that type only hit the flag.
            for (int i = 0; i < model.SetList.Count; i++)
            {
                switch (((SetModel)model.SetList[i]).Type)
                {
                    case ModelSetType.TRUNK:
                        if (!trunkHeaderAdded)
                        {
                            csv.Append("*** TRUNK SETS *** \r\n");
                            // Each section builds its own grid view model with a new
                            // BaseSetsViewModel; every set view model gets that same BaseSet
                            // before export.
                            trunkGridParent = new TrunkSetsGridViewModel(model, null);
                            trunkGridParent.BaseSet = new BaseSetsViewModel(model, null);
                            List<TrunkSetModel> _SetList = model.GetSets<TrunkSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new TrunkSetViewModel(item);
                                setObj.BaseSet = trunkGridParent.BaseSet;
                                _Set.Add(setObj);
                            }

                            // The grid view model is stored in m_pGridVM before CreateSetCSV,
                            // which reads its set-level headers from that field.
                            this.m_pGridVM = trunkGridParent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            trunkHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.CONV:
                        if (!convHeaderAdded)
                        {
                            csv.Append("*** CONV FREQ SETS *** \r\n");
                            convGridParent = new ConventionalSetsGridViewModel(model, null);
                            convGridParent.BaseSet = new BaseSetsViewModel(model, null);
                            List<ConvSetModel> _SetList = model.GetSets<ConvSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new ConvSetViewModel(item);
                                setObj.BaseSet = convGridParent.BaseSet;
                                _Set.Add(setObj);
                            }

                            this.m_pGridVM = convGridParent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            convHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.EGROUP:
                        if (!edacsGroupHeaderAdded)
                        {
                            csv.Append("*** GROUP SETS -- EDACS *** \r\n");
                            edacsGroupParent = new EDACSGroupSetGridViewModel(model, null);
                            edacsGroupParent.BaseSet = new BaseSetsViewModel(model, null);
                            List<EdacsGroupSetModel> _SetList = model.GetSets<EdacsGroupSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new EDACSGroupSet(item);
                                setObj.BaseSet = edacsGroupParent.BaseSet;
                                _Set.Add(setObj);
                            }
                            this.m_pGridVM= edacsGroupParent;
                            CreateSetCSV( _fName, _Set, ref csv);
                            edacsGroupHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.PHONE:
                        if (!phoneCallSetHeaderAdded)
                        {
                            csv.Append("*** PHONE CALL SETS *** \r\n");
                            phoneCallSetGridParent = new PhoneCallSetGridViewModel(model, null);
                            phoneCallSetGridParent.BaseSet = new BaseSetsViewModel(model, null);
                            List<PhoneCallSetModel> _SetList = model.GetSets<PhoneCallSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new PhoneCallSet(item);
                                setObj.BaseSet = phoneCallSetGridParent.BaseSet;
                                _Set.Add(setObj);
                            }
                            this.m_pGridVM = phoneCallSetGridParent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            phoneCallSetHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.ICALL:
                        if (!individualCallSetHeaderAdded)
                        {
                            csv.Append("*** INDV CALL SETS *** \r\n");
                            individualCallSetGridParent = new IndividualCallSetGridViewModel(model, null);
                            individualCallSetGridParent.BaseSet = new BaseSetsViewModel(model, null);
                            List<IndividualCallSetModel> _SetList = model.GetSets<IndividualCallSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new IndividualCallSet(item);
                                setObj.BaseSet = individualCallSetGridParent.BaseSet;
                                _Set.Add(setObj);
                            }
                            this.m_pGridVM = individualCallSetGridParent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            individualCallSetHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.P25CONV:
                        if (!p25ConvHeaderAdded)
                        {
                            csv.Append("*** P25 CONV FREQ SETS *** \r\n");

                            // Same construction as the other set types; only the grid, model and
                            // set view-model types differ.
                            p25ConvParent = new P25ConvSetsGridViewModel(model, null);
                            p25ConvParent.BaseSet = new BaseSetsViewModel(model, null);

                            List<P25ConvSetModel> _SetList = model.GetSets<P25ConvSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new P25ConvSetViewModel(item);
                                setObj.BaseSet = p25ConvParent.BaseSet;
                                _Set.Add(setObj);
                            }
                            this.m_pGridVM = p25ConvParent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            p25ConvHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.P25GROUP:
                        if (!p25GroupHeaderAdded)
                        {
                            csv.Append("*** GROUP SETS -- P25T *** \r\n");

                            Parent = new P25GroupSetGridViewModel(model, null);
                            Parent.BaseSet = new BaseSetsViewModel(model, null);

                            List<P25GroupSetModel> _SetList = model.GetSets<P25GroupSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new P25GroupSet(item);
                                setObj.BaseSet = Parent.BaseSet;
                                _Set.Add(setObj);
                            }
                            this.m_pGridVM = Parent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            p25GroupHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.EAGROUP:
                        if (!edacsIpGroupHeaderAdded)
                        {
                            csv.Append("*** GROUP SETS -- EDACS IP *** \r\n");

                            edacsIpParent = new EdacsIpGroupSetGridViewModel(model, null);
                            edacsIpParent.BaseSet = new BaseSetsViewModel(model, null);

                            List<EdacsIpGroupSetModel> _SetList = model.GetSets<EdacsIpGroupSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new EdacsIpGroupSet(item);
                                setObj.BaseSet = edacsIpParent.BaseSet;
                                _Set.Add(setObj);
                            }
                            this.m_pGridVM = edacsIpParent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            edacsIpGroupHeaderAdded = true;
                        }
                        break;

                    case ModelSetType.IDEN:
                        if (!dfltIdHeaderAdded)
                        {
                            csv.Append("*** DFLT CHAN IDEN SETS *** \r\n");

                            dfltIDParent = new DefaultChannelIDENSetGridViewModel(model, null);
                            dfltIDParent.BaseSet = new BaseSetsViewModel(model, null);

                            List<DefaultChannelIdenSetModel> _SetList = model.GetSets<DefaultChannelIdenSetModel>();
                            var _Set = new List<BaseSetViewModel>();
                            foreach (var item in _SetList)
                            {
                                var setObj = new IdenSetViewModel(item);
                                setObj.BaseSet = dfltIDParent.BaseSet;
                                _Set.Add(setObj);
                            }
                            this.m_pGridVM = dfltIDParent;
                            CreateSetCSV(_fName, _Set, ref csv);
                            dfltIdHeaderAdded = true;
                        }
                        break;

                    default:
                        break;
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportSets", "ExportSets(PersonalityModel^ model, StringBuilder^ %csv)");
            // Always returns true; a false result from CreateSetCSV does not stop the sets export.
            return true;
        }

        /// <summary>
        /// Creates set CSV file
        /// </summary>
        /// <param name="persName">Personality Name</param>
        /// <param name="setViewModels">Set view models to export</param>
        /// <param name="csv">'String Builder object</param>
        /// <returns>Result</returns>
        public bool CreateSetCSV(String persName, List<BaseSetViewModel> setViewModels, ref StringBuilder csv)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "CreateSetCSV", "CreateSetCSV(String^ persName, List<BaseSetViewModel^>^, StringBuilder^ %csv)");
            var headerAdded = false;
            List<String> tempHeaders = new List<String>();
            List<String> temp;
            // Reads the set-level headers from m_pGridVM, so the caller must have assigned the
            // matching grid view model.
            if (!m_pGridVM.AddDetailedSetGridHeader(tempHeaders))
                return false;

            // The first set header, whatever its text, becomes the fixed name "SetName".
            tempHeaders.RemoveAt(0);
            tempHeaders.Insert(0, "SetName");
            var _tempPers = "Personality,";
            var _tempDelimeter = ",";
            // The set headers are written with a trailing comma and no line break, so the channel
            // headers written below complete the same line. Example: "Personality,SetName,A,"
            // followed by "TxFreq,RxFreq" and a line break.
            csv.Append(_tempPers + string.Join(_tempDelimeter, tempHeaders) + _tempDelimeter);
            //Two sets of headers

            foreach (var _viewModel in setViewModels)
            {
                // A hidden set adds only a line break; it gives no header and no data rows.
                if (_viewModel.IsHidden)
                {
                    csv.AppendLine();
                }
                else
                {
                    ViewModelBase objVM = _viewModel;
                    temp = new List<String>();
                    if (!headerAdded)
                    {
                        // Channel headers are taken once, from the first visible set, and serve
                        // for the whole section.
                        objVM.AddChannelGridHeader(temp);

                        // Translated channel headers for transmit and receive frequency, group
                        // name, group index and channel name are replaced with fixed English
                        // names, so these columns do not depend on the UI language.
                        var _index = CommonFunctionalities.FindIndex(temp, Translate.Translate("TranFreqMhz").ToString());
                        if (_index > -1)
                        {
                            temp.RemoveAt(_index);
                            temp.Insert(_index, "TxFreq");
                        }

                        _index = CommonFunctionalities.FindIndex(temp, Translate.Translate("RecevFreqMhz").ToString());
                        if (_index > -1)
                        {
                            temp.RemoveAt(_index);
                            temp.Insert(_index, "RxFreq");
                        }

                        _index = CommonFunctionalities.FindIndex(temp, Translate.Translate("Gnam").ToString());
                        if (_index > -1)
                        {
                            temp.RemoveAt(_index);
                            temp.Insert(_index, "GroupName");
                        }

                        _index = CommonFunctionalities.FindIndex(temp, Translate.Translate("GrpId").ToString());
                        if (_index > -1)
                        {
                            temp.RemoveAt(_index);
                            temp.Insert(_index, "Group Index");
                        }

                        _index = CommonFunctionalities.FindIndex(temp, Translate.Translate("ChanName").ToString());
                        if (_index > -1)
                        {
                            temp.RemoveAt(_index);
                            temp.Insert(_index, "Name");
                        }

                        csv.AppendLine(string.Join(",", temp));
                        headerAdded = true;
                    }

                    var rowList = new List<String>();

                    // A set whose AddSetData returns false is skipped entirely, channels included.
                    if (objVM.AddSetData(rowList))
                    {
                        ObservableCollection<object> channelList = objVM.GetChannelsList();
                        if (channelList != null && channelList.Count > 0)
                        {
                            foreach (var row in channelList)
                            {
                                if (row != null)
                                {
                                    List<String> fields = new List<String>();
                                    objVM.AddChannelData(row as ViewModelBase, fields);
                                    _tempDelimeter = ",";
                                    // Each channel line repeats the set's values in front of the
                                    // channel's values. Example: persName "P1.prsx,", set values
                                    // [S1,x] and channel values [c1,c2] give "P1.prsx,S1,x,c1,c2".
                                    csv.AppendLine(persName + string.Join(_tempDelimeter, rowList) +
                                        _tempDelimeter + string.Join(",", fields));
                                }
                            }
                        }
                        else
                        {
                            // A set with no channels still gets one line, holding only its set
                            // values.
                            csv.AppendLine(persName + string.Join(",", rowList));
                        }
                    }
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "CreateSetCSV", "CreateSetCSV(String^ persName, List<BaseSetViewModel^>^, StringBuilder^ %csv)");
            return true;
        }


        /// <summary>
        /// Exports the zones.
        /// </summary>
        /// <param name="model">Personality model</param>
        /// <param name="csv">'String Builder object</param>
        /// <returns>Result</returns>
        public bool ExportZones(PersonalityModel model, ref StringBuilder csv)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ScrRpm2, "ExportZones", "ExportZones(PersonalityModel^ model, StringBuilder^ %csv)");
            List<String> header = new List<String>();
            List<String> channelHeader = new List<String>();
            var _tempPers = "Personality,";
            var _tempDelimeter = ",";
            var _fName = string.Empty;
            _fName = model.Name + ".prsx,";
            var headerAdded = false;

            // The zones grid view model is stored in m_pGridVM and gives the zone-level headers;
            // unlike sets and systems, the first header is not renamed.
            this.m_pGridVM = new ZonesGridViewModel(model, null);
            csv.Append("*** ZONES *** \r\n");
            if (!m_pGridVM.AddDetailedSetGridHeader(header))
                return false;

            _tempDelimeter = ",";
            // Like CreateSetCSV, the zone headers end with a comma and no line break, so the first
            // zone's channel headers complete the same line.
            csv.Append(_tempPers + string.Join(_tempDelimeter, header) + _tempDelimeter);
            var parent = new ZonesGridViewModel(model, null);
            //Two sets of headers
            foreach (var _viewModel in model.ZonesList)
            {
                // Each zone model is wrapped in a Zone view model; the first one also supplies the
                // channel headers for all zones.
                var modelObj = new Zone((ZoneModel)_viewModel);
                if (!headerAdded)
                {
                    modelObj.AddChannelGridHeader(channelHeader);
                    csv.AppendLine(string.Join(",", channelHeader));
                    headerAdded = true;
                }
                var rowList = new List<String>();
                // A zone whose AddSetData returns false adds no lines at all.
                if (modelObj.AddSetData(rowList))
                {
                    var channelList = modelObj.GetChannelsList();
                
                    if (channelList != null && channelList.Count > 0)
                    {
                        // Every entry of the channel list is cast to ZonesKnob by the foreach, so
                        // the list must hold only ZonesKnob items.
                        foreach (ZonesKnob row in channelList)
                        {
                            // A knob whose selected system is hidden is skipped, matching
                            // ExportSystems, which leaves hidden systems out.
                            if(row.SelectedSystemData != null)
                                if (((SystemModel)row.SelectedSystemData).IsHidden)
                                    continue;

                            if (row != null)
                            {
                                var fields = new List<String>();
                                modelObj.AddChannelData(row, fields);
                                _tempDelimeter = ",";
                                // Same layout as set rows: the ".prsx," prefix, the zone values, a
                                // comma, then the knob values. Example: "P1.prsx,Z1,k1,k2".
                                csv.AppendLine(_fName + string.Join(",", rowList) + _tempDelimeter + string.Join(",", fields));
                            }
                        }
                    }
                    else
                    {
                        // A zone without knobs still gets one line, holding only its zone values.
                        csv.AppendLine(_fName + string.Join(",", rowList));
                    }
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.ScrRpm2, "ExportZones", "ExportZones(PersonalityModel^ model, StringBuilder^ %csv)");
            return true;
        }

        #endregion
    }
}
