namespace RPM2_ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Yaml.Serialization;
    using AACComponent;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;
    using RPM2_Model;

    /// <summary>
    /// This screen overrides the LID
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(OverrideLIDAndSaveAsViewModel))]
    public partial class OverrideLIDAndSaveAsViewModel : ErrorModelBase
    {
        #region DLL Management
        /// <summary>
        /// hLib instance to Dll
        /// </summary>
        public System.IntPtr m_hLibAACProxy;
        #endregion

        #region  private Members
        /// <summary> 
        /// _locktolicenselist
        /// </summary> 
        public ObservableCollection<string> _locktolicenselist;
        /// <summary>
        /// to show message box result
        /// </summary> 
        private MessageBoxResult _result;
        /// <summary>
        /// type of Click
        /// </summary>
        private OverRideScreen _typeOfClick;
        /// <summary>
        /// personality Name
        /// </summary>
        private string _personalityName;
        /// <summary>
        /// _p25ConvUnitID
        /// </summary> 
        private string _p25ConvUnitID;
        /// <summary>
        /// _p25TrunkUnitID
        /// </summary> 
        private string _p25TrunkUnitID;
        /// <summary>
        /// _edacsLID
        /// </summary> 
        private string _edacsLID;
        /// <summary>
        /// _edacsIpLID
        /// </summary>
        private string _edacsIpLID;
        /// <summary>
        /// _p25ConvMDCID
        /// </summary>
        private string _p25ConvMDCID;
        /// <summary>
        /// _beOnHomeUnitID
        /// </summary>
        private string _beOnHomeUnitID;
        /// <summary>
        /// _convMDCID
        /// </summary> 
        private string _convMDCID;
        /// <summary>
        /// General options of the personality
        /// </summary>       
        private GeneralOptionsModel generalOpt;

        /// <summary>
        /// _radioIPAddr
        /// </summary> 
        private string[] _radioIPAddr;
        
        /// <summary>
        /// _individualRSI
        /// </summary> 
        private string _individualRSI;
        private bool _isEnableIndividualRSI = false;
        #region  Override length is 1 by default

        /// <summary>
        /// _beOnHomeUnitIDStatus
        /// </summary> 
        private bool _beOnHomeUnitIDStatus;
        /// <summary>
        /// _p25ConvUnitIDStatus
        /// </summary> 
        private bool _p25ConvUnitIDStatus;
        /// <summary>
        /// _p25TrunkUnitIDStatus
        /// </summary> 
        private bool _p25TrunkUnitIDStatus;
        /// <summary>
        /// _edacsLIDStatus
        /// </summary> 
        private bool _edacsLIDStatus;
        /// <summary>
        /// _edacsIpLIDStatus
        /// </summary>
        private bool _edacsIpLIDStatus;
        /// <summary>
        /// _convMDCIDStatus
        /// </summary> 
        private bool _convMDCIDStatus;
        /// <summary>
        /// _p25ConvMDCIDStatus
        /// </summary> 
        private bool _p25ConvMDCIDStatus;
        /// <summary>
        /// Individual RSI override status 
        /// </summary> 
        private bool _individualRSIStatus;

        #endregion

        /// <summary>
        /// The system's Be-On systems data list
        /// </summary>
        private ObservableCollection<OverrideLID> _beOnSystemsData;
        /// <summary>
        /// The system's P25ConvData systems data list
        /// </summary>
        private ObservableCollection<OverrideLID> _p25ConvSystemsData;
        /// <summary>
        /// The system's P25 Trunk systems data list
        /// </summary>
        private ObservableCollection<OverrideLID> _p25TrunkSystemsData;
        /// <summary>
        /// The system's Conv systems data list
        /// </summary>
        private ObservableCollection<OverrideLID> _convSystemsData;
        /// <summary>
        /// The system's Edacs systems data list
        /// </summary>
        private ObservableCollection<OverrideLID> _edacsSystemsData;
        /// <summary>
        /// The system's EdacsIp systems data list
        /// </summary>
        private ObservableCollection<OverrideLID> _edacsIpSystemsData;

        /// <summary>
        /// The data collection of the Individual RSI field
        /// </summary>
        private ObservableCollection<OverrideLID> _individualRSIData;

        /// <summary> This variable is to hold the selected conventional edacs in the data grid Override Lid window/>. </summary>
        private OverrideLID _selectedOverrideLID;
        /// <summary> This variable is to hold the campare button visibility </summary>
        private bool _isPersonalityNotLocked = false;
        /// <summary>
        /// AAC Management
        /// Gets IAacLicenseManager interface 
        /// </summary>
        private IAacLicenseManager _licenseManager;
        /// <summary>
        /// Gets the license list
        /// </summary>
        private ObservableCollection<IAacLicense> _licensesList;
        #region GSTAR VALIDATION

        /// <summary>
        /// The GSTAR value
        /// </summary>
        private string _gStarId;
        /// <summary>
        /// The standard GSTAR flag
        /// </summary>
        private bool _isStandardGStar = false;
        /// <summary>
        /// The extended GSTAR flag
        /// </summary>
        private bool _isExtendedGStar = false;
        /// <summary>
        /// The GSTAR has error flag
        /// </summary>
        private bool _isGStarHasError;
        /// <summary>
        /// To set the GSTAR error text when value is given out of range
        /// </summary>
        private string _gStarErrorText;
        /// <summary>
        /// The current personality model
        /// </summary>
        private PersonalityModel _currentpersonalitymodel;
        #endregion

        /// <summary>
        /// Initial value of the IP address fields
        /// </summary>
        private static int _iPAddrVal = 0;

        #endregion
        #region Interface
        /// <summary>
        /// Parametrised Constructor of this class
        /// </summary>
        ///<param name="click">Save as or Override lid type </param>
        /// <param name="cur">The Personality model reference</param> 
        /// <exception cref="ModelException">No errors for this operation</exception>
        public OverrideLIDAndSaveAsViewModel(OverRideScreen click, PersonalityModel cur)
        {
            // Exceptions here are logged rather than rethrown, so a failure leaves the screen
            // built but partly set up.
            try
            {
                _currentpersonalitymodel = cur;
                this._typeOfClick = click;
                this.DisplayName = Translate.Translate("OverrideOptions").ToString();
                this._radioIPAddr = new string[4];
                this._radioIPAddr[0] = _iPAddrVal.ToString();
                this._radioIPAddr[1] = _iPAddrVal.ToString();
                this._radioIPAddr[2] = _iPAddrVal.ToString();
                this._radioIPAddr[3] = _iPAddrVal.ToString();
                // The GSTAR mode is set before the ID, so the ID's validation below checks against
                // the standard range of 0 to 16383.
                this.IsStandardGStar = true;
                this.GStarHasError = false;
                this.GStarID = "0";
                // This manager instance is used as the source of the licence list; the event
                // subscriptions below go to separately created managers.
                this._licenseManager = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager();
                generalOpt = _currentpersonalitymodel.CreateOption<GeneralOptionsModel>(ViewModelEnum.GeneralViewModel);

                // When the personality comes from the personality comparison path, no licence
                // events are subscribed, so the licence list is built only once, here.
                if (!PersonalityDistributor.IsFromPersComp)
                {
                    System.EventHandler licenseManagerLicensesChanged = new System.EventHandler(this.licenseManager_LicensesChanged);
                    var instance = Jalvelin.AAC.AacClientComponent.Instance;
                    Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().LicensesChanged += licenseManagerLicensesChanged;

                    // Both the licences-changed and the P25-networks-changed events go to the same
                    // handler, which rebuilds the licence list.
                    System.EventHandler licenseManagerP25NetworksChanged = new System.EventHandler(this.licenseManager_LicensesChanged);
                    var anotherInstance = Jalvelin.AAC.AacClientComponent.Instance;
                    Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().P25NetworksChanged += licenseManagerP25NetworksChanged;
                }
                LockToLicense();
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Exception, this.GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }
        }

        /// <summary>
        /// Overloaded Constructor of this class
        /// </summary>
        ///<param name="click">Save as or Override lid type </param>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public OverrideLIDAndSaveAsViewModel(OverRideScreen click)
        {
            // This overload sets neither the personality model nor the general options, so members
            // that read them must not be used on an instance built this way.
            try
            {
                this._typeOfClick = click;
                this.DisplayName = Translate.Translate("OverrideOptions").ToString();
                this._radioIPAddr = new string[4];
                this._radioIPAddr[0] = _iPAddrVal.ToString();
                this._radioIPAddr[1] = _iPAddrVal.ToString();
                this._radioIPAddr[2] = _iPAddrVal.ToString();
                this._radioIPAddr[3] = _iPAddrVal.ToString();
                this.IsStandardGStar = true;
                this.GStarHasError = false;
                this.GStarID = "0";
                this._licenseManager = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager();

                if (!PersonalityDistributor.IsFromPersComp)
                {
                    System.EventHandler licenseManagerLicensesChanged = new System.EventHandler(this.licenseManager_LicensesChanged);
                    var instance = Jalvelin.AAC.AacClientComponent.Instance;
                    Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().LicensesChanged += licenseManagerLicensesChanged;

                    System.EventHandler licenseManagerP25NetworksChanged = new System.EventHandler(this.licenseManager_LicensesChanged);
                    var anotherInstance = Jalvelin.AAC.AacClientComponent.Instance;
                    Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().P25NetworksChanged += licenseManagerP25NetworksChanged;
                }

                LockToLicense();
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Exception, this.GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }
        }

        /// <summary>
        /// Method responsible for performing activating operations.
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// OK_YES Button on Override lid window
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public bool CloseCheck()
        {
            // The result is true to close and false to stay; only Cancel keeps the window open.
            bool stat = true;
            // An MDC ID of "0" counts as empty, because the MDC getters return "0" for an unset
            // value and the clear methods write "0".
            if ((!string.IsNullOrEmpty(_p25ConvUnitID)) || (!string.IsNullOrEmpty(_beOnHomeUnitID))
                || ((!string.IsNullOrEmpty(_p25ConvMDCID)) && (_p25ConvMDCID != "0")) || (!string.IsNullOrEmpty(_edacsLID))
                || (!string.IsNullOrEmpty(_edacsIpLID)) || (!string.IsNullOrEmpty(P25TrunkUnitID))
                || ((!string.IsNullOrEmpty(_convMDCID)) && (_convMDCID != "0")) || (!string.IsNullOrEmpty(_individualRSI)))
            {
                MessageBoxResult YesNoResult = RPMMessageBox.Show("Information in an Accept All override field has not been written to systems yet.  Do you want to write the information to the systems before continuing?", MessageBoxButton.YesNoCancel);
                // Yes pushes each pending field to its systems before closing. No closes without
                // writing them.
                if (YesNoResult == MessageBoxResult.Yes)
                {
                    if (!string.IsNullOrEmpty(_p25ConvUnitID))
                    {
                        this.P25ConvUnitIdApplyToAll();
                    }

                    if (!string.IsNullOrEmpty(_beOnHomeUnitID))
                    {
                        this.BeOnHomeUnitIdApplyToAll();
                    }

                    if (!string.IsNullOrEmpty(_p25ConvMDCID) && (_p25ConvMDCID != "0"))
                    {
                        this.P25ConvMDCIDApplyToAll();
                    }

                    if (!string.IsNullOrEmpty(_edacsLID))
                    {
                        this.EdacsLIDApplyToAll();
                    }

                    if (!string.IsNullOrEmpty(_edacsIpLID))
                    {
                        this.EdacsIpLIDApplyToAll();
                    }

                    if (!string.IsNullOrEmpty(_p25TrunkUnitID))
                    {
                        this.P25TrunkUnitIdApplyToAll();
                    }

                    if (!string.IsNullOrEmpty(_convMDCID) && (_convMDCID != "0"))
                    {
                        this.ConvMDCIDApplyToAll();
                    }

                    if (!string.IsNullOrEmpty(_individualRSI))
                    {
                        this.IndivRSIApplyToAll();
                    }
                }
                else
                {
                    // Only Cancel returns false. No leaves the result true, so the window closes
                    // and the typed values are dropped.
                    stat = (YesNoResult != MessageBoxResult.Cancel) ? stat : false;
                }
            }

            return stat;
        }

        /// <summary>
        /// Fills the systems data.
        /// </summary>
        public void FillSystemsData()
        {
            // New, empty collections are created first, so the clear calls below only reset the
            // header fields and status flags, not stale rows.
            this._beOnSystemsData = new ObservableCollection<OverrideLID>();
            this._p25ConvSystemsData = new ObservableCollection<OverrideLID>();
            this._p25TrunkSystemsData = new ObservableCollection<OverrideLID>();
            this._convSystemsData = new ObservableCollection<OverrideLID>();
            this._edacsSystemsData = new ObservableCollection<OverrideLID>();
            this._edacsIpSystemsData = new ObservableCollection<OverrideLID>();
            this._individualRSIData = new ObservableCollection<OverrideLID>();

            this.P25ConvClear();
            this.BeOnClear();
            this.P25TrunkClear();
            this.EdacsLIDClear();
            this.EdacsIpLIDClear();
            this.ConvClear();
            this.IndivRSIClear();
            this.MiscClear();

            List<P25ConvSystemModel> p25ConvSystems = _currentpersonalitymodel.GetSystems<P25ConvSystemModel>();
            if (p25ConvSystems != null)
            {
                if (p25ConvSystems.Count > 0)
                {
                    foreach (var system in p25ConvSystems)
                    {
                        P25ConvSystemModel p25Con = system;

                        string systemName = p25Con.Name;
                        this._p25ConvSystemsData.Add(new OverrideLID(systemName));
                    }
                }
            }

            List<P25TrunkSystemModel> p25TrunkSystems = _currentpersonalitymodel.GetSystems<P25TrunkSystemModel>();
            if (p25TrunkSystems != null)
            {
                if (p25TrunkSystems.Count > 0)
                {
                    // Only trunk systems whose home WAN passes the unit ID check are editable.
                    // Other rows are listed but stay disabled for increment, decrement and
                    // apply-to-all.
                    bool valid = false;
                    AACUtility aacUtility = AACUtility.Instance;

                    foreach (var system in p25TrunkSystems)
                    {
                        P25TrunkSystemModel p25Trunk = system;
                        OverrideLID listItem = new OverrideLID(p25Trunk.Name);

                        if (p25Trunk.HomeWAN != null)
                        {
                            string wacn = p25Trunk.HomeWAN.WacnHexBase;
                            string sysid = p25Trunk.HomeWAN.SystemIDHexBase;

                            // WACN and system ID are parsed as hex strings; the home unit ID is
                            // parsed as decimal. A malformed value throws here and leaves the rest
                            // of the collections unfilled.
                            valid = aacUtility.IsUnitIDValid(Convert.ToUInt32(wacn, 16), Convert.ToUInt16(sysid, 16), Convert.ToUInt32(p25Trunk.HomeIdUnitID));

                            if (valid)
                            {
                                listItem.EnableP25TrunkUnitID = true;
                                listItem.WACN = p25Trunk.HomeWAN.WacnHexBase;
                                listItem.SystemID = p25Trunk.HomeWAN.SystemIDHexBase;
                            }
                        }

                        this._p25TrunkSystemsData.Add(listItem);
                    }
                }
            }

            List<BeOnSystemModel> beOnSystems = _currentpersonalitymodel.GetSystems<BeOnSystemModel>();
            if (beOnSystems != null)
            {
                if (beOnSystems.Count > 0)
                {
                    foreach (var system in beOnSystems)
                    {
                        BeOnSystemModel beOnSys = system;
                        OverrideLID listItem = new OverrideLID(beOnSys.Name);
                        // Be-On rows are always editable, even without a P25 WAN. Without one,
                        // WACN and system ID stay empty, which selects the plain +1 and -1 path in
                        // increment and decrement.
                        listItem.EnableBeOnHomeUnitID = true;

                        if (beOnSys.P25Wan != null)
                        {
                            listItem.WACN = beOnSys.P25Wan.WacnHexBase;
                            listItem.SystemID = beOnSys.P25Wan.SystemIDHexBase;
                        }

                        this._beOnSystemsData.Add(listItem);
                    }
                }
            }

            List<ConvSystemModel> convSystems = _currentpersonalitymodel.GetSystems<ConvSystemModel>();
            if (convSystems != null)
            {
                if (convSystems.Count > 0)
                {
                    foreach (var system in convSystems)
                    {
                        ConvSystemModel conSys = system;

                        string systemName = conSys.Name;
                        this._convSystemsData.Add(new OverrideLID(systemName));
                    }
                }
            }

            List<EDACSSystemModel> edacsSystems = _currentpersonalitymodel.GetSystems<EDACSSystemModel>();
            if (edacsSystems != null)
            {
                if (edacsSystems.Count > 0)
                {
                    foreach (var system in edacsSystems)
                    {
                        EDACSSystemModel edacsSys = system;

                        this._edacsSystemsData.Add(new OverrideLID(edacsSys.Name));
                    }
                }
            }

            List<EDACSIPSystemModel> edacsIpSystems = _currentpersonalitymodel.GetSystems<EDACSIPSystemModel>();
            if (edacsIpSystems != null)
            {
                if (edacsIpSystems.Count > 0)
                {
                    foreach (var system in edacsIpSystems)
                    {
                        EDACSIPSystemModel edacsIpSys = system;

                        this._edacsIpSystemsData.Add(new OverrideLID(edacsIpSys.Name));
                    }
                }
            }

            P25OTAROptionsModel otarOption = _currentpersonalitymodel.GetOption<P25OTAROptionsModel>(ViewModelEnum.P25OtarViewModel);

            // This is reset before the scan so it ends true only if at least one keystore entry
            // has OTAR enabled.
            this.IsEnableIndividualRSI = false;
            if (otarOption != null)
            {
                ObservableCollection<ChildDataElementModel> models = otarOption.KeystoreList;

                if (models != null && models.Count > 0)
                {
                    // XL radios get one RSI row per keystore entry. Other radios get a single row,
                    // from the first entry only.
                    if (CommonFunctionalities.IsXLType(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        foreach (object model in models)
                        {
                            OverrideLID summary = new OverrideLID((model as KeystoreEntryModel).Name);

                            if ((model as KeystoreEntryModel).OtarEnabled)
                            {
                                summary.EnableIndividualRSI = true;
                                this.IsEnableIndividualRSI = true;
                            }
                            else
                            {
                                summary.EnableIndividualRSI = false;
                            }

                            this._individualRSIData.Add(summary);
                        }
                    }
                    else
                    {
                        var modelTemp = new OverrideLID((models[0] as KeystoreEntryModel).Name);

                        if ((models[0] as KeystoreEntryModel).OtarEnabled)
                        {
                            this.IsEnableIndividualRSI = true;
                            modelTemp.EnableIndividualRSI = true;
                        }

                        this._individualRSIData.Add(modelTemp);
                    }
                }
            }
        }

        /// <summary>
        /// All Increment function
        /// </summary>               
        public void AllIncrement()
        {
            // The IP address and GSTAR step first, then each system type in turn. An exception
            // rethrown by one step stops the steps after it.
            this.MiscIncrementForAll();
            this.P25ConvIncrement();
            this.P25TrunkIncrement();
            this.ConvIncrement();
            this.BeOnIncrement();
            this.EdacsIncrement();
            this.EdacsIpIncrement();
            this.IndivRSIIncrement();
        }

        /// <summary>
        /// All Decrement functin
        /// </summary>
        public void AllDecrement()
        {
            this.MiscDecrementForAll();
            this.P25ConvDecrement();
            this.P25TrunkDecrement();
            this.ConvDecrement();
            this.BeOnDecrement();
            this.EdacsDecrement();
            this.EdacsIpDecrement();
            this.IndivRSIDecrement();
        }

        /// <summary>
        /// BeOn Home Decreement function
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void BeOnDecrement()
        {
            try
            {
                //To log method entry
                object[] logParam1 = new object[] { "BeOnDecrement()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam1);
                var p25NetworkList = default(IList<IAacP25Network>);
                if (_beOnSystemsData != null)
                {
                    if (_beOnSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _beOnSystem in _beOnSystemsData)
                        {
                            if (!string.IsNullOrEmpty(_beOnSystem.BeOnHomeUnitID))
                            {
                                // The stored ID is passed through the local culture conversion
                                // before parsing, so grouped digits in the grid text do not break
                                // the conversion.
                                int homeUnit = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_beOnSystem.BeOnHomeUnitID));
                                var p25NetList = new ObservableCollection<AACP25Network>();
                                p25NetworkList = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().GetP25Networks();

                                // if wacn is null for P25 Networks in Trunk systems and 
                                // unit id greater than 1 the decrement with 1 as unit id is no applicable
                                if (string.IsNullOrEmpty(_beOnSystem.WACN) && homeUnit > 1)
                                {
                                    int lHomeUnit = homeUnit;

                                    // validate the UnitId in the given range
                                    if (bRule.ValidateRange(lHomeUnit.ToString(), 1, Convert.ToInt32(0xFFFFFB)))
                                    {
                                        homeUnit -= 1;
                                        _beOnSystem.BeOnHomeUnitID = homeUnit.ToString();

                                        // to log debug message for decrementing the unit id in the bon systems
                                        object[] logParam = new object[] { "BeOnDecrement()", "Decremented unit id with 1 as P25 WAN is not applicable" };
                                        Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);

                                        continue;
                                    }
                                }

                                // With a WACN, the first licensed network whose WACN and system ID
                                // match, or are "*", decides the step. If no network matches or
                                // allows the ID, the value is written back unchanged.
                                foreach (var netObject in p25NetworkList)
                                {
                                    // check if network matches
                                    if (netObject.Network.Wacn == "*" || netObject.Network.Wacn == _beOnSystem.WACN.ToUpper())
                                    {
                                        if (netObject.Network.SystemId == "*" || netObject.Network.SystemId == _beOnSystem.SystemID.ToUpper())
                                        {
                                            if (netObject.IsUnitIdAllowed((uint)homeUnit))
                                            {
                                                // The network's own decrement is used because its
                                                // allowed IDs need not be contiguous.
                                                homeUnit = (homeUnit > 0) ? (int)netObject.DecrementUnitId((uint)homeUnit) : homeUnit;

                                                // to log debug message for decrementing the wacn field for given range in the bon systems unit id
                                                object[] logParam = new object[] { "BeOnDecrement()", "Decremented Unit id with valid range range of the P25 WAN" };
                                                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
                                                break;
                                            }
                                        }
                                    }
                                }

                                _beOnSystem.BeOnHomeUnitID = homeUnit.ToString();
                            }
                        }

                        this.BeOnHomeUnitIDStatus = true;
                    }
                }

                // to log method trace for exiting the method
                var logParam2 = new object[] { "BeOnDecrement()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam2);
            }
            catch (Exception ex)
            {
                // to log error message for decrementing proper value in BeOn systems
                object[] logParam = new object[] { "BeOnDecrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                // Unlike the increment, this failure is rethrown to the caller, so AllDecrement
                // stops here.
                throw;
            }
        }

        /// <summary>
        /// BeOn Home Increment
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void BeOnIncrement()
        {
            try
            {
                //To log method entry
                object[] logParam1 = new object[] { "BeOnIncrement()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam1);
                var p25NetworkList = default(IList<IAacP25Network>);
                if (_beOnSystemsData != null)
                {
                    if (_beOnSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _beOnSystem in _beOnSystemsData)
                        {
                            // An empty row starts at 0. For a matching network, 0 is replaced by
                            // that network's minimum unit ID instead of being incremented.
                            int homeUnit = 0;

                            // if empty string then consider there must be some minimum unit id

                            if (!string.IsNullOrEmpty(_beOnSystem.BeOnHomeUnitID))
                            {
                                // To add comma to the converted UnitID in local machine
                                homeUnit = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_beOnSystem.BeOnHomeUnitID));
                            }
                               
                            var p25NetList = new ObservableCollection<AACP25Network>();
                            p25NetworkList = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().GetP25Networks();

                            // if wacn is null for P25 Networks in Trunk systems and 
                            // unit id is below the maximum the increment with 1 as unit id is no applicable
                            if (string.IsNullOrEmpty(_beOnSystem.WACN) && homeUnit < 0xFFFFFB)
                            {
                                int lHomeUnit = homeUnit;

                                // validate the UnitId in the given range
                                if (bRule.ValidateRange(lHomeUnit.ToString(), 0, Convert.ToInt32(0xFFFFFB)))
                                {
                                    homeUnit += 1;
                                    _beOnSystem.BeOnHomeUnitID = homeUnit.ToString();

                                    // to log debug message for incrementing the unit id in the bon systems
                                    object[] logParam = new object[] { "BeOnIncrement()", "Incremented unit id with 1 as P25 WAN is not applicable" };
                                    Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);

                                    continue;
                                }
                            }

                            foreach (var netObject in p25NetworkList)
                            {
                                // check if network matches
                                if (netObject.Network.Wacn == "*" || netObject.Network.Wacn == _beOnSystem.WACN.ToUpper())
                                {
                                    if (netObject.Network.SystemId == "*" || netObject.Network.SystemId == _beOnSystem.SystemID.ToUpper())
                                    {
                                        // A row with no value yet is seeded with the network's
                                        // minimum unit ID. For example, an empty row with a
                                        // minimum of 100 becomes 100, not 1.
                                        if (homeUnit == 0 && _beOnSystem.EnableBeOnHomeUnitID)
                                        {
                                            homeUnit = (int)netObject.MinimumUnitID;

                                            object[] logParam = new object[] { "BeOnIncrement()", "Given valid minimum Unit id range of the P25 WAN as no value is given" };
                                            Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
                                            break;
                                        }
                                        else if (netObject.IsUnitIdAllowed((uint)homeUnit))
                                        {
                                            homeUnit = (int)netObject.IncrementUnitId((uint)homeUnit);

                                            // to log debug message for incrementing the wacn field for given range in the bon systems unit id
                                            object[] logParam = new object[] { "BeOnIncrement()", "Incremented Unit id with valid range range of the P25 WAN" };
                                            Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
                                            break;
                                        }
                                    }
                                }
                            }

                            _beOnSystem.BeOnHomeUnitID = homeUnit.ToString();
                        }

                        this.BeOnHomeUnitIDStatus = true;
                    }
                }

                // to log method trace for exiting the method
                var logParam2 = new object[] { "BeOnIncrement()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam2);
            }
            catch (Exception ex)
            {
                // Failures are logged but not rethrown, so AllIncrement goes on with the next
                // system type.
                RPMShellViewModel.Log(RPMLogType.Exception, this.GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }
        }

        /// <summary>
        /// Conventional Increment
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25ConvIncrement()
        {            
            try
            {
                if (_p25ConvSystemsData != null)
                {
                    if (_p25ConvSystemsData.Count > 0)
                    {
                        // These counters live outside the loop, so an empty row takes the previous
                        // row's value plus one. For example, rows "5" and "" become "6" and "7".
                        // The first empty row becomes 1.
                        int unitId = 0;
                        uint mdcId = 0;
                        foreach (OverrideLID _p25ConvSys in _p25ConvSystemsData)
                        {
                            if (!string.IsNullOrEmpty(_p25ConvSys.UnitID))
                            {
                                // To add comma to the converted UnitID in local machine
                                unitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_p25ConvSys.UnitID));
                            }

                            _p25ConvSys.UnitID = Convert.ToString(unitId + 1);
                            
                            if (!string.IsNullOrEmpty(_p25ConvSys.MDCIDDec))
                            {
                                // To add comma to the converted MDCIDDec in local machine
                                mdcId = (uint)Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_p25ConvSys.MDCIDDec));
                            }

                            _p25ConvSys.MDCID = CommonFunctionalities.ConvertIntegerToHex((int)mdcId + 1);
                        }

                        this.P25ConvUnitIDStatus = true;
                        this.P25ConvMDCIDStatus = true;
                    }
                }
            }
            catch(Exception ex)
            {
                // to log error message for incrementing proper value in conventional systems
                object[] logParam = new object[] { "P25ConvIncrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }            
        }

        /// <summary>
        /// Conventional Decrement
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25ConvDecrement()
        {       
            try
            {
                if (_p25ConvSystemsData != null)
                {
                    if (_p25ConvSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _p25ConvSys in this._p25ConvSystemsData)
                        {
                            int mdcId;
                            if (!string.IsNullOrEmpty(_p25ConvSys.UnitID))
                            {
                                // To add comma to the converted UnitID in local machine
                                var unitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_p25ConvSys.UnitID));
                                // Unit IDs never drop below 1, and MDC IDs never drop below 0.
                                // Empty rows are left empty.
                                if (unitId > 1)
                                {
                                    _p25ConvSys.UnitID = Convert.ToString(unitId - 1);
                                }
                            }

                            if (!string.IsNullOrEmpty(_p25ConvSys.MDCIDDec))
                            {
                                // To add comma to the converted MDCIDDec in local machine
                                mdcId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_p25ConvSys.MDCIDDec));
                                if (mdcId > 0)
                                {
                                    _p25ConvSys.MDCID = CommonFunctionalities.ConvertIntegerToHex(mdcId - 1);
                                }
                            }
                        }

                        this.P25ConvUnitIDStatus = true;
                        this.P25ConvMDCIDStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // to log error message for decrementing proper value in conventional systems
                object[] logParam = new object[] { "P25ConvDecrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }            
        }

        /// <summary>
        /// P25Trunk Increement
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25TrunkIncrement()
        {
            try
            {
                //To log method entry
                object[] logParam1 = new object[] { "P25TrunkIncrement()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam1);
                var p25NetworkList = default(IList<IAacP25Network>);
                if (_p25TrunkSystemsData != null)
                {
                    if (_p25TrunkSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _p25Trunk in _p25TrunkSystemsData)
                        {
                            int unitId = 0;

                            // Rows disabled in FillSystemsData are skipped entirely, and their
                            // UnitID is not rewritten.
                            if (_p25Trunk.EnableP25TrunkUnitID)
                            {
                                if (!string.IsNullOrEmpty(_p25Trunk.UnitID))
                                {
                                    // To add comma to the converted UnitID in local machine
                                    unitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_p25Trunk.UnitID));
                                }

                                var p25NetList = new ObservableCollection<AACP25Network>();
                                p25NetworkList = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().GetP25Networks();

                                // if wacn is null for P25 Networks in Trunk systems and 
                                // unit id is below the maximum the increment with 1 as unit id is no applicable
                                if (string.IsNullOrEmpty(_p25Trunk.WACN) && unitId < 0xFFFFFB)
                                {
                                    int lunit = Convert.ToInt32(unitId);

                                    // validate the UnitId in the given range
                                    if (bRule.ValidateRange(lunit.ToString(), 0, Convert.ToInt32(0xFFFFFB)))
                                    {
                                        unitId += 1;
                                        _p25Trunk.UnitID = unitId.ToString();

                                        // to log debug message for incrementing the unit id in the trunk systems
                                        object[] logParam = new object[] { "P25TrunkIncrement()", "Incremented unit id with 1 as P25 WAN is not applicable" };
                                        Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);

                                        continue;
                                    }
                                }

                                foreach (var netObject in p25NetworkList)
                                {
                                    // check if network matches
                                    if (netObject.Network.Wacn == "*" || netObject.Network.WacnValue.ToString() == _p25Trunk.WACN.ToUpper())
                                    {
                                        if (netObject.Network.SystemId == "*" || netObject.Network.SystemIdValue.ToString() == _p25Trunk.SystemID.ToUpper())
                                        {
                                            // An empty enabled row is seeded with the matching
                                            // network's minimum unit ID rather than stepped.
                                            if (_p25Trunk.EnableP25TrunkUnitID && unitId == 0)
                                            {
                                                unitId = (int)netObject.MinimumUnitID;

                                                object[] logParam = new object[] { "P25TrunkIncrement()", "Given valid minimum Unit id range of the P25 WAN as no value is given" };
                                                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
                                                break;
                                            }
                                            else if (netObject.IsUnitIdAllowed((uint)unitId))
                                            {
                                                // Increments the unit id for the passed value
                                                unitId = (int)netObject.IncrementUnitId((uint)unitId);

                                                // to log debug message for incrementing the wacn field for given range in the trunk systems unit id
                                                object[] logParam = new object[] { "P25TrunkIncrement()", "Incremented Unit id with valid range range of the P25 WAN" };
                                                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
                                                break;
                                            }
                                        }
                                    }
                                }

                                _p25Trunk.UnitID = unitId.ToString();
                            }
                        }

                        this.P25TrunkUnitIDStatus = true;
                    }
                }

                // to log method trace for exiting the method
                var logParam2 = new object[] { "P25TrunkIncrement()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam2);
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Exception, this.GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }
        }

        /// <summary>
        /// P25Trunk Decreement
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25TrunkDecrement()
        {
            try
            {
                //To log method entry
                object[] logParam1 = new object[] { "P25TrunkDecrement()" };
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam1);
                var p25NetworkList = default(IList<IAacP25Network>);
                if (_p25TrunkSystemsData != null)
                {
                    if (_p25TrunkSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _p25Trunk in _p25TrunkSystemsData)
                        {                            
                            // Only enabled rows that already hold a value are decremented. Empty
                            // rows stay empty.
                            if (_p25Trunk.EnableP25TrunkUnitID && !string.IsNullOrEmpty(_p25Trunk.UnitID))
                            {
                                int unitId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_p25Trunk.UnitID));
                                var p25NetList = new ObservableCollection<AACP25Network>();
                                p25NetworkList = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().GetP25Networks();

                                // if wacn is null for P25 Networks in Trunk systems and 
                                // unit id greater than 1 the decrement with 1 as unit id is no applicable
                                if (string.IsNullOrEmpty(_p25Trunk.WACN) && unitId > 1)
                                {
                                    int lunit = Convert.ToInt32(unitId);

                                    // validate the UnitId in the given range
                                    if (bRule.ValidateRange(lunit.ToString(), 1, Convert.ToInt32(0xFFFFFB)))
                                    {
                                        unitId -= 1;
                                        _p25Trunk.UnitID = unitId.ToString();

                                        // to log debug message for decrementing the unit id in the trunk systems
                                        object[] logParam = new object[] { "P25TrunkDecrement()", "Decremented unit id with 1 as P25 WAN is not applicable" };
                                        Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);

                                        continue;
                                    }
                                }

                                foreach (var netObject in p25NetworkList)
                                {
                                    // check if network matches
                                    if (netObject.Network.Wacn == "*" || netObject.Network.WacnValue.ToString() == _p25Trunk.WACN.ToUpper())
                                    {
                                        if (netObject.Network.SystemId == "*" || netObject.Network.SystemIdValue.ToString() == _p25Trunk.SystemID.ToUpper())
                                        {
                                            if (netObject.IsUnitIdAllowed((uint)unitId))
                                            {
                                                // Decrements the unit id for the passed value
                                                unitId = (unitId > 0) ? (int)netObject.DecrementUnitId((uint)unitId) : unitId;

                                                // to log debug message for decrementing the wacn field for given range in the trunk systems unit id
                                                object[] logParam = new object[] { "P25TrunkDecrement()", "Decremented Unit id with valid range range of the P25 WAN" };
                                                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
                                                break;
                                            }
                                        }
                                    }
                                }

                                _p25Trunk.UnitID = unitId.ToString();
                            }
                        }

                        this.P25TrunkUnitIDStatus = true;
                    }
                }

                // to log method trace for exiting the method
                var logParam2 = new object[] { "P25TrunkDecrement()" };
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam2);
            }
            catch (Exception ex)
            {
                // to log error message for decrementing proper value in trunk systems
                object[] logParam = new object[] { "P25TrunkDecrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }            
        }

        /// <summary>
        /// Edacs Increment
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsIncrement()
        {
            try
            {
                if (_edacsSystemsData != null)
                {
                    if (_edacsSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _edacsSys in _edacsSystemsData)
                        {
                            int edacsIncremented = 0;
                            if (!string.IsNullOrEmpty(_edacsSys.EdacsLID))
                            {
                                // To add comma to the converted edacsLID in local machine
                                edacsIncremented = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_edacsSys.EdacsLID));
                                // 16382 is the upper bound of the EDACS LID range checked in the
                                // EdacsLID setter (1 to 16382). Rows at that bound are skipped
                                // rather than raised.
                                if (edacsIncremented >= 16382)
                                {
                                    continue;
                                }
                            }

                            // An empty row becomes "1", the lowest valid LID.
                            _edacsSys.EdacsLID = Convert.ToString(edacsIncremented + 1);
                        }

                        this.EdacsLIDStatus = true;
                    }
                }

                object[] logParam = new object[] { "EdacsIncrement()", "Clicked Increment for EDACS in Override page for slected " + PersonalityName + " personality."};
                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Exception, this.GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Edacs Decrement
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsDecrement()
        {
            try
            {
                if (_edacsSystemsData != null)
                {
                    if (_edacsSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _edacsSys in _edacsSystemsData)
                        {
                            int edacsIncremented = 0;
                            if (!string.IsNullOrEmpty(_edacsSys.EdacsLID))
                            {
                                // To add comma to the converted edacsLID in local machine
                                edacsIncremented = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_edacsSys.EdacsLID));
                                // Decrement stops at 0 here, although the header field's valid
                                // range starts at 1.
                                if (edacsIncremented > 0)
                                {
                                    _edacsSys.EdacsLID = Convert.ToString(edacsIncremented - 1);
                                }
                            }
                        }

                        this.EdacsLIDStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Exception, this.GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// EdacsIp Increement function
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsIpIncrement()
        {
            try
            {
                if (_edacsIpSystemsData != null)
                {
                    if (_edacsIpSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _edacsIpSys in _edacsIpSystemsData)
                        {
                            int edacsIpIncremented = 0;
                            if (!string.IsNullOrEmpty(_edacsIpSys.EdacsIpLID))
                            {
                                // To add comma to the converted edacsIpLID in local machine
                                edacsIpIncremented = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_edacsIpSys.EdacsIpLID));
                                // 0xFFFFF is 1048575, the upper bound of the EDACS IP LID range
                                // used by the EdacsIpLID setter.
                                if (edacsIpIncremented >= 0xFFFFF)
                                {
                                    continue;
                                }
                            }

                            _edacsIpSys.EdacsIpLID = Convert.ToString(edacsIpIncremented + 1);
                        }

                        this.EdacsIpLIDStatus = true;
                    }
                }

                object[] logParam = new object[] { "EdacsIpIncrement()", "Clicked Increment for EDACS in Override page for slected " + PersonalityName + " personality." };
                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Exception, this.GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// EdacsIp Decrement
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsIpDecrement()
        {
            try
            {
                if (_edacsIpSystemsData != null)
                {
                    if (_edacsIpSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _edacsIpSys in _edacsIpSystemsData)
                        {
                            if (!string.IsNullOrEmpty(_edacsIpSys.EdacsIpLID))
                            {
                                // To add comma to the converted edacsIpLID in local machine
                                var edacsIpDecremented = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_edacsIpSys.EdacsIpLID));
                                if (edacsIpDecremented > 0)
                                {
                                    _edacsIpSys.EdacsIpLID = Convert.ToString(edacsIpDecremented - 1);
                                }
                            }
                        }

                        this.EdacsIpLIDStatus = true;
                    }
                }

                object[] logParam = new object[] { "EdacsIpDecrement()", "Clicked Decrement for EDACSIP in Override page for slected " + PersonalityName + " personality." };
                Logger.Info(Logger.ScreenType.ViewModel, "EdacsIpDecrement", logParam);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Exception, this.GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Conventional Increment
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void ConvIncrement()
        {
            try
            {
                if (_convSystemsData != null)
                {
                    if (_convSystemsData.Count > 0)
                    {
                        // As in P25 conventional, the MDC counter carries across rows, so an empty
                        // row continues from the previous row's value.
                        int mdcId = 0;
                        foreach (OverrideLID _convSys in _convSystemsData)
                        {
                            if (!string.IsNullOrEmpty(_convSys.MDCIDDec))
                            {
                                // To add comma to the converted MDCIDDec in local machine
                                mdcId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_convSys.MDCIDDec));
                            }

                            _convSys.MDCID = CommonFunctionalities.ConvertIntegerToHex(mdcId + 1);
                        }

                        this.ConvMDCIDStatus = true;
                    }
                }
            }
            catch(Exception ex)
            {
                // to log error message for incrementing proper value in conventional systems
                object[] logParam = new object[] { "ConvIncrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// Conventional Decrement
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void ConvDecrement()
        {
            try
            {
                if (_convSystemsData != null)
                {
                    if (_convSystemsData.Count > 0)
                    {
                        int mdcId;
                        foreach (OverrideLID _convSys in _convSystemsData)
                        {
                            if (!string.IsNullOrEmpty(_convSys.MDCIDDec))
                            {
                                // To add comma to the converted MDCIDDec in local machine
                                mdcId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_convSys.MDCIDDec));
                                if (mdcId > 0)
                                {
                                    _convSys.MDCID = CommonFunctionalities.ConvertIntegerToHex(mdcId - 1);
                                }
                            }
                        }

                        this.ConvMDCIDStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // to log error message for decrementing proper value in conventional systems
                object[] logParam = new object[] { "ConvDecrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// Individual RSI Increment
        /// </summary>
        public void IndivRSIIncrement()
        {
            try
            {
                if (this.IndividualRSIData != null)
                {
                    if (this.IndividualRSIData.Count > 0)
                    {
                        foreach (OverrideLID irsiData in this.IndividualRSIData)
                        {
                            int rsiVal = 0;

                            if (!string.IsNullOrEmpty(irsiData.IndividualRSIValue))
                            {
                                // To add comma to the converted IndividualRSIValue in local machine
                                rsiVal = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(irsiData.IndividualRSIValue));
                                // 9999999 is the highest RSI value reached by incrementing. Rows
                                // at it are skipped.
                                if (rsiVal >= 9999999)
                                {
                                    continue;
                                }
                            }

                            // Only rows whose keystore has OTAR enabled change. A disabled row's
                            // value is read but never rewritten.
                            if (irsiData.EnableIndividualRSI == true)
                            {
                                irsiData.IndividualRSIValue = Convert.ToString(rsiVal + 1);
                            }
                        }

                        this.IndividualRSIStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // to log error message for Incrementing proper value in Individual RSI 
                object[] logParam = new object[] { "IndivRSIIncrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// Individual RSI Decrement
        /// </summary>
        public void IndivRSIDecrement()
        {
            try
            {
                if (this.IndividualRSIData != null)
                {
                    if (this.IndividualRSIData.Count > 0)
                    {
                        foreach (OverrideLID irsiData in this.IndividualRSIData)
                        {
                            if (!string.IsNullOrEmpty(irsiData.IndividualRSIValue))
                            {
                                // To add comma to the converted IndividualRSIValue in local machine
                                var rsiVal = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(irsiData.IndividualRSIValue));
                                if (rsiVal > 0 && irsiData.EnableIndividualRSI == true)
                                {
                                    irsiData.IndividualRSIValue = Convert.ToString(rsiVal - 1);
                                }
                            }
                        }

                        this.IndividualRSIStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // to log error message for Decrementing proper value in Individual RSI 
                object[] logParam = new object[] { "IndivRSIDecrement()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// Increments the radio IP address and the GSTAR ID
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void MiscIncrementForAll()
        {
            try
            {
                // The IP address is stepped only when the personality has at least one P25 trunk
                // system.
                if (_p25TrunkSystemsData.Count > 0 && !string.IsNullOrEmpty(_radioIPAddr[3]))
                {
                    int ipAddr = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[3]));
                    if (ipAddr < 255)
                    {
                        // To add comma to the converted ipAddr chars in local machine
                        this.IPAddr3 = Convert.ToString(ipAddr + 1);
                    }
                    else if (!string.IsNullOrEmpty(_radioIPAddr[2]))
                    {
                        int ipAddr2 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[2]));
                        if (ipAddr2 < 255)
                        {
                            this.IPAddr3 = "0";
                            // To add comma to the converted ipAddr chars in local machine
                            this.IPAddr2 = Convert.ToString(ipAddr2 + 1);
                        }
                        else if (!string.IsNullOrEmpty(_radioIPAddr[1]))
                        {
                            int ipAddr1 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[1]));
                            if (ipAddr1 < 255)
                            {
                                this.IPAddr3 = "0";
                                this.IPAddr2 = "0";
                                // To add comma to the converted ipAddr chars in local machine
                                this.IPAddr1 = Convert.ToString(ipAddr1 + 1);
                            }
                            else if (!string.IsNullOrEmpty(_radioIPAddr[0]))
                            {
                                int ipAddr0 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[0]));
                                if (ipAddr0 < 255)
                                {
                                    this.IPAddr3 = "0";
                                    this.IPAddr2 = "0";
                                    this.IPAddr1 = "0";
                                    // To add comma to the converted ipAddr chars in local machine
                                    this.IPAddr0 = Convert.ToString(ipAddr0 + 1);
                                }
                            }
                        }
                    }
                }

                // The GSTAR ID steps only on radios where the field is shown. Exceeding the mode's
                // range is reported by ValidateGStarId, not prevented here.
                if (IsGSTARIDVisible && !(string.IsNullOrEmpty(_gStarId)))
                {
                    int gStarId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_gStarId));
                    if (gStarId >= 0)
                    {
                        this.GStarID = Convert.ToString(gStarId + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // to log error message for incrementing proper value in Misc 
                object[] logParam = new object[] { "MiscIncrementForAll()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// Decrements the radio IP address and the GSTAR ID
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void MiscDecrementForAll()
        {
            try
            {
                if (_p25TrunkSystemsData.Count > 0 && !string.IsNullOrEmpty(_radioIPAddr[3]))
                {
                    int ipAddr = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[3]));
                    if (ipAddr > 0)
                    {
                        // To add comma to the converted ipAddr chars in local machine
                        this.IPAddr3 = Convert.ToString(ipAddr - 1);
                    }
                    else if (!string.IsNullOrEmpty(_radioIPAddr[2]))
                    {
                        int ipAddr2 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[2]));
                        if (ipAddr2 > 0)
                        {
                            // To add comma to the converted ipAddr chars in local machine
                            this.IPAddr3 = "255";
                            this.IPAddr2 = Convert.ToString(ipAddr2 - 1);
                        }
                        else if (!string.IsNullOrEmpty(_radioIPAddr[1]))
                        {
                            int ipAddr1 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[1]));
                            if (ipAddr1 > 0)
                            {
                                // To add comma to the converted ipAddr chars in local machine
                                this.IPAddr3 = "255";
                                this.IPAddr2 = "255";
                                this.IPAddr1 = Convert.ToString(ipAddr1 - 1);
                            }
                            else if (!string.IsNullOrEmpty(_radioIPAddr[0]))
                            {
                                int ipAddr0 = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_radioIPAddr[0]));
                                if (ipAddr0 > 0)
                                {
                                    // To add comma to the converted ipAddr chars in local machine
                                    this.IPAddr3 = "255";
                                    this.IPAddr2 = "255";
                                    this.IPAddr1 = "255";
                                    this.IPAddr0 = Convert.ToString(ipAddr0 - 1);
                                }
                            }
                        }
                    }
                }

                if (IsGSTARIDVisible && !(string.IsNullOrEmpty(_gStarId)))
                {
                    int gStarId = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_gStarId));
                    if (gStarId > 0)
                    {
                        this.GStarID = Convert.ToString(gStarId - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // to log error message for decrementing proper value in Misc 
                object[] logParam = new object[] { "MiscDecrementForAll()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }
        
        /// <summary>
        /// BeOn Home radio unitId
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void BeOnHomeUnitIdApplyToAll()
        {
            // Only null skips the copy. An empty header field is copied as an empty ID into every
            // row, and CloseCheck calls this only when the field is non-empty.
            if (this._beOnHomeUnitID != null)
            {
                if (_beOnSystemsData != null)
                {
                    if (_beOnSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _beOnSystem in _beOnSystemsData)
                        {
                            _beOnSystem.BeOnHomeUnitID = _beOnHomeUnitID;
                        }

                        // The header field is emptied after use, so CloseCheck no longer sees it
                        // as pending.
                        this.BeOnHomeUnitID = "";
                        this.BeOnHomeUnitIDStatus = true;
                    }
                }
            }
        }

        /// <summary>
        /// P25 Conventional radio unitId
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25ConvUnitIdApplyToAll()
        {
            if (this._p25ConvUnitID != null)
            {
                if (_p25ConvSystemsData != null)
                {
                    if (_p25ConvSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _p25ConvSys in _p25ConvSystemsData)
                        {
                            _p25ConvSys.UnitID = _p25ConvUnitID;
                        }

                        this.P25ConvUnitID = "";
                        this.P25ConvUnitIDStatus = true;
                    }
                }
            }
        }

        /// <summary>
        /// P25 Conventional radio mdcid
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25ConvMDCIDApplyToAll()
        {
            if (this._p25ConvMDCID != null)
            {
                if (_p25ConvSystemsData != null)
                {
                    if (_p25ConvSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _p25ConvSys in _p25ConvSystemsData)
                        {
                            _p25ConvSys.MDCID = _p25ConvMDCID;
                        }

                        this.P25ConvMDCID = "";
                        this.P25ConvMDCIDStatus = true;
                    }
                }
            }
        }

        /// <summary>
        /// P25 Trunk radio unitId
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25TrunkUnitIdApplyToAll()
        {
            if (this._p25TrunkUnitID != null)
            {
                if (this._p25TrunkSystemsData != null)
                {
                    if (this._p25TrunkSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _p25TrunkSystems in _p25TrunkSystemsData)
                        {
                            // Disabled trunk rows keep their value; only rows passing the unit ID
                            // check receive it.
                            if (_p25TrunkSystems.EnableP25TrunkUnitID)
                            {
                                _p25TrunkSystems.UnitID = _p25TrunkUnitID;
                            }
                        }

                        this.P25TrunkUnitID = "";
                        this.P25TrunkUnitIDStatus = true;
                    }
                }
            }
        }

        /// <summary>
        /// Conventional radio mdcid
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void ConvMDCIDApplyToAll()
        {
            if (this._convMDCID != null)
            {
                if (_convSystemsData != null)
                {
                    if (_convSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _convSys in _convSystemsData)
                        {
                            _convSys.MDCID = _convMDCID;
                        }

                        this.ConvMDCID = "";
                        this.ConvMDCIDStatus = true;
                    }
                }
            }
        }

        /// <summary>
        /// Edacs radio edacslid
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsLIDApplyToAll()
        {
            try
            {
                if (_edacsLID != null)
                {
                    if (_edacsSystemsData != null)
                    {
                        if (_edacsSystemsData.Count > 0)
                        {
                            foreach (OverrideLID _edacsSys in _edacsSystemsData)
                            {
                                _edacsSys.EdacsLID = _edacsLID;
                            }

                            this.EdacsLID = "";
                            this.EdacsLIDStatus = true;
                        }
                    }
                }

                object[] logParam = new object[] { "EdacsLIDApplyToAll()", "Clicked ApplyToAll for Edacs System LID in Override page for slected " + PersonalityName + " personality." };
                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Exception, this.GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Edacs Ip radio edacslid
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsIpLIDApplyToAll()
        {
            try
            {
                if (_edacsIpLID != null)
                {
                    if (_edacsIpSystemsData != null)
                    {
                        if (_edacsIpSystemsData.Count > 0)
                        {
                            foreach (OverrideLID _edacsIpSys in _edacsIpSystemsData)
                            {
                                _edacsIpSys.EdacsIpLID = _edacsIpLID;
                            }

                            this.EdacsIpLID = "";
                            this.EdacsIpLIDStatus = true;
                        }
                    }
                }

                object[] logParam = new object[] { "EdacsIpLIDApplyToAll()", "Clicked ApplyToAll for EdacsIp System LID in Override page for slected " + PersonalityName + " personality." };
                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Exception, this.GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Individual RSI Apply To All
        /// </summary>
        public void IndivRSIApplyToAll()
        {
            if (this._individualRSI != null)
            {
                if (this._individualRSIData != null)
                {
                    if (this._individualRSIData.Count > 0)
                    {
                        foreach (OverrideLID irsiData in this._individualRSIData)
                        {
                            // Rows whose keystore has OTAR disabled are left unchanged.
                            if (irsiData.EnableIndividualRSI == true)
                            {
                                irsiData.IndividualRSIValue = this._individualRSI;
                            }
                        }

                        this.IndividualRSI = "";
                        this.IndividualRSIStatus = true;
                    }
                }
            }
        }

        /// <summary>
        /// BeOn Clear button
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void BeOnClear()
        {
            this.BeOnHomeUnitID = "";

            if (_beOnSystemsData != null)
            {
                if (_beOnSystemsData.Count > 0)
                {
                    foreach (OverrideLID _beOnSystem in _beOnSystemsData)
                    {
                        _beOnSystem.BeOnHomeUnitID = "";
                    }

                    this.BeOnHomeUnitIDStatus = false;
                }
            }
        }

        /// <summary>
        /// Conventional Clear button
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25ConvClear()
        {
            this.P25ConvUnitID = "";
            this.P25ConvMDCID = "";

            if (_p25ConvSystemsData != null)
            {
                if (_p25ConvSystemsData.Count > 0)
                {
                    foreach (OverrideLID _p25ConvSys in _p25ConvSystemsData)
                    {
                        _p25ConvSys.UnitID = "";
                        // MDC rows reset to "0", not empty, matching the "0" default the MDC
                        // getters return.
                        _p25ConvSys.MDCID = "0";
                    }

                    this.P25ConvUnitIDStatus = false;
                    this.P25ConvMDCIDStatus = false;
                }
            }
        }

        /// <summary>
        /// P25 Trunk cleaar button
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void P25TrunkClear()
        {
            this.P25TrunkUnitID = "";

            if (_p25TrunkSystemsData != null)
            {
                if (_p25TrunkSystemsData.Count > 0)
                {
                    foreach (OverrideLID _p25TrunkSys in _p25TrunkSystemsData)
                    {
                        _p25TrunkSys.UnitID = "";
                    }

                    this.P25TrunkUnitIDStatus = false;
                }
            }
        }

        /// <summary>
        /// Edacs clear button radio edacslid
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsLIDClear()
        {
            this.EdacsLID = "";
            if (_edacsSystemsData != null)
            {
                if (_edacsSystemsData.Count > 0)
                {
                    foreach (OverrideLID _edacsSys in _edacsSystemsData)
                    {
                        _edacsSys.EdacsLID = "";
                    }

                    this.EdacsLIDStatus = false;
                }
            }

            object[] logParam = new object[] { "EdacsLIDClear()", "Clicked Clear for Edacs System in Override page for slected " + PersonalityName + " personality." };
            Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
        }

        /// <summary>
        /// Edacs Ip clear button radio edacslid
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void EdacsIpLIDClear()
        {
            try
            {
                this.EdacsIpLID = "";
                if (_edacsIpSystemsData != null)
                {
                    if (_edacsIpSystemsData.Count > 0)
                    {
                        foreach (OverrideLID _edacsIpSys in _edacsIpSystemsData)
                        {
                            _edacsIpSys.EdacsIpLID = "";
                        }

                        this.EdacsIpLIDStatus = false;
                    }
                }

                object[] logParam = new object[] { "EdacsIpLIDClear()", "Clicked Clear for EdacsIp System in Override page for slected " + PersonalityName + " personality." };
                Logger.Info(Logger.ScreenType.ViewModel, "OverrideLIDAndSaveAsViewModel", logParam);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Exception, this.GetType().ToString(), ex.Message + ". Stack Trace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Conventional clear button
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void ConvClear()
        {
            this.ConvMDCID = "";
            if (_convSystemsData != null)
            {
                if (_convSystemsData.Count > 0)
                {
                    foreach (OverrideLID _convSys in _convSystemsData)
                    {
                        _convSys.MDCID = "0";
                    }

                    this.ConvMDCIDStatus = false;
                }
            }
        }

        /// <summary>
        /// Individual RSI Clear button
        /// </summary>
        public void IndivRSIClear()
        {
            this.IndividualRSI = "";
            if (this.IndividualRSIData != null)
            {
                if (this.IndividualRSIData.Count > 0)
                {
                    foreach (OverrideLID irsiData in this.IndividualRSIData)
                    {
                        irsiData.IndividualRSIValue = "";
                    }

                    this.IndividualRSIStatus = false;
                }
            }
        }

        /// <summary>
        /// IPAddress Clear button
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void MiscClear()
        {
            this.IPAddr0 = "0";
            this.IPAddr1 = "0";
            this.IPAddr2 = "0";
            this.IPAddr3 = "0";
            this.GStarID = "0";
            this.IsStandardGStar = true;
            this.IsExtendedGStar = false;
        }

        /// <summary>
        /// To set the override function on window loading
        /// </summary>
        /// <param name="click">type of override click</param>
        /// <exception cref="ModelException">No errors for this operation</exception>
        public void SetOverRideButtonString(OverRideScreen click)
        {
            this._typeOfClick = click;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Tool tip of the personality lock option
        /// <remarks>
        ///  1.The Get accessor method gets the translated tool tip text
        /// </remarks>
        /// </summary>
        public string PersLckToolTip
        {
            get
            {
                return Translate.Translate("PersAccessToolTip").ToString();
            }
        }

        /// <summary>
        /// OverRideButtonString are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the OverRideButtonString
        /// </remarks>
        /// </summary>
        public string OverRideButtonString
        {
            get
            {
                // Yes1 selects the override-and-save-as caption. Every other click type shows the
                // plain override caption.
                return (OverRideScreen.Yes1 == this._typeOfClick) ? Translate.Translate("BtnOverrideLIDAndSaveAs").ToString() : Translate.Translate("BtnOverrideLID").ToString();
            }
        }

        /// <summary>
        /// PersonalityName are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the PersonalityName
        ///  2.The Set accessor method sets the value of the PersonalityName
        /// </remarks>
        /// </summary>
        public string PersonalityName
        {
            get
            {
                return _personalityName;
            }

            set
            {
                // A name containing an underscore is stored with one extra leading underscore. For
                // example, "A_B" becomes "_A_B". A null value throws here.
                if(value.Contains("_"))
                {
                    _personalityName = "_"+ value;
                }
                else
                {
                    _personalityName = value;
                }
                this.NotifyOfPropertyChange("PersonalityName");
            }
        }

        /// <summary>
        /// Result are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the Result
        ///  2.The Set accessor method sets the value of the Result
        /// </remarks>
        /// </summary>
        public MessageBoxResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
                this.NotifyOfPropertyChange("Result");
            }
        }

        /// <summary>
        /// BeOn Home UnitId
        /// <remarks>
        ///  1.The Get accessor method gets the value of the BeOnHomeUnitID
        ///  2.The Set accessor method sets the value of the BeOnHomeUnitID
        /// </remarks>
        /// </summary>
        public string BeOnHomeUnitID
        {
            get
            {
                return _beOnHomeUnitID;
            }

            set
            {
                this.RemoveFieldDataError("BeOnHomeUnitID");
                // Trim the white space 
                value = !string.IsNullOrEmpty(value) ? value.Trim() : value;

                _beOnHomeUnitID = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // The range is 0 to 0xFFFFFB (16777211). An out-of-range value is still
                    // stored, and only flagged as a field error.
                    if (!bRule.ValidateRange(_beOnHomeUnitID, 0, 0xFFFFFB))
                    {
                        this.SetFieldDataError("BeOnHomeUnitID", Translate.Translate("HomeUnitIdValidRangeErr").ToString());
                    }

                    // Typing a new value clears the status flag until it is applied or stepped
                    // again.
                    this.BeOnHomeUnitIDStatus = false;
                }

                this.NotifyOfPropertyChange("BeOnHomeUnitID");
                this.NotifyOfPropertyChange("EnableBeOnHomeUnitIdDATA");
            }
        }

        /// <summary>
        /// P25 Conventional UnitId
        /// <remarks>
        ///  1.The Get accessor method gets the value of the P25ConvUnitID
        ///  2.The Set accessor method sets the value of the P25ConvUnitID
        /// </remarks>
        /// </summary>
        public string P25ConvUnitID
        {
            get
            {
                return _p25ConvUnitID;
            }

            set
            {
                this.RemoveFieldDataError("P25ConvUnitID");
                // Trim the white space 
                value = !string.IsNullOrEmpty(value) ? value.Trim() : value;

                _p25ConvUnitID = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // P25 conventional unit IDs use the decimal range 0 to 9999999, not the trunk
                    // range.
                    if (!bRule.ValidateRange(_p25ConvUnitID, 0, 9999999))
                    {
                        this.SetFieldDataError("P25ConvUnitID", Translate.Translate("UnitIdValidRange").ToString());
                    }

                    this.P25ConvUnitIDStatus = false;
                }

                this.NotifyOfPropertyChange("P25ConvUnitID");
                this.NotifyOfPropertyChange("EnableP25ConvUnitIdATA");
            }
        }

        /// <summary>
        /// P25 Trunk UnitId
        /// <remarks>
        ///  1.The Get accessor method gets the value of the P25TrunkUnitID
        ///  2.The Set accessor method sets the value of the P25TrunkUnitID
        /// </remarks>
        /// </summary>
        public string P25TrunkUnitID
        {
            get
            {
                return _p25TrunkUnitID;
            }

            set
            {
                this.RemoveFieldDataError("P25TrunkUnitID");
                // Trim the white space 
                value = !string.IsNullOrEmpty(value) ? value.Trim() : value;

                _p25TrunkUnitID = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (!bRule.ValidateRange(_p25TrunkUnitID, 0, 0xFFFFFB))
                    {
                        this.SetFieldDataError("P25TrunkUnitID", Translate.Translate("HomeUnitIdValidRangeErr").ToString());
                    }

                    this.P25TrunkUnitIDStatus = false;
                }

                this.NotifyOfPropertyChange("P25TrunkUnitID");
                this.NotifyOfPropertyChange("EnableP25TrunkUnitIdATA");
            }
        }

        /// <summary>
        /// Edacs LID
        /// <remarks>
        ///  1.The Get accessor method gets the value of the EdacsLID
        ///  2.The Set accessor method sets the value of the EdacsLID
        /// </remarks>
        /// </summary>
        public string EdacsLID
        {
            get
            {
                return _edacsLID;
            }

            set
            {
                this.RemoveFieldDataError("EdacsLID");
                _edacsLID = value;
                if (!string.IsNullOrEmpty(EdacsLID))
                {
                    // The EDACS LID range is 1 to 16382. Unlike the unit ID setters, this value is
                    // not trimmed.
                    if (!bRule.ValidateRange(EdacsLID, 1, 16382))
                    {
                        this.SetFieldDataError("EdacsLID", Translate.Translate("OverrideEdacsLID").ToString());
                    }

                    this.EdacsLIDStatus = false;
                }

                this.NotifyOfPropertyChange("EdacsLID");
                this.NotifyOfPropertyChange("EnableEdacsLID");
            }
        }

        /// <summary>
        /// Edacs Ip LID
        /// <remarks>
        ///  1.The Get accessor method gets the value of the EdacsIpLID
        ///  2.The Set accessor method sets the value of the EdacsIpLID
        /// </remarks>
        /// </summary>
        public string EdacsIpLID
        {
            get
            {
                return _edacsIpLID;
            }

            set
            {
                this.RemoveFieldDataError("EdacsIpLID");
                _edacsIpLID = value;
                if (!string.IsNullOrEmpty(EdacsIpLID))
                {
                    // The EDACS IP LID range is 1 to 1048575 (0xFFFFF).
                    if (!bRule.ValidateRange(EdacsIpLID, 1, 1048575))
                    {
                        this.SetFieldDataError("EdacsIpLID", Translate.Translate("OverrideEdacsIpLID").ToString());
                    }

                    this.EdacsIpLIDStatus = false;
                }

                this.NotifyOfPropertyChange("EdacsIpLID");
                this.NotifyOfPropertyChange("EnableEdacsIpLID");
            }
        }

        /// <summary>
        /// Conventional MDCID
        /// <remarks>
        ///  1.The Get accessor method gets the value of the ConvMDCID
        ///  2.The Set accessor method sets the value of the ConvMDCID
        /// </remarks>
        /// </summary>
        public string ConvMDCID
        {
            get
            {
                // An unset value reads as "0", which is why CloseCheck treats "0" as nothing
                // pending.
                return string.IsNullOrEmpty(_convMDCID) ? "0" : _convMDCID;
            }

            set
            {
                // Trim the white space 
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    this.ConvMDCIDStatus = false;
                }

                _convMDCID = value;
                this.NotifyOfPropertyChange("ConvMDCID");
                this.NotifyOfPropertyChange("EnableConvMDCIdATA");
            }
        }

        /// <summary>
        /// Conventional MDCID Dec
        /// <remarks>
        ///  1.The Get accessor method gets the value of the ConvMDCIDDec
        /// </remarks>
        /// </summary>
        public string ConvMDCIDDec
        {
            get
            {
                uint mdcId = 0;

                // The stored value is hex. For example, "1A" reads as "26", and text that does not
                // parse reads as "0".
                uint.TryParse(_convMDCID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out mdcId);
                return mdcId.ToString(); // In Local Culture
            }
        }

        /// <summary>
        /// P25 Conventional MDCID
        /// <remarks>
        ///  1.The Get accessor method gets the value of the P25ConvMDCID
        ///  2.The Set accessor method sets the value of the P25ConvMDCID
        /// </remarks>
        /// </summary>
        public string P25ConvMDCID
        {
            get
            {
                return string.IsNullOrEmpty(_p25ConvMDCID) ? "0" : _p25ConvMDCID;
            }

            set
            {
                // Trim the white space 
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    this.P25ConvMDCIDStatus = false;
                }

                _p25ConvMDCID = value;
                this.NotifyOfPropertyChange("P25ConvMDCID");
                this.NotifyOfPropertyChange("EnableP25ConvMDCIdATA");
            }
        }

        /// <summary>
        /// P25 Conventional MDCID Dec
        /// <remarks>
        ///  1.The Get accessor method gets the value of the P25ConvMDCIDDec
        /// </remarks>
        /// </summary>
        public string P25ConvMDCIDDec
        {
            get
            {
                uint mdcId = 0;

                uint.TryParse(_p25ConvMDCID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out mdcId);
                return mdcId.ToString(); // In Local Culture
            }
        }

        /// <summary>
        /// IPAddr0 is the string to be in radio screen
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the IPAddr0 TextBox
        ///  2.The Set accessor method sets the string to be in IPAddr0 TextBox
        /// </remarks>
        /// </summary>
        public string IPAddr0
        {
            get
            {
                if (string.IsNullOrEmpty(_radioIPAddr[0]))
                {
                    _radioIPAddr[0] = "0";
                }

                return _radioIPAddr[0];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                
                // Empty input is stored as "0", so an octet is never empty after a set.
                _radioIPAddr[0] = value.Trim();
                this.ValidateIPAddr0();
                this.RaisePropertyChanged("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// IPAddr1 is the string to be in radio screen
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the IPAddr1 TextBox
        ///  2.The Set accessor method sets the string to be in IPAddr1 TextBox
        /// </remarks>
        /// </summary>
        public string IPAddr1
        {
            get
            {
                if (string.IsNullOrEmpty(_radioIPAddr[1]))
                {
                    _radioIPAddr[1] = "0";
                }

                return _radioIPAddr[1];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0"; 
                }

                _radioIPAddr[1] = value.Trim();
                this.ValidateIPAddr1();
                this.RaisePropertyChanged("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// IPAddr2 is the string to be in radio screen
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the IPAddr2 TextBox
        ///  2.The Set accessor method sets the string to be in IPAddr2 TextBox
        /// </remarks>
        /// </summary>
        public string IPAddr2
        {
            get
            {
                if (string.IsNullOrEmpty(_radioIPAddr[2]))
                {
                    _radioIPAddr[2] = "0";
                }

                return _radioIPAddr[2];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                
                _radioIPAddr[2] = value.Trim();
                this.ValidateIPAddr2();
                this.RaisePropertyChanged("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// IP Address third field is the string to be in radio screen
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the IPAddr3 TextBox
        ///  2.The Set accessor method sets the string to be in IPAddr3 TextBox
        /// </remarks>
        /// </summary>
        public string IPAddr3
        {
            get
            {
                if (string.IsNullOrEmpty(_radioIPAddr[3]))
                {
                    _radioIPAddr[3] = "0";
                }

                return _radioIPAddr[3];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                
                _radioIPAddr[3] = value.Trim();
                this.ValidateIPAddr3();
                this.RaisePropertyChanged("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// IPAddrHasErrors are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the IPAddrHasErrors
        /// </remarks>
        /// </summary>        
        public bool IPAddrHasErrors
        {
            get
            {
                for (int value = 0; value <= 3; value++)
                {
                    // The unsigned cast turns a negative octet into a large number, so "-1" reads
                    // as 4294967295 and counts as an error. Non-numeric text throws.
                    if (!string.IsNullOrEmpty(_radioIPAddr[value]) && ((uint)Convert.ToInt32(_radioIPAddr[value]) > 255))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Individual RSI are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the Individual RSI Textbox
        ///  2.The Set accessor method sets the string to be in the Individual RSI Textbox
        /// </remarks>
        /// </summary>
        public string IndividualRSI
        {
            get
            {
                return this._individualRSI;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Trim the white space 
                    value = value.Trim();
                    this.IndividualRSIStatus = false;
                }

                this._individualRSI = value;
                this.NotifyOfPropertyChange("IndividualRSI");
                this.NotifyOfPropertyChange("EnableIndividualRSI");
            }
        }

        /// <summary>
        /// IsPersonalityNotLocked
        /// <remarks>
        ///  1.The Get accessor method gets the value of the IsPersonalityNotLocked
        ///  2.The Set accessor method sets the value of the IsPersonalityNotLocked
        /// </remarks>
        /// </summary>
        public bool IsPersonalityNotLocked
        {
            get
            {
                return this._isPersonalityNotLocked;
            }

            set
            {
                this._isPersonalityNotLocked = value;
            }
        }

        /// <summary>
        /// BeOn systemsData
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the BeOn Systems
        /// </remarks>
        /// </summary>
        public ObservableCollection<OverrideLID> BeOnSystemsData
        {
            get
            {
                return this._beOnSystemsData;
            }
        }

        /// <summary>
        /// Conventional systemsData
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the P25 conventional Systems
        /// </remarks>
        /// </summary>
        public ObservableCollection<OverrideLID> P25ConvSystemsData
        {
            get
            {
                return this._p25ConvSystemsData;
            }
        }

        /// <summary>
        /// P25 Trunk systemsData
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the P25 Trunk Systems
        /// </remarks>
        /// </summary>
        public ObservableCollection<OverrideLID> P25TrunkSystemsData
        {
            get
            {
                return this._p25TrunkSystemsData;
            }
        }

        /// <summary>
        /// Conventional systemsData
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the Conventional Systems
        /// </remarks>
        /// </summary>
        public ObservableCollection<OverrideLID> ConvSystemsData
        {
            get
            {
                return this._convSystemsData;
            }
        }

        /// <summary>
        /// Edacs systemsData
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the Edacs Systems
        ///  2.The Set accessor method sets the string to be in the Edacs Systems
        /// </remarks>
        /// </summary>
        public ObservableCollection<OverrideLID> EdacsSystemsData
        {
            get
            {
                return this._edacsSystemsData;
            }

            set
            {
                this._edacsSystemsData = value;
                this.NotifyOfPropertyChange("EdacsSystemsData");
            }
        }

        /// <summary>
        /// Edacs Ip systemsData
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the Edacs Ip Systems
        ///  2.The Set accessor method sets the string to be in the Edacs Ip Systems
        /// </remarks>
        /// </summary>
        public ObservableCollection<OverrideLID> EdacsIpSystemsData
        {
            get
            {
                return this._edacsIpSystemsData;
            }

            set
            {
                this._edacsIpSystemsData = value;
                this.NotifyOfPropertyChange("EdacsIpSystemsData");
            }
        }

        /// <summary>
        /// Individual RSI systems Data
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the Individual RSI Systems
        ///  2.The Set accessor method sets the string to be in the Individual RSI Systems
        /// </remarks>
        /// </summary>
        public ObservableCollection<OverrideLID> IndividualRSIData
        {
            get
            {
                return this._individualRSIData;
            }

            set
            {
                this._individualRSIData = value;
                this.NotifyOfPropertyChange("IndividualRSIData");
            }
        }

        /// <summary>
        /// SelectedOverrideLID Container
        /// <remarks>
        ///  1.The Get accessor method gets the Currently Editing Item in Grid
        ///  2.The Set accessor method sets the string to be in the currently editing item of Grid
        /// </remarks>
        /// </summary>
        public OverrideLID SelectedOverrideLID
        {
            get
            {
                return this._selectedOverrideLID;
            }

            set
            {
                this._selectedOverrideLID = value;
                this.NotifyOfPropertyChange("SelectedOverrideLID");
            }
        }

        /// <summary>
        /// Indicates whether a BeOn home unit id is entered to apply to all systems
        /// </summary>
        public bool EnableBeOnHomeUnitIdDATA
        {
            get
            {
                return !(string.IsNullOrEmpty(this._beOnHomeUnitID));
            }
        }

        /// <summary>
        /// Indicates whether a P25 conventional unit id is entered to apply to all systems
        /// </summary>
        public bool EnableP25ConvUnitIdATA
        {
            get
            {
                return !(string.IsNullOrEmpty(this._p25ConvUnitID));
            }
        }

        /// <summary>
        /// Indicates whether a P25 conventional MDC id is entered to apply to all systems
        /// </summary>
        public bool EnableP25ConvMDCIdATA
        {
            get
            {
                return !(string.IsNullOrEmpty(this._p25ConvMDCID));
            }
        }

        /// <summary>
        /// Indicates whether a P25 trunk unit id is entered to apply to all systems
        /// </summary>
        public bool EnableP25TrunkUnitIdATA
        {
            get
            {
                return !(string.IsNullOrEmpty(this._p25TrunkUnitID));
            }
        }

        /// <summary>
        /// Indicates whether an Edacs LID is entered to apply to all systems
        /// </summary>
        public bool EnableEdacsLID
        {
            get
            {
                return !(string.IsNullOrEmpty(this._edacsLID));
            }
        }

        /// <summary>
        /// Indicates whether an Edacs Ip LID is entered to apply to all systems
        /// </summary>
        public bool EnableEdacsIpLID
        {
            get
            {
                return !(string.IsNullOrEmpty(this._edacsIpLID));
            }
        }

        /// <summary>
        /// Indicates whether a conventional MDC id is entered to apply to all systems
        /// </summary>
        public bool EnableConvMDCIdATA
        {
            get
            {
                return !(string.IsNullOrEmpty(this._convMDCID));
            }
        }

        /// <summary>
        /// Indicates whether an individual RSI is entered to apply to all entries
        /// </summary>
        public bool EnableIndividualRSI
        {
            get
            {
                return !(string.IsNullOrEmpty(this._individualRSI));
            }
        }

        /// <summary>
        /// BeOnHomeUnitIDStatus are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the BeOnHomeUnitIDStatus
        ///  2.The Set accessor method sets the value of the BeOnHomeUnitIDStatus
        /// </remarks>
        /// </summary>
        public bool BeOnHomeUnitIDStatus
        {
            get
            {
                return this._beOnHomeUnitIDStatus;
            }

            set
            {
                this._beOnHomeUnitIDStatus = value;
                this.NotifyOfPropertyChange("BeOnHomeUnitIDStatus");
            }
        }

        /// <summary>
        /// P25ConvUnitIDStatus are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the P25ConvUnitIDStatus
        ///  2.The Set accessor method sets the value of the P25ConvUnitIDStatus
        /// </remarks>
        /// </summary>
        public bool P25ConvUnitIDStatus
        {
            get
            {
                return this._p25ConvUnitIDStatus;
            }

            set
            {
                this._p25ConvUnitIDStatus = value;
                this.NotifyOfPropertyChange("P25ConvUnitIDStatus");
            }
        }

        /// <summary>
        /// P25TrunkUnitIDStatus are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the P25TrunkUnitIDStatus
        ///  2.The Set accessor method sets the value of the P25TrunkUnitIDStatus
        /// </remarks>
        /// </summary>
        public bool P25TrunkUnitIDStatus
        {
            get
            {
                return this._p25TrunkUnitIDStatus;
            }

            set
            {
                this._p25TrunkUnitIDStatus = value;
                this.NotifyOfPropertyChange("P25TrunkUnitIDStatus");
            }
        }

        /// <summary>
        /// EdacsLIDStatus are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the EdacsLIDStatus
        ///  2.The Set accessor method sets the value of the EdacsLIDStatus
        /// </remarks>
        /// </summary>
        public bool EdacsLIDStatus
        {
            get
            {
                return this._edacsLIDStatus;
            }

            set
            {
                this._edacsLIDStatus = value;
                this.NotifyOfPropertyChange("EdacsLIDStatus");
            }
        }

        /// <summary>
        /// EdacsIpLIDStatus are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the EdacsIpLIDStatus
        ///  2.The Set accessor method sets the value of the EdacsIpLIDStatus
        /// </remarks>
        /// </summary>
        public bool EdacsIpLIDStatus
        {
            get
            {
                return this._edacsIpLIDStatus;
            }

            set
            {
                this._edacsIpLIDStatus = value;
                this.NotifyOfPropertyChange("EdacsIpLIDStatus");
            }
        }

        /// <summary>
        /// ConvMDCIDStatus are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the ConvMDCIDStatus
        ///  2.The Set accessor method sets the value of the ConvMDCIDStatus
        /// </remarks>
        /// </summary>
        public bool ConvMDCIDStatus
        {
            get
            {
                return this._convMDCIDStatus;
            }

            set
            {
                this._convMDCIDStatus = value;
                this.NotifyOfPropertyChange("ConvMDCIDStatus");
            }
        }

        /// <summary>
        /// P25ConvMDCIDStatus are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the P25ConvMDCIDStatus
        ///  2.The Set accessor method sets the value of the P25ConvMDCIDStatus
        /// </remarks>
        /// </summary>
        public bool P25ConvMDCIDStatus
        {
            get
            {
                return this._p25ConvMDCIDStatus;
            }

            set
            {
                this._p25ConvMDCIDStatus = value;
                this.NotifyOfPropertyChange("P25ConvMDCIDStatus");
            }
        }

        /// <summary>
        /// Individual RSI Status are the properties used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the Individual RSI Status
        ///  2.The Set accessor method sets the value of the Individual RSI Status
        /// </remarks>
        /// </summary>
        public bool IndividualRSIStatus
        {
            get
            {
                return this._individualRSIStatus;
            }

            set
            {
                this._individualRSIStatus = value;
                this.NotifyOfPropertyChange("IndividualRSIStatus");
            }
        }

        /// <summary>
        /// IsGSTARIDVisible is the property used
        /// <remarks>
        ///  1.The Get accessor method gets the value of the GSTAR ID is visible in the screen or not
        /// </remarks>
        /// </summary>
        public bool IsGSTARIDVisible
        {
            get
            {
                return (CommonFunctionalities.IsXGPortableType(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CommonFunctionalities.IsXGMobileType(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }

        /// <summary>
        /// GSTARID of the desired Mode.
        /// </summary>
        public string GStarID
        {
            get
            {
                return this._gStarId;
            }

            set
            {
                this.RemoveFieldDataError("GStarID");
                this._gStarId = value;
                this.ValidateGStarId();
                this.NotifyOfPropertyChange("GStarID");
            }
        }

        /// <summary>
        /// Indicates whether the Standard GStar support requested
        /// </summary>
        public bool IsStandardGStar
        {
            get
            {
                return this._isStandardGStar;
            }
            set
            {
                this._isStandardGStar = value;
                if (value)
                {
                    // Standard and extended GSTAR are kept mutually exclusive. Turning one on
                    // clears the other, and the ID is revalidated against the new range.
                    if (this._isExtendedGStar)
                    {
                        this._isExtendedGStar = false;
                    }

                    this.RaisePropertyChanged("IsExtendedGStar");
                }

                this.ValidateGStarId();
                this.NotifyOfPropertyChange("IsStandardGStar");
            }
        }

        /// <summary>
        /// Indicates whether the extended GSTAR support requested
        /// </summary>
        public bool IsExtendedGStar
        {
            get
            {
                return this._isExtendedGStar;
            }
            set
            {
                this._isExtendedGStar = value;
                if (value)
                {
                    if (this._isStandardGStar)
                    {
                        this._isStandardGStar = false;
                    }

                    this.RaisePropertyChanged("IsStandardGStar");
                }

                this.ValidateGStarId();
                this.NotifyOfPropertyChange("IsExtendedGStar");
            }
        }

        /// <summary>
        /// GSTAR has any error indocator
        /// </summary>
        public bool GStarHasError
        {
            get
            {
                return this._isGStarHasError;
            }
            // The assigned value is ignored. Setting this only reruns validation, which decides
            // the flag.
            set
            {
                this.ValidateGStarId();
            }
        }

        /// <summary>
        /// GSTAR error text used to set the text of the field when value is out of range.
        /// </summary>
        public string GStarErrorText
        {
            get
            {
                return this._gStarErrorText;
            }
            set
            {
                this._gStarErrorText = value;
            }
        }

        /// <summary>
        /// Tool tip listing the radios the GSTAR option applies to.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string GStarRadioCheckToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("XG_15P").ToString() + ", " + Translate.Translate("XG_25M").ToString() + "\n" + Translate.Translate("XG_25P").ToString()
                    + ", " + Translate.Translate("XG_75P").ToString() + "\n" + Translate.Translate("XG_75PE").ToString() + ", " + Translate.Translate("XG_75M").ToString();
            }
        }

        public bool IsEnableIndividualRSI
        {
            get
            {
                return this._isEnableIndividualRSI;
            }
            set
            {
                this._isEnableIndividualRSI = value;
                this.RaisePropertyChanged("IsEnableIndividualRSI");
            }
        }

        /// <summary>
        /// PersonalityLockOut indicator
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the conventional systems when PersonalityLockOut is ON
        ///  2.The Set accessor method sets the string to be in the conventional systems when PersonalityLockOut is ON
        /// </remarks>
        /// </summary>         
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool PersonalityLockOut
        {
            get
            {
                return generalOpt.PersonalityLockOut;
            }
            set
            {
                // Turning the lock on warns first, then rebuilds the licence list and selects its
                // first entry. With no licence the lock is switched back off.
                if(value == true)
                {
                    RPMMessageBox.Show(Translate.Translate("PersonalityLockOutWarningMsg").ToString(), "Warning", MessageBoxButton.OK);
                }
                generalOpt.PersonalityLockOut = value;
                LockToLicense();
                if (value == true)
                {
                    if (_locktolicenselist.Count > 0)
                    {
                        LockToLicenses = _locktolicenselist[0];
                    }
                    else
                    {
                        RPMMessageBox.Show("No active licenses present in the PC to lock the personality.", "Radio Pesronality Manager", MessageBoxButton.OK);
                        generalOpt.PersonalityLockOut = false;
                    }
                }
                else
                {
                    // Unlocking also turns off overrides and clears the ESN.
                    generalOpt.AllowOverrides = false;
                    ESN = "";
                }
                this.RaisePropertyChanged("PersonalityLockOut");
                this.RaisePropertyChanged("LockToLicense");
                this.RaisePropertyChanged("AllowOverrides");
                this.RaisePropertyChanged("ESN");
            }
        }

        /// <summary>
        /// AllowOverrides indicator
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the conventional systems when AllowOverrides is ON
        ///  2.The Set accessor method sets the string to be in the conventional systems when AllowOverrides is ON
        /// </remarks>
        /// </summary>         
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool AllowOverrides
        {
            get
            {
                return generalOpt.AllowOverrides;
            }
            set
            {
                generalOpt.AllowOverrides = value;
                this.RaisePropertyChanged("AllowOverrides");
            }
        }

        /// <summary>
        /// LockToLicense indicator
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the license list
        /// </remarks>
        /// </summary>         
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> LockToLicenseList
        {
            get
            {
                return _locktolicenselist;
            }
        }

        /// <summary>
        /// ESN indicator
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the conventional systems ESN
        ///  2.The Set accessor method sets the string to be in the conventional systems ESN
        /// </remarks>
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ESN
        {
            get
            {
                string value = generalOpt.ESN;
                this.RemoveDataError("ESN");
                // The ESN is checked only while the personality is locked. It must be 12
                // characters starting with "A4", in either case. When unlocked it reads as empty
                // even if a value is stored.
                if (value != null && value != "" && generalOpt.PersonalityLockOut == true)
                {
                    if (value.Length != 12 || !value.ToUpper().StartsWith("A4"))
                    {
                        object[] param = { };
                        this.SetFieldDataError("ESN", String.Format(Translate.Translate("ESNErrMsg").ToString(), param));
                    }
                    return value;
                }
                return "";
            }
            set
            {
                generalOpt.ESN = value;
                this.RemoveDataError("ESN");
                if (value != null && value != "" && generalOpt.PersonalityLockOut == true)
                {
                    if (value.Length != 12 || !value.ToUpper().StartsWith("A4"))
                    {
                        object[] param = { };
                        this.SetFieldDataError("ESN", String.Format(Translate.Translate("ESNErrMsg").ToString(), param));
                    }
                    this.NotifyOfPropertyChange("ESN");
                }
                this.RaisePropertyChanged("ESN");
            }
        }

        /// <summary>
        /// LockToLicenses indicator
        /// <remarks>
        ///  1.The Get accessor method gets the string to be in the licenses
        ///  2.The Set accessor method sets the string to be in the licenses 
        /// </remarks>
        /// </summary>         
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string LockToLicenses
        {
            get
            {
                return generalOpt.LockToLicense;
            }
            set
            {
                generalOpt.LockToLicense = value;
                this.RaisePropertyChanged("LockToLicenses");
                // The licence name's position in the name list is used as an index into the
                // licence objects, so the two lists must stay in the same order.
                if (value != null && LockToLicenseList.IndexOf(value) >= 0)
                {
                    int index = LockToLicenseList.IndexOf(value);
                    // PC maps to 0, Master to 1 and Distribution to 2. Any other type leaves the
                    // previous LicenseType in place.
                    if (_licensesList[index].Type == "PC")
                    {
                        generalOpt.LicenseType = 0;
                    }
                    else if (_licensesList[index].Type == "Master")
                    {
                        generalOpt.LicenseType = 1;
                    }
                    else if (_licensesList[index].Type == "Distribution")
                    {
                        generalOpt.LicenseType = 2;
                    }
                    generalOpt.LicenseProgId = _licensesList[index].ProgrammingId;
                    generalOpt.LicenseId = _licensesList[index].Id;
                }
                else
                {
                    // A name not in the list clears all stored licence details, and LicenseType is
                    // set to -1.
                    generalOpt.LicenseName = null;
                    generalOpt.LicenseType = -1;
                    generalOpt.LicenseProgId = null;
                    generalOpt.LicenseId = null;
                }
            }
        }
        #endregion

        
        #region ViewModelDeactivate
        /// <summary>
        /// ViewModelDeactivate is responsible for deactivate all ViewModel classes.
        /// </summary>
        /// <exception cref="ModelException">N/A.</exception>
        public override void ViewModelDeactivate()
        {
        }
        #endregion

        #region private methods

        /// <summary>
        /// Checks whether the personality lock out is supported by the active radio type.
        /// </summary>
        /// <exception cref="ModelException">N/A.</exception>
        public bool IsPersLockOutSupported
        {
            get
            {
                var selectedRadioReleaseValue = (CommonFunctionalities.IsXGPortableType(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CommonFunctionalities.IsXGMobileType(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CommonFunctionalities.IsUnityMobile(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CommonFunctionalities.IsXLPortable(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CommonFunctionalities.IsXLMobile(_currentpersonalitymodel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
                return selectedRadioReleaseValue;
            }
        }

        /// <summary>
        /// ShowPersLockOutSupportedTooltip property to show the tool tip to the Personality Lock out option.
        /// </summary>
        public string ShowPersLockOutSupportedTooltip
        {
            get
            {
                return bRule.AllRadiosExceptRadio02Tooltip();
            }
        }
      
        /// <summary>
        /// To validate IP Address Field
        /// Range Check
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        private void ValidateIPAddr0()
        {
            try
            {
                this.RemoveFieldDataError("IPAddr0");
                // Octet range errors are raised only for Unity portable radios and only for
                // numeric text. Other radios rely on IPAddrHasErrors.
                if (this.IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddr[0]) && bRule.ValidateOnlyNumerics(_radioIPAddr[0]))
                {
                    // Parsed through double, so a value like "12.7" truncates to 12 before the
                    // range check.
                    int val = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_radioIPAddr[0]));
                    if (val < 0 || val > 255)
                    {
                        this.SetFieldDataError("IPAddr0", Translate.Translate("AddressValidRange").ToString());
                    }
                }

                this.NotifyOfPropertyChange("IPAddr0");
            }
            catch (Exception ex)
            {
                // to log error message for validating ip address
                object[] logParam = new object[] { "ValidateIPAddr0()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// To validate IP Address Field
        /// Range Check
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        private void ValidateIPAddr1()
        {
            try
            {
                this.RemoveFieldDataError("IPAddr1");
                if (this.IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddr[1]) && bRule.ValidateOnlyNumerics(_radioIPAddr[1]))
                {
                    int val = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_radioIPAddr[1]));
                    if (val < 0 || val > 255)
                    {
                        this.SetFieldDataError("IPAddr1", Translate.Translate("AddressValidRange").ToString());
                    }
                }

                this.NotifyOfPropertyChange("IPAddr1");
            }
            catch (Exception ex)
            {
                // to log error message for validating ip address
                object[] logParam = new object[] { "ValidateIPAddr1()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// To validate IP Address Field
        /// Range Check
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        private void ValidateIPAddr2()
        {
            try
            {
                this.RemoveFieldDataError("IPAddr2");
                if (this.IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddr[2]) && bRule.ValidateOnlyNumerics(_radioIPAddr[2]))
                {
                    int val = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_radioIPAddr[2]));
                    if (val < 0 || val > 255)
                    {
                        this.SetFieldDataError("IPAddr2", Translate.Translate("AddressValidRange").ToString());
                    }
                }
                this.NotifyOfPropertyChange("IPAddr2");
            }
            catch (Exception ex)
            {
                // to log error message for validating ip address
                object[] logParam = new object[] { "ValidateIPAddr2()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// To validate IP Address Field
        /// Range Check
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        private void ValidateIPAddr3()
        {
            try
            {
                this.RemoveFieldDataError("IPAddr3");
                if (this.IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddr[3]) && bRule.ValidateOnlyNumerics(_radioIPAddr[3]))
                {
                    int val = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_radioIPAddr[3]));
                    if (val < 0 || val > 255)
                    {
                        this.SetFieldDataError("IPAddr3", Translate.Translate("AddressValidRange").ToString());
                    }
                }
                this.NotifyOfPropertyChange("IPAddr3");
            }
            catch (Exception ex)
            {
                // to log error message for validating ip address
                object[] logParam = new object[] { "ValidateIPAddr3()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Error, "OverrideLIDAndSaveAsViewModel", logParam);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the licence names from the licences now in force, as the general options
        /// screen does; LockToLicenses indexes the licences by a name's position.
        /// </summary>
        private void LockToLicense()
        {
            _licensesList = new ObservableCollection<IAacLicense>(Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().GetWriteOnlyLicenses());
            _locktolicenselist = new ObservableCollection<string>();
            foreach (IAacLicense license in _licensesList)
            {
                _locktolicenselist.Add(license.Name);
            }
            this.RaisePropertyChanged("LockToLicenseList");
        }

        /// <summary>
        /// licenseManager_LicensesChanged
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Attribute values</param>
        /// <exception cref="ModelException">No errors for this operation</exception>
        private void licenseManager_LicensesChanged(object sender, EventArgs e)
        {
            // Both licence and P25 network changes rebuild the licence list.
            LockToLicense();
        }

        /// <summary>
        /// To Validate GSTAR ID field
        /// </summary>
        /// <exception cref="ModelException">No errors for this operation</exception>
        private void ValidateGStarId()
        {
            this.RemoveFieldDataError("GStarID");
            if (!string.IsNullOrEmpty(this._gStarId))
            {
                if (bRule.ValidateOnlyNumerics(this._gStarId))
                {
                    // The error flag is reset before the range checks. Non-numeric text leaves the
                    // previous flag and text unchanged.
                    this._isGStarHasError = false;
                    this.GStarErrorText = string.Empty;

                    double gStarVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(this._gStarId));
                    if (this._isStandardGStar)
                    {
                        // Standard GSTAR IDs run from 0 to 16383.
                        if (gStarVal < 0 || gStarVal > 16383)
                        {
                            this._isGStarHasError = true;
                            this.SetFieldDataError("GStarID", Translate.Translate("GSTARIDRangeOne").ToString());
                            this.GStarErrorText = Translate.Translate("GSTARIDRangeOne").ToString();
                        }
                    }

                    if (this._isExtendedGStar)
                    {
                        // Extended GSTAR IDs run from 0 to 131071.
                        if (gStarVal < 0 || gStarVal > 131071)
                        {
                            this._isGStarHasError = true;
                            this.SetFieldDataError("GStarID", Translate.Translate("GSTARIDRangeTwo").ToString());
                            this.GStarErrorText = Translate.Translate("GSTARIDRangeTwo").ToString();
                        }
                    }
                }
            }
            else
            {
                // An empty GSTAR ID is not an error.
                this._isGStarHasError = false;
                this.GStarErrorText = string.Empty;
            }

            this.RaisePropertyChanged("GStarHasError");
            this.NotifyOfPropertyChange("GStarID");
            this.RaisePropertyChanged("GStarErrorText");
        }
        #endregion
    }
}
