/*
 * Wraps the personality model's Eclipse programmable mobile button option, turning each entry of
 * its button list into an EclipseProgrammableMobileButton. The personality-model constructor gets
 * the option through CreateOption and fills a name-keyed dictionary and a matching observable
 * list. The parameterless constructor sets the option as CurrentElement but adds no buttons. Both
 * constructors dispose the base if setup throws. Deactivation tears down every button before the
 * base deactivates.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using RPM2_Model;
using RPM2_Utilities;
namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class EclipseProgrammableMobileButtonViewModel : ErrorModelBase
    {
        public EclipseProgrammableMobileButtonViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            :   base(model,option, windowManager)
        {
            // Stays false unless every step completes; the finally block then disposes the base
            // without swallowing the exception that escaped.
            bool initialized = false;
            try
            {
                _dockAwareWindowManager = windowManager;
                _eclipseProgButtons = new Dictionary<RPM2_Utilities.ButtonNameMobType, EclipseProgrammableMobileButton>();
                _eclipseProgButtonsList = new ObservableCollection<EclipseProgrammableMobileButton>();
                _currentEclipseProgrammableMobButtonModel = model.CreateOption<EclipseProgrammableMobileButtonModel>(ViewModelEnum.EclipsePrgMobileButtonGrid);
                AddEclipseProgrammableButtons();
                initialized = true;
            }
            finally
            {
                if (initialized == false)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Creates the option from CurrentPersonalityModel, so that property must already be
        /// usable; both collections are created empty.
        /// </summary>
        public EclipseProgrammableMobileButtonViewModel()
        {
            bool initialized = false;
            try
            {
                EclipseProgrammableMobileButtonModel model = this.CurrentPersonalityModel.CreateOption<EclipseProgrammableMobileButtonModel>(ViewModelEnum.EclipsePrgMobileButtonGrid);
                _currentEclipseProgrammableMobButtonModel = model;
                this.CurrentElement = model;
                _eclipseProgButtons = new Dictionary<RPM2_Utilities.ButtonNameMobType, EclipseProgrammableMobileButton>();
                _eclipseProgButtonsList = new ObservableCollection<EclipseProgrammableMobileButton>();
                initialized = true;
            }
            finally
            {
                if (initialized == false)
                {
                    base.Dispose(true);                   
                }
            }
        }

        #region Common Interface

        /// <summary>
        /// Deactivates each button, then removes the buttons' subscriptions in one call keyed by
        /// their runtime type name.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            bool unSubscribe = false;
            foreach (EclipseProgrammableMobileButton item in EclipseProgButtonsList)
            {
                item.ViewModelDeactivate(true);
                unSubscribe = true;
            }
            // The flag is set only if the loop ran, so element 0 is read only when it exists; an
            // empty list goes straight to the base deactivation.
            if (unSubscribe)
                _eventAggregator.BulkUnSubscribe(EclipseProgButtonsList[0].GetType().Name);
            base.ViewModelDeactivate();
        }
        #endregion

        #region Properties
        #region  Non-Xml
        Dictionary<ButtonNameMobType, EclipseProgrammableMobileButton> _eclipseProgButtons;
        /// <summary>
        /// The setter replaces the dictionary without raising a change notification, unlike the
        /// list property.
        /// </summary>
        public Dictionary<ButtonNameMobType, EclipseProgrammableMobileButton> EclipseProgButtons
        {
            get { return _eclipseProgButtons; }
            set { _eclipseProgButtons = value; }
        }
        ObservableCollection<EclipseProgrammableMobileButton> _eclipseProgButtonsList;
        public ObservableCollection<EclipseProgrammableMobileButton> EclipseProgButtonsList
        {
            get { return _eclipseProgButtonsList; }
            set
            {
                _eclipseProgButtonsList = value;
                RaisePropertyChanged("EclipseProgButtonsList");
            }
        }
        #endregion

        #region  Xml
        EclipseProgrammableMobileButtonModel _currentEclipseProgrammableMobButtonModel;
        public EclipseProgrammableMobileButtonModel CurrentEclipseProgrammableMobButtonModel
        {
            get
            {
                return _currentEclipseProgrammableMobButtonModel;
            }
        }
        #endregion
        #endregion

        #region Private Functions
        /// <summary>
        /// Clears both collections first, so calling it again replaces the buttons instead of
        /// appending.
        /// </summary>
        private void AddEclipseProgrammableButtons()
        {
            _eclipseProgButtons.Clear();
            _eclipseProgButtonsList.Clear();
            foreach (EclipseProgrammableMobileModel item in this.CurrentEclipseProgrammableMobButtonModel.EclipseProgButtonsList)
            {
                EclipseProgrammableMobileButton button = new EclipseProgrammableMobileButton(item);
                // Both validation flags are raised while Name is assigned and lowered afterwards
                // for every item, including dropped duplicates.
                button._validationflag = true;
                button._validationflag2 = true;
                button.Name = item.Names;
                // Only the first item per name is kept: for names A, B, A the dictionary and list
                // each end with two buttons.
                if (!_eclipseProgButtons.ContainsKey(item.Names))
                {
                    _eclipseProgButtons.Add(item.Names, button);
                    _eclipseProgButtonsList.Add(button);
                }
                button._validationflag = false;
                button._validationflag2 = false;
            }
        }
        #endregion
        #region dispose pattern

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finally runs base.Dispose(true) even if managed cleanup throws; without
            // disposing, only the base's unmanaged path runs.
            if (disposing)
            {
                //Dispose managed resources
                try
                {
                    this.Rum();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                //Dispose unmanaged resources
                base.Dispose(false);
            }
        }
        private void Rum()
        {
          
        }

       
        #endregion
    }
}
