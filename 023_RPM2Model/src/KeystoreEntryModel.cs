/*
 * Stores one keystore's over-the-air rekeying settings as a child data element and range-checks
 * them. The settings are an enable flag, an audible-confirmation flag, a message number period, a
 * retry timer, four address octets, a UDP port and two RSI values. Each validated setter stores
 * its value and then calls its own Validate method. That method clears the field's old error and
 * sets a new one only when CurrentPersonalityModel is set, OtarEnabled is true, and either
 * CommonFunctionalities.IsXLType accepts the active radio ID or Index is 0. ValidateErrors runs
 * all six checks; SetDefaultValues, the copy constructor and the OtarEnabled setter call it.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    public class KeystoreEntryModel : ChildDataElementModel {
	    private int _index;
        private bool _otarEnabled;
        private bool _audibleConfirmation;
        private int _messageNumberPeriod;
        private int _retryTimer;
        /// <summary>
        /// The address is kept as four separate integer octets; KMFIPAddress joins them with dots,
        /// and each octet is range-checked on its own.
        /// </summary>
        private int _kmfIPAddress0;
        private int _kmfIPAddress1;
        private int _kmfIPAddress2;
        private int _kmfIPAddress3;
        private int _kmfUDPPort;
        private int _kmfRSI;
        private int _individualRSI;

	    /// <summary>
	    /// Starts with the defaults: name "Keystore 1", index 0, OTAR disabled.
	    /// </summary>
	    public KeystoreEntryModel() {		
		    SetDefaultValues();
		}

        public KeystoreEntryModel(string name)
		{
			// Defaults come first, so the name given here replaces "Keystore 1". Writing it
			// through base.Name skips the trimming and uniqueness checks in this class's Name
			// property.
			SetDefaultValues();
			base.Name = name;
        }

        public KeystoreEntryModel(string name, int index) {

            SetDefaultValues();
			base.Name = name;
            // Index is assigned after SetDefaultValues, so the ValidateErrors call made inside it
            // ran with Index 0.
            this.Index = index;
		}

        /// <summary>
        /// Copies every setting from copy except the name and index, which come from the
        /// parameters. Fields are written directly, so the per-setter checks do not run; one
        /// ValidateErrors call at the end checks them all against the new Index. A null copy throws
        /// at the first field read.
        /// </summary>
        public KeystoreEntryModel(string name, int index, KeystoreEntryModel copy) {

            ElementName = "P25 OTAR Options";       
            base.Name = name;
            this.Index = index;
            _otarEnabled = copy.OtarEnabled;
            _audibleConfirmation = copy.AudibleConfirmation;
            _messageNumberPeriod = copy.MessageNumberPeriod;
            _retryTimer = copy.RetryTimer;
            _kmfIPAddress0 = copy.KMFIPAddress0;
            _kmfIPAddress1 = copy.KMFIPAddress1;
            _kmfIPAddress2 = copy.KMFIPAddress2;
            _kmfIPAddress3 = copy.KMFIPAddress3;
            _kmfUDPPort = copy.KMFUDPPort;
            _kmfRSI = copy.KMF_RSI;
            _individualRSI = copy.IndividualRSI;
			ValidateErrors();
        }

        /// <summary>
        /// Index 0 is always subject to the range checks, whatever the radio type. Other indexes
        /// are checked only when the radio ID passes IsXLType.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                RaiseElementChanged();
                
            }
        }

        /// <summary>
        /// With a parent, a non-empty value is trimmed and stored only if the parent's IsUniqueName
        /// accepts it; otherwise the assignment is ignored and the old name stays. Without a
        /// parent, any non-empty value is trimmed and stored. Example: "  Keystore 2 " becomes
        /// "Keystore 2". A whitespace-only string passes the emptiness test and trims to "".
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "Name", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("Name", Order = 1)]
        public new string Name
        {
            get { return base.Name; }
            set
            {
                if (ParentModel != null)
                {
                    P25OTAROptionsModel parentKSModel = ParentModel as P25OTAROptionsModel;
                    if (!string.IsNullOrEmpty(value) && parentKSModel.IsUniqueName(value.Trim()))
                    {
                        base.Name = value.Trim();
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(value))
						base.Name = value.Trim();
                }
            }
        }

        [DefaultValue(false)]
        [Field(FieldName = "OtarEnabled", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("OTAR Enabled", Order = 2)]
        public bool OtarEnabled
        {
            get { return _otarEnabled; }
            set
            {
                // Every range check depends on this flag, so all fields are rechecked. Turning it
                // off clears every existing error when a personality is present.
                _otarEnabled = value;
                ValidateErrors();
            }
        }

        [DefaultValue(false)]
        [Field(FieldName = "AudibleConfirmation", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("Audible Confirmation", Order = 3)]
        public bool AudibleConfirmation
        {
            get { return _audibleConfirmation; }
            set
            {
                // The only setting with no validation.
                _audibleConfirmation = value;
                
            }
        }

        /// <summary>
        /// Valid range is 1 to 65535 when the checks apply; the default 65535 is the top of that
        /// range.
        /// </summary>
        [DefaultValue("65535")]
        [Field(FieldName = "MessageNumberPeriod", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("Message Number Period", Order = 4)]
        public int MessageNumberPeriod
        {
            get { return _messageNumberPeriod; }
            set
            {
                _messageNumberPeriod = value;
				ValidateMNP();                
            }
        }

        /// <summary>
        /// Valid range is 0 to 255; the default is 1.
        /// </summary>
        [DefaultValue("1")]
        [Field(FieldName = "RetryTimer", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("Retry Timer", Order = 5)]
        public int RetryTimer
        {
            get { return _retryTimer; }
            set
            {
                _retryTimer = value;
                ValidateRetryTimer();
            }
        }

        [DefaultValue("0")]
        [Field(FieldName = "KMFIPAddress0", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("KMF IP Address 1", Order = 6)]
        public int KMFIPAddress0
        {
            get { return _kmfIPAddress0; }
            set
            {
                // Changing any one octet rechecks all four and the combined address error.
                _kmfIPAddress0 = value;
                ValidateIPAddress();
            }
        }

        [DefaultValue("0")]
        [Field(FieldName = "KMFIPAddress1", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("KMF IP Address 2", Order = 7)]
        public int KMFIPAddress1
        {
            get { return _kmfIPAddress1; }
            set
            {
                _kmfIPAddress1 = value;
                ValidateIPAddress();
            }
        }

        [DefaultValue("0")]
        [Field(FieldName = "KMFIPAddress2", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("KMF IP Address 3", Order = 8)]
        public int KMFIPAddress2
        {
            get { return _kmfIPAddress2; }
            set
            {
                _kmfIPAddress2 = value;
                ValidateIPAddress();
            }
        }

        [DefaultValue("0")]
        [Field(FieldName = "KMFIPAddress3", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("KMF IP Address 4", Order = 9)]
        public int KMFIPAddress3
        {
            get {
                return _kmfIPAddress3; }
            set
            {
                _kmfIPAddress3 = value;
                ValidateIPAddress();
            }
        }
        
        [DefaultValue("0")]
        [Field(FieldName = "KMFIPAddress", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        public string KMFIPAddress
        {
            get { 
                return KMFIPAddress0.ToString() + "." + 
                       KMFIPAddress1.ToString() + "." + 
                       KMFIPAddress2.ToString() + "." + 
                       KMFIPAddress3.ToString();
            }
            set { }
        }

        /// <summary>
        /// Valid range is 1 to 65535 when the checks apply. It shares the "MNPKMFUDPPortRange"
        /// message with MessageNumberPeriod.
        /// </summary>
        [DefaultValue("64414")]
        [Field(FieldName = "KMFUDPPort", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("KMF UDP Port", Order = 10)]
        public int KMFUDPPort
        {
            get { return _kmfUDPPort; }
            set
            {
                _kmfUDPPort = value;
                ValidateKMFUDPPort();
            }
        }

        /// <summary>
        /// Valid range is 1 to 9999999; the default 9999999 is the upper bound.
        /// </summary>
        [DefaultValue("9999999")]
        [Field(FieldName = "KMF_RSI", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("KMF RSI", Order = 11)]
        public int KMF_RSI
        {
            get { return _kmfRSI; }
            set
            {
                _kmfRSI = value;
                ValidateKMFRSI();
            }
        }

        /// <summary>
        /// Valid range is 1 to 9999999, the same RSIRange rule as KMF_RSI.
        /// </summary>
        [DefaultValue("1")]
        [Field(FieldName = "IndividualRSI", SupportedRadios = ConstantValues.RADIOALLSUPPORTED)]
        [CompareProperty("Individual RSI", Order = 12)]
        public int IndividualRSI
        {
            get { return _individualRSI; }
            set
            {
                _individualRSI = value;
                ValidateIndividualRSI();
            }
        }
        
        /// <summary>
        /// Writes fields directly and sets the name through base.Name, so no setter validation or
        /// name uniqueness check runs. Because OtarEnabled ends up false, the closing
        /// ValidateErrors only clears errors.
        /// </summary>
        public override void SetDefaultValues() {
            ElementName = "P25 OTAR Options";
            _index = 0;
            base.Name = "Keystore 1";
            _otarEnabled = false;
            _audibleConfirmation = false;
            _messageNumberPeriod = 65535;
            _retryTimer = 1;
            _kmfIPAddress0 = 0;
            _kmfIPAddress1 = 0;
            _kmfIPAddress2 = 0;
            _kmfIPAddress3 = 0;
            _kmfUDPPort = 64414;
            _kmfRSI = 9999999;
            _individualRSI = 1;
			ValidateErrors();
        }

		public override string GetParentName() {
		    // Requires ParentModel to be assigned; a null parent throws here.
		    return (ParentModel.ElementName);
		}


		/// <summary>
		/// The six checks are independent, and each one clears only its own error keys, so their
		/// order does not change the result.
		/// </summary>
		public void ValidateErrors()
		{
			ValidateIndividualRSI();
			ValidateKMFRSI();
			ValidateMNP();
			ValidateRetryTimer();
			ValidateIPAddress();
			ValidateKMFUDPPort();
		}

		public void ValidateIndividualRSI()
		{
			// With no CurrentPersonalityModel, nothing happens, and errors set earlier are not
			// cleared. Example: with OTAR enabled, Index 2 and a radio ID that fails IsXLType, a
			// value of 0 raises no error; with Index 0 the same value raises RSIRange.
			if (CurrentPersonalityModel != null)
			{
				RemoveError("IndividualRSI");
				if (OtarEnabled)
				{
					// Reads through PersonalitySynopsisModel and ActiveRadioTypeBandSplit, so both
					// must be non-null whenever OtarEnabled is true.
					if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || (Index == 0))
					{
						if (IndividualRSI < 1 || IndividualRSI > 9999999)
						{
							SetDataError("IndividualRSI", string.Format(Translate.Translate("RSIRange").ToString()), "IndividualRSI");
						}
					}
				}
			}
		}

		public void ValidateKMFRSI()
		{
			if (CurrentPersonalityModel != null)
			{
				RemoveError("KMF_RSI");
				if (OtarEnabled)
				{
					if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || (Index == 0))
					{
						if (KMF_RSI < 1 || KMF_RSI > 9999999)
						{
							SetDataError("KMF_RSI", string.Format(Translate.Translate("RSIRange").ToString()), "KMF_RSI");
						}
					}
				}
			}
		}

		public void ValidateMNP()
		{
			if (CurrentPersonalityModel != null)
			{
				RemoveError("MessageNumberPeriod");
				if (OtarEnabled)
				{
					if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || (Index == 0))
					{
						if (MessageNumberPeriod < 1 || MessageNumberPeriod > 65535)
						{
							SetDataError("MessageNumberPeriod", string.Format(Translate.Translate("MNPKMFUDPPortRange").ToString()), "MessageNumberPeriod");
						}
					}
				}
			}
		}

		public void ValidateRetryTimer()
		{
			if (CurrentPersonalityModel != null)
			{
				RemoveError("RetryTimer");
				if (OtarEnabled)
				{
					if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || (Index == 0))
					{
						// The retry timer accepts 0 to 255 and uses the same AddressValidRange
						// message as the address octets.
						if (RetryTimer < 0 || RetryTimer > 255)
						{
							SetDataError("RetryTimer", string.Format(Translate.Translate("AddressValidRange").ToString()), "RetryTimer");
						}
					}
				}
			}
		}

		public void ValidateIPAddress()
		{
			if (CurrentPersonalityModel != null)
			{
				// All five keys are cleared first, so fixing one bad octet removes its stale error
				// even while another octet stays invalid.
				RemoveError("KMFIPAddress");
				RemoveError("KMFIPAddress0");
				RemoveError("KMFIPAddress1");
				RemoveError("KMFIPAddress2");
				RemoveError("KMFIPAddress3");

				if (OtarEnabled)
				{
					if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || (Index == 0))
					{
						// Collects the result across all four octets, so one summary error on
						// KMFIPAddress is added after the per-octet errors. Example: octets 10,
						// 300, 0, 1 give an error on KMFIPAddress1 plus the summary error.
						bool hasInvalidOctet = false;
						if (KMFIPAddress0 < 0 || KMFIPAddress0 > 255)
						{
							hasInvalidOctet = true;
							SetDataError("KMFIPAddress0", string.Format(Translate.Translate("AddressValidRange").ToString()), "KMFIPAddress0");
						}
						if (KMFIPAddress1 < 0 || KMFIPAddress1 > 255)
						{
							hasInvalidOctet = true;
							SetDataError("KMFIPAddress1", string.Format(Translate.Translate("AddressValidRange").ToString()), "KMFIPAddress1");
						}
						if (KMFIPAddress2 < 0 || KMFIPAddress2 > 255)
						{
							hasInvalidOctet = true;
							SetDataError("KMFIPAddress2", string.Format(Translate.Translate("AddressValidRange").ToString()), "KMFIPAddress2");
						}
						if (KMFIPAddress3 < 0 || KMFIPAddress3 > 255)
						{
							hasInvalidOctet = true;
							SetDataError("KMFIPAddress3", string.Format(Translate.Translate("AddressValidRange").ToString()), "KMFIPAddress3");
						}
						if (hasInvalidOctet)
						{
							SetDataError("KMFIPAddress", string.Format(Translate.Translate("IPAddressValidRange").ToString()), "KMFIPAddress");
						}
					}
				}
			}
		}

		public void ValidateKMFUDPPort()
		{
			if (CurrentPersonalityModel != null)
			{
				RemoveError("KMFUDPPort");
				if (OtarEnabled)
				{
					if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || (Index == 0))
					{
						// Port 0 is rejected, because the lower bound is 1.
						if (KMFUDPPort < 1 || KMFUDPPort > 65535)
						{
							SetDataError("KMFUDPPort", string.Format(Translate.Translate("MNPKMFUDPPortRange").ToString()), "KMFUDPPort");
						}
					}
				}
			}
		}
	}
}
