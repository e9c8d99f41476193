/*
 * Backs a router configuration screen. Each bindable property reads and writes a field of one
 * RouterConfigOptionsModel taken from the personality model, stores a blank IP octet as "0", and
 * raises change events for the value and for its matching HasErrors validation flag.
 * Port-forwarding and MAC-reservation rows exist twice: as child models in the option model's
 * lists and as wrapper objects in observable collections. The add, duplicate and remove commands
 * change both sides, then number the wrappers' Order or MacOrder from 1 by position. VCH settings
 * are validated only when the active radio qualifies and the VCH DHCP server is enabled.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Marks Item as the type's default member for reflection lookups such as
    /// Type.GetDefaultMembers; no member named Item is declared in this class's own code.
    /// </summary>
    [System.Reflection.DefaultMemberAttribute("Item")]
    public class RouterConfigOptionsViewModel : ErrorModelBase
    {
        #region Private & Public Data Members
        /// <summary>
        /// The backing fields below receive copies in the setters and in InitDefaultValues, but
        /// every property getter reads CurrentRouterConfigOptionsModel, so what the view shows
        /// comes from the model, not from these fields.
        /// </summary>
        private bool _hasPortsForwarded;
        /// <summary>
        /// Holds the last computed toolbar-enable state; IsEnableToolBarButtons overwrites it on
        /// every read, so it is never a source of truth on its own.
        /// </summary>
        private bool _isEnableToolBarButtons;
        /// <summary>
        /// Wrappers for the model's PortsForwardedList entries in display order; the instance is
        /// created in a constructor, exposed through the getter-only PortsForwarded, and changed in
        /// place afterwards.
        /// </summary>
        private ObservableCollection<RouterConfigPortForwardingOption> _portsForwarded;
        /// <summary>
        /// Current grid selection of port rows; the SelectedPortsForwarded setter can swap in a
        /// whole new collection, so the commands act on whatever collection is set at call time.
        /// </summary>
        private ObservableCollection<RouterConfigPortForwardingOption> _selectedPortsForwarded;
        private bool _dmzEnable;
        /// <summary>
        /// Each IP address is kept as four dotted-decimal octet strings, index 0 being the leftmost
        /// octet; every address field in this class uses the same split.
        /// </summary>
        private string _dmzHostIpAdd0;
        private string _dmzHostIpAdd1;
        private string _dmzHostIpAdd2;
        private string _dmzHostIpAdd3;
        private bool _isEnableMacToolBarButtons;
        private bool _hasMacData;
        /// <summary>
        /// Wrappers for the model's MacReservationDataList entries, kept and numbered the same way
        /// as the port-forwarding wrappers but independently of them.
        /// </summary>
        private ObservableCollection<RouterConfigMacAddOption> _macReservationData;
        private ObservableCollection<RouterConfigMacAddOption> _selectedMacReservationData;
        private bool _vpnIpSec;
        private bool _vpnL2TP;
        private bool _vpnPPTP;
        /// <summary>
        /// Two fields for what the model stores as a single bool: DHCPAddressSpace24 reads the
        /// model flag and DHCPAddressSpace8 reads its negation.
        /// </summary>
        private bool _dhcpAddressSpace24;
        private bool _dhcpAddressSpace8;
        private string _dhcpLowIpAdd0;
        private string _dhcpLowIpAdd1;
        private string _dhcpLowIpAdd2;
        private string _dhcpLowIpAdd3;
        private string _dhcpHighIpAdd0;
        private string _dhcpHighIpAdd1;
        private string _dhcpHighIpAdd2;
        private string _dhcpHighIpAdd3;
        private string _primaryDNSIp0;
        private string _primaryDNSIp1;
        private string _primaryDNSIp2;
        private string _primaryDNSIp3;
        private string _secondaryDNSIp0;
        private string _secondaryDNSIp1;
        private string _secondaryDNSIp2;
        private string _secondaryDNSIp3;
        private bool _vchDhcpEnable;
        /// <summary>
        /// Its property's setter discards assigned values, so only InitDefaultValues writes this
        /// field.
        /// </summary>
        private bool _vchUseCCMDhcpEnable;
        #region VCH Data Members
        /// <summary>
        /// VCH address fields use the same four-octet split; the subnet's third octet is copied
        /// into the third octet of both pool ends by the VchDhcpSubnetAddr2 setter.
        /// </summary>
        private string _vchDhcpSubnetAddr0;
        private string _vchDhcpSubnetAddr1;
        private string _vchDhcpSubnetAddr2;
        private string _vchDhcpSubnetAddr3;
        private string _vchDhcpLowIpAddr0;
        private string _vchDhcpLowIpAddr1;
        private string _vchDhcpLowIpAddr2;
        private string _vchDhcpLowIpAddr3;
        private string _vchDhcpHighIpAddr0;
        private string _vchDhcpHighIpAddr1;
        private string _vchDhcpHighIpAddr2;
        private string _vchDhcpHighIpAddr3;
        private bool _vchEnableWithOutCCM;
        private bool _vchUseDefaultGateway;
        private string _vchDefaultGatewayIp0;
        private string _vchDefaultGatewayIp1;
        private string _vchDefaultGatewayIp2;
        private string _vchDefaultGatewayIp3;
        private string _vchPrimaryDNSIp0;
        private string _vchPrimaryDNSIp1;
        private string _vchPrimaryDNSIp2;
        private string _vchPrimaryDNSIp3;
        private string _vchSecondaryDNSIp0;
        private string _vchSecondaryDNSIp1;
        private string _vchSecondaryDNSIp2;
        private string _vchSecondaryDNSIp3;
        #endregion
        /// <summary>
        /// The option model every property reads from and writes to; assigned once in a constructor
        /// and exposed read-only through CurrentRouterConfigOptionsModel.
        /// </summary>
        private RouterConfigOptionsModel _currentRouterConfigOptionsModel;
        #endregion

        #region Constructor
        /// <summary>
        /// Wraps the RouterConfig option already stored in the given personality model: GetOption
        /// returns it, and each child model in its MAC and port lists gets one wrapper, in list
        /// order. If any step throws, the base part is disposed and the exception rethrown, so the
        /// base cleanup runs before the partly built instance is abandoned.
        /// </summary>
        public RouterConfigOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            try
            {
                //Accessing the instance of the same model for this instance
                _currentRouterConfigOptionsModel = model.GetOption<RouterConfigOptionsModel>(RPM2_Utilities.ViewModelEnum.RouterConfig);
                //Create Observable Collections
                _portsForwarded = new ObservableCollection<RouterConfigPortForwardingOption>();
                // Both selection collections start empty, so the toolbar-enable getters read a
                // Count of 0 until the view assigns a selection.
                _selectedPortsForwarded = new ObservableCollection<RouterConfigPortForwardingOption>();
                _macReservationData = new ObservableCollection<RouterConfigMacAddOption>();
                _selectedMacReservationData = new ObservableCollection<RouterConfigMacAddOption>();
                //Populate MacReservation Collection from the Model
                if (_currentRouterConfigOptionsModel.MacReservationDataList.Count > 0)
                {
                    // Each stored MAC child model gets exactly one wrapper, which shares that
                    // model instance, so edits made through the wrapper land in the option model.
                    foreach (RouterConfigMacAddOptionModel model1 in _currentRouterConfigOptionsModel.MacReservationDataList)
                    {
                        RouterConfigMacAddOption macAddOption = new RouterConfigMacAddOption(model1);
                        _macReservationData.Add(macAddOption);
                    }
                    // Renumbers MacOrder from 1 by position, replacing whatever order the wrapper
                    // constructor gave each entry; three rows become 1, 2 and 3.
                    ResetMacOrder();
                }
                // Port rows are loaded after MAC rows; the two lists are separate and each gets
                // its own numbering starting at 1.
                if (_currentRouterConfigOptionsModel.PortsForwardedList.Count > 0)
                {
                    foreach (RouterConfigPortForwardingOptionModel model1 in _currentRouterConfigOptionsModel.PortsForwardedList)
                    {
                        // As with MAC rows, the wrapper is built around the stored child model
                        // itself, not a copy made here.
                        var portForArgDP = new RouterConfigPortForwardingOption(model1);
                        _portsForwarded.Add(portForArgDP);
                    }
                    // Gives the loaded port rows consecutive Order values 1..n by list position so
                    // later appends can use count + 1.
                    ResetPortOrder();
                }
            }
            catch (Exception)
            {
                // Calls the base implementation directly, so this class's Dispose override and its
                // aggregator unsubscription are skipped; throw; then rethrows with the original
                // stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Builds a fresh RouterConfig option instead of fetching a stored one. The base
        /// constructor must already have set CurrentPersonalityModel, since CreateOption and the
        /// logging below read it. The new option's back-reference is then cleared and it becomes
        /// this view-model's CurrentElement. The population loops match the other constructor, so
        /// any entries CreateOption puts in the lists also get wrappers.
        /// </summary>
        public RouterConfigOptionsViewModel() : base()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RouterConfig, nameof(RouterConfigOptionsViewModel), new string[] { CurrentPersonalityModel.Name, nameof(RouterConfigOptionsViewModel) + "()" });
                _currentRouterConfigOptionsModel = this.CurrentPersonalityModel.CreateOption<RouterConfigOptionsModel>(RPM2_Utilities.ViewModelEnum.RouterConfig);
                // Clears the option's link back to the personality model; this view-model keeps
                // its own CurrentPersonalityModel for later add, duplicate and remove calls.
                _currentRouterConfigOptionsModel.CurrentPersonalityModel = null;

                // Hands the new option to the base class as the element this view-model
                // represents.
                this.CurrentElement = _currentRouterConfigOptionsModel;

                _portsForwarded = new ObservableCollection<RouterConfigPortForwardingOption>();
                _selectedPortsForwarded = new ObservableCollection<RouterConfigPortForwardingOption>();
                _macReservationData = new ObservableCollection<RouterConfigMacAddOption>();
                _selectedMacReservationData = new ObservableCollection<RouterConfigMacAddOption>();
                //Populate MacReservation Collection from the Model
                if (_currentRouterConfigOptionsModel.MacReservationDataList.Count > 0)
                {
                    foreach (RouterConfigMacAddOptionModel model1 in _currentRouterConfigOptionsModel.MacReservationDataList)
                    {
                        // Same wrapping rule as in the other constructor: one wrapper per stored
                        // child model, in list order.
                        RouterConfigMacAddOption macAddOption = new RouterConfigMacAddOption(model1);
                        _macReservationData.Add(macAddOption);
                    }
                    ResetMacOrder();
                }
                //Populate PortForwarding Collection from the Model
                if (_currentRouterConfigOptionsModel.PortsForwardedList.Count > 0)
                {
                    foreach (RouterConfigPortForwardingOptionModel model1 in _currentRouterConfigOptionsModel.PortsForwardedList)
                    {
                        var portForArgDP = new RouterConfigPortForwardingOption(model1);
                        // Port wrappers are appended in list order, then renumbered below.
                        _portsForwarded.Add(portForArgDP);
                    }
                    ResetPortOrder();
                }
                // The exit trace is the last step inside the try block, so a failure anywhere
                // above skips it and goes straight to the catch.
                Logger.Info(RPM2_Utilities.Logger.ScreenType.RouterConfig, nameof(RouterConfigOptionsViewModel), CurrentPersonalityModel.Name, "Subscribed " + nameof(RouterConfigOptionsViewModel) + "()");
                Logger.Info(RPM2_Utilities.Logger.ScreenType.RouterConfig, nameof(RouterConfigOptionsViewModel), CurrentPersonalityModel.Name, nameof(RouterConfigOptionsViewModel) + " is created with Initial Default Values");
                Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RouterConfig, nameof(RouterConfigOptionsViewModel), CurrentPersonalityModel.Name, nameof(RouterConfigOptionsViewModel) + "()");
            }
            catch (Exception)
            {
                // Same failure handling as the other constructor: base cleanup, then rethrow with
                // the original stack trace.
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        #region Resource cleanup
        /// <summary>This method ensures unsubscription to all events</summary>
        private void UnsubscribeFromAggregator()
        {
            // The aggregator field comes from the base class and may be null; the check lets
            // Dispose run whether or not one was ever set.
            if (_eventAggregator != null)
            {
                // Removes this instance as a subscriber; its child wrappers are detached
                // separately in ViewModelDeactivate.
                _eventAggregator.Unsubscribe(this);
            }
        }
        /// <summary>
        /// Deactivates the base first, then calls ViewModelDeactivate(true) on every MAC and port
        /// wrapper. After that it makes one bulk unsubscribe per wrapper type, keyed by that type's
        /// runtime name.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            foreach (RouterConfigMacAddOption item in MacReservationData)
            {
                item.ViewModelDeactivate(true);

            }
            // The type name is read from element 0, so the call is skipped for an empty
            // collection; indexing an empty ObservableCollection would throw
            // ArgumentOutOfRangeException.
            if (MacReservationData.Count > 0)
            {
                _eventAggregator.BulkUnSubscribe(MacReservationData[0].GetType().Name);
            }
            foreach (RouterConfigPortForwardingOption item in PortsForwarded)
            {
                item.ViewModelDeactivate(true);

            }
            // Same guard for the port wrappers, whose type name keys a separate bulk unsubscribe.
            if (PortsForwarded.Count > 0)
            {
                _eventAggregator.BulkUnSubscribe(PortsForwarded[0].GetType().Name);
            }
        }
        #endregion Resource cleanup

        #region Methods
        /// <summary>
        /// This method initializes the options with default values
        /// </summary>
        public void InitDefaultValues()
        {
            // Assigns the backing fields directly instead of going through the setters, so neither
            // the model nor the per-field change events are touched; only IsViewExpanded is
            // announced at the end.
            _dmzEnable = false;
            _dmzHostIpAdd0 = _dmzHostIpAdd1 = _dmzHostIpAdd2 = _dmzHostIpAdd3 = "0";
            _vpnPPTP = _vpnL2TP = _vpnIpSec = false;

            _dhcpAddressSpace24 = true;
            _dhcpAddressSpace8 = false;
            _dhcpLowIpAdd0 = "192"; _dhcpLowIpAdd1 = "168";
            _dhcpLowIpAdd2 = "0";
            _dhcpLowIpAdd3 = "10";
            _dhcpHighIpAdd0 = "192"; _dhcpHighIpAdd1 = "168";
            _dhcpHighIpAdd2 = "0";
            _dhcpHighIpAdd3 = "20";
            // DNS addresses default to all-zero octets, which pass HasIPAddrErrors since 0 is in
            // range.
            _primaryDNSIp0 = _primaryDNSIp1 = _primaryDNSIp2 = _primaryDNSIp3 = "0";
            _secondaryDNSIp0 = _secondaryDNSIp1 = _secondaryDNSIp2 = _secondaryDNSIp3 = "0";

            //VCH
            _vchDhcpEnable = true;
            this._vchUseCCMDhcpEnable = false;//Mngt Clr
            _vchDhcpSubnetAddr0 = "192";
            _vchDhcpSubnetAddr1 = "168";
            _vchDhcpSubnetAddr2 = "250";
            _vchDhcpSubnetAddr3 = "0";
            _vchDhcpLowIpAddr0 = "192";
            _vchDhcpLowIpAddr1 = "168";
            _vchDhcpLowIpAddr2 = "250";
            _vchDhcpLowIpAddr3 = "10";
            _vchDhcpHighIpAddr0 = "192";
            _vchDhcpHighIpAddr1 = "168";
            _vchDhcpHighIpAddr2 = "250";
            _vchDhcpHighIpAddr3 = "20";
            _vchEnableWithOutCCM = false;//MngtClr
            _vchUseDefaultGateway = true;//Mngt Clr
            _vchDefaultGatewayIp0 = "192";
            _vchDefaultGatewayIp1 = "168";
            _vchDefaultGatewayIp2 = "250";
            _vchDefaultGatewayIp3 = "1";
            _vchPrimaryDNSIp0 = _vchPrimaryDNSIp1 = _vchPrimaryDNSIp2 = _vchPrimaryDNSIp3 = "0";
            _vchSecondaryDNSIp0 = _vchSecondaryDNSIp1 = _vchSecondaryDNSIp2 = _vchSecondaryDNSIp3 = "0";

            // Registers both expander states; the VCH expander starts open only when
            // IsVCHSupportedRadio is true. Add is used here, while Handle changes the VCH entry
            // only after checking that the key exists.
            IsViewExpanded.Add("RouterConfigExpander", true);
            IsViewExpanded.Add("VchRouterConfigExpander", IsVCHSupportedRadio);

            // Announces IsViewExpanded so bindings re-read the entries just added.
            NotifyOfPropertyChange("IsViewExpanded");
        }
        /// <summary>
        /// This method sets defaults for the error fields used at the ViewModel.
        /// Can be used to reset the error fields from the child classes
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Fixed labels identify this screen in the error panel and Guid ties the entry to this
            // view-model; the child fields are cleared so no single port or MAC row is attached.
            _errorPanelFields.Element = "Router Configuration";
            _errorPanelFields.Name = "Router Configuration";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = null;
            _errorPanelFields.ChildGuid = String.Empty;
            _errorPanelFields.ErrChildObject = null;
        }
        /// <summary>
        /// Add a new Band Split. All views should subscribe to this like if they need to know if new Band-Split has been added
        /// Called when a new Band Split has been added.
        /// This is subscribed From here, as here, by default all banding element need to know if some band has been added or not
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // The base handler runs first, before the VCH expander state is refreshed.
            base.Handle(message);//Virtual function. So this statement is here

            // Only updates the VCH expander if its key was registered. The new state follows
            // IsVCHSupportedRadio, which is re-evaluated here because it reads the active band
            // split's radio ID.
            if (IsViewExpanded != null && IsViewExpanded.ContainsKey("VchRouterConfigExpander"))
            {
                if (IsVCHSupportedRadio == true)
                {
                    IsViewExpanded["VchRouterConfigExpander"] = true;
                }
                else
                    IsViewExpanded["VchRouterConfigExpander"] = false;
            }

            // Raised even when the key is missing, so bindings always re-read the dictionary after
            // a band split is added.
            NotifyOfPropertyChange("IsViewExpanded");
        }
        /// <summary>
        /// This method handles the Delete Confirmation Dialog.
        /// Returns true if Yes was clicked , false otherwise
        /// </summary>
        /// <returns></returns>
        public bool DeleteConfirmationDialogHandle()
        {
            // The confirmation text is fetched from the translator on every call, even when the
            // preference means no dialog is shown.
            string DeleteCon = Translate.Translate("AreYouSureRefDelMsg").ToString();
            // The as cast gives null for any other type, and the property read below would then
            // throw NullReferenceException, so the synopsis model is expected to be a
            // PersonalitySynopsisViewModel.
            var personalitySynopsisModel = CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
            var retResult = false;
            // Asks only when the preference enables delete confirmation; with it disabled the
            // method returns true, as if Yes had been chosen.
            if (personalitySynopsisModel.IsDeleteConfirmEnabledInPreference == true)
            {
                // DeleteCheckFlag is set to false on the synopsis model before each prompt.
                personalitySynopsisModel.DeleteCheckFlag = false;
                // Any result other than Yes, such as No or closing the dialog, leaves retResult
                // false and the callers delete nothing.
                if (personalitySynopsisModel.DeleteConfirmShow(DeleteCon) == MessageBoxResult.Yes)
                {
                    retResult = true;
                }
            }
            else
            {
                retResult = true;
            }
            return retResult;
        }
        #region PortForwarding
        /// <summary>
        /// Adds one new entry: AddCollections creates a child model inside the option model's
        /// PortsForwardedList and returns it. The wrapper gets Order = count + 1 before it is
        /// appended, for example 4 when three rows exist. Unlike duplication, this method does not
        /// compare against MaxPortMacConfigurationCount itself.
        /// </summary>
        public void OnAddPortForwadingData()
        {
            //Add a copy of current PortForwarding to other portForwardingList
            var portForArgAD = new RouterConfigPortForwardingOption(CurrentPersonalityModel.AddCollections<RouterConfigPortForwardingOptionModel>(CurrentRouterConfigOptionsModel, CurrentRouterConfigOptionsModel.PortsForwardedList) as RouterConfigPortForwardingOptionModel);
            // Order must be taken before Add, because GeneratePortOrder counts the wrappers
            // currently in the collection.
            portForArgAD.Order = GeneratePortOrder();
            PortsForwarded.Add(portForArgAD);
            // Reading HasPortsForwarded in turn raises RouterSettingsMaxCount and
            // IsPortsForwardedCountReached, so this event also refreshes the limit state once the
            // view re-reads it.
            RaisePropertyChanged("HasPortsForwarded");
            RaisePropertyChanged("IsEnableToolBarButtons");
        }
        /// <summary>
        /// Copies each selected row: DuplicateOptionChildElement adds a copy of the row's child
        /// model to PortsForwardedList, and a new wrapper is appended with the next order number.
        /// The whole batch is refused when it would pass the shared limit; with a limit of 10, 8
        /// rows and 3 selected give 11, so only the message is shown.
        /// </summary>
        public void OnDuplicatePortForwadingData()
        {
            //Add a copy of each selected port forwarding entry
            int portMacEntry = CommonFunctionalities.MaxPortMacConfigurationCount;
            // With a null or empty selection nothing happens at all, not even the change events.
            if (_selectedPortsForwarded != null && _selectedPortsForwarded.Count > 0)
            {
                // The limit is checked against the whole selection up front, so a batch is either
                // copied in full or not at all.
                if ((PortsForwarded.Count + _selectedPortsForwarded.Count) <= portMacEntry)
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Duplicating Selected Port Forwarding(s)");
                    foreach (var portsForwardedModel in _selectedPortsForwarded)
                    {
                        var portForArgAD =
                            new  RouterConfigPortForwardingOption(
                                CurrentPersonalityModel.DuplicateOptionChildElement<RouterConfigPortForwardingOptionModel>(CurrentRouterConfigOptionsModel,
                                portsForwardedModel.CurrentRouterConfigPortForwardingOptionModel, CurrentRouterConfigOptionsModel.PortsForwardedList, false)
                                as RouterConfigPortForwardingOptionModel);
                        // GeneratePortOrder sees each earlier copy, so 8 rows plus 2 copies are
                        // numbered 9 and 10.
                        portForArgAD.Order = GeneratePortOrder();
                        PortsForwarded.Add(portForArgAD);
                    }
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                    RaisePropertyChanged("HasPortsForwarded");
                    RaisePropertyChanged("IsEnableToolBarButtons");
                }
                else
                {
                    // The message text comes from a translator key; the caption is a fixed string.
                    RPMMessageBox.Show(Translate.Translate("TryToEcdPortLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
        }
        /// <summary>
        /// Deletes every selected row after confirmation: each row's child model is removed from
        /// PortsForwardedList, then the wrapper is disposed and taken out of PortsForwarded. The
        /// change events and ResetPortOrder run even when nothing was deleted.
        /// </summary>
        public void OnRemovePortForwadingData()
        {
            if (_selectedPortsForwarded != null && _selectedPortsForwarded.Count > 0)
            {
                if (DeleteConfirmationDialogHandle())
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Deleting Selected Port Forwarding(s)");
                    // The model child is removed first, while the wrapper still holds it, and the
                    // wrapper is disposed before it leaves the view collection.
                    foreach (var portsForwardedModel in _selectedPortsForwarded)
                    {
                        //Removes the out of the Model
                        CurrentPersonalityModel.RemoveOptionChildElement<RouterConfigMacAddOptionModel>(CurrentRouterConfigOptionsModel,
                            portsForwardedModel.CurrentRouterConfigPortForwardingOptionModel, CurrentRouterConfigOptionsModel.PortsForwardedList);

                        //Removes the out of the ViewModel
                        if (portsForwardedModel != null)
                        {
                            portsForwardedModel.Dispose();
                        }
                        PortsForwarded.Remove(portsForwardedModel);
                    }
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                }
            }
            // Raised on every call, including a refused confirmation, so the toolbar state is
            // re-read either way.
            RaisePropertyChanged("HasPortsForwarded");
            RaisePropertyChanged("IsEnableToolBarButtons");
            // Closes the gaps left by deletion: orders 1, 2, 3, 4 with row 2 removed become 1, 2,
            // 3.
            ResetPortOrder();
        }
        /// <summary>
        /// Next order for an append, one past the current wrapper count; this works because
        /// ResetPortOrder keeps the orders contiguous from 1.
        /// </summary>
        public int GeneratePortOrder()
        {
            return _portsForwarded.Count + 1;
        }
        /// <summary>
        /// Numbers the wrappers by their position in PortsForwarded starting at 1, and writes every
        /// item even when its Order already matches.
        /// </summary>
        public void ResetPortOrder()
        {
            int i = 1;
            foreach (RouterConfigPortForwardingOption item in _portsForwarded)
            {
                item.Order = i;
                i = i + 1;
            }
        }
        #endregion
        #region MacReservation
        /// <summary>
        /// Same flow as adding a port row: AddCollections creates the child model in
        /// MacReservationDataList, and the wrapper gets MacOrder = count + 1 before it is appended,
        /// with no limit check here.
        /// </summary>
        public void OnAddMacData()
        {
            //Add a copy of current Mac to other Mac_Data
            var macAdd = new RouterConfigMacAddOption(CurrentPersonalityModel.AddCollections<RouterConfigMacAddOptionModel>(CurrentRouterConfigOptionsModel, CurrentRouterConfigOptionsModel.MacReservationDataList) as RouterConfigMacAddOptionModel);
            macAdd.MacOrder = GenerateMacOrder();
            MacReservationData.Add(macAdd);
            RaisePropertyChanged("HasMacData");
            // As with ports, reading HasMacData raises RouterSettingsMaxCount and
            // IsMacDataCountReached, so the MAC limit state refreshes too.
            RaisePropertyChanged("IsEnableMacToolBarButtons");
        }
        /// <summary>
        /// Same all-or-nothing limit rule and copy flow as port duplication, sharing the one
        /// MaxPortMacConfigurationCount value. The difference is that ResetMacOrder runs after the
        /// batch, renumbering every row by position.
        /// </summary>
        public void OnDuplicateMacData()
        {
            //Add a copy of each selected MAC reservation entry
            int portMacEntry = CommonFunctionalities.MaxPortMacConfigurationCount;
            if (_selectedMacReservationData != null && _selectedMacReservationData.Count > 0)
            {
                // With a limit of 10, 9 rows and 2 selected give 11, which is refused with the
                // MAC-specific message.
                if ((MacReservationData.Count + _selectedMacReservationData.Count) <= portMacEntry)
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Duplicating Selected Mac Reservation(s)");
                    foreach (var macData in _selectedMacReservationData)
                    {
                        var macAdd =
                            new RouterConfigMacAddOption(
                                CurrentPersonalityModel.DuplicateOptionChildElement<RouterConfigMacAddOptionModel>(CurrentRouterConfigOptionsModel,
                                macData.CurrentRouterConfigMacAddOptionModel, CurrentRouterConfigOptionsModel.MacReservationDataList, false)
                                as RouterConfigMacAddOptionModel);
                        // Each copy takes count + 1 at the moment it is appended, so consecutive
                        // copies get consecutive numbers.
                        macAdd.MacOrder = GenerateMacOrder();
                        MacReservationData.Add(macAdd);
                    }
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                    RaisePropertyChanged("HasMacData");
                    RaisePropertyChanged("IsEnableMacToolBarButtons");
                    ResetMacOrder();
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("TryToEcdMacLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
        }
        /// <summary>
        /// Deletes the selected MAC rows after confirmation, removing each child model from
        /// MacReservationDataList, then disposing and removing its wrapper. Change events and
        /// renumbering run whether or not anything was deleted.
        /// </summary>
        public void OnRemoveMacData()
        {
            if (_selectedMacReservationData != null && _selectedMacReservationData.Count > 0)
            {
                if (DeleteConfirmationDialogHandle())
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Deleting Selected Mac Reservation(s)");
                    // Model removal happens before disposal, while the wrapper still exposes its
                    // child model.
                    foreach (var macData in _selectedMacReservationData)
                    {
                        //Removes the out of the Model
                        CurrentPersonalityModel.RemoveOptionChildElement<RouterConfigMacAddOptionModel>(CurrentRouterConfigOptionsModel,
                            macData.CurrentRouterConfigMacAddOptionModel, CurrentRouterConfigOptionsModel.MacReservationDataList);

                        //Removes the out of the ViewModel
                        if (macData != null)
                        {
                            macData.Dispose();
                        }
                        MacReservationData.Remove(macData);
                    }
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                }
            }
            RaisePropertyChanged("HasMacData");
            RaisePropertyChanged("IsEnableMacToolBarButtons");
            // Renumbers the remaining rows by position so the next GenerateMacOrder result follows
            // on without a gap.
            ResetMacOrder();
        }
        /// <summary>
        /// One past the current wrapper count; this relies on ResetMacOrder keeping MacOrder
        /// contiguous from 1.
        /// </summary>
        public int GenerateMacOrder()
        {
            return _macReservationData.Count + 1;
        }
        /// <summary>
        /// Writes MacOrder only where it differs from the row's position, so only shifted rows are
        /// touched; orders 1, 3, 4 become 1, 2, 3 with just the last two rows written.
        /// </summary>
        public void ResetMacOrder()
        {
            int i = 1;
            foreach (RouterConfigMacAddOption item in _macReservationData)
            {
                if (item.MacOrder != i)
                    item.MacOrder = i;

                i = i + 1;
            }
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// View Source Collection for Port Forwarding data
        /// </summary>        
        [CompareProperty("Port - Forwarding Settings", (int)CompareTag.RouterConfigPortsForwardedList, false, "", "Order", false)]
        public ObservableCollection<RouterConfigPortForwardingOption> PortsForwarded
        {
            // Getter only: the collection is created once and changed in place, so bindings keep
            // the same reference. Its CompareProperty attribute names the items' Order property,
            // the numbering kept by GeneratePortOrder and ResetPortOrder.
            get { return _portsForwarded; }
        }
        /// <summary>
        /// Selected item in Grid
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RouterConfigPortForwardingOption> SelectedPortsForwarded
        {
            get { return _selectedPortsForwarded; }
            set
            {
                // Replaces the selection reference; IsEnableToolBarButtons is not announced here,
                // only by the add, duplicate and remove commands.
                _selectedPortsForwarded = value;
                RaisePropertyChanged("SelectedPortsForwarded");
            }
        }
        /// <summary>
        /// Button enable property for Port Forwarding Tool Bar
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtons
        {
            // Recomputed from the selection count on every read and cached in the field; Count is
            // read without a check, so the selection must not be null.
            get
            {
                if (SelectedPortsForwarded.Count > 0)
                {
                    _isEnableToolBarButtons = true;
                }
                else
                {
                    _isEnableToolBarButtons = false;
                }
                return _isEnableToolBarButtons;
            }
        }
        /// <summary>
        /// Visibility property for Port Forwarding Tool Bar
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasPortsForwarded
        {
            // Tests the model's PortsForwardedList, not the PortsForwarded wrappers. Each read
            // also raises RouterSettingsMaxCount and IsPortsForwardedCountReached, which is how
            // those two are refreshed after the commands.
            get
            {
                NotifyOfPropertyChange(nameof(RouterSettingsMaxCount));
                NotifyOfPropertyChange(nameof(IsPortsForwardedCountReached));
                if (CurrentRouterConfigOptionsModel.PortsForwardedList.Count > 0)
                {
                    _hasPortsForwarded = true;
                }
                else
                {
                    _hasPortsForwarded = false;
                }
                return _hasPortsForwarded;
            }
        }
        /// <summary>
        /// Visibility property for Mac Reservation Tool Bar
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasMacData
        {
            // Tests the model's MacReservationDataList and, like HasPortsForwarded, raises the
            // limit properties as a side effect of each read.
            get
            {
                NotifyOfPropertyChange(nameof(RouterSettingsMaxCount));
                NotifyOfPropertyChange(nameof(IsMacDataCountReached));
                if (CurrentRouterConfigOptionsModel.MacReservationDataList.Count > 0)
                {
                    _hasMacData = true;
                }
                else
                {
                    _hasMacData = false;
                }
                return _hasMacData;
            }
        }
        /// <summary>
        /// DMZ enable
        /// </summary>
        /// <value></value>
        public bool DmzEnable
        {
            // A plain pass-through to the model; unlike the address setters, no backing field is
            // written.
            get { return CurrentRouterConfigOptionsModel.DmzEnable; }
            set
            {
                CurrentRouterConfigOptionsModel.DmzEnable = value;
                RaisePropertyChanged("DmzEnable");
            }
        }

        /// <summary>
        /// Ip Address Fields
        /// </summary>
        /// <value></value>
        public string DmzHostIpAddr0
        {
            get { return CurrentRouterConfigOptionsModel.DmzHostIpAddr0; }
            set
            {
                // A blank octet is stored as "0", so clearing the box leaves 0 in the model rather
                // than an empty string.
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dmzHostIpAdd0 = value;
                CurrentRouterConfigOptionsModel.DmzHostIpAddr0 = value;
                RaisePropertyChanged("DmzHostIpAddr0");
                // The DMZ error flag is recomputed from the model, so it is announced after every
                // octet change.
                NotifyOfPropertyChange(nameof(DmzHostIPAddrHasErrors));
            }
        }
        public string DmzHostIpAddr1
        {
            get { return CurrentRouterConfigOptionsModel.DmzHostIpAddr1; }
            set
            {
                // Same blank-to-"0" rule and error announcement as octet 0; the other DMZ octets
                // repeat it.
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dmzHostIpAdd1 = value;
                CurrentRouterConfigOptionsModel.DmzHostIpAddr1 = value;
                RaisePropertyChanged("DmzHostIpAddr1");
                NotifyOfPropertyChange(nameof(DmzHostIPAddrHasErrors));
            }
        }
        public string DmzHostIpAddr2
        {
            get { return CurrentRouterConfigOptionsModel.DmzHostIpAddr2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dmzHostIpAdd2 = value;
                CurrentRouterConfigOptionsModel.DmzHostIpAddr2 = value;
                RaisePropertyChanged("DmzHostIpAddr2");
                NotifyOfPropertyChange(nameof(DmzHostIPAddrHasErrors));
            }
        }
        public string DmzHostIpAddr3
        {
            get { return CurrentRouterConfigOptionsModel.DmzHostIpAddr3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dmzHostIpAdd3 = value;
                CurrentRouterConfigOptionsModel.DmzHostIpAddr3 = value;
                RaisePropertyChanged("DmzHostIpAddr3");
                NotifyOfPropertyChange(nameof(DmzHostIPAddrHasErrors));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool DmzHostIPAddrHasErrors
        {
            get
            {
                return HasIPAddrErrors(CurrentRouterConfigOptionsModel.DmzHostIpAddr0) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.DmzHostIpAddr1) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.DmzHostIpAddr2) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.DmzHostIpAddr3);
            }
        }
        /// <summary>
        /// View Source Collection for MacReservation data
        /// </summary>        
        [CompareProperty("MAC Address Reservation Settings", (int)CompareTag.RouterConfigMacReservationList, false, "", "MacOrder", false)]
        public ObservableCollection<RouterConfigMacAddOption> MacReservationData
        {
            // Same arrangement as PortsForwarded, with MacOrder as the item property named in the
            // comparer attribute.
            get { return _macReservationData; }
        }
        /// <summary>
        /// Selected item in Mac Reservation Grid
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RouterConfigMacAddOption> SelectedMacReservationData
        {
            get { return _selectedMacReservationData; }
            set
            {
                // Swaps the selection reference; IsEnableMacToolBarButtons is announced only by
                // the MAC commands.
                _selectedMacReservationData = value;
                RaisePropertyChanged("SelectedMacReservationData");
            }
        }
        /// <summary>
        /// Button enable property for MacReservation Tool Bar
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableMacToolBarButtons
        {
            get
            {
                // Recomputed from the selection count on every read; Count is read directly, so
                // the selection must not be null.
                if (SelectedMacReservationData.Count > 0)
                {
                    _isEnableMacToolBarButtons = true;
                }
                else
                {
                    _isEnableMacToolBarButtons = false;
                }
                return _isEnableMacToolBarButtons;
            }
        }
        public bool IsPortsForwardedCountReached
        {
            get
            {
                // Returns false once the count reaches the shared limit, and true below it or when
                // the collection is null. With a limit of 10, 9 rows give true and 10 give false.
                if (PortsForwarded != null)
                {
                    if (PortsForwarded.Count >= CommonFunctionalities.MaxPortMacConfigurationCount)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        public bool IsMacDataCountReached
        {
            get
            {
                // Same rule for MAC rows: false at or above the limit, true below it or when the
                // collection is null.
                if (MacReservationData != null)
                {
                    if (MacReservationData.Count >= CommonFunctionalities.MaxPortMacConfigurationCount)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        public int RouterSettingsMaxCount
        {
            get
            {
                // Returns 0 only when both collections are null; each constructor creates both, so
                // a constructed instance reports the shared limit.
                if (PortsForwarded == null && MacReservationData == null)
                {
                    return 0;
                }
                return CommonFunctionalities.MaxPortMacConfigurationCount;
            }
        }
        /// <summary>
        /// Vpn IpSec Check Box
        /// </summary>        
        public bool VpnIPSec
        {
            get { return CurrentRouterConfigOptionsModel.VpnIPSec; }
            set
            {
                // The VPN flags copy into a field and write through to the model, with no
                // validation and no dependent properties.
                _vpnIpSec = value;
                CurrentRouterConfigOptionsModel.VpnIPSec = value;
                RaisePropertyChanged("VpnIPSec");
            }
        }
        /// <summary>
        /// Vpn L2TP
        /// </summary>        
        public bool VpnL2TP
        {
            get { return CurrentRouterConfigOptionsModel.VpnL2TP; }
            set
            {
                _vpnL2TP = value;
                CurrentRouterConfigOptionsModel.VpnL2TP = value;
                RaisePropertyChanged("VpnL2TP");
            }
        }
        /// <summary>
        /// Vpn PPTP
        /// </summary>        
        public bool VpnPPTP
        {
            get { return CurrentRouterConfigOptionsModel.VpnPPTP; }
            set
            {
                _vpnPPTP = value;
                CurrentRouterConfigOptionsModel.VpnPPTP = value;
                RaisePropertyChanged("VpnPPTP");
            }
        }

        /// <summary>
        /// DHCP Address Space 192.168.x.x
        /// </summary>
        [CompareProperty("DHCP Address Space 192.168.0.x\u0014", (int)CompareTag.RouterConfigDHCPAddressSpace24, false, "", "", false)]
        public bool DHCPAddressSpace24
        {
            // Reads the single model flag; true selects the 192.168 space.
            get { return CurrentRouterConfigOptionsModel.DHCPAddressSpace; }
            set
            {
                // Only the 10.x field is cleared here. The real state is the model flag, from
                // which DHCPAddressSpace8 derives its value.
                if (value)
                    _dhcpAddressSpace8 = false;

                CurrentRouterConfigOptionsModel.DHCPAddressSpace = value;
                _dhcpAddressSpace24 = value;

                // Rewrites the first octet of both pool ends through their setters, so the model
                // and their change events update too: true gives 192 and false gives 10, while
                // octets 1 to 3 are kept.
                if (value)
                {
                    DhcpLowIpAddr0 = "192";
                    DhcpHighIpAddr0 = "192";
                }
                else
                {
                    DhcpLowIpAddr0 = "10";
                    DhcpHighIpAddr0 = "10";
                }

                // Both range checks depend on the mode, so they are announced again after the
                // switch.
                NotifyOfPropertyChange(nameof(DhcpHighIPAddrHasErrors));
                NotifyOfPropertyChange(nameof(DhcpLowIPAddrHasErrors));

                // Both radio flags are announced because they are two views of one model value.
                RaisePropertyChanged("DHCPAddressSpace24");
                NotifyOfPropertyChange("DHCPAddressSpace8");
            }
        }
        /// <summary>
        /// DHCP Address Space 10.x.x.x
        /// </summary>
        [CompareProperty("DHCP Address Space 10.x.x.x\\8", (int)CompareTag.RouterConfigDHCPAddressSpace8, false, "", "", false)]
        public bool DHCPAddressSpace8
        {
            // The inverse of the model flag, so exactly one of the two address-space properties is
            // true at any time.
            get { return !CurrentRouterConfigOptionsModel.DHCPAddressSpace; }
            set
            {
                if (value)
                    _dhcpAddressSpace24 = false;

                // Stores the inverse: selecting 10.x (true) writes false to the model, and
                // clearing it writes true.
                CurrentRouterConfigOptionsModel.DHCPAddressSpace = value == true ? false : true;
                _dhcpAddressSpace8 = value;

                if (value)
                {
                    // Mirrors the 24-space setter: the 10.x space sets both pool ends' first octet
                    // to "10", and leaving it sets them back to "192".
                    DhcpLowIpAddr0 = "10";
                    DhcpHighIpAddr0 = "10";
                }
                else
                {
                    DhcpLowIpAddr0 = "192";
                    DhcpHighIpAddr0 = "192";
                }

                NotifyOfPropertyChange(nameof(DhcpHighIPAddrHasErrors));
                NotifyOfPropertyChange(nameof(DhcpLowIPAddrHasErrors));
                RaisePropertyChanged("DHCPAddressSpace8");
                NotifyOfPropertyChange("DHCPAddressSpace24");
            }
        }
        /// <summary>
        /// Ip Address Fields
        /// </summary>
        /// <value></value>
        public string DhcpLowIpAddr0
        {
            get { return CurrentRouterConfigOptionsModel.DhcpLowIpAddr0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                // Each DHCP octet setter copies the value into its field and the model, then
                // re-announces only the error flag for its own end of the pool.
                _dhcpLowIpAdd0 = value;
                CurrentRouterConfigOptionsModel.DhcpLowIpAddr0 = value;
                RaisePropertyChanged("DhcpLowIpAddr0");
                NotifyOfPropertyChange(nameof(DhcpLowIPAddrHasErrors));
            }
        }
        public string DhcpLowIpAddr1
        {
            get { return CurrentRouterConfigOptionsModel.DhcpLowIpAddr1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dhcpLowIpAdd1 = value;
                CurrentRouterConfigOptionsModel.DhcpLowIpAddr1 = value;
                RaisePropertyChanged("DhcpLowIpAddr1");
                NotifyOfPropertyChange(nameof(DhcpLowIPAddrHasErrors));
            }
        }
        public string DhcpLowIpAddr2
        {
            get { return CurrentRouterConfigOptionsModel.DhcpLowIpAddr2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dhcpLowIpAdd2 = value;
                CurrentRouterConfigOptionsModel.DhcpLowIpAddr2 = value;
                RaisePropertyChanged("DhcpLowIpAddr2");
                NotifyOfPropertyChange(nameof(DhcpLowIPAddrHasErrors));
            }
        }
        public string DhcpLowIpAddr3
        {
            get { return CurrentRouterConfigOptionsModel.DhcpLowIpAddr3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dhcpLowIpAdd3 = value;
                CurrentRouterConfigOptionsModel.DhcpLowIpAddr3 = value;
                RaisePropertyChanged("DhcpLowIpAddr3");
                NotifyOfPropertyChange(nameof(DhcpLowIPAddrHasErrors));
            }
        }

        public string DhcpHighIpAddr0
        {
            get { return CurrentRouterConfigOptionsModel.DhcpHighIpAddr0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dhcpHighIpAdd0 = value;
                CurrentRouterConfigOptionsModel.DhcpHighIpAddr0 = value;
                RaisePropertyChanged("DhcpHighIpAddr0");
                NotifyOfPropertyChange(nameof(DhcpHighIPAddrHasErrors));
            }
        }
        public string DhcpHighIpAddr1
        {
            get { return CurrentRouterConfigOptionsModel.DhcpHighIpAddr1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dhcpHighIpAdd1 = value;
                CurrentRouterConfigOptionsModel.DhcpHighIpAddr1 = value;
                RaisePropertyChanged("DhcpHighIpAddr1");
                NotifyOfPropertyChange(nameof(DhcpHighIPAddrHasErrors));
            }
        }

        public string DhcpHighIpAddr2
        {
            get { return CurrentRouterConfigOptionsModel.DhcpHighIpAddr2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dhcpHighIpAdd2 = value;
                CurrentRouterConfigOptionsModel.DhcpHighIpAddr2 = value;
                RaisePropertyChanged("DhcpHighIpAddr2");
                NotifyOfPropertyChange(nameof(DhcpHighIPAddrHasErrors));
            }
        }
        public string DhcpHighIpAddr3
        {
            get { return CurrentRouterConfigOptionsModel.DhcpHighIpAddr3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _dhcpHighIpAdd3 = value;
                CurrentRouterConfigOptionsModel.DhcpHighIpAddr3 = value;
                RaisePropertyChanged("DhcpHighIpAddr3");
                NotifyOfPropertyChange(nameof(DhcpHighIPAddrHasErrors));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool DhcpLowIPAddrHasErrors
        {
            get
            {
                // In 192.168 mode only octet 3 is tested; in 10.x mode octets 1 to 3 are tested.
                // Octet 0 is never tested, as the mode setters write it. For example, 192.168 mode
                // with octet 3 set to "300" gives true.
                if (DHCPAddressSpace24)
                    return HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpLowIpAddr3);
                else
                {
                    return HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpLowIpAddr1) ||
                        HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpLowIpAddr2) ||
                        HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpLowIpAddr3);
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool DhcpHighIPAddrHasErrors
        {
            get
            {
                // Mirrors DhcpLowIPAddrHasErrors for the high end of the pool; for example, 10.x
                // mode with octet 1 set to "256" gives true.
                if (DHCPAddressSpace24)
                    return HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpHighIpAddr3);
                else
                {
                    return HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpHighIpAddr1) ||
                        HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpHighIpAddr2) ||
                        HasIPAddrErrors(CurrentRouterConfigOptionsModel.DhcpHighIpAddr3);
                }
            }
        }
        /// <summary>
        /// Ip Address Fields
        /// </summary>
        /// <value></value>
        public string PrimaryDNSIp0
        {
            get { return CurrentRouterConfigOptionsModel.PrimaryDNSIp0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                // The DNS octet setters follow the same blank-to-"0" and re-announce pattern as
                // the DMZ octets.
                _primaryDNSIp0 = value;
                CurrentRouterConfigOptionsModel.PrimaryDNSIp0 = value;
                RaisePropertyChanged("PrimaryDNSIp0");
                NotifyOfPropertyChange(nameof(PrimaryDNSIPAddrHasErrors));
            }
        }
        public string PrimaryDNSIp1
        {
            get { return CurrentRouterConfigOptionsModel.PrimaryDNSIp1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _primaryDNSIp1 = value;
                CurrentRouterConfigOptionsModel.PrimaryDNSIp1 = value;
                RaisePropertyChanged("PrimaryDNSIp1");
                NotifyOfPropertyChange(nameof(PrimaryDNSIPAddrHasErrors));
            }
        }
        public string PrimaryDNSIp2
        {
            get { return CurrentRouterConfigOptionsModel.PrimaryDNSIp2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _primaryDNSIp2 = value;
                CurrentRouterConfigOptionsModel.PrimaryDNSIp2 = value;
                RaisePropertyChanged("PrimaryDNSIp2");
                NotifyOfPropertyChange(nameof(PrimaryDNSIPAddrHasErrors));
            }
        }
        public string PrimaryDNSIp3
        {
            get { return CurrentRouterConfigOptionsModel.PrimaryDNSIp3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _primaryDNSIp3 = value;
                CurrentRouterConfigOptionsModel.PrimaryDNSIp3 = value;
                RaisePropertyChanged("PrimaryDNSIp3");
                NotifyOfPropertyChange(nameof(PrimaryDNSIPAddrHasErrors));
            }
        }

        public string SecondaryDNSIp0
        {
            get { return CurrentRouterConfigOptionsModel.SecondaryDNSIp0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _secondaryDNSIp0 = value;
                CurrentRouterConfigOptionsModel.SecondaryDNSIp0 = value;
                RaisePropertyChanged("SecondaryDNSIp0");
                NotifyOfPropertyChange(nameof(SecondaryDNSIPAddrHasErrors));
            }
        }
        public string SecondaryDNSIp1
        {
            get { return CurrentRouterConfigOptionsModel.SecondaryDNSIp1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _secondaryDNSIp1 = value;
                CurrentRouterConfigOptionsModel.SecondaryDNSIp1 = value;
                RaisePropertyChanged("SecondaryDNSIp1");
                NotifyOfPropertyChange(nameof(SecondaryDNSIPAddrHasErrors));
            }
        }
        public string SecondaryDNSIp2
        {
            get { return CurrentRouterConfigOptionsModel.SecondaryDNSIp2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _secondaryDNSIp2 = value;
                CurrentRouterConfigOptionsModel.SecondaryDNSIp2 = value;
                RaisePropertyChanged("SecondaryDNSIp2");
                NotifyOfPropertyChange(nameof(SecondaryDNSIPAddrHasErrors));
            }
        }
        public string SecondaryDNSIp3
        {
            get { return CurrentRouterConfigOptionsModel.SecondaryDNSIp3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _secondaryDNSIp3 = value;
                CurrentRouterConfigOptionsModel.SecondaryDNSIp3 = value;
                RaisePropertyChanged("SecondaryDNSIp3");
                NotifyOfPropertyChange(nameof(SecondaryDNSIPAddrHasErrors));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool PrimaryDNSIPAddrHasErrors
        {
            get
            {
                // Same 0..255 test as the DMZ address over all four octets. Unlike the VCH DNS
                // checks, it does not depend on radio type or any enable flag.
                return HasIPAddrErrors(CurrentRouterConfigOptionsModel.PrimaryDNSIp0) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.PrimaryDNSIp1) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.PrimaryDNSIp2) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.PrimaryDNSIp3);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool SecondaryDNSIPAddrHasErrors
        {
            get
            {
                // Same ungated four-octet test for the secondary DNS address.
                return HasIPAddrErrors(CurrentRouterConfigOptionsModel.SecondaryDNSIp0) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.SecondaryDNSIp1) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.SecondaryDNSIp2) ||
                    HasIPAddrErrors(CurrentRouterConfigOptionsModel.SecondaryDNSIp3);
            }
        }
        /// <summary>
        /// Check if the radio is VCH Supported Radio or not
        /// </summary>
        public bool IsVCHSupportedRadio
        {
            get
            {
                // Re-evaluated on every read from the active band split's radio ID, so it follows
                // changes of the active radio. It needs PersonalitySynopsisModel and its
                // ActiveRadioTypeBandSplit to be set.
                return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        /// <summary>
        /// Vch Dhcp Server Enabled 
        /// </summary>
        public bool VchDhcpEnable
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpEnable; }
            set
            {
                // Every VCH range check returns false while the server is disabled, so all five
                // flags are announced again when this changes.
                _vchDhcpEnable = value;
                CurrentRouterConfigOptionsModel.VchDhcpEnable = value;
                RaisePropertyChanged("VchDhcpEnable");

                NotifyOfPropertyChange(nameof(VchDhcpSubnetAddrHasErrors));
                NotifyOfPropertyChange(nameof(VchDhcpLowIPAddrHasErrors));
                NotifyOfPropertyChange(nameof(VchDhcpHighIPAddrHasErrors));
                NotifyOfPropertyChange(nameof(VchPrimaryDNSIPAddrHasErrors));
                NotifyOfPropertyChange(nameof(VchSecondaryDNSIPAddrHasErrors));
            }
        }
        /// <summary>
        /// If true Vch Dhcp server can work with or without CCM
        /// Mngt Clr
        /// </summary>
        [Obsolete("Removed in R10A06")]
        public bool VchUseCCMDhcpEnable
        {//Mngt Clr
            // The setter discards any assigned value, so the getter keeps reporting the model's
            // stored flag; the Obsolete attribute makes the compiler warn wherever it is used.
            get { return CurrentRouterConfigOptionsModel.VchUseCCMDhcpEnable; }
            set
            {
            }
        }
        /// <summary>
        /// Vch Dhcp Ip Address 
        /// </summary>
        public string VchDhcpSubnetAddr0
        {
            // Subnet octets 0, 1 and 3 are stored as given, without the blank-to-"0" rule; octets
            // 0 and 1 also raise no error flag.
            get { return CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr0; }
            set
            {
                _vchDhcpSubnetAddr0 = value;
                CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr0 = value;
                RaisePropertyChanged("VchDhcpSubnetAddr0");
            }
        }
        public string VchDhcpSubnetAddr1
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr1; }
            set
            {
                _vchDhcpSubnetAddr1 = value;
                CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr1 = value;
                RaisePropertyChanged("VchDhcpSubnetAddr1");
            }
        }

        public string VchDhcpSubnetAddr2
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchDhcpSubnetAddr2 = value;
                CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr2 = value;
                RaisePropertyChanged("VchDhcpSubnetAddr2");

                // The subnet flag is announced before the copy; the pool setters called next raise
                // their own change events.
                NotifyOfPropertyChange(nameof(VchDhcpSubnetAddrHasErrors));
                VchDhcpHighIpAddr2 = value;
                VchDhcpLowIpAddr2 = value;
            }
        }
        public string VchDhcpSubnetAddr3
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr3; }
            set
            {
                _vchDhcpSubnetAddr3 = value;
                CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr3 = value;
                RaisePropertyChanged("VchDhcpSubnetAddr3");

                // Announces the subnet flag, although that check reads only the third octet.
                NotifyOfPropertyChange(nameof(VchDhcpSubnetAddrHasErrors));
            }
        }
        /// <summary>
        /// VchDhcp Low IP Address
        /// </summary>
        public string VchDhcpLowIpAddr0
        {
            // Low-end octets 0 to 2 are plain pass-throughs; octet 2 is also written by the
            // VchDhcpSubnetAddr2 setter.
            get { return CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr0; }
            set
            {
                _vchDhcpLowIpAddr0 = value;
                CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr0 = value;
                RaisePropertyChanged("VchDhcpLowIpAddr0");
            }
        }
        public string VchDhcpLowIpAddr1
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr1; }
            set
            {
                _vchDhcpLowIpAddr1 = value;
                CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr1 = value;
                RaisePropertyChanged("VchDhcpLowIpAddr1");
            }
        }
        public string VchDhcpLowIpAddr2
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr2; }
            set
            {
                _vchDhcpLowIpAddr2 = value;
                CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr2 = value;
                RaisePropertyChanged("VchDhcpLowIpAddr2");
            }
        }
        public string VchDhcpLowIpAddr3
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr3; }
            set
            {
                // Only the last octet of the low end gets the blank-to-"0" rule and triggers its
                // range check.
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchDhcpLowIpAddr3 = value;
                CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr3 = value;
                RaisePropertyChanged("VchDhcpLowIpAddr3");

                NotifyOfPropertyChange(nameof(VchDhcpLowIPAddrHasErrors));
            }
        }
        /// <summary>
        /// VchDhcp High IP Address
        /// </summary>
        public string VchDhcpHighIpAddr0
        {
            // High-end octets 0 to 2 are plain pass-throughs like the low end's; octet 2 also
            // follows VchDhcpSubnetAddr2.
            get { return CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr0; }
            set
            {
                _vchDhcpHighIpAddr0 = value;
                CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr0 = value;
                RaisePropertyChanged("VchDhcpHighIpAddr0");
            }
        }
        public string VchDhcpHighIpAddr1
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr1; }
            set
            {
                _vchDhcpHighIpAddr1 = value;
                CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr1 = value;
                RaisePropertyChanged("VchDhcpHighIpAddr1");
            }
        }
        public string VchDhcpHighIpAddr2
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr2; }
            set
            {
                _vchDhcpHighIpAddr2 = value;
                CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr2 = value;
                RaisePropertyChanged("VchDhcpHighIpAddr2");
            }
        }
        public string VchDhcpHighIpAddr3
        {
            get { return CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr3; }
            set
            {
                // The last octet of the high end is normalized and validated by the gated 0..255
                // helper.
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchDhcpHighIpAddr3 = value;
                CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr3 = value;
                RaisePropertyChanged("VchDhcpHighIpAddr3");
                NotifyOfPropertyChange(nameof(VchDhcpHighIPAddrHasErrors));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool VchDhcpSubnetAddrHasErrors
        {
            get
            {
                // The third subnet octet must be 2..255 when the radio qualifies and the VCH
                // server is enabled; otherwise, or when blank, there is no error. For example, "1"
                // is flagged and "2" is not. Non-numeric text makes Convert.ToInt32 throw
                // FormatException.
                bool isVchDhcpAddSubnetIPInvalid = false;
                if (IsVCHSupportedRadio && VchDhcpEnable && !string.IsNullOrEmpty(CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr2))
                {
                    int ipValue = Convert.ToInt32(CurrentRouterConfigOptionsModel.VchDhcpSubnetAddr2);
                    if (ipValue < 2 || ipValue > 255)
                    {
                        isVchDhcpAddSubnetIPInvalid = true;
                    }
                }
                return isVchDhcpAddSubnetIPInvalid;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool VchDhcpLowIPAddrHasErrors
        {
            get
            {
                bool isVchDhcpLowIPAddrInvalid = false;
                // The last octet of the pool's low end must be 3..255 under the same gating, so
                // "2" is flagged. The high end uses the plain 0..255 helper instead.
                if (IsVCHSupportedRadio && VchDhcpEnable && !string.IsNullOrEmpty(CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr3))
                {
                    int ipValue = Convert.ToInt32(CurrentRouterConfigOptionsModel.VchDhcpLowIpAddr3);
                    if (ipValue < 3 || ipValue > 255)
                    {
                        isVchDhcpLowIPAddrInvalid = true;
                    }
                }
                return isVchDhcpLowIPAddrInvalid;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool VchDhcpHighIPAddrHasErrors
        {
            get
            {
                // Gated 0..255 check of the high end's last octet; for example, "256" is flagged
                // only while the radio qualifies and VCH DHCP is enabled.
                return HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchDhcpHighIpAddr3);
            }
        }
        /// <summary>
        /// If true Vch Dhcp server can work with or without CCM
        /// VchEnableWithOutCCM
        /// </summary>
        [Obsolete("Removed in R10A06")]
        public bool VchEnableWithOutCCM
        {//MngtClr
            // The setter discards assigned values; the getter still exposes the stored model flag.
            get { return CurrentRouterConfigOptionsModel.VchEnableWithOutCCM; }
            set
            {
            }
        }
        /// <summary>
        /// Vch Default Gateway Ip Address 
        /// </summary>
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp0
        {
            // The gateway getters still read the model, but all four setters discard input, so the
            // gateway keeps whatever the model already holds.
            get { return CurrentRouterConfigOptionsModel.VchDefaultGatewayIp0; }
            set
            {
            }
        }
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp1
        {
            get { return CurrentRouterConfigOptionsModel.VchDefaultGatewayIp1; }
            set
            {
            }
        }
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp2
        {
            get { return CurrentRouterConfigOptionsModel.VchDefaultGatewayIp2; }
            set
            {
            }
        }
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp3
        {
            get { return CurrentRouterConfigOptionsModel.VchDefaultGatewayIp3; }
            set
            {
            }
        }
        /// <summary>
        /// If true Vch Dhcp server can work with or without CCM
        /// VchUseDefaultGateway
        /// </summary>
        [Obsolete("Removed in R10A06")]
        public bool VchUseDefaultGateway
        {//Mngt Clr
            // The setter discards assigned values; the getter reports the model's stored flag.
            get { return CurrentRouterConfigOptionsModel.VchUseDefaultGateway; }
            set
            {
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Obsolete("Removed in R10A06")]
        public bool VchDefaultGatewayIPAddrHasErrors
        {
            get
            {
                // Always false, so the gateway never adds an error.
                return false;
            }
        }
        /// <summary>
        /// Primary DNS
        /// </summary>
        public string VchPrimaryDNSIp0
        {
            get { return CurrentRouterConfigOptionsModel.VchPrimaryDNSIp0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                // The VCH DNS setters use the same blank-to-"0" rule and announce the gated VCH
                // DNS error flag.
                _vchPrimaryDNSIp0 = value;
                CurrentRouterConfigOptionsModel.VchPrimaryDNSIp0 = value;
                RaisePropertyChanged("VchPrimaryDNSIp0");
                NotifyOfPropertyChange(nameof(VchPrimaryDNSIPAddrHasErrors));
            }
        }
        public string VchPrimaryDNSIp1
        {
            get { return CurrentRouterConfigOptionsModel.VchPrimaryDNSIp1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchPrimaryDNSIp1 = value;
                CurrentRouterConfigOptionsModel.VchPrimaryDNSIp1 = value;
                RaisePropertyChanged("VchPrimaryDNSIp1");
                NotifyOfPropertyChange(nameof(VchPrimaryDNSIPAddrHasErrors));
            }
        }
        public string VchPrimaryDNSIp2
        {
            get { return CurrentRouterConfigOptionsModel.VchPrimaryDNSIp2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchPrimaryDNSIp2 = value;
                CurrentRouterConfigOptionsModel.VchPrimaryDNSIp2 = value;
                RaisePropertyChanged("VchPrimaryDNSIp2");
                NotifyOfPropertyChange(nameof(VchPrimaryDNSIPAddrHasErrors));
            }
        }
        public string VchPrimaryDNSIp3
        {
            get { return CurrentRouterConfigOptionsModel.VchPrimaryDNSIp3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchPrimaryDNSIp3 = value;
                CurrentRouterConfigOptionsModel.VchPrimaryDNSIp3 = value;
                RaisePropertyChanged("VchPrimaryDNSIp3");
                NotifyOfPropertyChange(nameof(VchPrimaryDNSIPAddrHasErrors));
            }
        }
        /// <summary>
        /// Secondary DNS
        /// </summary>
        public string VchSecondaryDNSIp0
        {
            get { return CurrentRouterConfigOptionsModel.VchSecondaryDNSIp0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                // The secondary VCH DNS octets follow the same pattern as the primary ones.
                _vchSecondaryDNSIp0 = value;
                CurrentRouterConfigOptionsModel.VchSecondaryDNSIp0 = value;
                RaisePropertyChanged("VchSecondaryDNSIp0");
                NotifyOfPropertyChange(nameof(VchSecondaryDNSIPAddrHasErrors));
            }
        }
        public string VchSecondaryDNSIp1
        {
            get { return CurrentRouterConfigOptionsModel.VchSecondaryDNSIp1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchSecondaryDNSIp1 = value;
                CurrentRouterConfigOptionsModel.VchSecondaryDNSIp1 = value;
                RaisePropertyChanged("VchSecondaryDNSIp1");
                NotifyOfPropertyChange(nameof(VchSecondaryDNSIPAddrHasErrors));
            }
        }
        public string VchSecondaryDNSIp2
        {
            get { return CurrentRouterConfigOptionsModel.VchSecondaryDNSIp2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchSecondaryDNSIp2 = value;
                CurrentRouterConfigOptionsModel.VchSecondaryDNSIp2 = value;
                RaisePropertyChanged("VchSecondaryDNSIp2");
                NotifyOfPropertyChange(nameof(VchSecondaryDNSIPAddrHasErrors));
            }
        }
        public string VchSecondaryDNSIp3
        {
            get { return CurrentRouterConfigOptionsModel.VchSecondaryDNSIp3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";

                _vchSecondaryDNSIp3 = value;
                CurrentRouterConfigOptionsModel.VchSecondaryDNSIp3 = value;
                RaisePropertyChanged("VchSecondaryDNSIp3");
                NotifyOfPropertyChange(nameof(VchSecondaryDNSIPAddrHasErrors));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool VchPrimaryDNSIPAddrHasErrors
        {
            get
            {
                // Each octet goes through the gated helper, so VCH DNS values are never flagged
                // while the radio does not qualify or VCH DHCP is disabled.
                return HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchPrimaryDNSIp0) ||
                    HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchPrimaryDNSIp1) ||
                    HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchPrimaryDNSIp2) ||
                    HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchPrimaryDNSIp3);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool VchSecondaryDNSIPAddrHasErrors
        {
            get
            {
                // The same gated four-octet test for the secondary VCH DNS address.
                return HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchSecondaryDNSIp0) ||
                    HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchSecondaryDNSIp1) ||
                    HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchSecondaryDNSIp2) ||
                    HasVCHRouterConfigIPAddrErrors(CurrentRouterConfigOptionsModel.VchSecondaryDNSIp3);
            }
        }
        /// <summary>
        /// Property exposed for the Model.
        /// RouterConfigOptionsModel model is updated through this property. Automatic saving of value in Model is done here
        /// </summary>
        public RouterConfigOptionsModel CurrentRouterConfigOptionsModel { get { return _currentRouterConfigOptionsModel; } }
        #endregion
        #region Private Functions
        /// <summary>
        /// The gate comes first: an unsupported radio, disabled VCH DHCP or a blank value all mean
        /// no error. Otherwise the value must parse to 0..255, so "256" gives true, and text such
        /// as "abc" makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private bool HasVCHRouterConfigIPAddrErrors(string ipValue)
        {
            bool isVCHRCIPError = false;
            if (IsVCHSupportedRadio && VchDhcpEnable && !string.IsNullOrEmpty(ipValue))
            {
                int ipLowValue = Convert.ToInt32(ipValue);
                if (ipLowValue < 0 ||
                    ipLowValue > 255)
                {
                    isVCHRCIPError = true;
                }
            }
            return isVCHRCIPError;
        }
        /// <summary>
        /// Ungated test used by the DMZ, main DHCP and main DNS checks: blank is valid and anything
        /// parsing outside 0..255 is an error, so "-1" gives true.
        /// </summary>
        private bool HasIPAddrErrors(string ipValue)
        {
            bool hasError = false;
            if (!string.IsNullOrEmpty(ipValue))
            {
                int ip = Convert.ToInt32(ipValue);
                if (ip < 0 || ip > 255)
                {
                    hasError = true;
                }
            }
            return hasError;
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// This code added to correctly implement the disposable pattern for finalizable items created.
        /// Dispose(bool) below initiates any finalization required.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup happens only on the true path: the aggregator unsubscription runs
            // first, and the finally block disposes the base part even if unsubscribing throws.
            if (disposing)
            {
                try
                {
                    //Unsubscribed after finishing some processing
                    UnsubscribeFromAggregator();
                }
                finally
                {
                    // Runs after the unsubscription, so the aggregator reference is still
                    // available while this object detaches from it.
                    base.Dispose(true); //This disposes the base classes part of this object.
                }
            }
            else
            {
                //Let the inherited part of this object dispose also
                base.Dispose(false);
            }
        }
        #endregion
    }
}
