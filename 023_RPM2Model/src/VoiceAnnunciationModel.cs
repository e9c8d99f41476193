/*
 * Holds the voice-announcement settings of a personality and validates the volume pair, the queue
 * timer and the audio config file, whose path must point to a file with a matching CRC. Setters
 * for the enable flag, volumes, queue timer and config path run the matching validators straight
 * away. RunBusinessRule and ActionOnRadioChange run all three validators after their base calls.
 * Each validator clears its own errors first and does nothing until CurrentPersonalityModel is
 * set. The toggling events are child elements: AssignReferenceOnID points them at this model and
 * its personality, and RunBusinessRule runs their rules before its own checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Security.Cryptography;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    public class VoiceAnnunciationModel : OptionsBase
    {
        private bool _enableVoiceAnnunciation;
        private bool _enableVerbosePlayback;
        private bool _powerOn;
        private string _VAQueueTimer;
        private string _priority1;
        private string _priority2;
        private string _priority3;
        private string _minimumVolume;
        private string _maximumVolume;
        private string _vACFilePath;
        /// <summary>
        /// These two numbers are only appended to the range error messages in ValidateMaxMinVolume;
        /// the limits actually tested are written as literals in that method.
        /// </summary>
        private int _minAllowedVol;
        private int _maxAllowedVol;
        private ObservableCollection<ChildDataElementModel> _vATogglingEventsList;
        /// <summary>
        /// Set to the config path once the CRC check passes, and emptied when the file is rejected
        /// while voice announcement is on.
        /// </summary>
        private string _filePath;

        public VoiceAnnunciationModel()
        {
            ElementName = "Voice Annunciation Settings";
            SetDefaultValues();
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _enableVoiceAnnunciation = false;
            _enableVerbosePlayback = false;
            _powerOn = false;
            _VAQueueTimer = "0";
            _priority1 = "Alert Tones";
            _priority2 = "RxAudio";
            _priority3 = "VA";
            _minimumVolume = "0";
            // Without a personality and synopsis, the maximum volume keeps its earlier value,
            // which is null if this runs from the constructor; ValidateMaxMinVolume then skips its
            // checks until a value is set.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null)
            {
                // XL-type radios default to 18 and all others to 40; the XL checks in
                // ValidateMaxMinVolume flag a maximum above 18.
                _maximumVolume = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? "18" : "40";
            }
            _minAllowedVol = 17;
            _maxAllowedVol = 18;
        }

        [CompareProperty("VA Toggling List", 10, false, "KeyEvents")]
        public ObservableCollection<ChildDataElementModel> VATogglingEventsList
        {
            get
            {
                if (_vATogglingEventsList == null)
                {
                    _vATogglingEventsList = new ObservableCollection<ChildDataElementModel>();
                }
                return _vATogglingEventsList;
            }
            set
            {
                _vATogglingEventsList = value;
            }
        }

        /// <summary>
        /// Children get this model as ParentModel and share its personality before resolving their
        /// own references, so their validators see the same personality as this model.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            // Reads the lazy property, so a list never assigned is created empty.
            foreach (ChildDataElementModel vaDataElements in VATogglingEventsList)
            {
                vaDataElements.CurrentPersonalityModel = CurrentPersonalityModel;
                vaDataElements.ParentModel = this;
                vaDataElements.AssignReferenceOnID();
            }
        }

        [CompareProperty("Voice Annuncation", 1)]
        [DefaultValue(false)]
        public bool EnableVoiceAnnunciation
        {
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    // On XL mobile radios the getter reports false whatever was stored, so every
                    // validator that reads it treats voice announcement as off; the synopsis is
                    // read here without a null check.
                    if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        return false;
                    }
                }
                return _enableVoiceAnnunciation;
            }
            set
            {
                // The stored flag changes first and then the file, volume and timer checks run
                // against it; each clears its old errors, so turning the feature off removes them.
                _enableVoiceAnnunciation = value;
                ValidateLoadAudioFileInEvent();
                ValidateMaxMinVolume();
                ValidateVAQueueTimer();
            }
        }

        [CompareProperty("Enable Verbose Playback", 2)]
        [DefaultValue(false)]
        public bool EnableVerbosePlayback
        {
            get
            {
                return _enableVerbosePlayback;
            }
            set
            {
                _enableVerbosePlayback = value;
            }
        }

        [CompareProperty("Power On", 3)]
        [DefaultValue(false)]
        public bool PowerOn
        {
            get
            {
                return _powerOn;
            }
            set
            {
                _powerOn = value;
            }
        }

        [CompareProperty("VAQueueTimer", 4)]
        [Field(FieldName = "VAQueueTimer", SupportedRadios = ErrorHandlingForRadios.VRM050 | ErrorHandlingForRadios.VRM150 | ErrorHandlingForRadios.XL200BODYCAM | ErrorHandlingForRadios.XL200DASHCAM | ErrorHandlingForRadios.XL200SPORTCAR)]
        [DefaultValue("0")]
        public string VAQueueTimer
        {
            get
            {
                return _VAQueueTimer;
            }
            set
            {
                _VAQueueTimer = value;
                // Revalidated on every assignment; a bad value is kept and flagged.
                ValidateVAQueueTimer();
            }
        }

        [CompareProperty("Priority 1", 5)]
        [DefaultValue("Alert Tones")]
        public string Priority1
        {
            get
            {
                return _priority1;
            }
            set
            {
                _priority1 = value;
            }
        }

        [CompareProperty("Priority 2", 6)]
        [DefaultValue("RxAudio")]
        public string Priority2
        {
            get
            {
                return _priority2;
            }
            set
            {
                _priority2 = value;
            }
        }

        [CompareProperty("Priority 3", 7)]
        [DefaultValue("VA")]
        public string Priority3
        {
            get
            {
                return _priority3;
            }
            set
            {
                _priority3 = value;
            }
        }

        [CompareProperty("Minimum Volume", 8)]
        [DefaultValue("0")]
        [Field(FieldName = "MinimumVolume", SupportedRadios = ErrorHandlingForRadios.None)]
        public string MinimumVolume
        {
            get
            {
                return _minimumVolume;
            }
            set
            {
                _minimumVolume = value;
                // Changing either volume revalidates both, since the errors depend on the pair.
                ValidateMaxMinVolume();
            }
        }

        [CompareProperty("Maximum Volume", 9)]
        [Field(FieldName = "MaximumVolume", SupportedRadios = ErrorHandlingForRadios.None)]
        public string MaximumVolume
        {
            get
            {
                return _maximumVolume;
            }
            set
            {
                _maximumVolume = value;
                ValidateMaxMinVolume();
            }
        }

        [CompareProperty("Select Audio Config File", 10)]
        [DefaultValue("")]
        [Field(FieldName = "VACFilePath", SupportedRadios = ErrorHandlingForRadios.VRM030 | ErrorHandlingForRadios.VRM050 | ErrorHandlingForRadios.VRM150 | ErrorHandlingForRadios.VCM150 | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200BODYCAM | ErrorHandlingForRadios.XL200DASHCAM | ErrorHandlingForRadios.XL200SPORTCAR)]
        public string VACFilePath
        {
            get
            {
                return _vACFilePath;
            }
            set
            {
                _vACFilePath = value;
                // Assigning a path can move the file on disk and replace the stored path, so
                // VACFilePath may read back differently from what was set.
                ValidateLoadAudioFileInEvent();
            }
        }

        [DefaultValue("")]
        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }

        /// <summary>
        /// Validate Max & Min Volume
        /// </summary>
        public void ValidateMaxMinVolume()
        {
            if (CurrentPersonalityModel != null)
            {
                // Both volume errors are cleared together, so fixing one side also drops an
                // outdated error on the other.
                RemoveError("MaximumVolume", string.Empty);
                RemoveError("MinimumVolume", string.Empty);
                // No check runs unless both values are non-empty and numeric and voice
                // announcement is on; a non-numeric volume therefore raises nothing here.
                if (!(string.IsNullOrEmpty(_maximumVolume)) && !(string.IsNullOrEmpty(_minimumVolume)) && BRule.ValidateOnlyNumerics(_maximumVolume) && BRule.ValidateOnlyNumerics(_minimumVolume) && EnableVoiceAnnunciation)
                {
                    var currentRadio = ErrorHandlingForRadios.VRM050 | ErrorHandlingForRadios.VRM150 | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL185P;
                    var currentRadio185202P = ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL200P;
                    double maximumVolume = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_maximumVolume));
                    double minimumVolume = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_minimumVolume));
                    var currentRadioMinVol = ErrorHandlingForRadios.None; var intVal = 0;
                    // currentRadioMinVol scopes the equal and order errors: with min 5 and max 30
                    // it takes the four flags in currentRadio, and with min 0 or max 0 it stays
                    // None.
                    if (minimumVolume > intVal && minimumVolume < 39 && maximumVolume > intVal && maximumVolume < 40)
                    {
                        currentRadioMinVol = currentRadio;
                    }

                    // This test needs min at most 17 and max below 18, for example 5 and 10, and
                    // then ORs in the XL185P and XL200P flags.
                    if (minimumVolume > intVal && minimumVolume <= 17 && maximumVolume > intVal && maximumVolume < 18)
                    {
                        currentRadioMinVol = currentRadioMinVol | currentRadio185202P;
                    }

                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        #region For XL type radios
                        // On XL radios a maximum above 18 and up to 40 gets the range error with
                        // 18 appended; a maximum above 40 skips it, so only the equal and order
                        // checks apply.
                        if (maximumVolume > 18 && maximumVolume <= 40)
                        {
                            SetDataError("MaximumVolume", string.Format(Translate.Translate("VoiceAnnunVolRange").ToString()) + _maxAllowedVol, "txtMaxVol", currentRadio185202P);
                        }
                        else
                        {
                            if (maximumVolume == minimumVolume)
                            {
                                SetDataError("MaximumVolume", string.Format(Translate.Translate("VolNotEqual").ToString()), "txtMaxVol", currentRadioMinVol);
                            }
                            else if (maximumVolume < minimumVolume)
                            {
                                SetDataError("MaximumVolume", string.Format(Translate.Translate("MaxGreatToMinVol").ToString()), "txtMaxVol", currentRadioMinVol);
                            }
                        }

                        // The minimum works the same way with 17 and 39: min 20 gets the range
                        // error, while min 12 with max 10 gets MinLessToMaxVol tagged XL185P and
                        // XL200P, and the maximum gets MaxGreatToMinVol tagged with
                        // currentRadioMinVol.
                        if (minimumVolume > 17 && minimumVolume <= 39)
                        {
                            SetDataError("MinimumVolume", string.Format(Translate.Translate("VoiceAnnunVolRange").ToString()) + _minAllowedVol, "txtMinVol", currentRadio185202P);
                        }
                        else
                        {
                            if (maximumVolume == minimumVolume)
                            {
                                SetDataError("MinimumVolume", string.Format(Translate.Translate("VolNotEqual").ToString()), "txtMinVol", currentRadio185202P);
                            }
                            else if (maximumVolume < minimumVolume)
                            {
                                SetDataError("MinimumVolume", string.Format(Translate.Translate("MinLessToMaxVol").ToString()), "txtMinVol", currentRadio185202P);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region For all other radios
                        // Other radios have no range check; equal or inverted values flag both
                        // fields, so max 10 with min 10 sets VolNotEqual on each.
                        if (maximumVolume == minimumVolume)
                        {
                            SetDataError("MaximumVolume", string.Format(Translate.Translate("VolNotEqual").ToString()), "txtMaxVol", currentRadioMinVol);
                            SetDataError("MinimumVolume", string.Format(Translate.Translate("VolNotEqual").ToString()), "txtMinVol", currentRadioMinVol);
                        }
                        else if (maximumVolume < minimumVolume)
                        {
                            SetDataError("MaximumVolume", string.Format(Translate.Translate("MaxGreatToMinVol").ToString()), "txtMaxVol", currentRadioMinVol);
                            SetDataError("MinimumVolume", string.Format(Translate.Translate("MinLessToMaxVol").ToString()), "txtMinVol", currentRadioMinVol);
                        }
                        #endregion
                    }
                }
            }
        }


        public bool ValidateCRCValueFromAudioConfig(string strConfigFile)
        {
            bool isFileValid = false;
            try
            {
                // A null or empty path returns false without touching the disk.
                if (!String.IsNullOrEmpty(strConfigFile))
                {
                    string folderName = Path.GetDirectoryName(strConfigFile);
                    FileParser fileParser = new FileParser(strConfigFile);
                    string strConfigString = "";
                    string strConfigCRC = "";
                    string calculatedCRC = "";
                    foreach (var section in fileParser.Sections)
                    {
                        // Section keys match by upper-cased substring, so a match ignores case and
                        // extra text around the marker; within a CRC section the last pair's value
                        // wins.
                        if (section.Key.ToUpper().Contains("CRC_START"))
                        {
                            foreach (var pair in section.Value)
                            {
                                strConfigCRC = pair.Value.ToString();
                            }
                        }

                        if (section.Key.ToUpper().Contains("AUDIOFILES_START"))
                        {
                            foreach (var pair in section.Value)
                            {
                                // Audio entries are joined as key#value; in parser order, so pairs
                                // 1=A.WAV and 2=B.WAV give "1#A.WAV;2#B.WAV;", and that exact text
                                // is hashed, which makes the result depend on entry order.
                                strConfigString = strConfigString + pair.Key.ToString() + "#" + pair.Value.ToString() + ";";
                            }
                        }
                    }
                    Crc32 crc32 = new Crc32();
                    // ASCII encoding turns any non-ASCII character into '?' before hashing.
                    byte[] b = System.Text.Encoding.ASCII.GetBytes(strConfigString);
                    foreach (byte x in crc32.ComputeHash(b))
                    {
                        // Each hash byte becomes two lowercase hex digits, so 0x0A gives "0a" and
                        // 0xFF gives "ff", in the order ComputeHash returns the bytes.
                        calculatedCRC = calculatedCRC + ((x.ToString("x").ToLower()).Length == 1 ? "0" + x.ToString("x").ToLower() : x.ToString("x").ToLower());
                    }
                    // The stored CRC is compared without regard to case; a file with no CRC
                    // section leaves it empty, which cannot match once the hash yields any bytes.
                    if (strConfigCRC.ToUpper() == calculatedCRC.ToUpper())
                    {
                        isFileValid = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while parsing or hashing counts as an invalid file; only the
                // exception source is written to the console.
                Console.WriteLine(ex.Source);
                isFileValid = false;
            }
            return isFileValid;
        }

        /// <summary>
        /// Load Audio File in Event
        /// </summary>
        public void ValidateLoadAudioFileInEvent()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("VACFilePath", string.Empty);
                // An empty path is an error only while voice announcement is on; when it is off,
                // the empty path falls through to the CRC check, fails it and reports nothing.
                if (string.IsNullOrEmpty(_vACFilePath) && EnableVoiceAnnunciation)
                {
                    _filePath = string.Empty;
                    SetDataError("VACFilePath", string.Format(Translate.Translate("ErrEmptyAudFile").ToString()), "BtnBrowse");
                    return;
                }
                // The renaming below runs whenever the CRC passes, even with voice announcement
                // off.
                if (ValidateCRCValueFromAudioConfig(_vACFilePath))
                {
                    var fileName = Path.GetFileNameWithoutExtension(_vACFilePath).ToUpper();
                    var currentPath = Path.GetDirectoryName(_vACFilePath);
                    // Base names longer than 12 characters are cut to their first 12 and given a
                    // .VAC extension, so the base name HIGHWAYPATROL01 becomes HIGHWAYPATRO.VAC in
                    // the same folder.
                    if (fileName.Length > 12)
                    {
                        var newName = fileName.Substring(0, 12);
                        var newPath = currentPath + "\\" + newName + ".VAC";
                        // When the helper approves, any file already at the shortened path is
                        // deleted and the config file is moved there, so the stored path follows
                        // the file; when it refuses, the path is cleared and an empty-file error
                        // is set.
                        if (CommonUtils.TruncateAudioConfigNameHelper(fileName, currentPath, "APP_NAME"))
                        {
                            if (File.Exists(newPath))
                            {
                                CommonFunctionalities.DeleteFile(newPath);
                            }
                            File.Move(_vACFilePath, newPath);
                            fileName = newName;
                            _vACFilePath = newPath;
                        }
                        else
                        {
                            _vACFilePath = string.Empty;
                            _filePath = "";
                            SetDataError("VACFilePath", string.Format(Translate.Translate("ErrEmptyAudFile").ToString()), "BtnBrowse");
                        }
                    }
                    // Reached for every file that passes the CRC check, so FilePath becomes the
                    // final path, or empty when the rename was refused.
                    _filePath = _vACFilePath;
                    return;
                }
                // A path whose file is missing, or exists but fails the CRC check, is an error
                // while voice announcement is on.
                if (EnableVoiceAnnunciation)
                {
                    _filePath = "";
                    SetDataError("VACFilePath", string.Format(Translate.Translate("ErrAudFile").ToString()), "BtnBrowse");
                    return;
                }
            }
        }

        /// <summary>
        /// Action on radio change
        /// </summary>
        public override void ActionOnRadioChange()
        {
            // A radio change can alter which limits and flags apply, so all three checks rerun in
            // the same order as RunBusinessRule.
            base.ActionOnRadioChange();
            ValidateMaxMinVolume();
            ValidateLoadAudioFileInEvent();
            ValidateVAQueueTimer();
        }

        /// <summary>
        /// Execute the validation rules on Load
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Children run their rules before this model's own checks.
            foreach (ChildDataElementModel vaDataElement in VATogglingEventsList)
            {
                vaDataElement.RunBusinessRule();
            }
            ValidateMaxMinVolume();
            ValidateLoadAudioFileInEvent();
            ValidateVAQueueTimer();
        }

        public void ValidateVAQueueTimer()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("VAQueueTimer", string.Empty);
                // Timer errors are raised only while voice announcement is on; with it off, the
                // cleared state stands.
                if (EnableVoiceAnnunciation)
                {
                    if (string.IsNullOrEmpty(_VAQueueTimer) || (!BRule.ValidateOnlyNumerics(_VAQueueTimer)))
                    {
                        SetDataError("VAQueueTimer", string.Format(Translate.Translate("VAQueueTimerErrMsg").ToString()), "VAQueueTimer");
                        return;
                    }

                    // ValidateOnlyNumerics is assumed to allow only digits; the value is read as a
                    // double so that values beyond the int range get the error.
                    double vaTimerValue = Convert.ToDouble(_VAQueueTimer);
                    // Both ends are inclusive: "0" and "10" pass, while "11" gets the same message
                    // as a non-numeric value.
                    if (vaTimerValue < 0 || vaTimerValue > 10)
                    {
                        SetDataError("VAQueueTimer", string.Format(Translate.Translate("VAQueueTimerErrMsg").ToString()), "VAQueueTimer");
                    }
                }
            }
        }
    }
}
