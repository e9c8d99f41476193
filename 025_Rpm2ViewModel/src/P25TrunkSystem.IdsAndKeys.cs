/*
 * Exposes the system-level options of a P25 trunk system to the UI by wrapping
 * CurrentP25TrunkSystemModel: most properties read from and write to that model and then raise a
 * change notification. Several setters pick NotifyOfPropertyChange or RaisePropertyChanged
 * according to _validationFlag. The key-number setters end with ValidateBeonsys(false), so the
 * check runs against the value just stored. SystemNAC, RFSSID, SiteId and FNELID each appear as
 * three views of one stored string: bare hex, decimal parsed from that string, and a combined
 * "0x<HEX>/<decimal>" form. Keystore availability depends on the personality's radio type,
 * ProVoiceEncType and LinkLayerAuthEnable, so changes to the last two re-notify the keystore
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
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
        IHandle<RPM2_Utilities.VACFileChangeMode>,
        IHandle<P25NetworksEventAggregator>,
        IHandle<P25SystemAndWanChangedEventAggregator>,
        IHandle<EDataConfiguration>,
        IHandle<EDataConfigurationsViewModel>,
        IHandle<PreferredSysTableEvent>,
        IHandle<P25TrunkSystem>,
        IHandle<SystemScanOptPriorityScan>,
        IHandle<P25TrunkCustomConvCheckEA>
    {
        #region   --- P25 Network Options ---

        /// <summary>
        /// Name view of SelectedEDataConfig. Reads give "" when nothing is selected, and writes
        /// take effect only while an import is running.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EDataConfigName
        {
            get
            {
                if (SelectedEDataConfig != null)
                {
                    return SelectedEDataConfig.Name;
                }
                return "";
            }
            set
            {
                // Outside an import the assignment is ignored, so editing this name in the UI
                // never changes the selection.
                if (ImportViewModel.ImportInitiated == true)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Looks the name up in the personality's EData configuration option list.
                        // The first entry with that exact name is selected. If nothing matches, or
                        // the option list is missing or empty, the previous selection stays.
                        EDataConfigurationModel obj = CurrentPersonalityModel.GetOption<EDataConfigurationModel>(ViewModelEnum.EDataConfigurationOptions);
                        if (obj != null && obj.EDataConfigs != null && obj.EDataConfigs.Count > 0)
                        {
                            foreach (EDataConfigurationGridModel tempGridModel in obj.EDataConfigs)
                            {
                                if (tempGridModel.Name == value)
                                {
                                    SelectedEDataConfig = tempGridModel;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null or empty name during import clears the selection.
                        SelectedEDataConfig = null;
                    }
                }
            }
        }
        
        /// <summary>
        /// The WAN this system belongs to. The setter also writes the WAN's network model into
        /// CurrentP25TrunkSystemModel.SelectedWAN.
        /// </summary>
        public P25NetworkViewModel P25Wan
        {
            get
            {
                if (_p25Wan != null)
                {
                    return _p25Wan;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                _p25Wan = value;

                // Assigning null clears only the view-model reference; the model's SelectedWAN
                // keeps whatever it held before.
                if (value != null)
                {
                    CurrentP25TrunkSystemModel.SelectedWAN = value.CurrentP25NetworkModel;
                }
                // RefereshAAC runs after the new WAN is stored and before any notification, so it
                // sees the new value.
                RefereshAAC();
                // The flag chooses which notification mechanism announces the change. P25WanName
                // is always notified afterwards because it is derived from the WAN.
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("P25Wan");
                }
                else
                {
                    RaisePropertyChanged("P25Wan");
                }
                NotifyOfPropertyChange("P25WanName");
            }
        }

        /// <summary>
        /// Holds the EData configuration view-model and mirrors its grid model into
        /// CurrentP25TrunkSystemModel.SelectedEDataConfig. A null assignment leaves the model's
        /// previous selection in place.
        /// </summary>
        public EDataConfiguration EDataConfig
        {
            get
            {
                return _eDataConfig;
            }
            set
            {
                _eDataConfig = value;
                if (value != null)
                {
                    CurrentP25TrunkSystemModel.SelectedEDataConfig = value.CurrentEDataConfigurationGridModel;
                }
                // EDataConfigName is notified together with EDataConfig because the name getter
                // reads from the selection.
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("EDataConfig");
                    NotifyOfPropertyChange("EDataConfigName");
                }

                else
                {
                    RaisePropertyChanged("EDataConfig");
                    RaisePropertyChanged("EDataConfigName");
                }
            }
        }

        #endregion
        
        #region --- System Options ---

        /// <summary>
        /// Bare-hex view of the stored NAC string, with no "0x" prefix and no decimal part.
        /// </summary>
        [DefaultValue("0")]
        public string SystemNACHex
        {
            get
            {
                string value = CurrentP25TrunkSystemModel.SystemNACHexBase;
                if (value != null && value.Contains("/"))
                {
                    // Reduces the combined form back to bare hex: "0x1A/26" splits on '/' to
                    // "0x1A", then after its "x" to "1A". A value with a slash but no "x" keeps
                    // the part before the slash.
                    value = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    value = value.Substring(value.IndexOf('x') + 1);
                }
                return value;
            }
            // Strips "0x" only when the input has no '/'. For example, "0x2F" is stored as "2F",
            // while "0x2F/47" is stored unchanged and later displayed through the getter's split.
            // Replace removes every "0x" occurrence, not just a leading one.
            set
            {
                _systemNACHex = value;
                if (value.Contains("0x") && (!_systemNACHex.Contains("/")))
                {
                    _systemNACHex = _systemNACHex.Replace("0x", "");
                }

                CurrentP25TrunkSystemModel.SystemNACHexBase = _systemNACHex;
                // Notifies the combined SystemNACHexBase view, not this property, because the
                // bound display is the combined form.
                RaisePropertyChanged("SystemNACHexBase");
            }
        }

        /// <summary>
        /// Decimal view derived from the stored hex. For example, "1A" parses to 26. If the stored
        /// text is in the combined "0x1A/26" form, hex parsing fails and "0" is returned.
        /// Assignments are discarded because the setter is empty.
        /// </summary>
        [DefaultValue("0")]
        public string SystemNAC
        {
            get
            {
                uint i = 0;
                uint.TryParse(CurrentP25TrunkSystemModel.SystemNACHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i);
                return i.ToString();
            }
            set { }
        }

        /// <summary>
        /// Combined display form. A stored plain hex "1a" becomes "0x1A/26". Text that already has
        /// a '/', or that does not parse as hex, is returned exactly as stored.
        /// </summary>
        [DefaultValue("0x0/0")]
        public string SystemNACHexBase
        {
            get
            {
                uint i = 0;
                if (CurrentP25TrunkSystemModel.SystemNACHexBase.Contains("/") == false && uint.TryParse(CurrentP25TrunkSystemModel.SystemNACHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i))
                {
                    return string.Format("0x{0}/{1}", CurrentP25TrunkSystemModel.SystemNACHexBase.ToUpper(), i);
                }
                return CurrentP25TrunkSystemModel.SystemNACHexBase;
            }
            // Stores the text verbatim, so a combined "0x../.." string lands in the model as is.
            // The Hex and decimal getters then have to cope with that form.
            set
            {
                CurrentP25TrunkSystemModel.SystemNACHexBase = value;
                RaisePropertyChanged("SystemNACHexBase");
            }
        }

        /// <summary>
        /// Bare-hex view of the stored RFSSID string. It reduces the combined form the same way
        /// SystemNACHex does.
        /// </summary>
        [DefaultValue("0")]
        public string RFSSIDHex
        {
            get
            {
                string value = CurrentP25TrunkSystemModel.RFSSIDHexBase;
                if (value != null && value.Contains("/"))
                {
                    value = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    value = value.Substring(value.IndexOf('x') + 1);
                }
                return value;
            }
            // Removes "0x" when no '/' is present, then writes to the model. No change
            // notification is raised here.
            set
            {
                string _rfssid = value;
                if (value.Contains("0x") && (!value.Contains("/")))
                {
                    _rfssid = value.Replace("0x", "");
                }

                CurrentP25TrunkSystemModel.RFSSIDHexBase = _rfssid;
            }
        }//End RFSSIDHex

        /// <summary>
        /// Decimal view of the stored RFSSID hex; "0" when parsing fails, including on the combined
        /// form. Writes are ignored.
        /// </summary>
        [DefaultValue("0")]
        public string RFSSID
        {
            get
            {
                uint i = 0;
                uint.TryParse(CurrentP25TrunkSystemModel.RFSSIDHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i);
                return i.ToString();
            }
            set { }
        }//End RFSSID


        /// <summary>
        /// Combined "0x&lt;HEX&gt;/&lt;decimal&gt;" form of the RFSSID. For example, stored "f"
        /// gives "0xF/15". Values containing '/' or not parsing as hex pass through unchanged.
        /// </summary>
        [DefaultValue("0x0/0")]
        public string RFSSIDHexBase
        {
            get
            {
                uint i = 0;
                if (CurrentP25TrunkSystemModel.RFSSIDHexBase.Contains("/") == false && uint.TryParse(CurrentP25TrunkSystemModel.RFSSIDHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i))
                {
                    return string.Format("0x{0}/{1}", CurrentP25TrunkSystemModel.RFSSIDHexBase.ToUpper(), i);
                }
                return CurrentP25TrunkSystemModel.RFSSIDHexBase;
            }
            set
            {
                CurrentP25TrunkSystemModel.RFSSIDHexBase = value;
                RaisePropertyChanged("RFSSIDHexBase");
            }
        }//End RFSSIDHexBase


        /// <summary>
        /// Bare-hex view of the stored site ID, reduced from the combined form when a '/' is
        /// present.
        /// </summary>
        [DefaultValue("0")]
        public string SiteIdHex
        {
            get
            {
                string value = CurrentP25TrunkSystemModel.SiteIdHexBase;
                if (value != null && value.Contains("/"))
                {
                    value = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    value = value.Substring(value.IndexOf('x') + 1);
                }
                return value;
            }
            set
            {
                // Null or empty input is ignored, so clearing the field keeps the last stored site
                // ID. Otherwise "0x" is removed when no '/' is present.
                if (!string.IsNullOrEmpty(value))
                {
                    string _siteId = value;
                    if (value.Contains("0x") && (!value.Contains("/")))
                    {
                        _siteId = value.Replace("0x", "");
                    }

                    CurrentP25TrunkSystemModel.SiteIdHexBase = _siteId;
                }
            }
        }//End SiteIdHex

        /// <summary>
        /// Decimal view of the stored site ID hex; "0" when parsing fails. Writes are ignored.
        /// </summary>
        [DefaultValue("0")]
        public string SiteId
        {
            get
            {
                uint i = 0;
                uint.TryParse(CurrentP25TrunkSystemModel.SiteIdHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i);
                return i.ToString();
            }
            set { }
        }//End SiteId

        /// <summary>
        /// Combined display form of the site ID, built as for SystemNACHexBase.
        /// </summary>
        [DefaultValue("0x0/0")]
        public string SiteIdHexBase
        {
            get
            {
                uint i = 0;
                if (CurrentP25TrunkSystemModel.SiteIdHexBase.Contains("/") == false && uint.TryParse(CurrentP25TrunkSystemModel.SiteIdHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i))
                {
                    return string.Format("0x{0}/{1}", CurrentP25TrunkSystemModel.SiteIdHexBase.ToUpper(), i);
                }
                return CurrentP25TrunkSystemModel.SiteIdHexBase;
            }
            set
            {
                CurrentP25TrunkSystemModel.SiteIdHexBase = value;
                RaisePropertyChanged("SiteIdHexBase");
                // Besides storing and notifying, a site ID change publishes a
                // CustomScanEventAggregator with a null argument, so custom scan handlers can
                // react to it.
                _eventAggregator.Publish(new CustomScanEventAggregator(null));
            }
        }//End SiteIdHexBase

        [YamlSerialize(YamlSerializeMethod.Never)]
        public BaseSetsViewModel Baseset
        {
            get { return _baseSetsViewModel; }
            set { _baseSetsViewModel = value; }
        }

        /// <summary>
        /// Always true, so phone sets are enabled for every radio type.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPhoneSetEnable
        {
            get
            {
                return true;
            }
        }//End IsPhoneSetEnable

        /// <summary>
        /// Translated error text shown as the tooltip for the phone set control.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PhoneSetEnableToolTip
        {
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("NonunityRadierr").ToString();
            }
        }//End PhoneSetEnableToolTip

        //--Property to preffered table
        public ObservableCollection<PreferredSysTable> PTable
        {
            get
            {
                return _pPreferredTable;
            }
            set
            {
                _pPreferredTable = value;
            }
        }//--End

        /// <summary>
        /// Number of entries in PTable, read straight from the collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int PTableCount
        {
            get
            {
                return PTable.Count;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int P25PrefTableErrorsCount
        {
            get
            {
                return _prefTableErrorsCount;
            }
            set
            {
                _prefTableErrorsCount = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<PreferredSysTable> SelectedPreferedTable
        {
              get
              {
                  return _SelectedPreferedTable;
              }
              set
              {
                  _SelectedPreferedTable = value;
              }
        }//--End
        
        /// <summary>
        /// Choices for SelectedPower. The setter raises a notification so the list can be replaced
        /// as a whole.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> Power
        {
            get
            {
                return _Power;
            }
            set
            {
                _Power = value;
                RaisePropertyChanged("Power");
            }
        }
        
        /// <summary>
        /// Chosen power level, kept in the model.
        /// </summary>
        [DefaultValue("High")]
        public string SelectedPower
        {
            get
            {
                return CurrentP25TrunkSystemModel.SelectedPower;
            }
            set
            {
                CurrentP25TrunkSystemModel.SelectedPower = value;
                RaisePropertyChanged("SelectedPower");
            }
        }


        /// <summary>
        /// True when the active radio is an XL-type according to CommonFunctionalities.IsXLType, or
        /// when its RadioID matches one of the listed Radios values; false for every other radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPowerVisible
        {
            get
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.X330M) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15P) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15Pv2) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG50PV2) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25PV2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }//--End IsPowerVisible

        /// <summary>
        /// Builds a multi-line tooltip by joining translated strings with line breaks and commas.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IspowerToolTip
        {
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString();

            }
        }//--End IspowerToolTip

        /// <summary>
        /// Bare-hex view of the stored FNELID, reduced from the combined form the same way as the
        /// other Hex properties.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FNELIDHex
        {
            get
            {
                string value = CurrentP25TrunkSystemModel.FNELIDHexBase;
                if (value != null && value.Contains("/"))
                {
                    value = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    value = value.Substring(value.IndexOf('x') + 1);
                }
                return value;
            }
            // Null or empty input leaves the stored FNELID unchanged. Otherwise "0x" is removed
            // when no '/' is present. No notification is raised.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    string _FNELID = value;
                    if (value.Contains("0x") && (!value.Contains("/")))
                    {
                        _FNELID = value.Replace("0x", "");
                    }

                    CurrentP25TrunkSystemModel.FNELIDHexBase = _FNELID;
                    
                }
            }
        }//End FNELIDHex

        /// <summary>
        /// Decimal view of the stored FNELID hex; "0" when parsing fails. Writes are ignored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FNELID
        {
            get
            {
                uint i = 0;
                uint.TryParse(CurrentP25TrunkSystemModel.FNELIDHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i);
                return i.ToString();
            }
            set { }
        }//End FNELID

        /// <summary>
        /// Combined "0x&lt;HEX&gt;/&lt;decimal&gt;" form of the FNELID. Stored text containing '/'
        /// or failing hex parsing is returned as is.
        /// </summary>
        [DefaultValue("")]
        public string FNELIDHexBase
        {
            get
            {
                uint i = 0;
                if (CurrentP25TrunkSystemModel.FNELIDHexBase.Contains("/") == false && uint.TryParse(CurrentP25TrunkSystemModel.FNELIDHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture.NumberFormat, out i))
                {
                    return string.Format("0x{0}/{1}", CurrentP25TrunkSystemModel.FNELIDHexBase.ToUpper(), i);
                }
                return CurrentP25TrunkSystemModel.FNELIDHexBase;
            }
            set
            {
                CurrentP25TrunkSystemModel.FNELIDHexBase = value;
                RaisePropertyChanged("FNELIDHexBase");
            }
        }//End FNELIDHexBase

        /// <summary>
        /// Choices offered for ProVoiceEncType.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ProVoiceEncTypesList
        {
            get { return _proVoiceEncTypesList; }
            set { _proVoiceEncTypesList = value; }
        }
        
        /// <summary>
        /// Encryption type. Comparing it with _unencryptedString decides whether the keystore is
        /// enabled and whether SelectedKeystore reports an error.
        /// </summary>
        [DefaultValue("Unencrypted")]
        public string ProVoiceEncType
        {
            get
            {
                return CurrentP25TrunkSystemModel.ProVoiceEncType;
            }
            set
            {
                CurrentP25TrunkSystemModel.ProVoiceEncType = value;
                RaisePropertyChanged("ProVoiceEncType");
            }
        }


        /// <summary>
        /// Each key setter below writes to the model before notifying and then calls
        /// ValidateBeonsys(false), so validation sees the new key.
        /// </summary>
        public string SystemDfltKey
        {
            get
            {
                return CurrentP25TrunkSystemModel.SystemDfltKey;
            }
            set
            {
                CurrentP25TrunkSystemModel.SystemDfltKey = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("SystemDfltKey");
                }
                else
                {
                    RaisePropertyChanged("SystemDfltKey");
                }
                ValidateBeonsys(false);
            }
        }

        /// <summary>
        /// Key number for individual calls. It is stored as a string and checked by ValidateBeonsys
        /// after every change.
        /// </summary>
        [DefaultValue("0")]
        public string ICallKeyNum
        {
            get
            {
                return CurrentP25TrunkSystemModel.ICallKeyNum;
            }
            set
            {
                CurrentP25TrunkSystemModel.ICallKeyNum = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("ICallKeyNum");
                }
                else
                {
                    RaisePropertyChanged("ICallKeyNum");
                }
                ValidateBeonsys(false);
            }
        }

        /// <summary>
        /// Key number for phone calls, handled like ICallKeyNum.
        /// </summary>
        [DefaultValue("0")]
        public string PCallKeyNum
        {
            get
            {
                return CurrentP25TrunkSystemModel.PCallKeyNum;
            }
            set
            {
                CurrentP25TrunkSystemModel.PCallKeyNum = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("PCallKeyNum");
                }
                else
                {
                    RaisePropertyChanged("PCallKeyNum");
                }
                ValidateBeonsys(false);
            }
        }

        /// <summary>
        /// Key number for all-calls, handled like ICallKeyNum.
        /// </summary>
        [DefaultValue("0")]
        public string AllCallKeyNum
        {
            get
            {
                return CurrentP25TrunkSystemModel.AllCallKeyNum;
            }
            set
            {
                CurrentP25TrunkSystemModel.AllCallKeyNum = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("AllCallKeyNum");
                }
                else
                {
                    RaisePropertyChanged("AllCallKeyNum");
                }
                ValidateBeonsys(false);
            }
        }

        /// <summary>
        /// With no personality loaded, a new empty collection is returned on each read. Otherwise
        /// the list depends on IsKeystoreEnabled: the encrypted keystore list when it is true, the
        /// unencrypted list when it is false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> KeystoreList
        {
            get
            {
                if (CurrentPersonalityModel == null)
                {
                    return new ObservableCollection<ChildDataElementModel>();
                }

                if (IsKeystoreEnabled)
                {
                    return CurrentPersonalityModel.Keystore.KeystoreList;
                }
                else
                {
                    return CurrentPersonalityModel.Keystore.UnencryptedKeystoreList;
                }

            }
        }

        /// <summary>
        /// Name view of the model's KeystoreIndex, translated through the personality's keystore.
        /// </summary>
        [DefaultValue("None")]
        public string SelectedKeystore
        {
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    // Each read clears and re-evaluates the field error, so the error state
                    // follows the current radio type, encryption type and model errors whenever
                    // the binding reads the value.
                    RemoveFieldDataError("SelectedKeystore");
                    // The error is set only when three conditions hold: the radio is XL-type, the
                    // model reports an error on KeystoreIndex, and encryption is in use.
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && CurrentP25TrunkSystemModel.HasPropertyError("KeystoreIndex") != null && ProVoiceEncType != _unencryptedString)
                    {
                        SetFieldDataError("SelectedKeystore", "Invalid Value");
                    }
                    // Without a personality the getter falls back to "None".
                    return CurrentPersonalityModel.Keystore.GetNameFromIndex(CurrentP25TrunkSystemModel.KeystoreIndex);
                }
                else
                {
                    return "None";
                }
            }
            // Converts the chosen name to an index before storing. The notification is raised even
            // when no personality is loaded.
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    int keystoreIndex = CurrentPersonalityModel.Keystore.GetIndexFromName(value);

                    // During import, an index above P25OTAROptionsModel.MaximumKeystoreIndex is
                    // rewritten. A real name becomes -1 so that validation can flag it, while
                    // "None" or an empty name becomes 0. Outside an import the looked-up index is
                    // stored unchanged.
                    if (ImportViewModel.ImportInitiated == true)
                    {
                        if (keystoreIndex > P25OTAROptionsModel.MaximumKeystoreIndex)
                        {
                            if (value != "None" && !string.IsNullOrEmpty(value))
                            {
                                keystoreIndex = -1;
                            }
                            else
                            {
                                keystoreIndex = 0;
                            }
                        }
                    }

                    CurrentP25TrunkSystemModel.KeystoreIndex = keystoreIndex;
                }
                RaisePropertyChanged("SelectedKeystore");
            }
        }

        /// <summary>
        /// Raw index in the model. Its setter notifies SelectedKeystore, because the UI shows the
        /// name derived from this index.
        /// </summary>
        [DefaultValue(255)]
        public int KeystoreIndex
        {
            get
            {
                return CurrentP25TrunkSystemModel.KeystoreIndex;
            }
            set
            {
                CurrentP25TrunkSystemModel.KeystoreIndex = value;
                RaisePropertyChanged("SelectedKeystore");
            }
        }

        /// <summary>
        /// True only for XL-type radios that either use encryption or have link layer
        /// authentication turned on. Every other combination disables the keystore.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKeystoreEnabled
        {
            get
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && (ProVoiceEncType != _unencryptedString || LinkLayerAuthEnable))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// For XL-type radios the tooltip explains the keystore requirement when it is disabled,
        /// and is empty otherwise. For other radios it comes from bRule.DaytonaTooltip().
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string KeystoreToolTip
        {
            get
            {
                string toolTip = "";
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (ProVoiceEncType == _unencryptedString && !LinkLayerAuthEnable)
                    {
                        toolTip = RPM2_Utilities.Translator.Translate.Translate("KeystoreLLATooltip").ToString();
                    }
                }
                else
                {
                    toolTip = bRule.DaytonaTooltip();
                }
                return toolTip;
            }
        }

        /// <summary>
        /// Turning fallback on or off changes which LCW limits and fallback trunk set apply, so
        /// those dependents are re-notified.
        /// </summary>
        [DefaultValue(false)]
        public bool P25conventionalFallbackEnable
        {
            get
            {
                return CurrentP25TrunkSystemModel.P25conventionalFallbackEnable;
            }
            set
            {
                CurrentP25TrunkSystemModel.P25conventionalFallbackEnable = value;
                RaisePropertyChanged("P25conventionalFallbackEnable");
                NotifyOfPropertyChange("MaximumLCWs");
                NotifyOfPropertyChange("MinimumLCWs");
                NotifyOfPropertyChange("P25ConventionalFallbackTrunkSet");
                NotifyOfPropertyChange("P25ConventionalFallbackTrunkSetName");
                // Writes "0" and then the saved value back through SystemNACHex, so its setter
                // runs twice and raises SystemNACHexBase for revalidation. The saved value comes
                // from the bare-hex getter, so a stored "0x1A/26" is written back as "1A".
                string siteHex = SystemNACHex;
                SystemNACHex = "0";
                SystemNACHex = siteHex;
            }
        }//End P25conventionalFallbackEnable

        /// <summary>
        /// True only when the active RadioID is one of the three listed XL200 variants.
        /// </summary>
        public bool IsP25conventionalFallbackEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200PXT) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200PN3))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Tooltip text for the conventional fallback option, taken from bRule.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowP25conventionalFallbackEnableTooltip
        {
            get
            {
                return bRule.XL185RadioTooltip();
            }
        }

        /// <summary>
        /// Upper LCW limit, stored as a string in the model. It is re-notified when conventional
        /// fallback changes.
        /// </summary>
        [DefaultValue("10")]
        public string MaximumLCWs
        {
            get
            {
                return CurrentP25TrunkSystemModel.MaximumLCWs;
            }
            set
            {
                CurrentP25TrunkSystemModel.MaximumLCWs = value;
                RaisePropertyChanged("MaximumLCWs");
            }
        }

        /// <summary>
        /// Lower LCW limit, stored as a string in the model. It is re-notified when conventional
        /// fallback changes.
        /// </summary>
        [DefaultValue("2")]
        public string MinimumLCWs
        {
            get
            {
                return CurrentP25TrunkSystemModel.MinimumLCWs;
            }
            set
            {
                CurrentP25TrunkSystemModel.MinimumLCWs = value;
                RaisePropertyChanged("MinimumLCWs");
            }
        }
        /// <summary>
        /// Link layer authentication toggle. It is one input to IsKeystoreEnabled, so each
        /// keystore-related property is re-notified after the model changes.
        /// </summary>
        [DefaultValue(false)]
        public bool LinkLayerAuthEnable
        {
            get
            {
                return CurrentP25TrunkSystemModel.LinkLayerAuthEnable;
            }
            set
            {
                CurrentP25TrunkSystemModel.LinkLayerAuthEnable = value;
                RaisePropertyChanged("LinkLayerAuthEnable");
                NotifyOfPropertyChange("KeystoreList");
                NotifyOfPropertyChange("SelectedKeystore");
                NotifyOfPropertyChange("IsKeystoreEnabled");
                NotifyOfPropertyChange("KeystoreToolTip");
            }
        }//--End LinkLayerAuthEnable


        /// <summary>
        /// Flag stored in the model alongside LinkLayerAuthEnable.
        /// </summary>
        [DefaultValue(false)]
        public bool LinkLayerAuthAuthnFne
        {
            get
            {
                return CurrentP25TrunkSystemModel.LinkLayerAuthAuthnFne;
            }
            set
            {
                CurrentP25TrunkSystemModel.LinkLayerAuthAuthnFne = value;
                RaisePropertyChanged("LinkLayerAuthAuthnFne");
            }
        }//--End LinkLayerAuthAuthnFne

        #region --- Auto Registration ---
        /// <summary>
        /// Choices offered for AutoRegUnitReg.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> AutoRegUnitRegList
        {
            get
            {
                return _AutoRegUnitRegList;
            }
            set
            {
                _AutoRegUnitRegList = value;
            }

        }//--End AutoRegUnitRegList

        /// <summary>
        /// Registration mode. Choosing the _neverString value disables auto registration; any other
        /// value enables it.
        /// </summary>
        [DefaultValue("Site Enabled")]
        public string AutoRegUnitReg
        {
            get
            {
                return CurrentP25TrunkSystemModel.AutoRegUnitReg;
            }
            set
            {
                CurrentP25TrunkSystemModel.AutoRegUnitReg = value;
                if (CurrentP25TrunkSystemModel.AutoRegUnitReg == _neverString)
                {
                    IsAutoRegistrationEnabled = false;
                }
                else
                {
                    IsAutoRegistrationEnabled = true;
                }
                RaisePropertyChanged("AutoRegUnitReg");
                // AutoRegTimer is re-notified because its relevance follows the registration mode.
                NotifyOfPropertyChange("AutoRegTimer");
            }
        }//--End AutoRegUnitReg

        /// <summary>
        /// Flag stored in the model and notified on change.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoRegSysDetermined
        {
            get
            {
                return CurrentP25TrunkSystemModel.AutoRegSysDetermined;
            }
            set
            {
                CurrentP25TrunkSystemModel.AutoRegSysDetermined = value;
                RaisePropertyChanged("AutoRegSysDetermined");
            }
        }//End AutoRegSysDetermined

        /// <summary>
        /// Registration timer, stored as a string. The notification mechanism follows
        /// _validationFlag, as in the key setters.
        /// </summary>
        [DefaultValue("0")]
        public string AutoRegTimer
        {
            get
            {
                return CurrentP25TrunkSystemModel.AutoRegTimer;
            }
            set
            {
                CurrentP25TrunkSystemModel.AutoRegTimer = value;

                if (_validationFlag)
                {
                    NotifyOfPropertyChange("AutoRegTimer");
                }
                else
                {
                    RaisePropertyChanged("AutoRegTimer");
                }
            }
        }//--End AutoRegTimer

        #endregion //--End Auto Registration

        #endregion //--End System Options
    }
}
