/*
 * Holds the user privilege level, the channel edit and maintenance passwords, and the notes as
 * plain string properties with no validation. The personality comparer reads them under the labels
 * and order of their CompareProperty attributes.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using static RPM2_Utilities.Translator;
using System.ComponentModel;
using static RPM2_Utilities.CommonFunctionalities;

namespace RPM2_Model
{
    /// <summary>
    /// Model to hold Unity XG-100 Mobile model
    /// </summary>
    public class UnityXG100MobileOptionsModel : OptionsBase
    {
        #region Backing fields

        private string _privLevel;
        /// <summary>
        /// This class's SetDefaultValues assigns only the privilege level, so these fields get no
        /// value from it.
        /// </summary>
        private string _channelEditPassword;
        private string _maintenancePassword;
        private string _notes;

        #endregion Backing fields

        #region Constructor

        /// <summary>
        /// UnityXG100MobileOptionsModel Constructor
        /// </summary>
        public UnityXG100MobileOptionsModel()
        {
            ElementName = "Unit XG-100 Mobile Options";
            SetDefaultValues();
        }

        #endregion

        /// <summary>
        /// Method to set default values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The default is the translated text of the Full key, so it follows the UI language.
            // string.Format with one argument and no format items returns that text unchanged.
            _privLevel = string.Format(Translate.Translate("Full").ToString());
        }

        /// <summary>
        /// Privilege Level
        /// </summary>
        [CompareProperty("User Privilege Level", 1)]
        [DefaultValue("Full")]
        public string PrivLevel
        {
            get { return _privLevel; }
            set { _privLevel = value; }
        }


        /// <summary>
        /// Channel Edit Password
        /// </summary>
        [CompareProperty("Channel Edit Password", 2)]
        [DefaultValue("")]
        public string ChannelEditPassword
        {
            get { return _channelEditPassword; }
            set { _channelEditPassword = value; }
        }


        /// <summary>
        /// Maintenance Password
        /// </summary>
        [CompareProperty("Maintanance Password", 3)]
        [DefaultValue("")]
        public string MaintenancePassword
        {
            get { return _maintenancePassword; }
            set { _maintenancePassword = value; }
        }


        /// <summary>
        /// Notes
        /// </summary>
        [CompareProperty("Notes", 4)]
        [DefaultValue("")]
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }
    }
}
