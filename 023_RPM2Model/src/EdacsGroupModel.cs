/*
 * Models one EDACS group entry in a group set: its ID, voice mode, key number, key choice,
 * lighting choice and a row of on/off flags. GroupId is validated whenever it is set. KeyNumber is
 * validated whenever KeyNumber or SelectedVoiceMode changes, because its range applies only in
 * encrypted mode. The validators do nothing until a CurrentPersonalityModel is attached, and the
 * constructor and SetDefaultValues write fields directly. RunBusinessRule runs the base class
 * rules plus both checks, and GetAdditionalString supplies a suffix that identifies the group by
 * its Order and ChannelName.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class EdacsGroupModel : SetChildItemBase
    {
        #region Variable Declaration
        private string? _groupId;
        private string? _selectedVoiceMode;
        private string? _selectedVGEKey;
        private int _keyNumber;
        private bool _transmit;
        private bool _receive;
        private bool _calls;
        private bool _scanListMember;
        private bool _scan;
        private bool _backLight;
        private bool _alertTones;
        private string? _selectedIntelligentLighting;
        #endregion Variable Declaration

        #region Constructor
        public EdacsGroupModel()
        {
            ElementName = AppConstants.CompareJsonClasses.EdacsGroup;
            SetDefaultValues();
        }
        #endregion Constructor

        [CompareProperty(AppConstants.EDACSGrouptringsYAML.GroupID, 8, false, "", "", false)]
        [DefaultValue(AppConstants.EDACSGrouptrings.Zero)]
        [Field(FieldName = AppConstants.EDACSGrouptringsYAML.GroupID, SupportedRadios = ErrorHandlingForRadios.D2198 | ErrorHandlingForRadios.D2198_3 | ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500) ]
        public string? GroupId
        {
            get
            {
                return _groupId;
            }
            set
            {
                // The value is stored first so ValidateGroupID reads the new text; an invalid ID
                // stays in the field with an error recorded.
                _groupId = value;                           
                ValidateGroupID();
                
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.VoiceMode, 10, false, "", "", false)]
        [DefaultValue(AppConstants.ChannelsStrings.Analog)]
        public string? SelectedVoiceMode
        {
            get { return _selectedVoiceMode; }
            set
            {
                _selectedVoiceMode = value;
                // Changing the voice mode re-checks KeyNumber, so switching to or from Encrypted
                // adds or clears the key number error.
                ValidateKeyNumber();
            }
        }

        [CompareProperty(AppConstants.EDACSGrouptrings.DESVGEKey, 11, false, "", "", false)]
        [DefaultValue(AppConstants.ChannelsStrings.Key1)]
        public string? SelectedVGEKey
        {
            get { return _selectedVGEKey; }
            set
            {
                _selectedVGEKey = value;
            }
        }

        [CompareProperty(AppConstants.ChannelsStrings.AESKeyNumber, 12, false, "", "", false)]
        [Field(FieldName = AppConstants.EDACSGrouptringsYAML.KeyNumber, SupportedRadios = ErrorHandlingForRadios.D2198 | ErrorHandlingForRadios.D2198_3 | ErrorHandlingForRadios.D2199 | ErrorHandlingForRadios.D9500)]
        [DefaultValue(0)]
        public int KeyNumber
        {
            get { return _keyNumber; }
            set
            {
                _keyNumber = value;
                // KeyNumber is an int, so only its range is checked, and only in Encrypted mode.
                ValidateKeyNumber();
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.Transmit, 14, false, "", "", false)]
        [DefaultValue(true)]
        public bool Transmit
        {
            get { return _transmit; }
            set
            {
                _transmit = value;
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.Receive, 16, false, "", "", false)]
        [DefaultValue(true)]
        public bool Receive
        {
            get { return _receive; }
            set
            {
                _receive = value;
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.Calls, 15, false, "", "", false)]
        [DefaultValue(true)]
        public bool Calls
        {
            get { return _calls; }
            set
            {
                _calls = value;
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.ScanListMember, 18, false, "", "", false)]
        [DefaultValue(true)]
        public bool ScanListMember
        {
            get { return _scanListMember; }
            set
            {
                _scanListMember = value;
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.Scan, 17, false, "", "", false)]
        [DefaultValue(false)]
        public bool Scan
        {
            get { return _scan; }
            set
            {
                _scan = value;
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.Backlight, 20, false, "", "", false)]
        [DefaultValue(true)]
        public bool BackLight
        {
            get { return _backLight; }
            set
            {
                _backLight = value;
            }
        }

        [CompareProperty(AppConstants.SpecificChannelsStrings.AlertTones, 19, false, "", "", false)]
        [DefaultValue(true)]
        public bool AlertTones
        {
            get { return _alertTones; }
            set
            {
                _alertTones = value;
            }
        }

        [CompareProperty(AppConstants.EDACSGrouptrings.VisualGroupIdentification, 13, false, "", "", false)]
        [DefaultValue(AppConstants.ChanneTypesStr.White)]
        public string? SelectedIntelligentLighting
        {
            get { return _selectedIntelligentLighting; }
            set
            {
                _selectedIntelligentLighting = value;
            }
        }

        /// <summary>
        /// Clears the previous GroupId error, then flags empty, non-numeric or out-of-range text
        /// with a single translated message on txtGrpID.
        /// </summary>
        public void ValidateGroupID()
        {
            if(CurrentPersonalityModel != null)
            {
                bool validated = false;
                RemoveError("GroupId", string.Empty);
                bool hasError = false;
                string groupIdErrorMessage = "";
                if (!string.IsNullOrEmpty(_groupId))
                {
                    if (BRule.ValidateOnlyNumerics(_groupId))
                    {
                        // The ID is read as a double so that very large numeric text still reaches
                        // the range check.
                        var clrId = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_groupId));
                        // Example: "1" and "2048" pass, while "0" and "2049" fail.
                        if (!validated && (clrId < 1 || clrId > 2048))
                        {
                            hasError = true;
                        }
                    }
                    else
                    {
                        hasError = true;
                    }
                }
                else
                {
                    hasError = true;
                }
                if (hasError)
                {
                    var message = string.Format(Translate.Translate(AppConstants.EDACSGrouptrings.GrpIdEDACSMsg).ToString());
                    SetDataError("GroupId", message, "txtGrpID");
                }
                else
                {
                    if (!string.IsNullOrEmpty(groupIdErrorMessage))
                    {
                        SetDataError("GroupId", groupIdErrorMessage.ToString(), "txtGrpID");
                    }
                }
                if (!string.IsNullOrEmpty(groupIdErrorMessage))
                {
                    SetDataError("UseGroupIdZero", groupIdErrorMessage.ToString(), "chkUGrpID0");
                }
            }
        }
        /// <summary>
        /// Clears the KeyNumber error, then adds one only when SelectedVoiceMode equals the
        /// Encrypted constant and the number is outside 0 to 65535, for example -1 or 65536. In any
        /// other mode every key number is accepted.
        /// </summary>
        public void ValidateKeyNumber()
        {
            if(CurrentPersonalityModel != null)
            {
                RemoveError("KeyNumber", string.Empty);
                if (SelectedVoiceMode == AppConstants.ChannelsStrings.Encrypted)
                {
                    if (_keyNumber < 0 || _keyNumber > 65535)
                    {
                        var message = string.Format(Translate.Translate(AppConstants.EDACSGrouptrings.AESKeyNoMsg).ToString());
                        SetDataError("KeyNumber", message, "txtKeyNo");
                    }
                }
            }
        }
        /// <summary>
        /// Base rules run first, then the two field checks; each check removes its own earlier
        /// error before evaluating again.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateGroupID();
            ValidateKeyNumber();
        }

        /// <summary>
        /// Base defaults are applied first, then every field of this class is written directly, so
        /// no validator runs and no errors are added.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _groupId = AppConstants.EDACSGrouptrings.Zero;
            _keyNumber = 0;
            _transmit = true;
            _receive = true;
            _calls = true;
            _alertTones = true;
            _scanListMember = true;
            _backLight = true;
            _selectedVGEKey = AppConstants.ChannelsStrings.Key1;
            _scan = false;
            _selectedVoiceMode = AppConstants.ChannelsStrings.Analog;
            _selectedIntelligentLighting = AppConstants.ChanneTypesStr.White;
        }
        #region Data Converter

        /// <summary>
        /// Example: Order 5 with ChannelName Fire gives " for Group 5 - Name = 'Fire'". With a null
        /// or empty name, only " for Group 5" is returned.
        /// </summary>
        public override string GetAdditionalString()
        {
            string additionalString = " for Group " + Order;
            if (!string.IsNullOrEmpty(ChannelName))
            {
                additionalString += " - Name = '" + ChannelName + "'";
            }
            return additionalString;
        }
        #endregion Data Converter
        /// <summary>
        /// Asks the attached personality to refresh this item's error details, passing null as the
        /// second argument; does nothing while detached.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }
}
