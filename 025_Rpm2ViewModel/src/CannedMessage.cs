using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Collections.ObjectModel;
using System.Runtime.ExceptionServices;

namespace RPM2_ViewModel
{
    /// <summary>
    /// This class is used to bind the canned messages with the viewmodel and with GUI by using CurrentCannedMessageModel
    /// </summary>
    [DefaultMember("Item")]
    public class CannedMessage : ErrorModelBase
    {
        #region "Fields / Properties"

        private static int MAX_CHARACTERS_COUNT = 1500;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public unsafe CMmsMsg* _cMmsMsg;

        public bool _validationflag = false;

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

        private int _order;

        private bool _isNoDefault;

        private bool _isMessageID;

        private bool _isForceDestinationID;

        private bool _isReplyExpected;

        private bool _isForceDestinationToDefault;

        private ObservableCollection<string> _cannedMessageMIDList;

        private string _selectedMID;

        private CannedMessageModel _currentCannedMessageModel;

        #endregion

        #region "Constructors"

        /// <summary>
        ///  Constructor wrapping an existing canned message model.
        /// </summary>
        /// <param name="CannedMessage">parameter of type CannedMessageModel.</param>
        public unsafe CannedMessage(CannedMessageModel CannedMessage) : base(CannedMessage)
        {
            this._currentCannedMessageModel = CannedMessage;
            // The native record is allocated here and released only in Dispose(true); every setter
            // below writes through this pointer, so it must stay valid for the object's lifetime.
            this._cMmsMsg = (CMmsMsg*)Native.New((uint)sizeof(CMmsMsg));

            // The flag is raised while defaults are applied so that setters use
            // NotifyOfPropertyChange instead of RaisePropertyChanged; it must be cleared again
            // before the constructor returns.
            this._validationflag = true;
            // An entry that is not marked "no default" starts with the message ID option on, which
            // in turn clears IsNoDefault and IsForceDestinationID through the IsMessageID setter.
            if (!IsNoDefault)
            {
                IsMessageID = true;
            }
            if (this._cannedMessageMIDList == null)
                this._cannedMessageMIDList = new ObservableCollection<string>();
            this._validationflag = false;
        }



        /// <summary>
        /// Creates a new canned message with default values and adds it to the collection of the current message type
        /// </summary>
        public unsafe CannedMessage()
        {
            // The new entry is placed in the list that matches the current MSGType: 0 adds to
            // CannedMessages, 1 to FormMessages, any other value to ReplyMessages.
            OptionsBase CannedMessageOptions = CurrentPersonalityModel.GetOption<RadioTextLinkMessagesModel>(ViewModelEnum.RadioTextLinkMessagesModel);
            this._cMmsMsg = (CMmsMsg*)Native.New((uint)sizeof(CMmsMsg));
            // When no options model exists, no model is created and _currentCannedMessageModel
            // stays null, so any property getter that reads CurrentCannedMessageModel will then
            // throw.
            if (CannedMessageOptions != null)
            {
                if (((RadioTextLinkMessagesModel)CannedMessageOptions).MSGType == 0)
                this._currentCannedMessageModel = CurrentPersonalityModel.AddCollections<CannedMessageModel>(CannedMessageOptions, ((RadioTextLinkMessagesModel)CannedMessageOptions).CannedMessages) as CannedMessageModel;
                else if (((RadioTextLinkMessagesModel)CannedMessageOptions).MSGType == 1)
                    this._currentCannedMessageModel = CurrentPersonalityModel.AddCollections<CannedMessageModel>(CannedMessageOptions, ((RadioTextLinkMessagesModel)CannedMessageOptions).FormMessages) as CannedMessageModel;
                else
                    this._currentCannedMessageModel = CurrentPersonalityModel.AddCollections<CannedMessageModel>(CannedMessageOptions, ((RadioTextLinkMessagesModel)CannedMessageOptions).ReplyMessages) as CannedMessageModel;

                // The new model's personality reference is cleared right after it is added to the
                // collection.
                this._currentCannedMessageModel.CurrentPersonalityModel = null;
                this.CurrentElement = this._currentCannedMessageModel;
            }

            // A new entry starts with no destination; this also clears IsMessageID,
            // IsForceDestinationToDefault and IsForceDestinationID and sets the native
            // DestinationType to noDest.
            if (this._currentCannedMessageModel != null)
                this.IsNoDefault = true;

            if (this._cannedMessageMIDList == null)
                this._cannedMessageMIDList = new ObservableCollection<string>();
        }

