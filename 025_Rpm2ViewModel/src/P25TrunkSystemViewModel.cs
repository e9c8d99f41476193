/*
 * A partial view-model class that exposes one P25 trunk system's settings for binding: the home
 * WAN and unit ID, the Text Service Link IP address and UDP port, the roaming mode, the band hunt
 * spacing and the scan priority. Most properties read and write straight through to
 * CurrentP25TrunkSystemModel and then raise change notifications. The dotted RadioTxtLink string,
 * the four octet properties and the private _RadioTxtLinkIPAddr array are kept in step with one
 * another. While ImportViewModel.ImportInitiated is true, several setters act differently: names
 * are resolved to model objects, and the octet setters do not rebuild the dotted string. Turning
 * on any one of the three roaming modes switches the other two off and reassigns dependent
 * properties to their own values so that their setters run again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    using System.Yaml.Serialization;

    /// <summary>
    /// Represents a single P25 Trunk System. It understands:
    /// <list type="">
    /// <item>
    /// <description>Storing and retrieving the <b>Text Service Link</b> IP address and UDP port.</description>
    /// </item>
    /// <item>
    /// <description>Propagating the Text Service Link IP address and UDP port to all other
    /// P25 systems within the personality.
    /// </description>
    /// </item>
    /// <item>
    /// <description>Roaming (Fixed ProScan, Dynamic ProScan, Enhanced Control Channel) and band hunt spacing.</description>
    /// </item>
    /// <item>
    /// <description>The scan priority system and the systems being scanned.
    /// </description>
    /// </item>
    /// </list>
    /// </summary>
    public partial class P25TrunkSystem : TrunkSystem,
                                  IHandle<ConvSystem>,
                                  IHandle<P25ConvSystem>,
                                  IHandle<TrunkSetViewModel>,
                                  IHandle<P25GroupSet>,
                                  IHandle<IdenSetViewModel>,
                                  IHandle<IndividualCallSet>,
                                  IHandle<PhoneCallSet>,
                                  IHandle<P25NetworkViewModel>,
                                  IHandle<AddedRadioBandSplitDefinitionsViewModel>,
                                  IHandle<VACFileChangeMode>,
                                  IHandle<P25NetworksEventAggregator>,
                                  IHandle<P25SystemAndWanChangedEventAggregator>,
                                  IHandle<EDataConfiguration>,
                                  IHandle<EDataConfigurationsViewModel>,
                                  IHandle<PreferredSysTableEvent>,
                                  IHandle<P25TrunkSystem>,
                                  IHandle<SystemScanOptPriorityScan>,
                                  IHandle<P25TrunkCustomConvCheckEA>
    {
        #region Properties

        #region Clone/Optimum Properties

        /// <summary>
        /// Name of the Home WAN. Translates the name into the data model's data type
        /// while an import is in progress.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string HomeIdP25WanName
        {
            // Returns the name only while the selected WAN is still in P25NetworkModelList, so a
            // WAN that has been removed from that list yields an empty string instead of a stale
            // name.
            get
            {
                if (SelectedHomeWAN != null && P25NetworkModelList != null && P25NetworkModelList.Contains(SelectedHomeWAN))
                {
                    return SelectedHomeWAN.Name;
                }

                return "";
            }

            // Outside an import, any assignment is ignored, and the selection is left exactly as
            // it was.
            set
            {
                // Only applied while an import is in progress.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // The first network whose Name equals the value, compared exactly and with
                        // case, becomes the selection. If no network matches, SelectedHomeWAN
                        // keeps its previous value rather than being cleared.
                        ObservableCollection<ChildDataElementModel> p25NetworksList =
                            CurrentPersonalityModel.GetNetworks();
                        if (p25NetworksList != null && p25NetworksList.Count > 0)
                        {
                            foreach (ChildDataElementModel p25NetworkModel in p25NetworksList)
                            {
                                if (p25NetworkModel.Name == value)
                                {
                                    SelectedHomeWAN = (P25NetworkModel)p25NetworkModel;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty or null name during an import clears the selection.
                        SelectedHomeWAN = null;
                    }
                }
            }
        }

        /// <summary>
        /// The Home WAN view model. Setting it also assigns the Home WAN in the system model
        /// and <see cref="SelectedHomeWAN" />.
        /// </summary>
        public P25NetworkViewModel HomeIdP25Wan
        {
            get
            {
                // Returns the backing field whether or not it is null, so both branches give the
                // same result.
                P25NetworkViewModel result = _HomeIdP25Wan;
                if (_HomeIdP25Wan != null)
                {
                    return result;
                }
                return null;
            }

            set
            {
                // The field is stored even when the value is null, but a null value does not clear
                // the model's HomeWAN or SelectedHomeWAN, so both of those keep the previous
                // network.
                _HomeIdP25Wan = value;
                if (value != null)
                {
                    // The system model and SelectedHomeWAN now refer to the same network model, so
                    // HomeIdP25WanName reports its name as long as that model is in
                    // P25NetworkModelList.
                    CurrentP25TrunkSystemModel.HomeWAN = value.CurrentP25NetworkModel;
                    SelectedHomeWAN = value.CurrentP25NetworkModel;
                }

                RaisePropertyChanged("HomeIdP25Wan");
            }
        }

        /// <summary>
        /// Specifies the radio's unit ID within the P25 trunk system.
        /// </summary>
        [DefaultValue("1")]
        public string HomeIdUnitID
        {
            get
            {
                return CurrentP25TrunkSystemModel.HomeIdUnitID;
            }

            set
            {
                CurrentP25TrunkSystemModel.HomeIdUnitID = value;
                // The value is stored in the model in both cases; _validationFlag only decides
                // whether NotifyOfPropertyChange or RaisePropertyChanged announces it.
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("HomeIdUnitID");
                }
                else
                {
                    RaisePropertyChanged("HomeIdUnitID");
                }
            }
        }

        #endregion Clone/Optimum Properties

        #region Supporting IP Address/ServiceLink Properties

        /// <summary>
        /// Text Service Link IP address in dotted notation. The four octets are stored
        /// separately in the data model.
        /// </summary>
        [DefaultValue("0.0.0.0")]
        public string RadioTxtLink
        {
            get
            {
                string radioTxtLinkIpAddr = CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr0 +
                                            "." + CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr1 +
                                            "." + CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr2 +
                                            "." + CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr3;
                _radioTxtLinkIPAddress = radioTxtLinkIpAddr;

                return radioTxtLinkIpAddr;
            }

            // A value with fewer than three dots is padded with dots, so the missing octets are
            // left empty.
            set
            {
                // The earlier error on this property is cleared first; no range check happens
                // here, because octet range errors come from RadioTxtLinkIPAddrHasErrors.
                RemoveDataError("RadioTxtLink");
                _radioTxtLinkIPAddress = value;
                int i;
                string da;
                // Padding ensures that each of the three IndexOf calls below finds a dot. For
                // example, "10.1" becomes "10.1..", which leaves the third and fourth octets
                // empty. Text with more than three dots keeps the surplus in the last octet, so
                // "1.2.3.4.5" gives the fourth octet "4.5".
                while (value.Count(c => c == '.') < 3)
                {
                    value += ".";
                }

                // During an import, the octets go through the public octet setters, which turn
                // empty parts into "0" and raise notifications. Those setters do not call back
                // into RadioTxtLink while an import is running, so this does not recurse.
                if (ImportViewModel.ImportInitiated)
                {
                    string txtLink = value;

                    // Splay out the values of the 4 octets into the
                    // IP text link properties fields
                    for (i = 0; i < 3; i++)
                    {
                        // Each pass takes the text before the first dot as octet i and keeps the
                        // rest, so after three passes txtLink holds only the fourth octet.
                        int dotPos = txtLink.IndexOf(".");
                        _RadioTxtLinkIPAddr[i] = txtLink.Substring(0, dotPos);
                        txtLink = txtLink.Substring(dotPos + 1, txtLink.Length - dotPos - 1);
                        if (i == 0)
                        {
                            RadioTxtLinkIPAddr0 = _RadioTxtLinkIPAddr[0];
                        }
                        else if (i == 1)
                        {
                            RadioTxtLinkIPAddr1 = _RadioTxtLinkIPAddr[1];
                        }
                        else if (i == 2)
                        {
                            RadioTxtLinkIPAddr2 = _RadioTxtLinkIPAddr[2];
                        }
                        else if (i == 3)
                        {
                            RadioTxtLinkIPAddr3 = _RadioTxtLinkIPAddr[3];
                        }
                    }

                    // Whatever remains after the third dot becomes the fourth octet.
                    RadioTxtLinkIPAddr3 = txtLink;
                }

                // This second split writes the raw parts straight into the model, without the "0"
                // substitution that the octet setters apply. As a result, "10.1" leaves the model
                // with "10", "1", "" and "" even after an import.
                da = value;

                // Splay out the values of the 4 octets into the
                // data model fields
                for (i = 0; i < 3; i++)
                {
                    // Same splitting as above: the text before the first dot becomes the octet,
                    // and the remainder moves on.
                    int dot = da.IndexOf(".");
                    _RadioTxtLinkIPAddr[i] = da.Substring(0, dot);
                    da = da.Substring(dot + 1, da.Length - dot - 1);
                    if (i == 0)
                    {
                        CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr0 = _RadioTxtLinkIPAddr[0];
                    }
                    else if (i == 1)
                    {
                        CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr1 = _RadioTxtLinkIPAddr[1];
                    }
                    else if (i == 2)
                    {
                        CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr2 = _RadioTxtLinkIPAddr[2];
                    }
                    else if (i == 3)
                    {
                        CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr3 = _RadioTxtLinkIPAddr[3];
                    }
                }

                // The model's fourth octet receives the text left after the third dot.
                CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr3 = da;
            }
        }

        /// <summary>
        /// Field containing the UDP port of the Text Service Link.
        /// </summary>
        [DefaultValue("")]
        public string RadioTxtLinkUDPPort
        {
            get
            {
                return CurrentP25TrunkSystemModel.RadioTxtLinkUDPPort;
            }

            set
            {
                // The port is passed through as a string, with no parsing or range check here.
                CurrentP25TrunkSystemModel.RadioTxtLinkUDPPort = value;
            }
        }

        /// <summary>
        /// Text Service Link IP address, octet 1.
        /// </summary>
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr0
        {
            get
            {
                // Reading the octet refreshes its slot in the cache array from the model, and
                // RadioTxtLinkIPAddrHasErrors checks that array.
                _RadioTxtLinkIPAddr[0] = CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr0;
                return _RadioTxtLinkIPAddr[0];
            }

            set
            {
                // A cleared octet is stored as "0" rather than as an empty string.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                _RadioTxtLinkIPAddr[0] = value;
                CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr0 = value;
                // The error flag is announced after the array slot already holds the new value, so
                // a bound view re-reads the updated result.
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr0");

                // Outside an import, the dotted address is rebuilt from all four cached slots and
                // reassigned to RadioTxtLink, whose setter splits it and rewrites all four model
                // octets. During an import RadioTxtLink drives the octets itself, so this step is
                // skipped to avoid re-entering it.
                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _RadioTxtLinkIPAddr[0] + "." + _RadioTxtLinkIPAddr[1]
                                   + "." + _RadioTxtLinkIPAddr[2] + "." + _RadioTxtLinkIPAddr[3];
                }
            }
        }

        /// <summary>
        /// Text Service Link IP address, octet 2.
        /// </summary>
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr1
        {
            get
            {
                _RadioTxtLinkIPAddr[1] = CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr1;
                return _RadioTxtLinkIPAddr[1];
            }

            set
            {
                // Same handling as octet 1: an empty value becomes "0", the value is stored in the
                // cache and the model, and the dotted address is rebuilt outside an import.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                _RadioTxtLinkIPAddr[1] = value;
                CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr1 = value;
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr1");

                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _RadioTxtLinkIPAddr[0] + "." + _RadioTxtLinkIPAddr[1]
                                   + "." + _RadioTxtLinkIPAddr[2] + "." + _RadioTxtLinkIPAddr[3];
                }
            }
        }

        /// <summary>
        /// Text Service Link IP address, octet 3.
        /// </summary>
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr2
        {
            get
            {
                _RadioTxtLinkIPAddr[2] = CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr2;
                return _RadioTxtLinkIPAddr[2];
            }

            set
            {
                // Same handling as octet 1, applied to the third slot of the array and the model's
                // third octet.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                _RadioTxtLinkIPAddr[2] = value;
                CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr2 = value;
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr2");

                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _RadioTxtLinkIPAddr[0] + "." + _RadioTxtLinkIPAddr[1]
                                   + "." + _RadioTxtLinkIPAddr[2] + "." + _RadioTxtLinkIPAddr[3];
                }
            }
        }

        /// <summary>
        /// Text Service Link IP address, octet 4.
        /// </summary>
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr3
        {
            get
            {
                _RadioTxtLinkIPAddr[3] = CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr3;
                return _RadioTxtLinkIPAddr[3];
            }

            set
            {
                // Same handling as octet 1, applied to the fourth slot. This is also the setter
                // that RadioTxtLink calls last during an import.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                _RadioTxtLinkIPAddr[3] = value;
                CurrentP25TrunkSystemModel.RadioTxtLinkIPAddr3 = value;
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr3");

                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _RadioTxtLinkIPAddr[0] + "." + _RadioTxtLinkIPAddr[1]
                                   + "." + _RadioTxtLinkIPAddr[2] + "." + _RadioTxtLinkIPAddr[3];
                }
            }
        }

        /// <summary>
        /// True when any octet of the Text Service Link IP address is outside 0..255.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool RadioTxtLinkIPAddrHasErrors
        {
            get
            {
                bool result = false;
                var i = 0;
                int addrNo;

                // All four cached slots are checked, and an empty slot is not an error. For
                // example, "256", "-1" and "1a" each set the result, while "" and "255" do not.
                // The array reflects the last get or set of each octet, not a fresh read of the
                // model.
                for (i = 0; i <= 3; i++)
                {
                    if (!string.IsNullOrEmpty(_RadioTxtLinkIPAddr[i]))
                    {
                        // Non-numeric text such as "1a" and values beyond Int32 count as errors.
                        if (!int.TryParse(_RadioTxtLinkIPAddr[i], out addrNo) || addrNo < 0 || addrNo > 255)
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
        }

        #endregion Supporting IP Address/ServiceLink Properties

        /// <summary>
        /// When set, copies the Text Service Link IP address and UDP port to all other
        /// P25 trunk and P25 conventional systems.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ApplyToAllP25Sys
        {
            get
            {
                return _applyToAllP25Sys;
            }

            set
            {
                // Setting false only stores the flag and notifies. Setting true copies the values
                // every time it is assigned, even if it was already true.
                _applyToAllP25Sys = value;
                if (value)
                {
                    // Every entry in SystemsList is visited, and this system is skipped by
                    // comparing Name. Any other system that shares the same name is therefore
                    // skipped as well.
                    int count = CurrentPersonalityModel.SystemsList.Count;

                    for (int i = 0; i < count; i++)
                    {
                        SystemModel currentsys =
                            CurrentPersonalityModel.SystemsList[i] as SystemModel;

                        if (currentsys.Type == ModelSystemType.P25TRKSYS && currentsys.Name != Name)
                        {
                            P25TrunkSystemModel currentP25TrnkMdl =
                                CurrentPersonalityModel.SystemsList[i] as P25TrunkSystemModel;

                            // Values are read through this system's octet getters, which also
                            // refresh the cache array. The port string is copied unchanged.
                            currentP25TrnkMdl.RadioTxtLinkIPAddr0 = RadioTxtLinkIPAddr0;
                            currentP25TrnkMdl.RadioTxtLinkIPAddr1 = RadioTxtLinkIPAddr1;
                            currentP25TrnkMdl.RadioTxtLinkIPAddr2 = RadioTxtLinkIPAddr2;
                            currentP25TrnkMdl.RadioTxtLinkIPAddr3 = RadioTxtLinkIPAddr3;
                            currentP25TrnkMdl.RadioTxtLinkUDPPort = RadioTxtLinkUDPPort;
                            bRule.ConvertToDouble(_RadioTxtLinkUDPPort);
                        }
                        else if ((currentsys.Type == ModelSystemType.P25CONVSYS) && (currentsys.Name != Name))
                        {
                            P25ConvSystemModel currentP25ConvMdl =
                                CurrentPersonalityModel.SystemsList[i] as P25ConvSystemModel;

                            // P25 conventional systems receive the same four octets and the same
                            // port as the trunk systems.
                            currentP25ConvMdl.RadioTxtLinkIPAddr0 = RadioTxtLinkIPAddr0;
                            currentP25ConvMdl.RadioTxtLinkIPAddr1 = RadioTxtLinkIPAddr1;
                            currentP25ConvMdl.RadioTxtLinkIPAddr2 = RadioTxtLinkIPAddr2;
                            currentP25ConvMdl.RadioTxtLinkIPAddr3 = RadioTxtLinkIPAddr3;
                            currentP25ConvMdl.RadioTxtLinkUDPPort = RadioTxtLinkUDPPort;
                            bRule.ConvertToDouble(_RadioTxtLinkUDPPort);
                        }
                    }
                }

                RaisePropertyChanged("ApplyToAllP25Sys");
            }
        }

        /// <summary>
        /// Indicates whether the personality is configured to use a FIXED ProScan band hunt.
        /// </summary>
        [DefaultValue(true)]
        public bool RoamingFixedProScan
        {
            get
            {
                return CurrentP25TrunkSystemModel.RoamingFixedProScan;
            }

            set
            {
                // Setting false only stores the value and notifies; the other two modes are not
                // touched, so all three can end up false.
                CurrentP25TrunkSystemModel.RoamingFixedProScan = value;
                if (CurrentP25TrunkSystemModel.RoamingFixedProScan)
                {
                    // The model records the translated text for the "rdBtnFixedProScan" key as the
                    // selected mode.
                    CurrentP25TrunkSystemModel.SelectedProscan = Translate.Translate("rdBtnFixedProScan").ToString();

                    // Only one of these three settings can be in effect at any given time.
                    RoamingDynamicProScan = false;
                    // The false path of each mode setter only stores the value and notifies, so
                    // switching the other modes off here cannot cascade back into this branch.
                    RoamingEnhancedCC = false;
                    // Self-assignments run the band hunt setters again, which raise their change
                    // notifications for the new mode.
                    BandHuntStartFreq = BandHuntStartFreq;
                    BandHuntEndFreq = BandHuntEndFreq;
                    // Writing "0" and then restoring the saved text makes the NAC setter run twice
                    // with different values, while leaving the value itself unchanged.
                    var s = SystemNACHex;
                    SystemNACHex = "0";
                    SystemNACHex = s;
                    SiteIdHex = SiteIdHex;
                    RFSSIDHex = RFSSIDHex;
                    // During an import, reassigning the scan priority system is skipped.
                    if (!ImportViewModel.ImportInitiated)
                    {
                        SelectedScanPrioritySystem = SelectedScanPrioritySystem;
                    }

                    // The three band spacing options are re-announced under the new mode.
                    ValidateBandSpace();
                }

                RaisePropertyChanged("RoamingFixedProScan");
                RaisePropertyChanged("SelectedProscan");
            }
        }

        /// <summary>
        /// Indicates whether the personality is configured to use a DYNAMIC ProScan band hunt.
        /// </summary>
        [DefaultValue(false)]
        public bool RoamingDynamicProScan
        {
            get
            {
                return CurrentP25TrunkSystemModel.RoamingDynamicProScan;
            }

            set
            {
                CurrentP25TrunkSystemModel.RoamingDynamicProScan = value;

                if (CurrentP25TrunkSystemModel.RoamingDynamicProScan)
                {
                    // Same sequence as the fixed mode, except that the scan priority reassignment
                    // comes before the NAC bounce, and SystemNACHexBase is also announced below.
                    CurrentP25TrunkSystemModel.SelectedProscan = Translate.Translate("rdBtnDynamicProScan").ToString();

                    // Only one of these three settings can be in effect at any given time.
                    RoamingFixedProScan = false;
                    RoamingEnhancedCC = false;
                    BandHuntStartFreq = BandHuntStartFreq;
                    BandHuntEndFreq = BandHuntEndFreq;
                    if (!ImportViewModel.ImportInitiated)
                    {
                        SelectedScanPrioritySystem = SelectedScanPrioritySystem;
                    }

                    var s = SystemNACHex;
                    SystemNACHex = "0";
                    SystemNACHex = s;
                    ValidateBandSpace();
                }

                RaisePropertyChanged("RoamingDynamicProScan");
                RaisePropertyChanged("SelectedProscan");
                NotifyOfPropertyChange("SystemNACHexBase");
            }
        }

        /// <summary>
        /// Indicates whether the personality is configured to use the Enhanced Control Channel.
        /// </summary>
        [DefaultValue(false)]
        public bool RoamingEnhancedCC
        {
            get
            {
                return CurrentP25TrunkSystemModel.RoamingEnhancedCC;
            }

            set
            {
                // Unlike the other two modes, the label stored here is a literal English string
                // rather than translated text.
                bool boo = true;
                CurrentP25TrunkSystemModel.RoamingEnhancedCC = value;
                if (CurrentP25TrunkSystemModel.RoamingEnhancedCC == boo)
                {
                    CurrentP25TrunkSystemModel.SelectedProscan = "Enhanced Control Channel";
                }

                if (CurrentP25TrunkSystemModel.RoamingEnhancedCC)
                {
                    // Only one of these three settings can be in effect at any given time.
                    RoamingFixedProScan = false;
                    RoamingDynamicProScan = false;
                    ValidateBandSpace();
                }

                // The other two modes are announced whether or not this one was turned on.
                NotifyOfPropertyChange("RoamingFixedProScan");
                NotifyOfPropertyChange("RoamingDynamicProScan");

                // The band hunt setters run again on every assignment, true or false.
                BandHuntStartFreq = BandHuntStartFreq;
                BandHuntEndFreq = BandHuntEndFreq;
                ushort a = 0;
                ushort y = 0;
                ushort b = 0;
                bool f = false;

                // When TryParse fails it leaves the output at 0, so text that cannot be parsed,
                // including hex too large for a ushort such as "10000", skips the bounce. Only a
                // parsed value above 4095 triggers it, for example "1000" hex, which is 4096. The
                // bounce writes "0" and then restores the text, and it marks f.
                if (!ushort.TryParse(SystemNACHex, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out a)
                    || a > 4095)
                {
                    if (a != 0)
                    {
                        string nwan = SystemNACHex;
                        SystemNACHex = "0";
                        SystemNACHex = nwan;
                        f = true;
                    }
                }

                // The site ID follows the same rule with a limit of 255; for example, "100" hex is
                // 256, which triggers the bounce.
                if (!ushort.TryParse(SiteIdHex, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out y)
                    || y > 255)
                {
                    if (y != 0)
                    {
                        string sidd = SiteIdHex;
                        SiteIdHex = "0";
                        SiteIdHex = sidd;
                        f = true;
                    }
                }

                // The RFSS ID uses the same 255 limit and the same zero-on-failure behaviour as
                // the site ID.
                if (!ushort.TryParse(RFSSIDHex, NumberStyles.HexNumber, CultureInfo.CurrentUICulture,
                                    out b) || b > 255)
                {
                    if (b != 0)
                    {
                        string rfss = RFSSIDHex;
                        RFSSIDHex = "0";
                        RFSSIDHex = rfss;
                        f = true;
                    }
                }

                // When none of the three was bounced, each is reassigned to itself once, so all
                // three setters still run for this mode change.
                if (!f)
                {
                    SystemNACHex = SystemNACHex;
                    SiteIdHex = SiteIdHex;
                    RFSSIDHex = RFSSIDHex;
                }

                var table = _pPreferredTable;
                // With Enhanced Control Channel off and a non-empty table, each PTable row that
                // implements IDisposable is disposed, and both preferred-table error values are
                // reset.
                if (CurrentP25TrunkSystemModel.RoamingEnhancedCC == false && table != null && table.Count > 0)
                {
                    foreach (PreferredSysTable item in PTable)
                    {
                        object tobeRemovedItem = item;
                        (tobeRemovedItem as IDisposable)?.Dispose();
                    }

                    P25PrefTableErrorsCount = 0;
                    PrefTableErrorsCount = false;
                }
                else
                {
                    // In every other case, each row's NAC is reassigned to itself and then forced
                    // to "0". The row's WAN, RFSS ID and site ID are reassigned to themselves so
                    // their setters run again.
                    foreach (PreferredSysTable item in PTable)
                    {
                        if (item.SystemNACHex != "0")
                        {
                            item.SystemNACHex = item.SystemNACHex;
                            item.SystemNACHex = "0";
                        }

                        item.P25WAN = item.P25WAN;
                        item.RFSSIDHex = item.RFSSIDHex;
                        item.SiteIdHex = item.SiteIdHex;
                    }
                }

                if (_validationFlag)
                {
                    NotifyOfPropertyChange("RoamingEnhancedCC");
                    NotifyOfPropertyChange("SelectedProscan");
                }
                else
                {
                    RaisePropertyChanged("RoamingEnhancedCC");
                    RaisePropertyChanged("SelectedProscan");
                }

                // The list of systems not being scanned is processed at the end of every
                // assignment, whatever the value.
                RoamingSysNotScann(_listofSystemNotScanned);
            }
        }

        /// <summary>
        /// True when this system has been added to a scan list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool RoamingEnhancedCCHasErrors
        {
            get
            {
                bool result = false;
                // The result is true exactly when IsSystemAddedInScanList reports that this system
                // is on a scan list.
                bool blnSystemOnScanList = IsSystemAddedInScanList();
                if (blnSystemOnScanList)
                {
                    result = blnSystemOnScanList;
                }

                return result;
            }
        }

        /// <summary>
        /// Band hunt start frequency held by the system model.
        /// </summary>
        [DefaultValue("")]
        public string BandHuntStartFreq
        {
            get
            {
                return CurrentP25TrunkSystemModel.BandHuntStartFreq;
            }

            set
            {
                // Both band hunt frequencies are stored as plain strings, with no parsing or range
                // check in this class.
                CurrentP25TrunkSystemModel.BandHuntStartFreq = value;
                RaisePropertyChanged("BandHuntStartFreq");
            }
        }

        /// <summary>
        /// Band hunt end frequency held by the system model.
        /// </summary>
        [DefaultValue("")]
        public string BandHuntEndFreq
        {
            get
            {
                return CurrentP25TrunkSystemModel.BandHuntEndFreq;
            }

            set
            {
                CurrentP25TrunkSystemModel.BandHuntEndFreq = value;
                RaisePropertyChanged("BandHuntEndFreq");
            }
        }

        /// <summary>
        /// The model sets the band spacing error on all three spacing boxes together, so all three
        /// are re-announced.
        /// </summary>
        private void ValidateBandSpace()
        {
            // Only notifications are raised here; the spacing values themselves are not changed.
            NotifyOfPropertyChange("BandSpaceTwoPointFive");
            NotifyOfPropertyChange("BandSpaceFivePointZero");
            NotifyOfPropertyChange("BandSpaceSixPointFive");
        }

        /// <summary>
        /// Selects the 2.5 kHz band hunt spacing.
        /// </summary>
        [DefaultValue(false)]
        public bool BandSpaceTwoPointFive
        {
            get
            {
                return CurrentP25TrunkSystemModel.BandSpaceTwoPointFive;
            }

            set
            {
                // The order is: store the value in the model, call PersSetBandHuntSpacing,
                // re-announce all three spacings, then announce this one. Setting one spacing does
                // not clear the other two here.
                CurrentP25TrunkSystemModel.BandSpaceTwoPointFive = value;
                PersSetBandHuntSpacing();
                ValidateBandSpace();

                RaisePropertyChanged("BandSpaceTwoPointFive");
            }
        }

        /// <summary>
        /// Selects the 5.0 kHz band hunt spacing.
        /// </summary>
        [DefaultValue(true)]
        public bool BandSpaceFivePointZero
        {
            get
            {
                return CurrentP25TrunkSystemModel.BandSpaceFivePointZero;
            }

            set
            {
                // Same sequence as the 2.5 kHz spacing, applied to the 5.0 kHz flag.
                CurrentP25TrunkSystemModel.BandSpaceFivePointZero = value;
                PersSetBandHuntSpacing();
                ValidateBandSpace();

                RaisePropertyChanged("BandSpaceFivePointZero");
            }
        }

        /// <summary>
        /// Selects the SixPointFive band hunt spacing.
        /// </summary>
        [DefaultValue(true)]
        public bool BandSpaceSixPointFive
        {
            get
            {
                return CurrentP25TrunkSystemModel.BandSpaceSixPointFive;
            }

            set
            {
                // Same sequence as the 2.5 kHz spacing, applied to this flag.
                CurrentP25TrunkSystemModel.BandSpaceSixPointFive = value;
                PersSetBandHuntSpacing();
                ValidateBandSpace();

                RaisePropertyChanged("BandSpaceSixPointFive");
            }
        }

        #region Feature Flags

        /// <summary>
        /// Feature flag for the Enhanced Control Channel.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableEnhancedCC
        {
            get
            {
                return _IsEnableEnhancedCC;
            }

            set
            {
                // Unlike the other feature flags, this setter raises no change notification, so a
                // bound view does not see later changes until it reads the property again.
                _IsEnableEnhancedCC = value;
            }
        }

        /// <summary>
        /// Feature flag for private voice encryption.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPrivateVoiceEncryptEnabled
        {
            get
            {
                return _IsPrivateVoiceEncryptEnabled;
            }

            set
            {
                // The feature flags live only in fields and are excluded from YAML serialization.
                _IsPrivateVoiceEncryptEnabled = value;
                RaisePropertyChanged("IsPrivateVoiceEncryptEnabled");
            }
        }

        /// <summary>
        /// Feature flag for the EData configuration.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEDataConfigEnabled
        {
            get
            {
                return _isEDataConfigEnabled;
            }

            set
            {
                _isEDataConfigEnabled = value;
                RaisePropertyChanged("IsEDataConfigEnabled");
            }
        }

        /// <summary>
        /// Feature flag for auto registration.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAutoRegistrationEnabled
        {
            get
            {
                return _IsAutoRegistrationEnabled;
            }

            set
            {
                _IsAutoRegistrationEnabled = value;
                RaisePropertyChanged("IsAutoRegistrationEnabled");
            }
        }

        /// <summary>
        /// True when priority scan is enabled in the system scan options.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsScanPrioritySystem
        {
            get
            {
                // The scan option is read from the personality on every access; a missing option
                // gives false.
                SystemScanOptionsModel systemScanOptionModel =
                    CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOpt);
                if (systemScanOptionModel != null)
                {
                    if (systemScanOptionModel.PriorityScan)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion Feature Flags

        #region Scan Priority

        /// <summary>Collection of the P25 trunk systems that may hold the scan priority.</summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ScanPrioritySystems
        {
            get
            {
                // A new collection is built on every read, so a view that keeps an earlier
                // instance will not see later changes. The items are the system models themselves,
                // boxed as objects.
                ObservableCollection<object> objectList = new ObservableCollection<object>();
                List<P25TrunkSystemModel> scanPriorities =
                    CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>();

                if (scanPriorities.Count > 0)
                {
                    foreach (object o in scanPriorities)
                    {
                        objectList.Add(o);
                    }
                }

                return objectList;
            }
        }

        /// <summary>Selected system (not by name) that holds the scan priority.</summary>
        public P25TrunkSystem SelectedScanPrioritySystem
        {
            get
            {
                return _selectedScanPrioritySystem;
            }

            set
            {
                // This is a plain field; the shown code does not keep it in step with
                // SelectedScanPrioritySystemName or SelectedScanPrioritySystemData.
                _selectedScanPrioritySystem = value;
                RaisePropertyChanged("SelectedScanPrioritySystem");
            }
        }

        /// <summary>Name of the selected system that holds the scan priority.</summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedScanPrioritySystemName
        {
            get
            {
                // If the selected model is still among the P25 trunk systems, its current name is
                // returned, so a rename is reflected. Otherwise the last stored name is returned.
                // Contains compares items with Equals against a freshly built collection.
                if (SelectedScanPrioritySystemData != null && ScanPrioritySystems != null
                    && ScanPrioritySystems.Contains(SelectedScanPrioritySystemData))
                {
                    return SelectedScanPrioritySystemData.Name;
                }

                return _selectedScanPrioritySystemName;
            }

            set
            {
                // The raw name is always stored, so the getter can fall back to it.
                _selectedScanPrioritySystemName = value;

                if (ImportViewModel.ImportInitiated)
                {
                    // During an import, the lookup runs even for an empty name. When nothing
                    // matches, SelectedScanPrioritySystemData keeps its previous value.
                    foreach (P25TrunkSystemModel p25Model in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                    {
                        if (p25Model.Name == value)
                        {
                            SelectedScanPrioritySystemData = p25Model;
                            break;
                        }
                    }
                }
                else
                {
                    // Outside an import, an empty or null name clears the selection. A name that
                    // matches no system leaves the previous selection in place.
                    if (!string.IsNullOrEmpty(value))
                    {
                        foreach (P25TrunkSystemModel p25Model in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                        {
                            if (p25Model.Name == value)
                            {
                                SelectedScanPrioritySystemData = p25Model;
                                break;
                            }
                        }
                    }
                    else
                    {
                        SelectedScanPrioritySystemData = null;
                    }
                }

                RaisePropertyChanged("SelectedScanPrioritySystemName");
            }
        }

        /// <summary>
        /// Names of the systems selected to be scanned.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> SelectedSystemsBeingScanned
        {
            get
            {
                return _selectedSystemsBeingScanned;
            }

            set
            {
                _selectedSystemsBeingScanned = value;
                RaisePropertyChanged("SelectedSystemsBeingScanned");
            }
        }

        /// <summary>
        /// Gets the count of systems selected to be scanned
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ScannedCount
        {
            get
            {
                // This count comes from SystemsScanned, not from SelectedSystemsBeingScanned.
                return SystemsScanned.Count;
            }
        }

        /// <summary>
        /// Has list of systems not selected to be scanned.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemsNotBeingScanned
        {
            get
            {
                // Every read calls SetNotScannedSystems before the field is returned, so the list
                // reflects the state at the time it is read.
                SetNotScannedSystems();
                return _systemsNotBeingScanned;
            }
        }

        #endregion Scan Priority

        #endregion Properties
    }
}
