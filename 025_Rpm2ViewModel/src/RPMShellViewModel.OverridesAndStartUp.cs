/*
 * Manages the override panel for each personality, checks a personality file's recorded version
 * against the running program, and sets up the shell at start-up. The constructor subscribes the
 * shell to the event aggregator and hooks the radio-connection events. OpenDocument then creates
 * the docked and document panels and keeps the error panel, status panel and radioOperation in
 * fields that other members read, so it has to run before UpdateOverride,
 * ActivateRadioOperationsScreen, SetDefaultError or either SeterrTabdetails overload.
 * UpdateOverride calls MakeEntryFlagValue to decide whether any override value counts as entered,
 * and it keeps one OverrideViewModel per personality in that personality's OverridePersonality
 * slot.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using System.Windows;
using Jalvelin.PersonalityComparer.ModelComparer;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using Application = System.Windows.Application;
using AACComponent;

using Caliburn.Micro;

namespace RPM2_ViewModel
{
    public partial class RPMShellViewModel : Screen, IShell, IHandle<PersonalityStatus>, IHandle<OverrideViewModel>,
        IHandle<OverridesEventAgregator>,IHandle<FileWatcherEventAgg>
    {
        #region override


        /// <summary>
        /// Drives the override panel for one personality; action picks the path: Specify, Refresh, Ok
        /// or Back. The same OverrideViewModel is reused through
        /// pers.CurrentPersonalityModel.OverridePersonality, and the model set at the end is what
        /// later calls read.
        /// </summary>
        private void UpdateOverride(PersonalityPanelViewModel pers,OverrideAction action)
        {
            
            // overviewmodel starts as the model stored on the personality. It is replaced by a
            // fresh model when Specify is pressed with nothing entered, and whichever model it
            // ends as is written back at the end.
            OverrideViewModel overviewmodel=null;
            DataOptionsModel dataoption=null ;
            ConvEmerHomeChanOptionsModel conventionaloptions=null;

            try
            {

                //if you click on the specify and if there is no prs value not chaange the demeanor  

                if (pers.CurrentPersonalityModel.OverridePersonality == null)
                {
                    // A personality opened for the first time gets an empty override model, so the
                    // casts below have an object to work on.
                    pers.CurrentPersonalityModel.OverridePersonality  = new OverrideViewModel();
                }

                overviewmodel = pers.CurrentPersonalityModel.OverridePersonality as OverrideViewModel;
                overviewmodel.CurrentPersonalityModel = pers.CurrentPersonalityModel;

                if (action!=OverrideAction.Back)
                {
                    // Back skips this step, so the entered flag stays as it was before the user
                    // backed out. Every other action recomputes the flag from the values now in
                    // the model.
                    overviewmodel.IsEnteredOverride = MakeEntryFlagValue(pers.CurrentPersonalityModel.OverridePersonality as OverrideViewModel);
                }

                // The first branch keeps the stored model and may refill it. The else branch is
                // reached only for Specify while the button still reads the literal "Specify".
                // Example: Refresh with the label "Specify" and nothing flagged as entered leaves
                // the systems data unfilled.
                if (overviewmodel != null && (action != OverrideAction.Specify || pers.SpecifyStringValue != "Specify"))
                {
                    if (overviewmodel.IsEnteredOverride == true || pers.SpecifyStringValue != "Specify")
                    {
                        overviewmodel.FillSystemsData();
                    }
                }

                else
                {
                    // Specify with nothing entered starts over with a fresh model named after the
                    // panel. It is stored on the personality only at the end of the method, so the
                    // reads of OverridePersonality below still see the old model.
                    overviewmodel = new OverrideViewModel();
                    overviewmodel.CurrentPersonalityModel = pers.CurrentPersonalityModel;
                    overviewmodel.PersonalityName = pers.Level1DisplayName;
                    overviewmodel.IsEnteredOverride = false;
                    overviewmodel.FillSystemsData();
                }

                if (action == OverrideAction.Ok)
                {
                    overviewmodel.IsEnteredOverride = MakeEntryFlagValue(
                                        pers.CurrentPersonalityModel.OverridePersonality as OverrideViewModel);
                }
                // The label and the Clear button follow the stored model's entered flag. An
                // entered model shows "Entered" with the Clear button at full opacity; otherwise
                // the label is "Specify" and the Clear button is disabled at 0.6 opacity. Both
                // labels go through the translator.
                if ( (pers.CurrentPersonalityModel.OverridePersonality as OverrideViewModel).IsEnteredOverride == true)
                {
                    pers.SpecifyStringValue = RPM2_Utilities.Translator.Translate.Translate("Entered").ToString();
                    pers.ClearButtonEnable = true;
                    pers.ClearButtonOpacity = "1";
                }
                else
                {
                    pers.SpecifyStringValue = RPM2_Utilities.Translator.Translate.Translate("Specify").ToString();
                    pers.ClearButtonEnable = false;
                    pers.ClearButtonOpacity = "0.6";
                }

                if (action != OverrideAction.Back)
                {
                    // AddOverrid receives the panel and model here, again after the
                    // Specify/Refresh re-assignments below, and once more on Ok. Back never calls
                    // it.
                    AddOverrid(pers, overviewmodel);
                }

                if (action == OverrideAction.Specify || action == OverrideAction.Refresh )
                {
                    // Each property is assigned to itself so that its setter runs again with the
                    // current value, letting whatever the setter does react to the data refilled
                    // above.
                    overviewmodel.GStarID = overviewmodel.GStarID;
                    // _validationflag is true only while the four IP address parts are
                    // re-assigned. GStarID is re-assigned before the flag is raised, and the
                    // systems lists after it is cleared.
                    overviewmodel._validationflag = true;
                    overviewmodel.IPAddr0 = overviewmodel.IPAddr0;
                    overviewmodel.IPAddr1 = overviewmodel.IPAddr1;
                    overviewmodel.IPAddr2 = overviewmodel.IPAddr2;
                    overviewmodel.IPAddr3 = overviewmodel.IPAddr3;
                    overviewmodel._validationflag = false;
                    overviewmodel.BeOnSystemsData = overviewmodel.BeOnSystemsData;
                    overviewmodel.ConvSystemsData = overviewmodel.ConvSystemsData;
                    overviewmodel.P25ConvSystemsData = overviewmodel.P25ConvSystemsData;
                    overviewmodel.P25TrunkSystemsData = overviewmodel.P25TrunkSystemsData;
                    overviewmodel.EdacsSystemsData = overviewmodel.EdacsSystemsData;
                    overviewmodel.EdacsIpSystemsData = overviewmodel.EdacsIpSystemsData;
                    overviewmodel.IndividualRSIData = overviewmodel.IndividualRSIData;

                    // This self-assignment re-runs the setter of the active personality's override
                    // slot as well. Nothing happens when no personality is active.
                    var temppers = activePersonality;
                    if (temppers != null)
                        activePersonality.CurrentPersonalityModel.OverridePersonality =
                            temppers.CurrentPersonalityModel.OverridePersonality;
                    overviewmodel.ValidateInComplete = false;
                    // With an active personality, the refresh is handed to that personality.
                    // Without one, the model goes to radioOperation, which OpenDocument creates,
                    // and the override view there is marked open; the Ok path later marks it
                    // closed.
                    temppers = activePersonality;
                    if (temppers != null)
                        temppers.Handle(ViewModelEnum.RefreshOverride);
                    else
                    {
                        radioOperation.SpecifyViewModel = overviewmodel;
                        radioOperation.IsOverrideOpen = true;
                    }
                }
                if (action != OverrideAction.Back)
                {
                    AddOverrid(pers, overviewmodel);
                }
                // Every action leaves ValidateInComplete false at this point. Only the else case
                // of the Ok branch below sets it to true.
                overviewmodel.ValidateInComplete = false;
                if (action == OverrideAction.Back)
                {
                    // Back clears the error state and resets the model's ID fields to empty and
                    // the GStar ID and IP parts to "0". MakeEntryFlagValue does not count those
                    // values as entered. Back also selects the standard GStar form.
                    pers.IsHavingOverrideError = false;
                    pers.IsOverrideValidateEnable = true;
                    overviewmodel.ValidateInComplete = false;
                    overviewmodel.IsEnteredOverride = false;
                    overviewmodel.BeOnHomeUnitID = "";
                    overviewmodel.ConvMDCID = "";
                    overviewmodel.EdacsLID = "";
                    overviewmodel.EdacsIpLID = "";
                    overviewmodel.P25ConvUnitID = "";
                    overviewmodel.P25ConvMDCID = "";
                    overviewmodel.P25TrunkUnitID = "";
                    overviewmodel.IndividualRSI = "";
                    conventionaloptions = pers.CurrentPersonalityModel.GetOption<ConvEmerHomeChanOptionsModel>(ViewModelEnum.ConvEmerHomeChanOptionsViewModel);
                    dataoption = pers.CurrentPersonalityModel.GetOption<DataOptionsModel>(ViewModelEnum.DataOptionsViewModel);
                    overviewmodel.GStarID = "0";
                    overviewmodel.IPAddr0 = "0";
                    overviewmodel.IPAddr1 = "0";
                    overviewmodel.IPAddr2 = "0";
                    overviewmodel.IPAddr3 = "0";
                    overviewmodel.IsStandardGStar = true;
                    overviewmodel.IsExtendedGStar = false;
                }
                else if (action == OverrideAction.Ok)
                {

                    // The && operator stops at the first validator that returns true, so the
                    // validators after it do not run. This branch is taken only when all nine
                    // return false. It clears the ten per-field flags and marks the panel as
                    // having an override error, with validation still enabled.
                    if (!overviewmodel.ValidateConvMDCID(overviewmodel) &&
                            !overviewmodel.ValidateP25ConvMDCID(overviewmodel) &&
                            !overviewmodel.ValidateP25ConvUnitID(overviewmodel) &&
                            !overviewmodel.ValidateP25TrunkUnitID(overviewmodel) &&
                            !overviewmodel.ValidateBeOnHomeUnitID(overviewmodel) &&
                            !overviewmodel.ValidateEdacsLID(overviewmodel) &&
                            !overviewmodel.ValidateEdacsIpLID(overviewmodel) &&
                            !overviewmodel.ValidateMiscIpAddr(overviewmodel) &&
                            !overviewmodel.ValidateGstarid(overviewmodel))
                    {
                        overviewmodel._boolConvmdcid = false;
                        overviewmodel._boolp25mdcid = false;
                        overviewmodel._boolp25unitid = false;
                        overviewmodel._boolp25trnkunitid = false;
                        overviewmodel._boolbeonhomeunitid = false;
                        overviewmodel._booledacsLID = false;
                        overviewmodel._booledacsIpLID = false;
                        overviewmodel._boolipaddr = false;
                        overviewmodel._boolgstarid = false;
                        overviewmodel._boolindividualRSI = false;
                        pers.IsHavingOverrideError = true;
                        pers.IsOverrideValidateEnable = true;

                    }
                    else
                    {
                        // When any validator returns true, the model is marked entered and the
                        // label and Clear button are set as for entered overrides.
                        // ValidateInComplete becomes true and validation is disabled on the panel.
                        overviewmodel.IsEnteredOverride = true;
                        pers.SpecifyStringValue = RPM2_Utilities.Translator.Translate.Translate("Entered").ToString();
                        pers.ClearButtonEnable = true;
                        pers.ClearButtonOpacity = "1";
                        overviewmodel.ValidateInComplete = true;
                        pers.IsHavingOverrideError = true;
                        pers.IsOverrideValidateEnable = false;
                    }
                    AddOverrid(pers, overviewmodel);

                    // An active personality is told to handle its revision-file drop-down again.
                    // Without one, the override view opened by Specify/Refresh is marked closed.
                    var temppers = activePersonality;
                    if (temppers != null)
                        temppers.Handle(ViewModelEnum.RevFilesDropDownChanged);
                    else
                        radioOperation.IsOverrideOpen = false;
                }

                // Writing overviewmodel back is what makes a fresh model from the Specify path
                // replace the old one on the personality.
                CurrentSelectedOverridePers = pers;
                pers.CurrentPersonalityModel.OverridePersonality = overviewmodel;
                
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown, so the caller still sees the failure.
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
                throw;
            }
        }
        /// <summary>
        /// Returns true when any override value counts as entered. That means a non-empty value
        /// other than "0" in any row of BeOnSystemsData, ConvSystemsData, EdacsSystemsData,
        /// EdacsIpSystemsData, P25ConvSystemsData, P25TrunkSystemsData or IndividualRSIData, in any
        /// of the four IP parts, or in GStarID. A null model gives false.
        /// </summary>
        private bool MakeEntryFlagValue(OverrideViewModel over)
        {

            // Each check below either sets anyEntered to true or leaves it unchanged, so once one
            // value counts, the result stays true. Example: BeOnHomeUnitID "0" with IPAddr3 "5"
            // gives true through the IP check.
            bool anyEntered = false;

            try
            {
                if (over != null)
                {
                    if (over.BeOnSystemsData != null && over.BeOnSystemsData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.BeOnSystemsData)
                        {
                            if (!String.IsNullOrEmpty(prop.BeOnHomeUnitID))
                            {
                                anyEntered = (prop.BeOnHomeUnitID != "0") ? true : anyEntered;
                            }
                        }
                    }

                    if (over.ConvSystemsData != null && over.ConvSystemsData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.ConvSystemsData)
                        {
                            if (!String.IsNullOrEmpty(prop.MDCID))
                            {
                                anyEntered = (prop.MDCID != "0") ? true : anyEntered;
                            }
                        }
                    }
                    if (over.EdacsSystemsData != null && over.EdacsSystemsData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.EdacsSystemsData)
                        {
                            if (!String.IsNullOrEmpty(prop.EdacsLID))
                            {
                                anyEntered = (prop.EdacsLID != "0") ? true : anyEntered;
                            }
                        }
                    }

                    if (over.EdacsIpSystemsData != null && over.EdacsIpSystemsData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.EdacsIpSystemsData)
                        {
                            if (!String.IsNullOrEmpty(prop.EdacsIpLID))
                            {
                                anyEntered = (prop.EdacsIpLID != "0") ? true : anyEntered;
                            }
                        }
                    }
                    if (over.P25ConvSystemsData != null && over.P25ConvSystemsData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.P25ConvSystemsData)
                        {
                            if (!String.IsNullOrEmpty(prop.MDCID))
                            {
                                anyEntered = (prop.MDCID != "0") ? true : anyEntered;
                            }
                        }
                    }
                    if (over.P25ConvSystemsData != null && over.P25ConvSystemsData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.P25ConvSystemsData)
                        {
                            // Unlike the other checks, a P25 conventional UnitID counts as entered
                            // when it is merely non-empty, so a value of "0" here still gives
                            // true.
                            anyEntered = (String.IsNullOrEmpty(prop.UnitID)) ? anyEntered :true;
                        }
                    }
                    if (over.P25TrunkSystemsData != null && over.P25TrunkSystemsData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.P25TrunkSystemsData)
                        {
                            if (!String.IsNullOrEmpty(prop.P25TrunkUnitID))
                            {
                                anyEntered = (prop.P25TrunkUnitID != "0") ? true : anyEntered;
                            }
                        }
                    }

                    if (over.IndividualRSIData != null && over.IndividualRSIData.Count > 0)
                    {
                        foreach (OverrideLID prop in over.IndividualRSIData)
                        {
                            if (!String.IsNullOrEmpty(prop.IndividualRSIValue))
                            {
                                anyEntered = (prop.IndividualRSIValue != "0") ? true : anyEntered;
                            }
                        }
                    }

                    // Example: IP parts "0", "", "0", "0" count as not entered, while "10", "0",
                    // "0", "0" count as entered.
                    if ((!String.IsNullOrEmpty(over.IPAddr0) && over.IPAddr0 != "0") || (!String.IsNullOrEmpty(over.IPAddr1) && over.IPAddr1 != "0") || (!String.IsNullOrEmpty(over.IPAddr2) && over.IPAddr2 != "0") || (!String.IsNullOrEmpty(over.IPAddr3) && over.IPAddr3 != "0"))
                    {
                        anyEntered = true;
                    }
                    if (!String.IsNullOrEmpty(over.GStarID))
                    {
                        anyEntered = (over.GStarID != "0") ? true : anyEntered;
                    }


                }
            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
                throw;
            }

           
            return anyEntered;
        }
 /// <summary>
 /// Reads the version from the fourth line of the file at openpath, taking the text after the first
 /// ':' as major.minor. Returns true when the file's version is not newer than the entry assembly's
 /// version, and leaves the parsed parts in majorVersion, minorVersion and this.version. Any
 /// exception is caught, reported in a message box, and gives false; this includes a file shorter
 /// than four lines or a version without a '.'.
 /// </summary>
 private bool IsVersionCompatible(string openpath)
        {
            string version = null;
            bool isvesioncomp = false;
            bool isversionparsed;
            Version progversion;

            StreamReader personalityReader = null;
            String[] fileparts = new String[2];

            FileInfo fileinfo = null;
            string actualversion = null;
            try
            {
                int count = 0;
                version = string.Empty;
                personalityReader = new StreamReader(openpath);
                // Each pass overwrites version, so after four passes it holds the fourth line, or
                // null if the file ended earlier.
                while (count < 4)
                {
                    version = null;
                    version = personalityReader.ReadLine();
                    count++;
                }
                personalityReader.Close();
                if (version != null)
                {
                    // IndexOf returns -1 when the line has no ':', so in that case the whole line
                    // is kept.
                    version = version.Substring(version.IndexOf(":") + 1);
                }

                // The fields are reset first, so an exception before parsing leaves them at zero
                // rather than at the previous file's values.
                this.version = 0;
                majorVersion = 0;
                minorVersion = 0;
                fileparts = version.Split('.');
                isversionparsed = Int16.TryParse(fileparts[0].Trim(), out majorVersion);
                isversionparsed = Int16.TryParse(fileparts[1].Trim(), out minorVersion) && isversionparsed;
                // Builds the release name shown in the message, where minor 1 maps to 'A', 2 to
                // 'B' and so on. Example: "2.3" becomes "R2C".
                actualversion = "R" + Convert.ToInt16(majorVersion) + (Convert.ToChar(Convert.ToInt16(minorVersion) + 64)).ToString();
                // Example: "2.3" gives 0.3 + 2 = 2.3.
                this.version = minorVersion * 0.1 + majorVersion;
                if (isversionparsed)
                {
                    progversion = Assembly.GetEntryAssembly().GetName().Version;

                    // Major versions are compared first, and minors only when the majors are
                    // equal. Example with the program at 2.5: a file at 1.9 or 2.5 passes, while a
                    // file at 2.6 or 3.0 fails and the user is told which release the file needs.
                    if (majorVersion < progversion.Major)
                    {
                        isvesioncomp = true;
                    }
                    else if (majorVersion == progversion.Major && minorVersion <= progversion.Minor)
                    {
                        isvesioncomp = true;
                    }
                    else
                    {
                        {
                            if (!isvesioncomp)
                            {
                                fileinfo = new FileInfo(openpath);
                                RPMMessageBox.Show(string.Format(RPM2_Utilities.Translator.Translate.Translate("VersionNotCompatible").ToString(), fileinfo.Name) + ". " +
                                 string.Format(RPM2_Utilities.Translator.Translate.Translate("RMP2LatestVersion").ToString(), actualversion));
                            }
                        }
                    }
                }
                else
                {
                 // Reached when either part fails to parse as Int16; the result stays false.
                 RPMMessageBox.Show(string.Format("Unable to Determine File Version for personality: {0}", openpath));
                }
                
            }
            catch (Exception e)
            {
                RPMMessageBox.Show(string.Format("An error occurred when trying to determine File Version for personality: {0}", openpath));
            }
            return isvesioncomp;
        }
        #endregion

        #region SaveDialog

        /// <summary>
        /// Shows the save dialog with title as its only list entry and returns the dialog's Result
        /// once ShowDialog returns. An empty labelContent keeps the dialog's default label.
        /// </summary>
        private MessageBoxResult DisplaySaveDialog(string title, string labelContent)
        {
            SaveWindowViewModel _saveViewForDialog = new SaveWindowViewModel();

            if (labelContent.Length > 0)
            {
                _saveViewForDialog.SaveLabelContent = labelContent;
            }
            _saveViewForDialog.SaveDataList.Add(title);

            Dictionary<string, object> settings = new Dictionary<string, object>();
            // These settings, passed to the window manager, keep the dialog off the taskbar.
            settings.Add("ShowInTaskbar", false);

            _windowManager.ShowDialog(_saveViewForDialog, null, settings);

            return _saveViewForDialog.Result;
        }

        /// <summary>
        /// Resets the error tab to a zero count with no personality name, and clears the static
        /// PersonalityDistributor._currentPersViewModel.
        /// </summary>
        void SetDefaultError()
        {
            string val = SetErrorString("0");
            PersonalityDistributor._currentPersViewModel = null;
            _errPanelVM.DisplayName = val;
            _errPanelVM._personalityName = "";
            _windowManager.SetTabHeader(SetPersErrorString(""), val);
        }

        /// <summary>
        /// The constructor attaches this method to ConnectionManager.ShowMsg, so messages raised by
        /// the radio layer are shown through RPMMessageBox. If showing a message fails, the error
        /// is logged and Cancel is returned instead of an exception.
        /// </summary>
        public MessageBoxResult ShowMessage(string msg, string title, MessageBoxButton btn)
        {
            try
            {
                return RPMMessageBox.Show(msg, title, btn);
            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
            }

            return MessageBoxResult.Cancel;
        }

        /// <summary>
        /// The result is written back into the RPMMessage itself, so the caller reads it from the
        /// same object after this returns. wind must be a WPF Window, because the cast throws
        /// otherwise.
        /// </summary>
        public void ShowMessageDelegateMethod(RPMMessage msgObect)
        {
            Window sampWindow = (Window)msgObect.wind;
            msgObect.result = MessageBox.Show(sampWindow, msgObect.msg, msgObect.title, msgObect.buttons);
        }
        /// <summary>
        /// Does nothing unless the radio operations screen is active; in that case the screen is
        /// brought forward before Init runs with the requested type. radioOperation is created in
        /// OpenDocument, and any failure here is logged and rethrown.
        /// </summary>
        public void ActivateRadioOperationsScreen(RadioOperationType screeenType, bool isGetVAInfoReqired = false)
        {
            Exception ex = null;
            try
            {
                if (radioOperation.IsActive == true)
                {
                    _windowManager.Activate(radioOperation);
                    radioOperation.Init(screeenType, isGetVAInfoReqired);
                }

            }
            catch (Exception e)
            {
                ex = e;
                Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
                throw;
            }
        }

        public Window MainWindow { get { return _rpmWindow; } set { _rpmWindow = value; } }

        /// <summary>
        /// MEF supplies the window manager and the event aggregator through this constructor.
        /// </summary>
        [ImportingConstructor]
        public unsafe RPMShellViewModel(IDockAwareWindowManagers windowManager, IRPMEventAggregator eventAggregator)
        {
            #region create eventlog
            RPM2_Utilities.Logger.CreateEventLog();
            #endregion
            DisplayName = "RPM2";
            _windowManager = windowManager;
            PersonalityDistributor._windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // Subscribing lets the IHandle implementations on this class receive
            // PersonalityStatus, OverrideViewModel, OverridesEventAgregator and
            // FileWatcherEventAgg messages.
            _eventAggregator.Subscribe(this);
            // The new instance is not kept; the next line reads the static
            // RadioPersonalityDistributor._radioperations.
            new RadioPersonalityDistributor();
            RadioPersonalityDistributor._radioperations.PersonalityAdded += Extractedpersonality;
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().ComRadio.RadioExtractCompleted += RadioExtractCompleted;
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UsbRadio.RadioExtractCompleted += RadioExtractCompleted;
            RPM2_RadioOperations.ConnectionManager.ShowMsg += ShowMessage;
            // Each RadioUPExtracted handler on the USB and WiFi radios is removed before it is
            // added. This keeps the handler attached only once even if this constructor runs more
            // than once, since removing a handler that is not attached does nothing.
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UsbRadio.RadioUPExtracted -= RadioUPExtracted;
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().WiFiRadio.eng.RadioUPExtracted -= RadioUPExtracted;
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().UsbRadio.RadioUPExtracted += RadioUPExtracted;
            RPM2_RadioOperations.ConnectionManager.GetConnectionManager().WiFiRadio.eng.RadioUPExtracted += RadioUPExtracted;

            CloseApplication = true;
            // Holds one override model per personality panel; the dictionary starts empty.
            _overrideDic = new Dictionary<PersonalityPanelViewModel, OverrideViewModel>();
            IsBackButtonClicked = false;
            isOpeningPRSFile = false;
            IsCompatible = true;
            appRef = new ApplicationPreferencesViewModel(_eventAggregator, _windowManager);
            userProfileCollection = new ObservableCollection<object>();
            errorFreeUserProfileCollection = new ObservableCollection<object>();
            vaCollection = new ObservableCollection<object>();
        }

        /// <summary>
        /// Returns true when the personality has no security keys, or when each of its keys has a
        /// saved key with the same Name and Value. Returns false when the personality has keys but
        /// none are saved, when any key has no match, or on any exception. Example: personality
        /// {A=1} against saved {A=1, B=2} gives true, and against {A=2} gives false.
        /// </summary>
        public bool AllowPersonalitySave(ObservableCollection<AACSecurityKey> currentPersonalitySecurityKeys)
        {
            try
            {
                if (currentPersonalitySecurityKeys != null && currentPersonalitySecurityKeys.Count > 0)
                {
                    var savedSecurityKeys = SecurityKeysViewModel.Instance.ScurityKeys;
                    if (savedSecurityKeys != null && savedSecurityKeys.Count > 0)
                    {
                        foreach (var personalityKey in currentPersonalitySecurityKeys)
                        {
                            var isKeyAvailable = false;
                            // All saved keys with a given name are checked, so any one with a
                            // matching Value is enough.
                            foreach (var savedKey in savedSecurityKeys)
                            {
                                if (savedKey.Name == personalityKey.Name)
                                {
                                    if (savedKey.Value == personalityKey.Value)
                                        isKeyAvailable = true;
                                }

                            }
                            if (!isKeyAvailable)
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Raises AACLicenseAunthicate with a null sender and null arguments, and does nothing when
        /// no handler is attached.
        /// </summary>
        public void DOAACAuthentication()
        {
            AACLicenseAunthicate?.Invoke(null, null);
        }

        #region Threading

        /// <summary>
        /// Refreshes the error tab title from the error panel's current count and shows errName in
        /// the tab header.
        /// </summary>
        public void SeterrTabdetails(string errName)
        {
            string val = SetErrorString(_errPanelVM.ErrorCount);
            _errPanelVM.DisplayName = val;
            _errPanelVM._personalityName = errName;
            _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), val);
        }

        /// <summary>
        /// The title is refreshed in every case, but the panel's model, personality name and tab
        /// header change only when the personality has a model.
        /// </summary>
        public void SeterrTabdetails( PersonalityPanelViewModel personality)
        {
            string val = SetErrorString(_errPanelVM.ErrorCount);
            _errPanelVM.DisplayName = val;
            if (personality.CurrentPersonalityModel != null)
            {
                _errPanelVM.CurrentPersonalityModel = personality.CurrentPersonalityModel;
                _errPanelVM._personalityName = personality.CurrentPersonalityModel.Name;
                _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), val);
            }
        }

        /// <summary>
        /// Builds the shell's windows. These are the Home document; the error, AAC licence, AAC P25
        /// network and security key panels docked at the bottom; status and help docked on the
        /// right; and the Global and Read documents. Other members use the fields set here
        /// (_errPanelVM, status, global, radioOperation), so this method must run before them.
        /// </summary>
        public void OpenDocument()
        {
            try
            {
                var home = new HomeViewModel(_eventAggregator);
                home.AddPersonality += AddPersonality;
                home.AddUserProfile += AddUserProfile;
                home.AddVAC += AddVAC;
                _windowManager.ShowDocumentWindow(home, null, true, false, "Home");

                #region Errors
                ErrorsPanelViewModel accessFileVM = new ErrorsPanelViewModel();
                // _errPanelVM is assigned before its title is set, because the other error-tab
                // methods reach the panel through this field.
                _errPanelVM = accessFileVM;
                string val = SetErrorString(accessFileVM.ErrorCount);
                _errPanelVM.DisplayName = val;
                _windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), val);

                _windowManager.ShowDockedWindow(_errPanelVM, null, true, "Bottom", "Error");

                // Later changes to the error count are reported through IsCountChanged to
                // ErrCountChanged.
                accessFileVM.IsCountChanged += ErrCountChanged;

                #endregion

                AACLicensesViewModel aacLicensesViewModel = new AACLicensesViewModel(_windowManager);
                _windowManager.ShowDockedWindow(aacLicensesViewModel, null, true, "Bottom", "AACLic");

                AACP25NetworksViewModel _AACP25NetworksViewModelVM = new AACP25NetworksViewModel();
                _windowManager.ShowDockedWindow(_AACP25NetworksViewModelVM, null, true, "Bottom", "AACP25");

                var securitykeys = SecurityKeysViewModel.Instance;
                _windowManager.ShowDockedWindow(securitykeys, null, true, "Bottom", "SecurityKeys");

                #region status

                status = new StatusViewModel();
                // The status panel's EnableWriteToRadioOnFailure event is routed to
                // EnableWriteToRadio.
                status.EnableWriteToRadioOnFailure += EnableWriteToRadio;
                _windowManager.ShowDockedWindow(status, null, true, "Right", "Status");

                #endregion

                var help = new HelpViewModel();
                _windowManager.ShowDockedWindow(help, null, true, "Right", "Help");

                var global = GlobalViewModel.Instance;
                this.global = global;
                _windowManager.ShowDocumentWindow(global, null, false, false, "Global");

                #region Read

                // radioOperation is the same object that UpdateOverride hands an override model to
                // when no personality is active.
                radioOperation = new RadioOperationViewModel();
                radioOperation.WindowManager = _windowManager;
                radioOperation.FreqErrorClicked += ShowFreqError;
                radioOperation.VersionReadClicked += ShowVersionDetails;
                _windowManager.ShowDocumentWindow(radioOperation, null, false, false, "Read");

                radioOperation.RadioOperationChanged += RadioOperationChanged;

                #endregion
                DisplayName = "RPM2";


            }
            catch (Exception ex)
            {
                // Failures are logged through Log and through Logger.Error for the Global screen
                // before being rethrown.
                Log(RPMLogType.Error, GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionLicense);
                Logger.Error(Logger.ScreenType.Global, "RPMShellViewModel", new object[] { "OpenDocument()", "throw Exception" });
                throw;
            }
        }
        #endregion
    }
}
