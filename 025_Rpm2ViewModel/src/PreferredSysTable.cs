/*
 * Binds one preferred-system-table entry of a P25 trunk system to the view, keeping name, order,
 * system ID, RFSS ID, site ID and the chosen P25 WAN in a PreferredSysTableModel. Bare hex text is
 * shown in a combined "0xHEX/decimal" form and stripped back to hex on input. A model is passed
 * in, shared with a copied instance, or created inside the trunk system held by the current
 * personality's TempNameHolder. The instance listens on the event aggregator for P25 network
 * messages that clear or recheck the selected WAN, and it unsubscribes on Dispose. RefreshAAC sets
 * edit flags from the selected WAN's access privileges.
 */
namespace RPM2_ViewModel
{
    using System;

    /// <summary>
    /// Receives P25NetworkViewModel and P25NetworksEventAggregator messages once subscribed, either
    /// by InitPreferredTable or by the copy constructor.
    /// </summary>
    public class PreferredSysTable : ErrorModelBase, Caliburn.Micro.IHandle<P25NetworkViewModel>, Caliburn.Micro.IHandle<P25NetworksEventAggregator>
    {
        /// <summary>
        /// Set to true only while Handle(P25NetworkViewModel) rechecks the selected WAN, and reset
        /// to false right after that.
        /// </summary>
        public bool _validationFlag;
        public bool _isEditable;
        private unsafe CPreferredSystemTableEntry* _entry = null;
        private System.Collections.Generic.List<string> _displayList = null;
        private string _display;
        /// <summary>
        /// Holds the last order written by the Order setter or the copy constructor. Reads of Order
        /// come from the model instead.
        /// </summary>
        private string _Order;
        private static ushort SYSNAC_MIN = 1;
        private static ushort SYSNAC_MAX = 4095;
        private string _systemNAC;
        private string _systemNACHex;
        /// <summary>
        /// Bare hex text of the system ID, for example "1A". It is seeded from the model's
        /// SystemNACHex, or "0" when that is empty, and SystemNAC and SystemNACHexBase are derived
        /// from it.
        /// </summary>
        private string _systemNACHexBase;
        private static ushort RFSSID_MIN = 0;
        private static ushort RFSSID_MAX = 255;
        private string _RFSSID;
        private string _RFSSIDHex;
        private string _RFSSIDHexBase;
        private static ushort SiteId_MIN = 0;
        private static ushort SiteId_MAX = 255;
        private string _SiteId;
        private string _SiteIdHex;
        private string _SiteIdHexBase;
        private int _preferredTableErrorsCount;
        /// <summary>
        /// The selected WAN view model. RefreshAAC reads it, and the P25Wan setter copies its
        /// network model into the table model.
        /// </summary>
        private P25NetworkViewModel _p25Wan;
        private string _p25WanErrMsg;
        private string _p25WanErrDataMsg;
        private bool _isP25WANEditable;
        /// <summary>
        /// Replaced on every read of P25WANCollection, so a value assigned through the setter lasts
        /// only until the next read.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<P25NetworkViewModel> _p25WANCollection;
        /// <summary>
        /// One reused buffer that P25NetworkModelList clears and refills on every read.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<RPM2_Model.ChildDataElementModel> _allNetworks;

        #region ReadOnly Properties
        
        /// <summary>
        /// Backing model that most properties read and write. A copied instance holds the same
        /// object, so changes made through either instance reach both.
        /// </summary>
        private RPM2_Model.PreferredSysTableModel _currentPreferredSysTableModel;
        #endregion

        /// <summary>
        /// Gets its model only through the TempNameHolder branch of InitPreferredTable. Passing its
        /// own error fields back in sets ChildGuid and ErrChildObject to this instance.
        /// </summary>
        public PreferredSysTable()
            : base()
        {
            this.InitPreferredTable();
            this.SetErrorFieldValues(this._errorPanelFields);
        }

