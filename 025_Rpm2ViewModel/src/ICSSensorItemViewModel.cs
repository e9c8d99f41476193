/*
 * Holds one ICS sensor row as a view model over an ICSSensorItemModel. A constructor either adds a
 * new item to the incident command options' sensor collection, optionally seeding it from a given
 * sensor, or wraps an existing model. Each property passes through to the model, caching the value
 * locally except Range. Only Warning and Critical also signal InComplete, whose getter publishes
 * this instance on the event aggregator when the error state in ErrorModelBase differs from its
 * cached flag. Dispose unsubscribes from the aggregator and then disposes the base.
 */
using System;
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
    public class ICSSensorItemViewModel : ErrorModelBase
    {
        /// <summary>
        /// Adds a new sensor item, makes it CurrentElement, then applies the defaults for the given
        /// sensor. Any exception disposes the base and is rethrown.
        /// </summary>
        public ICSSensorItemViewModel(ICSSensor sensor, PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            try
            {
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                var incidentCommandOptions = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandModel);

                // Only a non-null personality model argument leads to an item being created;
                // otherwise none of the steps below run, including the defaults.
                if (model != null)
                {
                    _currentICSSensorItemModel =
                        CurrentPersonalityModel.AddCollections<ICSSensorItemModel>(incidentCommandOptions, incidentCommandOptions.ICSSensorItemCollection) as ICSSensorItemModel;

                    _currentICSSensorItemModel.CurrentPersonalityModel = incidentCommandOptions.CurrentPersonalityModel;

                    CurrentElement = _currentICSSensorItemModel;

                    // Defaults are applied after the item is linked to its personality model and
                    // set as CurrentElement, so those settings are already in place when
                    // SetDefaultsforSensor runs.
                    _currentICSSensorItemModel.SetDefaultsforSensor(sensor);
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Same as the sensor-taking constructor, but the new item keeps whatever values
        /// AddCollections gave it.
        /// </summary>
        public ICSSensorItemViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                var incidentCommandOptions = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandModel);

                if (options != null)
                {
                    _currentICSSensorItemModel =
                        CurrentPersonalityModel.AddCollections<ICSSensorItemModel>(incidentCommandOptions, incidentCommandOptions.ICSSensorItemCollection) as ICSSensorItemModel;

                    _currentICSSensorItemModel.CurrentPersonalityModel = incidentCommandOptions.CurrentPersonalityModel;

                    // CurrentElement is configured in ErrorModelBase
                    CurrentElement = _currentICSSensorItemModel;
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Wraps an existing item without touching any collection; the model is also handed to the
        /// base constructor.
        /// </summary>
        public ICSSensorItemViewModel(ICSSensorItemModel icsSensorItemModel)
            : base(icsSensorItemModel)
        {
            try
            {
                _currentICSSensorItemModel = icsSensorItemModel;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Relies on the instance's existing CurrentPersonalityModel and checks the returned
        /// options object, not an argument, for null.
        /// </summary>
        public ICSSensorItemViewModel()
        {
            try
            {
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                var incidentCommandOptions = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandModel);

                if (incidentCommandOptions != null)
                {
                    _currentICSSensorItemModel =
                        CurrentPersonalityModel.AddCollections<ICSSensorItemModel>(incidentCommandOptions, incidentCommandOptions.ICSSensorItemCollection) as ICSSensorItemModel;

                    _currentICSSensorItemModel.CurrentPersonalityModel = incidentCommandOptions.CurrentPersonalityModel;

                    CurrentElement = _currentICSSensorItemModel;
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Fields mirror model values and are refreshed on every get; the model remains the state
        /// that is read and saved.
        /// </summary>
        private bool _inComplete;
        private string _sensor;
        private string _unit;
        private string _code;
        private string _warning;
        private string _critical;
        private bool _isSensorEnabled;

        private ICSSensorItemModel _currentICSSensorItemModel;

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool InComplete
        {
            get
            {
                // Example: with _inComplete true and _errors emptied, the sides differ, so this
                // instance is published and false is cached; a second read with no errors
                // publishes nothing.
                if ((null != _errors && _errors.Count > 0) != _inComplete)
                    // Hack alert! Change the label's background color instead of subscribing to a new event
                    _eventAggregator.Publish(this);

                return _inComplete = null != _errors && (_errors.Count > 0);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Sensor
        {
            // Sensor, Unit, Code and IsSensorEnabled raise only their own notification, so editing
            // them does not prompt a re-read of InComplete.
            get { return _sensor = _currentICSSensorItemModel.Sensor; }
            set
            {
                _sensor = value;
                _currentICSSensorItemModel.Sensor = value;
                // Don't publish this event since it will update the interface
                RaisePropertyChanged("Sensor");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Unit
        {
            get { return _unit = _currentICSSensorItemModel.Unit; }
            set
            {
                _unit = value;
                _currentICSSensorItemModel.Unit = value;
                // Don't publish this event since it will update the interface
                RaisePropertyChanged("Unit");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Code
        {
            // Code is a string on the sensor item, unlike the integer Code on the appliance and
            // seat items.
            get { return _code = _currentICSSensorItemModel.Code; }
            set
            {
                _code = value;
                _currentICSSensorItemModel.Code = value;
                // Don't publish this event since it will update the interface
                RaisePropertyChanged("Code");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsSensorEnabled
        {
            get { return _isSensorEnabled = _currentICSSensorItemModel.IsSensorEnabled; }
            set
            {
                _isSensorEnabled = value;
                _currentICSSensorItemModel.IsSensorEnabled = value;
                // Don't publish this event since it will update the interface
                RaisePropertyChanged("IsSensorEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Warning
        {
            get { return _warning = _currentICSSensorItemModel.Warning; }
            set
            {
                _warning = value;
                _currentICSSensorItemModel.Warning = value;

                // Warning and Critical are the properties whose edits lead to InComplete being
                // re-read; FireRaisePropertyChange only decides which notification method sends
                // both names.
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("Warning");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("Warning");
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Critical
        {
            get { return _critical = _currentICSSensorItemModel.Critical; }
            set
            {
                _critical = value;
                _currentICSSensorItemModel.Critical = value;
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("Critical");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("Critical");
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string Range
        {
            // Range has no local field; it reads and writes the model directly.
            get { return _currentICSSensorItemModel.Range; }
            set
            {
                _currentICSSensorItemModel.Range = value;
                // Don't publish this event since it will update the interface
                RaisePropertyChanged("Range");
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #region IDiposable Members

        /// <summary>
        /// While disposing, the aggregator subscription is removed inside try so the finally still
        /// disposes the base if that call fails; the non-disposing path only calls the base.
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

        /// <summary>
        /// Removes this instance from the event aggregator used by the InComplete getter.
        /// </summary>
        private void Unsubscribe()
        {
            _eventAggregator.Unsubscribe(this);
        }
        #endregion
    }
}
