/*
 * Backs one conventional channel row in the editor: almost every bindable property reads or writes
 * a ConvChannelModel, and setters first ask the owning ConvSetViewModel, through
 * IsGlobalSetModified, whether the change may be applied. The four signaling choices are stored as
 * a single Signalling code in the model (0 None, 1 Tone Encode, 2 MDC, 3 G-Star). The _signaling
 * list is indexed by that same code, and the None, ToneEncode, MDC and GStar properties keep the
 * code, the cached flags and the selected list entry in step. Enable flags and tooltips are
 * recomputed on every read from the active radio, the band split, option models and bRule. The
 * copy constructor subscribes to the Caliburn event aggregator so that option, name, audio-file,
 * band-split and synopsis messages reach the Handle overloads, and Dispose publishes a delete
 * message and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;
using System.Runtime.ExceptionServices;
using VoiceAnnunciationUtilities;
using System.Diagnostics;

namespace RPM2_ViewModel
{
	/// <summary>
	/// The whole class is kept out of YAML serialization. The IHandle interfaces mean that, once
	/// SubscribeEvents has registered the instance, the aggregator calls the matching Handle
	/// overload for each of these message types.
	/// </summary>
	[YamlSerializeAttribute(YamlSerializeMethod.Never), DefaultMember("Item")]
	public class ConvChannelViewModel : ErrorModelBase, IChildObject, IHandle<OptionsGeneralOptionsViewModel>, IHandle<NameHolder>, IHandle<VACFileChangeMode>, IHandle<PersonalitySynopsisViewModel>, IHandle<AudioSettingsViewModel>
	{
		/// <summary>
		/// Backing delegate for SelectAllTextEvent; handlers are combined into it and removed from
		/// it by the custom add and remove accessors.
		/// </summary>
		private EventHandler selectAllTextEventHandler;

		/// <summary>
		/// Backing delegate for FrequencyChanged, which the TxFreq and RxFreq setters raise with
		/// the old and new parsed values.
		/// </summary>
		private EventHandler<FrequencyChangedEventArgs> frequencyChangedHandler;

		public PropVsRadioCollection _propertyVsRadioColl = null;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public RadioBandSplitDefinitionViewModel _radioBandSplit = null;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public NameHolder _nameHolder = null;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public List<string> _addedRadios;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public AddedRadioCollectionType _radioCollectionMode;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<string> _efb;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool _dontDelete = false;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool focusFlag;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string sTxMin;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string sTxMax;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string sRxMin;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string sRxMax;

		/// <summary>
		/// Integer bounds printed in the Tx and Rx frequency tooltips. The format strings append a
		/// fixed decimal suffix, so a txMin of 136 is displayed as 136.00000.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txMin = 0;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txMax = 0;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int rxMin = 0;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int rxMax = 0;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txLowDbl = 0;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txHighDbl = 0;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool txChannelSpace = false;

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool rxChannelSpace = false;

		public bool bTxtoRxValidation = false;

		/// <summary>
		/// Cached NPSPAC preference flag. Every read of IsNpspacEnabledInPreference reloads it from
		/// CommonFunctionalities.UseNPSPAC, and ShowNpspacToolTip reads the field directly.
		/// </summary>
		private bool m_IsNpspacEnabledInPreference;

		/// <summary>
		/// Override flag from the general options. It is set by both constructors and by
		/// Handle(OptionsGeneralOptionsViewModel), and passed to bRule when NPSPAC availability is
		/// decided.
		/// </summary>
		private bool m_IsNpspacEnabledInOptions = false;

		/// <summary>
		/// New-range flag handed to bRule.setupNpspacControl; set from the synopsis or
		/// CommonFunctionalities and updated through IsRangeNew.
		/// </summary>
		private bool m_isnewrange = false;

		private int activeRadioId = 0;

		private string _Order;

		private string _channelGuid = null;

		private string _name;

		private bool _validFreq;

		private string _channel = null;

		private string _txFreq = null;

		private string _rxFreq = null;

		private string _txCG;

		private string _errorMessage;

		private string _rxCG;

		private string activeRadioType;

		private string txActiveBandSplit;

		private string rxActiveBandSplit;

		private string _txAddress;

		private string _rxAddress;

		private string _longName;

		private List<string> _pTTPolarityList = null;

		private List<string> _powerList = null;

		private List<string> _voiceModeList = null;

		private List<string> _bandWidthList = null;

		private string _power;

		private string _voiceMode;

		private string _bandWidth;

		private string _bandSplit;

		private string _showTxCGToolTip;

		private string _showRxCGToolTip;

		private ObservableCollection<VoiceDataProgramInfo> _vACollections;

		private VoiceDataProgramInfo _selectedVA = null;

		private bool _data = false;

		private bool _isDataChecked;

		private bool _isVoiceModeEnable = false;

		private bool _isGStarEnabled;

		private string _pTTPolarity;

		private double txMinFreq = 0.0;

		private double txMaxFreq = 0.0;

		private double rxMinFreq = 0.0;

		private double rxMaxFreq = 0.0;

		private bool _none;

		private bool _toneEncode = false;

		private bool _mDC = false;

		private bool _mDCSTEEnable;

		private bool _gStar = false;

		private bool _gStarCGEnable = false;

		private bool _isChkT99Decode;

		private bool _isChkGStarCG;

		private bool _isChkGStarSTE;

		private bool _isChkMDCSTE;

		/// <summary>
		/// Signaling entries built by CmbSignalingOptions. Position 0 to 3 matches the model's
		/// Signalling code, so code 2 selects _signaling[2], the MDC entry. Code throughout indexes
		/// this list directly, so it must hold all four entries before any signaling property is
		/// read.
		/// </summary>
		private ObservableCollection<ConvSignaling> _signaling;

		private ConvSignaling _selectedSignaling;

		private string _selectedSignalingName;

		private bool _cCT;

		private bool _scan = false;

		private bool _npspac = false;

		private bool _isTxCGError = false;

		private bool _isRxCGError = false;

		private bool _fixPower = false;

		private bool _alterTone;

		private bool _sTE = false;

		private bool _txBusy = false;

		private bool _backLight;

		/// <summary>
		/// Error state last published by CheckInComplete; used only to detect a change so the
		/// aggregator is not notified on every error-count event.
		/// </summary>
		private bool _inComplete = false;

		private bool _isEnablePTTPolarity;

		private bool _isAddressEnable = false;

		private bool _isSTEEnable = false;

		private string _rxFreqDetail;

		private bool _isTxAddressError = false;

		private bool _isRxAddressError = false;

		private bool _isTxBusyEnable = false;

		private bool _isScanEnable = false;

		private bool _isCCTEnable = false;

		private bool _isAlterToneEnable = false;

		private bool _isBandWidthListEnable;

		private bool _isVoiceModeListEnable = false;

		private bool _isPowerListEnable = false;

		private bool _isChannelsCountReached = false;

		private bool _isLongNameError = false;

		private bool _enableMandown = false;

		private bool _allowTalkaround = false;

		private bool _txBusyOverride = false;

		private bool _isLoggingRecorderchecked = false;

		private PropVsRadioCollection _propVsRadioCollection;

		private string _radioTypeForGS;

		private List<string> _intelligentLightings = null;

		private string _selectedIntelligentLighting;

		/// <summary>
		/// The model that holds the channel's persisted values; nearly every public property reads
		/// from or writes to it.
		/// </summary>
		private ConvChannelModel _currentConvChannelModel;

		private object _baseSetsViewmodel = null;

		//
		// Copy Constructor
		//
		public ConvChannelViewModel(ConvChannelViewModel copyConvChannel, NameHolder nameHolder) : base(copyConvChannel)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "ConvChannelViewModel(const ConvChannelViewModel^ copyConvChannel ,NameHolder^ nameHolder ):ErrorModelBase((ErrorModelBase^)copyConvChannel)" });

				// The model, the collections and the lists are taken by reference from the source
				// rather than rebuilt, so the copy works on the same ConvChannelModel and the same
				// signaling list as the source.
				this._isRxCGError = copyConvChannel._isRxCGError;
				this._isTxCGError = copyConvChannel._isTxCGError;
				this._currentConvChannelModel = copyConvChannel._currentConvChannelModel;

				//We are using Eventaggregator.Publish( this ) at many places in ConvChannelViewModel code. Because of serialization, injected object will be moved to different appdomain, so injected eventaggregator also needs to be reinialized.
				this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
				this._addedRadios = copyConvChannel._addedRadios;
				this._addedRadioBandSplitCollection = copyConvChannel._addedRadioBandSplitCollection;
				this._nameHolder = nameHolder;

				// The audio file list is taken fresh from VoiceAnnunciationUtility, not from the
				// source, so the copy binds to whatever set of files is current.
				this._vACollections = VoiceAnnunciationUtility.AudioFiles;
				this.activeRadioType = copyConvChannel.activeRadioType;
				this._Order = copyConvChannel._Order;
				this._name = copyConvChannel._name;
				this._longName = copyConvChannel._longName;
				this._validFreq = copyConvChannel._validFreq;
				this._radioTypeForGS = copyConvChannel._radioTypeForGS;

				this.txHighDbl = copyConvChannel.txHighDbl;
				this.txLowDbl = copyConvChannel.txLowDbl;
				this.sTxMin = copyConvChannel.sTxMin;
				this.sTxMax = copyConvChannel.sTxMax;
				this.sRxMin = copyConvChannel.sRxMin;
				this.sRxMax = copyConvChannel.sRxMax;
				this._selectedVA = copyConvChannel._selectedVA;

				// The NPSPAC flags come from the current personality's view models rather than
				// from the source channel. If the general options view model is null, the options
				// flag keeps its default of false.
				OptionsGeneralOptionsViewModel optGenOpt = PersonalityDistributor._currentPersViewModel.optGeneralOpts;

				if (optGenOpt != null)
				{
					this.m_IsNpspacEnabledInOptions = optGenOpt.OptsGOOverrideNPSPAC;
				}

				this.m_IsNpspacEnabledInPreference = PersonalityDistributor._currentPersViewModel.perSynop.IsNpspacEnabledInPreference;
				this.m_isnewrange = PersonalityDistributor._currentPersViewModel.perSynop.IsRangeNew;

				this.txMin = copyConvChannel.txMin;
				this.txMax = copyConvChannel.txMax;
				this.rxMin = copyConvChannel.rxMin;
				this.rxMax = copyConvChannel.rxMax;

				this._txCG = copyConvChannel._txCG;
				this._rxCG = copyConvChannel._rxCG;

				this._none = copyConvChannel._none;
				this._gStar = copyConvChannel._gStar;
				this._toneEncode = copyConvChannel._toneEncode;
				this._mDC = copyConvChannel._mDC;
				this._signaling = copyConvChannel._signaling;
				this._selectedSignaling = copyConvChannel._selectedSignaling;
				this._gStarCGEnable = copyConvChannel._gStarCGEnable;
				this._sTE = copyConvChannel._sTE;
				this._isChkT99Decode = copyConvChannel._isChkT99Decode;
				this._cCT = copyConvChannel._cCT;
				this._scan = copyConvChannel._scan;
				this._backLight = copyConvChannel._backLight;
				this._fixPower = copyConvChannel._fixPower;
				this._enableMandown = copyConvChannel._enableMandown;
				this._allowTalkaround = copyConvChannel._allowTalkaround;
				this._alterTone = copyConvChannel._alterTone;
				this._txBusy = copyConvChannel._txBusy;
				this._txBusyOverride = copyConvChannel._txBusyOverride;
				this._npspac = copyConvChannel._npspac;
				this._isChkGStarCG = copyConvChannel._isChkGStarCG;
				this._isChkGStarSTE = copyConvChannel._isChkGStarSTE;
				this._isChkMDCSTE = copyConvChannel._isChkMDCSTE;
				this._isChkT99Decode = copyConvChannel._isChkT99Decode;
				this._isGStarEnabled = copyConvChannel._isGStarEnabled;
				this._mDCSTEEnable = copyConvChannel._mDCSTEEnable;
				this._data = copyConvChannel._data;
				this._pTTPolarity = copyConvChannel._pTTPolarity;
				this._isEnablePTTPolarity = copyConvChannel._isEnablePTTPolarity;
				this._voiceMode = copyConvChannel._voiceMode;
				this._propVsRadioCollection = copyConvChannel._propVsRadioCollection;
				this._bandWidth = copyConvChannel._bandWidth;
				this._bandWidthList = copyConvChannel._bandWidthList;
				this._powerList = copyConvChannel._powerList;
				this._txAddress = copyConvChannel._txAddress;
				this._rxAddress = copyConvChannel._rxAddress;

				this._gStar = copyConvChannel._gStar;
				this._isChkGStarCG = copyConvChannel._isChkGStarCG;
				this._isChkGStarSTE = copyConvChannel._isChkGStarSTE;
				this._isChkMDCSTE = copyConvChannel._isChkMDCSTE;
				this._isCCTEnable = copyConvChannel._isCCTEnable;
				this._isChkT99Decode = copyConvChannel._isChkT99Decode;

				this._isAddressEnable = copyConvChannel._isAddressEnable;
				this._isAlterToneEnable = copyConvChannel._isAlterToneEnable;
				this._isScanEnable = copyConvChannel._isScanEnable;

				this._isBandWidthListEnable = copyConvChannel._isBandWidthListEnable;
				this._isVoiceModeListEnable = copyConvChannel._isVoiceModeListEnable;
				this._isPowerListEnable = copyConvChannel._isPowerListEnable;

				this._txFreq = copyConvChannel._txFreq;
				this._rxFreq = copyConvChannel._rxFreq;
				this._power = copyConvChannel._power;

				this._inComplete = copyConvChannel._inComplete;

				this._isChannelsCountReached = copyConvChannel._isChannelsCountReached;

				this._intelligentLightings = copyConvChannel._intelligentLightings;

				this._selectedIntelligentLighting = copyConvChannel._selectedIntelligentLighting;

				this.bTxtoRxValidation = copyConvChannel.bTxtoRxValidation;

				//// Initialize error panel fields
				SetDefaultErrorFields();
				// SetDefaultErrorFields resets AdditionalErrorString to its placeholder, so the
				// source's string is copied back only after that call has run.
				this._errorPanelFields._additionalErrorString = copyConvChannel._errorPanelFields._additionalErrorString;

				// Passes CopyErrorFromChild the source's owner and child guids together with the
				// new owner's guid and this Guid. The error panel entry is then relabelled with
				// the new owner's current name.
				CopyErrorFromChild(copyConvChannel._nameHolder._guid, copyConvChannel._guid, nameHolder._guid, this.Guid, nameHolder.@object, this);
				UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);

				// Subscribing is the last step, so aggregator messages cannot reach Handle
				// overloads that read fields not yet copied.
				SubscribeEvents();

				Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "ConvChannelViewModel(const ConvChannelViewModel^ copyConvChannel ,NameHolder^ nameHolder ):ErrorModelBase((ErrorModelBase^)copyConvChannel)" });
			}
			catch (Exception)
			{
				// Calling base.Dispose directly skips the override, so DestroyChannel's delete
				// message and unsubscription do not run for an object whose construction failed.
				// The exception is then rethrown to the caller.
				base.Dispose(true);
				throw;
			}
		}
		public ConvChannelViewModel(ConvChannelModel @set) : base(@set)
		{
			try
			{

				// Every property accessor goes through this model, so it is stored before anything
				// else reads a property.
				this._currentConvChannelModel = @set;

				this._vACollections = VoiceAnnunciationUtility.AudioFiles;

				// Unlike the copy constructor, this one reads the NPSPAC preference and range
				// flags from CommonFunctionalities and the override from the personality's
				// GeneralOptionsModel. It does not call SubscribeEvents.
				this.m_IsNpspacEnabledInPreference = CommonFunctionalities.UseNPSPAC;
				this.m_isnewrange = CommonFunctionalities.IsRangeNew;

				// Npspac Changes
				GeneralOptionsModel generalOptions = CurrentPersonalityModel.GetOption<GeneralOptionsModel>(ViewModelEnum.GeneralOptions);
				if (generalOptions != null)
				{
					this.m_IsNpspacEnabledInOptions = generalOptions.OverrideDefaultNPSPAC;
				}
				// InitDefaultValues builds the signaling list and reads Data and the active radio,
				// so it needs the model assigned above.
				InitDefaultValues();
			}
			catch (Exception)
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Built by the reader of a saved personality: adds its channel model to the set being read
		/// (named by the current personality's TempNameHolder, as P25Group() finds its set), and
		/// clears the model's personality link as ConvSetViewModel() does.
		/// </summary>
		public ConvChannelViewModel()
			: this(PersonalityDistributor._currentPersModel.AddChannel<ConvChannelModel>(((ConvSetViewModel)PersonalityDistributor._currentPersViewModel.TempNameHolder.@object).CurrentConvSetModel, false))
		{
			// The chained constructor has already built the signaling list; the owning set is
			// assigned here, afterwards, from the same TempNameHolder object that supplied the set
			// model.
			ParentObject = (ConvSetViewModel)PersonalityDistributor._currentPersViewModel.TempNameHolder.@object;
			_currentConvChannelModel.CurrentPersonalityModel = null;
		}

		//
		// Destructor
		//
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// On explicit disposal DestroyChannel runs first. The finally block makes sure base
			// cleanup still happens if publishing or unsubscribing throws. Finalizer-style calls
			// (disposing false) go straight to the base.
			if (disposing)
			{
				try
				{
					DestroyChannel();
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
		private void DestroyChannel()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "~ConvChannelViewModel()" });

			//Raise an event to inform whether the channel is new or existing channel
			this._eventAggregator.Publish(new ChannelDeleteEventAggregator(this));

			// Deactivation and unsubscription follow the delete message, so subscribers handling
			// that message still see a live, subscribed channel.
			this.ViewModelDeactivate();
			UnSubscribeEvents();

			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "~ConvChannelViewModel()" });
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public virtual event EventHandler SelectAllTextEvent
		{
			// Synchronized locks the instance for each add and remove, so concurrent subscriptions
			// cannot lose a handler while Delegate.Combine rebuilds the list.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				selectAllTextEventHandler = (EventHandler)Delegate.Combine(selectAllTextEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				selectAllTextEventHandler = (EventHandler)Delegate.Remove(selectAllTextEventHandler, value);
			}
		}
		protected virtual void raise_SelectAllTextEvent(object value0, EventArgs value1)
		{
			// The delegate is copied to a local before the null check, so a handler removed on
			// another thread between the check and the call cannot cause a null invocation.
			EventHandler eventHandler = selectAllTextEventHandler;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public virtual event EventHandler<FrequencyChangedEventArgs> FrequencyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				frequencyChangedHandler = (EventHandler<FrequencyChangedEventArgs>)Delegate.Combine(frequencyChangedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				frequencyChangedHandler = (EventHandler<FrequencyChangedEventArgs>)Delegate.Remove(frequencyChangedHandler, value);
			}
		}
		protected virtual void raise_FrequencyChanged(object value0, FrequencyChangedEventArgs value1)
		{
			EventHandler<FrequencyChangedEventArgs> eventHandler = frequencyChangedHandler;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}
		public virtual void Handle(AudioSettingsViewModel audiosettings)
		{
			// The logging-recorder flag is read from the personality's AudioSettingsModel on every
			// get, so announcing the change is enough for the binding to refresh.
			NotifyOfPropertyChange("IsLoggingRecorderchecked");
		}

		public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
		{
			base.Handle(message);

			// Rebuilding replaces _signaling with a new list whose G-Star availability follows the
			// new radio's IsVoiceModeEnable; the notifications below make bindings re-read the
			// list and every signaling flag.
			CmbSignalingOptions();

			NotifyOfPropertyChange("MDC");
			NotifyOfPropertyChange("None");
			NotifyOfPropertyChange("ToneEncode");
			NotifyOfPropertyChange("IsEnableMDCSTE");
			NotifyOfPropertyChange("IsEnableGStarCG");
			NotifyOfPropertyChange("SelectedSignaling");
			NotifyOfPropertyChange("SelectedSignalingName");
			NotifyOfPropertyChange("GStar");
			NotifyOfPropertyChange("SignalingObj");
			NotifyOfPropertyChange("IsDaytonaType");

			// Resets the selection to the None entry and re-decides Tone Encode availability, the
			// same way InitDefaultValues does. The entry is enabled only when IsToneEnable reports
			// configured tones (it returns false) and the radio is not a Unity mobile.
			this._selectedSignaling = this._signaling[0];
			if (!IsToneEnable && IsRadioTypeSupported)
			{
				this._signaling[1].IsEnable = true;
			}
			else
			{
				this._signaling[1].IsEnable = false;
			}
		}

		public virtual void Handle(PersonalitySynopsisViewModel persSynop)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(OptionsGeneralOptionsViewModel^)" });

			// The IsNpspacEnabledInPreference and IsRangeNew setters also raise IsNpspacEnable and
			// ShowNpspacToolTip, so NPSPAC controls refresh when the synopsis changes. A null
			// message changes nothing.
			if (persSynop != null)
			{
				this.IsNpspacEnabledInPreference = persSynop.IsNpspacEnabledInPreference;
				this.IsRangeNew = persSynop.IsRangeNew;
				Logger.Debug(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(OptionsGeneralOptionsViewModel^)", "this->m_IsNpspacEnabledInOptions", this.m_IsNpspacEnabledInOptions.ToString() });
			}

			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(NameHolder^)" });
		}

		public virtual void Handle(OptionsGeneralOptionsViewModel optsGeneralOpts)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(OptionsGeneralOptionsViewModel^ optsGeneralOpts)" });

			if (optsGeneralOpts != null)
			{
				// Only the cached flag changes here; no property notification is raised, so NPSPAC
				// bindings pick up the new value the next time they are refreshed.
				this.m_IsNpspacEnabledInOptions = optsGeneralOpts.OptsGOOverrideNPSPAC;
			}

			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(OptionsGeneralOptionsViewModel^ optsGeneralOpts)" });
		}

		public virtual void Handle(VACFileChangeMode FileChangeMode)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)" });
				NotifyOfPropertyChange("IsVAOptEnable");

				// The selected file is tracked by its Index, because the new collection holds
				// different objects than the one the selection came from.
				if (SelectedVA != null)
				{
					// Save primary key ( Index of SelectedVA ).
					int selectedVAIndex = SelectedVA.Index;
					ObservableCollection<VoiceDataProgramInfo> newCollection = VoiceAnnunciationUtility.AudioFiles;
					// Assigning an empty name to SelectedVAName changes nothing unless an import
					// is running, in which case it searches the list for an entry named "".
					SelectedVAName = "";

					// Only in Update mode is the model's SelectedVA rebound to the new object with
					// the same Index. In other modes the model keeps the old object, and the
					// SelectedVA getter still matches it against the new list by Index.
					if (FileChangeMode == VACFileChangeMode.Update)
					{
						foreach (VoiceDataProgramInfo eachVA in newCollection)
						{
							if (eachVA.Index == selectedVAIndex)
							{
								CurrentConvChannelModel.SelectedVA = eachVA;
								break;
							}
						}
					}
					// Raise property-changed event to refresh display.
					VACollections = newCollection;
					NotifyOfPropertyChange("SelectedVA");
				}
				else
				{
					VACollections = VoiceAnnunciationUtility.AudioFiles;
				}

				Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)" });
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(VACFileChangeMode FileChangeMode)", e.Message, e.StackTrace });
				// The error is logged with its stack trace and then rethrown, so the message
				// publisher still sees the failure.
				throw;
			}
		}

		public virtual void Handle(NameHolder message)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(NameHolder^ nameHolder)" });

			// Acts only when the message equals this channel's owner holder; the stored reference
			// is then replaced by the incoming one and the error panel takes the new current name.
			if (this._nameHolder.Equals(message))
			{
				this._nameHolder = message;
				_errorPanelFields.Name = message._currentName;
			}

			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "Handle(NameHolder^ nameHolder)" });
		}

		public virtual void SetDefaultErrorFields()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "SetDefaultErrorFields()" });

			// Fills the error panel descriptor that reports this channel. Owner name, guid, object
			// and the global-set flag are copied only when a name holder is present, so with a
			// null holder those fields keep their earlier values.
			_errorPanelFields.Element = "Conventional Frequency";

			NameHolder nameHolder = this._nameHolder;
			if (nameHolder != null)
			{
				_errorPanelFields.Name = nameHolder._currentName;
				_errorPanelFields.Guid = nameHolder._guid;
				_errorPanelFields.ErrObject = nameHolder.@object;
				// The owner object is cast to ErrorModelBase, so a holder whose object is not an
				// ErrorModelBase throws InvalidCastException here.
				IsGlobelSet = ((ErrorModelBase)nameHolder.@object).IsGlobelSet;
			}
			_errorPanelFields.ChildGuid = Guid;
			_errorPanelFields.AdditionalErrorString = " for Channel 0000";

			_errorPanelFields.ErrChildObject = this;
			_errorPanelFields.Field = "";
			_errorPanelFields.Detail = "";
			_errorPanelFields.ControlName = "";

			// The radio type is recorded only on the global page, where a channel can belong to
			// several radios; elsewhere it is cleared.
			if ((PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage))
			{
				_errorPanelFields.RadioType = RadioTypeForGS;
			}
			else
			{
				_errorPanelFields.RadioType = "";
			}


			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "SetDefaultErrorFields()" });
		}

		public void SubscribeEvents()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "SubscribeEvents()" });

			// ErrCountChanged runs CheckInComplete whenever the error count changes, which keeps
			// InComplete and the published state in step.
			this.IsErrorCountChanged += new EventHandler(ErrCountChanged);
			this._eventAggregator.Subscribe(this);

			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "SubscribeEvents()" });
		}

		public void UnSubscribeEvents()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "UnSubscribeEvents()" });

			// Removing a newly created delegate works because delegates are equal when they share
			// target and method, so this undoes the subscription made in SubscribeEvents.
			this.IsErrorCountChanged -= new EventHandler(ErrCountChanged);
			this._eventAggregator.Unsubscribe(this);

			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "UnSubscribeEvents()" });
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string RadioTypeForGS
		{
			get
			{
				return _radioTypeForGS;
			}

			set
			{
				_radioTypeForGS = value;
				RaisePropertyChanged("RadioTypeForGS");
			}
		}

		//
		// Exchange Group
		//
		[CompareProperty("Channel Number", 1, false, "", "", false)]
		[DefaultValue("0")]
		public string Order
		{
			get
			{
				return CurrentConvChannelModel.Order;
			}
			set
			{
				// Every gated setter in this class follows this pattern. With no owning set the
				// write always happens; otherwise the set's IsGlobalSetModified is given the old
				// and new values, and when it returns false nothing is stored or raised.
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.Order, value))
				{
					// A null or empty channel number is stored as "0", matching the DefaultValue.
					if (value == null || value == String.Empty)
					{
						CurrentConvChannelModel.Order = "0";
					}
					else
					{
						CurrentConvChannelModel.Order = value;
					}
					NotifyOfPropertyChange("Order");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ChannelGuid
		{
			get
			{
				return _channelGuid;
			}
			set
			{
				_channelGuid = value;
			}
		}
		[CompareProperty("Channel Name", 2, false, "", "", false)]
		[DefaultValue("")]
		public string ChannelName
		{
			get
			{
				return CurrentConvChannelModel.Name;
			}
			set
			{
				// The gate compares against the model's ChannelName while the getter and the write
				// use Name.
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.ChannelName, value))
				{
					// Names are stored in upper case, so "base 1" becomes "BASE 1"; null becomes
					// an empty string.
					if (value == null)
						CurrentConvChannelModel.Name = "";
					else
						CurrentConvChannelModel.Name = value.ToUpper();

					RaisePropertyChanged("ChannelName");
					NotifyOfPropertyChange("InComplete");
					if (_eventAggregator != null)
					{
						// ConvFreqSetEvent is published only when an aggregator has been assigned,
						// so a channel built without one can still be renamed.
						_eventAggregator.Publish(new ConvFreqSetEvent(this));
					}

				}
			}
		}
		[DefaultValue("")]
		public string LongName
		{
			get
			{
				return CurrentConvChannelModel.LongName;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.LongName, value))
				{
					// Clears the long-name error flag without raising IsLongNameError, so a bound
					// error indicator updates only when something else notifies it.
					_isLongNameError = false;
					CurrentConvChannelModel.LongName = value;
					RaisePropertyChanged("LongName");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsLongNameEnable
		{
			get
			{
				// True when the active radio's ID is one of the listed values or
				// CommonFunctionalities.IsXLType accepts it; the setter ignores assignments.
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 126 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 199 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 265 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 153 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 151 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 272 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 273 ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131 ||
					CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				{
					return true;
				}
				return false;
			}
			set
			{
			}
		}
		[DefaultValue(true)]
		public bool ValidFreq
		{
			get
			{
				return _validFreq;
			}
			set
			{
				_validFreq = value;
				RaisePropertyChanged("ValidFreq");
			}
		}
		public unsafe bool IsValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
		{
			// Range bounds are divided by 1,000,000 before comparison with the channel
			// frequencies. For example, a TxUpper of 174000000 compares as 174.0, so a Tx of 150.5
			// passes that bound. Both ends of both ranges are inclusive.
			return (fr->TxUpper / 1000000.0 >= txFreq && fr->TxLower / 1000000.0 <= txFreq && fr->RxUpper / 1000000.0 >= rxFreq && fr->RxLower / 1000000.0 <= rxFreq);
		}
		public unsafe bool IsTxValidRange(CRadioFreqRange* fr, double txFreq)
		{
			return (fr->TxUpper / 1000000.0 >= txFreq && fr->TxLower / 1000000.0 <= txFreq);
		}
		public unsafe bool IsRxValidRange(CRadioFreqRange* fr, double rxFreq)
		{
			return (fr->RxUpper / 1000000.0 >= rxFreq && fr->RxLower / 1000000.0 <= rxFreq);
		}

		public unsafe bool IsRxInValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
		{
			// When TxFreq already has a recorded error the method returns true without checking;
			// otherwise it returns whether txFreq lies inside the Tx range. rxFreq is not used.
			if (GetFieldDataError("TxFreq") == null)
			{
				if ((fr->TxUpper / 1000000.0 >= txFreq && fr->TxLower / 1000000.0 <= txFreq))
				{
					return true;
				}
				return false;
			}
			else
			{
				return true;
			}
		}

		public unsafe bool IsTxInValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
		{
			// Mirror of IsRxInValidRange: returns true if RxFreq already has an error, otherwise
			// checks rxFreq against the Rx range. txFreq is not used.
			if (GetFieldDataError("RxFreq") == null)
			{
				if ((fr->RxUpper / 1000000.0 >= rxFreq && fr->RxLower / 1000000.0 <= rxFreq))
				{
					return true;
				}
				return false;
			}
			else
			{
				return true;
			}
		}

		public unsafe int ValidateUnityTxBusinessRule(string value, double* claculatedFreq, ref string txFreqDetail, ref bool failedChanSpacing)
		{
			return 1;
		}

		public unsafe int ValidateDaytonaTxBusinessRule(string value, double* claculatedFreq, ref string txFreqDetail, ref bool failedChanSpacing)
		{
			return 1;
		}

		public unsafe int ValidateTxBusinessRule(string value, double* claculatedFreq, ref string txFreqDetail)
		{
			return 1;
		}
		//
		// Tx / Rx Group
		//
		[DefaultValue("000.00000")]
		public string TxFreq
		{
			get
			{
				return CurrentConvChannelModel.TxFreq;
			}
			set
			{
				// The old value is read before the gate so it can be reported in FrequencyChanged
				// after the model has been updated.
				string oldTxFreq = CurrentConvChannelModel.TxFreq;

				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.TxFreq, value))
				{
					CurrentConvChannelModel.TxFreq = value;

					double oldFreq = 0, newFreq = 0;
					// TryParse leaves 0 on failure, so an empty or non-numeric value such as "abc"
					// is reported as 0 in the event rather than throwing.
					Double.TryParse(oldTxFreq, out oldFreq);
					Double.TryParse(value, out newFreq);
					// Listeners receive the change before the property notifications below. The
					// RxFreq, band-width, NPSPAC and tooltip notifications follow because all of
					// them depend on this frequency.
					raise_FrequencyChanged(this, new FrequencyChangedEventArgs(oldFreq, newFreq, "Tx Frequency"));

					RaisePropertyChanged("TxFreq");
					RaisePropertyChanged("RxFreq");
					RaisePropertyChanged("IsBandWidthListEnable");
					RaisePropertyChanged("IsTxFreqHasError");
					RaisePropertyChanged("IsNpspacEnable");
					RaisePropertyChanged("ToolTipForTxFreq");
					RaisePropertyChanged("ShowBandWidthListToolTip");
					RaisePropertyChanged("ShowNpspacToolTip");
				}
			}
		}
		public unsafe string FormErrorMessageForRx(string value, CRadioFreqRange* fr)
		{
			return "";
		}

		[DefaultValue("000.00000")]
		public string RxFreq
		{
			get
			{
				return CurrentConvChannelModel.RxFreq;
			}
			set
			{
				// Same steps as the TxFreq setter, labelled "Rx Frequency". It additionally raises
				// IsRxFreqEnabled.
				string oldRxFreq = CurrentConvChannelModel.RxFreq;

				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.RxFreq, value))
				{
					CurrentConvChannelModel.RxFreq = value;

					double oldFreq = 0, newFreq = 0;
					Double.TryParse(oldRxFreq, out oldFreq);
					Double.TryParse(value, out newFreq);
					FrequencyChangedEventArgs reFrequencyChanged = new FrequencyChangedEventArgs(oldFreq, newFreq, "Rx Frequency");
					raise_FrequencyChanged(this, reFrequencyChanged);

					RaisePropertyChanged("RxFreq");
					RaisePropertyChanged("TxFreq");
					RaisePropertyChanged("IsBandWidthListEnable");
					RaisePropertyChanged("IsRxFreqHasError");
					RaisePropertyChanged("IsNpspacEnable");
					RaisePropertyChanged("ToolTipForRxFreq");
					RaisePropertyChanged("IsRxFreqEnabled");
					RaisePropertyChanged("ShowBandWidthListToolTip");
					RaisePropertyChanged("ShowNpspacToolTip");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowLongNameToolTip
		{
			get
			{
				// Three translated lines joined with newlines and commas; nothing depends on the
				// channel's state.
				return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("ID_XL_Radio").ToString() + ", \n" + Translate.Translate("ID_XG100M_CH100").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string IntelligentToolTip
		{
			get
			{
				return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("ID_XL_Radio").ToString();
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowXGToolTip
		{
			get
			{
				return Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("XG_15P").ToString() + ", " + Translate.Translate("XG_25P").ToString() + ", \n" + Translate.Translate("XG_75P").ToString() + ", " + Translate.Translate("XG_75PE").ToString() + ", \n" + Translate.Translate("XG_25M").ToString() + ", " + Translate.Translate("XG_75M").ToString() + "\n";
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsSupportedRadioType
		{
			get
			{
				// Null-guarded all the way to the active band split, so it returns false rather
				// than throwing before a personality is loaded. The result is true only for the
				// listed radio IDs.
				if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null)
				{
					if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 129) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 135) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 133) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 132) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 136) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 144) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 137) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 130) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 149))
					{
						return true;
					}
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsTxFreqHasError
		{
			get
			{
				if (_errors != null && _errors.ContainsKey("TxFreq"))
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ToolTipForTxFreq
		{
			get
			{
				if (_errors != null && _errors.ContainsKey("TxFreq"))
				{
					// With txMin 136 and txMax 174 this yields the translated prefix followed by
					// "136.00000 - 174.00000". It is empty when TxFreq has no recorded error or
					// _errors is null.
					return String.Format((Translate.Translate("EnValBet").ToString() + "{0}.00000") + " - " + "{1}.00000", txMin, txMax);
				}
				return "";
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsTxFreqValidRange
		{
			get
			{

				if (_errors != null && _errors.ContainsKey("TxFreq"))
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool InComplete
		{
			get
			{
				// Reflects the model's own HasError, not the _inComplete cache kept by
				// CheckInComplete.
				return (CurrentConvChannelModel.HasError);
			}
		}
		[DefaultValue(false)]
		public bool IsRxFreqEnabled
		{
			get
			{
				// Rx entry is disabled when the effective band split's TxLowDbl exceeds 800; for
				// example, 806 disables it and 450 leaves it enabled. A missing personality or
				// synopsis leaves it enabled.
				if ((CurrentPersonalityModel != null) && (CurrentPersonalityModel.PersonalitySynopsisModel != null) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl > 800)
				{
					return false;
				}

				return true;
			}
		}
		[DefaultValue(false)]
		public bool IsRxFreqHasError
		{
			get
			{
				if (_errors != null && _errors.ContainsKey("RxFreq"))
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ToolTipForRxFreq
		{
			get
			{
				if (_errors != null && _errors.ContainsKey("RxFreq"))
				{
					// With rxMin 136 and rxMax 174 this renders "136.00000 - 174.0000" after the
					// translated prefix, using the Rx bounds.
					return String.Format((Translate.Translate("EnValBet").ToString() + "{0}.00000") + " - " + "{1}.0000", rxMin, rxMax);
				}
				return "";
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ErrorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
				RaisePropertyChanged("ErrorMessage");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string RxFreqDetail
		{
			get
			{
				return _rxFreqDetail;
			}
			set
			{
				_rxFreqDetail = value;
				RaisePropertyChanged("RxFreqDetail");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowTxCGToolTip
		{
			get
			{
				return Translate.Translate("ExtDataOpNotEnbl").ToString();
			}
		}

		//
		// Common Group
		//
		[DefaultValue("")]
		public string TxCG
		{
			get
			{
				return CurrentConvChannelModel.TxCG;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.TxCG, value))
				{
					CurrentConvChannelModel.TxCG = value;
					RaisePropertyChanged("TxCG");
					RaisePropertyChanged("IsTxCGError");
					RaisePropertyChanged("STE");
					RaisePropertyChanged("IsSTEEnable");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowRxCGToolTip
		{
			get
			{
				return _showRxCGToolTip;
			}
			set
			{
				_showRxCGToolTip = value;
				RaisePropertyChanged("ShowRxCGToolTip");
			}
		}
		[DefaultValue("")]
		public string RxCG
		{
			get
			{
				return CurrentConvChannelModel.RxCG;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.RxCG, value))
				{
					CurrentConvChannelModel.RxCG = value;
					RaisePropertyChanged("RxCG");
					RaisePropertyChanged("IsRxCGError");
					RaisePropertyChanged("STE");
					RaisePropertyChanged("IsSTEEnable");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsTxCGError
		{
			get
			{
				// Recomputed from the model on every read; the setter ignores its argument and
				// only refreshes the cached field and raises the notification.
				return CurrentConvChannelModel != null && CurrentConvChannelModel.HasPropertyError("TxCG") != null;
			}
			set
			{
				_isTxCGError = (CurrentConvChannelModel != null && CurrentConvChannelModel.HasPropertyError("TxCG") != null);
				RaisePropertyChanged("IsTxCGError");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsRxCGError
		{
			get
			{
				return CurrentConvChannelModel != null && CurrentConvChannelModel.HasPropertyError("RxCG") != null;
			}
			set
			{
				_isRxCGError = (CurrentConvChannelModel != null && CurrentConvChannelModel.HasPropertyError("RxCG") != null);
				RaisePropertyChanged("IsRxCGError");
				RaisePropertyChanged("IsSTEEnable");
			}
		}
		[DefaultValue(false)]
		public bool IsLongNameError
		{
			get
			{
				return _isLongNameError;
			}
			set
			{
				_isLongNameError = value;
				RaisePropertyChanged("IsLongNameError");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsRxFreqValidRange
		{
			get
			{
				// Unlike IsTxFreqValidRange, this is true when there is no RxFreq error. A null
				// _errors dictionary gives false.
				if (_errors != null && !_errors.ContainsKey("RxFreq"))
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ToolTipRxFreqValidRange
		{
			get
			{
				if (_errors != null && !_errors.ContainsKey("TxFreq"))
				{
					return String.Format((Translate.Translate("RXValBW").ToString() + "{0}") + " - " + "{1}" + Translate.Translate("BasBanSplt").ToString(), rxMin, rxMax);
				}
				return "";
			}
		}
		[CompareProperty("Signaling Options None", 15, false, "", "", false)]
		[DefaultValue(true)]
		public bool None
		{
			get
			{
				// None is true for Signalling 0, but it is forced to false when both G-Star check
				// boxes are set and the radio is not in IsSupportedRadioType. In that same case
				// the GStar getter reports true.
				_none = (CurrentConvChannelModel.Signalling == 0);

				if (this.IsChkGStarCG && this.IsChkGStarSTE && !IsSupportedRadioType)
				{
					_none = false;
				}

				return _none;
			}

			set
			{
				// The gate compares against the cached _none, which is whatever the last read or
				// write left there, not a fresh value from the model.
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(this._none, value))
				{
					this._none = value;
					// Choosing None writes code 0, clears the other signaling caches and selects
					// entry 0 so the combo box and the flags agree.
					if (value)
					{
						CurrentConvChannelModel.Signalling = 0;
						this._isGStarEnabled = false;
						this._mDCSTEEnable = false;
						this._mDC = false;
						this._toneEncode = false;
						this._gStar = false;
						ConvSignaling selected = this._signaling[0];
						this._selectedSignaling = selected;
						this.SelectedSignalingName = selected.Name;
						NotifyOfPropertyChange("IsEnableMDCSTE");
						NotifyOfPropertyChange("ToneEncode");
						NotifyOfPropertyChange("GStar");
						NotifyOfPropertyChange("IsToneEnable");
						NotifyOfPropertyChange("IsEnableGStarCG");
						NotifyOfPropertyChange("SelectedSignaling");
						NotifyOfPropertyChange("SelectedSignalingName");
					}

					// During initial load, None = Signaling = 0, hence, we need to set  MDC = Signaling = 2 here.
					else if ((!this.ToneEncode) && (!this.MDC) && (!this.GStar))
					{
						this._mDC = true;
						CurrentConvChannelModel.Signalling = 2;
					}
					NotifyOfPropertyChange("MDC");
					RaisePropertyChanged("None");
				}
			}
		}
		[DefaultValue(false), CompareProperty("Signaling Options Tone Encode", 16, false, "", "", false)]
		public bool ToneEncode
		{
			get
			{
				// The getter refreshes the _toneEncode cache from the Signalling code as a side
				// effect, so other setters' gates compare against current values.
				int isToneEncode = (CurrentConvChannelModel.Signalling == 1) ? 1 : 0;
				this._toneEncode = isToneEncode != 0;
				return isToneEncode != 0;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(this._toneEncode, value))
				{
					this._toneEncode = value;
					if (value)
					{
						CurrentConvChannelModel.Signalling = 1;
						this._isGStarEnabled = false;
						this._mDCSTEEnable = false;
						this._mDC = false;
						this._none = false;
						this._gStar = false;
						ConvSignaling selected = this._signaling[1];
						this._selectedSignaling = selected;
						this.SelectedSignalingName = selected.Name;
						NotifyOfPropertyChange("MDC");
						NotifyOfPropertyChange("None");
						NotifyOfPropertyChange("IsEnableMDCSTE");
						NotifyOfPropertyChange("IsEnableGStarCG");
						NotifyOfPropertyChange("SelectedSignaling");
						NotifyOfPropertyChange("SelectedSignalingName");
						NotifyOfPropertyChange("GStar");
					}
					else if ((!this.None) && (!this.MDC) && (!this.GStar))
					{
						this._none = true;
						CurrentConvChannelModel.Signalling = 0;
					}
					NotifyOfPropertyChange("None");
					RaisePropertyChanged("ToneEncode");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsToneEnable
		{
			get
			{
				// A getter with side effects. It returns false when at least one valid tone is
				// configured, and true otherwise, including when the personality has no ToneEncode
				// option. When the option exists but has no valid tone, it also moves the channel
				// off Tone Encode.
				bool ret = true;
				ToneEncodeModel ToneEncode = CurrentPersonalityModel.GetOption<ToneEncodeModel>(ViewModelEnum.ToneEncode);
				int primaryCount = 0;
				if (ToneEncode != null)
				{
					// Only the first two tone sequences are examined, so ToneSequencesList must
					// hold at least two entries or the indexer throws.
					for (int nCurrentIndex = 0; nCurrentIndex < 2; ++nCurrentIndex)
					{
						ToneSequencesModel tSequenceModel = ToneEncode.ToneSequencesList[nCurrentIndex] as ToneSequencesModel;
						for (int nCurrentToneEncodeList = 0; nCurrentToneEncodeList < tSequenceModel.EncodeTypeSource.Count; ++nCurrentToneEncodeList)
						{
							foreach (ChildDataElementModel ToneData in (tSequenceModel.EncodeTypeSource[nCurrentToneEncodeList] as EncodeTypeModel).ToneFrequencyList)
							{
								ToneFrequencySettingModel TFreqModel = (ToneFrequencySettingModel)ToneData;
								// InvariantCulture parses "1000.5" as 1000.5 whatever the user's
								// locale is. A non-numeric string throws FormatException out of
								// the getter.
								double frequency = Convert.ToDouble(TFreqModel.ToneFrequency, System.Globalization.CultureInfo.InvariantCulture);
								// A tone counts only when its frequency is positive and its
								// ToneFrequency property has no recorded error. One tone at 1000
								// with no error makes primaryCount 1, and the result is false.
								if (frequency > 0 && TFreqModel.HasPropertyError("ToneFrequency") == null)
								{
									primaryCount += 1;
								}
							}
						}
					}

					if (ToneEncode != null)
					{
						// With no valid tone, Tone Encode cannot stay selected. The code keeps MDC
						// (2) or G-Star (3) if one is already active; otherwise it falls back to
						// None (0) and its list entry.
						if (primaryCount > 0)
						{
							ret = false;
						}
						else
						{
							if (this.MDC)
							{
								this._toneEncode = false;
								this._none = false;
								CurrentConvChannelModel.Signalling = 2;
							}
							else if (this.GStar)
							{
								this._toneEncode = false;
								this._none = false;
								CurrentConvChannelModel.Signalling = 3;
							}
							else
							{
								this._toneEncode = false;
								this._none = true;
								this._selectedSignaling = this._signaling[0];
								CurrentConvChannelModel.Signalling = 0;
							}
							NotifyOfPropertyChange("ToneEncode");
							NotifyOfPropertyChange("None");
							NotifyOfPropertyChange("SelectedSignaling");
						}
					}
				}

				// SignalingObj is announced on every read, so each evaluation of IsToneEnable
				// makes bindings re-read the signaling list.
				NotifyOfPropertyChange("SignalingObj");
				return ret;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<ConvSignaling> SignalingObj
		{
			get
			{
				return _signaling;
			}
			set
			{
				_signaling = value;
				RaisePropertyChanged("SignalingObj");
				NotifyOfPropertyChange("ToneEncodeGrid");
			}
		}
		public ConvSignaling SelectedSignaling
		{
			get
			{
				return _selectedSignaling;
			}
			set
			{
				// The mode is chosen by comparing the entry's name with the translated labels, so
				// the list must have been built under the same translation. Setting the flags in
				// this order passes through fallbacks. For example, choosing G-Star: None=false
				// first falls back to MDC (2), MDC=false then falls back to None (0), and
				// GStar=true finally writes 3. Each step passes only if its gate allows it.
				if (value != null)
				{
					_selectedSignaling = value;
					if (value.Name == Translate.Translate("None").ToString())
					{
						this.None = true;
						this.ToneEncode = false;
						this.MDC = false;
					}
					else if (value.Name == Translate.Translate("ToneEncode").ToString())
					{
						this.None = false;
						this.ToneEncode = true;
						this.MDC = false;
					}
					else if (value.Name == Translate.Translate("MDC").ToString())
					{
						this.None = false;
						this.ToneEncode = false;
						this.MDC = true;
					}
					else if (value.Name == Translate.Translate("GSTAROpts").ToString())
					{
						this.None = false;
						this.ToneEncode = false;
						this.MDC = false;
						this.GStar = true;
					}
				}
				// The field is assigned again after the flag setters, which may have replaced it,
				// so the entry the user picked is what is stored. A null value stores null and
				// sets the name to "".
				_selectedSignaling = value;
				this.SelectedSignalingName = (value != null) ? value.Name : "";
				NotifyOfPropertyChange("SelectedSignaling");

			}
		}
		[DefaultValue("None")]
		public string SelectedSignalingName
		{
			get
			{
				// The getter resynchronizes _selectedSignaling with the model's code, for example
				// code 3 selects _signaling[3]. Codes outside 0 to 3 keep the current entry. It
				// returns "" only while no entry has ever been selected.
				if (_selectedSignaling != null)
				{
					if (CurrentConvChannelModel.Signalling == 0)
					{
						_selectedSignaling = _signaling[0];
					}
					else if (CurrentConvChannelModel.Signalling == 1)
					{
						_selectedSignaling = _signaling[1];
					}
					else if (CurrentConvChannelModel.Signalling == 2)
					{
						_selectedSignaling = _signaling[2];
					}
					else if (CurrentConvChannelModel.Signalling == 3)
					{
						_selectedSignaling = _signaling[3];
					}


					return _selectedSignaling.Name;
				}
				else
				{
					return "";
				}
			}
			set
			{
				// The stored name is never returned, because the getter derives the name from
				// Signalling. Assigning here therefore only stores the field and chooses which
				// notification method announces the change.
				_selectedSignalingName = value;
				if (FireRaisePropertyChange)
				{
					RaisePropertyChanged("SelectedSignalingName");
				}
				else
				{
					NotifyOfPropertyChange("SelectedSignalingName");
				}

			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowMDCToolTip
		{
			get
			{
				// Both branches return translated text; the data-mode message takes precedence
				// over the MDC hint.
				if (_data)
				{
					return Translate.Translate("VoiceModeOnData").ToString();
				}
				return Translate.Translate("EnblMDC").ToString();
			}
		}
		[DefaultValue(false)]
		[CompareProperty("MDC", 20, false, "", "", false)]
		public bool MDC
		{
			get
			{
				int isMDC = (CurrentConvChannelModel.Signalling == 2) ? 1 : 0;
				this._mDC = isMDC != 0;
				return isMDC != 0;
			}
			set
			{
				// Mirrors ToneEncode. Choosing MDC writes code 2, clears the other caches and
				// selects entry 2; turning it off with nothing else active falls back to None.
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(this._mDC, value))
				{
					this._mDC = value;
					if (value)
					{
						CurrentConvChannelModel.Signalling = 2;
						this._isGStarEnabled = false;
						this._none = false;
						this._gStar = false;
						this._toneEncode = false;
						ConvSignaling selected = this._signaling[2];
						this._selectedSignaling = selected;
						this.SelectedSignalingName = selected.Name;
						RaisePropertyChanged("ToneEncode");
						RaisePropertyChanged("IsToneEnable");

						NotifyOfPropertyChange("SelectedSignaling");
						NotifyOfPropertyChange("SelectedSignalingName");
						this._none = false;
					}
					else if ((!this.None) && (!this.ToneEncode) && (!this.GStar))
					{
						this._none = true;
						CurrentConvChannelModel.Signalling = 0;
					}

					NotifyOfPropertyChange("None");
					RaisePropertyChanged("MDC");
					RaisePropertyChanged("None");
					RaisePropertyChanged("IsEnableMDCSTE");
					RaisePropertyChanged("IsEnableGStarCG");
					RaisePropertyChanged("GStar");
					RaisePropertyChanged("ToneEncode");
					RaisePropertyChanged("IsEnableMDCSTE");
					RaisePropertyChanged("IsEnableGStarCG");
					RaisePropertyChanged("IsToneEnable");
					NotifyOfPropertyChange("SelectedSignaling");
					NotifyOfPropertyChange("SelectedSignalingName");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsEnableMDCSTE
		{
			get
			{
				// MDC STE is enabled only while the code is 2 and the channel is not in data mode;
				// data mode always wins.
				this._mDCSTEEnable = false;
				if (CurrentConvChannelModel.Signalling == 2)
				{
					this._mDCSTEEnable = true;
				}
				if (CurrentConvChannelModel.Data)
				{
					this._mDCSTEEnable = false;
				}

				return this._mDCSTEEnable;
			}
			set
			{
				this._mDCSTEEnable = value;
				RaisePropertyChanged("IsEnableMDCSTE");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool ToneEncodeGrid
		{
			get
			{
				// True while the Tone Encode entry is disabled, that is, while no tones are
				// configured or the radio is excluded; see InitDefaultValues.
				ConvSignaling convsingalSelected = this._signaling[1];
				return (!convsingalSelected.IsEnable);
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool SignallingToolTip
		{
			get
			{
				// True only in data mode. On the global page data mode alone is enough; otherwise
				// the active radio must be Unity_400, XG25M, XG75M or XG100M.
				bool isVoiceEnable = true;
				if (!IsPageGlobal && CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					Data == isVoiceEnable)
				{
					if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_400))
						|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio))
						|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))
						|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)))
					{
						return true;
					}
				}
				if (IsPageGlobal && CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					Data == isVoiceEnable)
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool GstarToolTipVisible
		{
			get
			{
				// Like SignallingToolTip, but off the global page only XG25M and XG75M qualify, so
				// Unity_400 and XG100M never show the G-Star tooltip there.
				bool isVoiceEnable = true;
				if (!IsPageGlobal)
				{
					if (CurrentPersonalityModel.PersonalitySynopsisModel != null &&
						Data == isVoiceEnable)
					{
						if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio))
							|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio)))
						{
							return true;
						}
					}
				}
				else if (IsPageGlobal)
				{
					if (CurrentPersonalityModel.PersonalitySynopsisModel != null &&
						Data == isVoiceEnable)
					{
						return true;
					}
				}
				return false;
			}
		}
		[DefaultValue(false)]
		public bool IsChkMDCSTE
		{
			get
			{
				return CurrentConvChannelModel.IsChkMDCSTE;
			}
			set
			{
				CurrentConvChannelModel.IsChkMDCSTE = value;
				RaisePropertyChanged("IsChkMDCSTE");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowGStarToolTip
		{
			get
			{
				if (Data == true)
				{
					if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio))
						|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))
						|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M))
						|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_400)))
					{
						return Translate.Translate("VoiceModeOnData").ToString();
					}
				}
				return Translate.Translate("EnblGSTAR").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowPTTToolTip
		{
			get
			{
				return Translate.Translate("ExtDataOpEnbl").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsEnableGStarCG
		{
			get
			{
				// The CG control is enabled in voice mode with code 3, unless both G-Star check
				// boxes are set and the radio is not in IsSupportedRadioType. In data mode the
				// cache is cleared first.
				bool isDataEnable = true;
				if (CurrentConvChannelModel.Data == false && CurrentConvChannelModel.Signalling == 3)
				{
					this._gStar = true;

					if (this.IsChkGStarCG && this.IsChkGStarSTE && !IsSupportedRadioType)
					{
						this._isGStarEnabled = false;
					}
					else
					{
						this._isGStarEnabled = true;
					}
				}
				else
				{
					this._gStar = false;
					this._isGStarEnabled = false;
				}
				// Re-enables it for a supported radio with code 3 in data mode when the G-Star
				// tooltip is hidden. Because supported radio IDs are not the XG IDs that
				// GstarToolTipVisible tests off the global page, a supported radio passes whenever
				// data mode is on.
				if (!IsPageGlobal && IsSupportedRadioType && CurrentConvChannelModel.Signalling == 3 &&
					Data == isDataEnable && !GstarToolTipVisible)
				{
					this._isGStarEnabled = true;
				}
				return _isGStarEnabled;
			}
			set
			{
				_isGStarEnabled = value;
				RaisePropertyChanged("IsEnableGStarCG");
			}
		}
		[DefaultValue(false)]
		public bool IsChkGStarCG
		{
			get
			{
				return CurrentConvChannelModel.IsChkGStarCG;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.IsChkGStarCG, value))
				{
					CurrentConvChannelModel.IsChkGStarCG = value;
					RaisePropertyChanged("IsChkGStarCG");
				}
			}
		}
		[DefaultValue(false)]
		public bool IsChkGStarSTE
		{
			get
			{
				return CurrentConvChannelModel.IsChkGStarSTE;
			}
			set
			{
				// The model is updated without raising IsChkGStarSTE, so bindings that depend on
				// it, such as None and GStar, refresh only when something else notifies.
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.IsChkGStarSTE, value))
				{
					CurrentConvChannelModel.IsChkGStarSTE = value;
				}
			}
		}
		[CompareProperty("G-Star", 17, false, "", "", false)]
		[DefaultValue(false)]
		public bool GStar
		{
			get
			{
				// Code 3 means G-Star. The same result is also reported when both G-Star check
				// boxes are set and the radio is not in IsSupportedRadioType, even though the
				// stored code is then something else.
				if (CurrentConvChannelModel.Signalling == 3)
				{
					_gStar = true;
					this._isGStarEnabled = true;
					return true;
				}

				if (this.IsChkGStarCG && this.IsChkGStarSTE && !IsSupportedRadioType)
				{
					_gStar = true;
					this._isGStarEnabled = false;
					return true;
				}

				_gStar = false;
				_isGStarEnabled = false;
				return false;
			}

			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(this._gStar, value))
				{
					if (value)
					{
						CurrentConvChannelModel.Signalling = 3;
						this._mDCSTEEnable = false;
						this._isGStarEnabled = true;
						this._mDC = false;
						this._toneEncode = false;
						this._none = false;
						ConvSignaling selected = this._signaling[3];
						this._selectedSignaling = selected;
						this.SelectedSignalingName = selected.Name;
						RaisePropertyChanged("IsEnableMDCSTE");
						RaisePropertyChanged("IsEnableGStarCG");
						NotifyOfPropertyChange("MDC");
						NotifyOfPropertyChange("None");
						NotifyOfPropertyChange("ToneEncode");
					}
					else if ((!this.None) && (!this.MDC) && (!this.ToneEncode))
					{
						this._none = true;
						CurrentConvChannelModel.Signalling = 0;
					}
					// The cache is written after the branch above, so the gates inside the None,
					// MDC and ToneEncode getters called there still saw the old value.
					_gStar = value;
					RaisePropertyChanged("GStar");
				}
			}
		}
		[DefaultValue(false)]
		public bool IsChkT99Decode
		{
			get
			{
				return CurrentConvChannelModel.IsChkT99Decode;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.IsChkT99Decode, value))
				{
					CurrentConvChannelModel.IsChkT99Decode = value;
					RaisePropertyChanged("IsChkT99Decode");
				}
			}
		}
		[DefaultValue(true)]
		public bool CCT
		{
			get
			{
				return CurrentConvChannelModel.CCT;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.CCT, value))
				{
					CurrentConvChannelModel.CCT = value;
					RaisePropertyChanged("CCT");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsCCTEnable
		{
			get
			{
				return _isCCTEnable;
			}
			set
			{
				_isCCTEnable = value;
				RaisePropertyChanged("IsCCTEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowScanToolTip
		{
			get
			{
				// Only a disabled scan control gets a tooltip; IsScanEnable is a plain stored flag
				// set from outside this class.
				if (IsScanEnable == false)
				{
					return Translate.Translate("NotSupRad").ToString();
				}
				return "";
			}
		}
		[DefaultValue(false)]
		public bool Scan
		{
			get
			{
				return CurrentConvChannelModel.Scan;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.Scan, value))
				{
					CurrentConvChannelModel.Scan = value;
					RaisePropertyChanged("Scan");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsScanEnable
		{
			get
			{
				return _isScanEnable;
			}
			set
			{
				_isScanEnable = value;
				RaisePropertyChanged("IsScanEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowBackLightToolTip
		{
			get
			{
				if (IsBackLightEnable == false)
				{
					return bRule.XGSysScanRadioTooltip();
				}
				return "";
			}
		}
		[DefaultValue(true)]
		public bool BackLight
		{
			get
			{
				return CurrentConvChannelModel.BackLight;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.BackLight, value))
				{
					CurrentConvChannelModel.BackLight = value;
					RaisePropertyChanged("BackLight");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsBackLightEnable
		{
			get
			{
				//Talk Ball Changes
				if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					// Enablement is decided by bRule for the TalkballBackLight control, from the
					// effective band split's TxLowDbl and RxHighDbl. Without a personality or an
					// effective band split the control is disabled.
					return bRule.EnableConventionalSetControls((uint)SetControlsID.TalkballBackLight, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl);
				}
				return false;
			}
			set
			{
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowFixPowerToolTip
		{
			get
			{
				if (IsFixPowerEnable == false)
				{
					return bRule.XGSysScanRadioTooltip();
				}
				return "";
			}
		}
		[DefaultValue(false)]
		public bool FixPower
		{
			get
			{
				return CurrentConvChannelModel.FixPower;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.FixPower, value))
				{
					CurrentConvChannelModel.FixPower = value;
					RaisePropertyChanged("FixPower");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsFixPowerEnable
		{
			get
			{
				if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					return bRule.EnableConventionalSetControls((uint)SetControlsID.FixedPower, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl);
				}
				return false;
			}
			set
			{
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowAlterToneToolTip
		{
			get
			{
				if (IsAlterToneEnable == false)
				{
					return bRule.XGSAllRadioTooltip();
				}
				return "";
			}
		}
		[DefaultValue(true)]
		public bool AlterTone
		{
			get
			{
				return CurrentConvChannelModel.AlterTone;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.AlterTone, value))
				{
					CurrentConvChannelModel.AlterTone = value;
					RaisePropertyChanged("AlterTone");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsAlterToneEnable
		{
			get
			{
				// The cached field is reset on each read and is returned only when no effective
				// band split exists. Otherwise bRule's answer for CallSelectAlternatingTone is
				// returned without being cached.
				_isAlterToneEnable = false;
				if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					return bRule.EnableConventionalSetControls((uint)SetControlsID.CallSelectAlternatingTone, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl);
				}
				return _isAlterToneEnable;
			}
			set
			{
				_isAlterToneEnable = value;
				RaisePropertyChanged("IsAlterToneEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowSTEToolTip
		{
			get
			{
				return Translate.Translate("STEenbl").ToString();
			}
		}
		[DefaultValue(false)]
		public bool STE
		{
			// The TxCG and RxCG setters raise "STE" as well.
			get
			{
				return CurrentConvChannelModel.STE;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.STE, value))
				{
					CurrentConvChannelModel.STE = value;
					RaisePropertyChanged("STE");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsSTEEnable
		{
			set
			{
				_isSTEEnable = value;
				RaisePropertyChanged("IsSTEEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowTxBusyToolTip
		{
			get
			{
				if (IsTxBusyEnable == false)
				{
					return Translate.Translate("NotSupRad").ToString();
				}
				return "";
			}
		}
		[DefaultValue(false)]
		public bool TxBusy
		{
			get
			{
				return CurrentConvChannelModel.TxBusy;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.TxBusy, value))
				{
					CurrentConvChannelModel.TxBusy = value;
					// On radios that CommonFunctionalities.IsXLType accepts, clearing TxBusy also
					// clears TxBusyOverride, so the override cannot remain set without TxBusy.
					if (CurrentConvChannelModel.TxBusy == false && UnSupportedRadioType == true)
					{
						TxBusyOverride = value;
					}
					RaisePropertyChanged("TxBusy");
					RaisePropertyChanged("TxBusyOverride");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsTxBusyEnable
		{
			get
			{
				return _isTxBusyEnable;
			}
			set
			{
				_isTxBusyEnable = value;
				RaisePropertyChanged("IsTxBusyEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsVoiceModeEnable
		{
			get
			{
				bool isVoiceEnable = true;
				// True only for a radio in IsSupportedRadioType with data mode off. Because the
				// three branches cover every combination, the cached field is always overwritten.
				if (IsSupportedRadioType == isVoiceEnable && Data == false)
				{
					_isVoiceModeEnable = true;
				}
				else if (IsSupportedRadioType == isVoiceEnable && Data == isVoiceEnable)
				{
					_isVoiceModeEnable = false;
				}
				else if (IsSupportedRadioType != isVoiceEnable)
				{
					_isVoiceModeEnable = false;
				}
				return _isVoiceModeEnable;
			}
			set
			{
				_isVoiceModeEnable = value;
				RaisePropertyChanged("IsVoiceModeEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowDataToolTip
		{
			get
			{
				return bRule.DataTooltip();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowPTTPolarityToolTip
		{
			get
			{
				if (IsEnablePTTPolarity == false)
				{
					return Translate.Translate("ExtDataOpEnbl").ToString();
				}
				return "";
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsExternalDataEnable
		{
			get
			{
				// Reading this property first sets IsEnablePTTPolarity to false, which also raises
				// its notifications. It then returns bRule's answer for ChannelExtData, or false
				// when there is no effective band split.
				IsEnablePTTPolarity = false;
				if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					return bRule.EnableConventionalSetControls((uint)SetControlsID.ChannelExtData, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl, CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl);
				}
				return IsEnablePTTPolarity;
			}
			set
			{
			}
		}
		[DefaultValue(false)]
		public bool Data
		{
			get
			{
				return CurrentConvChannelModel.Data;
			}
			set
			{
				bool isVoiceEnable = true;
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.Data, value))
				{
					CurrentConvChannelModel.Data = value;
					if (value)
					{
						// Turning data on moves the selection to None. If G-Star (code 3) was
						// active the code is reset to 0, because G-Star is not offered with data.
						// The count check guards against a list that is not fully built.
						if (this._signaling.Count == 4)
						{
							this._selectedSignaling = this._signaling[0];

							//This scenario occurs when "signaling mode" were set as "Gstar" and changing Data button ON
							if (CurrentConvChannelModel.Signalling == 3)
							{
								this._selectedSignaling = this._signaling[0];
								CurrentConvChannelModel.Signalling = 0;
							}
						}

						this._isGStarEnabled = false;

						// A data channel needs a PTT polarity, so a missing one defaults to the
						// translated "ActiveHigh" text.
						if (CurrentConvChannelModel.PTTPolarity == null)
						{
							CurrentConvChannelModel.PTTPolarity = Translate.Translate("ActiveHigh").ToString();
							NotifyOfPropertyChange("PTTPolarity");
						}
					}
					else
					{
						// Turning data off makes the G-Star entry available again and re-enables
						// the G-Star CG control if G-Star was the cached mode.
						if (this._signaling.Count == 4)
						{
							this._signaling[3].IsEnable = true;
						}

						if (this._gStar)
						{
							this.IsEnableGStarCG = true;
						}
					}

					// In data mode on Unity_400, XG25M, XG75M and XG100M only the Tone Encode
					// entry (index 1) is left enabled. Entries disabled here are re-enabled only
					// by the G-Star branch above or by rebuilding the list.
					if (value == isVoiceEnable && CurrentPersonalityModel != null &&
						CurrentPersonalityModel.PersonalitySynopsisModel != null)
					{
						if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_400))
							|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio))
							|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))
							|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)))
						{
							this._signaling[0].IsEnable = false;
							this._signaling[2].IsEnable = false;
							this._signaling[3].IsEnable = false;
						}
					}
					RaisePropertyChanged("Data");
					NotifyOfPropertyChange("IsVoiceModeListEnable");
					NotifyOfPropertyChange("IsVisibleInfoIconforVoiceModeList");
					NotifyOfPropertyChange("IsEnableMDCSTE");
					NotifyOfPropertyChange("IsEnableGStarCG");
					NotifyOfPropertyChange("ShowToneEncodeToolTip");
					NotifyOfPropertyChange("ShowGStarToolTip");
					NotifyOfPropertyChange("IsVoiceModeEnable");
					NotifyOfPropertyChange("SelectedSignaling");
					NotifyOfPropertyChange("SelectedSignalingName");
					NotifyOfPropertyChange("IsEnableGStarCG");
					NotifyOfPropertyChange("SignallingToolTip");
					NotifyOfPropertyChange("GstarToolTipVisible");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsEnablePTTPolarity
		{
			get
			{
				return _isEnablePTTPolarity;
			}
			set
			{
				_isEnablePTTPolarity = value;
				NotifyOfPropertyChange("IsEnablePTTPolarity");
				NotifyOfPropertyChange("ShowPTTPolarityToolTip");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowBandWidthListToolTip
		{
			get
			{
				return Translate.Translate("ShowBWToolTip").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public List<string> BandWidthList
		{
			get
			{
				// Each read builds a new list, so a value assigned through the setter is replaced
				// on the next get. PowerList, VoiceModeList and PTTPolarityList work the same way.
				_bandWidthList = new List<string>();
				_bandWidthList.Add("Wide");
				_bandWidthList.Add("Narrow");
				return _bandWidthList;
			}
			set
			{
				_bandWidthList = value;
				RaisePropertyChanged("BandWidthList");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsBandWidthListEnable
		{
			get
			{
				// The bandwidth list is enabled by bRule for the AVMReserved control using this
				// channel's own Tx and Rx frequencies, which is why the frequency setters raise
				// this property.
				int enabled = (bRule.EnableConventionalSetControls((uint)SetControlsID.AVMReserved, bRule.ConvertToDouble(this.TxFreq), bRule.ConvertToDouble(this.RxFreq))) ? 1 : 0;
				this._isBandWidthListEnable = enabled != 0;
				return enabled != 0;
			}
			set
			{
				_isBandWidthListEnable = value;
				RaisePropertyChanged("IsBandWidthListEnable");
			}
		}
		[DefaultValue("")]
		public string BandWidth
		{
			get
			{
				return CurrentConvChannelModel.BandWidth;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.BandWidth, value))
				{
					CurrentConvChannelModel.BandWidth = value;
					// Which notification method announces the change depends on
					// FireRaisePropertyChange; Power, SelectedIntelligentLighting and SelectedVA
					// choose the same way.
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("BandWidth");
					}
					else
					{
						NotifyOfPropertyChange("BandWidth");
					}
				}
			}
		}
		[DefaultValue("Analog")]
		public string VoiceMode
		{
			get
			{
				return CurrentConvChannelModel.VoiceMode;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.VoiceMode, value))
				{
					// Address availability depends on the voice mode, so IsAddressEnable and both
					// address tooltips are refreshed with it.
					CurrentConvChannelModel.VoiceMode = value;
					NotifyOfPropertyChange("IsAddressEnable");
					RaisePropertyChanged("ShowTxAddressToolTip");
					RaisePropertyChanged("ShowRxAddressToolTip");
					RaisePropertyChanged("VoiceMode");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowPowerToolTip
		{
			get
			{
				if (IsPowerListEnable == false)
				{
					return bRule.XGAllExceptUnityDaytonaRadioTooltip();
				}
				return "";
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public List<string> PowerList
		{
			get
			{
				_powerList = new List<string>();
				_powerList.Add("Low");
				_powerList.Add("High");
				return _powerList;
			}
			set
			{
				_powerList = value;
				NotifyOfPropertyChange("PowerList");
			}
		}
		[DefaultValue("")]
		public string Power
		{
			get
			{
				return CurrentConvChannelModel.Power;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.Power, value))
				{
					CurrentConvChannelModel.Power = value;
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("Power");
					}
					else
					{
						NotifyOfPropertyChange("Power");
					}
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsPowerListEnable
		{
			get
			{
				// Power list enablement does not depend on the channel's frequencies; bRule is
				// asked about ChannelFixedPower with zero frequencies.
				int enabled = (bRule.EnableConventionalSetControls((uint)SetControlsID.ChannelFixedPower, 0, 0)) ? 1 : 0;
				this._isPowerListEnable = enabled != 0;
				return enabled != 0;
			}
			set
			{
				_isPowerListEnable = value;
				RaisePropertyChanged("IsPowerListEnable");
			}
		}
		[DefaultValue("")]
		public string PTTPolarity
		{
			get
			{
				return CurrentConvChannelModel.PTTPolarity;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.PTTPolarity, value))
				{
					CurrentConvChannelModel.PTTPolarity = value;
					RaisePropertyChanged("PTTPolarity");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowVoiceModeToolTip
		{
			get
			{
				return bRule.OmapRadio();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowDataCheckToolTip
		{
			get
			{
				return Translate.Translate("VoiceModeOnData").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public List<string> VoiceModeList
		{
			get
			{
				_voiceModeList = new List<string>();
				_voiceModeList.Add("Analog");
				_voiceModeList.Add("Key 1");
				_voiceModeList.Add("Key 2");
				_voiceModeList.Add("Key 3");
				_voiceModeList.Add("Key 4");
				_voiceModeList.Add("Key 5");
				_voiceModeList.Add("Key 6");
				_voiceModeList.Add("Key 7");
				_voiceModeList.Add("Unencrypted");
				return _voiceModeList;
			}
			set
			{
				_voiceModeList = value;
				RaisePropertyChanged("VoiceMode");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsVoiceModeListEnable
		{
			get
			{
				// The voice mode list is enabled only when bRule allows VoiceMode and the channel
				// is not in data mode. The two icon properties below cover the remaining cases:
				// the radio icon when bRule disallows the control, and the info icon when it is
				// allowed but data mode is on.
				int enabled = (bRule.EnableConventionalSetControls((uint)SetControlsID.VoiceMode, 0, 0) && Data == false) ? 1 : 0;
				this._isVoiceModeListEnable = enabled != 0;
				return enabled != 0;
			}
			set
			{
				_isVoiceModeListEnable = value;
				RaisePropertyChanged("IsVoiceModeListEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsVisibleRadioIconforVoiceModeList
		{
			get
			{
				return !bRule.EnableConventionalSetControls((uint)SetControlsID.VoiceMode, 0, 0);
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsVisibleInfoIconforVoiceModeList
		{
			get
			{
				bool isVoiceEnable = true;
				return bRule.EnableConventionalSetControls((uint)SetControlsID.VoiceMode, 0, 0) && Data == isVoiceEnable;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowTxAddressToolTip
		{
			get
			{
				if (IsAddressEnable == false)
				{
					return Translate.Translate("TxModeerr").ToString();
				}
				return "";
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowTXAddressErrorMsgToolTip
		{
			get
			{
				return Translate.Translate("AddressValidRange").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowRXAddressErrorMsgToolTip
		{
			get
			{
				return Translate.Translate("AddressValidRange").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsTxAddressError
		{
			get
			{
				return _isTxAddressError;
			}
			set
			{
				_isTxAddressError = value;
				RaisePropertyChanged("IsTxAddressError");
			}
		}
		[DefaultValue("85")]
		public string TxAddress
		{
			get
			{
				// An empty or null address reads as "0", and the setter stores "0" for the same
				// input, so the model never keeps an empty address written through this property.
				if (String.IsNullOrEmpty(CurrentConvChannelModel.TxAddress))
				{
					return "0";
				}
				return CurrentConvChannelModel.TxAddress;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "0";
				}
				CurrentConvChannelModel.TxAddress = value;
				RaisePropertyChanged("TxAddress");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsAddressEnable
		{
			get
			{
				// Off the global set page, radios outside IsSupportedRadioType never get address
				// fields. Otherwise addresses are enabled for every voice mode except the first
				// list entry, "Analog".
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && !PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage &&
					IsSupportedRadioType == false)
				{
					_isAddressEnable = false;
					return false;
				}

				if (VoiceMode == VoiceModeList[0])
				{
					_isAddressEnable = false;
				}
				else
				{
					_isAddressEnable = true;
				}
				return _isAddressEnable;
			}
			set
			{
				// When the flag changes, both addresses are assigned to themselves. This
				// normalizes an empty model value to "0" and raises TxAddress and RxAddress for
				// the bindings.
				if (value != _isAddressEnable)
				{
					_isAddressEnable = value;
					TxAddress = TxAddress;
					RxAddress = RxAddress;
				}
				RaisePropertyChanged("IsAddressEnable");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowRxAddressToolTip
		{
			get
			{
				if (IsAddressEnable == false)
				{
					return Translate.Translate("RXAdrsNotAp").ToString();
				}
				return "";
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsRxAddressError
		{
			get
			{
				return _isRxAddressError;
			}
			set
			{
				_isRxAddressError = value;
				RaisePropertyChanged("IsRxAddressError");
			}
		}
		[DefaultValue("85")]
		public string RxAddress
		{
			get
			{
				if (String.IsNullOrEmpty(CurrentConvChannelModel.RxAddress))
				{
					return "0";
				}
				return CurrentConvChannelModel.RxAddress;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "0";
				}
				CurrentConvChannelModel.RxAddress = value;
				RaisePropertyChanged("RxAddress");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public List<string> PTTPolarityList
		{
			get
			{
				_pTTPolarityList = new List<string>();
				_pTTPolarityList.Add("Active High");
				_pTTPolarityList.Add("Active Low");
				return _pTTPolarityList;
			}
			set
			{
				_pTTPolarityList = value;
				RaisePropertyChanged("PTTPolarityList");
			}
		}
		[DefaultValue(false)]
		public bool Npspac
		{
			get
			{
				return CurrentConvChannelModel.Npspac;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.Npspac, value))
				{
					CurrentConvChannelModel.Npspac = value;
					RaisePropertyChanged("Npspac");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsRangeNew
		{
			get
			{
				return m_isnewrange;
			}
			set
			{
				m_isnewrange = value;
				NotifyOfPropertyChange("IsRangeNew");
				NotifyOfPropertyChange("IsNpspacEnable");
				NotifyOfPropertyChange("ShowNpspacToolTip");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public unsafe bool IsNpspacEnable
		{
			get
			{
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					return false;
				}
				// NPSPAC is never offered on the global set page. Otherwise bRule decides from the
				// preference (reread through its property), the options override, both parsed
				// frequencies and the new-range flag.
				return bRule.setupNpspacControl((uint)SetControlsID.ChannelNPSPAC, null, IsNpspacEnabledInPreference, m_IsNpspacEnabledInOptions, bRule.ConvertToDouble(this.TxFreq), bRule.ConvertToDouble(this.RxFreq), false, false, this.m_isnewrange);
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsNpspacEnableTxFreq
		{
			get
			{
				if (IsNpspacEnable == true)
				{
					// True only when NPSPAC is allowed and bRule classifies TxFreq as a standard
					// or non-standard NPSPAC frequency; in that case the getter also re-announces
					// IsNpspacEnable.
					if (bRule.IsStandardNPSAC(this.TxFreq) || bRule.IsNonStandardNPSAC(this.TxFreq))
					{
						RaisePropertyChanged("IsNpspacEnable");
						return true;
					}
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowNpspacToolTip
		{
			get
			{
				// Reasons are checked in a fixed order: global page, preference off, options
				// override off, then band split. Only the first failing reason is shown, and an
				// empty string means NPSPAC is available.
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null &&
					PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					return Translate.Translate("NPSPACGlobalerr").ToString();
				}
				if (!m_IsNpspacEnabledInPreference)
				{
					return Translate.Translate("NPSPACerr").ToString();
				}
				else if (!m_IsNpspacEnabledInOptions)
				{
					return Translate.Translate("NPSPACOptionsErr").ToString();
				}
				else if (!this.IsNpspacEnable)
				{
					return Translate.Translate("BSpliterr").ToString();
				}
				return "";
			}
		}
		[DefaultValue(true)]
		public bool IsNpspacEnabledInPreference
		{
			get
			{
				// The getter always reloads the cache from CommonFunctionalities.UseNPSPAC, so a
				// value written through the setter holds only until the next read.
				int useNpspac = (CommonFunctionalities.UseNPSPAC == true) ? 1 : 0;
				m_IsNpspacEnabledInPreference = useNpspac != 0;
				return useNpspac != 0;
			}
			set
			{
				m_IsNpspacEnabledInPreference = value;
				NotifyOfPropertyChange("IsNpspacEnabledInPreference");
				NotifyOfPropertyChange("IsNpspacEnable");
				NotifyOfPropertyChange("ShowNpspacToolTip");
			}
		}
		public void CheckInComplete()
		{
			// The aggregator receives this channel only when the error state flips between none
			// and some. InComplete is raised every time, because its getter reads the model's own
			// HasError.
			if ((_inComplete ? 1 : 0) != ((_errors != null && _errors.Count > 0) ? 1 : 0))
			{
				_inComplete = (_errors != null && _errors.Count > 0);
				_eventAggregator.Publish(this);
			}
			RaisePropertyChanged("InComplete");
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<VoiceDataProgramInfo> VACollections
		{
			get
			{
				return _vACollections;
			}
			set
			{
				_vACollections = value;
				RaisePropertyChanged("VACollections");
			}
		}
		public VoiceDataProgramInfo SelectedVA
		{
			get
			{
				// The model keeps its own VoiceDataProgramInfo object, and the getter returns the
				// element of the current collection with the same Index. After the file list is
				// replaced, the binding therefore gets an item that belongs to the new list, or
				// null when no Index matches.
				if (_vACollections != null)
				{
					foreach (VoiceDataProgramInfo VAElement in _vACollections)
					{
						if (CurrentConvChannelModel.SelectedVA != null && CurrentConvChannelModel.SelectedVA.Index == VAElement.Index)
						{
							return VAElement;
						}
					}
				}
				return null;
			}
			set
			{
				// With FireRaisePropertyChange off, the global-set gate is skipped and the value
				// is always written.
				if (!FireRaisePropertyChange ||
					ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.SelectedVA, value))
				{
					CurrentConvChannelModel.SelectedVA = value;
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedVA");
						RaisePropertyChanged("SelectedVAName");
					}
					else
					{
						NotifyOfPropertyChange("SelectedVA");
						NotifyOfPropertyChange("SelectedVAName");
					}
				}
			}
		}
		[CompareProperty("Voice Annunciation", 6, true, "Name", "", false)]
		[DefaultValue("")]
		public string SelectedVAName
		{
			get
			{
				if (SelectedVA != null)
				{
					// Displays as Index, a space and Name, so Index 3 named "Alpha" shows "3
					// Alpha".
					return (SelectedVA.Index + " " + SelectedVA.Name);
				}
				return "";
			}
			set
			{
				// Assignments are honoured only while an import is running. They match on Name
				// alone, not the displayed "Index Name" form, and the first match is selected;
				// other assignments are ignored.
				if (true == ImportViewModel.ImportInitiated)
				{
					if (VACollections != null)
					{
						foreach (VoiceDataProgramInfo VAElement in VACollections)
						{
							if (VAElement.Name == value)
							{
								SelectedVA = VAElement;
								break;
							}
						}
					}
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsVAOptEnable
		{
			get
			{
				VoiceAnnunciationModel voiceAnnun = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
				// Voice annunciation can be chosen only when the personality's option enables it
				// and an audio file path is set.
				if ((voiceAnnun != null && voiceAnnun.EnableVoiceAnnunciation == true) &&
					VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string EnableVAToolTip
		{
			get
			{
				return Translate.Translate("EnableVAToolTip").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsChannelsCountReached
		{
			get
			{
				return _isChannelsCountReached;
			}
			set
			{
				_isChannelsCountReached = value;
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public List<string> IntelligentLightings
		{
			get
			{
				return _intelligentLightings;
			}
		}

		[DefaultValue("White")]
		public string SelectedIntelligentLighting
		{
			get
			{
				return CurrentConvChannelModel.SelectedIntelligentLighting;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.SelectedIntelligentLighting, value))
				{
					CurrentConvChannelModel.SelectedIntelligentLighting = value;

					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedIntelligentLighting");
					}
					else
					{
						NotifyOfPropertyChange("SelectedIntelligentLighting");
					}
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsDaytonaType
		{
			get
			{
				return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
			set
			{
				NotifyOfPropertyChange("IsDaytonaType");
			}
		}
		public void SetTxFreq(string txFreq)
		{
			// This writes only the private field. The TxFreq property reads and writes the model,
			// so this changes neither what TxFreq returns nor raises any notification; SetRxFreq
			// behaves the same for Rx.
			_txFreq = txFreq;
		}
		public void SetRxFreq(string rxFreq)
		{
			_rxFreq = rxFreq;
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowToneEncodeToolTip
		{
			get
			{
				if (CurrentConvChannelModel.Data == true)
				{
					if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_400)) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio)) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio)) ||
						(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)))
					{
						return Translate.Translate("VoiceModeOnData").ToString();
					}
				}
				return Translate.Translate("TonEncodToolTip").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsRadioTypeSupported
		{
			get
			{
				// Every radio except the ones CommonFunctionalities.IsUnityMobile accepts; this is
				// one of the two conditions for enabling the Tone Encode entry.
				return !CommonFunctionalities.IsUnityMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowToneEncodeRadioToolTip
		{
			get
			{
				return Translate.Translate("ToneEncodeRadios").ToString();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsPageGlobal
		{
			get
			{
				// True only when a BaseSet has been assigned and, cast to BaseSetsViewModel,
				// reports the global page; a BaseSet of any other type throws here.
				return BaseSet != null && ((BaseSetsViewModel)BaseSet).IsGlobalPage;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowMandownToolTip
		{
			get
			{
				if (UnSupportedRadioTypeMandown == true)
				{
					return "";
				}
				return bRule.XLPortableRadioTooltip();
			}
		}
		public bool EnableMandown
		{
			get
			{
				return CurrentConvChannelModel.EnableMandown;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.EnableMandown, value))
				{
					CurrentConvChannelModel.EnableMandown = value;
					RaisePropertyChanged("EnableMandown");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool UnSupportedRadioType
		{
			get
			{
				return CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool UnSupportedRadioTypeMandown
		{
			get
			{
				return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsMandownOptEnable
		{
			get
			{
				// True only when the personality has a Mandown option and its Global flag is set.
				if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.Mandown)
					&& (CurrentPersonalityModel.OptionsList[ViewModelEnum.Mandown] as MandownOptionsModel).Global == true)
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowTalkaroundToolTip
		{
			get
			{
				if (this.UnSupportedRadioType == true)
				{
					return "";
				}
				return bRule.DaytonaTooltip();
			}
		}
		[DefaultValue(true)]
		public bool AllowTalkaround
		{
			get
			{
				return CurrentConvChannelModel.AllowTalkaround;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.AllowTalkaround, value))
				{
					CurrentConvChannelModel.AllowTalkaround = value;
					RaisePropertyChanged("AllowTalkaround");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowTxBusyOverrideToolTip
		{
			get
			{
				if (this.UnSupportedRadioType == true)
				{
					return "";
				}
				return bRule.DaytonaTooltip();
			}
		}
		[DefaultValue(false)]
		public bool TxBusyOverride
		{
			get
			{
				return CurrentConvChannelModel.TxBusyOverride;
			}
			set
			{
				// Unlike most setters, this writes without consulting the owning set's
				// IsGlobalSetModified; the TxBusy setter relies on it to clear the override
				// directly.
				CurrentConvChannelModel.TxBusyOverride = value;
				RaisePropertyChanged("TxBusyOverride");
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsLoggingRecorderchecked
		{
			get
			{
				AudioSettingsModel audioSettings = CurrentPersonalityModel.GetOption<AudioSettingsModel>(ViewModelEnum.AudioSettings);
				// False when the personality has no AudioSettingsModel;
				// Handle(AudioSettingsViewModel) re-raises this property when those settings
				// change.
				return audioSettings != null && audioSettings.LoggingRecorder == true;
			}
		}
		public ConvChannelModel CurrentConvChannelModel
		{
			get
			{
				return _currentConvChannelModel;
			}
		}
		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public object BaseSet
		{
			get
			{
				return _baseSetsViewmodel;
			}
			set
			{
				_baseSetsViewmodel = value;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool UnSupportedRadioTypeForCG
		{
			get
			{
				int unsupported = (CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_400))
					|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio))
					|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))
					|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)))) ? 1 : 0;
				return unsupported != 0;
			}
		}
		public bool EnableHazardMode
		{
			get
			{
				return CurrentConvChannelModel.HazardMode;
			}
			set
			{
				if (ParentObject == null || (ParentObject as ConvSetViewModel).IsGlobalSetModified(CurrentConvChannelModel.HazardMode, value))
				{
					CurrentConvChannelModel.HazardMode = value;
					RaisePropertyChanged("EnableHazardMode");
				}
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsHazardModeOptEnable
		{
			get
			{
				HazardModeOptionsModel hazardMode = CurrentPersonalityModel.GetOption<HazardModeOptionsModel>(ViewModelEnum.HazardMode);
				// Because && binds tighter than ||, this reads as (option present and enabled) or
				// global page, so the global page always enables hazard mode.
				if (hazardMode != null && hazardMode.HazardModeEnable == true || IsPageGlobal == true)
				{
					return true;
				}
				return false;
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public string ShowHazardModeToolTip
		{
			get
			{
				return bRule.XLPortableRadioTooltip();
			}
		}
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsXLPortable
		{
			get
			{
				return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}
		private void PopulatePropertyVsRadioBandsplit()
		{
			Logger.Warn(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "PopulatePropertyVsRadioBandsplit()", "Unsed method" });
		}
		private void CmbSignalingOptions()
		{
			// Builds a fresh list in the fixed order None, Tone Encode, MDC, G-Star, so each index
			// equals its Signalling code. The reference is replaced without raising SignalingObj;
			// callers announce the change themselves.
			_signaling = new ObservableCollection<ConvSignaling>();

			ConvSignaling None = new ConvSignaling();
			None.Name = Translate.Translate("None").ToString();
			None.IsEnable = true;
			_signaling.Add(None);

			ConvSignaling ToneEnc = new ConvSignaling();
			ToneEnc.Name = Translate.Translate("ToneEncode").ToString();
			// Tone Encode starts disabled; InitDefaultValues and the band-split handler enable it
			// after checking IsToneEnable and the radio type.
			ToneEnc.IsEnable = false;
			_signaling.Add(ToneEnc);

			ConvSignaling MDC = new ConvSignaling();
			MDC.Name = Translate.Translate("MDC").ToString();
			MDC.IsEnable = true;
			_signaling.Add(MDC);

			ConvSignaling GStar = new ConvSignaling();
			GStar.Name = Translate.Translate("GSTAROpts").ToString();
			// G-Star is offered only when IsVoiceModeEnable is true, that is, on a radio in
			// IsSupportedRadioType with data mode off.
			if (IsVoiceModeEnable)
			{
				GStar.IsEnable = true;
			}
			else
			{
				GStar.IsEnable = false;
			}

			_signaling.Add(GStar);

		}
		private void ErrCountChanged(object sender, EventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "ErrCountChanged(Object^ Sender, EventArgs^  e)" });
			// Sender and arguments are ignored; any change in the error count leads to a full
			// CheckInComplete.
			CheckInComplete();
			Logger.TraceExitMethod(Logger.ScreenType.Conventional, "ConvChannelViewModel", new object[] { "ErrCountChanged(Object^ Sender, EventArgs^  e)" });
		}
		private void InitDefaultValues()
		{
			bool isVoiceEnable = true;

			// The list must exist before IsToneEnable is read, because that getter may index
			// _signaling[0] when it falls back to None.
			CmbSignalingOptions();
			this._selectedSignaling = this._signaling[0];
			if (!IsToneEnable && IsRadioTypeSupported)
			{
				this._signaling[1].IsEnable = true;
			}
			else
			{
				this._signaling[1].IsEnable = false;
			}

			//intelligentLighting List Init
			this._intelligentLightings = CommonFunctionalities.GetIntelligentLighting();

			// A channel loaded in data mode on Unity_400, XG25M, XG75M or XG100M gets the same
			// restriction the Data setter applies: only the Tone Encode entry stays enabled.
			if (Data == isVoiceEnable)
			{

				if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_400))
					|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio))
					|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))
					|| (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)))
				{
					this._signaling[0].IsEnable = false;
					this._signaling[2].IsEnable = false;
					this._signaling[3].IsEnable = false;
				}

			}


			return;
		}
	}
}
