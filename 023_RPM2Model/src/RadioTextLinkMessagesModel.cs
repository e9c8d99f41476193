/*
 * Holds TextLink message lists for a radio: canned messages, forms and replies, each with a
 * companion "selected" list, plus plain text and button fields with no checks. AssignReferenceOnID
 * attaches every child in all six lists to this model and the current personality model, then runs
 * each child's own rules. RunBusinessRule then validates message lengths using one running
 * character total across the canned, form and reply lists, in that order. The selected lists take
 * part in reference wiring but not in the length total.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class RadioTextLinkMessagesModel : OptionsBase
    {
        #region Properties
        string _textLinkCannedMessage;
        /// <summary>
        /// Each list has a getter that recreates it when null, so readers always get a collection,
        /// never null.
        /// </summary>
        ObservableCollection<ChildDataElementModel> _cannedMessages;
        ObservableCollection<ChildDataElementModel> _selectedFormMessages;

        string _textLinkForm;
        string _formMessage1;
        string _formMessage2;
        string _formMessage3;
        string _formMessage4;
        /// <summary>
        /// Button fields are plain integers with no validation and no default beyond 0.
        /// </summary>
        int _formButton1;
        int _formButton2;
        int _formButton3;
        int _formButton4;
        ObservableCollection<ChildDataElementModel> _formMessages;

        ObservableCollection<ChildDataElementModel> _selectedCannedMessages;

        string _textLinkReplyMessage;
        ObservableCollection<ChildDataElementModel> _replyMessages;
        ObservableCollection<ChildDataElementModel> _selectedReplyMessages;

        /// <summary>
        /// MSGType is kept only in memory; its property is excluded from YAML serialization.
        /// </summary>
        int _mSGType;

        public RadioTextLinkMessagesModel()
        {
            ElementName = "Radio TextLink Messages";
            SetDefaultValues();
        }

        /// <summary>
        /// All six collections are replaced with new empty ones, dropping any children previously
        /// held. The string and integer fields are not touched here.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _cannedMessages = new ObservableCollection<ChildDataElementModel>();
            _formMessages = new ObservableCollection<ChildDataElementModel>();
            _replyMessages = new ObservableCollection<ChildDataElementModel>();
            _selectedFormMessages = new ObservableCollection<ChildDataElementModel>();
            _selectedCannedMessages = new ObservableCollection<ChildDataElementModel>();
            _selectedReplyMessages = new ObservableCollection<ChildDataElementModel>();
        }

        /// <summary>
        /// The text fields are plain pass-through properties. Their backing fields start as null,
        /// not the empty string named in the DefaultValue attribute.
        /// </summary>
        [DefaultValue("")]
        public string TextLinkCannedMessage
        {
            get { return _textLinkCannedMessage; }

            set
            {
                _textLinkCannedMessage = value;
            }
        }


        [DefaultValue("")]
        public string TextLinkForm
        {
            get { return _textLinkForm; }

            set
            {
                _textLinkForm = value;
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

        [DefaultValue("")]
        public string TextLinkReplyMessage
        {
            get { return _textLinkReplyMessage; }

            set
            {
                _textLinkReplyMessage = value;
            }
        }

        /// <summary>
        /// Only the three main lists carry CompareProperty attributes, so the selected lists are
        /// not part of that comparison.
        /// </summary>
        [CompareProperty("TextLink Canned Messages Options", 1, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> CannedMessages
        {
            get
            {
                if (_cannedMessages == null)
                {
                    _cannedMessages = new ObservableCollection<ChildDataElementModel>();
                }
                return _cannedMessages;
            }
            set
            {
                _cannedMessages = value;
            }
        }

        /// <summary>
        /// Selected lists use the same lazy-create getter and accept any assigned collection,
        /// including null, which the next read replaces with an empty one.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> SelectedCannedMessages
        {
            get
            {
                if (_selectedCannedMessages == null)
                {
                    _selectedCannedMessages = new ObservableCollection<ChildDataElementModel>();
                }
                return _selectedCannedMessages;
            }
            set
            {
                _selectedCannedMessages = value;
            }
        }

        [CompareProperty("TextLink Forms Options", 2, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> FormMessages
        {
            get
            {
                if (_formMessages == null)
                {
                    _formMessages = new ObservableCollection<ChildDataElementModel>();
                }
                return _formMessages;
            }
            set
            {
                _formMessages = value;
            }
        }

        public ObservableCollection<ChildDataElementModel> SelectedFormMessages
        {
            get
            {
                if (_selectedFormMessages == null)
                {
                    _selectedFormMessages = new ObservableCollection<ChildDataElementModel>();
                }
                return _selectedFormMessages;
            }
            set
            {
                _selectedFormMessages = value;
            }
        }

        [CompareProperty("TextLink Replies Options", 3, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> ReplyMessages
        {
            get
            {
                if (_replyMessages == null)
                {
                    _replyMessages = new ObservableCollection<ChildDataElementModel>();
                }
                return _replyMessages;
            }
            set
            {
                _replyMessages = value;
            }
        }

        public ObservableCollection<ChildDataElementModel> SelectedReplyMessages
        {
            get
            {
                if (_selectedReplyMessages == null)
                {
                    _selectedReplyMessages = new ObservableCollection<ChildDataElementModel>();
                }
                return _selectedReplyMessages;
            }
            set
            {
                _selectedReplyMessages = value;
            }
        }

        /// <summary>
        /// Excluded from YAML output, so a saved and reloaded model comes back with MSGType at 0.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int MSGType
        {
            get
            {
                return _mSGType;
            }

            set
            {
                _mSGType = value;
            }
        }


        #endregion 

        #region Overridden Functions

        /// <summary>
        /// Base wiring runs first, then each of the six lists in turn. Each child gets its
        /// personality model and parent before its own AssignReferenceOnID and RunBusinessRule, so
        /// those calls can reach the model and this parent.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // This reads the lazy getters, not the fields. A list set to null through a
            // property is recreated empty before the loop.
            foreach (ChildDataElementModel childDataElementModel in CannedMessages)
            {
                childDataElementModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childDataElementModel.ParentModel = this;
                childDataElementModel.AssignReferenceOnID();
                childDataElementModel.RunBusinessRule();
            }
            foreach (ChildDataElementModel childDataElementModel in SelectedCannedMessages)
            {
                childDataElementModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childDataElementModel.ParentModel = this;
                childDataElementModel.AssignReferenceOnID();
                childDataElementModel.RunBusinessRule();
            }
            foreach (ChildDataElementModel childDataElementModel in FormMessages)
            {
                childDataElementModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childDataElementModel.ParentModel = this;
                childDataElementModel.AssignReferenceOnID();
                childDataElementModel.RunBusinessRule();
            }
            foreach (ChildDataElementModel childDataElementModel in SelectedFormMessages)
            {
                childDataElementModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childDataElementModel.ParentModel = this;
                childDataElementModel.AssignReferenceOnID();
                childDataElementModel.RunBusinessRule();
            }
            foreach (ChildDataElementModel childDataElementModel in ReplyMessages)
            {
                childDataElementModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childDataElementModel.ParentModel = this;
                childDataElementModel.AssignReferenceOnID();
                childDataElementModel.RunBusinessRule();
            }
            foreach (ChildDataElementModel childDataElementModel in SelectedReplyMessages)
            {
                childDataElementModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childDataElementModel.ParentModel = this;
                childDataElementModel.AssignReferenceOnID();
                childDataElementModel.RunBusinessRule();
            }
        }
        /// <summary>
        /// The base rules run before the shared character-count check.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateTextLinkMessages();
        }
        /// <summary>
        /// Each message's check receives the total characters of itself and every earlier non-null
        /// message. The limit is therefore applied to the combined size, not to each message alone.
        /// </summary>
        private void ValidateTextLinkMessages()
        {
            // For example, canned messages of 10 and 5 characters and one form message of 7 are
            // checked with 10, 15 and 22 respectively.
            int totalCCount = 0;

            // The foreach casts each ChildDataElementModel to CannedMessageModel. Any element of
            // another type throws InvalidCastException here.
            foreach (CannedMessageModel child in CannedMessages)
            {
                if (child.Message != null)
                {
                    totalCCount = totalCCount + child.Message.Length;
                    child.ValidateMessageCharacters(totalCCount);
                    // An empty message is checked a second time with 0. That call comes last, so
                    // its result is the one left on the child.
                    if (child.Message.Length.Equals(0))
                    {
                        child.ValidateMessageCharacters(child.Message.Length);
                    }
                }
            }

            // Form messages continue the same running total started by the canned messages, rather
            // than starting again from zero.
            foreach (CannedMessageModel child in FormMessages)
            {
                if (child.Message != null)
                {
                    totalCCount = totalCCount + child.Message.Length;
                    child.ValidateMessageCharacters(totalCCount);
                    if (child.Message.Length.Equals(0))
                    {
                        child.ValidateMessageCharacters(child.Message.Length);
                    }
                }
            }

            // Replies are counted last, so their totals include every canned and form character
            // before them.
            foreach (CannedMessageModel child in ReplyMessages)
            {
                if (child.Message != null)
                {
                    totalCCount = totalCCount + child.Message.Length;
                    child.ValidateMessageCharacters(totalCCount);
                    if (child.Message.Length.Equals(0))
                    {
                        child.ValidateMessageCharacters(child.Message.Length);
                    }
                }
            }
        }
        #endregion
    }
}