        #endregion

        #region "Interface Properties"
        /// <summary>
        /// This property is used to get/set Type Name property with the string value 
        /// </summary>
        public unsafe string TypeName
        {
            get
            {
                return CurrentCannedMessageModel.TypeName;
            }

            set
            {
                CurrentCannedMessageModel.TypeName = value;
                RaisePropertyChanged("TypeName");

                    
                // The type is matched against the translated labels, so the comparison follows the
                // current UI language; a value matching none of the three leaves the native
                // msgType unchanged.
                if (Translate.Translate("Canned").ToString() == value)
                {
                    this._cMmsMsg->msgType = (int)MsgType.cannedMsg;
                }
                else if (Translate.Translate("Form").ToString() == value)
                {
                    this._cMmsMsg->msgType = (int)MsgType.formMsg;
                }
                else if (Translate.Translate("Reply").ToString() == value)
                {
                    this._cMmsMsg->msgType = (int)MsgType.replyMsg;
                }
                
                
            }
        }

        /// <summary>
        /// Marks the message in error when the characters of all messages up to and including it
        /// pass the 1500 the radio holds (the same inclusive limit the editor applies).
        /// </summary>
        public void ValidateMessageCharacters(int characterCount)
        {
            SetFieldDataError("Message", characterCount > MAX_CHARACTERS_COUNT ? Translate.Translate("CharCountExceed").ToString() : null);
        }

        /// <summary>
        /// This property is used to get Message property with the string value 
        /// </summary>
        public string Message
        {
            get
            {
                return CurrentCannedMessageModel.Message;
            }
            set
            {
                CurrentCannedMessageModel.Message = value;
                if (_validationflag)
                    NotifyOfPropertyChange("Message");
                else
                    RaisePropertyChanged("Message");
            }
        }

        /// <summary>
        /// This property is used to get  FormMessage1 property with the string value 
        /// </summary>
        public string FormMessage1
        {
            get
            {
                return CurrentCannedMessageModel.FormMessage1;
            }
            set
            {
                CurrentCannedMessageModel.FormMessage1 = value;
                if (_validationflag)
                    NotifyOfPropertyChange("FormMessage1");
                else
                    RaisePropertyChanged("FormMessage1");
            }
        }
        
        /// <summary>
        /// This property is used to get  FormMessage2 property with the string value 
        /// </summary>
        public string FormMessage2
        {
            get
            {
                return CurrentCannedMessageModel.FormMessage2;
            }
            set
            {
                CurrentCannedMessageModel.FormMessage2 = value;
                if (_validationflag)
                    NotifyOfPropertyChange("FormMessage2");
                else
                    RaisePropertyChanged("FormMessage2");
            }
        }

        /// <summary>
        /// This property is used to get  FormMessage3 property with the string value 
        /// </summary>
       
        public string FormMessage3
        {
            get 
            {
                return CurrentCannedMessageModel.FormMessage3;
            }
            set
            {
                CurrentCannedMessageModel.FormMessage3 = value;
                if (_validationflag)
                    NotifyOfPropertyChange("FormMessage3");
                else
                    RaisePropertyChanged("FormMessage3");
            }
        }

        /// <summary>
        /// This property is used to get  FormMessage4 property with the string value 
        /// </summary>
        public string FormMessage4
        {
            get
            {
                return CurrentCannedMessageModel.FormMessage4;
            }
            set
            {
                CurrentCannedMessageModel.FormMessage4 = value;
                if (_validationflag)
                    NotifyOfPropertyChange("FormMessage4");
                else
                    RaisePropertyChanged("FormMessage4");
            }
        }
        /// <summary>
        /// This property is used to get/set  FormButton1 property with the integer value 
        /// </summary>
        public unsafe int FormButton1
        {
            get
            {
                return CurrentCannedMessageModel.FormButton1;
            }

            set
            {
                CurrentCannedMessageModel.FormButton1 = value;
                // During construction (_validationflag set) the change is reported with
                // NotifyOfPropertyChange; otherwise RaisePropertyChanged is used. The same pattern
                // repeats in the setters below.
                if (_validationflag)
                    NotifyOfPropertyChange("FormButton1");
                else
                    RaisePropertyChanged("FormButton1");
                // The native field is an sbyte, so the value is narrowed; for example 200 is
                // stored as -56, and only -128 to 127 survive unchanged.
                this._cMmsMsg->formBtn1 = (sbyte)value;
            }
        }
        /// <summary>
        /// This property is used to get/set  FormButton2 property with the integer value 
        /// </summary>
        public unsafe int FormButton2
        {
            get
            {
                return CurrentCannedMessageModel.FormButton2;
            }

            set
            {
                CurrentCannedMessageModel.FormButton2 = value;      
                if (_validationflag)
                    NotifyOfPropertyChange("FormButton2");
                else
                    RaisePropertyChanged("FormButton2");
                this._cMmsMsg->formBtn2 = (sbyte)value;
            }
        }

