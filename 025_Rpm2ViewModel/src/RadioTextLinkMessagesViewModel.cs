/*
 * Edits the canned, form and reply text-link messages held by one RadioTextLinkMessagesModel. Each
 * of the three model collections is mirrored by an ObservableCollection of CannedMessage wrappers
 * in the same order, so a move can use the same indexes in both lists. A change to a selection
 * collection fires a handler that copies the single selected item into the model's editor fields,
 * or clears those fields. The Update methods check the editor text for duplicates and against a
 * 1500-character budget shared by all three lists, write the text back and then clear the
 * selection. ImportMID reads a text file of MID entries, validates it in ProcessMidFile and shares
 * the resulting list with the canned and form wrappers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;
using Translate = RPM2_Utilities.Translator;
using System.Runtime.CompilerServices;
using System.Reflection;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using System.IO;
using System.Yaml.Serialization;
using System.Runtime.ExceptionServices;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exposes the three message lists of one option model to a view. The wrapper lists and the
    /// model collections are kept index-aligned, which is what the move, insert and remove methods
    /// rely on. The selection handlers are attached either by the three-argument constructor or by
    /// Init, and Dispose removes them again.
    /// </summary>
    [DefaultMember("Item")]
    public class RadioTextLinkMessagesViewModel : ErrorModelBase
    {
        /// <summary>
        /// Shared character limit for canned, form and reply messages together.
        /// </summary>
        private static int MAX_CHARACTERS_COUNT = 1500;

        /// <summary>
        /// Option model that owns the three message collections and the editor fields
        /// (TextLinkCannedMessage, the form lines and buttons, TextLinkReplyMessage). Every editor
        /// property and selection handler in this class reads and writes this object directly, so
        /// the model holds the only copy of the editor state.
        /// </summary>
        private RadioTextLinkMessagesModel _currentRadioTextLinkViewModel;
        private string _textLinkCannedMessage = "";
        /// <summary>
        /// Wrappers for the model's CannedMessages, built in model order. Index i here and index i
        /// in the model collection refer to the same message, and the move methods apply identical
        /// indexes to both lists on that basis.
        /// </summary>
        private ObservableCollection<CannedMessage> _cannedMessages;
        /// <summary>
        /// Items selected in the canned list. Its CollectionChanged handler loads a single selected
        /// message into the editor field, or empties the field when zero or several items are
        /// selected.
        /// </summary>
        private ObservableCollection<CannedMessage> _selectedCannedMessages;

        private string _textLinkForm = "";

        private string _formMessage1 = "";
        private string _formMessage2 = "";
        private string _formMessage3 = "";
        private string _formMessage4 = "";
        private int _formButton1 = 0;
        private int _formButton2 = 0;
        private int _formButton3 = 0;
        private int _formButton4 = 0;

        /// <summary>
        /// Form message wrappers, kept index-aligned with the model's FormMessages in the same way
        /// as the canned list.
        /// </summary>
        private ObservableCollection<CannedMessage> _formMessages;
        /// <summary>
        /// Selection of the form list. A change loads the four lines and four button counts of a
        /// single selected item into the model's form fields.
        /// </summary>
        private ObservableCollection<CannedMessage> _selectedFormMessages;
        private string _textLinkReplyMessage = "";
        /// <summary>
        /// Reply message wrappers, kept index-aligned with the model's ReplyMessages.
        /// </summary>
        private ObservableCollection<CannedMessage> _replyMessages;
        /// <summary>
        /// Selection of the reply list. A change loads a single selected reply into
        /// TextLinkReplyMessage, or clears it.
        /// </summary>
        private ObservableCollection<CannedMessage> _selectedReplyMessages;

        /// <summary>
        /// MID list handed to new canned, form and reply wrappers. The MIDList getter and
        /// CreateCannedMessage can replace it with the first non-empty CannedMessageMIDList found
        /// on a canned model. ImportMID clears and refills it in place.
        /// </summary>
        private ObservableCollection<string> _mIDList;
        /// <summary>
        /// Scratch list that ProcessMidFile appends accepted entries to during ImportMID. Its
        /// contents are sorted and copied into _mIDList only when the whole file passes validation.
        /// </summary>
        private List<string> tempMIDList;

        /// <summary>
        /// Set to true by the remove and move methods for all three lists. No code in this class
        /// sets it back to false.
        /// </summary>
        private bool _isEventOccured;

        #region - Initialize Source -

        /// <summary>
        /// Builds the view model around an option that already exists in the personality. Each
        /// canned, reply and form model gets its own CannedMessage wrapper, added in model order so
        /// that wrapper and model indexes match. This constructor does not call Init, so it creates
        /// the collections and attaches the selection handlers itself.
        /// </summary>
        public RadioTextLinkMessagesViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers _windowManager)
            : base(options, option, _windowManager)
        {
            try
            {
                // GetOption returns the option stored under RadioTextLinkMessages. The rest of the
                // constructor reads that option's three collections, so this assignment has to
                // come first.
                _currentRadioTextLinkViewModel = options.GetOption<RadioTextLinkMessagesModel>(ViewModelEnum.RadioTextLinkMessages);
                if (_cannedMessages == null)
                {
                    _cannedMessages = new ObservableCollection<CannedMessage>();
                }
                if (_selectedCannedMessages == null)
                {
                    _selectedCannedMessages = new ObservableCollection<CannedMessage>();
                }
                // The handler is attached before any selection can be made, so the first selection
                // already fills the canned editor field. Dispose detaches the same handler.
                _selectedCannedMessages.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedCollectionChangedCannedMessage);
                // When the model collection is empty the wrapper list simply stays empty.
                if (CurrentRadioTextLinkViewModel.CannedMessages.Count > 0)
                {
                    foreach (CannedMessageModel item in _currentRadioTextLinkViewModel.CannedMessages)
                    {
                        CannedMessage cannedCannedMessage = new CannedMessage(item);
                        _cannedMessages.Add(cannedCannedMessage);
                    }
                }

                if (_replyMessages == null)
                {
                    _replyMessages = new ObservableCollection<CannedMessage>();
                }
                if (_selectedReplyMessages == null)
                {
                    _selectedReplyMessages = new ObservableCollection<CannedMessage>();
                }
                // Reply selection handler, attached here for the same reason as the canned one.
                _selectedReplyMessages.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedCollectionChangedReplyMessage);
                if (CurrentRadioTextLinkViewModel.ReplyMessages.Count > 0)
                {
                    foreach (CannedMessageModel item in _currentRadioTextLinkViewModel.ReplyMessages)
                    {
                        CannedMessage cannedReplyMessage = new CannedMessage(item);
                        _replyMessages.Add(cannedReplyMessage);
                    }
                }

                if (_formMessages == null)
                {
                    _formMessages = new ObservableCollection<CannedMessage>();
                }
                if (_selectedFormMessages == null)
                {
                    _selectedFormMessages = new ObservableCollection<CannedMessage>();
                }
                // Form selection handler. It loads all eight form fields when exactly one item is
                // selected.
                _selectedFormMessages.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedCollectionChangedFormMessage);
                if (CurrentRadioTextLinkViewModel.FormMessages.Count > 0)
                {
                    foreach (CannedMessageModel item in _currentRadioTextLinkViewModel.FormMessages)
                    {

                        // Form wrappers are built from the model in order, just like canned and
                        // reply wrappers.
                        CannedMessage cannedFromMessage = new CannedMessage(item);
                        _formMessages.Add(cannedFromMessage);
                    }
                }
                // The MID list starts empty here. The MIDList getter or an import fills it later.
                if (_mIDList == null)
                {
                    _mIDList = new ObservableCollection<string>();
                }
            }

            catch (Exception)
            {
                // A failure is logged as an error plus a trace exit and then rethrown with a bare
                // throw, which keeps the original stack trace for the caller.
                string[] args = { "RadioTextLinkMessagesViewModel()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "RadioTextLinkMessagesViewModel()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Creates a new option through CreateOption rather than reading an existing one, and makes
        /// it the base's current element. Init then builds empty wrapper lists and attaches the
        /// selection handlers. No wrappers are made from model items on this path.
        /// </summary>
        public RadioTextLinkMessagesViewModel()
        {
            try
            {
                _currentRadioTextLinkViewModel = CurrentPersonalityModel.CreateOption<RadioTextLinkMessagesModel>(ViewModelEnum.RadioTextLinkMessages);
                CurrentElement = _currentRadioTextLinkViewModel;

                Init();

            }
            catch (Exception)
            {
                string[] args = { "RadioTextLinkMessagesViewModel()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "RadioTextLinkMessagesViewModel()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }

        #endregion - Initialize Source-

        #region - destructor -
        /// <summary>
        /// Detaches the selection handlers before disposing the base
        /// </summary>
        /// <param name="disposing"></param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // When disposing, the three selection handlers are removed before the base is
            // disposed. The finally block makes sure base.Dispose(true) still runs if detaching
            // throws. On the non-disposing path only the base is called.
            if (disposing)
            {
                try
                {
                    DetachSelectionChangedHandlers();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }


        /// <summary>
        /// Detaches the selection changed handlers
        /// </summary>
        private void DetachSelectionChangedHandlers()
        {
            // Removing with a new delegate works because delegates for the same method on the same
            // instance compare equal. Each line therefore removes the handler added in the
            // constructor or in Init.
            _selectedCannedMessages.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SelectedCollectionChangedCannedMessage);
            _selectedFormMessages.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SelectedCollectionChangedFormMessage);
            _selectedReplyMessages.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SelectedCollectionChangedReplyMessage);
        }

        /// <summary>
        /// Walks the canned, then form, then reply messages while keeping one running total of
        /// message lengths, and passes each item the total up to and including itself. Example:
        /// canned lengths 100 and 200 followed by a form message of 50 pass 100, 300 and 350.
        /// Because of this loop order, later lists always see larger totals.
        /// </summary>
        public void ValidateTextLinkMessages()
        {
            try
            {
                int characterCount = 0;
                foreach (CannedMessage cannedMessagesItem in CannedMessages)
                {
                    characterCount = cannedMessagesItem.Message.Length + characterCount;
                    cannedMessagesItem.ValidateMessageCharacters(characterCount);
                }
                foreach (CannedMessage formMessagesItem in FormMessages)
                {
                    characterCount = formMessagesItem.Message.Length + characterCount;
                    formMessagesItem.ValidateMessageCharacters(characterCount);
                }
                foreach (CannedMessage replyMessagesItem in ReplyMessages)
                {
                    characterCount = replyMessagesItem.Message.Length + characterCount;
                    replyMessagesItem.ValidateMessageCharacters(characterCount);
                }
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged, without logging.
                throw;
            }
        }
        #endregion - destructor -

        #region - DataProperties -        

        /// <summary>
        /// Reading this property has a side effect. Each read scans the canned models, stores the
        /// first non-empty CannedMessageMIDList it finds in _mIDList, and returns it. When no
        /// canned model has one, the current _mIDList is returned unchanged.
        /// </summary>
        public ObservableCollection<string> MIDList
        {
            get
            {
                foreach (CannedMessageModel item in _currentRadioTextLinkViewModel.CannedMessages)
                {
                    if (item.CannedMessageMIDList != null && item.CannedMessageMIDList.Count > 0 && item.CannedMessageMIDList != null)
                    {
                        _mIDList = item.CannedMessageMIDList;
                        break;
                    }
                }
                return _mIDList;
            }
            // The setter replaces the stored list and notifies the view. Wrappers created earlier
            // keep whatever list they were given.
            set
            {
                _mIDList = value;
                RaisePropertyChanged("MIDList");
            }
        }

        /// <summary>
        /// Becomes true once the three lists together hold 50 or more messages. Example: 30 canned,
        /// 15 form and 5 reply make 50, which is more than 49, so the result is true; a total of 49
        /// gives false.
        /// </summary>
        public bool IsMessageCountReached
        {
            get
            {
                int count = _formMessages.Count + _replyMessages.Count;

                if ((_cannedMessages.Count + count) > 49)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Recomputed on every read through IsCharactersExceedsMaxLimit, so it is true only when
        /// the summed message length is strictly above MAX_CHARACTERS_COUNT. The edit methods raise
        /// its change notification because nothing else tells the view the value moved.
        /// </summary>
        public bool IsCharactersCountReached
        {
            get
            {
                bool state;
                state = IsCharactersExceedsMaxLimit();
                return state;
            }
        }

        /// <summary>
        /// Editor text for the canned message being edited. It is stored on the model, and the
        /// attribute excludes this view-model property from YAML serialization.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string TextLinkCannedMessage
        {
            get
            {
                return CurrentRadioTextLinkViewModel.TextLinkCannedMessage;
            }
            set
            {
                CurrentRadioTextLinkViewModel.TextLinkCannedMessage = value;
                RaisePropertyChanged("TextLinkCannedMessage");
            }
        }
        /// <summary>
        /// Getter only: views bind to this instance, and the class changes its contents instead of
        /// replacing it.
        /// </summary>
        public ObservableCollection<CannedMessage> CannedMessages
        {
            get
            {
                return _cannedMessages;
            }
        }
        /// <summary>
        /// The view fills this collection with the list's selection, and the class both reads it
        /// and clears it.
        /// </summary>
        public ObservableCollection<CannedMessage> SelectedCannedMessages
        {
            get
            {
                return _selectedCannedMessages;
            }
        }


        /// <summary>
        /// Passes straight through to the model's TextLinkForm, with change notification.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string TextLinkForm
        {
            get
            {
                return CurrentRadioTextLinkViewModel.TextLinkForm;
            }
            set
            {
                CurrentRadioTextLinkViewModel.TextLinkForm = value;
                RaisePropertyChanged("TextLinkForm");
            }
        }

        /// <summary>
        /// FormMessage1 to FormMessage4 pass straight through to the model. BuildMsgTextFromFields
        /// reads these same model fields to compose the stored text of a form message.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FormMessage1
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormMessage1;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormMessage1 = value;
                RaisePropertyChanged("FormMessage1");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FormMessage2
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormMessage2;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormMessage2 = value;
                RaisePropertyChanged("FormMessage2");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FormMessage3
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormMessage3;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormMessage3 = value;
                RaisePropertyChanged("FormMessage3");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string FormMessage4
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormMessage4;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormMessage4 = value;
                RaisePropertyChanged("FormMessage4");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int FormButton1
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormButton1;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormButton1 = value;
                RaisePropertyChanged("FormButton1");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int FormButton2
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormButton2;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormButton2 = value;
                RaisePropertyChanged("FormButton2");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int FormButton3
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormButton3;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormButton3 = value;
                RaisePropertyChanged("FormButton3");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int FormButton4
        {
            get
            {
                return CurrentRadioTextLinkViewModel.FormButton4;
            }
            set
            {
                CurrentRadioTextLinkViewModel.FormButton4 = value;
                RaisePropertyChanged("FormButton4");
            }
        }

        /// <summary>
        /// Form wrappers, exposed the same way as CannedMessages.
        /// </summary>
        public ObservableCollection<CannedMessage> FormMessages
        {
            get
            {
                return _formMessages;
            }
        }
        public ObservableCollection<CannedMessage> SelectedFormMessages
        {
            get
            {
                return _selectedFormMessages;
            }
        }

        /// <summary>
        /// Editor text for the reply message being edited, stored on the model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string TextLinkReplyMessage
        {
            get
            {
                return CurrentRadioTextLinkViewModel.TextLinkReplyMessage;
            }
            set
            {
                CurrentRadioTextLinkViewModel.TextLinkReplyMessage = value;
                RaisePropertyChanged("TextLinkReplyMessage");
            }
        }
        public ObservableCollection<CannedMessage> ReplyMessages
        {
            get
            {
                return _replyMessages;
            }
        }
        public ObservableCollection<CannedMessage> SelectedReplyMessages
        {
            get
            {
                return _selectedReplyMessages;
            }
        }

        /// <summary>
        /// Plain flag that the remove and move methods set to true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEventOccured { get => _isEventOccured; set => _isEventOccured = value; }

        #endregion - DataProperties -

        #region - ViewModelCommands -
        /// <summary>
        /// Deactivates every wrapper in the three lists. Each list with at least one item triggers
        /// a BulkUnSubscribe for "CannedMessage", so that call happens up to three times, once per
        /// non-empty list, and not at all when every list is empty. The base deactivation runs
        /// last, after all wrappers are done.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            bool RadioTextMsg = false;
            bool FormMsg = false;
            bool ReplyMsg = false;
            foreach (CannedMessage cannedCannedMessage in CannedMessages)
            {
                cannedCannedMessage.ViewModelDeactivate(true);
                RadioTextMsg = true;
            }
            if (RadioTextMsg)
            {
                _eventAggregator.BulkUnSubscribe("CannedMessage");
            }
            foreach (CannedMessage cannedFormMessage in FormMessages)
            {
                cannedFormMessage.ViewModelDeactivate(true);
                FormMsg = true;
            }

            if (FormMsg)
            {
                _eventAggregator.BulkUnSubscribe("CannedMessage");
            }

            foreach (CannedMessage cannedReplyMessage in ReplyMessages)
            {
                cannedReplyMessage.ViewModelDeactivate(true);
                ReplyMsg = true;
            }
            if (ReplyMsg)
            {
                _eventAggregator.BulkUnSubscribe("CannedMessage");
            }
            base.ViewModelDeactivate();
        }


        /// <summary>
        /// Read-only access to the option model. The editor properties, the selection handlers and
        /// the Update methods all go through it.
        /// </summary>
        public RadioTextLinkMessagesModel CurrentRadioTextLinkViewModel
        {
            get
            {
                return _currentRadioTextLinkViewModel;
            }
        }

        /// <summary>
        /// Runs on every change to the canned selection, including the Clear done by
        /// UpdateCannedMessage. With exactly one item selected, that item's Message becomes the
        /// editor text; with none or several selected, the editor text is cleared.
        /// </summary>
        private void SelectedCollectionChangedCannedMessage(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (_selectedCannedMessages is object && _selectedCannedMessages.Count == 1)
            {
                CurrentRadioTextLinkViewModel.TextLinkCannedMessage = _selectedCannedMessages[0].Message;
                NotifyOfPropertyChange("TextLinkCannedMessage");
            }
            else
            {
                CurrentRadioTextLinkViewModel.TextLinkCannedMessage = "";
                NotifyOfPropertyChange("TextLinkCannedMessage");
            }
        }

        /// <summary>
        /// Handles the form selection. With exactly one item selected, its four lines and four
        /// button counts are copied into the model's form fields and each field is announced to the
        /// view.
        /// </summary>
        private void SelectedCollectionChangedFormMessage(object Sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                if (_selectedFormMessages is object && _selectedFormMessages.Count == 1)
                {
                    CurrentRadioTextLinkViewModel.FormMessage1 = _selectedFormMessages[0].FormMessage1;
                    CurrentRadioTextLinkViewModel.FormMessage2 = _selectedFormMessages[0].FormMessage2;
                    CurrentRadioTextLinkViewModel.FormMessage3 = _selectedFormMessages[0].FormMessage3;
                    CurrentRadioTextLinkViewModel.FormMessage4 = _selectedFormMessages[0].FormMessage4;
                    CurrentRadioTextLinkViewModel.FormButton1 = _selectedFormMessages[0].FormButton1;
                    CurrentRadioTextLinkViewModel.FormButton2 = _selectedFormMessages[0].FormButton2;
                    CurrentRadioTextLinkViewModel.FormButton3 = _selectedFormMessages[0].FormButton3;
                    CurrentRadioTextLinkViewModel.FormButton4 = _selectedFormMessages[0].FormButton4;
                    NotifyOfPropertyChange("FormMessage1");
                    NotifyOfPropertyChange("FormMessage2");
                    NotifyOfPropertyChange("FormMessage3");
                    NotifyOfPropertyChange("FormMessage4");
                    NotifyOfPropertyChange("FormButton1");
                    NotifyOfPropertyChange("FormButton2");
                    NotifyOfPropertyChange("FormButton3");
                    NotifyOfPropertyChange("FormButton4");
                }
                else
                {
                    // Empty lines and zero buttons are written so that the form editor shows
                    // nothing when zero or several items are selected.
                    CurrentRadioTextLinkViewModel.FormMessage1 = "";
                    CurrentRadioTextLinkViewModel.FormMessage2 = "";
                    CurrentRadioTextLinkViewModel.FormMessage3 = "";
                    CurrentRadioTextLinkViewModel.FormMessage4 = "";
                    CurrentRadioTextLinkViewModel.FormButton1 = 0;
                    CurrentRadioTextLinkViewModel.FormButton2 = 0;
                    CurrentRadioTextLinkViewModel.FormButton3 = 0;
                    CurrentRadioTextLinkViewModel.FormButton4 = 0;
                    NotifyOfPropertyChange("FormMessage1");
                    NotifyOfPropertyChange("FormMessage2");
                    NotifyOfPropertyChange("FormMessage3");
                    NotifyOfPropertyChange("FormMessage4");
                    NotifyOfPropertyChange("FormButton1");
                    NotifyOfPropertyChange("FormButton2");
                    NotifyOfPropertyChange("FormButton3");
                    NotifyOfPropertyChange("FormButton4");
                }
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged, without logging.
                throw;
            }
        }


        /// <summary>
        /// Handles the reply selection. A single selected reply becomes TextLinkReplyMessage; any
        /// other selection count empties it.
        /// </summary>
        private void SelectedCollectionChangedReplyMessage(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (_selectedReplyMessages is object && _selectedReplyMessages.Count == 1)
            {
                CurrentRadioTextLinkViewModel.TextLinkReplyMessage = _selectedReplyMessages[0].Message;
                NotifyOfPropertyChange("TextLinkReplyMessage");
            }
            else
            {
                CurrentRadioTextLinkViewModel.TextLinkReplyMessage = "";
                NotifyOfPropertyChange("TextLinkReplyMessage");
            }
        }


        /// <summary>
        /// Adds a new canned message, taking the MID list of the first canned message that has one
        /// </summary>
        public void CreateCannedMessage()
        {
            try
            {
                // AddCollections creates a model inside the option's CannedMessages. The returned
                // object is cast so that a wrapper can be built around it.
                CannedMessageModel model = CurrentPersonalityModel.AddCollections<CannedMessageModel>(_currentRadioTextLinkViewModel, _currentRadioTextLinkViewModel.CannedMessages) as CannedMessageModel;
                // Takes the MID list of the first canned model that has a non-empty one and stores
                // it in _mIDList. When none has one, _mIDList keeps its current value and the new
                // wrapper receives that.
                foreach (CannedMessageModel cannedMessageModelItem in _currentRadioTextLinkViewModel.CannedMessages)
                {
                    if (cannedMessageModelItem.CannedMessageMIDList != null && cannedMessageModelItem.CannedMessageMIDList.Count > 0 && cannedMessageModelItem.CannedMessageMIDList != null)
                    {
                        _mIDList = cannedMessageModelItem.CannedMessageMIDList;
                        break;
                    }
                }
                // Order is Count + 1 because the wrapper is appended at the end. With 3 existing
                // messages the new one gets Order 4.
                CannedMessage cannedMessage = new CannedMessage(model)
                {
                    TypeName = Translate.Translate.Translate("Canned").ToString(),
                    Message = "",
                    Order = _cannedMessages.Count + 1,
                    CannedMessageMIDList = _mIDList
                };

                _cannedMessages.Add(cannedMessage);
                model.RunBusinessRule();
                // Both flags are computed on read, so these notifications are the only way the
                // view learns the new count and length state.
                RaisePropertyChanged("IsMessageCountReached");
                RaisePropertyChanged("IsCharactersCountReached");
            }
            catch (Exception)
            {
                string[] args = { "CreateCannedMessage()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "CreateCannedMessage()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Updates the Message value(when update button is clicked) to the observable collection based on the selection of message from the list.
        /// </summary>
        public void UpdateCannedMessage()
        {
            try
            {
                // IsUniqueMessage returns true when another canned message already has this text.
                // A true result therefore means a duplicate: the user is told and nothing is
                // saved.
                if (IsUniqueMessage(CurrentRadioTextLinkViewModel.TextLinkCannedMessage, Translate.Translate.Translate("Canned").ToString()))
                {
                    RPMMessageBox.Show(Translate.Translate.Translate("UniqueMessage").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    // Only a single selection can be updated. With none or several selected, the
                    // method just raises the notifications below.
                    if (_selectedCannedMessages is object && _selectedCannedMessages.Count == 1)
                    {
                        // The budget check replaces the selected message's old length with the
                        // length of the new text. Example: all lists total 1480 and the selected
                        // message has 30 characters, leaving 1450. New text of 45 gives 1495 and
                        // is saved, while 60 gives 1510 and is refused.
                        int remainCharCount = (GetAllMsgCharacterCount() - _selectedCannedMessages[0].Message.Length);
                        if (CurrentRadioTextLinkViewModel.TextLinkCannedMessage.Length + remainCharCount > MAX_CHARACTERS_COUNT)
                        {
                            RPMMessageBox.Show(Translate.Translate.Translate("CharCountExceed").ToString(), "", MessageBoxButton.OK);
                        }
                        else
                        {
                            // The text is copied before the selection is cleared. Clearing fires
                            // the selection handler, which empties TextLinkCannedMessage, so
                            // reversing these two steps would save an empty message.
                            _selectedCannedMessages[0].Message = CurrentRadioTextLinkViewModel.TextLinkCannedMessage;
                            _selectedCannedMessages.Clear();
                        }
                    }
                    RaisePropertyChanged("TextLinkCannedMessage");
                    RaisePropertyChanged("IsCharactersCountReached");
                }
            }
            catch (Exception)
            {
                string[] args = { "UpdateCannedMessage()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "UpdateCannedMessage()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Inserts the message in canned observable collection based on the index
        /// </summary>
        /// <param name="index"></param>
        public void InsertCannedMessages(int index)
        {
            try
            {
                // A negative index does nothing. An index above Count is not tested here;
                // ObservableCollection.Insert throws for it, and that exception is logged and
                // rethrown below.
                if (index >= 0)
                {
                    CannedMessageModel model = CurrentPersonalityModel.AddCollections<CannedMessageModel>(_currentRadioTextLinkViewModel, _currentRadioTextLinkViewModel.CannedMessages) as CannedMessageModel;
                    CannedMessage cannedMessage = new CannedMessage(model)
                    {
                        TypeName = Translate.Translate.Translate("Canned").ToString(),
                        Message = "",
                        CannedMessageMIDList = _mIDList,
                        Order = _cannedMessages.Count + 1
                    };
                    // The wrapper is inserted at the index in the view list, and the model is
                    // moved to the same index. Orders are then rebuilt from the positions, which
                    // turns the provisional Count + 1 into the true value.
                    _cannedMessages.Insert(index, cannedMessage);
                    CurrentRadioTextLinkViewModel.CannedMessages.Move(CurrentRadioTextLinkViewModel.CannedMessages.IndexOf(model), index);
                    model.RunBusinessRule();
                    ResetCannedMessageOrder();
                    RaisePropertyChanged("IsMessageCountReached");
                    RaisePropertyChanged("IsCharactersCountReached");
                }
            }
            catch (Exception)
            {
                string[] args = { "InsertCannedMessages()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "InsertCannedMessages()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Removes the message in canned observable collection
        /// </summary>
        public void RemoveCannedMessages()
        {
            // Each selected wrapper is removed from the view list, its model is removed from the
            // option's CannedMessages, and the wrapper is then disposed. Orders are renumbered
            // afterwards. Example: removing the second of three messages turns orders 1 and 3 into
            // 1 and 2.
            if (_selectedCannedMessages is object && _selectedCannedMessages.Count > 0)
            {
                foreach (CannedMessage item in _selectedCannedMessages)
                {
                    _cannedMessages.Remove(item);
                    bool retVal = CurrentPersonalityModel.RemoveOptionChildElement<CannedMessageModel>(CurrentRadioTextLinkViewModel, item.CurrentCannedMessageModel, CurrentRadioTextLinkViewModel.CannedMessages);
                    item?.Dispose();
                }
                ResetCannedMessageOrder();
                IsEventOccured = true;
                RaisePropertyChanged("IsMessageCountReached");
                RaisePropertyChanged("IsCharactersCountReached");
            }
        }
        /// <summary>
        /// Moves the canned messages one item before at a time
        /// </summary>
        public void MoveUpCannedMessages()
        {
            if (_selectedCannedMessages is object && _selectedCannedMessages.Count > 0)
            {
                // Only the first selected item moves, even when several are selected. The same
                // from and to indexes are applied to the model collection, which gives the right
                // result only while the two lists are index-aligned.
                int lastIndex = _cannedMessages.IndexOf(_selectedCannedMessages[0]);
                // Index 0 is already at the top. An item that is not in the list gives -1, and
                // that case is also stopped by this test.
                if (lastIndex > 0)
                {
                    int moveIndex = lastIndex - 1;
                    _cannedMessages.Move(lastIndex, moveIndex);
                    CurrentRadioTextLinkViewModel.CannedMessages.Move(lastIndex, moveIndex);
                    ResetCannedMessageOrder();
                    IsEventOccured = true;
                }
            }
        }
        /// <summary>
        /// Moves the canned messages one item after at a time
        /// </summary>
        public void MoveDownCannedMessages()
        {
            if (_selectedCannedMessages is object && _selectedCannedMessages.Count > 0)
            {
                int lastIndex = _cannedMessages.IndexOf(_selectedCannedMessages[0]);
                // The last position cannot move down. Example: with 5 messages, the item at index
                // 4 stays put, while the item at index 3 moves to 4.
                if (lastIndex < _cannedMessages.Count - 1)
                {
                    int moveIndex = lastIndex + 1;
                    _cannedMessages.Move(lastIndex, moveIndex);
                    CurrentRadioTextLinkViewModel.CannedMessages.Move(lastIndex, moveIndex);
                    ResetCannedMessageOrder();
                    IsEventOccured = true;
                }
            }
        }
        /// <summary>
        /// Resets the the canned messages order after removal , insertion,moving the items
        /// </summary>
        public void ResetCannedMessageOrder()
        {
            // Order is the 1-based position in the list, so the item at index 0 gets Order 1. This
            // is rebuilt from the positions after every insert, remove and move.
            if (_cannedMessages is object && _cannedMessages.Count > 0)
            {
                foreach (CannedMessage item in _cannedMessages)
                {
                    item.Order = _cannedMessages.IndexOf(item) + 1;
                }
            }
        }
        /// <summary>
        /// Adds a new form message, taking the MID list of the first form message that has one
        /// </summary>
        public void CreateFormMessage()
        {
            try
            {
                // Same creation step as for canned messages, but the model is added to the
                // option's FormMessages.
                CannedMessageModel model = CurrentPersonalityModel.AddCollections<CannedMessageModel>(_currentRadioTextLinkViewModel, _currentRadioTextLinkViewModel.FormMessages) as CannedMessageModel;
                // A MID list found on an existing form model is written onto the new model, and
                // _mIDList is left unchanged. The wrapper's initializer then assigns _mIDList.
                foreach (CannedMessageModel cannedMessageModelItem in _currentRadioTextLinkViewModel.FormMessages)
                {
                    if (cannedMessageModelItem.CannedMessageMIDList != null && cannedMessageModelItem.CannedMessageMIDList.Count > 0)
                    {
                        model.CannedMessageMIDList = cannedMessageModelItem.CannedMessageMIDList;
                        break;
                    }
                }
                CannedMessage formMessage = new CannedMessage(model)
                {
                    TypeName = Translate.Translate.Translate("Form").ToString(),
                    Message = "",
                    Order = _formMessages.Count + 1,
                    CannedMessageMIDList = _mIDList
                };
                _formMessages.Add(formMessage);
                model.RunBusinessRule();
                RaisePropertyChanged("IsMessageCountReached");
                RaisePropertyChanged("IsCharactersCountReached");
            }
            catch (Exception)
            {
                string[] args = { "CreateFormMessage()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "CreateFormMessage()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Updates the Message value(when update button is clicked) to the observable collection based on the selection of message from the list.
        /// </summary>
        public void UpdateFormMessage()
        {
            try
            {
                // The duplicate check uses the text that BuildMsgTextFromFields composes from the
                // editor lines and buttons, because that composed text is what Message stores for
                // form items.
                if (IsUniqueMessage(BuildMsgTextFromFields(), Translate.Translate.Translate("Form").ToString()))
                {
                    RPMMessageBox.Show(Translate.Translate.Translate("UniqueMessage").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    if (_selectedFormMessages is object && _selectedFormMessages.Count == 1)
                    {
                        // Same budget arithmetic as for canned messages, using the length of the
                        // composed text. Example: a total of 1400 with a selected form of 100
                        // leaves 1300, so composed text of up to 200 characters is accepted.
                        int remainCharCount = GetAllMsgCharacterCount() - _selectedFormMessages[0].Message.Length;
                        if (BuildMsgTextFromFields().Length + remainCharCount > MAX_CHARACTERS_COUNT)
                        {
                            RPMMessageBox.Show(Translate.Translate.Translate("CharCountExceed").ToString(), "", MessageBoxButton.OK);
                        }
                        else
                        {
                            // The lines and button counts are copied first, then Message is
                            // rebuilt from them, and only after that is the selection cleared. The
                            // handler that runs on Clear resets all eight editor fields to empty
                            // and zero.
                            _selectedFormMessages[0].FormMessage1 = CurrentRadioTextLinkViewModel.FormMessage1;
                            _selectedFormMessages[0].FormMessage2 = CurrentRadioTextLinkViewModel.FormMessage2;
                            _selectedFormMessages[0].FormMessage3 = CurrentRadioTextLinkViewModel.FormMessage3;
                            _selectedFormMessages[0].FormMessage4 = CurrentRadioTextLinkViewModel.FormMessage4;
                            _selectedFormMessages[0].FormButton1 = CurrentRadioTextLinkViewModel.FormButton1;
                            _selectedFormMessages[0].FormButton2 = CurrentRadioTextLinkViewModel.FormButton2;
                            _selectedFormMessages[0].FormButton3 = CurrentRadioTextLinkViewModel.FormButton3;
                            _selectedFormMessages[0].FormButton4 = CurrentRadioTextLinkViewModel.FormButton4;
                            _selectedFormMessages[0].Message = BuildMsgTextFromFields();

                            _selectedFormMessages.Clear();
                        }
                    }
                    // These notifications are raised whenever the duplicate check passes,
                    // including when the budget check refuses the save.
                    RaisePropertyChanged("FormMessage1");
                    RaisePropertyChanged("FormMessage2");
                    RaisePropertyChanged("FormMessage3");
                    RaisePropertyChanged("FormMessage4");
                    RaisePropertyChanged("FormButton1");
                    RaisePropertyChanged("FormButton2");
                    RaisePropertyChanged("FormButton3");
                    RaisePropertyChanged("FormButton4");
                }

            }
            catch (Exception)
            {
                string[] args = { "UpdateFormMessage()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "UpdateFormMessage()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Inserts the message in form observable collection based on the index.
        /// </summary>
        /// <param name="index"></param>
        public void InsertFormMessages(int index)
        {
            try
            {
                // Mirrors InsertCannedMessages for the form list: the wrapper is inserted at
                // index, the new model is moved to the same index, and the orders are renumbered.
                if (index >= 0)
                {
                    CannedMessageModel model = CurrentPersonalityModel.AddCollections<CannedMessageModel>(_currentRadioTextLinkViewModel, _currentRadioTextLinkViewModel.FormMessages) as CannedMessageModel;
                    CannedMessage cannedMessage = new CannedMessage(model)
                    {
                        TypeName = Translate.Translate.Translate("Form").ToString(),
                        Message = "",
                        CannedMessageMIDList = _mIDList,
                        Order = _formMessages.Count + 1
                    };
                    _formMessages.Insert(index, cannedMessage);
                    CurrentRadioTextLinkViewModel.FormMessages.Move(CurrentRadioTextLinkViewModel.FormMessages.IndexOf(model), index);
                    model.RunBusinessRule();
                    ResetFormMessageOrder();
                    RaisePropertyChanged("IsMessageCountReached");
                    RaisePropertyChanged("IsCharactersCountReached");
                }
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged, without logging.
                throw;
            }
        }
        /// <summary>
        /// Removes the message in form observable collection
        /// </summary>
        public void RemoveFormMessages()
        {
            // Same removal steps as for canned messages, applied to the form list and the option's
            // FormMessages.
            if (_selectedFormMessages is object && _selectedFormMessages.Count > 0)
            {
                foreach (CannedMessage item in _selectedFormMessages)
                {
                    _formMessages.Remove(item);
                    bool retVal = CurrentPersonalityModel.RemoveOptionChildElement<CannedMessageModel>(CurrentRadioTextLinkViewModel, item.CurrentCannedMessageModel, CurrentRadioTextLinkViewModel.FormMessages);
                    item?.Dispose();
                }
                ResetFormMessageOrder();
                IsEventOccured = true;
                RaisePropertyChanged("IsMessageCountReached");
                RaisePropertyChanged("IsCharactersCountReached");
            }
        }
        /// <summary>
        /// Moves the form messages one item before at a time
        /// </summary>
        public void MoveUpFormMessages()
        {
            if (_selectedFormMessages is object && _selectedFormMessages.Count > 0)
            {
                // Only the first selected form item moves. The model collection is moved with the
                // same indexes.
                int lastIndex = _formMessages.IndexOf(_selectedFormMessages[0]);
                if (lastIndex > 0)
                {
                    int moveIndex = lastIndex - 1;
                    _formMessages.Move(lastIndex, moveIndex);
                    CurrentRadioTextLinkViewModel.FormMessages.Move(lastIndex, moveIndex);
                    ResetFormMessageOrder();
                    IsEventOccured = true;
                }
            }
        }
        /// <summary>
        /// Moves the form messages one item after at a time
        /// </summary>
        public void MoveDownFormMessages()
        {
            if (_selectedFormMessages is object && _selectedFormMessages.Count > 0)
            {
                int lastIndex = _formMessages.IndexOf(_selectedFormMessages[0]);
                // The last form item stays where it is.
                if (lastIndex < _formMessages.Count - 1)
                {
                    int moveIndex = lastIndex + 1;
                    _formMessages.Move(lastIndex, moveIndex);
                    CurrentRadioTextLinkViewModel.FormMessages.Move(lastIndex, moveIndex);
                    ResetFormMessageOrder();
                    IsEventOccured = true;
                }
            }
        }
        /// <summary>
        /// Resets the the form messages order after removal , insertion,moving the items
        /// </summary>
        public void ResetFormMessageOrder()
        {
            // Form orders are the 1-based positions in _formMessages.
            if (_formMessages is object && _formMessages.Count > 0)
            {
                foreach (CannedMessage item in _formMessages)
                {
                    item.Order = _formMessages.IndexOf(item) + 1;
                }
            }
        }
        /// <summary>
        /// Increases the button count of the given form line, up to 8
        /// </summary>
        /// <param name="positionNumber"></param>
        public void DoIncrement(int positionNumber)
        {
            try
            {
                // positionNumber 1 to 4 selects FormButton1 to FormButton4. Zero, negative values
                // and values above 4 change nothing. A count already at 8 stays at 8. Example:
                // position 2 with FormButton2 at 7 becomes 8, and a second call leaves it at 8.
                if (positionNumber > 0)
                {
                    switch (positionNumber - 1)
                    {
                        case 0:
                            if (CurrentRadioTextLinkViewModel.FormButton1 < 8)
                            {
                                CurrentRadioTextLinkViewModel.FormButton1 = CurrentRadioTextLinkViewModel.FormButton1 + 1;
                                RaisePropertyChanged("FormButton1");
                            }
                            break;
                        case 1:
                            if (CurrentRadioTextLinkViewModel.FormButton2 < 8)
                            {
                                CurrentRadioTextLinkViewModel.FormButton2 = CurrentRadioTextLinkViewModel.FormButton2 + 1;
                                RaisePropertyChanged("FormButton2");
                            }
                            break;
                        case 2:
                            if (CurrentRadioTextLinkViewModel.FormButton3 < 8)
                            {
                                CurrentRadioTextLinkViewModel.FormButton3 = CurrentRadioTextLinkViewModel.FormButton3 + 1;
                                RaisePropertyChanged("FormButton3");
                            }
                            break;
                        case 3:
                            if (CurrentRadioTextLinkViewModel.FormButton4 < 8)
                            {
                                CurrentRadioTextLinkViewModel.FormButton4 = CurrentRadioTextLinkViewModel.FormButton4 + 1;
                                RaisePropertyChanged("FormButton4");
                            }
                            break;
                    }
                }
            }
            catch (Exception)
            {
                string[] args = { "DoIncrement()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "DoIncrement()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Decreases the button count of the given form line, down to 0
        /// </summary>
        /// <param name="positionNumber"></param>
        public void DoDecrement(int positionNumber)
        {
            try
            {
                // Same mapping from position to button as DoIncrement. A count already at 0 is not
                // lowered further, so a form line never gets a negative button count through this
                // method.
                if (positionNumber > 0)
                {
                    switch (positionNumber - 1)
                    {
                        case 0:
                            if (CurrentRadioTextLinkViewModel.FormButton1 > 0)
                            {
                                CurrentRadioTextLinkViewModel.FormButton1 = CurrentRadioTextLinkViewModel.FormButton1 - 1;
                                RaisePropertyChanged("FormButton1");
                            }
                            break;
                        case 1:
                            if (CurrentRadioTextLinkViewModel.FormButton2 > 0)
                            {
                                CurrentRadioTextLinkViewModel.FormButton2 = CurrentRadioTextLinkViewModel.FormButton2 - 1;
                                RaisePropertyChanged("FormButton2");
                            }
                            break;
                        case 2:
                            if (CurrentRadioTextLinkViewModel.FormButton3 > 0)
                            {
                                CurrentRadioTextLinkViewModel.FormButton3 = CurrentRadioTextLinkViewModel.FormButton3 - 1;
                                RaisePropertyChanged("FormButton3");
                            }
                            break;
                        case 3:
                            if (CurrentRadioTextLinkViewModel.FormButton4 > 0)
                            {
                                CurrentRadioTextLinkViewModel.FormButton4 = CurrentRadioTextLinkViewModel.FormButton4 - 1;
                                RaisePropertyChanged("FormButton4");
                            }
                            break;
                    }

                }
            }
            catch (Exception)
            {
                string[] args = { "DoDecrement()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "DoDecrement()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Adds a new reply message
        /// </summary>
        public void CreateReplyMessage()
        {
            try
            {
                // Same creation step as the other lists, but the model is added to the option's
                // ReplyMessages.
                CannedMessageModel model = CurrentPersonalityModel.AddCollections<CannedMessageModel>(_currentRadioTextLinkViewModel, _currentRadioTextLinkViewModel.ReplyMessages) as CannedMessageModel;
                // A MID list found on an existing reply model is copied onto the new model. This
                // wrapper's initializer sets TypeName, Message and Order only.
                foreach (CannedMessageModel cannedMessageModelItem in _currentRadioTextLinkViewModel.ReplyMessages)
                {
                    if (cannedMessageModelItem.CannedMessageMIDList != null && cannedMessageModelItem.CannedMessageMIDList.Count > 0)
                    {
                        model.CannedMessageMIDList = cannedMessageModelItem.CannedMessageMIDList;
                        break;
                    }
                }

                CannedMessage replyMessage = new CannedMessage(model)
                {
                    TypeName = Translate.Translate.Translate("Reply").ToString(),
                    Message = "",
                    Order = _replyMessages.Count + 1
                };
                _replyMessages.Add(replyMessage);
                model.RunBusinessRule();
                RaisePropertyChanged("IsMessageCountReached");
                RaisePropertyChanged("IsCharactersCountReached");
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same flow as UpdateCannedMessage for the reply editor: duplicate check, budget check for
        /// a single selection, save, then clear the selection so that the handler empties
        /// TextLinkReplyMessage.
        /// </summary>
        public void UpdateReplyMessage()
        {
            try
            {
                if (IsUniqueMessage(CurrentRadioTextLinkViewModel.TextLinkReplyMessage, Translate.Translate.Translate("Reply").ToString()))
                {
                    RPMMessageBox.Show(Translate.Translate.Translate("UniqueMessage").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    if (_selectedReplyMessages is object && _selectedReplyMessages.Count == 1)
                    {
                        // Example: a total of 900 with a selected reply of 50 leaves 850, so up to
                        // 650 characters of new text fit under 1500.
                        int remainCharCount = GetAllMsgCharacterCount() - _selectedReplyMessages[0].Message.Length;
                        if (CurrentRadioTextLinkViewModel.TextLinkReplyMessage.Length + remainCharCount > MAX_CHARACTERS_COUNT)
                        {
                            RPMMessageBox.Show(Translate.Translate.Translate("CharCountExceed").ToString(), "", MessageBoxButton.OK);
                        }
                        else
                        {
                            _selectedReplyMessages[0].Message = CurrentRadioTextLinkViewModel.TextLinkReplyMessage;
                            _selectedReplyMessages.Clear();
                        }
                        // The reply editor notification is raised only when exactly one reply is
                        // selected.
                        RaisePropertyChanged("TextLinkReplyMessage");
                    }
                }
            }
            catch (Exception)
            {
                string[] args = { "UpdateReplyMessage()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "UpdateReplyMessage()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }

        }
        /// <summary>
        /// Inserts the message in reply observable collection based on the index.
        /// </summary>
        /// <param name="index"></param>
        public void InsertReplyMessages(int index)
        {
            try
            {
                // Mirrors InsertCannedMessages for the reply list.
                if (index >= 0)
                {
                    CannedMessageModel model = CurrentPersonalityModel.AddCollections<CannedMessageModel>(_currentRadioTextLinkViewModel, _currentRadioTextLinkViewModel.ReplyMessages) as CannedMessageModel;
                    CannedMessage cannedMessage = new CannedMessage(model)
                    {
                        TypeName = Translate.Translate.Translate("Reply").ToString(),
                        Message = "",
                        CannedMessageMIDList = _mIDList,
                        Order = _replyMessages.Count + 1
                    };
                    _replyMessages.Insert(index, cannedMessage);
                    CurrentRadioTextLinkViewModel.ReplyMessages.Move(CurrentRadioTextLinkViewModel.ReplyMessages.IndexOf(model), index);
                    model.RunBusinessRule();
                    ResetReplyMessageOrder();
                    RaisePropertyChanged("IsMessageCountReached");
                    RaisePropertyChanged("IsCharactersCountReached");
                }
            }
            catch (Exception)
            {
                string[] args = { "InsertReplyMessages()", "throw Exception" };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "InsertReplyMessages()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
        }
        /// <summary>
        /// Removes the message in reply observable collection
        /// </summary>
        public void RemoveReplyMessages()
        {
            // Same removal steps as for canned messages, applied to the reply list and the
            // option's ReplyMessages.
            if (_selectedReplyMessages is object && _selectedReplyMessages.Count > 0)
            {
                foreach (CannedMessage item in _selectedReplyMessages)
                {
                    _replyMessages.Remove(item);
                    bool retVal = CurrentPersonalityModel.RemoveOptionChildElement<CannedMessageModel>(CurrentRadioTextLinkViewModel, item.CurrentCannedMessageModel, CurrentRadioTextLinkViewModel.ReplyMessages);
                    item?.Dispose();
                }
                ResetReplyMessageOrder();
                IsEventOccured = true;
                RaisePropertyChanged("IsMessageCountReached");
                RaisePropertyChanged("IsCharactersCountReached");
            }
        }
        /// <summary>
        /// Moves the reply messages one item before at a time
        /// </summary>
        public void MoveUpReplyMessages()
        {
            // The test reads the public property, which returns the same collection as the field
            // used on the next line.
            if (SelectedReplyMessages is object && SelectedReplyMessages.Count > 0)
            {
                int lastIndex = _replyMessages.IndexOf(_selectedReplyMessages[0]);
                if (lastIndex > 0)
                {
                    int moveIndex = lastIndex - 1;
                    _replyMessages.Move(lastIndex, moveIndex);
                    CurrentRadioTextLinkViewModel.ReplyMessages.Move(lastIndex, moveIndex);
                    ResetReplyMessageOrder();
                    IsEventOccured = true;
                }
            }
        }
        /// <summary>
        /// Moves the reply messages one item after at a time
        /// </summary>
        public void MoveDownReplyMessages()
        {
            if (_selectedReplyMessages is object && _selectedReplyMessages.Count > 0)
            {
                int lastIndex = _replyMessages.IndexOf(_selectedReplyMessages[0]);
                // The last reply item stays where it is.
                if (lastIndex < _replyMessages.Count - 1)
                {
                    int moveIndex = lastIndex + 1;
                    _replyMessages.Move(lastIndex, moveIndex);
                    CurrentRadioTextLinkViewModel.ReplyMessages.Move(lastIndex, moveIndex);
                    ResetReplyMessageOrder();
                    IsEventOccured = true;
                }
            }
        }
        /// <summary>
        /// Resets the the reply messages order after removal , insertion,moving the items
        /// </summary>
        public void ResetReplyMessageOrder()
        {
            // Reply orders are the 1-based positions in _replyMessages.
            if (_replyMessages is object && _replyMessages.Count > 0)
            {
                foreach (CannedMessage item in _replyMessages)
                {
                    item.Order = _replyMessages.IndexOf(item) + 1;
                }
            }
        }

        public void ImportMID()
        {
            // An empty or null result from the dialog ends the method without reading anything.
            string result = CommonFunctionalities.OpenDlg(false, "MID Alias List|*.txt||");

            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    StreamReader sr = File.OpenText(result);
                    string input = null;

                    int linecount = 0;
                    List<string> filelines = new List<string>();
                    // Every line is kept, but lines longer than 200 characters are cut to their
                    // first 200. ProcessMidFile still rejects any trimmed entry longer than 20
                    // characters.
                    while ((input = sr.ReadLine()) != null)
                    {
                        if (input.Length > 200)
                        {
                            input = input.Substring(0, 200);
                        }
                        filelines.Add(input);
                        linecount++;
                    }
                    sr.Close();

                    // A file with no lines leaves the MID list and the wrappers untouched and
                    // shows no message.
                    if (filelines.Count > 0)
                    {
                        // A fresh scratch list is created before ProcessMidFile runs, because that
                        // method appends accepted entries to it.
                        tempMIDList = new List<string>();

                        if (ProcessMidFile(filelines))

                        {
                            // _mIDList is cleared and refilled in place rather than replaced. When
                            // it was taken from a model's CannedMessageMIDList it is that same
                            // collection, so the model sees the new entries too. A single space
                            // entry is placed first, ahead of the entries in the order
                            // SortObserverCollection returns.
                            _mIDList.Clear();
                            tempMIDList = CommonFunctionalities.SortObserverCollection(tempMIDList);
                            _mIDList.Add(" ");
                            foreach (string item in tempMIDList)
                            {
                                _mIDList.Add(item);

                            }

                            // Only canned and form wrappers are pointed at the refreshed list
                            // here. Reply wrappers keep whatever list they already had.
                            foreach (CannedMessage item in _cannedMessages)
                            {
                                // The discard takes only the value of the assignment expression;
                                // the assignment itself is the effect.
                                _ = item.CannedMessageMIDList = _mIDList;
                            }

                            foreach (CannedMessage item in _formMessages)
                            {
                                _ = item.CannedMessageMIDList = _mIDList;
                            }

                            RPMMessageBox.Show(Translate.Translate.Translate("ImportSuccessful").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                            return;
                        }
                        else
                        {
                            // On a failed check the partly collected entries are dropped.
                            // ProcessMidFile has already shown its own reason before this general
                            // failure message.
                            tempMIDList.Clear();
                            RPMMessageBox.Show(Translate.Translate.Translate("ImportFailed").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                        }
                    }

                }

                catch (Exception e)
                {
                    // A read error is written to the console and the log, then rethrown to the
                    // caller.
                    if (e is FileNotFoundException)
                    {
                        Console.WriteLine("file '{0}' not found", result);
                    }
                    else
                    {
                        Console.WriteLine("problem reading file '{0}'", result);
                    }
                    string[] args = { "ImportMID()", "throw Exception" };
                    Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                    string[] args1 = { "ImportMID()" };
                    Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                    throw;
                }




            }
        }


        #endregion - ViewModelCommands -

        /// <summary>
        /// Validates the trimmed lines and appends accepted entries to tempMIDList. It returns true
        /// only when a version 1 header was found and no entry failed. Blank lines and lines
        /// starting with # are skipped everywhere in the file. tempMIDList must be created before
        /// this method is called.
        /// </summary>
        private bool ProcessMidFile(List<string> lines)
        {
            string LineValue;
            bool Success;
            try
            {
                string HeaderString = "TEXTLINK MIDLIST";
                string SheetVersion;
                Success = false;
                foreach (string _LineValue in lines)
                {
                    LineValue = _LineValue;
                    LineValue = LineValue.Trim();
                    if (string.IsNullOrEmpty(LineValue))
                    {
                        continue;
                    }
                    if (LineValue.Substring(0, 1) == "#")
                    {
                        //skip comments;
                        continue;
                    }
                    // Until the header has been accepted, each line is checked for it. A line
                    // without the header is not skipped: it falls through to the entry checks
                    // below. Once the header is accepted, the search for it stops.
                    if (!Success)
                    {
                        //look for header
                        if (LineValue.Contains(HeaderString))
                        {
                            // The version is whatever follows the first 16 characters of the line,
                            // counted from the line's start, and is then trimmed. Example:
                            // "TEXTLINK MIDLIST 1" gives "1" and is accepted, while "TEXTLINK
                            // MIDLIST 2" shows the version and aborts the import.
                            SheetVersion = LineValue.Substring(HeaderString.Length);
                            SheetVersion = SheetVersion.Trim();
                            if (SheetVersion.CompareTo("1") == 0)
                            {
                                Success = true;
                                continue;
                            }
                            else
                            {
                                _ = RPMMessageBox.Show(Translate.Translate.Translate("ImpHeader").ToString() + " " + SheetVersion, "Radio Personality Manager 2", MessageBoxButton.OK);

                                return false;
                            }
                        }
                    }

                    // Quotes, commas and tabs abort the whole import at the first offending line.
                    // This leaves tempMIDList partly filled until the caller clears it.
                    if (LineValue.Contains("\"") || LineValue.Contains(",") || LineValue.Contains("\t"))
                    {
                        string separator = " ";
                        _ = RPMMessageBox.Show(Translate.Translate.Translate("IllegalCharMID").ToString() + separator + LineValue + separator + Translate.Translate.Translate("Abortingimport").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                        return false;
                    }
                    // An entry may be at most 20 characters long after trimming; a 21-character
                    // entry aborts the import.
                    if (LineValue.Length > 20)
                    {
                        string separator = " ";
                        _ = RPMMessageBox.Show(Translate.Translate.Translate("MIDMaxlength").ToString() + separator + LineValue + separator + Translate.Translate.Translate("Abortingimport").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                        return false;
                    }
                    tempMIDList.Add(LineValue);
                }

                // Reaching the end without an accepted header shows the not-found message and
                // returns false.
                if (!Success)
                {
                    _ = RPMMessageBox.Show(Translate.Translate.Translate("llocateMIDFile").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                }
            }
            catch (Exception e)
            {
                object[] args = { "ProcessMidFile()", e.GetType(), e.Message, e.StackTrace, e.InnerException };
                Logger.Error(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args);
                string[] args1 = { "ProcessMidFile()" };
                Logger.TraceExitMethod(Logger.ScreenType.NONE, "RadioTextLinkMessagesViewModel", args1);
                throw;
            }
            return Success;

        }

        /// <summary>
        /// Same setup as the three-argument constructor, without building wrappers from the model.
        /// It creates any missing lists and attaches the three selection handlers. Each call adds
        /// the handlers again, so it must run only once per instance.
        /// </summary>
        private void Init()
        {
            try
            {
                if (_cannedMessages == null)
                {
                    _cannedMessages = new ObservableCollection<CannedMessage>();
                }
                if (_selectedCannedMessages == null)
                {
                    _selectedCannedMessages = new ObservableCollection<CannedMessage>();
                }
                _selectedCannedMessages.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedCollectionChangedCannedMessage);

                if (_replyMessages == null)
                {
                    _replyMessages = new ObservableCollection<CannedMessage>();
                }
                if (_selectedReplyMessages == null)
                {
                    _selectedReplyMessages = new ObservableCollection<CannedMessage>();
                }
                _selectedReplyMessages.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedCollectionChangedReplyMessage);

                if (_formMessages == null)
                {
                    _formMessages = new ObservableCollection<CannedMessage>();
                }
                if (_selectedFormMessages == null)
                {
                    _selectedFormMessages = new ObservableCollection<CannedMessage>();
                }
                _selectedFormMessages.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedCollectionChangedFormMessage);

                if (_mIDList == null)
                {
                    _mIDList = new ObservableCollection<string>();
                }

            }
            catch
            {
                throw;
            }
        }

        private string BuildMsgTextFromFields()
        {
            string msgText;
            int i;
            try
            {
                msgText = "";
                if (!string.IsNullOrEmpty(CurrentRadioTextLinkViewModel.FormMessage1))
                {
                    msgText = msgText + CurrentRadioTextLinkViewModel.FormMessage1;
                    msgText = msgText + " ";
                    if (CurrentRadioTextLinkViewModel.FormButton1 > 0)
                    {
                        msgText = msgText + "?";
                        i = 0;
                        while (i < CurrentRadioTextLinkViewModel.FormButton1)
                        {
                            msgText = msgText + "*";
                            i = i + 1;
                        }
                        msgText = msgText + " ";

                    }
                }
                if (!string.IsNullOrEmpty(CurrentRadioTextLinkViewModel.FormMessage2))
                {
                    msgText = msgText + CurrentRadioTextLinkViewModel.FormMessage2;
                    msgText = msgText + " ";
                    if (CurrentRadioTextLinkViewModel.FormButton2 > 0)
                    {
                        msgText = msgText + "?";
                        i = 0;
                        while (i < CurrentRadioTextLinkViewModel.FormButton2)
                        {
                            msgText = msgText + "*";
                            i = i + 1;
                        }
                        msgText = msgText + " ";

                    }
                }
                if (!string.IsNullOrEmpty(CurrentRadioTextLinkViewModel.FormMessage3))
                {
                    msgText = msgText + CurrentRadioTextLinkViewModel.FormMessage3;
                    msgText = msgText + " ";
                    if (CurrentRadioTextLinkViewModel.FormButton3 > 0)
                    {
                        msgText = msgText + "?";
                        i = 0;
                        while (i < CurrentRadioTextLinkViewModel.FormButton3)
                        {
                            msgText = msgText + "*";
                            i = i + 1;
                        }
                        msgText = msgText + " ";

                    }
                }
                if (!string.IsNullOrEmpty(CurrentRadioTextLinkViewModel.FormMessage4))
                {
                    msgText = msgText + CurrentRadioTextLinkViewModel.FormMessage4;
                    msgText = msgText + " ";
                    if (CurrentRadioTextLinkViewModel.FormButton4 > 0)
                    {
                        msgText = msgText + "?";
                        i = 0;
                        while (i < CurrentRadioTextLinkViewModel.FormButton4)
                        {
                            msgText = msgText + "*";
                            i = i + 1;
                        }
                        msgText = msgText + " ";

                    }
                }
                return msgText;
            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Returns true when the text already exists in the list named by type. When exactly one
        /// item is selected, that item is skipped, so saving an edited message back to itself is
        /// not reported. An empty message or type, or a type matching none of the three names,
        /// returns false. Example: canned texts A and B with A selected: A gives false, B gives
        /// true.
        /// </summary>
        private bool IsUniqueMessage(string message,string type)
        {
         
            try
            {
                if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(type))
                {
                    
                    // type is compared with the translated names, so callers must pass the same
                    // Translate output that is used here.
                    if (type == Translate.Translate.Translate("Canned").ToString())
                    {
                        if (_cannedMessages != null && _cannedMessages.Count > 0)
                        {
                            foreach (CannedMessage item in _cannedMessages)
                            {
                                if (_selectedCannedMessages != null && _selectedCannedMessages.Count == 1)
                                {
                                    if (item == _selectedCannedMessages[0])
                                    {
                                        continue;
                                    }
                                    else if (item.Message == message)
                                    {
                                        return true;
                                    }
                                }
                                else if (item.Message == message)
                                {
                                    return true;
                                }


                            }

                        }
                    }
                    else if (type == Translate.Translate.Translate("Form").ToString())
                    {
                        if (_formMessages != null && _formMessages.Count > 0)
                        {
                            foreach (CannedMessage item in _formMessages)
                            {
                                if (_selectedFormMessages != null && _selectedFormMessages.Count == 1)
                                {
                                    if (item == _selectedFormMessages[0])
                                    {
                                        continue;
                                    }
                                    else if (item.Message == message)
                                    {
                                        return true;
                                    }
                                }
                                else if (item.Message == message)
                                {
                                    return true;
                                }


                            }

                        }
                    }
                    else if (type == Translate.Translate.Translate("Reply").ToString())
                    {
                        if (_replyMessages != null && _replyMessages.Count > 0)
                        {
                            foreach (CannedMessage item in _replyMessages)
                            {
                                if (_selectedReplyMessages != null && _selectedReplyMessages.Count == 1)
                                {
                                    if (item == _selectedReplyMessages[0])
                                    {
                                        continue;
                                    }
                                    else if (item.Message == message)
                                    {
                                        return true;
                                    }
                                }
                                else if (item.Message == message)
                                {
                                    return true;
                                }


                            }

                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Sums the message lengths of all three lists and compares the total with the shared
        /// limit. Example: a total of 1500 gives false and 1501 gives true.
        /// </summary>
        private bool IsCharactersExceedsMaxLimit()
        {
            int characterCount = 0;
            foreach (CannedMessage cannedMessagesItem in _cannedMessages)
            {
                characterCount = cannedMessagesItem.Message.Length + characterCount;
            }
            foreach (CannedMessage formMessagesItem in _formMessages)
            {
                characterCount = formMessagesItem.Message.Length + characterCount;
            }
            foreach (CannedMessage replyMessagesItem in _replyMessages)
            {
                characterCount = replyMessagesItem.Message.Length + characterCount;
            }

            if (characterCount > MAX_CHARACTERS_COUNT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same sum without the comparison. The Update methods subtract the selected item's old
        /// length from it before adding the length of the new text.
        /// </summary>
        private int GetAllMsgCharacterCount()
        {
            int characterCount = 0;
            foreach (CannedMessage cannedMessagesItem in _cannedMessages)
            {
                characterCount = cannedMessagesItem.Message.Length + characterCount;
            }
            foreach (CannedMessage formMessagesItem in _formMessages)
            {
                characterCount = formMessagesItem.Message.Length + characterCount;
            }
            foreach (CannedMessage replyMessagesItem in _replyMessages)
            {
                characterCount = replyMessagesItem.Message.Length + characterCount;
            }

            return characterCount;
        }
        /// <summary>
        /// Fills the error panel with a fixed element name and this view model's Guid, with no
        /// child entry.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Radio TextLink Messages";
            _errorPanelFields.Name = "Radio TextLink Messages";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
    }
}
