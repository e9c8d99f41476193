/*
 * Wraps one ICS appliance item model for binding: each constructor either adds a new
 * ICSApplianceItemModel to the incident command options' appliance collection or adopts a model it
 * is given. Every property reads and writes straight through to that model. Changing Appliance
 * also signals InComplete, and reading InComplete compares the error list from ErrorModelBase with
 * a cached flag and publishes this instance on the shared event aggregator when the two differ.
 * Disposal unsubscribes from that aggregator before the base cleanup runs.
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
    public class ICSApplianceItemViewModel : ErrorModelBase
    {
        /// <summary>
        /// Fetches the incident command options, adds a fresh item to their appliance collection
        /// and makes that item the element ErrorModelBase tracks. If any step throws, base disposal
        /// runs and the exception is rethrown.
        /// </summary>
        public ICSApplianceItemViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                var incidentCommandOptions = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandModel);

                // The item is created only when the personality model argument is non-null; with a
                // null argument _currentICSApplianceItemModel stays null.
                if (options != null)
                {
                    _currentICSApplianceItemModel =
                        CurrentPersonalityModel.AddCollections<ICSApplianceItemModel>(incidentCommandOptions, incidentCommandOptions.ICSApplianceCollection) as ICSApplianceItemModel;

                    _currentICSApplianceItemModel.CurrentPersonalityModel = incidentCommandOptions.CurrentPersonalityModel;

                    // CurrentElement is configured in ErrorModelBase
                    CurrentElement = _currentICSApplianceItemModel;
                }
            }
            catch
            {
                // The bare throw keeps the original stack trace after the base has been disposed.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Adopts an existing model, which the base constructor also receives; nothing is added to
        /// any collection.
        /// </summary>
        public ICSApplianceItemViewModel(ICSApplianceItemModel icsApplianceItemModel)
            : base(icsApplianceItemModel)
        {
            try
            {
                _currentICSApplianceItemModel = icsApplianceItemModel;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Uses the instance's own CurrentPersonalityModel and null-checks the options object
        /// itself rather than an argument.
        /// </summary>
        public ICSApplianceItemViewModel()
        {
            try
            {
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                var incidentCommandOptions = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandModel);

                if (incidentCommandOptions != null)
                {
                    _currentICSApplianceItemModel =
                        CurrentPersonalityModel.AddCollections<ICSApplianceItemModel>(incidentCommandOptions, incidentCommandOptions.ICSApplianceCollection) as ICSApplianceItemModel;

                    _currentICSApplianceItemModel.CurrentPersonalityModel = incidentCommandOptions.CurrentPersonalityModel;

                    CurrentElement = _currentICSApplianceItemModel;
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// These fields only cache values: each getter overwrites its field from the model, so the
        /// model holds the real state.
        /// </summary>
        private bool _inComplete;
        private int _code;
        private string _appliance;

        private ICSApplianceItemModel _currentICSApplianceItemModel;
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ICSApplianceItemModel CurrentICSApplianceItemModel
        {
            get { return _currentICSApplianceItemModel; }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool InComplete
        {
            get
            {
                // Example: with _inComplete false and two entries in _errors the sides differ, so
                // this instance is published once and true is cached; later reads publish nothing
                // until the error state changes again.
                if ((null != _errors && _errors.Count > 0) != _inComplete)
                    // Hack alert! Change the label's background color instead of subscribing to a new event
                    _eventAggregator.Publish(this);

                return _inComplete = null != _errors && (_errors.Count > 0);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Appliance
        {
            get { return _appliance = _currentICSApplianceItemModel.Appliance; }
            set
            {
                _appliance = value;
                _currentICSApplianceItemModel.Appliance = value;
                // FireRaisePropertyChange only picks the notification path; either way InComplete
                // is signalled so the view re-reads it and the publish check runs with the new
                // errors.
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("Appliance");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("Appliance");
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public int Code
        {
            get { return _code = _currentICSApplianceItemModel.Code; }
            set
            {
                _code = value;
                _currentICSApplianceItemModel.Code = value;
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
        /// The finally makes base disposal run even if unsubscribing throws; the non-disposing path
        /// skips the aggregator and only calls the base.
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
