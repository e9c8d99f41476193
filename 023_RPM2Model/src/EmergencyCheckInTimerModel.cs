/*
 * Holds the emergency check-in timer settings: minimum, maximum and default timer as text, plus
 * increments, warning beeps, output alert mode and restart-on-PTT. Changing the minimum or maximum
 * re-validates both range fields and then the default, since the default is checked against the
 * current minimum and maximum. Changing the default re-validates only itself. The checks require
 * minimum and maximum within 5 to 60 with minimum below maximum, and the default between them.
 * Nothing is checked until CurrentPersonalityModel is set, and RunBusinessRule runs every check.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using Caliburn.Micro;
using System.Runtime.CompilerServices;

using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

using static RPM2_Utilities.Translator;
namespace RPM2_Model
{
    /// <summary>
    /// Emergency Check-In Timer Class
    /// </summary>
    public class EmergencyCheckInTimerModel : OptionsBase
    {  
        #region Private Members

        private string _minimumTimerRange;
        private string _maximumTimerRange;
        private string _defaultTimer;
        private bool _isrestartTimerOnPTTEnabled;
        private string _timerincrements;
        private string _warningbeepsstart;
        private string _extoutputalertmode;
        /// <summary>
        /// Message used when minimum equals maximum; it is translated once, when the object is
        /// created, not on each validation.
        /// </summary>
        string minMaxErr = string.Format(Translate.Translate("MinMaxNotEqual").ToString());
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EmergencyCheckInTimerModel() : base()
        {
            ElementName = "Emergency Check-In Timer Option";
            // Writes the fields directly, so no validation runs while constructing.
            SetDefaultValues();
        }
        #endregion
        #region Properties

        /// <summary>
        /// Property method to set or return Timer Increments
        /// </summary>
        [CompareProperty(propertyDescription: "Timer Increments", propertyorder: (int)DataConfigOptionSeqNo.TimerIncrement, isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        [DefaultValue("1")]
        public string TimerIncrements
        {
            get
            {
                return _timerincrements;
            }
            set
            {
                _timerincrements = value;
            }
        }

        /// <summary>
        /// Property method to set or return Warning Beeps Start
        /// </summary>
        [CompareProperty(propertyDescription: " Warning Beeps Start", propertyorder: (int)DataConfigOptionSeqNo.WarningBeepsStart, isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        [DefaultValue("Disabled")]
        public string WarningBeepsStart
        {
            get
            {
                return _warningbeepsstart;
            }
            set
            {
                _warningbeepsstart = value;
            }
        }

        /// <summary>
        /// Property method to set or return External Output Alert Mode
        /// </summary>
        [CompareProperty(propertyDescription: " Warning Beeps Start", propertyorder: (int)DataConfigOptionSeqNo.ExtOutputAlertMode, isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        [DefaultValue("Warning On")]
        public string ExtOutputAlertMode
        {
            get
            {
                return _extoutputalertmode;
            }
            set
            {
                _extoutputalertmode = value;
            }
        }

        /// <summary>
        /// Property method to set or return IsRestartTimerPTTEnabled
        /// </summary>
        [CompareProperty(propertyDescription: "Restart Timer On PTT", propertyorder: (int)DataConfigOptionSeqNo.RestartTimerOnPTT, isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        [DefaultValue(false)]
        public bool IsRestartTimerPTTEnabled
        {
            get
            {
                return _isrestartTimerOnPTTEnabled;
            }
            set
            {
                // The assignment is skipped when the value is unchanged.
                if (_isrestartTimerOnPTTEnabled != value)
                {
                    _isrestartTimerOnPTTEnabled = value;
                }
            }
        }

        /// <summary>
        /// Property method to return or set Minimum Timer Range
        /// </summary>
        [CompareProperty(propertyDescription: "Minimum Timer Range", propertyorder: (int)DataConfigOptionSeqNo.MinimumTimerRange, isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        [Field(FieldName = "Minimum Timer Range", SupportedRadios = ErrorHandlingForRadios.ASTRO25Personalities | ErrorHandlingForRadios.P25Personalaties)]
        [DefaultValue("5")]
        public string MinimumTimerRange
        {
            get
            {
                return this._minimumTimerRange;
            }
            set
            {
                // Only a changed value triggers validation; assigning the same text again leaves
                // existing errors as they are.
                if (this._minimumTimerRange != value)
                {
                    this._minimumTimerRange = value;
                    // The min/max check runs first, then the default check, because the default's
                    // bounds are the fields just changed.
                    ValidateMinimumMaximumTimerRange();
                    ValidateDefaultTimerRange();
                }
            }
        }



        /// <summary>
        /// Property method to return or set Default Timer 
        /// </summary>
        [CompareProperty(propertyDescription: "Default Timer ", propertyorder: (int)DataConfigOptionSeqNo.DefaultTimer, isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        [Field(FieldName = "Default Timer", SupportedRadios = ErrorHandlingForRadios.ASTRO25Personalities | ErrorHandlingForRadios.P25Personalaties)]
        [DefaultValue("60")]
        public string DefaultTimer
        {
            get
            {
                return this._defaultTimer;
            }
            set
            {
                if (this._defaultTimer != value)
                {
                    this._defaultTimer = value;
                    // Only the default is re-checked; errors on the minimum and maximum are left
                    // untouched.
                    ValidateDefaultTimerRange();
                }
            }
        }

        /// <summary>
        /// Property method to return or set Maximum Timer Range
        /// </summary>
        [CompareProperty(propertyDescription: "Maximum Timer Range", propertyorder: (int)DataConfigOptionSeqNo.MaximumTimerRange, isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        [Field(FieldName = "Maximum Timer Range", SupportedRadios = ErrorHandlingForRadios.ASTRO25Personalities | ErrorHandlingForRadios.P25Personalaties)]
        [DefaultValue("60")]
        public string MaximumTimerRange
        {
            get
            {
                return this._maximumTimerRange;
            }
            set
            {
                if (this._maximumTimerRange != value)
                {
                    this._maximumTimerRange = value;                    
                    // Same order as in the MinimumTimerRange setter.
                    ValidateMinimumMaximumTimerRange();
                    ValidateDefaultTimerRange();
                }
            }
        }

        #endregion

        #region validation
        /// <summary>
        /// Method to validate Minimum and Maximum Timer Range
        /// </summary>
        public void ValidateMinimumMaximumTimerRange()
        {



            string msg = (string.Format(Translate.Translate("minTimerValidRange").ToString()));
            string msg1 = string.Format(Translate.Translate("maxmintimerrange").ToString());
            // The limits 5 and 60 are fixed here. msg is used for out-of-range or unreadable
            // values, and msg1 when the maximum is below the minimum.
            ValidateMinimumMaximumRange("MinimumTimerRange", "MaximumTimerRange", this._minimumTimerRange, this._maximumTimerRange,
                5, 60, msg, "txtMinimumRange", "txtMaximumRange", msg1);
        }

        /// <summary>
        /// Method to validate Default Tmer Range
        /// </summary>
        public void ValidateDefaultTimerRange()
        {


            string msg = (string.Format(Translate.Translate("defaulttimerValidRange").ToString()));
            string msg1 = string.Format(Translate.Translate("maxmintimerrange").ToString());
            // Passes the current text of all three fields; a blank or non-numeric minimum or
            // maximum is read as 0 inside the check.
            ValidateDefaultTimerRange("DefaultTimer", this._defaultTimer, this._minimumTimerRange, this._maximumTimerRange,
               msg, "txtDefaultTimer", msg1);
        }

        /// <summary>
        /// Method to validate Default Timer Range
        /// </summary>
        /// <param name="property"></param>
        /// <param name="defaultTimerValue"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="errMsg"></param>
        /// <param name="defaultCtrlName"></param>
        /// <param name="maxMinRangeErr"></param>
        public void ValidateDefaultTimerRange(string property, string defaultTimerValue, string minValue, string maxValue, string errMsg, string defaultCtrlName, string maxMinRangeErr)
        {
            if (CurrentPersonalityModel != null)
            {
                // Clears only the default's error; errors on the minimum and maximum belong to
                // ValidateMinimumMaximumRange.
                RemoveError(property, "", false, "");

                // Stays 0 for blank or non-numeric input, which then falls to the error branch
                // below, as a literal 0 does.
                double val = 0;
                if (!string.IsNullOrEmpty(defaultTimerValue))
                {
                    if (BRule.ValidateOnlyNumerics(defaultTimerValue))
                        val = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(defaultTimerValue));
                }
                if (val != 0)
                {
                    double endVal = 0;
                    // An unreadable maximum becomes 0, so any positive default then fails the
                    // upper-bound check.
                    if (BRule.ValidateOnlyNumerics(maxValue) && (!string.IsNullOrEmpty(maxValue)))
                        endVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(maxValue));
                    double startVal = 0;
                    if (BRule.ValidateOnlyNumerics(minValue) && (!string.IsNullOrEmpty(minValue)))
                        startVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(minValue));

                    // Bounds are inclusive. Example: default 30 with min 5 and max 60 passes,
                    // default 60 also passes, and 70 or 3 gets errMsg.
                    if (val < startVal || val > endVal)
                        SetDataError(property, errMsg, defaultCtrlName, false, "");
                }
                else
                {
                    SetDataError(property, errMsg, defaultCtrlName, false, "");
                }
            }
        }

        /// <summary>
        /// Method to validate Minimum and Maximum Range
        /// </summary>
        /// <param name="minProperty"></param>
        /// <param name="maxProperty"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="minLimit"></param>
        /// <param name="maxLimit"></param>
        /// <param name="errMsg"></param>
        /// <param name="minCtrlName"></param>
        /// <param name="maxCtrlName"></param>
        /// <param name="maxMinRangeErr"></param>
        public void ValidateMinimumMaximumRange(string minProperty, string maxProperty, string minValue, string maxValue,
            int minLimit, int maxLimit, string errMsg, string minCtrlName, string maxCtrlName, string maxMinRangeErr)
        {
            if (CurrentPersonalityModel != null)
            {
                // Both flags are set together when min and max conflict. The limit checks below
                // are then skipped, so the conflict message is the only error shown.
                bool isTrueForOutOfRangeCheck = false;
                bool isTrueForMinMaxCompare = false;
                // Both fields' errors are cleared first because one call decides the errors for
                // both.
                RemoveError(minProperty, "", false, "");
                RemoveError(maxProperty, "", false, "");
                if ((!string.IsNullOrEmpty(maxValue)) && (!string.IsNullOrEmpty(minValue))
                    && (BRule.ValidateOnlyNumerics(maxValue)) && (BRule.ValidateOnlyNumerics(minValue)))
                {
                    double maxVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(maxValue));
                    double minVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(minValue));
                    // Example: min 40 and max 20 give both fields maxMinRangeErr, and no limit
                    // check follows.
                    if (maxVal < minVal)
                    {
                        SetDataError(maxProperty, maxMinRangeErr, maxCtrlName, false, "");
                        SetDataError(minProperty, maxMinRangeErr, minCtrlName, false, "");
                        isTrueForMinMaxCompare = true;
                        isTrueForOutOfRangeCheck = true;
                    }
                    else if (minVal == maxVal)
                    {

                        // Example: min 30 and max 30 give both fields minMaxErr, the text captured
                        // at construction.
                        SetDataError(minProperty, minMaxErr, minCtrlName, false, "");
                        SetDataError(maxProperty, minMaxErr, maxCtrlName, false, "");
                        isTrueForMinMaxCompare = true;
                        isTrueForOutOfRangeCheck = true;
                    }


                    // Example with limits 5 and 60: min 3 with max 60 marks only the minimum; min
                    // 5 with max 61 marks only the maximum.
                    if (!isTrueForMinMaxCompare)
                    {
                        if (minVal < minLimit || minVal > maxLimit)
                            SetDataError(minProperty, errMsg, minCtrlName, false, "");
                    }
                    if (!isTrueForOutOfRangeCheck)
                    {
                        if (maxVal > maxLimit || maxVal < minLimit)
                            SetDataError(maxProperty, errMsg, maxCtrlName, false, "");
                    }
                }
                else
                {
                    // Each blank or non-numeric side gets errMsg separately; when both are blank,
                    // both are marked.
                    if ((string.IsNullOrEmpty(maxValue)) || (!BRule.ValidateOnlyNumerics(maxValue)))
                        SetDataError(maxProperty, errMsg, maxCtrlName, false, "");

                    if ((string.IsNullOrEmpty(minValue)) || (!BRule.ValidateOnlyNumerics(minValue)))
                        SetDataError(minProperty, errMsg, minCtrlName, false, "");
                }
            }
        }
        #endregion

        #region method
        /// <summary>
        ///  Business Rule Method
        /// </summary>
        public override void RunBusinessRule()
        {
            // Runs the min/max check first, then the default check, in the same order as the
            // setters.
            ValidateMinimumMaximumTimerRange();
            ValidateDefaultTimerRange();
        }
        /// <summary>
        /// Sets default values to the Emergency Check-In Timer model class
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults first, then the fields directly, bypassing the setters. The defaults
            // pass every check: min 5 and max 60 lie within 5..60 and differ, and default 60 lies
            // between them.
            base.SetDefaultValues();
            this._minimumTimerRange = "5";
            this._maximumTimerRange = "60";
            this._defaultTimer = "60";
            this._timerincrements = "1";
            this._warningbeepsstart = "Disabled";
            this._extoutputalertmode = "Warning On";
        }
        #endregion
    }


}
