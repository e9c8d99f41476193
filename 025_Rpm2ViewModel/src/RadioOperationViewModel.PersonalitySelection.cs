/*
 * Handles personality selection and COM-connection refresh for the radio operations screen.
 * ClearCOM asks the connection manager to clear the first selected connection's COM link, rebuilds
 * that RadioConnection from the matching entry in the bound COM collection, and then rebinds the
 * personality list. RemoveFromRadioInfoColl and ClickActivate find a personality by name in
 * _radioVsPersColl, under the first selected connection's name, and hand it to
 * ConnectionManager.ActivateorRemoveFiles. ValidateTalkaround, OverrideAllowedPersonalities and
 * PreserveSelectedPersonalitiestoWrite check a personality before it is written. The bindable
 * properties read the shared _persList and _selectedConnections fields and raise the change
 * notifications the view binds to, so most members depend on index 0 of the selected connections.
 */
using System;

namespace RPM2_ViewModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.InteropServices;
    using RPM2_Model;
    using RPM2_RadioOperations;
    using RPM2_Utilities;

    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Clears the com.
        /// </summary>
        public void ClearCOM()
        {
            // Compared against IsCOMPortAvailable in the loop below, so only COM entries that
            // report an available port can match the selected connection.
            bool com = true;
            RadioConnection selectedRadioConnection = null;
            ObservableCollection<Connection> com5Connection = null;
            List<Connection> comlist = null;
            RadioConnection rcon = null;
            IEnumerator<Connection> radioEnumerator_1 = null;
            Connection radio = null;
            COMConnection comConnection = null;
            Exception ext = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClearCOM()");
                selectedRadioConnection = null;
                com5Connection = null;
                comlist = new List<Connection>();
                // Only the first selected connection is cleared; the list exists only because
                // ClearCom takes an array. With an empty SelectedConnections this indexer throws,
                // the catch block logs it, and nothing further happens.
                rcon = this.SelectedConnections[0];
                comlist.Add(rcon.con);
                
                // Clear the COM
                ConnectionManager.GetConnectionManager().ClearCom(comlist.ToArray());

                // After clearing, the bound COM collection is scanned for the entry whose device
                // path equals the selected connection's path, and rcon is rebuilt from it. If no
                // entry matches, rcon's fields are left as they were and only the rebinding and
                // notifications below run.
                com5Connection = ConnectionManager.GetConnectionManager().GetRadioBindedCollection(RadioConnType.COM);
                // The enumerator is disposed in the finally block whether the loop ends normally,
                // stops at the break, or throws.
                radioEnumerator_1 = com5Connection.GetEnumerator();
                try
                {
                    // Each entry is treated as a COMConnection. The loop ends at the first match
                    // or when the collection runs out.
                    while (radioEnumerator_1.MoveNext())
                    {
                        radio = radioEnumerator_1.Current;
                        selectedRadioConnection = new RadioConnection(RadioConnType.COM);
                        comConnection = radio as COMConnection;
                        // Both conditions must hold: the port reports available, and the device
                        // path equals the first selected connection's path. The break at the end
                        // means the first matching entry wins and later duplicates are ignored.
                        if (comConnection.IsCOMPortAvailable == com && comConnection.COMDevicePath == this.SelectedConnections[0].COMDevicePath)
                        {
                            rcon.ConnectionName = this.SelectedConnections[0].ConnectionName;
                            rcon.ConnectionType = this.SelectedConnections[0].ConnectionType;
                            rcon.ESN = string.Empty;
                            rcon.MsgFirmwareTooltip = string.Empty;
                            rcon.MsgforUnSupFrqTooltip = null;
                            rcon.RadioType = null;
                            rcon.FirmwareVersion = string.Empty;
                            rcon.IsUnSupFreq = false;
                            rcon.IsRadioInUse = false;
                            // The personality entry is cleared under the connection's current
                            // name, before ConnectionName is replaced by the device path further
                            // down. Doing this after the rename would look up the dictionary with
                            // the new name instead.
                            this._radioVsPersColl[rcon.ConnectionName].Clear();
                            // From here rcon refers to the freshly enumerated connection object
                            // rather than the one passed to ClearCom.
                            rcon.con = radio;
                            
                            Radios radioVariable = comConnection.RadioName;
                            // Radios.XG100M is replaced by Radios.XG100MGPS, so the description
                            // text comes from the XG100MGPS enum field.
                            if (radioVariable == Radios.XG100M)
                            {
                                radioVariable = Radios.XG100MGPS;
                            }

                            // The radio type text is filled only when the port is available and a
                            // serial number was read. For example, an empty RadioSerialNumber
                            // leaves RadioType as an empty string even though the port is open.
                            if (comConnection.IsCOMPortAvailable && comConnection.RadioSerialNumber.Length > 0)
                            {
                                // Reads the DescriptionAttribute on the enum field named by
                                // radioVariable.ToString(). Index [0] requires that field to carry
                                // the attribute; otherwise an exception is thrown and logged by
                                // the outer catch.
                                rcon.RadioType = (radioVariable.GetType().GetField(radioVariable.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0] as System.ComponentModel.DescriptionAttribute).Description;
                            }
                            else
                            {
                                rcon.RadioType = string.Empty;
                            }

                            // ConnectionType and ESN are set again after the reset above, now from
                            // the COM entry, so the ESN becomes the radio's serial number.
                            rcon.ConnectionType = RadioConnType.COM;
                            rcon.ESN = comConnection.RadioSerialNumber;

                            rcon.COMDevicePath = comConnection.COMDevicePath;

                            // Cached firmware, encryption and supported-frequency data are set to
                            // null so nothing from the earlier radio carries over. The transmit
                            // and receive limits are copied straight from the matched COM entry.
                            rcon.ReadFirmwareVersions = null;
                            rcon.AES = null;
                            rcon.DES = null;
                            rcon.dTxMax = comConnection.dTxMax;
                            rcon.dTxMin = comConnection.dTxMin;
                            rcon.dRxMax = comConnection.dRxMax;
                            rcon.dRxMin = comConnection.dRxMin;
                            rcon.SupportedFrequencies = null;
                            // RadioList is emptied in place rather than replaced, so anything
                            // bound to the existing list sees it cleared.
                            rcon.RadioList.Clear();

                            // From here the connection is named by its COM device path. Later
                            // lookups keyed by ConnectionName, such as in RemoveFromRadioInfoColl
                            // and ClickActivate, then use that path.
                            rcon.ConnectionName = comConnection.COMDevicePath;

                            rcon.IsCOMPortAvailable = comConnection.IsCOMPortAvailable;
                            rcon.FriendlyName = radio.FriendlyName;
                            break;
                        }
                    }
                }
                finally
                {
                    if (radioEnumerator_1 != null)
                    {
                        radioEnumerator_1.Dispose();
                    }
                }

                // Rebinding runs after the loop so the personality list reflects the refreshed
                // rcon. The three notifications then let bound views re-read the selection, the
                // list and its count.
                this.BindPersonalities();

                this.NotifyOfPropertyChange("SelectedConnections");

                this.NotifyOfPropertyChange("PersonalityList");

                this.NotifyOfPropertyChange("ItemCount");

                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClearCOM()");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the method returns normally whether or
                // not the clear and refresh completed.
                ext = ex;
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ext, string.Empty);
            }
        }

        /// <summary>
        /// Preserves the selected connections of the given media type.
        /// </summary>
        public void PreserveSelectedConnections(RadioConnType selectedMediaType)
        {
            // Each media type has its own remembered selection. The current selection is kept only
            // when its first connection has the same media type; otherwise that slot is reset to
            // null. Example: leaving USB while a WIFI connection is selected sets
            // PreviouslySelectedUSBConnections to null.
            if (selectedMediaType == RadioConnType.USB)
            {
                if (this.SelectedConnections != null && this.SelectedConnections.Count > 0 && this.SelectedConnections[0].ConnectionType == RadioConnType.USB)
                {
                    this.PreviouslySelectedUSBConnections = this.SelectedConnections;
                }
                else
                {
                    this.PreviouslySelectedUSBConnections = null;
                }
            }
            else if (selectedMediaType == RadioConnType.WIFI)
            {
                if (this.SelectedConnections != null && this.SelectedConnections.Count > 0 && this.SelectedConnections[0].ConnectionType == RadioConnType.WIFI)
                {
                    this.PreviouslySelectedWIFIConnections = this.SelectedConnections;
                }
                else
                {
                    this.PreviouslySelectedWIFIConnections = null;
                }
            }
            else if (selectedMediaType == RadioConnType.COM)
            {
                if (this.SelectedConnections != null && this.SelectedConnections.Count > 0 && this.SelectedConnections[0].ConnectionType == RadioConnType.COM)
                {
                    this.PreviouslySelectedCOMConnections = this.SelectedConnections;
                }
                else
                {
                    this.PreviouslySelectedCOMConnections = null;
                }
            }

            // The selection is cleared for every media type, including any not handled above, so
            // it must be preserved before this line runs.
            this.SelectedConnections = null;
        }

        /// <summary>
        /// Preserves the selected personalitiesto write.
        /// </summary>
        /// <param name="_selectedPersonality">The source.</param>
        public bool PreserveSelectedPersonalitiestoWrite(PersonalityPanelViewModel _selectedPersonality)
        {
            // The caller gets true only when HasErrorForCurrentRadio reports no error for the
            // current radio.
            return !_selectedPersonality.CurrentPersonalityModel.HasErrorForCurrentRadio();
        }

        /// <summary>
        /// Override allowed personalities.
        /// </summary>
        /// <param name="_Personalities"></param>
        public bool OverrideAllowedPersonalities(PersonalityPanelViewModel _Personalities)
        {
            GeneralOptionsModel personality;
            personality = _Personalities.CurrentPersonalityModel.CreateOption<GeneralOptionsModel>(ViewModelEnum.General);
            // AllowOverride is reset to false first, so a personality whose General options cannot
            // be created ends up not overridable.
            _Personalities.AllowOverride = false;
            if (personality != null)
            {
                // Override is allowed when PersonalityLockOut and AllowOverrides agree. Example:
                // lockout true with overrides true gives true; lockout true with overrides false
                // gives false; both false gives true; lockout false with overrides true gives
                // false.
                if ((personality.PersonalityLockOut && personality.AllowOverrides) ||
                    (!(personality.PersonalityLockOut) && !(personality.AllowOverrides)))
                {
                    _Personalities.AllowOverride = true;
                }
            }

            // The result is both stored on the panel view model and returned, so bindings on
            // AllowOverride and the caller see the same value.
            return _Personalities.AllowOverride;
        }

        /// <summary>
        /// Validates the talkaround.
        /// </summary>
        /// <returns><c>true</c> if a channel in the 763-806 MHz range allows talkaround; otherwise, <c>false</c>.</returns>
        public bool ValidateTalkaround()
        {
            SystemModel sys = null;
            ConvChannelModel ConvChan = null;
            P25ConvChannelModel P25ConvChan = null;
            P25TrunkSystemModel P25Trunk = null;
            TrunkChannelModel eChanP25Group = null;
            TrunkChannelModel eChanLowCC = null;
            TrunkChannelModel eChanEdacsTrunk1 = null;
            TrunkChannelModel eChanedcssys = null;
            TrunkChannelModel eChanIPedcssys = null;
            IEnumerator<DataElementModel> sysenumerator = null;
            IEnumerator<ChildDataElementModel> radioEnumerator_3 = null, radioEnumerator_4 = null, radioEnumerator_5 = null;
            IEnumerator<ChildDataElementModel> radioEnumerator_6 = null, radioEnumerator_7 = null, radioEnumerator_8 = null;
            IEnumerator<ChildDataElementModel> radioEnumerator_9 = null, radioEnumerator_10 = null, radioEnumerator_11 = null;
            ConvSystemModel convSys = null;
            P25ConvSystemModel p25ConvSys = null;
            EDACSSystemModel edacsSys = null;
            EDACSIPSystemModel edacsIPSys = null;
            P25GroupModel groupModel = null, P25Groups = null;
            ChildDataElementModel ChildConv = null, childP25Systems = null, childP25trunk = null;
            ChildDataElementModel childp2group = null, childp25grouptrunk = null, childp25 = null;
            ChildDataElementModel childEdacsTrunk = null, childEdacsSystems = null, childEdacsIpSystems = null;
            // Only the first item of SelectedPersToWrite is checked, and it must be a
            // PersonalityModel. This line runs before the try block, so an empty collection or a
            // different type throws to the caller instead of being logged.
            ObservableCollection<DataElementModel> systemsList = ((PersonalityModel)this.SelectedPersToWrite[0]).SystemsList;
            try
            {
                // Walks the systems in order and returns true at the first channel that qualifies;
                // later systems are not examined.
                sysenumerator = systemsList.GetEnumerator();
                try
                {
                    while (sysenumerator.MoveNext())
                    {
                        // current system
                        sys = sysenumerator.Current as SystemModel;

                        // Conventional and P25 conventional channels qualify when both receive and
                        // transmit frequencies, as converted by bRule.ConvertToDouble, lie in the
                        // inclusive range 763 to 806, and either the two are equal or
                        // AllowTalkaround is set.
                        if (sys.Type == ModelSystemType.CONVENTIONAL)
                        {
                            convSys = sys as ConvSystemModel;
                            if (convSys != null && convSys.ConvSet != null)
                            {
                                radioEnumerator_3 = convSys.ConvSet.ListOfChannelOrGroup.GetEnumerator();
                                try
                                {
                                    while (radioEnumerator_3.MoveNext())
                                    {
                                        ChildConv = radioEnumerator_3.Current;
                                        ConvChan = ChildConv as ConvChannelModel;
                                        // Example: Rx 770 with Tx 790 and AllowTalkaround false is
                                        // skipped; the same pair with AllowTalkaround true returns
                                        // true; Rx 770 with Tx 810 is skipped whatever the flag,
                                        // because Tx is outside the range.
                                        if (bRule.ConvertToDouble(ConvChan.RxFreq) >= 763 && bRule.ConvertToDouble(ConvChan.RxFreq) <= 806)
                                        {
                                            if (bRule.ConvertToDouble(ConvChan.TxFreq) >= 763 && bRule.ConvertToDouble(ConvChan.TxFreq) <= 806)
                                            {
                                                if (bRule.ConvertToDouble(ConvChan.RxFreq) == bRule.ConvertToDouble(ConvChan.TxFreq) || ConvChan.AllowTalkaround)
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (radioEnumerator_3 != null)
                                    {
                                        radioEnumerator_3.Dispose();
                                    }
                                }
                            }
                        }
                        else if (sys.Type == ModelSystemType.P25CONVSYS)
                        {
                            p25ConvSys = sys as P25ConvSystemModel;
                            if (p25ConvSys != null && p25ConvSys.P25ConvSet != null)
                            {
                                radioEnumerator_4 = p25ConvSys.P25ConvSet.ListOfChannelOrGroup.GetEnumerator();
                                try
                                {
                                    while (radioEnumerator_4.MoveNext())
                                    {
                                        childP25Systems = radioEnumerator_4.Current;
                                        P25ConvChan = childP25Systems as P25ConvChannelModel;
                                        // Same range and talkaround test as the conventional
                                        // branch, applied to P25 conventional channels.
                                        if (bRule.ConvertToDouble(P25ConvChan.RxFreq) >= 763 && bRule.ConvertToDouble(P25ConvChan.RxFreq) <= 806)
                                        {
                                            if (bRule.ConvertToDouble(P25ConvChan.TxFreq) >= 763 && bRule.ConvertToDouble(P25ConvChan.TxFreq) <= 806)
                                            {
                                                if (bRule.ConvertToDouble(P25ConvChan.RxFreq) == bRule.ConvertToDouble(P25ConvChan.TxFreq) || P25ConvChan.AllowTalkaround)
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (radioEnumerator_4 != null)
                                    {
                                        radioEnumerator_4.Dispose();
                                    }
                                }

                                // After the conventional channels, each P25 group's trunked
                                // frequency set is also checked. These trunk channels have no
                                // AllowTalkaround test, so only equal receive and transmit
                                // frequencies inside the range count. Items that are not
                                // P25GroupModel, or groups without a trunked frequency set, are
                                // skipped.
                                if (p25ConvSys.P25ConvSet.P25GroupSet != null)
                                {
                                    radioEnumerator_5 = p25ConvSys.P25ConvSet.P25GroupSet.ListOfChannelOrGroup.GetEnumerator();
                                    try
                                    {
                                        while (radioEnumerator_5.MoveNext())
                                        {
                                            childp2group = radioEnumerator_5.Current;
                                            groupModel = childp2group as P25GroupModel;
                                            if (groupModel != null)
                                            {
                                                if (groupModel.TrunkedFrequencySet != null)
                                                {
                                                    radioEnumerator_6 = groupModel.TrunkedFrequencySet.ListOfChannelOrGroup.GetEnumerator();
                                                    try
                                                    {
                                                        while (radioEnumerator_6.MoveNext())
                                                        {
                                                            childp25 = radioEnumerator_6.Current;
                                                            eChanP25Group = childp25 as TrunkChannelModel;
                                                            // Example: Rx 780 with Tx 780 returns true; Rx 780
                                                            // with Tx 781 does not, even though both are in
                                                            // range.
                                                            if (bRule.ConvertToDouble(eChanP25Group.RxFreq) >= 763 && bRule.ConvertToDouble(eChanP25Group.RxFreq) <= 806)
                                                            {
                                                                if (bRule.ConvertToDouble(eChanP25Group.TxFreq) >= 763 && bRule.ConvertToDouble(eChanP25Group.TxFreq) <= 806)
                                                                {
                                                                    if (bRule.ConvertToDouble(eChanP25Group.RxFreq) == bRule.ConvertToDouble(eChanP25Group.TxFreq))
                                                                    {
                                                                        return true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        if (radioEnumerator_6 != null)
                                                        {
                                                            radioEnumerator_6.Dispose();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        if (radioEnumerator_5 != null)
                                        {
                                            radioEnumerator_5.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                        else if (sys.Type == ModelSystemType.P25TRKSYS)
                        {
                            // P25 trunked systems check both the channels of the trunk set and the
                            // trunked frequency sets of every group in GroupSet, using the same
                            // equal-frequency rule. Either part is skipped when its set is null.
                            P25Trunk = sys as P25TrunkSystemModel;
                            if (P25Trunk != null)
                            {
                                if (P25Trunk.TrunkSet != null)
                                {
                                    radioEnumerator_7 = P25Trunk.TrunkSet.ListOfChannelOrGroup.GetEnumerator();
                                    try
                                    {
                                        while (radioEnumerator_7.MoveNext())
                                        {
                                            childP25trunk = radioEnumerator_7.Current;
                                            eChanLowCC = childP25trunk as TrunkChannelModel;
                                            // Trunk set channels count only when receive and
                                            // transmit are equal and both lie between 763 and 806
                                            // inclusive.
                                            if (bRule.ConvertToDouble(eChanLowCC.RxFreq) >= 763 && bRule.ConvertToDouble(eChanLowCC.RxFreq) <= 806)
                                            {
                                                if (bRule.ConvertToDouble(eChanLowCC.TxFreq) >= 763 && bRule.ConvertToDouble(eChanLowCC.TxFreq) <= 806)
                                                {
                                                    if (bRule.ConvertToDouble(eChanLowCC.RxFreq) == bRule.ConvertToDouble(eChanLowCC.TxFreq))
                                                    {
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        if (radioEnumerator_7 != null)
                                        {
                                            radioEnumerator_7.Dispose();
                                        }
                                    }
                                }

                                if (P25Trunk != null)
                                {
                                    if (P25Trunk.GroupSet != null)
                                    {
                                        radioEnumerator_8 = P25Trunk.GroupSet.ListOfChannelOrGroup.GetEnumerator();
                                        try
                                        {
                                            while (radioEnumerator_8.MoveNext())
                                            {
                                                childp25grouptrunk = radioEnumerator_8.Current;
                                                P25Groups = childp25grouptrunk as P25GroupModel;
                                                if (P25Groups != null)
                                                {
                                                    if (P25Groups.TrunkedFrequencySet != null)
                                                    {
                                                        radioEnumerator_9 = P25Groups.TrunkedFrequencySet.ListOfChannelOrGroup.GetEnumerator();
                                                        try
                                                        {
                                                            while (radioEnumerator_9.MoveNext())
                                                            {
                                                                childEdacsTrunk = radioEnumerator_9.Current;
                                                                eChanEdacsTrunk1 = childEdacsTrunk as TrunkChannelModel;
                                                                // Channels inside each group's trunked frequency set
                                                                // use the same equal-frequency test as the trunk set
                                                                // above.
                                                                if (bRule.ConvertToDouble(eChanEdacsTrunk1.RxFreq) >= 763 && bRule.ConvertToDouble(eChanEdacsTrunk1.RxFreq) <= 806)
                                                                {
                                                                    if (bRule.ConvertToDouble(eChanEdacsTrunk1.TxFreq) >= 763 && bRule.ConvertToDouble(eChanEdacsTrunk1.TxFreq) <= 806)
                                                                    {
                                                                        if (bRule.ConvertToDouble(eChanEdacsTrunk1.RxFreq) == bRule.ConvertToDouble(eChanEdacsTrunk1.TxFreq))
                                                                        {
                                                                            return true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        finally
                                                        {
                                                            if (radioEnumerator_9 != null)
                                                            {
                                                                radioEnumerator_9.Dispose();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            if (radioEnumerator_8 != null)
                                            {
                                                radioEnumerator_8.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (sys.Type == ModelSystemType.TRUNKED)
                        {
                            // EDACSSystemModel and EDACSIPSystemModel systems apply the
                            // equal-frequency rule to their trunk set channels only; they have no
                            // group sets to walk here.
                            edacsSys = sys as EDACSSystemModel;
                            if (edacsSys != null && edacsSys.TrunkSet != null)
                            {
                                radioEnumerator_10 = edacsSys.TrunkSet.ListOfChannelOrGroup.GetEnumerator();
                                try
                                {
                                    while (radioEnumerator_10.MoveNext())
                                    {
                                        childEdacsSystems = radioEnumerator_10.Current;
                                        eChanedcssys = childEdacsSystems as TrunkChannelModel;
                                        if (bRule.ConvertToDouble(eChanedcssys.RxFreq) >= 763 && bRule.ConvertToDouble(eChanedcssys.RxFreq) <= 806)
                                        {
                                            if (bRule.ConvertToDouble(eChanedcssys.TxFreq) >= 763 && bRule.ConvertToDouble(eChanedcssys.TxFreq) <= 806)
                                            {
                                                if (bRule.ConvertToDouble(eChanedcssys.RxFreq) == bRule.ConvertToDouble(eChanedcssys.TxFreq))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (radioEnumerator_10 != null)
                                    {
                                        radioEnumerator_10.Dispose();
                                    }
                                }
                            }
                        }
                        else if (sys.Type == ModelSystemType.EASYS)
                        {
                            edacsIPSys = sys as EDACSIPSystemModel;
                            if (edacsIPSys != null && edacsIPSys.TrunkSet != null)
                            {
                                radioEnumerator_11 = edacsIPSys.TrunkSet.ListOfChannelOrGroup.GetEnumerator();
                                try
                                {
                                    while (radioEnumerator_11.MoveNext())
                                    {
                                        childEdacsIpSystems = radioEnumerator_11.Current;
                                        eChanIPedcssys = childEdacsIpSystems as TrunkChannelModel;
                                        if (bRule.ConvertToDouble(eChanIPedcssys.RxFreq) >= 763 && bRule.ConvertToDouble(eChanIPedcssys.RxFreq) <= 806)
                                        {
                                            if (bRule.ConvertToDouble(eChanIPedcssys.TxFreq) >= 763 && bRule.ConvertToDouble(eChanIPedcssys.TxFreq) <= 806)
                                            {
                                                if (bRule.ConvertToDouble(eChanIPedcssys.RxFreq) == bRule.ConvertToDouble(eChanIPedcssys.TxFreq))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (radioEnumerator_11 != null)
                                    {
                                        radioEnumerator_11.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (sysenumerator != null)
                    {
                        sysenumerator.Dispose();
                    }
                }

                // Reached only when no channel in any system qualified.
                return false;
            }
            catch (Exception ex)
            {
                // An exception while walking the systems is logged and also yields false, so false
                // does not distinguish a failure from the absence of a qualifying channel.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }

            // Exit the Talkaround validation fails
            return false;
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether all personalities are allowed to select..
        /// </summary>
        /// <value>
        ///   <c>true</c> if all personalities are selected; otherwise, <c>false</c>.
        /// </value>
        public bool AllPersonalities
        {
            // The MarshalAs attributes make the bool marshal as a single byte when the accessor is
            // called through interop; they do not change managed behaviour.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._allPersonalities;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._allPersonalities = value;
                // Setting the flag pushes the same checked state to every item in the current
                // list. Items added to the list later are not changed by this setter.
                if (this._persList != null)
                {
                    foreach (ReadRadioPersonalityInfo personality in this._persList)
                    {
                        // Change the status of each personality
                        personality.CheckedPersName = value;
                    }
                }

                this.NotifyOfPropertyChange("AllPersonalities");
            }
        }

        /// <summary>
        /// Gets or sets the persList.
        /// </summary>
        /// <value>The persList.</value>
        public ObservableCollection<ReadRadioPersonalityInfo> PersonalityList
        {
            get
            {
                return this._persList;
            }

            set
            {
                // Replacing the list neither reapplies AllPersonalities to the new items nor
                // raises ItemCount; callers such as ClearCOM raise ItemCount themselves.
                this._persList = value;
                this.NotifyOfPropertyChange("PersonalityList");
            }
        }

        /// <summary>
        /// Getter for Number of items in the collection
        /// </summary>
        public int ItemCount
        {
            get
            {
                // The count follows the list that belongs to the current operation: personalities
                // for Read and Activate, load codes, audio entries or user profiles. A null list,
                // or any other operation, gives 0.
                if (this.RadioOperation == RadioOperationType.Read || this.RadioOperation == RadioOperationType.Activate)
                {
                    return this.PersonalityList != null ? this.PersonalityList.Count : 0;
                }
                else if (this.RadioOperation == RadioOperationType.LoadCode)
                {
                    return this.LoadCodeList != null ? this.LoadCodeList.Count : 0;
                }
                else if (this.RadioOperation == RadioOperationType.ReadAudio)
                {
                    return this.RadioAudioInfoList != null ? this.RadioAudioInfoList.Count : 0;
                }
                else if (this.RadioOperation == RadioOperationType.UserProfile)
                {
                    return this.RadioUserProfileList != null ? this.RadioUserProfileList.Count : 0;
                }

                return 0;
            }
        }

        /// <summary>
        /// Getter to enable or disable Read button based on selected personality.
        /// </summary>
        public bool IsReadEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // A first selected connection whose name contains the text Virtual Radio enables
                // Read without any checked personality. _selectedConnections must not be null
                // here; an empty one falls through to the checked-item scan.
                if (this._selectedConnections.Count > 0 && this._selectedConnections[0].ConnectionName.Contains("Virtual Radio"))
                {
                    return true;
                }

                // Otherwise Read is enabled as soon as one personality in the list is checked; a
                // null or empty list gives false.
                if (this._persList != null && this._persList.Count > 0)
                {
                    foreach (ReadRadioPersonalityInfo readRadio in this._persList)
                    {
                        if (readRadio.CheckedPersName == true)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the selectedPerstowrite.
        /// </summary>
        /// <value>The selectedPerstowrite.</value>
        public ObservableCollection<object> SelectedPersToWrite
        {
            get
            {
                return this._selectedPerstowrite;
            }

            set
            {
                this._selectedPerstowrite = value;
                // ValidateTalkaround reads its personality from the first item of this collection,
                // so it must be set before that check runs.
                this.NotifyOfPropertyChange("SelectedPersToWrite");
            }
        }

        /// <summary>
        /// Specify view model
        /// </summary>
        public OverrideViewModel SpecifyViewModel
        {
            get
            {
                return this._specifyViewModel;
            }

            set
            {
                this._specifyViewModel = value;
                this.NotifyOfPropertyChange("SpecifyViewModel");
            }
        }

        /// <summary>
        /// Gets or sets the Override Window IsOpen status
        /// </summary>
        public bool IsOverrideOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._isOverrideOpen;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isOverrideOpen = value;
                this.NotifyOfPropertyChange("IsOverrideOpen");
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether any personality is selected..
        /// </summary>
        /// <value>
        ///   <c>true</c> if any personality is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnyPersonalitySelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Same rule as IsReadEnabled: a Virtual Radio connection or at least one checked
                // personality gives true.
                if (this._selectedConnections.Count > 0 && this._selectedConnections[0].ConnectionName.Contains("Virtual Radio"))
                {
                    return true;
                }

                bool validValue = false;
                // The field is copied to a local first, so the null check and the loop use the
                // same list even if the field is replaced in between.
                ObservableCollection<ReadRadioPersonalityInfo> persList = this._persList;

                if (persList != null)
                {
                    foreach (ReadRadioPersonalityInfo readRadio in persList)
                    {
                        if (readRadio.CheckedPersName == true)
                        {
                            validValue = true;
                            break;
                        }
                    }
                }

                return validValue;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether Read Operation is in Progress
        /// </summary>
        public bool IsReadOperationInProgress
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._isReadOperationInProgress;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether radio 02 version file export is in progress or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if radio 02 export is in progress; otherwise, <c>false</c>.
        /// </value>
        public bool IsRadio02ExportClicked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._isRadio02ExportClicked;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isRadio02ExportClicked = value;
                // The value is also copied into the static CommonFunctionalities.IsRadio02Export,
                // so code reading that shared flag sees the same state. No property-change
                // notification is raised by this setter.
                CommonFunctionalities.IsRadio02Export = value;
            }
        }
        

        #region Public Methods
        
        /// <summary>
        /// Removes from radio info coll.
        /// </summary>
        /// <param name="readVal">The read value.</param>
        public void RemoveFromRadioInfoColl(ReadRadioPersonalityInfo readVal)
        {
            IEnumerator<ReadRadioPersonalityInfo> line = null;
            ReadRadioPersonalityInfo line1 = null;
            List<string> perName = null;
            // A one-element array holding the single connection passed to the connection manager,
            // which takes arrays.
            Connection[] conToRead = new Connection[1];
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RemoveFromRadioInfoColl(ReadRadioPersonalityInfo^ readVal)");

                // Collects the name to remove; at most one name is added, because the search stops
                // after the first match.
                perName = new List<string>();
                if (this._radioVsPersColl != null)
                {
                    // The dictionary is scanned for the entry keyed by the first selected
                    // connection's name. If no entry has that key, nothing is removed and only the
                    // notifications below run.
                    foreach (var item in this._radioVsPersColl)
                    {
                        if (item.Key == this._selectedConnections[0].ConnectionName)
                        {
                            line = item.Value.GetEnumerator();
                            try
                            {
                                while (line.MoveNext())
                                {
                                    line1 = line.Current;
                                    // Only the first personality with the same PersName is
                                    // handled, because every path inside this block ends with a
                                    // break.
                                    if (readVal.PersName == line1.PersName)
                                    {
                                        // An active personality is removed only if
                                        // CheckRemoveConditions allows it. Its second argument is
                                        // true only when the selected connection's RadioType
                                        // equals one specific radio type string. When the check
                                        // refuses, the loop stops and nothing is removed.
                                        if (line1.IsActiveFlag == true)
                                        {
                                            if (!this.CheckRemoveConditions(line1.PersName, this._selectedConnections[0].RadioType == "Unity XG-100 Mobile/CH 100"))
                                            {
                                                break;
                                            }
                                        }

                                        // The single connection and name are wrapped in arrays for
                                        // ActivateorRemoveFiles. The fourth argument false
                                        // requests removal here, whereas ClickActivate passes
                                        // true. Media type is WIFI whenever the USB toggle is off.
                                        conToRead[0] = this._selectedConnections[0].con;
                                        perName.Add(line1.PersName);

                                        // Pass as WIFI if USB toggle is set to false or pass USB info
                                        RadioConnType mediaType = !this.USB ? RadioConnType.WIFI : RadioConnType.USB;

                                        // remove from the existing personality
                                        ConnectionManager.GetConnectionManager().ActivateorRemoveFiles(mediaType, conToRead, perName.ToArray(), false, false);
                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                if (line != null)
                                {
                                    line.Dispose();
                                }
                            }
                        }
                    }
                }

                // The collection is not edited in this method. These notifications ask bound views
                // to re-read the list, its count and the all-selected state after the connection
                // manager call.
                this.NotifyOfPropertyChange("ItemCount");
                this.NotifyOfPropertyChange("PersonalityList");

                this.NotifyOfPropertyChange("AllPersonalities");
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RemoveFromRadioInfoColl(ReadRadioPersonalityInfo^ readVal)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        /// <summary>
        /// Clicks the activate.
        /// </summary>
        /// <param name="listItem">The list item.</param>
        public void ClickActivate(object listItem)
        {
            IEnumerator<ReadRadioPersonalityInfo> radioEnumerator_21 = null;
            ReadRadioPersonalityInfo item = null;
            List<string> perName = null;
            Connection[] conToRead = new Connection[1];
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClickActivate(Object^ listItem)");

                perName = new List<string>();
                // listItem must be a ReadRadioPersonalityInfo; any other type makes this cast
                // throw, which the catch below logs.
                ReadRadioPersonalityInfo mouseVal = (ReadRadioPersonalityInfo)listItem;
                if (this._radioVsPersColl != null)
                {
                    foreach (var item1 in this._radioVsPersColl)
                    {
                        // Same lookup as RemoveFromRadioInfoColl: the entry keyed by the first
                        // selected connection's name, then the first personality with a matching
                        // PersName.
                        if (item1.Key == this._selectedConnections[0].ConnectionName)
                        {
                            radioEnumerator_21 = item1.Value.GetEnumerator();
                            try
                            {
                                while (radioEnumerator_21.MoveNext())
                                {
                                    item = radioEnumerator_21.Current;
                                    if (mouseVal.PersName == item.PersName)
                                    {
                                        conToRead[0] = this._selectedConnections[0].con;
                                        perName.Add(item.PersName);

                                        // Pass as WIFI if USB toggle is set to false or pass USB info
                                        RadioConnType mediaType = !this.USB ? RadioConnType.WIFI : RadioConnType.USB;

                                        // Passing true as the fourth argument requests activation.
                                        // Unlike removal, no CheckRemoveConditions test is made
                                        // and no property-change notification follows.
                                        ConnectionManager.GetConnectionManager().ActivateorRemoveFiles(mediaType, conToRead, perName.ToArray(), true, false);
                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                if (radioEnumerator_21 != null)
                                {
                                    radioEnumerator_21.Dispose();
                                }
                            }
                        }
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ClickActivate(Object^ listItem)");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller cannot tell whether activation
                // was requested.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);
            }
        }

        #endregion
    }
}
