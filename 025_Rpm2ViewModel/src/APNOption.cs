/*
 * Wraps one APN entry of the network configuration as a bindable view model whose properties read
 * and write straight through to an APNConfigurationModel. There are three ways to build one: wrap
 * a given model, copy another option, or obtain a new model from the current personality's network
 * configuration APN collection. Each setter raises change notification through
 * RaisePropertyChanged or NotifyOfPropertyChange, chosen by FireRaisePropertyChange, and several
 * also notify InComplete. Reading InComplete compares the current error count with the cached
 * state and publishes this instance on the event aggregator when it flips. Dispose unsubscribes
 * from that aggregator before base cleanup.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Marks Item as the default member that reflection lookups such as Type.GetDefaultMembers
    /// report for this type.
    /// </summary>
    [DefaultMember("Item")]
    public class APNOption : ErrorModelBase
    {
        /// <summary>
        /// Constructor of APNOption .
        /// </summary>
        /// <param name="apnConfig">passing param of type APNConfigurationModel  </param>
        public APNOption(APNConfigurationModel apnConfig) : base(apnConfig)
        {
            // Only stores the given model; error panel fields are not seeded here, unlike in the
            // copy constructor.
            try
            {
                _currentAPNConfigurationModel = apnConfig;

            }
            catch
            {
                // If construction fails, base resources are released before the exception is
                // rethrown, so a half-built instance holds nothing.
                base.Dispose(true);
                throw;
            }



        }

        #region OVERLOADED
        /// <summary>
        /// Overloaded Constructor of APNOption .
        /// </summary>
        /// <param name="clone">APNOption object to copy from</param>
        public APNOption(APNOption clone) : base(clone)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "APNOption()" });
                // The model is assigned by reference, since APNConfigurationModel is a class, so
                // the copy and the original edit the same model object through their properties.
                _eventAggregator = clone._eventAggregator;
                _currentAPNConfigurationModel = clone._currentAPNConfigurationModel;
                _order = clone._order;
                _inComplete = clone._inComplete;
                _apnName = clone._apnName;
                _selectedApnIpType = clone._selectedApnIpType;
                _apnEnabled = clone._apnEnabled;
                _externalVlanId = clone._externalVlanId;
                _selectedAuthType = clone._selectedAuthType;
                _authName = clone._authName;
                _authPassword = clone._authPassword;
                _authHostName = clone._authHostName;
                // SetDefaultErrorFields overwrites AdditionalErrorString with translated text, so
                // the clone's string must be copied back after it; swapping these two lines would
                // lose the clone's value.
                SetDefaultErrorFields();
                _errorPanelFields.AdditionalErrorString = clone._errorPanelFields.AdditionalErrorString;
                CopyErrorFromChild(clone._errorPanelFields.Guid, clone._guid, clone._errorPanelFields.Guid, this.Guid, clone._errorPanelFields.ErrObject, this);

                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "APNOption()" });

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Constructor of APNOption .
        /// </summary>
        public APNOption()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "APNOption()" });
                // If the network configuration option is null, no APN model is created and the
                // option is left without a backing model, so the properties have nothing to read
                // or write.
                NetworkConfigurationModel networkOptionModel = CurrentPersonalityModel.GetOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);


                if (networkOptionModel != null)
                {

                    // The as cast yields null if AddCollections returns something other than an
                    // APNConfigurationModel.
                    APNConfigurationModel apnOptionModel = CurrentPersonalityModel.AddCollections<APNConfigurationModel>(networkOptionModel, networkOptionModel.APNOptionsCollection) as APNConfigurationModel;
                    _currentAPNConfigurationModel = apnOptionModel;

                    apnOptionModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentAPNConfigurationModel;
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "APNOption()" });

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion


        #region DISPOSE

        /// <summary>
        /// Unsubscribing drops the aggregator's reference to this instance, so InComplete
        /// publications stop reaching or involving it after disposal.
        /// </summary>
        private void DisposeManaged()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "~APNOption()" });

            _eventAggregator.Unsubscribe(this);
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "~APNOption()" });

        }

        /// <summary>
        /// In the disposing path base.Dispose runs in finally, so base cleanup still happens if
        /// unsubscribing throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeManaged();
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
        #endregion

        #region METHODS
        /// <summary>
        /// Setting the default values for display.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {

            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "SetDefaultErrorFields()" });
            // Element, name, guid and error object come from the network configuration view model,
            // so an APN's errors are reported under that parent with this instance set as the
            // child; the remaining text fields are reset to empty strings.
            var defaultObject = PersonalityDistributor._currentPersViewModel.networkConfiguration;


            _errorPanelFields.Element = defaultObject._errorPanelFields._element;
            _errorPanelFields.Name = defaultObject._errorPanelFields._name;
            _errorPanelFields.Guid = defaultObject._errorPanelFields._guid;
            _errorPanelFields.AdditionalErrorString = Translate.Translate("APNErrorstring").ToString();
            _errorPanelFields.ErrObject = defaultObject._errorPanelFields.ErrObject;
            _errorPanelFields.ChildGuid = this.Guid;
            _errorPanelFields.ErrChildObject = this;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";

            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNOption", new object[] { "SetDefaultErrorFields()" });
        }
        #endregion

        #region Properties

        /// <summary>
        /// The model keeps the order as a string; the getter converts it, so a null value reads as
        /// 0 and non-numeric text throws FormatException.
        /// </summary>
        public int Order
        {
            get
            {


                return Convert.ToInt32(CurrentAPNConfigurationModel.Order);
            }
            set
            {


                // Setting 3 stores "3", notifies Order, and then has the model revalidate, so the
                // validation sees the new order.
                int temp = value;
                CurrentAPNConfigurationModel.Order = temp.ToString();
                NotifyOfPropertyChange("Order");
                CurrentAPNConfigurationModel.ValidateApnNmae();
            }
        }

        /// <summary>
        /// Yaml variable incomplete
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // For example, with a cached state of false and one entry in _errors, the first
                // read publishes this instance and caches true; later reads with that error still
                // present publish nothing. A null _errors counts as no errors.
                bool hasErrors = null != _errors && _errors.Count > 0;
                if (hasErrors != _inComplete)
                {
                    _eventAggregator.Publish(this);
                }

                _inComplete = hasErrors;
                return _inComplete;
            }
        }

        public string ApnName
        {
            get
            {
                return CurrentAPNConfigurationModel.ApnName;
            }
            set
            {

                CurrentAPNConfigurationModel.ApnName = value;

                // ApnName also notifies InComplete, so a bound view rereads it and the getter
                // rechecks errors after the edit.
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("ApnName");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("ApnName");
                    NotifyOfPropertyChange("InComplete");
                }


            }
        }

        /// <summary>
        /// The list for Apn IP Type
        /// </summary>
        public List<string> ApnIpType
        {
            get
            {
                // A new list is built on every read, so changes made to a returned list are never
                // seen by later reads.
                List<string> items = new List<string>();
                items.Add("IP");
                items.Add("IPV4V6");
                items.Add("IPV6");
                return items;
            }

        }
        public string SelectedApnIpType
        {
            get
            {
                return CurrentAPNConfigurationModel.selectedApnIpType;
            }
            set
            {
                CurrentAPNConfigurationModel.selectedApnIpType = value;
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("SelectedApnIpType");
                }
                else
                {
                    NotifyOfPropertyChange("SelectedApnIpType");
                }
            }
        }
        public bool ApnEnabled
        {
            get
            {
                return CurrentAPNConfigurationModel.ApnEnabled;
            }
            set
            {
                CurrentAPNConfigurationModel.ApnEnabled = value;
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("ApnEnabled");
                }
                else
                {
                    NotifyOfPropertyChange("ApnEnabled");
                }


            }
        }
        public string ExternalVlanId
        {
            get
            {
                return CurrentAPNConfigurationModel.ExternalVlanId;
            }
            set
            {

                CurrentAPNConfigurationModel.ExternalVlanId = value;


                // InComplete is notified through NotifyOfPropertyChange whatever
                // FireRaisePropertyChange is, and before ExternalVlanId's own notification.
                NotifyOfPropertyChange("InComplete");
                if (FireRaisePropertyChange)
                {

                    RaisePropertyChanged("ExternalVlanId");
                }
                else
                {
                    NotifyOfPropertyChange("ExternalVlanId");
                }


            }
        }

        public List<string> AuthType
        {
            get
            {
                List<string> items = new List<string>();
                // The empty first entry lets the selection be blank as well as PAP or CHAP.
                items.Add("");
                items.Add("PAP");
                items.Add("CHAP");
                return items;
            }

        }
        public string SelectedAuthType
        {
            get
            {
                return CurrentAPNConfigurationModel.SelectedAuthType;
            }
            set
            {
                CurrentAPNConfigurationModel.SelectedAuthType = value;
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("SelectedAuthType");
                }
                else
                {
                    NotifyOfPropertyChange("SelectedAuthType");
                }
            }
        }

        public string AuthName
        {
            get
            {
                return CurrentAPNConfigurationModel.AuthName;
            }
            set
            {

                CurrentAPNConfigurationModel.AuthName = value;

                // As with ApnName, InComplete is notified along with the field, on the same path
                // FireRaisePropertyChange selects.
                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("AuthName");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("AuthName");
                    NotifyOfPropertyChange("InComplete");
                }


            }
        }
        public string AuthPassword
        {
            get
            {
                return CurrentAPNConfigurationModel.AuthPassword;
            }
            set
            {


                CurrentAPNConfigurationModel.AuthPassword = value;

                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("AuthPassword");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("AuthPassword");
                    NotifyOfPropertyChange("InComplete");
                }


            }
        }
        public string AuthHostName
        {
            get
            {
                return CurrentAPNConfigurationModel.AuthHostName;
            }
            set
            {

                CurrentAPNConfigurationModel.AuthHostName = value;

                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("AuthHostName");
                    RaisePropertyChanged("InComplete");
                }
                else
                {
                    NotifyOfPropertyChange("AuthHostName");
                    NotifyOfPropertyChange("InComplete");
                }


            }
        }

        /// <summary>
        /// IsSupportedRadioType.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // Convert.ToString turns a null radio type into an empty string before IsXLType
                // checks it.
                return CommonFunctionalities.IsXLType(Convert.ToString(PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadioType));
            }
        }
        public APNConfigurationModel CurrentAPNConfigurationModel
        {
            // There is no setter; the model is fixed by whichever constructor ran.
            get
            {
                return _currentAPNConfigurationModel;
            }
        }

        /// <summary>
        /// Deactivation adds nothing beyond the base behaviour.
        /// </summary>
        public override void ViewModelDeactivate()
        {

            base.ViewModelDeactivate();








        }
        #endregion

        #region Data

        RPM2_Model.APNConfigurationModel _currentAPNConfigurationModel;

        /// <summary>
        /// Holds the error state seen by the last InComplete read; the next read compares against
        /// it to decide whether to publish.
        /// </summary>
        private bool _inComplete;



        /// <summary>
        /// The copy constructor copies this and the fields below, but the properties read and write
        /// the model rather than these fields.
        /// </summary>
        private int _order;


        private string _apnName;



        private string _selectedApnIpType;


        private bool _apnEnabled;

        private string _externalVlanId;

        private string _selectedAuthType;



        private string _authName;


        private string _authPassword;

        private string _authHostName;





        #endregion
    }


}
