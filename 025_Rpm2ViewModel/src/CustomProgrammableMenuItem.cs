/*
 * Wraps one custom programmable menu entry's model for binding. Name, OPCode and Display read and
 * write straight through to the wrapped CustomProgrammableMenuItemModel, while the submenu
 * collection and the True/False choice list live only in this object. Setting Display to "False"
 * pushes "False" down through SubMenu, and each child's own setter repeats that, so a whole branch
 * is hidden at once. Every constructor disposes the base and rethrows if its setup fails.
 */
using RPM2_Model;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Entry of a menu tree: each item may hold child items of the same type in SubMenu, so items
    /// nest to any depth.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class CustomProgrammableMenuItem : ErrorModelBase
    {
        #region -------------------------------------------Variables-------------------------------------------

        /// <summary>
        /// When true, Display and SubMenu changes are raised with NotifyOfPropertyChange; when
        /// false, the default, with RaisePropertyChanged.
        /// </summary>
        public bool _validationflag;
        private CustomMenuItemName _name;
        private CustomMenuItemOpCode _opCode;
        private string _display;
        private ObservableCollection<CustomProgrammableMenuItem> _subMenu;
        /// <summary>
        /// Choices offered for Display; each constructor fills it with "True" then "False", in that
        /// order.
        /// </summary>
        private List<string> _displayList;
        #endregion

        #region Private Variables

        private CustomProgrammableMenuItemModel _currentCustomProgrammableMenuItemModel;
        #endregion

        #region -------------------------------------------Constructor & Destructor-------------------------------------------

        /// <summary>
        /// Wraps an existing model and also hands it to the base; Display keeps whatever the model
        /// holds and, unlike the parameterless constructor, error fields are not set here.
        /// </summary>
        public CustomProgrammableMenuItem(CustomProgrammableMenuItemModel cpmenuItemModel)
            : base(cpmenuItemModel)
        {
            try
            {
                _currentCustomProgrammableMenuItemModel = cpmenuItemModel;

                _displayList = new List<string>();
                _displayList.Add("True");
                _displayList.Add("False");
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }


        public CustomProgrammableMenuItem(CustomMenuItemName name, CustomMenuItemOpCode opCode, CustomMenuItemDisplay display, ObservableCollection<CustomProgrammableMenuItem> subMenu)
        {
            try
            {
                _currentCustomProgrammableMenuItemModel = new CustomProgrammableMenuItemModel();

                Name = name;
                OPCode = opCode;
                // Display is set before SubMenu, so _subMenu is still null here and a "False"
                // display is not cascaded into the supplied children.
                Display = display.ToString();
                SubMenu = subMenu;
                _displayList = new List<string>();
                _displayList.Add("True");
                _displayList.Add("False");


            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public CustomProgrammableMenuItem()
        {
            try
            {

                _currentCustomProgrammableMenuItemModel = new CustomProgrammableMenuItemModel();
                // Written to the model directly, bypassing the Display setter, so no change
                // notification is raised during construction.
                CurrentCustomProgrammableMenuItemModel.Display = "True";
                _displayList = new List<string>();
                _displayList.Add("True");
                _displayList.Add("False");
                SetDefaultErrorFields();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }

        }
        #region Destructor

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The finally makes sure the base disposal still runs if unsubscribing throws.
                    _eventAggregator.Unsubscribe(this);

                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // No unmanaged resources in this model
                base.Dispose(false);
            }
        }
        #endregion Destructor

        /// <summary>The error panel name of a screen: its ViewModelEnum description.</summary>
        private static string FindName(ViewModelEnum screen)
        {
            return CommonFunctionalities.GetDescriptionFromEnumValue(screen);
        }

        /// <summary>
        /// Points the error panel at this item, using the CustomProgrammableMenu screen description
        /// for both element and name and leaving no child object; among the constructors only the
        /// parameterless one calls it.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = FindName(ViewModelEnum.CustomProgrammableMenu);
            this._errorPanelFields.Name = FindName(ViewModelEnum.CustomProgrammableMenu);
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ErrObject = this;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrChildObject = null;
        }

        #endregion
        #region -------------------------------------------Property Bindings-------------------------------------------

        /// <summary>
        /// This function where properties are set to VM
        /// </summary>
        /// 
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> DisplayList
        {
            get
            {
                return _displayList;
            }
            set
            {
                _displayList = value;
            }
        }

        /// <summary>
        /// Stored in the model rather than in this object, and setting it raises no change
        /// notification.
        /// </summary>
        public CustomMenuItemName Name
        {
            get { return CurrentCustomProgrammableMenuItemModel.MenuItemName; }
            set
            {
                CurrentCustomProgrammableMenuItemModel.MenuItemName = value;
            }
        }


        public CustomMenuItemOpCode OPCode
        {
            get
            {
                return CurrentCustomProgrammableMenuItemModel.OPCode;
            }
            set
            {
                CurrentCustomProgrammableMenuItemModel.OPCode = value;
            }
        }

        [System.ComponentModel.DefaultValue("True")]
        public string Display
        {
            get
            {
                return CurrentCustomProgrammableMenuItemModel.Display;
            }
            set
            {
                CurrentCustomProgrammableMenuItemModel.Display = value;
                // Only "False" cascades; setting "True" leaves children as they are. Example: a
                // parent with two children, each holding one grandchild: setting the parent to
                // "False" sets both children, whose setters then set the grandchildren.
                if (value == "False")
                {
                    if ((_subMenu != null) && (_subMenu.Count > 0))
                    {
                        for (int i = 0; i < _subMenu.Count; i++)
                        {
                            _subMenu[i].Display = "False";
                        }
                    }
                }
                // Raised after any cascade, so children announce their own changes before the
                // parent does.
                if (_validationflag) NotifyOfPropertyChange("Display");
                else RaisePropertyChanged("Display");

            }
        }

        public ObservableCollection<CustomProgrammableMenuItem> SubMenu
        {
            get
            {
                return _subMenu;
            }
            set
            {
                // Replacing the collection does not reapply the current Display to the new
                // children.
                _subMenu = value;
                if (_validationflag) NotifyOfPropertyChange("SubMenu");
                else RaisePropertyChanged("SubMenu");

            }
        }

        public CustomProgrammableMenuItemModel CurrentCustomProgrammableMenuItemModel
        {
            get
            {
                return _currentCustomProgrammableMenuItemModel;
            }
        }
        #endregion -------------------------------------BindingEnds--------------------------------------------------
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();

        }
    }
}
