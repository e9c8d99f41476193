using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Class GlobalModelBase.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class GlobalModelBase : ErrorModelBase
    {
        /// <summary>
        ///Create a first level copy
        /// </summary>
        /// <param name="copyset"></param>
        public GlobalModelBase(GlobalModelBase copyset)
            : base(copyset)
        {
            // The copy takes its event aggregator from the static current personality view model
            // rather than from the source, so that view model must exist before any copy is made.
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            CurrentElement = copyset.CurrentElement;
            // Scope and RadioTypeForGS go through their setters. Setting Scope on the copy writes
            // through to the shared CurrentElement and can cascade to dependent sets. Setting
            // RadioTypeForGS needs CurrentElement to be non-null.
            this.Scope = copyset.Scope;
            RadioTypeForGS = copyset.RadioTypeForGS;
        }

        /// <summary>
        /// Use if creating a global, scoped item.  This way when CurrentElement is reset it will maintain  global and scope settings.
        /// The main use of this is when a global list is edited, it will be used to prompt its child elements if they are global.
        /// </summary>
        /// <param name="model"></param>
        public GlobalModelBase(DataElementModel model) : base(model)
        {
            // With no current personality the aggregator stays null. The Scope setter then skips
            // publishing the toolbar status.
            if (CurrentPersonalityModel == null)
                return;
            _eventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalModelBase" /> class.
        /// This is default implementation of creating a element in design mode.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="option">The option.</param>
        /// <param name="windowManager">The window manager.</param>
        public GlobalModelBase(PersonalityModel model, ListChildModel option, IDockAwareWindowManagers windowManager) : base(model, option, windowManager)
        {
            _dockAwareWindowManager = windowManager;
            _eventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalModelBase" /> class.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="windowManager"></param>
        public GlobalModelBase(PersonalityModel model, IDockAwareWindowManagers windowManager) : base(model, windowManager)
        {
            _dockAwareWindowManager = windowManager;
            _eventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalModelBase" /> class.
        /// </summary>
        public GlobalModelBase()
        {
            _globalSetFilePath = "";
        }

        /// <summary>
        /// Checks if global set is modified or not.
        /// </summary>
        /// <returns><c>true</c> if [is global set modified] [the specified modified message]; otherwise, <c>false</c>.</returns>
        public bool IsGlobalSetModified()
        {
            // The item is marked edited before the scope question is asked, so it stays edited
            // even if the user answers No.
            IsEdited = true;
            // A true Scope is the state that triggers the global/local prompt. Answering Yes
            // clears it.
            if (Scope) //Scope is local
                return GlobalLocalMessage();
            return true;
        }

        /// <summary>
        /// Global scope question
        /// </summary>
        /// <returns></returns>
        public bool GlobalLocalMessage()
        {
            // On a global set or list page, or while a global item is loading, edits are accepted
            // without asking. The user is only prompted when a global item is edited from a
            // personality.
            if (BaseSet != null && ((BaseSetsViewModel)BaseSet).IsGlobalPage)
                return true;
            if (Baselist != null && ((BaseList)Baselist).IsGlobalPage)
                return true;
            if (Baselist != null && ((BaseList)Baselist).IsGlobalPage)
                return true;
            // LoadingGlobal is static, so while it is true it suppresses the prompt for every
            // instance, not just this one.
            if (LoadingGlobal == true)
                return true;
            // Yes clears Scope and accepts the edit. No leaves Scope unchanged and returns false,
            // so the caller should reject the change.
            if (RPMMessageBox.Show(Translate.Translate("GlobalLocalMessage").ToString(), "Global/Local?", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Scope = false; //Make local
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is global set page.
        /// </summary>
        /// <value><c>true</c> if this instance is global set page; otherwise, <c>false</c>.</value>
        public bool IsGlobalSetPage
        {
            get
            {
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
                    return PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage;
                else
                    return false;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// This flag is shared process-wide. Whoever sets it must reset it after loading, or later
        /// edits of global items will never prompt.
        /// </summary>
        public static bool LoadingGlobal = false;

        /// <summary>
        /// When set, property changes are notified through NotifyOfPropertyChange.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool _validationflag = false;

        /// <summary>
        /// Set if a new global set is duplicate.
        /// </summary>
        public bool IsSetDuplicate = false;

        /// <summary>
        /// Determines whether this instance is edited.
        /// </summary>
        /// <value><c>true</c> if this instance is edited; otherwise, <c>false</c>.</value>
        [DefaultValue(false)]
        public bool IsEdited
        {
            get
            {
                // The setting is read from the set model first, then the list model, then the
                // local field. The backing field is only used when CurrentElement is neither kind.
                if (GlobalSetModel != null)
                    return GlobalSetModel.IsEdited;
                else if (GlobalListModel != null)
                    return GlobalListModel.IsEdited;
                else
                    return _isEdited;
            }
            set
            {
                // The value is written to every available store so that the models and the view
                // model agree whichever getter branch applies later.
                if (GlobalSetModel != null)
                    GlobalSetModel.IsEdited = value;
                if (GlobalListModel != null)
                    GlobalListModel.IsEdited = value;
                _isEdited = value;
                NotifyOfPropertyChange("IsEdited");
            }
        }
        private bool _isEdited;

        /// <summary>
        /// Gets or sets the global set file path.
        /// </summary>
        /// <value>The file path.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string GlobalSetFilePath
        {
            get
            {
                // When CurrentElement is a SetModel, the path lives on the model. The local field
                // is kept in sync in the setter so it can still be returned if CurrentElement
                // changes type.
                if (GlobalSetModel != null)
                    return GlobalSetModel.GlobalFilePath;
                else
                   return _globalSetFilePath;
            }
            set
            {
                _globalSetFilePath = value;
                if (GlobalSetModel != null)
                    GlobalSetModel.GlobalFilePath = _globalSetFilePath;
            }
        }
        private string _globalSetFilePath;

        /// <summary>
        /// Determines whether [is global set page].
        /// </summary>
        /// <value><c>true</c> if [is global set page]; otherwise, <c>false</c>.</value>
        [DefaultValue(false)]
        public bool IsGlobalPage
        {
            get { return _isGlobalPage; }
            set
            {
                _isGlobalPage = value;
                NotifyOfPropertyChange("IsGlobalPage");
            }
        }
        private bool _isGlobalPage;

        /// <summary>
        /// Is this radio in scope.
        /// </summary>
        [DefaultValue(false)]
        public virtual bool Scope
        {
            get
            {
                // Scope is stored on the current set or list model when there is one, so view
                // models that share the same CurrentElement see the same scope.
                if (GlobalSetModel != null)
                    return GlobalSetModel.Scope;
                else if (GlobalListModel != null)
                    return GlobalListModel.Scope;
                else
                    return _scope;
            }
            set
            {
                if (GlobalSetModel != null)
                    GlobalSetModel.Scope = value;
                _scope = value;
                if (GlobalListModel != null)
                {
                    GlobalListModel.Scope = value;
                    // The toolbar of the matching list view is told the new scope so it can update
                    // its buttons. List types not handled here publish nothing.
                    if (_eventAggregator != null)
                    {
                        if (GlobalListModel.ListType == ModelListType.Radio)
                            _eventAggregator.PublishOnUIThreadAsync(new ListToolbarButtonStatusEA(ViewModelEnum.RadioListVM, GlobalListModel.Scope));
                        else if (GlobalListModel.ListType == ModelListType.ZoneSet)
                            _eventAggregator.PublishOnUIThreadAsync(new ListToolbarButtonStatusEA(ViewModelEnum.ZonesListVM, GlobalListModel.Scope));
                        else if (GlobalListModel.ListType == ModelListType.GroupSet)
                            _eventAggregator.PublishOnUIThreadAsync(new ListToolbarButtonStatusEA(ViewModelEnum.GroupListVM, GlobalListModel.Scope));
                    }
                }
                if (GlobalSetModel != null)
                {
                    // Making a set local forces dependent global sets to become local too, because
                    // a global set cannot keep referring to a set that is no longer global.
                    if (GlobalSetModel.Scope == false)
                    {                       
                        //If the set is made local, the scoped sets that use it must be made local too.
                        if (GlobalSetModel.Type == ModelSetType.P25GROUP)
                        {
                            // A global P25 group set depends on this set when any of its members
                            // names it in TrunkSetName.
                            foreach (var item in CurrentPersonalityModel.GetSets<P25GroupSetModel>())
                            {
                                if (item.Scope == true)
                                {
                                    // The wrapper is only a means of reaching the Scope setter.
                                    // Setting Scope through it cascades again for that set's own
                                    // dependents.
                                    P25GroupSet allowClass = new P25GroupSet(item);
                                    foreach (P25GroupModel setProperty in item.ListOfChannelOrGroup)
                                    {
                                        if (setProperty.TrunkSetName == GlobalSetModel.Name)
                                        {
                                            allowClass.Scope = false;
                                            // One matching member is enough to make the whole
                                            // group set local, so the rest are not scanned.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (GlobalSetModel.Type == ModelSetType.P25GROUP && CurrentPersonalityModel != null)
                        {
                            // A global P25 conventional set depends on this set when its
                            // P25GroupName equals this set's name.
                            var viewManager = CurrentPersonalityModel.GetSets<P25ConvSetModel>();
                            if (viewManager != null && viewManager.Count > 0)
                            {
                                foreach (P25ConvSetModel setProperty in viewManager)
                                {
                                    if (setProperty.Scope == false)
                                        continue;
                                    if (setProperty.P25GroupName != GlobalSetModel.Name)
                                        continue;
                                    P25ConvSetViewModel allowClass = new P25ConvSetViewModel(setProperty);
                                    allowClass.Scope = false;
                                    // The event is raised so that open views bound to the
                                    // conventional set refresh their scope display.
                                    allowClass.CurrentElement.RaisePropertyChangedEvent();
                                }
                            }
                        }

                    }
                    GlobalSetModel.Scope = value;

                }
                // The IsGlobelSet flag is set to the same value as Scope.
                IsGlobelSet = value;
                // _validationflag chooses which notification path reports the change.
                if (_validationflag)
                    NotifyOfPropertyChange("Scope");
                else
                    RaisePropertyChanged("Scope");
            }
        }
        private bool _scope;

        /// <summary>
        /// Gets or sets the radio type for global set.
        /// </summary>
        /// <value>The radio type for global set.</value>
        [DefaultValue("")]
        public string RadioTypeForGS
        {
            get { return _radioTypeForGS; }
            set
            {
                // Null and the names "XL-200" and "XL-Portable" are all stored as "XL-200P". The
                // translated mobile name is stored as the translated ID_XL_200M text. For example,
                // assigning "XL-Portable" stores "XL-200P".
                if (value == "XL-200" || value == "XL-Portable" || value == null) //if the value is null.
                    value = "XL-200P";
                else if (value != null && value == Translate.Translate("XLMobile").ToString())
                    value = Translate.Translate("ID_XL_200M").ToString();
                _radioTypeForGS = value;
                // After this mapping, the value must match a description of the Radios enum,
                // because RadioId is derived from that description. CurrentElement must be set
                // before this property is assigned.
                CurrentElement.RadioId = (int)CommonFunctionalities.GetEnumValueFromDescription<Radios>(value);
                if (_validationflag)
                    NotifyOfPropertyChange("RadioTypeForGS");
                else
                    RaisePropertyChanged("RadioTypeForGS");
            }
        }
        private string _radioTypeForGS;

        /// <summary>
        /// Gets or sets the created date.
        /// </summary>
        /// <value>The created date.</value>
        [DefaultValue("")]
        public string CreatedDate
        {
            get
            {
                if (GlobalSetModel != null)
                    return GlobalSetModel.CreatedDate;
                else
                    return _createdDate;
            }
            set
            {
                if (GlobalSetModel != null)
                    GlobalSetModel.CreatedDate = value;
                _createdDate = value;
                // The value is stored on the set model when there is one and is always kept in the
                // local field too.
                RaisePropertyChanged("CreatedDate");
            }
        }
        private string _createdDate;

        /// <summary>
        /// Gets or sets the modified date.
        /// </summary>
        /// <value>The modified date.</value>
        [DefaultValue("")]
        public string ModifiedDate
        {
            get
            {
                if (GlobalSetModel != null)
                    return GlobalSetModel.ModifiedDate;
                else
                return _modifiedDate;
            }
            set
            {
                if (GlobalSetModel != null)
                    GlobalSetModel.ModifiedDate = value;
                _modifiedDate = value;
                // The value is stored on the set model when there is one and is always kept in the
                // local field too.
                RaisePropertyChanged("ModifiedDate");
            }
        }
        private string _modifiedDate;

        /// <summary>
        /// Gets or sets the Global set file date time.
        /// </summary>
        /// <value>The file.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public DateTime GsFileDateTime = new DateTime();

        /// <summary>
        /// Gets the global set model.
        /// </summary>
        /// <value>The global set model.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public SetModel GlobalSetModel
        {
            get
            {
                // This is null whenever CurrentElement is not a SetModel, for example when it is a
                // list. Every set-related branch in this class checks for that.
                return CurrentElement as SetModel;
            }
        }

        /// <summary>
        /// Gets or sets the base sets viewmodel.
        /// </summary>
        /// <value>The base sets viewmodel.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public object BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }
        private object _baseSetsViewmodel;

        /// <summary>
        /// Gets the User Alias List model.
        /// </summary>
        /// <value>The global set model.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public UserAliasListModel GlobalAliasListModel
        {
            get
            {
                if (CurrentElement != null)
                {
                    // This is null when CurrentElement is not a UserAliasListModel.
                    return CurrentElement as UserAliasListModel;
                }
                return null;

            }
        }

        /// <summary>
        /// Gets the Generic List model.
        /// </summary>
        /// <value>The global Generic List model.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ListChildModel GlobalListModel
        {
            get
            {
                if (CurrentElement != null)
                {
                    // This is null when CurrentElement is not a ListChildModel. In that case the
                    // list-related branches of IsEdited and Scope are skipped.
                    return CurrentElement as ListChildModel;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading global page.
        /// </summary>
        /// <value><c>true</c> if this instance is loading global page; otherwise, <c>false</c>.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsLoadingGlobalPage
        {
            get { return _isLoadingGlobalPage; }
            set
            {
                _isLoadingGlobalPage = value;
                NotifyOfPropertyChange("IsLoadingGlobalPage");
            }
        }
        private bool _isLoadingGlobalPage;

        /// <summary>
        /// Gets or sets the baselist.
        /// to import XIT system.
        /// </summary>
        /// <value>The baselist.</value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public object Baselist
        {
            get { return _baselist; }
            set { _baselist = value; }
        }
        private object _baselist;

        /// <summary>
        /// Marks the element as edited when a value of a set changes and asks whether a global set becomes local.
        /// </summary>
        /// <param name="isChanged">Whether the value changed.</param>
        /// <returns><c>false</c> if the change was declined; otherwise, <c>true</c>.</returns>
        private bool ConfirmSetChange(bool isChanged)
        {
            // Any real change marks the item edited, whatever the answer to the prompt.
            if (isChanged)
                IsEdited = true;
            // The prompt is only shown for a global set that changed, is not a new duplicate, has
            // a set page attached, and is not being changed by a global operation. In every other
            // case the change is accepted.
            if (Scope && !IsSetDuplicate && isChanged && BaseSet != null && !((BaseSetsViewModel)BaseSet).IsUseGlobalOperation)
                return GlobalLocalMessage();
            return true;
        }

        /// <summary>
        /// Marks the element as edited when a value of a list changes and asks whether a global list becomes local.
        /// </summary>
        /// <param name="isChanged">Whether the value changed.</param>
        /// <returns><c>false</c> if the change was declined; otherwise, <c>true</c>.</returns>
        private bool ConfirmListChange(bool isChanged)
        {
            if (isChanged)
                IsEdited = true;
            // This applies the same rules as ConfirmSetChange, but checks the attached list page
            // instead of the set page.
            if (Scope && !IsSetDuplicate && isChanged && Baselist != null && !((BaseList)Baselist).IsUseGlobalOperation)
                return GlobalLocalMessage();
            return true;
        }

        /// <summary>
        /// Strings are compared by value, so a new string instance with equal text does not count
        /// as a change.
        /// </summary>
        public bool IsGlobalSetModified(string oldValue, string newValue)
        {
            return ConfirmSetChange(oldValue != newValue);
        }

        public bool IsGlobalSetModified(bool oldValue, bool newValue)
        {
            return ConfirmSetChange(oldValue != newValue);
        }

        public bool IsGlobalSetModified(VoiceAnnunciationUtilities.VoiceDataProgramInfo oldValue, VoiceAnnunciationUtilities.VoiceDataProgramInfo newValue)
        {
            // Only reference identity is compared here. Changing a field inside the same instance
            // does not count as a change.
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(object oldValue, object newValue)
        {
            // For object, != compares references. Two separately boxed values that are equal, such
            // as 5 and 5, count as changed.
            return ConfirmSetChange(oldValue != newValue);
        }

        public bool IsGlobalSetModified(int oldValue, int newValue)
        {
            return ConfirmSetChange(oldValue != newValue);
        }

        public bool IsGlobalSetModified(EDACSGroup oldValue, EDACSGroup newValue)
        {
            // A change is detected only by reference, so replacing the object counts even if its
            // contents are equal.
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(EdacsIpGroup oldValue, EdacsIpGroup newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(P25NetworkModel oldValue, P25NetworkModel newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(P25NetworkViewModel oldValue, P25NetworkViewModel newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(P25GroupModel oldValue, P25GroupModel newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(P25GroupSet oldValue, P25GroupSet newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(P25GroupSetModel oldValue, P25GroupSetModel newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(ChildDataElementModel oldValue, ChildDataElementModel newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(ChannelStrapping oldValue, ChannelStrapping newValue)
        {
            // This uses ChannelStrapping's own != operator, which for an enum or value type
            // compares the values.
            return ConfirmSetChange(oldValue != newValue);
        }

        public bool IsGlobalSetModified(TrunkSetModel oldValue, TrunkSetModel newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(TrunkChannelModel oldValue, TrunkChannelModel newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalSetModified(P25Group oldValue, P25Group newValue)
        {
            return ConfirmSetChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalListModified(string oldValue, string newValue)
        {
            // List edits go through ConfirmListChange, so the prompt depends on Baselist and not
            // on BaseSet.
            return ConfirmListChange(oldValue != newValue);
        }

        public bool IsGlobalListModified(P25NetworkModel oldValue, P25NetworkModel newValue)
        {
            // A change is detected only by reference, as in the set overloads.
            return ConfirmListChange(!ReferenceEquals(oldValue, newValue));
        }

        public bool IsGlobalListModified(int oldValue, int newValue)
        {
            return ConfirmListChange(oldValue != newValue);
        }
    }
}
