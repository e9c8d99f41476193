/*
 * Presents a radio personality's Bluetooth options to a bound view. Edits go into a
 * BluetoothSettingsModel, and each edit raises a change notification. The read-only flags and
 * tooltips are recomputed from the active band split's RadioID on every read and are marked never
 * to be written to YAML. The editable values live in the model. A constructor must obtain that
 * model before any editable property is touched, because each one dereferences it. When a band
 * split message arrives, Handle re-raises notifications so the view re-reads the radio-dependent
 * flags.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
	public class BluetoothSettingsViewModel : ErrorModelBase
	{
		private bool _mitmRequired;
		/// <summary>
		/// Holds the stored Bluetooth values. It is assigned once by a constructor and exposed
		/// read-only through CurrentBluetoothSettingsOptions.
		/// </summary>
		private BluetoothSettingsModel _currentBluetoothSettingsOptions;
		/// <summary>
		/// Like the other flags below, this is evaluated against the current RadioID on each read,
		/// so it follows radio type changes without any cached state.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsUnityPortableType
		{
			get
			{
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG100_Portable);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsSupportedRadioType
		{
			get
			{
				// True for four listed radio IDs, or for any ID that
				// CommonFunctionalities.IsXLType accepts.
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200_Portable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100P_Portable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75_Portable) || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG75_Portable);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsBlutoothAllowed
		{
			get
			{
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG75_Portable);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsMITMEnable
		{
			get
			{
				int radioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
				// RadioID is read once into a local and then checked against both the portable and
				// the mobile test.
				return CommonFunctionalities.IsXLPortable(radioID) || CommonFunctionalities.IsXLMobile(radioID);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsFriendlynameEnable
		{
			get
			{
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200_Portable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100P_Portable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75_Portable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG75_Portable);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsFriendlynameEnableWithoutBluetooth
		{
			get
			{
				// Same check as IsFriendlynameEnable, but without Unity_XG75_Portable.
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200_Portable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100P_Portable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75_Portable);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsBlutoothEnable
		{
			get
			{
				return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG75_Portable);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowBluetoothEnableTooltip
		{
			get
			{
				// Joins the translated pieces with newline separators. String.Format with "{0}"
				// only turns each translation into a string.
				return string.Concat(string.Format("{0}", Translator.Translate.Translate("Enfor")), "\n", string.Format("{0}", Translator.Translate.Translate("ID_XL_Radio")), ", \n", string.Format("{0}", Translator.Translate.Translate("ID_XG100M_CH100")));
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowMITMEnableTooltip
		{
			get
			{
				return string.Concat(string.Format("{0}", Translator.Translate.Translate("Enfor")), "\n", string.Format("{0}", Translator.Translate.Translate("ID_XL_Radio")));
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowBluetoothTooltip
		{
			get
			{
				return string.Concat(string.Format("{0}", Translator.Translate.Translate("Enfor")), "\n", string.Format("{0}", Translator.Translate.Translate("ID_XG100M_CH100")));
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowFriendlynameTooltip
		{
			get
			{
				return string.Concat(new string[]
				{
					string.Format("{0}", Translator.Translate.Translate("Enfor")),
					"\n",
					string.Format("{0}", Translator.Translate.Translate("XG_25P")),
					", \n",
					string.Format("{0}", Translator.Translate.Translate("XG_25M")),
					", \n",
					string.Format("{0}", Translator.Translate.Translate("ID_XG100M_CH100"))
				});
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsDaytona
		{
			get
			{
				return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}

		public bool BluetoothAllowed
		{
			get
			{
				return this.CurrentBluetoothSettingsOptions.BluetoothAllowed;
			}
			set
			{
				this.CurrentBluetoothSettingsOptions.BluetoothAllowed = value;
				// Assigning FriendlyName to itself runs its setter again. That trims the stored
				// name, turns null or blank into an empty string and raises FriendlyName's
				// notification.
				FriendlyName = FriendlyName;
				this.RaisePropertyChanged("BluetoothAllowed");
				NotifyOfPropertyChange("IsBlutoothAllowed");
			}
		}

		public bool BluetoothEnable
		{
			get
			{
				return this.CurrentBluetoothSettingsOptions.BluetoothEnable;
			}
			set
			{
				this.CurrentBluetoothSettingsOptions.BluetoothEnable = value;
				this.RaisePropertyChanged("BluetoothEnable");
				// IsDaytonaButNotBT and IsPairedLEDEnabled are both derived from BluetoothEnable,
				// so their bindings are told to re-read here.
				NotifyOfPropertyChange("IsDaytonaButNotBT");
				NotifyOfPropertyChange("IsPairedLEDEnabled");
			}
		}

		public string FriendlyName
		{
			get
			{
				return this.CurrentBluetoothSettingsOptions.FriendlyName;
			}
			set
			{
				// For example, "  Unit 7 " is stored as "Unit 7", while null, "" or "   " is
				// stored as an empty string.
				if (!string.IsNullOrWhiteSpace(value))
				{
					this.CurrentBluetoothSettingsOptions.FriendlyName = value.Trim();
				}
				else
				{
					this.CurrentBluetoothSettingsOptions.FriendlyName = string.Empty;
				}
				this.RaisePropertyChanged("FriendlyName");
			}
		}

		public BluetoothSettingsModel CurrentBluetoothSettingsOptions
		{
			get
			{
				return this._currentBluetoothSettingsOptions;
			}
		}

		public bool MITMProtectionReq
		{
			get
			{
				return this.CurrentBluetoothSettingsOptions.MITMProtectionReq;
			}
			set
			{
				// The value is written and notified only when it actually changes, so re-setting
				// the same value raises nothing.
				if (this.CurrentBluetoothSettingsOptions.MITMProtectionReq != value)
				{
					this.CurrentBluetoothSettingsOptions.MITMProtectionReq = value;
					this.RaisePropertyChanged("MITMProtectionReq");
				}
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsPairedLEDEnabled
		{
			get
			{
				// This is true only for an XL-type radio with Bluetooth switched on; every other
				// radio gives false whatever BluetoothEnable holds.
				return this.IsDaytona && this.BluetoothEnable;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string PairedLEDReqTooltip
		{
			get
			{
				return string.Format("{0}", Translator.Translate.Translate("Enfor")) + "\n" + string.Format("{0}", Translator.Translate.Translate("ID_XL_RadioNoRadio02")) + " when Bluetooth is Enabled";
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsDaytonaButNotBT
		{
			get
			{
				// This starts at false, so a non-XL radio always gives false. For an XL radio with
				// Bluetooth off the result is true, and with Bluetooth on it is false, the reverse
				// of IsPairedLEDEnabled.
				bool result = false;
				if (this.IsDaytona)
				{
					result = !this.BluetoothEnable;
				}
				return result;
			}
		}

		/// <summary>
		/// The value is kept in the model; this wrapper is excluded from YAML output.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool BluetoothPairedLED
		{
			get
			{
				return this.CurrentBluetoothSettingsOptions.BluetoothPairedLED;
			}
			set
			{
				this.CurrentBluetoothSettingsOptions.BluetoothPairedLED = value;
				this.RaisePropertyChanged("BluetoothPairedLED");
			}
		}

		public BluetoothSettingsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
			: base(options, option, windowManager)
		{
			try
			{
				// This constructor only obtains the model; it sets neither CurrentElement nor the
				// default error fields.
				this._currentBluetoothSettingsOptions = options.CreateOption<BluetoothSettingsModel>(ViewModelEnum.BluetoothSettingsViewModelId);
			}
			catch
			{
				// The base is disposed before the original exception is rethrown, so a partly
				// built instance releases its base resources.
				base.Dispose(true);
				throw;
			}
		}

		public BluetoothSettingsViewModel()
		{
			try
			{
				// The option is created from the inherited CurrentPersonalityModel. Its own
				// back-reference to the personality is cleared right after assignment.
				BluetoothSettingsModel bluetoothSettingsModel = CurrentPersonalityModel.CreateOption<BluetoothSettingsModel>(ViewModelEnum.BluetoothSettingsViewModelId);
				this._currentBluetoothSettingsOptions = bluetoothSettingsModel;
				bluetoothSettingsModel.CurrentPersonalityModel = null;
				CurrentElement = this._currentBluetoothSettingsOptions;
				SetDefaultErrorFields();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Points the error panel at this screen itself: fixed labels, this view model's Guid, and
		/// no child Guid or child object. Enter and exit are traced through Logger.
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VMUI, "BluetoothSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
			_errorPanelFields.Element = "Bluetooth Settings";
			_errorPanelFields.Name = "Bluetooth Settings";
			_errorPanelFields.Guid = base.Guid;
			_errorPanelFields.ChildGuid = "";
			_errorPanelFields.ErrChildObject = null;
			Logger.TraceExitMethod(Logger.ScreenType.VMUI, "BluetoothSettingsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
		}

		/// <summary>
		/// Raised when band split definitions change the active radio type. Each listed property is
		/// derived from that type, so bindings must re-read it.
		/// </summary>
		public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
		{
			NotifyOfPropertyChange("IsBlutoothAllowed");
			NotifyOfPropertyChange("IsBlutoothEnable");
			NotifyOfPropertyChange("IsMITMEnable");
			NotifyOfPropertyChange("IsFriendlynameEnable");
			NotifyOfPropertyChange("IsFriendlynameEnableWithoutBluetooth");
			NotifyOfPropertyChange("BluetoothAllowed");
			NotifyOfPropertyChange("IsDaytona");
			NotifyOfPropertyChange("IsDaytonaButNotBT");
			NotifyOfPropertyChange("IsPairedLEDEnabled");
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