        #region Pinvoke for Deserialization

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="copy"></param>
        public PreferredSysTable(PreferredSysTable copy)
            : base(copy)
        {
            try
            {
                // The copy constructor skips InitPreferredTable, so it must subscribe here to
                // receive the network messages.
                this._eventAggregator.Subscribe(this);
                this._p25WanErrMsg = RPM2_Utilities.Translator.Translate.Translate("P25WANSysErr").ToString();
                this._p25WanErrDataMsg = RPM2_Utilities.Translator.Translate.Translate("P25WANSysdataErr").ToString();
                this._Order = copy._Order;
                // Copies the reference, not the model itself.
                this._currentPreferredSysTableModel = copy._currentPreferredSysTableModel;
                this._allNetworks = new System.Collections.ObjectModel.ObservableCollection<RPM2_Model.ChildDataElementModel>();
                // The system ID is copied from the source, like the other IDs.
                this._systemNACHexBase = copy._systemNACHexBase;
                // The source's WAN view model is shared as well, and RefreshAAC below reads it.
                this._p25Wan = copy._p25Wan;
                this._SiteIdHexBase = copy._SiteIdHexBase;
                this._RFSSIDHexBase = copy._RFSSIDHexBase;
                this._SiteIdHexBase = copy._SiteIdHexBase;
                // The copy gets its own list, so later edits to one display list do not show in
                // the other.
                this._displayList = new System.Collections.Generic.List<string>();
                foreach (string _value in copy._displayList)
                {
                    this._displayList.Add(_value);
                }
                // Must run after _p25Wan is assigned, because the edit flags are computed from
                // that WAN.
                RefreshAAC();
                this._display = copy._display;
                this._preferredTableErrorsCount = copy._preferredTableErrorsCount;
                // Takes the source's error-panel identity but points ChildGuid and ErrChildObject
                // at this copy.
                this.SetErrorFieldValues(copy._errorPanelFields);
            }
            finally
            {
            }
        }
        #endregion Pinvoke for Deserialization

        /// <summary>
        /// Wraps an existing model and does not create one.
        /// </summary>
        public PreferredSysTable(RPM2_Model.PreferredSysTableModel preferredSysTableModel)
            : base(preferredSysTableModel)
        {
            // Assigned before InitPreferredTable, so its null check skips creating a new model in
            // the trunk system.
            this._currentPreferredSysTableModel = preferredSysTableModel;
            InitPreferredTable();
        }

        /// <summary>
        /// Sets the same fields as SetErrorFieldValues, then gets its model through
        /// InitPreferredTable like the default constructor.
        /// </summary>
        public PreferredSysTable(RPM2_Utilities.ErrorPanelFields errorPanelFields)
        {
            this._errorPanelFields.Element = errorPanelFields.Element;
            this._errorPanelFields.Name = errorPanelFields.Name;
            this._errorPanelFields.Guid = errorPanelFields.Guid;
            this._errorPanelFields.ErrObject = errorPanelFields.ErrObject;
            this._errorPanelFields.ChildGuid = this.Guid;
            this._errorPanelFields.ErrChildObject = this;
            this.InitPreferredTable();

        }

        public unsafe void SetCpreferredTable(CPreferredSystemTableEntry* entry)
        {
            _entry = entry;
        }

        /// <summary>
        /// Stops this instance from receiving aggregator messages. It is called from Dispose.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            this._eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Copies the element, name, GUID and error object of the given panel fields. The child
        /// GUID and child object always refer to this instance, so the error panel can find this
        /// entry.
        /// </summary>
        public void SetErrorFieldValues(RPM2_Utilities.ErrorPanelFields errorPanelFields)
        {
            this._errorPanelFields.Element = errorPanelFields.Element;
            this._errorPanelFields.Name = errorPanelFields.Name;
            this._errorPanelFields.Guid = errorPanelFields.Guid;
            this._errorPanelFields.ErrObject = errorPanelFields.ErrObject;
            this._errorPanelFields.ChildGuid = this.Guid;
            this._errorPanelFields.ErrChildObject = this;
        }

        /// <summary>
        /// A ClearReference message drops the selected WAN. Any other message rechecks that the
        /// stored network is still in the personality's network lists.
        /// </summary>
        public virtual void Handle(P25NetworksEventAggregator evntAgg)
        {
            if (evntAgg.ClearReference)
            {
                this.P25Wan = null;
            }
            else
            {
                this.P25NetworksCollection_Changed(null, null);
            }
        }

        /// <summary>
        /// Acts only when the message carries the WAN this table has selected, for example after
        /// that network changes. Messages with other WANs or null are ignored.
        /// </summary>
        public virtual void Handle(P25NetworkViewModel opt)
        {
            if (opt != null)
            {
                if (opt.Equals(this.P25Wan))
                {
                    this._validationFlag = true;
                    this.P25NetworksCollection_Changed(null, null);
                    this._validationFlag = false;
                }
            }
        }

