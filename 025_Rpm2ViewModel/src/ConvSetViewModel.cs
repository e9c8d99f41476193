using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
	[DefaultMember("Item")]
	public partial class ConvSetViewModel : BaseSetViewModel, IHandle<NameHolder>, IHandle<ConvFreqSetEvent>, ImportExport, IHandle<MandownStatusEventAggregator>
	{
		/// <summary>
		/// Fields tagged YamlSerializeMethod.Never are left out when the view model is written to
		/// YAML. The copy constructor shares several of them with the source set by reference
		/// instead of building new instances.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public PropVsRadioCollection _propertyVsRadioColl;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public RadioBandSplitDefinitionViewModel _radioBandSplit;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<string> _efb;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public AddedRadioCollectionType _radioCollectionMode;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public List<string> _addedRadios;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public AddedRadioCollectionType mode;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int activeRadioId;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool _dontDelete;
		/// <summary>
		/// These are whole-number transmit limits. The SetModel constructor copies them from the
		/// personality's effective band split when the model has no band split of its own or when a
		/// global set page is shown.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txLowDbl;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txHighDbl;
		/// <summary>
		/// This field is the only one in the block without the Never tag. While it is true, the
		/// frequency, band-split, data CCT, threshold and RSSI setters notify through
		/// NotifyOfPropertyChange instead of RaisePropertyChanged. RunGlobalSetBussinessRules sets
		/// it for the length of its run and clears it on exit, including on the exception path.
		/// </summary>
		public bool _validationFlag;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public PropVsRadioCollection _propVsRadioCollection;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public unsafe CConvSet* _pConvSet;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txMinFreq;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int txMaxFreq;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int rxMinFreq;
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public int rxMaxFreq;
		private string _txMinFreq;
		private string _txMaxFreq;
		private string _rxMinFreq;
		private string _rxMaxFreq;
		private string _txAddress;
		private string _rxAddress;
		private string _longName;
		private string activeRadioType;
		private string _itemsCount;
		private ConvChannelViewModel _selectedPriority1Channel;
		private ConvChannelViewModel _selectedPriority2Channel;
		private ConvChannelViewModel _selectedAlternatePTTChannel;
		private string _rSSIDelayTime;
		private string _dataCCT;
		private bool _inComplete;
		private bool _voteScan;
		private bool _isPriority1ChannelEnabled;
		private bool _isPriority2ChannelEnabled;
		private bool _isRSSIDelayTimeEnabled;
		private bool _isvotingThersholdEnabled;
		private bool _isShowStrongestVotedChanEnabled;
		private string _votingThershold;
		private bool _showStrongestVotedChan;
		private bool _isVotingThresholdError;
		private bool _isRSSIDelayTimeError;
		private bool _isMaxVoteScanError;
		private bool _isDataCCTEnable;
		private bool _isEnableMoveUpBtn;
		private bool _isEnableMoveDownBtn;
		private bool _isEnableCreateNewBtn;
		private bool _isEnableDuplicateBtn;
		private bool _isEnableDeleteBtn;
		private string _selectedEdacsBandWidth;
		private string _radioType;
		private string _priority1Channel;
		private string _priority2Channel;
		private string _bandSplit;
		private string _showRSSIDelayTimeToolTip;
		/// <summary>
		/// This is the view-model mirror of CurrentConvSetModel.ListOfChannelOrGroup. Move commands
		/// and Order numbering assume that position i in this list and position i in the model list
		/// hold the same channel.
		/// </summary>
		private ObservableCollection<object> _convChannels;
		/// <summary>
		/// This is the multi-selection used by RemoveChannels and DuplicateChannels. CompleteImport
		/// also fills it with the channels of an imported set before duplicating them.
		/// </summary>
		private ObservableCollection<object> _selectedConvChannels;
		/// <summary>
		/// This is the single current channel. Its index drives the move, delete, duplicate and
		/// create-new button states and sets where the selection lands after a removal.
		/// </summary>
		private ConvChannelViewModel _selectedChannel;
		private bool _isEditable;
		/// <summary>
		/// When this is greater than zero, adding, removing, duplicating and re-tuning channels
		/// also updates the personality's unique-frequency collection. At zero, that registry is
		/// left alone.
		/// </summary>
		private int _noOfSystemRef;
		/// <summary>
		/// This is the backing set model. Nearly every data property reads and writes through it.
		/// The SetModel constructor and the parameterless constructor assign it.
		/// </summary>
		private ConvSetModel _currentConvSetModel;

		/// <summary>
		/// Builds a second view over the same set data. Option values and several collections are
		/// taken from copyset, and each channel view model is rebuilt by its copy constructor.
		/// </summary>
		public ConvSetViewModel(ConvSetViewModel copyset, string name)
			: base(copyset, name)
		{
			// If any step below throws, constructed stays false and the finally block disposes the
			// base part before the exception leaves the constructor.
			bool constructed = false;
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"ConvSetViewModel(const ConvSetViewModel^ copyset,String^ name): BaseSetViewModel(copyset,name)"
				});
				// Points the shared name holder at this instance before the channel copies below
				// receive that holder.
				_nameHolder.@object = this;
				_noOfSystemRef = 0;
				SetDefaultErrorFields();
				_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
				// The handler is added here and again in SubscribeEvents. SubscribeEvents removes
				// one instance before adding one, so a single ErrCountChanged subscription remains
				// after construction.
				base.IsErrorCountChanged += new EventHandler(ErrCountChanged);
				// These assignments share the source set's collections and values by reference or
				// value. Only the channel list below is rebuilt.
				_propertyVsRadioColl = copyset._propertyVsRadioColl;
				_addedRadioBandSplitCollection = copyset._addedRadioBandSplitCollection;
				_addedRadios = copyset._addedRadios;
				_radioType = copyset._radioType;
				_bandSplit = copyset._bandSplit;
				_voteScan = copyset._voteScan;
				_votingThershold = copyset._votingThershold;
				_rSSIDelayTime = copyset._rSSIDelayTime;
				_showStrongestVotedChan = copyset._showStrongestVotedChan;
				_priority1Channel = copyset._priority1Channel;
				_priority2Channel = copyset._priority2Channel;
				_dataCCT = copyset._dataCCT;
				_propVsRadioCollection = copyset._propVsRadioCollection;
				_isMaxVoteScanError = copyset._isMaxVoteScanError;
				_showRSSIDelayTimeToolTip = copyset._showRSSIDelayTimeToolTip;
				_isEditable = copyset._isEditable;
				// Each source channel is wrapped in a new ConvChannelViewModel built from it and
				// the shared _nameHolder, in the source's order. Index i therefore refers to the
				// matching channel in both lists.
				_convChannels = new ObservableCollection<object>();
				IEnumerator<object> enumerator = copyset._convChannels.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ConvChannelViewModel convChannelViewModel = new ConvChannelViewModel((ConvChannelViewModel)enumerator.Current, _nameHolder);
						_convChannels.Add(convChannelViewModel);
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
				// Copies the error-panel entries recorded under the source set's guid to this
				// instance, then relabels them with this set's name.
				CopyErrorFromParent(copyset._guid, this);
				UpdateNameInErrorPanel(Name);
				// Each selected channel is mapped by its index in copyset._convChannels to the new
				// copy at the same index. A selection that is not a member of that list gives
				// IndexOf -1, the indexer throws, and the finally block disposes the object.
				ConvChannelViewModel selectedPriority1Channel = copyset._selectedPriority1Channel;
				if (selectedPriority1Channel != null)
				{
					_selectedPriority1Channel = (ConvChannelViewModel)_convChannels[copyset._convChannels.IndexOf(selectedPriority1Channel)];
				}
				ConvChannelViewModel selectedPriority2Channel = copyset._selectedPriority2Channel;
				if (selectedPriority2Channel != null)
				{
					_selectedPriority2Channel = (ConvChannelViewModel)_convChannels[copyset._convChannels.IndexOf(selectedPriority2Channel)];
				}
				ConvChannelViewModel selectedAlternatePTTChannel = copyset._selectedAlternatePTTChannel;
				if (selectedAlternatePTTChannel != null)
				{
					_selectedAlternatePTTChannel = (ConvChannelViewModel)_convChannels[copyset._convChannels.IndexOf(selectedAlternatePTTChannel)];
				}
				ConvChannelViewModel selectedChannel = copyset._selectedChannel;
				if (selectedChannel != null)
				{
					_selectedChannel = (ConvChannelViewModel)_convChannels[copyset._convChannels.IndexOf(selectedChannel)];
				}
				// The new view starts with an empty multi-selection, even if channels were
				// selected in the source.
				_selectedConvChannels = new ObservableCollection<object>();
				int count = copyset._convChannels.Count;
				ItemsCount = count.ToString(null, CultureInfo.InvariantCulture);
				// SubscribeEvents needs both _convChannels and _eventAggregator, so it has to run
				// after both are assigned above.
				SubscribeEvents();
				IsSetDuplicate = false;
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"ConvSetViewModel(const ConvSetViewModel^ copyset,String^ name): BaseSetViewModel(copyset,name)"
				});
				constructed = true;
			}
			finally
			{
				// This disposes only on the failure path. A successfully built object is disposed
				// later through Dispose(bool).
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Wraps an existing set model. The model must be a ConvSetModel: for any other type the
		/// as-cast yields null, the first member access throws, and the finally block disposes the
		/// object.
		/// </summary>
		public ConvSetViewModel(SetModel set)
			: base(set)
		{
			bool constructed = false;
			try
			{
				_currentConvSetModel = set as ConvSetModel;
				_convChannels = new ObservableCollection<object>();
				base.Type = SetType.CONV;
				// With no stored band split, or on the global set page, the whole-number Tx limits
				// come from the personality's effective band split, and both addresses take the
				// same fixed string. If there is no effective band split, these fields stay
				// untouched.
				if (_currentConvSetModel.BandSplit == null || base.IsGlobalSetPage)
				{
					var effectiveBandSplitForModel = _currentConvSetModel.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel;

					if (effectiveBandSplitForModel != null)
					{
						txLowDbl = (int)effectiveBandSplitForModel.TxLowDbl;
						txHighDbl = (int)effectiveBandSplitForModel.TxHighDbl;
						_rxAddress = "85";
						_txAddress = "85";
					}
				}
				// Listens to the model's own channel list, so that changes made directly to the
				// model still refresh the item count and vote-scan validation. ViewModelDeactivate
				// and UnSubscribeEvents remove this handler.
				_currentConvSetModel.ListOfChannelOrGroup.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_Changed);
				_selectedConvChannels = new ObservableCollection<object>();
				base.DerivedSetName = "Conventional Frequency";
				// Create New is enabled from the start, even before any channel exists or is
				// selected.
				EnableCreateNewButton = true;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Creates a fresh set model. AddSet is called on the current personality with the type
		/// string "CONV" and a false flag, and the new model becomes both CurrentSetModel and
		/// CurrentElement.
		/// </summary>
		public ConvSetViewModel()
		{
			bool constructed = false;
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"ConvSetViewModel()"
				});
				ConvSetModel convSetModel = (ConvSetModel)CurrentPersonalityModel.AddSet<ConvSetModel>("CONV", false);
				_currentConvSetModel = convSetModel;
				CurrentSetModel = convSetModel;
				// The new model's personality reference is cleared immediately after AddSet
				// returns it.
				_currentConvSetModel.CurrentPersonalityModel = null;
				CurrentElement = CurrentConvSetModel;
				_convChannels = new ObservableCollection<object>();
				_propVsRadioCollection = new PropVsRadioCollection();
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"ConvSetViewModel()"
				});
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Called only from Dispose(true). It detaches the aggregator subscription and the
		/// collection and error-count handlers, so that a disposed instance receives no more
		/// events.
		/// </summary>
		private void ReleaseResources()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"~ConvSetViewModel()"
			});
			UnSubscribeEvents();
			_convChannels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_Changed);
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"~ConvSetViewModel()"
			});
		}

		/// <summary>
		/// Replaces the held name holder with the published one only when the two compare equal.
		/// Messages for other holders are ignored.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public virtual void Handle(NameHolder message)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Handle(NameHolder^ nameHolder)"
			});
			if (_nameHolder.Equals(message))
			{
				_nameHolder = message;
			}
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Handle(NameHolder^ nameHolder)"
			});
		}

		/// <summary>
		/// Copies the published mandown flag onto every ConvChannelModel in the model list. Entries
		/// of any other type are skipped by the as-cast instead of throwing.
		/// </summary>
		public virtual void Handle(MandownStatusEventAggregator isclicked)
		{
			IEnumerator<ChildDataElementModel> enumerator = _currentConvSetModel.ListOfChannelOrGroup.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ConvChannelModel val = enumerator.Current as ConvChannelModel;
					if (val != null)
					{
						val.EnableMandown = isclicked.IsClicked;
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
		/// OnRemove publishes this message after a channel is deleted. This set also handles the
		/// message because it subscribes itself in SubscribeEvents.
		/// </summary>
		public virtual void Handle(ConvFreqSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Handle(ConvFreqSetEvent^ modEvent)"
			});
			// Each selection is set to null and then back to its old value so that the setters run
			// their notifications again after a channel was removed. Because _validationflag is
			// false here, the setters only act when IsGlobalSetModified reports that the value changed.
			_validationflag = false;
			// Vote scan is validated again first, because a removal can bring the channel count
			// back within the limit that vote scan allows.
			CurrentConvSetModel.ValidateVoteScan();
			Object selectedPriority1ChannelData = SelectedPriority1ChannelData;
			SelectedPriority1ChannelData = null;
			SelectedPriority1ChannelData = selectedPriority1ChannelData;
			Object selectedPriority2ChannelData = SelectedPriority2ChannelData;
			SelectedPriority2ChannelData = null;
			SelectedPriority2ChannelData = selectedPriority2ChannelData;
			Object selectedAlternatePTTChannelData = SelectedAlternatePTTChannelData;
			SelectedAlternatePTTChannelData = null;
			SelectedAlternatePTTChannelData = selectedAlternatePTTChannelData;
			_validationflag = false;
			// These notifications are sent regardless of whether the setters above raised any, so
			// that bindings to the model list and to all three selections refresh.
			NotifyOfPropertyChange("ConvChannelModelList");
			NotifyOfPropertyChange("SelectedPriority1ChannelData");
			NotifyOfPropertyChange("SelectedPriority2ChannelData");
			NotifyOfPropertyChange("SelectedAlternatePTTChannelData");
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Handle(ConvFreqSetEvent^ modEvent)"
			});
		}

		/// <summary>
		/// Fills the template used for this set's error-panel entries. The set-level identity is
		/// filled in, and the child, field, detail and control slots are cleared for later callers
		/// to fill.
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"SetDefaultErrorFields()"
			});
			_errorPanelFields.Element = "Conventional Frequency";
			_errorPanelFields.Name = Name;
			_errorPanelFields.Guid = Guid;
			_errorPanelFields.ErrObject = this;
			_errorPanelFields.ChildGuid = "";
			_errorPanelFields.ErrChildObject = null;
			_errorPanelFields.Field = "";
			_errorPanelFields.Detail = "";
			_errorPanelFields.ControlName = "";
			// The radio type is recorded only on the global set page. On a personality page it
			// stays an empty string.
			if (((BaseSetsViewModel)BaseSet).IsGlobalPage)
			{
				_errorPanelFields.RadioType = RadioTypeForGS;
			}
			else
			{
				_errorPanelFields.RadioType = "";
			}
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"SetDefaultErrorFields()"
			});
		}

		/// <summary>
		/// Rebuilds the channel view models after the underlying model changed. The steps run in
		/// order: wrap each model channel, re-run its business rules, refresh each wrapper, then
		/// re-attach the priority and PTT selections to the current model objects.
		/// </summary>
		public override void ModelPropertiesChanged(Object sender, EventArgs e)
		{
			// While the lowercase _validationflag is true, the Selected...Data setters below
			// assign without the IsGlobalSetModified check, so rebinding always goes through.
			_validationflag = true;
			base.ModelPropertiesChanged(sender, e);
			// All existing wrappers are dropped here and replaced one for one with new
			// ConvChannelViewModel instances. Any reference held to an old wrapper no longer
			// belongs to the list.
			ConvChannels.Clear();
			IEnumerator<ChildDataElementModel> enumerator = CurrentConvSetModel.ListOfChannelOrGroup.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					// The direct cast assumes that every entry in ListOfChannelOrGroup is a
					// ConvChannelModel. Any other type throws InvalidCastException.
					ConvChannelModel convChannelModel = (ConvChannelModel)enumerator.Current;
					ConvChannelViewModel convChannelViewModel = new ConvChannelViewModel(convChannelModel);
					convChannelViewModel.ParentObject = this;
					ConvChannels.Add(convChannelViewModel);
					// Parent and personality links are set before RunBusinessRule, so the rule
					// runs with its set and personality context in place.
					convChannelModel.ParentModel = CurrentConvSetModel;
					convChannelModel.CurrentPersonalityModel = CurrentPersonalityModel;
					convChannelModel.RunBusinessRule();
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			// Each wrapper is selected in turn, so the last channel ends up selected. For example,
			// with three channels "0003" stays selected. ValidateChannelOptionButtons runs once
			// per channel. An empty list leaves the previous selection as it was.
			IEnumerator<object> enumerator2 = ConvChannels.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					ConvChannelViewModel convChannelViewModel2 = (ConvChannelViewModel)enumerator2.Current;
					convChannelViewModel2.NotifyOfPropertyChange("");
					SelectedConvChannel = convChannelViewModel2;
				}
			}
			finally
			{
				if (enumerator2 != null)
				{
					enumerator2.Dispose();
				}
			}
			// Selections are matched by Order rather than by reference. A selection whose Order is
			// "0002" is pointed at the current model entry with Order "0002".
			IEnumerator<ChildDataElementModel> enumerator3 = CurrentConvSetModel.ListOfChannelOrGroup.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					ChildDataElementModel current = enumerator3.Current;
					if (SelectedPriority1ChannelData != null && ((ConvChannelModel)SelectedPriority1ChannelData).Order.Equals(((ConvChannelModel)current).Order))
					{
						SelectedPriority1ChannelData = current;
					}
					if (SelectedPriority2ChannelData != null && ((ConvChannelModel)SelectedPriority2ChannelData).Order.Equals(((ConvChannelModel)current).Order))
					{
						SelectedPriority2ChannelData = current;
					}
					if (SelectedAlternatePTTChannelData != null && ((ConvChannelModel)SelectedAlternatePTTChannelData).Order.Equals(((ConvChannelModel)current).Order))
					{
						SelectedAlternatePTTChannelData = current;
					}
				}
			}
			finally
			{
				if (enumerator3 != null)
				{
					enumerator3.Dispose();
				}
			}
			// An empty property name tells bindings that every property of this view model
			// changed.
			NotifyOfPropertyChange("");
			_validationflag = false;
		}

		/// <summary>
		/// Re-validates the set and all its channels against the limits shown on the global set
		/// page. Events are suspended during the pass, and alternate PTT is dropped when its
		/// channel has a frequency error.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public void RunGlobalSetBussinessRules()
		{
			_validationFlag = true;
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Handle(AddedRadioBandSplitDefinitionsViewModel^ addedRadios)"
			});
			try
			{
				// Collection, error-count and aggregator handlers are off while the channels are
				// re-validated. Otherwise the self-assignments below would fire Channels_Changed
				// and CheckInComplete repeatedly.
				UnSubscribeEvents();
				// The values are assigned to themselves so that their setters run again. When
				// IsGlobalSetModified lets them through, this refreshes the InComplete and error
				// notifications.
				RSSIDelayTime = RSSIDelayTime;
				VotingThershold = VotingThershold;
				IEnumerator<ChildDataElementModel> enumerator = CurrentConvSetModel.ListOfChannelOrGroup.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ConvChannelModel val = (ConvChannelModel)enumerator.Current;
						val.CurrentPersonalityModel = CurrentPersonalityModel;
						val.ParentModel = CurrentConvSetModel;
						// This temporary wrapper exists only to drive validation. Its events stay
						// off while the band limits are copied in, so the limit changes do not
						// fire frequency events.
						ConvChannelViewModel convChannelViewModel = new ConvChannelViewModel(val);
						convChannelViewModel.UnSubscribeEvents();
						convChannelViewModel.RadioTypeForGS = RadioTypeForGS;
						convChannelViewModel.sTxMin = TxMinFreq;
						convChannelViewModel.sTxMax = TxMaxFreq;
						convChannelViewModel.sRxMin = RxMinFreq;
						convChannelViewModel.sRxMax = RxMaxFreq;
						// The limit strings are parsed with the current culture and truncated. For
						// example, "136.00000" becomes 136. A string that is not numeric throws
						// FormatException, which the catch below logs and rethrows.
						convChannelViewModel.txMin = (int)Convert.ToDouble(TxMinFreq);
						convChannelViewModel.txMax = (int)Convert.ToDouble(TxMaxFreq);
						convChannelViewModel.rxMin = (int)Convert.ToDouble(RxMinFreq);
						convChannelViewModel.rxMax = (int)Convert.ToDouble(RxMaxFreq);
						convChannelViewModel.txLowDbl = (int)Convert.ToDouble(TxMinFreq);
						convChannelViewModel.txHighDbl = (int)Convert.ToDouble(TxMaxFreq);
						// Each frequency, order and channel-guard value is assigned to itself so
						// that its setter validates it again against the limits just set.
						convChannelViewModel.TxFreq = convChannelViewModel.TxFreq;
						convChannelViewModel.RxFreq = convChannelViewModel.RxFreq;
						convChannelViewModel.Npspac = convChannelViewModel.Npspac;
						convChannelViewModel.Order = convChannelViewModel.Order;
						convChannelViewModel.TxCG = convChannelViewModel.TxCG;
						convChannelViewModel.RxCG = convChannelViewModel.RxCG;
						convChannelViewModel.CheckInComplete();
						convChannelViewModel.SubscribeEvents();
						// This label uses the same "Order Name" form that AlternatePTTChannel
						// returns outside import, for example "0004 Base". The alternate PTT
						// choice is cleared only when it names this channel and the channel's Rx
						// or Tx frequency has an error.
						string channelLabel = convChannelViewModel.Order + " " + convChannelViewModel.ChannelName;
						if (SelectedAlternatePTTChannel != null && AlternatePTTChannel == channelLabel && (convChannelViewModel.IsRxFreqHasError || convChannelViewModel.IsTxFreqHasError))
						{
							SelectedAlternatePTTChannel = null;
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
				// Handlers come back only after all channels are processed. Vote scan is then
				// validated once against the final channel count.
				SubscribeEvents();
				CurrentConvSetModel.ValidateVoteScan();
				int count = _convChannels.Count;
				ItemsCount = count.ToString(null, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				_validationFlag = false;
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[2]
				{
					"Handle(AddedRadioBandSplitDefinitionsViewModel^ addedRadios)",
					"throw Exception"
				});
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"Handle(AddedRadioBandSplitDefinitionsViewModel^ addedRadios)"
				});
				throw;
			}
			// These properties depend on the radio type and its limits, so they are refreshed once
			// the rules have run.
			NotifyOfPropertyChange("IsBaudRateListEnabled");
			NotifyOfPropertyChange("IsBandWidthListEnabled");
			NotifyOfPropertyChange("ShowBandWidthListToolTip");
			NotifyOfPropertyChange("IsShowRadioListToolTip");
			NotifyOfPropertyChange("ShowBaudRateListToolTip");
			NotifyOfPropertyChange("DataCCT");
			NotifyOfPropertyChange("IsDataCCTEnable");
			NotifyOfPropertyChange("IsAlternatePTTChannelEnable");
			// DataCCT is assigned to itself so that its setter runs again while _validationFlag is
			// still true.
			DataCCT = DataCCT;
			_validationFlag = false;
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Handle(AddedRadioBandSplitDefinitionsViewModel^ addedRadios)"
			});
		}

		/// <summary>
		/// Returns true while fewer than 1000 channels exist and false from 1000 on. For example,
		/// 999 gives true and 1000 gives false. A null list also gives true.
		/// ValidateChannelOptionButtons reads this value to enable or disable Create New and
		/// Duplicate.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsChannelsCountReached
		{
			get
			{
				if (ConvChannels != null && ConvChannels.Count >= 1000)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The getter reports the model's HasError flag. Values written through the setter are
		/// discarded.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool InComplete
		{
			get
			{
				return CurrentConvSetModel.HasError;
			}
			set
			{
			}
		}

		/// <summary>
		/// Outside the global page, and when an effective band split exists, the getter first
		/// rewrites the model's BandSplit as "TxLow - RxHigh". Both numbers are formatted by
		/// bRule.ConvertToDoubleWithDot, so reading this property also updates the model.
		/// </summary>
		public String BandSplit
		{
			get
			{
				if (!IsGlobalSetPage && bRule != null && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					var effectiveBandSplitForModel = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel;
					ConvSetModel currentConvSetModel = CurrentConvSetModel;
					string txLow = bRule.ConvertToDoubleWithDot(Convert.ToString(effectiveBandSplitForModel.TxLowDbl), 5);
					string rxHigh = bRule.ConvertToDoubleWithDot(Convert.ToString(effectiveBandSplitForModel.RxHighDbl), 5);
					currentConvSetModel.BandSplit = txLow + " - " + rxHigh;
				}
				return CurrentConvSetModel.BandSplit;
			}
			set
			{
				// On the global set page, writes are ignored while an import is running. In every
				// other case the value goes to the model.
				if (!IsGlobalSetPage || !ImportViewModel.ImportInitiated)
				{
					CurrentConvSetModel.BandSplit = value;
					if (_validationFlag)
					{
						NotifyOfPropertyChange("BandSplit");
					}
					else
					{
						RaisePropertyChanged("BandSplit");
					}
				}
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowBandSplitToolTip
		{
			get
			{
				return Translate.Translate("BanSpltAddRad").ToString();
			}
		}

		/// <summary>
		/// True for radios that CommonFunctionalities.IsXLType accepts, and for the XL200M, XG75M
		/// and XL150P radio IDs. False for every other active radio ID.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsLongNameSupportedRadioType
		{
			get
			{
				byte result;
				if (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200M_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG75M_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL150P))
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
				return result != 0;
			}
		}

		/// <summary>
		/// Outside the global page, the effective band split's TxLowDbl is returned as text. On the
		/// global page, the model's whole-number string gets ".00000" appended, so a stored "136"
		/// reads as "136.00000".
		/// </summary>
		[DefaultValue("")]
		public String TxMinFreq
		{
			get
			{
				if (!IsGlobalSetPage && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl);
				}
				return CurrentConvSetModel.TxMinFreq + ".00000";
			}
			set
			{
				// The value is parsed with the current culture and truncated toward zero before it
				// is stored. For example, "136.87500" is stored as "136". A null string converts
				// to 0, and text that is not numeric throws FormatException.
				int wholeMHz = (int)Convert.ToDouble(value);
				CurrentConvSetModel.TxMinFreq = wholeMHz.ToString();
				if (_validationFlag)
				{
					NotifyOfPropertyChange("TxMinFreq");
				}
				else
				{
					RaisePropertyChanged("TxMinFreq");
				}
			}
		}

		/// <summary>
		/// Same scheme as TxMinFreq, using the band split's TxHighDbl and the model's TxMaxFreq.
		/// </summary>
		[DefaultValue("")]
		public String TxMaxFreq
		{
			get
			{
				if (!IsGlobalSetPage && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl);
				}
				return CurrentConvSetModel.TxMaxFreq + ".00000";
			}
			set
			{
				int wholeMHz = (int)Convert.ToDouble(value);
				CurrentConvSetModel.TxMaxFreq = wholeMHz.ToString();
				if (_validationFlag)
				{
					NotifyOfPropertyChange("TxMaxFreq");
				}
				else
				{
					RaisePropertyChanged("TxMaxFreq");
				}
			}
		}

		/// <summary>
		/// Same scheme as TxMinFreq, using RxLowDbl and the model's RxMinFreq.
		/// </summary>
		[DefaultValue("")]
		public String RxMinFreq
		{
			get
			{
				if (!IsGlobalSetPage && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl);
				}
				return CurrentConvSetModel.RxMinFreq + ".00000";
			}
			set
			{
				int wholeMHz = (int)Convert.ToDouble(value);
				CurrentConvSetModel.RxMinFreq = wholeMHz.ToString();
				if (_validationFlag)
				{
					NotifyOfPropertyChange("RxMinFreq");
				}
				else
				{
					RaisePropertyChanged("RxMinFreq");
				}
			}
		}

		/// <summary>
		/// Same scheme as TxMinFreq, using RxHighDbl and the model's RxMaxFreq.
		/// </summary>
		[DefaultValue("")]
		public String RxMaxFreq
		{
			get
			{
				if (!IsGlobalSetPage && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
				{
					return Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl);
				}
				return CurrentConvSetModel.RxMaxFreq + ".00000";
			}
			set
			{
				int wholeMHz = (int)Convert.ToDouble(value);
				CurrentConvSetModel.RxMaxFreq = wholeMHz.ToString();
				if (_validationFlag)
				{
					NotifyOfPropertyChange("RxMaxFreq");
				}
				else
				{
					RaisePropertyChanged("RxMaxFreq");
				}
			}
		}

		/// <summary>
		/// A non-null value also sets the model's selection. Null clears only the view-model field
		/// and leaves the model's SelectedPriority1Channel as it was.
		/// </summary>
		public ConvChannelViewModel SelectedPriority1Channel
		{
			get
			{
				return _selectedPriority1Channel;
			}
			set
			{
				_selectedPriority1Channel = value;
				if (value != null)
				{
					CurrentConvSetModel.SelectedPriority1Channel = value.CurrentConvChannelModel;
				}
				RaisePropertyChanged("SelectedPriority1Channel");
				NotifyOfPropertyChange("Priority1Channel");
			}
		}

		/// <summary>
		/// Same rule as SelectedPriority1Channel: null does not clear the model's selection.
		/// </summary>
		public ConvChannelViewModel SelectedPriority2Channel
		{
			get
			{
				return _selectedPriority2Channel;
			}
			set
			{
				_selectedPriority2Channel = value;
				if (value != null)
				{
					CurrentConvSetModel.SelectedPriority2Channel = value.CurrentConvChannelModel;
				}
				RaisePropertyChanged("SelectedPriority2Channel");
				NotifyOfPropertyChange("Priority2Channel");
			}
		}

		/// <summary>
		/// Unlike the two priority selections, null here also clears the model's alternate PTT
		/// channel. RunGlobalSetBussinessRules relies on this to drop an alternate PTT channel that
		/// has a frequency error.
		/// </summary>
		public ConvChannelViewModel SelectedAlternatePTTChannel
		{
			get
			{
				return _selectedAlternatePTTChannel;
			}
			set
			{
				_selectedAlternatePTTChannel = value;
				if (value != null)
				{
					CurrentConvSetModel.SelectedAlternatePTTChannel = value.CurrentConvChannelModel;
				}
				else
				{
					CurrentConvSetModel.SelectedAlternatePTTChannel = null;
				}
				RaisePropertyChanged("SelectedAlternatePTTChannel");
				NotifyOfPropertyChange("AlternatePTTChannel");
			}
		}

		/// <summary>
		/// During import the getter returns the bare channel name, because the setter matches on
		/// bare names. At other times it returns "Order Name", for example "0003 Dispatch". An
		/// empty selection gives "".
		/// </summary>
		[DefaultValue("")]
		public String Priority1Channel
		{
			get
			{
				if (SelectedPriority1ChannelData != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						return ((ChildDataElementModel)SelectedPriority1ChannelData).Name;
					}
					return ((ChildDataElementModel)SelectedPriority1ChannelData).Order + " " + ((ChildDataElementModel)SelectedPriority1ChannelData).Name;
				}
				return "";
			}
			set
			{
				// The lookup runs only while _validationflag is set or an import is in progress.
				// It picks the first model channel whose Name equals value exactly, and it leaves
				// the selection unchanged when no name matches or when value is empty.
				if (_validationflag || ImportViewModel.ImportInitiated)
				{
					if (!String.IsNullOrEmpty(value))
					{
						IEnumerator<ChildDataElementModel> enumerator = CurrentSetModel.ListOfChannelOrGroup.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								ConvChannelModel val = (ConvChannelModel)enumerator.Current;
								if (val.Name == value)
								{
									SelectedPriority1ChannelData = val;
									break;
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
				}
				// This step runs on every set, outside the guard above. It writes the given text
				// into the selected priority channel's ChannelName.
				if (_selectedPriority1Channel != null)
				{
					_selectedPriority1Channel.ChannelName = value;
				}
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowPriorityChannelToolTip
		{
			get
			{
				return Translate.Translate("VotScnOpEnbl").ToString() + " and " + Translate.Translate("Priority1ChannelInfo").ToString();
			}
		}

		/// <summary>
		/// Same behaviour as Priority1Channel, for the second priority selection.
		/// </summary>
		[DefaultValue("")]
		public String Priority2Channel
		{
			get
			{
				if (SelectedPriority2ChannelData != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						return ((ChildDataElementModel)SelectedPriority2ChannelData).Name;
					}
					return ((ChildDataElementModel)SelectedPriority2ChannelData).Order + " " + ((ChildDataElementModel)SelectedPriority2ChannelData).Name;
				}
				return "";
			}
			// The name lookup is guarded as for Priority1Channel. The text is then written into
			// the ChannelName of the channel selected as priority 2.
			set
			{
				if (_validationflag || ImportViewModel.ImportInitiated)
				{
					if (!String.IsNullOrEmpty(value))
					{
						IEnumerator<ChildDataElementModel> enumerator = CurrentSetModel.ListOfChannelOrGroup.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								ConvChannelModel val = (ConvChannelModel)enumerator.Current;
								if (val.Name == value)
								{
									SelectedPriority2ChannelData = val;
									break;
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
				}
				if (_selectedPriority2Channel != null)
				{
					_selectedPriority2Channel.ChannelName = value;
				}
			}
		}

		/// <summary>
		/// Gives the bRule explanation only while alternate PTT is disabled for the active radio.
		/// Otherwise it is empty.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowAlternatePTTChannelToolTip
		{
			get
			{
				if (!IsAlternatePTTChannelEnable)
				{
					return bRule.XGSAllRadioExceptUnity100Tooltip();
				}
				return "";
			}
		}

		/// <summary>
		/// Always true on the global set page. Otherwise true only for the ten radio IDs listed:
		/// the XG100P, XG100M, XG200P, XG25P, XG50P, XG50M, XG75P, XL185P, XL200 and XL185M
		/// entries.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsAlternatePTTChannelEnable
		{
			get
			{
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					return true;
				}
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG200P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG50P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG50M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL185P_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185M))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Reports "Order Name" outside import and the bare name during import, matching the two
		/// priority properties.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String AlternatePTTChannel
		{
			get
			{
				if (SelectedAlternatePTTChannelData != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						return ((ChildDataElementModel)SelectedAlternatePTTChannelData).Name;
					}
					return ((ChildDataElementModel)SelectedAlternatePTTChannelData).Order + " " + ((ChildDataElementModel)SelectedAlternatePTTChannelData).Name;
				}
				return "";
			}
			set
			{
				// The lookup is guarded by _validationflag or import and matches a model channel
				// by exact name. The given text is then copied into the selected alternate PTT
				// channel's name.
				if (_validationflag || ImportViewModel.ImportInitiated)
				{
					if (!String.IsNullOrEmpty(value))
					{
						IEnumerator<ChildDataElementModel> enumerator = CurrentSetModel.ListOfChannelOrGroup.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								ConvChannelModel val = (ConvChannelModel)enumerator.Current;
								if (val.Name == value)
								{
									SelectedAlternatePTTChannelData = val;
									break;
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
				}
				if (_selectedAlternatePTTChannel != null)
				{
					_selectedAlternatePTTChannel.ChannelName = value;
				}
			}
		}

		/// <summary>
		/// Writes only when IsGlobalSetModified accepts the change. The notification method is then
		/// chosen by _validationFlag, as the frequency setters do.
		/// </summary>
		[DefaultValue("0")]
		public String DataCCT
		{
			get
			{
				return CurrentConvSetModel.DataCCT;
			}
			set
			{
				if (IsGlobalSetModified(CurrentConvSetModel.DataCCT, value))
				{
					CurrentConvSetModel.DataCCT = value;
					if (_validationFlag)
					{
						NotifyOfPropertyChange("DataCCT");
					}
					else
					{
						RaisePropertyChanged("DataCCT");
					}
				}
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowDataCCTToolTip
		{
			get
			{
				if (!IsDataCCTEnable)
				{
					return bRule.XGMobileRadioTooltip();
				}
				return "";
			}
		}

		/// <summary>
		/// This text is only returned for display. No check of the 10 to 60000 range or 0 takes
		/// place in this property.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowDataCCTErrorMsg
		{
			get
			{
				return "Data CCT must be 10-60000 msec or 0";
			}
		}

		/// <summary>
		/// Data CCT is editable on the global set page, and otherwise only when the active radio is
		/// the XG100P or XG100M.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsDataCCTEnable
		{
			get
			{
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					return true;
				}
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M))
				{
					return false;
				}
				return true;
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowAllowTalkaroundAllChannelsToolTip
		{
			get
			{
				if (!IsAllowAllTalkaroundEnable)
				{
					return bRule.DaytonaTooltip();
				}
				return "";
			}
		}

		/// <summary>
		/// Talkaround for all channels is offered only to radios that
		/// CommonFunctionalities.IsXLType accepts. The tooltip above explains the disabled case.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsAllowAllTalkaroundEnable
		{
			get
			{
				return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
			}
		}

		/// <summary>
		/// Every read also notifies the five enabled flags that derive from vote scan, so bindings
		/// re-evaluate them whenever vote scan is read.
		/// </summary>
		[DefaultValue(false)]
		public bool VoteScan
		{
			get
			{
				NotifyOfPropertyChange("IsRSSIDelayTimeEnabled");
				NotifyOfPropertyChange("IsShowStrongestVotedChanEnabled");
				NotifyOfPropertyChange("IsPriority2ChannelEnabled");
				NotifyOfPropertyChange("IsPriority1ChannelEnabled");
				NotifyOfPropertyChange("IsvotingThersholdEnabled");
				return CurrentConvSetModel.VoteScan;
			}
			set
			{
				// A change that IsGlobalSetModified accepts goes to the model and is then
				// announced on the aggregator as VoteScanChangedEA, when an aggregator exists.
				if (IsGlobalSetModified(CurrentConvSetModel.VoteScan, value))
				{
					CurrentConvSetModel.VoteScan = value;
					RaisePropertyChanged("VoteScan");
					NotifyOfPropertyChange("IsShowStrongestVotedChanEnabled");
					if (_eventAggregator != null)
					{
						_eventAggregator.Publish(new VoteScanChangedEA());
					}
				}
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowVoteScanToolTip
		{
			get
			{
				string result;
				// The limit message is shown while IsMaxVoteScanError is set. Otherwise the
				// translated disabled text is shown.
				if (_isMaxVoteScanError)
				{
					result = "Vote Scan only supports up to 10 channels.Please reduce the number of channels";
				}
				else
				{
					result = Translate.Translate("VotScnOpDisbl").ToString();
				}
				return result;
			}
		}

		/// <summary>
		/// The getter always derives the value from the model's VoteScan and overwrites the backing
		/// field. A value written through the setter therefore lasts only until the next read.
		/// </summary>
		[DefaultValue(false)]
		public bool IsRSSIDelayTimeEnabled
		{
			get
			{
				byte result = (byte)(CurrentConvSetModel.VoteScan ? 1u : 0u);
				_isRSSIDelayTimeEnabled = result != 0;
				return result != 0;
			}
			set
			{
				_isRSSIDelayTimeEnabled = value;
				RaisePropertyChanged("IsRSSIDelayTimeEnabled");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowThresholdToolTip
		{
			get
			{
				return Translate.Translate("TherSholdToolTip").ToString();
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public String ShowRSSIDelayTimeToolTip
		{
			get
			{
				return _showRSSIDelayTimeToolTip;
			}
			set
			{
				_showRSSIDelayTimeToolTip = value;
				RaisePropertyChanged("ShowRSSIDelayTimeToolTip");
			}
		}

		[DefaultValue("0")]
		public String VotingThershold
		{
			get
			{
				return CurrentConvSetModel.VotingThershold;
			}
			// An empty or null value is stored as "0" so that the model always holds a number-like
			// string. InComplete is then notified because the threshold takes part in the set's
			// error state.
			set
			{
				if (IsGlobalSetModified(CurrentConvSetModel.VotingThershold, value))
				{
					if (String.IsNullOrEmpty(value))
					{
						value = "0";
					}
					CurrentConvSetModel.VotingThershold = value;
					NotifyOfPropertyChange("InComplete");
					if (_validationFlag)
					{
						NotifyOfPropertyChange("VotingThershold");
					}
					else
					{
						RaisePropertyChanged("VotingThershold");
					}
				}
			}
		}

		[DefaultValue("0")]
		public String RSSIDelayTime
		{
			get
			{
				return CurrentConvSetModel.RSSIDelayTime;
			}
			// Empty input becomes "0" before storing. The tooltip, the error flag and InComplete
			// are refreshed together, because all three depend on the delay value.
			set
			{
				if (IsGlobalSetModified(CurrentConvSetModel.RSSIDelayTime, value))
				{
					if (String.IsNullOrEmpty(value))
					{
						value = "0";
					}
					CurrentConvSetModel.RSSIDelayTime = value;
					NotifyOfPropertyChange("ShowRSSIDelayTimeToolTip");
					NotifyOfPropertyChange("IsRSSIDelayTimeError");
					NotifyOfPropertyChange("InComplete");
					if (_validationFlag)
					{
						NotifyOfPropertyChange("RSSIDelayTime");
					}
					else
					{
						RaisePropertyChanged("RSSIDelayTime");
					}
				}
			}
		}

		[DefaultValue(false)]
		public bool ShowStrongestVotedChan
		{
			get
			{
				return CurrentConvSetModel.ShowStrongest;
			}
			set
			{
				if (IsGlobalSetModified(CurrentConvSetModel.ShowStrongest, value))
				{
					CurrentConvSetModel.ShowStrongest = value;
					RaisePropertyChanged("ShowStrongestVotedChan");
				}
			}
		}

		/// <summary>
		/// Enabled exactly when vote scan is on. Like the other derived flags, the getter
		/// overwrites any value set earlier.
		/// </summary>
		[DefaultValue(false)]
		public bool IsShowStrongestVotedChanEnabled
		{
			get
			{
				byte result = (byte)(CurrentConvSetModel.VoteScan ? 1u : 0u);
				_isShowStrongestVotedChanEnabled = result != 0;
				return result != 0;
			}
			set
			{
				_isShowStrongestVotedChanEnabled = value;
				RaisePropertyChanged("IsShowStrongestVotedChanEnabled");
			}
		}

		/// <summary>
		/// Enabled only when vote scan is off and the personality's scan option has a P1Programming
		/// value other than "Selected". For example, vote scan off with P1Programming "Selected"
		/// gives false, and a null P1Programming also gives false.
		/// </summary>
		[DefaultValue(true)]
		public bool IsPriority1ChannelEnabled
		{
			get
			{
				ScanModel scanModel = CurrentPersonalityModel.CreateOption<ScanModel>(ViewModelEnum.Scan);
				byte result = (byte)((!CurrentConvSetModel.VoteScan && scanModel.P1Programming != null && scanModel.P1Programming != "Selected") ? 1u : 0u);
				_isPriority1ChannelEnabled = result != 0;
				return result != 0;
			}
			set
			{
				_isPriority1ChannelEnabled = value;
				RaisePropertyChanged("IsPriority1ChannelEnabled");
			}
		}

		/// <summary>
		/// Priority 2 is enabled whenever vote scan is off, with no scan-option check.
		/// </summary>
		[DefaultValue(true)]
		public bool IsPriority2ChannelEnabled
		{
			get
			{
				byte result = (byte)((!CurrentConvSetModel.VoteScan) ? 1u : 0u);
				_isPriority2ChannelEnabled = result != 0;
				return result != 0;
			}
			set
			{
				_isPriority2ChannelEnabled = value;
				RaisePropertyChanged("IsPriority2ChannelEnabled");
			}
		}

		/// <summary>
		/// The threshold is editable only while vote scan is on.
		/// </summary>
		[DefaultValue(false)]
		public bool IsvotingThersholdEnabled
		{
			get
			{
				byte result = (byte)(CurrentConvSetModel.VoteScan ? 1u : 0u);
				_isvotingThersholdEnabled = result != 0;
				return result != 0;
			}
			set
			{
				_isvotingThersholdEnabled = value;
				RaisePropertyChanged("IsvotingThersholdEnabled");
			}
		}

		[DefaultValue(false)]
		public bool IsVotingThresholdError
		{
			get
			{
				return _isVotingThresholdError;
			}
			set
			{
				_isVotingThresholdError = value;
				RaisePropertyChanged("IsVotingThresholdError");
			}
		}

		[DefaultValue(false)]
		public bool IsRSSIDelayTimeError
		{
			get
			{
				return _isRSSIDelayTimeError;
			}
			set
			{
				_isRSSIDelayTimeError = value;
				RaisePropertyChanged("IsRSSIDelayTimeError");
			}
		}

		/// <summary>
		/// The copy constructor copies this flag from its source. It selects the channel-limit text
		/// in ShowVoteScanToolTip.
		/// </summary>
		[DefaultValue(false)]
		public bool IsMaxVoteScanError
		{
			get
			{
				return _isMaxVoteScanError;
			}
			set
			{
				_isMaxVoteScanError = value;
				RaisePropertyChanged("IsMaxVoteScanError");
			}
		}

		/// <summary>
		/// The getter reads IsToneEnable on every channel and discards the result, except while the
		/// personality is being read from a radio. Each channel is cast to ConvChannelViewModel, so
		/// entries of any other type throw.
		/// </summary>
		[CompareProperty("Channel Options", 12, false, "", "Order", true)]
		public ObservableCollection<object> ConvChannels
		{
			get
			{
				if (PersonalityDistributor._currentPersViewModel != null && !PersonalityDistributor._currentPersViewModel.IsReadFromRadio)
				{
					for (int i = 0; i < _convChannels.Count; i++)
					{
						_ = ((ConvChannelViewModel)_convChannels[i]).IsToneEnable;
					}
				}
				return _convChannels;
			}
			set
			{
				// An assigned collection gets its Order values rewritten to 1-based positions
				// immediately.
				_convChannels = value;
				ResetOrder(false);
				NotifyOfPropertyChange("ConvChannels");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ConvChannelViewModel SelectedConvChannel
		{
			get
			{
				return _selectedChannel;
			}
			// Every selection change recalculates the move, delete, duplicate and create-new
			// button states.
			set
			{
				_selectedChannel = value;
				ValidateChannelOptionButtons();
				NotifyOfPropertyChange("SelectedConvChannel");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<object> SelectedConvChannels
		{
			get
			{
				return _selectedConvChannels;
			}
			set
			{
				_selectedConvChannels = value;
				RaisePropertyChanged("SelectedConvChannels");
			}
		}

		/// <summary>
		/// The getter always recounts the model's channel list. A value written through the setter
		/// only raises a notification and is replaced on the next read.
		/// </summary>
		[DefaultValue("0")]
		public String ItemsCount
		{
			get
			{
				Int32 count = CurrentConvSetModel.ListOfChannelOrGroup.Count;
				string result = count.ToString(null, CultureInfo.InvariantCulture);
				_itemsCount = result;
				return result;
			}
			set
			{
				_itemsCount = value;
				NotifyOfPropertyChange("ItemsCount");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool IsEditable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Publishes this set on the aggregator only when the incomplete state flips. For example,
		/// errors going from 0 to 2 entries flips false to true and publishes, while 2 to 3 entries
		/// does not. InComplete is notified on every call.
		/// </summary>
		public void RaiseErrorsChangedChild(String propname)
		{
			Dictionary<string, string> errors = _errors;
			int incomplete;
			if (errors != null && errors.Count > 0)
			{
				incomplete = 1;
			}
			else
			{
				incomplete = 0;
			}
			if (_inComplete != (incomplete != 0))
			{
				errors = _errors;
				int stillIncomplete;
				if (errors != null && errors.Count > 0)
				{
					stillIncomplete = 1;
				}
				else
				{
					stillIncomplete = 0;
				}
				_inComplete = stillIncomplete != 0;
				_eventAggregator.Publish(this);
			}
			NotifyOfPropertyChange("InComplete");
		}

		/// <summary>
		/// Fills an 11-byte vote-scan block through raw offsets. Bytes 0 to 3 hold the vote-scan
		/// flag as 0 or 1, bytes 4 to 7 the show-strongest flag, bytes 8 and 9 the RSSI delay as a
		/// 16-bit value, and byte 10 the voting threshold as a signed byte. All fields are zeroed
		/// first, and the same pointer is returned.
		/// </summary>
		public unsafe VoteScanParams* GetVoteScanParam(VoteScanParams* b)
		{
			*(int*)b = 0;
			*(int*)((byte*)b + 4) = 0;
			*(short*)((byte*)b + 8) = 0;
			*(sbyte*)((byte*)b + 10) = 0;
			*(int*)b = Convert.ToInt16(CurrentConvSetModel.VoteScan);
			// Empty or null delay text keeps the zero written above. Text is parsed with
			// Convert.ToInt16, so values outside -32768 to 32767 throw OverflowException, and a
			// negative value wraps when cast to ushort.
			if (CurrentConvSetModel.RSSIDelayTime != null && CurrentConvSetModel.RSSIDelayTime != "")
			{
				*(ushort*)((byte*)b + 8) = (ushort)Convert.ToInt16(CurrentConvSetModel.RSSIDelayTime);
			}
			*(int*)((byte*)b + 4) = (CurrentConvSetModel.ShowStrongest ? 1 : 0);
			// The threshold is parsed as a 16-bit value and cast to sbyte in an unchecked context,
			// which keeps only the low byte. For example, 200 is stored as -56.
			if (CurrentConvSetModel.VotingThershold != null && CurrentConvSetModel.VotingThershold != "")
			{
				*(sbyte*)((byte*)b + 10) = (sbyte)Convert.ToInt16(CurrentConvSetModel.VotingThershold);
			}
			return b;
		}

		/// <summary>
		/// Callers outside this class set the count. Values above zero switch on the
		/// unique-frequency bookkeeping in the channel commands and in FrequencyChanged.
		/// </summary>
		[DefaultValue(0)]
		public int NoOfSystemRef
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
		/// Appends one blank channel. The model is created through the personality, then wrapped,
		/// numbered, given default frequency, power and bandwidth values, selected, and hooked to
		/// FrequencyChanged. At the 1000-channel limit the method only sets the limit message.
		/// </summary>
		public void OnAdd()
		{
			try
			{
				// The method returns without adding anything when IsGlobalSetModified() does not
				// allow the change. AddData detects this because the channel count stays the same.
				if (!IsGlobalSetModified())
				{
					return;
				}
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnAdd()"
				});
				if (_convChannels.Count < 1000)
				{
					ConvChannelModel val = CurrentPersonalityModel.AddChannel<ConvChannelModel>(CurrentConvSetModel);
					val.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
					ConvChannelViewModel convChannelViewModel = new ConvChannelViewModel(val);
					convChannelViewModel.BaseSet = BaseSet;
					convChannelViewModel.CurrentPersonalityModel = CurrentPersonalityModel;
					convChannelViewModel.ParentObject = this;
					_convChannels.Add(convChannelViewModel);
					// After the new channel joins the list, the event is published with false so
					// that listeners for conventional emergency options refresh.
					_eventAggregator.Publish(new EventConvEmerOptions(false));
					// The count is read after the add, so the new channel's Order is its 1-based
					// position. For example, adding to five channels gives count 6 and Order
					// "0006".
					if (_convChannels.Count > 0)
					{
						int count = _convChannels.Count;
						convChannelViewModel.Order = count.ToString("0000", CultureInfo.InvariantCulture);
					}
					else
					{
						convChannelViewModel.Order = "0001";
					}
					convChannelViewModel.ChannelName = "";
					_itemsCount = _convChannels.Count.ToString(null, CultureInfo.InvariantCulture);
					// On the global page the new channel takes this set's limits. The strings are
					// parsed with the invariant culture for the integer limits, so "136.00000"
					// becomes 136.
					if (((BaseSetsViewModel)BaseSet).IsGlobalPage)
					{
						convChannelViewModel.RadioTypeForGS = RadioTypeForGS;
						convChannelViewModel.txMin = (int)Convert.ToDouble(TxMinFreq, CultureInfo.InvariantCulture);
						convChannelViewModel.txMax = (int)Convert.ToDouble(TxMaxFreq, CultureInfo.InvariantCulture);
						convChannelViewModel.rxMin = (int)Convert.ToDouble(RxMinFreq, CultureInfo.InvariantCulture);
						convChannelViewModel.rxMax = (int)Convert.ToDouble(RxMaxFreq, CultureInfo.InvariantCulture);
						convChannelViewModel.sTxMin = TxMinFreq;
						convChannelViewModel.sTxMax = TxMaxFreq;
						convChannelViewModel.sRxMin = RxMinFreq;
						convChannelViewModel.sRxMax = RxMaxFreq;
						convChannelViewModel.txLowDbl = (int)Convert.ToDouble(TxMinFreq);
						convChannelViewModel.txHighDbl = (int)Convert.ToDouble(TxMaxFreq);
					}
					// A new channel starts with all-zero frequencies, high power and wide
					// bandwidth.
					convChannelViewModel.TxFreq = "000.00000";
					convChannelViewModel.RxFreq = "000.00000";
					convChannelViewModel.Power = "High";
					convChannelViewModel.BandWidth = "Wide";
					// The handler keeps the unique-frequency registry up to date when this
					// channel's frequencies are edited later.
					convChannelViewModel.FrequencyChanged += new EventHandler<FrequencyChangedEventArgs>(FrequencyChanged);
					SelectedConvChannel = convChannelViewModel;
					RaisePropertyChanged("IsChannelsCountReached");
					Logger.Info(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[5]
					{
						"OnAdd()",
						"Channel",
						convChannelViewModel.Order,
						"is created for Conventional frequence ",
						CurrentConvSetModel.Name
					});
				}
				else
				{
					Logger.Debug(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[2]
					{
						"OnAdd()",
						"Exceeded the Channel limit: 1000"
					});
					// At the limit no channel is created. The flag and the translated message
					// report the limit to the view.
					IsItemsCountExceeded = true;
					ItemsCountExceededMsg = Translate.Translate("ConChaLimit").ToString();
					RaisePropertyChanged("IsChannelsCountReached");
				}
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnAdd()"
				});
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"OnAdd()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Deletes the single selected channel from the model and the view list. It publishes
		/// ConvFreqSetEvent, disposes the removed wrapper, selects a neighbour, and renumbers the
		/// remaining channels.
		/// </summary>
		public void OnRemove(Object parameter)
		{
			Exception ex = null;
			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnRemove(Object^ object)"
				});
				if (SelectedConvChannel != null && _convChannels.Count > 0)
				{
					// The position is captured before removal so that the selection can move to
					// the neighbouring channel afterwards.
					int index = _convChannels.IndexOf(SelectedConvChannel);
					ConvChannelViewModel selectedConvChannel = SelectedConvChannel;
					// The channel's Tx and Rx frequencies are withdrawn from the unique-frequency
					// registry under a key of the form ",Conventional Set,<set>,<channel>,Tx
					// Frequency" (or Rx Frequency). This uses the same form as the duplicate
					// commands and FrequencyChanged.
					if (NoOfSystemRef > 0)
					{
						PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(selectedConvChannel.TxFreq), ",Conventional Set," + Name + "," + selectedConvChannel.ChannelName + ",Tx Frequency");
						PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(selectedConvChannel.RxFreq), ",Conventional Set," + Name + "," + selectedConvChannel.ChannelName + ",Rx Frequency");
					}
					CurrentPersonalityModel.RemoveChannel<ConvChannelModel>(CurrentConvSetModel, selectedConvChannel.CurrentConvChannelModel);
					_convChannels.Remove(selectedConvChannel);
					Logger.Info(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[4]
					{
						"OnRemove(Object^ object)",
						"Channel ",
						selectedConvChannel.Order,
						"is deleted."
					});
					// The event reaches Handle(ConvFreqSetEvent) on subscribed sets, which rebinds
					// the priority and alternate PTT selections after the removal.
					_eventAggregator.Publish(new ConvFreqSetEvent(selectedConvChannel));
					if (selectedConvChannel != null)
					{
						((IDisposable)selectedConvChannel).Dispose();
					}
					_itemsCount = ConvChannels.Count.ToString(null, CultureInfo.InvariantCulture);
					RaisePropertyChanged("IsChannelsCountReached");
					// With five channels: removing index 2 leaves four and selects the next
					// channel at index 2, removing index 4 (the last) moves the index to 3, and
					// removing index 0 falls through to selecting ConvChannels[0]. An empty list
					// clears the selection.
					if (index == ConvChannels.Count)
					{
						index--;
					}
					if (ConvChannels.Count > index && index > 0)
					{
						SelectedConvChannel = ConvChannels[index] as ConvChannelViewModel;
					}
					else if (ConvChannels.Count > 0)
					{
						SelectedConvChannel = ConvChannels[0] as ConvChannelViewModel;
					}
					else
					{
						SelectedConvChannel = null;
					}
					// Renumbering closes the gap, so the channels after the removed one move down
					// by one. For example, "0004" becomes "0003".
					ResetOrder(false);
					Logger.Info(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[2]
					{
						"OnRemove(Object^ object)",
						"Channel removed"
					});
				}
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnRemove(Object^ object)"
				});
			}
			catch (Exception ex2)
			{
				ex = ex2;
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"OnRemove()",
					ex.Message,
					ex.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Deletes every channel in SelectedConvChannels after the user confirms, one at a time.
		/// Each deletion follows the same registry, model, list and dispose steps as OnRemove, and
		/// the set is renumbered once at the end.
		/// </summary>
		public void RemoveChannels()
		{
			IEnumerator<object> enumerator = null;
			ConvChannelViewModel convChannelViewModel = null;
			Exception ex = null;
			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}
				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime now = DateTime.Now;
					Logger.Log(RPMLogType.Info, "Conv channel delete start time : ", now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"RemoveChannels()"
				});
				// Nothing happens unless something is selected and the base set's delete
				// confirmation dialog returns true.
				if (SelectedConvChannels != null && SelectedConvChannels.Count > 0 && ((BaseSetsViewModel)BaseSet).DeleteConfirmationDialogHandle())
				{
					// The single-selection index is taken once, before the loop, and is used as
					// the target position after each removal.
					int index = ConvChannels.IndexOf(SelectedConvChannel);
					ProgressBar.ShowProgressBar("Deleting Selected Channel(s)");
					try
					{
						enumerator = SelectedConvChannels.GetEnumerator();
						while (enumerator.MoveNext())
						{
							convChannelViewModel = (ConvChannelViewModel)enumerator.Current;
							if (NoOfSystemRef > 0)
							{
								PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(convChannelViewModel.TxFreq), ",Conventional Set," + Name + "," + convChannelViewModel.ChannelName + ",Tx Frequency");
								PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(convChannelViewModel.RxFreq), ",Conventional Set," + Name + "," + convChannelViewModel.ChannelName + ",Rx Frequency");
							}
							CurrentPersonalityModel.RemoveChannel<ConvChannelModel>(CurrentConvSetModel, convChannelViewModel.CurrentConvChannelModel);
							_convChannels.Remove(convChannelViewModel);
							Logger.Info(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[4]
							{
								"OnAdd()",
								"Channel",
								convChannelViewModel.Order,
								" is deleted"
							});
							_eventAggregator.Publish(new EventConvEmerOptions(false));
							if (convChannelViewModel != null)
							{
								((IDisposable)convChannelViewModel).Dispose();
							}
							// A missing single selection (-1) is clamped to 0. When fewer channels
							// remain than the index, the last channel is selected instead. For
							// example, with index 7 and 5 remaining channels, ConvChannels[4] is
							// selected.
							index = ((index >= 0) ? index : 0);
							if (ConvChannels.Count <= 0)
							{
								continue;
							}
							ConvChannelViewModel convChannelViewModel2 = null;
							if (ConvChannels.Count > index)
							{
								convChannelViewModel2 = (ConvChannels[index] as ConvChannelViewModel);
							}
							else
							{
								convChannelViewModel2 = (ConvChannels[ConvChannels.Count - 1] as ConvChannelViewModel);
							}
							SelectedConvChannel = convChannelViewModel2;
						}
					}
					finally
					{
						if (enumerator != null)
						{
							enumerator.Dispose();
						}
					}
					// The progress bar is stopped and the set renumbered only after all selected
					// channels are gone, so renumbering happens once and not per deletion.
					ProgressBar.StopProgressbar();
					RaisePropertyChanged("IsChannelsCountReached");
					ResetOrder(false);
				}
				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime now = DateTime.Now;
					Logger.Log(RPMLogType.Info, "Conv channel duplicate end time : ", now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"RemoveChannels()"
				});
			}
			catch (Exception ex2)
			{
				ex = ex2;
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"RemoveChannels()",
					ex.Message,
					ex.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Copies the single selected channel. The personality creates the model copy, and the copy
		/// is wrapped, appended at the end, registered for unique-frequency tracking when the set
		/// is referenced, and selected.
		/// </summary>
		public void OnDuplicate(Object parameter)
		{
			ConvChannelModel convChannelModel = null;
			ConvChannelViewModel convChannelViewModel = null;
			ConvChannelViewModel convChannelViewModel2 = null;
			ChildDataElementModel val = null;
			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}
				if (CommonFunctionalities.PersTimeLoggingEnable)
				{
					DateTime now = DateTime.Now;
					Logger.Log(RPMLogType.Info, "Conv channel duplicate start time : ", now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
				}
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnDuplicate(Object^ object)"
				});
				if (_convChannels.Count < 1000)
				{
					if (SelectedConvChannel != null && _convChannels.Count > 0)
					{
						int index = _convChannels.IndexOf(SelectedConvChannel);
						convChannelViewModel2 = (_convChannels[index] as ConvChannelViewModel);
						// The import flag is passed to the personality's DuplicateChannel
						// unchanged, so the model copy can behave differently during an import.
						val = CurrentPersonalityModel.DuplicateChannel<ConvChannelModel>(CurrentConvSetModel, SelectedConvChannel.CurrentConvChannelModel, ImportViewModel.ImportInitiated);
						convChannelModel = (val as ConvChannelModel);
						convChannelModel.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
						convChannelModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
						convChannelViewModel = new ConvChannelViewModel(convChannelModel);
						convChannelViewModel.BaseSet = BaseSet;
						// The count is read before the copy is appended, hence +1. With five
						// channels the copy gets Order "0006", the same value OnAdd would assign.
						if (_convChannels.Count > 0)
						{
							int count = _convChannels.Count + 1;
							convChannelViewModel.Order = count.ToString("0000", CultureInfo.InvariantCulture);
						}
						else
						{
							convChannelViewModel.Order = "0001";
						}
						convChannelViewModel.FrequencyChanged += new EventHandler<FrequencyChangedEventArgs>(FrequencyChanged);
						// Unlike OnAdd, the copy brings frequencies with it, so both are
						// registered right away when the set is referenced by a system.
						if (NoOfSystemRef > 0)
						{
							PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(convChannelViewModel.TxFreq), ",Conventional Set," + Name + "," + convChannelViewModel.ChannelName + ",Tx Frequency");
							PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(convChannelViewModel.RxFreq), ",Conventional Set," + Name + "," + convChannelViewModel.ChannelName + ",Rx Frequency");
						}
						_convChannels.Add(convChannelViewModel);
						_itemsCount = _convChannels.Count.ToString(null, CultureInfo.InvariantCulture);
						RaisePropertyChanged("IsChannelsCountReached");
						// The copy was appended last, so selecting the last entry selects it.
						SelectedConvChannel = (_convChannels[_convChannels.Count - 1] as ConvChannelViewModel);
						NotifyOfPropertyChange("ConvChannelModelList");
						Logger.Info(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[4]
						{
							"OnDuplicate(Object^ object)",
							"Channel ",
							convChannelViewModel.Order,
							" is added by duplicate"
						});
					}
				}
				else
				{
					// At the limit a message box is shown, whereas OnAdd only sets the limit flag
					// and message.
					RPMMessageBox.Show(Translate.Translate("ConChaLimit").ToString());
					Logger.Info(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[2]
					{
						"OnDuplicate(Object^ object)",
						"Exceed the limit: 1000"
					});
				}
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnDuplicate(Object^ object)"
				});
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"OnDuplicate()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Copies every channel in SelectedConvChannels, in selection order. The whole batch must
		/// fit within 1000 channels or none is copied. The import flag only changes the progress
		/// text.
		/// </summary>
		public void DuplicateChannels(bool isImportOperation)
		{
			IEnumerator<object> enumerator = null;
			Exception ex = null;
			ConvChannelViewModel convChannelViewModel = null;
			ConvChannelModel convChannelModel = null;
			ChildDataElementModel val = null;
			if (!IsGlobalSetModified())
			{
				return;
			}
			if (CommonFunctionalities.PersTimeLoggingEnable)
			{
				DateTime now = DateTime.Now;
				Logger.Log(RPMLogType.Info, "Conv channel duplicate start time : ", now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
			}
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"DuplicateChannels()"
			});
			int channelCount = _convChannels.Count;
			if (SelectedConvChannels != null && SelectedConvChannels.Count > 0)
			{
				// The batch is checked as a whole. With 995 channels, 5 selected copies are
				// allowed (1000 total), but 6 would make 1001, so all 6 are refused with a
				// message.
				if (channelCount < 1000 && SelectedConvChannels.Count + channelCount <= 1000)
				{
					try
					{
						if (isImportOperation)
						{
							ProgressBar.ShowProgressBar("Importing Conventional Channel(s)");
						}
						else
						{
							ProgressBar.ShowProgressBar("Duplicating Selected Channel(s)");
						}
						enumerator = SelectedConvChannels.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								convChannelViewModel = (ConvChannelViewModel)enumerator.Current;
								val = CurrentPersonalityModel.DuplicateChannel<ConvChannelModel>(CurrentConvSetModel, convChannelViewModel.CurrentConvChannelModel, ImportViewModel.ImportInitiated);
								convChannelModel = (val as ConvChannelModel);
								convChannelModel.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
								convChannelModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
								ConvChannelViewModel convChannelViewModel3 = new ConvChannelViewModel(convChannelModel);
								convChannelViewModel3.BaseSet = BaseSet;
								// Each copy is appended before the next one is numbered, so the
								// Order values continue from the end. With ten channels and three
								// selected, the copies get "0011", "0012" and "0013".
								if (_convChannels.Count > 0)
								{
									int count = _convChannels.Count + 1;
									convChannelViewModel3.Order = count.ToString("0000", CultureInfo.InvariantCulture);
								}
								else
								{
									convChannelViewModel3.Order = "0001";
								}
								convChannelViewModel3.FrequencyChanged += new EventHandler<FrequencyChangedEventArgs>(FrequencyChanged);
								if (NoOfSystemRef > 0)
								{
									PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(convChannelViewModel3.TxFreq), ",Conventional Set," + Name + "," + convChannelViewModel3.ChannelName + ",Tx Frequency");
									PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(convChannelViewModel3.RxFreq), ",Conventional Set," + Name + "," + convChannelViewModel3.ChannelName + ",Rx Frequency");
								}
								_convChannels.Add(convChannelViewModel3);
								RaisePropertyChanged("IsChannelsCountReached");
								Logger.Info(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[4]
								{
									"DuplicateChannels()",
									"Channel ",
									convChannelViewModel3.Order,
									"is added by duplicate."
								});
							}
						}
						finally
						{
							if (enumerator != null)
							{
								enumerator.Dispose();
							}
						}
						// The item count is stored once after the batch. The model list
						// notification follows below.
						ProgressBar.StopProgressbar();
						int count2 = _convChannels.Count;
						_itemsCount = count2.ToString(null, CultureInfo.InvariantCulture);
					}
					catch (Exception ex2)
					{
						ex = ex2;
						Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
						{
							"OnRemove()",
							ex.Message,
							ex.StackTrace
						});
						throw;
					}
				}
				else
				{
					// On the refused path the method returns here, so no ConvChannelModelList
					// notification and no end-time log are written.
					RPMMessageBox.Show(Translate.Translate("ConChaLimit").ToString());
					Logger.Debug(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[2]
					{
						"DuplicateChannels()",
						"exceed the limit: 1000"
					});
					Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
					{
						"DuplicateChannels()"
					});
					return;
				}
			}
			NotifyOfPropertyChange("ConvChannelModelList");
			if (CommonFunctionalities.PersTimeLoggingEnable)
			{
				DateTime now = DateTime.Now;
				Logger.Log(RPMLogType.Info, "Conv channel duplicate end time : ", now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
			}
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"DuplicateChannels()"
			});
		}

		/// <summary>
		/// The duplicate command overload, always run as a non-import operation.
		/// </summary>
		public void DuplicateChannels()
		{
			DuplicateChannels(false);
		}

		/// <summary>
		/// Swaps the selected channel with the one below it, in both the view list and the model
		/// list at the same indices, so the two lists stay aligned. The Order values and button
		/// states are then recomputed.
		/// </summary>
		public void OnMoveDown(Object parameter)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnMoveDown(Object^ object)"
				});
				if (SelectedConvChannel != null)
				{
					int index = _convChannels.IndexOf(SelectedConvChannel);
					// The last channel cannot move down, and in that case nothing changes.
					if (index < _convChannels.Count - 1)
					{
						int newIndex = index + 1;
						_convChannels.Move(index, newIndex);
						CurrentConvSetModel.ListOfChannelOrGroup.Move(index, newIndex);
						ResetOrder(false);
						ValidateChannelOptionButtons();
					}
				}
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnMoveDown(Object^ object)"
				});
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"OnMoveDown()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Mirror of OnMoveDown. It moves the selected channel one place up in both lists, and does
		/// nothing when it is already first.
		/// </summary>
		public void OnMoveUp(Object parameter)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnMoveUp(Object^ object)"
				});
				if (SelectedConvChannel != null)
				{
					int index = _convChannels.IndexOf(SelectedConvChannel);
					if (index > 0)
					{
						int newIndex = index - 1;
						_convChannels.Move(index, newIndex);
						CurrentConvSetModel.ListOfChannelOrGroup.Move(index, newIndex);
						ResetOrder(false);
						ValidateChannelOptionButtons();
					}
				}
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnMoveUp(Object^ object)"
				});
				Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
				{
					"OnMoveUp(Object^ object)"
				});
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"OnMoveUp()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Gives every channel its 1-based position as a four-digit Order and points its
		/// ParentObject at this set. With dragandDropSupport set, the model list is also rewritten
		/// in the order that OrderByListOfChannelOrGroup returns.
		/// </summary>
		public void ResetOrder(bool dragandDropSupport)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"ResetOrder(Object^ object)"
			});
			try
			{
				IEnumerator<object> enumerator = _convChannels.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Object current = enumerator.Current;
						ConvChannelViewModel convChannelViewModel = (ConvChannelViewModel)current;
						convChannelViewModel.ParentObject = this;
						// For example, the third channel gets index 3 and Order "0003".
						int index = _convChannels.IndexOf(current) + 1;
						if (index > 0 || index < _convChannels.Count)
						{
							int count = index;
							convChannelViewModel.Order = count.ToString("0000", CultureInfo.InvariantCulture);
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
				// Drag and drop can leave the model list out of step with the new Order values, so
				// each slot is overwritten in turn from the ordered list.
				if (dragandDropSupport)
				{
					List<ChildDataElementModel> val = _currentConvSetModel.OrderByListOfChannelOrGroup();
					Int32 nextIndex = 0;
					List<ChildDataElementModel>.Enumerator enumerator3 = val.GetEnumerator();
					while (enumerator3.MoveNext())
					{
						ChildDataElementModel current2 = enumerator3.Current;
						int index = nextIndex;
						nextIndex = nextIndex + 1;
						_currentConvSetModel.ListOfChannelOrGroup[index] = current2;
					}
				}
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"ResetOrder()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"ResetOrder(Object^ object)"
			});
		}

		/// <summary>
		/// Sets the button states from the selected channel's position. The first channel of
		/// several gets up off and down on, a lone channel gets both off, the last channel gets up
		/// on and down off, and a middle channel gets both on. Create New and Duplicate follow
		/// IsChannelsCountReached.
		/// </summary>
		public void ValidateChannelOptionButtons()
		{
			int index = _convChannels.IndexOf(_selectedChannel);
			if (index >= 0)
			{
				EnableDeleteButton = true;
				if (index == 0)
				{
					if (_convChannels.Count > 1)
					{
						EnableMoveUpButton = false;
						EnableMoveDownButton = true;
					}
					else
					{
						if (_convChannels.Count == 1)
						{
							EnableMoveUpButton = false;
							EnableMoveDownButton = false;
						}
						else
						{
							EnableMoveUpButton = true;
							EnableMoveDownButton = true;
						}
					}
				}
				else if (index > 0 && index == _convChannels.Count - 1)
				{
					EnableMoveUpButton = true;
					EnableMoveDownButton = false;
				}
				else if (_convChannels.Count == 1)
				{
					EnableMoveUpButton = false;
					EnableMoveDownButton = false;
				}
				else
				{
					EnableMoveUpButton = true;
					EnableMoveDownButton = true;
				}
				if (!IsChannelsCountReached)
				{
					EnableCreateNewButton = false;
					EnableDuplicateButton = false;
				}
				else
				{
					EnableCreateNewButton = true;
					EnableDuplicateButton = true;
				}
			}
			else
			{
				// With no selection in the list, delete and duplicate are disabled. The move
				// buttons and Create New keep their previous state.
				EnableDeleteButton = false;
				EnableDuplicateButton = false;
			}
		}

		/// <summary>
		/// Runs on changes to both the view list and the model list. It refreshes ItemsCount and
		/// the bound ConvChannels.
		/// </summary>
		public void Channels_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Channels_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"
			});
			ItemsCount = Convert.ToString(_convChannels.Count);
			// Vote scan is validated only at 10 or 11 channels, which are the counts reached when
			// the list crosses the 10-channel vote-scan limit named in ShowVoteScanToolTip. For
			// example, adding the eleventh channel or removing back down to ten triggers the
			// check.
			if (_convChannels.Count == 11 || _convChannels.Count == 10)
			{
				CurrentConvSetModel.ValidateVoteScan();
			}
			RaisePropertyChanged("ConvChannels");
			Logger.TraceExitMethod(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[1]
			{
				"Channels_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"
			});
		}

		/// <summary>
		/// Appends eleven export columns for the set: name, translated set type, band split,
		/// priority 1, priority 2, alternate PTT, data CCT, vote scan, show strongest, voting
		/// threshold and RSSI delay. Returns false and adds nothing when the list is null.
		/// </summary>
		public override bool AddSetData(List<string> pSetData)
		{
			bool result = false;
			if (pSetData != null)
			{
				pSetData.Add(Name);
				pSetData.Add(Translate.Translate("ConvFreqSet").ToString());
				pSetData.Add(BandSplit);
				// A missing, empty or whitespace-only channel name is exported as a single space,
				// so the column is never an empty string.
				if (SelectedPriority1ChannelData != null && !String.IsNullOrEmpty(((ChildDataElementModel)SelectedPriority1ChannelData).Name) && !String.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedPriority1ChannelData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedPriority1ChannelData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}
				if (SelectedPriority2ChannelData != null && !String.IsNullOrEmpty(((ChildDataElementModel)SelectedPriority2ChannelData).Name) && !String.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedPriority2ChannelData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedPriority2ChannelData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}
				if (SelectedAlternatePTTChannelData != null && !String.IsNullOrEmpty(((ChildDataElementModel)SelectedAlternatePTTChannelData).Name) && !String.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedAlternatePTTChannelData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedAlternatePTTChannelData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}
				pSetData.Add(DataCCT);
				// Booleans are exported as the literal strings "TRUE" and "FALSE".
				if (VoteScan)
				{
					pSetData.Add("TRUE");
				}
				else
				{
					pSetData.Add("FALSE");
				}
				if (ShowStrongestVotedChan)
				{
					pSetData.Add("TRUE");
				}
				else
				{
					pSetData.Add("FALSE");
				}
				pSetData.Add(VotingThershold);
				pSetData.Add(RSSIDelayTime);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Fills the same eleven-column width as AddSetData: the set name followed by ten empty
		/// strings.
		/// </summary>
		public override bool AddChannelSetData(List<string> pChannelSetData)
		{
			bool result = false;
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
				pChannelSetData.Add("");
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Appends the 35 translated channel headers. Their order matches, one for one, the 35
		/// values that AddChannelData writes for each channel, ending with the channel index.
		/// </summary>
		public override bool AddChannelGridHeader(List<string> pChannelHeader)
		{
			bool result = false;
			if (pChannelHeader != null)
			{
				pChannelHeader.Add(Translate.Translate("ChanName").ToString());
				pChannelHeader.Add(Translate.Translate("TranFreqMhz").ToString());
				pChannelHeader.Add(Translate.Translate("RecevFreqMhz").ToString());
				pChannelHeader.Add(Translate.Translate("VoiceAnnunciation").ToString());
				pChannelHeader.Add(Translate.Translate("ChnLngName").ToString());
				pChannelHeader.Add(Translate.Translate("TranAdrs").ToString());
				pChannelHeader.Add(Translate.Translate("RecAdrs").ToString());
				pChannelHeader.Add(Translate.Translate("TranChaGuard").ToString());
				pChannelHeader.Add(Translate.Translate("RecChaGuard").ToString());
				pChannelHeader.Add(Translate.Translate("Pow").ToString());
				pChannelHeader.Add(Translate.Translate("BW").ToString());
				pChannelHeader.Add(Translate.Translate("IntelligentLighting").ToString());
				pChannelHeader.Add(Translate.Translate("VoiMode").ToString());
				pChannelHeader.Add(Translate.Translate("None").ToString());
				pChannelHeader.Add(Translate.Translate("ToneEncode").ToString());
				pChannelHeader.Add(Translate.Translate("GSTAROpts").ToString());
				pChannelHeader.Add(Translate.Translate("G_STARSTE").ToString());
				pChannelHeader.Add(Translate.Translate("G_STARCG").ToString());
				pChannelHeader.Add(Translate.Translate("MDC").ToString());
				pChannelHeader.Add(Translate.Translate("MDCSTE").ToString());
				pChannelHeader.Add(Translate.Translate("T99DCod").ToString());
				pChannelHeader.Add(Translate.Translate("Dat").ToString());
				pChannelHeader.Add(Translate.Translate("PttPolty").ToString());
				pChannelHeader.Add(Translate.Translate("CCT").ToString());
				pChannelHeader.Add(Translate.Translate("FixPow").ToString());
				pChannelHeader.Add(Translate.Translate("EnableMan").ToString());
				pChannelHeader.Add(Translate.Translate("ScanOptions").ToString());
				pChannelHeader.Add(Translate.Translate("STE").ToString());
				pChannelHeader.Add(Translate.Translate("NPSPAC").ToString());
				pChannelHeader.Add(Translate.Translate("BakLit").ToString());
				pChannelHeader.Add(Translate.Translate("AlTon").ToString());
				pChannelHeader.Add(Translate.Translate("AllowTalkaround").ToString());
				pChannelHeader.Add(Translate.Translate("TxBsy").ToString());
				pChannelHeader.Add(Translate.Translate("TxBusyOverride").ToString());
				pChannelHeader.Add(Translate.Translate("ChannelIndex").ToString());
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Appends one channel's 35 export values in header order. Booleans become "TRUE" or
		/// "FALSE", and Order is the last column.
		/// </summary>
		public override bool AddChannelData(ViewModelBase pChn, List<string> pChannelData)
		{
			bool result = false;
			// The direct cast throws InvalidCastException for any other view model type. A null
			// pChn passes the cast and makes the method return false.
			ConvChannelViewModel convChannelViewModel = (ConvChannelViewModel)pChn;
			if (convChannelViewModel != null && pChannelData != null)
			{
				pChannelData.Add(convChannelViewModel.ChannelName);
				pChannelData.Add(convChannelViewModel.TxFreq);
				pChannelData.Add(convChannelViewModel.RxFreq);
				// A missing voice annunciation is exported as "", while a missing long name is
				// exported as a single space.
				if (convChannelViewModel.SelectedVA != null && !String.IsNullOrEmpty(convChannelViewModel.SelectedVA.Name))
				{
					pChannelData.Add(convChannelViewModel.SelectedVA.Name);
				}
				else
				{
					pChannelData.Add("");
				}
				if (!String.IsNullOrEmpty(convChannelViewModel.LongName))
				{
					pChannelData.Add(convChannelViewModel.LongName);
				}
				else
				{
					pChannelData.Add(" ");
				}
				pChannelData.Add(convChannelViewModel.TxAddress);
				pChannelData.Add(convChannelViewModel.RxAddress);
				pChannelData.Add(convChannelViewModel.TxCG);
				pChannelData.Add(convChannelViewModel.RxCG);
				pChannelData.Add(convChannelViewModel.Power);
				pChannelData.Add(convChannelViewModel.BandWidth);
				pChannelData.Add(convChannelViewModel.SelectedIntelligentLighting);
				pChannelData.Add(convChannelViewModel.VoiceMode);
				if (convChannelViewModel.None)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.ToneEncode)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.GStar)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.IsChkGStarSTE)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.IsChkGStarCG)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.MDC)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.IsChkMDCSTE)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.IsChkT99Decode)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.Data)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				pChannelData.Add(convChannelViewModel.PTTPolarity);
				if (convChannelViewModel.CCT)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.FixPower)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.EnableMandown)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.Scan)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.STE)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.Npspac)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.BackLight)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.AlterTone)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.AllowTalkaround)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.TxBusy)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				if (convChannelViewModel.TxBusyOverride)
				{
					pChannelData.Add("TRUE");
				}
				else
				{
					pChannelData.Add("FALSE");
				}
				pChannelData.Add(Convert.ToString(convChannelViewModel.Order, CultureInfo.InvariantCulture));
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Discards the current wrappers and builds one new ConvChannelViewModel per model channel,
		/// in model order. Unlike ModelPropertiesChanged, it sets no parent links and runs no
		/// business rules.
		/// </summary>
		public override ObservableCollection<object> GetChannelsList()
		{
			ConvChannels.Clear();
			IEnumerator<ChildDataElementModel> enumerator = CurrentConvSetModel.ListOfChannelOrGroup.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ConvChannelModel convChannelModel = (ConvChannelModel)enumerator.Current;
					ConvChannels.Add(new ConvChannelViewModel(convChannelModel));
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			return ConvChannels;
		}

		public override ObservableCollection<object> GetSelectedChannelsList()
		{
			return SelectedConvChannels;
		}

		/// <summary>
		/// Runs OnAdd and returns the channel it appended. It returns null when nothing was added,
		/// either because IsGlobalSetModified() refused the change or because the 1000-channel
		/// limit was reached.
		/// </summary>
		public virtual Object AddData()
		{
			Object result;
			try
			{
				int countBefore = _convChannels.Count;
				OnAdd();
				int count = _convChannels.Count;
				ItemsCount = count.ToString(null, CultureInfo.InvariantCulture);
				// Comparing the counts before and after is how a refused add is told apart from a
				// successful one.
				result = count == countBefore ? null : _convChannels[_convChannels.Count - 1];
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"AddData()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
			return result;
		}

		/// <summary>
		/// Finishes an import. The first conventional set in the imported data provides the
		/// selection, its channels are duplicated into this set as an import, and the source set is
		/// then disposed. The data object must be usable both as a PersonalityModel and as a
		/// PersonalityViewModel.
		/// </summary>
		public virtual void CompleteImport(Object data)
		{
			try
			{
				List<ConvSetModel> sets = ((PersonalityModel)data).GetSets<ConvSetModel>();
				SelectedConvChannels = ((PersonalityViewModel)data).cfsIndexGridView.ConvFreqSetsList[0].ConvChannels;
				// DuplicateChannels applies the 1000-channel check to the whole imported batch. If
				// the batch does not fit, nothing is imported and a message box appears.
				DuplicateChannels(true);
				int count = _convChannels.Count;
				ItemsCount = count.ToString(null, CultureInfo.InvariantCulture);
				// The personality's general options are republished once the imported channels are
				// in place.
				_eventAggregator.Publish(PersonalityDistributor._currentPersViewModel.optGeneralOpts);
				ConvSetViewModel result = ((PersonalityViewModel)data).cfsIndexGridView.ConvFreqSetsList[0];
				if (result != null)
				{
					((IDisposable)result).Dispose();
				}
				// The selection still refers to the disposed source set's channels, so it is
				// emptied.
				SelectedConvChannels.Clear();
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"CompleteImport()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Moves a channel's entry in the unique-frequency registry from the old value to the new
		/// value. The key names the set, the channel and the changed field. This happens only when
		/// the set is referenced by a system and is not a global set.
		/// </summary>
		public void FrequencyChanged(Object sender, FrequencyChangedEventArgs args)
		{
			if (_noOfSystemRef > 0 && !IsGlobelSet)
			{
				PersonalityDistributor._currentPersViewModel.UpdateUniqueFrequencyCollection(args.OldValue, args.NewValue, string.Concat(",Conventional Set,", Name, ",", ((ConvChannelViewModel)sender).ChannelName, ",", args.Field));
			}
		}

		/// <summary>
		/// Confirms the choice with a message box first, then writes the same AllowTalkaround value
		/// to every channel. IsGlobalSetModified() can stop the operation before the message.
		/// </summary>
		public void ChangeTalkaroundStatusAllChannels(bool status)
		{
			try
			{
				if (!IsGlobalSetModified())
				{
					return;
				}
				if (status)
				{
					RPMMessageBox.Show(Translate.Translate("AllowTalkaroundAllChannels").ToString());
				}
				else
				{
					RPMMessageBox.Show(Translate.Translate("DisallowTalkaroundAllChannels").ToString());
				}
				if (_convChannels == null)
				{
					return;
				}
				for (int i = 0; i < _convChannels.Count; i++)
				{
					((ConvChannelViewModel)_convChannels[i]).AllowTalkaround = status;
				}
			}
			catch (Exception value)
			{
				Logger.Error(Logger.ScreenType.Sets, "ConvSetViewModel", new Object[3]
				{
					"ChangeTalkaroundStatusAllChannels()",
					value.Message,
					value.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Slot 1 sets priority 1, slot 2 sets priority 2 and slot 3 sets alternate PTT. Any other
		/// number is ignored. A value that is not a ChildDataElementModel becomes null and clears
		/// that slot.
		/// </summary>
		public void SetChannelData(Object value, Int32 channel)
		{
			ChildDataElementModel val = value as ChildDataElementModel;
			if (channel == 1)
			{
				SelectedPriority1ChannelData = val;
			}
			else if (channel == 2)
			{
				SelectedPriority2ChannelData = val;
			}
			else if (channel == 3)
			{
				SelectedAlternatePTTChannelData = val;
			}
		}

		/// <summary>
		/// The value lives only in the model. The setter writes when _validationflag is set or
		/// IsGlobalSetModified reports a change, and the cast throws for a non-null value that is
		/// not a ChildDataElementModel.
		/// </summary>
		public Object SelectedPriority1ChannelData
		{
			get
			{
				return CurrentConvSetModel.SelectedPriority1Channel;
			}
			set
			{
				if (_validationflag || IsGlobalSetModified(SelectedPriority1ChannelData, value))
				{
					CurrentConvSetModel.SelectedPriority1Channel = (ChildDataElementModel)value;
					// FireRaisePropertyChange chooses RaisePropertyChanged. Otherwise
					// NotifyOfPropertyChange is used. Priority1Channel is notified in both cases
					// because its text is derived from this selection.
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedPriority1ChannelData");
					}
					else
					{
						NotifyOfPropertyChange("SelectedPriority1ChannelData");
					}
					NotifyOfPropertyChange("Priority1Channel");
				}
			}
		}

		/// <summary>
		/// Same write rules as SelectedPriority1ChannelData, with Priority2Channel notified
		/// afterwards.
		/// </summary>
		public Object SelectedPriority2ChannelData
		{
			get
			{
				return CurrentConvSetModel.SelectedPriority2Channel;
			}
			set
			{
				if (_validationflag || IsGlobalSetModified(SelectedPriority2ChannelData, value))
				{
					CurrentConvSetModel.SelectedPriority2Channel = (ChildDataElementModel)value;
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedPriority2ChannelData");
					}
					else
					{
						NotifyOfPropertyChange("SelectedPriority2ChannelData");
					}
					NotifyOfPropertyChange("Priority2Channel");
				}
			}
		}

		/// <summary>
		/// Same write rules, with AlternatePTTChannel notified afterwards.
		/// </summary>
		public Object SelectedAlternatePTTChannelData
		{
			get
			{
				return CurrentConvSetModel.SelectedAlternatePTTChannel;
			}
			set
			{
				if (_validationflag || IsGlobalSetModified(SelectedAlternatePTTChannelData, value))
				{
					CurrentConvSetModel.SelectedAlternatePTTChannel = (ChildDataElementModel)value;
					if (FireRaisePropertyChange)
					{
						RaisePropertyChanged("SelectedAlternatePTTChannelData");
					}
					else
					{
						NotifyOfPropertyChange("SelectedAlternatePTTChannelData");
					}
					NotifyOfPropertyChange("AlternatePTTChannel");
				}
			}
		}

		public ConvSetModel CurrentConvSetModel
		{
			get
			{
				return _currentConvSetModel;
			}
		}

		/// <summary>
		/// Exposes the model's own channel list. OnDuplicate, DuplicateChannels and
		/// Handle(ConvFreqSetEvent) notify this name after channels are added or removed.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public ObservableCollection<ChildDataElementModel> ConvChannelModelList
		{
			get
			{
				return CurrentConvSetModel.ListOfChannelOrGroup;
			}
		}

		/// <summary>
		/// These five button flags are set by ValidateChannelOptionButtons and notify the view on
		/// every write, even when the value is unchanged.
		/// </summary>
		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool EnableMoveUpButton
		{
			get
			{
				return _isEnableMoveUpBtn;
			}
			set
			{
				_isEnableMoveUpBtn = value;
				NotifyOfPropertyChange("EnableMoveUpButton");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool EnableMoveDownButton
		{
			get
			{
				return _isEnableMoveDownBtn;
			}
			set
			{
				_isEnableMoveDownBtn = value;
				NotifyOfPropertyChange("EnableMoveDownButton");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool EnableCreateNewButton
		{
			get
			{
				return _isEnableCreateNewBtn;
			}
			set
			{
				_isEnableCreateNewBtn = value;
				NotifyOfPropertyChange("EnableCreateNewButton");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool EnableDuplicateButton
		{
			get
			{
				return _isEnableDuplicateBtn;
			}
			set
			{
				_isEnableDuplicateBtn = value;
				NotifyOfPropertyChange("EnableDuplicateButton");
			}
		}

		[YamlSerializeAttribute(YamlSerializeMethod.Never)]
		public bool EnableDeleteButton
		{
			get
			{
				return _isEnableDeleteBtn;
			}
			set
			{
				_isEnableDeleteBtn = value;
				NotifyOfPropertyChange("EnableDeleteButton");
			}
		}

		/// <summary>
		/// Besides the base deactivation, only the handler on the model's channel list is removed.
		/// The view-list and aggregator subscriptions stay in place.
		/// </summary>
		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
			_currentConvSetModel.ListOfChannelOrGroup.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_Changed);
		}

		/// <summary>
		/// Each handler is removed before it is added, so calling this again leaves exactly one
		/// subscription of each. The set is also registered on the aggregator for the IHandle
		/// messages it implements.
		/// </summary>
		private void SubscribeEvents()
		{
			_convChannels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_Changed);
			base.IsErrorCountChanged -= new EventHandler(ErrCountChanged);
			_convChannels.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_Changed);
			base.IsErrorCountChanged += new EventHandler(ErrCountChanged);
			_eventAggregator.Subscribe(this);
		}

		/// <summary>
		/// Removes the view-list, model-list and error-count handlers and the aggregator
		/// registration. RunGlobalSetBussinessRules and ReleaseResources rely on this.
		/// </summary>
		private void UnSubscribeEvents()
		{
			_convChannels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_Changed);
			_currentConvSetModel.ListOfChannelOrGroup.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_Changed);
			base.IsErrorCountChanged -= new EventHandler(ErrCountChanged);
			_eventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Recomputes the incomplete state from the error dictionary. It publishes this set only
		/// when the state flips, for example from no errors to one error, and always notifies
		/// InComplete.
		/// </summary>
		private void CheckInComplete()
		{
			Dictionary<string, string> errors = _errors;
			int incomplete;
			if (errors != null && errors.Count > 0)
			{
				incomplete = 1;
			}
			else
			{
				incomplete = 0;
			}
			if (_inComplete != (incomplete != 0))
			{
				errors = _errors;
				int stillIncomplete;
				if (errors != null && errors.Count > 0)
				{
					stillIncomplete = 1;
				}
				else
				{
					stillIncomplete = 0;
				}
				_inComplete = stillIncomplete != 0;
				_eventAggregator.Publish(this);
			}
			NotifyOfPropertyChange("InComplete");
		}

		/// <summary>
		/// Runs CheckInComplete every time the base reports a changed error count.
		/// </summary>
		private void ErrCountChanged(Object sender, EventArgs e)
		{
			CheckInComplete();
		}

		/// <summary>
		/// ReleaseResources runs inside try, so the base class is disposed in the finally block
		/// even if unsubscribing throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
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
