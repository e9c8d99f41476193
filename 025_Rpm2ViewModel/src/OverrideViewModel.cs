/*
 * Manages the override page for one radio personality: override rows grouped by system family,
 * Accept All entry fields, four IP octets and a GSTAR ID. FillSystemsData builds the rows from the
 * personality's systems and keystore list, reusing earlier rows by name and recording each row's
 * values as its restore point. Increment, decrement, apply-to-all and clear handlers edit those
 * rows. ClickBack snapshots them, runs every validator (a true result means an error) and
 * publishes; Cancel restores the last snapshot. The Accept All fields, IP octets and GSTAR state
 * are static, so all instances share them.
 */
using System.Yaml.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Collections.ObjectModel;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    [Export(typeof(OverrideViewModel))]
    public partial class OverrideViewModel : ErrorModelBase, RPM2_Utilities.IOverridePersonality
    {
        #region Variables

        /// <summary>
        /// The _bool fields are per-check error flags, and InComplete ORs them together. Each is
        /// true when its validation found a bad value. ClickBack overwrites them with the Validate
        /// results. Several property setters update the ones for the Accept All fields as values
        /// are typed. IPAddrHasErrors updates _boolipaddr and ValidateGStarId updates _boolgstarid.
        /// </summary>
        public bool _boolbeonhomeunitid = false;
        public bool _boolConvmdcid = false;
        public bool _boolp25mdcid = false;
        public bool _booledacsLID = false;
        public bool _booledacsIpLID = false;
        public bool _boolp25unitid = false;
        public bool _boolp25trnkunitid = false;
        public bool _boolipaddr = false;
        public bool _boolindividualRSI = false;
        /// <summary>
        /// Raised to true around three steps and lowered afterwards: the IP re-validation in
        /// ValidateMiscIpAddr, the keystore scan in FillSystemsData and the IsEnableIndividualRSI
        /// assignment in the constructor.
        /// </summary>
        public bool _validationflag = false;
        public bool _boolgstarid = false;
        /// <summary>
        /// Backs IsEnteredOverride. Apply-to-all sets it when a row is written and each clear
        /// handler resets it.
        /// </summary>
        private bool _enteredFlag = false;
        /// <summary>
        /// Set by CheckInComplete to whether the inherited _errors dictionary holds any entry.
        /// </summary>
        private bool _inComplete = false;
        private bool _validateInComplete;
        private string _personalityName;
        /// <summary>
        /// Backing fields for the IsExpandedLid properties, whose setters raise no change
        /// notification.
        /// </summary>
        private bool _isExpandedLid1 = false;
        private bool _isExpandedLid2 = false;
        private bool _isExpandedLid3 = false;
        private bool _isExpandedLid5 = false;
        private bool _isExpandedLid6 = false;
        private bool _isExpandedLid7 = false;

        //to prepopulate the override values from the personality
        private static string _p25ConvUnitID = null;
        /// <summary>
        /// These Accept All values are static, so every OverrideViewModel instance shares them. A
        /// value typed on one instance is what the apply-to-all methods of any instance copy into
        /// rows. ClickBack treats null and empty as nothing pending, but the apply-to-all methods
        /// copy any non-null value, the empty string included.
        /// </summary>
        private static string _p25TrunkUnitID = null;
        private static string _edacsLID;
        private static string _edacsIpLID;
        /// <summary>
        /// The two MDC ID entry fields hold hex text. Their getters report "0" when the field is
        /// null or empty.
        /// </summary>
        private static string _p25ConvMDCID = null;
        private static string _convMDCID = null;
        private static string _beOnHomeUnitID;
        private static int _iPAddrVal = 0;
        /// <summary>
        /// The four IP octets as text, index 0 being the first octet. IPAddr0 to IPAddr3 read and
        /// write these slots. The array is static and so shared by all instances, and the Misc
        /// increment and decrement code reads it directly.
        /// </summary>
        private static string[] _radioIPAddr = new string[] { "0", "0", "0", "0" };
        private static int _iPAddrValPrev = 0;
        /// <summary>
        /// Restore point for the octets. ClickBack and FillSystemsData copy _radioIPAddr here
        /// element by element, and Cancel writes the values back through the IPAddr setters.
        /// Copying elements rather than the array reference keeps later edits out of the snapshot.
        /// </summary>
        private static string[] _radioIPAddrPrev = new string[] { "0", "0", "0", "0" };
        /// <summary>
        /// Accept All text for the Individual RSI. ValidateMiscRSI checks it only when there are no
        /// RSI rows.
        /// </summary>
        private static string _individualRSI = null;
        private string _eSN;
        /// <summary>
        /// Set by FillSystemsData when at least one keystore row it builds has OTAR enabled.
        /// </summary>
        private bool _isEnableIndividualRSI;
        private bool _gstarOptions;
        /// <summary>
        /// GSTAR ID snapshot that Cancel restores. Unlike the static _gStarId it belongs to each
        /// instance.
        /// </summary>
        private string _gstaridPrev = "0";
        /// <summary>
        /// Status flags are true while rows of that family hold an applied or stepped value.
        /// SetStatusFlags recomputes them from the rows. Increments and apply-to-all set them;
        /// clears and new non-empty Accept All entries reset them.
        /// </summary>
        private bool _beOnHomeUnitIDStatus = false;
        private bool _p25ConvUnitIDStatus = false;
        private bool _p25TrunkUnitIDStatus = false;
        private bool _edacsLIDStatus = false;
        private bool _edacsIpLIDStatus = false;
        private bool _convMDCIDStatus = false;
        private bool _p25ConvMDCIDStatus = false;
        private bool _individualRSIStatus = false;

        /// <summary>
        /// One row collection per system family. FillSystemsData replaces each with a new
        /// collection on every call and keeps the old one only as a source of reusable rows.
        /// </summary>
        private ObservableCollection<OverrideLID> _beOnSystemsData;
        private ObservableCollection<OverrideLID> _p25ConvSystemsData;
        private ObservableCollection<OverrideLID> _p25TrunkSystemsData;
        private ObservableCollection<OverrideLID> _convSystemsData;
        private ObservableCollection<OverrideLID> _edacsSystemsData;
        private ObservableCollection<OverrideLID> _edacsIpSystemsData;
        private ObservableCollection<OverrideLID> _mcpttSystemsData;
        private ObservableCollection<OverrideLID> _individualRSIData;

        private ObservableCollection<string> _applytoall;
        private ObservableCollection<string> _applytoallmdcid;
        private ObservableCollection<string> _beonapplyall;
        private ObservableCollection<string> _applytoalltrunk;
        private ObservableCollection<string> _applytoallconv;
        private ObservableCollection<string> _applytoalledacs;
        private ObservableCollection<string> _applytoalledacsip;
        private ObservableCollection<string> _applytoallrsi;
        private OverrideLID _selectedOverrideLID;
        /// <summary>
        /// Index of every non-RSI override row by system name, across all families. FillSystemsData
        /// looks up rows in a copy of it first, matching by name alone, whatever family the row was
        /// filed under.
        /// </summary>
        private Dictionary<string, OverrideLID> _systemListDictionary;

        // used for gstar xg-25 personalities to store and retrieve the value of gstar on dragger 
        private static string _gStarId = "0";

        /// <summary>
        /// Setting either mode true clears the other. Setting one false leaves the other as it is,
        /// so both may be false, and then neither GSTAR validator applies a range.
        /// </summary>
        private static bool _isStandardGStar = true;
        private static bool _isExtendedGStar = false;
        /// <summary>
        /// Backs GStarHasError and is written only by ValidateGStarId.
        /// </summary>
        private bool _isGStarHasError;
        private string _gStarErrorText;
        /// <summary>
        /// GSTAR ID bounds: 0 to 16383 in standard mode and 0 to 131071 in extended mode. Both
        /// ValidateGStarId and ValidateGstarid use them.
        /// </summary>
        public static int MIN_GSTARID = 0;
        public static int MAX_STDGSTARID = 16383;
        public static int MAX_EXTGSTARID = 131071;
        #endregion

        #region CTOR

        /// <summary>
        /// Starts with every error and status flag false and an empty name index. The row
        /// collections stay null until FillSystemsData runs.
        /// </summary>
        public OverrideViewModel()
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "OverrideViewModel(void)" });
            _inComplete = false;
            //setting all validation flags to false initially
            _boolConvmdcid = false;
            _boolp25mdcid = false;
            _booledacsLID = false;
            _booledacsIpLID = false;
            _boolp25unitid = false;
            _boolp25trnkunitid = false;
            _boolbeonhomeunitid = false;
            _boolindividualRSI = false;
            _validationflag = true;
            // Assigning through the property raises its change notification. _validationflag is
            // held true around this one step.
            IsEnableIndividualRSI = false;
            _validationflag = false;
            _validateInComplete = false;
            _isExpandedLid1 = false;
            _isExpandedLid2 = false;
            _isExpandedLid3 = false;
            _isExpandedLid5 = false;
            _isExpandedLid6 = false;
            _isExpandedLid7 = false;
            _systemListDictionary = new Dictionary<string, OverrideLID>();
            // The GStarHasError setter ignores its value and runs ValidateGStarId against the
            // shared _gStarId, which can set _boolgstarid. The assignment right after clears that
            // flag again, so a new instance starts without a GSTAR error flag.
            GStarHasError = false;
            _boolgstarid = false;

            _beOnHomeUnitIDStatus = false;
            _p25ConvUnitIDStatus = false;
            _p25TrunkUnitIDStatus = false;
            _edacsLIDStatus = false;
            _edacsIpLIDStatus = false;
            _convMDCIDStatus = false;
            _p25ConvMDCIDStatus = false;
            _individualRSIStatus = false;

            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "OverrideViewModel(void)" });
        }

        #endregion
    

        #region Method

        /// <summary>
        /// This function makes override rebuild because if the user updates tots values on override
        /// page and they hit previous, the override has to rebuild to reset the change back to 
        /// what it was on that measurement.
        /// </summary>
        public void ClickBack(OverrideViewModel currentOvrVm)
        {
            // Something is pending when any Accept All field holds text. The MDC ID getters return
            // "0" for an empty field, so for those two the "0" test decides, not the empty test. A
            // typed "0" in an MDC ID field therefore counts as nothing pending.
            if (!string.IsNullOrEmpty(currentOvrVm.P25ConvUnitID) ||
                !string.IsNullOrEmpty(currentOvrVm.BeOnHomeUnitID) ||
                (!string.IsNullOrEmpty(currentOvrVm.P25ConvMDCID) && currentOvrVm.P25ConvMDCID != "0") ||
                !string.IsNullOrEmpty(currentOvrVm.EdacsLID) ||
                !string.IsNullOrEmpty(currentOvrVm.EdacsIpLID) ||
                !string.IsNullOrEmpty(currentOvrVm.P25TrunkUnitID) ||
                (!string.IsNullOrEmpty(currentOvrVm.ConvMDCID) && currentOvrVm.ConvMDCID != "0") ||
                !string.IsNullOrEmpty(currentOvrVm.IndividualRSI))
            {
                
                // Yes applies each pending field to every row and then goes on. No goes on and
                // leaves the fields unapplied. Cancel returns at once, with no snapshot,
                // validation or publishing.
                MessageBoxResult result =
                    RPMMessageBox.Show("Information in an Accept All override field has not been written to systems yet.  Do you want to write the information to the systems before continuing?",
                        MessageBoxButton.YesNoCancel);
                if (result == MessageBoxResult.Yes)
                {
                    // Each apply-to-all copies the shared static field into currentOvrVm's rows
                    // and then clears that field. The P25 conventional unit ID and MDC ID both use
                    // the same rows.
                    if (!string.IsNullOrEmpty(currentOvrVm.P25ConvUnitID))
                    {
                        P25ConvUnitIdApplyToAll(currentOvrVm);
                    }
                    if (!string.IsNullOrEmpty(currentOvrVm.BeOnHomeUnitID))
                    {
                        BeOnHomeUnitIdApplyToAll(currentOvrVm);
                    }
                    if (!string.IsNullOrEmpty(currentOvrVm.P25ConvMDCID) && currentOvrVm.P25ConvMDCID != "0")
                    {
                        P25ConvMDCIDApplyToAll(currentOvrVm);
                    }
                    if (!string.IsNullOrEmpty(currentOvrVm.EdacsLID))
                    {
                        EdacsLIDApplyToAll(currentOvrVm);
                    }
                    if (!string.IsNullOrEmpty(currentOvrVm.EdacsIpLID))
                    {
                        EdacsIpLIDApplyToAll(currentOvrVm);
                    }
                    if (!string.IsNullOrEmpty(currentOvrVm.P25TrunkUnitID))
                    {
                        P25TrunkUnitIdApplyToAll(currentOvrVm);
                    }
                    if (!string.IsNullOrEmpty(currentOvrVm.ConvMDCID) && currentOvrVm.ConvMDCID != "0")
                    {
                        ConvMDCIDApplyToAll(currentOvrVm);
                    }
                    if (!string.IsNullOrEmpty(currentOvrVm.IndividualRSI))
                    {
                        IndivRSIApplyToAll(currentOvrVm);
                    }
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    return;
                }
            }
            //prepopulating the data before navigate to overview page
            _gstaridPrev = _gStarId;
            // Snapshot the octets and, on the line above, the GSTAR ID as the values Cancel will
            // restore.
            _radioIPAddrPrev[0] = _radioIPAddr[0];
            _radioIPAddrPrev[1] = _radioIPAddr[1];
            _radioIPAddrPrev[2] = _radioIPAddr[2];
            _radioIPAddrPrev[3] = _radioIPAddr[3];
            // SetPrevious records each row's current values as the point RestorePrevious returns
            // to when Cancel runs. Families with null or empty collections are skipped.
            if (currentOvrVm.BeOnSystemsData != null && currentOvrVm.BeOnSystemsData.Count > 0)
            {
                foreach (var onoverRcd in currentOvrVm.BeOnSystemsData)
                {
                    onoverRcd.SetPrevious();
                }
            }
            if (currentOvrVm.MCPTTSystemsData != null && currentOvrVm.MCPTTSystemsData.Count > 0)
            {
                foreach (var mcpttoverRcd in currentOvrVm.MCPTTSystemsData)
                {
                    mcpttoverRcd.SetPrevious();
                }
            }
            if (currentOvrVm.EdacsSystemsData != null && currentOvrVm.EdacsSystemsData.Count > 0)
            {
                foreach (var edacsoverRcd in currentOvrVm.EdacsSystemsData)
                {
                    edacsoverRcd.SetPrevious();
                }
            }
            if (currentOvrVm.EdacsIpSystemsData != null && currentOvrVm.EdacsIpSystemsData.Count > 0)
            {
                foreach (var edacsipoverRcd in currentOvrVm.EdacsIpSystemsData)
                {
                    edacsipoverRcd.SetPrevious();
                }
            }
            if (currentOvrVm.P25TrunkSystemsData != null && currentOvrVm.P25TrunkSystemsData.Count > 0)
            {
                foreach (var trunkoverRcd in currentOvrVm.P25TrunkSystemsData)
                {
                    trunkoverRcd.SetPrevious();
                }
            }
            if (currentOvrVm.P25ConvSystemsData != null && currentOvrVm.P25ConvSystemsData.Count > 0)
            {
                foreach (var p25convoverRcd in currentOvrVm.P25ConvSystemsData)
                {
                    p25convoverRcd.SetPrevious();
                }
            }
            if (currentOvrVm.ConvSystemsData != null && currentOvrVm.ConvSystemsData.Count > 0)
            {
                foreach (var convoverRcd in currentOvrVm.ConvSystemsData)
                {
                    convoverRcd.SetPrevious();
                }
            }
            if (currentOvrVm.IndividualRSIData != null && currentOvrVm.IndividualRSIData.Count > 0)
            {
                foreach (var rsioverRcd in currentOvrVm.IndividualRSIData)
                {
                    rsioverRcd.SetPrevious();
                }
            }

            // Run every validator against the current state. Each returns true when it finds an
            // error, and these are the flags InComplete ORs together. A validator that throws ends
            // ClickBack here, before the status flags are recomputed or anything is published.
            _boolbeonhomeunitid = ValidateBeOnHomeUnitID(currentOvrVm);
            _boolConvmdcid = ValidateConvMDCID(currentOvrVm);
            _boolp25mdcid = ValidateP25ConvMDCID(currentOvrVm);
            _booledacsLID = ValidateEdacsLID(currentOvrVm);
            _booledacsIpLID = ValidateEdacsIpLID(currentOvrVm);
            _boolp25unitid = ValidateP25ConvUnitID(currentOvrVm);
            _boolp25trnkunitid = ValidateP25TrunkUnitID(currentOvrVm);
            // ValidateMiscIpAddr re-assigns the octets through the setters, so it also refreshes
            // the octet field errors on this instance.
            _boolipaddr = ValidateMiscIpAddr(currentOvrVm);
            _boolgstarid = ValidateGstarid(currentOvrVm);
            _boolindividualRSI = ValidateMiscRSI(currentOvrVm);

            // Recompute the status flags from the row values now in place, replacing the true
            // values that apply-to-all may have just set.
            SetStatusFlags();
        

            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "ClickBack()", "Clicked Back " + PersonalityName });
            // Publish the personality's override model first and then this view model. Aggregator
            // subscribers receive the two in that order.
            CurrentPersonalityModel.PersonalityEventAggregator.Publish(CurrentPersonalityModel.OverridePersonality);
            CurrentPersonalityModel.PersonalityEventAggregator.Publish(this);
        }

        /// <summary>
        /// Write Personality Click
        /// </summary>
        public void WritePersLevelClick()
        {
            // Only logs and publishes this instance. Unlike ClickBack, it takes no snapshot and
            // runs no validation.
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "WritePersLevelClick()", "Clicked Write Personality from bredcrumb " + PersonalityName });
            CurrentPersonalityModel.PersonalityEventAggregator.Publish(this);
        }

        /// <summary>
        /// Fills the data.
        /// </summary>
        public void FillSystemsData()
        {
            
            // Copy the name index before it is cleared below. The loops can then still find rows
            // from the previous build while the live dictionary is refilled.
            Dictionary<string, OverrideLID> TempSystemListDictionary =
                    new Dictionary<string, OverrideLID>(SystemListDictionary);

            //retain the bacup of the radio operations override systems values
            ObservableCollection<OverrideLID> onoverrideSystemsBackup = _beOnSystemsData;
            // Keep references to the old collections. They are the second place a row is looked
            // up, after the name index, so values entered for a system survive a rebuild.
            ObservableCollection<OverrideLID> mcpttoverrideSystemsBackup = _mcpttSystemsData;
            ObservableCollection<OverrideLID> p25convoverrideSystemsBackup = _p25ConvSystemsData;
            ObservableCollection<OverrideLID> p25trunkoverrideSystemsBackup = _p25TrunkSystemsData;
            ObservableCollection<OverrideLID> convoverrideSystemsBackup = _convSystemsData;
            ObservableCollection<OverrideLID> edacsoverrideSystemsBackup = _edacsSystemsData;
            ObservableCollection<OverrideLID> edacsipoverrideSystemsBackup = _edacsIpSystemsData;
            ObservableCollection<OverrideLID> rsioverrideSystemsBackup = _individualRSIData;
            
            //Create new lid lists
            _beOnSystemsData = new ObservableCollection<OverrideLID>();
            // The new collections are assigned to the fields, not the properties, so no collection
            // property notification is raised here.
            _p25ConvSystemsData = new ObservableCollection<OverrideLID>();
            _p25TrunkSystemsData = new ObservableCollection<OverrideLID>();
            _convSystemsData = new ObservableCollection<OverrideLID>();
            _edacsSystemsData = new ObservableCollection<OverrideLID>();
            _edacsIpSystemsData = new ObservableCollection<OverrideLID>();
            _individualRSIData = new ObservableCollection<OverrideLID>();
            _mcpttSystemsData = new ObservableCollection<OverrideLID>();
            // The dictionary is cleared in place, so its setter notification is not raised. Names
            // are re-added as each family is built. Dictionary.Add throws ArgumentException if a
            // name is added twice, for example when systems of two families share a name.
            SystemListDictionary.Clear();

            #region P25 Conv Systems

            // Each row is reused from the previous index by name, else from the same family's old
            // collection, else created new. The else-if bodies are empty because the assignment
            // inside the condition already fills on.
            var tmpp25ConvSystems = CurrentPersonalityModel.GetSystems<P25ConvSystemModel>();

            if (tmpp25ConvSystems != null &&
                tmpp25ConvSystems.Count > 0)
            {
                foreach (var sys in tmpp25ConvSystems)
                {
                    OverrideLID on;
                    // The index lookup matches on name only, so a row is reused whatever family it
                    // was filed under before.
                    if (TempSystemListDictionary.ContainsKey(sys.Name))
                    {
                        on = TempSystemListDictionary[sys.Name];
                    }
                    else if (null != p25convoverrideSystemsBackup && (on = p25convoverrideSystemsBackup.FirstOrDefault(x => x.SystemName == sys.Name)) != null)
                    {
                       
                    }
                    else
                    {
                        on = new OverrideLID(sys.Name);
                    }
                    // Mark the row's current values as its restore point before it is added to the
                    // collection and the index.
                    on.SetPrevious();
                    _p25ConvSystemsData.Add(on);
                    SystemListDictionary.Add(sys.Name, on);
                }
            }

            #endregion

            #region BeOn Systems

            var tmpeBeOnSystems = CurrentPersonalityModel.GetSystems<BeOnSystemModel>();

            if (tmpeBeOnSystems != null &&
                tmpeBeOnSystems.Count > 0)
            {
                foreach (var onsys in tmpeBeOnSystems)
                {
                    BeOnSystemModel sys = onsys;
                    OverrideLID on;
                    if (TempSystemListDictionary.ContainsKey(sys.Name))
                    {
                        on = TempSystemListDictionary[sys.Name];
                    }
                    else if (onoverrideSystemsBackup != null && (on = onoverrideSystemsBackup.FirstOrDefault(x => x.SystemName == sys.Name)) != null)
                    {

                    }
                    else
                    {
                        on = new OverrideLID(sys.Name);
                    }
                    // Every BeOn row allows a home unit ID. WACN and System ID come from the
                    // system's P25Wan when present. ValidateBeOnHomeUnitID later needs both before
                    // it can accept a non-zero unit ID.
                    on.EnableBeOnHomeUnitID = true;
                    if (sys.P25Wan != null)
                    {
                        on.WACN = sys.P25Wan.WacnHexBase;
                        on.SystemID = sys.P25Wan.SystemIDHexBase;
                    }
                    on.SetPrevious();
                    _beOnSystemsData.Add(on);
                    SystemListDictionary.Add(sys.Name, on);
                }
            }

            #endregion

            #region P25 Trunk Systems

            var tmpeP25TrunkSystems = CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>();

            if (tmpeP25TrunkSystems != null &&
                tmpeP25TrunkSystems.Count > 0)
            {
                // One AACUtility instance serves the whole trunk loop.
                var auUtilityInstanceTO = AACUtility.Instance;
                foreach (var onsys in tmpeP25TrunkSystems)
                {
                    var p25TrunkSystem = onsys;
                    OverrideLID on;
                    if (TempSystemListDictionary.ContainsKey(p25TrunkSystem.Name))
                    {
                        on = TempSystemListDictionary[p25TrunkSystem.Name];
                    }
                    else if (null != p25trunkoverrideSystemsBackup && (on = p25trunkoverrideSystemsBackup.FirstOrDefault(x => x.SystemName == p25TrunkSystem.Name)) != null)
                    {

                    }
                    else
                    {
                        on = new OverrideLID(p25TrunkSystem.Name);
                    }

                    // The WACN is parsed as 32-bit hex and the System ID as 16-bit hex. Text that
                    // is not hex throws FormatException, and a System ID too large for UInt16
                    // throws OverflowException. Either exception leaves FillSystemsData.
                    if (null != p25TrunkSystem.HomeWAN)
                    {
                        var strWacn = p25TrunkSystem.HomeWAN.WacnHexBase;
                        var strSystemId = p25TrunkSystem.HomeWAN.SystemIDHexBase;
                        // The trunk unit ID is enabled only when the system's own home unit ID
                        // passes IsUnitIDValid. When the check fails or there is no HomeWAN, the
                        // row is not disabled here. A reused row keeps its earlier enable state
                        // and WACN; a new row keeps the OverrideLID defaults.
                        if (auUtilityInstanceTO.IsUnitIDValid(
                        Convert.ToUInt32(strWacn, 16),
                        Convert.ToUInt16(strSystemId, 16),
                        Convert.ToUInt32(p25TrunkSystem.HomeIdUnitID)))
                        {
                            on.EnableP25TrunkUnitID = true;
                            on.WACN = p25TrunkSystem.HomeWAN.WacnHexBase;
                            on.SystemID = p25TrunkSystem.HomeWAN.SystemIDHexBase;
                        }
                    }
                    on.SetPrevious();
                    _p25TrunkSystemsData.Add(on);
                    SystemListDictionary.Add(p25TrunkSystem.Name, on);
                }
            }
            #endregion

            #region Convntional Systems

            var tmpeConvSystems = CurrentPersonalityModel.GetSystems<ConvSystemModel>();

            if (tmpeConvSystems != null &&
                tmpeConvSystems.Count > 0)
            {
                foreach (var onsys in tmpeConvSystems)
                {
                    var sys = onsys;
                    OverrideLID on;
                    if (TempSystemListDictionary.ContainsKey(sys.Name))
                    {
                        on = TempSystemListDictionary[sys.Name];
                    }
                    else if (null != convoverrideSystemsBackup && (on = convoverrideSystemsBackup.FirstOrDefault(x => x.SystemName == sys.Name)) != null)
                    {

                    }
                    else
                    {
                        on = new OverrideLID(sys.Name);
                    }
                    on.SetPrevious();
                    _convSystemsData.Add(on);
                    SystemListDictionary.Add(sys.Name, on);
                }
            }
            #endregion

            #region EDACS Systems

            var tmpeEDACSSystems = CurrentPersonalityModel.GetSystems<EDACSSystemModel>();
            if (tmpeEDACSSystems != null &&
                tmpeEDACSSystems.Count > 0)
            {
                foreach (var onsys in tmpeEDACSSystems)
                {
                    var sys = onsys;
                    OverrideLID on;
                    if (TempSystemListDictionary.ContainsKey(sys.Name))
                    {
                        on = TempSystemListDictionary[sys.Name];
                    }
                    else if (null != edacsoverrideSystemsBackup && (on = edacsoverrideSystemsBackup.FirstOrDefault(x => x.SystemName == sys.Name)) != null)
                    {

                    }
                    else
                    {
                        on = new OverrideLID(sys.Name);
                    }
                    on.SetPrevious();
                    _edacsSystemsData.Add(on);
                    SystemListDictionary.Add(sys.Name, on);
                }
            }
            #endregion

            #region EDACS IP Systems

            var tmpeEDACSIPSystems = CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>();
            if (tmpeEDACSIPSystems != null &&
                tmpeEDACSIPSystems.Count > 0)
            {
                foreach (var onsys in tmpeEDACSIPSystems)
                {
                    var sys = onsys;
                    OverrideLID on;
                    if (TempSystemListDictionary.ContainsKey(sys.Name))
                    {
                        on = TempSystemListDictionary[sys.Name];
                    }
                    else if (null != edacsipoverrideSystemsBackup && (on = edacsipoverrideSystemsBackup.FirstOrDefault(x => x.SystemName == sys.Name)) != null)
                    {

                    }
                    else
                    {
                        on = new OverrideLID(sys.Name);
                    }
                    on.SetPrevious();
                    _edacsIpSystemsData.Add(on);
                    SystemListDictionary.Add(sys.Name, on);
                }
            }
            #endregion

            #region MCPTT Systems

            var tmpeMCPTTSystems = CurrentPersonalityModel.GetSystems<MCPTTSystemModel>();

            if (tmpeMCPTTSystems != null &&
                tmpeMCPTTSystems.Count > 0)
            {
                foreach (var onsys in tmpeMCPTTSystems)
                {
                    MCPTTSystemModel sys = onsys;
                    OverrideLID on;
                    if (TempSystemListDictionary.ContainsKey(sys.Name))
                    {
                        on = TempSystemListDictionary[sys.Name];
                    }
                    else if (null != mcpttoverrideSystemsBackup && (on = mcpttoverrideSystemsBackup.FirstOrDefault(x => x.SystemName == sys.Name)) != null)
                    {

                    }
                    else
                    {
                        on = new OverrideLID(sys.Name);
                    }
                    on.SetPrevious();
                    _mcpttSystemsData.Add(on);
                    SystemListDictionary.Add(sys.Name, on);
                }
            }
            #endregion

            #region Individual RSI data

            // Individual RSI rows come from the P25 OTAR options' keystore list, not from systems.
            // They are reused only from the old RSI collection and are not entered in the name
            // index.
            var tmpOTAROptions = CurrentPersonalityModel.CreateOption<P25OTAROptionsModel>(ViewModelEnum.P25OTAROptions);
            // Reset first, so it ends true only if some keystore row built below has OTAR enabled.
            IsEnableIndividualRSI = false;

            if (tmpOTAROptions != null)
            {
                _validationflag = true;
                var keystoreLst = tmpOTAROptions.KeystoreList;

                if (keystoreLst != null && keystoreLst.Count > 0)
                {
                    // XL-type radios get one row per keystore entry. Any other radio gets a row
                    // for the first entry only.
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        foreach (var key in keystoreLst)
                        {
                            var keystore = key as KeystoreEntryModel;
                            var rsiKeystoreName = keystore.Name;
                            OverrideLID outIndRSISys = null;

                            //isFound tells whether the item already exists in the backup list and can be reused.
                            var isFound = false;
                            
                            // Reuse is by keystore name from the old RSI collection, so an RSI
                            // value entered earlier survives a rebuild while the entry keeps its
                            // name.
                            if (null != rsioverrideSystemsBackup && (outIndRSISys = rsioverrideSystemsBackup.FirstOrDefault(x => x.SystemName == rsiKeystoreName)) != null)
                            {
                                isFound = true;
                            }

                            if (!isFound)
                            {
                                outIndRSISys = new OverrideLID(rsiKeystoreName);
                            }
                            // The row's EnableIndividualRSI mirrors the entry's OTAR flag on every
                            // rebuild, so a reused row is switched to match. The RSI increment,
                            // decrement and apply-to-all change enabled rows only.
                            if (keystore.OtarEnabled)
                            {
                                outIndRSISys.EnableIndividualRSI = true;
                                IsEnableIndividualRSI = true;
                            }
                            else
                            {
                                outIndRSISys.EnableIndividualRSI = false;
                            }

                            outIndRSISys.SetPrevious();
                            _individualRSIData.Add(outIndRSISys);

                            isFound = false;
                        }
                    }
                    else
                    {
                        // Only the first keystore entry is considered here, and its OTAR flag
                        // alone decides IsEnableIndividualRSI.
                        var rsiKeystoreName = (keystoreLst[0] as KeystoreEntryModel).Name;
                        OverrideLID outIndRSISys=null;

                        //isFound tells whether the item already exists in the backup list and can be reused.
                        var isFound = false;

                        if(null != rsioverrideSystemsBackup && (outIndRSISys = rsioverrideSystemsBackup.FirstOrDefault(x => x.SystemName == rsiKeystoreName)) != null)
                        {
                            isFound = true;
                        }

                        if (!isFound)
                        {
                            outIndRSISys = new OverrideLID(rsiKeystoreName);
                        }
                        if ((keystoreLst[0] as KeystoreEntryModel).OtarEnabled)
                        {
                            outIndRSISys.EnableIndividualRSI = true;
                            IsEnableIndividualRSI = true;
                        }
                        else
                        {
                            outIndRSISys.EnableIndividualRSI = false;
                        }


                        outIndRSISys.SetPrevious();
                        _individualRSIData.Add(outIndRSISys);
                    }
                }
                _validationflag = false;
            }

            #endregion
            // Snapshot GSTAR and the octets for Cancel, as ClickBack does, then derive the status
            // flags from the rebuilt rows.
            _gstaridPrev = _gStarId;
            _radioIPAddrPrev[0] = _radioIPAddr[0];
            _radioIPAddrPrev[1] = _radioIPAddr[1];
            _radioIPAddrPrev[2] = _radioIPAddr[2];
            _radioIPAddrPrev[3] = _radioIPAddr[3];
            
            SetStatusFlags();
        }

        /// <summary>
        /// Handles all butotn click to increment the values.
        /// </summary>
        public void AllIncrement(OverrideViewModel currentOvrVm)
        {
            // Steps every family by one, in this order. The BeOn, EDACS, EDACS IP and Individual
            // RSI steps catch and log their own exceptions. An exception in the P25 conventional,
            // P25 trunk, conventional or Misc step leaves this method, skipping the steps after it
            // and the log line.
            BeOnIncrement(currentOvrVm);
            P25ConvIncrement(currentOvrVm);
            P25TrunkIncrement(currentOvrVm);
            EdacsIncrement(currentOvrVm);
            EdacsIpIncrement(currentOvrVm);
            ConvIncrement(currentOvrVm);
            IndivRSIIncrement(currentOvrVm);
            MiscIncrementForAll(currentOvrVm);
            
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "AllIncrement()", "Clicked for AllIncrement in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Handles all butotn click to decrement the values.
        /// </summary>
        public void AllDecrement(OverrideViewModel currentOvrVm)
        {
            // The P25 trunk, EDACS, EDACS IP and Individual RSI steps catch their own exceptions.
            // One from the BeOn, P25 conventional, conventional or Misc step ends this method
            // early.
            BeOnDecrement(currentOvrVm);
            P25ConvDecrement(currentOvrVm);
            P25TrunkDecrement(currentOvrVm);
            EdacsDecrement(currentOvrVm);
            EdacsIpDecrement(currentOvrVm);
            ConvDecrement(currentOvrVm);
            IndivRSIDecrement(currentOvrVm);
            MiscDecrementForAll(currentOvrVm);
            
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "AllDecrement()", "Clicked for AllDecrement in Override page for slected " + PersonalityName +
                         " personality." });
        }

        public void BeOnIncrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                // An empty home unit ID counts as 0 and becomes "1". A value at or above
                // CommonFunctionalities.UNIT_ID_MAX is left as it is, so stepping stops at that
                // bound. For example, "41" becomes "42".
                if (currentOvrVm.BeOnSystemsData != null && currentOvrVm.BeOnSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.BeOnSystemsData)
                    {
                        int homeUnitId = 0;
                        if (!string.IsNullOrEmpty(ovrRcd.BeOnHomeUnitID))
                        {
                            // The text goes through Translate.ConvertvaluetolocalCulture before
                            // Convert.ToInt32. Text that still is not an integer throws, and the
                            // catch below logs it. Rows already stepped keep their new values and
                            // the status flag is not set.
                            homeUnitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.BeOnHomeUnitID)));
                            if (homeUnitId >= CommonFunctionalities.UNIT_ID_MAX)
                            {
                                continue;
                            }
                        }
                        ovrRcd.BeOnHomeUnitID = Convert.ToString(homeUnitId + 1);
                    }
                    // Set even when every row was at the cap and nothing changed.
                    BeOnHomeUnitIDStatus = true;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "BeOnIncrement()", "Clicked Increment for BeOn in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        public void BeOnDecrement(OverrideViewModel currentOvrVm)
        {
            // Empty rows stay empty and 0 stays 0, so the value never goes negative. There is no
            // catch here, so non-numeric text throws to the caller.
            if (currentOvrVm.BeOnSystemsData != null && currentOvrVm.BeOnSystemsData.Count > 0)
            {
                foreach (var ovrRcd in currentOvrVm.BeOnSystemsData)
                {
                    if (!string.IsNullOrEmpty(ovrRcd.BeOnHomeUnitID))
                    {
                        var homeUnitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.BeOnHomeUnitID)));
                        if (homeUnitId > 0)
                        {
                            ovrRcd.BeOnHomeUnitID = Convert.ToString(homeUnitId - 1);
                        }
                    }
                }
                BeOnHomeUnitIDStatus = true;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "BeOnDecrement()", "Clicked Decrement for BeOn in Override page for slected " + PersonalityName +
                         " personality." });
        }

        public void P25ConvIncrement(OverrideViewModel currentOvrVm)
        {
            if (currentOvrVm != null && currentOvrVm.P25ConvSystemsData.Count > 0)
            {
                // unitId and mdcIdVal are declared outside the loop, so an empty field takes the
                // previous row's parsed value plus one. For example, rows "5" and "" both end as
                // "6", and an empty first row becomes "1". There is no upper cap;
                // ValidateP25ConvUnitID and ValidateP25ConvMDCID report values past 9999999 or
                // 61439 at ClickBack.
                var unitId = 0;
                uint mdcIdVal = 0;
                foreach (var ovrRcd in currentOvrVm.P25ConvSystemsData)
                {
                    if (!string.IsNullOrEmpty(ovrRcd.UnitID))
                    {
                        unitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.UnitID)));
                    }
                    ovrRcd.UnitID = Convert.ToString(unitId + 1);

                    if (!string.IsNullOrEmpty(ovrRcd.MDCIDDec))
                    {
                        // The MDC ID is stepped in its MDCIDDec form and written back to MDCID as
                        // text from CommonFunctionalities.ConvertIntegerToHex.
                        mdcIdVal = (uint)Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.MDCIDDec)));
                    }
                    ovrRcd.MDCID = CommonFunctionalities.ConvertIntegerToHex((int)mdcIdVal + 1);
                }
                P25ConvUnitIDStatus = true;
                P25ConvMDCIDStatus = true;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25ConvIncrement()", "Clicked Increment for P25 Conventional in Override page for slected " + PersonalityName +
                         " personality." });
        }

        public void P25ConvDecrement(OverrideViewModel currentOvrVm)
        {
            // Unit ID and MDC ID are each lowered only when non-empty and above 0. The MDC ID goes
            // back through ConvertIntegerToHex, as in the increment.
            if (currentOvrVm.P25ConvSystemsData != null && currentOvrVm.P25ConvSystemsData.Count > 0)
            {
                foreach (var ovrRcd in currentOvrVm.P25ConvSystemsData)
                {
                    if (!string.IsNullOrEmpty(ovrRcd.UnitID))
                    {
                        var unitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.UnitID)));
                        if (unitId > 0)
                        {
                            ovrRcd.UnitID = Convert.ToString(unitId - 1);
                        }
                    }
                    if (!string.IsNullOrEmpty(ovrRcd.MDCIDDec))
                    {
                        var mdcIdVal = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.MDCIDDec)));
                        if (mdcIdVal > 0)
                        {
                            ovrRcd.MDCID = CommonFunctionalities.ConvertIntegerToHex(mdcIdVal - 1);
                        }
                    }
                }
                P25ConvUnitIDStatus = true;
                P25ConvMDCIDStatus = true;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25ConvDecrement()", "Clicked Decrement for P25 Conventional in Override page for slected " + PersonalityName +
                         " personality." });
        }

        public void P25TrunkIncrement(OverrideViewModel currentOvrVm)
        {
            if (currentOvrVm.P25TrunkSystemsData != null && currentOvrVm.P25TrunkSystemsData.Count > 0)
            {
                // Same rule as BeOn: empty counts as 0 and values at or above UNIT_ID_MAX are
                // skipped. Unlike P25TrunkUnitIdApplyToAll, this also steps rows whose
                // EnableP25TrunkUnitID is false.
                foreach (var ovrRcd in currentOvrVm.P25TrunkSystemsData)
                {
                    int UnitId = 0;
                    if (!string.IsNullOrEmpty(ovrRcd.P25TrunkUnitID))
                    {
                        UnitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.P25TrunkUnitID)));
                        if (UnitId >= CommonFunctionalities.UNIT_ID_MAX)
                        {
                            continue;
                        }
                    }
                    ovrRcd.P25TrunkUnitID = Convert.ToString(UnitId + 1);
                }

                P25TrunkUnitIDStatus = true;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25TrunkIncrement()", "Clicked Increment for P25 Trunk in Override page for slected " + PersonalityName +
                         " personality." });
        }

        public void P25TrunkDecrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (currentOvrVm.P25TrunkSystemsData != null && currentOvrVm.P25TrunkSystemsData.Count > 0)
                {
                    // Only non-empty values above 0 are lowered. A parse error is logged by the
                    // catch and ends the loop early, leaving the status flag unset.
                    foreach (var ovrRcd in currentOvrVm.P25TrunkSystemsData)
                    {
                        if (!string.IsNullOrEmpty(ovrRcd.P25TrunkUnitID))
                        {
                            var UnitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.P25TrunkUnitID)));
                            if (UnitId > 0)
                            {
                                ovrRcd.P25TrunkUnitID = Convert.ToString(UnitId - 1);
                            }
                        }
                    }

                    P25TrunkUnitIDStatus = true;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25TrunkDecrement()", "Clicked Decrement for P25 Trunk in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }

        }

        public void EdacsIncrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (currentOvrVm.EdacsSystemsData != null && currentOvrVm.EdacsSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.EdacsSystemsData)
                    {
                        // Empty counts as 0. Values at or above 16382, the upper bound of
                        // ValidateEdacsLID and of the EdacsLID setter, are skipped. So 16381
                        // becomes 16382 and then stays there.
                        int LId = 0;
                        if (!string.IsNullOrEmpty(ovrRcd.EdacsLID))
                        {
                            LId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.EdacsLID)));
                            if (LId >= 16382)
                            {
                                continue;
                            }
                        }
                        ovrRcd.EdacsLID = Convert.ToString(LId + 1);
                    }
                    EdacsLIDStatus = true;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "EdacsIncrement()", "Clicked Increment for EDACS in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        public void EdacsDecrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (currentOvrVm.EdacsSystemsData != null && currentOvrVm.EdacsSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.EdacsSystemsData)
                    {
                        // Only non-empty values above 0 are lowered. Unlike the increment, this
                        // method writes no log line.
                        if (!string.IsNullOrEmpty(ovrRcd.EdacsLID))
                        {
                            var LId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.EdacsLID)));
                            if (LId > 0)
                            {
                                ovrRcd.EdacsLID = Convert.ToString(LId - 1);
                            }
                        }
                    }
                    EdacsLIDStatus = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        public void EdacsIpIncrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (currentOvrVm.EdacsIpSystemsData != null && currentOvrVm.EdacsIpSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.EdacsIpSystemsData)
                    {
                        // Same pattern as EdacsIncrement, with the cap at 1048575, the upper bound
                        // of ValidateEdacsIpLID and of the EdacsIpLID setter.
                        int LId = 0;
                        if (!string.IsNullOrEmpty(ovrRcd.EdacsIpLID))
                        {
                            LId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.EdacsIpLID)));
                            if (LId >= 1048575)
                            {
                                continue;
                            }
                        }
                        ovrRcd.EdacsIpLID = Convert.ToString(LId + 1);
                    }
                    EdacsIpLIDStatus = true;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "EdacsIpIncrement()", "Clicked Increment for EDACS in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        public void EdacsIpDecrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (currentOvrVm.EdacsIpSystemsData != null && currentOvrVm.EdacsIpSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.EdacsIpSystemsData)
                    {
                        // Only non-empty values above 0 are lowered. Parse errors are logged by
                        // the catch.
                        if (!string.IsNullOrEmpty(ovrRcd.EdacsIpLID))
                        {
                            var LId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.EdacsIpLID)));
                            if (LId > 0)
                            {
                                ovrRcd.EdacsIpLID = Convert.ToString(LId - 1);
                            }
                        }
                    }
                    EdacsIpLIDStatus = true;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "EdacsIpDecrement", new object[] { "EdacsIpDecrement()", "Clicked Decrement for EDACSIP in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        public void ConvIncrement(OverrideViewModel currentOvrVm)
        {
            if (currentOvrVm.ConvSystemsData != null && currentOvrVm.ConvSystemsData.Count > 0)
            {
                // mdcVal is shared across rows, as in P25ConvIncrement, so an empty MDC ID takes
                // the previous row's value plus one. There is no upper cap; ValidateConvMDCID
                // flags values past 61439 at ClickBack.
                int mdcVal = 0;
                foreach (var ovrRcd in currentOvrVm.ConvSystemsData)
                {
                    if (!string.IsNullOrEmpty(ovrRcd.MDCIDDec))
                    {
                        mdcVal = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.MDCIDDec)));
                    }
                    ovrRcd.MDCID = CommonFunctionalities.ConvertIntegerToHex(mdcVal + 1);
                }
                ConvMDCIDStatus = true;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "ConvIncrement()", "Clicked Decrement for Conventional System in Override page for slected " + PersonalityName +
                         " personality." });

        }

        public void ConvDecrement(OverrideViewModel currentOvrVm)
        {
            if (currentOvrVm.ConvSystemsData != null && currentOvrVm.ConvSystemsData.Count > 0)
            {
                foreach (var ovrRcd in currentOvrVm.ConvSystemsData)
                {
                    // Only non-empty values above 0 are lowered, and the result is written back as
                    // hex text.
                    if (!string.IsNullOrEmpty(ovrRcd.MDCIDDec))
                    {
                        var mdcVal = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.MDCIDDec)));
                        if (mdcVal > 0)
                        {
                            ovrRcd.MDCID = CommonFunctionalities.ConvertIntegerToHex(mdcVal - 1);
                        }
                    }
                }
                ConvMDCIDStatus = true;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "ConvDecrement()", "Clicked Decrement for Conventional System in Override page for slected " + PersonalityName +
                         " personality." });

        }

        public void IndivRSIIncrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (currentOvrVm.IndividualRSIData != null && currentOvrVm.IndividualRSIData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.IndividualRSIData)
                    {
                        // Rows at or above 9999999, the upper bound of ValidateMiscRSI, are
                        // skipped, and an empty enabled row becomes "1". Rows with
                        // EnableIndividualRSI false are parsed but never changed. The status flag
                        // is set whether or not any row changed.
                        int RsiVal = 0;
                        if (!string.IsNullOrEmpty(ovrRcd.IndividualRSIValue))
                        {
                            RsiVal = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.IndividualRSIValue)));
                            if (RsiVal >= 9999999)
                            {
                                continue;
                            }
                        }
                        if (ovrRcd.EnableIndividualRSI)
                        {
                            ovrRcd.IndividualRSIValue = Convert.ToString(RsiVal + 1);
                        }

                    }
                    IndividualRSIStatus = true;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "IndivRSIIncrement()", "Clicked Increment for Individual RSI in Override page for selected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        public void IndivRSIDecrement(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (currentOvrVm.IndividualRSIData != null && currentOvrVm.IndividualRSIData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.IndividualRSIData)
                    {
                        if (!string.IsNullOrEmpty(ovrRcd.IndividualRSIValue))
                        {
                            var RsiVal = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((ovrRcd.IndividualRSIValue)));
                            // Only enabled rows holding a value above 0 are lowered.
                            if (RsiVal > 0 && ovrRcd.EnableIndividualRSI)
                            {
                                ovrRcd.IndividualRSIValue = Convert.ToString(RsiVal - 1);
                            }
                        }

                    }
                    IndividualRSIStatus = true;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "IndivRSIDecrement()", "Clicked Decrement for Individual RSI in Override page for selected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        public void MiscIncrementForAll(OverrideViewModel currentOvrVm)
        {
            if (!string.IsNullOrEmpty(_radioIPAddr[3]))
            {
                int radioIP3 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[3])));
                if (radioIP3 != 0 && radioIP3 < 255)
                {
                    string rad = Convert.ToString((radioIP3 + 1));
                    // Assigning through currentOvrVm's property writes the same static array, runs
                    // ValidateIPAddr3 and announces IPAddrHasErrors.
                    currentOvrVm.IPAddr3 = rad;
                }
                else
                {
                    if (!string.IsNullOrEmpty(_radioIPAddr[2]))
                    {
                        int radioIP2 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[2])));
                        if (radioIP2 != 0 && radioIP2 < 255)
                        {
                            // Octet 3 is zeroed before octet 2 is raised, so each octet the step
                            // passes over is reset.
                            currentOvrVm.IPAddr3 = "0";
                            currentOvrVm.IPAddr2 = Convert.ToString((radioIP2 + 1));
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(_radioIPAddr[1]))
                            {
                                int radioIP1 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[1])));
                                if (radioIP1 != 0 && radioIP1 < 255)
                                {
                                    currentOvrVm.IPAddr3 = "0";
                                    currentOvrVm.IPAddr2 = "0";
                                    currentOvrVm.IPAddr1 = Convert.ToString((radioIP1 + 1));
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(_radioIPAddr[0]))
                                    {
                                        int radioIP0 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[0])));
                                        if (radioIP0 != 0 && radioIP0 < 255)
                                        {
                                            currentOvrVm.IPAddr3 = "0";
                                            currentOvrVm.IPAddr2 = "0";
                                            currentOvrVm.IPAddr1 = "0";
                                            currentOvrVm.IPAddr0 = Convert.ToString((radioIP0 + 1));
                                        }
                                    }
                                    else
                                    {
                                        // Logged only when the first octet's text is empty. When
                                        // it is 0 or 255 or more, nothing changes and nothing
                                        // extra is logged.
                                        Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "MiscIncrementForAll()", "Clicked Increment for Misc in Override page for slected " + PersonalityName +
                                             "personality. And IP Address Reached maximum" });
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // The GSTAR ID is stepped only on radios for which IsGSTARIDVisible is true. There is
            // no upper cap: the GStarID setter revalidates and flags a value past the current
            // mode's maximum, such as 16384 in standard mode.
            if (IsGSTARIDVisible)
            {
                if (!string.IsNullOrEmpty(_gStarId))
                {
                    int gstarid = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_gStarId)));
                    if (gstarid >= 0)
                    {
                        GStarID = Convert.ToString(gstarid + 1);
                    }
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "MiscIncrementForAll()", "Clicked Increment for Misc in Override page for slected " + PersonalityName +
                         " personality." });
        }

        public void MiscDecrementForAll(OverrideViewModel currentOvrVm)
        {
            if (!string.IsNullOrEmpty(_radioIPAddr[3]))
            {
                int radioIP3 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[3])));
                if (radioIP3 > 0)
                {
                    currentOvrVm.IPAddr3 = Convert.ToString((radioIP3 - 1));
                }
                else
                {
                    if (!string.IsNullOrEmpty(_radioIPAddr[2]))
                    {
                        int radioIP2 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[2])));
                        if (radioIP2 > 0)
                        {
                            currentOvrVm.IPAddr2 = Convert.ToString((radioIP2 - 1));
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(_radioIPAddr[1]))
                            {
                                int radioIP1 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[1])));
                                if (radioIP1 > 0)
                                {
                                    currentOvrVm.IPAddr1 = Convert.ToString((radioIP1 - 1));
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(_radioIPAddr[0]))
                                    {
                                        int radioIP0 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_radioIPAddr[0])));
                                        if (radioIP0 > 0)
                                        {
                                            currentOvrVm.IPAddr0 = Convert.ToString((radioIP0 - 1));
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // The GSTAR ID is lowered only above 0, so it never goes negative.
            if (IsGSTARIDVisible)
            {
                if (!string.IsNullOrEmpty(_gStarId))
                {
                    int gstarid = Convert.ToInt32(Translate.ConvertvaluetolocalCulture((_gStarId)));
                    if (gstarid > 0)
                    {
                        GStarID = Convert.ToString(gstarid - 1);
                    }
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "MiscDecrementForAll()", "Clicked Decrement for Misc in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Makes home unit id apply to all.
        /// </summary>
        public void BeOnHomeUnitIdApplyToAll(OverrideViewModel currentOvrVm)
        {
            // Reads the shared static Accept All value. Only null skips the copy; an empty string,
            // such as the one left by an earlier apply, is copied into every row.
            if (_beOnHomeUnitID != null)
            {
                // With no rows in this family, the Accept All field keeps its text and the status
                // is unchanged.
                if (currentOvrVm.BeOnSystemsData != null && currentOvrVm.BeOnSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.BeOnSystemsData)
                    {
                        ovrRcd.BeOnHomeUnitID = _beOnHomeUnitID;
                        // IsEnteredOverride is set on this instance, not on currentOvrVm.
                        IsEnteredOverride = true;
                    }
                    // Clearing through the setter removes the field error and resets
                    // _boolbeonhomeunitid. An empty value leaves the status alone, so it is set
                    // true on the next line.
                    BeOnHomeUnitID = "";
                    BeOnHomeUnitIDStatus = true;
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "BeOnHomeUnitIdApplyToAll()", "Clicked ApplyToAll for BeOn System Home Unit Id in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Makes unit id apply to all.
        /// </summary>
        public void P25ConvUnitIdApplyToAll(OverrideViewModel currentOvrVm)
        {
            // Copies the shared P25 conventional unit ID into each row's UnitID with no range
            // check here. The setter already flagged out-of-range text when it was typed.
            if (_p25ConvUnitID != null)
            {
                if (currentOvrVm.P25ConvSystemsData != null && currentOvrVm.P25ConvSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.P25ConvSystemsData)
                    {
                        ovrRcd.UnitID = _p25ConvUnitID;
                        IsEnteredOverride = true;
                    }
                    P25ConvUnitID = "";
                    P25ConvUnitIDStatus = true;
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25ConvUnitIdApplyToAll()", "Clicked ApplyToAll for P25 Conventional System UnitId in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Makes p25 mdc id apply to all.
        /// </summary>
        public void P25ConvMDCIDApplyToAll(OverrideViewModel currentOvrVm)
        {
            // Copies the hex text, as typed, into each row's MDCID.
            if (_p25ConvMDCID != null)
            {
                if (currentOvrVm.P25ConvSystemsData != null && currentOvrVm.P25ConvSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.P25ConvSystemsData)
                    {
                        ovrRcd.MDCID = _p25ConvMDCID;
                        IsEnteredOverride = true;
                    }
                    // The P25ConvMDCID setter sets P25ConvMDCIDStatus false even for an empty
                    // value, because P25ConvMDCIDDec is never empty. Setting the status true after
                    // the clear keeps the applied state from being reset.
                    P25ConvMDCID = "";
                    P25ConvMDCIDStatus = true;
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25ConvMDCIDApplyToAll()", "Clicked ApplyToAll for P25 Conventional System MDCID in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Makes p25 trunk unit id apply to all.
        /// </summary>
        public void P25TrunkUnitIdApplyToAll(OverrideViewModel currentOvrVm)
        {

            if (_p25TrunkUnitID != null)
            {
                if (currentOvrVm.P25TrunkSystemsData != null && currentOvrVm.P25TrunkSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.P25TrunkSystemsData)
                    {
                        // Only rows that FillSystemsData enabled get the value, namely those whose
                        // home unit ID passed IsUnitIDValid. It is written to both P25TrunkUnitID
                        // and UnitID, and IsEnteredOverride is set only if at least one row is
                        // enabled.
                        if (ovrRcd.EnableP25TrunkUnitID)
                        {
                            ovrRcd.P25TrunkUnitID = _p25TrunkUnitID;
                            ovrRcd.UnitID = _p25TrunkUnitID;
                            IsEnteredOverride = true;
                        }
                    }
                    P25TrunkUnitID = "";
                    P25TrunkUnitIDStatus = true;
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25TrunkUnitIdApplyToAll()", "Clicked ApplyToAll for P25 Trunk System UnitId in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Makes conv mdc id apply to all.
        /// </summary>
        public void ConvMDCIDApplyToAll(OverrideViewModel currentOvrVm)
        {
            if (_convMDCID != null)
            {
                if (currentOvrVm.ConvSystemsData != null && currentOvrVm.ConvSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.ConvSystemsData)
                    {
                        // Copies the hex text, as typed, into each conventional row's MDCID.
                        ovrRcd.MDCID = _convMDCID;
                        IsEnteredOverride = true;
                    }
                    // The ConvMDCID setter resets ConvMDCIDStatus on every assignment, so the
                    // status is set true only after the field is cleared.
                    ConvMDCID = "";
                    ConvMDCIDStatus = true;
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "ConvMDCIDApplyToAll()", "Clicked ApplyToAll for Conventional System MDCID in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Makes edacs lid apply to all.
        /// </summary>
        public void EdacsLIDApplyToAll(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (_edacsLID != null)
                {
                    if (currentOvrVm.EdacsSystemsData != null && currentOvrVm.EdacsSystemsData.Count > 0)
                    {
                        foreach (var ovrRcd in currentOvrVm.EdacsSystemsData)
                        {
                            // Writes both EdacsLID and UnitID. EdacsLIDClear later clears only
                            // EdacsLID.
                            ovrRcd.EdacsLID = _edacsLID;
                            ovrRcd.UnitID = _edacsLID;
                            IsEnteredOverride = true;
                        }
                        EdacsLID = "";
                        EdacsLIDStatus = true;
                    }
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "EdacsLIDApplyToAll()", "Clicked ApplyToAll for Edacs System LID in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Makes edacs ip lid apply to all.
        /// </summary>
        public void EdacsIpLIDApplyToAll(OverrideViewModel currentOvrVm)
        {
            try
            {
                if (_edacsIpLID != null)
                {
                    if (currentOvrVm.EdacsIpSystemsData != null && currentOvrVm.EdacsIpSystemsData.Count > 0)
                    {
                        foreach (var ovrRcd in currentOvrVm.EdacsIpSystemsData)
                        {
                            // Writes both EdacsIpLID and UnitID. EdacsIpLIDClear later clears only
                            // EdacsIpLID.
                            ovrRcd.EdacsIpLID = _edacsIpLID;
                            ovrRcd.UnitID = _edacsIpLID;
                            IsEnteredOverride = true;
                        }
                        EdacsIpLID = "";
                        EdacsIpLIDStatus = true;
                    }
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "EdacsIpLIDApplyToAll()", "Clicked ApplyToAll for EdacsIp System LID in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Makes individual rsi apply to all.
        /// </summary>
        public void IndivRSIApplyToAll(OverrideViewModel currentOvrVm)
        {
            if (_individualRSI != null)
            {
                if (currentOvrVm.IndividualRSIData != null && currentOvrVm.IndividualRSIData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.IndividualRSIData)
                    {
                        // Only OTAR-enabled rows get the RSI; disabled rows keep their value.
                        if (ovrRcd.EnableIndividualRSI)
                        {
                            ovrRcd.IndividualRSIValue = _individualRSI;
                            IsEnteredOverride = true;
                        }
                    }
                    IndividualRSI = "";
                    IndividualRSIStatus = true;
                }
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "IndivRSIApplyToAll()", "Clicked ApplyToAll for Individual RSI in Override page for selected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Clear the home unit id control in the override page.
        /// </summary>
        public void BeOnClear(OverrideViewModel currentOvrVm)
        {
            try
            { 
                // Clears the Accept All field first, then every row's value. The catch logs and
                // rethrows, so a failure still reaches the caller.
                currentOvrVm.BeOnHomeUnitID = "";
                if (currentOvrVm.BeOnSystemsData != null && currentOvrVm.BeOnSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.BeOnSystemsData)
                    {
                        ovrRcd.BeOnHomeUnitID = "";
                        // Resets IsEnteredOverride for the whole page, not just for BeOn, whenever
                        // this family has at least one row.
                        IsEnteredOverride = false;
                    }
                    BeOnHomeUnitIDStatus = false;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "BeOnClear()", "Clicked Clear for BeOn System in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel",
                    new object[] { "BeOnClear()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Clear the P25 Conv control in the override page.
        /// </summary>
        public void P25ConvClear(OverrideViewModel currentOvrVm)
        {
            currentOvrVm.P25ConvUnitID = "";
            currentOvrVm.P25ConvMDCID = "";
            if (currentOvrVm.P25ConvSystemsData != null && currentOvrVm.P25ConvSystemsData.Count > 0)
            {
                foreach (var ovrRcd in currentOvrVm.P25ConvSystemsData)
                {
                    ovrRcd.UnitID = "";
                    // Unit IDs are cleared to empty but MDC IDs to "0", the value the MDC ID
                    // getters also report for empty. SetStatusFlags treats both as unset.
                    ovrRcd.MDCID = "0";
                    IsEnteredOverride = false;
                }
                P25ConvUnitIDStatus = false;
                P25ConvMDCIDStatus = false;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25ConvClear()", "Clicked Clear for P25 Conventional System in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Clear the P25 Trunk control in the override page.
        /// </summary>
        public void P25TrunkClear(OverrideViewModel currentOvrVm)
        {
            currentOvrVm.P25TrunkUnitID = "";
            if (currentOvrVm.P25TrunkSystemsData != null && currentOvrVm.P25TrunkSystemsData.Count > 0)
            {
                foreach (var ovrRcd in currentOvrVm.P25TrunkSystemsData)
                {
                    // Only P25TrunkUnitID is cleared. The UnitID copy that apply-to-all wrote is
                    // left as it is.
                    ovrRcd.P25TrunkUnitID = "";
                    IsEnteredOverride = false;
                }
                P25TrunkUnitIDStatus = false;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "P25TrunkClear()", "Clicked Clear for P25 Trunk System in Override page for slected " + PersonalityName +
                         " personality." });
        }
        /// <summary>
        /// Clear the Edacs control in the override page.
        /// </summary>
        public void EdacsLIDClear(OverrideViewModel currentOvrVm)
        {
            currentOvrVm.EdacsLID = "";
            if (currentOvrVm.EdacsSystemsData != null && currentOvrVm.EdacsSystemsData.Count > 0)
            {
                foreach (var ovrRcd in currentOvrVm.EdacsSystemsData)
                {
                    // Only EdacsLID is cleared. The UnitID copy that apply-to-all wrote is left as
                    // it is.
                    ovrRcd.EdacsLID = "";
                    IsEnteredOverride = false;
                }
                EdacsLIDStatus = false;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "EdacsLIDClear()", "Clicked Clear for Edacs System in Override page for slected " + PersonalityName +
                         " personality." });
        }
        /// <summary>
        /// Clear the EdacsIp control in the override page.
        /// </summary>
        public void EdacsIpLIDClear(OverrideViewModel currentOvrVm)
        {
            try
            {
                // Exceptions here are logged and not rethrown.
                currentOvrVm.EdacsIpLID = "";
                if (currentOvrVm.EdacsIpSystemsData != null && currentOvrVm.EdacsIpSystemsData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.EdacsIpSystemsData)
                    {
                        ovrRcd.EdacsIpLID = "";
                        IsEnteredOverride = false;
                    }
                    EdacsIpLIDStatus = false;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "EdacsIpLIDClear()", "Clicked Clear for EdacsIp System in Override page for slected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Log(RPM2_Utilities.RPMLogType.Error, GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Clear the Conv control in the override page.
        /// </summary>
        public void ConvClear(OverrideViewModel currentOvrVm)
        {
            currentOvrVm.ConvMDCID = "";
            if (currentOvrVm.ConvSystemsData != null && currentOvrVm.ConvSystemsData.Count > 0)
            {
                foreach (var ovrRcd in currentOvrVm.ConvSystemsData)
                {
                    // MDC IDs go back to "0", which SetStatusFlags counts as unset.
                    ovrRcd.MDCID = "0";
                    IsEnteredOverride = false;
                }
                ConvMDCIDStatus = false;
            }
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "ConvClear()", "Clicked Clear for Conventional System in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Clear the individual RSI control in the override page.
        /// </summary>
        public void IndivRSIClear(OverrideViewModel currentOvrVm)
        {
            try
            {
                currentOvrVm.IndividualRSI = "";
                if (currentOvrVm.IndividualRSIData != null && currentOvrVm.IndividualRSIData.Count > 0)
                {
                    foreach (var ovrRcd in currentOvrVm.IndividualRSIData)
                    {
                        // Every row is cleared, whether its EnableIndividualRSI is set or not.
                        ovrRcd.IndividualRSIValue = "";
                        IsEnteredOverride = false;
                    }
                    IndividualRSIStatus = false;
                }
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "IndivRSIClear()", "Clicked Clear for Individual RSI in Override page for selected " + PersonalityName +
                             " personality." });
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel",
                    new object[] { "IndivRSIClear()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Clear the Misc controls in the override page.
        /// </summary>
        public void MiscClear(OverrideViewModel currentOvrVm)
        {
            // Each octet goes through its setter, so octet field errors are cleared and
            // IPAddrHasErrors is announced.
            currentOvrVm.IPAddr0 = "0";
            currentOvrVm.IPAddr1 = "0";
            currentOvrVm.IPAddr2 = "0";
            currentOvrVm.IPAddr3 = "0";
            // _gStarId is set directly, so no validation runs yet. The IsStandardGStar assignment
            // below then clears extended mode and runs ValidateGStarId against "0", removing any
            // GSTAR error. Switching mode before this reset would validate the old ID instead.
            _gStarId = "0";
            RaisePropertyChanged("GStarID");
            currentOvrVm.IsStandardGStar = true;
            currentOvrVm.IsEnteredOverride = false;
            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel", new object[] { "MiscClear()", "Clicked Clear for Misc in Override page for slected " + PersonalityName +
                         " personality." });
        }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        public void ClickCancel(OverrideViewModel currentOvrVm)
        {
            // Restores the snapshot, then publishes the view model the handler was given.
            Cancel(currentOvrVm);
            CurrentPersonalityModel.PersonalityEventAggregator.Publish(currentOvrVm);
        }

        public void Cancel(OverrideViewModel currentOvrVm)
        {
            OverrideViewModel _currentOvrVM = currentOvrVm;
            // Writes the octet snapshot back through the setters, so each octet is revalidated.
            // The Accept All fields are not restored.
            currentOvrVm.IPAddr0 = _radioIPAddrPrev[0];
            currentOvrVm.IPAddr1 = _radioIPAddrPrev[1];
            currentOvrVm.IPAddr2 = _radioIPAddrPrev[2];
            currentOvrVm.IPAddr3 = _radioIPAddrPrev[3];
            // The GSTAR ID is put back into the field directly, so no validation or GStarID
            // notification runs here.
            _gStarId = _gstaridPrev;
            // RestorePrevious returns each row to the values recorded by the last SetPrevious call
            // from ClickBack or FillSystemsData.
            if (currentOvrVm.BeOnSystemsData != null && currentOvrVm.BeOnSystemsData.Count > 0)
            {
                foreach (var onoverRcd in currentOvrVm.BeOnSystemsData)
                {
                    onoverRcd.RestorePrevious();
                }
            }
            if (_currentOvrVM.MCPTTSystemsData != null && _currentOvrVM.MCPTTSystemsData.Count > 0)
            {
                foreach (var mcpttoverRcd in _currentOvrVM.MCPTTSystemsData)
                {
                    mcpttoverRcd.RestorePrevious();
                }
            }
            if (_currentOvrVM.EdacsSystemsData != null && _currentOvrVM.EdacsSystemsData.Count > 0)
            {
                foreach (var edacsoverRcd in _currentOvrVM.EdacsSystemsData)
                {
                    edacsoverRcd.RestorePrevious();
                }
            }
            if (_currentOvrVM.EdacsIpSystemsData != null && _currentOvrVM.EdacsIpSystemsData.Count > 0)
            {
                foreach (var edacsipoverRcd in _currentOvrVM.EdacsIpSystemsData)
                {
                    edacsipoverRcd.RestorePrevious();
                }
            }
            if (_currentOvrVM.P25TrunkSystemsData != null && _currentOvrVM.P25TrunkSystemsData.Count > 0)
            {
                foreach (var trunkoverRcd in _currentOvrVM.P25TrunkSystemsData)
                {
                    trunkoverRcd.RestorePrevious();
                }
            }
            if (_currentOvrVM.P25ConvSystemsData != null && _currentOvrVM.P25ConvSystemsData.Count > 0)
            {
                foreach (var p25convoverRcd in _currentOvrVM.P25ConvSystemsData)
                {
                    p25convoverRcd.RestorePrevious();
                }
            }
            if (_currentOvrVM.ConvSystemsData != null && _currentOvrVM.ConvSystemsData.Count > 0)
            {
                foreach (var convoverRcd in _currentOvrVM.ConvSystemsData)
                {
                    convoverRcd.RestorePrevious();
                }
            }
            if (_currentOvrVM.IndividualRSIData != null && _currentOvrVM.IndividualRSIData.Count > 0)
            {
                foreach (var rsioverRcd in _currentOvrVM.IndividualRSIData)
                {
                    rsioverRcd.RestorePrevious();
                }
            }

            // SetStatusFlags reads this instance's own collections.
            SetStatusFlags();

            Logger.Info(RPM2_Utilities.Logger.ScreenType.Normal, "OverrideViewModel",
                new object[] { "Cancel()", "Clicked Cancel then retain previous values for Override page for slected " + PersonalityName + " personality." });
        }

        

        /// <summary>
        /// Validates the be on home unit ID.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateBeOnHomeUnitID(OverrideViewModel over)
        {
            try
            {
                // Returns true for the first row found invalid. False means every row passed or
                // had nothing to check.
                var validationFlag = false;

                AACUtility auUtilityInstance = AACUtility.Instance;
                //first validation need check which value of Unit ID and WACN/SystemID is wrong
                if (over != null && over.BeOnSystemsData != null && over.BeOnSystemsData.Count > 0)
                {
                    foreach (var on in over.BeOnSystemsData)
                    {
                        // Empty and "0" home unit IDs are skipped, so a cleared row never fails.
                        if (!string.IsNullOrEmpty(on.BeOnHomeUnitID) &&
                            on.BeOnHomeUnitID != "0")
                        {
                            // A non-zero unit ID needs both WACN and System ID; either one missing
                            // counts as an error.
                            if (!string.IsNullOrEmpty(on.WACN) && !string.IsNullOrEmpty(on.SystemID))
                            {
                                // WACN and System ID are parsed as hex. The unit ID is read as a
                                // double and cast to uint, which drops any fraction. Parse
                                // failures throw and are rethrown by the catch below.
                                if (!auUtilityInstance.IsUnitIDValid(
                                    Convert.ToUInt32(on.WACN, 16),
                                    Convert.ToUInt16(on.SystemID, 16),
                                    (uint)Convert.ToDouble(on.BeOnHomeUnitID)))
                                {
                                    Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel",
                                        new object[] { "ValidateBeOnHomeUnitID()",
                                        String.Format(
                                            "IsUnitIDValid() Failed for override values: WACN = {0}, SysID {1}," +
                                            " Unit ID {2}",
                                            on.WACN, on.SystemID,
                                            on.BeOnHomeUnitID) });
                                    validationFlag = true;
                                    break;
                                }
                                // The range check runs only after IsUnitIDValid passes. The bound
                                // here is 0 to 16777211.
                                if (!bRule.ValidateRange(on.BeOnHomeUnitID, 0, 16777211))
                                {
                                    Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel",
                                        new object[] { "ValidateBeOnHomeUnitID()", String.Format("ValidateRange() Failed for override value: BeOn Unit ID {0}", on.BeOnHomeUnitID) });
                                    validationFlag = true;
                                    break;
                                }
                            }
                            else
                            {
                                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateBeOnHomeUnitID()", "NULL String found for WACN, SystemID or BeOnHomeUnitID -- unable to validate!" });
                                validationFlag = true;
                                break;
                            }
                        }
                    }
                }
                return validationFlag;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and rethrown, which ends ClickBack before anything is
                // published.
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateBeOnHomeUnitID()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Validates the conv MDC ID.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateConvMDCID(OverrideViewModel over)
        {
            try
            {
                // Checks each row's MDCIDDec against 0 to 61439 and returns true at the first row
                // outside that range. Rows with an empty MDCIDDec are skipped, and no log is
                // written for a failing row.
                var validationFlag = false;

                if (over != null && over.ConvSystemsData != null && over.ConvSystemsData.Count > 0)
                {
                    foreach (var ov in over.ConvSystemsData)
                    {
                        if (!string.IsNullOrEmpty(ov.MDCIDDec))
                        {
                            if (!bRule.ValidateRange(ov.MDCIDDec, 0, 61439))
                            {
                                validationFlag = true;
                                break;
                            }
                        }
                    }
                }
                return validationFlag;
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateConvMDCID()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Validates the P25 conv MDC ID.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateP25ConvMDCID(OverrideViewModel over)
        {
            try
            {
                // Same rule as ValidateConvMDCID, applied to the P25 conventional rows.
                var validationFlag = false;

                if (over != null && over.P25ConvSystemsData != null && over.P25ConvSystemsData.Count > 0)
                {
                    foreach (var ov in over.P25ConvSystemsData)
                    {
                        if (!string.IsNullOrEmpty(ov.MDCIDDec))
                        {
                            if (!bRule.ValidateRange(ov.MDCIDDec, 0, 61439))
                            {
                                validationFlag = true;
                                break;
                            }
                        }
                    }
                }
                return validationFlag;
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateP25ConvMDCID()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Validates the p25 conv unit ID.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateP25ConvUnitID(OverrideViewModel over)
        {
            try
            {
                // Range 0 to 9999999, the same bound the P25ConvUnitID setter uses for the Accept
                // All field.
                var validationFlag = false;

                if (over != null && over.P25ConvSystemsData != null && over.P25ConvSystemsData.Count > 0)
                {
                    foreach (var ov in over.P25ConvSystemsData)
                    {
                        if (!string.IsNullOrEmpty(ov.UnitID))
                        {
                            if (!bRule.ValidateRange(ov.UnitID, 0, 9999999))

                            {
                                validationFlag = true;
                                break;
                            }
                        }
                    }
                }
                return validationFlag;
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateP25ConvUnitID()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Validates the edacs LID.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateEdacsLID(OverrideViewModel over)
        {
            try
            {
                // Range 0 to 16382, which is where EdacsIncrement stops.
                var validationFlag = false;

                if (over != null && over.EdacsSystemsData != null && over.EdacsSystemsData.Count > 0)
                {
                    foreach (var ov in over.EdacsSystemsData)
                    {
                        if (!string.IsNullOrEmpty(ov.EdacsLID))
                        {
                            if (!bRule.ValidateRange(ov.EdacsLID, 0, 16382))
                            {
                                validationFlag = true;
                                break;
                            }
                        }
                    }
                }
                return validationFlag;
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateConvMDCID()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Validates the edacs IP LID.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateEdacsIpLID(OverrideViewModel over)
        {
            try
            {
                // Range 0 to 1048575, which is where EdacsIpIncrement stops.
                var validationFlag = false;

                if (over != null && over.EdacsIpSystemsData != null && over.EdacsIpSystemsData.Count > 0)
                {
                    foreach (var ov in over.EdacsIpSystemsData)
                    {
                        if (!string.IsNullOrEmpty(ov.EdacsIpLID))
                        {
                            if (!bRule.ValidateRange(ov.EdacsIpLID, 0, 1048575))
                            {
                                validationFlag = true;
                                break;
                            }
                        }
                    }
                }
                return validationFlag;
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateEdacsIpLID()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Validates the p25 trunk unit ID.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateP25TrunkUnitID(OverrideViewModel over)
        {
            try
            {
                // Same checks as ValidateBeOnHomeUnitID, on trunk rows. Empty and "0" are skipped;
                // other rows need WACN and System ID, must pass IsUnitIDValid and must fall in 0
                // to 16777211. A row lacking WACN or System ID fails as soon as it holds a
                // non-zero unit ID.
                var validationFlag = false;

                AACUtility auUtilityInstance = AACUtility.Instance;
                //first validation need check which value of Unit ID and WACN/SystemID is wrong
                if (over != null && over.P25TrunkSystemsData != null && over.P25TrunkSystemsData.Count > 0)
                {
                    foreach (var trunk in over.P25TrunkSystemsData)
                    {
                        if (!string.IsNullOrEmpty(trunk.P25TrunkUnitID) && trunk.P25TrunkUnitID != "0")
                        {
                            var isWACN = !string.IsNullOrEmpty(trunk.WACN);
                            var isSystemId = !string.IsNullOrEmpty(trunk.SystemID);
                            if (isWACN && isSystemId)
                            {
                                if (!auUtilityInstance.IsUnitIDValid(
                                    Convert.ToUInt32(trunk.WACN, 16),
                                    Convert.ToUInt16(trunk.SystemID, 16),
                                    (uint)Convert.ToDouble(trunk.P25TrunkUnitID)))
                                {
                                    Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel",
                                        new object[] { "ValidateP25TrunkUnitID()",
                                        String.Format(
                                            "IsUnitIDValid() Failed for override values: WACN = {0}, SysID {1}," +
                                            " Unit ID {2}",
                                            trunk.WACN, trunk.SystemID,
                                            trunk.P25TrunkUnitID) });
                                    validationFlag = true;
                                    break;
                                }
                                if (!bRule.ValidateRange(trunk.P25TrunkUnitID, 0, 16777211))
                                {
                                    Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel",
                                        new object[] { "ValidateP25TrunkUnitID()", String.Format("ValidateRange() Failed for override value: BeOn Unit ID {0}", trunk.P25TrunkUnitID) });
                                    validationFlag = true;
                                    break;
                                }
                            }
                            else
                            {
                                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateP25TrunkUnitID()", "NULL String found for WACN, SystemID or P25TrunkUnitID -- unable to validate!" });
                                validationFlag = true;
                                break;
                            }
                        }
                    }
                }
                return validationFlag;
            }
            catch (Exception ex)
            {
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", new object[] { "ValidateP25TrunkUnitID()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Validates the Individual RSI.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateMiscRSI(OverrideViewModel over)
        {
            // Returns true when an enabled row, or the Accept All field when there are no rows,
            // holds an RSI outside 0..9999999.
            Exception exTO = null;
            var rsiValue = 0;
            var rsiValvalidationFlag = false;
            try
            {

                if (over != null && over.IndividualRSIData != null && over.IndividualRSIData.Count > 0)
                {
                    foreach (var rsiOvrRcd in over.IndividualRSIData)
                    {
                        if (!string.IsNullOrEmpty(rsiOvrRcd.IndividualRSIValue) && rsiOvrRcd.EnableIndividualRSI)
                        {
                            // Convert.ToInt32 parses here without the local-culture step used by
                            // the increment code. Text that is not an integer throws, and the
                            // catch logs and rethrows.
                            rsiValue = Convert.ToInt32(rsiOvrRcd.IndividualRSIValue);
                            if ((rsiValue < 0) || (rsiValue > 9999999))
                            {
                                rsiValvalidationFlag = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when there are no RSI rows.
                    if (!string.IsNullOrEmpty(_individualRSI))
                    {
                        rsiValue = Convert.ToInt32(_individualRSI);

                        if ((rsiValue < 0) || (rsiValue > 9999999))
                        {
                            rsiValvalidationFlag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exTO = ex;
                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel",
                               new object[] { "ValidateIndividualRSI()", exTO.Message, exTO.StackTrace });
                throw;
            }

            return rsiValvalidationFlag;
        }

        /// <summary>
        /// Validates the misc ip addr.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateMiscIpAddr(OverrideViewModel over)
        {
            
            //Validate the value to pass validateip0 called because validate ip0 called in the setter function of ipaddr0
            _validationflag = true;
            // Because _radioIPAddr is static, over.IPAddr0 and IPAddr0 read the same slot. The
            // assignment stores the value again, with empty becoming "0", and runs the setter's
            // validation on this instance.
            IPAddr0 = over.IPAddr0;
                       
            //Validate the value to pass validateip1 called because validate ip1 called in the setter function of ipaddr1
            IPAddr1 = over.IPAddr1;
            
            //Validate the value to pass validateip2 called because validate ip2 called  in the setter function of ipaddr2
            IPAddr2 = over.IPAddr2;
                     
            //Validate the value to pass validateip3 called because validate ip3 called in the setter function of ipaddr3
            IPAddr3 = over.IPAddr3;

            _validationflag = false;
            // The getter also sets _boolipaddr. It checks every octet with int.TryParse on any
            // radio type, unlike the ValidateIPAddr methods.
            return IPAddrHasErrors;
        }

        /// <summary>
        /// Validates the gstarid.
        /// </summary>
        /// <param name="over">The over.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateGstarid(OverrideViewModel over)
        {
            Exception exTO = null;
            double gstarid;
            bool gstaridvalerr = false;
            try
            {
                gstaridvalerr = false;
                // _gStarId is static and GStarID returns it, so this stores the shared value back
                // into itself.
                _gStarId = over.GStarID;
                if ((over != null) && (over.GStarID != null))
                {
                    // Only all-numeric text is range-checked; non-numeric text is not reported
                    // here.
                    if (bRule.ValidateOnlyNumerics(over.GStarID))
                    {

                        gstarid = Convert.ToDouble(Translate.ConvertvaluetolocalCulture((over.GStarID)));
                        // Standard mode allows 0 to 16383 and extended mode allows 0 to 131071. So
                        // 20000 fails in standard mode and passes in extended mode, and with
                        // neither mode set no range applies.
                        if (over.IsStandardGStar && (gstarid < MIN_GSTARID || gstarid > MAX_STDGSTARID))
                        {
                            
                            gstaridvalerr = true;
                        }
                        if (over.IsExtendedGStar && (gstarid < MIN_GSTARID || gstarid > MAX_EXTGSTARID))
                        {
                           
                            gstaridvalerr = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exTO = ex;
                object[] logArgs =
					{
						"ValidateGStarID()",
						(exTO).Message,
						(exTO).StackTrace
					};

                Logger.Error(RPM2_Utilities.Logger.ScreenType.Error, "OverrideViewModel", logArgs);
                // Logged and rethrown to ClickBack.
                throw;
            }
            return gstaridvalerr;
        }

        #endregion
    }
}