        /// <summary>
        /// Uses the P25 networks of the current personality when one is loaded. If not, it uses a
        /// new empty collection, so callers never get null.
        /// </summary>
        public void GetP25WANCollection()
        {
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                P25NetworksViewModel p25NetworkViewmodel = PersonalityDistributor._currentPersViewModel.p25Networks;
                if (p25NetworkViewmodel != null)
                {
                    this._p25WANCollection = p25NetworkViewmodel.P25Networks;
                    return;
                }
            }
            this._p25WANCollection = new System.Collections.ObjectModel.ObservableCollection<P25NetworkViewModel>();
        }
        #region YAML properties

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        /// <summary>
        /// DisplayList of the Preferred Table
        /// </summary>
        public System.Collections.Generic.List<string> DisplayList
        {
            get
            {
                return this._displayList;
            }
            // A null value is stored as well, and the change notification is always raised.
            set
            {
                this._displayList = value;
                if (value != null)
                {
                    this._displayList = value;
                }
                RaisePropertyChanged("DisplayList");

            }
        }

        /// <summary>
        /// PreferredTable ErrorsCount of the Preferred Table
        /// </summary>
        public int PreferredTableErrorsCount
        {
            get
            {
                return this._preferredTableErrorsCount;
            }
            set
            {
                this._preferredTableErrorsCount = value;
            }
        }

        /// <summary>
        /// Display of the Preferred Table
        /// </summary>
        public string Display
        {
            // Display and Name both read and write the model's Name.
            get
            {
                return this.CurrentPreferredSysTableModel.Name;
            }
            // On a real change it also runs the model's business rule. Assigning the same text
            // does nothing.
            set
            {
                if (this.CurrentPreferredSysTableModel.Name != value)
                {
                    this.CurrentPreferredSysTableModel.Name = value;
                    this.CurrentPreferredSysTableModel.RunBusinessRule();
                    RaisePropertyChanged("Display");
                }
            }
        }


        /// <summary>
        /// Name of the Preferred Table
        /// </summary>
        public string Name
        {
            get
            {
                return this.CurrentPreferredSysTableModel.Name;
            }
            // Unlike Display, it stores the value without running the business rule and always
            // raises the notification.
            set
            {
                this.CurrentPreferredSysTableModel.Name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Order of the Preferred Table
        /// </summary>
        public string Order
        {
            get
            {
                return this.CurrentPreferredSysTableModel.Order;
            }
            // Empty or null input is stored as "0". A new table gets "1" from InitPreferredTable
            // instead.
            set
            {
                if (value == null || value == "")
                {
                    value = "0";
                }

                this.CurrentPreferredSysTableModel.Order = value;
                this._Order = value;
                // Each self-assignment runs that property's setter, which raises its change
                // notifications so the views bound to them refresh.
                this.RFSSIDHexBase = this.RFSSIDHexBase;
                this.SiteIdHexBase = this.SiteIdHexBase;
                this.P25WAN = this.P25WAN;
                RaisePropertyChanged("Order");

            }
        }

        /// <summary>
        /// SystemNACHex of the Preferred Table
        /// </summary>
        public string SystemNACHex
        {
            // Returns the bare hex text, for example "1A", not the combined display form.
            get
            {
                return this._systemNACHexBase;
            }
            // Null or empty input is ignored. The field is set through SystemNACHexBase, which
            // strips a combined value to hex, while the model receives the value exactly as given.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.SystemNACHexBase = value;
                    this.CurrentPreferredSysTableModel.SystemNACHex = value;
                }
            }
        }

