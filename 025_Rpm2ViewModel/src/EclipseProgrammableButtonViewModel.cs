/*
 * Builds the view-model for a personality's Eclipse programmable buttons. The constructor gets the
 * button option model from the personality, wraps each of its EclipseProgrammableModel entries in
 * an EclipseProgrammableButton, and stores every wrapper in a dictionary keyed by button name and
 * in an observable list for binding. UpdateView reads the active band split's radio ID and raises
 * RadioChanged with whether it is an XL mobile radio. This happens at construction and again after
 * each AddedRadioBandSplitDefinitionsViewModel message. Deactivation first deactivates the child
 * buttons and then bulk-unsubscribes them from the event aggregator by type name.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Yaml.Serialization;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Holds the Eclipse programmable button screen state on top of ErrorModelBase, with "Item"
    /// marked as the reflection default member.
    /// </summary>
    [global::System.Reflection.DefaultMember("Item")]
    public class EclipseProgrammableButtonViewModel : ErrorModelBase
    {
        /// <summary>
        /// Backing delegate for RadioChanged; it is null until a handler is added, which is why
        /// raise_RadioChanged uses a null-conditional invoke.
        /// </summary>
        private OptionScreenUpdateDelegate _radioChanged;

        /// <summary>
        /// Holds the same wrapper instances as the dictionary values, in the order of the model's
        /// list, so the UI can bind to them.
        /// </summary>
        private ObservableCollection<EclipseProgrammableButton> _eclipseProgButtonsList;

        /// <summary>
        /// Keyed by button name; when the model has repeated names, only the first button with that
        /// name is kept.
        /// </summary>
        private Dictionary<RPM2_Utilities.ButtonNameType, EclipseProgrammableButton> _eclipseProgButtons;

        private EclipseProgrammableButtonModel _currentEclipseProgrammableButtonModel;

        /// <summary>
        /// constructor for New/add
        /// </summary>
        /// <param name="model"></param>
        /// <param name="option"></param>
        /// <param name="windowManager"></param>
        public EclipseProgrammableButtonViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager) : 
            base(model, option, windowManager)
        {
            // Stays false if any step throws, so the finally block disposes the half-built
            // instance before the exception reaches the caller.
            bool disp = false;

            try
            {
                _dockAwareWindowManager = windowManager;
                _eclipseProgButtons = new Dictionary<ButtonNameType, EclipseProgrammableButton>();
                _eclipseProgButtonsList = new ObservableCollection<EclipseProgrammableButton>();
                // The option model must exist before AddEclipseProgrammableButtons runs, because
                // that method enumerates its button list.
                _currentEclipseProgrammableButtonModel = model.CreateOption<EclipseProgrammableButtonModel>(ViewModelEnum.EclipseProgrammableButton);
                
                
                AddEclipseProgrammableButtons();
                // No handler can be attached to RadioChanged during construction, so this call
                // only evaluates the radio type and invokes nothing.
                UpdateView(false);
                disp = true;
            }
            catch (Exception e)
            {
                // Logs the constructor name, message and stack trace; the bare throw then rethrows
                // with the original stack.
                object[] data = { "EclipseProgrammableButtonViewModel()", e.Message, e.StackTrace };
                Logger.Error(Logger.ScreenType.Options, "EclipseProgrammableButtonViewModel", data);
                throw;
            }
            finally
            {
                if (!disp)
                {
                    Dispose(true);
                }
            }

        }

     

        /// <summary>
        /// constructor for fake/design time
        /// </summary>
        public EclipseProgrammableButtonViewModel()
        {
            bool disp = false;
            try
            {
                // Takes the personality from the base class instead of a parameter and sets
                // CurrentElement; no wrappers are built, so both collections stay empty.
                _currentEclipseProgrammableButtonModel = CurrentPersonalityModel.CreateOption<EclipseProgrammableButtonModel>(ViewModelEnum.EclipseProgrammableButton);
                CurrentElement = _currentEclipseProgrammableButtonModel;
                _eclipseProgButtons = new Dictionary<ButtonNameType, EclipseProgrammableButton>();
                _eclipseProgButtonsList = new ObservableCollection<EclipseProgrammableButton>();
                UpdateView(false);

                disp = true;

            }
            finally
            {
                if (!disp)
                {
                    Dispose(true);
                }
            }

        }
        private void ReleaseManagedResources()
        {
            
        }

        public override void ViewModelDeactivate()
        {
            //deactivate all children


            foreach (EclipseProgrammableButton ep in EclipseProgButtonsList)
            {
                ep.ViewModelDeactivate(true);
            }

            //EventAggregator easy unsubscribe
            if (EclipseProgButtonsList.Count > 0)
            {
                // Uses the first child's runtime type name as the bulk-unsubscribe key; the Count
                // check avoids indexing an empty list.
                _eventAggregator.BulkUnSubscribe(EclipseProgButtonsList[0].GetType().Name);
            }

           
            base.ViewModelDeactivate();
        }
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // The base handler runs first so that the radio type that UpdateView reads reflects
            // the newly added band split.
            base.Handle(message);
            UpdateView(false);
        }
        public event OptionScreenUpdateDelegate RadioChanged
        {
            add
            {
                _radioChanged += value;
            }
            remove
            {
                _radioChanged -= value;
            }
        }
       

        protected void raise_RadioChanged(bool value0)
        {
            _radioChanged?.Invoke(value0);
        }

        public Dictionary<ButtonNameType, EclipseProgrammableButton> EclipseProgButtons
        {
            get
            {
                return _eclipseProgButtons;
            }
            set
            {
                _eclipseProgButtons = value;
            }
        }

        public ObservableCollection<EclipseProgrammableButton> EclipseProgButtonsList
        {
            get 
            {
                return _eclipseProgButtonsList;
            }
            set
            {
                _eclipseProgButtonsList = value;
                this.RaisePropertyChanged("EclipseProgButtonsList");
            }
        }
  
        
        public EclipseProgrammableButtonModel CurrentEclipseProgrammableButtonModel
        {
            get
            {
                return _currentEclipseProgrammableButtonModel;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLMobileSelected
        {
            get
            {
                return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        public void UpdateView(bool _isXLMobile)
        {
            // Recomputed from the active band split's radio ID on every call instead of being
            // cached.
            bool _actualIsXLMobile = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            raise_RadioChanged(_actualIsXLMobile);
        }

        private void AddEclipseProgrammableButtons()
        {
            // Both collections are cleared together so that a rebuild keeps the dictionary and the
            // list in step.
            _eclipseProgButtons.Clear();
            _eclipseProgButtonsList.Clear();
            EclipseProgrammableButton eclipseProgBtn;

            foreach (EclipseProgrammableModel epb in CurrentEclipseProgrammableButtonModel.EclipseProgButtonsList)
            {
                eclipseProgBtn = new EclipseProgrammableButton(epb);
                // Both flags are true only while Name is assigned and the wrapper is added, and
                // are reset to false afterwards whether or not the wrapper was kept.
                eclipseProgBtn._validationflag = true;
                eclipseProgBtn._validationflag2 = true;
                eclipseProgBtn.Name = epb.Names;
                // Example: model names X, Y, X give a dictionary and list holding the first X and
                // Y; the second X wrapper is built but discarded.
                if (!_eclipseProgButtons.ContainsKey(epb.Names))
                {
                    _eclipseProgButtons.Add(epb.Names, eclipseProgBtn);
                    _eclipseProgButtonsList.Add(eclipseProgBtn);
                }
                eclipseProgBtn._validationflag = false;
                eclipseProgBtn._validationflag2 = false;
            }



        }

        /// <summary>
        /// On disposing, managed cleanup runs first and the finally block makes sure the base
        /// dispose still runs if that cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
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

        private static int prgBtnOldCount = 21;

    }
}
