using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;

#pragma warning disable 649
namespace RPM2_ViewModel
{

	/// <summary>
	/// This is the P25Conv Set ViewModel class. This class acts as a bridge between view and business logic layers. It
	/// invokes the service operations and gets the results,
	/// after validating the data, if neccessary it throws the errors to view, to view on screen.
	/// </summary>
	[DefaultMember("Item")]
	public class P25ConvSetViewModel : BaseSetViewModel, IHandle<P25ConvChannelViewModel>,
									   IHandle<NameHolder>, IHandle<P25GroupSet>, IHandle<P25VoteScanValidation>,
									   IHandle<P25ConvFreqSetEvent>, ImportExport, IHandle<MandownStatusEventAggregator>
	{
		#region private variables

		#region YAML serializable
		/// <summary>
		/// Fields marked YamlSerialize are written out with the view model, so renaming or retyping
		/// one changes the serialized form.
		/// </summary>
		[YamlSerialize]
		public bool _validationFlag = false;

		[YamlSerialize]
		public PropVsRadioCollection _propertyVsRadioColl;

		[YamlSerialize]
		public ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;

		[YamlSerialize]
		public RadioBandSplitDefinitionViewModel _radioBandSplit;

		[YamlSerialize]
		public ObservableCollection<string> _efb;

		[YamlSerialize]
		public AddedRadioCollectionType _radioCollectionMode;

		[YamlSerialize]
		public List<string> _addedRadios;

		[YamlSerialize]
		public AddedRadioCollectionType mode;

		[YamlSerialize]
		public int activeRadioId;

		[YamlSerialize]
		public bool _dontDelete;

		[YamlSerialize]
		public int txLowDbl;

		[YamlSerialize]
		public int txHighDbl;
		#endregion

		#region non-serializable

		/// <summary>
		/// Set and copied, but never read in this class.
		/// </summary>
		public bool _isMaxVoteScanError = false;

		//Variable used to set flag IsMixedMode
		public bool _isMixedMode = false;

		/// <summary>
		/// Kept in whole MHz, like the per-channel limits that RunGlobalSetBussinessRules sets by
		/// truncating the frequency strings.
		/// </summary>
		[YamlSerialize]
		public int txMinFreq;

		[YamlSerialize]
		public int txMaxFreq;

		[YamlSerialize]
		public int rxMinFreq;

		[YamlSerialize]
		public int rxMaxFreq;

		private string _txMinFreq;

		private string _txMaxFreq;

		private string _rxMinFreq;

		private string _rxMaxFreq;


		private string _itemsCount;

		private string activeRadioType;

		private bool _inComplete;

		private bool _voteScan;

		private string _votingThershold;

		private bool _showStrongestVotedChan;

		private string _rSSIDelayTime;

		private bool _talkGIvalYes;

		private bool _isEnableMoveUpBtn;

		private bool _isEnableMoveDownBtn;

		private bool _isEnableCreateNewBtn;

		private bool _isEnableDuplicateBtn;

		private bool _isEnableDeleteBtn;

		private PropVsRadioCollection _propVsRadioCollection;

		private string _bandSplit;

		private P25ConvChannelViewModel _selectedP25Channel;

		private ObservableCollection<Object> _p25ConvChannels = null;

		private ObservableCollection<Object> _selectedP25ConvChannels = null;

		private Object _selectedPriority1Channel;

		private Object _selectedPriority2Channel;

		private ObservableCollection<P25GroupSet> _p25GroupSets = null;

		private P25GroupSet _selectedP25GroupSet = null;

		#endregion

		private int _noOfSystemRef = 0;

		#endregion

		#region private model properties

		/// <summary>
		/// The P25 conventional set model of this view model.
		/// </summary>
		private P25ConvSetModel _currentP25ConvSetModel;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Constructor to create the ViewModel object overloaded with no parameters.
		/// </summary>
		public P25ConvSetViewModel()
		{
			// On any failure the base part is disposed before rethrowing, so a half-built view
			// model does not stay subscribed or registered.
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"P25ConvSetViewModel()"});
				_noOfSystemRef = 0;
				_isMaxVoteScanError = false;
				_nameHolder.@object = this;
				_validationFlag = false;
				_isMixedMode = false;
				_talkGIvalYes = true;
				// Creates and registers a new "P25C" set in the current personality; this view
				// model owns that model from here on.
				_currentP25ConvSetModel =
					(P25ConvSetModel)(CurrentPersonalityModel.AddSet<P25ConvSetModel>("P25C", false));
				CurrentSetModel = _currentP25ConvSetModel;
				// The new model is detached from the personality; the global set rules attach each
				// channel to the personality later.
				_currentP25ConvSetModel.CurrentPersonalityModel = null;
				CurrentElement = _currentP25ConvSetModel;

				_p25GroupSets = new ObservableCollection<P25GroupSet>();

				_p25ConvChannels = new ObservableCollection<object>();
				_selectedP25ConvChannels = new ObservableCollection<object>();
				// Channel count and vote scan checks follow this view-model collection; the other
				// constructors listen to the model list instead.
				_p25ConvChannels.CollectionChanged += Channels_Changed;

				_addedRadios = new List<string>();
				_propVsRadioCollection = new PropVsRadioCollection();
				_dontDelete = true;

				_votingThershold = "0";
				_rSSIDelayTime = "0";
				mode = AddedRadioCollectionType.btwn;
				Type = SetType.P25CGSModel;

