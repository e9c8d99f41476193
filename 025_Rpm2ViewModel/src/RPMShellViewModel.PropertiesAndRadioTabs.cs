/*
 * Lets the shell load a CSV of per-radio overrides into the personalities picked for writing, open
 * the radio operation window for personality, user profile or voice announcement writes, and keep
 * the shell's view of that window in step. ImportCSV reads the file, drops repeated ESNs, checks
 * the twelve-column header, then builds one ImportCSVoverride per ESN for each write-selected
 * panel and keeps it only if every range check passes. The write entry points all finish through
 * UpdateSelectedConnections, which restores the connection list saved for the active link type
 * (USB, Wi-Fi or COM). RadioOperationChanged mirrors the window's progress flags and forwards a
 * change to RPMRadioOperationChanged only when the read flag flips. The static events are shared
 * by every instance, so their handlers stay referenced until they unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

using Microsoft.Win32;
using Caliburn.Micro;
using RPM2_Utilities.CsvHelper;
using RPM2_RadioOperations;
using System.Collections;

using RPM2_Model;
using System.ComponentModel.Composition;
using RPM2_Utilities;
using System.Text;

namespace RPM2_ViewModel
{
    public partial class RPMShellViewModel : Caliburn.Micro.Screen, IShell,
                                    Caliburn.Micro.IHandle<PersonalityStatus>,
                                    Caliburn.Micro.IHandle<OverrideViewModel>,
                                    Caliburn.Micro.IHandle<OverridesEventAgregator>,
                                    Caliburn.Micro.IHandle<FileWatcherEventAgg>
    {
        /// <summary>
        /// Backed by the field some; the setter always raises change notification, even when the
        /// value is the same.
        /// </summary>
        public bool HasPersError { get { return some; } set { some = value; NotifyOfPropertyChange(() => HasPersError); } }

        public bool ClosePers { get { return _closePers; } set { _closePers = value; NotifyOfPropertyChange(() => ClosePers); } }

        /// <summary>
        /// Holds the personality panels that ImportCSV, OpenedPersCount and the override helpers
        /// iterate; replacing the collection raises notification so bindings pick up the new
        /// instance.
        /// </summary>
        public ObservableCollection<PersonalityPanelViewModel> ListAllPersonalities
        {
            get { return _persnoalityPanelCollection; }
            set
            {
                _persnoalityPanelCollection = value;
                NotifyOfPropertyChange(() => ListAllPersonalities);
            }
        }

        #region Right panel Property fields
        /// <summary>
        /// Read-only view of the shared user profile collection; OpenedRadioTabforUserProfile and
        /// UpdateErrorFreeUserProfiles walk it and cast each item to UserProfileViewModel.
        /// </summary>
        public ObservableCollection<object> OpenedUserProfiles
        {
            get
            {
                return userProfileCollection;
            }
        }

        /// <summary>
        /// Filled by UpdateErrorFreeUserProfiles with the profiles whose ErrorCount is zero or
        /// below; it goes stale until that method is called again.
        /// </summary>
        public ObservableCollection<object> OpenedErrorFreeUserProfiles
        {
            get
            {
                return errorFreeUserProfileCollection;
            }
        }

        public PersonalityPanelViewModel CurrentSelectedOverridePers
        {
            get { return _currentSelectedOverridePers; }
            set
            {
                _currentSelectedOverridePers = value;
                NotifyOfPropertyChange(() => CurrentSelectedOverridePers);
            }
        }

        /// <summary>
        /// Counts open panels plus every read count held in ConnectionManager; for example 3 panels
        /// with read counts 2 and 1 give 3 + 2 + 1 = 6.
        /// </summary>
        public int OpenedPersCount
        {
            get
            {
                int selectedPersCount = 0;

                foreach (var readCount in ConnectionManager.SelectedPersReadCountData.Values)
                {
                    selectedPersCount = selectedPersCount + readCount;
                }
                return (_persnoalityPanelCollection.Count + selectedPersCount);
            }
        }

        /// <summary>
        /// Mirrored from radioOperation in RadioOperationChanged so bindings can react to a running
        /// radio operation.
        /// </summary>
        public bool IsRadioOperationInProgress { get { return _isRadioOperationInProgress; } set { _isRadioOperationInProgress = value; NotifyOfPropertyChange(() => IsRadioOperationInProgress); } }
        /// <summary>
        /// Unlike the other flags, the setter raises no change notification; RadioOperationChanged
        /// compares it with radioOperation's flag to tell whether a read started or stopped.
        /// </summary>
        public bool IsReadOperationInProgress { get { return _isReadOperationInProgress; } set { _isReadOperationInProgress = value; } }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Static events are shared by every RPMShellViewModel instance, so a handler added here
        /// stays referenced until it is removed.
        /// </summary>
        public static event RoutedEventHandler UpdatePersonality;
        public static event RoutedEventHandler UpdateGlobal;
        public static event RoutedEventHandler DisableSaveAndSaveAs;
        public static event EventHandler AACLicenseAunthicate;
        public event EventHandler UpdateRecentUPData;

        // Raise the events above, if anyone listens.
        protected static void raise_DisableSaveAndSaveAs(object sender, RoutedEventArgs e) => DisableSaveAndSaveAs?.Invoke(sender, e);
        protected static void raise_DisableOverrideLidAndSaveAs(object sender, RoutedEventArgs e) => DisableOverrideLidAndSaveAs?.Invoke(sender, e);
        protected void raise_UpdateRecentUPData(object sender, EventArgs e) => UpdateRecentUPData?.Invoke(sender, e);

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe on another thread between the
        /// null check and the call can't leave a null delegate; listeners get a null sender and
        /// null args and must not read them.
        /// </summary>
        public static void RaiseUpdateGlobal()
        {
            RoutedEventHandler handler = UpdateGlobal;
            if (handler != null)
            {
                handler(null, null);
            }
        }
        #endregion

        #region Event generator


        /// <summary>
        /// Raised by RadioOperationChanged only when the read-in-progress state changes, with the
        /// operation object and the isStarted value passed through.
        /// </summary>
        public event RadioOperationChangedDelegate RPMRadioOperationChanged;

        #endregion


        /// <summary>
        /// This method lets the user select a CSV File and opens it in RPM2.
        /// </summary>
        public void ImportCSV()
        {
            // Locals are declared up front and filled inside the try; only IOException is caught
            // at the end, so any other failure reaches the caller.
            List<string> tempRow = null;
            OpenFileDialog openFG = null;
            List<string> tempESNData = new List<string>();
            IEnumerator<RadioConnection> enumerator = null;
            RadioConnection rabInfo = null;
            List<List<string>> csvData = null; ;
            List<string> csvDuplicateESNs = null; ;
            List<string> livacsESNCollection = null; ;
            string duplicateESNs = null; ;
            CsvReader csvReader = null; ;
            List<string> csvPertItems = null;
            ImportCSVoverride overrideVM = null;
            try
            {
                tempESNData = new List<string>();
                openFG = new Microsoft.Win32.OpenFileDialog();
                
                openFG.Filter = "(*.csv)|*.csv";
                //Setting Default Folder
                openFG.InitialDirectory = CommonFunctionalities.DefaultExportDir;
                // The dialog result isn't checked; a cancelled dialog leaves FileName empty, and
                // the empty-name test below then skips the import.
                openFG.ShowDialog();

                // Gathers the ESN of every connection whose name does not contain "Virtual"; the
                // explicit enumerator is disposed in finally, as a foreach would do.
                if(radioOperation.ConnectionList != null)
                {
                    enumerator = radioOperation.ConnectionList.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            rabInfo = enumerator.Current;
                            if (!rabInfo.ConnectionName.Contains("Virtual"))
                            {
                                tempESNData.Add(rabInfo.ESN);
                            }
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }
                }

                // All lists are rebuilt for each import, so nothing from a previous file carries
                // over.
                if (!string.IsNullOrEmpty(openFG.FileName.ToString()))
                {
                    csvData = new List<List<string>>();
                    csvDuplicateESNs = new List<string>();
                    livacsESNCollection = new List<string>();
                    duplicateESNs = null;
                    csvReader = new CsvReader(openFG.FileName.ToString(), System.Text.Encoding.Default);

                    if (csvReader != null)
                    {
                        while (csvReader.ReadNextRecord())
                        {
                            // The ESN column is upper-cased in place, so the duplicate check is
                            // case-insensitive and the stored row holds the upper-case ESN; the
                            // header's "ESN" is unchanged.
                            csvReader.Fields[0] = csvReader.Fields[0].ToUpper();
                            List<string> checkEsnList = new List<string>(csvReader.Fields[0].Split(new char[] { ';' })); ;
                            if ((checkEsnList.Count > 0) || (csvReader.Fields[0].ToString() == "ESN"))
                            {
                                // The first row with a given ESN is kept and later rows are
                                // dropped. For rows ESN, a1, A1, b2, a1 the kept rows are ESN, A1,
                                // B2, and duplicateESNs becomes "A1", listed once because
                                // csvDuplicateESNs blocks repeats.
                                if (livacsESNCollection.Contains(csvReader.Fields[0]))
                                {
                                    if (!csvDuplicateESNs.Contains(csvReader.Fields[0]))
                                    {
                                        csvDuplicateESNs.Add(csvReader.Fields[0]);
                                        // Builds a comma-separated list of repeated ESNs for the
                                        // warning; the first entry comes from the list, later ones
                                        // are appended with a comma.
                                        if (string.IsNullOrEmpty(duplicateESNs))
                                            duplicateESNs = csvDuplicateESNs[0];
                                        else
                                            duplicateESNs = duplicateESNs + "," + csvReader.Fields[0];
                                    }
                                }
                                else
                                {
                                    csvData.Add(csvReader.Fields);
                                    if (!livacsESNCollection.Contains(csvReader.Fields[0]))
                                    {
                                        livacsESNCollection.Add(csvReader.Fields[0]);
                                    }
                                }
                            }
                        }
                    }
                    // The reader is disposed as soon as reading ends and before any validation or
                    // dialogs run, so the file is released early; an exception thrown while
                    // reading skips this step.
                    IDisposable csvReaderDispose = csvReader;
                    if (csvReaderDispose != null)
                    {
                        csvReaderDispose.Dispose();
                    }

                    csvReader = null;

                    // If the file gave no rows, tempRow stays an empty list, the twelve-column
                    // check fails and the template error is shown instead of an index error.
                    tempRow = new List<string>();
                    
                    if (csvData.Count > 0)
                    {
                        tempRow = csvData[0];
                    }
                    // The first kept row must be the exact twelve-column header with these names
                    // at these positions; any other first row, or a different column count,
                    // rejects the whole file.
                    if (tempRow.Count == 12
                        && tempRow[0] == "ESN"
                        && tempRow[2] == "ConvMDCID(Hex)"
                        && tempRow[3] == "EdacsLID"
                        && tempRow[4] == "EdacsIpLID"
                        && tempRow[5] == "P25ConvMDCID(Hex)"
                        && tempRow[6] == "P25ConvUnitID"
                        && tempRow[7] == "P25TrunkUnitID"
                        && tempRow[8] == "MiscIndvRSI"
                        && tempRow[9] == "MiscRadioIpAddr"
                        && tempRow[1] == "BeOnHomeUnitID"
                        && tempRow[10] == "GStarOption(Value: STD or EXT)"
                        && tempRow[11] == "GStarID")
                    {
                        // A count of one means the file holds only the header, so there are no
                        // ESNs to import.
                        if(csvData.Count <= 1)
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("NoEsnCsv").ToString(), MessageBoxButton.OK);
                        }
                        else
                        {
                            // Repeated ESNs only produce a warning; the import then goes on with
                            // the first row of each ESN.
                            if (csvDuplicateESNs.Count >= 1)
                            {
                                string errorMessage = RPM2_Utilities.Translator.Translate.Translate("DupEsnCsv").ToString() + "{0}";
                                MessageBox.Show(string.Format(errorMessage, duplicateESNs), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }

                            // Earlier CSV overrides are cleared only for write-selected panels, so
                            // panels not picked for writing keep theirs.
                            foreach (var itemEnum1 in _persnoalityPanelCollection)
                            {
                                if ((itemEnum1.CurrentPersonalityModel.CsvWithESNList != null ) && (itemEnum1.IsWriteSelected))
                                {
                                        itemEnum1.CurrentPersonalityModel.CsvWithESNList.Clear();
                                }
                            }

                            // Every data row is applied to every write-selected panel, so each
                            // panel gets its own ImportCSVoverride per ESN.
                            foreach (List<string> myTempRow in csvData)
                            {
                                foreach (var itemEnum2 in _persnoalityPanelCollection)
                                {
                                    if (!itemEnum2.IsWriteSelected)
                                        continue;
                                    if (myTempRow.Count >= 1)
                                    {
                                        // The first field is split on ';' only to test whether its
                                        // first piece is "ESN", which skips the header row; the
                                        // dictionary key is still the whole first field.
                                        csvPertItems = new List<string>(myTempRow[0].Split(new char[] { ';' })); ;
                                        if ((csvPertItems.Count > 0) && (csvPertItems[0] != "ESN"))
                                        {

                                            // The dictionary is created the first time a panel
                                            // gets CSV data and is keyed by ESN.
                                            if (itemEnum2.CurrentPersonalityModel.CsvWithESNList == null)
                                            {
                                                itemEnum2.CurrentPersonalityModel.CsvWithESNList = new Dictionary<string, IOverridePersonality>();

                                            }
                                            // An existing entry for the same ESN is reused and
                                            // refilled; since duplicates were dropped during
                                            // reading, each ESN is handled once per panel.
                                            if (!itemEnum2.CurrentPersonalityModel.CsvWithESNList.ContainsKey(myTempRow[0]))
                                            {
                                                itemEnum2.CurrentPersonalityModel.CsvWithESNList.Add(myTempRow[0], new ImportCSVoverride(itemEnum2.CurrentPersonalityModel));
                                            }
                                            overrideVM = itemEnum2.CurrentPersonalityModel.CsvWithESNList[myTempRow[0]] as ImportCSVoverride;
                                            overrideVM.PersonalityName = itemEnum2.Level1DisplayName;
                                            overrideVM.ESN = myTempRow[0];
                                            overrideVM.IsEnteredOverride = false;
                                            overrideVM.CurrentPersonalityModel = itemEnum2.CurrentPersonalityModel;
                                            // FillSystemsData runs before ImportFromCSV, so the
                                            // override is set up with the personality's systems
                                            // before the row's values are applied.
                                            overrideVM.FillSystemsData();

                                            // Each flag starts true and is overwritten only when
                                            // ImportFromCSV succeeds; if the import returns false,
                                            // no check runs, no message appears and the panel's
                                            // flags are left as they were.
                                            bool convMdcidValidation = true;
                                            bool edacslidValidation = true;
                                            bool edacsiplidValidation = true;
                                            bool miscriValidation = true;
                                            bool miscipValidation = true;
                                            bool beOnHomeunitidValidation = true;
                                            bool p25ConvMdcidValidation = true;
                                            bool p25ConvUnitidValidation = true;
                                            bool p25TrunitidValidation = true;
                                            bool gstaridValidation = true;

                                            // Validation and all panel updates below depend on
                                            // ImportFromCSV accepting the row.
                                            if (overrideVM.ImportFromCSV(myTempRow))
                                            {
                                                // All ten checks run first; the chain below then
                                                // reads their results.
                                                convMdcidValidation = overrideVM.ValidateConvMDCID(overrideVM);

                                                edacslidValidation = overrideVM.ValidateEdacsLID(overrideVM);

                                                edacsiplidValidation = overrideVM.ValidateEdacsIpLID(overrideVM);

                                                beOnHomeunitidValidation = overrideVM.ValidateBeOnHomeUnitID(overrideVM);

                                                p25ConvMdcidValidation = overrideVM.ValidateP25ConvMDCID(overrideVM);

                                                p25ConvUnitidValidation = overrideVM.ValidateP25ConvUnitID(overrideVM);
                                                p25TrunitidValidation = overrideVM.ValidateP25TrunkUnitID(overrideVM);
                                                miscipValidation = overrideVM.ValidateMiscIpAddrCSV(overrideVM);
                                                miscriValidation = overrideVM.ValidateMiscRSICSV(overrideVM);
                                                gstaridValidation = overrideVM.ValidateGstaridCSV(overrideVM);

                                                // The chain shows a message for the first check in
                                                // its order that returned true, and treats the row
                                                // as invalid. Only one message appears per row and
                                                // panel, and only when all ten return false is the
                                                // row accepted.
                                                bool hasInvalidEntry = true;
                                                if(convMdcidValidation)
                                                {
                                                    RPMMessageBox.Show("ConvMDCID  : Data Valid Range from 0x01 to 0xEFFF", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (edacslidValidation)
                                                {
                                                    RPMMessageBox.Show("EdacsLID : Data Valid Range from 0 to 16382", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (edacsiplidValidation)
                                                {
                                                    RPMMessageBox.Show("EdacsIpLID : Data Valid Range from 0 to 1048575", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (p25ConvMdcidValidation)
                                                {
                                                    RPMMessageBox.Show("P25ConvMDCID : Data Valid Range from 0x01 to 0xEFFF", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if(beOnHomeunitidValidation)
                                                {
                                                    RPMMessageBox.Show("BeOnHomeUnitID : Data Valid Range from 1 to 16777211", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (p25ConvUnitidValidation)
                                                {
                                                    RPMMessageBox.Show("P25ConvUnitID : Data Valid Range from 1 to 9999999", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (p25TrunitidValidation)
                                                {
                                                    RPMMessageBox.Show("P25TrunkUnitID : Data Valid Range from 1 to 16777211", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (miscipValidation)
                                                {
                                                    RPMMessageBox.Show("MiscIpAddr : Data Valid Range from 0 to 255 ", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (miscriValidation)
                                                {
                                                    RPMMessageBox.Show("MiscRSI : Data Valid Range from 1 to 9999999 ", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else if (gstaridValidation)
                                                {
                                                    RPMMessageBox.Show("GStarID : Data Valid Range Standard G-STAR from 0 to 16383 or Extended G-STAR Range from 0 to 131071 ", "InValid Excel Entry", MessageBoxButton.OK);
                                                }
                                                else
                                                {
                                                    hasInvalidEntry = false;
                                                    // An accepted row labels the panel's override source
                                                    // as coming from the file.
                                                    itemEnum2.SpecifyStringValue = RPM2_Utilities.Translator.Translate.Translate("FromFile").ToString();
                                                }

                                                // A rejected row is removed from CsvWithESNList, so
                                                // that radio gets no CSV override, and the label
                                                // goes back to the "Specify" text.
                                                if (hasInvalidEntry)
                                                {
                                                    itemEnum2.SpecifyStringValue = RPM2_Utilities.Translator.Translate.Translate("Specify").ToString();
                                                    if (itemEnum2.CurrentPersonalityModel.CsvWithESNList.ContainsKey(myTempRow[0]))
                                                    {
                                                        itemEnum2.CurrentPersonalityModel.CsvWithESNList.Remove(myTempRow[0]);
                                                    }
                                                }
                                                // These flags are set for every row that
                                                // ImportFromCSV accepted, whether or not it passed
                                                // validation, so the panel's validate and clear
                                                // controls become available.
                                                itemEnum2.IsHavingOverrideError = true;
                                                itemEnum2.IsOverrideValidateEnable = true;
                                                itemEnum2.ClearButtonOpacity = "1";
                                                itemEnum2.ClearButtonEnable = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Shown when the first row does not match the twelve-column header,
                        // including when the file is empty.
                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TemErrCsv").ToString(), "RPM2", MessageBoxButton.OK);
                    }
                }
            }

            catch (IOException ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, ex.Message);
                Logger.Error(Logger.ScreenType.RPMSHELL, "RPMShellViewModel", "ImportCSV() ", "throw Exception");
            }
        }
          
        /// <summary>
        /// Opens the WorkSpace panel which lets users write profiles to radio
        /// </summary>
        public void WriteSelected()
        {
            Exception exp = null;
            // IsWriteSelected is true only when the current personality view model, its synopsis
            // and its selected radio type are all non-null.
            if (PersonalityDistributor._currentPersViewModel != null
                && PersonalityDistributor._currentPersViewModel.perSynop != null
                && PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadioType != null)
                radioOperation.IsWriteSelected = true;
            else
                radioOperation.IsWriteSelected = false;

            try
            {
                // Nothing happens unless the radio operation window is active.
                if (radioOperation.IsActive)
                {
                    // With an active user profile the window opens in user profile mode; otherwise
                    // it starts a plain write and restores the saved connections for the selected
                    // radio type before UpdateSelectedConnections applies them.
                    if (activeUserProfile != null)
                    {
                        _windowManager.Activate(radioOperation);
                        radioOperation.RadioOperation = RadioOperationType.UserProfile;
                        radioOperation.InitUserProfile();
                    }
                    else
                    {
                        _windowManager.Activate(radioOperation);                        
                        radioOperation.Init(RadioOperationType.Write, false); 
                        radioOperation.PreserveSelectedConnections(radioOperation.SelectedRadioType);
                        UpdateSelectedConnections();
                    }
                }
            }
            catch (Exception ex)
            {
                exp = ex;
                Log(RPMLogType.Error, GetType().FullName, exp, string.Empty);
                // The exception is logged and then rethrown with its stack trace, so the caller
                // still sees the failure.
                throw;

            }
        }

        /// <summary>
        /// Example: if a read starts, radioOperation's read flag becomes true while the local copy
        /// is false, so the copy is updated and RPMRadioOperationChanged fires once; further calls
        /// with no change in the read flag only refresh IsRadioOperationInProgress.
        /// </summary>
        public void RadioOperationChanged(object operation, bool isStarted)
        {
            IsRadioOperationInProgress = radioOperation.IsRadioOperationInProgress;

            if (IsReadOperationInProgress != radioOperation.IsReadOperationInProgress)
            {
                IsReadOperationInProgress = radioOperation.IsReadOperationInProgress;
                RadioOperationChangedDelegate handler = RPMRadioOperationChanged;
                if (handler != null)
                {
                    handler(operation, isStarted);
                }
            }
        }

        /// <summary>
        /// This method opens the Workspace Panel to write user profile to radio
        /// </summary>
        public void OpenedRadioTabforUserProfile(bool isWriteSelected = false)
        {
            // Unlike WriteSelected, this method logs failures and does not rethrow.
            IEnumerator itemEnum = null;
            bool alreadyExists = false;
            UserProfileViewModel usprflitems = null;
            UserProfileViewModel upvm = null;
            Exception exp = null;
            try
            {
                if (radioOperation.IsActive)
                {
                    // Only when called for a write are checked profiles added; otherwise the
                    // window reopens with the profiles it already holds.
                    if (isWriteSelected)
                    {
                        // The collection is walked with a non-generic enumerator and each item is
                        // cast to UserProfileViewModel; an item of another type throws and is
                        // caught below.
                        itemEnum = userProfileCollection.GetEnumerator();

                        while (itemEnum.MoveNext())
                        {
                            upvm = (UserProfileViewModel)itemEnum.Current;
                            if (upvm.IsChecked)
                            {
                                alreadyExists = false;
                                // Profiles are matched by Name, so a checked profile whose name is
                                // already in SelectedUserProfiles is not added again.
                                foreach (var usprflitems1 in radioOperation.SelectedUserProfiles)
                                {
                                    usprflitems = usprflitems1;
                                    if (usprflitems.Name == upvm.Name)
                                    {
                                        alreadyExists = true;
                                        break;
                                    }
                                }
                                // Profiles with errors are left out even when checked.
                                if (!alreadyExists && upvm.ErrorCount == 0)
                                    radioOperation.SelectedUserProfiles.Add(upvm);
                            }
                        }
                    }
                    radioOperation.PreserveSelectedConnections(radioOperation.SelectedRadioType);
                    _windowManager.Activate(radioOperation);
                    radioOperation.RadioOperation = RadioOperationType.UserProfile;
                    radioOperation.InitUserProfile();
                    // COM is switched to USB before UpdateSelectedConnections runs, so the USB
                    // branch there restores the saved USB connections.
                    if (radioOperation.COM)
                    {
                        radioOperation.USB = true;
                    }
                    UpdateSelectedConnections();
                }
            }
            catch (Exception ex)
            {
                exp = ex;
                Log(RPMLogType.Error, GetType().FullName, exp, string.Empty);
            }
        }
        /// <summary>
        /// This method launches the VAC Port File from the Workspace
        /// </summary>
        public void OpenedRadioTabforVoiceAnnunciation(string filePath)
        {
            try
            {
                // The connection list is saved after the file is opened and then applied again
                // through UpdateSelectedConnections; any failure is logged and swallowed.
                radioOperation.OpenVAC(filePath, true);
                radioOperation.PreserveSelectedConnections(radioOperation.SelectedRadioType);
                UpdateSelectedConnections();
            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the list of opened user profiles that have no errors
        /// </summary>
        public void UpdateErrorFreeUserProfiles()
        {
            // The collection is emptied first, so it holds only the profiles added in this pass.
            if (errorFreeUserProfileCollection != null && errorFreeUserProfileCollection.Count > 0)
            {
                errorFreeUserProfileCollection.Clear();
            }

            foreach (UserProfileViewModel userProfile in userProfileCollection)
            {
                // An ErrorCount of zero or below counts as error-free.
                if (userProfile.ErrorCount <= 0)
                {
                    errorFreeUserProfileCollection.Add(userProfile);
                }
                else
                {
                    errorFreeUserProfileCollection.Remove(userProfile);
                }
            }
        }

        #region Event generator
        /// <summary>
        /// This method is used to Update the selected connections from the Workspace
        /// </summary>
        public void UpdateSelectedConnections()
        {
            try
            {
                // USB is checked first, then Wi-Fi; any other case falls back to the COM list. The
                // saved list for the active link type becomes SelectedConnections.
                if (radioOperation.USB)
                {
                    if (radioOperation.PreviouslySelectedUSBConnections != radioOperation.SelectedConnections)
                        radioOperation.SelectedConnections = radioOperation.PreviouslySelectedUSBConnections;
                }
                else if (radioOperation.WIFI)
                {
                    if (radioOperation.PreviouslySelectedWIFIConnections != radioOperation.SelectedConnections)
                        radioOperation.SelectedConnections = radioOperation.PreviouslySelectedWIFIConnections;
                }
                else
                {
                    if (radioOperation.PreviouslySelectedCOMConnections != radioOperation.SelectedConnections)
                        radioOperation.SelectedConnections = radioOperation.PreviouslySelectedCOMConnections;
                }



                // Runs after the selection is restored so the radios-in-use state matches the
                // restored list.
                radioOperation.FixRadiosInUse();

            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// This method is used to set the PersonalityModel to OverrideViewModel
        /// </summary>
        public void SetCurrentPersObjForOverrideToView(OverrideViewModel view, PersonalityPanelViewModel persName)
        {
            // When view is non-null, persName must also be non-null or reading its model throws;
            // the same override view is also attached to the error panel's personality model.
            if (view != null)
            {
                view.CurrentPersonalityModel = persName.CurrentPersonalityModel;
                _errPanelVM.CurrentPersonalityModel.OverridePersonality = view;
            }
        }

        /// <summary>
        /// This method is used to check whether the peronality is allowed for override or not
        /// </summary>
        /// <returns>True or False</returns>
        public bool OverrideAllowedPersonality(PersonalityPanelViewModel _Personalities)
        {
            if (_Personalities != null)
            {
                // AllowOverride is reset to false before the check, so missing options or mixed
                // settings never leave an earlier true in place.
                GeneralOptionsModel GenOptions = _Personalities.CurrentPersonalityModel.CreateOption<GeneralOptionsModel>(ViewModelEnum.GENERAL_OPTIONS);
                _Personalities.AllowOverride = false;
                if (GenOptions != null)
                {
                    // Overrides are allowed when lock-out and allow-overrides are both true or
                    // both false; one true and one false, or no options, gives false.
                    if ((GenOptions.PersonalityLockOut == true) && (GenOptions.AllowOverrides == true))
                    {
                        _Personalities.AllowOverride = true;

                    }
                    else if ((GenOptions.PersonalityLockOut == false) && (GenOptions.AllowOverrides == false))
                    {
                        _Personalities.AllowOverride = true;
                    }
                }
                return _Personalities.AllowOverride;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Raised through raise_DisableOverrideLidAndSaveAs; like the other static events it is
        /// shared by all instances.
        /// </summary>
        public static event RoutedEventHandler DisableOverrideLidAndSaveAs;


        #endregion


        public void RadioExtractCompleted(StringBuilder extractedVACcollection)
        {
            try
            {
                // Dispatcher.Invoke runs ShowMessageBox on the UI thread and blocks the calling
                // thread until it finishes, so this can be called from a background radio thread;
                // a failure is logged and rethrown to that caller.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<string>(ShowMessageBox), extractedVACcollection.ToString());
            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
                Logger.Error(Logger.ScreenType.RPMSHELL, "RPMShellViewModel", "RadioExtractCompleted(StringBuilder^ extractedVACcollection)", "throw Exception");
                throw;
            }
        }

        public void ShowMessageBox(string val)
        {
            // Resets the shared COMRadioOperations.isVAFileAvailble value to an empty string.
            COMRadioOperations.isVAFileAvailble = string.Empty;
        }

    }
}
