/*
 * Presents one P25 keystore entry to the UI by wrapping a KeystoreEntryModel and exposing its
 * fields as bindable properties, mostly as strings that are converted to and from integers. Each
 * setter writes to the model, re-runs the matching validator and raises change notifications for
 * the field and for InComplete. Each validator clears the view-model error under the UI field
 * name, then sets it again if the model reports an error for the matching model property. As a
 * result, InComplete always reflects the model's current errors. RadioKmfIpUnique compares the KMF
 * IP address with the radio IP address held by the current data options view model and reports the
 * result back to it.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using RPM2_Utilities;
using RPM2_Model;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class P25KeystoreViewModel : ErrorModelBase, IHandle<AddedRadioBandSplitDefinitionsViewModel>
    {
        #region variables

        /// <summary>
        /// Set to true only while a constructor runs its first ValidateErrors call, and reset to
        /// false right after it.
        /// </summary>
        public bool _validationflag = false;
        /// <summary>
        /// Backing field for CurrentKeystoreModel; stays null when the blank constructor gets no
        /// OTAR option set back.
        /// </summary>
        internal KeystoreEntryModel _currentKeystoreModel;
        /// <summary>
        /// Backing field for IsKmfRadioIpUnique; RadioKmfIpUnique reads it to decide whether the
        /// data options must be told to clear their flag.
        /// </summary>
        private bool _isKmfRadioIpUnique = false;
        /// <summary>
        /// Holds the last value computed by the InComplete getter, which overwrites it on every
        /// read.
        /// </summary>
        private bool _inComplete = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public P25KeystoreViewModel(KeystoreEntryModel keystoreModel):base(keystoreModel)
        {
            bool constructed = false;
            try
            {
                // CurrentPersonalityModel is set before CurrentElement and validation, because
                // IsActionAllowed and IsUnityPortableType read the radio ID through it.
                CurrentPersonalityModel = keystoreModel.CurrentPersonalityModel;
                _currentKeystoreModel = keystoreModel;
                CurrentElement = keystoreModel;
                _validationflag = true;
                ValidateErrors();
                _validationflag = false;
                NotifyOfPropertyChange(() => IsActionAllowed);
                // Reached only if nothing above threw; otherwise the finally block disposes the
                // base before the exception leaves the constructor.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    // Calls the base Dispose directly, so this class's ReleaseResources override
                    // path is skipped for a half-built instance.
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Blank keystore Constructor
        /// </summary>
        public P25KeystoreViewModel()
        {
            bool constructed = false;
            try
            {
                // Built by the reader of a saved personality: adds a keystore entry to the OTAR
                // option set being read (emptied by P25OTAROptionsViewModel()), as P25Group() adds
                // its group to its set. If no option set comes back, or the list is full,
                // _currentKeystoreModel stays null and the following line or validation fails on
                // it, which disposes the base through the finally block.
                P25OTAROptionsModel otarOpts = 
                               CurrentPersonalityModel.CreateOption<P25OTAROptionsModel>(ViewModelEnum.P25OTAR);
                // With no option set, the model stays null and the lines below run against a null
                // CurrentKeystoreModel.
                if (otarOpts != null)
                {
                    _currentKeystoreModel = otarOpts.NewKeystoreEntry();
                    _currentKeystoreModel.CurrentPersonalityModel = CurrentPersonalityModel;
                    CurrentElement = CurrentKeystoreModel;
                }
                // Only this constructor fills the error panel fields; the constructor that takes a
                // model leaves them as the base sets them.
                SetDefaultErrorFields();
                _validationflag = true;
                ValidateErrors();
                _validationflag = false;
                NotifyOfPropertyChange(() => IsActionAllowed);
                constructed = true;
            }
            finally
            {
                if (!constructed)
               {
                    // Same cleanup as the other constructor: an exception anywhere above disposes
                    // the base before it propagates.
                    base.Dispose(true);
               }
            }
        }
        #endregion

        #region functions

        /// <summary>
        /// Releases resources held by this view model.
        /// </summary>
        private void ReleaseResources()
        {
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Needs PersonalityDistributor._currentPersViewModel and its p25OtarOpts to exist;
        /// otherwise this throws, and in the blank constructor that triggers the dispose path.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            P25OTAROptionsViewModel p25OtarOpts = PersonalityDistributor._currentPersViewModel.p25OtarOpts;

            // Copies the element, name and guid of the OTAR options view model's error panel
            // fields, then records this entry as the error object with its own Guid as child.
            // Detail fields start empty.
            _errorPanelFields.Element = p25OtarOpts._errorPanelFields._element;
            _errorPanelFields.Name = p25OtarOpts._errorPanelFields._name;
            _errorPanelFields.Guid = p25OtarOpts._errorPanelFields._guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";
        }

        /// <summary>
        /// Runs when a band split definition is added. The model is revalidated first, so
        /// HasPropertyError already reflects the new radio type when the view-model validators read
        /// it.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel def)
        {
            _currentKeystoreModel.ValidateErrors();
            ValidateErrors();
        }

        /// <summary>
        /// Each validator removes its old field error before checking the model, so running this
        /// repeatedly never stacks duplicate errors.
        /// </summary>
        public void ValidateErrors()
        {
            ValidateIndividualRSI();
            ValidateKMFRSI();
            ValidateMNP();
            ValidateRetryTimer();
            ValidateKMFIPAddr();
            ValidateKMFUDPPort();
            // The notification is raised under the InComplete property name.
            NotifyOfPropertyChange(() => InComplete);
        }

        #endregion

        #region properties

        /// <summary>
        /// Method to get Name.
        /// </summary>
        public string Name
        {
            get { return CurrentKeystoreModel.Name; }
            set
            {
                CurrentKeystoreModel.Name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Method to get Index.
        /// </summary>
        public int Index
        {
            get { return CurrentKeystoreModel.Index; }
            set
            {
                // Changing the index also changes Order and can change IsActionAllowed, so both
                // are notified; reading IsActionAllowed also revalidates.
                CurrentKeystoreModel.Index = value;
                RaisePropertyChanged("Index");
                RaisePropertyChanged("Order");
                NotifyOfPropertyChange(() => IsActionAllowed);
                ValidateErrors();
            }
        }

        /// <summary>
        /// Method to get Order.
        /// </summary>
        public int Order
        {
            // One-based position for display, e.g. Index 0 shows as Order 1.
            get { return CurrentKeystoreModel.Index + 1; }
        }

        /// <summary>
        /// Method to get the value of incomplete vale
        /// </summary>
        public Boolean InComplete
        {
            get
            {
                Boolean value;

                // True when at least one field error is recorded; a null or empty error collection
                // counts as complete.
                if ( (null != _errors) && (_errors.Count > 0) )
                {
                    value = true;
                }
                else
                {
                    value = false;
                }
                _inComplete = value;
                return value;
            }
        }

        /// <summary>
        /// Method to get OTAR enabled state.
        /// </summary>
        public Boolean IsOTAROptionsEnabled
        {
            get { return CurrentKeystoreModel.OtarEnabled; }
            set
            {
                // Toggling OTAR can change which model fields report errors, so every field is
                // revalidated rather than just one.
                CurrentKeystoreModel.OtarEnabled = value;
                RaisePropertyChanged("IsOTAROptionsEnabled");
                ValidateErrors();
            }
        }

        public string IndividualRSI
        {
            // Displays the model's integer as text.
            get { return Convert.ToString(CurrentKeystoreModel.IndividualRSI); }
            set
            {
                // Convert.ToInt32 turns null into 0 but throws FormatException on an empty or
                // non-numeric string, before the model is touched. The same holds for KMFRSI, MNP
                // and KMFUDPPort.
                CurrentKeystoreModel.IndividualRSI = Convert.ToInt32(value);
                ValidateIndividualRSI();
                RaisePropertyChanged("IndividualRSI");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string KMFRSI
        {
            get { return Convert.ToString(CurrentKeystoreModel.KMF_RSI); }
            set
            {
                // The UI name KMFRSI maps to the model property KMF_RSI; ValidateKMFRSI uses the
                // model name when it asks for errors.
                CurrentKeystoreModel.KMF_RSI = Convert.ToInt32(value);
                ValidateKMFRSI();
                RaisePropertyChanged("KMFRSI");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string MNP
        {
            get { return Convert.ToString(CurrentKeystoreModel.MessageNumberPeriod); }
            set
            {
                // Stored in the model as MessageNumberPeriod, which ValidateMNP checks under that
                // model name.
                CurrentKeystoreModel.MessageNumberPeriod = Convert.ToInt32(value);
                ValidateMNP();
                RaisePropertyChanged("MNP");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string RetryTimer
        {
            get { return Convert.ToString(CurrentKeystoreModel.RetryTimer); }
            set
            {
                // An emptied text box is stored as 0 instead of throwing. The four KMF IP octet
                // setters do the same.
                if (string.IsNullOrEmpty(value)) { value = "0"; }
                CurrentKeystoreModel.RetryTimer = Convert.ToInt32(value);
                ValidateRetryTimer();
                RaisePropertyChanged("RetryTimer");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string KMFIPAddr0
        {
            get { return Convert.ToString(CurrentKeystoreModel.KMFIPAddress0); }
            set
            {
                if (string.IsNullOrEmpty(value)){ value = "0"; }
                // Each octet setter also notifies KMFIPAddress, so the combined address display
                // refreshes after a single octet changes.
                CurrentKeystoreModel.KMFIPAddress0 = Convert.ToInt32(value);
                ValidateKMFIPAddr();
                RaisePropertyChanged("KMFIPAddr0");
                NotifyOfPropertyChange(() => KMFIPAddress);
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string KMFIPAddr1
        {
            get { return Convert.ToString(CurrentKeystoreModel.KMFIPAddress1); }
            set
            {
                if (string.IsNullOrEmpty(value)){value = "0"; }
                CurrentKeystoreModel.KMFIPAddress1 = Convert.ToInt32(value);
                ValidateKMFIPAddr();
                RaisePropertyChanged("KMFIPAddr1");
                NotifyOfPropertyChange(() => KMFIPAddress);
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string KMFIPAddr2
        {
            get { return Convert.ToString(CurrentKeystoreModel.KMFIPAddress2); }
            set
            {
                if (string.IsNullOrEmpty(value)){ value = "0"; }
                CurrentKeystoreModel.KMFIPAddress2 = Convert.ToInt32(value);
                ValidateKMFIPAddr();
                RaisePropertyChanged("KMFIPAddr2");
                NotifyOfPropertyChange(() => KMFIPAddress);
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string KMFIPAddr3
        {
            get { return Convert.ToString(CurrentKeystoreModel.KMFIPAddress3); }
            set
            {
                if (string.IsNullOrEmpty(value)){value = "0"; }
                CurrentKeystoreModel.KMFIPAddress3 = Convert.ToInt32(value);
                ValidateKMFIPAddr();
                RaisePropertyChanged("KMFIPAddr3");
                NotifyOfPropertyChange(() => KMFIPAddress);
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string KMFIPAddress
        {
            // The dotted address comes from the model, which builds it from the four octet values.
            get { return CurrentKeystoreModel.KMFIPAddress; }
            set
            {
                // Revalidates the whole address and refreshes all four octet properties and
                // InComplete.
                ValidateKMFIPAddr();
                RaisePropertyChanged("KMFIPAddress");
                NotifyOfPropertyChange(() => KMFIPAddr0);
                NotifyOfPropertyChange(() => KMFIPAddr1);
                NotifyOfPropertyChange(() => KMFIPAddr2);
                NotifyOfPropertyChange(() => KMFIPAddr3);
                NotifyOfPropertyChange("InComplete");
            }
        }

        public Boolean KMFIPAddrHasErrors
        {
            get
            {
                Boolean value = false;
                // Reports octet errors only for portable radio types with OTAR enabled; any other
                // combination returns false even if the model flags an octet.
                if (IsUnityPortableType && IsOTAROptionsEnabled)
                {
                    // True if any one of the four octets has a model error.
                    value = (CurrentKeystoreModel.HasPropertyError("KMFIPAddress0") != null) ||
                            (CurrentKeystoreModel.HasPropertyError("KMFIPAddress1") != null) ||
                            (CurrentKeystoreModel.HasPropertyError("KMFIPAddress2") != null) ||
                            (CurrentKeystoreModel.HasPropertyError("KMFIPAddress3") != null);
                }
                return value;
            }
        }

        public string KMFUDPPort
        {
            get { return Convert.ToString(CurrentKeystoreModel.KMFUDPPort); }
            set
            {
                CurrentKeystoreModel.KMFUDPPort = Convert.ToInt32(value);
                ValidateKMFUDPPort();
                RaisePropertyChanged("KMFUDPPort");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public Boolean IsUnityPortableType
        {
            get
            {
                // True when the active band split's radio ID is in a fixed set of IDs, or when
                // CommonFunctionalities.IsXLType accepts it.
                return  (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XG100P_Radio) ||
                        (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG75P) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL185P_Radio) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XL165P) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XL220P) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL200_Radio) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XL170P) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG50P) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG25P) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG75) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG50P_XPR) ||
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG75_XPR);
            }
        }

        public Boolean IsActionAllowed
        {
            get
            {
                Boolean returnType = false;
                // Radio types accepted by IsXLType allow the action on every entry. Other types
                // allow it only on the entry at Index 0; for example, a non-XL entry at Index 2
                // gets false.
                if ((CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    returnType = true;
                }
                else if (CurrentKeystoreModel.Index == 0)
                {
                    returnType = true;
                }
                // Each read of this property re-runs all validators and raises InComplete, so
                // binding to it also refreshes error state.
                ValidateErrors();
                return returnType;
            }
        }

        /// <summary>
        /// Method to get IsKmfRadioIpUnique
        /// </summary>
        public Boolean IsKmfRadioIpUnique
        {
            get { return _isKmfRadioIpUnique; }
            set
            { 
                _isKmfRadioIpUnique = value;
                NotifyOfPropertyChange(() => IsKmfRadioIpUnique);
            }
        }

        /// <summary>
        /// Method to set value of IsKmfRadioIpUnique from Button control
        /// </summary>
        /// <param name="value"></param>
        public void SetKmfIpUnique(Boolean value)
        {
            // Routes through the property so the change notification is raised.
            IsKmfRadioIpUnique = value;
        }
        /// <summary>
        /// Method to check whether KMF IP Address and Radio IP Address are unique.
        /// </summary>
        public void RadioKmfIpUnique(Boolean isIpInvalid)
        {
            try
            {
                // Getting instance of DataOptionsViewModel Class
                DataOptionsViewModel dataOptions = PersonalityDistributor._currentPersViewModel.dataOpts;

                // With OTAR off, no comparison is made; the data options flag is only cleared if
                // this entry had set it.
                if (IsOTAROptionsEnabled)
                {
                    // When the caller reports the IP as invalid, a flag set earlier is withdrawn
                    // from both this entry and the data options.
                    if (!isIpInvalid)
                    {
                        // var to get the radio IP0
                        string radioIP0 = dataOptions.RadioIPAdd0;
                        // var to get the radio IP1
                        string radioIP1 = dataOptions.RadioIPAdd1;
                        // var to get the radio IP2
                        string radioIP2 = dataOptions.RadioIPAdd2;
                        // var to get the radio IP3
                        string radioIP3 = dataOptions.RadioIPAdd3;
                        // var to get the radio IP Address
                        string radioIPAddress = radioIP0 + "." + radioIP1 + "." + radioIP2 + "." + radioIP3;
                        // var to get the KMF IP Address
                        string kmfIPAddress = this.CurrentKeystoreModel.KMFIPAddress;

                        if (!radioIPAddress.Contains("0.0.0.0") && !kmfIPAddress.Contains("0.0.0.0"))
                        {
                            // The flag becomes true exactly when the two addresses are equal, e.g.
                            // radio and KMF both 10.1.2.3. The same result is then pushed to the
                            // data options.
                            IsKmfRadioIpUnique = kmfIPAddress.Equals(radioIPAddress);
                            if (_isKmfRadioIpUnique)
                            {
                                dataOptions.SetRadioIpUnique(true);
                            }
                            else
                            {
                                dataOptions.SetRadioIpUnique(false);
                            }
                        }
                    }
                    else
                    {
                        if (_isKmfRadioIpUnique)
                        {
                            dataOptions.SetRadioIpUnique(false);
                            IsKmfRadioIpUnique = false;
                        }
                    }
                }
                else
                {
                    if (_isKmfRadioIpUnique)
                    {
                        dataOptions.SetRadioIpUnique(false);
                    }
                }                                                
            }
            catch (Exception ex)
            {
                // Logs the failure to the text-box screen channel, then rethrows it unchanged to
                // the caller.
                Logger.Error(Logger.ScreenType.TEXTBOX, "P25KeystoreViewModel", "RadioKmflpUnique()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public Boolean AudibleConfirmation
        {
            get { return CurrentKeystoreModel.AudibleConfirmation; }
            set
            {
                CurrentKeystoreModel.AudibleConfirmation = value;
                RaisePropertyChanged("AudibleConfirmation");
            }
        }

        /// <summary>
        /// Method to get IsDaytonaType from CurrentPersonalityModel.
        /// </summary>
        public Boolean IsDaytonaType
        {
            // Returns the same IsXLType test that IsActionAllowed uses.
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// ShowDaytonaToolTip
        /// </summary>
        public string ShowDaytonaToolTip
        {
            // Joins two translated strings with a newline for a two-line tooltip.
            get { return Translator.Translate.Translate("Enfor").ToString() + "\n" + Translator.Translate.Translate("ID_XL_Radio").ToString(); }
        }

        public KeystoreEntryModel CurrentKeystoreModel
        {
            get { return _currentKeystoreModel; }
        }

        /// <summary>
        /// Each validator follows the same pattern: clear the error under the UI field name, then
        /// set it again only if the model reports an error for the matching property.
        /// </summary>
        private void ValidateIndividualRSI()
        {
            RemoveFieldDataError("IndividualRSI");
            if (CurrentKeystoreModel.HasPropertyError("IndividualRSI") != null)
            {
                SetFieldDataError("IndividualRSI", "Invalid Value");
            }
        }

        private void ValidateKMFRSI()
        {
            RemoveFieldDataError("KMFRSI");
            if (CurrentKeystoreModel.HasPropertyError("KMF_RSI") != null)
            {
                SetFieldDataError("KMFRSI", "Invalid Value");
            }
        }

        private void ValidateMNP()
        {
            RemoveFieldDataError("MNP");
            if (CurrentKeystoreModel.HasPropertyError("MessageNumberPeriod") != null)
            {
                SetFieldDataError("MNP", "Invalid Value");
            }
        }

        private void ValidateRetryTimer()
        {
            RemoveFieldDataError("RetryTimer");
            if (CurrentKeystoreModel.HasPropertyError("RetryTimer") != null)
            {
                SetFieldDataError("RetryTimer", "Invalid Value");
            }
        }

        /// <summary>
        /// All five address-related field errors are cleared together, because the four octets and
        /// the whole address are checked together below.
        /// </summary>
        private void ValidateKMFIPAddr()
        {
            RemoveFieldDataError("KMFIPAddress");
            RemoveFieldDataError("KMFIPAddr0");
            RemoveFieldDataError("KMFIPAddr1");
            RemoveFieldDataError("KMFIPAddr2");
            RemoveFieldDataError("KMFIPAddr3");

            if (CurrentKeystoreModel.HasPropertyError("KMFIPAddress0") != null)
            {
                SetFieldDataError("KMFIPAddr0", "Invalid Value");
            }
            if (CurrentKeystoreModel.HasPropertyError("KMFIPAddress1") != null)
            {
                SetFieldDataError("KMFIPAddr1", "Invalid Value");
            }
            if (CurrentKeystoreModel.HasPropertyError("KMFIPAddress2") != null)
            {
                SetFieldDataError("KMFIPAddr2", "Invalid Value");
            }
            if (CurrentKeystoreModel.HasPropertyError("KMFIPAddress3") != null)
            {
                SetFieldDataError("KMFIPAddr3", "Invalid Value");
            }
            // The combined address is checked separately from its octets, so it can be flagged
            // even when no single octet is.
            if (CurrentKeystoreModel.HasPropertyError("KMFIPAddress") != null)
            {
                SetFieldDataError("KMFIPAddress", "Invalid value");
            }
        }

        private void ValidateKMFUDPPort()
        {
            RemoveFieldDataError("KMFUDPPort");
            if (CurrentKeystoreModel.HasPropertyError("KMFUDPPort") != null)
            {
                SetFieldDataError("KMFUDPPort", "Invalid Value");
            }
        }

        /// <summary>
        /// Does any additional error mapping necessary to fields in UI
        /// to the data element error model.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // After the base mapping, each octet field gets a list with the name KMFIPAddress and
            // the octet's own name. Octet 2, for example, lists KMFIPAddress and KMFIPAddr2.
            base.UpdateDataErrorDictionary();
            this._dataErrors["KMFIPAddr0"] = new List<string>();
            this._dataErrors["KMFIPAddr0"].Add("KMFIPAddress");
            this._dataErrors["KMFIPAddr0"].Add("KMFIPAddr0");
            this._dataErrors["KMFIPAddr1"] = new List<string>();
            this._dataErrors["KMFIPAddr1"].Add("KMFIPAddress");
            this._dataErrors["KMFIPAddr1"].Add("KMFIPAddr1");
            this._dataErrors["KMFIPAddr2"] = new List<string>();
            this._dataErrors["KMFIPAddr2"].Add("KMFIPAddress");
            this._dataErrors["KMFIPAddr2"].Add("KMFIPAddr2");
            this._dataErrors["KMFIPAddr3"] = new List<string>();
            this._dataErrors["KMFIPAddr3"].Add("KMFIPAddress");
            this._dataErrors["KMFIPAddr3"].Add("KMFIPAddr3");

        }
        #endregion

        #region Dispose Methods

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the finalizer path only the base runs, and ReleaseResources is not called.
            if (!disposing)
            {
                base.Dispose(false);
            }
            else
            {
                try
                {
                    // The finally block makes sure the base Dispose runs even if ReleaseResources
                    // throws.
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion
    }
}
