/*
 * Presents a custom programmable menu model to the UI as three parallel trees of menu items: full,
 * custom and restricted. UpdateModelMenus turns each of the model's main-menu lists into
 * view-model items, and CheckModelSubMenu recurses through the sub-menus. The PrivLevel setter
 * picks which of the three trees MenuItem exposes. Going the other way, the FullMenuItem,
 * CustomMenuItem and RestrictedMenuItem setters rebuild the model's lists from view-model trees
 * through UpdateRPMenus. ViewModelDeactivate walks each tree depth-first to deactivate its items,
 * unsubscribes by item type name, and then empties the trees.
 */
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using Caliburn.Micro;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Handles AddedRadioBandSplitDefinitionsViewModel messages so that bindings on IsXLMobileType
    /// can be refreshed when radio band splits are added.
    /// </summary>
    [DefaultMember("Item")]
    public class CustomProgrammableMenuViewModel : ErrorModelBase, IHandle<AddedRadioBandSplitDefinitionsViewModel>
    {
        #region Private members

        /// <summary>
        /// The PrivLevel property reads and writes the model, not this field.
        /// </summary>
        private string _privLevel;
        /// <summary>
        /// Choices offered for PrivLevel, in the fixed order Full, Custom, Restricted; these are
        /// the strings the PrivLevel setter compares against.
        /// </summary>
        private List<string> _privLevelList;
        /// <summary>
        /// String choices for an item's Display value, matching the "True" default that
        /// UpdateModelMenuItemVM applies when a model item has no Display.
        /// </summary>
        private List<string> _displayList;
        private CustomProgrammableMenuModel _currentCustomProgrammableMenuModel;
        /// <summary>
        /// The three main-menu trees are filled by UpdateModelMenus and returned by CustomMenuItem,
        /// FullMenuItem and RestrictedMenuItem; they must be allocated before UpdateModelMenus
        /// runs, because it only appends to them.
        /// </summary>
        private ObservableCollection<CustomProgrammableMenuItem> _customMainMenuItem;
        private ObservableCollection<CustomProgrammableMenuItem> _fullMainMenuItem;
        private ObservableCollection<CustomProgrammableMenuItem> _restrictedMainMenuItem;
        /// <summary>
        /// The tree currently shown, which is one of the three main-menu trees, chosen by the
        /// PrivLevel setter.
        /// </summary>
        private ObservableCollection<CustomProgrammableMenuItem> _menuItem;
        private ObservableCollection<CustomProgrammableMenuItem> _customMenuItem;
        private ObservableCollection<CustomProgrammableMenuItem> _fullMenuItem;
        private ObservableCollection<CustomProgrammableMenuItem> _restrictedMenuItem;
        private ObservableCollection<CustomProgrammableMenuItem> _fullSubMenu;
        private ObservableCollection<CustomProgrammableMenuItem> _customSubMenu;
        private ObservableCollection<CustomProgrammableMenuItem> _restrictedSubMenu;
        private ObservableCollection<CustomProgrammableMenuItem> _fullInnerSubMenu;
        private ObservableCollection<CustomProgrammableMenuItem> _customInnerSubMenu;
        private ObservableCollection<CustomProgrammableMenuItem> _restrictedInnerSubMenu;

        #endregion

        #region Constructor

        /// <summary>
        /// Wraps the option already held by the supplied personality and builds the trees from it.
        /// Unlike the parameterless constructor, it does not set CurrentElement or call
        /// LoadMenuItems first.
        /// </summary>
        public CustomProgrammableMenuViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                _currentCustomProgrammableMenuModel = options.GetOption<CustomProgrammableMenuModel>(ViewModelEnum.CustomProgrammableMenu_Options);               
                _privLevelList = new List<string>();
                _privLevelList.Add("Full");
                _privLevelList.Add("Custom");
                _privLevelList.Add("Restricted");
                _displayList = new List<string>();
                _displayList.Add("True");
                _displayList.Add("False");
                _customMainMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _fullMainMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _restrictedMainMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                UpdateModelMenus();
            }
            catch
            {
                // On any failure the partly built instance is disposed, and the bare throw
                // rethrows the original exception with its stack, so the caller still sees why
                // construction failed.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Creates a fresh option on the current personality, makes it the current element, loads
        /// its menu items, and then builds the view-model trees from them.
        /// </summary>
        public CustomProgrammableMenuViewModel()
        {
            try
            {
                _currentCustomProgrammableMenuModel = CurrentPersonalityModel.CreateOption<CustomProgrammableMenuModel>(ViewModelEnum.CustomProgrammableMenu_Options);
                CurrentElement = _currentCustomProgrammableMenuModel;
                _privLevelList = new List<string>();
                _privLevelList.Add("Full");
                _privLevelList.Add("Custom");
                _privLevelList.Add("Restricted");
                _displayList = new List<string>();
                _displayList.Add("True");
                _displayList.Add("False");
                _customMainMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _fullMainMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _restrictedMainMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _customMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _fullMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _restrictedMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();
                _privLevel = "Full";

                // Loading must come before UpdateModelMenus, which reads the model's three
                // main-menu lists.
                _currentCustomProgrammableMenuModel.LoadMenuItems();
                UpdateModelMenus();
            }
            catch
            {
                Dispose();
                throw;
            }
            // This exit trace is reached only when construction succeeds, because the catch block
            // rethrows.
            Logger.TraceExitMethod(Logger.ScreenType.VM, "CustomProgrammableMenuViewModel", PersonalityDistributor._currentPersViewModel.Name, "CustomProgrammableMenuViewModel()");
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Raises the IsXLMobileType change only when the message targets the custom programmable
        /// menu collection and the active radio ID passes IsXLType; null messages and other
        /// collection modes are ignored.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            if (message != null)
            {
                if(message.CollectionMode == AddedRadioCollectionType.CUSTOMPROGRAMMABLEMENU && CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    RaisePropertyChanged("IsXLMobileType");
                }
            }
        }

        /// <summary>
        /// Populates the error field values for the current screen
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Ties errors to this screen with a fixed label, this object's Guid and the object
            // itself, and clears any child reference so that no stale child error target remains.
            _errorPanelFields.Element = "Custom Programmable MenuItem Configuration";
            _errorPanelFields.Name = "Custom Programmable MenuItem Configuration";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Appends one converted root per model item to each tree without clearing it first, so the
        /// trees end up holding whatever they held before plus the model's items.
        /// </summary>
        public void UpdateModelMenus()
        {
            CustomProgrammableMenuItem rootItem;

            // Full roots go through UpdateModelMenuItemVM, which copies the name, the Display
            // value (null becomes "True") and OPCode; the custom and restricted roots below are
            // built only through the item constructor. Sub-menus at every depth use
            // UpdateModelMenuItemVM.
            foreach (CustomProgrammableMenuItemModel item in _currentCustomProgrammableMenuModel.FullMainMenuItem)
            {
                rootItem = UpdateModelMenuItemVM(item);
                // _validationflag is held true while SubMenu is assigned and reset right after,
                // the same bracket this class puts around every value it sets on an item.
                rootItem._validationflag = true;
                rootItem.SubMenu = CheckModelSubMenu(item);
                rootItem._validationflag = false;
                _fullMainMenuItem.Add(rootItem);
            }
            
            foreach (CustomProgrammableMenuItemModel item in _currentCustomProgrammableMenuModel.CustomMainMenuItem)
            {
                rootItem = new CustomProgrammableMenuItem(item);
                rootItem._validationflag = true;

                rootItem.SubMenu = CheckModelSubMenu(item);
                rootItem._validationflag = false;
                _customMainMenuItem.Add(rootItem);
            }
            
            foreach (CustomProgrammableMenuItemModel item in _currentCustomProgrammableMenuModel.RestrictedMainMenuItem)
            {
                rootItem = new CustomProgrammableMenuItem(item);
                rootItem._validationflag = true;
                rootItem.SubMenu = CheckModelSubMenu(item);
                rootItem._validationflag = false;
                _restrictedMainMenuItem.Add(rootItem);
            }
        }

        //Setting the Model MenuItem values with the user infomation.
        public ObservableCollection<ChildDataElementModel> UpdateRPMenus(ObservableCollection<ChildDataElementModel> menuItemList, ObservableCollection<CustomProgrammableMenuItem> persMenuItems)
        {
            ObservableCollection<ChildDataElementModel> menuItemCollection = null;
            if (persMenuItems != null && persMenuItems.Count > 0)
            {
                menuItemCollection = new ObservableCollection<ChildDataElementModel>();
                foreach (CustomProgrammableMenuItem item in persMenuItems)
                {
                    var persMenuItem = CurrentPersonalityModel.AddCollections<CustomProgrammableMenuItemModel>(this._currentCustomProgrammableMenuModel, menuItemCollection) as CustomProgrammableMenuItemModel;
                    if (item.SubMenu != null && item.SubMenu.Count > 0)
                    {
                        // The recursion follows the depth of the view-model tree and stops at
                        // leaves whose SubMenu is null or empty, which leaves the model element's
                        // SubMenu as it was created.
                        persMenuItem.SubMenu = UpdateRPMenus(persMenuItem.SubMenu, item.SubMenu);
                    }
                    persMenuItem.MenuItemName = item.Name;
                    persMenuItem.Display = item.Display;
                    persMenuItem.OPCode = item.OPCode;
                }
            }
            return menuItemCollection;
        }

        //Setting the Model MenuItem values to the view model variables.
        public CustomProgrammableMenuItem UpdateModelMenuItemVM(CustomProgrammableMenuItemModel menuItem)
        {
            CustomProgrammableMenuItem rootItem = new CustomProgrammableMenuItem(menuItem);
            rootItem._validationflag = true;
            rootItem.Name = menuItem.MenuItemName;
            string display;
            if (menuItem.Display == null)
            {
                display = "True";
            }
            else
            {
                display = menuItem.Display;
            }
            rootItem.Display = display;
            rootItem.OPCode = menuItem.OPCode;
            rootItem._validationflag = false;
            return rootItem;
        }

        // Checking the model for sub menu which set the view model sub menu options
        public ObservableCollection<CustomProgrammableMenuItem> CheckModelSubMenu(CustomProgrammableMenuItemModel menuItem) 
        {
            CustomProgrammableMenuItem rootItem;
            ObservableCollection<CustomProgrammableMenuItem> _modelSubMenu = null;
            if (menuItem.SubMenu != null && menuItem.SubMenu.Count > 0)
            {
                _modelSubMenu = new ObservableCollection<CustomProgrammableMenuItem>();                    
                foreach (CustomProgrammableMenuItemModel subMenuItem in menuItem.SubMenu)
                {
                    rootItem = UpdateModelMenuItemVM(subMenuItem);
                    rootItem._validationflag = true;
                    rootItem.SubMenu = CheckModelSubMenu(subMenuItem);
                    rootItem._validationflag = false;
                    _modelSubMenu.Add(rootItem);
                }
            }
            return _modelSubMenu;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Excluded from YAML serialisation because it is a fixed choice list, not personality
        /// data.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> PrivLevelList
        {
            get
            {
                return _privLevelList;
            }
        }

        /// <summary>
        /// Writes through to the model. "Full" shows the full list, "Custom" or an empty string
        /// shows the custom list, and every other value, null included, shows the restricted list.
        /// </summary>
        public string PrivLevel
        {
            get
            {
                return CurrentCustomProgrammableMenuModel.PrivLevel;
            }
            set
            {
                CurrentCustomProgrammableMenuModel.PrivLevel = value;
                // The string == comparison is ordinal and case-sensitive, so "full" or null
                // selects the restricted tree. The model is written before the tree is switched.
                if (value == "Full")
                {
                    MenuItem = _fullMainMenuItem;
                }
                else if (value == "Custom" || value == "")
                {
                    MenuItem = _customMainMenuItem;
                }
                else
                {
                    MenuItem = _restrictedMainMenuItem;
                }
                RaisePropertyChanged("PrivLevel");
            }
        }

        /// <summary>
        /// A pass-through to the model that raises a change notification on every set, even when
        /// the value is unchanged.
        /// </summary>
        public bool PortableMenuCompatability
        {
            get
            {
                return CurrentCustomProgrammableMenuModel.PortableMenuCompatability;
            }
            set
            {
                CurrentCustomProgrammableMenuModel.PortableMenuCompatability = value;
                RaisePropertyChanged("PortableMenuCompatability");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMobileToolTip
        {
            // Rebuilt on each read by joining two translated strings with a newline, so it follows
            // the current translation.
            get { return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("ID_XL_185M_200M").ToString(); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> DisplayList
        {
            get
            {
                return _displayList;
            }
        }

        /// <summary>
        /// Raises a change notification on every set, even when the same collection is assigned
        /// again.
        /// </summary>
        public ObservableCollection<CustomProgrammableMenuItem> MenuItem
        {
            get
            {
                return _menuItem;
            }
            set
            {
                _menuItem = value;
                RaisePropertyChanged("MenuItem");
            }
        }

        /// <summary>
        /// The getter returns the view-model tree, but the setter writes only the model's list,
        /// rebuilt from the value through UpdateRPMenus; _fullMainMenuItem itself is not replaced.
        /// The model is left untouched when there is no current personality view model or the value
        /// is null or empty, but the change notification is still raised.
        /// </summary>
        public ObservableCollection<CustomProgrammableMenuItem> FullMenuItem
        {
            get
            {
                return _fullMainMenuItem;
            }
            set
            {
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    if (value != null && value.Count > 0)
                    {
                        _currentCustomProgrammableMenuModel.FullMainMenuItem = UpdateRPMenus(_currentCustomProgrammableMenuModel.FullMainMenuItem, value);                        
                    }
                }
                RaisePropertyChanged("FullMenuItem");
            }
        }

        /// <summary>
        /// Follows the same pattern as FullMenuItem, for the custom tree and the model's
        /// CustomMainMenuItem list.
        /// </summary>
        public ObservableCollection<CustomProgrammableMenuItem> CustomMenuItem
        {
            get
            {
                return _customMainMenuItem;
            }
            set
            {
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    if (value != null && value.Count > 0)
                    {
                        _currentCustomProgrammableMenuModel.CustomMainMenuItem = UpdateRPMenus(_currentCustomProgrammableMenuModel.CustomMainMenuItem, value);                        
                    }
                }
                RaisePropertyChanged("CustomMenuItem");
            }
        }

        /// <summary>
        /// Follows the same pattern as FullMenuItem, for the restricted tree and the model's
        /// RestrictedMainMenuItem list.
        /// </summary>
        public ObservableCollection<CustomProgrammableMenuItem> RestrictedMenuItem
        {
            get
            {
                return _restrictedMainMenuItem;
            }
            set
            {
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    if (value != null && value.Count > 0)
                    {
                        _currentCustomProgrammableMenuModel.RestrictedMainMenuItem = UpdateRPMenus(_currentCustomProgrammableMenuModel.RestrictedMainMenuItem, value);
                    }
                }
                RaisePropertyChanged("RestrictedMenuItem");
            }
        }

        public CustomProgrammableMenuModel CurrentCustomProgrammableMenuModel
        {
            get
            {
                return _currentCustomProgrammableMenuModel;
            }
        }

        /// <summary>
        /// Evaluated on each read from the active radio ID; Handle raises its change notification
        /// after band splits are added.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLMobileType
        {
            get
            {
                return CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        #endregion Properties

        /// <summary>
        /// For each of the three trees, every item is deactivated depth-first and then given
        /// ViewModelDeactivate(true). BulkUnSubscribe is then called once per non-empty tree, keyed
        /// by the item type name, before the tree is cleared. The addedToPubSub flag makes sure
        /// index 0 is read only when the tree had items, and that read has to come before Clear.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            bool addedToPubSub = false;
            foreach (CustomProgrammableMenuItem cpMenuItem in FullMenuItem)
            {
                ViewModelSubMenuDeactivate(cpMenuItem);
                cpMenuItem.ViewModelDeactivate(true);
                addedToPubSub = true;
            }
            if (addedToPubSub)
                _eventAggregator.BulkUnSubscribe(FullMenuItem[0].GetType().Name);
            FullMenuItem.Clear();
            addedToPubSub = false;
            foreach (CustomProgrammableMenuItem cpMenuItem in CustomMenuItem)
            {
                ViewModelSubMenuDeactivate(cpMenuItem);
                cpMenuItem.ViewModelDeactivate(true);
                addedToPubSub = true;
            }
            if (addedToPubSub)
                _eventAggregator.BulkUnSubscribe(CustomMenuItem[0].GetType().Name);
            CustomMenuItem.Clear();
            addedToPubSub = false;
            foreach (CustomProgrammableMenuItem cpMenuItem in RestrictedMenuItem)
            {
                ViewModelSubMenuDeactivate(cpMenuItem);
                cpMenuItem.ViewModelDeactivate(true);
                addedToPubSub = true;
            }
            if (addedToPubSub)
                _eventAggregator.BulkUnSubscribe(RestrictedMenuItem[0].GetType().Name);
            RestrictedMenuItem.Clear();
        }

        /// <summary>
        /// Works in post-order, so children are deactivated before their parent, and a null SubMenu
        /// marks a leaf. Roots passed in from ViewModelDeactivate get this parameterless call here
        /// before the caller's ViewModelDeactivate(true).
        /// </summary>
        public void ViewModelSubMenuDeactivate(CustomProgrammableMenuItem menuItem)
        {
            if (menuItem.SubMenu != null)
            {
                foreach (CustomProgrammableMenuItem sub in menuItem.SubMenu)
                {
                    ViewModelSubMenuDeactivate(sub);
                }
            }
            menuItem.ViewModelDeactivate();
        }

        #region IDisposable Support

        /// <summary>
        /// On .NET Framework this attribute lets handlers in the method observe corrupted-state
        /// exceptions. When disposing, the method traces entry and exit, and the finally block
        /// makes base.Dispose run even if tracing throws; the finalizer path goes straight to the
        /// base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Logger.TraceEnterMethod(Logger.ScreenType.VM, "CustomProgrammableMenuViewModel", PersonalityDistributor._currentPersViewModel.Name, "~CustomProgrammableMenuViewModel()");
                    Logger.TraceExitMethod(Logger.ScreenType.VM, "CustomProgrammableMenuViewModel", PersonalityDistributor._currentPersViewModel.Name, "~CustomProgrammableMenuViewModel()");
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
