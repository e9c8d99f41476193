/*
 * Wraps one site record of a radio personality so it can be edited. Its properties read and write
 * a shared site model object, turn names to upper case, tidy hex identifiers and let the parent
 * site list veto changes through IsGlobalSetModified. A site is built in one of three ways: around
 * an existing model, as a copy of another site under a new name holder, or with no arguments, in
 * which case it asks the current personality to add a new list item under the parent site list.
 * The chosen P25 network decides what may be edited, because a non-null selection or an accepted
 * network change runs RefreshAAC, which sets the editability flags from that network's privileges.
 * The incomplete flag follows the error dictionary, and it is published with name and network
 * messages through an event aggregator.
 */
namespace RPM2_ViewModel
{
using System;
using System.Linq;
using AACComponent;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using System.ComponentModel;
using System.Reflection;
using System.Yaml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jalvelin.PersonalityComparer.ModelComparer;


/// <summary>
/// Receives three message types from the Caliburn.Micro event aggregator, but only once
/// SubscribeEvents has registered the instance. It must be unsubscribed through Dispose so the
/// aggregator stops calling it.
/// </summary>
[DefaultMember("Item")]
    public class Site : GlobalModelBase, global::Caliburn.Micro.IHandle<NameHolder>, global::Caliburn.Micro.IHandle<P25NetworkViewModel>, global::Caliburn.Micro.IHandle<P25NetworksEventAggregator>
    {
        #region "Constructor"

        /// <summary>
        /// Starts a site marked incomplete and fully editable. The closing RefreshAAC may then
        /// lower both flags, depending on the network the model already selects.
        /// </summary>
        public Site(RPM2_Model.SiteModel site)
            : base(site)
        {
            _currentSiteModel = site;
            _inComplete = true;
            _isEditable = true;
            LockAACControls(true);
            RefreshAAC();
        }

        /// <summary>
        /// Builds a copy of localSiteData that is attached to a different name holder and given a
        /// new alias. The model object and the network collection are the same instances the source
        /// uses, so edits through either site reach one model.
        /// </summary>
        public Site(Site localSiteData, NameHolder nameHolder, string newName)
            : base(localSiteData)
        {
            _inComplete = localSiteData._inComplete;
            _currentSiteModel = localSiteData._currentSiteModel;
            _eventAggregator = RPM2_ViewModel.PersonalityDistributor._currentPersViewModel._eventAggregator;
            _nameHolder = nameHolder;
            _siteAliasName = newName;
            _siteIdHexBase = localSiteData._siteIdHexBase;
            _rfssIdHexBase = localSiteData._rfssIdHexBase;
            _p25Collection = localSiteData._p25Collection;
            _selectedP25Wan = localSiteData._selectedP25Wan;
            _isP25WANEditable = localSiteData._isP25WANEditable;
            _isEditable = localSiteData._isEditable;
            // When the new owner is a SiteList, that list's uniqueness handler is wired up so
            // RaiseIsNameUnique can ask it about name clashes.
            if (nameHolder != null)
            {
                var list = nameHolder.@object as RPM2_ViewModel.SiteList;
                if (list != null)
                {
                    IsNameUnique += list.viewModel_IsNameUnique;
                }
            }
            // SetDefaultErrorFields resets AdditionalErrorString to its default text, so the
            // source's string is copied back afterwards. Swapping these two steps would lose the
            // copied value.
            SetDefaultErrorFields();
            _errorPanelFields._additionalErrorString = localSiteData._errorPanelFields._additionalErrorString;
            // Error entries recorded under the source's owner and child guids are moved to this
            // copy's guids, then relabelled with the new owner's current name.
            if (nameHolder != null)
            {
                CopyErrorFromChild(localSiteData._nameHolder._guid, localSiteData._guid, nameHolder._guid, Guid, _nameHolder.@object, this);
                UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
            }
            // SubscribeEvents calls the aggregator, so _eventAggregator has to be assigned first,
            // as it is above.
            SubscribeEvents();
            LockAACControls(true);
            RefreshAAC();
        }

