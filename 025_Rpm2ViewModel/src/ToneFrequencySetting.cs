/*
 * Wraps one ToneFrequencySettingModel entry of a tone encode sequence for editing. Its properties
 * read and write the model and raise change notifications, and the ToneFrequency setter also fires
 * one of two events depending on the value entered. The parameterless constructor finds the
 * ToneEncodeModel option and adds a new entry to its selected sequence's frequency list; the other
 * constructor wraps an existing model. SetToneNumberAndToneFrequency fills in defaults by encode
 * type and tone number, and FreqValid checks the range. InComplete reports whether validation
 * errors exist and publishes this instance on the event aggregator when that state changes.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using Caliburn.Micro;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    #region ToneFrequencySetting
    /// <summary>
    /// class ToneFrequencySetting
    /// </summary>
    public class ToneFrequencySetting : ErrorModelBase
    {

        #region private members
        /// <summary>
        /// Holds the value InComplete last returned, so the getter can tell when the error state
        /// has changed.
        /// </summary>
        private bool _inComplete;
        #endregion

        #region  properties
        /// <summary>
        /// Stays null when the parameterless constructor finds no ToneEncodeModel; every property
        /// getter then dereferences null.
        /// </summary>
        private ToneFrequencySettingModel _currentToneFrequencySettingModel;
        //Added for ToneLength validation
        public bool _validationflag = false;
        #endregion properties

        #region delegate

        /// <summary>
        /// Subscribers receive the sender, so one handler can tell which entry changed.
        /// </summary>
        public delegate void OnToneFrequencChangeDelegate(ToneFrequencySetting sender);
        public delegate void OnToneFrequencChangeRefreshDelegate();

        #endregion

        #region event

        /// <summary>
        /// Raised when a new frequency falls in the range from 1050 up to, but not including, 1051.
        /// </summary>
        public event OnToneFrequencChangeDelegate OnToneFrequenceChangeEvent;
        /// <summary>
        /// Raised for every other new frequency, including an empty one.
        /// </summary>
        public event OnToneFrequencChangeRefreshDelegate OnToneFrequenceChangeRefreshEvent;
        
        #endregion


        #region Constructor

        /// <summary>
        ///  Initializes a new instance of the ToneFrequencySetting class.
        /// </summary>
        public ToneFrequencySetting()
        {
            try
            {
                ToneEncodeModel toneEncode = this.CurrentPersonalityModel.GetOption<ToneEncodeModel>(ViewModelEnum.ToneEncodeIDs);
                // Returns early, leaving both the model and CurrentElement unset.
                if (toneEncode == null)
                {
                    return;
                }
                // Adds the entry to the selected sequence's ToneFrequencyList; the as cast yields
                // null on a type mismatch, and the next member access would then throw into the
                // catch.
                ToneFrequencySettingModel toneFrequencySetting = this.CurrentPersonalityModel.AddCollections<ToneFrequencySettingModel>(toneEncode, toneEncode.SelectedToneSequence.ToneEncodeType.ToneFrequencyList) as ToneFrequencySettingModel;
                _currentToneFrequencySettingModel = toneFrequencySetting;
                toneFrequencySetting.CurrentPersonalityModel = null;
                this.CurrentElement = _currentToneFrequencySettingModel;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Initializes a new instance of the ToneFrequencySetting class.
        /// </summary>
        /// <param name="toneFrequencysettings"></param>
        public ToneFrequencySetting(ToneFrequencySettingModel toneFrequencysettings)
            : base(toneFrequencysettings)
        {
            try
            {

                // The model is already handed to the base constructor; this field keeps the typed
                // reference the properties use.
                _currentToneFrequencySettingModel = toneFrequencysettings;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion Constructor
        #region functions
        /// <summary>
        /// </summary>
        /// <returns></returns>
        public Boolean FreqValid()
        {
            double freqValue = Convert.ToDouble(this.ToneFrequency, System.Globalization.CultureInfo.InvariantCulture);

            if (this.SelectedEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.Selective))
            {
                // For Selective encoding, values 0 to 9 or exactly 1050 pass, so "5" is valid and
                // "10" is not.
                return (((freqValue >= 0 && freqValue <= 9) || freqValue == 1050)
                                    || false);
            }
            else
            {
                // Other types need a value strictly between 288 and 2469, so "288" fails and "289"
                // passes.
                return ((freqValue > 288 && freqValue < 2469) || false);
            }
        }

        /// <summary>
        /// This function is to set the tone number and tone frequency variables
        /// </summary>
        /// <param name="toneNumber"></param>
        public void SetToneNumberAndToneFrequency(String toneNumber)
        {
            // ToneNumber is written first because the branches below read it back, and the
            // frequency is set to the default before the type-specific override.
            this.ToneNumber = toneNumber;
            this.ToneFrequency = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DefaultFrequency); ;
            if (this.SelectedEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.Selective))
            {
                if (this.ToneNumber == "1")
                    this.ToneLength = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.SelectiveDefaultFirstTone);
                else
                    this.ToneLength = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.SelectiveDefaultSubsequentTone);
                if (this.ToneNumber == "5")
                {
                    // Because this goes through the ToneFrequency setter, "1.00" is below 1050 and
                    // raises the refresh event.
                    ToneFrequency = "1.00"; //Default value for FreQ. on UI is 1050
                }
            } //end if
            else
                this.ToneLength = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DefaultToneLength);
            // Only DTMF gets the DTMF inter-digit delay; every other encode type gets the tone
            // delay.
            if (this.SelectedEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.DTMF))
                this.InterDigitDelay = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DefaultDtmfInterDigitDelay);
            else
                this.InterDigitDelay = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DefaultToneInterDigitDelay);
        }
        #endregion

        #region Destructor
        private void ReleaseResources()
        {
            if (_currentToneFrequencySettingModel != null)
            {
                // The resets go through the property setters, so change notifications and
                // frequency events still fire during disposal.
                this.ToneFrequency = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DefaultFrequency);
                this.ToneLength = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DefaultToneLength);
                this.InterDigitDelay = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DefaultDtmfInterDigitDelay);
            }
            // Unsubscribes even when no model was ever assigned.
            this._eventAggregator.Unsubscribe(this);
        }
        #endregion


        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        ///This will return the CurrentDataElement for ToneFrequencySetting section
        /// </summary>
        public ToneFrequencySettingModel CurrentToneFrequencySettingModel
        {
            get { return _currentToneFrequencySettingModel; }
        }

        /// <summary>
        /// Gets or sets the SelectedEncodeType property
        /// </summary>
        public String SelectedEncodeType
        {
            get { return CurrentToneFrequencySettingModel.SelectedEncodeType; }
            set
            {
                this.CurrentToneFrequencySettingModel.SelectedEncodeType = value;
                this.RaisePropertyChanged("SelectedEncodeType");
            }
        }

        /// <summary>
        /// Gets or sets the ToneNumber property
        /// </summary>
        public String ToneNumber
        {
            get { return this.CurrentToneFrequencySettingModel.ToneNumber; }
            set
            {
                // Writes and notifies only on an actual change; the notification name comes from
                // the enum member's ToString.
                if (this.CurrentToneFrequencySettingModel.ToneNumber != value)
                {
                    this.CurrentToneFrequencySettingModel.ToneNumber = value;
                    this.NotifyOfPropertyChange(ToneEncodeOption.FrequencyFields.ToneNumber.ToString());
                }
            }
        }

        /// <summary>
        /// Gets or sets the ToneFrequency property
        /// </summary>
        public String ToneFrequency
        {
            get
            {
                return this.CurrentToneFrequencySettingModel.ToneFrequency;
            }
            set
            {
                // These bounds define the change-event window: at least 1050 and below 1051.
                int minsel = 1050, maxsel = 1051;

                if (this.CurrentToneFrequencySettingModel.ToneFrequency != value)
                {
                    // The stored text is the converted form with two decimals, while the
                    // comparison above uses the raw input, so re-entering the same value can still
                    // count as a change.
                    this.CurrentToneFrequencySettingModel.ToneFrequency = bRule.ConvertToDoubleWithDot(value, 2);


                    if (!String.IsNullOrEmpty(value))
                    {
                        decimal minvalue = minsel;
                        decimal maxvalue;
                        // The input is converted to the local culture before decimal parsing. For
                        // example, 1050.5 raises the change event, while 1051 or 900 raises the
                        // refresh event.
                        if (Convert.ToDecimal(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(value).ToString()) >= minvalue)
                        {
                            maxvalue = maxsel;
                            if (Convert.ToDecimal(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(value).ToString()) < maxvalue)
                            {
                                if (this.OnToneFrequenceChangeEvent != null)
                                    this.OnToneFrequenceChangeEvent(this);
                            }
                            else if (this.OnToneFrequenceChangeRefreshEvent != null)
                                this.OnToneFrequenceChangeRefreshEvent();
                        }
                        else if (this.OnToneFrequenceChangeRefreshEvent != null)
                            this.OnToneFrequenceChangeRefreshEvent();
                    }
                    else if (this.OnToneFrequenceChangeRefreshEvent != null)
                        this.OnToneFrequenceChangeRefreshEvent();

                    // Notifying InComplete makes the view re-read it, which may publish this
                    // instance to the aggregator.
                    this.NotifyOfPropertyChange("ToneFrequency");
                    this.NotifyOfPropertyChange("InComplete");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ToneLength property
        /// </summary>
        public String ToneLength
        {
            get { return this.CurrentToneFrequencySettingModel.ToneLength; }
            set
            {
                // Stored as given with no normalisation, unlike ToneFrequency.
                if (this.CurrentToneFrequencySettingModel.ToneLength != value)
                {
                    this.CurrentToneFrequencySettingModel.ToneLength = value;
                    this.NotifyOfPropertyChange("ToneLength");
                    this.NotifyOfPropertyChange("InComplete");
                }
            }
        }

        /// <summary>
        /// Gets or sets the InterDigitDelay property
        /// </summary>
        public String InterDigitDelay
        {
            get { return this.CurrentToneFrequencySettingModel.InterDigitDelay; }
            set
            {
                if (this.CurrentToneFrequencySettingModel.InterDigitDelay != value)
                {
                    this.CurrentToneFrequencySettingModel.InterDigitDelay = value;
                    this.NotifyOfPropertyChange("InterDigitDelay");
                    this.NotifyOfPropertyChange("InComplete");
                }
            }
        }

        //RPM - CID -22829 - ToneLengthP screen: disallow "Save" if border around complete page exists - Begin
        /// <summary>
        ///This will check whether the ToneLength/ToneFrequency/InterDigitDelay value exist and return the Complete property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                bool inComplete = false;
                // The entry counts as incomplete whenever the error collection holds any entry.
                if (null != this._errors && this._errors.Count > 0)
                    inComplete = true;
                else
                    inComplete = false;

                // Publishes only when the state differs from the last read; since _inComplete
                // starts false, the first read with errors publishes.
                if (inComplete != _inComplete)
                    this._eventAggregator.Publish(this);

                if (null != this._errors && this._errors.Count > 0)
                    inComplete = true;
                else
                    inComplete = false;

                // Saves the result so the next read compares against it.
                _inComplete=inComplete;
                return inComplete;
            }
        }

        //RPM - CID -22829 - ToneLengthP screen: disallow "Save" if border around complete page exists - End

        /// <summary>
        /// Gets or sets the SelectedToneSequence property
        /// </summary>
        public String SelectedToneSequence
        {
            get { return this.CurrentToneFrequencySettingModel.SelectedToneSequence; }
            // Writes without raising a notification.
            set { this.CurrentToneFrequencySettingModel.SelectedToneSequence = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // On the disposing path, base disposal runs in finally even if resetting the defaults
            // throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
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

    } // end of ToneFrequencySetting
    #endregion
}
