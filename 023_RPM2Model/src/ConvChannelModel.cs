namespace RPM2_Model
{
	using Jalvelin.PersonalityComparer.ModelComparer;
	using RPM2_Utilities;
	using static RPM2_Utilities.Translator;
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Yaml.Serialization;

	/// <summary>
	/// Implemenation class of a Conventional Frequency.
	/// </summary>
	public class ConvChannelModel : SetChildItemBase, IChannelName
	{
		#region Fields

		/// <summary>
		/// Channel name as string.
		/// </summary>
		private string _longName;

		/// <summary>
		/// Receive Frequency as string.
		/// </summary>
		private string _rxFreq;

		/// <summary>
		/// Transmit Frequency as string.
		/// </summary>
		private string _txFreq;

		/// <summary>
		/// Transmit Channel gaurd' as string.
		/// </summary>
		private string _txCG;

		/// <summary>
		/// Receive Channel gaurd' as string.
		/// </summary>
		private string _rxCG;

		/// <summary>
		/// 	 Rx signalling options integer.
		/// </summary>
		private int _signalling;

		/// <summary>
		/// Transmit Address as string.
		/// </summary>
		private string _txAddress;

		/// <summary>
		/// Receive Address as string.
		/// </summary>
		private string _rxAddress;

		/// <summary>
		/// Selected Alter Tone Radio button value.
		/// </summary>
		private bool _alterTone;

		/// <summary>
		/// Selected CCT Radio button value.
		/// </summary>
		private bool _cCT;

		/// <summary>
		/// Selected Voice Mode value.
		/// </summary>
		private string _voiceMode;

		/// <summary>
		/// Selected Mandown Radio button value.
		/// </summary>
		private bool _enableMandown;

		/// <summary>
		/// Backlight option for the RPM.
		/// </summary>
		private bool _backLight;

		/// <summary>
		/// Allow talk around option for the RPM.
		/// </summary>
		private bool _allowTalkaround;

		/// <summary>
		/// Selected VCI type.
		/// </summary>
		private string _selectedIntelligentLighting;

		/// <summary>
		/// Convetional set model.
		/// </summary>
		private ConvSetModel conv;

		/// <summary>
		/// Selected external data.
		/// </summary>
		private bool _data;

		/// <summary>
		/// This defaults to true in SetDefaultValues.
		/// </summary>
		private bool _hazardmode;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ConvChannelModel"/> class.
		/// </summary>
		public ConvChannelModel()
		{
			// SetDefaultValues runs here while ParentModel is still unset, so conv stays null
			// until a setter or RunBusinessRule resolves it.
			ElementName = "Conventional Frequency";
			this.SetDefaultValues();
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Set Default values.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// These defaults match the DefaultValue attributes below. Keep both in step, since
			// comparison and serialization rely on them.
			_rxFreq = "000.00000";
			_txFreq = "000.00000";
			_rxAddress = "85";
			_txAddress = "85";
			_longName = "";
			_alterTone = true;
			_cCT = true;
			_voiceMode = "Analog";
			_enableMandown = true;
			_backLight = true;
			_allowTalkaround = true;
			_txCG = string.Empty;
			_rxCG = string.Empty;
			_hazardmode = true;

			// XL radios get "Default" lighting and every other radio gets "White". With no
			// personality or synopsis yet, the result is always "White".
			if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				_selectedIntelligentLighting = "Default";
			else
				_selectedIntelligentLighting = "White";

			// This is null during construction. Later code fills conv in lazily before validating.
			conv = ParentModel as ConvSetModel;
		}

		/// <summary>
		/// Gets or sets TxFrequency.
		/// </summary>
		[CompareProperty("Transmit Frequency (MHz)", 4)]
		[DefaultValue("000.00000")]
		[Field(FieldName = "Transmit Frequency")]
		public string TxFreq
		{
			get
			{
				return _txFreq;
			}

			set
			{
				_txFreq = value;
				// Resolve the owning set first, because frequency validation reads
				// conv.BusinessRule.
				if (conv == null && ParentModel != null)
				{
					conv = ParentModel as ConvSetModel;
				}

				// Passing true makes the Tx check end by reassigning RxFreq, so Rx errors that
				// depend on the pair are recomputed.
				ValidateTxFreq(true);
			}
		}

		/// <summary>
		/// Gets or sets Rx frequency.
		/// </summary>
		[CompareProperty("Receive Frequency (MHz)", 5)]
		[DefaultValue("000.00000")]
		[Field(FieldName = "Receive Frequency")]
		public string RxFreq
		{
			get
			{
				return _rxFreq;
			}

			set
			{
				_rxFreq = value;
				if (conv == null && ParentModel != null)
				{
					conv = ParentModel as ConvSetModel;
				}

				// Passing true lets a cleared 700/800 MHz conflict re-run the Tx check as well.
				ValidateRxFreq(true);
			}
		}

		/// <summary>
		/// Gets or sets a LongName.
		/// </summary>
		[CompareProperty("Channel Long Name", 3)]
		[DefaultValue("")]
		[Field(FieldName = "Channel Long Name", SupportedRadios = (ErrorHandlingForRadios.XlTypes | ErrorHandlingForRadios.Light | ErrorHandlingForRadios.Command))]
		public string LongName
		{
			get { return _longName; }
			// The setter validates immediately, and validation may rewrite the value to uppercase.
			set { _longName = value; ValidateLongName(); }
		}

		/// <summary>
		/// Gets or sets Tx address.
		/// </summary>
		[CompareProperty("Transmit Address", 7)]
		[DefaultValue("85")]
		[Field(FieldName = "Tx Address", SupportedRadios = (ErrorHandlingForRadios.XlTypes | ErrorHandlingForRadios.FourKMobile | ErrorHandlingForRadios.Light))]
		public string TxAddress
		{
			get { return _txAddress; }
			set { _txAddress = value; ValidateTxAddress(); }
		}

		/// <summary>
		/// Gets or sets Rx address.
		/// </summary>
		[CompareProperty("Receive Address", 8)]
		[DefaultValue("85")]
		[Field(FieldName = "Rx Address", SupportedRadios = (ErrorHandlingForRadios.XlTypes | ErrorHandlingForRadios.FourKMobile | ErrorHandlingForRadios.Light))]
		public string RxAddress
		{
			get { return _rxAddress; }
			set { _rxAddress = value; ValidateRxAddress(); }
		}

		/// <summary>
		/// The change property values on changing the selected radio to another radio.
		/// </summary>
		internal override void ChangePropertyValues()
		{
			base.ChangePropertyValues();

			// Lighting is remapped only on a channel page and only for sets whose Scope is false.
			// ParentModel must be a ConvSetModel here, or the cast throws.
			if (CurrentPersonalityModel.IsGlobalPage == false && ParentModel != null && !((ConvSetModel)ParentModel).Scope)
			{
				// XL mobiles do not take "Orange" and XL portables do not take "White". Either one
				// falls back to "Default".
				if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && SelectedIntelligentLighting == "Orange")
				{
					SelectedIntelligentLighting = "Default";
				}
				else if (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && SelectedIntelligentLighting == "White")
				{
					SelectedIntelligentLighting = "Default";
				}
			}
		}

		/// <summary>
		/// The change property values on changing the selected radio to another radio.
		/// </summary>
		public override void ActionOnRadioChange()
		{
			if (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
			{
				// Signalling 3 (Tone Encode) is reset to 0 (None) on XL portable and mobile
				// radios.
				if (_signalling == 3)
				{
					_signalling = 0;
				}
			}

			if (CurrentPersonalityModel.IsGlobalPage == false && ParentModel != null && !((ConvSetModel)ParentModel).Scope)
			{
				// Channel guards are revalidated because the allowed maximum depends on the radio
				// type.
				this.BusinessRuleForChannelGuard(ref _rxCG, false);
				this.BusinessRuleForChannelGuard(ref _txCG, true);
			}
		}

		/// <summary>
		/// Gets or sets TxChannelGuard.
		/// </summary>
		[CompareProperty("Transmit Channel Gaurd", 10)]
		[DefaultValue("")]
		[Field(FieldName = "Transmit Channel Guard")]
		public string TxCG
		{
			get
			{
				return _txCG;
			}

			set
			{
				_txCG = value;
				ValidateTxCG();
			}
		}

		/// <summary>
		/// Gets or sets RxChannelGuard.
		/// </summary>
		[CompareProperty("Receive Channel Gaurd", 11)]
		[DefaultValue("")]
		[Field(FieldName = "Receive Channel Guard")]
		public string RxCG
		{
			get
			{
				return _rxCG;
			}

			set
			{
				_rxCG = value;
				ValidateRxCG();
			}
		}

		/// <summary>
		/// Gets or sets Power.
		/// </summary>
		[CompareProperty("Power", 12)]
		[DefaultValue("")]
		public string Power { get; set; }

		/// <summary>
		/// Gets or sets BandWidth.
		/// </summary>
		[CompareProperty("BandWidth", 13)]
		[DefaultValue("")]
		public string BandWidth { get; set; }

		/// <summary>
		/// Gets or sets VoiceMode.
		/// </summary>
		[CompareProperty("Voice Mode", 15)]
		[DefaultValue("Analog")]
		public string VoiceMode
		{
			get
			{
				return _voiceMode;
			}

			set
			{
				_voiceMode = value;
				// Address checks apply only to non-analog modes, so a change of mode must re-run
				// both of them.
				this.ValidateTxAddress();
				this.ValidateRxAddress();
			}
		}

		/// <summary>
		/// Gets or sets SelectedIntelligentLighting.
		/// </summary>
		[CompareProperty("Visual Channel Identification", 14)]
		[DefaultValue("White")]
		public string SelectedIntelligentLighting
		{
			get { return _selectedIntelligentLighting; }
			set { _selectedIntelligentLighting = value; }
		}
		#endregion Properties

		#region Private Methods

		#region CTCSSDCS Features

		/// <summary>
		/// Gets/Sets Signalling .
		/// </summary>
		[DefaultValue(0)]
		public int Signalling
		{
			get
			{
				return _signalling;
			}

			set
			{
				_signalling = value;
			}
		}

		/// <summary>
		/// Gets or sets (Rx signalling options) - None.
		/// </summary>
		[CompareProperty("Signaling Options None", 16)]
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool None
		{
			get
			{
				// Signalling codes are 0 None, 1 G-STAR, 2 MDC and 3 Tone Encode. These read-only
				// flags are derived from that code and are not serialized.
				if (_signalling != 0)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Gets or sets (Rx signalling options) - Tone Encode.
		/// </summary>
		[CompareProperty("Signaling Options Tone Encode", 17)]
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool ToneEncode
		{
			get
			{
				if (_signalling != 3)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Gets or sets (Rx signalling options) - GStar.
		/// </summary>
		[CompareProperty("Signaling Options G-STAR", 18)]
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool GStar
		{
			get
			{
				if (_signalling != 1)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Gets or sets (Rx signalling options) - MDC.
		/// </summary>
		[CompareProperty("Signaling Options MDC", 19)]
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool MDC
		{
			get
			{
				if (_signalling != 2)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Gets or sets (Rx signalling options) - STE.
		/// </summary>
		[CompareProperty("G-Star STE", 19)]
		[DefaultValue(false)]
		public bool IsChkGStarSTE { get; set; }

		/// <summary>
		/// Gets or sets (Rx signalling options) - CG.
		/// </summary>
		[CompareProperty("G-Star CG", 20)]
		[DefaultValue(false)]
		public bool IsChkGStarCG { get; set; }

		/// <summary>
		/// Gets or sets (Rx signalling options) G-STAR CG and G-STAR STE.
		/// </summary>
		[CompareProperty("MDC STE", 21)]
		[DefaultValue(false)]
		public bool IsChkMDCSTE { get; set; }

		/// <summary>
		/// Gets or sets (Rx signalling options) Tone decode.
		/// </summary>
		[CompareProperty("T99 Decode", 22)]
		[DefaultValue(false)]
		public bool IsChkT99Decode { get; set; }

		/// <summary>
		/// Gets or sets CCT.
		/// </summary>
		[CompareProperty("CCT", 25)]
		[DefaultValue(true)]
		public bool CCT
		{
			get
			{
				return _cCT;
			}

			set
			{
				_cCT = value;
			}
		}

		/// <summary>
		/// Gets or sets STE.
		/// </summary>
		[CompareProperty("STE", 29)]
		[DefaultValue(false)]
		public bool STE { get; set; }

		#endregion CTCSSDCS Features

		#region Transmit Options

		/// <summary>
		/// Gets or sets a value indicating whether FixPower.
		/// </summary>
		[CompareProperty("Fix Power", 26)]
		[DefaultValue(false)]
		public bool FixPower { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether EnableMandown.
		/// </summary>
		[CompareProperty("Mandown", 27)]
		[DefaultValue(true)]
		public bool EnableMandown
		{
			get
			{
				return _enableMandown;
			}

			set
			{
				_enableMandown = value;
			}
		}
		#endregion Transmit Options

		#region Button Options

		/// <summary>
		/// Gets or sets a value indicating whether Scan.
		/// </summary>
		[CompareProperty("Scan", 28)]
		[DefaultValue(false)]
		public bool Scan { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether Npspac.
		/// </summary>
		[CompareProperty("NPSPAC", 27)]
		[DefaultValue(false)]
		public bool Npspac { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether BackLight.
		/// </summary>
		[CompareProperty("BackLight", 31)]
		[DefaultValue(true)]
		public bool BackLight
		{
			get
			{
				return _backLight;
			}

			set
			{
				_backLight = value;
			}
		}
		#endregion Button Options

		#region Addtional features

		/// <summary>
		/// Gets or sets a value indicating whether AlterTone.
		/// </summary>
		[CompareProperty("Alter Tone", 32)]
		[DefaultValue(true)]
		public bool AlterTone
		{
			get
			{
				return _alterTone;
			}

			set
			{
				_alterTone = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether Data.
		/// </summary>
		[CompareProperty("External Data", 23)]
		[DefaultValue(false)]
		public bool Data
		{
			get
			{
				return _data;
			}

			set
			{
				_data = value;
				// When Data is true, channel guard checks are skipped, so toggling it must
				// revalidate both guards.
				ValidateData();
			}
		}

		/// <summary>
		/// Gets or sets PTTPolarity.
		/// </summary>
		[CompareProperty("PTT Polarity", 24)]
		[DefaultValue("")]
		public string PTTPolarity { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether AllowTalkaround.
		/// </summary>
		[CompareProperty("Allow Talkaround", 33)]
		[DefaultValue(true)]
		public bool AllowTalkaround
		{
			get
			{
				return _allowTalkaround;
			}

			set
			{
				_allowTalkaround = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether TxBusy.
		/// </summary>
		[CompareProperty("TxBusy", 34)]
		[DefaultValue(false)]
		public bool TxBusy { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether TxBusyOverride.
		/// </summary>
		[CompareProperty("TxBusy Override", 35)]
		[DefaultValue(false)]
		public bool TxBusyOverride { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether HazardMode.
		/// </summary>
		[CompareProperty("Hazard Mode", 36)]
		[DefaultValue(true)]
		public bool HazardMode
		{
			get
			{
				return _hazardmode;
			}

			set
			{
				_hazardmode = value;
			}
		}

		#endregion Addtional features

		public override void RunBusinessRule()
		{
			base.RunBusinessRule();
			// Refresh conv before the checks, because the parent may have been assigned after
			// construction.
			conv = this.ParentModel as ConvSetModel;
			this.ValidateTxCG();
			this.ValidateRxCG();
			this.ValidateEFBAlone();
			this.ValidateTxAddress();
			this.ValidateRxAddress();
			this.ValidateLongName();
			this.ValidateData();
		}

		internal override void ValidateOrder()
		{
			base.ValidateOrder();
			// Changing the order or the name can affect the emergency home channel and any zone
			// that references this channel.
			this.ValidateConEmerOptions();
			this.ValidateZoneChannel();
		}

		public override void ValidateName<T>(T model)
		{
			base.ValidateName(model);
			this.ValidateConEmerOptions();
			this.ValidateZoneChannel();
		}

		public override void ValidateEFBAlone()
		{
			if (conv == null && ParentModel != null)
			{
				conv = this.ParentModel as ConvSetModel;
			}

			// Frequencies are validated only once the owning set and its BusinessRule exist.
			if (conv != null && conv.BusinessRule != null)
			{
				this.ValidateTxFreq();
				this.ValidateRxFreq();
			}
		}
		/// <summary>
		/// Validate RxFrequency changes.
		/// </summary>
		public void ValidateRxFreq(bool isAssignMentNeeded = false)
		{
			if (CurrentPersonalityModel != null)
			{
				string temp = _rxFreq;
				// The value is normalized to five decimals in place before any rule sees it.
				_rxFreq = conv.BusinessRule.ConvertToDoubleWithDot(_rxFreq, 5);
				this.BusinessRuleForRxTemp(this._rxFreq, isAssignMentNeeded);
				double previousValue = 0.0;
				double currentValue = 0.0;
				double.TryParse(temp, out previousValue);
				double.TryParse(_rxFreq, out currentValue);
			}
		}

		/// <summary>
		/// Call at the time of propertychange of rx freq.
		/// </summary>
		/// <param name="value">value as string.</param>
		private void BusinessRuleForRxTemp(string value, bool isAssignmentNeeded)
		{
			// Rx at 764–805 with Tx at 806–870, or the reverse, is rejected. Both fields get the
			// error and no further rules run. Example: Rx 770.0 with Tx 851.0.
			if ((conv.BusinessRule.ConvertToDouble(this.RxFreq) >= 764.0 && conv.BusinessRule.ConvertToDouble(this.RxFreq) <= 805.0 && conv.BusinessRule.ConvertToDouble(this.TxFreq) >= 806.0 && conv.BusinessRule.ConvertToDouble(this.TxFreq) <= 870.0) ||
				(conv.BusinessRule.ConvertToDouble(this.TxFreq) >= 764.0 && conv.BusinessRule.ConvertToDouble(this.TxFreq) <= 805.0 && conv.BusinessRule.ConvertToDouble(this.RxFreq) >= 806.0 && conv.BusinessRule.ConvertToDouble(this.RxFreq) <= 870.0))
			{
				this.RemoveError("TxFreq", "", false, "");
				this.SetDataError("TxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtTxFreq", false);
				this.RemoveError("RxFreq", "", false, "");
				this.SetDataError("RxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtRxFreq", false);
				return;
			}
			else
			{
				if (CurrentPersonalityModel.ListOfError.ContainsKey(this))
				{
					// The conflict message is removed only if it was actually recorded. Tx is then
					// reassigned so its own rules run again.
					if (CurrentPersonalityModel.ListOfError[this].Any(a => a._detail == "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel"))
					{
						this.RemoveError("TxFreq", "", false, "");
						this.RemoveError("RxFreq", "", false, "");
						if (isAssignmentNeeded)
						{
							this.TxFreq = this.TxFreq;
						}
					}
				}
			}

			// This restores the normalized value, because the assignment above may have rewritten
			// the fields.
			this._rxFreq = value;
			this.RemoveError("RxFreq", "", false, "");
			// BusinessRuleForRx may adjust both frequencies through the ref arguments.
			string errMsg = conv.BusinessRule.BusinessRuleForRx(value, ref this._txFreq, ref this._rxFreq);
			if (!string.IsNullOrEmpty(errMsg))
			{
				this.SetDataError("RxFreq", errMsg, "txtRxFreq", false);
			}
		}

		/// <summary>
		/// Validate TxFrequency changes.
		/// </summary>
		public void ValidateTxFreq(bool isAssignmentNeeded = false)
		{
			if (CurrentPersonalityModel != null)
			{
				string temp = _txFreq;
				// The value is normalized to five decimals, e.g. "151.5" becomes "151.50000",
				// assuming that is the helper's format.
				_txFreq = conv.BusinessRule.ConvertToDoubleWithDot(_txFreq, 5);
				this.BusinessRuleForTxTemp(this._txFreq, isAssignmentNeeded);
				double previousValue = 0.0;
				double currentValue = 0.0;
				double.TryParse(temp, out previousValue);
				double.TryParse(_txFreq, out currentValue);
			}
		}

		/// <summary>
		/// Call at the time of change  Tx freq.
		/// </summary>
		/// <param name="value">value as string.</param>
		private void BusinessRuleForTxTemp(string value, bool isAssignmentNeeded)
		{
			if ((conv.BusinessRule.ConvertToDouble(this.RxFreq) >= 764.0 && conv.BusinessRule.ConvertToDouble(this.RxFreq) <= 805.0 && conv.BusinessRule.ConvertToDouble(this.TxFreq) >= 806.0 && conv.BusinessRule.ConvertToDouble(this.TxFreq) <= 870.0) ||
				(conv.BusinessRule.ConvertToDouble(this.TxFreq) >= 764.0 && conv.BusinessRule.ConvertToDouble(this.TxFreq) <= 805.0 && conv.BusinessRule.ConvertToDouble(this.RxFreq) >= 806.0 && conv.BusinessRule.ConvertToDouble(this.RxFreq) <= 870.0))
			{
				this.RemoveError("TxFreq", "", false, "");
				this.SetDataError("TxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtTxFreq", false);
				this.RemoveError("RxFreq", "", false, "");
				this.SetDataError("RxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtRxFreq", false);
				return;
			}
			else
			{
				if (CurrentPersonalityModel.ListOfError.ContainsKey(this))
				{
					if (CurrentPersonalityModel.ListOfError[this].Any(a => a._detail == "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel"))
					{
						this.RemoveError("TxFreq", "", false, "");
						this.RemoveError("RxFreq", "", false, "");
						if (isAssignmentNeeded)
						{
							this.RxFreq = this.RxFreq;
						}
					}
				}
			}

			this._txFreq = value;
			this.RemoveError("TxFreq", "", false, "");
			// BusinessRuleForTx can rewrite both the Tx and Rx fields.
			string errMsg = conv.BusinessRule.BusinessRuleForTx(value, ref this._txFreq, ref this._rxFreq);
			if (!string.IsNullOrEmpty(errMsg))
			{
				this.SetDataError("TxFreq", errMsg, "txtTxFreq", false);
			}

			if (isAssignmentNeeded)
			{
				// Rx is revalidated after Tx, so errors that depend on Tx are refreshed. This also
				// runs when there is no conflict.
				this.RxFreq = this.RxFreq;
			}
		}

		/// <summary>
		/// Validate Transmit Channel Guard.
		/// </summary>
		public void ValidateTxCG()
		{
			this.BusinessRuleForChannelGuard(ref this._txCG, isTxCG: true);
		}

		/// <summary>
		/// Validate Receive Channel Guard.
		/// </summary>
		public void ValidateRxCG()
		{
			this.BusinessRuleForChannelGuard(ref this._rxCG, isTxCG: false);
		}

		/// <summary>
		/// Common method used for tx and rx channel guard.
		/// </summary>
		/// <param name="value">value as string.</param>
		/// <param name="isTxCG">Is tx channel guard.</param>
		private void BusinessRuleForChannelGuard(ref string value, bool isTxCG)
		{
			if (CurrentPersonalityModel != null)
			{
				string fieldName = isTxCG ? "TxCG" : "RxCG";
				string controlName = isTxCG ? "txtTxCG" : "txtRxCG";
				// The old error is cleared first. An empty value, or Data set to true, leaves the
				// field with no error.
				this.RemoveError(fieldName, "", false, "");

				if (!string.IsNullOrEmpty(value) && !this._data)
				{
					if (!conv.BusinessRule.ValidateOnlyNumericsForFloatValue(value))
					{
						// A lone "." is written back to the field as ".0", but the error is still
						// raised.
						if (value == ".")
						{
							value = ".0";
						}

						this.SetDataError(fieldName, Translate.Translate("ChannelGaurdValidRange").ToString(), controlName, false);
						return;
					}

					double modelValue = conv.BusinessRule.ConvertToDouble(value);

					if (value.Contains("."))
					{
						// A decimal entry is truncated, not rounded, to one place. Example:
						// "100.57" becomes "100.5".
						value = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0}", (Math.Truncate(modelValue * 10) / 10));
					}

					/*Check for valid range between 67.0 and max value
																 *If valid range not match raise error
																 *else continue with channel guard value computation.
																 */
					double modelValuePlus = modelValue + 0.001;
					double ChannelGuardMaxValue = CommonFunctionalities.GetChannelGuardMaxValue(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
					// An entry without a dot is accepted only at length 3, for example "023", and
					// is then matched as a code. A dot entry may be at most 5 characters.
					if ((value.Length < 3) ||
						(value.Length == 4 && !value.Contains(".")) ||
						(value.Length == 5 && !value.Contains(".")) ||
						(value.Length > 5))
					{
						this.SetDataError(fieldName, Translate.Translate("ChannelGaurdError").ToString(), controlName, false);
						return;
					}
					else if (value.Contains("."))
					{
						// The 0.001 offset absorbs floating-point error at the bounds of 67.0 and
						// the radio-specific maximum.
						if ((modelValuePlus < 67.0) || (modelValuePlus > ChannelGuardMaxValue + 0.001))
						{
							// XL radios show their own range message.
							string error = Translate.Translate(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? "ChannelGaurdValidRangeDaytona" : "ChannelGaurdValidRange").ToString();
							this.SetDataError(fieldName, error, controlName, false);
							return;
						}
					}
					else if (!conv.BusinessRule.MatchChannelGuard(modelValue))
					{
						this.SetDataError(fieldName, Translate.Translate("ChannelGaurdError").ToString(), controlName, false);
						return;
					}
				}
			}
		}
		/// <summary>
		/// Validate TxAddress changes.
		/// </summary>
		public void ValidateTxAddress()
		{
			if (CurrentPersonalityModel != null)
			{
				this.RemoveError("TxAddress", "", false, "");
				// Addresses are checked only outside Analog mode. The accepted range is 0 to 255
				// inclusive, and an empty value is allowed.
				if (VoiceMode != "Analog")
				{
					if (_txAddress != null && _txAddress != "")
					{
						double modelValue = conv.BusinessRule.ConvertToDouble(_txAddress);
						if (!(modelValue >= 0 && modelValue <= 255))
						{
							this.SetDataError("TxAddress", Translate.Translate("AddressValidRange").ToString(), "txtTxAddress", false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Validate RxAddress.
		/// </summary>
		public void ValidateRxAddress()
		{
			if (CurrentPersonalityModel != null)
			{
				this.RemoveError("RxAddress", "", false, "");
				if (VoiceMode != "Analog")
				{
					if (_rxAddress != null && _rxAddress != "")
					{
						double modelValue = conv.BusinessRule.ConvertToDouble(_rxAddress);
						if (!(modelValue >= 0 && modelValue <= 255))
						{
							this.SetDataError("RxAddress", Translate.Translate("AddressValidRange").ToString(), "txtRxAddress", false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Validate LongName.
		/// </summary>
		private void ValidateLongName()
		{
			if (CurrentPersonalityModel != null)
			{
				this.RemoveError("LongName", "", false, "");
				if (_longName != "" && _longName != null)
				{
					// The name is uppercased in the field itself, without going through the
					// setter.
					_longName = _longName.ToUpper();
					// A name longer than 16 characters raises an error, but checking continues. A
					// later error on the same field may then also be set.
					if (_longName.Length > CommonFunctionalities.LongNameLength)
					{
						this.SetDataError("LongName", string.Format(Translate.Translate("LongName").ToString()), "txtLongName", false);
					}

					// A name with no alphanumeric character is reported instead of the
					// special-character check.
					if (this.LongName.Length > 0 && !string.IsNullOrWhiteSpace(_longName) && !CommonFunctionalities.AtleastOneAlphaNumeric(this.LongName))
					{
						this.SetDataError("LongName", string.Format(Translate.Translate("LongNameError").ToString()), "txtLongName", false);
					}
					else if (!CommonFunctionalities.ValidateSpecialCharacters(_longName))
					{
						this.SetDataError("LongName", Translate.Translate("UnsupportedCharacters").ToString(), "txtLongName", false);
					}
				}
			}
		}

		/// <summary>
		/// Validate External Data.
		/// </summary>
		public void ValidateData()
		{
			if (CurrentPersonalityModel != null)
			{
				this.ValidateTxCG();
				this.ValidateRxCG();
			}
		}

		public override string GetAdditionalString()
		{
			// Example: Order 3 with name "FIRE" gives " for Channel 3 - Channel Name = 'FIRE'".
			string additionalString = " for Channel " + this.Order;
			if (!string.IsNullOrEmpty(ChannelName))
			{
				additionalString = additionalString + " - Channel Name = '" + ChannelName + "'";
			}

			return additionalString;
		}

		internal override void ValidateAdditionalString()
		{
			if (CurrentPersonalityModel != null)
			{
				CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
			}
		}

		public void ValidateConEmerOptions()
		{
			if (CurrentPersonalityModel != null)
			{
				var opt = CurrentPersonalityModel.GetOption<ConvEmerHomeChanOptionsModel>(ViewModelEnum.EmergencyHomeChannel);
				// Only the emergency options that select this exact instance are revalidated.
				if (opt != null && opt.SelectedChannel == this)
					opt.ValidateSelectedChannel();
			}
		}

		public void ValidateZoneChannel()
		{
			if (CurrentPersonalityModel != null)
			{
				var zones = CurrentPersonalityModel.GetZones<ZoneModel>();
				// Every zone whose selected channel is this instance revalidates. A null zone list
				// is skipped.
				zones?.ForEach(x =>
				{
					if (x.SelectedChannelItem == this)
						x.ValidateSelectedChannel();
				});
			}
		}

		public string GetChannelName()
		{
			return ChannelName;
		}

		#endregion Private Methods
	}
}
