/*
 * Stores two password strings and a notes string for one option element and checks each one
 * whenever it is assigned. Each setter stores the value and then calls its own validator. A
 * validator runs only when CurrentPersonalityModel is set: it clears that property's previous
 * error and, if the value fails its checks, raises the "ToCheckLanguage" message against the
 * matching text control. RunBusinessRule runs all three validators over the stored fields.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel;

namespace RPM2_Model
{
    /// <summary>
    /// XL-Radios Option
    /// </summary>
    public class XLRadiosOption : OptionsBase
    {
        #region Fields
        private string _channelEditPassword;
        private string _maintenancePassword;
        private string _notes;
        #endregion

        #region Constructor
        public XLRadiosOption()
        {
            ElementName = "XL-Radio Option";
        }
        #endregion

        #region Properties

        [CompareProperty("Channel Edit Password", 1, false, "", "", false)]
        [DefaultValue("")]
        [Field(FieldName = "Channel Edit Password", SupportedRadios = (ErrorHandlingForRadios)47104)]
        public string ChannelEditPassword
        {
            get
            {
                return _channelEditPassword;
            }
            set
            {
                _channelEditPassword = value;
                // Validation must follow the store because the validator reads the field, not the
                // incoming value.
                ValidateChannelEditPwd();
            }
        }

        [CompareProperty("Maintenance Password", 2, false, "", "", false)]
        [DefaultValue("")]
        [Field(FieldName = "Maintenance Password", SupportedRadios = (ErrorHandlingForRadios)14336)]
        public string MaintenancePassword
        {
            get
            {
                return _maintenancePassword;
            }
            set
            {
                _maintenancePassword = value;
                ValidateMaintancePwd();
            }
        }

        [CompareProperty("Notes", 3, false, "", "", false)]
        [DefaultValue("")]
        [Field(FieldName = "Notes", SupportedRadios = (ErrorHandlingForRadios)47104)]
        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                _notes = value;
                ValidateNotes();
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Notes only need to pass the supported-language check; no special-character rule applies
        /// to them.
        /// </summary>
        private void ValidateNotes()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Notes", "", false, "");
                if (!CommonFunctionalities.IsInSupportedLanguage(_notes))
                {
                    SetDataError("Notes", Translate.Translate("ToCheckLanguage").ToString(), "txtNotes", false, "");
                }
            }
        }
        private void ValidateMaintancePwd()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MaintenancePassword", "", false, "");
                // Both the language check and the special-character check must pass, and either
                // failure gives the same "ToCheckLanguage" message. Unlike the channel edit
                // password, an empty value gets no exemption from the language check.
                if (!CommonFunctionalities.IsInSupportedLanguage(_maintenancePassword)||
                    !CommonFunctionalities.ValidateSpecialCharactersForPassword(_maintenancePassword))
                {
                    SetDataError("MaintenancePassword", Translate.Translate("ToCheckLanguage").ToString(), "txtMaintenancePassword", false, "");
                }
            }
        }
        private void ValidateChannelEditPwd()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ChannelEditPassword", "", false, "");
                // && binds tighter than ||, so this reads as (non-empty and not in a supported
                // language) or (fails the special-character check). An empty password therefore
                // skips the language test but still goes through
                // ValidateSpecialCharactersForPassword.
                if (!string.IsNullOrEmpty(_channelEditPassword) && !CommonFunctionalities.IsInSupportedLanguage(_channelEditPassword)||
                    !CommonFunctionalities.ValidateSpecialCharactersForPassword(_channelEditPassword))
                {
                    SetDataError("ChannelEditPassword", Translate.Translate("ToCheckLanguage").ToString(), "txtChannelEditPassword", false, "");
                }
            }
        }

        /// <summary>
        /// Re-runs all three checks on the stored fields, for example after CurrentPersonalityModel
        /// is attached to values that were set while validation was skipped.
        /// </summary>
        public override void RunBusinessRule()
        {
            ValidateChannelEditPwd();
            ValidateMaintancePwd();
            ValidateNotes();
        }
        #endregion
    }
}
