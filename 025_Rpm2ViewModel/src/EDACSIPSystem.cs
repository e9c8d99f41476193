using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Linq;
using Caliburn.Micro;
using System.Windows;

namespace RPM2_ViewModel
{
    public partial class EDACSIPSystem : TrunkSystem, IHandle<TrunkSetViewModel>, IHandle<EdacsIpGroupSet>,
        IHandle<ConvSystem>, IHandle<EDACSIPSystem>,  IHandle<ConvChannelViewModel>,
        IHandle<IndividualCallSet>, IHandle<PhoneCallSet>, IHandle<VACFileChangeMode>, IHandle<SystemDeleteEventAggregator>,
        IHandle<EdacsUnsupported700FreqEA>, IHandle<MandownStatusEventAggregator>, IHandle<AddedRadioBandSplitDefinitionsViewModel>,
        IHandle<SystemScanOptPriorityScan>, IHandle<DigitalVoiceOptionsViewModel>
    {
        /// <summary>
        /// While this is true, the selection setters call NotifyOfPropertyChange instead of
        /// RaisePropertyChanged, and AddSetInfoToUniqueFreqColl and RemoveSetInfoFromUniqueFreqColl
        /// do nothing. The Handle methods set it just before re-assigning a selection to itself and
        /// clear it right after.
        /// </summary>
        public bool _validationFlag = false;
        /// <summary>
        /// Handle(EDACSIPSystem) sets this only while it re-assigns
        /// SelectedEdacsIpScanPrioritySystem. The setter reads it and then skips re-asserting the
        /// conventional priority system and channel, so re-announcing a scan priority system does
        /// not re-run those two selections.
        /// </summary>
        public bool IsFromEdacsIPHandle = false;
        /// <summary>
        /// Holds the four octets of the radio text link host address as text, index 0 being the
        /// leftmost. The octet getters reload each slot from the model, and the setters write both
        /// the slot and the model. The attribute keeps the array out of YAML output.
        /// </summary>
        [YamlSerialize( YamlSerializeMethod.Never )]
        public string[] _radioTxtLinkIPAddr;
        /// <summary>
        /// Translated texts that InitRegxStrings fills once during construction. Each one holds the
        /// output of Translate.Translate for one key, so later code shows or compares the localized
        /// wording and not the key.
        /// </summary>
        string _trnkSetErrMsg;
        string _trnkSetDataErrMsg;
        string _grpSetErrMsg;
        string _grpSetDataErrMsg;
        string _grpidzeroErrMsg;
        string _phoneCallSetErrMsg;
        string _phoneCallSetDataErrMsg;
        string _indivCallSetErrMsg;
        string _indivCallSetDataErrMsg;
        string _convSystemsErrMsg;
        string _convSystemsDataErrMsg;
        string _noneString;
        string _powerHighString;
        string _powerLowString;
        string _proScanFixedString;
        string _proScanDynamicString;
        string _addValidString;
        string _emptyValueInfoString;
        /// <summary>
        /// _encryptedString, _unencryptedString, _desString and _analogString are compared for
        /// equality with the model's ProVoiceEncType and ICALLVoiceMode. The private voice branches
        /// match only when the model holds the same translated wording.
        /// </summary>
        string _encryptedString;
        string _unencryptedString;
        string _desString;
        string _aesString;
        string _analogString;
        /// <summary>
        /// Keeps the last ICALLVoiceMode value set while the encryption type was DES, or AES with
        /// the encrypted mode. ProVoiceEncType puts it back into ICALLVoiceMode when the type
        /// returns to DES and the kept value is the encrypted text.
        /// </summary>
        string _tempencrypted;
        string _edacsIpScanPriorityErrMsg;
        string _trnksetFreqErrMsg;
        /// <summary>
        /// Set only through Baseset. OnUnSubscribeHandler detaches the four set-collection handlers
        /// from its collections, and those handlers check the current selections against the same
        /// collections.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
        private TrunkSetViewModel _trunkSetViewModel;
        /// <summary>
        /// The trunk set we have selected in the combo box.
        /// Could be BaseSetsViewModel.GetGlobalSet also could be one of CurrentPersonalityModel.OtherSetsList
        /// </summary>
        private object _trunkSet = null;
        /// <summary>
        /// View-model side of the group set selection; the model holds the wrapped
        /// EdacsIpGroupSetModel. _pCallSet and _iCallSet below do the same for the phone call and
        /// individual call sets.
        /// </summary>
        EdacsIpGroupSet _edacsIPGrpSet;
        object _pCallSet;
        object _iCallSet;
        private bool _isTrunkSetEditable = false;
        /// <summary>
        /// Exposed read-only as ConvPriorityCheck. The SelectedConvPrioritySystem setter resets it
        /// to false when a system with a different name is picked while it is true.
        /// </summary>
        private bool _convPriorityCheck = false;
        /// <summary>
        /// One collection instance that the ConvPrioritySystem getter clears and refills with the
        /// conventional systems on every read, so a bound list keeps the same object.
        /// </summary>
        ObservableCollection<object> _ConvPrioritySystem;
        object _SelectedConvPrioritySystem;
        /// <summary>
        /// Same reuse pattern as above, for the channels of the selected conventional priority
        /// system; the ConvPriorityChannel getter refills it.
        /// </summary>
        ObservableCollection<object> _ConvPriorityChannel;
        object _SelectedConvPriorityChannel;

        string _selectedConvPriorityTX;
        /// <summary>
        /// Filled by SetDefaultValues with three fixed texts, the first of them two spaces.
        /// SelectedConvPriorityTX itself is stored in the model.
        /// </summary>
        ObservableCollection<string> _convPriorityTX;
        [YamlSerialize( YamlSerializeMethod.Never )]
        ObservableCollection<object> _failsoftChnList;
        [YamlSerialize( YamlSerializeMethod.Never )]
        object _selectedFailsoftChnList;
        string convPriorityTX;
        string _site;
        string _lid;
        /// <summary>
        /// Name of the conventional priority system that the SelectedConvPrioritySystem setter last
        /// remembered. The first non-null pick fills it.
        /// </summary>
        string _saveSelectedSystemValue;

        /// <summary>
        /// Power and ProScan choices, built by SetDefaultValues from translated strings in the
        /// order Low, High and Fixed, Dynamic.
        /// </summary>
        ObservableCollection<string> _power;
        string _selectedPower;

        ObservableCollection<string> _proScan;
        string _selectedProScan;

        string _edgDataLid;

        string _eDACSsite;
        string _eDacslid;

        List<string> _vocoderTypesList;

        List<string> _proVoiceEncTypesList;
        /// <summary>
        /// The voice mode list is replaced with a new instance by ProVoiceEncType and
        /// SetDefaultICallVoiceMode whenever the encryption type decides which modes are offered.
        /// </summary>
        List<string> _iCALLVoiceModeList;
        List<string> _iCALLPhoneKeyIDList;
        List<string> _keyBankList;

        /// <summary>
        /// Initial picks made by SetDefaultValues. The bound properties of the same names read and
        /// write the model instead of these fields.
        /// </summary>
        string _proVoiceEncType;
        string _callVoiceMode;
        string _keyBank;
        string _vocoderType;

        /// <summary>
        /// Last values given to PrivateVoiceOptionNone and PrivateVoiceOptionProVoice. The getters
        /// read the model's VocoderType, and the ProVoice setter compares the old field value to
        /// decide whether to re-run EnablingPrivateVoiceOptions.
        /// </summary>
        private bool _rbNone;
        private bool _rbProVoice;

        /// <summary>
        /// Enable states for the private voice controls. They live only in the view model and are
        /// recomputed by EnablingPrivateVoiceOptions and by the two PrivateVoiceOption getters and
        /// setters.
        /// </summary>
        private bool _systemEncryptionEnabled;
        private bool _callPhoneVoiceModeEnabled;
        private bool _callPhoneKeyNumberEnabled;
        private bool _keyBankEnabled;

        string _rTextLinklid;
        string _trnkFreqSet;
        string _iCallPhoneKeyID;
        string _radioTxtLinkUDPPort;
        /// <summary>
        /// Dotted host address last built by the RadioTxtLink getter or received by its setter.
        /// </summary>
        string _radioTxtLinkIPAddress;

        String _udpPortRangeString;
        /// <summary>
        /// Static, so shared by every instance. _IPAddrVal fills the four default octets in
        /// SetDefaultValues.
        /// </summary>
        static int _UDPPortVal = 1027;
        static int _IPAddrVal = 0;

        List<string> _showScanSystemsList;
        string _selectedShowScanSystemsList;
        string _selectedEdacsIpScanPrioritySystemName;

        /// <summary>
        /// Rebuilt by SetNotScannedSystems. NotScannedCount reads its Count, so the count is
        /// current only after a rebuild.
        /// </summary>
        ObservableCollection<object> _systemsNotBeingScanned;
        ObservableCollection<string> _selectedSystemsBeingScanned;
        ObservableCollection<object> _edascsIpScanPrioritySystem;
        object _selectedEdacsIpScanPrioritySystem;
        ObservableCollection<object> _selectedSystemsNotBeingScanned;
        /// <summary>
        /// Maps each scanned system's name to its IsHidden flag. SetNotScannedSystems rebuilds it,
        /// AddToScanList adds to it, and RemoveFromScanList removes from it.
        /// </summary>
        ObservableDictionary<string, bool> _systemsScannedandProtected;
        /// <summary>
        /// Entries the user selected in the scanned list; RemoveFromScanList takes their keys out
        /// of the scan.
        /// </summary>
        ObservableDictionary<string, bool> _selectedsystemsScannedandProtected;
        int _scannedCount;
        int _notScannedCount;

        private bool _enableMandown;
        private bool _emergencyDisplay;

        private bool _emergencyAudio;

        /// <summary>
        /// Copy of the last AutoRegTimer value written; the property reads the model.
        /// </summary>
        string _regTimer;

        private bool _isEditable;

        private bool _isConvHelpEnable = false;

        private bool _validateEdacsPriorityScanSys;
        string _selectedConvPrioritySystemName;
        string _selectedConvPriorityChannelName;
        /// <summary>
        /// The model this view model edits, assigned only by the constructors and exposed through
        /// CurrentEDACSIPSystemModel. Most getters and setters use it without a null check.
        /// </summary>
        private EDACSIPSystemModel _currentEDACSIPSystemModel;

        /// <summary>
        /// Wraps an existing model. The model references are set first because SetDefaultValues
        /// ends in SetDefaultICallVoiceMode, which reads CurrentEDACSIPSystemModel. The translated
        /// strings must be loaded before SetDefaultValues fills the choice lists from them.
        /// </summary>
        public EDACSIPSystem( SystemModel system )
            : base( system )
        {
            // Becomes true only after every step has run; the finally block uses it to tell a
            // finished construction from a failed one.
            bool createInstance = false;
            try
            {
                // An as-cast: any other model type gives null here, and SetDefaultICallVoiceMode
                // then throws on the null model. The caller must pass an EDACSIPSystemModel.
                EDACSIPSystemModel model = system as EDACSIPSystemModel;
                _currentEDACSIPSystemModel = model;
                CurrentTrunkSystemModel = model;
                // The scan collections exist before any binding reads SystemsNotBeingScanned or
                // EdacsIpScanPrioritySystems, whose getters fill them only when they are not null.
                _edascsIpScanPrioritySystem = new ObservableCollection<object>();
                _systemsNotBeingScanned = new ObservableCollection<object>();
                _selectedSystemsNotBeingScanned = new ObservableCollection<object>();
                _selectedSystemsBeingScanned = new ObservableCollection<string>();
                _systemsScannedandProtected = new ObservableDictionary<string, bool>();
                _selectedsystemsScannedandProtected = new ObservableDictionary<string, bool>();
                // Must come before SetDefaultValues, since the power, ProScan and private voice
                // lists are filled from these translated strings.
                InitRegxStrings();
                InitControlValues();
                SetDefaultValues();
                // After this, any change in error count publishes this view model on the
                // aggregator (see ErrCountChanged).
                IsErrorCountChanged += new EventHandler( ErrCountChanged );
                Type = SystemType.EASYS;
                createInstance = true;
            }
            finally
            {
                // Disposes the base only when construction did not finish. The exception that
                // caused it still propagates after the finally block.
                if( !createInstance )
                {
                    base.Dispose( true );
                }
            }
        }

        /// <summary>
        /// Creates a new model through the personality's AddSystem and wraps it. It uses the same
        /// initialisation order and the same dispose-on-failure rule as the other constructor.
        /// </summary>
        public EDACSIPSystem()
        {
            bool createInstance = false;
            try
            {
                EDACSIPSystemModel model = CurrentPersonalityModel.AddSystem<EDACSIPSystemModel>( "EDIP", false );
                _currentEDACSIPSystemModel = model;
                model.CurrentPersonalityModel = null;
                // All three base references point at the new model, so base-class properties and
                // this class read the same data.
                CurrentTrunkSystemModel = _currentEDACSIPSystemModel;
                CurrentSystemModel = _currentEDACSIPSystemModel;
                CurrentElement = _currentEDACSIPSystemModel;
                InitRegxStrings();
                InitControlValues();
                SetDefaultValues();
                IsErrorCountChanged += new EventHandler( ErrCountChanged );
                createInstance = true;
            }
            finally
            {
                if( !createInstance )
                {
                    base.Dispose( true );
                }
            }
        }

        /// <summary>
        /// Removes the set collection handlers and the event aggregator subscription
        /// to avoid issues with GC when adding, deleting or updating the rpm multiple times
        /// without restarting the appliction
        /// </summary>
        private void OnUnSubscribeHandler()
        {
            // _baseSetsViewModel is set only through Baseset and may still be null. Removing a
            // handler that was never added is a no-op for C# events, so this is safe to run more
            // than once.
            if( _baseSetsViewModel != null )
            {
                _baseSetsViewModel.TrunkSets.CollectionChanged -= TrunkSetsCollection_Changed;
                _baseSetsViewModel.EdacsIpGroupSets.CollectionChanged -= GroupSetsCollection_Changed;
                _baseSetsViewModel.PhoneCallSets.CollectionChanged -= PCallSetsCollection_Changed;
                _baseSetsViewModel.IndividualCallSets.CollectionChanged -= IcallSetsCollection_Changed;
            }
            // Unsubscribing stops the aggregator from delivering the IHandle messages to this
            // instance after disposal.
            if( _eventAggregator != null )
            {
                _eventAggregator.Unsubscribe( this );
            }
        }

        /// <summary>
        /// Sent when the radio type or band split changes. Many getters here read
        /// ActiveRadioTypeBandSplit.RadioID or option settings, so each dependent property is
        /// announced again for the bindings to re-read.
        /// </summary>
        public override void Handle( AddedRadioBandSplitDefinitionsViewModel def )
        {
            // Re-evaluate every property
            ReTriggerBaseProperty( def );
            // Several names below are passed as strings because they are resolved by name against
            // the bound view, including a property path ending in Count.
            this.NotifyOfPropertyChange( () => IsVAOptEnable );
            this.NotifyOfPropertyChange( () => IsEditable );
            this.NotifyOfPropertyChange( () => EnableVAToolTip );
            this.NotifyOfPropertyChange( () => IsPowerEnabled );
            this.NotifyOfPropertyChange( () => SystemEncryptionEnabled );
            this.NotifyOfPropertyChange( () => CallPhoneVoiceModeEnabled );
            this.NotifyOfPropertyChange( () => KeyBankEnabled );
            this.NotifyOfPropertyChange( () => IsKeystoreEnabled );
            this.NotifyOfPropertyChange( () => IsXLRadio );
            this.NotifyOfPropertyChange( "RoamingEnhancedCC" );
            this.NotifyOfPropertyChange( () => SystemsScannedandProtected );
            this.NotifyOfPropertyChange( () => IsScanPrioritySystem );
            this.NotifyOfPropertyChange( () => UnSupportedRadioType );
            this.NotifyOfPropertyChange( () => IsMandownOptEnable );
            this.NotifyOfPropertyChange( "SelectedSystemsScannedandProtected.Count" );
            this.NotifyOfPropertyChange( "AddButtonEnable" );
            this.NotifyOfPropertyChange( "EnableRadioAndMiscInfoIcon" );
            this.NotifyOfPropertyChange( () => EnablePowerLevelBtnToolTip );
            this.NotifyOfPropertyChange( () => ShowMandownToolTip );
        }
        /// <summary>
        /// This method is used for Checking whether we have selected Private Voice Option or not.
        /// </summary>
        /// <param name="FileChangeMode"></param>

        public virtual void Handle( DigitalVoiceOptionsViewModel FileChangeMode )
        {
            // Skipped while a personality is being opened, so the enable flags are not recomputed
            // against half-loaded model values.
            if( !PersonalityDistributor._currentPersViewModel.IsOpenPersinProgress )
            {
                EnablingPrivateVoiceOptions();
            }
        }
        /// <summary>
        /// This method is used for chnagint the IsEnebled state of the ScanPriority grid control 
        /// </summary>
        /// <param name="message"></param>

        public virtual void Handle( SystemScanOptPriorityScan message )
        {
            // IsScanPrioritySystem reads the PriorityScan option, so it is the only property that
            // needs re-reading after that option changes.
            this.NotifyOfPropertyChange( () => IsScanPrioritySystem );
        }
        /// <summary>
        /// This method is used to Handle the IChanged Event for UnSupported 700 Frequency
        /// </summary>
        /// <param name="FileChangeMode"></param>
        public virtual void Handle( EdacsUnsupported700FreqEA FileChangeMode )
        {
            // The cast assumes TrunkSet holds a TrunkSetViewModel. The trunk set is re-assigned
            // only when the channel reported with the unsupported 700 frequency is that set's
            // selected channel, so its setter re-runs and the bindings re-validate.
            if( TrunkSet != null )
            {
                _validationFlag = true;
                TrunkChannelViewModel tChannel = ( (TrunkSetViewModel)TrunkSet ).SelectedTrunkChannel;
                if( tChannel != null && FileChangeMode != null && tChannel.Equals( FileChangeMode.TrunkChannel ) )
                {
                    TrunkSet = TrunkSet;
                }
                _validationFlag = false;
            }
        }
        /// <summary>
        /// This method is used for Handling the Event aggregator. it is called when there is a change in the handle.
        /// </summary>
        /// <param name="sys"></param>
        public virtual void Handle( EDACSIPSystem sys )
        {
            // A null message throws here. When the published system equals the current scan
            // priority selection, the selection is re-assigned with IsFromEdacsIPHandle raised,
            // which refreshes its name and notifications without touching the conventional
            // priority selections.
            if( sys.Equals( SelectedEdacsIpScanPrioritySystem ) )
            {
                IsFromEdacsIPHandle = true;
                SelectedEdacsIpScanPrioritySystem = SelectedEdacsIpScanPrioritySystem;
                IsFromEdacsIPHandle = false;
            }
        }
        /// <summary>
        /// This method is used to Handle the event aggregator when PhoneCallSet has been changed.
        /// </summary>
        /// <param name="set"></param>
        public virtual void Handle( PhoneCallSet set )
        {
            // Same pattern as the other set handlers: the match uses Equals, and the
            // self-assignment re-runs the PCallSet setter, which re-writes the model's phone call
            // set and raises its name and scope changes.
            _validationFlag = true;
            if( set.Equals( PCallSet ) )
            {
                PCallSet = set;
            }
            _validationFlag = false;
        }
        /// <summary>
        /// This method is used to Handle the event aggregator when IndividualCallSet has been changed.
        /// </summary>
        /// <param name="set"></param>
        public virtual void Handle( IndividualCallSet set )
        {
            _validationFlag = true;
            // A matching set is re-assigned so the ICallSet setter writes the model again and,
            // with the flag raised, uses NotifyOfPropertyChange.
            if( set.Equals( ICallSet ) )
            {
                ICallSet = set;
            }
            _validationFlag = false;
        }
        /// <summary>
        /// This method used to handle change in the file change mode.
        /// </summary>
        /// <param name="FileChangeMode">- Change data coming from the control itself</param>
        public virtual void Handle( VACFileChangeMode FileChangeMode )
        {
        }
        /// <summary>
        /// This Method is used for checking if existing systems in PriorityScan-(EdacsIPGroups) are selected or not.
        /// If the system to be modified is selected, then this will assign that selected item to destination.
        /// </summary>
        /// <param name="sys"></param>
        public virtual void Handle( ConvChannelViewModel sys )
        {
            // Channels are matched by Order, not by reference, because the channel getter itself
            // re-resolves by Order. The system is re-assigned first so the channel list is
            // rebuilt, then the changed channel object becomes the selection.
            if( SelectedConvPriorityChannel != null && ( (ConvChannelViewModel)SelectedConvPriorityChannel ).Order.Equals( sys.Order ) )
            {
                //If the item is selected then it has to be raisePropertyChanged so the lists gets updated

                SelectedConvPrioritySystem = SelectedConvPrioritySystem;
                SelectedConvPriorityChannel = sys;
            }
            // Raised whether or not the changed channel was selected, so the channel combo always
            // shows the edited entry.
            RaisePropertyChanged( "ConvPriorityChannel" );

        }
        /// <summary>
        /// This Method is used for checking if existing systems in PriorityScan(Conventional) are selected or not.
        /// If the system to be modified is selected, then this will assign that selected item to destination.
        /// </summary>
        /// <param name="set"></param>
        public virtual void Handle( ConvSystem set )
        {
            // Re-assigning the selected system re-runs its setter, which rewrites the model,
            // refreshes the name and channel list, and runs the scan priority fan-out.
            if( set.Equals( SelectedConvPrioritySystem ) )
            {
                //If the item is selected then it has to be raisePropertyChanged so the lists gets updated
                SelectedConvPrioritySystem = set;
            }
        }
        /// <summary>
        /// This method is used for Handling the EdacsIpGroupIndividualSet. if changed.
        /// </summary>
        /// <param name="set"></param>
        public virtual void Handle( EdacsIpGroupSet set )
        {
            _validationFlag = true;
            // Re-running GroupSet's setter rewrites the model's group set and announces
            // GroupSetName, GroupSetScope and GroupSetObj.
            if( set.Equals( GroupSet ) )
            {
                GroupSet = set;
            }
            _validationFlag = false;
        }
        /// <summary>
        /// This method is used to Handle the Trunkset if it is changed in any way.
        /// </summary>
        /// <param name="set"></param>
        public virtual void Handle( TrunkSetViewModel set )
        {
            _validationFlag = true;
            // Re-running TrunkSet's setter also refreshes the failsoft channel list and runs
            // ValidateEdacsPriorityScanSys(false).
            if( set.Equals( TrunkSet ) )
            {
                TrunkSet = set;
            }
            _validationFlag = false;
        }
        /// <summary>
        /// This method is used to Handle the event of Enabling and Disabling the Mandown Check box
        /// </summary>
        /// <param name="isclicked"></param>
        public virtual void Handle( MandownStatusEventAggregator isclicked )
        {
            try
            {
                Logger.TraceEnterMethod( Logger.ScreenType.ViewModel, "EDACSIPSystem", "Handle(MandownStatusEventAggregator^ isClicked)" );
                // Copies the published check state onto EnableMandown, which writes the model.
                if( isclicked.IsClicked )
                {
                    EnableMandown = true;
                }
                else
                {
                    EnableMandown = false;
                }
                Logger.TraceExitMethod( Logger.ScreenType.ViewModel, "EDACSIPSystem", "Handle(MandownStatusEventAggregator^ isClicked)" );
            }
            catch( Exception )
            {
                // The exception is logged and not rethrown, so the trace-exit entry is missing and
                // EnableMandown keeps whatever value it had.
                Logger.Log( RPMLogType.Error, "Handle(MandownStatusEventAggregator^ isClicked)", "Unable to perform the Enable/Disable action for Mandown check box in EDACSIP System" );
            }
        }
        /// <summary>
        /// This method is used to Handle the systems if it is Deleted anywhere in the personality
        /// </summary>
        /// <param name="systemDeleteEvent"></param>
        public virtual void Handle( SystemDeleteEventAggregator systemDeleteEvent )
        {
            //if scanpriority system is being used inside EDACS failsoft
            if( SelectedConvPrioritySystem != null )
            {
                // Only one branch runs: when a conventional priority system is selected, the scan
                // priority system is not checked for the same delete event. Both casts throw if
                // the objects are not BaseSystem.
                BaseSystem selectedSystem = (BaseSystem)systemDeleteEvent.System;
                BaseSystem selectedComboBoxItem = (BaseSystem)this.SelectedConvPrioritySystem;
                // Cleared only when the main view exists, the deleted system is the selected one
                // (compared with ==), and the conventional list no longer holds it. The fields are
                // written directly, so the model's conventional priority system and channel keep
                // their values.
                if( ( PersonalityDistributor._currentPersViewModel.sytemsMainView != null )
                    && ( selectedComboBoxItem == selectedSystem )
                    && !PersonalityDistributor._currentPersViewModel.sytemsMainView.ConvSystemsList.Contains( _SelectedConvPrioritySystem ) )
                {
                    _SelectedConvPrioritySystem = null;
                    _SelectedConvPriorityChannel = null;
                }
            }
            //if scanpriority system is being used inside Trunk systems
            else if( SelectedEdacsIpScanPrioritySystem != null )
            {
                BaseSystem selectedSystem = (BaseSystem)systemDeleteEvent.System;
                // An as-cast: a selection that is not a BaseSystem gives null, which matches the
                // deleted system only when that is null too.
                BaseSystem selectedComboBoxItem = this._selectedEdacsIpScanPrioritySystem as BaseSystem;
                if( ( PersonalityDistributor._currentPersViewModel.sytemsMainView != null )
                    && ( selectedComboBoxItem == selectedSystem ) )
                {
                    // The selection survives only if both the EDACS list and the EDACS IP list
                    // contain it; missing from either list clears it.
                    if( !PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList.Contains( _selectedEdacsIpScanPrioritySystem )
                        || !PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList.Contains( _selectedEdacsIpScanPrioritySystem ) )
                    {
                        _selectedEdacsIpScanPrioritySystem = null;
                        // Passing false lets the other EDACS IP systems compare their priority
                        // scan errors again now that this selection is gone.
                        ValidateEdacsPriorityScanSys( false );
                    }
                }
            }

            // These notifications fire for every delete event, whether or not a selection was
            // cleared.
            this.NotifyOfPropertyChange( "SelectedSystem" );
            this.NotifyOfPropertyChange( () => SelectedConvPriorityChannel );
            this.NotifyOfPropertyChange( () => SelectedEdacsIpScanPrioritySystem );
            this.NotifyOfPropertyChange( () => SelectedEdacsIpScanPrioritySystemName );
        }

        /// <summary>
        /// Called by another system's ValidateEdacsPriorityScanSys with that system as the
        /// argument. == on object compares references, so only the exact selected object matches.
        /// Passing true stops the fan-out after one hop, so two systems cannot trigger each other
        /// in a loop.
        /// </summary>
        public void PublishEdacsIpError( object edacsIpSys )
        {
            object edacsIpScanPrioritySys = _selectedEdacsIpScanPrioritySystem;
            if( edacsIpScanPrioritySys != null && edacsIpSys != null && edacsIpSys == edacsIpScanPrioritySys )
            {
                ValidateEdacsPriorityScanSys( true );
            }
        }

        /// <summary>
        /// As BeOnSystem.Validatep25Trunk: outside validate mode, each EDACS IP system whose
        /// priority scan error differs from this system's error state is told through
        /// PublishEdacsIpError; the priority scan selection is then re-announced.
        /// </summary>
        private void ValidateEdacsPriorityScanSys( bool validate )
        {
            // The fan-out runs only when validate is false and the main view exists. ToList takes
            // a snapshot so the list is not enumerated while handlers change it. The loop includes
            // this system, which reacts only if it selected itself.
            if( !validate && PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.sytemsMainView != null )
            {
                foreach( EDACSIPSystem sys in PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList.OfType<EDACSIPSystem>().ToList() )
                {
                    // The other system's field error for the scan priority selection is compared
                    // with this system's overall data error state; only a mismatch makes that
                    // system re-announce its selection.
                    if( sys.HaveFieldDataError( "SelectedEdacsIPScanPrioritySystem" ) != HasDataError() )
                        sys.PublishEdacsIpError( this );
                }
            }
            // Raised in both modes, so this system's own scan priority combo and name always
            // re-read.
            this.NotifyOfPropertyChange( "SelectedEdacsIpScanPrioritySystem" );
            this.NotifyOfPropertyChange( "SelectedEdacsIpScanPrioritySystemName" );
        }
        /// <summary>
        /// This method is used to Set the values for the error panel for all EDACSIPSystems
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            //Set the default values for panel fields.
            this._errorPanelFields.Element = "EDACSIP System";
            // ChildGuid left empty and ErrChildObject null mark the error as belonging to the
            // system itself and not to a child element. ESKSecuredError follows IsHidden.
            this._errorPanelFields.Name = Name;
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrObject = this;
            this._errorPanelFields.ErrChildObject = null;
            this._errorPanelFields.ESKSecuredError = this.IsHidden;
        }

