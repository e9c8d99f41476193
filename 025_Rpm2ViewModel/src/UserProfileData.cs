/*
 * Holds one user profile's device settings for the editor: audio switches and mic gains, front and
 * top backlight modes, brightness and timeout values, the indicator LED and voice annunciation.
 * Setters send their change notices through NotifyProperty, which marks the owning
 * UserProfileViewModel as edited and raises PropertyChanged. Brightness and timeout values are
 * kept as strings as typed and normalised in their setters. They are checked through the
 * IDataErrorInfo indexer, which uses the parent's bRule for numeric parsing and Translate for
 * messages. The parent must be set before validation runs or the brightness step flags are read
 * with non-empty values, and Dispose clears it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_ViewModel;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public partial class UserProfileData : PropertyChangedBase, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// Drops the reference to the owning view model; Dispose(true) calls it.
        /// </summary>
        private void ReleaseParent() {
            ParentViewModel = null;
        }
        /// <summary>
        /// Limits for the timeout fields, set in the static constructor: the indexer checks FBT
        /// against FRONTBRIGHTNESS_MIN, _MAX and _INCREMENT, and TBT against
        /// TOPBRIGHTNESS_INCREMENT. They are public and writable, so a change applies to every
        /// instance from the next validation on.
        /// </summary>
        public static double FRONTBRIGHTNESS_MIN;

        public static double FRONTBRIGHTNESS_MAX;

        public static double FRONTBRIGHTNESS_INCREMENT;

        public static int TOPBRIGHTNESS_MAX;

        public static double TOPBRIGHTNESS_INCREMENT;

        private bool _speaker;

        private bool _noiseCancellation;

        private bool _tones;

        private bool _keypadTones;

        private int _speakerMinimumVolume;

        private bool _externalALC;

        private int _externalMicGaindB;

        private bool _internalALC;

        private int _internalMicGaindB;

        private string _frontBackLight;

        /// <summary>
        /// Brightness is kept as the raw text from the UI, so it can be non-numeric until
        /// validation reports it.
        /// </summary>
        private string _frontBrightness;

        private string _topBackLight;

        private string _topBrightness;

        private string _indicatorLED;

        private bool _isTopBacklightTimeOutEnabled;

        private bool _isFrontBacklightTimeOutEnabled;

        /// <summary>
        /// Top and front backlight timeouts as text; _fBT may also hold "CONTINUOUS", which the FBT
        /// setter stores in place of its short forms.
        /// </summary>
        private string _tBT;

        private string _fBT;

        private bool _enableVoiceAnnunciation;

        /// <summary>
        /// Owner that supplies bRule for parsing and receives IsUserProfileEdited; it is null for
        /// instances made by the parameterless constructor until it is assigned.
        /// </summary>
        private UserProfileViewModel _parentViewModel;

        private string _Error;

        /// <summary>
        /// The owner is attached before the defaults are written, but the defaults bypass the
        /// setters, so creating the object does not mark the profile edited.
        /// </summary>
        public UserProfileData(UserProfileViewModel parentViewModel)
        {
            this.ParentViewModel = parentViewModel;
            this.InitDefaultValues();
        }

        /// <summary>
        /// Creates an instance with no owner, as XmlSerializer needs; its setters skip the
        /// owner-only steps until ParentViewModel is assigned.
        /// </summary>
        public UserProfileData()
        {
            this.InitDefaultValues();
        }

        /// <summary>
        /// Writes the backing fields directly, so no PropertyChanged is raised and the parent is
        /// not flagged as edited. For the same reason the timeout-enabled flags are not recomputed
        /// from the MOMENTARY defaults and keep their current values until a backlight setter runs.
        /// Fields it does not touch, such as the mic gains, keep whatever value they already had.
        /// </summary>
        public void InitDefaultValues()
        {
            this._speaker = true;
            this._frontBackLight = "MOMENTARY";
            this.FrontBackLightList.IndexOf(this.FrontBackLight);
            this._frontBrightness = "8";
            this._topBackLight = "MOMENTARY";
            this._topBrightness = "5";
            this._indicatorLED = "ON";
            this._tBT = "15";
            this._fBT = "15";
            this._enableVoiceAnnunciation = false;
        }

        /// <summary>
        /// Returns an empty string when timeOut parses as a number within min to max that is a
        /// whole multiple of increment. Otherwise it returns the translated FTBRangeValidation
        /// text, also for null, empty and non-numeric input. With min 0.5, max 30 and increment
        /// 0.5, "7.5" passes, "7.3" fails on the remainder, and "0" and "31" fail the range.
        /// Non-empty input needs ParentViewModel set, because bRule is read from it.
        /// </summary>
        public string ValidateTimeOutRule(string timeOut, double min, double max, double increment)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(timeOut))
            {
                if (this.ParentViewModel.bRule.ValidateOnlyNumericsForFloatValue(timeOut))
                {
                    double timeOutValue = this.ParentViewModel.bRule.ConvertToDouble(timeOut);
                    if (timeOutValue < min || timeOutValue > max || timeOutValue % increment != 0)
                    {
                        // The translated message is used as a format string with no arguments, so
                        // it must contain no {n} placeholders or String.Format throws a
                        // FormatException.
                        object[] timeOutArray = {};
                        result = string.Format(Translate.Translate("FTBRangeValidation").ToString(), timeOutArray);
                    }
                }
                else
                {
                    object[] timeOutArray = { };
                    result = string.Format(Translate.Translate("FTBRangeValidation").ToString(), timeOutArray);
                }
            }
            if (string.IsNullOrEmpty(timeOut))
            {
                object[] timeOutArray = { };
                result = string.Format(Translate.Translate("FTBRangeValidation").ToString(), timeOutArray);
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when brightness parses to a number whose integer part is 0 to
        /// 10. Otherwise, including null, empty or non-numeric input, it returns the translated
        /// HangTimeRange text. The int cast truncates toward zero, so "10.7" becomes 10 and passes,
        /// while "11" fails. Non-empty input needs ParentViewModel for bRule.
        /// </summary>
        public string ValidateBrightnessRule(string brightness)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(brightness))
            {
                if (this.ParentViewModel.bRule.ValidateOnlyNumericsForFloatValue(brightness))
                {
                    int brightnessValue = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(brightness));
                    if (brightnessValue < 0 || brightnessValue > 10)
                    {
                        object[] brightnessArray = {            };
                        result = string.Format(Translate.Translate("HangTimeRange").ToString(), brightnessArray);
                    }
                }
                else
                {
                    object[] brightnessArray = { };
                    result = string.Format(Translate.Translate("HangTimeRange").ToString(), brightnessArray);
                }
            }
            if (string.IsNullOrEmpty(brightness))
            {
                object[] brightnessArray = { };
                result = string.Format(Translate.Translate("HangTimeRange").ToString(), brightnessArray);
            }

            return result;
        }

        /// <summary>
        /// Change hook for the settings: flags the parent profile as edited when there is a parent,
        /// then raises PropertyChanged so bound views re-read the value.
        /// </summary>
        public void NotifyProperty(string propertyName)
        {
            if (this.ParentViewModel != null)
            {
                this.ParentViewModel.IsUserProfileEdited = true;
            }
            this.NotifyOfPropertyChange(propertyName);
        }

        // Re-raise the brightness values so their validation shows, as DisplaySettingsOptionsViewModel does.
        public void ValidateFBT() => NotifyOfPropertyChange("FBT");
        /// <summary>
        /// ValidateFBT and ValidateTBT raise the change directly and leave IsUserProfileEdited
        /// untouched, whereas the brightness variants go through NotifyProperty and do flag the
        /// profile.
        /// </summary>
        public void ValidateTBT() => NotifyOfPropertyChange("TBT");
        public void ValidateFrontBrightness() => NotifyProperty("FrontBrightness");
        public void ValidateTopBrightness() => NotifyProperty("TopBrightness");

        public string Error {
            get
            {
                return this._Error;
            }
        }

        /// <summary>
        /// Both brightness fields use the 0 to 10 rule. FBT uses the FRONTBRIGHTNESS limits unless
        /// it holds "CONTINUOUS", and TBT uses 0.5 to 30 with TOPBRIGHTNESS_INCREMENT. Any other
        /// field name gets an empty string, meaning no error.
        /// </summary>
        [XmlIgnore]
        string IDataErrorInfo.this[string fieldName] {
            get
            {
                string result = string.Empty;
                if (fieldName == "TopBrightness")
                {
                    result = this.ValidateBrightnessRule(this.TopBrightness);
                }
                else if (fieldName == "FrontBrightness")
                {
                    result = this.ValidateBrightnessRule(this.FrontBrightness);
                }
                else if (fieldName == "FBT")
                {
                    // The FBT setter stores "CONTINUOUS" for "cont", "CONT" and "continuous", so
                    // those inputs skip the numeric range check.
                    result = this.FBT == "CONTINUOUS" ? string.Empty : this.ValidateTimeOutRule(this.FBT, FRONTBRIGHTNESS_MIN, FRONTBRIGHTNESS_MAX, FRONTBRIGHTNESS_INCREMENT);
                }
                else if (fieldName == "TBT")
                {
                    result = this.ValidateTimeOutRule(this.TBT, 0.5, 30, TOPBRIGHTNESS_INCREMENT);
                }

                return result;
            }
        }

        /// <summary>
        /// A plain reference with no notification, so assigning it later re-runs no validation;
        /// XmlIgnore keeps it out of serialized profiles.
        /// </summary>
        [XmlIgnore]
        public UserProfileViewModel ParentViewModel {
            get
            {
                return this._parentViewModel;
            }
            set
            {
                this._parentViewModel = value;
            }
        }

        /// <summary>
        /// The bool and int settings below share one pattern: store the value, then call
        /// NotifyProperty. The profile is therefore marked edited even when the value is unchanged.
        /// </summary>
        public bool Speaker {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._speaker;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._speaker = value;
                this.NotifyProperty("Speaker");
            }
        }

        public bool NoiseCancellation {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._noiseCancellation;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._noiseCancellation = value;
                this.NotifyProperty("NoiseCancellation");
            }
        }

        public bool Tones {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._tones;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._tones = value;
                this.NotifyProperty("Tones");
            }
        }

        public bool KeypadTones {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._keypadTones;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._keypadTones = value;
                this.NotifyProperty("KeypadTones");
            }
        }

        public bool ExternalALC {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._externalALC;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._externalALC = value;
                this.NotifyProperty("ExternalALC");
            }
        }

        /// <summary>
        /// No range check is made here; any int is stored and announced.
        /// </summary>
        public int ExternalMicGaindB
        {
            get
            {
                return this._externalMicGaindB;
            }
            set
            {
                this._externalMicGaindB = value;
                this.NotifyProperty("ExternalMicGaindB");
            }
        }

        public bool InternalALC {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._internalALC;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._internalALC = value;
                this.NotifyProperty("InternalALC");
            }
        }

        public int InternalMicGaindB
        {
            get
            {
                return this._internalMicGaindB;
            }
            set
            {
                this._internalMicGaindB = value;
                this.NotifyProperty("InternalMicGaindB");
            }
        }

        public int SpeakerMinimumVolume
        {
            get
            {
                return this._speakerMinimumVolume;
            }
            set
            {
                this._speakerMinimumVolume = value;
                this.NotifyProperty("SpeakerMinimumVolume");
            }
        }

        /// <summary>
        /// Null or empty falls back to MOMENTARY. A value equal to BL_REALLY_OFF's Description is
        /// stored as BL_OFF's Description, an entry that FrontBackLightList offers. The timeout is
        /// enabled for any mode other than "ON" and "OFF".
        /// </summary>
        public string FrontBackLight
        {
            get
            {
                return this._frontBackLight;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "MOMENTARY";
                }
                this._frontBackLight = value;
                // Each description is read by reflection from the enum field's
                // DescriptionAttribute, and index [0] throws if the field has none.
                if (this._frontBackLight == (BackLightMode.BL_REALLY_OFF.GetType().GetField("BL_REALLY_OFF").GetCustomAttributes(typeof(DescriptionAttribute), false)[0] as DescriptionAttribute).Description)
                {
                    this._frontBackLight = (BackLightMode.BL_OFF.GetType().GetField("BL_OFF").GetCustomAttributes(typeof(DescriptionAttribute), false)[0] as DescriptionAttribute).Description;
                }
                // The check runs on the stored value after the mapping above, so "MOMENTARY" gives
                // true and "ON" gives false. The flag's own setter raises its notice before
                // FrontBackLight's.
                if (!(this._frontBackLight == "ON") && !(this._frontBackLight == "OFF"))
                {
                    this.IsFrontBacklightTimeOutEnabled = true;
                }
                else
                {
                    this.IsFrontBacklightTimeOutEnabled = false;
                }
                this.NotifyProperty("FrontBackLight");
            }
        }

        /// <summary>
        /// Null or empty input is ignored, leaving the previous brightness and raising nothing.
        /// Otherwise the new text is stored, and the value and both step-enable flags are announced
        /// so the increment and decrement controls re-evaluate.
        /// </summary>
        public string FrontBrightness
        {
            get
            {
                return this._frontBrightness;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._frontBrightness = value;
                    this.NotifyProperty("FrontBrightness");
                    this.NotifyProperty("IsEnableIncrementFrontBrightness");
                    this.NotifyProperty("IsEnableDecrementFrontBrightness");
                    // The validation refresh runs only with an owner, because the brightness rule
                    // reads bRule from it.
                    if (this.ParentViewModel != null)
                    {
                        this.ValidateFrontBrightness();
                        this.ParentViewModel.bRule.ConvertToDouble(this._frontBrightness);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same fallback and timeout rule as FrontBackLight, without the BL_REALLY_OFF
        /// mapping. Of the TopBackLightList choices, only MOMENTARY enables the timeout.
        /// </summary>
        public string TopBackLight
        {
            get
            {
                return this._topBackLight;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "MOMENTARY";
                }
                this._topBackLight = value;
                if (!(value == "ON") && !(this._topBackLight == "OFF"))
                {
                    this.IsTopBacklightTimeOutEnabled = true;
                }
                else
                {
                    this.IsTopBacklightTimeOutEnabled = false;
                }
                this.NotifyProperty("TopBackLight");
            }
        }

        /// <summary>
        /// Mirrors FrontBrightness: empty input is dropped, otherwise the value and step flags are
        /// announced and, with an owner, validation is refreshed.
        /// </summary>
        public string TopBrightness
        {
            get
            {
                return this._topBrightness;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._topBrightness = value;
                    this.NotifyProperty("TopBrightness");
                    this.NotifyProperty("IsEnableIncrementTopBrightness");
                    this.NotifyProperty("IsEnableDecrementTopBrightness");
                    if (this.ParentViewModel != null)
                    {
                        this.ValidateTopBrightness();
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty falls back to "ON"; other text is stored without being checked against
        /// IndicatorLEDList.
        /// </summary>
        public string IndicatorLED
        {
            get
            {
                return this._indicatorLED;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "ON";
                }
                this._indicatorLED = value;
                this.NotifyProperty("IndicatorLED");
            }
        }

        /// <summary>
        /// Builds a fresh list on each read: all BackLightMode values except BL_REALLY_OFF, turned
        /// into their descriptions in enum order. The backward loop removes BL_REALLY_OFF wherever
        /// the scan finds it.
        /// </summary>
        public List<string> FrontBackLightList {
            get
            {
                int count = CommonFunctionalities.EnumToList<BackLightMode>().Count - 1;
                List<BackLightMode> backLightModeListData = CommonFunctionalities.EnumToList<BackLightMode>();
                for (int i = count; i >= 0; i += -1)
                {
                    if (backLightModeListData[i] == BackLightMode.BL_REALLY_OFF)
                    {
                        backLightModeListData.Remove(BackLightMode.BL_REALLY_OFF);
                    }
                }

                List<string> backLightModeList = new List<string>();
                // This enumerator loop works as a foreach: each remaining mode is mapped to its
                // description and appended, and an empty list yields an empty result.
                List<BackLightMode>.Enumerator enumerator = backLightModeListData.GetEnumerator();
                if(enumerator.MoveNext())
                {
                    BackLightMode current;
                    do
                    {
                        current = enumerator.Current;
                        backLightModeList.Add(CommonFunctionalities.GetDescriptionFromEnumValue(current));
                    } while (enumerator.MoveNext());
                }

                return backLightModeList;
            }
        }

        /// <summary>
        /// Returns a new list on each read; this list and IndicatorLEDList hold the choices offered
        /// for TopBackLight and IndicatorLED.
        /// </summary>
        public List<String> TopBackLightList {
            get
            {
                return new List<string>()
                {
                    "OFF",
                    "MOMENTARY",
                    "ON"
                };
            }
        }

        public List<string> IndicatorLEDList {
            get
            {
                return new List<string>()
                {
                    "ON",
                    "OFF"
                };
            }
        }

        /// <summary>
        /// Set by the TopBackLight setter, and its own setter marks the profile edited as well.
        /// </summary>
        public bool IsTopBacklightTimeOutEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._isTopBacklightTimeOutEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isTopBacklightTimeOutEnabled = value;
                this.NotifyProperty("IsTopBacklightTimeOutEnabled");
            }
        }

        public bool IsFrontBacklightTimeOutEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._isFrontBacklightTimeOutEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isFrontBacklightTimeOutEnabled = value;
                this.NotifyProperty("IsFrontBacklightTimeOutEnabled");
            }
        }

        public bool EnableVoiceAnnunciation {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._enableVoiceAnnunciation;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._enableVoiceAnnunciation = value;
                this.NotifyProperty("EnableVoiceAnnunciation");
            }
        }

        /// <summary>
        /// The short forms "cont", "CONT" and "continuous" are stored as "CONTINUOUS". The
        /// comparison is case-sensitive, so "Cont" is stored as typed, and any other text,
        /// including null, is stored unchanged.
        /// </summary>
        public string FBT
        {
            get
            {
                return this._fBT;
            }
            set
            {
                if (string.Compare(value, "cont") == 0 || string.Compare(value, "CONT") == 0 || string.Compare(value, "continuous") == 0)
                {
                    this._fBT = "CONTINUOUS";
                }
                else
                {
                    this._fBT = value;
                }
                // FBT is announced twice: first by ValidateFBT, then by NotifyProperty, which also
                // flags the edit. This step has no owner check.
                this.ValidateFBT();
                this.NotifyProperty("FBT");
            }
        }

        /// <summary>
        /// Stored as typed, with no short-form mapping; the indexer checks it against 0.5 to 30 in
        /// steps of TOPBRIGHTNESS_INCREMENT.
        /// </summary>
        public string TBT
        {
            get
            {
                return this._tBT;
            }
            set
            {
                this._tBT = value;
                if (this.ParentViewModel != null)
                {
                    this.ValidateTBT();
                }
                this.NotifyProperty("TBT");
            }
        }

        /// <summary>
        /// The increment step is allowed while FrontBrightness is numeric according to bRule and
        /// below 10: "9" gives true, "10" gives false and empty gives false. Non-empty values
        /// require ParentViewModel, which supplies bRule.
        /// </summary>
        [XmlIgnore]
        public bool IsEnableIncrementFrontBrightness {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if (!string.IsNullOrEmpty(this.FrontBrightness) && this.ParentViewModel.bRule.ValidateOnlyNumerics(this.FrontBrightness))
                {
                    if (Convert.ToDouble(this.FrontBrightness) >= 10)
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
        /// For numeric text, decrement is refused at exactly 0 and above 10 and allowed otherwise:
        /// "5" and "10" give true, "0" and "12" give false.
        /// </summary>
        [XmlIgnore]
        public bool IsEnableDecrementFrontBrightness {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if (!string.IsNullOrEmpty(this.FrontBrightness) && this.ParentViewModel.bRule.ValidateOnlyNumerics(this.FrontBrightness))
                {
                    if (Convert.ToDouble(this.FrontBrightness) == 0 || Convert.ToDouble(this.FrontBrightness) > 10)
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
        /// Applies the IsEnableDecrementFrontBrightness rule to TopBrightness.
        /// </summary>
        [XmlIgnore]
        public bool IsEnableDecrementTopBrightness {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if (!string.IsNullOrEmpty(this.TopBrightness) && this.ParentViewModel.bRule.ValidateOnlyNumerics(this.TopBrightness))
                {
                    if (Convert.ToDouble(this.TopBrightness) == 0 || Convert.ToDouble(this.TopBrightness) > 10)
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
        /// Applies the IsEnableIncrementFrontBrightness rule to TopBrightness.
        /// </summary>
        [XmlIgnore]
        public bool IsEnableIncrementTopBrightness {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if (!string.IsNullOrEmpty(this.TopBrightness) && this.ParentViewModel.bRule.ValidateOnlyNumerics(this.TopBrightness))
                {
                    if (Convert.ToDouble(this.TopBrightness) >= 10)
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
        /// With disposing true the parent link is dropped; with false nothing happens.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
					if (disposing)
					{
					  ReleaseParent();
					}
        }

        /// <summary>
        /// Releases the parent, then tells the garbage collector this object needs no finalization.
        /// Afterwards ParentViewModel is null, so the same preconditions apply as for an instance
        /// without an owner.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once before the type is first used: the front timeout becomes 0.5 to 30 in steps of
        /// 0.5, and the top timeout step 0.5.
        /// </summary>
        static UserProfileData()
        {
            TOPBRIGHTNESS_MAX = 30;
            FRONTBRIGHTNESS_MIN = 0.5;
            FRONTBRIGHTNESS_MAX = 30;
            FRONTBRIGHTNESS_INCREMENT = 0.5;
            TOPBRIGHTNESS_INCREMENT = 0.5;
        }
    }
}
