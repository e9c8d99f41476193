/*
 * Exposes the P25 conventional system's settings as bindable properties. Most getters read
 * CurrentP25ConvSystemModel directly; most setters write the model, copy the value to a private
 * field and notify, choosing NotifyOfPropertyChange over RaisePropertyChanged when _validationFlag
 * or FireRaisePropertyChange says so. Radio-dependent Enable and Is properties derive availability
 * from ActiveRadioTypeBandSplit.RadioID. Several setters act differently while
 * ImportViewModel.ImportInitiated is true: they resolve names to models and put defaults in place
 * of blank values. Set, call-set and network selections each have a view-model property and a
 * model-side Data property.
 */
using Caliburn.Micro;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Yaml.Serialization;

using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Contains all availble fields in P25Conventional System, used in getting handled all the available fields
    /// </summary>
    partial class P25ConvSystem
    {
        #region Public Properties

        /// <summary>
        /// The getter returns the model's bare hex text. The setter strips a lower-case "0x" only
        /// when there is no "/", so "0x1A" is stored as "1A", while "0X1A" and any text with "/"
        /// pass unchanged. Null or empty input updates only _mdcid and leaves the model alone. No
        /// notification is raised.
        /// </summary>
        [DefaultValue("1")]
        public string MDCID
        {
            get
            {

                return CurrentP25ConvSystemModel.FormatedMDCID;
            }

            set
            {
                if (value != null && value.Contains("0x") && !value.Contains("/"))
                {
                    value = value.Replace("0x", "");
                }
                _mdcid = value;
                if ((value != null) && (value.Length > 0))
                {
                    CurrentP25ConvSystemModel.FormatedMDCID = value;
                }
            }
        }

        [DefaultValue("1")]
        public string MDCIDDec
        {
            get
            {
                return _mdciddec;
            }
            set
            {
                _mdciddec = value;

            }
        }

        /// <summary>
        /// Shows hex and decimal together: model "1A" reads as "0x1A/26". A stored value that
        /// already contains "/" or is not valid hex is returned as stored.
        /// </summary>
        [DefaultValue("0x1/1")]
        public String FormatedMDCID
        {
            get
            {
                uint result = 0;
                if (!CurrentP25ConvSystemModel.FormatedMDCID.Contains("/"))
                {
                    if (uint.TryParse(CurrentP25ConvSystemModel.FormatedMDCID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out result))
                    {
                        return string.Format("0x{0}/{1}", CurrentP25ConvSystemModel.FormatedMDCID.ToUpper(), result.ToString());
                    }
                }
                return CurrentP25ConvSystemModel.FormatedMDCID;
            }
            // Reduces display text to bare hex before storing it. "0X2b/43" is split at "/" to
            // "0X2b", then at x or X into "0" and "2b", and "2b" is kept. Text without "/" is
            // stored as given, including any prefix. Null input throws on Contains, and "/" alone
            // leaves no pieces and throws on the index.
            set
            {
                if (value.Contains("/"))
                {
                    string[] stringSeparators = new string[] { "/" };
                    // Takes the part before "/", then the part after "x" or "X". "0x1A/26" becomes "1A".
                    // A value with "/" but no prefix keeps the whole part before "/".
                    string[] result = value.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries)[0].Split(new String[] { "x", "X" }, StringSplitOptions.RemoveEmptyEntries);
                    value = result[result.Length - 1];
                }
                _formatedMDCID = value;
                CurrentP25ConvSystemModel.FormatedMDCID = value;
                // During handler re-binds only NotifyOfPropertyChange is used; otherwise
                // RaisePropertyChanged.
                if (_validationFlag == true)
                {
                    NotifyOfPropertyChange("FormatedMDCID");
                }
                else
                {
                    RaisePropertyChanged("FormatedMDCID");
                }
            }

        }

        /// <summary>
        /// Kept only on the model; there is no field copy.
        /// </summary>
        [DefaultValue("1")]
        public string UnitID
        {
            get
            {
                return CurrentP25ConvSystemModel.UnitID;
            }
            set
            {
                CurrentP25ConvSystemModel.UnitID = value;
                RaisePropertyChanged("UnitID");
            }
        }

        /// <summary>
        /// Reading returns the chosen set model's name, or "". Writing has an effect only during
        /// import with a non-empty name: the first set model whose name matches exactly, case
        /// included, is assigned through P25ConvSetData. An unmatched name leaves the selection as
        /// it was.
        /// </summary>
        [DefaultValue("")]
        public string P25ConvSetName
        {
            get
            {
                if (P25ConvSetData != null)
                {
                    return ((P25ConvSetModel)P25ConvSetData).Name;
                }
                return "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated && !String.IsNullOrEmpty(value))
                {
                    foreach (P25ConvSetModel p25conv in CurrentPersonalityModel.GetSets<P25ConvSetModel>())
                    {
                        if (p25conv.Name == value)
                        {
                            P25ConvSetData = p25conv;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scope of the chosen set model; false when none is chosen.
        /// </summary>
        public bool P25ConvSetScope
        {
            get
            {
                if (P25ConvSetData != null)
                {
                    return ((P25ConvSetModel)P25ConvSetData).Scope;
                }
                return false;
            }
        }

        /// <summary>
        /// Same import-only lookup as P25ConvSetName, but without the empty check, so an empty name
        /// is still compared against set names. An unmatched name leaves the selection unchanged.
        /// </summary>
        [DefaultValue("")]
        public string ICallSetName
        {
            get
            {
                if (ICallSetData != null)
                {
                    return ((IndividualCallSetModel)ICallSetData).Name;
                }
                return "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    foreach (IndividualCallSetModel icallset in CurrentPersonalityModel.GetSets<IndividualCallSetModel>())
                    {
                        if (icallset.Name == value)
                        {
                            ICallSetData = icallset;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Scope of the chosen individual call set model; false when none is chosen.
        /// </summary>
        public bool ICallSetScope
        {
            get
            {
                if (ICallSetData != null)
                {
                    return ((IndividualCallSetModel)ICallSetData).Scope;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns a name only when the resolved network is also contained in the model's
        /// P25WanList. Otherwise it returns "", even with a network stored. During import, a
        /// non-empty name picks the first network with exactly that name; a matching item that is
        /// not a P25NetworkModel assigns null.
        /// </summary>
        [DefaultValue("")]
        public string P25WanName
        {
            get
            {
                if (P25WanData != null && CurrentP25ConvSystemModel.P25WanList.Contains(P25WanData))
                {
                    return P25WanData.Name;
                }
                return "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated && !String.IsNullOrEmpty(value))
                {
                    ObservableCollection<ChildDataElementModel> p25List = CurrentPersonalityModel.GetNetworks();

                    if (p25List != null && p25List.Count > 0)
                    {
                        foreach (ChildDataElementModel p25item in p25List)
                        {
                            if (p25item.Name == value)
                            {
                                P25WanData = p25item as P25NetworkModel;
                                break;
                            }
                        }
                    }                    
                }
            }
        }



        /// <summary>
        /// View-model side of the set selection. It shares _p25ConvSet and the model's P25ConvSet
        /// with P25ConvSetData, and the getter returns the field unchanged.
        /// </summary>
        public object P25ConvSet
        {
            get
            {
                object p25Conv = _p25ConvSet;
                if (p25Conv != null)
                {
                    return p25Conv;
                }
                return null;
            }
            // Anything that is not a set view model is first turned into a global set. After that
            // the value is either a P25ConvSetViewModel or the set model the helper returned.
            set
            {
                // The test compares exact types, so even a subclass of P25ConvSetViewModel goes
                // through AddGlobalSet. A non-null value that is not a BaseSetViewModel fails the
                // cast with InvalidCastException.
                if (value != null && value.GetType() != typeof(P25ConvSetViewModel))
                {
                    value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                }

                // The previous selection is kept so its frequencies can be released. The test
                // below compares references, so re-assigning the same instance skips the
                // bookkeeping and NoOfSystemRef is not counted twice.
                object oldSetGuid = _p25ConvSet;
                _p25ConvSet = value;
                // Null clears only the field; the model keeps its previous set.
                if (value != null)
                {
                    // When AddGlobalSet returned something other than a P25ConvSetViewModel, it
                    // must be a P25ConvSetModel for this cast.
                    CurrentP25ConvSystemModel.P25ConvSet = (value is P25ConvSetViewModel) ? (value as P25ConvSetViewModel).CurrentP25ConvSetModel : (P25ConvSetModel)value;
                }
                if (oldSetGuid != value)
                {
                    RemoveSetInfoFromUniqueFreqColl(oldSetGuid);
                    AddSetInfoToUniqueFreqColl(value);
                }

                // Dependent display properties are notified before P25ConvSet itself, and
                // InComplete last.
                NotifyOfPropertyChange("P25ConvSetName");
                NotifyOfPropertyChange("P25ConvSetScope");

                if (_validationFlag == true)
                {
                    NotifyOfPropertyChange("P25ConvSet");
                }
                else
                {
                    RaisePropertyChanged("P25ConvSet");
                }
                NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// Model-side selection. The setter converts any BaseSetViewModel through AddGlobalSet,
        /// casts anything else to P25ConvSetModel, and null clears the model's set. _p25ConvSet
        /// keeps the original value, not the converted model, so the frequency helpers act only
        /// when a P25ConvSetViewModel was passed; plain models, as assigned during import, register
        /// no frequencies.
        /// </summary>
        public Object P25ConvSetData
        {
            get
            {
                return CurrentP25ConvSystemModel.P25ConvSet;
            }
            set
            {
                P25ConvSetModel p25ConvSetModel = null;
                object oldSetGuid = _p25ConvSet;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        p25ConvSetModel = (P25ConvSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        p25ConvSetModel = (P25ConvSetModel)value;
                    }
                }
                _p25ConvSet = value;
                CurrentP25ConvSystemModel.P25ConvSet = p25ConvSetModel;
                if (oldSetGuid != value)
                {
                    RemoveSetInfoFromUniqueFreqColl(oldSetGuid);
                    AddSetInfoToUniqueFreqColl(value);
                }
                NotifyOfPropertyChange("P25ConvSetName");
                NotifyOfPropertyChange("P25ConvSetScope");

                // This pair uses the base FireRaisePropertyChange flag, not _validationFlag, to
                // pick the notification.
                if (FireRaisePropertyChange == false)
                {
                    NotifyOfPropertyChange("P25ConvSetData");
                }
                else
                {
                    RaisePropertyChanged("P25ConvSetData");
                }
                NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// The getter looks up the stored network by name in P25WanDataList and returns that list's
        /// entry when one matches. Otherwise it returns the stored model itself, or null when none
        /// is stored. The setter writes the model, reruns RefreshAAC because edit rights depend on
        /// the network, and notifies.
        /// </summary>
        public P25NetworkModel P25WanData
        {
            get
            {
                if (CurrentP25ConvSystemModel.P25Wan != null)
                {
                    if (P25WanDataList != null)
                    {
                        foreach (ChildDataElementModel p25 in P25WanDataList)
                        {
                            if (p25.Name == CurrentP25ConvSystemModel.P25Wan.Name)
                            {
                                return p25 as P25NetworkModel;
                            }
                        }
                    }
                    return CurrentP25ConvSystemModel.P25Wan;
                }
                return null;
            }
            set
            {
                CurrentP25ConvSystemModel.P25Wan = value;
                RefreshAAC();
                NotifyOfPropertyChange("P25WanName");
                if (_validationFlag == true)
                {
                    NotifyOfPropertyChange("P25WanData");
                }
                else
                {
                    RaisePropertyChanged("P25WanData");
                }
            }
        }

        /// <summary>
        /// Getter and setter touch different objects. Reads go to the current personality's
        /// base-set view model; writes go to _baseSetsViewModel, which the model-based constructor
        /// and the set collection handlers use.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public BaseSetsViewModel BaseSet
        {
            get { return PersonalityDistributor._currentPersViewModel.baseSetViewModel; }
            set { _baseSetsViewModel = value; }
        }



        /// <summary>
        /// Non-null values must be IndividualCallSet view models; for anything else the as-cast
        /// yields null and reading CurrentICallSetModel throws. Null clears only the field, and the
        /// model keeps its call set.
        /// </summary>
        public object ICallSet
        {
            get
            {
                object ICallSet = _iCallSet;
                if (ICallSet != null)
                {
                    return ICallSet;
                }
                return null;
            }

            set
            {
                _iCallSet = value;
                if (value != null)
                {
                    CurrentP25ConvSystemModel.ICallSet = (value as IndividualCallSet).CurrentICallSetModel;
                }
                NotifyOfPropertyChange("ICallSetName");
                NotifyOfPropertyChange("ICallSetScope");
                if (_validationFlag == true)
                {
                    NotifyOfPropertyChange("ICallSet");
                }
                else
                {
                    RaisePropertyChanged("ICallSet");
                }
            }

        }

        /// <summary>
        /// Converts a BaseSetViewModel through AddGlobalSet and casts anything else to
        /// IndividualCallSetModel. Unlike P25ConvSetData, the converted model is what _iCallSet
        /// keeps, so ICallSet may then return a model rather than a view model.
        /// </summary>
        public object ICallSetData
        {
            get
            {
                if (CurrentP25ConvSystemModel.ICallSet != null)
                {
                    return CurrentP25ConvSystemModel.ICallSet;
                }
                return null;
            }
            set
            {
                IndividualCallSetModel icallset = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        icallset = (IndividualCallSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        icallset = (IndividualCallSetModel)value;
                    }

                }
                _iCallSet = icallset;
                CurrentP25ConvSystemModel.ICallSet = icallset;
                NotifyOfPropertyChange("ICallSetName");
                NotifyOfPropertyChange("ICallSetScope");
                if (FireRaisePropertyChange == false)
                {
                    NotifyOfPropertyChange("ICallSetData");
                }
                else
                {
                    RaisePropertyChanged("ICallSetData");
                }
            }
        }

        /// <summary>
        /// Written by RefreshAAC and LockAACControls; true leaves the network selector editable.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public Boolean IsP25WANEditable
        {
            get
            {
                return _isP25WANEditable;
            }
            set
            {
                _isP25WANEditable = value;
                NotifyOfPropertyChange("IsP25WANEditable");
            }
        }

        /// <summary>
        /// Each read reloads _p25WanList through GetP25Collection, so a collection set through the
        /// setter is replaced on the next read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<P25NetworkViewModel> P25Collection
        {
            get
            {
                GetP25Collection();
                return _p25WanList;
            }
            set
            {
                _p25WanList = value;
                RaisePropertyChanged("P25Collection");
            }
        }

        /// <summary>
        /// Each read reloads from the current personality through GetEDataConfigurationsCollection,
        /// replacing anything the setter stored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<Object> EDataConfigurationsCollection
        {
            get
            {
                GetEDataConfigurationsCollection();
                return _eDataConfigurationsCollection;
            }
            set
            {
                _eDataConfigurationsCollection = value;
                RaisePropertyChanged("EDataConfigurationsCollection");
            }
        }
        /// <summary>
        /// Writes the model and raises both the data and the name, since EDataConfigName is derived
        /// from this value.
        /// </summary>
        public EDataConfigurationGridModel EDataConfigData
        {
            get
            {
                return CurrentP25ConvSystemModel.EDataConfig;
            }
            set
            {
                CurrentP25ConvSystemModel.EDataConfig = value;
                RaisePropertyChanged("EDataConfigData");
                RaisePropertyChanged("EDataConfigName");
            }

        }


        /// <summary>
        /// View-model side of the network selection. A non-null value pushes its network model into
        /// the model; null clears only the field. RefreshAAC reruns on every assignment, including
        /// the self-assignments from UnitRegistration and the collection handler.
        /// </summary>
        public P25NetworkViewModel P25Wan
        {
            get
            {
                P25NetworkViewModel p25WanViewModel = _p25Wan;
                if (p25WanViewModel != null)
                {
                    return p25WanViewModel;
                }
                return null;
            }
            set
            {
                _p25Wan = value;
                if (value != null)
                {
                    CurrentP25ConvSystemModel.P25Wan = value.CurrentP25NetworkModel;
                }
                RefreshAAC();
                NotifyOfPropertyChange("P25WanName");
                if (_validationFlag == true)
                {
                    NotifyOfPropertyChange("P25Wan");
                }
                else
                {
                    RaisePropertyChanged("P25Wan");
                }
            }



        }

        // For P25 Conventional System Talk Around Indicator

        public List<string> TalkArndIndList
        {
            // Builds a new list of the three fixed English options on each read, replacing
            // anything set through the setter.
            get
            {
                _talkArndIndList = new List<string>();
                _talkArndIndList.Add("Disabled");
                _talkArndIndList.Add("Transmit Only");
                _talkArndIndList.Add("Transmit & Receive");
                return _talkArndIndList;
            }
            set
            {
                _talkArndIndList = value;
            }
        }

        /// <summary>
        /// The value goes to the model first. During import a blank or whitespace value is then
        /// replaced by "Disabled", matching the default; outside import blanks are stored as given.
        /// </summary>
        [DefaultValue("Disabled")]
        public string SelectedTalkArndInd
        {
            get
            {
                return CurrentP25ConvSystemModel.TalkArndInd;
            }
            set
            {
                _selectedTalkArndInd = value;
                CurrentP25ConvSystemModel.TalkArndInd = value;
                if ((ImportViewModel.ImportInitiated) && (string.IsNullOrWhiteSpace(value)))
                {
                    _selectedTalkArndInd = "Disabled";
                    CurrentP25ConvSystemModel.TalkArndInd = "Disabled";
                }
                RaisePropertyChanged("SelectedTalkArndInd");
            }
        }


        // For Emergency Behaviour

        public List<string> EmerBehaviourList
        {
            // A new list of the three fixed English behaviours is built on each read.
            get
            {
                _emerBehaviourList = new List<string>();
                _emerBehaviourList.Add("Emergency Alarm");
                _emerBehaviourList.Add("Emergency Call");
                _emerBehaviourList.Add("Emergency Call & Alarm");
                return _emerBehaviourList;
            }
            set
            {
                _emerBehaviourList = value;
            }
        }

        /// <summary>
        /// Same import rule as SelectedTalkArndInd, with "Emergency Call" as the replacement for
        /// blank values.
        /// </summary>
        [DefaultValue("Emergency Call")]
        public string SelectedEmerBehaviour
        {
            get
            {
                return CurrentP25ConvSystemModel.SelectedEmerBehaviour;
            }
            set
            {
                _selectedEmerBehaviour = value;
                CurrentP25ConvSystemModel.SelectedEmerBehaviour = value;
                if ((ImportViewModel.ImportInitiated) && (string.IsNullOrWhiteSpace(value)))
                {
                    _selectedEmerBehaviour = "Emergency Call";
                    CurrentP25ConvSystemModel.SelectedEmerBehaviour = "Emergency Call";
                }
                RaisePropertyChanged("SelectedEmerBehaviour");

            }
        }


        public List<string> EncryptionList
        {
            // These fixed English strings are what SelectedEncryption and the Is properties
            // compare against, unlike the translated keys of EncryptionSourceList.
            get
            {
                _encryptionList = new List<string>();
                _encryptionList.Add("Unencrypted");
                _encryptionList.Add("DES");
                _encryptionList.Add("AES");
                _encryptionList.Add("ARC4");
                return _encryptionList;
            }
            set
            {
                _encryptionList = value;
            }
        }

        /// <summary>
        /// Drives the key-related state. Anything other than "Unencrypted" enables the system
        /// default key, and only "AES" enables the data configuration. The comparisons are exact
        /// and case-sensitive, so "aes" counts as encrypted but not as AES.
        /// </summary>
        [DefaultValue("Unencrypted")]
        public string SelectedEncryption
        {
            get
            {
                return CurrentP25ConvSystemModel.SelectedEncryption;
            }
            set
            {
                _selectedEncryption = value;
                CurrentP25ConvSystemModel.SelectedEncryption = value;
                if (_selectedEncryption == "Unencrypted")
                {
                    _isSysDefKeyEnabled = false;
                }
                else
                {
                    _isSysDefKeyEnabled = true;
                }
                if ((_selectedEncryption == "AES"))
                {
                    _isEDataConfigEnabled = true;
                }
                else
                {
                    _isEDataConfigEnabled = false;
                }
                NotifyOfPropertyChange("IsEDataConfigEnabled");
                RaisePropertyChanged("SelectedEncryption");
                // The self-assignment reruns the SystemDefaultKey setter so the key is re-notified
                // under the new encryption type. The keystore properties follow because
                // KeystoreList, IsKeystoreEnabled and KeystoreToolTip all depend on the
                // encryption.
                SystemDefaultKey = SystemDefaultKey;
                RaisePropertyChanged("SelectedEncryption");
                RaisePropertyChanged("IsSysDefKeyEnabled");
                RaisePropertyChanged("IsUseSysSecKeyEnabled");
                NotifyOfPropertyChange("KeystoreList");
                NotifyOfPropertyChange("SelectedKeystore");
                NotifyOfPropertyChange("IsKeystoreEnabled");
                NotifyOfPropertyChange("KeystoreToolTip");
            }
        }


        /// <summary>
        /// The full keystore list is returned only while IsKeystoreEnabled holds; otherwise the
        /// unencrypted list. With no personality a new empty collection is returned.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> KeystoreList
        {
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    if (this.IsKeystoreEnabled)
                    {
                        return CurrentPersonalityModel.Keystore.KeystoreList;
                    }
                    else
                    {
                        return CurrentPersonalityModel.Keystore.UnencryptedKeystoreList;
                    }
                }
                return new ObservableCollection<ChildDataElementModel>();
            }
        }


        [DefaultValue("None")]
        public string SelectedKeystore
        {
            // Reading also refreshes the field error: the old error is removed, and "Invalid
            // Value" is set when the model reports an error on KeystoreIndex. The name is then
            // looked up from the stored index; with no personality it is "None".
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    RemoveFieldDataError("SelectedKeystore"); 

                    if (CurrentP25ConvSystemModel.HasPropertyError("KeystoreIndex") != null) 
                        SetFieldDataError("SelectedKeystore", "Invalid Value");

                    return CurrentPersonalityModel.Keystore.GetNameFromIndex(CurrentP25ConvSystemModel.KeystoreIndex);
                }
                return "None";
            }
            // Maps the name to an index. During import only, an index above
            // P25OTAROptionsModel.MaximumKeystoreIndex is replaced: by -1 when a name other than
            // "None" was given, by 0 when the name is empty or "None". The notification is raised
            // even with no personality.
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    int index = CurrentPersonalityModel.Keystore.GetIndexFromName(value);

                    if (ImportViewModel.ImportInitiated)
                    {
                        if (index > P25OTAROptionsModel.MaximumKeystoreIndex)
                        {
                            if (!(value == "None") && !string.IsNullOrEmpty(value))
                            {
                                index = -1;
                            }
                            else
                            {
                                index = 0;
                            }
                        }
                    }

                    CurrentP25ConvSystemModel.KeystoreIndex = index;
                }
                RaisePropertyChanged("SelectedKeystore");
            }
        }

        /// <summary>
        /// Raw index on the model; it notifies SelectedKeystore because that property displays the
        /// name for this index.
        /// </summary>
        [DefaultValue(255)]
        public int KeystoreIndex
        {
            get
            {
                return CurrentP25ConvSystemModel.KeystoreIndex;
            }
            set
            {
                CurrentP25ConvSystemModel.KeystoreIndex = value;
                RaisePropertyChanged("SelectedKeystore");
            }
        }

        /// <summary>
        /// Same rules as MDCID: a lower-case "0x" is stripped only when there is no "/", and null
        /// or empty input leaves the model unchanged.
        /// </summary>
        [DefaultValue("FFFFFC")]
        public string FNELID
        {
            get
            {

                return CurrentP25ConvSystemModel.FormatedFNELID;
            }
            set
            {
                if (value != null && value.Contains("0x") && !value.Contains("/"))
                {
                    value = value.Replace("0x", "");
                }
                _fneLid = value;
                if (!String.IsNullOrEmpty(value))
                {
                    CurrentP25ConvSystemModel.FormatedFNELID = value;
                }
            }
        }

        [DefaultValue("16777212")]
        public string FNELIDDec
        {
            // Parses the hex ID stored in the model.
            get
            {
                // A value that does not parse leaves 0, so "ZZ" reads as "0"; the default "FFFFFC"
                // reads as "16777212".
                uint _fneLidDec = 0;
                uint.TryParse(CurrentP25ConvSystemModel.FormatedFNELID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out _fneLidDec);
                uint output = _fneLidDec;
                return output.ToString();
            }
            // The getter's local of the same name hides this field, so a value written here is not
            // read back.
            set
            {
                _fneLidDec = value;
            }
        }


        /// <summary>
        /// Same display rule as FormatedMDCID: "FFFFFC" reads as "0xFFFFFC/16777212", and values
        /// holding "/" or invalid hex are returned as stored.
        /// </summary>
        [DefaultValue("0xFFFFFC/16777212")]
        public string FormatedFNELID
        {
            get
            {
                uint result = 0;
                if (!CurrentP25ConvSystemModel.FormatedFNELID.Contains("/"))
                {
                    if (uint.TryParse(CurrentP25ConvSystemModel.FormatedFNELID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out result))
                    {
                        return string.Format("0x{0}/{1}", CurrentP25ConvSystemModel.FormatedFNELID.ToUpper(), result.ToString());
                    }
                }
                return CurrentP25ConvSystemModel.FormatedFNELID;
            }
            // Same reduction as FormatedMDCID: "0xFFFFFC/16777212" is stored as "FFFFFC", and null
            // input throws on Contains.
            set
            {
                if (value.Contains("/"))
                {
                    string[] stringSeparators = new string[] { "/" };
                    string[] result = value.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries)[0].Split(new String[] { "x", "X" }, StringSplitOptions.RemoveEmptyEntries);
                    value = result[result.Length - 1];
                }
                _formatedFNELID = value;
                CurrentP25ConvSystemModel.FormatedFNELID = value;
                if (_validationFlag == true)
                {
                    NotifyOfPropertyChange("FormatedFNELID");
                }
                else
                {
                    RaisePropertyChanged("FormatedFNELID");
                }
            }
        }

        /// <summary>
        /// EmergencyDisplay, EmergencyAudio, ConfirmedTX, XLPClientVRMode, DataInhibit, DTMF and
        /// CGSel share one pattern: the getter reads the model, the setter writes it and raises
        /// RaisePropertyChanged. Whether each control is enabled is decided separately by the
        /// matching Is or Enable property.
        /// </summary>
        [DefaultValue(true)]
        public bool EmergencyDisplay
        {
            get
            {
                return CurrentP25ConvSystemModel.EmergencyDisplay;
            }
            set
            {
                _emergencyDisplay = value;
                CurrentP25ConvSystemModel.EmergencyDisplay = value;
                RaisePropertyChanged("EmergencyDisplay");
            }
        }

        [DefaultValue(true)]
        public bool EmergencyAudio
        {
            get
            {
                return CurrentP25ConvSystemModel.EmergencyAudio;
            }
            set
            {
                _emergencyAudio = value;
                CurrentP25ConvSystemModel.EmergencyAudio = value;
                RaisePropertyChanged("EmergencyAudio");
            }
        }

        [DefaultValue(false)]
        public bool ConfirmedTX
        {
            get
            {
                return CurrentP25ConvSystemModel.ConfirmedTX;
            }
            set
            {
                _confirmedTX = value;
                CurrentP25ConvSystemModel.ConfirmedTX = value;
                RaisePropertyChanged("ConfirmedTX");
            }
        }

        [DefaultValue(false)]
        public bool XLPClientVRMode
        {
            get
            {
                return CurrentP25ConvSystemModel.XLPClientVRMode;
            }
            set
            {

                CurrentP25ConvSystemModel.XLPClientVRMode = value;
                RaisePropertyChanged("XLPClientVRMode");
            }
        }


        [DefaultValue(false)]
        public bool DataInhibit
        {
            get
            {
                return CurrentP25ConvSystemModel.DataInhibit;
            }
            set
            {


                CurrentP25ConvSystemModel.DataInhibit = value;
                RaisePropertyChanged("DataInhibit");
            }
        }

        [DefaultValue(false)]
        public bool DTMF
        {
            get
            {
                return CurrentP25ConvSystemModel.DTMF;
            }
            set
            {
                _dtmf = value;
                CurrentP25ConvSystemModel.DTMF = value;
                RaisePropertyChanged("DTMF");
            }
        }

        [DefaultValue(false)]
        public bool CGSel
        {
            get
            {
                return CurrentP25ConvSystemModel.CGSel;
            }
            set
            {
                _cgSel = value;
                CurrentP25ConvSystemModel.CGSel = value;
                RaisePropertyChanged("CGSel");
            }
        }
        /// <summary>
        /// Filled by both constructors with the translated "Standard" and "LegSys" texts.
        /// </summary>
        public List<string> ManufactureIDList
        {
            get
            {
                return _manufactureIDList;
            }
            set
            {
                _manufactureIDList = value;
            }
        }

        /// <summary>
        /// During import a blank value is replaced by "Standard" after the original was written, so
        /// the model ends with the replacement.
        /// </summary>
        [DefaultValue("Standard")]
        public string SelectedManufactureID
        {
            get
            {
                return CurrentP25ConvSystemModel.SelectedManufactureID;
            }
            set
            {
                _selectedManufactureID = value;
                CurrentP25ConvSystemModel.SelectedManufactureID = value;
                if ((ImportViewModel.ImportInitiated) && (string.IsNullOrWhiteSpace(value)))
                {
                    CurrentP25ConvSystemModel.SelectedManufactureID = "Standard";
                    _selectedManufactureID = "Standard";
                }
                RaisePropertyChanged("SelectedManufactureID");
            }
        }

        /// <summary>
        /// True only for BDMS, LNXCCGW and XL-type radios; EnableStandard and EnableLegacySystem
        /// use the same test.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public Boolean EnableManufactureID
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW) &&
                !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Standard and LegacySystem are exclusive flags held only in fields, not in the model.
        /// Setting either true first clears the other; setting one false leaves the other alone, so
        /// both can be false. The recursion stops because the cleared side receives false.
        /// </summary>
        [DefaultValue(true)]
        public bool Standard
        {
            get
            {
                return _standard;
            }
            set
            {
                if (value == true)
                {
                    LegacySystem = false;
                }
                _standard = value;
                RaisePropertyChanged("Standard");
            }
        }

        [DefaultValue(false)]
        public bool LegacySystem
        {
            get
            {
                return _legacySys;
            }
            set
            {
                if (value == true)
                {
                    this.Standard = false;
                }
                _legacySys = value;
                RaisePropertyChanged("LegacySystem");
            }
        }

        /// <summary>
        /// Stored as text on the model. Range checks live in IsAllowAthuEnabled and
        /// IsUseSysSecKeyEnabled, and other setters assign this property to itself to re-raise its
        /// notification.
        /// </summary>
        [DefaultValue("0")]
        public string SystemDefaultKey
        {
            get
            {
                return CurrentP25ConvSystemModel.SystemDefaultKey;
            }
            set
            {
                _systemDefaultKey = value;
                CurrentP25ConvSystemModel.SystemDefaultKey = value;
                RaisePropertyChanged("SystemDefaultKey");
            }
        }


        [DefaultValue("0")]
        public string Timer
        {
            get
            {
                return CurrentP25ConvSystemModel.Timer;
            }
            // Null or empty input becomes "0" in both the field and the model, so a cleared timer
            // field stores "0".
            set
            {
                string p25Timer;
                if (string.IsNullOrEmpty(value))
                {
                    p25Timer = "0";
                }
                else
                {
                    p25Timer = value;
                }
                _timer = p25Timer;
                string timerValue;
                if (string.IsNullOrEmpty(value))
                {
                    timerValue = "0";
                }
                else
                {
                    timerValue = value;
                }
                CurrentP25ConvSystemModel.Timer = timerValue;
                if (_validationFlag == true)
                {
                    NotifyOfPropertyChange("Timer");
                }
                else
                {
                    RaisePropertyChanged("Timer");
                }
            }
        }

        [DefaultValue(false)]
        public bool UnitRegistration
        {
            get
            {
                return CurrentP25ConvSystemModel.UnitRegistration;
            }
            // The self-assignments of Timer and P25Wan rerun their setters: Timer re-notifies and
            // turns a blank value into "0", and P25Wan reruns RefreshAAC and re-notifies the
            // network name.
            set
            {
                _unitRegistration = value;
                CurrentP25ConvSystemModel.UnitRegistration = value;
                Timer = Timer;
                P25Wan = P25Wan;
                if (_unitRegistration == false)
                {
                    if (P25Wan != null)
                    {
                        P25Wan = P25Wan;
                    }
                }
                RaisePropertyChanged("UnitRegistration");
            }
        }

        [DefaultValue(false)]
        public bool Allowmsgsend
        {
            get
            {
                return CurrentP25ConvSystemModel.Allowmsgsend;
            }
            // Reassigning SystemDefaultKey reruns its setter so the key is re-notified alongside
            // the send option.
            set
            {
                _allowmsgsend = value;
                CurrentP25ConvSystemModel.Allowmsgsend = value;
                SystemDefaultKey = SystemDefaultKey;
                NotifyOfPropertyChange("SystemDefaultKey");
                RaisePropertyChanged("Allowmsgsend");
            }
        }

        [DefaultValue(false)]
        public bool AllowStdP25MsgRcv
        {
            get
            {
                return CurrentP25ConvSystemModel.AllowStdP25MsgRcv;
            }
            // Same key refresh as Allowmsgsend, here followed by an explicit RaisePropertyChanged
            // for the key.
            set
            {

                _allowStdP25MsgRcv = value;
                CurrentP25ConvSystemModel.AllowStdP25MsgRcv = value;
                SystemDefaultKey = SystemDefaultKey;
                RaisePropertyChanged("SystemDefaultKey");
                RaisePropertyChanged("AllowStdP25MsgRcv");
            }
        }

        [DefaultValue(false)]
        public bool AllowAthuMsgRcv
        {
            get
            {
                return CurrentP25ConvSystemModel.AllowAthuMsgRcv;
            }
            set
            {
                _allowAthuMsgRcv = value;

                CurrentP25ConvSystemModel.AllowAthuMsgRcv = value;

                RaisePropertyChanged("AllowAthuMsgRcv");
            }
        }

        [DefaultValue("")]
        public string RadioTxtLinkUDPPort
        {
            // Reading also refreshes _radioTxtLinkUDPPort from the model; ApplyToAllP25Sys copies
            // that field to other conventional systems. The setter raises no notification.
            get
            {
                string udpPort = CurrentP25ConvSystemModel.RadioTxtLinkUDPPort;
                _radioTxtLinkUDPPort = udpPort;
                return udpPort;
            }
            set
            {
                _radioTxtLinkUDPPort = value;
                CurrentP25ConvSystemModel.RadioTxtLinkUDPPort = value;
            }
        }

        /// <summary>
        /// The getter reloads octet 0 from the model into the array, so any read keeps the array in
        /// step with the model. The setter turns blank input into "0", writes both, and outside
        /// import rebuilds RadioTxtLink from all four array slots, which writes identical octets to
        /// the model again. Octets 1 to 3 follow the same pattern.
        /// </summary>
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr0
        {
            get
            {
                _radioTxtLinkIPAddr[0] = CurrentP25ConvSystemModel.RadioTxtLinkIPAddr0;
                return _radioTxtLinkIPAddr[0];
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[0] = value;
                CurrentP25ConvSystemModel.RadioTxtLinkIPAddr0 = value;
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr0");
                // Skipped during import because RadioTxtLink's own import path calls these setters
                // while it splits the address.
                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr1
        {
            get
            {
                _radioTxtLinkIPAddr[1] = CurrentP25ConvSystemModel.RadioTxtLinkIPAddr1;
                return _radioTxtLinkIPAddr[1];
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[1] = value;
                CurrentP25ConvSystemModel.RadioTxtLinkIPAddr1 = value;
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr1");
                // Same rebuild as octet 0, using the array slot just written.
                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr2
        {
            get
            {
                _radioTxtLinkIPAddr[2] = CurrentP25ConvSystemModel.RadioTxtLinkIPAddr2;
                return _radioTxtLinkIPAddr[2];
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[2] = value;
                CurrentP25ConvSystemModel.RadioTxtLinkIPAddr2 = value;
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr2");
                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr3
        {
            get
            {
                _radioTxtLinkIPAddr[3] = CurrentP25ConvSystemModel.RadioTxtLinkIPAddr3;
                return _radioTxtLinkIPAddr[3];
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[3] = value;
                CurrentP25ConvSystemModel.RadioTxtLinkIPAddr3 = value;
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                NotifyOfPropertyChange("RadioTxtLink");
                NotifyOfPropertyChange("RadioTxtLinkIPAddr3");
                if (!ImportViewModel.ImportInitiated)
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue(false)]
        public bool ApplyToAllP25Sys
        {
            get
            {
                return _applyToAllP25Sys;
            }
            // Setting true copies this system's four octets and UDP port to every other P25
            // trunked or conventional system model in the personality. Other systems are
            // recognised by Name, so a system sharing this one's name is skipped. Setting false
            // copies nothing and only stores the flag.
            set
            {
                _applyToAllP25Sys = value;
                if (value == true)
                {
                    if (CurrentPersonalityModel.SystemsList != null)
                    {
                        int count = CurrentPersonalityModel.SystemsList.Count;
                        for (int i = 0; i < count; ++i)
                        {

                            SystemModel temp = CurrentPersonalityModel.SystemsList[i] as SystemModel;

                            if (temp.Type == ModelSystemType.P25TRKSYS && temp.Name != Name)
                            {
                                P25TrunkSystemModel p25TrunkSys = CurrentPersonalityModel.SystemsList[i] as P25TrunkSystemModel;
                                p25TrunkSys.RadioTxtLinkIPAddr0 = RadioTxtLinkIPAddr0;
                                p25TrunkSys.RadioTxtLinkIPAddr1 = RadioTxtLinkIPAddr1;
                                p25TrunkSys.RadioTxtLinkIPAddr2 = RadioTxtLinkIPAddr2;
                                p25TrunkSys.RadioTxtLinkIPAddr3 = RadioTxtLinkIPAddr3;
                                p25TrunkSys.RadioTxtLinkUDPPort = RadioTxtLinkUDPPort;
                                bRule.ConvertToDouble(_radioTxtLinkUDPPort);

                            }
                            else if (temp.Type == ModelSystemType.P25CONVSYS && temp.Name != Name)
                            {
                                P25ConvSystemModel p25ConvSys = CurrentPersonalityModel.SystemsList[i] as P25ConvSystemModel;
                                p25ConvSys.RadioTxtLinkIPAddr0 = RadioTxtLinkIPAddr0;
                                p25ConvSys.RadioTxtLinkIPAddr1 = RadioTxtLinkIPAddr1;
                                p25ConvSys.RadioTxtLinkIPAddr2 = RadioTxtLinkIPAddr2;
                                p25ConvSys.RadioTxtLinkIPAddr3 = RadioTxtLinkIPAddr3;
                                p25ConvSys.RadioTxtLinkUDPPort = _radioTxtLinkUDPPort;
                                bRule.ConvertToDouble(_radioTxtLinkUDPPort);
                            }
                        }
                    }
                }
                RaisePropertyChanged("ApplyToAllP25Sys");

            }
        }


        [DefaultValue("0.0.0.0")]
        public string RadioTxtLink
        {
            get
            {
                string radioTxtLink = CurrentP25ConvSystemModel.RadioTxtLinkIPAddr0 + "." + CurrentP25ConvSystemModel.RadioTxtLinkIPAddr1 + "." + CurrentP25ConvSystemModel.RadioTxtLinkIPAddr2 + "." + CurrentP25ConvSystemModel.RadioTxtLinkIPAddr3;
                _radioTxtLink = radioTxtLink;
                return radioTxtLink;
            }
            set
            {
                _radioTxtLink = value;
                if (ImportViewModel.ImportInitiated)
                {
                    String temp = value;
                    int i;
                    for (i = 0; i < 3; i++)
                    {
                        int existPosition = temp.IndexOf(".");
                        _radioTxtLinkIPAddr[i] = temp.Substring(0, existPosition);
                        temp = temp.Substring(existPosition + 1, temp.Length - existPosition - 1);
                        if (i == 0)
                        {
                            RadioTxtLinkIPAddr0 = _radioTxtLinkIPAddr[0];
                        }
                        else if (i == 1)
                        {
                            RadioTxtLinkIPAddr1 = _radioTxtLinkIPAddr[1];
                        }
                        else if (i == 2)
                        {
                            RadioTxtLinkIPAddr2 = _radioTxtLinkIPAddr[2];
                        }
                        else if (i == 3)
                        {
                            RadioTxtLinkIPAddr3 = _radioTxtLinkIPAddr[3];
                        }
                    }
                    RadioTxtLinkIPAddr3 = temp;
                }
                string fulllen = value;
                int pos;
                for (pos = 0; pos < 3; pos++)
                {
                    int posPosition = fulllen.IndexOf(".");
                    _radioTxtLinkIPAddr[pos] = fulllen.Substring(0, posPosition);
                    fulllen = fulllen.Substring(posPosition + 1, fulllen.Length - posPosition - 1);
                    if (pos == 0)
                    {
                        CurrentP25ConvSystemModel.RadioTxtLinkIPAddr0 = _radioTxtLinkIPAddr[0];
                    }
                    else if (pos == 1)
                    {
                        CurrentP25ConvSystemModel.RadioTxtLinkIPAddr1 = _radioTxtLinkIPAddr[1];
                    }
                    else if (pos == 2)
                    {
                        CurrentP25ConvSystemModel.RadioTxtLinkIPAddr2 = _radioTxtLinkIPAddr[2];
                    }
                    else if (pos == 3)
                    {
                        CurrentP25ConvSystemModel.RadioTxtLinkIPAddr3 = _radioTxtLinkIPAddr[3];
                    }
                }
                CurrentP25ConvSystemModel.RadioTxtLinkIPAddr3 = fulllen;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool RadioTxtLinkIPAddrHasErrors
        {
            // True when any non-empty octet in the array lies outside 0 to 255, for example "256".
            // The check runs only for radios in IsSupportedRadioType; others report false.
            // Convert.ToInt32 throws on non-numeric text such as "1a" instead of reporting an
            // error.
            get
            {
                bool CPCheck = false;
                int IPVal;
                if (this.IsSupportedRadioType)
                {
                    for (int i = 0; i <= 3; i++)
                    {
                        if (!string.IsNullOrEmpty(_radioTxtLinkIPAddr[i]))
                        {
                            IPVal = Convert.ToInt32(_radioTxtLinkIPAddr[i]);
                            if ((IPVal < 0) || (IPVal > 255))
                            {
                                CPCheck = true;
                            }
                        }
                    }
                }
                return CPCheck;
            }
        }

        /// <summary>
        /// To allow editing only supported radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsSupportedRadioType
        {
            // XL-type radios plus the listed radio IDs; this gates the octet range check in
            // RadioTxtLinkIPAddrHasErrors.
            get
            {
                return ((CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG15PPLUS))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG25PPLUS))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG25MPLUS))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG75PLUSD))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG75MPLUSD))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG75PPLUSD))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG75PPLUSE))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXXG75MPLUSE))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UNITY))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LNXCCGW))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.BDMS)));

            }
        }

        [DefaultValue(false)]
        public bool IsSysDefKeyEnabled
        {
            // Recomputed from SelectedEncryption on every read, so a value stored through the
            // setter lasts only until the next read.
            get
            {
                if (SelectedEncryption == "Unencrypted")
                {
                    _isSysDefKeyEnabled = false;
                }
                else
                {
                    _isSysDefKeyEnabled = true;
                }
                return _isSysDefKeyEnabled;
            }
            set
            {
                _isSysDefKeyEnabled = value;
                RaisePropertyChanged("IsSysDefKeyEnabled");
            }
        }

        /// <summary>
        /// Passed straight through to the model, as is ERTTRetries below; AddSetData exports both
        /// as the last two columns.
        /// </summary>
        public string RTTRetries
        {
            get
            {
                return CurrentP25ConvSystemModel.RTTRetries;
            }
            set
            {
                CurrentP25ConvSystemModel.RTTRetries = value;
                RaisePropertyChanged("RTTRetries");
            }
        }

        public string ERTTRetries
        {
            get
            {
                return CurrentP25ConvSystemModel.ERTTRetries;
            }
            set
            {
                CurrentP25ConvSystemModel.ERTTRetries = value;
                RaisePropertyChanged("ERTTRetries");
            }
        }

        /// <summary>
        /// Held only in the field with no notification;
        /// Handle(AddedRadioBandSplitDefinitionsViewModel) re-raises it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsUnitRegEnabled
        {
            get
            {
                return _isUnitRegEnabled;
            }
            set
            {
                _isUnitRegEnabled = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsAllowAthuEnabled
        {
            // Enabled only when encrypted and when the system default key is in range: 1 to 65535
            // on XL-type radios, 1 to 4095 on others. A key of "5000" passes on an XL-type radio
            // but not on others. "Unencrypted" gives false for any key.
            get
            {
                double sysKey = bRule.ConvertToDouble(SystemDefaultKey);
                if (SelectedEncryption != "Unencrypted")
                {
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        if ((sysKey < 1 || sysKey > 65535) && SelectedEncryption != null)
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        if ((sysKey < 1 || sysKey > 4095) && SelectedEncryption != null)
                        {
                            return false;
                        }
                        return true;

                    }
                }
                return false;
            }
            set
            {
                _isAllowAthuEnabled = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string KeyBankEnableToolTip
        {
            get
            {
                return Translator.Translate.Translate("KeyEnableToolTip").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsKeystoreEnabled
        {
            get
            {
                // XL-type radio and any encryption other than "Unencrypted"; KeystoreList switches
                // to the full list on this.
                if ((CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    && this.SelectedEncryption != "Unencrypted")
                {
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsXLRadio
        {
            get
            {
                return (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string KeystoreToolTip
        {
            get
            {
                // On XL-type radios the text appears only while unencrypted and is empty
                // otherwise; on other radios the business-rule tooltip is used for any encryption.
                string tooltipString = "";
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {

                    if (this.SelectedEncryption == "Unencrypted")
                    {
                        tooltipString = Translator.Translate.Translate("KeyEnableToolTip").ToString();
                    }
                }
                else
                {

                    tooltipString = bRule.DaytonaTooltip();
                }
                return tooltipString;
            }
        }

        /// <summary>
        /// To provide Unit registration tooltip message.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string UnitRegToolTip
        {
            get
            {
                return Translator.Translate.Translate("UnitRegToolTipMsg").ToString();
            }
        }

        /// <summary>
        /// To provide Allow authenticated message receive tooltip message.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string AllowAthunToolTip
        {
            get
            {
                return Translator.Translate.Translate("AllowAthunToolTipMsg").ToString();
            }
        }

        /// <summary>
        /// To provide System Default Key tooltip message.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string SysSecToolTip
        {
            get
            {

                // A fixed English literal, unlike the other tooltips, which go through Translator.
                return "Enabled when \"Security Key\" is available , Encryption Type is AES/DES and Valid \"System Default Key\" ";
            }
        }

        /// <summary>
        /// Written by RefreshAAC from the network privileges; the constructors start it as true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        [DefaultValue("")]
        public string EDataConfigName
        {
            // Reading gives the model's data configuration name or "". Writing works only during
            // import: a non-empty name picks the first configuration from the data configuration
            // options with exactly that name and leaves the selection unchanged when none matches,
            // while an empty or null name clears it.
            get
            {
                if (EDataConfigData != null)
                {
                    return EDataConfigData.Name;
                }
                return "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        EDataConfigurationModel eData = CurrentPersonalityModel.GetOption<EDataConfigurationModel>(ViewModelEnum.EDataConfigurationOptions);
                        if (eData != null && eData.EDataConfigs != null && eData.EDataConfigs.Count > 0)
                        {
                            foreach (EDataConfigurationGridModel eDataConfig in eData.EDataConfigs)
                            {
                                if (eDataConfig.Name == value)
                                {
                                    EDataConfigData = eDataConfig;
                                    break;
                                }
                            }
                        }
                        return;
                    }
                    EDataConfigData = null;
                }
            }
        }

        public EDataConfiguration EDataConfig
        {
            get
            {
                return _eDataConfig;
            }
            // A non-null value pushes its grid model into the system model; null clears only the
            // field.
            set
            {
                _eDataConfig = value;
                if (value != null)
                {
                    CurrentP25ConvSystemModel.EDataConfig = value.CurrentEDataConfigurationGridModel;
                }
                RaisePropertyChanged("EDataConfig");
            }

        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEDataConfigEnabled
        {
            // Reads the encryption straight from the model and is true only for "AES", the same
            // rule the SelectedEncryption setter applies.
            get
            {
                if ((CurrentP25ConvSystemModel.SelectedEncryption == "AES"))
                {
                    _isEDataConfigEnabled = true;
                }
                else
                {
                    _isEDataConfigEnabled = false;
                }

                return _isEDataConfigEnabled;
            }
            set
            {
                _isEDataConfigEnabled = value;
                RaisePropertyChanged("IsEDataConfigEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsUseSysSecKeyEnabled
        {
            // True only when an ESK other than "None" is selected, the encryption is AES or DES
            // and the key is between 1 and 65535. With "DES" and key "70000" it is false. It reads
            // the field copies _systemDefaultKey and _selectedEncryption written by those setters,
            // not the model.
            get
            {
                double sysKey = bRule.ConvertToDouble(_systemDefaultKey);
                if (this.SelectedEsk != "None")
                {
                    if (_selectedEncryption == "AES" || _selectedEncryption == "DES")
                    {
                        if (!(sysKey < 1) && !(sysKey > 65535))
                        {
                            return true;
                        }
                        return false;
                    }
                }
                return false;
            }
            set
            {
                _isUseSysSecKeyEnabled = value;
                RaisePropertyChanged("IsUseSysSecKeyEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEDataConfigEditable
        {
            get
            {
                return _isEDataConfigEditable;
            }
            set
            {
                _isEDataConfigEditable = value;
                NotifyOfPropertyChange("IsEDataConfigEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsConfirmedTXEnable
        {
            // True for XL-type radios, UNITY and the listed XG models; false for every other radio
            // ID.
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG25PPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG25MPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75MPLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PPLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PPLUSE) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75MPLUSE) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG15PPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UNITY) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsXLPClientVRModeEnable
        {
            get
            {
                // True only for radios CommonFunctionalities identifies as XL portables.
                return (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsCGSelEnable
        {
            get
            {
                // True for XL-type radios and the listed IDs, which include UNITY, LNXCCGW and
                // BDMS.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG25PPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG25MPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UNITY) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75MPLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PPLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PPLUSE) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75MPLUSE) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG15PPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEmergencyAudioEnable
        {
            get
            {
                // True only for LNXCCGW, BDMS and XL-type radios; IsEmergencyDisplay applies the
                // same test.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string EmergencyDisplayToolTip
        {
            get
            {
                // Built from translated fragments joined with line breaks and commas; the same
                // text is used for EmergencyAudioToolTip.
                return 
                    Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                    Translator.Translate.Translate("ID_XG100M_CH721").ToString() + ", \n" +
                    Translator.Translate.Translate("ID_XG100M_CH100").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string EmergencyAudioToolTip
        {
            get
            {
                return
                    Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                    Translator.Translate.Translate("ID_XG100M_CH721").ToString() + ", \n" +
                    Translator.Translate.Translate("ID_XG100M_CH100").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string ConfirmerdTxToolTip
        {
            get
            {
                return 
                    Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    Translator.Translate.Translate("XG_15P").ToString() + 
                    ", " + Translator.Translate.Translate("XG_25P").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_75P").ToString() +
                    ", " + Translator.Translate.Translate("XG_75PE").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_25M").ToString() +
                    ", " + Translator.Translate.Translate("XG_75M").ToString() + ", \n"
                    + Translator.Translate.Translate("ID_XL_Radio").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string XLPClientVRModeToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n" +
                            Translator.Translate.Translate("ID_XL_RadioHideXL200M").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string DataInhibitToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n" +
                            Translator.Translate.Translate("ID_XL_Radio").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string CGSelToolTip
        {
            get
            {
                return
                    Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    Translator.Translate.Translate("XG_15P").ToString() +
                    ", " + Translator.Translate.Translate("XG_25P").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_75P").ToString() +
                    ", " + Translator.Translate.Translate("XG_75PE").ToString() + ", \n"
                    + Translator.Translate.Translate("XG_25M").ToString() +
                    ", " + Translator.Translate.Translate("XG_75M").ToString() + ", \n"
                    + Translator.Translate.Translate("ID_XG100M_CH721").ToString()+", \n" 
                    + Translator.Translate.Translate("ID_XG100M_CH100").ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEmergencyDisplay
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Filled by both constructors with two translated entries.
        /// </summary>
        public List<string> LCDDisplayList
        {
            get
            {
                return _lCDDisplayList;
            }
            set
            {
                _lCDDisplayList = value;
            }
        }

        [DefaultValue("Channel")]
        public string SelectedLCDDisplay
        {
            get
            {
                return CurrentP25ConvSystemModel.SelectedLCDDisplay;
            }
            set
            {

                // During import a blank value becomes the literal "Channel", matching the
                // DefaultValue, rather than one of the translated list entries.
                _selectedLCDDisplay = value;
                CurrentP25ConvSystemModel.SelectedLCDDisplay = value;
                if ((ImportViewModel.ImportInitiated) && (string.IsNullOrWhiteSpace(value)))
                {
                    _selectedLCDDisplay = "Channel";
                    CurrentP25ConvSystemModel.SelectedLCDDisplay = "Channel";
                }
                RaisePropertyChanged("SelectedLCDDisplay");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool EnableLCDDisplay
        {
            get
            {
                // The opposite of EnableManufactureID's form: true only for radios that are
                // neither BDMS nor XL-type.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// UseSystemKey and UseSecurityKey are both views of the single model flag UseKey: system
        /// key when true, security key when false, so exactly one reads true. Setting either true
        /// clears the other, then writes UseKey. Setting either false leaves the model unchanged,
        /// so its getter still returns the old state.
        /// </summary>
        [DefaultValue(true)]
        public bool UseSystemKey
        {
            get
            {
                if (CurrentP25ConvSystemModel.UseKey)
                {
                    _useSystemKey = true;
                    return true;
                }
                _useSystemKey = false;
                return false;
            }
            set
            {

                if (value)
                {
                    // The other setter receives false, so it changes nothing and the two setters
                    // do not call each other again.
                    UseSecurityKey = false;
                    CurrentP25ConvSystemModel.UseKey = true;

                }
                _useSystemKey = value;
                RaisePropertyChanged("UseSystemKey");
                NotifyOfPropertyChange("UseSecurityKey");
            }
        }

        [DefaultValue(false)]
        public bool UseSecurityKey
        {
            get
            {
                if (CurrentP25ConvSystemModel.UseKey)
                {
                    _useSecurityKey = false;
                    return false;
                }
                _useSecurityKey = true;
                return true;
            }
            set
            {
                if (value)
                {
                    UseSystemKey = false;
                    CurrentP25ConvSystemModel.UseKey = false;
                }
                _useSecurityKey = value;
                RaisePropertyChanged("UseSecurityKey");
                NotifyOfPropertyChange("UseSystemKey");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool EnableLCDGroup
        {
            get
            {
                // False only for BDMS; EnableLCDChannel and EnableAllowMessageSend use the same
                // test.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS))
                {
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool EnableLCDChannel
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS))
                {
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool EnableStandard
        {
            get
            {
                // Same radio test as EnableManufactureID; EnableLegacySystem below repeats it.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool EnableLegacySystem
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool EnableAllowMessageSend
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS))
                {
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableDictionary<String, Boolean> EncryptionSourceList
        {
            // Filled by the model-based constructor with one translated label per encryption type.
            get
            {
                return _encryptionSourceList;
            }
            set
            {
                _encryptionSourceList = value;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string AllowMessageSendToolTip
        {
            get
            {
                return
                    bRule.XGSAllRadioExceptUnityCH100Tooltip();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string LCDDisplayToolTip
        {
            get
            {
                return
                    bRule.XGSAllRadioExceptUnity100Tooltip();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string MfgIDToolTip
        {
            get
            {
                return
                    bRule.XGSRadioUnityTooltipforMfgID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool EnableSystemDefaultKeyMsg
        {
            get
            {
                // False only for LNXXG15PPLUS.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG15PPLUS))
                {
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string SystemDefaultKeyToolTip
        {
            get
            {
                // The translated AES label followed by the business-rule text.
                return 
                    Translator.Translate.Translate("PrivateVoiceOptsAES").ToString() + " " +
                    bRule.AllXGandDaytonaExceptXG15PTooltip();
            }
        }

        public bool IsEncryptionDataConfigEnable
        {
            get
            {
                // True for XL-type radios, BDMS, UNITY and the listed XG models and LNXCCGW; false
                // for every other radio ID.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG25MPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG25PPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG15PPLUS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75MPLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PPLUSD) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75PPLUSE) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXXG75MPLUSE) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UNITY))
                {
                    return false;
                }
                return true;
            }
        }

        public bool IsPowerLevelEnable
        {
            get
            {
                // False only for LNXCCGW and BDMS.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (Int32)Radios.LNXCCGW &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (Int32)Radios.BDMS)
                {
                    return true;
                }
                return false;
            }
        }

        public ObservableCollection<P25ConvSetModel> P25ConvSetDataList
        {
            get
            {
                // A new collection is built on each read, so later changes to the personality's
                // sets show up only after the property is read again.
                return new ObservableCollection<P25ConvSetModel>(CurrentPersonalityModel.GetSets<P25ConvSetModel>());
            }
        }

        public ObservableCollection<ChildDataElementModel> P25WanDataList
        {
            get
            {
                // The model's live list; P25WanData and P25WanName resolve the chosen network
                // against it.
                return CurrentP25ConvSystemModel.P25WanList;
            }
        }

        public ObservableCollection<IndividualCallSetModel> IndividualCallSetsDataList
        {
            get
            {
                // Same per-read copy as P25ConvSetDataList, for individual call sets.
                return new ObservableCollection<IndividualCallSetModel>(CurrentPersonalityModel.GetSets<IndividualCallSetModel>());
            }
        }

        public ObservableCollection<ChildDataElementModel> EDataDataList
        {
            get
            {
                // Returns null rather than an empty collection when the options entry is missing
                // or holds no configurations.
                if (!CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.EDataConfigurationOptions))
                {
                    return null;
                }
                EDataConfigurationModel eDataModel = (EDataConfigurationModel)CurrentPersonalityModel.OptionsList[ViewModelEnum.EDataConfigurationOptions];
                if (eDataModel.EDataConfigs != null && eDataModel.EDataConfigs.Count > 0)
                {
                    return eDataModel.EDataConfigs;
                }
                return null;
            }
        }

        public RPM2_Model.P25ConvSystemModel CurrentP25ConvSystemModel
        {
            get
            {
                return _currentP25ConvSystemModel;
            }
        }
        
        #endregion Public Properties
    }
}