        /// <summary>
        /// SystemNAC of the Preferred Table
        /// </summary>
        public string SystemNAC
        {
            // Hex to decimal, for example "FFF" gives "4095". Text that does not parse leaves
            // TryParse at 0, so it gives "0".
            get
            {
                uint systemNAC = 0;
                uint.TryParse(this._systemNACHexBase, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out systemNAC);
                return systemNAC.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// SystemNACHexBase of the Preferred Table
        /// </summary>
        public string SystemNACHexBase
        {
            // Bare hex "1A" gives "0x1A/26". Text that already contains "/", or is not valid hex,
            // is returned unchanged.
            get
            {
                uint systemNACHexBase = 0;
                if (!this._systemNACHexBase.Contains("/") && uint.TryParse(this._systemNACHexBase, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out systemNACHexBase))
                {

                    return String.Format("0x{0}/{1}", this._systemNACHexBase.ToUpper(), systemNACHexBase);
                }
                else
                {
                    return this._systemNACHexBase;
                }
            }
            set
            {
                // Any data error on this field is cleared before the new value is stored,
                // including values that are not valid hex.
                this.RemoveFieldDataError("SystemNACHexBase", "System ID");
                if (value != null && value.Contains("/"))
                {
                    // Takes a combined display value back to bare hex, for example "0x1A/26"
                    // becomes "1A". Without an "x" before the "/" the part before it is kept.
                    value = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    value = value.Substring(value.IndexOf('x') + 1);
                }

                this._systemNACHexBase = value;
                RaisePropertyChanged("SystemNACHexBase");
            }
        }
        /// <summary>
        /// RFSSIDHex  of the Preferred Table
        /// </summary>
        public string RFSSIDHex
        {
            get
            {
                // Returns the model's stored text as is, with no formatting.
                return this.CurrentPreferredSysTableModel.RFSSIDHexBase;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.CurrentPreferredSysTableModel.RFSSIDHexBase = value;
                }
            }
        }

        /// <summary>
        /// RFSSID  of the Preferred Table
        /// </summary>
        public string RFSSID
        {
            // Parses the model's hex text, for example "FF" gives "255". Null or text that does
            // not parse gives "0".
            get
            {
                uint rfssId = 0;
                uint.TryParse(this.CurrentPreferredSysTableModel.RFSSIDHexBase, System.Globalization.NumberStyles.HexNumber,
                        System.Globalization.CultureInfo.CurrentUICulture, out rfssId);
                return rfssId.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// RFSSIDHexBase  of the Preferred Table
        /// </summary>
        public string RFSSIDHexBase
        {
            // Model text "FF" gives "0xFF/255". Null, text containing "/", or text that is not
            // valid hex gives an empty string.
            get
            {
                uint hexValue;
                if (this.CurrentPreferredSysTableModel.RFSSIDHexBase != null)
                {
                    if (!this.CurrentPreferredSysTableModel.RFSSIDHexBase.Contains("/"))
                    {
                        if (uint.TryParse(this.CurrentPreferredSysTableModel.RFSSIDHexBase, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out hexValue))
                        {
                            return String.Format("0x{0}/{1}", this.CurrentPreferredSysTableModel.RFSSIDHexBase.ToUpper(), hexValue);
                        }
                        else
                        {
                            return string.Empty;
                        }

                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            // Stores the value in the model unchanged, without stripping a combined form. The
            // getter shows only bare hex text.
            set
            {
                if (this.CurrentPreferredSysTableModel.RFSSIDHexBase != value)
                {
                    this.CurrentPreferredSysTableModel.RFSSIDHexBase = value;
                    RaisePropertyChanged("RFSSIDHexBase");
                }

                // Runs even when the value did not change, so bound views always re-read the
                // formatted text.
                this.NotifyOfPropertyChange("RFSSIDHexBase");
            }
        }
        /// <summary>
        /// SiteIdHex of the Preferred Table
        /// </summary>
        public string SiteIdHex
        {
            get
            {
                return this.CurrentPreferredSysTableModel.SiteIdHexBase;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.CurrentPreferredSysTableModel.SiteIdHexBase = value;
                }
            }
        }

        /// <summary>
        /// SiteId of the Preferred Table
        /// </summary>
        public string SiteId
        {
            // Same conversion as RFSSID, applied to the model's site ID text: "1F" gives "31", and
            // invalid text gives "0".
            get
            {
                uint siteId = 0;
                uint.TryParse(this.CurrentPreferredSysTableModel.SiteIdHexBase, System.Globalization.NumberStyles.HexNumber,
                        System.Globalization.CultureInfo.CurrentUICulture, out siteId);
                return siteId.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// SiteIdHexBase of the Preferred Table
        /// </summary>
        public string SiteIdHexBase
        {
            // Model text "1F" gives "0x1F/31". Null, text containing "/", or text that is not
            // valid hex gives an empty string.
            get
            {
                uint hexValue;
                if (this.CurrentPreferredSysTableModel.SiteIdHexBase != null)
                {
                    if (!this.CurrentPreferredSysTableModel.SiteIdHexBase.Contains("/"))
                    {
                        if (uint.TryParse(this.CurrentPreferredSysTableModel.SiteIdHexBase, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out hexValue))
                        {
                            return String.Format("0x{0}/{1}", this.CurrentPreferredSysTableModel.SiteIdHexBase.ToUpper(), hexValue);
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            // Stores the value unchanged and always raises SiteIdHexBase so bound views re-read
            // it.
            set
            {
                if (this.CurrentPreferredSysTableModel.SiteIdHexBase != value)
                {
                    this.CurrentPreferredSysTableModel.SiteIdHexBase = value;
                    RaisePropertyChanged("SiteIdHexBase");
                }

                this.NotifyOfPropertyChange("SiteIdHexBase");
            }
        }


        /// <summary>
        /// P25WanName of the Preferred Table
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string P25WanName
        {
            // Reads the name from the model's network (P25WAN), not from the P25Wan view model.
            get
            {
                if (this.P25WAN != null)
                {
                    return this.P25WAN.Name;
                }
                else
                {
                    return "";
                }
            }
            // Only used during import: it selects the first network in P25WANCollection whose name
            // matches. With no match, or outside an import, the assignment is ignored.
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    foreach (P25NetworkViewModel item in this.P25WANCollection)
                    {
                        if (item.Name == value)
                        {
                            this.P25Wan = item;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// P25Wan of the Preferred Table
        /// </summary>
        public P25NetworkViewModel P25Wan
        {
            get
            {

                P25NetworkViewModel p25WAN = this._p25Wan;
                if (p25WAN != null)
                {
                    return p25WAN;
                }
                else
                {
                    return null;
                }

            }
            // Raises all three names because P25WAN and P25WanName are derived from this
            // selection.
            set
            {
                this._p25Wan = value;
                // A null value clears only the stored view model. The model's P25WAN keeps its
                // previous network.
                if (value != null)
                {
                    this.CurrentPreferredSysTableModel.P25WAN = value.CurrentP25NetworkModel;
                }

                NotifyOfPropertyChange("P25Wan");
                NotifyOfPropertyChange("P25WAN");
                NotifyOfPropertyChange("P25WanName");

            }
        }
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        /// <summary>
        /// IsP25WANEditable of the Preferred Table
        /// </summary>
        public bool IsP25WANEditable
        {
            get
            {
                return true;
            }
            set
            {
                this._isP25WANEditable = value;
                this.NotifyOfPropertyChange("IsP25WANEditable");
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        /// <summary>
        /// P25WANCollection of the Preferred Table
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<P25NetworkViewModel> P25WANCollection
        {
            // Rebuilt from the current personality on every read.
            get
            {
                GetP25WANCollection();
                return this._p25WANCollection;
            }
            set
            {
                this._p25WANCollection = value;
                RaisePropertyChanged("P25WANCollection");
            }
        }

        /// <summary>
        /// ApplyRFSSAndSiteIdToAllSystems of the Preferred Table
        /// </summary>
        public bool ApplyAllRFSSSiteID
        {
            get
            {
                return this.CurrentPreferredSysTableModel.ApplyAllRFSSSiteID;
            }
            // Always re-raises the RFSS ID and site ID displays, even when the flag itself did not
            // change.
            set
            {
                if (this.CurrentPreferredSysTableModel.ApplyAllRFSSSiteID != value)
                {
                    this.CurrentPreferredSysTableModel.ApplyAllRFSSSiteID = value;
                    RaisePropertyChanged("ApplyAllRFSSSiteID");
                }

                this.NotifyOfPropertyChange("RFSSIDHexBase");
                this.NotifyOfPropertyChange("SiteIdHexBase");
            }
        }

        public bool IsWildcardAvailable
        {
            // Decided by the active radio type's ID through IsXLType. It requires a loaded
            // personality with an active radio type.
            get
            {
                return RPM2_Utilities.CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.
                                                ActiveRadioTypeBandSplit.RadioID);
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<RPM2_Model.ChildDataElementModel> P25NetworkModelList
        {
            // Rebuilt on every read: licensed networks first, then unlicensed ones, in one reused
            // collection instance.
            get
            {
                _allNetworks.Clear();
                if (this.CurrentPersonalityModel.GetNetworks() != null)
                {
                    foreach (RPM2_Model.ChildDataElementModel item in this.CurrentPersonalityModel.GetNetworks())
                    {
                        // Each entry must be a P25NetworkModel. Any other element type makes the
                        // cast throw.
                        RPM2_Model.P25NetworkModel networkmodel = (RPM2_Model.P25NetworkModel)item;
                        this._allNetworks.Add(networkmodel);
                    }
                }
                if (this.CurrentPersonalityModel.GetUnlicensedNetworks() != null)
                {
                    foreach (RPM2_Model.ChildDataElementModel item in this.CurrentPersonalityModel.GetUnlicensedNetworks())
                    {
                        RPM2_Model.P25NetworkModel networkmodel = (RPM2_Model.P25NetworkModel)item;
                        this._allNetworks.Add(networkmodel);
                    }
                }

                return this._allNetworks;
            }
        }

        /// <summary>
        /// The selected network as a model object, stored in the table model. It is separate from
        /// the P25Wan view model.
        /// </summary>
        public RPM2_Model.P25NetworkModel P25WAN
        {
            get
            {
                return this.CurrentPreferredSysTableModel.P25WAN;
            }
            set
            {
                this.CurrentPreferredSysTableModel.P25WAN = value;
                this.NotifyOfPropertyChange("P25WAN");
                this.NotifyOfPropertyChange("P25WanName");
                RaisePropertyChanged("P25WAN");
            }
        }

        public bool IsEditable
        {
            get
            {
                return true;
            }
            set
            {
                this._isEditable = value;
                this.NotifyOfPropertyChange("IsEditable");
            }
        }

        #endregion
        /// <summary>
        /// Sets the edit flags from the selected WAN. No WAN, or an incomplete one, leaves
        /// everything editable, and so does the full privilege. Without access-restrict privilege,
        /// nothing is editable. Holding only read-only privilege also locks editing.
        /// </summary>
        public void RefreshAAC()
        {
            P25NetworkViewModel p25WAN = this._p25Wan;
            if (p25WAN == null)
            {
                IsEditable = true;
                LockAACControls(true);
            }
            else if (p25WAN._inComplete == true)
            {
                IsEditable = true;
                LockAACControls(true);
            }
            else
            {
                // Each check below receives the WAN's Wacn and SystemId.
                AACUtility aacUtil = AACUtility.Instance;
                string wacn = _p25Wan.Wacn;
                string siteId = _p25Wan.SystemId;
                // This check comes first, so missing access-restrict privilege locks everything
                // whatever other privileges are held.
                if (!aacUtil.CheckP25NetworkPrivilege(wacn, siteId, P25NetworkPrivilege.AccessRestrict))
                {
                    IsEditable = false;
                    LockAACControls(false);
                }
                else if (!(aacUtil.CheckP25NetworkPrivilege(wacn, siteId, P25NetworkPrivilege.PartialRead) ||
                    aacUtil.CheckP25NetworkPrivilege(wacn, siteId, P25NetworkPrivilege.Full)))
                {
                    // When neither partial-read nor full privilege is held and read-only is also
                    // missing, no flag is changed.
                    if (aacUtil.CheckP25NetworkPrivilege(wacn, siteId, P25NetworkPrivilege.ReadOnly))
                    {
                        IsEditable = false;
                        LockAACControls(false);
                        IsP25WANEditable = false;
                    }
                }
                else
                {
                    // Reached with partial-read or full privilege. LockAACControls(true) enables
                    // the WAN selector first, and the check below can turn it off again.
                    IsEditable = true;
                    LockAACControls(true);
                    // With partial-read but not full privilege, the rest stays editable but the
                    // WAN selector is locked.
                    if (!aacUtil.CheckP25NetworkPrivilege(wacn, siteId, P25NetworkPrivilege.Full))
                    {
                        IsP25WANEditable = false;
                    }
                }
            }
        }

        /// <summary>
        /// The argument goes straight to IsP25WANEditable, so true makes the WAN selector editable
        /// and false locks it.
        /// </summary>
        public void LockAACControls(bool lockControl)
        {
            IsP25WANEditable = lockControl;

        }

        #region  Variables

        public RPM2_Model.PreferredSysTableModel CurrentPreferredSysTableModel
        {

            get { return this._currentPreferredSysTableModel; }
        }

        #endregion


        #region Methods
        /// <summary>
        /// Initializes the Preferred Table
        /// </summary>
        private void InitPreferredTable()
        {
            NameHolder nameHolderObj = new NameHolder();
            // Creates a model only when none was given and the current personality's
            // TempNameHolder holds a P25TrunkSystem with a model.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                if (PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                {
                    P25TrunkSystem t25Trunk = PersonalityDistributor._currentPersViewModel.TempNameHolder.@object as P25TrunkSystem;
                    if (t25Trunk != null)
                    {
                        if (t25Trunk.CurrentP25TrunkSystemModel != null)
                        {
                            if (this._currentPreferredSysTableModel == null)
                            {
                                // Adds the new entry to the trunk system's PreferredSysTableList
                                // and takes the created model as this table's model.
                                RPM2_Model.PreferredSysTableModel child = this.CurrentPersonalityModel.AddCollections<RPM2_Model.PreferredSysTableModel>(t25Trunk.CurrentP25TrunkSystemModel, t25Trunk.CurrentP25TrunkSystemModel.PreferredSysTableList) as RPM2_Model.PreferredSysTableModel;

                                this._currentPreferredSysTableModel = child;
                                // The new child's CurrentPersonalityModel is cleared, and the
                                // child becomes this view model's current element.
                                child.CurrentPersonalityModel = null;
                                this.CurrentElement = this._currentPreferredSysTableModel;

                            }
                        }
                    }
                }
            }

            // Precondition for the lines below: a model must exist by now, either passed to the
            // constructor or created above.
            this._eventAggregator?.Subscribe(this);

            // A new table defaults to order "1". Only a null order is replaced, not an empty one.
            if (this.CurrentPreferredSysTableModel.Order == null)
            {
                CurrentPreferredSysTableModel.Order = "1";
            }
            _systemNACHexBase = string.IsNullOrEmpty(this.CurrentPreferredSysTableModel.SystemNACHex) ? "0" : this.CurrentPreferredSysTableModel.SystemNACHex;
            _RFSSIDHexBase = "0";
            // The error count always starts at 1, both for new tables and for wrapped ones.
            _preferredTableErrorsCount = 1;
            _displayList = new System.Collections.Generic.List<string>();
            // The preference texts are translated once here, so the list does not follow a later
            // change of language.
            string _never = RPM2_Utilities.Translator.Translate.Translate("Never").ToString();
            string _leastPreferred = RPM2_Utilities.Translator.Translate.Translate("LeastPreferred").ToString();
            string _noPreference = RPM2_Utilities.Translator.Translate.Translate("NoPreference").ToString();
            string _Preferred = RPM2_Utilities.Translator.Translate.Translate("Preferred").ToString();
            string _allWayPreferred = RPM2_Utilities.Translator.Translate.Translate("AlwaysPreferred").ToString();
            _p25WanErrMsg = RPM2_Utilities.Translator.Translate.Translate("P25WANSysErr").ToString();
            _p25WanErrDataMsg = RPM2_Utilities.Translator.Translate.Translate("P25WANSysdataErr").ToString();
            this._allNetworks = new System.Collections.ObjectModel.ObservableCollection<RPM2_Model.ChildDataElementModel>();
            // Entries are added in a fixed order from Never to AlwaysPreferred. Reordering these
            // lines changes each entry's position in DisplayList.
            this._displayList.Add(_never);
            this._displayList.Add(_leastPreferred);
            this._displayList.Add(_noPreference);
            this._displayList.Add(_Preferred);
            this._displayList.Add(_allWayPreferred);
        }

        /// <summary>
        /// Both arguments are unused, and callers pass nulls.
        /// </summary>
        private void P25NetworksCollection_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Clears the selection when the stored network is in neither the licensed nor the
            // unlicensed list. A null selection is usually not found either, so it gets set to
            // null again and raises notifications.
            if(!this.P25NetworkModelList.Contains(this.P25WAN))
            {
                this.P25WAN = null;
            }
        }

        /// <summary>
        /// Replaces any earlier list under the "P25WAN" key with the names "P25WAN" and
        /// "P25WanName".
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            this._dataErrors["P25WAN"] = new System.Collections.Generic.List<string>();
            string _error = "P25WAN";
            this._dataErrors["P25WAN"].Add(_error);
            this._dataErrors["P25WAN"].Add("P25WanName");
        }
        #endregion

        #region Clean Up

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose unsubscribes from the aggregator. Finalizer cleanup goes
            // straight to the base class.
            if (disposing)
            {
                try
                {
                    ReleaseSubscriptions();
                }
                finally
                {
                    // Runs even when unsubscribing throws, so base cleanup is never skipped.
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        #endregion Clean Up
    }
}