        /// <summary>
        /// Rebuilds every choice list and resets the view-model fields. Most writes go to backing
        /// fields and not to the model; the exceptions are the four enable flags, set through their
        /// setters, and SetDefaultICallVoiceMode, which may set ICALLVoiceMode. Both constructors
        /// call it after InitRegxStrings.
        /// </summary>
        public void SetDefaultValues()
        {
            _ConvPrioritySystem = new ObservableCollection<object>();
            _ConvPriorityChannel = new ObservableCollection<object>();
            _failsoftChnList = new ObservableCollection<object>();
            _convPriorityTX = new ObservableCollection<string>();
            // These entries are fixed texts, not translations; the first one is two spaces.
            _convPriorityTX.Add( "  " );
            _convPriorityTX.Add( "Current System" );
            _convPriorityTX.Add( "P1 System" );
            _site = "0";
            _lid = "0";
            _power = new ObservableCollection<string>();
            // Filled from the translated strings, so InitRegxStrings must already have run or the
            // entries are null.
            _power.Add( _powerLowString );
            _power.Add( _powerHighString );
            _proScan = new ObservableCollection<string>();
            _proScan.Add( _proScanFixedString );
            _proScan.Add( _proScanDynamicString );
            _edgDataLid = "1";
            _eDACSsite = "1";
            _eDacslid = "0";
            _isEditable = true;
            _emergencyDisplay = true;
            _emergencyAudio = true;
            _rTextLinklid = "0";
            _iCallPhoneKeyID = "1";
            _regTimer = "0";
            _rbNone = true; //WE CANT EVEN CHECK THIS MUTUALLY EXCLUSIVE OPTIONS.
            _rbProVoice = false;
            convPriorityTX = "Current System";
            _proVoiceEncTypesList = new List<string>();
            _proVoiceEncTypesList.Add( _unencryptedString );
            _proVoiceEncTypesList.Add( _desString );
            _iCALLVoiceModeList = new List<string>();
            // These two entries are literal texts, while ProVoiceEncType later rebuilds the list
            // from the translated _analogString and _unencryptedString.
            _iCALLVoiceModeList.Add( "Analog" );
            _iCALLVoiceModeList.Add( "Unencrypted" );
            // Index 0 gives the defaults: the unencrypted type and the first voice mode.
            _proVoiceEncType = _proVoiceEncTypesList[0];
            _callVoiceMode = _iCALLVoiceModeList[0];
            _iCALLPhoneKeyIDList = new List<string>();
            // Key ids run from "1" to "7"; the key bank list below runs from "1" to "8".
            _iCALLPhoneKeyIDList.Add( "1" );
            _iCALLPhoneKeyIDList.Add( "2" );
            _iCALLPhoneKeyIDList.Add( "3" );
            _iCALLPhoneKeyIDList.Add( "4" );
            _iCALLPhoneKeyIDList.Add( "5" );
            _iCALLPhoneKeyIDList.Add( "6" );
            _iCALLPhoneKeyIDList.Add( "7" );
            _iCallPhoneKeyID = _iCALLPhoneKeyIDList[0];

            _keyBankList = new List<string>();
            _keyBankList.Add( "1" );
            _keyBankList.Add( "2" );
            _keyBankList.Add( "3" );
            _keyBankList.Add( "4" );
            _keyBankList.Add( "5" );
            _keyBankList.Add( "6" );
            _keyBankList.Add( "7" );
            _keyBankList.Add( "8" );
            _keyBank = _keyBankList[0];
            // Every octet starts as the text of _IPAddrVal, so the array holds four entries before
            // any RadioTxtLink parsing indexes into it.
            _radioTxtLinkIPAddr = new string[4];
            _radioTxtLinkIPAddr[0] = _IPAddrVal.ToString();
            _radioTxtLinkIPAddr[1] = _IPAddrVal.ToString();
            _radioTxtLinkIPAddr[2] = _IPAddrVal.ToString();
            _radioTxtLinkIPAddr[3] = _IPAddrVal.ToString();
            _vocoderTypesList = new List<string>();
            _vocoderTypesList.Add( "None" );
            _vocoderTypesList.Add( "ProVoice" );
            _vocoderType = _vocoderTypesList[0];
            // Set through the setters so the keystore-related properties are announced as well.
            SystemEncryptionEnabled = false;
            CallPhoneVoiceModeEnabled = false;
            CallPhoneKeyNumberEnabled = false;
            KeyBankEnabled = false;
            _selectedEdacsIpScanPrioritySystem = null;
            _validateEdacsPriorityScanSys = true;
            // Reads the model's ProVoiceEncType, so the model must already be assigned when
            // SetDefaultValues runs.
            SetDefaultICallVoiceMode();
        }

        /// <summary>
        /// This method is used for selecting the systems from Not being scanned to being scanned.
        /// </summary>
        public void AddToScanList()
        {
            // Moves the picked not-scanned systems into the model's SystemsScanned and into the
            // protected map. Hidden systems are left out. Nothing happens when nothing is picked.
            bool isSelected = false;
            if( _selectedSystemsNotBeingScanned != null && _selectedSystemsNotBeingScanned.Count > 0 )
            {
                ObservableCollection<object> systemsList = new ObservableCollection<object>();
                foreach( object o in _selectedSystemsNotBeingScanned )
                {
                    // The cast throws if an entry is not a SystemModel.
                    SystemModel model = (SystemModel)o;
                    if( !model.IsHidden )
                    {
                        // SystemsScanned must not be null here; SetNotScannedSystems handles null,
                        // this method does not.
                        CurrentTrunkSystemModel.SystemsScanned.Add( model.Name );
                        // The map value is IsHidden, which is always false here because hidden
                        // systems were skipped above.
                        SystemsScannedandProtected.Add( model.Name, model.IsHidden );
                        systemsList.Add( o );
                        isSelected = true;
                    }
                }
                // Re-assigning the conventional priority data to itself re-runs its notifications,
                // so GetFieldDataError is evaluated again now that SystemsScanned has grown past
                // zero.
                if( isSelected && SelectedConvPrioritySystemData != null )
                {
                    SelectedConvPrioritySystemData = SelectedConvPrioritySystemData;
                    //Checking for Channel
                    SelectedConvPriorityChannelData = SelectedConvPriorityChannelData;
                }
                // Reading SystemsNotBeingScanned after this notification calls
                // SetNotScannedSystems, which drops the newly scanned systems from that list and
                // rebuilds the protected map from the model.
                RaisePropertyChanged( "SystemsNotBeingScanned" );
                RaisePropertyChanged( "SystemsScannedandProtected" );
            }
        }

