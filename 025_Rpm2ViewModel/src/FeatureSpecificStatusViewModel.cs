/*
 * Wraps one FeatureSpecificStatusModel for binding: StatusName, StatusValue and IsStatusEnabled
 * read and write that model and raise change notifications. Three constructors look up the status
 * message option through CurrentPersonalityModel.CreateOption, pass it and its
 * FeatureSpecificStatus collection to AddCollections, and make the result the CurrentElement; the
 * fourth wraps a model it is given. InComplete reflects whether _errors holds entries and
 * publishes this view model on _eventAggregator when that state changes. Disposing unsubscribes
 * from the aggregator before the base class disposes.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel.Composition;
using System.Xml.Serialization;

using Microsoft.VisualBasic;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;
using BusinessEngineRules_Helper;
using Caliburn.Micro;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class FeatureSpecificStatusViewModel : ErrorModelBase
    {
        /// <summary>
        /// Last error state computed by InComplete, kept so the getter can tell when the state has
        /// changed.
        /// </summary>
        private bool _inComplete;
        /// <summary>
        /// The model every property reads and writes; it stays unset when CreateOption returns
        /// null.
        /// </summary>
        private FeatureSpecificStatusModel _currentFeatureSpecificStatusModel;

        #region Constructors
        /// <summary>
        /// Same steps as the two-argument constructor, plus SetDefaultStatus(status) once the new
        /// model is linked to the personality model and set as CurrentElement.
        /// </summary>
        public FeatureSpecificStatusViewModel(FeatureSpecificStatusEnum status, PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            // Stays false only if an exception leaves the try block; the finally then disposes the
            // base part of the half-built object. The early return for a missing option sets it to
            // true, so that case is not disposed.
            var success = false;
            try
            {
                StatusMessageModel statusMessageOption = CurrentPersonalityModel.CreateOption<StatusMessageModel>(ViewModelEnum.STATUS_MESSAGE_OPTIONS_VIEW_MODEL);

                // With no status message option the constructor returns without creating or
                // attaching any model.
                if (statusMessageOption == null)
                {
                    success = true;
                    return;
                }

                // AddCollections gets the option and its FeatureSpecificStatus collection; the
                // "as" cast turns a result of any other type into null.
                _currentFeatureSpecificStatusModel = CurrentPersonalityModel.AddCollections<FeatureSpecificStatusModel>(statusMessageOption, statusMessageOption.FeatureSpecificStatus) as FeatureSpecificStatusModel;
                // Gives the new model the same personality model reference as the option it came
                // from.
                _currentFeatureSpecificStatusModel.CurrentPersonalityModel = statusMessageOption.CurrentPersonalityModel;
                CurrentElement = _currentFeatureSpecificStatusModel;
                _currentFeatureSpecificStatusModel.SetDefaultStatus(status);
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        public FeatureSpecificStatusViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager) 
        {
            var success = false;
            try
            {
                StatusMessageModel statusMessageOption = CurrentPersonalityModel.CreateOption<StatusMessageModel>(ViewModelEnum.STATUS_MESSAGE_OPTIONS_VIEW_MODEL);

                if (statusMessageOption == null)
                {
                    success = true;
                    return;
                }

                _currentFeatureSpecificStatusModel = CurrentPersonalityModel.AddCollections<FeatureSpecificStatusModel>(statusMessageOption, statusMessageOption.FeatureSpecificStatus) as FeatureSpecificStatusModel;
                _currentFeatureSpecificStatusModel.CurrentPersonalityModel = statusMessageOption.CurrentPersonalityModel;
                CurrentElement = _currentFeatureSpecificStatusModel;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Wraps an existing model; no option lookup happens, and the model is not set as
        /// CurrentElement here.
        /// </summary>
        public FeatureSpecificStatusViewModel(FeatureSpecificStatusModel featureSpecificStatus)
            : base(featureSpecificStatus) 
        {
            var success = false;
            try
            {
                _currentFeatureSpecificStatusModel = featureSpecificStatus;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Reads CurrentPersonalityModel straight away, so the base parameterless constructor must
        /// already have set it; the remaining steps match the two-argument constructor.
        /// </summary>
        public FeatureSpecificStatusViewModel()
        {
            var success = false;
            try
            {
                var statusMessageOption = CurrentPersonalityModel.CreateOption<StatusMessageModel>(ViewModelEnum.STATUS_MESSAGE_OPTIONS_VIEW_MODEL);

                if (statusMessageOption == null)
                {
                    success = true;
                    return;
                }

                _currentFeatureSpecificStatusModel = CurrentPersonalityModel.AddCollections<FeatureSpecificStatusModel>(statusMessageOption, statusMessageOption.FeatureSpecificStatus) as FeatureSpecificStatusModel;
                _currentFeatureSpecificStatusModel.CurrentPersonalityModel = statusMessageOption.CurrentPersonalityModel;
                CurrentElement = _currentFeatureSpecificStatusModel;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }


        #endregion

        #region Cleanup


        /// <summary>
        /// Runs from Dispose(true) before the base class disposes. The constructors' failure paths
        /// call base.Dispose directly and so skip this unsubscribe.
        /// </summary>
        private void Cleanup()
        {
             _eventAggregator.Unsubscribe(this);
        }


        #endregion

        #region properties

        /// <summary>
        /// The getter has a side effect. It publishes this object when the error state differs from
        /// the cached one. Example: cached false and _errors gains one entry, so hasErrors is true;
        /// it publishes, stores true and returns true, and the next read publishes nothing. Because
        /// the cache starts false, a first read with no errors publishes nothing.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                bool hasErrors = this._errors != null && this._errors.Count > 0;
                if (hasErrors != _inComplete)
                {
                    _eventAggregator.Publish(this);
                }

                _inComplete = this._errors != null && this._errors.Count > 0;
                return _inComplete;
            }
        }

        public string StatusName
        {
            get
            {
                return _currentFeatureSpecificStatusModel.StatusName;
            }
            set
            {
                _currentFeatureSpecificStatusModel.StatusName = value;
                RaisePropertyChanged("StatusName");
            }
        }

        public string StatusValue
        {
            get
            {
                return _currentFeatureSpecificStatusModel.StatusValue;
            }
            set
            {
                // Null or empty input is stored unchanged. Numeric text is normalised through
                // Int32 when bRule exists and accepts it, so "007" becomes "7"; Convert.ToInt32
                // throws for digits outside the Int32 range.
                if (!String.IsNullOrEmpty(value))
                {
                    if (bRule != null && bRule.ValidateOnlyNumerics(value))
                    {
                        String StVal = Convert.ToString(Convert.ToInt32(value));
                        value = StVal;
                    }
                }

                _currentFeatureSpecificStatusModel.StatusValue = value;
                RaisePropertyChanged("StatusValue");
            }
        }

        /// <summary>
        /// Plain pass-through to the model, raising IsStatusEnabled after the write.
        /// </summary>
        public bool IsStatusEnabled
        {
            get
            {
                return _currentFeatureSpecificStatusModel.IsStatusEnabled;
            }
            set
            {
                _currentFeatureSpecificStatusModel.IsStatusEnabled = value;
                RaisePropertyChanged("IsStatusEnabled");
            }
        }
        #endregion

        #region Methods


        public override void ViewModelDeactivate()
        {
          
            base.ViewModelDeactivate();
        }
        #endregion

        #region IDisposable Pattern
        /// <summary>
        /// Cleanup sits in a try so that base.Dispose(true) still runs if unsubscribing throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path the aggregator is left alone and only the base class
                // cleans up.
                base.Dispose(false);
            }
        }
        #endregion
    }
}