        /// <summary>
        /// Creates a blank site for whichever site list is active. It prefers the personality view
        /// model's temporary name holder, and falls back to the synopsis view model's ObjectHolder
        /// when there is no current personality view model.
        /// </summary>
        public Site()
        {
            _nameHolder = new NameHolder();
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                if (PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                {
                    _nameHolder = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                }

                // Each guard below returns early and leaves the site without a model when the
                // owner is not a SiteList or that list has no model yet.
                RPM2_ViewModel.SiteList _parentSiteList = _nameHolder.@object as RPM2_ViewModel.SiteList;

                if (_parentSiteList == null)
                {
                    return;
                }
                if (_parentSiteList.CurrentSiteListModel == null)
                {
                    return;
                }
                
                ParentObject = _parentSiteList;
                // Asks the personality model to add a new SiteModel under the parent list's model,
                // then clears the new item's own personality reference and makes it the current
                // element.
                var newModel = this.CurrentPersonalityModel.AddListItem<RPM2_Model.SiteModel>(_parentSiteList.CurrentSiteListModel, false, "");
                _currentSiteModel = newModel;
                newModel.CurrentPersonalityModel = null;
                CurrentElement = _currentSiteModel;
            }

            else
            {
                // Same steps as the branch above, except that the parent comes from the synopsis
                // view model and Parent is also set.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM == null)
                {
                    return;
                }
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder == null)
                {
                    return;
                }

                RPM2_ViewModel.SiteList _parentSiteList = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as RPM2_ViewModel.SiteList;

                if (_parentSiteList == null)
                {
                    return;
                }
                if (_parentSiteList.CurrentSiteListModel == null)
                {
                    return;
                }
                
                Parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder;
                ParentObject = _parentSiteList;
                var newModel = CurrentPersonalityModel.AddListItem<RPM2_Model.SiteModel>(_parentSiteList.CurrentSiteListModel, false, "");
                _currentSiteModel = newModel;
                newModel.CurrentPersonalityModel = null;
                CurrentElement = _currentSiteModel;
            }
        }
        /// <summary>
        /// Fixes the site and RFSS identifier ranges at 1 to 254 for every instance.
        /// </summary>
        static Site()
        {
            SITE_MAX = 254;
            SITE_MIN = 1;
            RFSS_MAX = 254;
            RFSS_MIN = 1;
        }
        #endregion

        /// <summary>
        /// Links this site to its owning list and to the error panel. The copy constructor and the
        /// Handle(NameHolder) message can replace it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]public NameHolder _nameHolder;
        
        #region "Dispose"

        /// <summary>
        /// An explicit dispose removes the handlers and aggregator subscription before the base
        /// cleanup. The try/finally makes base.Dispose(true) run even if unsubscribing throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void ReleaseResources()
        {
            UnSubscribeEvents();
        }

        /// <summary>
        /// A ClearReference message drops the selected network. Any other message assigns the
        /// selection to itself, which runs the setter again: it writes the model, calls RefreshAAC
        /// when non-null and raises the change notifications.
        /// </summary>
        public virtual void Handle(P25NetworksEventAggregator evntAgg)
        {
            if (evntAgg.ClearReference)
            {
                SelectedP25Wan = null;
            }
            else
            {
                SelectedP25Wan = SelectedP25Wan;
            }
        }

        /// <summary>
        /// Reapplies the current selection with _validationflag raised, so the setter reports
        /// through NotifyOfPropertyChange instead of RaisePropertyChanged. The flag is lowered
        /// again straight after.
        /// </summary>
        public virtual void Handle(P25NetworkViewModel p25NetworkViewModel)
        {
            _validationflag = true;
            SelectedP25Wan = _selectedP25Wan;
            _validationflag = false;
        }

