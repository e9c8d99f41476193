/*
 * Holds one editable row of the "Status/Message Options" feature-specific status table: a name, a
 * value string and an enabled flag. Setting the value or the enabled flag first checks the value's
 * range on this row, then asks the parent StatusMessageModel to look for duplicates across both
 * grids; the parent reports back through DuplicateNameSetError. SetDefaultStatus fills a row for a
 * known feature by writing the fields directly, so no validation runs for it. Validation does
 * nothing until the row is attached to a CurrentPersonalityModel.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.ComponentModel;

namespace RPM2_Model
{
    /// <summary>
    /// Used for FeatureSpecificstaus Model
    /// </summary>
    public class FeatureSpecificStatusModel :ChildDataElementModel
    {
        private string _statusName;
        private string _statusValue;
        private bool _isStatusEnabled;

        /// <summary>
        /// Starts with an empty name, an empty value and the row enabled, as set by
        /// SetDefaultValues.
        /// </summary>
        public FeatureSpecificStatusModel() : base()
        {
            ElementName = "Status/Message Options";
            SetDefaultValues();
        }

        public override void SetDefaultValues()
        {
            _statusName = string.Empty;
            _statusValue = string.Empty;
            _isStatusEnabled = true;
        }

        /// <summary>
        /// Get or Set
        /// </summary>
        [CompareProperty("Status Name", 1, false, "", "", false)]
        [Field(FieldName = "Status Value", SupportedRadios = ErrorHandlingForRadios.StandardRadios)]
        [DefaultValue("")]
        public string StatusName
        {
            get { return _statusName; }
            set
            {
                _statusName = value;
            }
        }

        /// <summary>
        /// Get or Set
        /// </summary>
        [CompareProperty("Status Value", 2, false, "", "", false)]
        [Field(FieldName = "Status Value", SupportedRadios = ErrorHandlingForRadios.StandardRadios)]
        [DefaultValue("")]
        public string StatusValue
        {
            get { return _statusValue; }
            // The range check runs before the duplicate check because ValidateStatusValue first
            // clears the StatusValue errors; duplicate errors that the parent sets afterwards are
            // therefore not wiped out by that clearing.
            set
            {
                _statusValue = value;
                ValidateStatusValue();
                ValidateDuplicateStatusValue();
            }
        }

        /// <summary>
        /// GEtor Setor Status
        /// </summary>
        [CompareProperty("IsStatus Enabled", 3, false, "", "", false)]
        [Field(FieldName = "IsStatus Enabled", SupportedRadios = ErrorHandlingForRadios.StandardRadios)]
        [DefaultValue(true)]
        public bool IsStatusEnabled
        {
            get { return _isStatusEnabled; }
            // Toggling the flag re-runs both checks, since a disabled row skips the range check
            // and so drops its range error.
            set
            {
                _isStatusEnabled = value;
                ValidateStatusValue();
                ValidateDuplicateStatusValue();
            }
        }

        /// <summary>
        /// Run Business Rules as per the Settings
        /// </summary>
        public override void RunBusinessRule()
        {
            // Adds nothing to the base rules; StatusValue is checked only through its own setters
            // and ValidateStatusValue.
            base.RunBusinessRule();
        }
        /// <summary>
        /// Used to Setting the Default value for Feature specific table
        /// </summary>
        /// <param name="status"></param>
        public void SetDefaultStatus(FeatureSpecificStatusEnum status)
        {
            // Each known enum member gets its enum description as the name and a fixed value
            // string. All of those values lie within the 12 to 240 range that ValidateStatusValue
            // checks. Any other member matches the default case and leaves both fields as they
            // were. Because the backing fields are written directly, no range or duplicate error
            // is raised, and IsStatusEnabled is not changed.
            switch (status)
            {
                case FeatureSpecificStatusEnum.BusComm:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.BusComm);
                    _statusValue = "208";
                    break;
                case FeatureSpecificStatusEnum.QuickAccess:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.QuickAccess);
                    _statusValue = "209";
                    break;
                case FeatureSpecificStatusEnum.Voip:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.Voip);
                    _statusValue = "210";
                    break;
                case FeatureSpecificStatusEnum.Phone:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.Phone);
                    _statusValue = "211";
                    break;
                case FeatureSpecificStatusEnum.P25:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.P25);
                    _statusValue = "212";
                    break;
                case FeatureSpecificStatusEnum.APCO25DisableStatus:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.APCO25DisableStatus);
                    _statusValue = "215";
                    break;
                case FeatureSpecificStatusEnum.PL_DPL:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.PL_DPL);
                    _statusValue = "216";
                    break;
                case FeatureSpecificStatusEnum.Analog:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.Analog);
                    _statusValue = "217";
                    break;
                case FeatureSpecificStatusEnum.TalkPermitTone:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.TalkPermitTone);
                    _statusValue = "218";
                    break;
                case FeatureSpecificStatusEnum.DES:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.DES);
                    _statusValue = "219";
                    break;
                case FeatureSpecificStatusEnum.DMRMain:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.DMRMain);
                    _statusValue = "220";
                    break;
                case FeatureSpecificStatusEnum.DMRDisableStatus:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.DMRDisableStatus);
                    _statusValue = "221";
                    break;
                case FeatureSpecificStatusEnum.DMRCrossmode:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.DMRCrossmode);
                    _statusValue = "222";
                    break;
                case FeatureSpecificStatusEnum.Encrypt:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.Encrypt);
                    _statusValue = "224";
                    break;
                case FeatureSpecificStatusEnum.AudioScrambling:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.AudioScrambling);
                    _statusValue = "225";
                    break;
                case FeatureSpecificStatusEnum.NXDNDisableStatus:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.NXDNDisableStatus);
                    _statusValue = "227";
                    break;
                case FeatureSpecificStatusEnum.HSDB:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.HSDB);
                    _statusValue = "228";
                    break;
                case FeatureSpecificStatusEnum.ListenIn:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.ListenIn);
                    _statusValue = "229";
                    break;
                case FeatureSpecificStatusEnum.ChannelSelectMode:
                    _statusName = CommonFunctionalities.GetDescriptionFromEnumValue(FeatureSpecificStatusEnum.ChannelSelectMode);
                    _statusValue = "230";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// If there is any Duplicate name or value in the status and message grid this function is called to show the Error.
        /// </summary>
        /// <param name="isError"></param>
        /// <param name="bothTableHaveSameValue"></param>
        public void DuplicateNameSetError(bool isError, bool bothTableHaveSameValue=false)
        {
            // Only adds an error. A call with isError false does nothing, so any earlier duplicate
            // error stays until something removes it. Errors go on StatusValue in the
            // FeatureSpecificStatusTableGrid. The message shown depends on whether the clash is
            // with the other table or inside this one.
            if (CurrentPersonalityModel != null && isError)
            {
                if (bothTableHaveSameValue)
                {
                    SetDataError("StatusValue", string.Format(Translator.Translate.Translate("TwoTableDupMsg").ToString()), "FeatureSpecificStatusTableGrid",false);
                }
                else
                {
                    SetDataError("StatusValue", string.Format(Translator.Translate.Translate("StatusDupMsg").ToString()), "FeatureSpecificStatusTableGrid", false);
                }
            }

        }
        /// <summary>
        /// BusiInsess rule General rule if the ID is less than 12 or Greater Than 240 then we will Display Error.
        /// </summary>
        public void ValidateStatusValue()
        {
            // Clears the StatusValue errors every time, so a row that is disabled or back in range
            // ends up with no range error. For an enabled row, an empty value or one that
            // BRule.ValidateRange does not accept for 12 to 240 sets an error. For example, "208"
            // lies inside the range and "300" lies outside it.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("StatusValue", "", false);
                if (IsStatusEnabled == true)
                {
                    if (string.IsNullOrEmpty(StatusValue) || BRule.ValidateRange(this.StatusValue, 12, 240) == false)
                    {
                        SetDataError("StatusValue", string.Format(Translator.Translate.Translate("StatusDupMsg").ToString()), "FeatureSpecificStatusTableGrid", false);
                    }

                }
            }

        }
        /// <summary>
        /// Used to Validate the ID based on Isstatus and Enalb and Duplicate Id
        /// using this function we will Show Error if the ID duplicate
        /// </summary>
        private void ValidateDuplicateStatusValue()
        {
            // The parent compares the ids of the status grid and the message grid, then calls
            // DuplicateNameSetError on rows that clash.
            if (CurrentPersonalityModel != null)
            {
                //To Validate both Grid ids
                (ParentModel as StatusMessageModel).ValidateDuplicateId();
            }
        }
    }
}
