/*
 * Builds the programmable menus options screen. It wraps the first 20 entries of the personality's
 * ProgrammableMenusOptionsModel list in ProgrammableMenuOption view models and keeps the
 * conventional and trunked submenu columns packed to the top. Closing does the packing: when a set
 * value sits below a No_Submenu entry, it moves all set values up in their original order, writing
 * both the view items and the model. The loading constructor runs Closing immediately and again on
 * the first deactivation attempt, because Closing unhooks itself each time it runs.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace RPM2_ViewModel
{
    [System.Reflection.DefaultMember("Item")]
    public class ProgrammableMenusOptionsViewModel : ErrorModelBase
    {
        
        #region Private Variables

        /// <summary>
        /// Filled by position in the loading constructor, so item i wraps model entry i.
        /// </summary>
        private ObservableCollection<ProgrammableMenuOption> _programmableMenuList;
        private ProgrammableMenusOptionsModel _currentProgrammableMenusModel;
        #endregion

        public ProgrammableMenusOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            try
            {
                // The personality must already hold this option, and its list needs at least 20
                // entries, since the loop below indexes 0 to 19 directly.
                _currentProgrammableMenusModel = model.GetOption<ProgrammableMenusOptionsModel>(ViewModelEnum.ProgrammableMenusOptions);

                _programmableMenuList = new ObservableCollection<ProgrammableMenuOption>();

                for (int index = 0; index < 20; index++)
                {
                    ProgrammableMenuOption programmableMenuOption = new ProgrammableMenuOption(_currentProgrammableMenusModel.ProgrammableMenuList[index] as ProgrammableMenuOptionModel);
                    _programmableMenuList.Add(programmableMenuOption);
                }

                // Packs any gaps already present in the loaded data; Closing's own unhook does
                // nothing here because the handler is only attached on the next line.
                Closing(this, null);
                AttemptingDeactivation += Closing;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// This constructor is used while loading from an old personality file that doesnt contain ProgrammableMenus Radio options
        /// In that case we will create a new options model and load it with all its deafult values.
        /// </summary>
        public ProgrammableMenusOptionsViewModel()
        {
            try
            {
                // Takes the aggregator of the current personality view model, so one must be
                // loaded before this constructor runs.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);

                var model = this.CurrentPersonalityModel.CreateOption<ProgrammableMenusOptionsModel>(ViewModelEnum.ProgrammableMenusOptions);
                _currentProgrammableMenusModel = model;

                model.CurrentPersonalityModel = null;
                this.CurrentElement = _currentProgrammableMenusModel;
                

                // The model list is emptied, and SetDefaultValues leaves the view list empty too,
                // so the Closing hooked below finds nothing to pack.
                _currentProgrammableMenusModel.ProgrammableMenuList.Clear();

                AttemptingDeactivation += Closing;
                SetDefaultValues();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// This function sets default values for all options
        /// </summary>
        public void SetDefaultValues()
        {

            // Only the view list is replaced; the model's list is not touched here.
            _programmableMenuList = new ObservableCollection<ProgrammableMenuOption>();

        }

        #region Destructor

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Logger.TraceEnterMethod(Logger.ScreenType.Options, "ProgrammableMenusOptionsViewModel", new Object[] { PersonalityDistributor._currentPersViewModel.Name, "~ProgrammableMenusOptionsViewModel()" });
                    _eventAggregator.Unsubscribe(this);
                    Logger.TraceExitMethod(Logger.ScreenType.Options, "ProgrammableMenusOptionsViewModel", new Object[] { PersonalityDistributor._currentPersViewModel.Name, "~ProgrammableMenusOptionsViewModel()" });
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


        #region -------------------------------------------Property Bindings-------------------------------------------
        /// <summary>
        /// This function where properties are set to VM
        /// </summary>
        public ObservableCollection<ProgrammableMenuOption> ProgrammableMenuList
        {
            get
            {
                return _programmableMenuList;
            }
            set
            {
                // Each item's model gets a 1-based Index string and is written back to the same
                // position in the options model, so the model follows the view order. Example:
                // three items get Index "1", "2" and "3" at model positions 0, 1 and 2. An empty
                // collection is stored without touching the model.
                _programmableMenuList = value;
                if (value.Count > 0)
                {
                    int index = 0;
                    foreach (ProgrammableMenuOption t in _programmableMenuList)
                    {
                        int tempIndex = index + 1;
                        t.CurrentProgrammableMenuModel.Index =Convert.ToString(tempIndex);
                        this.CurrentProgrammableMenusModel.ProgrammableMenuList[index] = t.CurrentProgrammableMenuModel;
                        index = tempIndex;
                    }
                    
                }

            }
        }


        #endregion
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            bool somethingSubscribed = false;
            // Each option is deactivated with true, and the shared "ProgrammableMenuList" bulk
            // unsubscribe runs once, only if at least one option existed.
            foreach (ErrorModelBase rm in ProgrammableMenuList)
            {
                rm.ViewModelDeactivate(true);
                somethingSubscribed = true;
            }
            if (somethingSubscribed)
            {
                _eventAggregator.BulkUnSubscribe("ProgrammableMenuList");
            }
        }

        public ProgrammableMenusOptionsModel CurrentProgrammableMenusModel
        {
            get
            {
                return _currentProgrammableMenusModel;
            }
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                // Scans for a gap in each column by counting No_Submenu entries and stopping at
                // the first set entry that follows one. Example: a conventional column of A,
                // No_Submenu, B stops at index 2. Only the first 20 entries are scanned.
                bool noSubProgrammableMenus = false;
                int convCount = 0;
                int tsbkCount = 0;
                for (int i = 0; i < 20 && i < _programmableMenuList.Count; i++)
                {
                    if (_programmableMenuList[i].ConvMenu == ProgrammableMenusConvList.No_Submenu)
                        convCount++;

                    if (_programmableMenuList[i].ConvMenu != ProgrammableMenusConvList.No_Submenu && convCount > 0)
                    {
                        noSubProgrammableMenus = true;
                        break;
                    }

                    if (_programmableMenuList[i].TrunkedMenu == ProgrammableMenusTrunkedList.No_Submenu)
                        tsbkCount++;

                    // A gap in either column repacks both columns, so stopping before the trunked
                    // check on a conventional gap changes nothing.
                    if (_programmableMenuList[i].TrunkedMenu != ProgrammableMenusTrunkedList.No_Submenu && tsbkCount > 0)
                    {
                        noSubProgrammableMenus = true;
                        break;
                    }
                }

                if (noSubProgrammableMenus)
                {
                    // Set values are collected from every entry in list order, not only from the
                    // first 20.
                    List<ProgrammableMenusConvList> convList = new List<ProgrammableMenusConvList>();
                    List<ProgrammableMenusTrunkedList> tsbkList = new List<ProgrammableMenusTrunkedList>();
                    foreach (ProgrammableMenuOption p in ProgrammableMenuList)
                    {
                        if (p.ConvMenu != ProgrammableMenusConvList.No_Submenu)
                            convList.Add(p.ConvMenu);

                        if (p.TrunkedMenu != ProgrammableMenusTrunkedList.No_Submenu)
                            tsbkList.Add(p.TrunkedMenu);

                    }

                    // Cleared first so positions past the packed values end as No_Submenu.
                    // Example: A, No_Submenu, B becomes A, B, No_Submenu.
                    foreach (ProgrammableMenuOption t in ProgrammableMenuList)
                    {
                        t.ConvMenu = ProgrammableMenusConvList.No_Submenu;
                        t.TrunkedMenu = ProgrammableMenusTrunkedList.No_Submenu;
                    }

                    for (int index = 0; index < convList.Count; index++)
                    {
                        (this.CurrentProgrammableMenusModel.ProgrammableMenuList[index] as ProgrammableMenuOptionModel).ConvMenu = convList[index];
                        // Each position is written to both the model entry and the view item.
                        this.ProgrammableMenuList[index].ConvMenu = convList[index];
                    }

                    for (int index = 0; index < tsbkList.Count; index++)
                    {
                        (this.CurrentProgrammableMenusModel.ProgrammableMenuList[index] as ProgrammableMenuOptionModel).TrunkedMenu = tsbkList[index];
                        this.ProgrammableMenuList[index].TrunkedMenu = tsbkList[index];
                    }
                }

            }
            catch (Exception exception)
            {
                // Logged with the method name, message and stack trace, then rethrown to the
                // caller.
                object[] args = { "Closing()", exception.Message, exception.StackTrace };
                Logger.Error(Logger.ScreenType.Options ,"ProgrammableMenusOptionsModel", args);
                throw;
            }
            finally
            {
                // Runs on success and failure, so each hook of Closing fires at most once, and a
                // later deactivation attempt does not run it unless it is hooked again.
                this.AttemptingDeactivation -= Closing;
            }
        }
    }
}