        /// <summary>
        /// Reacts only when the broadcast holder equals this site's own. It then takes the incoming
        /// instance and shows its current name in the error panel.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;
            }
        }
        #endregion

        #region "Event Definitions"

        #endregion

        #region "Event Handlers"

        #endregion

        #region "Events"
        /// <summary>
        /// The handler list is copied into a local before the null check, so a handler removed on
        /// another thread between the check and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected virtual void raise_IsNameUnique(object value0, ValidStringEventArgs value1)
        {
            EventHandler<ValidStringEventArgs> t = this._isNameUniqueHandlers;
            if (t != null)
            {
                t(value0, value1);
            }
        }

        #endregion
        #region "Methods"

        /// <summary>
        /// Resets the error-panel entry to its defaults for this site. The owner fields come from
        /// _nameHolder when one is set, and the child fields point at this site.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Site List";
            if (_nameHolder != null)
            {
                _errorPanelFields.Name = _nameHolder._currentName;
                _errorPanelFields.Guid = _nameHolder._guid;
                _errorPanelFields.ErrObject = _nameHolder.@object;
            }
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = this;
            _errorPanelFields.AdditionalErrorString = " for Site 000";
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            // On the global settings page the radio type shows as "All". Elsewhere it is blank.
            RPM2_ViewModel.SiteListOptionsGridViewModel currentSiteListOptions = PersonalityDistributor._currentPersViewModel.siteList;
            if (currentSiteListOptions != null && currentSiteListOptions.IsGlobalPage)
            {
                string selectWANlabel = "All";
                _errorPanelFields.RadioType = selectWANlabel;
            }
            else
            {
                _errorPanelFields.RadioType = string.Empty;
            }
        }

        /// <summary>
        /// Needs _eventAggregator to be set. Only the copy constructor calls it here, after
        /// assigning the aggregator.
        /// </summary>
        public void SubscribeEvents()
        {
            IsErrorCountChanged += new EventHandler(ErrCountChanged);
            _eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Undoes SubscribeEvents. The aggregator call is skipped when no aggregator was ever
        /// assigned.
        /// </summary>
        public void UnSubscribeEvents()
        {
            IsErrorCountChanged -= new EventHandler(ErrCountChanged);

            if (_eventAggregator != null)
            {
                _eventAggregator.Unsubscribe(this);
            }
        }

        /// <summary>
        /// Rebuilds _p25Collection on each call. On the global settings page it is the WAN list
        /// chosen in the parent SiteList, or an empty collection when there is no parent, no
        /// selection or no items. Otherwise it is the personality model's full network list.
        /// </summary>
        public void GetP25Collection()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.SITE_LIST, "Site", "GetP25Collection()");

            _p25Collection = new ObservableCollection<RPM2_Model.ChildDataElementModel>();
            if (ParentObject != null)
            {
                SiteList parentSiteList = ParentObject as RPM2_ViewModel.SiteList;
                if (IsGlobalSetPage)
                {
                    if ((parentSiteList != null) && parentSiteList.SelectedWanListforWAN != null && parentSiteList.SelectedWanListforWAN.ListItem != null)
                    {
                        _p25Collection = parentSiteList.SelectedWanListforWAN.ListItem;
                    }
                }
            }
            if (!IsGlobalSetPage)
            {
                _p25Collection = CurrentPersonalityModel.GetNetworks();
            }
            Logger.TraceExitMethod(Logger.ScreenType.SITE_LIST, "Site", "GetP25Collection()");

        }

        /// <summary>
        /// Copies both hex identifiers, the network collection and the selected network from source
        /// to target. The identifier and network writes pass through the target's setters, so the
        /// target's parent list can still reject them.
        /// </summary>
        public void UpdateSites(object source, object target)
        {
            ((Site)target).SiteIdHexBase = ((Site)source).CurrentSiteModel.SiteIdHexBase;
            ((Site)target).RFSSIDHexBase = ((Site)source).CurrentSiteModel.RFSSIDHexBase;
            ((Site)target)._p25Collection = ((Site)source)._p25Collection;
            ((Site)target).SelectedP25WANData = ((Site)source).SelectedP25WANData;
        }

        /// <summary>
        /// Fires IsNameUnique with the candidate name and returns whatever Valid the handlers left
        /// in the event arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]public bool RaiseIsNameUnique(string name)
        {
            var args = new ValidStringEventArgs(name);
            raise_IsNameUnique(this, args);
            return args.Valid;
        }

        public void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// Works out whether the error dictionary holds any entry. Only when that result differs
        /// from the cached _inComplete does it store the new value and publish this site on the
        /// aggregator. For example, one new error while the flag is false gives true and a publish,
        /// and a second error gives no publish. InComplete is raised on every call.
        /// </summary>
        public void CheckInComplete()
        {
            Dictionary<string, string> errors = _errors;
            bool inComplete;
            if (null != errors && errors.Count > 0)
            {
                inComplete = true;
            }
            else
            {
                inComplete = false;
            }
            if (this._inComplete != inComplete)
            {
                errors = _errors;
                if (null != errors && errors.Count > 0)
                {
                    _inComplete = true;
                }
                else
                {
                    _inComplete = false;
                }
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }

        /// <summary>
        /// This API enables/disables the AAC and refreshes it using AAC API's.
        /// </summary>
        public void RefreshAAC()
        {
            // Checks are tried in order. With no selected network, or one that has an error,
            // everything stays editable. Otherwise the network's WACN and system ID are converted
            // and checked for privileges on the AAC singleton.
            if (SelectedP25WANData == null)
            {
                IsEditable = true;
                LockAACControls(true);
            }
            else if (SelectedP25WANData.HasError == true)
            {
                IsEditable = true;
                LockAACControls(true);
            }
            else
            {
                AACUtility _aacUtility = AACUtility.Instance;
                string _aacWacn = RPM2_Utilities.CommonFunctionalities.ConvertHexToStringP25WANPrivilege(SelectedP25WANData.WacnHexBase);
                string @_aacSystem = RPM2_Utilities.CommonFunctionalities.ConvertHexToStringP25WANPrivilege(SelectedP25WANData.SystemIDHexBase);
                // Without Createble the site becomes read-only and the WAN picker is locked.
                if (_aacUtility.CheckP25NetworkPrivilege(_aacWacn, @_aacSystem, P25NetworkPrivilege.Createble) == true)
                {
                    // Readable or Editable keeps the site editable. Without Editable the WAN
                    // picker is then locked again. For example, Createble and Readable alone give
                    // IsEditable true and IsP25WANEditable false.
                    if (_aacUtility.CheckP25NetworkPrivilege(_aacWacn, @_aacSystem, P25NetworkPrivilege.Readable) == true || _aacUtility.CheckP25NetworkPrivilege(_aacWacn, @_aacSystem, P25NetworkPrivilege.Editable) == true)
                    {
                        IsEditable = true;
                        LockAACControls(true);
                        if (_aacUtility.CheckP25NetworkPrivilege(_aacWacn, @_aacSystem, P25NetworkPrivilege.Editable) == false)
                        {
                            IsP25WANEditable = false;
                        }
                    }
                    else if (_aacUtility.CheckP25NetworkPrivilege(_aacWacn, @_aacSystem, P25NetworkPrivilege.ViewOnly) == true)
                    {
                        IsEditable = false;
                        LockAACControls(false);
                        IsP25WANEditable = false;
                    }
                }
                else
                {
                    IsEditable = false;
                    LockAACControls(false);
                }
            }
        }

        /// <summary>
        /// The AAC lock controls only the WAN picker flag. IsEditable is set separately by callers.
        /// </summary>
        public void LockAACControls([MarshalAs(UnmanagedType.U1)]bool isEnabled)
        {
            IsP25WANEditable = isEnabled;
        }
        #endregion

        #region Properties

        #region "Private members"
        /// <summary>
        /// Backing list for IsNameUnique. The synchronized add and remove accessors lock on the
        /// instance while they combine or remove delegates.
        /// </summary>
        private EventHandler<ValidStringEventArgs> _isNameUniqueHandlers;
        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._isNameUniqueHandlers = (EventHandler<ValidStringEventArgs>) Delegate.Combine(this._isNameUniqueHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._isNameUniqueHandlers = (EventHandler<ValidStringEventArgs>) Delegate.Remove(this._isNameUniqueHandlers, value);
            }
        }

        /// <summary>
        /// The selected network view model. The model keeps its own network reference or WAN name,
        /// which SelectedP25WANData reads.
        /// </summary>
        private P25NetworkViewModel _selectedP25Wan;
        private ObservableCollection<RPM2_Model.ChildDataElementModel> _p25Collection;
        /// <summary>
        /// Cached result of the last error check. InComplete and CheckInComplete both overwrite it,
        /// and CheckInComplete compares against it to decide whether to publish.
        /// </summary>
        private bool _inComplete;
        private string _siteAliasName;
        /// <summary>
        /// While true, the setters report changes through NotifyOfPropertyChange instead of
        /// RaisePropertyChanged. Only Handle(P25NetworkViewModel) raises it.
        /// </summary>
        private bool _validationflag = false;
        private string _siteIdHexBase;
        private string _rfssIdHexBase;
        private bool _isEditable;
        private bool _isP25WANEditable;
        private static ushort RFSS_MIN;
        private static ushort RFSS_MAX;
        private static ushort SITE_MIN;
        private static ushort SITE_MAX;
        #endregion

        #region "Yaml only"

        /// <summary>
        /// Reads as true whenever the error dictionary has at least one entry. Reading it also
        /// refreshes the cached _inComplete, so a later CheckInComplete compares against this newer
        /// value.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                byte hasErrors;
                Dictionary<string, string> errors = _errors;
                if (null != errors && errors.Count > 0)
                {
                    hasErrors = 1;
                }
                else
                {
                    hasErrors = 0;
                }
                _inComplete = Convert.ToBoolean(hasErrors);
                return Convert.ToBoolean(hasErrors);
            }
        }

        #endregion "Yaml only"

        #region "Common properties - from database and designer"
        /// <summary>
        /// Setting the name trims it and turns it to upper case, so " north " is stored as "NORTH".
        /// A null, empty or blank-only value falls back to the current model name.
        /// </summary>
        [DefaultValue("")]

        [CompareProperty("Name", 2, false, "", "", false)]
        public string Name
        {
            get
            {
                return _currentSiteModel.Name;
            }
            set
            {
                // During an import the error-panel refresh is turned off for the change and turned
                // back on only in the accepted branch below. A change that IsGlobalSetModified rejects leaves it
                // off.
                if (ImportViewModel.ImportInitiated)
                {
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                }
                if (value != null)
                {
                    value = value.ToUpper().Trim();
                }
                if (string.IsNullOrEmpty(value))
                {
                    value = CurrentSiteModel.Name;
                }
                // Without a parent list the name is always accepted. Otherwise IsGlobalSetModified gets the old
                // and new name, and the model is updated only when it returns true.
                if (ParentObject == null || ((SiteList)ParentObject).IsGlobalSetModified(CurrentSiteModel.Name, value))
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        value = value.ToUpper().Trim();
                    }

                    _currentSiteModel.Name = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("Name");
                    }
                    else
                    {
                        RaisePropertyChanged("Name");
                    }
                    NotifyOfPropertyChange("InComplete");
                    if (ImportViewModel.ImportInitiated)
                    {
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]

        public ObservableCollection<RPM2_Model.ChildDataElementModel> P25Collection
        {
            get
            {
                GetP25Collection();
                return _p25Collection;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]

        public string SelectedP25WanName
        {
            // Returns the selected network's name only while that network is in the current
            // network list. Otherwise it returns an empty string, for example after switching
            // pages to a list without it.
            get
            {
                if ((SelectedP25WANData != null) && P25WANDataList != null)
                {
                    if (P25WANDataList.Contains(SelectedP25WANData))
                    {
                        return SelectedP25WANData.Name;
                    }
                }
            
                return string.Empty;
            }
            // Writes take effect only during an import. With a network list the first network
            // whose name matches is selected, and an unmatched name changes nothing. With no list
            // the name is kept on the model as WANName.
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    if (P25WANDataList != null)
                    {
                        foreach (var item in P25WANDataList)
                        {
                            RPM2_Model.P25NetworkModel network = item as RPM2_Model.P25NetworkModel;
                            if (network.Name == value)
                            {
                                SelectedP25WANData = network;
                                break;
                            }
                        }
                    }
                    else
                    {
                        _currentSiteModel.WANName = value;
                    }
                }
            }
        }

        public P25NetworkViewModel SelectedP25Wan
        {
            get
            {
                return _selectedP25Wan;
            }
            // A null value clears the model's network. Otherwise the model takes the view model's
            // network object, or only its name when the view model has none, and access rights are
            // then reevaluated. The name notification is raised in every case.
            set
            {
                _selectedP25Wan = value;
                if (value == null)
                {
                    _currentSiteModel.SelectedP25Wan = null;
                }
                else
                {
                    if(value.CurrentP25NetworkModel != null)
                    {
                        CurrentSiteModel.SelectedP25Wan = value.CurrentP25NetworkModel;
                    }
                    else
                    {
                        CurrentSiteModel.WANName = value.Name;
                    }
                                        
                    RefreshAAC();
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedP25Wan");
                }
                else
                {
                    RaisePropertyChanged("SelectedP25Wan");
                }
                NotifyOfPropertyChange("SelectedP25WanName");
            }
        } 

        public string SiteIdHex
        {
            get
            {
                return _currentSiteModel.SiteIdHexBase;
            }
            // A value like "0x1A" is stored as "1A". Values that contain "/", such as the display
            // form "0x1A/26", keep their prefix, and empty strings are ignored.
            set
            {
                if (value.Contains("0x") && !value.Contains("/"))
                {
                    value = value.Replace("0x", ""); // we are storing hex as "0x  value " so if we need to add another 0x process stops
                }
                if (!string.IsNullOrEmpty(value))
                {
                    _currentSiteModel.SiteIdHexBase = value;
                }
            }
        }

        /// <summary>
        /// Reads the stored hex text. Writes are discarded.
        /// </summary>
        public string SiteId
        {
            get
            {
                return _currentSiteModel.SiteIdHexBase;
            }
            set
            {
            }
        }

        /// <summary>
        /// Shows the stored hex in both bases when it parses as hex: "1A" becomes "0x1A/26". Text
        /// that already has "/" or does not parse is returned as stored. Parsing uses the current
        /// UI culture.
        /// </summary>
        public string SiteIdHexBase
        {
            get
            {
                uint siteIdDecimal = 0;
                if (!_currentSiteModel.SiteIdHexBase.Contains("/") && uint.TryParse(_currentSiteModel.SiteIdHexBase, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out siteIdDecimal))
                {
                    return string.Format("0x{0}/{1}", _currentSiteModel.SiteIdHexBase.ToUpper(), siteIdDecimal);
                }
                return string.Format("{0}", _currentSiteModel.SiteIdHexBase);
            }
            // The value is stored as given, with no "0x" stripping, unlike SiteIdHex.
            set
            {
                // With no parent list the write always goes through. Otherwise the parent's IsGlobalSetModified
                // decides whether it is applied.
                if (ParentObject == null || ((SiteList)ParentObject).IsGlobalSetModified(CurrentSiteModel.SiteIdHexBase, value))
                {
                    _currentSiteModel.SiteIdHexBase = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SiteIDHexBase");
                    }
                    else
                    {
                        RaisePropertyChanged("SiteIDHexBase");
                    }
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        /// <summary>
        /// Same normalisation as SiteIdHex, applied to the RFSS identifier: "0x0F" is stored as
        /// "0F", and empty input is ignored.
        /// </summary>
        public string RFSSIdHex
        {
            get
            {
                return _currentSiteModel.RFSSIDHexBase;
            }
            set
            {
                if (value.Contains("0x") && !value.Contains("/"))
                {
                    value = value.Replace("0x", ""); // we are storing hex as "0x  value " so if we need to add another 0x process stops
                }
                if (!string.IsNullOrEmpty(value))
                {
                    _currentSiteModel.RFSSIDHexBase = value;
                }
            }
        }

        /// <summary>
        /// Reads the stored RFSS hex text. Writes are discarded.
        /// </summary>
        public string RFSSId
        {
            get
            {
                return _currentSiteModel.RFSSIDHexBase;
            }
            set
            {
            }
        }

        public string RFSSIDHexBase
        {
            // Formats like SiteIdHexBase, so a stored "0F" reads as "0xF/15" after upper-casing,
            // while unparseable or slash-containing text is returned unchanged.
            get
            {
                uint rfssIdDecimal = 0;
                if (!_currentSiteModel.RFSSIDHexBase.Contains("/") && uint.TryParse(_currentSiteModel.RFSSIDHexBase, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out rfssIdDecimal))
                {
                    return string.Format("0x{0}/{1}", _currentSiteModel.RFSSIDHexBase.ToUpper(), rfssIdDecimal);
                }
                return string.Format("{0}", _currentSiteModel.RFSSIDHexBase);
            }
            set
            {
                // The parent list may veto the change, and without a parent it always applies. The
                // value is stored without any stripping.
                if (ParentObject == null || ((SiteList)ParentObject).IsGlobalSetModified(CurrentSiteModel.RFSSIDHexBase, value))
                {
                    _currentSiteModel.RFSSIDHexBase = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("RFSSIDHexBase");
                    }
                    else
                    {
                        RaisePropertyChanged("RFSSIDHexBase");
                    }
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        /// <summary>
        /// Set by RefreshAAC and the first constructor, and copied by the copy constructor.
        /// Controls general editing of the site.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                return _isEditable;
            }
            [param: MarshalAs(UnmanagedType.U1)]set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25WANEditable
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                return _isP25WANEditable;
            }
            [param: MarshalAs(UnmanagedType.U1)]set
            {
                _isP25WANEditable = value;
                NotifyOfPropertyChange("IsP25WANEditable");
            }
        }

        /// <summary>
        /// True when the active radio is an XL type or one of the three listed radio IDs, and false
        /// for all other radios.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSiteListSupported
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                if (!RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Mirrors the general edit flag, so a view-only network also blocks delete and duplicate.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDeleteDuplicateAllowed
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                return _isEditable;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();

        }

        public RPM2_Model.SiteModel CurrentSiteModel
        {
            get
            {
                return _currentSiteModel;
            }
        }

        private RPM2_Model.SiteModel _currentSiteModel;

        public ObservableCollection<RPM2_Model.ChildDataElementModel> P25WANDataList
        {
            get
            {
                GetP25Collection();

                return _p25Collection;
            }
        }

        /// <summary>
        /// When the model names a network, this returns the entry with the same name from the
        /// current network list, so the caller gets the instance held in that list. With no match
        /// or no list, it falls back to the model's own reference. Each read rebuilds the list.
        /// </summary>
        public RPM2_Model.P25NetworkModel SelectedP25WANData
        {
            get
            {
                if (CurrentSiteModel.SelectedP25Wan != null)
                {
                    if ((CurrentPersonalityModel != null) && P25WANDataList != null)
                    {
                        foreach (var n in P25WANDataList)
                        {
                            if (n.Name == CurrentSiteModel.SelectedP25Wan.Name)
                            {
                                return n as RPM2_Model.P25NetworkModel;
                            }
                        }
                    }
                    return CurrentSiteModel.SelectedP25Wan;
                }
                return null;
            }

            set
            {
                // The parent's IsGlobalSetModified compares the old and new network and can veto the change.
                // Without a parent list the change always applies.
                if (ParentObject == null || ((SiteList)ParentObject).IsGlobalSetModified(CurrentSiteModel.SelectedP25Wan,  value))
                {
                    CurrentSiteModel.SelectedP25Wan = value;
                    RefreshAAC();
                    NotifyOfPropertyChange("SelectedP25WanName");
                    RaisePropertyChanged("SelectedP25Wan");
                    NotifyOfPropertyChange("SelectedP25WANData");
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Updates error dictionary to trigger OnErrorsChanged event.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // Creates a new list on each call, so repeated calls do not pile up duplicates. Errors
            // on SelectedP25Wan are linked to the two related properties listed here.
            _dataErrors["SelectedP25Wan"] = new List<string>();
            _dataErrors["SelectedP25Wan"].Add("SelectedP25WANData");
            _dataErrors["SelectedP25Wan"].Add("SelectedP25WanName");
        }
    }
}
