/*
 * Binds one ICS seat entry to its ICSSeatItemModel: a new item is either added to the incident
 * command options' seat collection or an existing model is adopted. Property getters refresh local
 * fields from the model, and setters write both the field and the model. Changing Seat also
 * signals InComplete, whose getter publishes this instance on the event aggregator whenever the
 * error state from ErrorModelBase differs from the last value it cached. Dispose removes that
 * aggregator subscription before base disposal.
 */
using System.Reflection;
using System.Windows;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using ManagedRadioConn;
using System.Security.Cryptography;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class ICSSeatItemViewModel : ErrorModelBase
    {
        /// <summary>
        /// Creates a new seat item in the seat collection and registers it as CurrentElement for
        /// error tracking; a failure disposes the base and rethrows.
        /// </summary>
        public ICSSeatItemViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                var incidentCommandOptions = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandModel);

                // A null personality model argument skips creation, leaving
                // _currentICSSeatItemModel null.
                if (options != null)
                {
                    _currentICSSeatItemModel =
                        CurrentPersonalityModel.AddCollections<ICSSeatItemModel>(incidentCommandOptions, incidentCommandOptions.ICSSeatCollection) as ICSSeatItemModel;

                    // The new item gets the personality model of the options that own its
                    // collection.
                    _currentICSSeatItemModel.CurrentPersonalityModel = incidentCommandOptions.CurrentPersonalityModel;

                    // CurrentElement is configured in ErrorModelBase
                    CurrentElement = _currentICSSeatItemModel;
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Uses the given model as is; the same model goes to the base constructor.
        /// </summary>
        public ICSSeatItemViewModel(ICSSeatItemModel ICSSeatItemModel)
            : base(ICSSeatItemModel)
        {
            try
            {
                _currentICSSeatItemModel = ICSSeatItemModel;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Here the options object returned by CreateOption is what gets null-checked before a seat
        /// item is added.
        /// </summary>
        public ICSSeatItemViewModel()
        {
            try
            {
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                var incidentCommandOptions = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandModel);

                if (incidentCommandOptions != null)
                {
                    _currentICSSeatItemModel =
                        CurrentPersonalityModel.AddCollections<ICSSeatItemModel>(incidentCommandOptions, incidentCommandOptions.ICSSeatCollection) as ICSSeatItemModel;

                    _currentICSSeatItemModel.CurrentPersonalityModel = incidentCommandOptions.CurrentPersonalityModel;

                    CurrentElement = _currentICSSeatItemModel;
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Caches only; every getter reloads its field from _currentICSSeatItemModel.
        /// </summary>
        private bool _inComplete;
        private int _code;
        private string _seat;

        private ICSSeatItemModel _currentICSSeatItemModel;
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ICSSeatItemModel CurrentICSSeatItemModel
        {
            get { return _currentICSSeatItemModel; }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool InComplete
        {
            get
            {
                // Publishing happens only on a change of state: if _errors goes from empty to one
                // entry, the first read publishes and stores true, and repeated reads stay silent.
                if ((null != _errors && _errors.Count > 0) != _inComplete)
                    // Hack alert! Change the label's background color instead of subscribing to a new event
                    _eventAggregator.Publish(this);

                return _inComplete = null != _errors && (_errors.Count > 0);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Seat
        {
            get { return _seat = _currentICSSeatItemModel.Seat; }
            set
            {
                _seat = value;
                _currentICSSeatItemModel.Seat = value;
                // Both branches signal Seat and InComplete; the flag selects which notification
                // method raises them.
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("Seat");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("Seat");
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public int Code
        {
            get { return _code = _currentICSSeatItemModel.Code; }
            // Writes through to the model and raises only Code, so InComplete is not re-read after
            // a code change.
            set
            {
                _code = value;
                _currentICSSeatItemModel.Code = value;
                // Don't publish this event since it will update the interface
                RaisePropertyChanged("Code");
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #region IDiposable Members

        /// <summary>
        /// Unsubscribing happens only when disposing; the finally still runs base disposal if it
        /// fails.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Unsubscribe();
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

        private void Unsubscribe()
        {
            _eventAggregator.Unsubscribe(this);
        }
        #endregion
    }
}
