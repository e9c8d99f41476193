/*
 * Presents one display-settings option block of a personality model to the UI. Each setting
 * property reads and writes a field of the held DisplaySettingsOptionsModel, turns empty or
 * shorthand input into a fixed word, and raises change notifications. Computed checks on the
 * active radio's RadioID decide which controls apply. Several of these getters also rewrite the
 * backlight-timeout and bank-display flag fields and raise notifications, so the flags seen depend
 * on which properties were read and in what order. Fixed option lists feed the choice controls,
 * and paired enable flags limit the brightness and contrast step buttons. RunBusinessRule replays
 * the validate and step methods, and Dispose unsubscribes from the event aggregator before the
 * base cleanup runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
	/// <summary>
	/// Every setting lives in the model object, not in this class. The private flag fields hold
	/// only UI enable and visibility state, which is rebuilt from the model and the radio ID
	/// whenever the related getters run.
	/// </summary>
	[DefaultMember("Item")]
	public class DisplaySettingsOptionsViewModel : ErrorModelBase
	{
		private List<string> _buttonBacklightList;

		/// <summary>
		/// Picks the notification path in the AccKeypadBackLight, HideSystemsZone and
		/// SwitchSysGrpLine setters: NotifyOfPropertyChange when true, RaisePropertyChanged when
		/// false.
		/// </summary>
		private bool _validationflag;

		private string _backlightLevel;

		private string _backlightTimeout;

		private bool _showBank;

		/// <summary>
		/// Written by its own setter, by TopBackLight through that setter, and directly, without
		/// the setter's TBT reassign, by the IsDaytona getter and InitDefaultValues.
		/// </summary>
		private bool _isTopBacklightTimeOutEnabled;

		/// <summary>
		/// Written by its own setter, and directly by the IsDaytona and IsXGRadioType getters and
		/// by InitDefaultValues. Directly written values skip the FBT reassign the setter performs.
		/// </summary>
		private bool _isFrontBacklightTimeOutEnabled;

		/// <summary>
		/// Set to true by the IsDaytona getter for XL-type radios and to false otherwise.
		/// IsXGRadioType reads it, so that getter's result for the front timeout depends on
		/// IsDaytona having been read first.
		/// </summary>
		private bool _isFrontBacklightEnabled;

		private bool _isToggleAlertMessageEnable;

		private bool _isBacklightLevelEnable;

		private bool _isBacklightTimeoutEnable;

		private bool _isShowBankEnable;

		/// <summary>
		/// The show-bank pair is recomputed by IsAllRadio and the GroupBankDisplay setter from
		/// whether GroupBankDisplay is "None". IsGroupbanksupportedRadio also forces it for a
		/// single radio ID.
		/// </summary>
		private bool _isShowBankInfo;

		private bool _isSysGrpFontSizeEnable;

		/// <summary>
		/// Brightness bounds and step sizes, assigned once in the static constructor. The top
		/// limits are int, and the front limits and both increments are double.
		/// </summary>
		private static readonly double FRONTBRIGHTNESS_MIN;

		private static readonly double FRONTBRIGHTNESS_MAX;

		private static readonly double FRONTBRIGHTNESS_INCREMENT;

		private static readonly int TOPBRIGHTNESS_MIN;

		private static readonly int TOPBRIGHTNESS_MAX;

		private static readonly double TOPBRIGHTNESS_INCREMENT;

		/// <summary>
		/// The model every setting property reads and writes through. Each constructor sets it
		/// before anything else touches it, and the read-only CurrentDisplaySettingsOptionsModel
		/// property returns this same instance.
		/// </summary>
		public DisplaySettingsOptionsModel _currentDisplaySettingsOptionsModel;

		private bool _isFBTInitial;

		/// <summary>
		/// Builds the view model around the option already stored in the personality model, then
		/// sets the flag fields through InitDefaultValues.
		/// </summary>
		public DisplaySettingsOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
			: base(model, option, windowManager)
		{
			// If fetching the option or setting the defaults throws, the base part of the
			// half-built object is disposed and the same exception is rethrown to the caller.
			try
			{
				_currentDisplaySettingsOptionsModel = model.GetOption<DisplaySettingsOptionsModel>(ViewModelEnum.DisplaySettingsOptionsViewModel);
				InitDefaultValues();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Creates a new option through CurrentPersonalityModel instead of fetching an existing
		/// one. It makes that option the current element and does not call InitDefaultValues, so
		/// every flag field keeps its default false here.
		/// </summary>
		public DisplaySettingsOptionsViewModel()
		{
			try
			{
				DisplaySettingsOptionsModel displaySettingsOptionsModel = CurrentPersonalityModel.CreateOption<DisplaySettingsOptionsModel>(ViewModelEnum.DisplaySettingsOptionsViewModel);
				_currentDisplaySettingsOptionsModel = displaySettingsOptionsModel;
				// After creation, the new option's own CurrentPersonalityModel link is cleared.
				// The view model keeps its reference through the field set on the line above.
				displaySettingsOptionsModel.CurrentPersonalityModel = null;
				CurrentElement = _currentDisplaySettingsOptionsModel;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		static DisplaySettingsOptionsViewModel()
		{
			TOPBRIGHTNESS_MAX = 30;
			TOPBRIGHTNESS_MIN = 0;
			FRONTBRIGHTNESS_MIN = 0.5;
			FRONTBRIGHTNESS_MAX = 30.0;
			FRONTBRIGHTNESS_INCREMENT = 0.5;
			TOPBRIGHTNESS_INCREMENT = 0.5;
		}

		/// <summary>
		/// Only Dispose(true) calls this, and it removes this instance from the event aggregator.
		/// </summary>
		private void UnsubscribeEvents()
		{
			_eventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Fills the shared error-panel fields so that errors from this page name the
		/// display-settings element and carry this view model's Guid. The child Guid is empty and
		/// there is no child object.
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			_errorPanelFields.Element = "DisplaySettings Options";
			_errorPanelFields.Name = "DisplaySettings Options";
			_errorPanelFields.Guid = base.Guid;
			_errorPanelFields.ChildGuid = "";
			_errorPanelFields.ErrChildObject = null;
		}

		public string FrontBackLight
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.FrontBackLight;
			}
			// An empty or null value is stored as "MOMENTARY". The timeout flag is then set
			// through its property setter, so FBT is reassigned and normalized after every
			// backlight change.
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "MOMENTARY";
				}
				CurrentDisplaySettingsOptionsModel.FrontBackLight = value;
				// Reading IsDaytona already rewrites the timeout flag fields and raises
				// notifications. The branches below then set the front flag again through its
				// setter. On non-XL radios the flag becomes true; on XL radios it is false only
				// for "ON" and "OFF".
				if (IsDaytona)
				{
					if (!(CurrentDisplaySettingsOptionsModel.FrontBackLight == "ON") && !(CurrentDisplaySettingsOptionsModel.FrontBackLight == "OFF"))
					{
						IsFrontBacklightTimeOutEnabled = true;
					}
					else
					{
						IsFrontBacklightTimeOutEnabled = false;
					}
				}
				else
				{
					IsFrontBacklightTimeOutEnabled = true;
				}
				RaisePropertyChanged("FrontBackLight");
				RaisePropertyChanged("IsFrontBacklightTimeOutEnabled");
			}
		}

		public string FrontBrightness
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.FrontBrightness;
			}
			// Empty or null input is ignored, with no store and no notification, so a cleared text
			// box leaves the previous brightness in the model. Other text is stored without a
			// numeric check, and the step-button flags are re-read.
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					CurrentDisplaySettingsOptionsModel.FrontBrightness = value;
					ValidateFrontBrightness();
					RaisePropertyChanged("IsEnableIncrementFrontBrightness");
					RaisePropertyChanged("IsEnableDecrementFrontBrightness");
					RaisePropertyChanged("FrontBrightness");
				}
			}
		}

		public string FBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.FBT;
			}
			// Only the exact spellings "cont", "CONT" and "continuous" become "CONTINUOUS",
			// because string.Compare here is case-sensitive; "Cont" is stored as it is. Null
			// compares as not equal, so null is stored.
			set
			{
				if (string.Compare(value, "cont") == 0 || string.Compare(value, "CONT") == 0 || string.Compare(value, "continuous") == 0)
				{
					value = "CONTINUOUS";
				}
				CurrentDisplaySettingsOptionsModel.FBT = value;
				ValidateFBT();
				RaisePropertyChanged("FBT");
			}
		}

		/// <summary>
		/// True for the Unity100 radio ID or any ID that CommonFunctionalities.IsXLType accepts.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsUnityPortableType
		{
			get
			{
				bool result;
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity100) && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// True only for XL-type radio IDs. Each read also enables the front backlight and sets
		/// both timeout fields: true unless the matching backlight is "ON" or "OFF". For example,
		/// TopBackLight "MOMENTARY" enables the top timeout. Notifications for all five affected
		/// flags follow.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsDaytona
		{
			get
			{
				if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				{
					_isFrontBacklightEnabled = true;
					if (!(_currentDisplaySettingsOptionsModel.TopBackLight == "ON") && !(_currentDisplaySettingsOptionsModel.TopBackLight == "OFF"))
					{
						_isTopBacklightTimeOutEnabled = true;
					}
					else
					{
						_isTopBacklightTimeOutEnabled = false;
					}
					if (!(_currentDisplaySettingsOptionsModel.FrontBackLight == "ON") && !(_currentDisplaySettingsOptionsModel.FrontBackLight == "OFF"))
					{
						_isFrontBacklightTimeOutEnabled = true;
					}
					else
					{
						_isFrontBacklightTimeOutEnabled = false;
					}
					NotifyOfPropertyChange("IsTopBacklightTimeOutEnabled");
					NotifyOfPropertyChange("IsFrontBacklightEnabled");
					NotifyOfPropertyChange("IsShowBankInfo");
					NotifyOfPropertyChange("IsShowBankEnable");
					NotifyOfPropertyChange("IsFrontBacklightTimeOutEnabled");
					return true;
				}
				// On a non-XL radio, the front backlight and the top timeout are disabled. The
				// front timeout field is left unchanged but is still notified, so bindings re-read
				// its current value.
				_isFrontBacklightEnabled = false;
				_isTopBacklightTimeOutEnabled = false;
				NotifyOfPropertyChange("IsTopBacklightTimeOutEnabled");
				NotifyOfPropertyChange("IsFrontBacklightEnabled");
				NotifyOfPropertyChange("IsFrontBacklightTimeOutEnabled");
				return false;
			}
		}

		/// <summary>
		/// True only for three specific Radios IDs.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsMobileAndUnity
		{
			get
			{
				bool result;
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// True only for eight specific Radios IDs; the ShowXGSAllRadioExceptUnityTooltip text
		/// shows when this is false.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsXGAndMobile
		{
			get
			{
				bool result;
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG155M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.HM370) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG185) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG200M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XM200M))
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// For radios outside seven listed IDs and the XL types, this clears the front timeout flag
		/// and returns false. For radios inside the set it returns true after recomputing that flag
		/// as described below.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsXGRadioType
		{
			get
			{
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG155M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.HM370) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG185) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG200M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XM200M) && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				{
					_isFrontBacklightTimeOutEnabled = false;
					NotifyOfPropertyChange("IsFrontBacklightTimeOutEnabled");
					return false;
				}
				// This depends on _isFrontBacklightEnabled, which only IsDaytona sets. If it is
				// false, the front timeout is forced on whatever the backlight mode is. If it is
				// true, "ON" and "OFF" turn the timeout off.
				if (_isFrontBacklightEnabled)
				{
					if (!(CurrentDisplaySettingsOptionsModel.FrontBackLight == "ON") && !(CurrentDisplaySettingsOptionsModel.FrontBackLight == "OFF"))
					{
						_isFrontBacklightTimeOutEnabled = true;
					}
					else
					{
						_isFrontBacklightTimeOutEnabled = false;
					}
					NotifyOfPropertyChange("IsFrontBacklightTimeOutEnabled");
				}
				else
				{
					_isFrontBacklightTimeOutEnabled = true;
				}
				NotifyOfPropertyChange("IsFrontBacklightTimeOutEnabled");
				return true;
			}
		}

		/// <summary>
		/// Returns false for radios outside ten listed IDs and the XL types, leaving the bank flags
		/// alone. Otherwise it sets both bank flags from GroupBankDisplay and notifies them, so any
		/// read, including from ShowXGSAllRadioTooltip, refreshes them.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsAllRadio
		{
			get
			{
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG155M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.HM370) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG185) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG200M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XM200M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio) && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				{
					return false;
				}
				if (CurrentDisplaySettingsOptionsModel.GroupBankDisplay != "None")
				{
					_isShowBankInfo = true;
					_isShowBankEnable = true;
				}
				else
				{
					_isShowBankInfo = false;
					_isShowBankEnable = false;
				}
				NotifyOfPropertyChange("IsShowBankInfo");
				NotifyOfPropertyChange("IsShowBankEnable");
				return true;
			}
		}

		/// <summary>
		/// True only for two specific Radios IDs.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsXG75AndUnityType
		{
			get
			{
				bool result;
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio))
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// Tests the same ID set as IsAllRadio but has no side effects on the bank flags.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsAllRadioExceptCH100
		{
			get
			{
				bool result;
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG155M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.HM370) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG375) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG185) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG200M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XM200M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG25M_Radio) && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// Compares the radio ID against four literal IDs rather than Radios members or a
		/// CommonFunctionalities helper.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsXLMobileType
		{
			get
			{
				bool result;
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 153 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 151 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 272 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 273)
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsXLPortable
		{
			get
			{
				return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string TopOrientationTooltip
		{
			get
			{
				return bRule.XLPortableRadioTooltip();
			}
		}

		public string TopBackLight
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.TopBackLight;
			}
			// An empty value is stored as "MOMENTARY". Unlike the front backlight, a non-XL radio
			// gets the top timeout disabled, not enabled. On XL radios, "ON" and "OFF" disable it,
			// and any other mode enables it.
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "MOMENTARY";
				}
				CurrentDisplaySettingsOptionsModel.TopBackLight = value;
				if (IsDaytona)
				{
					if (!(CurrentDisplaySettingsOptionsModel.TopBackLight == "ON") && !(CurrentDisplaySettingsOptionsModel.TopBackLight == "OFF"))
					{
						IsTopBacklightTimeOutEnabled = true;
					}
					else
					{
						IsTopBacklightTimeOutEnabled = false;
					}
				}
				else
				{
					IsTopBacklightTimeOutEnabled = false;
				}
				RaisePropertyChanged("TopBackLight");
				RaisePropertyChanged("IsTopBacklightTimeOutEnabled");
				// The flag is announced through both notification paths, after the setter on the
				// lines above has already raised it once and reassigned TBT.
				NotifyOfPropertyChange("IsTopBacklightTimeOutEnabled");
			}
		}

		public string TopBrightness
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.TopBrightness;
			}
			// Behaves like FrontBrightness for empty input and the step-button flags, but calls no
			// validate method; ValidateTopBrightness runs only from RunBusinessRule.
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					CurrentDisplaySettingsOptionsModel.TopBrightness = value;
					RaisePropertyChanged("IsEnableIncrementTopBrightness");
					RaisePropertyChanged("IsEnableDecrementTopBrightness");
					RaisePropertyChanged("TopBrightness");
				}
			}
		}

		/// <summary>
		/// Stored as given, with no normalization, so it does not get the "cont" to "CONTINUOUS"
		/// mapping that FBT applies.
		/// </summary>
		public string TBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.TBT;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.TBT = value;
				RaisePropertyChanged("TBT");
			}
		}

		public string TopOrientation
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.TopOrientation;
			}
			// An empty or null value falls back to "FRONT", the first entry of TopOrientationList.
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "FRONT";
				}
				CurrentDisplaySettingsOptionsModel.TopOrientation = value;
				RaisePropertyChanged("TopOrientation");
			}
		}

		public string IndicatorLED
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.IndicatorLED;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "ON";
				}
				CurrentDisplaySettingsOptionsModel.IndicatorLED = value;
				RaisePropertyChanged("IndicatorLED");
			}
		}

		public string TopDisplayColor
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.TopDisplayColor;
			}
			// Empty, null, "off" and "OFF" all become "NORMAL"; other casings such as "Off" are
			// stored unchanged.
			set
			{
				if (string.IsNullOrEmpty(value) || value == "off" || value == "OFF")
				{
					value = "NORMAL";
				}
				CurrentDisplaySettingsOptionsModel.TopDisplayColor = value;
				RaisePropertyChanged("TopDisplayColor");
			}
		}

		public string DayNightMode
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.DayNightMode;
			}
			// Empty, null, "off" and "OFF" become "DAY"; other values, including ones not in
			// DayNightModeList, are stored unchanged.
			set
			{
				if (string.IsNullOrEmpty(value) || value == "off" || value == "OFF")
				{
					value = "DAY";
				}
				CurrentDisplaySettingsOptionsModel.DayNightMode = value;
				RaisePropertyChanged("DayNightMode");
			}
		}

		public string StatusLight
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.StatusLight;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "OFF";
				}
				CurrentDisplaySettingsOptionsModel.StatusLight = value;
				RaisePropertyChanged("StatusLight");
			}
		}

		public string GroupBankDisplay
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.GroupBankDisplay;
			}
			// The value is stored first, because IsAllRadio reads it from the model. For supported
			// radios, choosing "None" also clears the show-bank field and announces ShowBank. Note
			// that ShowBank itself reads the model's value, not that field.
			set
			{
				CurrentDisplaySettingsOptionsModel.GroupBankDisplay = value;
				if (IsAllRadio)
				{
					if (CurrentDisplaySettingsOptionsModel.GroupBankDisplay != "None")
					{
						_isShowBankInfo = true;
						_isShowBankEnable = true;
					}
					else
					{
						_isShowBankInfo = false;
						_isShowBankEnable = false;
						_showBank = false;
						RaisePropertyChanged("ShowBank");
					}
					RaisePropertyChanged("IsShowBankEnable");
					RaisePropertyChanged("IsShowBankInfo");
				}
				RaisePropertyChanged("GroupBankDisplay");
			}
		}

		public bool ToggleAlertMsg
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.ToggleAlertMsg;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.ToggleAlertMsg = value;
				RaisePropertyChanged("ToggleAlertMsg");
			}
		}

		public string BacklightLevel
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.BacklightLevel;
			}
			// An empty value falls back to "6", the last entry of BacklightLevelList. Other text
			// is not checked against the list.
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "6";
				}
				CurrentDisplaySettingsOptionsModel.BacklightLevel = value;
				RaisePropertyChanged("BacklightLevel");
			}
		}

		public bool ShowBank
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.ShowBank;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.ShowBank = value;
				RaisePropertyChanged("ShowBank");
			}
		}

		public bool SysGrpFontSize
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.SysGrpFontSize;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.SysGrpFontSize = value;
				RaisePropertyChanged("SysGrpFontSize");
			}
		}

		/// <summary>
		/// Each Show...Tooltip property follows one pattern. It returns the bRule tooltip text when
		/// its Is... check is false and an empty string when the check is true.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowXGMobileradiosExceptUnity100Tooltip
		{
			get
			{
				if (!IsMobileAndUnity)
				{
					return bRule.XGMobileradiosExceptUnity100Tooltip();
				}
				return "";
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowXGSAllRadioExceptUnityTooltip
		{
			get
			{
				if (!IsXGAndMobile)
				{
					// Appends the translated "XG_25M" entry to the system-scan tooltip, separated
					// by a comma and a space.
					return bRule.XGSysScanRadioTooltip() + ", " + Translate.Translate("XG_25M").ToString();
				}
				return "";
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowXGSysScanDaytonaRadioTooltip
		{
			get
			{
				if (!IsXGRadioType)
				{
					return bRule.XGSysScanDaytonaRadioTooltip();
				}
				return "";
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowXGSAllRadioTooltip
		{
			get
			{
				// This reads IsAllRadio, so fetching the tooltip also refreshes and notifies the
				// show-bank flags.
				if (!IsAllRadio)
				{
					return bRule.XGSAllRadioExceptUnityCH100Tooltip();
				}
				return "";
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowXGMobileUnityTooltip
		{
			get
			{
				if (!IsXG75AndUnityType)
				{
					return bRule.XGMobileUnityTooltip();
				}
				return "";
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowXGSAllRadioExceptUnityCH100Tooltip
		{
			get
			{
				if (!IsAllRadioExceptCH100)
				{
					return bRule.XGSAllRadioExceptUnityCH100Tooltip();
				}
				return "";
			}
		}

		public string ShowXLPortableTooltip
		{
			get
			{
				return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("ID_XL_RadioHideXL200M").ToString();
			}
		}

		/// <summary>
		/// Every read builds a new list, so callers can change the returned list without affecting
		/// later reads. A new list means a new reference on each binding refresh.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> FrontBackLightList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("OFF");
				list.Add("MOMENTARY");
				list.Add("ON");
				list.Add("MOMENTARY (OFF)");
				list.Add("AUTO");
				return list;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> TopBackLightList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("OFF");
				list.Add("MOMENTARY");
				list.Add("ON");
				return list;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> TopOrientationList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("FRONT");
				list.Add("BACK");
				list.Add("AUTO");
				return list;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> IndicatorLEDList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("ON");
				list.Add("OFF");
				return list;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> TopDisplayColorList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("INVERTED");
				list.Add("NORMAL");
				return list;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> DayNightModeList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("DAY");
				list.Add("NIGHT");
				list.Add("AUTO");
				return list;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> StatusLightList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("ON");
				list.Add("OFF");
				return list;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> BacklightLevelList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("0");
				list.Add("1");
				list.Add("2");
				list.Add("3");
				list.Add("4");
				list.Add("5");
				list.Add("6");
				return list;
			}
		}

		/// <summary>
		/// False when the text is empty, not numeric per bRule.ValidateOnlyNumerics, or already at
		/// 10 or more. For example, "9.5" allows a step and "10" does not. The same rule is used
		/// for TopBrightness, AdjustBrightness and AdjustContrast.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableIncrementFrontBrightness
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(FrontBrightness) && bRule.ValidateOnlyNumerics(FrontBrightness))
				{
					if (Convert.ToDouble(FrontBrightness) >= 10.0)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// True only for numeric text that is not 0 and not above 10. For example, "10" allows a
		/// step down, while "0" and "12" do not. Empty or non-numeric text disables the button. The
		/// top, adjust-brightness and contrast versions use the same rule.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableDecrementFrontBrightness
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(FrontBrightness) && bRule.ValidateOnlyNumerics(FrontBrightness))
				{
					if (Convert.ToDouble(FrontBrightness) != 0.0 && !(Convert.ToDouble(FrontBrightness) > 10.0))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableDecrementTopBrightness
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(TopBrightness) && bRule.ValidateOnlyNumerics(TopBrightness))
				{
					if (Convert.ToDouble(TopBrightness) != 0.0 && !(Convert.ToDouble(TopBrightness) > 10.0))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableIncrementTopBrightness
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(TopBrightness) && bRule.ValidateOnlyNumerics(TopBrightness))
				{
					if (Convert.ToDouble(TopBrightness) >= 10.0)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public string AdjustBrightness
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.AdjustBrightness;
			}
			// Empty input is ignored. Other text is stored and re-validated, and both step flags
			// are re-read, as in FrontBrightness.
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					CurrentDisplaySettingsOptionsModel.AdjustBrightness = value;
					ValidateAdjustBrightness();
					RaisePropertyChanged("IsEnableIncrementAdjustBrightness");
					RaisePropertyChanged("IsEnableDecrementAdjustBrightness");
					RaisePropertyChanged("AdjustBrightness");
				}
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableDecrementAdjustBrightness
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(AdjustBrightness) && bRule.ValidateOnlyNumerics(AdjustBrightness))
				{
					if (Convert.ToDouble(AdjustBrightness) != 0.0 && !(Convert.ToDouble(AdjustBrightness) > 10.0))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableIncrementAdjustBrightness
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(AdjustBrightness) && bRule.ValidateOnlyNumerics(AdjustBrightness))
				{
					if (Convert.ToDouble(AdjustBrightness) >= 10.0)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public string AdjustContrast
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.AdjustContrast;
			}
			// Same pattern as AdjustBrightness: empty input is ignored, and other text is stored,
			// validated and followed by refreshed step flags.
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					CurrentDisplaySettingsOptionsModel.AdjustContrast = value;
					ValidateAdjustContrast();
					RaisePropertyChanged("IsEnableIncrementAdjustContrast");
					RaisePropertyChanged("IsEnableDecrementAdjustContrast");
					RaisePropertyChanged("AdjustContrast");
				}
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableDecrementAdjustContrast
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(AdjustContrast) && bRule.ValidateOnlyNumerics(AdjustContrast))
				{
					if (Convert.ToDouble(AdjustContrast) != 0.0 && !(Convert.ToDouble(AdjustContrast) > 10.0))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEnableIncrementAdjustContrast
		{
			get
			{
				bool result;
				if (!string.IsNullOrEmpty(AdjustContrast) && bRule.ValidateOnlyNumerics(AdjustContrast))
				{
					if (Convert.ToDouble(AdjustContrast) >= 10.0)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> ButtonBacklightList
		{
			get
			{
				List<string> list = new List<string>();
				list.Add("OFF");
				list.Add("LOW");
				list.Add("HIGH");
				return list;
			}
		}

		/// <summary>
		/// The list is rebuilt on each read, like the other option lists; its values match the
		/// choices ButtonBacklight accepts, with "OFF" also used when the value is empty.
		/// </summary>
		public string ButtonBacklight
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.ButtonBacklight;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "OFF";
				}
				CurrentDisplaySettingsOptionsModel.ButtonBacklight = value;
				RaisePropertyChanged("ButtonBacklight");
			}
		}

		public bool AccKeypadBackLight
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.AccKeypadBackLight;
			}
			// The value always reaches the model; _validationflag only chooses which notification
			// path announces it. HideSystemsZone and SwitchSysGrpLine below work the same way.
			set
			{
				CurrentDisplaySettingsOptionsModel.AccKeypadBackLight = value;
				if (_validationflag)
				{
					NotifyOfPropertyChange("AccKeypadBackLight");
				}
				else
				{
					RaisePropertyChanged("AccKeypadBackLight");
				}
			}
		}

		public bool HideSystemsZone
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.HideSystemsZone;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.HideSystemsZone = value;
				if (_validationflag)
				{
					NotifyOfPropertyChange("HideSystemsZone");
				}
				else
				{
					RaisePropertyChanged("HideSystemsZone");
				}
			}
		}

		public bool SwitchSysGrpLine
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.SwitchSysGrpLine;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.SwitchSysGrpLine = value;
				if (_validationflag)
				{
					NotifyOfPropertyChange("SwitchSysGrpLine");
				}
				else
				{
					RaisePropertyChanged("SwitchSysGrpLine");
				}
			}
		}

		/// <summary>
		/// True for the single XG50M radio ID. IsGroupbanksupportedRadio tests the same ID.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsXGCH100MOnly
		{
			get
			{
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG50M);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowXGSCH100MobileTooltip
		{
			get
			{
				if (!IsXGCH100MOnly)
				{
					return bRule.XGSCH100Tooltip();
				}
				return "";
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsTopBacklightTimeOutEnabled
		{
			get
			{
				return _isTopBacklightTimeOutEnabled;
			}
			// Reassigning TBT to itself sends the current top timeout back through its setter, so
			// the bindings that depend on TBT are notified again whenever this flag changes.
			set
			{
				_isTopBacklightTimeOutEnabled = value;
				RaisePropertyChanged("IsTopBacklightTimeOutEnabled");
				TBT = TBT;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsFrontBacklightTimeOutEnabled
		{
			get
			{
				return _isFrontBacklightTimeOutEnabled;
			}
			set
			{
				_isFrontBacklightTimeOutEnabled = value;
				RaisePropertyChanged("IsFrontBacklightTimeOutEnabled");
				// FBT is fed back through its own setter, which normalizes a stored "cont" variant
				// to "CONTINUOUS" and calls ValidateFBT. As a result, every front timeout flag
				// change also refreshes the timeout value.
				FBT = FBT;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsFrontBacklightEnabled
		{
			get
			{
				return _isFrontBacklightEnabled;
			}
			// Announces the dependent front-timeout flag too. The flag itself is raised through
			// both notification paths.
			set
			{
				_isFrontBacklightEnabled = value;
				RaisePropertyChanged("IsFrontBacklightEnabled");
				RaisePropertyChanged("IsFrontBacklightTimeOutEnabled");
				NotifyOfPropertyChange("IsFrontBacklightEnabled");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsShowBankEnable
		{
			get
			{
				return _isShowBankEnable;
			}
			set
			{
				_isShowBankEnable = value;
				RaisePropertyChanged("IsShowBankEnable");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsShowBankInfo
		{
			get
			{
				return _isShowBankInfo;
			}
			set
			{
				_isShowBankInfo = value;
				RaisePropertyChanged("IsShowBankInfo");
			}
		}

		public string UnitIDDisplay
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.UnitIDDisplay;
			}
			set
			{
				// The keywords "SYSTEM", "ALIASNAME" and "NONE" are turned into display text. For
				// example, "ALIASNAME" is stored as "System Line with Alias Name". Any other
				// string, including text already in display form, is stored unchanged.
				if (value == "SYSTEM")
				{
					value = "System Line";
				}
				else if (value == "ALIASNAME")
				{
					value = "System Line with Alias Name";
				}
				else if (value == "NONE")
				{
					value = "None";
				}
				CurrentDisplaySettingsOptionsModel.UnitIDDisplay = value;
				RaisePropertyChanged("UnitIDDisplay");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowdaytonaToolTip
		{
			get
			{
				return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("XL200PortableRail").ToString();
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowMobileToolTip
		{
			get
			{
				return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("ID_XL_185M_200M").ToString();
			}
		}

		/// <summary>
		/// True only for the XG50M radio ID. Reading it for that radio forces GroupBankDisplay to
		/// "None" and clears the bank enable flag and the ShowBank field, while keeping bank info
		/// visible. Each change is announced only when it actually happens.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsGroupbanksupportedRadio
		{
			get
			{
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG50M))
				{
					if (CurrentDisplaySettingsOptionsModel.GroupBankDisplay != "None")
					{
						// Writes the model directly, not through the GroupBankDisplay setter, so
						// IsAllRadio is not consulted and the setter's own flag logic does not
						// run.
						CurrentDisplaySettingsOptionsModel.GroupBankDisplay = "None";
						_isShowBankEnable = false;
						_showBank = false;
						RaisePropertyChanged("GroupBankDisplay");
						RaisePropertyChanged("IsShowBankEnable");
						RaisePropertyChanged("ShowBank");
					}
					if (!_isShowBankInfo)
					{
						_isShowBankInfo = true;
						RaisePropertyChanged("IsShowBankInfo");
					}
					return true;
				}
				return false;
			}
		}

		public DisplaySettingsOptionsModel CurrentDisplaySettingsOptionsModel
		{
			get
			{
				return _currentDisplaySettingsOptionsModel;
			}
		}

		public bool FollowNFPAforLED
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.FollowNFPAforLED;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.FollowNFPAforLED = value;
				RaisePropertyChanged("FollowNFPAforLED");
			}
		}

		public string TRBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.TRBT;
			}
			// TRBT, RBT, ERBT, OTBT, ORBT and FSMBT are stored exactly as given, with no default
			// or normalization, and each announces only itself.
			set
			{
				CurrentDisplaySettingsOptionsModel.TRBT = value;
				RaisePropertyChanged("TRBT");
			}
		}

		public string RBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.RBT;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.RBT = value;
				RaisePropertyChanged("RBT");
			}
		}

		public string ERBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.ERBT;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.ERBT = value;
				RaisePropertyChanged("ERBT");
			}
		}

		public string OTBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.OTBT;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.OTBT = value;
				RaisePropertyChanged("OTBT");
			}
		}

		public string ORBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.ORBT;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.ORBT = value;
				RaisePropertyChanged("ORBT");
			}
		}

		public string FSMBT
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.FSMBT;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.FSMBT = value;
				RaisePropertyChanged("FSMBT");
			}
		}

		public bool FBLOutofrange
		{
			get
			{
				return CurrentDisplaySettingsOptionsModel.FBLOutofrange;
			}
			set
			{
				CurrentDisplaySettingsOptionsModel.FBLOutofrange = value;
				RaisePropertyChanged("FBLOutofrange");
			}
		}

		/// <summary>
		/// Called by the model-based constructor only. Both timeout flags start enabled and bank
		/// info starts visible while its enable flag is off, until IsDaytona, IsAllRadio or the
		/// setters recompute them.
		/// </summary>
		public void InitDefaultValues()
		{
			FrontBackLightList.IndexOf(FrontBackLight);
			_isFBTInitial = true;
			_isTopBacklightTimeOutEnabled = true;
			_isFrontBacklightTimeOutEnabled = true;
			_backlightLevel = "6";
			_showBank = false;
			_isToggleAlertMessageEnable = false;
			_isBacklightLevelEnable = false;
			_isBacklightTimeoutEnable = false;
			_isShowBankEnable = false;
			_isSysGrpFontSizeEnable = false;
			_isShowBankInfo = true;
		}

		/// <summary>
		/// Announces FBT again without checking or changing its value; the FBT setter and
		/// RunBusinessRule both call it.
		/// </summary>
		public void ValidateFBT()
		{
			NotifyOfPropertyChange("FBT");
		}

		public void ValidateFrontBrightness()
		{
			RaisePropertyChanged("FrontBrightness");
		}

		public void IncrementFrontBrightness()
		{
			// The stored text goes through Convert.ToDouble, and the step is one whole unit. For
			// example, "4" becomes "5". The result passes through the FrontBrightness setter,
			// which notifies the increment and decrement enable flags.
			FrontBrightness = Convert.ToString(Convert.ToDouble(CurrentDisplaySettingsOptionsModel.FrontBrightness) + 1);
			RaisePropertyChanged("FrontBrightness");
		}

		public void DecrementFrontBrightness()
		{
			FrontBrightness = Convert.ToString(Convert.ToDouble(CurrentDisplaySettingsOptionsModel.FrontBrightness) - 1);
			RaisePropertyChanged("FrontBrightness");
		}

		public void ValidateTBT()
		{
			NotifyOfPropertyChange("TBT");
		}

		public void ValidateTopBrightness()
		{
			RaisePropertyChanged("TopBrightness");
		}

		/// <summary>
		/// Uses the same whole-unit double step as the front brightness. For example, "3" becomes
		/// "4", and DecrementTopBrightness takes it back to "3".
		/// </summary>
		public void IncrementTopBrightness()
		{
			TopBrightness = Convert.ToString(Convert.ToDouble(CurrentDisplaySettingsOptionsModel.TopBrightness) + 1);
			RaisePropertyChanged("TopBrightness");
		}

		public void DecrementTopBrightness()
		{
			TopBrightness = Convert.ToString(Convert.ToDouble(CurrentDisplaySettingsOptionsModel.TopBrightness) - 1);
			RaisePropertyChanged("TopBrightness");
		}

		public void RunBusinessRule()
		{
			// The increment and decrement calls run in pairs, and only on whole-number text, as the
			// step buttons' enable flags require, so each brightness value ends where it started and
			// the related change notifications are raised along the way. Empty, null or fractional
			// text is left as it is.
			ValidateFBT();
			ValidateFrontBrightness();
			if (!string.IsNullOrEmpty(FrontBrightness) && bRule.ValidateOnlyNumerics(FrontBrightness))
			{
				IncrementFrontBrightness();
				DecrementFrontBrightness();
			}
			ValidateTBT();
			ValidateTopBrightness();
			if (!string.IsNullOrEmpty(TopBrightness) && bRule.ValidateOnlyNumerics(TopBrightness))
			{
				IncrementTopBrightness();
				DecrementTopBrightness();
			}
			ValidateAdjustBrightness();
			ValidateAdjustContrast();
		}

		public void ValidateAdjustBrightness()
		{
			RaisePropertyChanged("AdjustBrightness");
		}

		/// <summary>
		/// Uses Convert.ToInt32, unlike the brightness steps. "3" becomes "4", but fractional text
		/// such as "2.5" makes the conversion throw FormatException.
		/// </summary>
		public void IncrementAdjustBrightness()
		{
			AdjustBrightness = Convert.ToString(Convert.ToInt32(CurrentDisplaySettingsOptionsModel.AdjustBrightness) + 1);
			RaisePropertyChanged("AdjustBrightness");
		}

		public void DecrementAdjustBrightness()
		{
			AdjustBrightness = Convert.ToString(Convert.ToInt32(CurrentDisplaySettingsOptionsModel.AdjustBrightness) - 1);
			RaisePropertyChanged("AdjustBrightness");
		}

		public void ValidateAdjustContrast()
		{
			RaisePropertyChanged("AdjustContrast");
		}

		/// <summary>
		/// Same integer stepping as AdjustBrightness: "7" becomes "8", and DecrementAdjustContrast
		/// turns "7" into "6".
		/// </summary>
		public void IncrementAdjustContrast()
		{
			AdjustContrast = Convert.ToString(Convert.ToInt32(CurrentDisplaySettingsOptionsModel.AdjustContrast) + 1);
			RaisePropertyChanged("AdjustContrast");
		}

		public void DecrementAdjustContrast()
		{
			AdjustContrast = Convert.ToString(Convert.ToInt32(CurrentDisplaySettingsOptionsModel.AdjustContrast) - 1);
			RaisePropertyChanged("AdjustContrast");
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		/// <summary>
		/// During explicit disposal, events are unsubscribed first, and the finally block still
		/// runs the base cleanup if that throws. The return statement skips the base.Dispose(false)
		/// call, so the base runs once on each path.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					UnsubscribeEvents();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
