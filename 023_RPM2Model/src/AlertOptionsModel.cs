/*
 * Holds alert tone settings, checks their numeric ranges, and keeps one ConfiguredAlertToneModel
 * row per ConfigurableAlertToneID. Setters for bounded values call a validator that first removes
 * the field's error and then sets it again if the value is bad. Every validator does nothing while
 * CurrentPersonalityModel is null, so RunBusinessRule reruns all of them once a personality is
 * attached. BuildDefaultConfigTones fills the tone rows through
 * CurrentPersonalityModel.AddCollections and, when the stored row count differs from the enum
 * count, rebuilds them and carries old volumes and audio files over by ID or by name.
 * AssignReferenceOnID passes the personality and this parent down to every row.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    /// <summary>
    /// This is the Alert Options Model class   
    /// </summary>
    public class AlertOptionsModel : OptionsBase
    {        
        #region Declarations

        #region Alert Options
        private bool _ReceiveAlertTone;                                 // Alert Tone
        private bool _readyToTalkTone;                                       // Ready To talk Tone
        private bool _PoneScanAlertTone;                                    // P1 Alert Tone
        private bool _outOfRangeAlert;                                      // Out of range Alert tone
        private bool _alternateAlert;                                       // Alternate Alert tone
        /// <summary>
        /// Range values are held as strings so non-numeric input can be stored and then reported by
        /// ValidateMaxMinTone instead of failing at assignment.
        /// </summary>
        private string _MinimumAlertTone;                               // Minimum Tone25
        private string _MaximumAlertTone;                               // Maximum Volume40

        /// <summary>
        /// Valid values are empty, the exact text "OFF", or a number from 0 to 40.
        /// </summary>
        private string _IndividualCallMinimumRingVolume;                // Individual Call Minimum Ring Volume
        private string _alertTone;                                   // Repeated out of Range Alert tone                                      
        private bool _emerAlertTone;                                        // Emer Alert Tone
        private bool _vRActivationTone;                                     // Voice Recognition Activation Tone
        private bool _altEmerTone;                                          // Alternate Emergency Tone                        
        private bool _IsExtRadioEnabled;                                    // Extreme radio Emergency Tone    
        /// <summary>
        /// Checked only while _IsExtRadioEnabled is true, and then it must be a number from 1 to
        /// 10.
        /// </summary>
        private string _ExtRadioDuration;                                   // Extreme Radio Emergency Tone Duration        
        private bool _nfpaTone;                                             // NFPA Out of Range Tone
        /// <summary>
        /// Checked only while _nfpaTone is true, and then it must be a number from 9 to 18.
        /// </summary>
        private string _minimumNFPAToneVolume;                              // NFPA Out of Range Tone Minium Volume                   
        /// <summary>
        /// Percentage text that is checked whenever a personality is attached, whatever the other
        /// flags are; valid range 5 to 50.
        /// </summary>
        private string _lowBatteryWarning;                                  // Low Battery Warning
        #endregion

        #region VA - Voice Data
        /// <summary>
        /// Starts empty rather than null, so the first BuildDefaultConfigTones call takes the Count
        /// == 0 path; rows are typed as the base class but are created and read back as
        /// ConfiguredAlertToneModel.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _configuredAudioTones = new ObservableCollection<ChildDataElementModel>();        // Configured Audio Alerts
        VoiceDataProgramInfo _Radioot;					                        // Overtemperature Voice data program information.
        VoiceDataProgramInfo _Radioleot;			                        // Radio Longexposureovertemperature Voice data program information.
        VoiceDataProgramInfo _RSMleot;				                        // RSM Longexposureovertemperature Voice data program information.
        #endregion
        #endregion

        #region function

        #region alert Options
        /// <summary>
        /// SetDefaultValues also calls BuildDefaultConfigTones, which only adds tone rows if
        /// CurrentPersonalityModel is already set; otherwise RunBusinessRule adds them later.
        /// </summary>
        public AlertOptionsModel()
        {
            ElementName = "Alert Options";
            SetDefaultValues();
        }
        /// <summary>
        ///  Receive Alert Tone 
        /// </summary>
        [CompareProperty("Receive Alert Tone", 1, false, "", "", false)]
        [DefaultValue(false)]
        public bool ReceiveAlertTone
        {
            get { return _ReceiveAlertTone; }
            set
            {
                _ReceiveAlertTone = value;
            }
        }
        /// <summary>
        /// Ready To talk Tone
        /// </summary>
        [CompareProperty("Ready To Talk Tone", 2, false, "", "", false)]
        [DefaultValue(true)]
        public bool ReadyToTalkTone
        {
            get { return _readyToTalkTone; }
            set
            {
                _readyToTalkTone = value;
            }
        }
        /// <summary>
        /// P1 Scan Alert Tone
        /// </summary>
        [CompareProperty("P1 Scan Alert Tone", 3, false, "", "", false)]
        [DefaultValue(false)]
        public bool PoneScanAlertTone
        {
            get { return _PoneScanAlertTone; }
            set
            {
                _PoneScanAlertTone = value;
            }
        }
        /// <summary>
        ///  Out of Range Alert Tone
        /// </summary>
        [CompareProperty("Initial Out Of Range Alert", 4, false, "", "", false)]
        [DefaultValue(false)]
        public bool OutOfRangeAlert
        {
            get { return _outOfRangeAlert; }
            set
            {
                _outOfRangeAlert = value;
            }
        }

        /// <summary>
        ///  Alternate Alert Tone
        /// </summary>
        [CompareProperty("Alternate Alert Tone", 5, false, "", "", false)]
        [DefaultValue(false)]
        public bool AlternateAlert
        {
            get { return _alternateAlert; }
            set
            {
                _alternateAlert = value;
            }
        }

        /// <summary>
        ///  Minimum Alert Tone
        /// </summary>
        [Field(FieldName = "Minimum AlertTone", SupportedRadios = ErrorHandlingForRadios.JPDD)]
        [CompareProperty("Minimum Alert Tone", 6, false, "", "", false)]
        [DefaultValue("0")]
        public string MinimumAlertTone
        {
            get { return _MinimumAlertTone; }
            set
            {
                _MinimumAlertTone = value;
                // Both bounds are rechecked on either setter because the rule that max must exceed
                // min spans both fields.
                ValidateMaxMinTone();
            }
        }

        /// <summary>
        /// Maximum Alert Tone
        /// </summary>
        [Field(FieldName = "Maximum AlertTone", SupportedRadios = ErrorHandlingForRadios.JPDD)]
        [CompareProperty("Maximum Alert Tone", 7, false, "", "", false)]
        [DefaultValue("40")]
        public string MaximumAlertTone
        {
            get { return _MaximumAlertTone; }
            set
            {
                _MaximumAlertTone = value;
                ValidateMaxMinTone();
            }
        }

        /// <summary>
        /// Individual Call Ring Volume
        /// </summary>
        [Field(FieldName = "Individual Call Minimum Ring Volume", SupportedRadios = ErrorHandlingForRadios.JPDD)]
        [CompareProperty("Individual Call Minimum Ring Volume", 8, false, "", "", false)]
        [DefaultValue("0")]
        public string IndividualCallMinimumRingVolume
        {
            get { return _IndividualCallMinimumRingVolume; }
            set
            {
                _IndividualCallMinimumRingVolume = value;
                // Validation runs on every assignment, including assignment of the same value, so
                // the error state always reflects the stored text.
                ValidationIndividualCallMinimumRingVolume();
            }
        }

        /// <summary>
        ///  Alert Tone
        /// </summary>
        [CompareProperty("Repeated Out of Range Alert Tone Interval", 10, false, "", "", false)]
        [DefaultValue("Disabled")]
        public string AlertTone
        {
            // Free text with no validation; the default "Disabled" matches its DefaultValue
            // attribute.
            get { return _alertTone; }
            set
            {
                _alertTone = value;
            }
        }

        /// <summary>
        /// Emergency alert tone
        /// </summary>
        [CompareProperty("Rx Emergency Wail Alert Tone", 11, false, "", "", false)]
        [DefaultValue(false)]
        public bool EmerAlertTone
        {
            get { return _emerAlertTone; }
            set
            {
                _emerAlertTone = value;
            }
        }
        
        /// <summary>
        /// VR(Voice recognition) Activation tone
        /// </summary>
        [CompareProperty("VR Activation Tone", 12, false, "", "", false)]
        [DefaultValue(false)]
        public bool VRActivationTone
        {
            get { return _vRActivationTone; }
            set
            {
                _vRActivationTone = value;
            }
        }

        /// <summary>
        /// Alternate Emergency Tone
        /// </summary>
        [CompareProperty("Alternate Emergency Tone", 13, false, "", "", false)]
        [DefaultValue(false)]
        public bool AltEmerTone
        {
            get { return _altEmerTone; }
            set
            {
                _altEmerTone = value;
            }
        }

        /// <summary>
        /// Extreme radio Emergency Tone
        /// </summary>
        [CompareProperty("Extreme Radio Emergency Tone", 14, false, "", "", false)]
        [DefaultValue(false)]
        [Field(FieldName = "Extreme Radio Emergency Tone", SupportedRadios = ErrorHandlingForRadios.JPD2 | ErrorHandlingForRadios.XL200P)]
        public bool IsExtRadioEnabled
        {
            get { return _IsExtRadioEnabled; }
            set
            {
                _IsExtRadioEnabled = value;
                // Turning the flag off clears any pending duration error, because the validator
                // removes the error before it looks at the flag.
                ValidationExtRadioDuration();
            }
        }

        /// <summary>
        /// Extreme Radio Emergency Tone Duration
        /// </summary>
        [CompareProperty("Extreme Radio Emergency Tone Duration", 15, false, "", "", false)]
        [DefaultValue("3")]
        [Field(FieldName = "Extreme Radio Emergency Tone Duration", SupportedRadios = ErrorHandlingForRadios.JPD2 | ErrorHandlingForRadios.XL200P)]
        public string ExtRadioDuration
        {
            get { return _ExtRadioDuration; }
            set
            {
                _ExtRadioDuration = value;
                // A bad duration is only reported while the flag is on, so an out-of-range value
                // can be stored silently while the tone is disabled.
                ValidationExtRadioDuration();
            }
        }
        #endregion

        /// <summary>
        /// Radioovertemperature Voice data program information.
        /// </summary>
        public VoiceDataProgramInfo Radioovertemperature
        {
            // Stored reference for the over-temperature voice data; RadiooverTemperature formats
            // it for comparison.
            get { return _Radioot; }
            set { _Radioot = value; }
        }

        /// <summary>
        /// RadioLongexposureovertemperature Voice data program information.
        /// </summary>
        public VoiceDataProgramInfo RadioLEOT
        {
            get { return _Radioleot; }
            set { _Radioleot = value; }
        }

        /// <summary>
        /// RSMLongexposureovertemperature Voice data program information.
        /// </summary>
        public VoiceDataProgramInfo RSMLEOT
        {
            get { return _RSMleot; }
            set { _RSMleot = value; }
        }

        /// <summary>
        /// Radiooverovertemperature name.
        /// </summary>
        [CompareProperty("Radio Over Temperature", 16, true, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string RadiooverTemperature
        {
            get
            {
                // Formats "Index Name", so index 7 and name Hot give "7 Hot"; it returns empty
                // when the reference is null, and the two getters below follow the same pattern.
                if (_Radioot != null)
                    return _Radioot.Index + " " + _Radioot.Name;
                return string.Empty;
            }
        }
        /// <summary>
        ///  RadioLongexposureovertemperature name.
        /// </summary>
        [CompareProperty("Radio Long Exposure Over Temperature", 17, true, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string RadioLongEOT
        {
            get
            {
                if (_Radioleot != null)
                    return _Radioleot.Index + " " + _Radioleot.Name;
                return string.Empty;
            }
        }
        /// <summary>
        /// RSMLongexposureovertemperature name.
        /// </summary>
        [CompareProperty("RSM Long Exposure Over Temperature", 18, true, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string RSMLongEOT
        {
            get
            {
                if (_RSMleot != null)
                    return _RSMleot.Index + " " + _RSMleot.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// NFPA Out of Range Tone
        /// </summary>
        [CompareProperty("NFPA Out of Range Tone", 19, false, "", "", false)]
        [DefaultValue(false)]
        public bool NFPAOutofRangeTone
        {
            get { return _nfpaTone; }
            set
            {
                _nfpaTone = value;
                // Disabling the tone removes a pending volume error, and enabling it rechecks the
                // current volume at once.
                ValidateNFPAOutOfRangeTone();
            }
        }

        /// <summary>
        /// NFPA Out of Range Tone Minimum Volume         
        /// </summary>        
        [CompareProperty("NFPA Out of Range Tone Minimum Volume", 20, false, "", "", false)]
        [DefaultValue("13")]
        [Field(FieldName = "NFPA Out of Range Tone Minimum Volume", SupportedRadios = ErrorHandlingForRadios.JPD2 | ErrorHandlingForRadios.XL200P)]
        public string MinimumNFPAToneVolume
        {
            get { return _minimumNFPAToneVolume; }
            set
            {
                _minimumNFPAToneVolume = value;
                // The volume is validated only while NFPAOutofRangeTone is true, so setting the
                // volume first and the flag second still ends with a correct error state.
                ValidateNFPAOutOfRangeTone();
            }
        }

        /// <summary>
        ///  Configured Audio Alerts 
        /// </summary>
        [CompareProperty("Configured Audio Alerts", 21, false, "", "", false)]
        [Field(FieldName = "Configured Audio Alert Tones", SupportedRadios = ErrorHandlingForRadios.JPD2 | ErrorHandlingForRadios.XL200P)]         
        public ObservableCollection<ChildDataElementModel> ConfiguredAudioAlerts
        {
            get { return _configuredAudioTones; }
            set
            {
                _configuredAudioTones = value;
            }
        }

        /// <summary>
        /// Low Battery Warning
        /// </summary>
        [CompareProperty("Low Battery Warning(%)", 22, false, "", "", false)]
        [DefaultValue("5")]        
        [Field(FieldName = "Low Battery Warning", SupportedRadios = ErrorHandlingForRadios.JPD2 | ErrorHandlingForRadios.XL200P)]
        public string LowBatteryWarning
        {
            get { return _lowBatteryWarning; }
            set
            {
                _lowBatteryWarning = value;
                // Unlike the NFPA and extreme-radio values, this one has no enabling flag, so
                // every change is validated.
                ValidateLowBatteryWarning();
            }
        }
        #endregion

        /// <summary>
        /// Common function to set default values of the application
        /// </summary>  
        public override void SetDefaultValues()
        {
            // When this runs from the constructor, boolean fields not assigned here are still
            // false, which agrees with their DefaultValue(false) attributes.
            base.SetDefaultValues();
            // The only boolean default that is true, matching DefaultValue(true) on
            // ReadyToTalkTone.
            _readyToTalkTone = true;            
            _MinimumAlertTone = "0";
            _MaximumAlertTone = "40";

            _IndividualCallMinimumRingVolume = "0";
            _alertTone = "Disabled";
            _IsExtRadioEnabled = false;
            _ExtRadioDuration = "3";
            _nfpaTone = false;
            _minimumNFPAToneVolume = "13";
            _lowBatteryWarning = "5";
            // Runs last so the tone rows are built after the scalar defaults; it has no effect
            // until a personality model is present.
            BuildDefaultConfigTones();
        }
        
        /// <summary>
        /// Accessor for setting Business RUles.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Reruns every field validator, since setters that ran before CurrentPersonalityModel
            // was set skipped validation entirely.
            ValidationIndividualCallMinimumRingVolume();
            ValidateMaxMinTone();
            ValidationExtRadioDuration();
            ValidateNFPAOutOfRangeTone();
            ValidateLowBatteryWarning();
            // Rows are created or realigned before their own rules run, so each enum value's row
            // exists when the loop below validates it.
            BuildDefaultConfigTones();
            foreach (ChildDataElementModel configuredTone in _configuredAudioTones)
            {
                configuredTone.RunBusinessRule();
            }
        }

        /// <summary>
        /// Each tone row receives this model's personality and this model as its parent before
        /// resolving its own references, which also lets the row's volume check run, since that
        /// check needs CurrentPersonalityModel.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            foreach (ChildDataElementModel configuredTone in _configuredAudioTones)
            {
                configuredTone.CurrentPersonalityModel = CurrentPersonalityModel;
                configuredTone.ParentModel = this;
                configuredTone.AssignReferenceOnID();
            }
        }

        /// <summary>
        /// Chooses between three cases: a null collection and an empty one both get a fresh set of
        /// rows, while a count that differs from the number of ConfigurableAlertToneID names
        /// triggers a rebuild that keeps old data. A collection whose count already matches is left
        /// untouched.
        /// </summary>
        private void BuildDefaultConfigTones()
        {
            bool insertAlertTones = false;
            bool modifyConfigTones = false;       // Flag to copy exiting set values during runtime expansion
            var alertList = new ObservableCollection<ConfiguredAlertToneModel>();  // build a list of elements to update from (only changed when adding a tone ID)
            
            // Determine if we need to Add or Update (if ToneID added) ConfiguredTone Elements of Default DataModel
            if (_configuredAudioTones == null)
            {  // initial Data acceptance from DataModel constructor, all entries have null refs
                // Replaces a null collection, which can only come from the setter being given
                // null.
                _configuredAudioTones = new ObservableCollection<ChildDataElementModel>();
                insertAlertTones = true;
            }
            else if (_configuredAudioTones.Count == 0)
            {    // Binary ingest
                insertAlertTones = true;
            }
            else if (_configuredAudioTones.Count != System.Enum.GetNames(typeof(ConfigurableAlertToneID)).Length) // Previous test database version, last entry dropped
            {
                insertAlertTones = true;
                modifyConfigTones = true;
            }

            // AddCollections is called on the personality model, so nothing happens without one;
            // the flags are worked out again on the next call.
            if (insertAlertTones && CurrentPersonalityModel != null)
            {
                if (modifyConfigTones)
                {  // We will save the existing data in case we add a new ToneID
                    // Old rows are copied into alertList before Clear so their volume and audio
                    // file survive the rebuild.
                    foreach (ConfiguredAlertToneModel entry in _configuredAudioTones)
                        alertList.Add(entry);

                    // After this, the loop below appends one row per enum value in Enum.GetValues
                    // order and sets its ToneID, whose setter refreshes the row's name.
                    _configuredAudioTones.Clear();            // delete the existing manually added lines from AddCollections
                }
                // Add all ConfigTones, need to use Current Personality for the "AddCollections" lookup
                foreach (int id in Enum.GetValues(typeof(ConfigurableAlertToneID)))
                {
                    ((ConfiguredAlertToneModel)CurrentPersonalityModel.AddCollections<ConfiguredAlertToneModel>(this, _configuredAudioTones)).ToneID
                        = (ConfigurableAlertToneID)id;
                }

                // Only rebuilt collections copy data back; a null or empty collection simply keeps
                // the fresh default rows.
                if (modifyConfigTones)
                {   // checking above for less than current ToneEntries, need to align rows, as entries could be added anywhere
                    // update the newly added rows with the old data, coded to work off of 1 or 2 added rows.
                    foreach (ConfiguredAlertToneModel copyEntry in alertList)
                    {
                        // The numeric enum value is used directly as a row index below.
                        int value = (int)copyEntry.ToneID;
                        ConfiguredAlertToneModel newEntry = null;
                        // If the old row's name still equals its enum description, the row is
                        // matched by ID; otherwise the new rows are scanned for one with the same
                        // ToneName.
                        if (copyEntry.ToneName == CommonFunctionalities.GetDescriptionFromEnumValue(copyEntry.ToneID))
                        {  // pick the row from the new table that has the same index as the old row
                            // This relies on the rebuilt rows being in enum order with values 0,
                            // 1, 2 and so on; an old row with ToneID value 2 copies into
                            // _configuredAudioTones[2].
                            newEntry = _configuredAudioTones[value] as ConfiguredAlertToneModel;
                        }
                        else // try and find a matching name
                        {
                            // Scans as many rows as there are enum names, and the first row with
                            // an equal name wins.
                            for (int i = 0; i < System.Enum.GetNames(typeof(ConfigurableAlertToneID)).Length; i++)
                            {
                                if ((_configuredAudioTones[i] as ConfiguredAlertToneModel).ToneName == copyEntry.ToneName)
                                {
                                    newEntry = _configuredAudioTones[i] as ConfiguredAlertToneModel;
                                    break;
                                }
                            }
                        }

                        // Old rows with no match are dropped. Only MinimumToneVolume and AudioFile
                        // carry over, while ToneID and ToneName come from the new row.
                        if (newEntry != null)
                        {
                            newEntry.MinimumToneVolume = copyEntry.MinimumToneVolume;
                            newEntry.AudioFile = copyEntry.AudioFile;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// An empty value passes. A number must lie from 0 to 40 after culture conversion, and any
        /// other text is accepted only if it is exactly "OFF". For example, "41" gets the range
        /// error whichever branch it takes, while "OFF" gets none.
        /// </summary>
        private void ValidationIndividualCallMinimumRingVolume()
        {
            if (CurrentPersonalityModel != null)
            {
                // The error is removed first so that a corrected value leaves no stale message;
                // the checks below set it again only if the value is still bad.
                RemoveError("IndividualCallMinimumRingVolume", "", false, "");

                if (!string.IsNullOrEmpty(_IndividualCallMinimumRingVolume))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_IndividualCallMinimumRingVolume))      //The comma is considered as decimal point in ASR version.
                    {
                        double value = Convert.ToDouble(_IndividualCallMinimumRingVolume.ConvertvaluetolocalCulture());

                        if ((value < 0) || (value > 40))
                        {
                            SetDataError("IndividualCallMinimumRingVolume", string.Format(Translate.Translate("IndividualCallMinimumRingVolumerange").ToString()),
                                       "txtIndividualCallMinimumRingVolume", false, "");
                        }

                    }
                    else if (_IndividualCallMinimumRingVolume != "OFF")
                    {
                        // Non-numeric text other than "OFF" gets the same range message as an
                        // out-of-range number.
                        SetDataError("IndividualCallMinimumRingVolume", string.Format(Translate.Translate("IndividualCallMinimumRingVolumerange").ToString()),
                                       "txtIndividualCallMinimumRingVolume", false, "");

                    }
                }
            }
        }

        /// <summary>
        /// Max must be 1 to 40, min must be 0 to 39, and max must be strictly greater than min. The
        /// ordering check runs only when both values are in range: min 20 with max 20 flags both
        /// fields, while min 45 with max 10 flags only min's range.
        /// </summary>
        private void ValidateMaxMinTone()
        {
            if (CurrentPersonalityModel != null)
            {                
                bool valid = true;
                // Both errors are cleared up front because either field can be flagged again by
                // any of the branches below.
                RemoveError("MinimumAlertTone", "", false, "");
                RemoveError("MaximumAlertTone", "", false, "");
                
                if ((!string.IsNullOrEmpty(_MaximumAlertTone)) && (!string.IsNullOrEmpty(_MinimumAlertTone)))
                {
                    if (BRule.ValidateOnlyNumerics(_MaximumAlertTone) && BRule.ValidateOnlyNumerics(_MinimumAlertTone))

                    {                        
                        // Values go through ConvertvaluetolocalCulture before parsing, so the text
                        // is read in the local number format.
                        double maxvalue = Convert.ToDouble((_MaximumAlertTone.ConvertvaluetolocalCulture()).ToString());
                        double minvalue = Convert.ToDouble((_MinimumAlertTone.ConvertvaluetolocalCulture()).ToString());
                        
                        if ((maxvalue < 1 || maxvalue > 40))
                        {
                            SetDataError("MaximumAlertTone", string.Format(Translate.Translate("maximumalertonerange").ToString()),
                                        "txtMaximumAlertTone", false, "");
                            valid = false;
                        }
                        if ((minvalue < 0 || minvalue > 39))
                        {
                            SetDataError("MinimumAlertTone", string.Format(Translate.Translate("minimumalertonerange").ToString()),
                                        "txtMinimumAlertTone", false, "");
                            valid = false;
                        }

                        // The valid flag keeps the ordering message from stacking on top of a
                        // range message that was already set.
                        if (maxvalue <= minvalue && valid)
                        {
                            SetDataError("MaximumAlertTone", string.Format(Translate.Translate("maximumalertonerangemaxvalue").ToString()),
                                      "txtMaximumAlertTone", false, "");
                            SetDataError("MinimumAlertTone", string.Format(Translate.Translate("minimumalertonerangeminvalue").ToString()),
                                        "txtMinimumAlertTone", false, "");
                        }
                    }
                    else
                    {
                        // The range and ordering checks need both values to be numeric, so in this
                        // branch only the non-numeric field or fields get an error.
                        if (!BRule.ValidateOnlyNumerics(_MinimumAlertTone))
                        {
                            SetDataError("MinimumAlertTone", string.Format(Translate.Translate("minimumalertonerange").ToString()),
                                       "txtMinimumAlertTone", false, "");
                        }
                        if (!BRule.ValidateOnlyNumerics(_MaximumAlertTone))
                        {
                            SetDataError("MaximumAlertTone", string.Format(Translate.Translate("maximumalertonerange").ToString()),
                                        "txtMaximumAlertTone", false, "");
                            
                        }
                    }
                }
                else
                {
                    // An empty bound is reported with the same range message as a bad number, and
                    // each empty field is flagged on its own.
                    if (string.IsNullOrEmpty(_MinimumAlertTone))
                    {
                        SetDataError("MinimumAlertTone", string.Format(Translate.Translate("minimumalertonerange").ToString()),
                                     "txtMinimumAlertTone", false, "");
                    }
                    if (string.IsNullOrEmpty(_MaximumAlertTone))
                    {
                        SetDataError("MaximumAlertTone", string.Format(Translate.Translate("maximumalertonerange").ToString()),
                                        "txtMaximumAlertTone", false, "");                       
                    }
                }
                }
        }

        /// <summary>
        /// Runs only while the extreme radio tone is enabled. Empty text, non-numeric text and
        /// values outside 1 to 10 all produce the same message, so "0" or "11" fail and "10"
        /// passes.
        /// </summary>
        private void ValidationExtRadioDuration()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ExtRadioDuration", "", false, "");
                if (_IsExtRadioEnabled)
                {
                    if (string.IsNullOrEmpty(_ExtRadioDuration))
                    {
                        SetDataError("ExtRadioDuration", string.Format(Translate.Translate("ExtRadiodurationerrormsg").ToString()),
                                    "ExtRadioDuration", false, "");
                        // Stops once an empty value has been reported, so the numeric checks below
                        // never see empty text.
                        return;
                    }
                    if (BRule.ValidateOnlyNumerics(_ExtRadioDuration))
                    {
                        double value = Convert.ToDouble(_ExtRadioDuration);

                        if ((value < 1 || value > 10))
                        {
                            SetDataError("ExtRadioDuration", string.Format(Translate.Translate("ExtRadiodurationerrormsg").ToString()),
                                       "ExtRadioDuration", false, "");
                        }
                    }
                    else
                    {
                        SetDataError("ExtRadioDuration", string.Format(Translate.Translate("ExtRadiodurationerrormsg").ToString()),
                                       "ExtRadioDuration", false, "");
                    }
                }
            }
        }

        /// <summary>
        /// Runs only while the NFPA tone is on; the value must be a number from 9 to 18. The
        /// default "13" passes, and "8" or "19" set the error.
        /// </summary>
        private void ValidateNFPAOutOfRangeTone()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MinimumNFPAToneVolume", "", false, "");

                if (_nfpaTone)
                {
                    if (string.IsNullOrEmpty(_minimumNFPAToneVolume))
                    {
                        SetDataError("MinimumNFPAToneVolume", string.Format(Translate.Translate("MinimumNFPAToneVolumeError").ToString()),
                                    "txtMinimumNFPAToneVolume", false, "");
                        // Early return for the same reason as in the duration check: an empty
                        // value gets exactly one error.
                        return;
                    }
                    if (BRule.ValidateOnlyNumerics(_minimumNFPAToneVolume))
                    {
                        double value = Convert.ToDouble(_minimumNFPAToneVolume);

                        if ((value < 9 || value > 18))
                        {
                            SetDataError("MinimumNFPAToneVolume", string.Format(Translate.Translate("MinimumNFPAToneVolumeError").ToString()),
                                       "txtMinimumNFPAToneVolume", false, "");
                        }

                    }
                    else
                    {
                        SetDataError("MinimumNFPAToneVolume", string.Format(Translate.Translate("MinimumNFPAToneVolumeError").ToString()),
                                       "txtMinimumNFPAToneVolume", false, "");

                    }
                }
            }
        }

        /// <summary>
        /// Accepts whole-number text from 5 to 50, so the default "5" sits on the lower bound and
        /// passes, while "4" or "51" fail; empty or non-numeric text gets the same message.
        /// </summary>
        private void ValidateLowBatteryWarning()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("LowBatteryWarning", "", false, "");

                if (string.IsNullOrEmpty(_lowBatteryWarning))
                {
                    SetDataError("LowBatteryWarning", string.Format(Translate.Translate("LowBatteryWarningRange").ToString()),
                                "txtLowBatteryWarning", false, "");
                    return;
                }
                if (BRule.ValidateOnlyNumerics(_lowBatteryWarning))
                {
                    double value = Convert.ToDouble(_lowBatteryWarning);

                    if ((value < 5 || value > 50))
                    {
                        SetDataError("LowBatteryWarning", string.Format(Translate.Translate("LowBatteryWarningRange").ToString()),
                                   "txtLowBatteryWarning", false, "");
                    }

                }
                else
                {
                    SetDataError("LowBatteryWarning", string.Format(Translate.Translate("LowBatteryWarningRange").ToString()),
                                   "txtLowBatteryWarning", false, "");

                }
            }
        }
    }

    /// <summary>
    /// Model class used to hold the configured alert tones.
    /// </summary>
    public class ConfiguredAlertToneModel : ChildDataElementModel
    {        
        #region Private Variables
        /// <summary>
        /// Inclusive bounds for MinimumToneVolume: 0 and 18 pass, and 19 or -1 set an error.
        /// </summary>
        private const int MIN_MINVOL = 0;
        private const int MAX_MINVOL = 18;        
        private ConfigurableAlertToneID _toneID;
        private string _toneName;        
        private VoiceDataProgramInfo _voiceFile;
        private int _minVol;
        #endregion Private Variables
        #region Public methods
        /// <summary>
        /// Rows built without an ID start as RADSVCCALL and keep its description as name until
        /// ToneID is assigned.
        /// </summary>
        public ConfiguredAlertToneModel()
        {
            _toneID = ConfigurableAlertToneID.RADSVCCALL;
            // ToneName and Name are taken from the enum value's description, which
            // BuildDefaultConfigTones compares against later to decide whether an old row can be
            // matched by ID.
            _toneName = CommonFunctionalities.GetDescriptionFromEnumValue(_toneID);
            Name = _toneName;
            ElementName = "Alert Options";
            SetDefaultValues();
        }
        public ConfiguredAlertToneModel(ConfigurableAlertToneID id)
        {
            _toneID = id;
            _toneName = CommonFunctionalities.GetDescriptionFromEnumValue(id);
            Name = _toneName;
            ElementName = "Alert Options";
            SetDefaultValues();
        }
        #endregion Public methods
        #region Public Properties
        [Field(FieldName = "ToneID", SupportedRadios = ErrorHandlingForRadios.XL200P)]
        [CompareProperty("Tone Id", 1, false, "", "", false)]
        public ConfigurableAlertToneID ToneID
        {
            // The setter refreshes ToneName and Name only when the ID actually changes, so
            // assigning the same ID keeps a ToneName that was set separately.
            get { return _toneID; }
            set
            {
                
                //FDP not triggering the string update  correctly do it here instead of the construtor, which happens prior to a database read in.

                if (_toneID != value)
                {
                    _toneID = value;
                    _toneName = CommonFunctionalities.GetDescriptionFromEnumValue(value);
                    Name = _toneName;
                }
            }
        }

        [Field(FieldName = "Tone / Event", SupportedRadios = ErrorHandlingForRadios.JPDD | ErrorHandlingForRadios.XL200P)]
        [CompareProperty("Tone Name", 2, false, "", "", false)]
        public string ToneName
        {
            get { return _toneName; }
            // Sets Name as well, which GetParentName returns. ToneID is left unchanged, so the
            // name and the ID can diverge, and BuildDefaultConfigTones checks for exactly that.
            set { Name = value; _toneName = value; }
        }

        /// <summary>
        /// Audio File name
        /// </summary>        
        [Field(FieldName = "Voice Annunciation File", SupportedRadios = ErrorHandlingForRadios.JPDD | ErrorHandlingForRadios.XL200P)]
        [CompareProperty("VA Filename", 3, false, "", "", false)]
        public VoiceDataProgramInfo AudioFile
        {
            get { return _voiceFile; }
            set { _voiceFile = value; }
        }

        [Field(FieldName = "Minimum Volume", SupportedRadios = ErrorHandlingForRadios.JPDD | ErrorHandlingForRadios.XL200P)]
        [CompareProperty("Min Tone Volume", 4, false, "", "", false)]
        public int MinimumToneVolume
        {
            get { return _minVol; }
            set
            {
                // Validation runs only when the value changes, so an unchanged value keeps any
                // existing error until RunBusinessRule checks it again.
                if (_minVol != value)
                {
                    _minVol = value;
                    ValidateMinVol();
                }
            }
        }
        #endregion Public Properties

        #region Private Methods and Properties
        /// <summary>
        /// The message is built from the two constants, so changing the bounds updates the text
        /// too; like the other validators it does nothing without a personality model.
        /// </summary>
        private void ValidateMinVol()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MinimumToneVolume", "", false, "");
                if ((_minVol < MIN_MINVOL) || (_minVol > MAX_MINVOL))
                {
                    SetDataError("MinimumToneVolume", "Value must be between " + MIN_MINVOL + " - " + MAX_MINVOL,
                                    "MinimumToneVolume", false, "");
                }
            }
        }
        /// <summary>
        /// Writes _minVol directly after the base defaults, bypassing the setter and its
        /// validation.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _minVol = 0;
        }

        /// <summary>
        /// Returns Name, which is the enum description or the last ToneName that was assigned.
        /// </summary>
        public override string GetParentName()
        {
            return Name;
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Rechecks the volume even when it never changed, which covers values that were set
            // before a personality model was attached.
            ValidateMinVol();
        }
        #endregion Private Methods and Properties
    }
}