        /// <summary>
        /// The reverse of AddToScanList: the systems selected in the scanned list (the view selects
        /// only unprotected ones) leave the model's scanned list and the protected map.
        /// </summary>
        public void RemoveFromScanList()
        {
            // The reverse of AddToScanList, driven by the keys selected in the scanned list.
            if( SelectedSystemsScannedandProtected != null && SelectedSystemsScannedandProtected.Count > 0 )
            {
                // The keys are copied first, so the loop does not walk a live key collection while
                // entries are removed.
                foreach( string name in SelectedSystemsScannedandProtected.Keys.ToList() )
                {
                    // Removing a name that SystemsScanned does not hold leaves it unchanged.
                    CurrentTrunkSystemModel.SystemsScanned.Remove( name );
                    SystemsScannedandProtected.Remove( name );
                }
                // As in AddToScanList, the conventional priority checks depend on the scanned set.
                if( SelectedConvPrioritySystemData != null )
                {
                    // Same re-validation as in AddToScanList: once SystemsScanned falls to zero,
                    // GetFieldDataError stops flagging the conventional priority fields.
                    SelectedConvPrioritySystemData = SelectedConvPrioritySystemData;
                    SelectedConvPriorityChannelData = SelectedConvPriorityChannelData;
                }
                RaisePropertyChanged( "SystemsNotBeingScanned" );
                RaisePropertyChanged( "SystemsScannedandProtected" );
            }
        }
        //Called whenever userChanges the Radio TxtLink HostIpAddress to validate whether all the fields in the model are 'int' or not
        //Need this function for internal checking to make sure for yaml serialize/deserialize will be happy otherwise will throw exception
        public void SetTextlinkHostIpAddr()
        {
            for( int i = 0; i <= 3; i++ )
            {
                switch( i )
                {
                    case 0:
                        {
                            double rxFreq = System.Convert.ToDouble( Translate.ConvertvaluetolocalCulture( _radioTxtLinkIPAddr[0] ) );
                        }
                        break;
                    case 1:
                        {
                            double rxFreq = Convert.ToDouble( Translate.ConvertvaluetolocalCulture( _radioTxtLinkIPAddr[1] ) );
                        }
                        break;
                    case 2:
                        {
                            double rxFreq = Convert.ToDouble( Translate.ConvertvaluetolocalCulture( _radioTxtLinkIPAddr[2] ) );
                        }
                        break;
                    case 3:
                        {
                            double rxFreq = System.Convert.ToDouble( Translate.ConvertvaluetolocalCulture( _radioTxtLinkIPAddr[3] ) );
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Adds ProScan-specific errors in front of the base rules. With ScanType "ProScan" and at
        /// least one scanned system, a non-null conventional priority system or channel makes its
        /// own field report a translated error. Every other case falls through to
        /// base.GetFieldDataError.
        /// </summary>
        public override string GetFieldDataError( string fieldName )
        {
            SystemScanOptionsModel scanOption = this.CurrentPersonalityModel.GetOption<SystemScanOptionsModel>( ViewModelEnum.SysScanOpt );
            // Example: ScanType "ProScan", SystemsScanned ["A"], a conventional system selected.
            // Asking for "SelectedConvPrioritySystemData" returns the ConvPrioritySystemErrMess
            // text. With SystemsScanned empty, the same request goes to the base.
            if( scanOption != null && scanOption.ScanType != null && scanOption.ScanType == "ProScan" && this.SystemsScanned.Count > 0 )
            {
                //when it is Edacs fail soft or Edacs ip , and
                //when a system is selected all systems are populated in not scanned state
                //and system is selected in scanned state, the conv. system and channel needs to be validated
                //as all systems present in not scanned state will not have conv system and conv channel 
                // properties populated.
                if( SelectedConvPrioritySystemData != null
                    && fieldName == "SelectedConvPrioritySystemData" )
                {
                    return Translate.Translate( "ConvPrioritySystemErrMess" ).ToString();
                }
                if( SelectedConvPriorityChannelData != null
                    && fieldName == "SelectedConvPriorityChannelData" )
                {
                    return Translate.Translate( "ConvPriorityChannelErrMess" ).ToString();
                }
                return base.GetFieldDataError( fieldName );
            }

            return base.GetFieldDataError( fieldName );
        }

        /// <summary>
        /// This methos write the data in List format for saving to excel
        /// </summary>
        /// <param name="pSetData"></param>
        /// <returns> -Returns true or false based on the data filled</returns>
        public override bool AddSetData( List<string> pSetData )
        {
            // Builds one export row. Each Add appends one column, so inserting, dropping or
            // reordering an Add shifts every later column. It returns false only when pSetData is
            // null.
            bool errorstring = false;

            if( pSetData != null )
            {
                pSetData.Add( Name );
                pSetData.Add( Translate.Translate( "EDACS_IP_System" ).ToString() );
                pSetData.Add( Site.ToString() );
                pSetData.Add( LID.ToString() );

                pSetData.Add( TrunkSetName );

                pSetData.Add( GroupSetName );

                // An empty long name is written as a single space, while an empty or missing VA
                // name below is written as an empty string.
                if( string.IsNullOrEmpty( LongName ) )
                {
                    pSetData.Add( " " );
                }
                else
                {
                    pSetData.Add( LongName );
                }

                // Both the missing-VA case and the VA-without-name case write the same empty
                // column, so the column count stays fixed.
                if( this.SelectedVA != null )
                {
                    if( !string.IsNullOrEmpty( SelectedVA.Name ) )
                    {
                        pSetData.Add( SelectedVA.Name );
                    }
                    else
                    {
                        pSetData.Add( "" );
                    }
                }
                else
                {
                    pSetData.Add( "" );
                }
                // Boolean settings are exported as the texts "TRUE" and "FALSE".
                if( BackLightLED )
                {
                    pSetData.Add( "TRUE" );
                }
                else
                {
                    pSetData.Add( "FALSE" );
                }

                if( AlertTone )
                {
                    pSetData.Add( "TRUE" );
                }
                else
                {
                    pSetData.Add( "FALSE" );
                }

                pSetData.Add( this.MobileRadioOption1 );
                // On XL radio types a delay column follows each of the four radio options, so an
                // XL row has four more columns here than a non-XL row.
                if( CommonFunctionalities.IsXLType( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) )
                {
                    pSetData.Add( this.MobileOption1Delay );
                }
                pSetData.Add( this.MobileRadioOption2 );
                if( CommonFunctionalities.IsXLType( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) )
                {
                    pSetData.Add( this.MobileOption2Delay );
                }
                pSetData.Add( this.PortableRadioOption1 );
                if( CommonFunctionalities.IsXLType( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) )
                {
                    pSetData.Add( this.PortableOption1Delay );
                }
                pSetData.Add( this.PortableRadioOption2 );
                if( CommonFunctionalities.IsXLType( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) )
                {
                    pSetData.Add( this.PortableOption2Delay );
                }
                pSetData.Add( this.PowerLevel );

                pSetData.Add( PhoneCallSetName );

                pSetData.Add( IndividualCallSetName );

                pSetData.Add( SelectedConvPrioritySystemName );

                pSetData.Add( SelectedConvPriorityChannelName );

                pSetData.Add( SelectedConvPriorityTX );

                pSetData.Add( SelectedFailsoftChnListChannelName );

                pSetData.Add( this.SelectedEsk );

                pSetData.Add( SelectedPower );

                pSetData.Add( SelectedProScan );

                pSetData.Add( EDGDataLID );
                // Reading these two properties also has side effects: the getters reset the enable
                // flags, and the ProVoice getter runs EnablingPrivateVoiceOptions.
                if( PrivateVoiceOptionNone )
                {
                    pSetData.Add( "TRUE" );
                }
                else
                {
                    pSetData.Add( "FALSE" );
                }

                if( PrivateVoiceOptionProVoice )
                {
                    pSetData.Add( "TRUE" );
                }
                else
                {
                    pSetData.Add( "FALSE" );
                }
                pSetData.Add( ProVoiceEncType );
                pSetData.Add( ICALLVoiceMode );
                pSetData.Add( ICALLPhoneKeyID );
                pSetData.Add( KeyBank );
                pSetData.Add( EDACSSite );
                pSetData.Add( EDACSLID );

                pSetData.Add( RadioTxtLink );
                pSetData.Add( RadioTxtLinkUDPPort );
                pSetData.Add( RadioTextLinkHostLID );

                // NotScannedCount reflects only the last rebuild of the not-scanned list. When it
                // reads 0 and there is more than one EDACS or more than one EDACS IP system, the
                // list is rebuilt first. With just this system and one EDACS system both counts
                // are 1, so 0 is written unchanged.
                if( NotScannedCount == 0 )
                {
                    if( ( CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count > 1 || CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count > 1 ) )
                    {
                        // The rebuild also clears the protected map and replaces the model's
                        // SystemsScanned with the names that still match a system.
                        SetNotScannedSystems();
                        pSetData.Add( NotScannedCount.ToString() );
                    }
                    else
                    {
                        pSetData.Add(NotScannedCount.ToString());
                    }
                }
                else
                {
                        pSetData.Add(NotScannedCount.ToString());
                }
                // ScannedCount is the size of SystemsScanned, read after any rebuild above.
                pSetData.Add( ScannedCount.ToString() );

                // No scan priority system is written as a single space.
                if( string.IsNullOrEmpty( SelectedEdacsIpScanPrioritySystemName ) )
                {
                    pSetData.Add( " " );
                }
                else
                {
                    pSetData.Add( SelectedEdacsIpScanPrioritySystemName );
                }

                //EmergencyDisplay
                if( EmergencyDisplay )
                {
                    pSetData.Add( "TRUE" );
                }
                else
                {
                    pSetData.Add( "FALSE" );
                }
                //EmergencyAudio
                if( EmergencyAudio )
                {
                    pSetData.Add( "TRUE" );
                }
                else
                {
                    pSetData.Add( "FALSE" );
                }
                //Registration Timer
                pSetData.Add( this.AutoRegTimer );
                // Radios other than JAGUAR_OR_COUGAR, EQUUS and TSUNAMI export the eight portable
                // band columns; those three export the eight mobile ones. Either way the row gains
                // eight columns.
                if( CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.JAGUAR_OR_COUGAR ) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.EQUUS ) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.TSUNAMI ) )
                {
                    pSetData.Add( Portable_VHFLow );
                    pSetData.Add( Portable_VHFHigh );
                    pSetData.Add( Portable_UHFLow );
                    pSetData.Add( Portable_UHFHigh );
                    pSetData.Add( Portable_700Low );
                    pSetData.Add( Portable_700High );
                    pSetData.Add( Portable_800Low );
                    pSetData.Add( Portable_800High );
                }
                else
                {
                    pSetData.Add( Mobile_VHFLow );
                    pSetData.Add( Mobile_VHFHigh );
                    pSetData.Add( Mobile_UHFLow );
                    pSetData.Add( Mobile_UHFHigh );
                    pSetData.Add( Mobile_700Low );
                    pSetData.Add( Mobile_700High );
                    pSetData.Add( Mobile_800Low );
                    pSetData.Add( Mobile_800High );
                }
                //Mandown
                if( EnableMandown )
                {
                    pSetData.Add( "TRUE" );
                }
                else
                {
                    pSetData.Add( "FALSE" );
                }

                // Writes the 1-based position of this model in SystemsList, found with Equals; the
                // third entry writes "3". A model not in the list writes Order instead.
                int count = 1;
                if( CurrentPersonalityModel.SystemsList.Contains( CurrentEDACSIPSystemModel ) )
                {
                    foreach( var p in CurrentPersonalityModel.SystemsList )
                    {
                        if( p.Equals( CurrentEDACSIPSystemModel ) )
                        {
                            pSetData.Add( Convert.ToString( count ) );
                            break;
                        }

                        count++;
                    }
                }
                else
                {
                    pSetData.Add( Convert.ToString( Order ) );
                }
                // Reading SelectedKeystore also clears and may set the SelectedKeystore field
                // error.
                pSetData.Add( Convert.ToString( SelectedKeystore ) );
                // Reached whenever pSetData is not null.
                errorstring = true;
            }
            return errorstring;
        }

        /// <summary>
        /// This method is used to set the Default value of I_Call when PrivateVoiceOptions is enabled or not
        /// This method is only called for set use in the constructor
        /// </summary>
        public void SetDefaultICallVoiceMode()
        {
            // The voice mode list offered depends on the model's encryption type. The unencrypted
            // type offers Analog and Unencrypted and fills an empty mode with Analog. DES or AES
            // adds Encrypted. Any other value leaves the list as it is.
            if( CurrentEDACSIPSystemModel.ProVoiceEncType == _unencryptedString )
            {
                // The old list instance is emptied before the new one replaces it, so any holder
                // of the old reference sees an empty list.
                _iCALLVoiceModeList.Remove( "Analog" );
                _iCALLVoiceModeList.Remove( "Unencrypted" );
                _iCALLVoiceModeList.Remove( "Encrypted" );
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add( "Analog" );
                _iCALLVoiceModeList.Add( "Unencrypted" );
                // An empty mode is set through ICALLVoiceMode, so the model receives "Analog" as
                // well.
                if( string.IsNullOrEmpty( ICALLVoiceMode ) )
                {
                    _callVoiceMode = _iCALLVoiceModeList[0];
                    ICALLVoiceMode = "Analog";
                }
            }
            else if( CurrentEDACSIPSystemModel.ProVoiceEncType == _desString || CurrentEDACSIPSystemModel.ProVoiceEncType == _aesString )
            {
                _iCALLVoiceModeList.Remove( "Analog" );
                _iCALLVoiceModeList.Remove( "Unencrypted" );
                _iCALLVoiceModeList.Remove( "Encrypted" );
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add( "Analog" );
                _iCALLVoiceModeList.Add( "Unencrypted" );
                _iCALLVoiceModeList.Add( "Encrypted" );
            }
            if( CurrentEDACSIPSystemModel.ProVoiceEncType == _unencryptedString )
            {
                _iCALLVoiceModeList.Remove( "Analog" );
                _iCALLVoiceModeList.Remove( "Unencrypted" );
                _iCALLVoiceModeList.Remove( "Encrypted" );
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add( "Analog" );
                _iCALLVoiceModeList.Add( "Unencrypted" );
                if( string.IsNullOrEmpty( ICALLVoiceMode ) )
                {
                    _callVoiceMode = _iCALLVoiceModeList[0];
                    ICALLVoiceMode = "Analog";
                }
            }
            else if( CurrentEDACSIPSystemModel.ProVoiceEncType == _desString || CurrentEDACSIPSystemModel.ProVoiceEncType == _aesString )
            {
                _iCALLVoiceModeList.Remove( "Analog" );
                _iCALLVoiceModeList.Remove( "Unencrypted" );
                _iCALLVoiceModeList.Remove( "Encrypted" );
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add( "Analog" );
                _iCALLVoiceModeList.Add( "Unencrypted" );
                _iCALLVoiceModeList.Add( "Encrypted" );
            }
        }

        /// <summary>
        /// Only re-announces the conventional system, its name and its channel list; the error
        /// texts come from GetFieldDataError when the bindings re-read.
        /// </summary>
        public void SetProScanConvSystemErrorMessage()
        {
            this.NotifyOfPropertyChange( () => this.SelectedConvPrioritySystemName );
            this.NotifyOfPropertyChange( () => this.SelectedConvPrioritySystem );
            this.NotifyOfPropertyChange( () => this.ConvPriorityChannel );
        }
        /// <summary>
        /// Same as above for the conventional channel and its display name.
        /// </summary>
        public void SetProScanConvChannErrorMessage()
        {
            this.NotifyOfPropertyChange( () => this.SelectedConvPriorityChannel );
            this.NotifyOfPropertyChange( () => this.SelectedConvPriorityChannelName );
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsConvHelpEnable
        {
            // True when the model's error on the conventional system or channel equals the
            // matching error text with the translated help text appended. Otherwise it returns the
            // stored flag, so a different error text leaves the help hidden unless the flag was
            // set.
            get
            {
                // For RPM2 - 3072
                if( ( this.CurrentEDACSIPSystemModel.HasPropertyError( "SelectedConvPrioritySystem" ) != null
                    && this.CurrentEDACSIPSystemModel.HasPropertyError( "SelectedConvPrioritySystem" ).Equals( Translate.Translate( "ConvPrioritySystemErrMess" ).ToString() + Translate.Translate( "EdacsConvPriorityScanHelpText" ).ToString() ) )
                || ( this.CurrentEDACSIPSystemModel.HasPropertyError( "SelectedConvPriorityChannel" ) != null
                    && this.CurrentEDACSIPSystemModel.HasPropertyError( "SelectedConvPriorityChannel" ).Equals( Translate.Translate( "ConvPriorityChannelErrMess" ).ToString() + Translate.Translate( "EdacsConvPriorityScanHelpText" ).ToString() ) ) )
                {
                    return true;
                }
                return _isConvHelpEnable;
            }
            set
            {
                _isConvHelpEnable = value;
                NotifyOfPropertyChange( () => IsConvHelpEnable );
            }
        }


        [YamlSerialize( YamlSerializeMethod.Never )]
        public string TrunkSetName
        {
            // The name comes from the model's trunk set, or an empty string when none is set.
            get
            {
                if( TrunkSetData != null )
                {
                    return ( (TrunkSetModel)TrunkSetData ).Name;
                }

                return "";
            }
            set
            {
                // Only during import is the name turned into a selection. The first set with an
                // equal name wins, an empty name clears TrunkSetData, and an unknown name leaves
                // it unchanged.
                if( ImportViewModel.ImportInitiated == true )
                {
                    if( !string.IsNullOrEmpty( value ) )
                    {
                        TrunkSetModel globalSetModel = null;
                        foreach( TrunkSetModel model in this.CurrentPersonalityModel.GetSets<TrunkSetModel>() )
                        {
                            if( model.Name == value )
                            {
                                globalSetModel = model;
                                break;
                            }
                        }
                        if( globalSetModel != null )
                        {
                            TrunkSetData = globalSetModel;
                        }
                    }
                    else
                    {
                        TrunkSetData = null;
                    }
                }
                // Outside import, only this field is stored and the change raised; the trunk set
                // selection stays as it was.
                _trnkFreqSet = value;
                RaisePropertyChanged( "TrunkSetName" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool TrunkSetScope
        {
            get
            {
                // False when the model or its trunk set is missing.
                if( CurrentEDACSIPSystemModel != null && CurrentEDACSIPSystemModel.TrunkSet != null )
                {
                    return CurrentEDACSIPSystemModel.TrunkSet.Scope;
                }

                return false;
            }
        }

        public object TrunkSet
        {
            get
            {
                // Holds whatever the setter stored; after AddGlobalSet that is its result rather
                // than the object the user picked.
                object trunkSetViewModel = _trunkSet;
                if( trunkSetViewModel != null )
                {
                    return trunkSetViewModel;
                }
                return null;
            }
            set
            {
                // Any set that is not a TrunkSetViewModel, such as a global set picked in the
                // combo box, goes through AddGlobalSet first, and its result replaces the value.
                // The model write accepts either a TrunkSetViewModel or the TrunkSetModel that
                // AddGlobalSet returns.
                if( value != null && value.GetType() != typeof( TrunkSetViewModel ) )
                {
                    //To call the methods of BaseSetsViewModel I will pass the Current Personality Model
                    //so that After calling the methods from here it would not create problem in the 
                    //subsequent calls
                    value = BaseSetsViewModel.AddGlobalSet( CurrentPersonalityModel, (BaseSetViewModel)value );
                }
                // The stored value is the converted one, so later reads of TrunkSet return the
                // AddGlobalSet result.
                _trunkSet = value;

                // A null value clears only the local reference; the model keeps its previous trunk
                // set.
                if( value != null )
                {
                    TrunkSetViewModel trunkSetViewModel = value as TrunkSetViewModel;
                    CurrentEDACSIPSystemModel.TrunkSet = trunkSetViewModel != null ? trunkSetViewModel.CurrentTrunkSetModel : value as TrunkSetModel;
                }
                // The current failsoft channel is written back to the model after each trunk set
                // change.
                object failSoftChnList = _selectedFailsoftChnList;
                if( failSoftChnList != null )
                {
                    CurrentEDACSIPSystemModel.SelectedFailsoftChnListChannel = (failSoftChnList as TrunkChannelViewModel).CurrentTrunkChannelModel;
                }
                this.NotifyOfPropertyChange( () => this.TrunkSetName );
                this.NotifyOfPropertyChange( () => TrunkSetScope );
                // With the flag raised (inside a Handle method) NotifyOfPropertyChange is used;
                // otherwise RaisePropertyChanged.
                if( _validationFlag )
                {
                    this.NotifyOfPropertyChange( () => TrunkSet );
                }
                else
                {
                    RaisePropertyChanged( "TrunkSet" );
                }
                // Announcing FailsoftChnList makes its getter rebuild the channel list from the
                // new set.
                this.NotifyOfPropertyChange( () => this.FailsoftChnList );
                // Every trunk set change also runs the scan priority fan-out to the other EDACS IP
                // systems.
                ValidateEdacsPriorityScanSys( false );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsTrunkSetEditable
        {
            get
            {
                //It has been asked to make it always editable.
                return true;
            }
            set
            {
                _isTrunkSetEditable = value;
                NotifyOfPropertyChange( () => IsTrunkSetEditable );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string GroupSetName
        {
            // The name comes from the model's group set, or an empty string when none is set.
            get
            {
                if( GroupSetData != null )
                {
                    return ( (EdacsIpGroupSetModel)GroupSetData ).Name;
                }

                return string.Empty;
            }
            set
            {
                // Only during import is the name looked up; the first equal name wins, and an
                // unknown name changes nothing.
                if( ImportViewModel.ImportInitiated == true )
                {
                    if( !string.IsNullOrEmpty( value ) && value != null )
                    {
                        EdacsIpGroupSetModel globalSetModel = null;
                        foreach( EdacsIpGroupSetModel model in this.CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>() )
                        {
                            if( model.Name == value )
                            {
                                globalSetModel = model;
                                break;
                            }
                        }
                        if( globalSetModel != null )
                        {
                            GroupSetData = globalSetModel;
                        }
                    }
                    else
                    {
                        // An empty name during import sets GroupSet to null. That setter writes
                        // the model only for non-null values, so the model's group set stays in
                        // place.
                        GroupSet = null;
                    }
                }
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool GroupSetScope
        {
            get
            {

                // False when no group set is selected.
                if( GroupSetData != null )
                {
                    return ( (EdacsIpGroupSetModel)GroupSetData ).Scope;
                }

                return false;
            }
        }

        public EdacsIpGroupSet GroupSet
        {
            get
            {
                // GroupSet and GroupSetObj read the same field.
                EdacsIpGroupSet groupSetViewModel = _edacsIPGrpSet;
                if( groupSetViewModel != null )
                {
                    return groupSetViewModel;
                }


                return null;
            }
            set
            {
                //Following code takes care of the situation in cases where global sets
                //are selected for other sets. I.e.
                //if the selected set is a global set, its a modified set which is created
                //while creating the global set. that is why we need to set the GroupSet after
                //storing its reference in a created local set
                
                if( value != null )
                {
                    // A null value leaves the model's group set untouched; only the local
                    // reference is cleared below.
                    CurrentEDACSIPSystemModel.GroupSet = value.CurrentIPEdacsGroupSetModel;
                }
                _edacsIPGrpSet = value;
                this.NotifyOfPropertyChange( () => this.GroupSetName );
                this.NotifyOfPropertyChange( () => GroupSetScope );
                // The bindings are told about GroupSetObj, the object-typed twin, rather than
                // GroupSet.
                if( _validationFlag )
                {
                    this.NotifyOfPropertyChange( () => GroupSetObj );
                }
                else
                {
                    RaisePropertyChanged( "GroupSetObj" );
                }
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public object GroupSetObj
        {
            get
            {
                EdacsIpGroupSet groupSetViewModel = _edacsIPGrpSet;
                if( groupSetViewModel != null )
                {
                    return groupSetViewModel;
                }
                return null;
            }
            set
            {
                // Writes only the model: the local group set field is not updated and no change is
                // raised. Any other type goes through AddGlobalSet, and a null value clears the
                // model's group set.
                EdacsIpGroupSetModel groupSetViewModel = null;
                if( value != null )
                {
                    if( value.GetType() != typeof( EdacsIpGroupSet ) )
                    {
                        //To call the methods of BaseSetsViewModel I will pass the Current Personality Model
                        //so that After calling the methods from here it would not create problem in the 
                        //subsequent calls
                        groupSetViewModel = (EdacsIpGroupSetModel)BaseSetsViewModel.AddGlobalSet( CurrentPersonalityModel, (BaseSetViewModel)value );
                    }
                    else
                    {
                        groupSetViewModel = ( (EdacsIpGroupSet)value ).CurrentIPEdacsGroupSetModel;
                    }
                }
                CurrentEDACSIPSystemModel.GroupSet = groupSetViewModel;
            }
        }

        public object PCallSet
        {
            get
            {
                object phoneCallSetViewModel = _pCallSet;
                if( phoneCallSetViewModel != null )
                {
                    return phoneCallSetViewModel;
                }

                return null;
            }
            set
            {
                // The value must be a PhoneCallSet or null; any other type makes the as-cast null
                // and the model write throws.
                _pCallSet = value;
                if( value != null )
                {
                    CurrentEDACSIPSystemModel.PCallSet = (value as PhoneCallSet).CurrentPCallSetModel;
                }
                this.NotifyOfPropertyChange( () => this.PhoneCallSetName );
                this.NotifyOfPropertyChange( () => PhoneCallSetScope );
                // Unlike the other selections, this setter raises PCallSet with
                // RaisePropertyChanged even while _validationFlag is set.
                RaisePropertyChanged( "PCallSet" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string PhoneCallSetName
        {
            get
            {
                if( PCallSetData != null )
                {
                    return ( (PhoneCallSetModel)PCallSetData ).Name;
                }
                return "";
            }
            set
            {
                // Only during import is a name looked up, with the first equal name winning.
                // Outside import the setter does nothing.
                if( ImportViewModel.ImportInitiated == true )
                {
                    PhoneCallSetModel globalSetModel = null;
                    foreach( PhoneCallSetModel model in this.CurrentPersonalityModel.GetSets<PhoneCallSetModel>() )
                    {
                        if( model.Name == value )
                        {
                            globalSetModel = model;
                            break;
                        }
                    }
                    if( globalSetModel != null )
                    {
                        PCallSetData = globalSetModel;
                    }

                }
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string SaveSelectedSystemValue
        {
            get
            {
                return _saveSelectedSystemValue;
            }
            set
            {
                _saveSelectedSystemValue = value;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool ConvPriorityCheck
        {
            get
            {
                return _convPriorityCheck;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool PhoneCallSetScope
        {
            get
            {

                // False when the model has no phone call set.
                if( CurrentEDACSIPSystemModel.PCallSet != null )
                {
                    return CurrentEDACSIPSystemModel.PCallSet.Scope;
                }

                return false;
            }
        }


        public object ICallSet
        {
            get
            {
                object callSetViewModel = _iCallSet;
                if( callSetViewModel != null )
                {
                    return callSetViewModel;
                }

                return null;
            }
            set
            {
                // The value must be an IndividualCallSet or null; any other type makes the model
                // write throw.
                _iCallSet = value;
                if( value != null )
                {
                    CurrentEDACSIPSystemModel.ICallSet = (value as IndividualCallSet).CurrentICallSetModel;
                }
                // The flag picks the notification call, as in the other selection setters.
                if( _validationFlag )
                {
                    this.NotifyOfPropertyChange( () => ICallSet );
                }
                else
                {
                    RaisePropertyChanged( "ICallSet" );
                }
                this.NotifyOfPropertyChange( () => IndividualCallSetName );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string IndividualCallSetName
        {
            get
            {
                if( ICallSetData != null )
                {
                    return ( (IndividualCallSetModel)ICallSetData ).Name;
                }
                return "";
            }
            set
            {
                // Works like the phone call set name: lookup during import only, first match wins,
                // otherwise no effect.
                if( ImportViewModel.ImportInitiated == true )
                {
                    IndividualCallSetModel globalSetModel = null;
                    foreach( IndividualCallSetModel model in this.CurrentPersonalityModel.GetSets<IndividualCallSetModel>() )
                    {
                        if( model.Name == value )
                        {
                            globalSetModel = model;
                            break;
                        }
                    }
                    if( globalSetModel != null )
                    {
                        ICallSetData = globalSetModel;
                    }
                }
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IndividualCallSetScope
        {
            get
            {

                // False when no individual call set is selected.
                if( ICallSetData != null )
                {
                    return ( (IndividualCallSetModel)ICallSetData ).Scope;
                }

                return false;
            }
        }


        //Thisset of properities are used for panelVM only

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<object> ConvPrioritySystem
        {
            get
            {
                // Rebuilt on every read from the main view's system list, keeping only
                // CONVENTIONAL systems. It needs _currentPersViewModel and its sytemsMainView to
                // be set, and every entry must be a BaseSystem.
                ObservableCollection<object> sysCollection = PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList;
                // The same instance is cleared and refilled, so a bound list sees one Clear
                // followed by one Add per system.
                _ConvPrioritySystem.Clear();
                foreach( object sys in sysCollection )
                {
                    BaseSystem ssys = (BaseSystem)sys;
                    if( ssys.Type == SystemType.CONVENTIONAL )
                    {
                        _ConvPrioritySystem.Add( ssys );
                    }
                }
                return _ConvPrioritySystem;
            }
            set
            {
                _ConvPrioritySystem = value;
                RaisePropertyChanged( "ConvPrioritySystem" );
            }
        }

        public object SelectedConvPrioritySystem
        {
            get
            {

                return _SelectedConvPrioritySystem;
            }
            set
            {
                // The value must be a ConvSystem; the name casts throw otherwise.
                if( value != null )
                {
                    // The first non-null pick fills the remembered name.
                    if( _saveSelectedSystemValue == null )
                    {
                        _saveSelectedSystemValue = ( (ConvSystem)value ).Name;
                    }
                    // Picking a system with a different name resets _convPriorityCheck when it is
                    // true and remembers the new name.
                    if( _saveSelectedSystemValue != ( (ConvSystem)value ).Name && _convPriorityCheck == true )
                    {
                        _convPriorityCheck = false;
                        _saveSelectedSystemValue = ( (ConvSystem)value ).Name;
                    }
                }
                else
                {
                    // Clearing the system also clears the channel through its setter, which runs
                    // before the system field changes.
                    SelectedConvPriorityChannel = null;
                }
                _SelectedConvPrioritySystem = value;
                // The model is written only for non-null values. Outside import, the name path
                // below also runs and sets the model's system again.
                if( value != null )
                {
                    CurrentEDACSIPSystemModel.SelectedConvPrioritySystem = (value as ConvSystem).CurrentConvSystemModel;
                }
                // Outside import, the name goes through SelectedConvPrioritySystemName, which
                // looks the model up by name and writes SelectedConvPrioritySystemData. If two
                // conventional systems share a name, the first one found ends up in the model. A
                // null system gives "" here, which clears the model's system.
                if( ImportViewModel.ImportInitiated != true )
                {
                    if( SelectedConvPrioritySystem != null )
                    {
                        BaseSystem selectedSystem = (BaseSystem)SelectedConvPrioritySystem;
                        SelectedConvPrioritySystemName = selectedSystem.Name;
                    }
                    else
                    {
                        SelectedConvPrioritySystemName = "";
                    }
                }
                if( _validationFlag )
                {
                    this.NotifyOfPropertyChange( () => SelectedConvPrioritySystem );
                }
                else
                {
                    RaisePropertyChanged( "SelectedConvPrioritySystem" );
                }
                this.NotifyOfPropertyChange( () => this.SelectedConvPrioritySystemName );
                this.NotifyOfPropertyChange( () => ConvPriorityChannel );
                // A change of conventional priority system also runs the scan priority fan-out.
                ValidateEdacsPriorityScanSys( false );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string SelectedConvPrioritySystemName
        {
            get
            {
                // Returns the model's name when the model has a system; otherwise the last text
                // written, which may be a name that matched nothing.
                if( SelectedConvPrioritySystemData != null )
                {
                    return ( SelectedConvPrioritySystemData ).Name;
                }
                return _selectedConvPrioritySystemName;
            }
            set
            {
                _selectedConvPrioritySystemName = value;
                // During import an unknown name leaves the selection untouched. Outside import an
                // empty name clears it, and an unknown non-empty name leaves it untouched.
                if( ImportViewModel.ImportInitiated == true )
                {
                    ConvSystemModel globalSetModel = null;
                    foreach( ConvSystemModel model in this.CurrentPersonalityModel.GetSystems<ConvSystemModel>() )
                    {
                        if( model.Name == value )
                        {
                            globalSetModel = model;
                            break;
                        }
                    }
                    if( globalSetModel != null )
                    {
                        SelectedConvPrioritySystemData = globalSetModel;
                    }
                }
                else
                {
                    if( !string.IsNullOrEmpty( value ) )
                    {
                        ConvSystemModel globalSetModel = null;
                        foreach( ConvSystemModel model in this.CurrentPersonalityModel.GetSystems<ConvSystemModel>() )
                        {
                            if( model.Name == value )
                            {
                                globalSetModel = model;
                                break;
                            }
                        }
                        if( globalSetModel != null )
                        {
                            SelectedConvPrioritySystemData = globalSetModel;
                        }
                    }
                    else
                    {
                        SelectedConvPrioritySystemData = null;
                    }
                }
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<object> ConvPriorityChannel
        {
            get
            {
                // Rebuilt on every read from the channels of the selected system's ConvSet. The
                // list is empty when no system or no set is selected. The cast requires a
                // ConvSystem.
                _ConvPriorityChannel.Clear();
                if( SelectedConvPrioritySystem != null )
                {
                    ConvSystem convSystemSelected = (ConvSystem)SelectedConvPrioritySystem;
                    ConvSetViewModel set = convSystemSelected.ConvSet;
                    if( set != null )
                    {
                        foreach( ConvChannelViewModel channel in set.ConvChannels )
                        {
                            _ConvPriorityChannel.Add( channel );
                        }
                    }
                }
                return _ConvPriorityChannel;
            }
            set
            {
                _ConvPriorityChannel = value;
                RaisePropertyChanged( "ConvPriorityChannel" );
            }
        }

        public object SelectedConvPriorityChannel
        {
            get
            {
                // The stored channel is re-resolved by Order against a freshly built channel list,
                // so a rebuilt channel object replaces the stale one. Example: stored Order "3"
                // and a new system with Orders "1" and "2" leaves no match, and the field becomes
                // null.
                bool found = false;
                if( ConvPriorityChannel != null && _SelectedConvPriorityChannel != null )
                {
                    foreach( ConvChannelViewModel convChannel in ConvPriorityChannel )
                    {
                        if( convChannel.Order == ( (ConvChannelViewModel)_SelectedConvPriorityChannel ).Order )
                        {
                            _SelectedConvPriorityChannel = convChannel;
                            found = true;
                            break;
                        }
                    }
                    // Only the field is cleared; the model's channel is not touched here.
                    if( !found )
                    {
                        _SelectedConvPriorityChannel = null;
                    }
                }
                return _SelectedConvPriorityChannel;
            }
            set
            {
                // The model is written only for non-null values, so setting null leaves the
                // model's channel in place.
                _SelectedConvPriorityChannel = value;
                if( value != null )
                {
                    CurrentEDACSIPSystemModel.SelectedConvPriorityChannel = (value as ConvChannelViewModel).CurrentConvChannelModel;
                }
                this.NotifyOfPropertyChange( () => SelectedConvPriorityChannel );
                if( _validationFlag )
                {
                    this.NotifyOfPropertyChange( () => SelectedConvPriorityChannel );
                }
                else
                {
                    RaisePropertyChanged( "SelectedConvPriorityChannel" );
                }
                this.NotifyOfPropertyChange( () => this.SelectedConvPriorityChannelName );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string SelectedConvPriorityChannelName
        {
            get
            {
                // Shows the Order, two spaces and the Name, for example Order 3 and Name "Main"
                // give "3  Main". Without a model channel it returns the last text written.
                if( SelectedConvPriorityChannelData != null )
                {
                    return ( SelectedConvPriorityChannelData ).Order + "  " + ( SelectedConvPriorityChannelData ).Name;
                }
                return _selectedConvPriorityChannelName;
            }
            set
            {
                _selectedConvPriorityChannelName = value;
                // The import branch needs both the view-model and the model system. It compares
                // ChannelName and does not stop at the first match, so the last equal channel
                // wins.
                if( ImportViewModel.ImportInitiated == true )
                {
                    if( SelectedConvPrioritySystem != null && SelectedConvPrioritySystemData != null )
                    {
                        List<ConvChannelModel> listChannels = this.CurrentPersonalityModel.GetChannelsOrGroups<ConvChannelModel>( SelectedConvPrioritySystemData.ConvSet );
                        if( listChannels != null )
                        {
                            // During import, the text up to and including the first space, plus
                            // one following space, is dropped before comparing with channel names.
                            // A value with no space is compared whole. A null value makes IndexOf
                            // throw.
                            String newvalue = value.Substring( value.IndexOf( " " ) + 1 );
                            if( newvalue.StartsWith( " " ) )
                            {
                                newvalue = newvalue.Substring( 1 );
                            }
                            foreach( ConvChannelModel model in listChannels )
                            {
                                if( model.ChannelName == newvalue )
                                {
                                    SelectedConvPriorityChannelData = model;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside import the text is compared with Name, the first equal channel wins,
                    // and an empty text or a missing system clears the channel.
                    if( !string.IsNullOrEmpty( value ) )
                    {
                        if( SelectedConvPrioritySystemData != null )
                        {
                            ConvChannelModel globalSetModel = null;
                            foreach( ConvChannelModel model in this.CurrentPersonalityModel.GetChannelsOrGroups<ConvChannelModel>( SelectedConvPrioritySystemData.ConvSet ) )
                            {
                                if( model.Name == value )
                                {
                                    globalSetModel = model;
                                    break;
                                }
                            }
                            if( globalSetModel != null )
                            {
                                SelectedConvPriorityChannelData = globalSetModel;
                            }
                        }
                        else
                        {
                            SelectedConvPriorityChannelData = null;
                        }
                    }
                    else
                    {
                        SelectedConvPriorityChannelData = null;
                    }
                }
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<string> ConvPriorityTX
        {
            get
            {
                return _convPriorityTX;
            }
            set
            {
                _convPriorityTX = value;
                RaisePropertyChanged( "ConvPriorityTX" );
            }
        }

        [DefaultValue( "Current System" )]
        public string SelectedConvPriorityTX
        {
            get
            {
                // Stored in the model, with "Current System" as the declared default.
                return CurrentEDACSIPSystemModel.SelectedConvPriorityTXName;
            }
            set
            {
                CurrentEDACSIPSystemModel.SelectedConvPriorityTXName = value;
                RaisePropertyChanged( "SelectedConvPriorityTX" );
            }
        }


        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<object> FailsoftChnList
        {
            get
            {
                // Rebuilt on every read from the selected trunk set's channels; the cast requires
                // TrunkSet to hold a TrunkSetViewModel.
                _failsoftChnList.Clear();
                if( TrunkSet != null )
                {
                    foreach( TrunkChannelViewModel channel in ( (TrunkSetViewModel)TrunkSet ).TrunkChannels )
                    {
                        _failsoftChnList.Add( channel );
                    }

                }
                return _failsoftChnList;
            }
            set
            {
                _failsoftChnList = value;
                RaisePropertyChanged( "FailsoftChnList" );
            }
        }

        public object SelectedFailsoftChnListChannel
        {
            get
            {
                // The stored channel is re-resolved by Order against the current trunk set, so a
                // rebuilt channel object replaces the stale one. No trunk set, or no channel with
                // that Order, clears the field.
                bool found = false;
                if( TrunkSet != null && _selectedFailsoftChnList != null )
                {
                    foreach( TrunkChannelViewModel model in ( (TrunkSetViewModel)TrunkSet ).TrunkChannels )
                    {
                        if( model.Order == ( (TrunkChannelViewModel)_selectedFailsoftChnList ).Order )
                        {
                            _selectedFailsoftChnList = model;
                            found = true;
                            break;
                        }
                    }
                    if( !found )
                    {
                        _selectedFailsoftChnList = null;
                    }
                }
                else
                    _selectedFailsoftChnList = null;
                return _selectedFailsoftChnList;

            }
            set
            {
                // The handler is detached from the old channel before the new one is stored.
                // Removing a new delegate works because delegates with the same target and method
                // are equal.
                if( _selectedFailsoftChnList != null )
                {
                    ( (TrunkChannelViewModel)_selectedFailsoftChnList ).ErrorEventTrunkSet -= new EventHandler( TrnkChan_ErrorEventTrunkSet );
                }
                _selectedFailsoftChnList = value;
                if( value != null )
                {
                    CurrentEDACSIPSystemModel.SelectedFailsoftChnListChannel = (value as TrunkChannelViewModel).CurrentTrunkChannelModel;
                }
                // Only the current selection has ErrorEventTrunkSet wired, so only its errors
                // reach TrnkChan_ErrorEventTrunkSet.
                if( _selectedFailsoftChnList != null )
                {
                    ( (TrunkChannelViewModel)_selectedFailsoftChnList ).ErrorEventTrunkSet += new EventHandler( TrnkChan_ErrorEventTrunkSet );
                }
                RaisePropertyChanged( "SelectedFailsoftChnListChannel" );
                this.NotifyOfPropertyChange( () => SelectedFailsoftChnListChannelName );
                // A change of failsoft channel also runs the scan priority fan-out.
                ValidateEdacsPriorityScanSys( false );
            }
        }


        [YamlSerialize( YamlSerializeMethod.Never )]
        public string SelectedFailsoftChnListChannelName
        {
            get
            {
                // Shows the channel's Order, not its Name; empty when there is no channel.
                if( SelectedFailsoftChnListChannelData != null )
                {
                    return SelectedFailsoftChnListChannelData.Order;
                }
                return string.Empty;
            }
            set
            {
                // During import the text is compared with Order and the last equal channel wins.
                // Outside import it is compared with Name and the first equal channel wins. An
                // empty text or no trunk set clears the channel.
                if( ImportViewModel.ImportInitiated == true )
                {
                    if( TrunkSetData != null )
                    {
                        List<TrunkChannelModel> listChannels = this.CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>( CurrentEDACSIPSystemModel.TrunkSet );
                        if( listChannels != null )
                        {
                            foreach( TrunkChannelModel model in listChannels )
                            {
                                if( model.Order == value )
                                {
                                    SelectedFailsoftChnListChannelData = model;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if( !string.IsNullOrEmpty( value ) )
                    {
                        if( CurrentEDACSIPSystemModel.TrunkSet != null )
                        {
                            TrunkChannelModel globalSetModel = null;
                            foreach( TrunkChannelModel model in this.CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>( CurrentEDACSIPSystemModel.TrunkSet ) )
                            {
                                if( model.Name == value )
                                {
                                    globalSetModel = model;
                                    break;
                                }
                            }
                            if( globalSetModel != null )
                            {
                                SelectedFailsoftChnListChannelData = globalSetModel;
                            }
                        }
                        else
                        {
                            SelectedFailsoftChnListChannelData = null;
                        }
                    }
                    else
                    {
                        SelectedFailsoftChnListChannelData = null;
                    }
                }
            }
        }

        /// <summary>
        /// Site, LID and the other numeric text fields below turn an empty string into their
        /// default, "0" here. A null value is not replaced because it is not equal to "".
        /// </summary>
        [DefaultValue( "0" )]
        public string Site
        {
            get
            {
                return CurrentEDACSIPSystemModel.Site;
            }
            set
            {
                if( value == "" )
                {
                    value = "0";
                }
                CurrentEDACSIPSystemModel.Site = value;
                this.NotifyOfPropertyChange( () => Site );
            }
        }

        [DefaultValue( "0" )]
        public string LID
        {
            get
            {
                return CurrentEDACSIPSystemModel.LID;
            }
            set
            {
                if( value == "" )
                {
                    value = "0";
                }
                CurrentEDACSIPSystemModel.LID = value;
                RaisePropertyChanged( "LID" );
            }
        }


        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<string> Power
        {
            get
            {
                return _power;
            }
            set
            {
                _power = value;
                this.NotifyOfPropertyChange( () => Power );
            }
        }

        /// <summary>
        /// Written to the model as given, without checking it against the Power list.
        /// </summary>
        [DefaultValue( "High" )]
        public string SelectedPower
        {
            get
            {
                return CurrentEDACSIPSystemModel.SelectedPower;
            }
            set
            {
                if( CurrentEDACSIPSystemModel.SelectedPower != null )
                {
                    CurrentEDACSIPSystemModel.SelectedPower = value;
                }
                else
                {
                    CurrentEDACSIPSystemModel.SelectedPower = value;
                }
                RaisePropertyChanged( "SelectedPower" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<string> ProScan
        {
            get
            {
                return _proScan;
            }
            set
            {
                _proScan = value;
                this.NotifyOfPropertyChange( () => ProScan );
            }
        }

        [DefaultValue( "Fixed" )]
        public string SelectedProScan
        {
            get
            {
                return CurrentEDACSIPSystemModel.SelectedProScan;
            }
            set
            {
                if( CurrentEDACSIPSystemModel.SelectedProScan != null )
                {
                    CurrentEDACSIPSystemModel.SelectedProScan = value;
                }
                else
                {
                    CurrentEDACSIPSystemModel.SelectedProScan = value;
                }
                RaisePropertyChanged( "SelectedProScan" );
            }
        }

        [DefaultValue( "1" )]
        public string EDGDataLID
        {
            get
            {
                return CurrentEDACSIPSystemModel.EDGDataLID;
            }
            set
            {
                // An empty EDG data LID becomes "1".
                if( value == "" )
                {
                    value = "1";
                }
                if( CurrentEDACSIPSystemModel.EDGDataLID != null )
                {
                    CurrentEDACSIPSystemModel.EDGDataLID = value;
                }
                else
                {
                    CurrentEDACSIPSystemModel.EDGDataLID = value;
                }
                RaisePropertyChanged( "EDGDataLID" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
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

        [DefaultValue( "" )]
        public string ProVoiceEncType
        {
            get
            {
                return CurrentEDACSIPSystemModel.ProVoiceEncType;
            }
            set
            {
                // When the model already has a type, it compares the trimmed, upper-cased texts,
                // so "des" and "DES " count as the same value. Only a real change re-runs
                // EnablingPrivateVoiceOptions. A null value throws on ToString in this branch.
                if( CurrentEDACSIPSystemModel.ProVoiceEncType != null )
                {
                    if( CurrentEDACSIPSystemModel.ProVoiceEncType.ToString().Trim().ToUpper() != value.ToString().Trim().ToUpper() )
                    {
                        CurrentEDACSIPSystemModel.ProVoiceEncType = value;
                        this.EnablingPrivateVoiceOptions();
                    }
                    else
                    {
                        CurrentEDACSIPSystemModel.ProVoiceEncType = value;
                    }
                }
                else
                {
                    CurrentEDACSIPSystemModel.ProVoiceEncType = value;
                }
                // The unencrypted type offers only Analog and Unencrypted. A mode that is empty or
                // encrypted is reset to Analog, so no encrypted mode remains on an unencrypted
                // system.
                if( CurrentEDACSIPSystemModel.ProVoiceEncType == _unencryptedString )
                {
                    _iCALLVoiceModeList.Remove( _analogString );
                    _iCALLVoiceModeList.Remove( _unencryptedString );
                    _iCALLVoiceModeList.Remove( _encryptedString );
                    _iCALLVoiceModeList = new List<string>();
                    _iCALLVoiceModeList.Add( _analogString );
                    _iCALLVoiceModeList.Add( _unencryptedString );
                    if( string.IsNullOrEmpty( CurrentEDACSIPSystemModel.ICALLVoiceMode ) || ( CurrentEDACSIPSystemModel.ICALLVoiceMode == _encryptedString ) )
                    {
                        _callVoiceMode = _iCALLVoiceModeList[0];
                        ICALLVoiceMode = "Analog";
                    }
                }
                else if( CurrentEDACSIPSystemModel.ProVoiceEncType == _desString )
                {
                    _iCALLVoiceModeList.Remove( _analogString );
                    _iCALLVoiceModeList.Remove( _unencryptedString );
                    _iCALLVoiceModeList.Remove( _encryptedString );
                    _iCALLVoiceModeList = new List<string>();
                    _iCALLVoiceModeList.Add( _analogString );
                    _iCALLVoiceModeList.Add( _unencryptedString );
                    _iCALLVoiceModeList.Add( _encryptedString );
                    // Switching back to DES restores the encrypted mode if it was the last one
                    // remembered under DES or AES. Example: mode Encrypted under DES, switch to
                    // unencrypted (mode becomes Analog), back to DES, and the mode is Encrypted
                    // again.
                    if( _tempencrypted == _encryptedString )
                    {
                        ICALLVoiceMode = _tempencrypted;
                    }
                }
                CurrentEDACSIPSystemModel.ICALLVoiceMode = CurrentEDACSIPSystemModel.ICALLVoiceMode; //=Force it to update
                CurrentEDACSIPSystemModel.ICALLPhoneKeyID = CurrentEDACSIPSystemModel.ICALLPhoneKeyID;

                // The key bank and key id lists are announced as well because their enable state
                // follows the encryption type.
                RaisePropertyChanged( "ProVoiceEncType" );
                RaisePropertyChanged( "ICALLVoiceMode" );
                RaisePropertyChanged( "ICALLVoiceModeList" );
                RaisePropertyChanged( "KeyBank" );
                RaisePropertyChanged( "KeyBankList" );
                RaisePropertyChanged( "ICALLPhoneKeyID" );
                RaisePropertyChanged( "ICALLPhoneKeyIDList" );
                this.NotifyOfPropertyChange( () => KeystoreList );
                this.NotifyOfPropertyChange( () => SelectedKeystore );
                this.NotifyOfPropertyChange( () => IsKeystoreEnabled );
                this.NotifyOfPropertyChange( "KeystoreTooltip" );
            }
        }


        [YamlSerialize( YamlSerializeMethod.Never )]
        public List<string> VocoderTypesList
        {
            get
            {
                return _vocoderTypesList;
            }
            set
            {
                _vocoderTypesList = value;
                this.NotifyOfPropertyChange( () => this.VocoderTypesList );
            }
        }

        [DefaultValue( "None" )]
        public string VocoderType
        {
            get
            {
                return CurrentEDACSIPSystemModel.VocoderType;
            }
            set
            {
                // Writes the model only through the option setters: "None" and "ProVoice" select
                // the matching option; any other text changes nothing but is still announced.
                if( value == "None" )
                {
                    PrivateVoiceOptionNone = true;
                }
                if( value == "ProVoice" )
                {
                    PrivateVoiceOptionProVoice = true;
                }
                this.NotifyOfPropertyChange( () => VocoderType );
            }
        }

        public List<string> ICALLVoiceModeList
        {
            get
            {
                return _iCALLVoiceModeList;
            }
            set
            {
                _iCALLVoiceModeList = value;
                this.NotifyOfPropertyChange( () => this.ICALLVoiceModeList );
            }
        }

        [DefaultValue( "" )]
        public String ICALLVoiceMode
        {
            get
            {
                return CurrentEDACSIPSystemModel.ICALLVoiceMode;
            }
            set
            {
                // An unknown mode on an unencrypted ProVoice system is coerced. Example:
                // "Encrypted" while the list holds only Analog and Unencrypted becomes "Analog".
                if( !_iCALLVoiceModeList.Contains( value ) && CurrentEDACSIPSystemModel.ProVoiceEncType == _unencryptedString && CurrentEDACSIPSystemModel.VocoderType == "ProVoice" )
                    value = "Analog";
                // Remembers the mode for ProVoiceEncType to restore: any mode under DES, but only
                // the encrypted mode under AES.
                if( CurrentEDACSIPSystemModel.ProVoiceEncType == _desString || ( CurrentEDACSIPSystemModel.ProVoiceEncType == _aesString && value == _encryptedString ) )
                {
                    _tempencrypted = value;
                }
                if( CurrentEDACSIPSystemModel.ICALLVoiceMode != null )
                {
                    // Case- and space-insensitive compare, as in ProVoiceEncType; only a real
                    // change re-runs EnablingPrivateVoiceOptions, and a null value throws here.
                    if( CurrentEDACSIPSystemModel.ICALLVoiceMode.ToString().Trim().ToUpper() != value.ToString().Trim().ToUpper() )
                    {
                        CurrentEDACSIPSystemModel.ICALLVoiceMode = value;
                        this.EnablingPrivateVoiceOptions();
                    }
                    else
                    {
                        CurrentEDACSIPSystemModel.ICALLVoiceMode = value;
                    }
                }
                else
                {
                    CurrentEDACSIPSystemModel.ICALLVoiceMode = value;
                }
                CurrentEDACSIPSystemModel.ICALLPhoneKeyID = CurrentEDACSIPSystemModel.ICALLPhoneKeyID; //=Force it to update
                RaisePropertyChanged( "ICALLVoiceMode" );
                RaisePropertyChanged( "ICALLPhoneKeyID" );
                RaisePropertyChanged( "ICALLPhoneKeyIDList" );

            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public List<string> ICALLPhoneKeyIDList
        {
            get
            {
                return _iCALLPhoneKeyIDList;
            }
            set
            {
                _iCALLPhoneKeyIDList = value;
                this.NotifyOfPropertyChange( () => this.ICALLPhoneKeyIDList );
            }
        }

        [DefaultValue( "1" )]
        public String ICALLPhoneKeyID
        {
            get
            {
                return CurrentEDACSIPSystemModel.ICALLPhoneKeyID;
            }
            set
            {
                CurrentEDACSIPSystemModel.ICALLPhoneKeyID = value;
                RaisePropertyChanged( "ICALLPhoneKeyID" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public List<string> KeyBankList
        {
            get
            {
                return _keyBankList;
            }
            set
            {
                _keyBankList = value;
                this.NotifyOfPropertyChange( () => this.KeyBankList );
            }
        }

        [DefaultValue( "1" )]
        public string KeyBank
        {
            get
            {
                return CurrentEDACSIPSystemModel.KeyBank;
            }
            set
            {
                // Same changed-value rule as ICALLVoiceMode: a trimmed, case-insensitive
                // difference re-runs EnablingPrivateVoiceOptions.
                if( CurrentEDACSIPSystemModel.KeyBank != null )
                {
                    if( CurrentEDACSIPSystemModel.KeyBank.ToString().Trim().ToUpper() != value.ToString().Trim().ToUpper() )
                    {
                        CurrentEDACSIPSystemModel.KeyBank = value;
                        this.EnablingPrivateVoiceOptions();
                    }
                    else
                    {
                        CurrentEDACSIPSystemModel.KeyBank = value;
                    }
                }
                else
                {
                    CurrentEDACSIPSystemModel.KeyBank = value;
                }
                RaisePropertyChanged( "KeyBank" );
            }
        }

        [DefaultValue( true )]
        public bool PrivateVoiceOptionNone
        {
            get
            {
                // This getter also resets the four enable flags when the vocoder is None, so
                // reading the option keeps the controls in step with the model.
                if( CurrentEDACSIPSystemModel.VocoderType == "None" )
                {
                    SystemEncryptionEnabled = false;
                    CallPhoneVoiceModeEnabled = false;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;
                }
                return CurrentEDACSIPSystemModel.VocoderType == "None";
            }
            set
            {
                // Only true writes the model; false just stores the field and raises the change,
                // leaving VocoderType as it was.
                _rbNone = value;
                if( value == true )
                {
                    CurrentEDACSIPSystemModel.VocoderType = "None";
                    // Each option sets the other only with false, and the false branches do not
                    // set anything back, so None and ProVoice cannot call each other in a loop.
                    PrivateVoiceOptionProVoice = false;
                    SystemEncryptionEnabled = false;
                    CallPhoneVoiceModeEnabled = false;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;
                    // With no vocoder the key id is not used, so its pending error is removed.
                    RemoveDataError( "ICALLPhoneKeyID" );
                    RaisePropertyChanged( "ProVoiceEncType" );
                    RaisePropertyChanged( "ICALLVoiceMode" );
                    RaisePropertyChanged( "ICALLPhoneKeyID" );
                    RaisePropertyChanged( "KeyBank" );
                }
                RaisePropertyChanged( "PrivateVoiceOptionNone" );
            }
        }

        [DefaultValue( false )]
        public bool PrivateVoiceOptionProVoice
        {
            get
            {
                // Sets the flags for ProVoice, then EnablingPrivateVoiceOptions refines them by
                // encryption type. Each read therefore also raises the six notifications of that
                // method.
                if( CurrentEDACSIPSystemModel.VocoderType == "ProVoice" )
                {
                    SystemEncryptionEnabled = true;
                    CallPhoneVoiceModeEnabled = true;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;
                }
                // Runs for every vocoder type, so with None it sets the flags off again.
                EnablingPrivateVoiceOptions();
                return CurrentEDACSIPSystemModel.VocoderType == "ProVoice";
            }
            set
            {
                // The change test compares the field's old and new values, not the model's, so
                // EnablingPrivateVoiceOptions re-runs only when this option really flips.
                bool previousValue = _rbProVoice;
                _rbProVoice = value;
                if( value == true )
                {
                    CurrentEDACSIPSystemModel.VocoderType = "ProVoice";
                    PrivateVoiceOptionNone = false;
                    SystemEncryptionEnabled = true;
                    CallPhoneVoiceModeEnabled = true;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;
                }
                if( previousValue != _rbProVoice )
                {
                    EnablingPrivateVoiceOptions();
                }
                RaisePropertyChanged( "PrivateVoiceOptionProVoice" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<ChildDataElementModel> KeystoreList
        {
            get
            {
                // The full keystore list is offered only when IsKeystoreEnabled; otherwise only
                // the unencrypted entries. Without a personality it returns a new, empty
                // collection.
                if( this.CurrentPersonalityModel != null )
                {
                    if( IsKeystoreEnabled )
                    {
                        return this.CurrentPersonalityModel.Keystore.KeystoreList;
                    }
                    else
                    {
                        return this.CurrentPersonalityModel.Keystore.UnencryptedKeystoreList;
                    }
                }
                else
                {
                    return new ObservableCollection<ChildDataElementModel>();
                }
            }
        }

        [DefaultValue( "None" )]
        public string SelectedKeystore
        {
            get
            {
                if( this.CurrentPersonalityModel != null )
                {
                    // This getter rebuilds the field error each time: it is cleared, then set to
                    // "Invalid Value" when the model reports an error for KeystoreIndex.
                    RemoveFieldDataError( "SelectedKeystore" );
                    if( CurrentEDACSIPSystemModel.HasPropertyError( "KeystoreIndex" ) != null )
                    {
                        SetFieldDataError( "SelectedKeystore", "Invalid Value" );
                    }

                    return this.CurrentPersonalityModel.Keystore.GetNameFromIndex( CurrentEDACSIPSystemModel.KeystoreIndex );
                }

                return "None";
            }
            set
            {
                if( this.CurrentPersonalityModel != null )
                {
                    // The name is turned into an index by the personality's keystore.
                    int index = this.CurrentPersonalityModel.Keystore.GetIndexFromName( value );
                    if( ImportViewModel.ImportInitiated == true )
                    {
                        // During import, an index above P25OTAROptionsModel.MaximumKeystoreIndex
                        // becomes -1 for a real name and 0 for "None" or an empty name.
                        if( index > P25OTAROptionsModel.MaximumKeystoreIndex )
                        {
                            if( value != "None" && !string.IsNullOrEmpty( value ) )
                            {
                                index = -1; // To force it into error
                            }
                            else
                            {
                                index = 0;
                            }
                        }
                    }
                    CurrentEDACSIPSystemModel.KeystoreIndex = index;
                }
                RaisePropertyChanged( "SelectedKeystore" );
            }
        }

        [DefaultValue( 255 )]
        public int KeystoreIndex
        {
            get
            {
                return CurrentEDACSIPSystemModel.KeystoreIndex;
            }
            set
            {
                CurrentEDACSIPSystemModel.KeystoreIndex = value;
                // The index has no separate display, so SelectedKeystore is announced for the
                // shown name to be re-read.
                RaisePropertyChanged( "SelectedKeystore" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsKeystoreEnabled
        {
            get
            {
                // True only on XL radio types when the encryption type is not the unencrypted one
                // and encryption is enabled.
                return CommonFunctionalities.IsXLType( CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) && ( ProVoiceEncType != _unencryptedString && SystemEncryptionEnabled );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string KeystoreToolTip
        {
            get
            {
                String toolTip = "";
                // On XL types it returns the vocoder text when encryption is off, the keystore
                // text when the type is unencrypted, and an empty string otherwise. Other radio
                // types always get the rule text from bRule.
                if( CommonFunctionalities.IsXLType( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) )
                {
                    if( !SystemEncryptionEnabled )
                    {
                        toolTip = Translate.Translate( "EDACSVocoderKeystoreTooltip" ).ToString();
                    }
                    else if( ProVoiceEncType == _unencryptedString )
                    {
                        toolTip = Translate.Translate( "EDACSKeystoreTooltip" ).ToString();
                    }
                }
                else
                {
                    toolTip = bRule.DaytonaTooltip();
                }
                return toolTip;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsXLRadio
        {
            get
            {
                return CommonFunctionalities.IsXLType( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string EnableVAToolTip
        {
            get
            {
                return Translate.Translate( "EnableVAToolTip" ).ToString();
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool SystemEncryptionEnabled
        {
            get
            {
                return _systemEncryptionEnabled;
            }
            set
            {
                // The keystore list, selection and enable state all depend on this flag, so they
                // are announced with it.
                _systemEncryptionEnabled = value;

                this.NotifyOfPropertyChange( () => SystemEncryptionEnabled );
                this.NotifyOfPropertyChange( () => KeystoreList );
                this.NotifyOfPropertyChange( () => SelectedKeystore );
                this.NotifyOfPropertyChange( () => IsKeystoreEnabled );
                this.NotifyOfPropertyChange( "KeystoreTooltip" );
            }

        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool CallPhoneVoiceModeEnabled
        {
            get
            {
                return _callPhoneVoiceModeEnabled;
            }
            set
            {
                _callPhoneVoiceModeEnabled = value;
                this.NotifyOfPropertyChange( () => CallPhoneVoiceModeEnabled );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool CallPhoneKeyNumberEnabled
        {
            get
            {
                return _callPhoneKeyNumberEnabled;
            }
            set
            {
                _callPhoneKeyNumberEnabled = value;
                this.NotifyOfPropertyChange( () => CallPhoneKeyNumberEnabled );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool KeyBankEnabled
        {
            get
            {
                return _keyBankEnabled;
            }
            set
            {
                _keyBankEnabled = value;
                this.NotifyOfPropertyChange( () => KeyBankEnabled );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsSupportedRadioType
        {
            get
            {
                // Supported radios are the nine listed IDs plus every XL type; any other RadioID
                // is unsupported.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.MINITOR3) 
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.JAGUAR_OR_COUGAR)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LEOPARD) 
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.PUMA)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LIONHEART) 
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.CHEETAH) 
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LYNX)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.SABER)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.MUSTANG) 
                    || CommonFunctionalities.IsXLType( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) ) 
                    ? true : false;
            }
        }

        [DefaultValue( "1" )]
        public string EDACSSite
        {
            get
            {
                return CurrentEDACSIPSystemModel.EDACSSite;
            }
            set
            {
                // An empty EDACS site becomes "1" and an empty EDACS LID below becomes "0".
                if( value == "" )
                {
                    value = "1";
                }
                if( CurrentEDACSIPSystemModel.EDACSSite != null )
                {
                    CurrentEDACSIPSystemModel.EDACSSite = value;
                }
                else
                {
                    CurrentEDACSIPSystemModel.EDACSSite = value;
                }
                RaisePropertyChanged( "EDACSSite" );
            }
        }

        [DefaultValue( "0" )]
        public string EDACSLID
        {
            get
            {
                return CurrentEDACSIPSystemModel.EDACSLID;
            }
            set
            {
                if( value == "" )
                {
                    value = "0";
                }
                if( CurrentEDACSIPSystemModel.EDACSLID != null )
                {
                    CurrentEDACSIPSystemModel.EDACSLID = value;
                }
                else
                {
                    CurrentEDACSIPSystemModel.EDACSLID = value;
                }
                RaisePropertyChanged( "EDACSLID" );
            }
        }

        [DefaultValue( "0" )]
        public string RadioTxtLinkIPAddr0
        {
            get
            {
                // Each read copies the model's octet into the array, so the array never lags
                // behind the model.
                _radioTxtLinkIPAddr[0] = CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr0;
                return _radioTxtLinkIPAddr[0];
            }
            set
            {
                // An empty or null octet is stored as "0".
                if( string.IsNullOrEmpty( value ) )
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[0] = value;
                CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr0 = value;
                this.RaisePropertyChanged( "RadioTxtLinkIPAddrHasErrors" );
                NotifyOfPropertyChange( () => this.RadioTxtLink );
                NotifyOfPropertyChange( () => RadioTxtLinkIPAddr0 );
                // Outside import, the four octets are joined and passed through RadioTxtLink,
                // which parses them back into the model. During import the RadioTxtLink setter is
                // the one calling these setters, and skipping this step stops the two setters from
                // calling each other.
                if( ImportViewModel.ImportInitiated != true )
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue( "0" )]
        public string RadioTxtLinkIPAddr1
        {
            get
            {
                _radioTxtLinkIPAddr[1] = CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr1;
                return _radioTxtLinkIPAddr[1];
            }
            set
            {
                if( string.IsNullOrEmpty( value ) )
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[1] = value;
                CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr1 = value;
                this.RaisePropertyChanged( "RadioTxtLinkIPAddrHasErrors" );
                this.NotifyOfPropertyChange( () => this.RadioTxtLinkIPAddr1 );
                NotifyOfPropertyChange( () => this.RadioTxtLink );
                if( ImportViewModel.ImportInitiated != true )
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue( "0" )]
        public string RadioTxtLinkIPAddr2
        {
            get
            {
                _radioTxtLinkIPAddr[2] = CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr2;
                return _radioTxtLinkIPAddr[2];
            }
            set
            {
                if( string.IsNullOrEmpty( value ) )
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[2] = value;
                CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr2 = value;
                this.RaisePropertyChanged( "RadioTxtLinkIPAddrHasErrors" );
                NotifyOfPropertyChange( () => this.RadioTxtLinkIPAddr2 );
                NotifyOfPropertyChange( () => RadioTxtLink );
                if( ImportViewModel.ImportInitiated != true )
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue( "0" )]
        public string RadioTxtLinkIPAddr3
        {
            get
            {
                _radioTxtLinkIPAddr[3] = CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr3;
                return _radioTxtLinkIPAddr[3];
            }
            set
            {
                if( string.IsNullOrEmpty( value ) )
                {
                    value = "0";
                }
                _radioTxtLinkIPAddr[3] = value;
                CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr3 = value;
                RaisePropertyChanged( "RadioTxtLinkIPAddrHasErrors" );
                NotifyOfPropertyChange( () => this.RadioTxtLinkIPAddr3 );
                NotifyOfPropertyChange( () => this.RadioTxtLink );
                if( ImportViewModel.ImportInitiated != true )
                {
                    RadioTxtLink = _radioTxtLinkIPAddr[0] + "." + _radioTxtLinkIPAddr[1] + "." + _radioTxtLinkIPAddr[2] + "." + _radioTxtLinkIPAddr[3];
                }
            }
        }

        [DefaultValue( "0.0.0.0" )]
        public string RadioTxtLink
        {
            get
            {
                String radioTxtLink = CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr0
                + "." + CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr1
                + "." + CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr2
                + "." + CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr3;
                _radioTxtLinkIPAddress = radioTxtLink;
                return radioTxtLink;
            }
            set
            {

                // Any earlier error on the combined field is dropped before the new value is
                // parsed.
                RemoveDataError( "RadioTxtLink" );
                _radioTxtLinkIPAddress = value;
                // During import the value is split at its first three dots, and each part goes
                // through the octet setters so they validate and notify. What remains after the
                // third dot becomes octet 3.
                if( ImportViewModel.ImportInitiated == true )
                {
                    String strValue = value;
                    int j = 0;
                    for( j = 0; j < 3; j++ )
                    {
                        int offset = strValue.IndexOf( "." );
                        _radioTxtLinkIPAddr[j] = strValue.Substring( 0, offset );
                        strValue = strValue.Substring( offset + 1, strValue.Length - offset - 1 );
                        if( j == 0 )
                        {
                            RadioTxtLinkIPAddr0 = _radioTxtLinkIPAddr[0];
                        }
                        else if( j == 1 )
                        {
                            RadioTxtLinkIPAddr1 = _radioTxtLinkIPAddr[1];
                        }
                        else if( j == 2 )
                        {
                            RadioTxtLinkIPAddr2 = _radioTxtLinkIPAddr[2];
                        }
                        else if( j == 3 )
                        {
                            RadioTxtLinkIPAddr3 = _radioTxtLinkIPAddr[3];
                        }
                    }
                    //this will set the remainning value of last string after .(dot) to RadioTxtLinkIPAddr3
                    RadioTxtLinkIPAddr3 = strValue;


                }

                // This split runs in every case and writes the model directly. The value needs at
                // least three dots; with fewer, IndexOf gives -1 and Substring throws. Extra dots
                // stay in the last octet, so "1.2.3.4.5" leaves "4.5" there.
                String str = value;

                int i = 0;
                for( i = 0; i < 3; i++ )
                {
                    int index = str.IndexOf( "." );
                    _radioTxtLinkIPAddr[i] = str.Substring( 0, index );
                    str = str.Substring( index + 1, str.Length - index - 1 );
                    if( i == 0 )
                    {
                        CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr0 = _radioTxtLinkIPAddr[0];
                    }
                    else if( i == 1 )
                    {
                        CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr1 = _radioTxtLinkIPAddr[1];
                    }
                    else if( i == 2 )
                    {
                        CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr2 = _radioTxtLinkIPAddr[2];
                    }
                    else if( i == 3 )
                    {
                        CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr3 = _radioTxtLinkIPAddr[3];
                    }
                }
                //this will set the remainning value of last string after .(dot) to RadioTxtLinkIPAddr3
                CurrentEDACSIPSystemModel.RadioTxtLinkIPAddr3 = str;
                RaisePropertyChanged( "RadioTxtLink" );
            }
        }

        [DefaultValue( "" )]
        public string RadioTxtLinkUDPPort
        {
            get
            {
                return CurrentEDACSIPSystemModel.RadioTxtLinkUDPPort;
            }
            set
            {
                // An empty port becomes "1027"; a null port is written as null.
                if( value == "" )
                {
                    value = "1027";
                }
                if( _radioTxtLinkUDPPort != null )
                {
                    CurrentEDACSIPSystemModel.RadioTxtLinkUDPPort = value;
                }
                else
                {
                    CurrentEDACSIPSystemModel.RadioTxtLinkUDPPort = value;
                }
                RaisePropertyChanged( "RadioTxtLinkUDPPort" );
            }
        }

        [DefaultValue( "0" )]
        public string RadioTextLinkHostLID
        {
            get
            {
                return CurrentEDACSIPSystemModel.RadioTextLinkHostLID;
            }
            set
            {
                // An empty LID becomes "0"; any other text is trimmed, so " 12 " is stored as
                // "12".
                if( value == "" )
                {
                    value = "0";
                }
                else if( !string.IsNullOrEmpty( value ) )
                {
                    value = value.Trim();
                }
                _rTextLinklid = value;
                CurrentEDACSIPSystemModel.RadioTextLinkHostLID = value;
                RaisePropertyChanged( "RadioTextLinkHostLID" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool RadioTxtLinkIPAddrHasErrors
        {
            get
            {
                bool returnStatus = false;

                // Checked only on Unity portable types. Each non-empty octet is parsed as an int
                // and flagged when outside 0 to 255, so "300" gives true. Text that does not parse
                // makes Convert.ToInt32 throw from this getter.
                if( this.IsUnityPortableType )
                {
                    for( int i = 0; i <= 3; i++ )
                    {
                        if( !string.IsNullOrEmpty( _radioTxtLinkIPAddr[i] ) )
                        {
                            int val = Convert.ToInt32( _radioTxtLinkIPAddr[i] );
                            if( val < 0 || val > 255 )
                            {
                                returnStatus = true;
                            }
                        }
                    }
                }

                return returnStatus;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<object> SystemsNotBeingScanned
        {
            get
            {
                // Every read rebuilds the list through SetNotScannedSystems. That also clears the
                // protected map and replaces the model's SystemsScanned.
                SetNotScannedSystems();
                return _systemsNotBeingScanned;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<object> SelectedSystemsNotBeingScanned
        {
            get
            {
                return _selectedSystemsNotBeingScanned;
            }
            set
            {
                _selectedSystemsNotBeingScanned = value;
                RaisePropertyChanged( "SelectedSystemsNotBeingScanned" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public int NotScannedCount
        {
            get
            {
                // Counts the list as last built; it does not rebuild it.
                return _systemsNotBeingScanned.Count;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableDictionary<string, bool> SystemsScannedandProtected
        {
            get
            {
                return _systemsScannedandProtected;
            }
            set
            {
                _systemsScannedandProtected = value;
                this.NotifyOfPropertyChange( () => SystemsScannedandProtected );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableDictionary<string, bool> SelectedSystemsScannedandProtected
        {
            get
            {
                return _selectedsystemsScannedandProtected;
            }
            set
            {
                _selectedsystemsScannedandProtected = value;
                this.NotifyOfPropertyChange( () => SelectedSystemsScannedandProtected );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<object> EdacsIpScanPrioritySystems
        {
            get
            {
                // A new collection on every read: EDACS IP models first, then EDACS models,
                // including this system's own model.
                ObservableCollection<object> sysCollection = new ObservableCollection<object>();
                if( _edascsIpScanPrioritySystem != null )
                {

                    // The personality is asked for the systems only when the backing field already
                    // exists.
                    List<EDACSIPSystemModel> ipsysCollection = this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>();
                    if( ipsysCollection.Count > 0 )
                    {
                        foreach( var ipsys in ipsysCollection )
                        {
                            sysCollection.Add( ipsys );
                        }
                    }
                    List<EDACSSystemModel> edacssysCollection = this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>();
                    if( edacssysCollection.Count > 0 )
                    {
                        foreach( var edacssys in edacssysCollection )
                        {
                            sysCollection.Add( edacssys );
                        }
                    }

                }
                // The new collection replaces the field, and the selection is announced so the
                // combo box matches it against the new entries.
                _edascsIpScanPrioritySystem = sysCollection;
                this.NotifyOfPropertyChange( () => SelectedEdacsIpScanPrioritySystem );

                return _edascsIpScanPrioritySystem;
            }
        }

        public object SelectedEdacsIpScanPrioritySystem
        {
            get
            {
                // Returns the model's selection, which is a TrunkSystemModel and not the view
                // model stored by the setter.
                if( SelectedEdacsIPScanPrioritySystemData != null )
                {
                    return SelectedEdacsIPScanPrioritySystemData;
                }
                return null;
            }
            set
            {
                // The field keeps the object as given. PublishEdacsIpError and ScannedSystemsCount
                // read this field, not the model.
                _selectedEdacsIpScanPrioritySystem = value;

                if( value != null )
                {
                    // The value must be a TrunkSystem view model, since its CurrentSystemModel is
                    // what reaches the model.
                    CurrentEDACSIPSystemModel.SelectedEdacsIPScanPrioritySystem = (value as TrunkSystem).CurrentSystemModel as TrunkSystemModel;
                }
                //This is to update the Comboboxes of PropertyPanel - Scan Priority
                if( this.IsFromEdacsIPHandle == false )
                {
                    // Outside Handle(EDACSIPSystem), the conventional priority system and channel
                    // are re-assigned to themselves so their checks run against the new scan
                    // priority system.
                    if( this.SelectedConvPrioritySystem != null )
                    {
                        this.SelectedConvPrioritySystem = this.SelectedConvPrioritySystem;
                        this.SelectedConvPriorityChannel = this.SelectedConvPriorityChannel;
                    }
                }
                this.NotifyOfPropertyChange( () => SelectedEdacsIpScanPrioritySystemName );
                if( _validationFlag )
                {
                    this.NotifyOfPropertyChange( () => SelectedEdacsIpScanPrioritySystem );
                }
                else
                {
                    RaisePropertyChanged( "SelectedEdacsIpScanPrioritySystem" );
                }
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string SelectedEdacsIpScanPrioritySystemName
        {
            get
            {
                // Null rather than an empty string when nothing is selected; AddSetData turns that
                // into a single space.
                if( SelectedEdacsIPScanPrioritySystemData != null )
                {
                    return SelectedEdacsIPScanPrioritySystemData.Name;
                }
                return null;
            }
            set
            {
                // Both system kinds are searched, EDACS IP first and then EDACS. If a name exists
                // in both, the EDACS match is the one that ends up selected.
                if( ImportViewModel.ImportInitiated == true )
                {
                    EDACSIPSystemModel globalSetEDACSIPModel = null;
                    foreach( EDACSIPSystemModel model in this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>() )
                    {
                        if( model.Name == value )
                        {
                            globalSetEDACSIPModel = model;
                            break;
                        }
                    }
                    if( globalSetEDACSIPModel != null )
                    {
                        SelectedEdacsIPScanPrioritySystemData = globalSetEDACSIPModel;
                    }
                    // The EDACS search runs even when an EDACS IP system already matched.
                    EDACSSystemModel globalSetEDACSModel = null;
                    foreach( EDACSSystemModel model in this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>() )
                    {
                        if( model.Name == value )
                        {
                            globalSetEDACSModel = model;
                            break;
                        }
                    }
                    if( globalSetEDACSModel != null )
                    {
                        SelectedEdacsIPScanPrioritySystemData = globalSetEDACSModel;
                    }
                }
                else
                {
                    // Outside import an empty name leaves the selection as it is; only a matching
                    // name changes it.
                    if( !string.IsNullOrEmpty( value ) )
                    {
                        EDACSIPSystemModel globalSetEDACSIPModel = null;
                        foreach( EDACSIPSystemModel model in this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>() )
                        {
                            if( model.Name == value )
                            {
                                globalSetEDACSIPModel = model;
                                break;
                            }
                        }
                        if( globalSetEDACSIPModel != null )
                        {
                            SelectedEdacsIPScanPrioritySystemData = globalSetEDACSIPModel;
                        }
                        EDACSSystemModel globalSetEDACSModel = null;
                        foreach( EDACSSystemModel model in this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>() )
                        {
                            if( model.Name == value )
                            {
                                globalSetEDACSModel = model;
                                break;
                            }
                        }
                        if( globalSetEDACSModel != null )
                        {
                            SelectedEdacsIPScanPrioritySystemData = globalSetEDACSModel;
                        }
                    }
                }
                _selectedEdacsIpScanPrioritySystemName = value;
                RaisePropertyChanged( "SelectedEdacsIpScanPrioritySystemName" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsScanPrioritySystem
        {
            get
            {
                // True only when the system scan options exist and have PriorityScan set.
                SystemScanOptionsModel scanOption = this.CurrentPersonalityModel.GetOption<SystemScanOptionsModel>( ViewModelEnum.SysScanOpt );
                if( scanOption != null && scanOption.PriorityScan )
                {
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public ObservableCollection<string> SelectedSystemsBeingScanned
        {
            get
            {
                return _selectedSystemsBeingScanned;
            }
            set
            {
                _selectedSystemsBeingScanned = value;
                RaisePropertyChanged( "SelectedSystemsBeingScanned" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public int ScannedCount
        {
            get
            {
                return this.SystemsScanned.Count;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public int ScannedSystemsCount
        {
            get
            {
                // Counts the scan priority system as one more scanned system: two scanned names
                // plus a priority system give 3.
                if( _selectedEdacsIpScanPrioritySystem == null )
                {
                    return this.SystemsScanned.Count;
                }
                else
                {
                    return this.SystemsScanned.Count + 1;
                }
            }
        }

        [DefaultValue( true )]
        public bool EmergencyDisplay
        {
            get
            {
                return CurrentEDACSIPSystemModel.EmergencyDisplay;
            }
            set
            {
                CurrentEDACSIPSystemModel.EmergencyDisplay = value;
                RaisePropertyChanged( "EmergencyDisplay" );
            }
        }

        [DefaultValue( true )]
        public bool EmergencyAudio
        {
            get
            {
                return CurrentEDACSIPSystemModel.EmergencyAudio;
            }
            set
            {
                CurrentEDACSIPSystemModel.EmergencyAudio = value;
                RaisePropertyChanged( "EmergencyAudio" );
            }
        }

        [DefaultValue( "0" )]
        public String AutoRegTimer
        {
            get
            {
                return CurrentEDACSIPSystemModel.AutoRegTimer;
            }
            set
            {
                if( value == "" )
                {
                    value = "0";
                }
                _regTimer = value;
                CurrentEDACSIPSystemModel.AutoRegTimer = value;
                RaisePropertyChanged( "AutoRegTimer" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsEditable
        {
            get
            {
                return this._isEditable;
            }
            set
            {
                this._isEditable = value;
                this.NotifyOfPropertyChange( () => this.IsEditable );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string ShowEDACSIPPowerEnableToolTip
        {
            get
            {
                // The power tooltip text is given only for JAGUAR_OR_COUGAR, LEOPARD and CHEETAH,
                // which are exactly the radios for which IsPowerEnabled below returns false.
                if( CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.JAGUAR_OR_COUGAR ) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.LEOPARD ) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.CHEETAH ) )
                {
                    return "";
                }
                return bRule.XGSPowerEnableToolTip();
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsPowerEnabled
        {
            get
            {
                // Power is editable on every radio except those three.
                if( CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.JAGUAR_OR_COUGAR ) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.LEOPARD ) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32( Radios.CHEETAH ) )
                {
                    return true;
                }
                return false;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public BaseSetsViewModel Baseset
        {
            get
            {
                return _baseSetsViewModel;
            }
            set
            {
                _baseSetsViewModel = value;
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public string ShowMandownToolTip
        {
            get
            {
                // The XL portable tooltip is returned when UnSupportedRadioType is false, that is
                // when the radio is not an XL portable; otherwise the text is empty.
                if( !UnSupportedRadioType )
                {
                    return bRule.XLPortableRadioTooltip();
                }
                else
                {
                    return "";
                }
            }
        }

        [DefaultValue( false )]
        public bool EnableMandown
        {
            get
            {
                return CurrentEDACSIPSystemModel.EnableMandown;
            }
            set
            {
                CurrentEDACSIPSystemModel.EnableMandown = value;
                RaisePropertyChanged( "EnableMandown" );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool UnSupportedRadioType
        {
            get
            {
                // True when the active radio is an XL portable.
                return ( CommonFunctionalities.IsXLPortable( this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ) );
            }
        }

        [YamlSerialize( YamlSerializeMethod.Never )]
        public bool IsMandownOptEnable
        {
            get
            {
                // True only when the mandown option exists and its Global flag is set.
                if( CurrentPersonalityModel.OptionsList.ContainsKey( ViewModelEnum.MandownOpt ) &&
                    ( (MandownOptionsModel)CurrentPersonalityModel.OptionsList[ViewModelEnum.MandownOpt] ).Global == true )
                {
                    return true;
                }
                return false;
            }
        }

        public override bool IsRadioTypeSupported()
        {
            return IsSupportedRadioType;
        }

        public void RemoveSetInfoFromUniqueFreqColl( object set, SetType setType )
        {
            // Only trunk sets are handled, and nothing happens while _validationFlag is set, so
            // the self-assignments in the Handle methods do not change the frequency bookkeeping.
            if( set != null && _validationFlag == false )
            {
                if( setType == SetType.TRUNK )
                {
                    TrunkSetViewModel trunkSetViewModel = (TrunkSetViewModel)set;
                    foreach( TrunkChannelViewModel trunkChannelVM in trunkSetViewModel.TrunkChannels )
                    {
                        PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(
                            Convert.ToDouble( trunkChannelVM.TxFreq ), ",Trunk set," + trunkSetViewModel.Name + "," + trunkChannelVM.Order + ",Tx Frequency" );
                        PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(
                            Convert.ToDouble( trunkChannelVM.RxFreq ), ",Trunk set," + trunkSetViewModel.Name + "," + trunkChannelVM.Order + ",Rx Frequency" );
                        // Global sets also stop listening to their channels' frequency changes.
                        if( trunkSetViewModel.IsGlobelSet == true )
                        {
                            trunkChannelVM.FrequencyChanged -= new EventHandler<FrequencyChangedEventArgs>( trunkSetViewModel.FrequencyChanged );
                        }
                    }
                    // The set's system reference count drops by one after its frequencies are
                    // removed; AddSetInfoToUniqueFreqColl raises it by one.
                    trunkSetViewModel.NoOfSystemRef = trunkSetViewModel.NoOfSystemRef - 1;
                }
            }
        }

        public void AddSetInfoToUniqueFreqColl( object set, SetType setType )
        {
            if( set != null && _validationFlag == false )
            {
                if( setType == SetType.TRUNK )
                {
                    TrunkSetViewModel trunkSetViewModel = (TrunkSetViewModel)set;
                    // The mirror of the removal above: count first, then each channel's Tx and Rx
                    // frequency, with the same numeric requirement.
                    trunkSetViewModel.NoOfSystemRef = trunkSetViewModel.NoOfSystemRef + 1;
                    foreach( TrunkChannelViewModel trunkChannelVM in trunkSetViewModel.TrunkChannels )
                    {
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(
                            Convert.ToDouble( trunkChannelVM.TxFreq ), ",Trunk Set," + trunkSetViewModel.Name + "," + trunkChannelVM.Order + ",Tx Frequency" );
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(
                            Convert.ToDouble( trunkChannelVM.RxFreq ), ",Trunk Set," + trunkSetViewModel.Name + "," + trunkChannelVM.Order + ",Rx Frequency" );
                        if( trunkSetViewModel.IsGlobelSet == true )
                        {
                            trunkChannelVM.FrequencyChanged += new EventHandler<FrequencyChangedEventArgs>( trunkSetViewModel.FrequencyChanged );
                        }
                    }
                }
            }
        }

        public EDACSIPSystemModel CurrentEDACSIPSystemModel
        {
            get
            {
                return _currentEDACSIPSystemModel;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// The list properties below build new collections on every read from the personality, as
        /// snapshots for binding.
        /// </summary>
        public ObservableCollection<EdacsIpGroupSetModel> EDACSIPGroupSetDataList
        {
            get
            {
                return new ObservableCollection<EdacsIpGroupSetModel>( this.CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>() );
            }
        }

        public ObservableCollection<TrunkSetModel> TrunkSetDataList
        {
            get
            {
                return new ObservableCollection<TrunkSetModel>( this.CurrentPersonalityModel.GetSets<TrunkSetModel>() );
            }
        }

        public ObservableCollection<IndividualCallSetModel> ICallSetDataList
        {
            get
            {
                return new ObservableCollection<IndividualCallSetModel>( this.CurrentPersonalityModel.GetSets<IndividualCallSetModel>() );

            }
        }

        public ObservableCollection<PhoneCallSetModel> PCallSetDataList
        {
            get
            {
                return new ObservableCollection<PhoneCallSetModel>( this.CurrentPersonalityModel.GetSets<PhoneCallSetModel>() );

            }
        }

        public ObservableCollection<ConvSystemModel> ConvPrioritySystemList
        {
            get
            {
                return new ObservableCollection<ConvSystemModel>( this.CurrentPersonalityModel.GetSystems<ConvSystemModel>() );

            }
        }

        public ObservableCollection<ConvChannelModel> ConvPrioritySystemChannelList
        {
            get
            {
                // Null when no conventional system or no ConvSet is selected.
                if( this.SelectedConvPrioritySystemData != null && this.SelectedConvPrioritySystemData.ConvSet != null )
                {
                    return new ObservableCollection<ConvChannelModel>( this.CurrentPersonalityModel.GetChannelsOrGroups<ConvChannelModel>( SelectedConvPrioritySystemData.ConvSet ) );
                }
                return null;

            }
        }

        public ObservableCollection<TrunkChannelModel> FailsoftChannelDataList
        {
            get
            {
                // Null when the model has no trunk set.
                if( CurrentEDACSIPSystemModel.TrunkSet == null )
                    return null;
                return new ObservableCollection<TrunkChannelModel>( this.CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>( CurrentEDACSIPSystemModel.TrunkSet ) );
            }
        }

        public object GroupSetData
        {
            get
            {
                if( CurrentEDACSIPSystemModel.GroupSet != null )
                {
                    return CurrentEDACSIPSystemModel.GroupSet;
                }

                return null;
            }
            set
            {
                // A BaseSetViewModel goes through AddGlobalSet and its result is cast to a model.
                // Any other non-null value must already be an EdacsIpGroupSetModel. Null clears
                // the model's group set.
                EdacsIpGroupSetModel groupSetModel = null;
                if( value != null )
                {
                    if( value is BaseSetViewModel )
                    {
                        //To call the methods of BaseSetsViewModel I will pass the Current Personality Model
                        //so that After calling the methods from here it would not create problem in the 
                        //subsequent calls
                        groupSetModel = (EdacsIpGroupSetModel)BaseSetsViewModel.AddGlobalSet( CurrentPersonalityModel, (BaseSetViewModel)value );
                    }
                    else
                    {
                        groupSetModel = (EdacsIpGroupSetModel)value;
                    }
                }
                CurrentEDACSIPSystemModel.GroupSet = groupSetModel;
                // Very Important both of the fields have to be called, one for updating GroupSet field value on GUI
                // and other one for other calculations with respect to selection/deselection of item.
                NotifyOfPropertyChange( () => this.GroupSetName );
                NotifyOfPropertyChange( () => GroupSetScope );
                NotifyOfPropertyChange( () => GroupSetData );
                // Note the reversed test: FireRaisePropertyChange set means RaisePropertyChanged,
                // otherwise NotifyOfPropertyChange.
                if( !FireRaisePropertyChange )
                {
                    NotifyOfPropertyChange( () => GroupSetObj );
                }
                else
                {
                    RaisePropertyChanged( "GroupSetObj" );
                }
            }
        }

        public object TrunkSetData
        {
            get
            {
                return CurrentEDACSIPSystemModel.TrunkSet;
            }
            set
            {
                // Same conversion rule as GroupSetData. Only the model is written; the _trunkSet
                // reference behind TrunkSet is not changed.
                TrunkSetModel trunkSetModel = null;
                if( value != null )
                {
                    if( value is BaseSetViewModel )
                    {
                        //To call the methods of BaseSetsViewModel I will pass the Current Personality Model
                        //so that After calling the methods from here it would not create problem in the 
                        //subsequent calls
                        trunkSetModel = (TrunkSetModel)BaseSetsViewModel.AddGlobalSet( CurrentPersonalityModel, (BaseSetViewModel)value );
                    }
                    else
                    {
                        trunkSetModel = (TrunkSetModel)value;
                    }
                }
                // The failsoft channel list depends on the trunk set, so its data, list and name
                // are announced too.
                CurrentEDACSIPSystemModel.TrunkSet = trunkSetModel;
                NotifyOfPropertyChange( () => this.TrunkSetName );
                NotifyOfPropertyChange( () => TrunkSetScope );
                if( !FireRaisePropertyChange )
                {
                    NotifyOfPropertyChange( () => TrunkSet );
                }
                else
                {
                    RaisePropertyChanged( "TrunkSet" );
                }
                NotifyOfPropertyChange( () => this.FailsoftChannelDataList );
                NotifyOfPropertyChange( () => this.SelectedFailsoftChnListChannelData );
                NotifyOfPropertyChange( () => this.SelectedFailsoftChnListChannelName );
            }
        }

        public object ICallSetData
        {
            get
            {
                return CurrentEDACSIPSystemModel.ICallSet;
            }
            set
            {
                // Same conversion and notification rules as GroupSetData, for the individual call
                // set model.
                IndividualCallSetModel iCallSetModel = null;
                if( value != null )
                {
                    if( value is BaseSetViewModel )
                    {
                        //To call the methods of BaseSetsViewModel I will pass the Current Personality Model
                        //so that After calling the methods from here it would not create problem in the 
                        //subsequent calls
                        iCallSetModel = (IndividualCallSetModel)BaseSetsViewModel.AddGlobalSet( CurrentPersonalityModel, (BaseSetViewModel)value );
                    }
                    else
                    {
                        iCallSetModel = (IndividualCallSetModel)value;
                    }
                }
                CurrentEDACSIPSystemModel.ICallSet = iCallSetModel;
                NotifyOfPropertyChange( () => IndividualCallSetName );
                NotifyOfPropertyChange( () => IndividualCallSetScope );
                if( !FireRaisePropertyChange )
                {
                    NotifyOfPropertyChange( () => ICallSet );
                }
                else
                {
                    RaisePropertyChanged( "ICallSet" );
                }
                NotifyOfPropertyChange( () => this.IndividualCallSetName );
            }
        }

        public object PCallSetData
        {
            get
            {
                if( CurrentEDACSIPSystemModel.PCallSet != null )
                {
                    return CurrentEDACSIPSystemModel.PCallSet;
                }
                return null;
            }
            set
            {
                // Same conversion and notification rules, for the phone call set model.
                PhoneCallSetModel pCallSetModel = null;
                if( value != null )
                {
                    if( value is BaseSetViewModel )
                    {
                        //To call the methods of BaseSetsViewModel I will pass the Current Personality Model
                        //so that After calling the methods from here it would not create problem in the 
                        //subsequent calls
                        pCallSetModel = (PhoneCallSetModel)BaseSetsViewModel.AddGlobalSet( CurrentPersonalityModel, (BaseSetViewModel)value );
                    }
                    else
                    {
                        pCallSetModel = (PhoneCallSetModel)value;
                    }
                }
                CurrentEDACSIPSystemModel.PCallSet = pCallSetModel;
                NotifyOfPropertyChange( () => PhoneCallSetName );
                NotifyOfPropertyChange( () => PhoneCallSetScope );
                if( !FireRaisePropertyChange )
                {
                    NotifyOfPropertyChange( () => PCallSet );
                }
                else
                {
                    RaisePropertyChanged( "PCallSet" );
                }
            }
        }

        public ConvSystemModel SelectedConvPrioritySystemData
        {
            get
            {
                return CurrentEDACSIPSystemModel.SelectedConvPrioritySystem;
            }
            set
            {
                // Writes the model only. The selected channel is not cleared, so it may still
                // belong to the previous system until it is changed.
                CurrentEDACSIPSystemModel.SelectedConvPrioritySystem = value;
                NotifyOfPropertyChange( () => this.ConvPrioritySystemChannelList );
                NotifyOfPropertyChange( () => this.SelectedConvPriorityChannelName );
                if( _validationFlag )
                {
                    NotifyOfPropertyChange( () => SelectedConvPrioritySystem );
                }
                else
                {
                    RaisePropertyChanged( "SelectedConvPrioritySystem" );
                }
                NotifyOfPropertyChange( () => this.SelectedConvPrioritySystemData );
                NotifyOfPropertyChange( () => this.SelectedConvPrioritySystemName );
                NotifyOfPropertyChange( () => this.SelectedConvPriorityChannelData );

            }
        }

        public ConvChannelModel SelectedConvPriorityChannelData
        {
            get
            {
                return CurrentEDACSIPSystemModel.SelectedConvPriorityChannel;
            }
            set
            {
                // Writes the model's channel and then re-announces the view-model channel, whose
                // getter re-resolves it by Order.
                CurrentEDACSIPSystemModel.SelectedConvPriorityChannel = value;
                NotifyOfPropertyChange( () => SelectedConvPriorityChannel );
                if( _validationFlag )
                {
                    NotifyOfPropertyChange( () => SelectedConvPriorityChannel );
                }
                else
                {
                    RaisePropertyChanged( "SelectedConvPriorityChannel" );
                }

                NotifyOfPropertyChange( () => this.SelectedConvPriorityChannelName );

            }
        }

        public TrunkChannelModel SelectedFailsoftChnListChannelData
        {
            get
            {
                return CurrentEDACSIPSystemModel.SelectedFailsoftChnListChannel;
            }
            set
            {
                // Writes the model directly, without the event wiring that the view-model setter
                // does.
                CurrentEDACSIPSystemModel.SelectedFailsoftChnListChannel = value;
                RaisePropertyChanged( "SelectedFailsoftChnListChannel" );
                NotifyOfPropertyChange( () => this.SelectedFailsoftChnListChannelName );
            }
        }

        public TrunkSystemModel SelectedEdacsIPScanPrioritySystemData
        {
            get
            {
                return CurrentEDACSIPSystemModel.SelectedEdacsIPScanPrioritySystem;
            }
            set
            {
                // Writes the model and announces the name; no AddGlobalSet conversion applies to
                // systems.
                CurrentEDACSIPSystemModel.SelectedEdacsIPScanPrioritySystem = value;
                NotifyOfPropertyChange( "SelectedEdacsIPScanPrioritySystemName" );
                if( _validationFlag )
                {
                    NotifyOfPropertyChange( () => SelectedEdacsIPScanPrioritySystemData );
                }
                else
                {
                    RaisePropertyChanged( "SelectedEdacsIPScanPrioritySystemData" );
                }
            }
        }
        private void TrunkSetsCollection_Changed( Object Sender, NotifyCollectionChangedEventArgs e )
        {
            // After any change to the trunk set collection, a selection that is no longer in it is
            // cleared through the setter. The group, phone and individual call set handlers below
            // follow the same rule.
            if( !this._baseSetsViewModel.TrunkSets.Contains( this._trunkSet ) )
            {
                this.TrunkSet = null;
            }
        }

        private void GroupSetsCollection_Changed( Object Sender, NotifyCollectionChangedEventArgs e )
        {
            if( !this._baseSetsViewModel.EdacsIpGroupSets.Contains( this._edacsIPGrpSet ) )
            {
                this.GroupSet = null;
            }
        }
        private void PCallSetsCollection_Changed( Object Sender, NotifyCollectionChangedEventArgs e )
        {
            if( !this._baseSetsViewModel.PhoneCallSets.Contains( this._pCallSet ) )
            {
                this.PCallSet = null;
            }
        }

        private void IcallSetsCollection_Changed( Object Sender, NotifyCollectionChangedEventArgs e )
        {
            if( !this._baseSetsViewModel.IndividualCallSets.Contains( this._iCallSet ) )
            {
                this.ICallSet = null;
            }
        }

        private void ConvSystemCollection_Changed( Object Sender, NotifyCollectionChangedEventArgs e )
        {
            // Clears both the conventional system and its channel when the system has left the
            // main view's conventional list.
            if( !PersonalityDistributor._currentPersViewModel.sytemsMainView.ConvSystemsList.Contains( this._SelectedConvPrioritySystem ) )
            {
                this.SelectedConvPrioritySystem = null;
                this.SelectedConvPriorityChannel = null;
            }
        }
        private void InitControlValues()
        {
            // Announces ProVoiceEncType once so the bindings read the model's value at startup.
            this.NotifyOfPropertyChange( () => this.ProVoiceEncType );
        }

        private void ErrCountChanged( object sender, EventArgs e )
        {
            // Needs _eventAggregator to be set. Subscribers, including the other EDACS IP systems,
            // receive this in Handle(EDACSIPSystem).
            _eventAggregator.Publish( this );
        }

        private void InitRegxStrings()
        {
            // Each field receives the localized text for its key, so later comparisons use the
            // same wording as the lists built from these fields.
            _trnkSetErrMsg = Translate.Translate( "TrnkFreqSetSysErr" ).ToString();
            _trnkSetDataErrMsg = Translate.Translate( "TrnkFreqSetSysdataErr" ).ToString();
            _grpSetErrMsg = Translate.Translate( "EDACSIPGrpSetSysErr" ).ToString();
            _grpSetDataErrMsg = Translate.Translate( "EDACSIPGrpSetSysdataErr" ).ToString();
            _grpidzeroErrMsg = Translate.Translate( "GroupIDZero" ).ToString();
            _phoneCallSetErrMsg = Translate.Translate( "PhoneCallSetMsg" ).ToString();
            _phoneCallSetDataErrMsg = Translate.Translate( "PhoneCallSetDataMsg" ).ToString();
            _indivCallSetErrMsg = Translate.Translate( "IndiCallSetMsg" ).ToString();
            _indivCallSetDataErrMsg = Translate.Translate( "IndiCallSetDataMsg" ).ToString();
            _noneString = Translate.Translate( "None" ).ToString();
            _powerHighString = Translate.Translate( "PowerHigh" ).ToString();
            _powerLowString = Translate.Translate( "PowerLow" ).ToString();
            _proScanFixedString = Translate.Translate( "ProScanFixed" ).ToString();
            _proScanDynamicString = Translate.Translate( "ProScanDynamic" ).ToString();
            _convSystemsDataErrMsg = Translate.Translate( "ConvSystemsDataErrMsg" ).ToString();
            _addValidString = Translate.Translate( "AddressValidRange" ).ToString();
            _udpPortRangeString = Translate.Translate( "RadioTextUDP" ).ToString();
            _emptyValueInfoString = Translate.Translate( "EmptyValueInfo" ).ToString();
            _analogString = Translate.Translate( "Analog" ).ToString();
            _noneString = Translate.Translate( "None" ).ToString();
            _encryptedString = Translate.Translate( "Encrp" ).ToString();
            _unencryptedString = Translate.Translate( "PrivateVoiceOptsUnencrypted" ).ToString();
            _desString = Translate.Translate( "PrivateVoiceOptsDES" ).ToString();

            // FOR PROVOICE 
            _noneString = Translate.Translate( "None" ).ToString();
            _unencryptedString = Translate.Translate( "PrivateVoiceOptsUnencrypted" ).ToString();
            _desString = Translate.Translate( "PrivateVoiceOptsDES" ).ToString();

            _edacsIpScanPriorityErrMsg = Translate.Translate( "PriorityScanErrorMsg" ).ToString();

            _trnksetFreqErrMsg = Translate.Translate( "EdacsUnsupportedFreqErr" ).ToString();

        }
        private void EnablingPrivateVoiceOptions()
        {
            // Sets the enable flags from the vocoder and encryption type. None turns all four off.
            // The unencrypted type enables encryption and voice mode only. DES also enables the
            // key bank, and the key id only when the voice mode is the encrypted text. Any other
            // type leaves the flags as they were.
            if( CurrentEDACSIPSystemModel.VocoderType == "None" )
            {
                SystemEncryptionEnabled = false;
                CallPhoneVoiceModeEnabled = false;
                CallPhoneKeyNumberEnabled = false;
                KeyBankEnabled = false;

            }
            else if( CurrentEDACSIPSystemModel.ProVoiceEncType == _unencryptedString )
            {
                SystemEncryptionEnabled = true;
                CallPhoneVoiceModeEnabled = true;
                CallPhoneKeyNumberEnabled = false;
                KeyBankEnabled = false;
            }
            else if( CurrentEDACSIPSystemModel.ProVoiceEncType == _desString )
            {
                SystemEncryptionEnabled = true;
                CallPhoneVoiceModeEnabled = true;
                // Example: DES with voice mode Encrypted gives the key id control enabled; DES
                // with Analog gives it disabled.
                CallPhoneKeyNumberEnabled = ( CurrentEDACSIPSystemModel.ICALLVoiceMode == _encryptedString );
                KeyBankEnabled = true;
            }
            // These notifications are raised for every vocoder and type, even when no flag
            // changed.
            this.NotifyOfPropertyChange( () => ProVoiceEncType );
            this.NotifyOfPropertyChange( () => SystemEncryptionEnabled );
            this.NotifyOfPropertyChange( () => CallPhoneVoiceModeEnabled );
            this.NotifyOfPropertyChange( () => CallPhoneKeyNumberEnabled );
            this.NotifyOfPropertyChange( () => KeyBankEnabled );
            this.NotifyOfPropertyChange( () => KeyBank );
        }

        private void SetNotScannedSystems()
        {
            // Collects the names found scanned, in order: EDACS systems, then EDACS IP systems,
            // then conventional systems.
            ObservableCollection<string> selectedEDACSIPsystemLoadedscanned = new ObservableCollection<string>();
            if( _systemsNotBeingScanned != null )
            {
                // The not-scanned list and the protected map are both rebuilt from nothing;
                // nothing happens if the list field is null.
                _systemsNotBeingScanned.Clear();
                if( SystemsScannedandProtected != null )
                {
                    SystemsScannedandProtected.Clear();
                }
                foreach( EDACSSystemModel edacsSys in CurrentPersonalityModel.GetSystems<EDACSSystemModel>() )
                {
                    // This system is never offered for its own scan list.
                    if( ReferenceEquals( CurrentEDACSIPSystemModel, edacsSys ) )
                    {
                        continue;
                    }
                    // A null SystemsScanned puts every other system into the not-scanned list.
                    if( this.CurrentTrunkSystemModel.SystemsScanned == null )
                    {
                        _systemsNotBeingScanned.Add( edacsSys );
                    }
                    else if( !this.CurrentTrunkSystemModel.SystemsScanned.Contains( edacsSys.Name ) )
                    {
                        _systemsNotBeingScanned.Add( edacsSys );
                    }
                    else
                    {
                        // A system found in SystemsScanned goes into the protected map with its
                        // IsHidden flag.
                        SystemsScannedandProtected.Add( edacsSys.Name, edacsSys.IsHidden );
                        selectedEDACSIPsystemLoadedscanned.Add( edacsSys.Name );
                    }
                }
                foreach( EDACSIPSystemModel edacsIpSys in CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>() )
                {
                    if( CurrentEDACSIPSystemModel == edacsIpSys )
                    {
                        continue;
                    }
                    if( this.CurrentTrunkSystemModel.SystemsScanned == null )
                    {
                        _systemsNotBeingScanned.Add( edacsIpSys );
                    }
                    else if( !this.CurrentTrunkSystemModel.SystemsScanned.Contains( edacsIpSys.Name ) )
                    {
                        _systemsNotBeingScanned.Add( edacsIpSys );
                    }
                    else
                    {
                        SystemsScannedandProtected.Add( edacsIpSys.Name, edacsIpSys.IsHidden );
                        selectedEDACSIPsystemLoadedscanned.Add( edacsIpSys.Name );
                    }
                }
                foreach( ConvSystemModel conSys in CurrentPersonalityModel.GetSystems<ConvSystemModel>() )
                {
                    if( ReferenceEquals( CurrentEDACSIPSystemModel, conSys ) )
                    {
                        continue;
                    }
                    if( this.CurrentTrunkSystemModel.SystemsScanned == null )
                    {
                        _systemsNotBeingScanned.Add( conSys );
                    }
                    else if( !this.CurrentTrunkSystemModel.SystemsScanned.Contains( conSys.Name ) )
                    {
                        _systemsNotBeingScanned.Add( conSys );
                    }
                    else
                    {
                        SystemsScannedandProtected.Add( conSys.Name, conSys.IsHidden );
                        selectedEDACSIPsystemLoadedscanned.Add( conSys.Name );
                    }

                }

                // The model's scanned names are replaced with those still matching a system, so a
                // name of a deleted system disappears. Example: ["X", "A"] with no system X
                // becomes ["A"].
                if( this.CurrentTrunkSystemModel.SystemsScanned != null )
                {
                    this.CurrentTrunkSystemModel.SystemsScanned = selectedEDACSIPsystemLoadedscanned;
                }
                this.NotifyOfPropertyChange( () => NotScannedCount );
                this.NotifyOfPropertyChange( () => ScannedCount );
            }
        }

        private void SetPriorityScannedSystems()
        {
            // Builds the priority scan choices from the main view: every EDACS IP system, then
            // every EDACS system that is not this view model.
            if( _edascsIpScanPrioritySystem != null )
            {
                ObservableCollection<object> sysCollection = new ObservableCollection<object>();
                foreach( object ipsys in PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList )
                {
                    sysCollection.Add( ipsys );
                }
                foreach( object edacsys in PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList )
                {
                    if( this != edacsys ) //if selected system is edacsip it must not be added as priority scan system
                    {
                        sysCollection.Add( edacsys );
                    }
                }

                _edascsIpScanPrioritySystem = sysCollection;
            }
        }

        private bool IsSystemAddedInScanList()
        {
            // True when any other EDACS IP model lists this system's name in its SystemsScanned;
            // matching is by name only.
            List<EDACSIPSystemModel> ipsysCollection = CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>();
            if( ipsysCollection.Count > 0 )
            {
                foreach( EDACSIPSystemModel ipsys in ipsysCollection )
                {
                    if( CurrentEDACSIPSystemModel != ipsys )
                    {
                        ObservableCollection<string> ipList = ipsys.SystemsScanned;
                        if( ipList != null )
                        {
                            if( ipList.Count > 0 )
                            {
                                foreach( string str in ipList )
                                {
                                    if( CurrentEDACSIPSystemModel.Name == str )
                                    {
                                        return true;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        private void TrnkChan_ErrorEventTrunkSet( Object obj, EventArgs e )
        {
            // Acts only when the reporting channel has the same Order as the selected failsoft
            // channel. The trunk set is then re-assigned so its setter re-runs, and the reporting
            // channel becomes the selection again.
            if( SelectedFailsoftChnListChannel != null && obj != null && ( (TrunkChannelViewModel)obj ).Order != null && ( (TrunkChannelViewModel)SelectedFailsoftChnListChannel ).Order.Equals( ( (TrunkChannelViewModel)obj ).Order ) )
            {
                // Re-assigning TrunkSet also runs the scan priority fan-out.
                TrunkSet = TrunkSet;
                SelectedFailsoftChnListChannel = obj;
            }
            RaisePropertyChanged( "FailsoftChnList" );
        }

        internal override void UpdateDataErrorDictionary()
        {
            // The base entries come first; the keys set here replace any base entries with the
            // same key.
            base.UpdateDataErrorDictionary();
            // Each key is a model property and its list names the view properties whose bindings
            // show that error. An error on "TrunkSet", for example, appears on TrunkSetData and
            // TrunkSetName.
            _dataErrors["GroupSet"] = new List<string>();
            _dataErrors["GroupSet"].Add( "GroupSetData" );
            _dataErrors["GroupSet"].Add( "GroupSetName" );

            _dataErrors["ICallSet"] = new List<string>();
            _dataErrors["ICallSet"].Add( "ICallSetData" );
            _dataErrors["ICallSet"].Add( "IndividualCallSetName" );
            _dataErrors["PCallSet"] = new List<string>();
            _dataErrors["PCallSet"].Add( "PCallSetData" );
            _dataErrors["PCallSet"].Add( "PhoneCallSetName" );
            _dataErrors["TrunkSet"] = new List<string>();
            _dataErrors["TrunkSet"].Add( "TrunkSetData" );
            _dataErrors["TrunkSet"].Add( "TrunkSetName" );
            _dataErrors["SelectedConvPrioritySystem"] = new List<string>();
            _dataErrors["SelectedConvPrioritySystem"].Add( "SelectedConvPrioritySystemData" );
            _dataErrors["SelectedConvPrioritySystem"].Add( "SelectedConvPrioritySystemName" );
            _dataErrors["SelectedConvPriorityChannel"] = new List<string>();
            _dataErrors["SelectedConvPriorityChannel"].Add( "SelectedConvPriorityChannelData" );
            _dataErrors["SelectedConvPriorityChannel"].Add( "SelectedConvPriorityChannelName" );
            _dataErrors["SelectedFailsoftChnListChannel"] = new List<string>();
            _dataErrors["SelectedFailsoftChnListChannel"].Add( "SelectedFailsoftChnListChannelData" );
            _dataErrors["SelectedFailsoftChnListChannel"].Add( "SelectedFailsoftChnListChannelName" );
            _dataErrors["SelectedEdacsIPScanPrioritySystem"] = new List<string>();
            _dataErrors["SelectedEdacsIPScanPrioritySystem"].Add( "SelectedEdacsIPScanPrioritySystemData" );
            _dataErrors["SelectedEdacsIPScanPrioritySystem"].Add( "SelectedEdacsIPScanPrioritySystemName" );
            // An error on any one octet also shows on the combined RadioTxtLink field.
            _dataErrors["RadioTxtLinkIPAddr0"] = new List<string>();
            _dataErrors["RadioTxtLinkIPAddr0"].Add( "RadioTxtLink" );
            _dataErrors["RadioTxtLinkIPAddr0"].Add( "RadioTxtLinkIPAddr0" );
            _dataErrors["RadioTxtLinkIPAddr1"] = new List<string>();
            _dataErrors["RadioTxtLinkIPAddr1"].Add( "RadioTxtLink" );
            _dataErrors["RadioTxtLinkIPAddr1"].Add( "RadioTxtLinkIPAddr1" );

            _dataErrors["RadioTxtLinkIPAddr2"] = new List<string>();
            _dataErrors["RadioTxtLinkIPAddr2"].Add( "RadioTxtLink" );
            _dataErrors["RadioTxtLinkIPAddr2"].Add( "RadioTxtLinkIPAddr2" );
            _dataErrors["RadioTxtLinkIPAddr3"] = new List<string>();
            _dataErrors["RadioTxtLinkIPAddr3"].Add( "RadioTxtLink" );
            _dataErrors["RadioTxtLinkIPAddr3"].Add( "RadioTxtLinkIPAddr3" );
        }

        /// <summary>
        /// Virtualized Dispose method.  Here we we unsubscribe from all event Handlers
        /// </summary>
        /// <param name="disposing"></param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool disposing )
        {
            // When disposing, the handlers are removed first and the base is disposed in finally,
            // so the base still runs if unsubscribing throws.
            if( disposing )
            {
                try
                {
                    OnUnSubscribeHandler();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                // On the finalizer path only the base is disposed; the handlers are not touched.
                base.Dispose( false );
            }
        }
    }
}