				_selectedP25GroupSet = null;

				Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "ConvSetViewModel", new object[] {"P25ConvSetViewModel()"});
			}
			catch
			{
				// Runs only when construction fails; the exception is rethrown unchanged.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Constructor to create the ViewModel object overloaded. This constructor is invoked when the object is created
		/// for an existing model object or for the global iteams.
		/// </summary>
		/// <param name="set">The element running data model object.</param>
		public P25ConvSetViewModel(SetModel set)
			: base(set)
		{
			// Same cleanup rule as the parameterless constructor: dispose the base, then rethrow.
			try
			{
				// A set that is not a P25ConvSetModel gives null here, and the first use of the
				// model below throws.
				_currentP25ConvSetModel = set as P25ConvSetModel;
				_noOfSystemRef = 0;
				Type = SetType.P25CGSModel;
				_isMaxVoteScanError = false;
				_validationFlag = true;
				_isMixedMode = false;
				_talkGIvalYes = true;
				SelectedPriority1Channel = null;
				SelectedPriority2Channel = null;
				_p25GroupSets = new ObservableCollection<P25GroupSet>();

				_p25ConvChannels = new ObservableCollection<Object>();
				_selectedP25ConvChannels = new ObservableCollection<Object>();

				// The count and vote scan refresh follow the model's list here, not the view-model
				// collection.
				_currentP25ConvSetModel.ListOfChannelOrGroup.CollectionChanged += Channels_Changed;
				IsErrorCountChanged += ErrCountChanged;

				DerivedSetName = "P25 Conventional Frequency";
				_addedRadios = new List<string>();

				_propVsRadioCollection = new PropVsRadioCollection();
				// Takes the integer band split edges from the personality only when the set has no
				// band split of its own or is shown on the global page.
				if ((null == _currentP25ConvSetModel.BandSplit) || IsGlobalSetPage)
				{
					if (_currentP25ConvSetModel.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
						EffectiveBandSplitForModel != null)
					{
						// The cast drops the fraction, so 806.0125 becomes 806.
						txLowDbl =
							(int)
							_currentP25ConvSetModel.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
								EffectiveBandSplitForModel.TxLowDbl;
						txHighDbl =
							(int)
							_currentP25ConvSetModel.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
								EffectiveBandSplitForModel.TxHighDbl;
					}
				}

				_dontDelete = true;
				mode = AddedRadioCollectionType.btwn;
				Type = SetType.P25CGSModel;

				_selectedP25GroupSet = null;
				EnableCreateNewButton = true;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Constructor to create the ViewModel object, overloaded. This constructor takes one more parameter in addition to parameters
		/// supplied in Constructor defined above. This constructor is invoked when a new P25ConvSetViewModel object needs to be created
		/// from existing object(copyset), that is, by using the existing data.
		/// </summary>
		/// <param name="copyset">The source object to be copied for updatation. This is an input parameter
		/// from where the data is to be copied for updatation.</param>
		/// <param name="name">The new name for  P25Conv set, that gets set for this object through this parameter.</param>
		public P25ConvSetViewModel(P25ConvSetViewModel copyset, string name)
			: base(copyset, name)
		{
			// Same failure rule as the other constructors: dispose the base, then rethrow.
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"P25ConvSetViewModel(const P25ConvSetViewModel^ copyset,String^ name): BaseSetViewModel(copyset,name)"});
				_currentP25ConvSetModel = copyset._currentP25ConvSetModel;
				_noOfSystemRef = 0;

				SetDefaultErrorFields();

				// Takes the aggregator from the open personality, so a personality must be open
				// when a set is copied.
				_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;

				IsErrorCountChanged += ErrCountChanged;

				DerivedSetName = "P25 Conventional Frequency";
				// These are reference copies, so the copy and the source share these collections
				// and objects.
				_addedRadioBandSplitCollection = copyset._addedRadioBandSplitCollection;
				_addedRadios = copyset._addedRadios;
				_bandSplit = copyset._bandSplit;
				_dontDelete = copyset._dontDelete;
				_efb = copyset._efb;
				_inComplete = copyset._inComplete;
				_isMaxVoteScanError = copyset._isMaxVoteScanError;
				_isMixedMode = copyset._isMixedMode;
				_itemsCount = copyset._itemsCount;
				_p25GroupSets = copyset._p25GroupSets;
				_propertyVsRadioColl = copyset._propertyVsRadioColl;
				_propVsRadioCollection = copyset._propVsRadioCollection;
				_radioBandSplit = copyset._radioBandSplit;

				// The copy shares the source's set model, so these vote scan writes keep the
				// source's values.
				CurrentP25ConvSetModel.RSSIDelayTime = copyset._currentP25ConvSetModel.RSSIDelayTime;
				_rxMaxFreq = copyset._rxMaxFreq;
				_rxMinFreq = copyset._rxMinFreq;
				_selectedP25GroupSet = copyset._selectedP25GroupSet;
				CurrentP25ConvSetModel.ShowStrongestVotedChan = copyset._currentP25ConvSetModel.ShowStrongestVotedChan;
				_txMaxFreq = copyset._txMaxFreq;
				_txMinFreq = copyset._txMinFreq;
				CurrentP25ConvSetModel.VoteScan = copyset._currentP25ConvSetModel.VoteScan;
				CurrentP25ConvSetModel.VotingThershold = copyset._currentP25ConvSetModel.VotingThershold;
				activeRadioId = copyset.activeRadioId;
				activeRadioType = copyset.activeRadioType;
				mode = copyset.mode;
				rxMaxFreq = copyset.rxMaxFreq;
				rxMinFreq = copyset.rxMinFreq;
				txHighDbl = copyset.txHighDbl;
				txLowDbl = copyset.txLowDbl;
				txMaxFreq = copyset.txMaxFreq;
				txMinFreq = copyset.txMinFreq;

				_nameHolder.@object = this;
				// Each channel is rebuilt with this set's name holder, so the copy owns separate
				// channel view models.
				_p25ConvChannels = new ObservableCollection<object>();
				foreach (P25ConvChannelViewModel chn in copyset._p25ConvChannels)
				{
					P25ConvChannelViewModel channel = new P25ConvChannelViewModel(chn, _nameHolder);
					_p25ConvChannels.Add(channel);
				}

				CopyErrorFromParent(copyset._guid, this);
				UpdateNameInErrorPanel(Name);

				// The copied channels keep the source order, so the source index picks the
				// matching copy. For example, the source priority 1 at index 3 maps to copy index
				// 3.
				Object objpri1 = copyset._selectedPriority1Channel;
				if (objpri1 != null)
				{
					// The priority object must be one of the source's channel view models; IndexOf
					// gives -1 otherwise and the indexer throws.
					_selectedPriority1Channel = _p25ConvChannels[copyset._p25ConvChannels.IndexOf(objpri1)];
				}

				Object objpri2 = copyset._selectedPriority2Channel;
				if (objpri2 != null)
				{
					_selectedPriority2Channel = _p25ConvChannels[copyset._p25ConvChannels.IndexOf(objpri2)];
				}

				P25ConvChannelViewModel p25ConvChl = copyset._selectedP25Channel;
				if (p25ConvChl != null)
				{
					_selectedP25Channel =
						(P25ConvChannelViewModel)_p25ConvChannels[copyset._p25ConvChannels.IndexOf(p25ConvChl)];
				}

				// Handlers are attached only after the channels are filled, so the copy loop
				// raises no count updates.
				_selectedP25ConvChannels = new ObservableCollection<object>();
				_p25ConvChannels.CollectionChanged += Channels_Changed;

				SubscribeEvents();

				// A copy made by duplication is treated as a normal set from here on.
				IsSetDuplicate = false;

				Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"P25ConvSetViewModel(const P25ConvSetViewModel^ copyset,String^ name): BaseSetViewModel(copyset,name)"});
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Unsubscribes the events and disposes the channels of this set.
		/// </summary>
		private void DisposeChannels()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"~P25ConvSetViewModel()"});
			// Unsubscribes before disposing the channels, so no aggregator message or collection
			// change reaches a set that is being torn down.
			UnSubscribeEvents();
			foreach (Object obj in _p25ConvChannels)
			{
				IDisposable disposable = obj as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "ConvSetViewModel", new object[] {"~P25ConvSetViewModel()"});
		}

		/// <summary>
		/// Releases the resources of this set.
		/// </summary>
		/// <param name="disposing">true to release the channels as well.</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// With disposing true, the channels are released, and the base is disposed even if
			// that fails.
			if (disposing)
			{
				try
				{
					DisposeChannels();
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
		/// This method does the bus rule validation for Global Set
		/// </summary>
		/// <exception cref="Exception">P25 conventional set model is not valid object.</exception>
		[YamlSerialize]
		public void RunGlobalSetBussinessRules()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RunGlobalSetBussinessRules()"});

			try
			{
				// Handlers are off while the channels are rebuilt, so the setter calls below do
				// not trigger cascading updates.
				UnSubscribeEvents();

				// Each self-assignment runs the setter again, which re-validates the value and
				// raises its change notifications. Removing one skips that field's check.
				SelectedPriority1Channel = SelectedPriority1Channel;
				SelectedPriority2Channel = SelectedPriority2Channel;
				VotingThershold = VotingThershold;
				RSSIDelayTime = RSSIDelayTime;

				// Rebinds every channel model to this personality and set before its view model is
				// built, so each channel's rules see the right parent.
				foreach (P25ConvChannelModel childItm in CurrentP25ConvSetModel.ListOfChannelOrGroup)
				{
					childItm.CurrentPersonalityModel = CurrentPersonalityModel;
					childItm.ParentModel = CurrentP25ConvSetModel;
					childItm.AssignTalkGroupOnRefId();

					P25ConvChannelViewModel p25ConvChlViewModel = new P25ConvChannelViewModel(childItm);

					p25ConvChlViewModel.RadioTypeForP25CGS = RadioTypeForGS;
					p25ConvChlViewModel.sTxMin = TxMinFreq;
					p25ConvChlViewModel.sTxMax = TxMaxFreq;
					p25ConvChlViewModel.sRxMin = RxMinFreq;
					p25ConvChlViewModel.sRxMax = RxMaxFreq;
					// The limits are whole MHz: "136.50000" becomes 136.
					p25ConvChlViewModel.txMin = (int)Convert.ToDouble(TxMinFreq);
					p25ConvChlViewModel.txMax = (int)Convert.ToDouble(TxMaxFreq);
					p25ConvChlViewModel.rxMin = (int)Convert.ToDouble(RxMinFreq);
					p25ConvChlViewModel.rxMax = (int)Convert.ToDouble(RxMaxFreq);
					// The channel's band edges take the set's Tx minimum and maximum.
					p25ConvChlViewModel.txLowDbl = (int)Convert.ToDouble(TxMinFreq);
					p25ConvChlViewModel.txHighDbl = (int)Convert.ToDouble(TxMaxFreq);

					// Self-assignments run each channel setter's validation again against the
					// limits set above; the order matters because the limits must be set first.
					p25ConvChlViewModel.TxFreq = p25ConvChlViewModel.TxFreq;
					p25ConvChlViewModel.RxFreq = p25ConvChlViewModel.RxFreq;
					p25ConvChlViewModel.Order = p25ConvChlViewModel.Order;
					p25ConvChlViewModel.TxCG = p25ConvChlViewModel.TxCG;
					p25ConvChlViewModel.RxCG = p25ConvChlViewModel.RxCG;
					p25ConvChlViewModel.SelectedTalkGroupData = p25ConvChlViewModel.SelectedTalkGroupData;
					p25ConvChlViewModel.TalkGroupSelected = p25ConvChlViewModel.TalkGroupSelected;
					// Subscribes only after validation, so the re-checks do not publish channel
					// events.
					p25ConvChlViewModel.CheckInComplete();
					p25ConvChlViewModel.SubscribeEvents();
				}

				SubscribeEvents();

				// The vote scan check runs after all channels are rebuilt because it depends on
				// the full channel list.
				CurrentP25ConvSetModel.ValidateVoteScan();

				// Self-assignment raises the count notification.
				ItemsCount = ItemsCount;

				IsErrorCountChanged += ErrCountChanged;
				_p25ConvChannels.CollectionChanged += Channels_Changed;
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RunGlobalSetBussinessRules()", e.Message, e.StackTrace});
				throw;
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RunGlobalSetBussinessRules()"});
		}

		#endregion Constructors and Destructors

		#region Eventhandlers

		/// <summary>
		/// Eventhandler to handle the message comming through eventaggregator.
		/// </summary>
		/// <param name="message">The NameHolder^ message sent by the class which has subscribed for the message.</param>
		[YamlSerialize]
		public virtual void Handle(NameHolder message)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(NameHolder^ nameHolder)"});
			// Replaces the holder only when the incoming one is equal to the one held.
			if (_nameHolder.Equals(message))
			{
				_nameHolder = message;
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(NameHolder^ nameHolder)"});
		}

		/// <summary>
		/// Eventhandler to handle the message comming through eventaggregator.
		/// </summary>
		/// <param name="modEvent">The P25ConvFreqSetEvent^ modEvent message sent by the class 
		/// which has subscribed for the message.</param>
		public virtual void Handle(P25ConvFreqSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(P25ConvFreqSetEvent^ modEvent)"});

			// If the deleted channel is the selected channel for any priority, reset that priority
			if (modEvent.P25ConvChannel == SelectedPriority1Channel)
			{
				SelectedPriority1Channel = null;
				Priority1Channel = null;
			}

			if (modEvent.P25ConvChannel == SelectedPriority2Channel)
			{
				SelectedPriority2Channel = null;
				Priority2Channel = null;
			}

			CurrentP25ConvSetModel.ValidateVoteScan();

			// Setting null and then restoring the same value forces bound combo boxes to refresh
			// after the channel list changed.
			Object priority1Channel;
			priority1Channel = this.Priority1ChannelData;
			Priority1ChannelData = null;
			Priority1ChannelData = priority1Channel;

			Object priority2Channel;
			priority2Channel = this.Priority2ChannelData;
			Priority2ChannelData = null;
			Priority2ChannelData = priority2Channel;

			NotifyOfPropertyChange("P25ConvChannelsDataList");
			NotifyOfPropertyChange("Priority1ChannelData");
			NotifyOfPropertyChange("Priority2ChannelData");


			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "ConvSetViewModel", new object[] {"Handle(P25ConvFreqSetEvent^ modEvent)"});
		}

		/// <summary>
		/// Eventhandler to handle the message comming through eventaggregator.
		/// </summary>
		/// <param name="isclicked">The MandownStatusEventAggregator^ isClicked message sent by the class 
		/// which has subscribed for the message.</param>
		public virtual void Handle(MandownStatusEventAggregator isclicked)
		{
			// Applies the man-down state to every channel until the first change that
			// IsGlobalSetModified rejects; the channels after that are left unchanged.
			foreach (ChildDataElementModel childDataElementModel in _currentP25ConvSetModel.ListOfChannelOrGroup)
			{
				P25ConvChannelModel p25ConvChannelModel = childDataElementModel as P25ConvChannelModel;
				if (p25ConvChannelModel != null)
				{
					if (!IsGlobalSetModified(p25ConvChannelModel.EnableMandown, isclicked.IsClicked))
					{
						break;
					}

					p25ConvChannelModel.EnableMandown = isclicked.IsClicked;
				}
			}
		}


		/// <summary>
		/// Eventhandler to handle the message comming through eventaggregator.
		/// </summary>
		/// <param name="p25VoteScanValidation">The P25VoteScanValidation^ message sent by the class 
		/// which has subscribed for the message.</param>
		public virtual void Handle(P25VoteScanValidation p25VoteScanValidation)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(P25VoteScanValidation^ p25VoteScanValidation)"});

			// Only messages about this set's own channels re-run the vote scan check.
			if (_p25ConvChannels.Contains(p25VoteScanValidation.P25ConvChannel))
			{
				CurrentP25ConvSetModel.ValidateVoteScan();
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(P25VoteScanValidation^ p25VoteScanValidation)"});
		}

		/// <summary>
		/// Eventhandler to handle the message comming through eventaggregator.
		/// </summary>
		/// <param name="p25GroupSet">The P25GroupSet^ message sent by the class 
		/// which has subscribed for the message.</param>
		public virtual void Handle(P25GroupSet p25GroupSet)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(P25GroupSet^ p25GroupSet)"});
			// The flag is raised around this update and lowered again on return.
			_validationflag = true;
			if (p25GroupSet != null)
			{
				// Only the set that uses the changed talk group set, matched by name, is marked
				// edited.
				if (p25GroupSet.Name == CurrentP25ConvSetModel.P25GroupName)
				{
					IsEdited = true;
				}
			}

			_validationflag = false;

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(P25GroupSet^ p25GroupSet)"});
		}

		/// <summary>
		/// Eventhandler to handle the message comming through eventaggregator.
		/// </summary>
		/// <param name="message">The P25ConvChannelViewModel^ message sent by the class 
		/// which has subscribed for the message.</param>
		public virtual void Handle(P25ConvChannelViewModel message)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(P25ConvChannelViewModel^ chn)"});

			// Channels of other sets do not change this count, but the data list is refreshed for
			// every message.
			if (_p25ConvChannels.Contains(message))
			{
				ItemsCount = Convert.ToString(_p25ConvChannels.Count);
			}

			NotifyOfPropertyChange("P25ConvChannelsDataList");

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Handle(P25ConvChannelViewModel^ chn)"});
		}

		#endregion

		#region Methods

		/// <summary>
		/// This method sets the default data for error panel
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"SetDefaultErrorFields()"});
			// The defaults identify this set; the child, field and detail entries stay empty until
			// a specific error fills them.
			_errorPanelFields.Element = "P25 Conventional Frequency";
			_errorPanelFields.Name = Name;
			_errorPanelFields.Guid = Guid;
			_errorPanelFields.ErrObject = this;
			_errorPanelFields.ChildGuid = "";
			_errorPanelFields.ErrChildObject = null;
			_errorPanelFields.Field = "";
			_errorPanelFields.Detail = "";
			_errorPanelFields.ControlName = "";
			// The radio type is filled in only on the global page.
			if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
			{
				_errorPanelFields.RadioType = RadioTypeForGS;
			}
			else
			{
				_errorPanelFields.RadioType = "";
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"SetDefaultErrorFields()"});
		}

		/// <summary>
		/// To add set level data to list.
		/// </summary>
		/// <param name="pSetData">Reference to list to add set level data from P25Conv screen.</param>
		/// <returns>Set level data added to list successfully or not.</returns>
		public override bool AddSetData(List<string> pSetData)
		{
			// Writes ten set-level values in a fixed order: name, type, band split, talk group
			// set, priority 1, priority 2, vote scan, threshold, RSSI delay and strongest channel.
			// The export columns depend on this order.
			Boolean retVal = false;
			if (pSetData != null)
			{
				pSetData.Add(Name);
				pSetData.Add(Translator.Translate.Translate("P25ConvFreqSet").ToString());
				pSetData.Add(BandSplit);
				pSetData.Add(P25GroupSetSelected);

				// An unset, empty or blank priority name is exported as an empty cell, so the
				// column count never changes.
				if ((Priority1ChannelData != null)
					&& (!string.IsNullOrEmpty(((Priority1ChannelData as ChildDataElementModel)).Name)))
				{
					if (!string.IsNullOrWhiteSpace(((Priority1ChannelData as ChildDataElementModel)).Name))
					{
						pSetData.Add(((Priority1ChannelData as ChildDataElementModel)).Name);
					}
					else
					{
						pSetData.Add("");
					}
				}
				else
				{
					pSetData.Add("");
				}

				if ((Priority2ChannelData != null)
					&& (!string.IsNullOrEmpty(((Priority2ChannelData as ChildDataElementModel)).Name)))
				{
					if (!string.IsNullOrWhiteSpace(((Priority2ChannelData as ChildDataElementModel)).Name))
					{
						pSetData.Add(((Priority2ChannelData as ChildDataElementModel)).Name);
					}
					else
					{
						pSetData.Add("");
					}
				}
				else
				{
					pSetData.Add("");
				}

				// Booleans are exported as the literal strings "TRUE" and "FALSE".
				if (VoteScan)
				{
					pSetData.Add("TRUE");
				}
				else
				{
					pSetData.Add("FALSE");
				}

				pSetData.Add(VotingThershold);
				pSetData.Add(RSSIDelayTime);

				if (ShowStrongestVotedChan)
				{
					pSetData.Add("TRUE");
				}
				else
				{
					pSetData.Add("FALSE");
				}
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Adds channel header for export
		/// </summary>
		/// <param name="pChannelSetData">Reference to list to add header channel data from P25Conv screen.</param>
		/// <returns>Set level data added to list successfully or not.</returns>
		public override bool AddChannelSetData(List<string> pChannelSetData)
		{
			// The set name followed by nine empty cells gives the same ten-column width as
			// AddSetData.
			Boolean retVal = false;
			if (pChannelSetData != null)
			{
				pChannelSetData.Add(Name);
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// To add channel grid header to list.
		/// </summary>
		/// <param name="pChannelHeader">Reference to list to add channel grid header data from P25Conv screen.</param>
		/// <returns>Set level data added to list successfully or not.</returns>
		public override bool AddChannelGridHeader(List<string> pChannelHeader)
		{
			// The header order must match the value order in AddChannelData, column by column;
			// ChannelIndex comes last to match Order.
			Boolean retVal = false;
			if (pChannelHeader != null)
			{
				pChannelHeader.Add(Translator.Translate.Translate("ChanName").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("TranFreqMhz").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("RecevFreqMhz").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("VoiceAnnunciation").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("ChnLngName").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("TGID").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("TranChaGuard").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("RecChaGuard").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("TXNAC").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("RXNAC").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("ReceiveDefNAC").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Pow").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("SQMode").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("IntelligentLighting").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Analog").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("P25").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Wide").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Narrow").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("C4FM").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("None").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("MDC").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("MDCSTE").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("DESCFB").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("DESCFBKey").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("EnhaId").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("STE").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("CCT").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("SA").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("TxBsy").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Scan").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("UniReg").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Dat").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("DataRegType").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("AllowTalkaround").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("TxBusyOverride").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("LinerSimulcast").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("GSTAROpts").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("G_STARSTE").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("G_STARCG").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("EnableMan").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("AleTon").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Backlig").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("FixPow").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("NPSPAC").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("ChannelSteering").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("ChannelIndex").ToString());
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// To add channel level data to list.
		/// </summary>
		/// <param name="pChannel">channel </param>
		/// <param name="pChannelData"> Reference to list to add channel level data from P25Conv screen.</param>
		/// <returns>Channel level data added to list successfully or not.</returns>
		public override bool AddChannelData(ViewModelBase pChannel, List<string> pChannelData)
		{
			// A non-null channel of another type throws on this cast instead of reaching the null
			// check.
			P25ConvChannelViewModel p25Chnl = (P25ConvChannelViewModel)pChannel;
			string tgstring;
			Boolean retVal = false;
			if ((p25Chnl != null) && (pChannelData != null))
			{
				pChannelData.Add(p25Chnl.ChannelName);
				pChannelData.Add(p25Chnl.TxFreq);
				pChannelData.Add(p25Chnl.RxFreq);

				if ((p25Chnl.SelectedVA != null) && (!string.IsNullOrEmpty(p25Chnl.SelectedVA.Name)))
				{
					pChannelData.Add(p25Chnl.SelectedVA.Name);
				}
				else
				{
					pChannelData.Add("");
				}

				if (string.IsNullOrEmpty(p25Chnl.LongName))
				{
					pChannelData.Add("");
				}
				else
				{
					pChannelData.Add(p25Chnl.LongName);
				}

				// A blank talk group name is exported as an empty cell.
				if (p25Chnl.SelectedTalkGroupData != null)
				{
					tgstring = p25Chnl.SelectedTalkGroupData.ChannelName;
				}
				else
				{
					tgstring = "";
				}

				if ((p25Chnl.SelectedTalkGroupData != null) && (!string.IsNullOrEmpty(tgstring)))
				{
					if (!string.IsNullOrWhiteSpace(tgstring))
					{
						pChannelData.Add(tgstring);
					}
					else
					{
						pChannelData.Add("");
					}
				}
				else
				{
					pChannelData.Add("");
				}

				// Only non-blank CTCSS/DCS codes are exported; whitespace becomes an empty cell.
				if (!(string.IsNullOrWhiteSpace(p25Chnl.TxCG)) && (!string.IsNullOrEmpty(p25Chnl.TxCG)))
				{
					pChannelData.Add(p25Chnl.TxCG);
				}
				else
				{
					pChannelData.Add("");
				}

				if (!(string.IsNullOrWhiteSpace(p25Chnl.RxCG)) && (!string.IsNullOrEmpty(p25Chnl.RxCG)))
				{
					pChannelData.Add(p25Chnl.RxCG);
				}
				else
				{
					pChannelData.Add("");
				}

				// NAC hex is exported in upper case. A null NAC string throws here.
				pChannelData.Add(p25Chnl.TxNacHex.ToUpper());
				pChannelData.Add(p25Chnl.RxNacHex.ToUpper());

				if (p25Chnl.RxDefaultNAC)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				pChannelData.Add(p25Chnl.Power);
				pChannelData.Add(p25Chnl.SqMode);
				pChannelData.Add(p25Chnl.SelectedIntelligentLighting);
				if (p25Chnl.VmAnalog)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.VmP25)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.BwWide)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.BwNarrow)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.BwC4FM)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.None)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.MDC)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.IsChkMDCSTE)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.DESCFB)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				pChannelData.Add(p25Chnl.Key);

				if (p25Chnl.EnhancedId)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.STE)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.CCT)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.Sa)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.TxBusy)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.Scan)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.UnitReg)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.Data)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				pChannelData.Add(p25Chnl.DataRegType);

				if (p25Chnl.AllowTalkaround)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.TxBusyOverride)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.LinearSimulcast)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.GStar)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.IsChkGStarSTE)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.IsChkGStarCG)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.EnableMandown)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.AlertTone)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.BackLight)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.FixPower)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.Npspac)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				if (p25Chnl.ChannelSteering)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}

				// Order goes last, matching the ChannelIndex header.
				pChannelData.Add(Convert.ToString(p25Chnl.Order));
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// This will returns Channel data list after copy.
		/// </summary>
		/// <returns>channelsList.</returns>
		public override ObservableCollection<Object> GetChannelsList()
		{
			// Rebuilds the view models from the model list, so existing selections and handlers on
			// the old objects are dropped.
			P25ConvChannels.Clear();
			foreach (P25ConvChannelModel chl in CurrentP25ConvSetModel.ListOfChannelOrGroup)
			{
				P25ConvChannels.Add(new P25ConvChannelViewModel(chl));
			}

			return P25ConvChannels;
		}

		/// <summary>
		/// This will returns selected Channel data list after copy.
		/// </summary>
		/// <returns>channelsList.</returns>
		public override ObservableCollection<Object> GetSelectedChannelsList()
		{
			// Returns the live collection, not a copy.
			return SelectedP25ConvChannels;
		}

		/// <summary>
		/// Adds the copied/duplicated data.
		/// </summary>
		/// <returns>The object that has duplicated new channel.</returns>
		/// <exception cref="Exception">could not add the data, due to some error.</exception>
		public virtual Object AddData()
		{
			try
			{
				int countBefore = _p25ConvChannels.Count;
				AddChannel();
				// When AddChannel adds nothing (limit reached or edit refused), this returns null.
				int cnt = _p25ConvChannels.Count;
				ItemsCount = (cnt).ToString();
				return cnt == countBefore ? null : _p25ConvChannels[_p25ConvChannels.Count - 1];
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"AddData()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// On completion of training def file import this function will duplicates the imported channels.
		/// </summary>
		/// <exception cref="Exception">could not duplicate the data, due to some error.</exception>
		/// <param name="data">Data.</param>
		public virtual void CompleteImport(Object data)
		{
			try
			{
				// The channels to import are the first P25 conventional set of the imported
				// personality, fed through the duplicate path as a selection.
				SelectedP25ConvChannels = ((P25ConvSetViewModel)((PersonalityViewModel)data).p25CfsIndexGridView.P25ConvSets[0]).P25ConvChannels;
				DuplicateChannels(true);
				int cnt = _p25ConvChannels.Count;
				ItemsCount = (cnt).ToString();

				//Raise event to update general optns set channel list 
				_eventAggregator.Publish(PersonalityDistributor._currentPersViewModel.optGeneralOpts);

				// The imported set is disposed only after its channels have been duplicated into
				// this set.
				P25ConvSetViewModel importedSet = (P25ConvSetViewModel)((PersonalityViewModel)data).p25CfsIndexGridView.P25ConvSets[0];
				if (importedSet != null)
				{
					((IDisposable)importedSet).Dispose();
				}

				// The selection is cleared, so the imported channel objects are not kept after
				// they are disposed.
				SelectedP25ConvChannels.Clear();
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"CompleteImport()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// Add chnl to P25ConvSetViewModel*
		/// </summary>
		public void AddChannel()
		{
			try
			{
				// Leaves with no change when the global set may not be edited.
				if (!IsGlobalSetModified())
				{
					return;
				}

				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"AddChannel()"});
				// Adds a channel only while there are at most 1000; otherwise it shows the limit
				// message.
				if (_p25ConvChannels.Count <= 1000)
				{
					// The model is created in the personality first; the view model wraps it.
					P25ConvChannelModel p25ConvChnl =
						CurrentPersonalityModel.AddChannel<P25ConvChannelModel>(
																				CurrentP25ConvSetModel);
					p25ConvChnl.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
					P25ConvChannelViewModel chn = new P25ConvChannelViewModel(p25ConvChnl);
					//Setting channel order numbers
					if (_p25ConvChannels.Count > 0)
					{
						// Order is the 1-based position, zero-padded to four digits: with 4
						// channels the new one gets "0005".
						chn.Order = (_p25ConvChannels.Count + 1).ToString("0000");
					}
					else
					{
						chn.Order = "0001";
					}

					//Setting defaults
					chn.ChannelName = "";
					chn.TxFreq = "000.00000";
					chn.RxFreq = "000.00000";

					BandWidth bandWidth = new BandWidth();
					bandWidth.Name = "C4FM";
					chn.SelectedBandWidth = bandWidth;

					P25ConventionalSignalling p25ConventionalSignalling = new P25ConventionalSignalling();
					p25ConventionalSignalling.Name = "None";
					chn.SelectedP25ConventionalSignalling = p25ConventionalSignalling;

					chn.BwC4FM = true;
					chn.None = true;
					chn.SqMode = "Normal Squelch";
					chn.Power = "High";
					// The defaults for a new channel are C4FM bandwidth, no signalling, P25 voice,
					// high power, NAC 293 on both Tx and Rx, and key 1.
					chn.TxNacHexBase = "293";
					chn.RxNacHexBase = "293";
					chn.Key = "1";
					chn.CCT = true;
					chn.DataRegType = "DYNAMIC";
					chn.SelectedVoiceMode = "P25";
					chn.AlertTone = true;
					chn.BackLight = true;

					// Without a selected talk group set, the channel starts with no talk group
					// list.
					if (SelectedP25GroupSet != null)
					{
						chn.TalkGroups = SelectedP25GroupSet.P25Groups;
					}

					// Subscribed before the add, so frequency edits update the system reference
					// from the start.
					chn.FrequencyChanged += FrequencyChanged;
					_p25ConvChannels.Add(chn);

					//Raise event to disable emer setting in general opts page
					_eventAggregator.Publish(new EventConvEmerOptions(false));

					chn.VmP25 = true;
					SelectedP25ConvChannel = chn;
					RaisePropertyChanged("IsChannelsCountReached");
					NotifyOfPropertyChange("P25ConvChannelsDataList");

					Logger.Info(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"AddChannel()", "Channel added"});
				}
				else
				{
					IsItemsCountExceeded = true;
					ItemsCountExceededMsg =
						Translator.Translate.Translate("P25ConvChaLt").ToString();
					Logger.Debug(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"AddChannel()", "Exceed the maximum limit: 1000"});
				}

				Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"AddChannel()"});
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"AddChannel()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// to remove the current channel from P25ConvSetViewModel*
		/// </summary>
		public void RemoveChannel()
		{
			P25ConvChannelViewModel channel = null;
			Int32 selected;

			Exception exception = null;
			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}

				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime dt;
					dt = DateTime.Now;
					Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channel delete start time : ",
							   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}

				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RemoveChannel()"});

				if ((SelectedP25ConvChannel != null) && (_p25ConvChannels.Count > 0))
				{
					//Display confirmation message to delete
					if (((BaseSetsViewModel)BaseSet).DeleteConfirmationDialogHandle())
					{
						// The index is taken before removal and is used to choose the next
						// selection.
						selected = _p25ConvChannels.IndexOf(SelectedP25ConvChannel);
						channel = SelectedP25ConvChannel;

						// Update the system ref window with the datas changed
						if (NoOfSystemRef > 0)
						{
							PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(
								Convert.ToDouble(channel.TxFreq),
								",P25Conventional Set," + Name + "," +
								channel.ChannelName + "," + "Tx Frequency");
							PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(
								Convert.ToDouble(channel.RxFreq),
								",P25Conventional Set," + Name + "," +
								channel.ChannelName + "," + "Rx Frequency");
						}

						// Remove the selected channel from P25ConvSetViewModel
						CurrentPersonalityModel.RemoveChannel<P25ConvChannelModel>(
																				   CurrentP25ConvSetModel,
																				   channel.CurrentP25ConvChannelModel);
						_p25ConvChannels.Remove(channel);

						//Raise event to update general optns set channel list 
						_eventAggregator.Publish(new P25ConvFreqSetEvent(channel));

						// Disposed last, after every listener has had the event.
						if (channel != null)
						{
							((IDisposable)channel).Dispose();
						}

						RaisePropertyChanged("IsChannelsCountReached");
						// Deleting the last channel moves the index back one: removing index 4 of
						// 5 selects index 3.
						if (selected == _p25ConvChannels.Count)
						{
							selected = selected - 1;
						}

						// On deleting a channel, highlight the before channel, if deleted channel is top, then select 
						// next in order
						if ((_p25ConvChannels.Count > selected) && (selected > 0))
						{
							SelectedP25ConvChannel = _p25ConvChannels[selected] as P25ConvChannelViewModel;
						}
						else if (_p25ConvChannels.Count > 0)
						{
							SelectedP25ConvChannel = _p25ConvChannels[0] as P25ConvChannelViewModel;
						}
						else
						{
							SelectedP25ConvChannel = null;
						}

						if (selected < 0)
						{
							selected = 0;
						}

						// This block decides the final selection. The index is clamped to the
						// list, and deleting the top channel selects the new first channel.
						if (_p25ConvChannels.Count > 0)
						{
							P25ConvChannelViewModel model;
							if (P25ConvChannels.Count > selected)
							{
								model = P25ConvChannels[selected] as P25ConvChannelViewModel;
							}
							else
							{
								model = P25ConvChannels[P25ConvChannels.Count - 1] as P25ConvChannelViewModel;
							}

							SelectedP25ConvChannel = model;
						}

						// Renumbers Order, so the numbers stay contiguous from 0001.
						ResetOrder(false);
						if (CommonFunctionalities.PersTimeLoggingEnable)
						{
							DateTime dt;
							dt = DateTime.Now;
							Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channel delete end time : ",
									   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
						}

						Logger.Info(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RemoveChannel()", "Channel removed"});
					}
				}

				// Runs even when nothing was deleted, because the vote scan rules depend on the
				// channel count.
				CurrentP25ConvSetModel.ValidateVoteScan();

				Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RemoveChannel()"});
			}
			catch (Exception e)
			{
				exception = e;
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RemoveChannel()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// Removes the selected Channels.
		/// </summary>
		/// <exception cref="Exception">could not delete the data, due to some error.</exception>
		public void RemoveChannels()
		{
			P25ConvChannelViewModel channel = null;
			Int32 selected;

			Exception exception = null;
			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}

				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime dt;
					dt = DateTime.Now;
					Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channels delete start time : ",
							   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}

				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RemoveChannels()"});

				if ((SelectedP25ConvChannels != null) && (SelectedP25ConvChannels.Count > 0))
				{
					//Display confirmation message to delete
					if (((BaseSetsViewModel)BaseSet).DeleteConfirmationDialogHandle())
					{
						ProgressBar.ShowProgressBar("Deleting Selected Channel(s)");
						// Removes the channels in the selection one by one, with the same
						// frequency, model and event steps as RemoveChannel.
						foreach (Object item in SelectedP25ConvChannels)
						{
							channel = (P25ConvChannelViewModel)item;

							// The index comes from the single selected channel, not from the item
							// being removed.
							selected = _p25ConvChannels.IndexOf(SelectedP25ConvChannel);

							// Update the system ref window with the datas changed
							if (NoOfSystemRef > 0)
							{
								PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(
									Convert.ToDouble(channel.TxFreq),
									",P25Conventional Set," + Name + "," +
									channel.ChannelName + "," + "Tx Frequency");
								PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(
									Convert.ToDouble(channel.RxFreq),
									",P25Conventional Set," + Name + "," +
									channel.ChannelName + "," + "Rx Frequency");
							}

							// Remove the selected channel from P25ConvSetViewModel
							CurrentPersonalityModel.RemoveChannel<P25ConvChannelModel>(
																					   CurrentP25ConvSetModel,
																					   channel.
																						   CurrentP25ConvChannelModel);
							_p25ConvChannels.Remove(channel);

							//Raise event to update general optns set channel list 
							_eventAggregator.Publish(new P25ConvFreqSetEvent(channel));

							if (channel != null)
							{
								((IDisposable)channel).Dispose();
							}

							if (selected < 0)
							{
								selected = 0;
							}

							if (P25ConvChannels.Count > 0)
							{
								P25ConvChannelViewModel model;
								if (P25ConvChannels.Count > selected)
								{
									model = P25ConvChannels[selected] as P25ConvChannelViewModel;
								}
								else
								{
									model = P25ConvChannels[P25ConvChannels.Count - 1] as P25ConvChannelViewModel;
								}

								SelectedP25ConvChannel = model;
							}
						}

						ProgressBar.StopProgressbar();

						RaisePropertyChanged("IsChannelsCountReached");
						// Order is renumbered once, after all the removals.
						ResetOrder(false);

						Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RemoveChannels()", "Channel removed"});
					}
				}

				CurrentP25ConvSetModel.ValidateVoteScan();

				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime dt;
					dt = DateTime.Now;
					Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channels delete end time : ",
							   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}

				Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage,
									   "P25ConvSetViewModel",
									   new object[] {"RemoveChannels()"});
			}
			catch (Exception e)
			{
				exception = e;
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"RemoveChannels()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// to duplicate the current channel in P25ConvSetViewModel*
		/// </summary>
		public void DuplicateChannel()
		{
			P25ConvChannelViewModel channel = null;
			ChildDataElementModel childDataElantMdl = null;
			P25ConvChannelModel dupP25ConvCnl = null;
			P25ConvChannelViewModel dupP25ConvCnlView = null;
			Exception exception = null;

			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}

				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime dt;
					dt = DateTime.Now;
					Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channel duplicate start time : ",
							   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}

				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannel()"});

				// Duplicate needs a selected channel; the limit check then needs fewer than 1000
				// channels before the add.
				if ((SelectedP25ConvChannel != null) && (_p25ConvChannels.Count > 0))
				{
					if ((_p25ConvChannels.Count < 1000) && (_p25ConvChannels.Count + 1 <= 1000))
					{
						channel = SelectedP25ConvChannel;

						// Duplicate the selected channel
						childDataElantMdl =
							CurrentPersonalityModel.DuplicateChannel<P25ConvChannelModel>(
																						  CurrentP25ConvSetModel,
																						  SelectedP25ConvChannel.
																							  CurrentP25ConvChannelModel,
																						  ImportViewModel.
																							  ImportInitiated);
						dupP25ConvCnl = childDataElantMdl as P25ConvChannelModel;
						// The duplicated model gets the personality's aggregator and the voice
						// annunciation utility here; the copy step does not set them.
						dupP25ConvCnl.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
						dupP25ConvCnl.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
						dupP25ConvCnlView = new P25ConvChannelViewModel(dupP25ConvCnl);

						//Setting channel order numbers
						if (_p25ConvChannels.Count > 0)
						{
							// The copy goes to the end with the next order number: 7 channels
							// gives "0008".
							dupP25ConvCnlView.Order = (_p25ConvChannels.Count + 1).ToString("0000");
						}
						else
						{
							dupP25ConvCnlView.Order = "0001";
						}

						dupP25ConvCnlView.FrequencyChanged += FrequencyChanged;

						// Update the system ref window with the datas changed
						if (NoOfSystemRef > 0)
						{
							PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(
								Convert.ToDouble(dupP25ConvCnlView.TxFreq),
								",P25Conventional Set," + Name + "," +
								dupP25ConvCnlView.ChannelName + "," + "Tx Frequency");
							PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(
								Convert.ToDouble(dupP25ConvCnlView.RxFreq),
								",P25Conventional Set," + Name + "," +
								dupP25ConvCnlView.ChannelName + "," + "Rx Frequency");
						}

						_p25ConvChannels.Add(dupP25ConvCnlView);
						RaisePropertyChanged("IsChannelsCountReached");
						SelectedP25ConvChannel = _p25ConvChannels[_p25ConvChannels.Count - 1] as P25ConvChannelViewModel;
						Logger.Info(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannel()", "Channel duplicate is done"});
						NotifyOfPropertyChange("P25ConvChannelsDataList");
					}
					else
					{
						RPMMessageBox.Show(Translator.Translate.Translate("P25ConvChaLt").ToString());
						Logger.Debug(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannel()", "Exceed the limist: 1000"});

						Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {""});
						return;
					}
				}

				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime dt;
					dt = DateTime.Now;
					Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channel duplicate end time : ",
							   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}

				Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannel()"});
			}
			catch (Exception e)
			{
				exception = e;
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannel()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// Duplicates the selected Channels.
		/// </summary>
		/// <exception cref="Exception">could not duplicate the data, due to some error.</exception>
		/// <param name="isImportOperation">
		/// Determines whether its import/duplicate Operation. 
		/// </param>
		public void DuplicateChannels([MarshalAs(UnmanagedType.U1)] Boolean isImportOperation)
		{
			P25ConvChannelViewModel channel = null;
			ChildDataElementModel childDataElantMdl = null;
			P25ConvChannelModel dupP25ConvCnl = null;
			P25ConvChannelViewModel dupP25ConvCnlView = null;

			Exception exception = null;

			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}

				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime dt;
					dt = DateTime.Now;
					Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channels duplicate start time : ",
							   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}

				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannels()"});

				if ((SelectedP25ConvChannels != null) && (SelectedP25ConvChannels.Count > 0))
				{
					// The whole batch must fit: 990 existing plus 10 selected is allowed, 990 plus
					// 11 shows the limit message and adds nothing.
					if (
						(_p25ConvChannels.Count < 1000) &&
						(SelectedP25ConvChannels.Count + _p25ConvChannels.Count <= 1000))
					{
						// Import and duplicate share this path and differ only in the progress
						// text.
						if (isImportOperation == true)
						{
							ProgressBar.ShowProgressBar("Importing P25 Conventional Channel(s)");
						}
						else
						{
							ProgressBar.ShowProgressBar("Duplicating Selected Channel(s)");
						}

						// Each copy is appended, so the copies keep the order of the selection.
						foreach (P25ConvChannelViewModel chn in SelectedP25ConvChannels)
						{
							channel = chn;
							childDataElantMdl =
								CurrentPersonalityModel.DuplicateChannel<P25ConvChannelModel>(
																							  CurrentP25ConvSetModel,
																							  chn.CurrentP25ConvChannelModel,
																							  ImportViewModel.ImportInitiated);
							dupP25ConvCnl = childDataElantMdl as P25ConvChannelModel;
							dupP25ConvCnl.SetEventAggregator =
								CurrentPersonalityModel.PersonalityEventAggregator;
							dupP25ConvCnl.VoiceAnnunciationUtility =
								VoiceAnnunciationUtility.Instance;
							dupP25ConvCnlView = new P25ConvChannelViewModel(dupP25ConvCnl);

							//Setting channel order numbers
							if (_p25ConvChannels.Count > 0)
							{
								dupP25ConvCnlView.Order =
									(_p25ConvChannels.Count + 1).ToString("0000");
							}
							else
							{
								dupP25ConvCnlView.Order = "0001";
							}

							dupP25ConvCnlView.FrequencyChanged += FrequencyChanged;

							// Update the system ref window with the datas changed
							if (NoOfSystemRef > 0)
							{
								PersonalityDistributor._currentPersViewModel.
									AddToUniqueFrequencyCollection(
																   Convert.ToDouble(
																	   dupP25ConvCnlView.TxFreq),
																   ",P25Conventional Set," + Name +
																   "," +
																   dupP25ConvCnlView.ChannelName +
																   "," +
																   "Tx Frequency");
								PersonalityDistributor._currentPersViewModel.
									AddToUniqueFrequencyCollection(
																   Convert.ToDouble(
																	   dupP25ConvCnlView.RxFreq),
																   ",P25Conventional Set," + Name +
																   "," +
																   dupP25ConvCnlView.ChannelName +
																   "," +
																   "Rx Frequency");
							}

							_p25ConvChannels.Add(dupP25ConvCnlView);
							RaisePropertyChanged("IsChannelsCountReached");
							Logger.Debug(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel",
										 new object[]
										 {"DuplicateChannels()", "channel duplicate is done"});
							NotifyOfPropertyChange("P25ConvChannelsDataList");
						}

						ProgressBar.StopProgressbar();
					}
					else
					{
						RPMMessageBox.Show(Translator.Translate.Translate("P25ConvChaLt").ToString());
						Logger.Debug(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannels()", "Exceed the channel limit: 1000"});
						Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannels()"});
						return;
					}
				}

				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime dt;
					dt = DateTime.Now;
					Logger.Log(RPMLogType.LOG_ENGINEERING_DEBUG, "P25Conv channels duplicate start time : ",
							   dt.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}

				Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannels()"});
			}
			catch (Exception e)
			{
				exception = e;
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"DuplicateChannels()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		///  This method Duplicates the selected channels.
		/// </summary>
		public void DuplicateChannels()
		{
			DuplicateChannels(false);
		}

		/// <summary>
		/// Decides to disable or enable the channel options buttons.
		/// </summary>
		public void ValidateChannelOptionButtons()
		{
			// Button state depends on the position of the selected channel: -1 when none, 0 for
			// the first, otherwise last or middle.
			switch (_p25ConvChannels.IndexOf(_selectedP25Channel))
			{
				case -1:
					{
						EnableDeleteButton = false;
						EnableDuplicateButton = false;
						break;
					}

				case 0:
					{
						EnableDeleteButton = true;
						if (_p25ConvChannels.Count > 1)
						{
							EnableMoveUpButton = false;
							EnableMoveDownButton = true;
						}
						else
						{
							EnableMoveUpButton = false;
							EnableMoveDownButton = false;
						}

						// IsChannelsCountReached is true while below 1000, so false here disables
						// create and duplicate.
						if (IsChannelsCountReached == false)
						{
							EnableCreateNewButton = false;
							EnableDuplicateButton = false;
						}
						else
						{
							EnableCreateNewButton = true;
							EnableDuplicateButton = true;
						}

						break;
					}

				default:
					{
						EnableDeleteButton = true;
						// For the last channel, Move Down is disabled.
						if (_p25ConvChannels.Count == (_p25ConvChannels.IndexOf(_selectedP25Channel) + 1))
						{
							EnableMoveUpButton = true;
							EnableMoveDownButton = false;
						}
						else
						{
							EnableMoveUpButton = true;
							EnableMoveDownButton = true;
						}

						if (IsChannelsCountReached == false)
						{
							EnableCreateNewButton = false;
							EnableDuplicateButton = false;
						}
						else
						{
							EnableCreateNewButton = true;
							EnableDuplicateButton = true;
						}

						break;
					}
			}
		}

		/// <summary>
		/// Give more priority for the selected channel.
		/// </summary>
		public void MoveUpChannel()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"MoveUpChannel()"});
				if (IsGlobalSetModified())
				{
					if (SelectedP25ConvChannel != null)
					{
						int oldInd = _p25ConvChannels.IndexOf(SelectedP25ConvChannel);
						if ((oldInd > 0))
						{
							int newInd = oldInd - 1;
							// The view list and the model list are moved the same way, so their
							// indices stay aligned; other code relies on that.
							_p25ConvChannels.Move(oldInd, newInd);
							CurrentP25ConvSetModel.ListOfChannelOrGroup.Move(oldInd, newInd);
							// Order is renumbered to match the new positions.
							ResetOrder(false);
							ValidateChannelOptionButtons();
						}
					}

					Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"MoveUpChannel()"});
				}
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"MoveUpChannel()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// Decreases the priority for the selected channel.
		/// </summary>
		public void MoveDownChannel()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"MoveDownChannel()"});
				if (IsGlobalSetModified())
				{
					if (SelectedP25ConvChannel != null)
					{
						int oldInd = _p25ConvChannels.IndexOf(SelectedP25ConvChannel);
						if ((oldInd < (_p25ConvChannels.Count - 1)))
						{
							int newInd = oldInd + 1;
							_p25ConvChannels.Move(oldInd, newInd);
							CurrentP25ConvSetModel.ListOfChannelOrGroup.Move(oldInd, newInd);
							ResetOrder(false);
							ValidateChannelOptionButtons();
						}
					}

					Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"MoveDownChannel()"});
				}
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"MoveDownChannel()", e.Message, e.StackTrace});
				throw;
			}
		}

		/// <summary>
		/// Sets the P25Grou set list.
		/// </summary>
		public void SetP25GrouSet()
		{
			if (PersonalityDistributor._currentPersViewModel != null)
			{
				// The talk group set list is taken from the open personality; without one, the
				// previous list is kept.
				BaseSetsViewModel objP25GroupSetViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
				if (objP25GroupSetViewModel != null)
				{
					_p25GroupSets = objP25GroupSetViewModel.P25GroupSets;
				}
			}
		}

		/// <summary>
		/// Resets the order of channels.
		/// </summary>
		/// <param name="dragandDropSupport">if set to <c>true</c> supports drag and drop.</param>
		public void ResetOrder([MarshalAs(UnmanagedType.U1)] Boolean dragandDropSupport)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"ResetOrder()"});
			try
			{
				foreach (Object obj in _p25ConvChannels)
				{
					int orderCnt;
					P25ConvChannelViewModel p25ConvChl = (P25ConvChannelViewModel)obj;
					if (p25ConvChl != null)
					{
						// Order is the 1-based position: the third channel gets "0003".
						if ((orderCnt = (_p25ConvChannels.IndexOf(obj) + 1)) > 0 || orderCnt < _p25ConvChannels.Count)
						{
							p25ConvChl.Order = (orderCnt).ToString("0000");
						}
					}
				}

				// After drag and drop, the model list is rewritten in the order returned by
				// OrderByListOfChannelOrGroup.
				if (dragandDropSupport)
				{
					List<ChildDataElementModel> ListOfChannelOrGroup =
						_currentP25ConvSetModel.OrderByListOfChannelOrGroup();
					int count = 0;

					foreach (ChildDataElementModel item in ListOfChannelOrGroup)
					{
						int temp = count;
						count++;
						_currentP25ConvSetModel.ListOfChannelOrGroup[temp] = item;
					}
				}
			}
			catch (Exception e)
			{
				Logger.Error(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"ResetOrder()", e.Message, e.StackTrace});
				throw;
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"ResetOrder()"});
		}

		/// <summary>
		/// Event to notify if Changes happened to P25GroupSets collection
		/// </summary>
		/// <param name="Sender"> arg1 as a Object^  </param>
		/// <param name="e">  arg2 as a NotifyCollectionChangedEventArgs^  </param>
		public void P25GroupSet_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"P25GroupSet_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			// A selected talk group set that is no longer in the list is cleared.
			if (!P25GroupSets.Contains(_selectedP25GroupSet))
			{
				SelectedP25GroupSet = null;
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"P25GroupSet_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		/// <summary>
		/// Event to notify if Changes happened to Channels collection
		/// </summary>
		/// <param name="Sender"> arg1 as a Object^  </param>
		/// <param name="e">  arg2 as a NotifyCollectionChangedEventArgs^  </param>
		public void Channels_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityPage, "P25ConvSetViewModel", new object[] {"Channels_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			ItemsCount = Convert.ToString(_p25ConvChannels.Count);

			// The vote scan limit flips between 10 and 11 channels, so the check runs again only
			// at those two counts.
			if (_p25ConvChannels.Count == 11 || _p25ConvChannels.Count == 10)
			{
				CurrentP25ConvSetModel.ValidateVoteScan();
			}


			// The raise goes out after the count update, so bindings read the new ItemsCount.
			RaisePropertyChanged("P25ConvChannels");
			NotifyOfPropertyChange("P25ConvChannelsDataList");

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityPage, "ConvSetViewModel", new object[] {"Channels_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		/// <summary>
		/// Updates the system reference frequencies when a channel frequency changes.
		/// </summary>
		/// <param name="sender">The channel whose frequency changed.</param>
		/// <param name="args">The old and new frequency values.</param>
		public void FrequencyChanged(Object sender, FrequencyChangedEventArgs args)
		{
			// The system reference is updated only when it is in use and the set is not global.
			if (_noOfSystemRef > 0 && !IsGlobelSet)
			{
				PersonalityDistributor._currentPersViewModel.UpdateUniqueFrequencyCollection(
					args.OldValue, args.NewValue,
					",P25Conventional Set," + Name + "," +
					((P25ConvChannelViewModel)sender).ChannelName + "," + args.Field);
			}
		}

		/// <summary>
		/// Allows or disallows talkaround on all channels of the set.
		/// </summary>
		/// <param name="status">true to allow talkaround on all channels.</param>
		public void ChangeTalkaroundStatusAllChannels([MarshalAs(UnmanagedType.U1)] Boolean status)
		{
			if (IsGlobalSetModified())
			{
				if (status)
				{
					RPMMessageBox.Show(Translator.Translate.Translate("AllowTalkaroundAllChannels").ToString());
				}
				else
				{
					RPMMessageBox.Show(Translator.Translate.Translate("DisallowTalkaroundAllChannels").ToString());
				}

				if (_p25ConvChannels != null)
				{
					for (int index = 0; index < _p25ConvChannels.Count; index++)
					{
						((P25ConvChannelViewModel)_p25ConvChannels[index]).AllowTalkaround = status;
					}
				}
			}
		}

		/// <summary>
		/// Releases the channel collection handler when the view model is deactivated.
		/// </summary>
		public override void ViewModelDeactivate()
		{
			// Detaches from the model list so the model does not keep this view model alive after
			// deactivation.
			base.ViewModelDeactivate();
			_currentP25ConvSetModel.ListOfChannelOrGroup.CollectionChanged -= Channels_Changed;
		}

		/// <summary>
		/// Rebuilds the channel view models after the model properties changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		public override void ModelPropertiesChanged(Object sender, EventArgs e)
		{
			// The flag makes the setters below send quiet notifications while the channels are
			// rebuilt.
			_validationFlag = true;
			base.ModelPropertiesChanged(sender, e);
			_p25ConvChannels.Clear();

			// Rebuilds every channel view model from the model and runs the model business rules,
			// so the grid matches data that changed underneath.
			foreach (P25ConvChannelModel chnModel in CurrentP25ConvSetModel.ListOfChannelOrGroup)
			{
				P25ConvChannelViewModel chnViewModel = new P25ConvChannelViewModel(chnModel);
				chnViewModel.ParentObject = this;
				_p25ConvChannels.Add(chnViewModel);
				chnModel.ParentModel = CurrentP25ConvSetModel;
				chnModel.CurrentPersonalityModel = CurrentPersonalityModel;
				chnModel.RunBusinessRule();
			}

			foreach (P25ConvChannelViewModel chnViewModel in _p25ConvChannels)
			{
				// An empty name refreshes every binding; the loop leaves the last channel
				// selected.
				chnViewModel.NotifyOfPropertyChange("");
				SelectedP25ConvChannel = chnViewModel;
			}

			// The priority selections are matched again by name to the new channel view models,
			// because the objects were just replaced.
			foreach (P25ConvChannelViewModel item in _p25ConvChannels)
			{
				if (SelectedPriority1Channel != null &&
					((P25ConvChannelViewModel)SelectedPriority1Channel).ChannelName.Equals(item.ChannelName))
				{
					SelectedPriority1Channel = item;
				}

				if (SelectedPriority2Channel != null &&
					((P25ConvChannelViewModel)SelectedPriority2Channel).ChannelName.Equals(item.ChannelName))
				{
					SelectedPriority2Channel = item;
				}
			}

			NotifyOfPropertyChange("");
			_validationFlag = false;
		}

		/// <summary>
		/// Subscribes the collection, error count and event aggregator events.
		/// </summary>
		private void SubscribeEvents()
		{
			_p25ConvChannels.CollectionChanged += Channels_Changed;
			IsErrorCountChanged += ErrCountChanged;
			_eventAggregator.Subscribe(this);
		}

		/// <summary>
		/// Unsubscribes the collection, error count and event aggregator events.
		/// </summary>
		private void UnSubscribeEvents()
		{
			_p25ConvChannels.CollectionChanged -= Channels_Changed;
			_currentP25ConvSetModel.ListOfChannelOrGroup.CollectionChanged -= Channels_Changed;
			IsErrorCountChanged -= ErrCountChanged;
			_eventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Clears the priority 1 channel if it is no longer a valid channel of this set.
		/// </summary>
		private void ValidateSelectedPriority1Channel()
		{
			Object selectedChannel = _selectedPriority1Channel;
			P25ConvChannelViewModel channel = (P25ConvChannelViewModel)selectedChannel;
			if (selectedChannel != null && channel != null)
			{
				ObservableCollection<object> chnlList = _p25ConvChannels;
				if (chnlList != null)
				{
					// A priority channel is cleared when it is no longer in the set or its name is
					// empty.
					if (!chnlList.Contains(selectedChannel) || string.IsNullOrEmpty(channel.ChannelName))
					{
						_selectedPriority1Channel = null;
					}
				}
			}

			// Notifications are quiet while validating and raised normally otherwise.
			if (_validationFlag)
			{
				NotifyOfPropertyChange("SelectedPriority1Channel");
				NotifyOfPropertyChange("Priority1Channel");
			}
			else
			{
				RaisePropertyChanged("SelectedPriority1Channel");
				RaisePropertyChanged("Priority1Channel");
			}
		}

		/// <summary>
		/// Clears the priority 2 channel if it is no longer a valid channel of this set.
		/// </summary>
		private void ValidateSelectedPriority2Channel()
		{
			Object selectedChannel = _selectedPriority2Channel;
			P25ConvChannelViewModel channel = (P25ConvChannelViewModel)selectedChannel;
			if (selectedChannel != null && channel != null)
			{
				ObservableCollection<object> chnlList = _p25ConvChannels;
				if (chnlList != null)
				{
					if (!chnlList.Contains(selectedChannel) || string.IsNullOrEmpty(channel.ChannelName))
					{
						_selectedPriority2Channel = null;
					}
				}
			}

			if (_validationFlag)
			{
				NotifyOfPropertyChange("SelectedPriority2Channel");
				NotifyOfPropertyChange("Priority2Channel");
			}
			else
			{
				RaisePropertyChanged("SelectedPriority2Channel");
				RaisePropertyChanged("Priority2Channel");
			}
		}

		/// <summary>
		/// Updates the incomplete state from the current errors and notifies the listeners.
		/// </summary>
		private void CheckInComplete()
		{
			// The set publishes itself only when its incomplete state actually changes, which
			// keeps repeated messages down.
			bool hasErrors = null != _errors && _errors.Count > 0;
			if (_inComplete != hasErrors)
			{
				_inComplete = hasErrors;
				_eventAggregator.Publish(this);
			}

			RaisePropertyChanged("InComplete");
		}

		/// <summary>
		/// Handles the change of the error count.
		/// </summary>
		private void ErrCountChanged(Object sender, EventArgs e)
		{
			CheckInComplete();
		}

		/// <summary>
		/// Maps the model error keys to the bound properties.
		/// </summary>
		internal override void UpdateDataErrorDictionary()
		{
			base.UpdateDataErrorDictionary();
			// Maps a model error key to the bound properties, so errors show on those controls.
			_dataErrors["P25GroupSet"] = new List<string>();
			_dataErrors["P25GroupSet"].Add("P25GroupSetData");
			_dataErrors["P25GroupSet"].Add("P25GroupSetSelected");
			_dataErrors["Priority1Channel"] = new List<string>();
			_dataErrors["Priority1Channel"].Add("Priority1ChannelData");
			_dataErrors["Priority1Channel"].Add("Priority1Channel");
			_dataErrors["Priority2Channel"] = new List<string>();
			_dataErrors["Priority2Channel"].Add("Priority2ChannelData");
			_dataErrors["Priority2Channel"].Add("Priority2Channel");
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Gets the P25 conventional set model.
		/// </summary>
		public P25ConvSetModel CurrentP25ConvSetModel
		{
			get
			{
				return _currentP25ConvSetModel;
			}
		}

		/// <summary>
		/// Gets/sets the channel model list of the P25ConvSetModel.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<ChildDataElementModel> P25ConvChannelModelList
		{
			get
			{
				return CurrentP25ConvSetModel.ListOfChannelOrGroup;
			}

			set
			{
				CurrentP25ConvSetModel.ListOfChannelOrGroup = value;
			}
		}

		/// <summary>
		/// Gets the value of number of system reference
		/// </summary>
		[DefaultValue(typeof(Int32), "0")]
		public Int32 NoOfSystemRef
		{
			get
			{
				return _noOfSystemRef;
			}

			set
			{
				_noOfSystemRef = value;
			}
		}

		/// <summary>
		/// Gets/sets whether channels have reached max limit
		/// </summary>
		[YamlSerialize]
		public bool IsChannelsCountReached
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The value is inverted from what the name suggests: false at 1000 or more
				// channels, true below that.
				if ((P25ConvChannels != null) && (P25ConvChannels.Count >= 1000))
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Gets/sets the value of InComplete property.
		/// </summary>
		[YamlSerialize]
		public bool InComplete
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Reads the model's error state; the setter exists only so two-way binding works.
				return CurrentP25ConvSetModel.HasError;
			}

			//Keeping a set method, since the binding is two way. Actually not used.
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [talk g ival yes].
		/// </summary>
		/// <value><c>true</c> if [talk g ival yes]; otherwise, <c>false</c>.</value>
		[YamlSerialize]
		public Boolean TalkGIvalYes
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._talkGIvalYes;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_talkGIvalYes = value;
				NotifyOfPropertyChange("TalkGIvalYes");
			}
		}

		/// <summary>
		/// Gets/sets the value of BandSplit property.
		/// Actively binds to view through data binding and displays the BandSplit text on screen.
		/// On user change the values through view, the corresponding set function is 
		/// invoked and user entered BandSplit text is updated to BandSplit object.
		/// </summary>
		public string BandSplit
		{
			get
			{
				// On the global page, or without bRule, the stored band split is returned
				// unchanged.
				if (IsGlobalSetPage || bRule == null)
				{
					return CurrentP25ConvSetModel.BandSplit;
				}

				if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
						EffectiveBandSplitForModel != null)
				{
					double txHighDbl;
					double txLowDbl;
					txLowDbl =
						CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
							EffectiveBandSplitForModel.TxLowDbl;
					// The upper edge is taken from RxHighDbl, not TxHighDbl, and both are
					// formatted to five decimals.
					txHighDbl =
						CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
							EffectiveBandSplitForModel.RxHighDbl;
					// Reading this property also overwrites the model's band split.
					CurrentP25ConvSetModel.BandSplit =
						bRule.ConvertToDoubleWithDot(txLowDbl.ToString(), 5) + " - " +
						bRule.ConvertToDoubleWithDot(txHighDbl.ToString(), 5);
				}

				return CurrentP25ConvSetModel.BandSplit;
			}

			set
			{
				//Only in case of non-import operation allow to change the input
				//In case of import operation - in non-import mode, the imported data is 
				//getting overwritten. The non-import mode import operation should always
				//update the screen as per the model data
				if (!IsGlobalSetPage || !ImportViewModel.ImportInitiated)
				{
					value = ValidateImportXL200PBandSplit(value);
					CurrentP25ConvSetModel.BandSplit = value;
					_bandSplit = value;
					RaisePropertyChanged("BandSplit");
				}
			}
		}

		/// <summary>
		/// Gets the show band split tool tip.
		/// </summary>
		/// <value>The show band split tool tip.</value>
		[YamlSerialize]
		public string ShowBandSplitToolTip
		{
			get
			{
				return Translator.Translate.Translate("BanSpltAddRad").ToString();
			}
		}


		/// <summary>
		/// Gets/sets the value of TxMinFreq property.
		/// Actively binds to view through data binding and displays the TxMinFreq text on screen.
		/// On user change the values through view, the corresponding set function is 
		/// invoked and user entered TxMinFreq text is updated to TxMinFreq object.
		/// </summary>
		[DefaultValue(typeof(String), "")]
		public string TxMinFreq
		{
			get
			{
				// On a personality page, the limits come from the radio's band split instead of
				// the set.
				if (IsGlobalSetPage == false && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null &&
					 CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
						EffectiveBandSplitForModel != null)
				{
					return
						(Convert.ToString(
							 CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
								 EffectiveBandSplitForModel.TxLowDbl));
				}

				// The stored value is a whole number, shown with five decimals: "136" shows as
				// "136.00000".
				return (CurrentP25ConvSetModel.TxMinFreq + ".00000");
			}

			set
			{
				// The fraction is dropped before storing: "136.99999" is stored as "136". Text
				// that is not a number throws.
				int txLowDbl = (Int32)Convert.ToDouble(value);
				CurrentP25ConvSetModel.TxMinFreq = txLowDbl.ToString();
				_txMinFreq = value;
				RaisePropertyChanged("TxMinFreq");
			}
		}

		/// <summary>
		/// Gets/sets the value of TxMaxFreq property.
		/// Actively binds to view through data binding and displays the TxMaxFreq text on screen.
		/// On user change the values through view, the corresponding set function is 
		/// invoked and user entered TxMaxFreq text is updated to TxMaxFreq object.
		/// </summary>
		[DefaultValue(typeof(String), "")]
		public string TxMaxFreq
		{
			get
			{
				if (IsGlobalSetPage == false && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
						EffectiveBandSplitForModel != null)
				{
					return (Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl));
				}

				return (CurrentP25ConvSetModel.TxMaxFreq + ".00000");
			}

			set
			{
				int txHighDbl = (Int32)Convert.ToDouble(value);
				CurrentP25ConvSetModel.TxMaxFreq = txHighDbl.ToString();
				_txMaxFreq = value;
				RaisePropertyChanged("TxMaxFreq");
			}
		}

		/// <summary>
		/// Gets/sets the value of RxMinFreq property.
		/// Actively binds to view through data binding and displays the RxMinFreq text on screen.
		/// On user change the values through view, the corresponding set function is 
		/// invoked and user entered RxMinFreq text is updated to RxMinFreq object.
		/// </summary>
		[DefaultValue(typeof(String), "")]
		public string RxMinFreq
		{
			get
			{
				if (IsGlobalSetPage == false && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
						EffectiveBandSplitForModel != null)
				{
					return
						(Convert.ToString(
							 CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
								 EffectiveBandSplitForModel.RxLowDbl));
				}

				return (CurrentP25ConvSetModel.RxMinFreq + ".00000");
			}

			set
			{
				Int32 rxLowDbl = (Int32)Convert.ToDouble(value);
				CurrentP25ConvSetModel.RxMinFreq = rxLowDbl.ToString();
				_rxMinFreq = value;
				RaisePropertyChanged("RxMinFreq");
			}
		}

		/// <summary>
		/// Gets/sets the value of RxMaxFreq property.
		/// Actively binds to view through data binding and displays the RxMaxFreq text on screen.
		/// On user change the values through view, the corresponding set function is 
		/// invoked and user entered RxMaxFreq text is updated to RxMaxFreq object.
		/// </summary>
		[DefaultValue(typeof(String), "")]
		public string RxMaxFreq
		{
			get
			{
				if (IsGlobalSetPage == false && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null &&
					CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
						EffectiveBandSplitForModel != null)
				{
					return
						(Convert.ToString(
							 CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.
								 EffectiveBandSplitForModel.RxHighDbl));
				}

				return (CurrentP25ConvSetModel.RxMaxFreq + ".00000");
			}

			set
			{
				Int32 rxHighDbl = (Int32)Convert.ToDouble(value);
				CurrentP25ConvSetModel.RxMaxFreq = rxHighDbl.ToString();
				_rxMaxFreq = value;
				RaisePropertyChanged("RxMaxFreq");
			}
		}

		/// <summary>
		/// Gets/sets the P25 Channels collection.
		/// </summary>
		[CompareProperty("Channel Details", 11, false, "", "Order", true)]
		public ObservableCollection<Object> P25ConvChannels
		{
			get
			{
				return _p25ConvChannels;
			}

			set
			{
				_p25ConvChannels = value;
				// Assigning a new collection renumbers its Order values.
				ResetOrder(false);
				NotifyOfPropertyChange("P25ConvChannels");
			}
		}

		/// <summary>
		/// Gets the channel model list of the P25ConvSetModel.
		/// </summary>
		[YamlSerialize]
		public ObservableCollection<ChildDataElementModel> P25ConvChannelsDataList
		{
			get
			{
				return CurrentP25ConvSetModel.ListOfChannelOrGroup;
			}
		}

		/// <summary>
		/// Gets/sets the selected channel.
		/// </summary>
		[YamlSerialize]
		public P25ConvChannelViewModel SelectedP25ConvChannel
		{
			get
			{
				return _selectedP25Channel;
			}

			set
			{
				_selectedP25Channel = value;
				ValidateChannelOptionButtons();
				NotifyOfPropertyChange("SelectedP25ConvChannel");
			}
		}

		/// <summary>
		/// Gets/sets the list of selected channel.
		/// </summary>
		[YamlSerialize]
		public ObservableCollection<Object> SelectedP25ConvChannels
		{
			get
			{
				return _selectedP25ConvChannels;
			}

			set
			{
				_selectedP25ConvChannels = value;
				RaisePropertyChanged("SelectedP25ConvChannels");
			}
		}

		/// <summary>
		/// Gets/sets the list of P25Group set.
		/// </summary>
		[YamlSerialize]
		public ObservableCollection<P25GroupSet> P25GroupSets
		{
			get
			{
				// Each read refreshes the list from the open personality.
				SetP25GrouSet();
				return _p25GroupSets;
			}

			set
			{
				_p25GroupSets = value;
				RaisePropertyChanged("P25GroupSets");
				RaisePropertyChanged("SelectedP25GroupSet");
			}
		}


		/// <summary>
		/// Gets the collection of all group sets to be displayed in ui. This will be 
		/// used by controls to get bound
		/// </summary>
		[YamlSerialize]
		public ObservableCollection<Object> GlobalP25GroupSetsForDisplay
		{
			get
			{
				return GlobalSetsPersonality.Instance.GlobalP25GroupSetsForDisplay;
			}
		}

		/// <summary>
		/// Gets/sets the selected P25Grou set.
		/// </summary>
		public P25GroupSet SelectedP25GroupSet
		{
			get
			{
				return _selectedP25GroupSet;
			}

			set
			{
				P25GroupSet selectedP25GrpSet = _selectedP25GroupSet;
				// Switching from one talk group set to another asks the user first, unless a file
				// is still opening. Closing the box (None) counts as No.
				if (selectedP25GrpSet != null && selectedP25GrpSet != value && value != null &&
					!PersonalityDistributor._currentPersViewModel.OpenInProgress)
				{
					object[] parm = new object[0];
					MessageBoxResult result = RPMMessageBox.Show(string.Format(Translator.Translate.Translate("ChangeGrpSetAlertMsg").ToString(), parm), MessageBoxButton.YesNo);
					switch (result)
					{
						case MessageBoxResult.No:
						case MessageBoxResult.None:
							TalkGIvalYes = false;
							return;
					}

					TalkGIvalYes = true;
				}

				// IsGlobalSetModified decides whether the value is applied at all.
				if (IsGlobalSetModified(_selectedP25GroupSet, value))
				{
					Object temp = _selectedP25GroupSet;
					_selectedP25GroupSet = value;
					if (value != null)
					{
						CurrentP25ConvSetModel.P25GroupSet = value.CurrentP25GroupSetModel;
					}

					NotifyOfPropertyChange("P25GroupSetSelected");
					NotifyOfPropertyChange("P25GroupSetSelectedScope");
					NotifyOfPropertyChange("SelectedP25GroupSetObj");

					if ((P25ConvChannels != null) && (P25ConvChannels.Count > 0))
					{
						foreach (P25ConvChannelViewModel chn in P25ConvChannels)
						{
							// The flag stays raised on each channel while its talk group fields
							// are rewritten.
							chn._validationflag = true;
							selectedP25GrpSet = _selectedP25GroupSet;
							if (selectedP25GrpSet != null)
							{
								chn.TalkGroups = selectedP25GrpSet.P25Groups;

								// A different set clears each channel's talk group, and then it is
								// matched again by the "Order Name" text. For example "0003 Fire"
								// restores talk group 0003 named Fire.
								if (temp != _selectedP25GroupSet)
								{
									chn.SelectedTalkGroup = null;
								}

								foreach (Object obj in _selectedP25GroupSet.P25Groups)
								{
									P25Group p25Grp = obj as P25Group;
									if (p25Grp != null && (p25Grp.Order + " " + p25Grp.ChannelName) == chn.TalkGroupSelected)
									{
										chn.SelectedTalkGroup = p25Grp;
									}
								}
							}
							else
							{
								chn.TalkGroups = null;
								chn.SelectedTalkGroup = null;
							}

							chn._validationflag = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Data binding is enabled for this for the underning combo box.
		/// This property changes the selection index and raise change notifications for some
		/// dependent properties.
		/// </summary>
		public Object P25GroupSetData
		{
			get
			{
				if (CurrentP25ConvSetModel.P25GroupSet != null)
				{
					return (CurrentP25ConvSetModel.P25GroupSet);
				}
				else
				{
					return null;
				}
			}

			set
			{
				// The group-set-changed flag is reset on every assignment and set again only when
				// the user confirms a change.
				CommonFunctionalities.IsP25GrpSetChanged = false;
				P25GroupSetModel p25grpSelected = null;
				if (value != null)
				{
					// A bound view model is turned into its model by registering it as a global
					// set in this personality.
					if (value is BaseSetViewModel)
					{
						// The bound object is a view model; it is converted to its model.
						p25grpSelected =
							(P25GroupSetModel)
							BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
					}
					else
					{
						// The bound object is already the model.
						p25grpSelected = (P25GroupSetModel)value;
					}
				}

				// The confirmation is asked only while _validationFlag is set; otherwise the
				// change applies without asking.
				if ((CurrentP25ConvSetModel.P25GroupSet != null) &&
					(CurrentP25ConvSetModel.P25GroupSet != p25grpSelected) && (p25grpSelected != null) &&
					(_validationFlag))
				{
					object[] parameters = new object[0];
					MessageBoxResult result = RPMMessageBox.Show(string.Format(Translator.Translate.Translate("ChangeGrpSetAlertMsg").ToString(), parameters), MessageBoxButton.YesNo);
					switch (result)
					{
						case MessageBoxResult.No:
						case MessageBoxResult.None:
							TalkGIvalYes = false;
							return;
					}

					CommonFunctionalities.IsP25GrpSetChanged = true;
					TalkGIvalYes = true;
				}

				if (IsGlobalSetModified(CurrentP25ConvSetModel.P25GroupSet, p25grpSelected))
				{
					Object temp = CurrentP25ConvSetModel.P25GroupSet;

					CurrentP25ConvSetModel.P25GroupSet = p25grpSelected;
					if (TalkGIvalYes == true)
					{
						CommonFunctionalities.IsP25GrpSetChanged = false;
					}

					NotifyOfPropertyChange("P25GroupSetData");
					NotifyOfPropertyChange("P25GroupSetSelected");
					NotifyOfPropertyChange("P25GroupSetSelectedScope");

					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedP25GroupSetObj");
					}
					else
					{
						NotifyOfPropertyChange("SelectedP25GroupSetObj");
					}

					if (SelectedP25ConvChannel != null)
					{
						SelectedP25ConvChannel.NotifyOfPropertyChange("TalkGroupsDataList");
						SelectedP25ConvChannel.NotifyOfPropertyChange("SelectedTalkGroupName");
					}

					if ((P25ConvChannels != null) && (P25ConvChannels.Count > 0))
					{
						foreach (P25ConvChannelViewModel chlModel in P25ConvChannels)
						{
							if (CurrentP25ConvSetModel.P25GroupSet != null)
							{
								// Talk groups are cleared only when the set actually changes, or
								// when it is cleared.
								if (temp != CurrentP25ConvSetModel.P25GroupSet)
								{
									chlModel.SelectedTalkGroupData = null;
								}
							}
							else
							{
								chlModel.SelectedTalkGroupData = null;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// This is the list of P25GroupSet model collection.
		/// </summary>
		[YamlSerialize]
		public ObservableCollection<P25GroupSetModel> P25GroupSetDataList
		{
			get
			{
				return new ObservableCollection<P25GroupSetModel>(CurrentPersonalityModel.GetSets<P25GroupSetModel>());
			}
		}

		/// <summary>
		/// Property used for dependent Property update
		/// </summary>
		[YamlSerialize]
		public Object SelectedP25GroupSetObj
		{
			get
			{
				return _selectedP25GroupSet;
			}

			set
			{
				P25GroupSetModel p25grpSelected = null;
				if (value != null)
				{
					if (value.GetType() != typeof(P25GroupSet))
					{
						p25grpSelected =
							(P25GroupSetModel)
							BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
					}
					else
					{
						p25grpSelected = (P25GroupSetModel)value;
					}
				}

				CurrentP25ConvSetModel.P25GroupSet = p25grpSelected;
			}
		}

		/// <summary>
		/// The value to be displayed in the view screen.
		/// </summary>
		[YamlSerialize]
		public string P25GroupSetSelected
		{
			get
			{
				if ((P25GroupSetDataList != null) && (P25GroupSetDataList.Count > 0)
					&& (P25GroupSetData != null))
				{
					return ((P25GroupSetModel)P25GroupSetData).Name;
				}
				else
				{
					return "";
				}
			}

			set
			{
				// This setter acts only during an import: it finds the set by name, and an empty
				// name clears it.
				if (ImportViewModel.ImportInitiated)
				{
					if (!string.IsNullOrEmpty(value))
					{
						foreach (P25GroupSetModel itm in CurrentPersonalityModel.GetSets<P25GroupSetModel>())
						{
							if (itm.Name == value)
							{
								P25GroupSetData = itm;
								break;
							}
						}
					}
					else
					{
						P25GroupSetData = null;
					}

					if (P25GroupSetData != null)
					{
						foreach (P25ConvChannelViewModel chl in P25ConvChannels)
						{
							// Self-assignment re-resolves each channel's talk group against the
							// newly chosen set.
							chl.SelectedTalkGroupName = chl.SelectedTalkGroupName;
						}
					}
				}
			}
		}

		/// <summary>
		/// The variable which controls visibility of button depending upon scope.
		/// </summary>
		[YamlSerialize]
		public Boolean P25GroupSetSelectedScope
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if ((P25GroupSetDataList != null) && (P25GroupSetDataList.Count > 0)
					&& (P25GroupSetData != null))
				{
					return (P25GroupSetData as P25GroupSetModel).Scope;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Used to Get or set the priority 1 channel.
		/// </summary>
		[YamlSerialize]
		public string Priority1Channel
		{
			get
			{
				if (Priority1ChannelData != null)
				{
					// During an import only the name is used, to match the name lookup in the
					// setter; otherwise the display is "Order Name", such as "0002 Dispatch".
					if (ImportViewModel.ImportInitiated)
					{
						return ((Priority1ChannelData as ChildDataElementModel)).Name;
					}

					return ((Priority1ChannelData as ChildDataElementModel)).Order + " "
						   + ((Priority1ChannelData as ChildDataElementModel)).Name;
				}
				else
				{
					return "";
				}
			}

			set
			{
				// During an import, the priority channel is found by exact name; the first match
				// wins.
				if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
				{
					foreach (P25ConvChannelModel chn in CurrentSetModel.ListOfChannelOrGroup)
					{
						if (chn.Name == value)
						{
							Priority1ChannelData = chn;
							break;
						}
					}
				}

				if (_selectedPriority1Channel != null)
				{
					((P25ConvChannelViewModel)_selectedPriority1Channel).ChannelName = value;
				}
			}
		}

		/// <summary>
		/// This is the model for the data binding for selected channel in the priority 1 combobox
		/// </summary>
		[YamlSerialize]
		public Object Priority1ChannelData
		{
			get
			{
				return CurrentP25ConvSetModel.Priority1Channel;
			}

			set
			{
				// The value is stored in the model only when IsGlobalSetModified allows it.
				if (IsGlobalSetModified(CurrentP25ConvSetModel.Priority1Channel, (value as ChildDataElementModel)))
				{
					CurrentP25ConvSetModel.Priority1Channel = value as ChildDataElementModel;
					if (value != null)
					{
						ObservableCollection<object> chnlList = _p25ConvChannels;
						if (chnlList != null)
						{
							if (!chnlList.Contains(value))
							{
								_selectedPriority2Channel = null;
							}
						}
					}

					ValidateSelectedPriority1Channel();
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedPriority1Channel");
						RaisePropertyChanged("Priority1ChannelData");
					}
					else
					{
						NotifyOfPropertyChange("SelectedPriority1Channel");
						NotifyOfPropertyChange("Priority1ChannelData");
					}
				}
			}
		}

		/// <summary>
		/// Used to Priority 2 channel.
		/// </summary>
		[CompareProperty("Priority 2 Channel", 5, false, "", "", false)]
		[YamlSerialize]
		public string Priority2Channel
		{
			get
			{
				if (Priority2ChannelData != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						return ((Priority2ChannelData as ChildDataElementModel)).Name;
					}

					return ((Priority2ChannelData as ChildDataElementModel)).Order + " "
						   + ((Priority2ChannelData as ChildDataElementModel)).Name;
				}
				else
				{
					return "";
				}
			}

			set
			{
				if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
				{
					foreach (P25ConvChannelModel chn in CurrentSetModel.ListOfChannelOrGroup)
					{
						if (chn.Name == value)
						{
							Priority2ChannelData = chn;
							break;
						}
					}
				}

				if (_selectedPriority2Channel != null)
				{
					((P25ConvChannelViewModel)_selectedPriority2Channel).ChannelName = value;
				}
			}
		}

		/// <summary>
		/// This is the model for the data binding for selected channel in the priority 2 combobox
		/// </summary>
		[YamlSerialize]
		public Object Priority2ChannelData
		{
			get
			{
				return CurrentP25ConvSetModel.Priority2Channel;
			}

			set
			{
				if (IsGlobalSetModified(CurrentP25ConvSetModel.Priority2Channel, (value as ChildDataElementModel)))
				{
					CurrentP25ConvSetModel.Priority2Channel = value as ChildDataElementModel;
					if (value != null)
					{
						ObservableCollection<object> chnlList = _p25ConvChannels;
						if (chnlList != null)
						{
							if (!chnlList.Contains(value))
							{
								_selectedPriority2Channel = null;
							}
						}
					}

					ValidateSelectedPriority2Channel();
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedPriority2Channel");
						RaisePropertyChanged("Priority2ChannelData");
					}
					else
					{
						NotifyOfPropertyChange("SelectedPriority2Channel");
						NotifyOfPropertyChange("Priority2ChannelData");
					}
				}
			}
		}

		/// <summary>
		/// is the model for selected channel in priority1 comboBox
		/// </summary>
		public object SelectedPriority1Channel
		{
			get
			{
				return _selectedPriority1Channel;
			}

			set
			{
				// This setter also writes the channel's model into the set model, so the view and
				// the model priority stay in step.
				if (IsGlobalSetModified(_selectedPriority1Channel, value))
				{
					_selectedPriority1Channel = value;
					if (value != null)
					{
						CurrentP25ConvSetModel.Priority1Channel =
							(value as P25ConvChannelViewModel).CurrentP25ConvChannelModel;
						ObservableCollection<object> chnlList = _p25ConvChannels;
						if (chnlList != null)
						{
							if (!chnlList.Contains(value))
							{
								_selectedPriority2Channel = null;
							}
						}
					}

					ValidateSelectedPriority1Channel();
					// Same notification rule as the priority check: quiet while validating.
					if (_validationFlag)
					{
						NotifyOfPropertyChange("SelectedPriority1Channel");
						NotifyOfPropertyChange("Priority1Channel");
					}
					else
					{
						RaisePropertyChanged("SelectedPriority1Channel");
						RaisePropertyChanged("Priority1Channel");
					}
				}
			}
		}

		/// <summary>
		/// is the model for selected channel in priority2 comboBox
		/// </summary>
		public object SelectedPriority2Channel
		{
			get
			{
				return _selectedPriority2Channel;
			}

			set
			{
				if (IsGlobalSetModified(_selectedPriority2Channel, value))
				{
					_selectedPriority2Channel = value;
					if (value != null)
					{
						CurrentP25ConvSetModel.Priority2Channel =
							(value as P25ConvChannelViewModel).CurrentP25ConvChannelModel;
						ObservableCollection<object> chnlList = _p25ConvChannels;
						if (chnlList != null)
						{
							if (!chnlList.Contains(value))
							{
								_selectedPriority2Channel = null;
							}
						}
					}

					ValidateSelectedPriority2Channel();
					if (_validationFlag)
					{
						NotifyOfPropertyChange("SelectedPriority2Channel");
						NotifyOfPropertyChange("Priority2Channel");
					}
					else
					{
						RaisePropertyChanged("SelectedPriority2Channel");
						RaisePropertyChanged("Priority2Channel");
					}
				}
			}
		}


		/// <summary>
		/// Gets a value indicating whether this instance is priority channel1 enabled.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is priority channel1 enabled; otherwise, <c>false</c>.
		/// </value>
		[YamlSerialize]
		public Boolean IsPriorityChannel1Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (VoteScan == false)
				{
					// Priority 1 is enabled only while vote scan is off and the scan options do
					// not set P1 programming to "Selected".
					if (!CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.ScanOptions) ||
						(CurrentPersonalityModel.OptionsList[ViewModelEnum.ScanOptions] as ScanModel).P1Programming != "Selected")
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is priority channel2 enabled.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is priority channel2 enabled; otherwise, <c>false</c>.
		/// </value>
		[YamlSerialize]
		public Boolean IsPriorityChannel2Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool retValue;
				if (VoteScan)
				{
					retValue = false;
				}
				else
				{
					retValue = true;
				}

				return retValue;
			}
		}

		/// <summary>
		/// Gets the show priority channel tool tip.
		/// </summary>
		/// <value>The show priority channel tool tip.</value>
		[YamlSerialize]
		public string ShowPriorityChannelToolTip
		{
			get
			{
				return (Translator.Translate.Translate("VotScnOpEnbl").ToString() + " and " +
						Translator.Translate.Translate("Priority1ChannelInfo").ToString());
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [vote scan].
		/// </summary>
		/// <value><c>true</c> if [vote scan]; otherwise, <c>false</c>.</value>
		[DefaultValue(typeof(Boolean), "false")]
		public Boolean VoteScan
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return CurrentP25ConvSetModel.VoteScan;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (IsGlobalSetModified(CurrentP25ConvSetModel.VoteScan, value))
				{
					CurrentP25ConvSetModel.VoteScan = value;
					RaisePropertyChanged("VoteScan");
					RaisePropertyChanged("IsPriorityChannel1Enabled");
					RaisePropertyChanged("IsPriorityChannel2Enabled");
					// The self-assignments re-run validation on the vote parameters after the vote
					// scan changes.
					VotingThershold = CurrentP25ConvSetModel.VotingThershold;
					RSSIDelayTime = CurrentP25ConvSetModel.RSSIDelayTime;

					// commom place to raise event, whenever vote scan is changed.
					if (_eventAggregator != null)
					{
						// Every vote scan change is announced from this one place.
						_eventAggregator.Publish(new VoteScanChangedEA());
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the voting thershold.
		/// </summary>
		/// <value>The voting thershold.</value>
		[DefaultValue(typeof(string), "0")]
		public string VotingThershold
		{
			get
			{
				return CurrentP25ConvSetModel.VotingThershold;
			}

			set
			{
				if (IsGlobalSetModified(CurrentP25ConvSetModel.VotingThershold, value))
				{
					// An empty value is stored as "0".
					if (string.IsNullOrEmpty(value))
					{
						value = "0";
					}

					CurrentP25ConvSetModel.VotingThershold = value;
					RaisePropertyChanged("VotingThershold");
					RaisePropertyChanged("InComplete");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show strongest voted chan].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [show strongest voted chan]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(typeof(Boolean), "false")]
		public Boolean ShowStrongestVotedChan
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return CurrentP25ConvSetModel.ShowStrongestVotedChan;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (IsGlobalSetModified(CurrentP25ConvSetModel.ShowStrongestVotedChan, value))
				{
					CurrentP25ConvSetModel.ShowStrongestVotedChan = value;
					RaisePropertyChanged("ShowStrongestVotedChan");
				}
			}
		}

		/// <summary>
		/// Gets or sets the time delay for RSSI.
		/// </summary>
		/// <value>on screen time delay.</value>
		[DefaultValue(typeof(String), "0")]
		public string RSSIDelayTime
		{
			get
			{
				return CurrentP25ConvSetModel.RSSIDelayTime;
			}

			set
			{
				if (IsGlobalSetModified(CurrentP25ConvSetModel.RSSIDelayTime, value))
				{
					if (string.IsNullOrEmpty(value))
					{
						value = "0";
					}

					CurrentP25ConvSetModel.RSSIDelayTime = value;
					RaisePropertyChanged("RSSIDelayTime");
					RaisePropertyChanged("InComplete");
				}
			}
		}

		#region VoteScan validation

		/// <summary>
		/// Gets a value indicating whether [vote scan error].
		/// </summary>
		/// <value><c>true</c> if [vote scan error]; otherwise, <c>false</c>.</value>
		[YamlSerialize]
		public bool IsVoteScanError
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Read as (mixed mode or 11 or more channels) ? VoteScan : false. There is an
				// error only when vote scan is on under one of those conditions.
				return CurrentP25ConvSetModel.IsMixedMode() || P25ConvChannels.Count >= 11
						   ? VoteScan
						   : false;
			}
		}

		/// <summary>
		/// Gets the show vote scan tool tip.
		/// </summary>
		/// <value>The show vote scan tool tip.</value>
		[YamlSerialize]
		public string ShowVoteScanToolTip
		{
			get
			{
				return
					(Translator.Translate.Translate("VotScnOpDisbl").ToString());
			}
		}

		/// <summary>
		/// Gets the show vote error message.
		/// </summary>
		/// <value>The show vote error message.</value>
		[YamlSerialize]
		public string ShowVoteErrorMessage
		{
			get
			{
				string retMsg = "";
				// Mixed mode takes precedence over the channel-count message.
				if (CurrentP25ConvSetModel.IsMixedMode())
				{
					retMsg = Translator.Translate.Translate("ValidateMixedVoiceMode").ToString();
				}
				else if (P25ConvChannels.Count >= 11)
				{
					retMsg = Translator.Translate.Translate("ValidVoteScanChannel").ToString();
				}

				return retMsg;
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the items count.
		/// </summary>
		/// <value>The items count.</value>
		[DefaultValue(typeof(string), "0")]
		public string ItemsCount
		{
			get
			{
				// The getter always recounts from the model, so a value assigned through the
				// setter lasts only until the next read.
				int count =
					_currentP25ConvSetModel.ListOfChannelOrGroup.Count;
				string cnt_str = (count).ToString();
				_itemsCount = cnt_str;
				return cnt_str;
			}

			set
			{
				_itemsCount = value;
				RaisePropertyChanged("ItemsCount");
			}
		}

		/// <summary>
		/// Gets the value of IsEditable property.
		/// </summary>
		[YamlSerialize]
		public Boolean IsEditable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the show allow talkaround all channels tool tip.
		/// </summary>
		/// <value>The show allow talkaround all channels tool tip.</value>
		[YamlSerialize]
		public string ShowAllowTalkaroundAllChannelsToolTip
		{
			get
			{
				if (IsAllowAllTalkaroundEnable == false)
				{
					return bRule.DaytonaTooltip();
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Gets the value of IsAllowAllTalkaroundEnable property.
		/// </summary>
		[YamlSerialize]
		public bool IsAllowAllTalkaroundEnable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Allow-all talkaround is available only for XL radio types; the tooltip explains
				// otherwise.
				return
					CommonFunctionalities.IsXLType(
						CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}

		/// <summary>
		/// Updates the incomplete state from the current errors and notifies the listeners.
		/// </summary>
		/// <param name="propname">The name of the changed property.</param>
		public void RaiseErrorsChangedChild(string propname)
		{
			// Same rule as CheckInComplete: publish only when the incomplete state changes.
			bool hasErrors = null != _errors && _errors.Count > 0;
			if (_inComplete != hasErrors)
			{
				_inComplete = hasErrors;
				_eventAggregator.Publish(this);
			}

			RaisePropertyChanged("InComplete");
		}

		/// <summary>
		/// Enable move up button
		/// </summary>
		[YamlSerialize]
		public Boolean EnableMoveUpButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _isEnableMoveUpBtn;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_isEnableMoveUpBtn = value;
				NotifyOfPropertyChange("EnableMoveUpButton");
			}
		}

		/// <summary>
		/// Enable move down button
		/// </summary>
		[YamlSerialize]
		public Boolean EnableMoveDownButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _isEnableMoveDownBtn;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_isEnableMoveDownBtn = value;
				NotifyOfPropertyChange("EnableMoveDownButton");
			}
		}

		/// <summary>
		/// Enable create new button
		/// </summary>
		[YamlSerialize]
		public Boolean EnableCreateNewButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _isEnableCreateNewBtn;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_isEnableCreateNewBtn = value;
				NotifyOfPropertyChange("EnableCreateNewButton");
			}
		}

		/// <summary>
		/// Enable duplicate button
		/// </summary>
		[YamlSerialize]
		public Boolean EnableDuplicateButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _isEnableDuplicateBtn;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_isEnableDuplicateBtn = value;
				NotifyOfPropertyChange("EnableDuplicateButton");
			}
		}

		/// <summary>
		/// Enable delete button
		/// </summary>
		[YamlSerialize]
		public Boolean EnableDeleteButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _isEnableDeleteBtn;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_isEnableDeleteBtn = value;
				NotifyOfPropertyChange("EnableDeleteButton");
			}
		}

		#endregion

		/// <summary>
		/// This method is used to pass voting parameteres
		/// </summary>
		/// <param name="b">Contains Voting parameteres</param>
		public unsafe VoteScanParams* GetVoteScanParam(VoteScanParams* b)
		{
			// All fields are zeroed first, so empty strings leave 0 in the structure.
			b->ScanVoteEnable = 0;
			b->ShowStrongestVotedChannel = 0;
			b->RssiDelay = 0;
			b->VotingThreshold = 0;
			b->ScanVoteEnable = Convert.ToInt16(CurrentP25ConvSetModel.VoteScan);
			if (CurrentP25ConvSetModel.RSSIDelayTime != null && CurrentP25ConvSetModel.RSSIDelayTime != "")
			{
				// The delay is parsed as Int16 and then reinterpreted as unsigned: "-1" becomes
				// 65535. Text that is not a number throws.
				b->RssiDelay = (ushort)Convert.ToInt16(CurrentP25ConvSetModel.RSSIDelayTime);
			}

			// The boolean is written as 1 or 0.
			b->ShowStrongestVotedChannel = (CurrentP25ConvSetModel.ShowStrongestVotedChan ? 1 : 0);
			if (CurrentP25ConvSetModel.VotingThershold != null && CurrentP25ConvSetModel.VotingThershold != "")
			{
				// The threshold is narrowed to a signed byte, so values outside -128 to 127 wrap
				// around.
				b->VotingThreshold = (sbyte)Convert.ToInt16(CurrentP25ConvSetModel.VotingThershold);
			}

			return b;
		}
	}
}
#pragma warning restore 649
