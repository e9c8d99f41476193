/*
 * Wraps one ConvSystemModel as a bindable conventional-system view model. Most properties read and
 * write straight through to CurrentConvSystemModel and then raise change notifications. The enable
 * and tooltip properties are recomputed on every read from the active radio's RadioID and from the
 * vocoder, tone set or encryption values. The system links to a conventional set and a phone call
 * set. A set view model is turned into its model through BaseSetsViewModel.AddGlobalSet, and when
 * such a set leaves the shared set collections, the collection-changed handlers unlink it.
 * Event-aggregator handlers re-raise dependent properties when sets, band splits or option pages
 * change, and AddSetData flattens the system into one positional row of strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace RPM2_ViewModel
{
    /// <summary>
    ///class implementing functionality of Conventional System
    /// </summary>
    [DefaultMemberAttribute("Item")]
    public class ConvSystem : BaseSystem, IHandle<ConvSetViewModel>, IHandle<AddedRadioBandSplitDefinitionsViewModel>, IHandle<VACFileChangeMode>, IHandle<ct99DecodeViewModel>,
        IHandle<PhoneCallSet>, IHandle<DigitalVoiceOptionsViewModel>, IHandle<GlobalScopeChangeEventAggregator>
    {
		/// <summary>
        /// The _validation flag
        /// </summary>
        public bool _validationFlag = false;
		
		/// <summary>
        /// The _base sets view model
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
		
		/// <summary>
        /// The _radio band split definition view model
        /// </summary>
        private RadioBandSplitDefinitionViewModel _radioBandSplitDefinitionViewModel;

        /// <summary>
        /// The collection for PhoneCallSet
        /// </summary>
        private ObservableCollection<Object> _PhoneCallSetCollection;
		
		/// <summary>
        /// The _mdcid
        /// </summary>
        private string _mdcid;
		
		/// <summary>
        /// The _mdciddec
        /// </summary>
        private string _mdciddec;

        /// <summary>
        /// The _conv set
        /// </summary>
        private RPM2_ViewModel.ConvSetViewModel _convSet;
		
		/// <summary>
        /// The _p call set
        /// </summary>
        private Object _pCallSet;
		
		/// <summary>
        /// The _conv set name
        /// </summary>
        private string _convSetName;
		
		/// <summary>
        /// The active radio type
        /// </summary>
        private string activeRadioType;
		
		/// <summary>
        /// The _dtmf
        /// </summary>
        private bool _dtmf;
		
		/// <summary>
        /// The _cg sel
        /// </summary>
        private bool _cgSel;

        /// <summary>
        /// The _tone set list
        /// </summary>
        private List<string> _toneSetList;
		
		/// <summary>
        /// The _voice mode list
        /// </summary>
        private List<string> _voiceModeList;
		
		/// <summary>
        /// The _pro voice enc types list
        /// </summary>
        private List<string> _proVoiceEncTypesList;
		
		/// <summary>
        /// The _tone seq list
        /// </summary>
        private List<string> _toneSeqList;
		
		/// <summary>
        /// The _talk arnd ind list
        /// </summary>
        private List<string> _talkArndIndList;
		
		/// <summary>
        /// The _key bank list
        /// </summary>
        private List<string> _keyBankList;
		
		/// <summary>
        /// The _vocoder types list
        /// </summary>
        private List<string> _vocoderTypesList;
        
		/// <summary>
        /// The _tone set
        /// </summary>
        private string _toneSet;
		
		/// <summary>
        /// The _tone seq
        /// </summary>
        private string _toneSeq;
		
		/// <summary>
        /// The _talk arnd ind
        /// </summary>
        private string _talkArndInd;
		
		/// <summary>
        /// The _pro voice enc type
        /// </summary>
        private string _proVoiceEncType;
		
		/// <summary>
        /// The _voice mode
        /// </summary>
        private string _voiceMode;
		
		/// <summary>
        /// The _vocoder type
        /// </summary>
        private string _vocoderType;
		
		/// <summary>
        /// The _key bank
        /// </summary>
        private string _keyBank;
        
		/// <summary>
        /// The _t99 super
        /// </summary>
        private bool _t99Super;
		
		/// <summary>
        /// The _t99 quick call
        /// </summary>
        private bool _t99QuickCall;
		
		/// <summary>
        /// The _t99 indv dec
        /// </summary>
        private bool _t99IndvDec;
		
		/// <summary>
        /// The _t99 group
        /// </summary>
        private bool _t99Group;
		
		/// <summary>
        /// The _t99wcgl
        /// </summary>
        private bool _t99wcgl;
		
		/// <summary>
        /// The _none vocoder
        /// </summary>
        private bool _noneVocoder;
		
		/// <summary>
        /// The _voice modeenable
        /// </summary>
        private bool _voiceModeenable;
		
		/// <summary>
        /// The _pro voice vocoder
        /// </summary>
        private bool _proVoiceVocoder;
		
		/// <summary>
        /// The _is agis enc type enable
        /// </summary>
        private bool _isAgisEncTypeEnable;
		
		/// <summary>
        /// The _is key bank enable
        /// </summary>
        private bool _isKeyBankEnable;

        /// <summary>
        /// The mdcid m ax
        /// </summary>
        private static uint MDCID_MAX = 61439;
		
		/// <summary>
        /// The mdcid m i n
        /// </summary>
        private static uint MDCID_MIN = 1;

        /// <summary>
        /// The _current conv system model
        /// </summary>
        private ConvSystemModel _currentConvSystemModel;

        /// <summary>
        /// The _formated mdcid
        /// </summary>
        private string _formatedMDCID;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvSystem" /> class.
        /// </summary>
        /// <param name="system">The system.</param>
        public ConvSystem(SystemModel system)
            : base(system)
        {
            // If any step of construction throws, the base part is disposed and the exception is
            // rethrown with its original stack, so no half-built instance is left holding base
            // resources.
            try
            {
                // The cast uses "as", so a SystemModel of another kind leaves the field null, and
                // every pass-through property below would then throw a NullReferenceException on
                // first access.
                _currentConvSystemModel = system as ConvSystemModel;
                // The option lists must exist before any enable property is read, because
                // IsT99SuperEnable, IsT99QuickCallEnable and IsKeyBankEnable index into them.
                InitControlValues();

                // The set view model and the aggregator come only from the current personality
                // view model. Without one, this instance never subscribes, none of its Handle
                // methods run, and _baseSetsViewModel stays null.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _baseSetsViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    // Caliburn.Micro's Subscribe registers the instance for every IHandle<T> it
                    // implements, so the seven Handle overloads below start receiving published
                    // messages from this point.
                    _eventAggregator.Subscribe(this);
                }

                // Both collections are checked here because the two collection-changed handlers
                // use _baseSetsViewModel and its lists without null checks; they are attached only
                // when this guard passes.
                if (_baseSetsViewModel?.ConvFreqSetsList != null && _baseSetsViewModel.PhoneCallSets != null)
                {
                    // Any add, remove or reset on the shared conventional frequency sets, or on
                    // the phone call sets, triggers a check that the set this system links to
                    // still exists.
                    _baseSetsViewModel.ConvFreqSetsList.CollectionChanged += SetsCollection_Changed;
                    _baseSetsViewModel.PhoneCallSets.CollectionChanged += PcallSetsCollection_Changed;
                }
                // The system type is assigned last, so it is set only when every earlier step has
                // succeeded.
                Type = SystemType.CONVENTIONAL;
            }
            catch
            {
                // This mirrors the other constructor: base resources are released before the
                // original exception continues up to the caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvSystem" /> class.
        /// </summary>
        public ConvSystem()
        {
            // This constructor creates a fresh model in the current personality under the name
            // "CONV". It does not subscribe to the event aggregator or hook the set collections,
            // so neither the Handle methods nor the collection-changed handlers ever run for an
            // instance built this way.
            try
            {
                _currentConvSystemModel = CurrentPersonalityModel.AddSystem<ConvSystemModel>("CONV", false);
                // The new model's back-reference to the personality is cleared immediately after
                // AddSystem returns it.
                _currentConvSystemModel.CurrentPersonalityModel = null;
                // The base class's CurrentSystemModel and CurrentElement both point at the same
                // new model object that the CurrentConvSystemModel property returns.
                CurrentSystemModel = _currentConvSystemModel;
                CurrentElement = _currentConvSystemModel;
                // The option lists are filled only after the model exists, in the opposite order
                // from the other constructor; neither list depends on the model.
                InitControlValues();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Roys this instance.
        /// </summary>
        private void roy()
        {
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
        }

        /// <summary>
        /// Keybanks the error validation.
        /// </summary>
        public void KeybankErrorValidation()
        {
        }

        /// <summary>
        /// Raises the required properties.
        /// </summary>
        public void RaiseRequiredProperties()
        {
            // Only ConvSetName is refreshed here. It is derived from the linked set, so the view
            // re-reads it from ConvSetData.
            RaisePropertyChanged("ConvSetName");
        }

        /// <summary>
        /// Sets the default error fields.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Fills the shared error-panel record so that errors are reported against this system
            // itself. ChildGuid is empty and ErrChildObject is null because no child element is
            // involved, and ESKSecuredError copies the system's IsHidden flag.
            _errorPanelFields.Element = "Conventional System";
            _errorPanelFields.Name = Name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ESKSecuredError = this.IsHidden;
        }

        /// <summary>
        /// Handle RadioBand split change.
        /// </summary>
        /// <param name="def"></param>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel def)
        {
            // Every property raised below is computed from ActiveRadioTypeBandSplit.RadioID on
            // each read, so after a band-split change they must be re-raised for the view to
            // re-evaluate them. IsTalkArndIndEnable, IsMDCIDEnable and most tooltips are not in
            // this list and are not refreshed by this handler.
            ReTriggerBaseProperty(def);
            NotifyOfPropertyChange("IsVAOptEnable");
            NotifyOfPropertyChange("IsEditable");
            NotifyOfPropertyChange("EnableVAToolTip");
            NotifyOfPropertyChange("EnablePowerLevelBtnToolTip");
            NotifyOfPropertyChange("IsEnableMobileRadioType");
            NotifyOfPropertyChange("IsPhoneSetEnable");
            NotifyOfPropertyChange("IsDefSeqEnable");
            NotifyOfPropertyChange("IsCgSelEnable");
            NotifyOfPropertyChange("IsT99SuperEnable");
            NotifyOfPropertyChange("IsT99QuickCallEnable");
            NotifyOfPropertyChange("IsNoneVocoderEnable");
            NotifyOfPropertyChange("IsProVoiceVocoderEnable");
            NotifyOfPropertyChange("IsAgisEncTypeEnable");
            NotifyOfPropertyChange("IsVoiceModeEnable");
            NotifyOfPropertyChange("IsKeyBankEnable");
            NotifyOfPropertyChange("PhoneSetEnableToolTip");
            NotifyOfPropertyChange("DefSeqEnableToolTip");
        }

        /// <summary>
        /// Called when the scope of a global set changes
        /// </summary>
        /// <param name="set"></param>
        public virtual void Handle(GlobalScopeChangeEventAggregator set)
        {
            // ConvSetScope is raised for every scope-change message. It is raised once more when
            // the message's IsSetorWanChanged equals the conventional set this system holds.
            NotifyOfPropertyChange("ConvSetScope");
            if (set.IsSetorWanChanged.Equals(ConvSet))
            {
                NotifyOfPropertyChange("ConvSetScope");
            }
        }

        /// <summary>
        /// Handle file change events
        /// </summary>
        /// <param name="FileChangeMode"></param>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {             
        }
        

        /// <summary>
        /// Digital Voice Options change listener.
        /// </summary>
        /// <param name="FileChangeMode"></param>
        public virtual void Handle(DigitalVoiceOptionsViewModel FileChangeMode)
        {
            // A change on the digital voice options page re-runs the key bank validation, which
            // the ProVoiceEncType and KeyBank setters also call.
            KeybankErrorValidation();
        }
        

        /// <summary>
        /// Called when communication settings modify
        /// </summary>
        /// <param name="type99"></param>
        public virtual void Handle(ct99DecodeViewModel type99)
        {
            // The tone group is checked again only when a tone set is selected and at least one of
            // Super, Group, Individual Decode or Quick Call is on. T99wcgl does not take part in
            // this condition.
            if (!String.IsNullOrEmpty(_toneSet))
            {
                if (_t99Super || _t99Group || _t99IndvDec || _t99QuickCall)
                {
                    ValidateToneGroup();
                }
            }
        }

        /// <summary>
        /// Called when Conventional Set get modifies
        /// </summary>
        /// <param name="set"></param>
        public virtual void Handle(ConvSetViewModel set)
        {
            // While the flag is true, the Type 99 setters use NotifyOfPropertyChange instead of
            // RaisePropertyChanged, and both unique-frequency helpers return without doing
            // anything.
            _validationFlag = true;
            // Only a published set equal to the one this system already links to is reassigned.
            // Reassigning it pushes its CurrentConvSetModel into ConvSetData again, which raises
            // ConvSetName, ConvSetScope and ConvSetData.
            if (set.Equals(ConvSet))
            {
                ConvSet = set;
            }
            // The flag is cleared again so that later edits take their normal notification and
            // frequency-bookkeeping paths.
            _validationFlag = false;
        }
        /// <summary>
        /// When the published phone call set equals the currently linked PCallSet, it is assigned
        /// again. This routes it through the PCallSet setter, which refreshes the model link, the
        /// name and scope notifications, and InComplete.
        /// </summary>
        public virtual void Handle(RPM2_ViewModel.PhoneCallSet PhoneCallSet)
        {
            if (PhoneCallSet.Equals(PCallSet))
            {
                PCallSet = PhoneCallSet;
            }
        }
        /// <summary>
        /// Adds all the values of the conventional system to the given list.
        /// </summary>
        /// <param name="pSetData"></param>
        public override bool AddSetData(List<string> pSetData)
        {
            // The method returns false only when no list is passed. In every other case it appends
            // the whole row and returns true.
            bool retVal = false;

            if (pSetData != null)
            {
                // Values are appended by position, so the order of the Add calls is the column
                // layout. Adding, removing or moving a call shifts every later column.
                pSetData.Add(Name);//SystemName  
                // The second column is the translated label looked up under the key "CS".
                pSetData.Add((Translator.Translate.Translate("CS")).ToString());
                pSetData.Add(ConvSetName);
                // The MDCID getter returns the model's FormatedMDCID, which is normally stored as
                // bare hex digits. For example, "1f" is written out as "0x1F". A null value would
                // throw at ToUpper.
                pSetData.Add(String.Format("0x{0}", MDCID.ToUpper()));
                pSetData.Add(SelectedCustomScanName);
                // An empty long name is written as a single space, while a missing VA further down
                // is written as an empty string. The two placeholders differ.
                if (!string.IsNullOrEmpty(LongName))
                {
                    pSetData.Add(LongName);
                }
                else
                {
                    pSetData.Add(" ");
                }
                if (SelectedVA != null)
                {
                    pSetData.Add(SelectedVA.Name);
                }
                else
                {
                    pSetData.Add("");
                }
                // Every boolean in the row is written as the literal "TRUE" or "FALSE".
                if (BackLightLED)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (AlertTone)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(this.MobileRadioOption1);
                // The four delay columns are written only for radio IDs that IsXLType accepts. An
                // XL row is therefore four columns longer than a non-XL row, and every later
                // column is shifted by that amount.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.MobileOption1Delay);
                }
                pSetData.Add(MobileRadioOption2);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.MobileOption2Delay);
                }
                pSetData.Add(this.PortableRadioOption1);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.PortableOption1Delay);
                }
                pSetData.Add(this.PortableRadioOption2);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.PortableOption2Delay);
                }
                pSetData.Add(PowerLevel);
                pSetData.Add(PCallSetName);
                // The tone sequence is written as stored, normally "A" or "B" from ToneSeqList.
                pSetData.Add(ToneSeq);

                pSetData.Add(SelectedEsk);
                pSetData.Add(TalkArndInd);
                if (DTMF)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (CgSel)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                // The tone set is written as stored: "" when none is chosen, otherwise "1" or "2".
                pSetData.Add(ToneSet);
                if (T99wcgl)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (T99Super)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (T99Group)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (T99IndvDec)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (T99QuickCall)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (NoneVocoder)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (ProVoiceVocoder)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                // The three digital-voice values are written even when the vocoder is None, so the
                // row always carries them.
                pSetData.Add(ProVoiceEncType);
                pSetData.Add(VoiceMode);
                pSetData.Add(KeyBank);
                // Every radio except Unity CH724, CH100 and CH721 gets the ten Portable band
                // values. Those three radios get the Mobile band values instead.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH724)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH100)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH721)))
                {
                    pSetData.Add(Portable_VHFLow);
                    pSetData.Add(Portable_VHFHigh);
                    pSetData.Add(Portable_UHFLow);
                    pSetData.Add(Portable_UHFHigh);
                    pSetData.Add(Portable_700Low);
                    pSetData.Add(Portable_700High);
                    pSetData.Add(Portable_800Low);
                    pSetData.Add(Portable_800High);
                    pSetData.Add(Portable_900Low);
                    pSetData.Add(Portable_900High);
                }
                else
                {
                    pSetData.Add(Mobile_VHFLow);
                    pSetData.Add(Mobile_VHFHigh);
                    pSetData.Add(Mobile_UHFLow);
                    pSetData.Add(Mobile_UHFHigh);
                    pSetData.Add(Mobile_700Low);
                    pSetData.Add(Mobile_700High);
                    pSetData.Add(Mobile_800Low);
                    pSetData.Add(Mobile_800High);
                    // Only CH724 writes its own two 900 values. CH100 and CH721 get the fixed
                    // strings "2" and "30" in those two columns, so the row keeps the same width
                    // in both branches.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_CH724))
                    {
                        pSetData.Add(Mobile_900Low);
                        pSetData.Add(Mobile_900High);
                    }
                    else
                    {
                        pSetData.Add("2");
                        pSetData.Add("30");
                    }
                }
                // The last column is the system's order. It is either its 1-based position in the
                // personality's SystemsList or, when the model is not in that list, the Order
                // property.
                int pos;

                // Position is found by Equals from the start of SystemsList. For example, when
                // this model is the third entry, pos goes 1, 2, 3 and "3" is written. The loop
                // always finds it, because Contains has just succeeded.
                if (CurrentPersonalityModel.SystemsList.Contains(CurrentConvSystemModel))
                {
                    pos = 1;
                    foreach (DataElementModel item in CurrentPersonalityModel.SystemsList)
                    {
                        if (item.Equals(CurrentConvSystemModel))
                        {

                            pSetData.Add(Convert.ToString(pos));
                            break;
                        }
                        else
                        {
                            pos++;
                        }
                    }
                }
                else
                {
                    pSetData.Add(Convert.ToString(this.Order));
                }
                // The result is true only when the full row, including the position column, has
                // been written.
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Method to remove ConvSet info from the UniqueFreq collection
        /// </summary>
        /// <param name="set"></param>
        public void RemoveSetInfoFromUniqueFreqColl(ConvSetViewModel set)
        {
            // A null set is ignored. While _validationFlag is true the whole step is skipped,
            // including the reference-count decrement, so it pairs with
            // AddSetInfoToUniqueFreqColl, which skips under the same flag.
            if (set != null)
            {
                if (!_validationFlag)
                {
                    foreach (var item in set.ConvChannels)
                    {
                        var convChannel = (ConvChannelViewModel)item;
                        PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(convChannel.TxFreq), ",Conventional Set," + set.Name + "," + convChannel.ChannelName + ",Tx Frequency");
                        PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(convChannel.RxFreq), ",Conventional Set," + set.Name + "," + convChannel.ChannelName + ",Rx Frequency");
                        // For global sets, the set's FrequencyChanged handler is detached from
                        // each channel. This undoes the attachment made in
                        // AddSetInfoToUniqueFreqColl.
                        if (set.IsGlobelSet)
                        {
                            convChannel.FrequencyChanged -= set.FrequencyChanged;
                        }
                    }
                    // The count of systems using this set drops by exactly one per call. For
                    // example, two systems sharing a set give 2, and removing one gives 1.
                    set.NoOfSystemRef--;
                }
            }
        }

        /// <summary>
        /// Method to add ConvSet info to the UniqueFreq collection
        /// </summary>
        /// <param name="set"></param>
        public void AddSetInfoToUniqueFreqColl(ConvSetViewModel set)
        {
            if (set != null)
            {
                // Like the remove path, this does nothing while a ConvSetViewModel message is
                // being handled.
                if (!_validationFlag)
                {
                    // The reference count is raised before any channel is visited, so it counts
                    // this system even when the set has no channels.
                    set.NoOfSystemRef++;
                    foreach (var item in set.ConvChannels)

                    {
                        var convChannel = (ConvChannelViewModel)item;
                        // The key strings are built exactly as in RemoveSetInfoFromUniqueFreqColl,
                        // so a later removal finds the same Tx and Rx entries.
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(convChannel.TxFreq), ",Conventional Set," + set.Name + "," + convChannel.ChannelName + ",Tx Frequency");
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(convChannel.RxFreq), ",Conventional Set," + set.Name + "," + convChannel.ChannelName + ",Rx Frequency");
                        if (set.IsGlobelSet)
                        {
                            // One handler attachment is made per channel for global sets. Calling
                            // this method twice for the same set attaches it twice, and one
                            // removal detaches only one of them.
                            convChannel.FrequencyChanged += set.FrequencyChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the tone set list.
        /// </summary>
        /// <value>
        /// The tone set list.
        /// </value>
        public List<string> ToneSetList
        {
            get
            {
                return _toneSetList;
            }
            set
            {
                _toneSetList = value;
            }
        }

        /// <summary>
        /// Gets or sets the tone set.
        /// </summary>
        /// <value>
        /// The tone set.
        /// </value>
        [DefaultValue("")]
        public string ToneSet
        {
            get
            {
                return CurrentConvSystemModel.ToneSet;
            }
            set
            {
                {
                    // The model is written first. When the tone set becomes null or empty, the
                    // four Type 99 decode flags are cleared directly on the model, which bypasses
                    // their setters, and each is then notified. T99wcgl is left as it was.
                    CurrentConvSystemModel.ToneSet = value;

                    if (String.IsNullOrEmpty(CurrentConvSystemModel.ToneSet))
                    {
                        CurrentConvSystemModel.T99Super = false;
                        CurrentConvSystemModel.T99QuickCall = false;
                        CurrentConvSystemModel.T99IndvDec = false;
                        CurrentConvSystemModel.T99Group = false;
                        NotifyOfPropertyChange("T99Super");
                        NotifyOfPropertyChange("T99QuickCall");
                        NotifyOfPropertyChange("T99IndvDec");
                        NotifyOfPropertyChange("T99Group");
                    }

                    // Both enable properties read ToneSet, so they must be re-raised whenever it
                    // changes.
                    RaisePropertyChanged("IsT99QuickCallEnable");
                    RaisePropertyChanged("IsT99SuperEnable");
                    RaisePropertyChanged("ToneSet");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T t99 super].
        /// </summary>
        /// <value>
        /// <c>true</c> if [T t99 super]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool T99Super
        {
            get
            {
                return CurrentConvSystemModel.T99Super;
            }
            set
            {
                // The value reaches the model first. The flag only chooses the notification:
                // NotifyOfPropertyChange while a ConvSetViewModel message is handled, otherwise
                // the base class's RaisePropertyChanged.
                CurrentConvSystemModel.T99Super = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("T99Super");
                }
                else
                {
                    RaisePropertyChanged("T99Super");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is t99 super enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is t99 super enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsT99SuperEnable
        {
            get
            {
                // An empty tone set enables the option. Otherwise, when the Type 99 options page
                // exists, the table is picked by the tone set's position in {"", "1", "2"} minus
                // one: "1" gives Tables[0] and "2" gives Tables[1]. The option is enabled when
                // that table's Jalvelin is true, and is disabled when the options page is missing.
                bool isT99SuperEnableCondition = true;
                if (CurrentConvSystemModel.ToneSet == "")
                {
                    return true;
                }

                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.Type99) &&
                    ((CurrentPersonalityModel.OptionsList[ViewModelEnum.Type99] as Type99DecodeModel).
                    Tables[_toneSetList.IndexOf(CurrentConvSystemModel.ToneSet) - 1] as Ct99DecodeModel).Jalvelin == isT99SuperEnableCondition)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T t99 quick call].
        /// </summary>
        /// <value>
        /// <c>true</c> if [T t99 quick call]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool T99QuickCall
        {
            get
            {
                return CurrentConvSystemModel.T99QuickCall;
            }
            set
            {
                CurrentConvSystemModel.T99QuickCall = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("T99QuickCall");
                }
                else
                {
                    RaisePropertyChanged("T99QuickCall");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is t99 quick call enable].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is t99 quick call enable]; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsT99QuickCallEnable
        {
            get
            {

                // This mirrors IsT99SuperEnable with the test inverted. With a tone set chosen and
                // Type 99 options present, Quick Call is enabled exactly when the selected table's
                // Jalvelin is false, so one of the two options is enabled and the other is not.
                if (CurrentConvSystemModel.ToneSet == "")
                {
                    return true;
                }

                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.Type99) &&
                    !((CurrentPersonalityModel.OptionsList[ViewModelEnum.Type99] as Type99DecodeModel).
                    Tables[_toneSetList.IndexOf(CurrentConvSystemModel.ToneSet) - 1] as Ct99DecodeModel).Jalvelin)
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Private Voice Option None for Yaml serialization
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool PrivateVoiceOptionNone
        {
            set
            {
                // This is write-only. Assigning it runs the full NoneVocoder setter, including the
                // vocoder-type change and all its notifications.
                NoneVocoder = value;
            }
        }

        /// <summary>
        /// Private Voice Option Pro Voice for Yaml serialization
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool PrivateVoiceOptionProVoice
        {
            set
            {
                // This is write-only. Assigning it runs the full ProVoiceVocoder setter.
                ProVoiceVocoder = value;
            }
        }

        /// <summary>
        /// Gets the t99 quick call enable tool tip.
        /// </summary>
        /// <value>
        /// The t99 quick call enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string T99QuickCallEnableToolTip
        {
            get
            {
                // The tooltip is the same translated text whether or not Quick Call is enabled.
                return (Translator.Translate.Translate("EblTyp99")).ToString();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T t99 indv dec].
        /// </summary>
        /// <value>
        /// <c>true</c> if [T t99 indv dec]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool T99IndvDec
        {
            get
            {
                return CurrentConvSystemModel.T99IndvDec;
            }
            set
            {
                // This behaves like T99Super: the model is written first, and _validationFlag only
                // picks the notification method.
                CurrentConvSystemModel.T99IndvDec = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("T99IndvDec");
                }
                else
                {
                    RaisePropertyChanged("T99IndvDec");
                }
            } 
        }
          
        /// <summary>
        /// Gets or sets a value indicating whether [T t99 group].
        /// </summary>
        /// <value>
        /// <c>true</c> if [T t99 group]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool T99Group
        {
            get
            {
                return CurrentConvSystemModel.T99Group;
            }
            set
            {
                // This behaves like T99Super: the model is written first, and _validationFlag only
                // picks the notification method.
                CurrentConvSystemModel.T99Group = value;
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("T99Group");
                }
                else
                {
                    RaisePropertyChanged("T99Group");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [T t99wcgl].
        /// </summary>
        /// <value>
        /// <c>true</c> if [T t99wcgl]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool T99wcgl
        {
            get
            {
                return CurrentConvSystemModel.T99wcgl;
            }
            set
            {
                // Unlike the other four Type 99 flags, this one always uses RaisePropertyChanged,
                // whatever the state of _validationFlag.
                CurrentConvSystemModel.T99wcgl = value;                
                RaisePropertyChanged("T99wcgl");
            }
        }        
           
        /// <summary>
        /// Gets or sets the name of the conv set.
        /// </summary>
        /// <value>
        /// The name of the conv set.
        /// </value>
        [DefaultValueAttribute("")]
        public string ConvSetName
        {
            get
            {
                // The name comes from the linked set on every read. When no set is linked, an
                // empty string is returned.
                if (ConvSetData != null)
                {
                    return (ConvSetData as ConvSetModel).Name;
                }
                else
                {
                    return "";
                }
            }

            set
            {
                // Outside an import, assigning a name does nothing, because the name is always
                // derived from ConvSetData. During an import, the first ConvSetModel whose Name
                // matches exactly (case-sensitive) is linked. A name with no match leaves the
                // current link unchanged, and an empty or null name unlinks.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (var model in CurrentPersonalityModel.GetSets<ConvSetModel>())
                        {
                            if (model.Name == value)
                            {
                                ConvSetData = model;
                                break;
                            }
                        }
                    }
                    else
                    {
                        ConvSetData = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [conv set scope].
        /// </summary>
        /// <value>
        /// <c>true</c> if [conv set scope]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool ConvSetScope
        {
            get
            {
                // Scope is read from the linked ConvSetModel. Assignments are ignored.
                if (this.ConvSetData != null)
                {
                    return (this.ConvSetData as ConvSetModel).Scope;
                }
                else
                {
                    return false;
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the conv set.
        /// </summary>
        /// <value>
        /// The conv set.
        /// </value>
        public ConvSetViewModel ConvSet
        {
            get
            {
                // The cached view model is returned, or null. It is set only through this
                // property's setter, which SetsCollection_Changed also uses.
                if (_convSet != null)
                {
                    return _convSet;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A non-null view model first pushes its CurrentConvSetModel into ConvSetData,
                // which updates the model link. Null clears only the cached view model and leaves
                // the model's ConvSet link unchanged.
                if (value != null)
                {
                    this.ConvSetData = value.CurrentConvSetModel;
                }
                _convSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the conv set data.
        /// </summary>
        /// <value>
        /// The conv set data.
        /// </value>
        public object ConvSetData
        {
            get
            {
                return CurrentConvSystemModel.ConvSet;
            }
            set
            {
                // A BaseSetViewModel is resolved into its ConvSetModel through AddGlobalSet, and a
                // ConvSetModel is used as is. Any other type throws InvalidCastException, and null
                // unlinks. Name and scope are raised afterwards because both are derived from this
                // link.
                ConvSetModel model = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        model = (ConvSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        model = (ConvSetModel)value;
                    }
                }
                CurrentConvSystemModel.ConvSet = model;

                NotifyOfPropertyChange("ConvSetName");
                NotifyOfPropertyChange("ConvSetScope");
                RaisePropertyChanged("ConvSetData");
            }
        }

        /// <summary>
        /// Gets or sets the conv set object.
        /// </summary>
        /// <value>
        /// The conv set object.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public object ConvSetObj
        {
            get
            {
                // This reads the same model link as ConvSetData.
                if (CurrentConvSystemModel.ConvSet != null)
                {
                    return CurrentConvSystemModel.ConvSet;                    
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // This resolves values the same way as ConvSetData but raises only ConvSetObj. The
                // base FireRaisePropertyChange flag picks RaisePropertyChanged or
                // NotifyOfPropertyChange, and ConvSetName and ConvSetScope are not refreshed here.
                ConvSetModel model = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        model = (ConvSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        model = (ConvSetModel)value;
                    }
                }
                CurrentConvSystemModel.ConvSet = model;

                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("ConvSetObj");
                }
                else
                {
                    NotifyOfPropertyChange("ConvSetObj");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the p call set.
        /// </summary>
        /// <value>
        /// The name of the p call set.
        /// </value>
        [DefaultValueAttribute("")]
        public string PCallSetName
        {
            get
            {
                // The name is derived from the linked PhoneCallSetModel, or is empty when none is
                // linked.
                if (PCallSet != null)
                {
                    return (PCallSet as PhoneCallSetModel).Name;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // As with ConvSetName, the name is used only during an import, and the first exact
                // name match is linked. Unlike ConvSetName, an empty or null value does not
                // unlink; it simply matches no set unless one has that name.
                if (ImportViewModel.ImportInitiated)
                {
                    foreach (var model in CurrentPersonalityModel.GetSets<PhoneCallSetModel>())
                    {
                        if (model.Name == value)
                        {
                            PCallSet = model;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property to indicate whether the P call set is global Set or not
        /// </summary>
        public bool PCallSetScope
        {
            get
            {
                // Scope comes from the linked PhoneCallSetModel, and is false when nothing is
                // linked.
                if (PCallSet != null)
                {
                    return (PCallSet as PhoneCallSetModel).Scope;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Property to get or set the Collection with PhoneCallSet in the bucket
        /// </summary>        
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> PhoneCallSetCollection
        {
            get
            {
                // This returns whatever GetPhoneCallSetCollection last stored. Assignments are
                // ignored.
                return _PhoneCallSetCollection;
            }
            set
            {
            }
        }

        /// <summary>
        /// The P Call Set
        /// </summary>
        public Object PCallSet
        {
            get
            {
                // Like ConvSetObj, this returns the model link, never the view model that may have
                // been assigned.
                if (CurrentConvSystemModel.PCallSet != null)
                {
                    return CurrentConvSystemModel.PCallSet;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                PhoneCallSetModel model = null;
                // Only a BaseSetViewModel instance is remembered; models leave the field null.
                // This is what PcallSetsCollection_Changed checks, so only view-model links are
                // cleared automatically when the set disappears.
                _pCallSet = value is BaseSetViewModel ? value : null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        // The view model is resolved into its model through AddGlobalSet, as the
                        // conventional set is. Other types throw InvalidCastException, and null
                        // unlinks.
                        model = (PhoneCallSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        model = (PhoneCallSetModel)value;
                    }
                }
                CurrentConvSystemModel.PCallSet = model;

                if (FireRaisePropertyChange)
                {
                    RaisePropertyChanged("PCallSetName");
                    RaisePropertyChanged("PCallSetScope");
                    RaisePropertyChanged("PCallSet");
                }
                else
                {
                    NotifyOfPropertyChange("PCallSetName");
                    NotifyOfPropertyChange("PCallSetScope");
                    NotifyOfPropertyChange("PCallSet");
                }
                // InComplete is refreshed after every change to the phone call set link.
                NotifyOfPropertyChange("InComplete");
            }
        }
        /// <summary>
        /// The BaseSet
        /// </summary>
        public BaseSetsViewModel Baseset
        {
            get { return _baseSetsViewModel; }
            set { _baseSetsViewModel = value; }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is phone set enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is phone set enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsPhoneSetEnable
        {
            get
            {
                // The phone call set is disabled only on the Unity CH721 and CH100 radios.
                return !((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH721)
                || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH100));
            }
        }
        /// <summary>
        /// Gets the phone set enable tool tip.
        /// </summary>
        /// <value>
        /// The phone set enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string PhoneSetEnableToolTip
        {
            get
            {
                if (!IsPhoneSetEnable)
                {
                    // A tooltip is shown only while the control is disabled. Otherwise the result
                    // is empty.
                    return bRule.AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip();
                }
                return "";
            }
        }

        /// <summary>
        /// The Tone Seq List
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public List<string> ToneSeqList
        {
            get
            {
                return _toneSeqList;
            }
            set
            {
                // Replacing the list raises ToneSeqList so that the bound choices refresh.
                _toneSeqList = value;
                RaisePropertyChanged("ToneSeqList");
            }
        }

        /// <summary>
        /// Gets or sets the tone sequence.
        /// </summary>
        public string ToneSeq
        {
            get
            {
                return CurrentConvSystemModel.ToneSeq;
            }
            set
            {
                // The model is written first. During an import, a blank value is replaced by "A",
                // the first entry of ToneSeqList, before the tone group check and the
                // notification.
                CurrentConvSystemModel.ToneSeq = value;
                if (ImportViewModel.ImportInitiated && String.IsNullOrWhiteSpace(value))
                {
                    CurrentConvSystemModel.ToneSeq = "A";
                }
                ValidateToneGroup();
                RaisePropertyChanged("ToneSeq");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is default seq enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is default seq enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsDefSeqEnable
        {
            get
            {
                // The rule is the same as IsPhoneSetEnable: the option is disabled only for Unity
                // CH721 and CH100.
                return !((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH721)
                || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH100));
            }
        }

        /// <summary>
        /// Gets the DefSeq enable tool tip.
        /// </summary>
        /// <value>
        /// The DefSeq enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string DefSeqEnableToolTip
        {
            get
            {
                if (!IsDefSeqEnable)
                {
                    return bRule.AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip();                    
                }
                return "";
            }
        }

        /// <summary>
        /// The Talk Arnd Ind List
        /// </summary>
        public List<string> TalkArndIndList
        {
            get
            {
                return _talkArndIndList;
            }
            set
            {
                _talkArndIndList = value;
            }
        }

        /// <summary>
        /// Gets or sets the talk around indication.
        /// </summary>
        [DefaultValueAttribute("Disabled")]
        public string TalkArndInd
        {
            get
            {
                return CurrentConvSystemModel.TalkArndInd;
            }
            set
            {
                // During an import, a blank value becomes "Disabled", the first entry of
                // TalkArndIndList and the declared default.
                CurrentConvSystemModel.TalkArndInd = value;
                if (ImportViewModel.ImportInitiated && String.IsNullOrWhiteSpace(value))
                {
                    CurrentConvSystemModel.TalkArndInd = "Disabled";
                }
                RaisePropertyChanged("TalkArndInd");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is talk arnd ind enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is talk arnd ind enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsTalkArndIndEnable
        {
            get
            {
                // The negated chain of != tests means the option is enabled only when the radio is
                // one of the listed IDs (XG100P, CH720B, XL185P, XL_185M, CH724, Spectrum,
                // XL_165P/M, CH721, CH100). Every other radio has it disabled.
                return !((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_185M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH724) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Spectrum) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH100));
            }
        }

        /// <summary>
        /// Gets the talk arnd ind enable tool tip.
        /// </summary>
        /// <value>
        /// The talk arnd ind enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string TalkArndIndEnableToolTip
        {
            get
            {
                // The tooltip text does not depend on whether the option is enabled.
                return (Translator.Translate.Translate("UnityRadierr")).ToString();

            }
        }

        /// <summary>
        /// Gets or sets the mdcid.
        /// </summary>
        /// <value>
        /// The mdcid.
        /// </value>
        [DefaultValueAttribute("1")]
        public string MDCID
        {
            get
            {
                return (CurrentConvSystemModel.FormatedMDCID);
            }
            set
            {
                // A "0x" prefix is stripped only when there is no "/" part, so "0x1F" becomes "1F"
                // while "0x1F/31" is kept unchanged. A null value throws at Contains.
                if (value.Contains("0x") && !value.Contains("/"))
                {
                    value = value.Replace("0x", "");
                }
                _mdcid = value;
                // The field takes every value, but the model is updated only for non-empty values,
                // so clearing the text leaves the stored MDCID unchanged.
                if (!String.IsNullOrEmpty(value))
                {
                    CurrentConvSystemModel.FormatedMDCID = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the mdci ddec.
        /// </summary>
        /// <value>
        /// The mdci ddec.
        /// </value>
        [DefaultValueAttribute("1")]
        public string MDCIDDec
        {
            get
            {
                return (_mdciddec);
            }
            set
            {
                // The same prefix stripping applies, but the result is kept only in _mdciddec; the
                // model is never touched.
                if (value.Contains("0x") && !value.Contains("/"))
                {
                    value = value.Replace("0x", "");
                }
                _mdciddec = value;
            }
        }

        /// <summary>
        /// Gets or sets the formated mdcid.
        /// </summary>
        /// <value>
        /// The formated mdcid.
        /// </value>
        [DefaultValueAttribute("0x1/1")]
        public string FormatedMDCID
        {
            get
            {
                // A bare hex value is shown as hex and decimal. For example, the stored "1f"
                // parses to 31 and is shown as "0x1F/31". A value that already holds "/" or does
                // not parse as bare hex digits is returned as stored.
                uint mdcidHex;
                if (!CurrentConvSystemModel.FormatedMDCID.Contains("/") && UInt32.TryParse(CurrentConvSystemModel.FormatedMDCID,
                    System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out mdcidHex))
                {
                    return string.Format("0x{0}/{1}", CurrentConvSystemModel.FormatedMDCID.ToUpper(), mdcidHex);
                }
                return CurrentConvSystemModel.FormatedMDCID;
            }
            set
            {
                // Turns the display form back into bare hex: "0x1F/31" becomes "0x1F" after
                // splitting on "/", then "1F", the part after its "x" (all of it with no "x"). The
                // model always stores the hex digits without the prefix or the decimal part.
                if (value.Contains("/"))
                {
                    value = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    value = value.Substring(value.IndexOf('x') + 1);
                }
                // A value with no "/" is stored unchanged, including any "0x" prefix. HexNumber
                // parsing rejects that prefix, so the getter then returns such a value as stored
                // instead of in "0x…/…" form.
                CurrentConvSystemModel.FormatedMDCID = value;
                RaisePropertyChanged("FormatedMDCID");                
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is M dc id enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is M dc id enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsMDCIDEnable
        {
            get
            {
                // MDCID editing is enabled only for the listed radio IDs. These are the XG100
                // remote, console, head, desktop and station variants plus the radios that also
                // enable talk-around indication.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Remote) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Remote_Console) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Remote_Console_USBF) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Head_Control_USBF) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Head_Control) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Desktop_Control) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Desktop_Control_USBF) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100F_half_Remote_Head_Control_RECORDER_USBF) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100F_half_Remote_Head_Control_RECORDER) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Station_Control) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG100_Station_Control_USBF) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XG100P_Radio) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH720B) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH720B) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL185P_Radio) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XL_185M) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH724) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Spectrum) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XL_165P) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XL_165M) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH721) ||
                (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH100));
            }
        }

        /// <summary>
        /// Gets the m dc id enable tool tip.
        /// </summary>
        /// <value>
        /// The m dc id enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string MDCIDEnableToolTip
        {
            get
            {
                // The tooltip text is the same whether or not MDCID editing is enabled.
                return (Translator.Translate.Translate("OmapunityErr")).ToString();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConvSystem"/> is DTMF.
        /// </summary>
        /// <value>
        ///   <c>true</c> if DTMF; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool DTMF
        {
            get
            {
                return CurrentConvSystemModel.DTMF;
            }
            set
            {
                // The model is written and RaisePropertyChanged is always used.
                CurrentConvSystemModel.DTMF = value;
                RaisePropertyChanged("DTMF");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cg sel].
        /// </summary>
        /// <value>
        /// <c>true</c> if [cg sel]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValueAttribute(false)]
        public bool CgSel
        {
            get
            {
                return CurrentConvSystemModel.CgSel;
            }
            set
            {
                // The model is written and RaisePropertyChanged is always used.
                CurrentConvSystemModel.CgSel = value;
                RaisePropertyChanged("CgSel");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is cg sel enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is cg sel enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsCgSelEnable
        {
            get
            {
                // Channel group selection is disabled only on the Unity CH100.
                return !(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH100);
            }
        }

        /// <summary>
        /// Gets the cg sel enable tool tip.
        /// </summary>
        /// <value>
        /// The cg sel enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string CgSelEnableToolTip
        {
            get
            {
                if (!IsCgSelEnable)
                {
                    // A tooltip appears only while the control is disabled.
                    return bRule.XGSAllRadioExceptUnityCH100Tooltip();                    
                }
                return "";
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether no vocoder is used.
        /// </summary>
        [DefaultValueAttribute(true)]
        public bool NoneVocoder
        {
            get
            {
                // The value is derived from the model's VocoderType string on every read. The
                // _noneVocoder field written by the setter is never read back.
                return CurrentConvSystemModel.VocoderType == "None";                
            }
            set
            {
                _noneVocoder = value;
                // Only true changes the model. It sets VocoderType to "None" and clears the three
                // enable fields. Assigning false leaves VocoderType as it is, so a NoneVocoder
                // that was true stays true.
                if (value)
                {
                    CurrentConvSystemModel.VocoderType = "None";
                    IsAgisEncTypeEnable = false;
                    IsVoiceModeEnable = false;
                    IsKeyBankEnable = false;
                    RaisePropertyChanged("ProVoiceEncType");
                    NotifyOfPropertyChange("VoiceMode");
                    NotifyOfPropertyChange("KeyBank");
                }
                
                // These notifications run for both true and false, so the view re-reads both
                // radio-button states and the derived enable properties.
                RaisePropertyChanged("ProVoiceEncType");
                NotifyOfPropertyChange("IsKeyBankEnable");
                NotifyOfPropertyChange("IsAgisEncTypeEnable");
                RaisePropertyChanged("NoneVocoder");
                RaisePropertyChanged("ProVoiceVocoder");
            }
        }

        /// <summary>
        /// The Vocoder Types List
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public List<string> VocoderTypesList
        {
            get
            {
                return _vocoderTypesList;
            }
            set
            {
                _vocoderTypesList = value; 
                NotifyOfPropertyChange("VocoderTypesList");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is none vocoder enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is none vocoder enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsNoneVocoderEnable
        {
            get
            {
                // The enable rule is the inverse of IsTalkArndIndEnable: None can be chosen on
                // every radio except the listed ones.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_185M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH724) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Spectrum) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH100));
            }
        }

        /// <summary>
        /// Gets the none vocoder enable tool tip.
        /// </summary>
        /// <value>
        /// The none vocoder enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string NoneVocoderEnableToolTip
        {
            get
            {
                // For radios other than CH100, CH721 and XL types, a message appears only when the
                // option is disabled. For those radios the fixed list of translated model names is
                // returned whether or not the option is enabled.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH100)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH721))
                    && (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    if (!IsNoneVocoderEnable)
                    {
                        return (Translator.Translate.Translate("NonunityRadtypierr")).ToString();
                        
                    }
                    else
                    {
                        return String.Empty;
                    }

                }
                else
                {
                    return ((Translator.Translate.Translate("Enfor")).ToString() + "\n"
                                + (Translator.Translate.Translate("XG_15P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_25P")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_75P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75PE")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_25M")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75M")).ToString());
                }

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ProVoice vocoder is used.
        /// </summary>        
        [DefaultValueAttribute(false)]
        public bool ProVoiceVocoder
        {
            get
            {
                // This is derived from VocoderType. NoneVocoder and ProVoiceVocoder read the same
                // string, so they can never both be true.
                return CurrentConvSystemModel.VocoderType == "ProVoice";                
            }
            set
            {
                _proVoiceVocoder = value;

                // Only true changes the model to "ProVoice". False leaves the type unchanged,
                // which matches how NoneVocoder treats false.
                if (value)
                {
                    CurrentConvSystemModel.VocoderType = "ProVoice";
                    IsAgisEncTypeEnable = true;
                    IsVoiceModeEnable = true;
                    IsKeyBankEnable = true;
                    RaisePropertyChanged("ProVoiceEncType");
                    RaisePropertyChanged("KeyBank");
                }

                // The enable getters compute their results from VocoderType rather than from the
                // fields just assigned, so raising them here is what makes the view re-read the
                // new type.
                RaisePropertyChanged("IsAgisEncTypeEnable");
                RaisePropertyChanged("IsVoiceModeEnable");
                RaisePropertyChanged("IsKeyBankEnable");
                RaisePropertyChanged("ProVoiceVocoder");
                RaisePropertyChanged("NoneVocoder");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is pro voice vocoder enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is pro voice vocoder enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsProVoiceVocoderEnable
        {
            get
            {
                // The radio rule is the same as IsNoneVocoderEnable: ProVoice is unavailable on
                // the listed radios.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_185M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH724) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Spectrum) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH100));
            }
        }

        /// <summary>
        /// Gets the pro voice vocoder enable tool tip.
        /// </summary>
        /// <value>
        /// The pro voice vocoder enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string ProVoiceVocoderEnableToolTip
        {
            get
            {
                // The tooltip rule is the same as NoneVocoderEnableToolTip: the radio list is
                // always shown for CH100, CH721 and XL types, and elsewhere a message appears only
                // when the option is disabled.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH100)) && 
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH721))
                    && (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    if (!IsProVoiceVocoderEnable)
                    {
                        return (Translator.Translate.Translate("NonunityRadtypierr")).ToString();
                    }
                    else
                    {
                        return String.Empty;
                    }

                }
                else
                {
                    return ((Translator.Translate.Translate("Enfor")).ToString() + "\n"
                                + (Translator.Translate.Translate("XG_15P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_25P")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_75P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75PE")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_25M")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75M")).ToString());
                }
            }
        }

        /// <summary>
        /// The Pro Voice Enc Type
        /// </summary>
        public List<string> ProVoiceEncTypesList
        {
            get
            {
                return _proVoiceEncTypesList;
            }
            set
            {
                _proVoiceEncTypesList = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProVoice encryption type.
        /// </summary>
        [DefaultValueAttribute("Unencrypted")]
        public string ProVoiceEncType
        {
            get => CurrentConvSystemModel.ProVoiceEncType;
            set
            {
                // During an import, a blank value becomes "Unencrypted". The setter raises
                // IsKeyBankEnable because that property compares this value with the second
                // encryption type, but it does not raise ProVoiceEncType itself.
                CurrentConvSystemModel.ProVoiceEncType = value;
                if (ImportViewModel.ImportInitiated && String.IsNullOrWhiteSpace(value))
                {
                    CurrentConvSystemModel.ProVoiceEncType = "Unencrypted";
                }                
                KeybankErrorValidation();
                RaisePropertyChanged("IsKeyBankEnable");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is agis enc type enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is agis enc type enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsAgisEncTypeEnable
        {
            get
            {
                // The radio rule is the same as for the vocoder options, and the vocoder must also
                // currently be "ProVoice". For example, switching to None disables it on every
                // radio.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_185M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH724) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Spectrum) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH100)
                    && (CurrentConvSystemModel.VocoderType == "ProVoice"));
            }
            set
            {
                // Only the field is stored. The getter ignores it, so assigning false cannot
                // disable the option while VocoderType is "ProVoice".
                _isAgisEncTypeEnable = value;
                this.NotifyOfPropertyChange("IsAgisEncTypeEnable");
            }
        }

        /// <summary>
        /// Gets the agis enc type enable tool tip.
        /// </summary>
        /// <value>
        /// The agis enc type enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string AgisEncTypeEnableToolTip
        {
            get
            {
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH100)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH721))
                    && (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    if (!IsAgisEncTypeEnable)
                    {
                        // For radios that are not CH100, CH721 or XL types, the message appears
                        // when ProVoice is not selected or the radio is excluded.
                        return (Translator.Translate.Translate("provoicececk")).ToString();                        
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
                else
                {
                    return ((Translator.Translate.Translate("Enfor")).ToString() + "\n"
                                + (Translator.Translate.Translate("XG_15P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_25P")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_75P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75PE")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_25M")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75M")).ToString());
                }
            }
        }

        /// <summary>
        /// The Voice Mode List
        /// </summary>
        public List<string> VoiceModeList
        {
            get
            {
                return _voiceModeList;
            }
            set
            {
                _voiceModeList = value;
            }
        }

        /// <summary>
        /// Gets or sets the voice mode.
        /// </summary>
        [DefaultValueAttribute("Analog")]
        public string VoiceMode
        {
            get
            {
                return CurrentConvSystemModel.VoiceMode;
            }
            set
            {
                // During an import, a blank value becomes "Analog", the first entry of
                // VoiceModeList.
                CurrentConvSystemModel.VoiceMode = value;
                if (ImportViewModel.ImportInitiated && String.IsNullOrWhiteSpace(value))
                {
                    CurrentConvSystemModel.VoiceMode = "Analog";
                }
                RaisePropertyChanged("VoiceMode");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is voice mode enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is voice mode enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsVoiceModeEnable
        {
            get
            {
                // This uses the same rule as IsAgisEncTypeEnable: the radio is not excluded and
                // the vocoder is "ProVoice".
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_185M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH724) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Spectrum) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH100)
                    && (CurrentConvSystemModel.VocoderType == "ProVoice"));
            }
            set
            {
                // As with IsAgisEncTypeEnable, the stored field is not read by the getter.
                _voiceModeenable = value;
                NotifyOfPropertyChange("IsVoiceModeEnable");
            }
        }

        /// <summary>
        /// Gets the voice mode enable tool tip.
        /// </summary>
        /// <value>
        /// The voice mode enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string VoiceModeEnableToolTip
        {
            get
            {
                // This follows the same tooltip pattern as the other digital-voice controls.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH100)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH721))
                    && (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    if (!IsVoiceModeEnable)
                    {
                        return (Translator.Translate.Translate("provoicececk")).ToString();
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
                else
                {
                    return ((Translator.Translate.Translate("Enfor")).ToString() + "\n"
                                + (Translator.Translate.Translate("XG_15P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_25P")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_75P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75PE")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_25M")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75M")).ToString());
                }
            }
        }        

        /// <summary>
        /// Gets a value indicating whether this instance is key bank enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is key bank enable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsKeyBankEnable
        {
            get
            {
                // The key bank needs three things: the radio is not excluded, the encryption type
                // equals the second entry of ProVoiceEncTypesList ("DES" as filled by
                // InitControlValues), and the ProVoice vocoder is active. For example, ProVoice
                // with "DES" on an allowed radio gives true, while "Unencrypted" gives false.
                bool isKeyBankEnableConditionSatisfied = true;
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG_15_75HP) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG_15_75MP) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Multi_Band_Receiver) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Dual_Band) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Multi_Band) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH720B) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_185M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH724) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Spectrum) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL_165M) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH100)
                    && ((ProVoiceEncType == _proVoiceEncTypesList[1])) && ProVoiceVocoder==isKeyBankEnableConditionSatisfied);

            }
            set
            {
                // As with the other enable setters, this only stores the field and notifies; the
                // getter recomputes its result.
                _isKeyBankEnable = value;
                this.NotifyOfPropertyChange("IsKeyBankEnable");
            }
        }

        /// <summary>
        /// Gets the key bank enable tool tip.
        /// </summary>
        /// <value>
        /// The key bank enable tool tip.
        /// </value>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string KeyBankEnableToolTip
        {
            get
            {
                // This follows the same tooltip pattern. The "EblProvoice" message appears when
                // the key bank is unavailable on a non-CH100, non-CH721, non-XL radio.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH100)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Unity_CH721))
                    && (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    if (!IsKeyBankEnable)
                    {
                        return (Translator.Translate.Translate("EblProvoice")).ToString();                        
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
                else
                {
                    return ((Translator.Translate.Translate("Enfor")).ToString() + "\n"
                                + (Translator.Translate.Translate("XG_15P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_25P")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_75P")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75PE")).ToString() + ", \n"
                                + (Translator.Translate.Translate("XG_25M")).ToString() + ", "
                                + (Translator.Translate.Translate("XG_75M")).ToString());
                }
            }
        }

        /// <summary>
        /// The Key Bank List
        /// </summary>
        public List<string> KeyBankList
        {
            get
            {
                return _keyBankList;
            }
            set
            {
                // Replacing the list raises KeyBankList so the bound choices refresh.
                _keyBankList = value;
                NotifyOfPropertyChange("KeyBankList");
            }
        }

        /// <summary>
        /// Gets or sets the key bank.
        /// </summary>
        [DefaultValueAttribute("1")]
        public string KeyBank
        {
            get
            {
                return CurrentConvSystemModel.KeyBank;
            }
            set
            {
                // Both branches store the value in the same way. During an import, a blank value
                // then becomes "1", the first entry of KeyBankList.
                if (CurrentConvSystemModel.KeyBank != null)
                {
                    CurrentConvSystemModel.KeyBank = value;
                }
                else
                {
                    CurrentConvSystemModel.KeyBank = value;
                }
                if (ImportViewModel.ImportInitiated && String.IsNullOrWhiteSpace(value))
                {
                    CurrentConvSystemModel.KeyBank = "1";
                }
                KeybankErrorValidation();
                RaisePropertyChanged("KeyBank");
            }
        }

        /// <summary>
        /// Gets or sets the type of the vocoder.
        /// </summary>
        /// <value>
        /// The type of the vocoder.
        /// </value>
        [DefaultValueAttribute("None")]
        public string VocoderType
        {
            get
            {
                return CurrentConvSystemModel.VocoderType;
            }

            set
            {
                // Only "None" and "ProVoice" reach the model, through their own setters with all
                // their notifications. Any other string leaves the model unchanged and only raises
                // VocoderType.
                if (value == "None")
                {
                    NoneVocoder = true;
                }
                else if (value == "ProVoice")
                {
                    ProVoiceVocoder = true;
                }
                NotifyOfPropertyChange("VocoderType");
            }
        }

        /// <summary>
        /// Property for Conv Set Settings
        /// </summary>
        public ObservableCollection<ConvSetModel> ConvSetDataList
        {
            get
            {
                // A new snapshot collection is built on every read. Editing it does not change the
                // personality's sets, and a binding receives a different instance each time it
                // reads.
                return new ObservableCollection<ConvSetModel>(CurrentPersonalityModel.GetSets<ConvSetModel>());
            }
        }

        /// <summary>
        /// Property for ConvSystemModel
        /// </summary>
        public ConvSystemModel CurrentConvSystemModel
        {
            get
            {
                // Read-only. It is assigned only in the constructors, and almost every property in
                // this class goes through it.
                return _currentConvSystemModel;
            }
        }

        /// <summary>
        /// Viewmodels the deactivate.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Property for PhoneCallSetModel
        /// </summary>
        public ObservableCollection<PhoneCallSetModel> PCallSetDataList
        {
            get
            {
                // Like ConvSetDataList, this builds a fresh snapshot of the personality's phone
                // call sets on every read.
                return new ObservableCollection<PhoneCallSetModel>(CurrentPersonalityModel.GetSets<PhoneCallSetModel>());
            }
        }

        /// <summary>
        /// Get the collection of PhoneCall sets
        /// </summary>
        private void GetPhoneCallSetCollection()
        {
            // When a personality view model with base sets exists, the shared PhoneCallSets
            // collection itself is used, so later changes to it show up. Otherwise an empty
            // standalone collection is used.
            if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel != null)
            {
                var BaseSetVM = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                _PhoneCallSetCollection = BaseSetVM.PhoneCallSets;
            }
            else
            {
                _PhoneCallSetCollection = new ObservableCollection<object>();
            }
        }

        /// <summary>
        /// Method called when collection changes
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void SetsCollection_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This runs on every change to the shared conventional sets. When the cached view
            // model is no longer among them, ConvSet is set to null, which clears only the cached
            // view model and not the model link.
            if (!_baseSetsViewModel.ConvFreqSetsList.Contains(_convSet))
            {
                ConvSet = null;
            }
        }

        /// <summary>
        /// Method called when collection changes
        /// To update the Sets list
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void PcallSetsCollection_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Links made with a model leave _pCallSet null and are skipped. A linked view model
            // that is no longer in PhoneCallSets is unlinked through the PCallSet setter, which
            // also clears the model link.
            if (_pCallSet != null && !_baseSetsViewModel.PhoneCallSets.Contains(_pCallSet))
            {
                PCallSet = null;
            }
        }

        /// <summary>
        /// Inits the control values.
        /// </summary>
        private void InitControlValues()
        {
            _radioBandSplitDefinitionViewModel = new RadioBandSplitDefinitionViewModel();

            // The leading empty entry means "no tone set" and shifts the real sets to indices 1
            // and 2. The Type 99 enable properties rely on this when they subtract one to reach
            // Tables[0] or Tables[1].
            _toneSetList = new List<string> {"", "1", "2"};
			
			// "Analog" comes first, which matches the import fallback in the VoiceMode setter.
			_voiceModeList = new List<string> { "Analog", "Unencrypted", "Encrypted" };
			
			// The order matters: IsKeyBankEnable compares against index 1, and index 0 matches the
			// "Unencrypted" import fallback.
			_proVoiceEncTypesList = new List<string> { "Unencrypted", "DES" };
			
			_toneSeqList = new List<string> { "A", "B" };
			
			// "Disabled" is first, which matches TalkArndInd's default and import fallback.
			_talkArndIndList = new List<string> { "Disabled", "Transmit Only", "Transmit & Receive" };
			
			// There are eight key banks, "1" through "8". "1" is the default and the import
			// fallback in the KeyBank setter.
			_keyBankList = new List<string> {
                    "1",
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8"};
			
			// These two strings are the only vocoder types the VocoderType setter passes on to the
			// model.
			_vocoderTypesList = new List<string> { "None", "ProVoice" };
        }

        /// <summary>
        /// Method to highlight the control in case of group mismatch
        /// </summary>
        private void ValidateToneGroup()
        {
        }     
		
        /// <summary>
        /// Errs the count changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            // Publishing this instance notifies every aggregator subscriber that handles
            // ConvSystem.
            _eventAggregator.Publish(this);
        }

        /// <summary>
        /// Updates the data error dictionary.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // Each error key is mapped to the property names grouped under it: ConvSet covers
            // ConvSetObj and ConvSetName, and PCallSet covers PCallSet and PCallSetName. The lists
            // are created anew on each call, so repeated calls do not pile up duplicate entries.
            _dataErrors["ConvSet"] = new List<string>();
            _dataErrors["ConvSet"].Add("ConvSetObj");
            _dataErrors["ConvSet"].Add("ConvSetName");
            _dataErrors["PCallSet"] = new List<string>();
            var propertyname = "PCallSet";
            _dataErrors[propertyname].Add(propertyname);
            _dataErrors["PCallSet"].Add("PCallSetName");
        }

        /// <summary>
        /// To dispose the object properly
        /// </summary>
        /// <param name="disposing"></param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the explicit-dispose path, the local cleanup runs inside try so that
            // base.Dispose(true) runs even if it throws. The finalizer path goes straight to
            // base.Dispose(false).
            if (disposing)
            {
                try
                {
                    roy();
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
