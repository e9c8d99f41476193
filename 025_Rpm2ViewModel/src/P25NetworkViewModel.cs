/*
 * Represents one P25 network entry (name, WACN and system ID) that is backed by a P25NetworkModel
 * when one exists and otherwise keeps its values in private fields. Depending on the constructor,
 * it adds a new model item under the parent networks page, found through a temporary name holder
 * or the synopsis WAN holder, or it copies state from another instance, or it only sets the
 * values. The Name, WacnHexBase and SystemIDHexBase setters normalise their input and ask the
 * parent P25NetworksViewModel, through IsGlobalListModified, whether to accept it. They then store
 * the value and raise change notifications, including InComplete. Error count changes publish this
 * instance on the shared event aggregator and recompute InComplete, and Dispose unsubscribes from
 * both.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Class P25NetworkViewModel
    /// </summary>
    [DefaultMember("Item")]
    [YamlSerialize(YamlSerializeMethod.Never)]
    public partial class P25NetworkViewModel : GlobalModelBase
    {
        #region CLASS DATA MEMEBERS

        /// <summary>
        /// The _p25 network
        /// </summary>
        private P25NetworkModel _currentP25NetworkModel;
        /// <summary>
        /// When true, the Name, SystemIDHexBase and WacnHexBase setters notify through
        /// NotifyOfPropertyChange instead of RaisePropertyChanged.
        /// </summary>
        public bool _validationflag = false;

        /// <summary>
        /// The p25 vs radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool flag;

        /// <summary>
        /// Flag for duplicating in the created band split radios
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool duplicateflag;

        /// <summary>
        /// The dup_flag
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool dup_flag;


        /// <summary>
        /// The radio band split
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public RadioBandSplitDefinitionViewModel _radioBandSplit;

        /// <summary>
        /// The _property vs radio coll
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PropVsRadioCollection _propertyVsRadioColl;

        /// <summary>
        /// The active radio type
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string activeRadioType;

        /// <summary>
        /// The _is deleted
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _isDeleted = false;

        /// <summary>
        /// The _added radio band split collection
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;


        /// <summary>
        /// The _added radios
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> _addedRadios;

        /// <summary>
        /// The _radio collection mode
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public AddedRadioCollectionType _radioCollectionMode;

        /// <summary>
        /// Occurs when [is name unique].
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;

        /// <summary>
        /// The _in complete
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _inComplete = false;

        /// <summary>
        /// The _nameholder
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;

        /// <summary>
        /// _name, _wacnHexBase and _systemIdHexBase hold the values only while
        /// _currentP25NetworkModel is null; once a model is attached, the matching getters and
        /// setters read and write the model instead.
        /// </summary>
        private string _name;
        private string _wacn;
        private string _wacnHex;
        private string _systemId;
        private string _systemIdHex;
        private string _wacnHexBase;
        private string _systemIdHexBase;
        private bool _isEditable;

        /// <summary>
        /// 1048575 is 0xFFFFF (20 bits) and 4095 is 0xFFF (12 bits), the WACN and system ID widths
        /// of P25.
        /// </summary>
        private static uint WACN_MIN = 1;
        private static uint WACN_MAX = 1048575;
        private static ushort SYSID_MIN = 1;
        private static ushort SYSID_MAX = 4095;
        #endregion CLASS DATA MEMEBERS

        #region CONSTRUCTOR

        /// <summary>
        /// Copies an entry under a different name holder with a new name. It takes over the order,
        /// incomplete flag, hex bases and editable flag, hooks the name check to the new parent
        /// page, and moves the source's errors over to this instance.
        /// </summary>
        public P25NetworkViewModel(P25NetworkViewModel copyP25WANList, NameHolder nameHolder, string newName) : base(copyP25WANList)
        {
            this._Order = copyP25WANList._Order;
            _inComplete = copyP25WANList._inComplete;
            // Must be set before SubscribeEvents at the end, because that method subscribes this
            // instance on _eventAggregator.
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            _nameHolder = nameHolder;
            _name = newName;
            this._wacnHexBase = copyP25WANList._wacnHexBase;
            this._systemIdHexBase = copyP25WANList._systemIdHexBase;
            this._isEditable = copyP25WANList._isEditable;
            if (nameHolder != null)
            {
                if (this._nameHolder.@object is P25NetworksViewModel)
                {
                    this.IsNameUnique += (this._nameHolder.@object as P25NetworksViewModel).viewModel_IsNameUnique;
                }
            }
            SetDefaultErrorFields();
            _errorPanelFields._additionalErrorString = copyP25WANList._errorPanelFields._additionalErrorString;
            // Moves errors that were recorded under the source's parent and child GUIDs to the new
            // parent's GUID and this instance's Guid, so the error panel points at the copy.
            CopyErrorFromChild(copyP25WANList._nameHolder._guid, copyP25WANList._guid, nameHolder._guid, Guid,
                               this._nameHolder.@object, this);
            UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
            SubscribeEvents();
        }

        /// <summary>
        /// For a global page this marks the entry global, stamps the created and modified times as
        /// short date, two spaces, short time, and sets radio type "All" in both places.
        /// InitializeObject then adds a licensed or an unlicensed model item, depending on
        /// islicensed.
        /// </summary>
        public P25NetworkViewModel([MarshalAs(UnmanagedType.U1)] bool IsGlobalPage, [MarshalAs(UnmanagedType.U1)] bool islicensed)
        {
            if (IsGlobalPage)
            {
                this.IsGlobalPage = true;
                this.Scope = true;
                this.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                this.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                this.RadioTypeForGS = "All";
                this._errorPanelFields.RadioType = RadioTypeForGS;
            }
            InitializeObject(islicensed);
        }

        /// <summary>
        /// Same as the two-flag constructor, but the model item is always added as licensed.
        /// </summary>
        public P25NetworkViewModel([MarshalAs(UnmanagedType.U1)] bool IsGlobalPage)
        {
            if (IsGlobalPage)
            {
                this.IsGlobalPage = true;
                this.Scope = true;
                this.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                this.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                this.RadioTypeForGS = "All";
                this._errorPanelFields.RadioType = RadioTypeForGS;
            }
            InitializeObject(true);
        }

        /// <summary>
        /// set as global element
        /// </summary>
        /// <param name="isGlobal"></param>
        public void SetGlobal([MarshalAs(UnmanagedType.U1)] bool isGlobal)
        {
            // Unlike the global constructors, this leaves _errorPanelFields.RadioType as it is.
            // Passing false changes nothing and does not clear an existing global state.
            if (isGlobal)
            {
                this.IsGlobalPage = true;
                this.Scope = true;
                this.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                this.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                this.RadioTypeForGS = "All";
            }
        }

        /// <summary>
        /// Builds an instance from another without attaching a model, so Name, WacnHexBase and
        /// SystemIDHexBase are served from the copied private fields. _addedRadios refers to the
        /// same list object as the source's. The four notifications at the end refresh bindings for
        /// the copied values.
        /// </summary>
        public P25NetworkViewModel(P25NetworkViewModel source)
        {
            SubscribeEvents();
            _nameHolder = source._nameHolder;
            _name = source._name;
            _addedRadios = source._addedRadios;
            this._wacnHexBase = source._wacnHexBase;
            this._systemIdHexBase = source._systemIdHexBase;
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            this.activeRadioType = source.activeRadioType;
            this.duplicateflag = source.duplicateflag;
            this._isEditable = source._isEditable;
            SetDefaultErrorFields();
            CopyErrorFromParent(source._guid, this);
            UpdateNameInErrorPanel(this._nameHolder._guid, this._nameHolder._currentName);
            this._isDeleted = false;
            RaisePropertyChanged("Name");
            RaisePropertyChanged("InComplete");
            RaisePropertyChanged("SystemIDHexBase");
            RaisePropertyChanged("WacnHexBase");
        }

        /// <summary>
        /// The values pass through the property setters, so the name is upper-cased and trimmed,
        /// the hex strings lose a "0x" prefix or decimal suffix, and the parent check applies. With
        /// no model, the values end up in the private fields.
        /// </summary>
        public P25NetworkViewModel(string name, String wacnHexBase, String systemIDHexBase)
        {
            this.Name = name;
            this.WacnHexBase = wacnHexBase;
            this.SystemIDHexBase = systemIDHexBase;
            this._isDeleted = false;
        }

        /// <summary>
        /// Wraps an existing model. Unlike the other constructors that take a model route, it
        /// subscribes to no events and sets no error fields.
        /// </summary>
        public P25NetworkViewModel(P25NetworkModel p25Network)
            : base(p25Network)
        {
            _currentP25NetworkModel = p25Network;
            _inComplete = true;
            _isDeleted = false;
            _isEditable = true;
        }

        /// <summary>
        /// Formats the numbers as upper-case hex with no prefix, for example wacn 2748 gives "ABC"
        /// and systemId 26 gives "1A". These pass through the setters unchanged because they
        /// contain neither "0x" nor "/".
        /// </summary>
        public P25NetworkViewModel(string name, uint wacn, ushort systemId)
        {
            Name = name;
            WacnHexBase = wacn.ToString("X");
            SystemIDHexBase = systemId.ToString("X");
            this._isDeleted = false;
        }

        public P25NetworkViewModel()
        {
            InitializeObject(true);
        }
        #endregion CONSTRUCTOR

        /// <summary>
        /// Needs _eventAggregator to be assigned first. UnSubscribeEvents undoes both
        /// registrations.
        /// </summary>
        public void SubscribeEvents()
        {
            IsErrorCountChanged += ErrCountChanged;
            _eventAggregator.Subscribe(this);
        }

        public void UnSubscribeEvents()
        {
            IsErrorCountChanged -= ErrCountChanged;
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Fills the error panel descriptor for this entry. The parent's name, GUID and object come
        /// from _nameHolder when there is one, and this instance is the child. RadioType ends up
        /// "All" only when the personality's P25 WAN list grid is a global page; otherwise it is
        /// empty.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = Translate.Translate("P25Networks").ToString();
            if (_nameHolder != null)
            {
                this._errorPanelFields.Name = _nameHolder._currentName;
                this._errorPanelFields.Guid = _nameHolder._guid;
                this._errorPanelFields.ErrObject = _nameHolder.@object;
            }
            this._errorPanelFields.ChildGuid = Guid;
            this._errorPanelFields.ErrChildObject = this;
            this._errorPanelFields.AdditionalErrorString = Translate.Translate("P25WANAdditionalErrorString").ToString();
            this._errorPanelFields.Field = String.Empty;
            this._errorPanelFields.Detail = String.Empty;
            this._errorPanelFields.ControlName = String.Empty;
            this._errorPanelFields.RadioType = String.Empty;
            var P25WanListGridViewModel = PersonalityDistributor._currentPersViewModel.p25WanListGridViewModel;
            if (P25WanListGridViewModel != null)
                this._errorPanelFields.RadioType = P25WanListGridViewModel.IsGlobalPage ? "All" : String.Empty;
        }

        #region NAME

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [CompareProperty("Name", 1, false, "", "", false)]
        public String Name
        {
            // Reads from the model when one is attached, otherwise from _name.
            get
            {
                if (_currentP25NetworkModel != null)
                    return _currentP25NetworkModel.Name;
                else
                    return this._name; ;
            }
            set
            {
                // During import, error UI updates are paused for this change and turned back on
                // after it, whether the name is taken or not.
                if (ImportViewModel.ImportInitiated == true)
                {
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                }
                if (value != null)
                {
                    // Upper-cases and then trims, for example " net1 " becomes "NET1".
                    value = value.ToUpper();
                    value = value.Trim();
                }
                // A blank or whitespace name falls back to the current name, the model's or,
                // without a model, _name.
                if (String.IsNullOrEmpty(value))
                {
                    value = Name;
                }

                // With no parent the value is always stored. Otherwise the parent's
                // IsGlobalListModified(old name, new name) decides, and when it returns false the
                // value is dropped and no notification is raised.
                if (ParentObject == null ||
                     ((P25NetworksViewModel)ParentObject).IsGlobalListModified(CurrentP25NetworkModel.Name, value))
                {
                    if (_currentP25NetworkModel != null)
                        _currentP25NetworkModel.Name = value;
                    else
                        this._name = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("Name");
                    }
                    else
                    {
                        RaisePropertyChanged("Name");
                    }
                    // InComplete is re-notified because its getter recomputes from _errors, which
                    // the name change may have affected.
                    NotifyOfPropertyChange("InComplete");
                }
                if (ImportViewModel.ImportInitiated == true)
                {
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                }
            }
        }

        /// <summary>
        /// Raises the is name unique.
        /// </summary>
        /// <param name="name">The new name.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool RaiseIsNameUnique(String name)
        {
            // The result is whatever Valid holds after every IsNameUnique handler has run, which
            // here is the parent page's viewModel_IsNameUnique when one was hooked.
            ValidStringEventArgs e = new ValidStringEventArgs(name);
            raise_IsNameUnique(this, e);
            return e.Valid;
        }

        #endregion NAME

        /// <summary>
        /// Initializes the object.
        /// </summary>
        /// <param name="isLicensed">Whether a licensed network is added.</param>
        private void InitializeObject([MarshalAs(UnmanagedType.U1)] bool isLicensed)
        {
            // Takes one of three routes. With a current personality view model it uses
            // P25WanTempNameHolder, or else TempNameHolder, to find the parent page and add a
            // model item; it then subscribes to events and loads the band-split radio names.
            // Without one, it falls back to the synopsis WAN holder as the parent and does no
            // subscribing. A licensed request adds the item with AddListItem, and an unlicensed
            // one with AddUnLicensedNetwork.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                // This fresh NameHolder is kept only when neither temporary name holder is set.
                _nameHolder = new NameHolder();
                if (PersonalityDistributor._currentPersViewModel.P25WanTempNameHolder != null)
                {
                    _nameHolder = PersonalityDistributor._currentPersViewModel.P25WanTempNameHolder;
                    P25NetworksViewModel p25Page = _nameHolder.@object as P25NetworksViewModel;
                    // If the holder's object is not a networks page, a new empty page stands in. A
                    // model item is added only if that page has a CurrentP25NetworksModel.
                    if (p25Page == null)
                        p25Page = new P25NetworksViewModel();
                    if (p25Page.CurrentP25NetworksModel != null)
                    {
                        if (isLicensed)
                            _currentP25NetworkModel = CurrentPersonalityModel.AddListItem<P25NetworkModel>(p25Page.CurrentP25NetworksModel, false, "");
                        else
                            _currentP25NetworkModel = CurrentPersonalityModel.AddUnLicensedNetwork<P25NetworkModel>(p25Page.CurrentP25NetworksModel, false, "");
                        // The new model's CurrentPersonalityModel link is cleared, and the model
                        // becomes this view model's CurrentElement.
                        _currentP25NetworkModel.CurrentPersonalityModel = null;
                        this.CurrentElement = _currentP25NetworkModel;
                    }
                }
                else if (PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                {
                    _nameHolder = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                    P25NetworksViewModel p25Page = _nameHolder.@object as P25NetworksViewModel;
                    if (p25Page == null)
                        p25Page = new P25NetworksViewModel();
                    if (p25Page.CurrentP25NetworksModel != null)
                    {
                        if (isLicensed)
                            _currentP25NetworkModel = CurrentPersonalityModel.AddListItem<P25NetworkModel>(p25Page.CurrentP25NetworksModel, false, "");
                        else
                            _currentP25NetworkModel = CurrentPersonalityModel.AddUnLicensedNetwork<P25NetworkModel>(p25Page.CurrentP25NetworksModel, false, "");
                        _currentP25NetworkModel.CurrentPersonalityModel = null;
                        this.CurrentElement = _currentP25NetworkModel;
                    }
                }
                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);
                if (_nameHolder != null)
                {
                    object ss = _nameHolder.@object;
                    if (ss is P25NetworksViewModel)
                    {
                        this.IsNameUnique += (ss as P25NetworksViewModel).viewModel_IsNameUnique;
                    }
                }
                SubscribeEvents();

                _radioBandSplit = new RadioBandSplitDefinitionViewModel();
                _addedRadios = new List<string>();
                duplicateflag = false;
                dup_flag = false;
                // The band-split collection and collection mode are taken from the synopsis's
                // AddedRadioBandSplitDefinition. _addedRadios gets the radio names as they are at
                // this moment, so later changes to the collection do not show up in it.
                this._addedRadioBandSplitCollection = PersonalityDistributor._currentPersViewModel.perSynop.AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection;
                this._radioCollectionMode = PersonalityDistributor._currentPersViewModel.perSynop.AddedRadioBandSplitDefinition.CollectionMode;
                _addedRadios.Clear();
                foreach (RadioBandSplitDefinitionViewModel i in _addedRadioBandSplitCollection)
                {
                    _addedRadios.Add(i.RadioName);
                }

                // A new entry starts out marked incomplete. The InComplete getter later replaces
                // this with the result of the error check.
                _inComplete = true;
                _isDeleted = false;
                _isEditable = true;
            }
            else if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null
                 && PersonalityDistributor.CurrentPersonalitySynopsisVM.WANObjectHolder != null)
            {
                // This path sets Parent and ParentObject to the WAN page, so later Name, WACN and
                // system ID changes go through that page's IsGlobalListModified check.
                var p25Page = PersonalityDistributor.CurrentPersonalitySynopsisVM.WANObjectHolder as P25NetworksViewModel;
                if (p25Page != null && p25Page.CurrentP25NetworksModel != null)
                {
                    Parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.WANObjectHolder;
                    ParentObject = p25Page;
                    if (isLicensed)
                        _currentP25NetworkModel = CurrentPersonalityModel.AddListItem<P25NetworkModel>(p25Page.CurrentP25NetworksModel, false, "");
                    else
                        _currentP25NetworkModel = CurrentPersonalityModel.AddUnLicensedNetwork<P25NetworkModel>(p25Page.CurrentP25NetworksModel, false, "");
                    _currentP25NetworkModel.CurrentPersonalityModel = null;
                    this.CurrentElement = _currentP25NetworkModel;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsWildCardLicenseExist
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // A global page always reports a wildcard licence. Other pages defer to the AAC
                // utility's flag.
                if (this.IsGlobalPage == true)
                    return true;
                return AACUtility.Instance.IsWildCardLicenseExist;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> WACNList
        {
            get
            {
                // Returns the AAC utility's shared WACN list itself, so changes to it are seen by
                // every binding.
                return AACUtility.Instance.AACWacnList;
            }
        }

        /// <summary>
        /// The system IDs (hex, as SystemIDHexBase holds them) of the networks the licences let the
        /// user create on this network's WACN.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> SYSIDList
        {
            get
            {
                // Parses the model's raw hex WACN, and a failed parse leaves 0. It then keeps the
                // creatable networks on that WACN and formats their system IDs as upper-case hex
                // with no prefix, for example 26 becomes "1A". A license manager is created on
                // every read, and the getter needs a model to be attached.
                uint wacn = 0;
                uint.TryParse(_currentP25NetworkModel.WacnHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out wacn);
                return Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().GetCreatableNetworks()
                    .Where(n => n.Network.WacnValue == wacn).Select(n => n.Network.SystemIdValue.ToString("X")).ToList();
            }
        }

        /// <summary>
        /// Gets the system id hex.
        /// </summary>
        /// <value>
        /// The system id hex.
        /// </value>
        public String SystemIdHex
        {
            // Returns the raw stored hex, without the "0x…/decimal" display form that
            // SystemIDHexBase returns.
            get
            {
                return _currentP25NetworkModel.SystemIDHexBase;
            }
            set
            {
                // Accepts three input forms: "1A", "0x1A", or the display form "0x1A/26". For
                // example, "0x1A/26" splits to "0x1A" and then "1A". A "/" value without an "x"
                // keeps the part before the "/".
                if (value.Contains("0x") && !value.Contains("/")) //no0x is available in new format with dec
                {
                    value = value.Replace("0x", "");
                }
                if (value.Contains("/"))
                {
                    String hex = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    hex = hex.Substring(hex.IndexOf('x') + 1);
                    value = hex;
                }
                // An empty result is ignored. Unlike SystemIDHexBase, this setter skips the parent
                // check and raises no change notification, and it stores nothing when there is no
                // model.
                if (!String.IsNullOrEmpty(value))
                {
                    if (_currentP25NetworkModel != null)
                        _currentP25NetworkModel.SystemIDHexBase = value;
                }
            }
        }

        public string SystemId
        {
            get
            {
                // Gives the decimal form of the stored hex, for example "1A" gives "26". An empty
                // or unparsable value gives "0", and the setter discards its input.
                uint sysId = 0;
                uint.TryParse(_currentP25NetworkModel.SystemIDHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out sysId);
                return sysId.ToString();
            }
            set { }
        }
        /// <summary>
        /// Gets or sets the system id hex base.
        /// </summary>
        /// <value>
        /// The system id hex.
        /// </value>
        public String SystemIDHexBase
        {
            get
            {
                uint val = 0;
                // Uses the model's value when a model is attached, and the private field
                // otherwise.
                string hex = _currentP25NetworkModel != null ? _currentP25NetworkModel.SystemIDHexBase : this._systemIdHexBase;
                if (!hex.Contains("/") && UInt32.TryParse(hex, NumberStyles.HexNumber,
                                System.Globalization.CultureInfo.CurrentUICulture, out val))
                {
                    // Builds the display form, for example a stored "1a" gives "0x1A/26". A value
                    // that already contains "/" or is not valid hex is returned unchanged.
                    return string.Format("0x{0}/{1}",
                         hex.ToUpper(),
                        val);
                }
                else
                    return hex;
            }
            set
            {
                // The ID change goes through the parent's uniqueness check, like Name. A "/" value
                // is stripped back to hex, and so is a lone "0x" prefix, as in SystemIdHex.
                if (ParentObject == null ||
                    ((P25NetworksViewModel)ParentObject).IsGlobalListModified(CurrentP25NetworkModel.SystemIDHexBase, value))
                {
                    if (value.Contains("0x") && !value.Contains("/"))
                        value = value.Replace("0x", "");
                    if (value.Contains("/"))
                    {
                        string hexStr = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        if (hexStr.Contains("x"))
                        {
                            // Keeps what follows the "x", for example "0x1A/26" gives "0x1A",
                            // which splits into "0" and "1A", and "1A" is stored.
                            value = hexStr.Split(new string[] { "x" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        }
                        else
                        {
                            value = hexStr;
                        }
                    }
                    if (_currentP25NetworkModel != null)
                        _currentP25NetworkModel.SystemIDHexBase = value;
                    else
                        this._systemIdHexBase = value;

                    // Chooses the notification method the same way the Name setter does.
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SystemIDHexBase");
                    }
                    else
                    {
                        RaisePropertyChanged("SystemIDHexBase");
                    }
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        /// <summary>
        /// Gets the WACN hex.
        /// </summary>
        /// <value>
        /// The WACN hex.
        /// </value>
        public String WacnHex
        {
            get
            {
                // Returns the raw stored hex of the WACN, with no display formatting.
                return _currentP25NetworkModel.WacnHexBase;
            }
            set
            {
                if (value.Contains("0x") && !value.Contains("/")) //no0x is available in new format with dec
                {
                    value = value.Replace("0x", "");
                }
                if (value.Contains("/"))
                {
                    String hex = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    hex = hex.Substring(hex.IndexOf('x') + 1);
                    value = hex;
                }
                // As in SystemIdHex, an empty result is ignored. There is no parent check and no
                // notification, and nothing is stored without a model.
                if (!String.IsNullOrEmpty(value))
                {
                    if (_currentP25NetworkModel != null)
                        _currentP25NetworkModel.WacnHexBase = value;
                }
                
            }
        }

        public string Wacn
        {
            get
            {
                // Gives the decimal form of the stored WACN hex, for example "ABC" gives "2748",
                // and "0" when it cannot be parsed. The setter discards its input.
                uint wacn = 0;
                uint.TryParse(_currentP25NetworkModel.WacnHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out wacn);
                return wacn.ToString();
            }
            set { }
        }

        /// <summary>
        /// Gets or sets the WACN hex base.
        /// </summary>
        /// <value>
        /// The WACN hex.
        /// </value>
        public String WacnHexBase
        {
            get
            {
                uint val = 0;
                string hex = _currentP25NetworkModel != null ? _currentP25NetworkModel.WacnHexBase : this._wacnHexBase;
                // Uses the same display rule as SystemIDHexBase, for example a stored "abc" gives
                // "0xABC/2748".
                if (!hex.Contains("/") && UInt32.TryParse(hex, NumberStyles.HexNumber,
                                System.Globalization.CultureInfo.CurrentUICulture, out val))
                {
                    return string.Format("0x{0}/{1}",
                         hex.ToUpper(),
                        val);
                }
                else
                    return hex;
            }
            set
            {

                // Uses the same parent check as Name, comparing the stored raw WACN with the new
                // value.
                if (ParentObject == null ||
                    ((P25NetworksViewModel)ParentObject).IsGlobalListModified(CurrentP25NetworkModel.WacnHexBase, value))
                {
                    if (value.Contains("0x") && !value.Contains("/"))
                        value = value.Replace("0x", "");
                    if (value.Contains("/"))
                    {
                        // As in the system ID setter, a "/" value without an "x" keeps the part
                        // before the "/".
                        String wacn = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        // IndexOf gives -1 when there is no "x", so the substring then starts at
                        // 0. For example "0xABC/2748" gives "0xABC" and then "ABC".
                        wacn = wacn.Substring(wacn.IndexOf('x') + 1);
                        value = wacn;
                    }
                    if (_currentP25NetworkModel != null)
                        _currentP25NetworkModel.WacnHexBase = value;
                    else
                        this._wacnHexBase = value;

                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("WacnHexBase");
                    }
                    else
                    {
                        RaisePropertyChanged("WacnHexBase");
                    }
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }
        /// <summary>
        /// Gets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        private string _Order;
        public string Order
        {
            get
            {
                return this._Order;
            }
            set
            {
                this._Order = value; ;
                // While a file is being opened, the change is notified with
                // NotifyOfPropertyChange; otherwise it goes through RaisePropertyChanged.
                if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                {
                    NotifyOfPropertyChange("Order");
                }
                else
                {
                    RaisePropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is complete.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is complete; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean InComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Recomputed on every read and written back to _inComplete. It is true only when
                // _errors exists and is not empty.
                this._inComplete = (null != this._errors && this._errors.Count > 0);
                return this._inComplete;
            }
        }
        /// <summary>
        /// Gets or sets the is editable.
        /// </summary>
        /// <value>
        /// The is editable.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads and writes only the model, so it needs a model to be attached. The
                // _isEditable field set by the constructors is not consulted here.
                return _currentP25NetworkModel.IsEditable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _currentP25NetworkModel.IsEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        public P25NetworkModel CurrentP25NetworkModel
        {
            // Null unless a model was passed to the constructor or added in InitializeObject.
            get { return _currentP25NetworkModel; }
        }

        /// <summary>
        /// Clears the SYSID value.
        /// </summary>
        public void ClearSysIDValue()
        {
            // Reads the AAC flag directly, so unlike IsWildCardLicenseExist a global page gets no
            // exemption. The stored raw hex is compared with the upper-case hex strings in
            // SYSIDList.
            if (!AACUtility.Instance.IsWildCardLicenseExist && !SYSIDList.Contains(_currentP25NetworkModel.SystemIDHexBase)) 
            {
                this._currentP25NetworkModel.SystemIDHexBase = "";
            }
        }

        /// <summary>
        /// Checks the in complete.
        /// </summary>
        public void CheckInComplete()
        {
            // Publishes only when the stored flag disagrees with the current error state. For
            // example, if _inComplete is false and one error exists, the flag becomes true and
            // this instance is published. InComplete is notified in every case.
            if( (this._inComplete ? 1 : 0) != ((null != _errors && _errors.Count > 0) ? 1 : 0))
            {
                this._inComplete = (null != _errors && _errors.Count > 0);
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }

        /// <summary>
        /// Raises the is name unique.
        /// </summary>
        /// <param name="call_do_not_modify">The sender.</param>
        /// <param name="name">The event arguments.</param>
        protected virtual void raise_IsNameUnique(object call_do_not_modify, ValidStringEventArgs name)
        {
            // Copies the delegate to a local first, so a handler removed between the null check
            // and the call cannot lead to a call on null.
            EventHandler<ValidStringEventArgs> handler = this.IsNameUnique;
            if (handler != null)
            {
                handler(call_do_not_modify, name);
            }
        }

        /// <summary>
        /// Disposes the view model.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing, the event handlers are unhooked first, and base.Dispose(true) still
            // runs in finally if that throws. Otherwise only base.Dispose(false) runs.
            if (disposing)
            {
                try
                {
                    this.CleanUpAllEventHandlers();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        /// <summary>
        /// Cleans up all event handlers.
        /// </summary>
        private void CleanUpAllEventHandlers()
        {
            // Marks the entry deleted before detaching it from the error count event and the
            // aggregator.
            this._isDeleted = true;
            this.UnSubscribeEvents();
        }

        /// <summary>
        /// Handles a change of the error count.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            // Publishes this instance on every error count change. CheckInComplete may publish it
            // a second time when the incomplete state flips.
            _eventAggregator.Publish(this);
            this.CheckInComplete();
        }

        /// <summary>
        /// Viewmodels the deactivate.
        /// </summary>
        public override void ViewModelDeactivate()
        {         
            // Adds nothing to the base deactivation.
            base.ViewModelDeactivate();
        }

    }
}