        /// <summary>
        /// This property is used to get/set  FormButton3 property with the integer value 
        /// </summary>
        public unsafe int FormButton3
        {
            get
            {
                return CurrentCannedMessageModel.FormButton3;
            }

            set
            {
                CurrentCannedMessageModel.FormButton3 = value;      
                if (_validationflag)
                    NotifyOfPropertyChange("FormButton3");
                else
                    RaisePropertyChanged("FormButton3");
                this._cMmsMsg->formBtn3 = (sbyte)value;
            }
        }    
        /// <summary>
        /// This property is used to get/set  FormButton4 property with the integer value 
        /// </summary>
        public unsafe int FormButton4
        {
            get
            {
                return CurrentCannedMessageModel.FormButton4;
            }

            set
            {
                CurrentCannedMessageModel.FormButton4 = value;
                if (_validationflag)
                    NotifyOfPropertyChange("FormButton4");
                else
                    RaisePropertyChanged("FormButton4");
                this._cMmsMsg->formBtn4 = (sbyte)value;
            }
        }                        
        /// <summary>
        /// This property is used to get/set  Order property with the integer value 
        /// </summary>
        public int Order
        {
            get
            {
                // Order is held as a string in the model; Convert.ToInt32 returns 0 for a null
                // string and throws on text that is not a number.
                return Convert.ToInt32(CurrentCannedMessageModel.Order);
            }

            set
            {
                CurrentCannedMessageModel.Order = Convert.ToString(value);
                if (_validationflag)
                    NotifyOfPropertyChange("Order");
                else
                    RaisePropertyChanged("Order");
            }
        }



        /// <summary>
        /// This property is used to get/set  IsNoDefault property with the boolean value 
        /// </summary>
        public unsafe bool IsNoDefault
        {
            get
            {
                return CurrentCannedMessageModel.IsNoDefault;
            }
            set
            {
                CurrentCannedMessageModel.IsNoDefault = value;
                // Choosing "no default" clears the other destination options before the change is
                // reported, so bindings see a consistent state.
                if (value)
                {
                    // IsMessageID(false) does not set IsNoDefault back, so this does not recurse;
                    // the reverse path (IsMessageID true setting IsNoDefault false) also stops
                    // because false skips this block.
                    IsMessageID = false;
                    IsForceDestinationToDefault = false;
                    IsForceDestinationID = false;
                }

                if (_validationflag)
                    NotifyOfPropertyChange("IsNoDefault");
                else
                    RaisePropertyChanged("IsNoDefault");

                    
                // The native destination type follows this flag only: true gives noDest, false
                // gives specifiedDest.
                if (value)
                {
                    this._cMmsMsg->DestinationType = (int)DestinationType.noDest;
                }
                else
                {
                    this._cMmsMsg->DestinationType = (int)DestinationType.specifiedDest;
                    
                }
                
            }
        }
        /// <summary>
        /// This property is used to get/set  IsMessageID property with the boolean value 
        /// </summary>
        public bool IsMessageID
        {
            get
            {
                return CurrentCannedMessageModel.IsMessageID;
            }
            set
            {
                CurrentCannedMessageModel.IsMessageID = value;
                // A null reference used to compare SelectedMID against null in the check below.
                string cannedMessageOptnDefault = null;

                if (value)
                {
                    IsNoDefault = false;
                    IsForceDestinationID = false;
                    // The forced destination ID is turned on only when a message ID is actually
                    // selected: not null, not empty and not a single space.
                    if ((CurrentCannedMessageModel.SelectedMID != cannedMessageOptnDefault) && (CurrentCannedMessageModel.SelectedMID != "") && (CurrentCannedMessageModel.SelectedMID != " "))
                        IsForceDestinationID = true;
                }
                
                // SelectedMID is re-announced because its visibility or meaning depends on the
                // message ID option.
                NotifyOfPropertyChange(() => SelectedMID);

                if (_validationflag)
                    NotifyOfPropertyChange("IsMessageID");
                else
                    RaisePropertyChanged("IsMessageID");
            }
        }
         /// <summary>
        /// This property is used to get/set the IsForceDestinationID property with the boolean value 
        /// </summary>
        public bool IsForceDestinationID
        {
            get
            {
                // Unlike the other options, this flag is held only in this object and is neither
                // stored in the model nor mirrored into the native record.
                return _isForceDestinationID;
            }
            set
            {
                _isForceDestinationID = value;
                if (_validationflag)
                    NotifyOfPropertyChange("IsForceDestinationID");
                else
                    RaisePropertyChanged("IsForceDestinationID");
            }
        }

