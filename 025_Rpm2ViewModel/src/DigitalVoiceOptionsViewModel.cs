/*
 * Backs the digital voice options screen: it exposes the fields of one DigitalVoiceOptionsModel,
 * created from the current personality, as bindable properties, and manages an editable list of
 * ARC4 key rows. Most setters write straight through to the model, then raise change notifications
 * for the property itself and for derived flags such as IsCUEDataHasErrors or IsSaveKeyEnabled.
 * ARC4 rows are added and removed through the personality model's collection helpers and
 * renumbered by position. They are checked for repeated key numbers and key IDs, either through
 * events raised by the rows or through messages from the event aggregator. Radio-dependent flags
 * re-read the active radio ID on every access. Dispose(true) unsubscribes from the aggregator, and
 * ViewModelDeactivate deactivates every row.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Yaml.Serialization;
using Logger = RPM2_Utilities.Logger;
namespace RPM2_ViewModel
{
    /// <summary>
    /// View model for one DigitalVoiceOptionsModel. Implementing
    /// IHandle&lt;DigitalVoiceARC4KeyAggregator&gt; lets aggregator messages about an ARC4 row
    /// reach the same duplicate checks that the rows call directly through their events.
    /// </summary>
    [DefaultMember("Item")]
    public class DigitalVoiceOptionsViewModel : ErrorModelBase, IHandle<DigitalVoiceARC4KeyAggregator>
    {
        /// <summary>
        /// Translated encryption mode choices, filled once in InitDefaultValues in a fixed order:
        /// ForcedOn, then AutoSelect.
        /// </summary>
        private List<string> _encryptionModeList;
        private string _encryptionMode;
        private string _forcedonString;
        private string _autoselectString;
        private string _rxCallKeyNotFound;
        /// <summary>
        /// Translated choices for a received call whose key is not found. The position in this list
        /// matters: index 0 pairs with UnMute, index 1 with MuteOnInvalidKey and index 2 with
        /// MuteWithTune, and the model stores the translated text itself.
        /// </summary>
        private List<string> _muteOnWrongKeyList;
        /// <summary>
        /// These three flags mirror which entry of _muteOnWrongKeyList the model holds. Their
        /// setters keep at most one of them true when a flag is set to true.
        /// </summary>
        private bool _muteOnInvalidKey;
        private bool _unMute;
        private bool _muteWithTune;
        private string _keyNumberToRevert;
        private string _keyIDToRevert;
        private string _keyValueToRevert;
        private bool _enableSaveKey;
        private bool keysSaved;
        private bool _txDatapolarityNormal;
        private bool _rxDatapolarityInverted;
        private bool _txDatapolarityInverted;
        private bool _rxDatapolarityNormal;
        /// <summary>
        /// Held only in this view model and never written to the model, so this value does not
        /// survive a new instance.
        /// </summary>
        private bool _ARC4;
        /// <summary>
        /// Rows shown in the ARC4 key grid. Each row wraps a DigitalVoiceARC4KeysModel that also
        /// lives in CurrentDigitalVoiceOptionsModel.ARC4Keys, and its Order text follows its
        /// position here.
        /// </summary>
        private ObservableCollection<DigitalVoiceOptionARC4Key> _arc4Keys;
        /// <summary>
        /// Rows picked in the grid. OnRemoveARC4Key removes these, and IsEnableToolBarButtons reads
        /// how many there are.
        /// </summary>
        private ObservableCollection<DigitalVoiceOptionARC4Key> _selectedARC4Keys;
        private bool _hasARC4Key;
        private int _arc4KeyCount;
        private bool _isEnableToolBarButtons;
        private bool _isKeyNumberHasErrors;
        private bool _isKeyIdHasErrors;
        /// <summary>
        /// Chooses which notification method the KeyNumber, KeyID and the two error-flag setters
        /// call: NotifyOfPropertyChange when set, RaisePropertyChanged otherwise.
        /// </summary>
        private bool _validationflag;
        /// <summary>
        /// The options model created in the constructor. Every pass-through property reads and
        /// writes this instance.
        /// </summary>
        private DigitalVoiceOptionsModel _currentDigitalVoiceOptionsModel;
        /// <summary>
        /// Builds the translated choice lists and the empty ARC4 collections. It must run before
        /// any setter that indexes _muteOnWrongKeyList, or the index read will fail.
        /// </summary>
        private void InitDefaultValues()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
            {
                "InitDefaultValues()"
            });
            // The translated text is kept in fields as well as in the list, so the exact same
            // strings are what get stored and compared.
            this._forcedonString = Translate.Translate("ForcedOn").ToString();
            this._autoselectString = Translate.Translate("AutoSelect").ToString();
            this._encryptionModeList = new List<string>();
            this._encryptionModeList.Add(this._forcedonString);
            this._encryptionModeList.Add(this._autoselectString);
            // Add order fixes the indices 0, 1 and 2 that the mute flag properties and the
            // RxCallKeyNotFound setter rely on.
            this._muteOnWrongKeyList = new List<string>();
            this._muteOnWrongKeyList.Add(Translate.Translate("Unmute").ToString());
            this._muteOnWrongKeyList.Add(Translate.Translate("MutePlayNoTone").ToString());
            this._muteOnWrongKeyList.Add(Translate.Translate("MutePlayTone").ToString());
            // Both collections start empty here. Rows appear only through OnAddARC4Key, since
            // nothing in this class loads the rows that already exist in the model.
            this._arc4Keys = new ObservableCollection<DigitalVoiceOptionARC4Key>();
            this._selectedARC4Keys = new ObservableCollection<DigitalVoiceOptionARC4Key>();
            Logger.TraceExitMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
            {
                "InitDefaultValues()"
            });
        }

        /// <summary>
        /// Rewrites each row's Order as its 1-based position, padded to two digits below ten. For
        /// example, after the second of three rows is removed, the remaining rows become "01" and
        /// "02". Order is text, so the padding keeps it sorting the same way as the numbers do.
        /// </summary>
        private void ResetOrder()
        {
            IEnumerator<DigitalVoiceOptionARC4Key> enumerator = this._arc4Keys.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DigitalVoiceOptionARC4Key digitalVoiceOptionARC4Key = enumerator.Current;
                    // IndexOf searches the list again for each row. The same position is then
                    // reused for the text, so a row listed twice would take the index of its first
                    // occurrence.
                    if (this._arc4Keys.IndexOf(digitalVoiceOptionARC4Key) + 1 >= 10)
                    {
                        digitalVoiceOptionARC4Key.Order = (this._arc4Keys.IndexOf(digitalVoiceOptionARC4Key) + 1).ToString();
                    }
                    else
                    {
                        digitalVoiceOptionARC4Key.Order = "0" + (this._arc4Keys.IndexOf(digitalVoiceOptionARC4Key) + 1);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }

        /// <summary>
        /// Only raises a change notice for MaxKeyBank. The MaxKeyBank setter calls this and then
        /// raises RaisePropertyChanged for the same name, so one write sends two notices.
        /// </summary>
        private void MaxKeybankValidation()
        {
            NotifyOfPropertyChange("MaxKeyBank");
        }

        /// <summary>
        /// Asks the current personality model to create the options model, then makes it the
        /// element that this screen edits.
        /// </summary>
        public DigitalVoiceOptionsViewModel()
        {
            bool initialized = false;
            try
            {
                // CreateOption produces the DigitalVoiceOptionsModel for
                // ViewModelEnum.DigitalVoiceOptions. Its result is kept before anything else
                // touches it, so the property getter below returns the same instance.
                DigitalVoiceOptionsModel digitalVoiceOptionsModel = CurrentPersonalityModel.CreateOption<DigitalVoiceOptionsModel>(ViewModelEnum.DigitalVoiceOptions);
                this._currentDigitalVoiceOptionsModel = digitalVoiceOptionsModel;
                // Clears the model's back reference to the personality right after it is created.
                // The view model keeps its own route to the personality through its base class.
                CurrentDigitalVoiceOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = CurrentDigitalVoiceOptionsModel;
                InitDefaultValues();
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Called only from Dispose(true). The trace lines read
        /// PersonalityDistributor._currentPersViewModel.Name, so that view model must still be set
        /// when this runs.
        /// </summary>
        private void Cleanup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "~DigitalVoiceOptionsViewModel()"
            });
            // After this call the aggregator stops routing DigitalVoiceARC4KeyAggregator messages
            // to Handle.
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "~DigitalVoiceOptionsViewModel()"
            });
        }

        /// <summary>
        /// Routes an aggregator message by its IsArcKey text. "KeyNum" runs the key number check
        /// and "KeyID" runs the key ID check, with message.Arc4Key as the sender and
        /// message.ValidateString as the arguments. Any other text is ignored.
        /// </summary>
        public virtual void Handle(DigitalVoiceARC4KeyAggregator message)
        {
            try
            {
                if (message.IsArcKey == "KeyNum")
                {
                    IsKeynumPresent(message.Arc4Key, message.ValidateString);
                }
                else if (message.IsArcKey == "KeyID")
                {
                    IsKeyIDPresent(message.Arc4Key, message.ValidateString);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "Handle()",
                    ex.Message,
                    ex.StackTrace
                });
                // A bare throw re-raises the same exception with its stack trace intact, after it
                // has been logged. The other catch blocks in this class follow the same pattern.
                throw;
            }
        }

        /// <summary>
        /// Points the error panel at this screen as a whole, using this view model's Guid.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "SetDefaultErrorFields()"
            });
            this._errorPanelFields.Element = "Digital Voice Options";
            this._errorPanelFields.Name = "Digital Voice Options";
            this._errorPanelFields.Guid = Guid;
            // An empty ChildGuid and a null child object mean that reported errors are not tied to
            // any single ARC4 row.
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrChildObject = null;
            Logger.TraceExitMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "SetDefaultErrorFields()"
            });
        }

        /// <summary>
        /// Creates a model entry through the personality model's AddCollections helper, wraps it in
        /// a grid row with blank fields, appends the row, and then hooks the row's duplicate-check
        /// events back to this view model.
        /// </summary>
        public void OnAddARC4Key()
        {
            try
            {
                // AddCollections adds the new DigitalVoiceARC4KeysModel to
                // CurrentDigitalVoiceOptionsModel.ARC4Keys. The result is cast with as, so the row
                // is built from whatever that call returns.
                DigitalVoiceOptionARC4Key digitalVoiceOptionARC4Key = new DigitalVoiceOptionARC4Key(CurrentPersonalityModel.AddCollections<DigitalVoiceARC4KeysModel>(CurrentDigitalVoiceOptionsModel, CurrentDigitalVoiceOptionsModel.ARC4Keys) as DigitalVoiceARC4KeysModel);
                digitalVoiceOptionARC4Key.IsEnabledGrid = true;
                digitalVoiceOptionARC4Key.ARC4KeyNumber = "";
                digitalVoiceOptionARC4Key.ARC4KeyID = "";
                // The raw key value starts as "0", while the masked display text starts empty.
                digitalVoiceOptionARC4Key.ARC4KeyValue = "0";
                digitalVoiceOptionARC4Key.ARC4KeyValueForDisplay = "";
                // Order is worked out before the add, so Count + 1 is the new row's position. For
                // example, with two rows present the new row gets "03". When the list is empty the
                // literal "01" is used, which is the same text the format would produce.
                if (this._arc4Keys.Count > 0)
                {
                    digitalVoiceOptionARC4Key.Order = (this._arc4Keys.Count + 1).ToString("00");
                }
                else
                {
                    digitalVoiceOptionARC4Key.Order = "01";
                }
                this.ARC4Keys.Add(digitalVoiceOptionARC4Key);
                // Each row raises these events to ask whether its key number or key ID is already
                // used by another row. The handlers receive the row itself as sender.
                digitalVoiceOptionARC4Key.IsKeynumPresent += IsKeynumPresent;
                digitalVoiceOptionARC4Key.IsKeyIDPresent += IsKeyIDPresent;
                // The ARC4KeyCount setter also raises HasARC4Key. The two extra notices refresh
                // the eight-row limit and the toolbar state.
                ARC4KeyCount = this._arc4Keys.Count;
                RaisePropertyChanged("IsARC4KeyCountReached");
                RaisePropertyChanged("IsEnableToolBarButtons");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "OnAddARC4Key()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Removes every selected row from both the personality model and the grid, then renumbers
        /// what is left. If nothing is selected, only the renumbering and the notifications run.
        /// </summary>
        public void OnRemoveARC4Key()
        {
            try
            {
                if (this._selectedARC4Keys != null && this._selectedARC4Keys.Count > 0)
                {
                    IEnumerator<DigitalVoiceOptionARC4Key> enumerator = this._selectedARC4Keys.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            DigitalVoiceOptionARC4Key digitalVoiceOptionARC4Key = enumerator.Current;
                            // The model entry is removed from
                            // CurrentDigitalVoiceOptionsModel.ARC4Keys through the personality
                            // helper first. The row is then disposed and taken out of the grid
                            // list.
                            CurrentPersonalityModel.RemoveOptionChildElement<DigitalVoiceARC4KeysModel>(CurrentDigitalVoiceOptionsModel, digitalVoiceOptionARC4Key.CurrentDigitalVoiceARC4KeysModel, CurrentDigitalVoiceOptionsModel.ARC4Keys);
                            if (digitalVoiceOptionARC4Key != null)
                            {
                                digitalVoiceOptionARC4Key.Dispose();
                            }
                            this.ARC4Keys.Remove(digitalVoiceOptionARC4Key);
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                }
                // Closes the gaps in Order left by the removals. For example, removing "02" from
                // three rows leaves "01" and "02".
                ResetOrder();
                ARC4KeyCount = this._arc4Keys.Count;
                RaisePropertyChanged("IsARC4KeyCountReached");
                RaisePropertyChanged("IsEnableToolBarButtons");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "OnRemoveARC4Key()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Returns whether a delete may go ahead. When the delete confirmation preference is off it
        /// returns true without asking. Otherwise it shows the translated prompt and returns true
        /// only for Yes; any other dialog result gives false.
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {
            bool result = false;
            string value = Translate.Translate("AreYouSureRefDelMsg").ToString();
            if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference)
            {
                // DeleteCheckFlag is cleared before the dialog is shown.
                PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;
                if (PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(value) == MessageBoxResult.Yes)
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Checks the new key number in args.GroupId against every other row and sets args.Valid to
        /// false when a clash is found. Rows holding "0" are skipped, so "0" never clashes. A
        /// clashing row gets a missing error when the new value is null or empty, and a duplicate
        /// error otherwise. Example: rows A and B hold "5" and C holds "7", and A changes to "7". B
        /// matches A's current "5", so the count is 1; C matches "7" and gets a duplicate error;
        /// afterwards B's duplicate error is cleared.
        /// </summary>
        public void IsKeynumPresent(object sender, ValidateSubGroupOfMGEventArgs args)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "IsKeynumPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)"
                });
                // Starts as valid, so the result is false only when some other row has matched.
                args.Valid = true;
                string groupId = args.GroupId;
                DigitalVoiceOptionARC4Key senderKey = sender as DigitalVoiceOptionARC4Key;
                DigitalVoiceOptionARC4Key matchingKey = null;
                if (this._arc4Keys != null && this._arc4Keys.Count > 0)
                {
                    int matchCount = 0;
                    IEnumerator<DigitalVoiceOptionARC4Key> enumerator = this._arc4Keys.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            DigitalVoiceOptionARC4Key existingKey = enumerator.Current;
                            // The comparison is by reference, so the row being edited is never
                            // compared with itself.
                            if ((object)existingKey != senderKey)
                            {
                                if (!(existingKey.ARC4KeyNumber == "0"))
                                {
                                    // A row counts toward matchCount only when it does not equal
                                    // the new value but does equal the sender's current value.
                                    // With two or more such rows the clash still stands, so no
                                    // error is cleared.
                                    if (existingKey.ARC4KeyNumber == groupId)
                                    {
                                        if (string.IsNullOrEmpty(groupId))
                                        {
                                            existingKey.RaiseMissingErrorForkeynum();
                                        }
                                        else
                                        {
                                            existingKey.RaiseDupErrorForkeynum();
                                        }
                                        args.Valid = false;
                                    }
                                    else if (senderKey.ARC4KeyNumber != null && existingKey.ARC4KeyNumber == senderKey.ARC4KeyNumber)
                                    {
                                        matchingKey = existingKey;
                                        matchCount++;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                    // The one other row that held the sender's old value no longer repeats it.
                    if (matchCount == 1)
                    {
                        matchingKey.ClearDupErrorForkeynum();
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "IsKeynumPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)"
                });
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "IsKeynumPresent()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Works exactly like IsKeynumPresent but compares ARC4KeyID. A "0" ID is skipped, and the
        /// missing, duplicate and clear calls are the key ID versions.
        /// </summary>
        public void IsKeyIDPresent(object sender, ValidateSubGroupOfMGEventArgs args)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "IsKeyIDPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)"
                });
                args.Valid = true;
                string groupId = args.GroupId;
                DigitalVoiceOptionARC4Key senderKey = sender as DigitalVoiceOptionARC4Key;
                DigitalVoiceOptionARC4Key matchingKey = null;
                if (this._arc4Keys != null && this._arc4Keys.Count > 0)
                {
                    int matchCount = 0;
                    IEnumerator<DigitalVoiceOptionARC4Key> enumerator = this._arc4Keys.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            DigitalVoiceOptionARC4Key existingKey = enumerator.Current;
                            if ((object)existingKey != senderKey)
                            {
                                if (!(existingKey.ARC4KeyID == "0"))
                                {
                                    if (existingKey.ARC4KeyID == groupId)
                                    {
                                        if (string.IsNullOrEmpty(groupId))
                                        {
                                            existingKey.RaiseMissingErrorForkeyid();
                                        }
                                        else
                                        {
                                            existingKey.RaiseDupErrorForkeyid();
                                        }
                                        args.Valid = false;
                                    }
                                    else if (senderKey.ARC4KeyID != null && existingKey.ARC4KeyID == senderKey.ARC4KeyID)
                                    {
                                        matchingKey = existingKey;
                                        matchCount++;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                    // The one other row that held the sender's old value no longer repeats it.
                    if (matchCount == 1)
                    {
                        matchingKey.ClearDupErrorForkeyid();
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "IsKeyIDPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)"
                });
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Configuration, "DigitalVoiceOptionsViewModel", new object[]
                {
                    "IsKeyIDPresent()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Read-only, and set once in the constructor.
        /// </summary>
        public DigitalVoiceOptionsModel CurrentDigitalVoiceOptionsModel
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel;
            }
        }

        /// <summary>
        /// Deactivates every row with true. If at least one row exists, it also removes all
        /// aggregator subscriptions under the "DigitalVoiceOptionARC4Key" name before the base
        /// deactivation runs.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            bool hasKeys = false;
            IEnumerator<DigitalVoiceOptionARC4Key> enumerator = this.ARC4Keys.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.ViewModelDeactivate(true);
                    hasKeys = true;
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            // hasKeys is true only if the loop ran at least once, so with an empty grid the bulk
            // unsubscribe is skipped.
            if (hasKeys)
            {
                _eventAggregator.BulkUnSubscribe("DigitalVoiceOptionARC4Key");
            }
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// The radio-dependent properties below all read the active radio ID again on each get, so
        /// a change of radio type appears on the next read without any stored state.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityPortable);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDaytona
        {
            get
            {
                // The same test as IsMuteOnInvalidKeyEnabled: it is true when
                // CommonFunctionalities.IsXLType accepts the active radio ID.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Marked never to be written during YAML serialization, like the other display-only
        /// properties here.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> EncryptionModeList
        {
            get
            {
                return this._encryptionModeList;
            }
            set
            {
                this._encryptionModeList = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> MuteOnWrongKeyList
        {
            get
            {
                return this._muteOnWrongKeyList;
            }
        }

        /// <summary>
        /// Stores the text in the model, then sets the single matching mute flag. Matching uses
        /// exact string equality with the translated entries, so a value that equals none of them
        /// leaves all three flags false. Only RxCallKeyNotFound is announced; the three flag
        /// properties get no notice here.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string RxCallKeyNotFound
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound;
            }
            set
            {
                this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound = value;
                this._unMute = false;
                this._muteWithTune = false;
                this._muteOnInvalidKey = false;
                // The checks run in the order index 0, 2, 1. Because the translated entries
                // differ, at most one branch can match.
                if (this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound == this._muteOnWrongKeyList[0])
                {
                    this._unMute = true;
                }
                else if (this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound == this._muteOnWrongKeyList[2])
                {
                    this._muteWithTune = true;
                }
                else if (this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound == this._muteOnWrongKeyList[1])
                {
                    this._muteOnInvalidKey = true;
                }
                RaisePropertyChanged("RxCallKeyNotFound");
            }
        }

        public string EncryptionMode
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.EncryptionMode;
            }
            set
            {
                this._currentDigitalVoiceOptionsModel.EncryptionMode = value;
                RaisePropertyChanged("EncryptionMode");
            }
        }

        /// <summary>
        /// After storing the value, it re-assigns KeyID, KeyNumber and KeyValue to themselves so
        /// that each setter runs again. This raises their change notices and turns a null KeyID or
        /// KeyNumber into an empty string.
        /// </summary>
        public bool SingleKeyDES
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.SingleKeyDES;
            }
            set
            {
                this._currentDigitalVoiceOptionsModel.SingleKeyDES = value;
                RaisePropertyChanged("SingleKeyDES");
                this.KeyID = KeyID;
                this.KeyNumber = KeyNumber;
                this.KeyValue = KeyValue;
                NotifyOfPropertyChange("IsSaveKeyEnabled");
            }
        }

        /// <summary>
        /// Setting this to true also writes entry 1 of _muteOnWrongKeyList to the model and clears
        /// the other two flags. Setting it to false clears only this flag and leaves the model
        /// unchanged. In both cases all three flag properties are announced.
        /// </summary>
        [DefaultValue(false)]
        public bool MuteOnInvalidKey
        {
            get
            {
                return this._muteOnInvalidKey;
            }
            set
            {
                this._muteOnInvalidKey = value;
                if (value)
                {
                    this._unMute = false;
                    this._muteWithTune = false;
                    this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound = this._muteOnWrongKeyList[1];
                    RaisePropertyChanged("RxCallKeyNotFound");
                }
                RaisePropertyChanged("UnMute");
                RaisePropertyChanged("MuteOnInvalidKey");
                RaisePropertyChanged("MuteWithTune");
            }
        }

        /// <summary>
        /// Setting this to true writes entry 0 to the model and clears the other two flags. Setting
        /// it to false leaves the model holding its previous text, so all three flags can read
        /// false while the model still says Unmute.
        /// </summary>
        [DefaultValue(true)]
        public bool UnMute
        {
            get
            {
                return this._unMute;
            }
            set
            {
                this._unMute = value;
                if (value)
                {
                    this._muteOnInvalidKey = false;
                    this._muteWithTune = false;
                    this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound = this._muteOnWrongKeyList[0];
                    RaisePropertyChanged("RxCallKeyNotFound");
                }
                RaisePropertyChanged("UnMute");
                RaisePropertyChanged("MuteOnInvalidKey");
                RaisePropertyChanged("MuteWithTune");
            }
        }

        /// <summary>
        /// Setting this to true writes entry 2 to the model and clears the other two flags. Setting
        /// it to false only clears this flag.
        /// </summary>
        [DefaultValue(false)]
        public bool MuteWithTune
        {
            get
            {
                return this._muteWithTune;
            }
            set
            {
                this._muteWithTune = value;
                if (value)
                {
                    this._unMute = false;
                    this._muteOnInvalidKey = false;
                    this._currentDigitalVoiceOptionsModel.RxCallKeyNotFound = this._muteOnWrongKeyList[2];
                    RaisePropertyChanged("RxCallKeyNotFound");
                }
                RaisePropertyChanged("UnMute");
                RaisePropertyChanged("MuteOnInvalidKey");
                RaisePropertyChanged("MuteWithTune");
            }
        }

        /// <summary>
        /// Null is stored as an empty string. Each write also announces EnableSaveAndKeyValues, and
        /// then KeyNumber by whichever method _validationflag selects.
        /// </summary>
        public string KeyNumber
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.KeyNumber;
            }
            set
            {
                if (value == null)
                {
                    this._currentDigitalVoiceOptionsModel.KeyNumber = string.Empty;
                }
                else
                {
                    this._currentDigitalVoiceOptionsModel.KeyNumber = value;
                }
                NotifyOfPropertyChange("EnableSaveAndKeyValues");
                if (this._validationflag)
                {
                    NotifyOfPropertyChange("KeyNumber");
                }
                else
                {
                    RaisePropertyChanged("KeyNumber");
                }
            }
        }

        /// <summary>
        /// Null is stored as an empty string. Unlike KeyNumber, this setter does not announce
        /// EnableSaveAndKeyValues.
        /// </summary>
        public string KeyID
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.KeyID;
            }
            set
            {
                if (value == null)
                {
                    this._currentDigitalVoiceOptionsModel.KeyID = string.Empty;
                }
                else
                {
                    this._currentDigitalVoiceOptionsModel.KeyID = value;
                }
                if (this._validationflag)
                {
                    NotifyOfPropertyChange("KeyID");
                }
                else
                {
                    RaisePropertyChanged("KeyID");
                }
            }
        }

        /// <summary>
        /// Holds the raw key text. Each write also announces KeyValueForDisplay, so the masked box
        /// refreshes.
        /// </summary>
        public string KeyValue
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.KeyValue;
            }
            set
            {
                this._currentDigitalVoiceOptionsModel.KeyValue = value;
                RaisePropertyChanged("KeyValue");
                NotifyOfPropertyChange("KeyValueForDisplay");
            }
        }

        /// <summary>
        /// The display form never shows the key. It returns a fixed sixteen-asterisk mask when a
        /// value exists and an empty string otherwise. Typing into the masked box writes the raw
        /// text to the model's KeyValue.
        /// </summary>
        public string KeyValueForDisplay
        {
            get
            {
                if (!string.IsNullOrEmpty(this._currentDigitalVoiceOptionsModel.KeyValue))
                {
                    return "****************";
                }
                return string.Empty;
            }
            set
            {
                this._currentDigitalVoiceOptionsModel.KeyValue = value;
                RaisePropertyChanged("KeyValueForDisplay");
                NotifyOfPropertyChange("KeyValue");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKeyNumberHasErrors
        {
            get
            {
                return this._isKeyNumberHasErrors;
            }
            set
            {
                this._isKeyNumberHasErrors = value;
                if (this._validationflag)
                {
                    NotifyOfPropertyChange("IsKeyNumberHasErrors");
                }
                else
                {
                    RaisePropertyChanged("IsKeyNumberHasErrors");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKeyIdHasErrors
        {
            get
            {
                return this._isKeyIdHasErrors;
            }
            set
            {
                this._isKeyIdHasErrors = value;
                if (this._validationflag)
                {
                    NotifyOfPropertyChange("IsKeyIdHasErrors");
                }
                else
                {
                    RaisePropertyChanged("IsKeyIdHasErrors");
                }
            }
        }

        /// <summary>
        /// Null or empty input is stored as "0", so the model never holds an empty value here.
        /// </summary>
        public string MaxKeyBank
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.MaxKeyBank;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.MaxKeyBank = value;
                MaxKeybankValidation();
                RaisePropertyChanged("MaxKeyBank");
            }
        }

        /// <summary>
        /// Normal and Inverted share one model flag: true means normal. The two properties
        /// therefore always read as opposites, but each setter announces only its own name.
        /// </summary>
        public bool TxDataPolarityNormal
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.TxDataPolarity;
            }
            set
            {
                this._currentDigitalVoiceOptionsModel.TxDataPolarity = value;
                RaisePropertyChanged("TxDataPolarityNormal");
            }
        }

        /// <summary>
        /// The value is negated before it is stored, so setting Inverted to true stores false,
        /// which is the normal flag cleared.
        /// </summary>
        public bool TxDataPolarityInverted
        {
            get
            {
                return !this._currentDigitalVoiceOptionsModel.TxDataPolarity;
            }
            set
            {
                bool txDataPolarity = !value;
                this._currentDigitalVoiceOptionsModel.TxDataPolarity = txDataPolarity;
                RaisePropertyChanged("TxDataPolarityInverted");
            }
        }

        /// <summary>
        /// Same pairing as the Tx properties, over the model's RxDataPolarity flag.
        /// </summary>
        public bool RxDataPolarityNormal
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.RxDataPolarity;
            }
            set
            {
                this._currentDigitalVoiceOptionsModel.RxDataPolarity = value;
                RaisePropertyChanged("RxDataPolarityNormal");
            }
        }

        public bool RxDataPolarityInverted
        {
            get
            {
                return !this._currentDigitalVoiceOptionsModel.RxDataPolarity;
            }
            set
            {
                bool rxDataPolarity = !value;
                this._currentDigitalVoiceOptionsModel.RxDataPolarity = rxDataPolarity;
                RaisePropertyChanged("RxDataPolarityInverted");
            }
        }

        /// <summary>
        /// Besides itself, each write announces EnableARC4Controls and IsARC4KeyCountReached, which
        /// depend on it.
        /// </summary>
        public bool ARC4
        {
            get
            {
                return this._ARC4;
            }
            set
            {
                this._ARC4 = value;
                RaisePropertyChanged("ARC4");
                NotifyOfPropertyChange("EnableARC4Controls");
                NotifyOfPropertyChange("IsARC4KeyCountReached");
            }
        }

        /// <summary>
        /// True only when ARC4 is on and the active radio passes IsDaytona. It is false for any
        /// other combination.
        /// </summary>
        public bool EnableARC4Controls
        {
            get
            {
                if (ARC4 && IsDaytona)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// As in each of the eight CUE data setters, null or empty input becomes "0" and
        /// IsCUEDataHasErrors is announced, so an error shown for any one field refreshes after
        /// each edit.
        /// </summary>
        public string CUEData1
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData1 = value;
                RaisePropertyChanged("CUEData1");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        public string CUEData2
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData2 = value;
                RaisePropertyChanged("CUEData2");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        public string CUEData3
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData3 = value;
                RaisePropertyChanged("CUEData3");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        public string CUEData4
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData4;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData4 = value;
                RaisePropertyChanged("CUEData4");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        public string CUEData5
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData5;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData5 = value;
                RaisePropertyChanged("CUEData5");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        public string CUEData6
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData6;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData6 = value;
                RaisePropertyChanged("CUEData6");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        public string CUEData7
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData7;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData7 = value;
                RaisePropertyChanged("CUEData7");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        public string CUEData8
        {
            get
            {
                return this._currentDigitalVoiceOptionsModel.CUEData8;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._currentDigitalVoiceOptionsModel.CUEData8 = value;
                RaisePropertyChanged("CUEData8");
                NotifyOfPropertyChange("IsCUEDataHasErrors");
            }
        }

        /// <summary>
        /// True if any of the eight CUE fields fails the check. All eight are always checked, with
        /// no early exit. When IsCUEDataEnabled is false the result is false whatever the fields
        /// hold.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsCUEDataHasErrors
        {
            get
            {
                bool result = false;
                if (IsCUEDataEnabled)
                {
                    if (!string.IsNullOrEmpty(CUEData1))
                    {
                        // A non-empty value that is not a whole number, or is outside 0 to 255,
                        // is an error. The setters replace null or empty with "0", which keeps an
                        // emptied box at a valid zero rather than an empty string.
                        int cueValue1;
                        // int.TryParse with its defaults accepts surrounding spaces and a leading
                        // sign. So "007" parses as 7 and passes, "+5" passes, while "256", "-1"
                        // and "12a" are errors.
                        if (!int.TryParse(CUEData1, out cueValue1) || cueValue1 < 0 || cueValue1 > 255)
                        {
                            result = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(CUEData2))
                    {
                        int cueValue2;
                        if (!int.TryParse(CUEData2, out cueValue2) || cueValue2 < 0 || cueValue2 > 255)
                        {
                            result = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(CUEData3))
                    {
                        int cueValue3;
                        if (!int.TryParse(CUEData3, out cueValue3) || cueValue3 < 0 || cueValue3 > 255)
                        {
                            result = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(CUEData4))
                    {
                        int cueValue4;
                        if (!int.TryParse(CUEData4, out cueValue4) || cueValue4 < 0 || cueValue4 > 255)
                        {
                            result = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(CUEData5))
                    {
                        int cueValue5;
                        if (!int.TryParse(CUEData5, out cueValue5) || cueValue5 < 0 || cueValue5 > 255)
                        {
                            result = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(CUEData6))
                    {
                        int cueValue6;
                        if (!int.TryParse(CUEData6, out cueValue6) || cueValue6 < 0 || cueValue6 > 255)
                        {
                            result = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(CUEData7))
                    {
                        int cueValue7;
                        if (!int.TryParse(CUEData7, out cueValue7) || cueValue7 < 0 || cueValue7 > 255)
                        {
                            result = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(CUEData8))
                    {
                        int cueValue8;
                        if (!int.TryParse(CUEData8, out cueValue8) || cueValue8 < 0 || cueValue8 > 255)
                        {
                            result = true;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Each tooltip text is fetched from bRule on every read and is not stored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NotForUnity100RadioDisplayToolTip
        {
            get
            {
                return bRule.XGSAllRadioExceptUnity100Tooltip();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string XGWithXLPRadioDisplayToolTip
        {
            get
            {
                return bRule.XGSAllRadioExceptUnityCH100Tooltip();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NotForUnityRadioDisplayToolTip
        {
            get
            {
                return bRule.AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string MuteOnInvalidKeyRadioToolTip
        {
            get
            {
                return bRule.DaytonaTooltip();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string DaytonaRadioDisplayToolTip
        {
            get
            {
                return bRule.XGSAllRadioExceptUnityTooltip();
            }
        }

        /// <summary>
        /// False when the active radio is UnityXG100 or UnityXG721, and true for any other radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSingleKeyEntryEnabled
        {
            get
            {
                bool result;
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UnityXG100) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UnityXG721))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMuteOnInvalidKeyEnabled
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// The same collection that OnAddARC4Key and OnRemoveARC4Key change. It is read-only, so
        /// the grid binding keeps one instance for the life of the view model.
        /// </summary>
        public ObservableCollection<DigitalVoiceOptionARC4Key> ARC4Keys
        {
            get
            {
                return this._arc4Keys;
            }
        }

        /// <summary>
        /// Replacing the collection announces the change. IsEnableToolBarButtons reads Count from
        /// whatever instance is set here.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<DigitalVoiceOptionARC4Key> SelectedARC4Keys
        {
            get
            {
                return this._selectedARC4Keys;
            }
            set
            {
                this._selectedARC4Keys = value;
                RaisePropertyChanged("SelectedARC4Keys");
            }
        }

        /// <summary>
        /// Works out the value from the current row count on every read and caches it in
        /// _hasARC4Key. Each read also announces IsARC4KeyCountReached.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasARC4Key
        {
            get
            {
                NotifyOfPropertyChange("IsARC4KeyCountReached");
                if (ARC4Keys.Count > 0)
                {
                    this._hasARC4Key = true;
                }
                else
                {
                    this._hasARC4Key = false;
                }
                return this._hasARC4Key;
            }
        }

        /// <summary>
        /// The stored count, set by the add and remove methods. It is not recounted from ARC4Keys
        /// when read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ARC4KeyCount
        {
            get
            {
                return this._arc4KeyCount;
            }
            set
            {
                this._arc4KeyCount = value;
                RaisePropertyChanged("ARC4KeyCount");
                RaisePropertyChanged("HasARC4Key");
            }
        }

        /// <summary>
        /// True when at least one row is selected, worked out on each read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtons
        {
            get
            {
                if (this.SelectedARC4Keys.Count > 0)
                {
                    this._isEnableToolBarButtons = true;
                }
                else
                {
                    this._isEnableToolBarButtons = false;
                }
                return this._isEnableToolBarButtons;
            }
        }

        /// <summary>
        /// Turns true at eight or more rows. For example, after the eighth OnAddARC4Key, whose row
        /// gets Order "08", this reads true. The check is null-safe.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsARC4KeyCountReached
        {
            get
            {
                if (ARC4Keys != null && ARC4Keys.Count >= 8)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns false when the active radio is UnityXG721 and true otherwise. It reads the radio
        /// through PersonalityDistributor._currentPersViewModel.perSynop, not through
        /// CurrentPersonalityModel.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityXG721Radio
        {
            get
            {
                bool result;
                if (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityXG721))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns false when the active radio is UnityXG100 and true for every other radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityXG100Radio
        {
            get
            {
                bool result;
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityXG100))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// True only when the radio is neither an XL type, as judged by
        /// CommonFunctionalities.IsXLType, nor UnityXG100.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXL200AndXG100PRadio
        {
            get
            {
                bool result;
                if (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UnityXG100))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// True only when the radio is none of UnityXG100, UnityXG721 or an XL type.
        /// IsCUEDataHasErrors depends on this flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsCUEDataEnabled
        {
            get
            {
                bool result;
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UnityXG100) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.UnityXG721) && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns false when the active radio is XG15P and true otherwise.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXG15PRadio
        {
            get
            {
                bool result;
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15P))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Lists both KeyValue and KeyValueForDisplay under the KeyValue entry, which ties the
        /// masked box to the same error entry as the raw value. A new list is made on each call, so
        /// repeated calls do not add the names twice.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            this._dataErrors["KeyValue"] = new List<string>();
            string key = "KeyValue";
            this._dataErrors[key].Add(key);
            this._dataErrors["KeyValue"].Add("KeyValueForDisplay");
        }

        /// <summary>
        /// Dispose(true) runs Cleanup and then the base dispose. The finally block makes sure the
        /// base dispose still runs if Cleanup throws. Dispose(false) skips Cleanup and goes
        /// straight to the base, so the aggregator and the personality view model are not touched
        /// on that path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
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
    }
}
