/*
 * Holds one canned text message row with its form fields, reply and destination flags, and
 * validates the message text into a data error keyed "Message". ValidateMessage runs from the
 * Message setter and from RunBusinessRule. ValidateMessageCharacters checks a caller-supplied
 * count against a separate limit and writes to the same error key, so whichever runs last decides
 * the error shown. Both checks do nothing while CurrentPersonalityModel is null. The row names its
 * parent through TypeName and describes itself through the base Order value.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RPM2_Model
{
    /// <summary>
    /// The CompareProperty numbers order the compared properties as Message, No Default,
    /// DestinationID, Selected Message ID, Reply Expected, then Force Destination To Default; the
    /// form, button and type properties carry no such attribute.
    /// </summary>
    public class CannedMessageModel : ChildDataElementModel
    {
        #region Private Fields
        private string _typeName;
        private string _message;

        private string _formMessage1;
        private string _formMessage2;
        private string _formMessage3;
        private string _formMessage4;
        private int _formButton1;
        private int _formButton2;
        private int _formButton3;
        private int _formButton4;

        private bool _isNoDefault;
        private bool _isMessageID;
        private bool _isReplyExpected;
        private bool _isForceDestinationToDefault;
        private string _selectedMID;
        
        /// <summary>
        /// Not set by SetDefaultValues, so it stays null until a caller assigns a list.
        /// </summary>
        private ObservableCollection<string> _cannedMessageMIDList;
        #endregion Private Fields
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the CannedMessageModel class
        /// </summary>
        public CannedMessageModel()
        {
            ElementName = "Radio TextLink Messages";
            SetDefaultValues();         
        }

        #endregion Constructor
        #region Overriding Methods
        /// <summary>
        /// Resets the text and flags to their defaults. The four FormButton values are not touched
        /// here, so they start at 0 on a new instance and keep their values when defaults are
        /// reapplied.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // A new message starts marked as No Default, matching its DefaultValue attribute of
            // true.
            _isNoDefault = true;
            _typeName = string.Empty;
            _selectedMID = string.Empty;
            _message = string.Empty;                         

            _formMessage1 = string.Empty;
            _formMessage2 = string.Empty;
            _formMessage3 = string.Empty;
            _formMessage4 = string.Empty;
            _isMessageID = false;
            _isReplyExpected = false;
            _isForceDestinationToDefault = false;
        }
        #endregion Overriding Methods
        #region Public Properties

        /// <summary>
        /// Replacing the collection swaps the stored reference; nothing else runs on assignment.
        /// </summary>
        public ObservableCollection<string> CannedMessageMIDList
        {
            get
            {
                return _cannedMessageMIDList;
            }
            set
            {
                _cannedMessageMIDList = value;
            }
        }

        [DefaultValue("")]
        public string TypeName
        {
            get { return _typeName; }
            set
            {
                _typeName = value;
            }
        }

        [DefaultValue("")]
        [CompareProperty("Selected Message ID", 4)]
        public string SelectedMID
        {
            get { return _selectedMID; }
            set
            {
                _selectedMID = value;
            }
        }

        [CompareProperty("Message", 1)]
        [DefaultValue("")]
        [Field(FieldName = "Message", SupportedRadios = default(ErrorHandlingForRadios))]
        public string Message
        {
            get { return _message; }
            set
            {
                // Every assignment revalidates, so the error always reflects the latest text.
                _message = value;
                ValidateMessage();
            }
        }

        [DefaultValue("")]
        public string FormMessage1
        {
            get { return _formMessage1; }
            set
            {
                _formMessage1 = value;
            }
        }

        [DefaultValue("")]
        public string FormMessage2
        {
            get { return _formMessage2; }
            set
            {
                _formMessage2 = value;
            }
        }

        [DefaultValue("")]
        public string FormMessage3
        {
            get { return _formMessage3; }
            set
            {
                _formMessage3 = value;
            }
        }

        [DefaultValue("")]
        public string FormMessage4
        {
            get { return _formMessage4; }
            set
            {
                _formMessage4 = value;
            }
        }

        public int FormButton1
        {
            get { return _formButton1; }
            set
            {
                _formButton1 = value;
            }
        }

        public int FormButton2
        {
            get { return _formButton2; }
            set
            {
                _formButton2 = value;
            }
        }

        public int FormButton3
        {
            get { return _formButton3; }
            set
            {
                _formButton3 = value;
            }
        }

        public int FormButton4
        {
            get { return _formButton4; }
            set
            {
                _formButton4 = value;
            }
        }
        [CompareProperty("No Default", 2)]
        [DefaultValue(true)]
        public bool IsNoDefault
        {
            get { return _isNoDefault; }
            set
            {
                _isNoDefault = value;
            }
        }

        [CompareProperty("DestinationID", 3)]
        [DefaultValue(false)]
        public bool IsMessageID
        {
            get
            {
                return _isMessageID;
            }

            set
            {
                _isMessageID = value;
            }
        }

        [CompareProperty("Reply Expected", 5)]
        [DefaultValue(false)]
        public bool IsReplyExpected
        {
            get { return _isReplyExpected; }
            set
            {
                _isReplyExpected = value;
            }
        }
        [CompareProperty("Force Destination To Default", 6)]
        [DefaultValue(false)]
        public bool IsForceDestinationToDefault
        {
            get
            {
                return _isForceDestinationToDefault;
            }

            set
            {
                _isForceDestinationToDefault = value;
            }
        }
#endregion Public Properties

#region Private Method
        /// <summary>
        /// This method validate the message.
        /// </summary>
        public void ValidateMessage()
        {
            // The limit is compared with string length, which counts UTF-16 code units.
            const int MaxCharCount = 200;
            if (CurrentPersonalityModel != null)
            {
                // Clearing first and then using an else-if chain leaves at most one message error,
                // chosen by priority: language first, then empty, then length.
                RemoveError("Message");
                if (!CommonFunctionalities.IsInSupportedLanguage(_message))
                {
                    SetDataError("Message", Translate.Translate("ToCheckLanguage").ToString(), "Message");
                }
                else if (string.IsNullOrEmpty(_message) || string.IsNullOrWhiteSpace(_message))
                {
                    // IsNullOrWhiteSpace already covers null and empty; for example, "   " gets
                    // the empty-message error.
                    SetDataError("Message", Translate.Translate("MsgEmty").ToString(), "Message");
                }                
                else if (_message.Length > MaxCharCount)
                {
                    // For example, a 250-character message in a supported language gets MsgExceed,
                    // while exactly 200 characters passes.
                    SetDataError("Message", Translate.Translate("MsgExceed").ToString(), "Message");
                }
            }
        }
        /// <summary>
        /// A separate, higher limit used only by ValidateMessageCharacters; it is independent of
        /// the 200-character check on the text itself.
        /// </summary>
        private static int MAX_CHARACTERS_COUNT = 1500;

        /// <summary>
        /// This method validate the message characters.
        /// </summary>
        public void ValidateMessageCharacters(int charCount)
        {
            // The count comes from the caller and is not compared with _message. For example, 1501
            // sets CharCountExceed, 0 sets MsgEmty, and any value from 1 to 1500 clears the
            // message error, including one set by ValidateMessage.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Message");
                if(charCount > MAX_CHARACTERS_COUNT)
                {
                    SetDataError("Message", Translate.Translate("CharCountExceed").ToString(), "Message");
                }
                else if(charCount == 0)
                {
                    SetDataError("Message", Translate.Translate("MsgEmty").ToString(), "Message");
                }
            }
        }
        
#endregion Private Method
        #region Public Method
        /// <summary>
        /// This method validates the settings associated with the model.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base rules run before the message check.
            base.RunBusinessRule();
            ValidateMessage();
        }
        /// <summary>
        /// Gets additional string which is appended to the parent name.
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            // Order comes from the base model; for example, Order 3 gives " for Row 3", which is
            // appended to the parent name.
            return " for Row " + Order;
        }
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Passes this model with a null second argument; nothing is raised without a
                // personality model.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        /// <summary>
        /// This method returns the parent name of the corresponding model.
        /// </summary>
        /// <returns></returns>
        public override string GetParentName()
        {
            // TypeName defaults to empty, so the parent name is empty until a type name is
            // assigned.
            return TypeName;
        }
        #endregion Public Method
    }
}