        /// <summary>
        /// This property is used to get/set  IsReplyExpected property with the boolean value 
        /// </summary>
        public unsafe bool IsReplyExpected
        {
            get
            {
                return CurrentCannedMessageModel.IsReplyExpected;
            }
            set
            {
                CurrentCannedMessageModel.IsReplyExpected = value;
                if(_validationflag)
                    NotifyOfPropertyChange("IsReplyExpected");
                else
                    RaisePropertyChanged("IsReplyExpected");

                    
                // The native record stores booleans as integers, 1 for true and 0 for false.
                this._cMmsMsg->isReplyExpected = value ? 1 : 0;
                
            }
        }

        /// <summary>
        /// This property is used to get/set IsForceDestinationToDefault property with the boolean value 
        /// </summary>
        public unsafe bool IsForceDestinationToDefault
        {
            get
            {
                return CurrentCannedMessageModel.IsForceDestinationToDefault;
            }
            set
            {
                CurrentCannedMessageModel.IsForceDestinationToDefault = value;

                if(_validationflag)
                NotifyOfPropertyChange("IsForceDestinationToDefault");
                else
                RaisePropertyChanged("IsForceDestinationToDefault");

                
                // Stored as 1 or 0 in the native defaultDestIfDNE field.
                this._cMmsMsg->defaultDestIfDNE = value ? 1 : 0;
                

            }
        }
        /// <summary>
        /// This property is used to get/set CannedMessageMIDList property with the List of strings as value
        /// </summary>
        public ObservableCollection<string> CannedMessageMIDList
        {
            get
            {
                return CurrentCannedMessageModel.CannedMessageMIDList;
            }
            set
            {
                CurrentCannedMessageModel.CannedMessageMIDList = value;
                if(_validationflag)
                    NotifyOfPropertyChange("CannedMessageMIDList");
                else
                    RaisePropertyChanged("CannedMessageMIDList");
            }
        }
       /// <summary>
        /// This property is used to get  SelectedMID property with the string value.
        /// </summary>
        public string SelectedMID
        {
            get
            {
                return CurrentCannedMessageModel.SelectedMID;
            }
        }

        public CannedMessageModel CurrentCannedMessageModel
        {
            get
            {
                return this._currentCannedMessageModel;
            }
        }


        #endregion

        #region "Events / Delegates"

        /// <summary>
        /// This method is to unsubscribe events or to remove events.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #endregion

        #region "Methods"
                /// <summary>
        ///  This methode is used to assign the values to the error list
        /// </summary>
        private void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Radio TextLink Messages";
            _errorPanelFields.Name = _typeName;
            // The row suffix is a fixed text and does not reflect the entry's real position.
            _errorPanelFields.AdditionalErrorString = " for Row 000";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = this.Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ErrChildObject = this;

        }
        /// <summary>
        /// This method is to dispose of as many resources used by program.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only a disposing call frees the native record; a finalizer-path call goes straight
            // to the base class and leaves it allocated.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            try
            {
                // The base Dispose runs in the finally block so that base cleanup still happens if
                // freeing the native record throws; with HandleProcessCorruptedStateExceptions
                // such corrupted-state exceptions can also reach this handler.
                Native.Delete((void*)this._cMmsMsg);
            }
            finally
            {
                base.Dispose(true);
            }

        }
        #endregion
    }
}
